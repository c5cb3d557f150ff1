using Obsalin.Shared.Lib;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    public class SessionTests : WindowTest
    {
        [Fact]
        public void TheNextStartShowsTheSavedResultsAndLogs()
        {
            FrmIngatlantajoloHu2 first = StartCollection();
            WaitReady(first);
            int logs = Get<UcGrid<Log>>(first, "Log").Datas.Count;
            string category = Get<TextBox>(first, "Category").Text;
            first.Dispose();

            FrmIngatlantajoloHu2 second = Open();
            Assert.Equal(new[] { "Flat one 0630111", "Flat two 0720222", "Flat three " }, Leads(second));
            Assert.Equal(logs, Get<UcGrid<Log>>(second, "Log").Datas.Count);
            Assert.Equal(category, Get<TextBox>(second, "Category").Text);
            Assert.False(Get<Button>(second, "BtnContinue").Visible);
        }

        [Fact]
        public void ContinueGoesOnFromTheFirstTargetNotDone()
        {
            WritePages();
            var session = new AppSession("IngatlantajoloHu", "IngatlantajoloHu", new AppSettings { IntervalDetailMin = 0, IntervalDetailMax = 0 });
            session.LastProcess = FrmIngatlantajoloHu2.DetailPhase();
            session.IsProcessing = true;
            session.Results.Add(new Lead("d1", "Flat one", Page("d1.html", "<h1>Flat one</h1>"), "IngatlantajoloHu", "", "0630111"));
            foreach (string page in new[] { "d2.html", "d3.html" })
                session.Targets.Add(new LeadTarget(page, page, Page(page, $"<h1>{page}</h1><span class='phone'>07</span>"), "IngatlantajoloHu", ""));
            App.Save("IngatlantajoloHu.session.json", session);

            FrmIngatlantajoloHu2 form = Open();
            Assert.True(Get<Button>(form, "BtnContinue").Visible);
            Click(form, "BtnContinue");
            WaitReady(form);
            Assert.Equal(new[] { "Flat one 0630111", "d2.html 07", "d3.html 07" }, Leads(form));
            Assert.Empty(Get<AppSession>(form, "Session").Targets);
            Assert.Equal("", Get<AppSession>(form, "Session").LastProcess);
            Assert.False(Get<Button>(form, "BtnContinue").Visible);
            Assert.Equal(Texts.Start, Get<Button>(form, "BtnProses").Text);
        }
    }
}
