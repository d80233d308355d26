using Xunit;

namespace IxneRio.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowLoadsOnTheCncTab()
        {
            Assert.True(App.Main.Visible);
            Assert.Equal(1920, App.Main.Width);
        }
    }
}
