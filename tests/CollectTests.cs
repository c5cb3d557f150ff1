using Obsalin.Shared.Lib;
using Sunny.UI;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    public class CollectTests : WindowTest
    {
        [Fact]
        public void StartWithNoListTickedWarnsAndChangesNothing()
        {
            FrmIngatlantajoloHu2 form = Open();
            string warning = null;
            OnDialog<UIForm>(dialog =>
            {
                warning = dialog.Controls[0].Text;
                dialog.Close();
            });
            Click(form, "BtnProses");
            Assert.Equal(Texts.SelectListBeforeStart, warning);
            Assert.False(Get<AppSession>(form, "Session").IsProcessing);
            Assert.True(Get<Button>(form, "BtnProses").Enabled);
            Assert.True(Get<TextBox>(form, "Category").Enabled);
            Assert.Empty(Get<UcGrid<Log>>(form, "Log").Datas);
        }

        [Fact]
        public void ANonNumberLimitIsLoggedAndTheWindowStaysReady()
        {
            FrmIngatlantajoloHu2 form = StartCollection(limit: "x");
            Assert.Contains(Get<UcGrid<Log>>(form, "Log").Datas, l => l.Message.StartsWith("BtnProses [3]"));
            Assert.False(Get<AppSession>(form, "Session").IsProcessing);
            Assert.True(Get<Button>(form, "BtnProses").Enabled);
            Assert.True(Get<TextBox>(form, "Category").Enabled);
        }

        [Fact]
        public void CollectsEachListingOnceThenReadiesTheWindow()
        {
            FrmIngatlantajoloHu2 form = StartCollection();
            WaitReady(form);
            Assert.Equal(new[] { "Flat one 0630111", "Flat two 0720222", "Flat three " }, Leads(form));
            Assert.Contains(Texts.Starting, File.ReadAllText(Path.Combine(Folder, "debug.log")));
            Assert.Contains(Get<UcGrid<Log>>(form, "Log").Datas, l => l.Type == "펪펍펅펌");
            Assert.Equal(3, Get<ProgressBar>(form, "Progres").Value);
            Assert.Equal(Texts.Start, Get<Button>(form, "BtnProses").Text);
            Assert.True(Get<TextBox>(form, "Category").Enabled);
            Assert.True(Get<Button>(form, "BtnExportToExcel").Visible);
        }

        [Fact]
        public void StopEndsTheDetailsAndOpensNoFurtherTarget()
        {
            FrmIngatlantajoloHu2 form = StartCollection(interval: 1);
            PumpUntil(() => Leads(form).Length == 1);
            Assert.Equal(Texts.Stop, Get<Button>(form, "BtnProses").Text);
            Assert.False(Get<TextBox>(form, "Category").Enabled);
            Click(form, "BtnProses");
            Assert.False(Get<AppSession>(form, "Session").IsProcessing);
            Assert.Equal(Texts.Start, Get<Button>(form, "BtnProses").Text);
            Assert.True(Get<TextBox>(form, "Category").Enabled);
            for (int i = 0; i < 150; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.Single(Leads(form));
            Assert.EndsWith("d1.html", Get<UcBrowser>(form, "Browser").Driver.Source);
        }

        [Fact]
        public void QueuesNoMoreTargetsThanTheLimit()
        {
            FrmIngatlantajoloHu2 form = StartCollection(limit: "2");
            WaitReady(form);
            Assert.Equal(new[] { "Flat one 0630111", "Flat two 0720222" }, Leads(form));
        }

        [Fact]
        public void KeepsOnlyPhonesStartingWithOneOfTheBeginnings()
        {
            FrmIngatlantajoloHu2 form = StartCollection(phoneInitial: "0630풸0720");
            WaitReady(form);
            Assert.Equal(new[] { "Flat one 0630111", "Flat two 0720222" }, Leads(form));
        }
    }
}
