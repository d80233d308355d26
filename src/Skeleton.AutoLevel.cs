// TEMPORARY SKELETON (AutoLevel): each member moves to its real file when written; delete this file when empty.
using System;
using System.Drawing;
using System.Windows.Forms;
namespace IxneRio
{
    public partial class frmMain
    {
        private void LoadAutoLevelSettings() { throw new NotImplementedException(); }
        private void SaveAutoLevelSettings() { throw new NotImplementedException(); }
        private void LoadAutoLevelZHeightMap() { throw new NotImplementedException(); }
        private void SaveAutoLevelZHeightMap() { throw new NotImplementedException(); }
        private void picAutoLevel_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picChkAutoLevelOnOff_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picXYMetersToAutoLevelXYOffsets_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picCloseAutoLevelZHeightMapPanel_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private string GetAutoLevelledGCodeLine(string strLine) { throw new NotImplementedException(); }
        private Bitmap LoadBitmapUnlocked(string strFileSpec) { throw new NotImplementedException(); }
    }
}
