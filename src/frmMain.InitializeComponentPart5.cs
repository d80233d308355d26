/*
 * Finishes the form's designer setup by placing the level controls, hooking form events, then
 * ending suspended initialization and layout.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Management;
using System.Media;
using AForge.Video;
using AForge.Video.DirectShow;
using AForge.Controls;
using AForge.Imaging;

namespace IxneRio
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// All six picLevel boxes send MouseDown to the same picLevel1_MouseDown handler.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.txtLevel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLevel6.Location = new System.Drawing.Point(583, 389);
            this.txtLevel6.Name = "txtLevel6";
            this.txtLevel6.Size = new System.Drawing.Size(70, 23);
            this.txtLevel6.TabIndex = 175;
            this.txtLevel6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtLevel5
            // 
            this.txtLevel5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLevel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLevel5.Location = new System.Drawing.Point(583, 347);
            this.txtLevel5.Name = "txtLevel5";
            this.txtLevel5.Size = new System.Drawing.Size(70, 23);
            this.txtLevel5.TabIndex = 175;
            this.txtLevel5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtLevel4
            // 
            this.txtLevel4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLevel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLevel4.Location = new System.Drawing.Point(583, 298);
            this.txtLevel4.Name = "txtLevel4";
            this.txtLevel4.Size = new System.Drawing.Size(70, 23);
            this.txtLevel4.TabIndex = 175;
            this.txtLevel4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtLevel1
            // 
            this.txtLevel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLevel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLevel1.Location = new System.Drawing.Point(583, 168);
            this.txtLevel1.Name = "txtLevel1";
            this.txtLevel1.Size = new System.Drawing.Size(70, 23);
            this.txtLevel1.TabIndex = 175;
            this.txtLevel1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtLevel3
            // 
            this.txtLevel3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLevel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLevel3.Location = new System.Drawing.Point(583, 255);
            this.txtLevel3.Name = "txtLevel3";
            this.txtLevel3.Size = new System.Drawing.Size(70, 23);
            this.txtLevel3.TabIndex = 175;
            this.txtLevel3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtLevel2
            // 
            this.txtLevel2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLevel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLevel2.Location = new System.Drawing.Point(583, 208);
            this.txtLevel2.Name = "txtLevel2";
            this.txtLevel2.Size = new System.Drawing.Size(70, 23);
            this.txtLevel2.TabIndex = 175;
            this.txtLevel2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // picLevel6
            // 
            this.picLevel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(226)))));
            this.picLevel6.Location = new System.Drawing.Point(380, 381);
            this.picLevel6.Name = "picLevel6";
            this.picLevel6.Size = new System.Drawing.Size(188, 37);
            this.picLevel6.TabIndex = 165;
            this.picLevel6.TabStop = false;
            this.picLevel6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picLevel1_MouseDown);
            // 
            // picLevel5
            // 
            this.picLevel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(226)))));
            this.picLevel5.Location = new System.Drawing.Point(380, 336);
            this.picLevel5.Name = "picLevel5";
            this.picLevel5.Size = new System.Drawing.Size(188, 37);
            this.picLevel5.TabIndex = 165;
            this.picLevel5.TabStop = false;
            this.picLevel5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picLevel1_MouseDown);
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label90.Location = new System.Drawing.Point(303, 396);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(61, 20);
            this.label90.TabIndex = 163;
            this.label90.Text = "Radius";
            // 
            // picLevel4
            // 
            this.picLevel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(226)))));
            this.picLevel4.Location = new System.Drawing.Point(379, 289);
            this.picLevel4.Name = "picLevel4";
            this.picLevel4.Size = new System.Drawing.Size(188, 37);
            this.picLevel4.TabIndex = 165;
            this.picLevel4.TabStop = false;
            this.picLevel4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picLevel1_MouseDown);
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label89.Location = new System.Drawing.Point(319, 353);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(43, 20);
            this.label89.TabIndex = 163;
            this.label89.Text = "Blue";
            // 
            // picLevel3
            // 
            this.picLevel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(226)))));
            this.picLevel3.Location = new System.Drawing.Point(380, 247);
            this.picLevel3.Name = "picLevel3";
            this.picLevel3.Size = new System.Drawing.Size(188, 37);
            this.picLevel3.TabIndex = 165;
            this.picLevel3.TabStop = false;
            this.picLevel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picLevel1_MouseDown);
            // 
            // picLevel2
            // 
            this.picLevel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(226)))));
            this.picLevel2.Location = new System.Drawing.Point(380, 203);
            this.picLevel2.Name = "picLevel2";
            this.picLevel2.Size = new System.Drawing.Size(188, 37);
            this.picLevel2.TabIndex = 165;
            this.picLevel2.TabStop = false;
            this.picLevel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picLevel1_MouseDown);
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label88.Location = new System.Drawing.Point(313, 305);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(55, 20);
            this.label88.TabIndex = 163;
            this.label88.Text = "Green";
            // 
            // picLevel1
            // 
            this.picLevel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(226)))));
            this.picLevel1.Location = new System.Drawing.Point(380, 160);
            this.picLevel1.Name = "picLevel1";
            this.picLevel1.Size = new System.Drawing.Size(188, 37);
            this.picLevel1.TabIndex = 165;
            this.picLevel1.TabStop = false;
            this.picLevel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picLevel1_MouseDown);
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label87.Location = new System.Drawing.Point(329, 258);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(39, 20);
            this.label87.TabIndex = 163;
            this.label87.Text = "Red";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(17, 15);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(352, 36);
            this.label20.TabIndex = 164;
            this.label20.Text = "Computer Vision Settings";
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label91.Location = new System.Drawing.Point(214, 210);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(158, 20);
            this.label91.TabIndex = 163;
            this.label91.Text = "Blob Size Maximum";
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label85.Location = new System.Drawing.Point(217, 174);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(154, 20);
            this.label85.TabIndex = 163;
            this.label85.Text = "Blob Size Minimum";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(218, 102);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(68, 20);
            this.label37.TabIndex = 163;
            this.label37.Text = "Camera";
            // 
            // cboCVSettingsCamera
            // 
            this.cboCVSettingsCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCVSettingsCamera.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboCVSettingsCamera.FormattingEnabled = true;
            this.cboCVSettingsCamera.Location = new System.Drawing.Point(293, 97);
            this.cboCVSettingsCamera.Name = "cboCVSettingsCamera";
            this.cboCVSettingsCamera.Size = new System.Drawing.Size(390, 28);
            this.cboCVSettingsCamera.TabIndex = 162;
            this.cboCVSettingsCamera.SelectedIndexChanged += new System.EventHandler(this.cboCVSettingsCamera_SelectedIndexChanged);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1874, 1086);
            this.ControlBox = false;
            this.Controls.Add(this.pnlDraw);
            this.Controls.Add(this.pnlCameraSceneSetup);
            this.Controls.Add(this.pnlMainToolbar);
            this.Controls.Add(this.pnlComputerVisionAdjustments);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.Activated += new System.EventHandler(this.FrmMain_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyUp);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlAutoLevelZHeightMap.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCloseAutoLevelZHeightMapPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAutoLevelZHeightMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMacros)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProbeAllXYZToZero)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProbeOneAxisToZero)).EndInit();
            this.pnlAutoLevel.ResumeLayout(false);
            this.pnlAutoLevel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCloseAutoLevellPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaptureAutoLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picXYMetersToAutoLevelXYOffsets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGenerateAutoLevelGCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAutoLevelPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNitro)).EndInit();
            this.pnlHelp.ResumeLayout(false);
            this.pnlHelp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBatchJobPanelOnOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picShowCameras)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCalibrateXYZBegEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCameraControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCameras)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHelp)).EndInit();
            this.pnlComPortBaudRate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.serialSettingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAutoOpenSerialPort)).EndInit();
            this.pnlXYZAMeters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picXYZA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSetZeroButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picG54ButtonsToolbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMPOSWPOSToolbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSaveCNCSetings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCancelSetDirViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlayPauseStopToolbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDeleteFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOpenDir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPrevNextObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picChkAutoLevelOnOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAutoLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGCodeLocationToMeters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGCodeTextListClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picQuickCommandsToolbar)).EndInit();
            this.pnlSpindleSpeedAdjust.ResumeLayout(false);
            this.pnlSpindleSpeedAdjust.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSpindleButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSpindleSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStartFeedHoldReset)).EndInit();
            this.pnlMotorSpeeds.ResumeLayout(false);
            this.pnlMotorSpeeds.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMotorSpeedZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMotorSpeedY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMotorSpeedX)).EndInit();
            this.pnlFeedRateAdjust.ResumeLayout(false);
            this.pnlFeedRateAdjust.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFeedRateAdjust)).EndInit();
            this.pnlT1Transport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picFineModeOnOff)).EndInit();
            this.pnlT2Transport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picXYPlane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picX)).EndInit();
            this.pnlCameraSceneSetup.ResumeLayout(false);
            this.pnlCameraSceneSetup.PerformLayout();
            this.pnlDraw.ResumeLayout(false);
            this.pnlDraw.PerformLayout();
            this.pnlDrawingFiles.ResumeLayout(false);
            this.pnlDrawingFiles.PerformLayout();
            this.pnlGears.ResumeLayout(false);
            this.pnlGears.PerformLayout();
            this.pnlGCodeDrawn.ResumeLayout(false);
            this.pnlGCodeDrawn.PerformLayout();
            this.pnlHeaderFooter.ResumeLayout(false);
            this.pnlHeaderFooter.PerformLayout();
            this.pnlGCodeSettings.ResumeLayout(false);
            this.pnlGCodeSettings.PerformLayout();
            this.pnlRepeater.ResumeLayout(false);
            this.pnlRepeater.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDraw)).EndInit();
            this.pnlEllipseWithText.ResumeLayout(false);
            this.pnlEllipseWithText.PerformLayout();
            this.pnlDrawFilePanel.ResumeLayout(false);
            this.pnlDrawFilePanel.PerformLayout();
            this.pnlRotate.ResumeLayout(false);
            this.pnlRotate.PerformLayout();
            this.pnlRoundedRectangle.ResumeLayout(false);
            this.pnlRoundedRectangle.PerformLayout();
            this.pnlBezierCurve.ResumeLayout(false);
            this.pnlBezierCurve.PerformLayout();
            this.pnlDrawPanelSize.ResumeLayout(false);
            this.pnlDrawPanelSize.PerformLayout();
            this.pnlObjectPlacement.ResumeLayout(false);
            this.pnlObjectPlacement.PerformLayout();
            this.pnlArcs.ResumeLayout(false);
            this.pnlArcs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSweepAngleSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStartAngleSlider)).EndInit();
            this.pnlTextFont.ResumeLayout(false);
            this.pnlTextFont.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFontSizeSlider)).EndInit();
            this.pnlMainToolbar.ResumeLayout(false);
            this.pnlDrawToolbar.ResumeLayout(false);
            this.pnlDrawToolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDrawToolBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCNCDrawNet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMenu)).EndInit();
            this.pnlComputerVisionAdjustments.ResumeLayout(false);
            this.pnlComputerVisionAdjustments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLevel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLevel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLevel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLevel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLevel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLevel1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
