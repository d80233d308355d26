// TEMPORARY SKELETON (Forms): each member moves to its real file when written; delete this file when empty.
using System;
using System.Drawing;
using System.Windows.Forms;
namespace IxneRio
{
    public partial class frmMain
    {
        private void btnDisplayFonts_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picFonts_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void VScrollBar1_ValueChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picFontSizeSlider_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
    }
}
namespace IxneRio
{
    public class frmSetup : Form { }
    public class frmMachineProfiles : Form { }
    public class frmConvertSVGToGCodeDraw : Form { }
}
