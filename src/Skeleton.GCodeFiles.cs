// TEMPORARY SKELETON (GCodeFiles): each member moves to its real file when written; delete this file when empty.
using System;
using System.Drawing;
using System.Windows.Forms;
namespace IxneRio
{
    public partial class frmMain
    {
        private void RefreshGCodeFileList() { throw new NotImplementedException(); }
        private void lstGCodeFiles_SelectedIndexChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void lstGCodeFiles_DoubleClick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void Text2List(string strText, int intMCode) { throw new NotImplementedException(); }
        private void RefreshView() { throw new NotImplementedException(); }
        private void lstGCode_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void lstMCode_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void RunGCode() { throw new NotImplementedException(); }
        private void tmrTimeSecond_Tick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picGCodeLocationToMeters_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void tmrRealTimeDrawToMotor_Tick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void RefreshMacrosFileList() { throw new NotImplementedException(); }
        private void lstMacroFiles_SelectedIndexChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void lstMacroFiles_DoubleClick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picMacros_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void PlayMediaFile(string strFileSpec) { throw new NotImplementedException(); }
        private void picProbeOneAxisToZero_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picProbeAllXYZToZero_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picBatchJobPanelOnOff_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picSaveBatchJob_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picStartBatchJob_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picStopBatchJob_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
    }
}
