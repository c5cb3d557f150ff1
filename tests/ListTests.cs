using ClosedXML.Excel;
using Obsalin.Database;
using Sunny.UI;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    public class ListTests : WindowTest
    {
        [Fact]
        public void AddShowsTheNewListAndRefreshReadsItFromTheStore()
        {
            FrmIngatlantajoloHu2 form = Open();
            OnDialog<UIEditForm>(dialog =>
            {
                dialog.Controls.OfType<UITextBox>().Single().Text = "Sellers";
                dialog.AcceptButton.PerformClick();
            });
            Click(form, "BtnAddList");
            TreeView lists = Get<TreeView>(form, "SaveToList");
            Assert.Equal("Sellers", lists.Nodes.Cast<TreeNode>().Single().Text);
            Assert.Equal(new[] { "Sellers" }, LeadStore.GetLists().Values);
            Click(form, "BtnRefreshList");
            Assert.Equal(LeadStore.GetLists().Keys.Single(), lists.Nodes.Cast<TreeNode>().Single().Name);
        }

        [Fact]
        public void SavingAgainUpdatesAndALeadWithoutPhoneIsIgnored()
        {
            FrmIngatlantajoloHu2 form = StartCollection(onlyHasPhone: true);
            WaitReady(form);
            AppSession session = Get<AppSession>(form, "Session");
            Assert.Equal(new[] { 2, 0, 1 }, new[] { session.JmlInsert, session.JmlUpdate, session.JmlIgnored });

            Click(form, "BtnProses");
            WaitReady(form);
            Assert.Equal(new[] { 0, 2, 1 }, new[] { session.JmlInsert, session.JmlUpdate, session.JmlIgnored });
            Assert.Equal(new[] { "0630111", "0720222" }, LeadStore.GetLeads(session.ListIds.Single()).Select(l => l.Phone));
        }

        [Fact]
        public void ExportWritesTheResultRows()
        {
            FrmIngatlantajoloHu2 form = StartCollection();
            WaitReady(form);
            string file = Path.Combine(Folder, "leads.xlsx");
            form.ExportToExcel(file);
            using (var workbook = new XLWorkbook(file))
            {
                var rows = workbook.Worksheet(1).RowsUsed().Select(r => string.Join("|", r.Cells(1, 6).Select(c => c.GetString()))).ToList();
                Assert.Equal(4, rows.Count);
                Assert.Contains("Flat one", rows[1]);
                Assert.Contains("0630111", rows[1]);
            }
        }
    }
}
