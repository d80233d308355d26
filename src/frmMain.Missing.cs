// TEMPORARY SKELETON: every member here is still to be written in its area file.
using System;
using System.Drawing;
using System.Windows.Forms;
namespace IxneRio
{
    public partial class frmMain
    {
        private void lstGCodeFiles_DoubleClick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void lstGCodeFiles_SelectedIndexChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void lstGCode_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void lstMCode_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void lstMacroFiles_DoubleClick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void lstMacroFiles_SelectedIndexChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picAutoLevel_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picChkAutoLevelOnOff_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void tmrGlowButton_Tick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void tmrPosition_Tick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void tmrRealTimeDrawToMotor_Tick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void tmrTimeSecond_Tick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void txtAdjustedFeedRate_Leave(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picCloseAutoLevelZHeightMapPanel_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picStartBatchJob_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picStopBatchJob_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picSaveBatchJob_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picBatchJobPanelOnOff_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picXYMetersToAutoLevelXYOffsets_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void lstColorSchemes_DoubleClick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void VScrollBar1_ValueChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void btnDisplayFonts_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void picFeedRateAdjust_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picFineModeOnOff_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picGCodeLocationToMeters_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picMotorSpeedX_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picMotorSpeedY_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picMotorSpeedZ_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picXYPlane_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picX_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picY_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picZ_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picMacros_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picProbeAllXYZToZero_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picProbeOneAxisToZero_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picShowCameras_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void lstColorSchemes_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picMarlinHotEndButtons_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picMarlinFanButtons_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picMarlinHotBedButtons_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picMarlinSDCardButtons_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picStopScrolling_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picFonts_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void picFontSizeSlider_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { throw new NotImplementedException(); }
        private void frmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) { throw new NotImplementedException(); }
        private void frmMain_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) { throw new NotImplementedException(); }
        private void txtAdjustedFeedRate_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) { throw new NotImplementedException(); }
        private void txtCommand_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) { throw new NotImplementedException(); }
        private void frmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) { throw new NotImplementedException(); }
        private void ProcessGCodeCommandThenSend(string strCommand) { throw new NotImplementedException(); }
        private void wait(int intMilliseconds) { throw new NotImplementedException(); }
        private bool IsKeyPushedDown(Keys key) { throw new NotImplementedException(); }
        private void RefreshView() { throw new NotImplementedException(); }
        private void LoadColorScheme() { throw new NotImplementedException(); }
        private void Text2List(string strText, int intMCode) { throw new NotImplementedException(); }
        private void DrawAll() { throw new NotImplementedException(); }
        private void SendStartUpCommands() { throw new NotImplementedException(); }
        private void RunGCode() { throw new NotImplementedException(); }
        private void DrawT2Transport() { throw new NotImplementedException(); }
        private void DrawT1Transport() { throw new NotImplementedException(); }
        private void RefreshGCodeFileList() { throw new NotImplementedException(); }
        private void GetMotorSpeedsIfA110(string strLine) { throw new NotImplementedException(); }
        private void RefreshMacrosFileList() { throw new NotImplementedException(); }
        private void DrawMotorSpeedSlidersAndTextboxes() { throw new NotImplementedException(); }
        private void SaveColorScheme() { throw new NotImplementedException(); }
        private void SaveAutoLevelZHeightMap() { throw new NotImplementedException(); }
        private void SaveAutoLevelSettings() { throw new NotImplementedException(); }
        private void PlayMediaFile(string strFileSpec) { throw new NotImplementedException(); }
        private void LoadListofColorSchemesIntoListbox() { throw new NotImplementedException(); }
        private Bitmap LoadBitmapUnlocked(string strFileSpec) { throw new NotImplementedException(); }
        private void LoadAutoLevelZHeightMap() { throw new NotImplementedException(); }
        private void LoadAutoLevelSettings() { throw new NotImplementedException(); }
        private int GetTaskbarHeight() { throw new NotImplementedException(); }
        private void InitializeComponentPart3() { throw new NotImplementedException(); }
    }
}
namespace IxneRio
{
    public class frmSetup : Form { }
    public class frmMachineProfiles : Form { }
    public class frmConvertSVGToGCodeDraw : Form { }
}
