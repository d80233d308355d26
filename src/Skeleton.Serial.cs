// TEMPORARY SKELETON (Serial): each member moves to its real file when written; delete this file when empty.
using System;
using System.Drawing;
using System.Windows.Forms;
namespace IxneRio
{
    public partial class frmMain
    {
        private void ProcessGCodeCommandThenSend(string strCommand) { throw new NotImplementedException(); }
        private void wait(int intMilliseconds) { throw new NotImplementedException(); }
        private void SendStartUpCommands() { throw new NotImplementedException(); }
        private void tmrPosition_Tick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void txtCommand_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) { throw new NotImplementedException(); }
        private void tmrGlowButton_Tick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picMarlinHotEndButtons_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picMarlinHotBedButtons_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picMarlinFanButtons_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picMarlinSDCardButtons_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
    }
}
