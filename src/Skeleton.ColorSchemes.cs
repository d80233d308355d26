// TEMPORARY SKELETON (ColorSchemes): each member moves to its real file when written; delete this file when empty.
using System;
using System.Drawing;
using System.Windows.Forms;
namespace IxneRio
{
    public partial class frmMain
    {
        private void LoadColorScheme() { throw new NotImplementedException(); }
        private void SaveColorScheme() { throw new NotImplementedException(); }
        private void LoadListofColorSchemesIntoListbox() { throw new NotImplementedException(); }
        private void lstColorSchemes_DoubleClick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void lstColorSchemes_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void DrawAll() { throw new NotImplementedException(); }
        private void picStopScrolling_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private int GetTaskbarHeight() { throw new NotImplementedException(); }
        private void frmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) { throw new NotImplementedException(); }
    }
}
