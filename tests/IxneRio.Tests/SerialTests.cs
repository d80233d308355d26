using System.Windows.Forms;
using Xunit;

namespace IxneRio.Tests
{
    public class SerialTests
    {
        [Fact]
        public void TypedMoveReachesTheControllerAndTheMeters()
        {
            Controller.Connect();
            App.Do(() => App.Get<TextBox>("txtCommand").Text = "G0 X10 Y5");
            App.Call("txtCommand_KeyDown", null, new KeyEventArgs(Keys.Enter));
            Assert.True(App.WaitFor(() => App.Get<Label>("lblXPos").Text.StartsWith("10.0") && App.Get<Label>("lblYPos").Text.StartsWith("5.0")));
        }
    }
}
