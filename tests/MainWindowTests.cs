using Xunit;

namespace Obsalin.Tests
{
    public class MainWindowTests : WindowTest
    {
        [Fact]
        public void OpensWithTheControlsTheCodeNames()
        {
            var form = Open();
            Assert.Equal(BaseConfig.Start, Get<Sunny.UI.UISymbolButton>(form, "BtnProses").Text);
        }
    }
}
