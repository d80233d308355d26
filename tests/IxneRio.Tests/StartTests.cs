/*
 * Checks after start-up that the main window is visible, mintFirmware is 0, lstGCodeFiles lists
 * Sample.ngc and the first skin texture file ends in .jpg.
 */
using System.Windows.Forms;
using Xunit;

namespace IxneRio.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowLoadsWithItsDataAndSkin()
        {
            Assert.True(App.Do(() => App.Main.Visible));
            Assert.Equal(0, App.Get<int>("mintFirmware"));
            Assert.Contains("Sample.ngc", App.Do(() => App.Get<ListBox>("lstGCodeFiles").Items.Contains("Sample.ngc") ? "Sample.ngc" : ""));
            Assert.EndsWith(".jpg", App.Get<string[]>("mstrGUIControlTextureFileSpec")[0]);
        }
    }
}
