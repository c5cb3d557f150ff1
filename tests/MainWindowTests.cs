using Sunny.UI;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    public class MainWindowTests : WindowTest
    {
        [Fact]
        public void OpensWithTheControlsTheCodeNames()
        {
            FrmIngatlantajoloHu2 form = Open();
            Assert.True(form.Visible);
            Assert.Equal(Texts.Start, Get<Button>(form, "BtnProses").Text);
            Assert.Equal("10", Get<TextBox>(form, "LimitResults").Text);
            Assert.False(Get<Button>(form, "BtnContinue").Visible);
            foreach (string name in new[] { "Category", "SaveToList", "BtnAddList", "BtnRefreshList", "IsDebug", "IsLoadImages", "BtnOtherOptions", "BtnActions", "Browser", "Result", "Log" })
                Assert.True(Get<Control>(form, name).Visible, name);
        }
    }
}
