// TEMPORARY SKELETON (Jog): each member moves to its real file when written; delete this file when empty.
using System;
using System.Drawing;
using System.Windows.Forms;
namespace IxneRio
{
    public partial class frmMain
    {
        private void DrawT1Transport() { throw new NotImplementedException(); }
        private void DrawT2Transport() { throw new NotImplementedException(); }
        private void picX_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picY_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picZ_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picXYPlane_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picMotorSpeedX_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picMotorSpeedY_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picMotorSpeedZ_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picFineModeOnOff_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picFeedRateAdjust_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void txtAdjustedFeedRate_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) { throw new NotImplementedException(); }
        private void txtAdjustedFeedRate_Leave(object sender, EventArgs e) { throw new NotImplementedException(); }
        private bool IsKeyPushedDown(Keys key) { throw new NotImplementedException(); }
        private void frmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) { throw new NotImplementedException(); }
        private void frmMain_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) { throw new NotImplementedException(); }
        private void GetMotorSpeedsIfA110(string strLine) { throw new NotImplementedException(); }
        private void DrawMotorSpeedSlidersAndTextboxes() { throw new NotImplementedException(); }
    }
}
