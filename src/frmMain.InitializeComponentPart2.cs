/*
 * Sets the position, size, font and color of main-form controls, nests some of them inside panels,
 * and hooks their mouse, click and key events to handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Button images come from the form's resource file, so each looked-up name must exist
        /// there.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            picCalibrateXYZBegEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            picCalibrateXYZBegEnd.Location = new System.Drawing.Point(0, 72);
            picCalibrateXYZBegEnd.Name = "picCalibrateXYZBegEnd";
            picCalibrateXYZBegEnd.Size = new System.Drawing.Size(275, 33);
            picCalibrateXYZBegEnd.TabIndex = 96;
            picCalibrateXYZBegEnd.TabStop = false;
            picCalibrateXYZBegEnd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picCalibrateXYZBegEnd_MouseDown);
            // 
            // picCameraControl
            // 
            this.picCameraControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picCameraControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picCameraControl.Location = new System.Drawing.Point(0, 37);
            this.picCameraControl.Name = "picCameraControl";
            this.picCameraControl.Size = new System.Drawing.Size(275, 33);
            this.picCameraControl.TabIndex = 96;
            this.picCameraControl.TabStop = false;
            this.picCameraControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picCameraControl_MouseDown);
            // 
            // picCameras
            // 
            this.picCameras.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picCameras.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picCameras.Location = new System.Drawing.Point(0, 6);
            this.picCameras.Name = "picCameras";
            this.picCameras.Size = new System.Drawing.Size(275, 33);
            this.picCameras.TabIndex = 96;
            this.picCameras.TabStop = false;
            this.picCameras.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picCameras_MouseDown);
            // 
            // lblDate
            // 
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.Location = new System.Drawing.Point(211, 8);
            this.lblDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(51, 22);
            this.lblDate.TabIndex = 184;
            this.lblDate.Text = "12/31";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAMPM
            // 
            this.lblAMPM.BackColor = System.Drawing.Color.Transparent;
            this.lblAMPM.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAMPM.Location = new System.Drawing.Point(369, 20);
            this.lblAMPM.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAMPM.Name = "lblAMPM";
            this.lblAMPM.Size = new System.Drawing.Size(39, 23);
            this.lblAMPM.TabIndex = 185;
            this.lblAMPM.Text = "AM";
            this.lblAMPM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtHelp
            // 
            this.txtHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtHelp.Location = new System.Drawing.Point(6, 139);
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.Size = new System.Drawing.Size(608, 20);
            this.txtHelp.TabIndex = 183;
            // 
            // progressBarRunGCode
            // 
            this.progressBarRunGCode.Location = new System.Drawing.Point(5, 167);
            this.progressBarRunGCode.Name = "progressBarRunGCode";
            this.progressBarRunGCode.Size = new System.Drawing.Size(621, 14);
            this.progressBarRunGCode.TabIndex = 182;
            // 
            // lblCtrl
            // 
            this.lblCtrl.BackColor = System.Drawing.Color.Yellow;
            this.lblCtrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCtrl.Location = new System.Drawing.Point(8, 7);
            this.lblCtrl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCtrl.Name = "lblCtrl";
            this.lblCtrl.Size = new System.Drawing.Size(48, 33);
            this.lblCtrl.TabIndex = 169;
            this.lblCtrl.Text = "Ctrl";
            this.lblCtrl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCaps
            // 
            this.lblCaps.BackColor = System.Drawing.Color.CornflowerBlue;
            this.lblCaps.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaps.Location = new System.Drawing.Point(158, 9);
            this.lblCaps.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCaps.Name = "lblCaps";
            this.lblCaps.Size = new System.Drawing.Size(51, 31);
            this.lblCaps.TabIndex = 170;
            this.lblCaps.Text = "Caps";
            this.lblCaps.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAlt
            // 
            this.lblAlt.BackColor = System.Drawing.Color.Red;
            this.lblAlt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlt.Location = new System.Drawing.Point(108, 9);
            this.lblAlt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAlt.Name = "lblAlt";
            this.lblAlt.Size = new System.Drawing.Size(49, 32);
            this.lblAlt.TabIndex = 170;
            this.lblAlt.Text = "Alt";
            this.lblAlt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblShift
            // 
            this.lblShift.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblShift.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShift.Location = new System.Drawing.Point(61, 9);
            this.lblShift.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblShift.Name = "lblShift";
            this.lblShift.Size = new System.Drawing.Size(46, 32);
            this.lblShift.TabIndex = 171;
            this.lblShift.Text = "Shift";
            this.lblShift.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDistanceTraveled
            // 
            this.lblDistanceTraveled.BackColor = System.Drawing.Color.Transparent;
            this.lblDistanceTraveled.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDistanceTraveled.Location = new System.Drawing.Point(483, 96);
            this.lblDistanceTraveled.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDistanceTraveled.Name = "lblDistanceTraveled";
            this.lblDistanceTraveled.Size = new System.Drawing.Size(136, 31);
            this.lblDistanceTraveled.TabIndex = 172;
            this.lblDistanceTraveled.Text = "99999mm";
            this.lblDistanceTraveled.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblJobDuration
            // 
            this.lblJobDuration.BackColor = System.Drawing.Color.Transparent;
            this.lblJobDuration.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJobDuration.Location = new System.Drawing.Point(515, 57);
            this.lblJobDuration.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblJobDuration.Name = "lblJobDuration";
            this.lblJobDuration.Size = new System.Drawing.Size(104, 30);
            this.lblJobDuration.TabIndex = 172;
            this.lblJobDuration.Text = "12:00:00 pm";
            this.lblJobDuration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBegTime
            // 
            this.lblBegTime.BackColor = System.Drawing.Color.Transparent;
            this.lblBegTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBegTime.Location = new System.Drawing.Point(515, 6);
            this.lblBegTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBegTime.Name = "lblBegTime";
            this.lblBegTime.Size = new System.Drawing.Size(104, 30);
            this.lblBegTime.TabIndex = 172;
            this.lblBegTime.Text = "12:00:00 pm";
            this.lblBegTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblEndTimeDesc
            // 
            this.lblEndTimeDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblEndTimeDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndTimeDesc.Location = new System.Drawing.Point(433, 35);
            this.lblEndTimeDesc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEndTimeDesc.Name = "lblEndTimeDesc";
            this.lblEndTimeDesc.Size = new System.Drawing.Size(87, 23);
            this.lblEndTimeDesc.TabIndex = 173;
            this.lblEndTimeDesc.Text = "End Time";
            this.lblEndTimeDesc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblEndTimeDesc.Click += new System.EventHandler(this.LblEndDesc_Click);
            // 
            // lblDistanceTraveledDesc
            // 
            this.lblDistanceTraveledDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblDistanceTraveledDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDistanceTraveledDesc.Location = new System.Drawing.Point(332, 94);
            this.lblDistanceTraveledDesc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDistanceTraveledDesc.Name = "lblDistanceTraveledDesc";
            this.lblDistanceTraveledDesc.Size = new System.Drawing.Size(148, 32);
            this.lblDistanceTraveledDesc.TabIndex = 175;
            this.lblDistanceTraveledDesc.Text = "Distance Traveled";
            this.lblDistanceTraveledDesc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblEstJobDurationDesc
            // 
            this.lblEstJobDurationDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblEstJobDurationDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEstJobDurationDesc.Location = new System.Drawing.Point(372, 58);
            this.lblEstJobDurationDesc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEstJobDurationDesc.Name = "lblEstJobDurationDesc";
            this.lblEstJobDurationDesc.Size = new System.Drawing.Size(148, 29);
            this.lblEstJobDurationDesc.TabIndex = 175;
            this.lblEstJobDurationDesc.Text = "Est Job Duration";
            this.lblEstJobDurationDesc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBegTimeDesc
            // 
            this.lblBegTimeDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblBegTimeDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBegTimeDesc.Location = new System.Drawing.Point(429, 6);
            this.lblBegTimeDesc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBegTimeDesc.Name = "lblBegTimeDesc";
            this.lblBegTimeDesc.Size = new System.Drawing.Size(91, 30);
            this.lblBegTimeDesc.TabIndex = 175;
            this.lblBegTimeDesc.Text = "Beg Time";
            this.lblBegTimeDesc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGCodeLineIndexAndCount
            // 
            this.lblGCodeLineIndexAndCount.BackColor = System.Drawing.Color.Transparent;
            this.lblGCodeLineIndexAndCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGCodeLineIndexAndCount.Location = new System.Drawing.Point(4, 101);
            this.lblGCodeLineIndexAndCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblGCodeLineIndexAndCount.Name = "lblGCodeLineIndexAndCount";
            this.lblGCodeLineIndexAndCount.Size = new System.Drawing.Size(215, 29);
            this.lblGCodeLineIndexAndCount.TabIndex = 176;
            this.lblGCodeLineIndexAndCount.Text = "GCode:  499,999 / 599,999";
            this.lblGCodeLineIndexAndCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEndTime
            // 
            this.lblEndTime.BackColor = System.Drawing.Color.Transparent;
            this.lblEndTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndTime.Location = new System.Drawing.Point(517, 34);
            this.lblEndTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(102, 27);
            this.lblEndTime.TabIndex = 177;
            this.lblEndTime.Text = "12:00:00 pm";
            this.lblEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTime
            // 
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.Location = new System.Drawing.Point(274, 8);
            this.lblTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(100, 39);
            this.lblTime.TabIndex = 180;
            this.lblTime.Text = "12:00";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picHelp
            // 
            this.picHelp.Location = new System.Drawing.Point(3, 3);
            this.picHelp.Name = "picHelp";
            this.picHelp.Size = new System.Drawing.Size(622, 186);
            this.picHelp.TabIndex = 168;
            this.picHelp.TabStop = false;
            // 
            // cboGRBLBufferMax
            // 
            this.cboGRBLBufferMax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGRBLBufferMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboGRBLBufferMax.FormattingEnabled = true;
            this.cboGRBLBufferMax.Location = new System.Drawing.Point(586, 530);
            this.cboGRBLBufferMax.Name = "cboGRBLBufferMax";
            this.cboGRBLBufferMax.Size = new System.Drawing.Size(77, 26);
            this.cboGRBLBufferMax.TabIndex = 174;
            this.cboGRBLBufferMax.SelectedIndexChanged += new System.EventHandler(this.CboMaxGRBLBuffer_SelectedIndexChanged);
            // 
            // txtControllerState
            // 
            this.txtControllerState.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtControllerState.Enabled = false;
            this.txtControllerState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtControllerState.Location = new System.Drawing.Point(920, 522);
            this.txtControllerState.Name = "txtControllerState";
            this.txtControllerState.Size = new System.Drawing.Size(80, 17);
            this.txtControllerState.TabIndex = 173;
            // 
            // txtGRBLStatus
            // 
            this.txtGRBLStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGRBLStatus.Enabled = false;
            this.txtGRBLStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGRBLStatus.Location = new System.Drawing.Point(472, 511);
            this.txtGRBLStatus.Name = "txtGRBLStatus";
            this.txtGRBLStatus.Size = new System.Drawing.Size(64, 17);
            this.txtGRBLStatus.TabIndex = 173;
            // 
            // txtGRBLBufferCount
            // 
            this.txtGRBLBufferCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGRBLBufferCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGRBLBufferCount.Location = new System.Drawing.Point(472, 535);
            this.txtGRBLBufferCount.Name = "txtGRBLBufferCount";
            this.txtGRBLBufferCount.Size = new System.Drawing.Size(64, 17);
            this.txtGRBLBufferCount.TabIndex = 173;
            // 
            // pnlComPortBaudRate
            // 
            this.pnlComPortBaudRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            this.pnlComPortBaudRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlComPortBaudRate.Controls.Add(this.cboBaudRate);
            this.pnlComPortBaudRate.Controls.Add(this.cboCOMPort);
            this.pnlComPortBaudRate.Controls.Add(this.picOpen);
            this.pnlComPortBaudRate.Controls.Add(this.picAutoOpenSerialPort);
            this.pnlComPortBaudRate.Location = new System.Drawing.Point(4, 3);
            this.pnlComPortBaudRate.Name = "pnlComPortBaudRate";
            this.pnlComPortBaudRate.Size = new System.Drawing.Size(455, 42);
            this.pnlComPortBaudRate.TabIndex = 169;
            // 
            // cboBaudRate
            // 
            this.cboBaudRate.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.serialSettingsBindingSource, "BaudRate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaudRate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboBaudRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboBaudRate.FormattingEnabled = true;
            this.cboBaudRate.Location = new System.Drawing.Point(137, 1);
            this.cboBaudRate.Margin = new System.Windows.Forms.Padding(4);
            this.cboBaudRate.Name = "cboBaudRate";
            this.cboBaudRate.Size = new System.Drawing.Size(131, 33);
            this.cboBaudRate.TabIndex = 90;
            // 
            // cboCOMPort
            // 
            this.cboCOMPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCOMPort.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cboCOMPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboCOMPort.FormattingEnabled = true;
            this.cboCOMPort.Location = new System.Drawing.Point(6, 2);
            this.cboCOMPort.Margin = new System.Windows.Forms.Padding(4);
            this.cboCOMPort.Name = "cboCOMPort";
            this.cboCOMPort.Size = new System.Drawing.Size(110, 33);
            this.cboCOMPort.TabIndex = 91;
            this.cboCOMPort.SelectedIndexChanged += new System.EventHandler(this.cboCOMPort_SelectedIndexChanged);
            // 
            // picOpen
            // 
            this.picOpen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picOpen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picOpen.Location = new System.Drawing.Point(282, 4);
            this.picOpen.Name = "picOpen";
            this.picOpen.Size = new System.Drawing.Size(84, 29);
            this.picOpen.TabIndex = 92;
            this.picOpen.TabStop = false;
            this.picOpen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picOpen_MouseDown);
            // 
            // picAutoOpenSerialPort
            // 
            this.picAutoOpenSerialPort.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picAutoOpenSerialPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picAutoOpenSerialPort.Location = new System.Drawing.Point(-3, -2);
            this.picAutoOpenSerialPort.Name = "picAutoOpenSerialPort";
            this.picAutoOpenSerialPort.Size = new System.Drawing.Size(457, 46);
            this.picAutoOpenSerialPort.TabIndex = 89;
            this.picAutoOpenSerialPort.TabStop = false;
            this.picAutoOpenSerialPort.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picAutoOpenSerialPort_MouseDown);
            // 
            // picChkPurgeNozzle
            // 
            this.picChkPurgeNozzle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picChkPurgeNozzle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picChkPurgeNozzle.Location = new System.Drawing.Point(533, 454);
            this.picChkPurgeNozzle.Name = "picChkPurgeNozzle";
            this.picChkPurgeNozzle.Size = new System.Drawing.Size(155, 46);
            this.picChkPurgeNozzle.TabIndex = 89;
            this.picChkPurgeNozzle.TabStop = false;
            this.picChkPurgeNozzle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picChkPurgeNozzle_MouseDown);
            // 
            // pnlXYZAMeters
            // 
            this.pnlXYZAMeters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlXYZAMeters.Controls.Add(this.picXYZA);
            this.pnlXYZAMeters.Controls.Add(this.picSetZeroButtons);
            this.pnlXYZAMeters.Controls.Add(this.lblXPos);
            this.pnlXYZAMeters.Controls.Add(this.lblZPos);
            this.pnlXYZAMeters.Controls.Add(this.lblYPos);
            this.pnlXYZAMeters.Controls.Add(this.picG54ButtonsToolbar);
            this.pnlXYZAMeters.Controls.Add(this.lblAPos);
            this.pnlXYZAMeters.Location = new System.Drawing.Point(0, 53);
            this.pnlXYZAMeters.Name = "pnlXYZAMeters";
            this.pnlXYZAMeters.Size = new System.Drawing.Size(458, 309);
            this.pnlXYZAMeters.TabIndex = 168;
            // 
            // picXYZA
            // 
            this.picXYZA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picXYZA.Location = new System.Drawing.Point(0, 0);
            this.picXYZA.Name = "picXYZA";
            this.picXYZA.Size = new System.Drawing.Size(53, 246);
            this.picXYZA.TabIndex = 89;
            this.picXYZA.TabStop = false;
            // 
            // picSetZeroButtons
            // 
            this.picSetZeroButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picSetZeroButtons.Location = new System.Drawing.Point(363, 5);
            this.picSetZeroButtons.Name = "picSetZeroButtons";
            this.picSetZeroButtons.Size = new System.Drawing.Size(93, 241);
            this.picSetZeroButtons.TabIndex = 89;
            this.picSetZeroButtons.TabStop = false;
            this.picSetZeroButtons.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSetZeroButtons_MouseDown);
            // 
            // lblXPos
            // 
            this.lblXPos.BackColor = System.Drawing.Color.AntiqueWhite;
            this.lblXPos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblXPos.Font = new System.Drawing.Font("Microsoft Sans Serif", 25.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblXPos.Location = new System.Drawing.Point(55, 3);
            this.lblXPos.Name = "lblXPos";
            this.lblXPos.Size = new System.Drawing.Size(306, 59);
            this.lblXPos.TabIndex = 139;
            this.lblXPos.Text = "9999.9999";
            this.lblXPos.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblZPos
            // 
            this.lblZPos.BackColor = System.Drawing.Color.AntiqueWhite;
            this.lblZPos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblZPos.Font = new System.Drawing.Font("Microsoft Sans Serif", 25.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZPos.Location = new System.Drawing.Point(54, 125);
            this.lblZPos.Name = "lblZPos";
            this.lblZPos.Size = new System.Drawing.Size(306, 59);
            this.lblZPos.TabIndex = 141;
            this.lblZPos.Text = "99.9999";
            this.lblZPos.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblYPos
            // 
            this.lblYPos.BackColor = System.Drawing.Color.AntiqueWhite;
            this.lblYPos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblYPos.Font = new System.Drawing.Font("Microsoft Sans Serif", 25.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblYPos.Location = new System.Drawing.Point(54, 64);
            this.lblYPos.Name = "lblYPos";
            this.lblYPos.Size = new System.Drawing.Size(306, 59);
            this.lblYPos.TabIndex = 136;
            this.lblYPos.Text = "9999.9999";
            this.lblYPos.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // picG54ButtonsToolbar
            // 
            this.picG54ButtonsToolbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picG54ButtonsToolbar.Location = new System.Drawing.Point(0, 249);
            this.picG54ButtonsToolbar.Name = "picG54ButtonsToolbar";
            this.picG54ButtonsToolbar.Size = new System.Drawing.Size(452, 55);
            this.picG54ButtonsToolbar.TabIndex = 89;
            this.picG54ButtonsToolbar.TabStop = false;
            this.picG54ButtonsToolbar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picG54ButtonsToolbar_MouseDown);
            // 
            // lblAPos
            // 
            this.lblAPos.BackColor = System.Drawing.Color.AntiqueWhite;
            this.lblAPos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAPos.Font = new System.Drawing.Font("Microsoft Sans Serif", 25.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAPos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAPos.Location = new System.Drawing.Point(54, 185);
            this.lblAPos.Name = "lblAPos";
            this.lblAPos.Size = new System.Drawing.Size(306, 59);
            this.lblAPos.TabIndex = 142;
            this.lblAPos.Text = "99.9999";
            this.lblAPos.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblAPos.Visible = false;
            // 
            // ProgressBarLoadGCodeFiles
            // 
            this.ProgressBarLoadGCodeFiles.Location = new System.Drawing.Point(1492, 331);
            this.ProgressBarLoadGCodeFiles.Name = "ProgressBarLoadGCodeFiles";
            this.ProgressBarLoadGCodeFiles.Size = new System.Drawing.Size(360, 14);
            this.ProgressBarLoadGCodeFiles.TabIndex = 165;
            // 
            // picMPOSWPOSToolbar
            // 
            this.picMPOSWPOSToolbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picMPOSWPOSToolbar.Location = new System.Drawing.Point(459, 318);
            this.picMPOSWPOSToolbar.Name = "picMPOSWPOSToolbar";
            this.picMPOSWPOSToolbar.Size = new System.Drawing.Size(207, 41);
            this.picMPOSWPOSToolbar.TabIndex = 89;
            this.picMPOSWPOSToolbar.TabStop = false;
            this.picMPOSWPOSToolbar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picMPOSWPOSToolbar_MouseDown);
            // 
            // picSaveCNCSetings
            // 
            this.picSaveCNCSetings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picSaveCNCSetings.Location = new System.Drawing.Point(1516, 286);
            this.picSaveCNCSetings.Name = "picSaveCNCSetings";
            this.picSaveCNCSetings.Size = new System.Drawing.Size(172, 30);
            this.picSaveCNCSetings.TabIndex = 89;
            this.picSaveCNCSetings.TabStop = false;
            this.picSaveCNCSetings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSaveCNCSetings_MouseDown);
            // 
            // picCancelSetDirViewer
            // 
            this.picCancelSetDirViewer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picCancelSetDirViewer.Location = new System.Drawing.Point(1492, 353);
            this.picCancelSetDirViewer.Name = "picCancelSetDirViewer";
            this.picCancelSetDirViewer.Size = new System.Drawing.Size(360, 46);
            this.picCancelSetDirViewer.TabIndex = 89;
            this.picCancelSetDirViewer.TabStop = false;
            this.picCancelSetDirViewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picCancelSetDirViewer_MouseDown);
            // 
            // picPlayPauseStopToolbar
            // 
            this.picPlayPauseStopToolbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picPlayPauseStopToolbar.Location = new System.Drawing.Point(1014, 518);
            this.picPlayPauseStopToolbar.Name = "picPlayPauseStopToolbar";
            this.picPlayPauseStopToolbar.Size = new System.Drawing.Size(290, 79);
            this.picPlayPauseStopToolbar.TabIndex = 89;
            this.picPlayPauseStopToolbar.TabStop = false;
            this.picPlayPauseStopToolbar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picPlayPauseStopToolbar_MouseDown);
            // 
            // picDeleteFile
            // 
            this.picDeleteFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picDeleteFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picDeleteFile.Location = new System.Drawing.Point(1860, 453);
            this.picDeleteFile.Name = "picDeleteFile";
            this.picDeleteFile.Size = new System.Drawing.Size(40, 38);
            this.picDeleteFile.TabIndex = 89;
            this.picDeleteFile.TabStop = false;
            this.picDeleteFile.Click += new System.EventHandler(this.picDeleteFile_Click);
            // 
            // picOpenDir
            // 
            this.picOpenDir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picOpenDir.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picOpenDir.Location = new System.Drawing.Point(1860, 411);
            this.picOpenDir.Name = "picOpenDir";
            this.picOpenDir.Size = new System.Drawing.Size(40, 38);
            this.picOpenDir.TabIndex = 89;
            this.picOpenDir.TabStop = false;
            this.picOpenDir.Click += new System.EventHandler(this.picOpenDir_Click);
            // 
            // picPrevNextObject
            // 
            this.picPrevNextObject.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picPrevNextObject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPrevNextObject.Location = new System.Drawing.Point(585, 425);
            this.picPrevNextObject.Name = "picPrevNextObject";
            this.picPrevNextObject.Size = new System.Drawing.Size(79, 32);
            this.picPrevNextObject.TabIndex = 89;
            this.picPrevNextObject.TabStop = false;
            this.picPrevNextObject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picPrevNextObject_MouseDown);
            // 
            // picChkAutoLevelOnOff
            // 
            this.picChkAutoLevelOnOff.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picChkAutoLevelOnOff.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picChkAutoLevelOnOff.Location = new System.Drawing.Point(228, 425);
            this.picChkAutoLevelOnOff.Name = "picChkAutoLevelOnOff";
            this.picChkAutoLevelOnOff.Size = new System.Drawing.Size(56, 38);
            this.picChkAutoLevelOnOff.TabIndex = 89;
            this.picChkAutoLevelOnOff.TabStop = false;
            this.picChkAutoLevelOnOff.Click += new System.EventHandler(this.picChkAutoLevelOnOff_Click);
            // 
            // picAutoLevel
            // 
            this.picAutoLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picAutoLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picAutoLevel.Location = new System.Drawing.Point(120, 424);
            this.picAutoLevel.Name = "picAutoLevel";
            this.picAutoLevel.Size = new System.Drawing.Size(104, 38);
            this.picAutoLevel.TabIndex = 89;
            this.picAutoLevel.TabStop = false;
            this.picAutoLevel.Click += new System.EventHandler(this.picAutoLevel_Click);
            // 
            // picSearch
            // 
            this.picSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picSearch.Location = new System.Drawing.Point(503, 424);
            this.picSearch.Name = "picSearch";
            this.picSearch.Size = new System.Drawing.Size(75, 38);
            this.picSearch.TabIndex = 89;
            this.picSearch.TabStop = false;
            this.picSearch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSearch_MouseDown);
            // 
            // picGCodeLocationToMeters
            // 
            this.picGCodeLocationToMeters.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picGCodeLocationToMeters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picGCodeLocationToMeters.Location = new System.Drawing.Point(170, 503);
            this.picGCodeLocationToMeters.Name = "picGCodeLocationToMeters";
            this.picGCodeLocationToMeters.Size = new System.Drawing.Size(184, 31);
            this.picGCodeLocationToMeters.TabIndex = 89;
            this.picGCodeLocationToMeters.TabStop = false;
            this.picGCodeLocationToMeters.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picGCodeLocationToMeters_MouseDown);
            // 
            // picSend
            // 
            this.picSend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picSend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picSend.Location = new System.Drawing.Point(585, 466);
            this.picSend.Name = "picSend";
            this.picSend.Size = new System.Drawing.Size(80, 54);
            this.picSend.TabIndex = 89;
            this.picSend.TabStop = false;
            this.picSend.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSend_MouseDown);
            // 
            // picGCodeTextListClear
            // 
            this.picGCodeTextListClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picGCodeTextListClear.Location = new System.Drawing.Point(679, 548);
            this.picGCodeTextListClear.Name = "picGCodeTextListClear";
            this.picGCodeTextListClear.Size = new System.Drawing.Size(326, 49);
            this.picGCodeTextListClear.TabIndex = 89;
            this.picGCodeTextListClear.TabStop = false;
            this.picGCodeTextListClear.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picGCodeTextListClear_MouseDown);
            // 
            // picQuickCommandsToolbar
            // 
            this.picQuickCommandsToolbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picQuickCommandsToolbar.Location = new System.Drawing.Point(5, 372);
            this.picQuickCommandsToolbar.Name = "picQuickCommandsToolbar";
            this.picQuickCommandsToolbar.Size = new System.Drawing.Size(660, 48);
            this.picQuickCommandsToolbar.TabIndex = 89;
            this.picQuickCommandsToolbar.TabStop = false;
            this.picQuickCommandsToolbar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picQuickCommandsToolbar_MouseDown);
            // 
            // pnlSpindleSpeedAdjust
            // 
            this.pnlSpindleSpeedAdjust.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(230)))), ((int)(((byte)(222)))));
            this.pnlSpindleSpeedAdjust.Controls.Add(this.picSpindleButtons);
            this.pnlSpindleSpeedAdjust.Controls.Add(this.picSpindleSpeed);
            this.pnlSpindleSpeedAdjust.Controls.Add(this.txtSpindleSpeed);
            this.pnlSpindleSpeedAdjust.Location = new System.Drawing.Point(1310, 3);
            this.pnlSpindleSpeedAdjust.Name = "pnlSpindleSpeedAdjust";
            this.pnlSpindleSpeedAdjust.Size = new System.Drawing.Size(202, 133);
            this.pnlSpindleSpeedAdjust.TabIndex = 163;
            // 
            // picSpindleButtons
            // 
            this.picSpindleButtons.BackColor = System.Drawing.SystemColors.Control;
            this.picSpindleButtons.Location = new System.Drawing.Point(7, 81);
            this.picSpindleButtons.Name = "picSpindleButtons";
            this.picSpindleButtons.Size = new System.Drawing.Size(188, 45);
            this.picSpindleButtons.TabIndex = 88;
            this.picSpindleButtons.TabStop = false;
            this.picSpindleButtons.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSpindleButtons_MouseDown);
            // 
            // picSpindleSpeed
            // 
            this.picSpindleSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(226)))));
            this.picSpindleSpeed.Location = new System.Drawing.Point(7, 49);
            this.picSpindleSpeed.Name = "picSpindleSpeed";
            this.picSpindleSpeed.Size = new System.Drawing.Size(188, 26);
            this.picSpindleSpeed.TabIndex = 88;
            this.picSpindleSpeed.TabStop = false;
            this.picSpindleSpeed.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSpindleSpeed_MouseDown);
            // 
            // txtSpindleSpeed
            // 
            this.txtSpindleSpeed.BackColor = System.Drawing.SystemColors.Control;
            this.txtSpindleSpeed.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSpindleSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSpindleSpeed.Location = new System.Drawing.Point(90, 3);
            this.txtSpindleSpeed.Name = "txtSpindleSpeed";
            this.txtSpindleSpeed.Size = new System.Drawing.Size(104, 31);
            this.txtSpindleSpeed.TabIndex = 79;
            this.txtSpindleSpeed.Text = "8000";
            // 
            // picStartFeedHoldReset
            // 
            this.picStartFeedHoldReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picStartFeedHoldReset.Location = new System.Drawing.Point(1308, 141);
            this.picStartFeedHoldReset.Name = "picStartFeedHoldReset";
            this.picStartFeedHoldReset.Size = new System.Drawing.Size(204, 177);
            this.picStartFeedHoldReset.TabIndex = 89;
            this.picStartFeedHoldReset.TabStop = false;
            this.picStartFeedHoldReset.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picStartFeedHoldReset_MouseDown);
            // 
            // pnlMotorSpeeds
            // 
            this.pnlMotorSpeeds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(230)))), ((int)(((byte)(234)))));
            this.pnlMotorSpeeds.Controls.Add(this.txtMotorSpeedY);
            this.pnlMotorSpeeds.Controls.Add(this.txtMotorSpeedZ);
            this.pnlMotorSpeeds.Controls.Add(this.txtMotorSpeedX);
            this.pnlMotorSpeeds.Controls.Add(this.picMotorSpeedZ);
            this.pnlMotorSpeeds.Controls.Add(this.picMotorSpeedY);
            this.pnlMotorSpeeds.Controls.Add(this.picMotorSpeedX);
            this.pnlMotorSpeeds.Location = new System.Drawing.Point(1516, 2);
            this.pnlMotorSpeeds.Name = "pnlMotorSpeeds";
            this.pnlMotorSpeeds.Size = new System.Drawing.Size(341, 127);
            this.pnlMotorSpeeds.TabIndex = 155;
            // 
            // txtMotorSpeedY
            // 
            this.txtMotorSpeedY.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMotorSpeedY.Location = new System.Drawing.Point(245, 70);
            this.txtMotorSpeedY.Name = "txtMotorSpeedY";
            this.txtMotorSpeedY.Size = new System.Drawing.Size(64, 15);
            this.txtMotorSpeedY.TabIndex = 95;
            // 
            // txtMotorSpeedZ
            // 
            this.txtMotorSpeedZ.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMotorSpeedZ.Location = new System.Drawing.Point(245, 102);
            this.txtMotorSpeedZ.Name = "txtMotorSpeedZ";
            this.txtMotorSpeedZ.Size = new System.Drawing.Size(64, 15);
            this.txtMotorSpeedZ.TabIndex = 95;
            // 
            // txtMotorSpeedX
            // 
            this.txtMotorSpeedX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMotorSpeedX.Location = new System.Drawing.Point(245, 39);
            this.txtMotorSpeedX.Name = "txtMotorSpeedX";
            this.txtMotorSpeedX.Size = new System.Drawing.Size(64, 15);
            this.txtMotorSpeedX.TabIndex = 95;
            // 
            // picMotorSpeedZ
            // 
            this.picMotorSpeedZ.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(226)))));
            this.picMotorSpeedZ.Location = new System.Drawing.Point(5, 100);
            this.picMotorSpeedZ.Name = "picMotorSpeedZ";
            this.picMotorSpeedZ.Size = new System.Drawing.Size(233, 25);
            this.picMotorSpeedZ.TabIndex = 92;
            this.picMotorSpeedZ.TabStop = false;
            this.picMotorSpeedZ.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picMotorSpeedZ_MouseDown);
            // 
            // picMotorSpeedY
            // 
            this.picMotorSpeedY.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(226)))));
            this.picMotorSpeedY.Location = new System.Drawing.Point(5, 68);
            this.picMotorSpeedY.Name = "picMotorSpeedY";
            this.picMotorSpeedY.Size = new System.Drawing.Size(233, 25);
            this.picMotorSpeedY.TabIndex = 94;
            this.picMotorSpeedY.TabStop = false;
            this.picMotorSpeedY.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picMotorSpeedY_MouseDown);
            // 
            // picMotorSpeedX
            // 
            this.picMotorSpeedX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(226)))));
            this.picMotorSpeedX.Location = new System.Drawing.Point(5, 37);
            this.picMotorSpeedX.Name = "picMotorSpeedX";
            this.picMotorSpeedX.Size = new System.Drawing.Size(233, 25);
            this.picMotorSpeedX.TabIndex = 93;
            this.picMotorSpeedX.TabStop = false;
            this.picMotorSpeedX.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picMotorSpeedX_MouseDown);
            // 
            // pnlFeedRateAdjust
            // 
            this.pnlFeedRateAdjust.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(238)))), ((int)(((byte)(228)))));
            this.pnlFeedRateAdjust.Controls.Add(this.txtAdjustedFeedRate);
            this.pnlFeedRateAdjust.Controls.Add(this.picFeedRateAdjust);
            this.pnlFeedRateAdjust.Controls.Add(this.txtCurrentFeedRateInGCode);
            this.pnlFeedRateAdjust.Location = new System.Drawing.Point(1516, 160);
            this.pnlFeedRateAdjust.Name = "pnlFeedRateAdjust";
            this.pnlFeedRateAdjust.Size = new System.Drawing.Size(252, 124);
            this.pnlFeedRateAdjust.TabIndex = 162;
            // 
            // txtAdjustedFeedRate
            // 
            this.txtAdjustedFeedRate.BackColor = System.Drawing.SystemColors.Control;
            this.txtAdjustedFeedRate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAdjustedFeedRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAdjustedFeedRate.Location = new System.Drawing.Point(181, 91);
            this.txtAdjustedFeedRate.Name = "txtAdjustedFeedRate";
            this.txtAdjustedFeedRate.Size = new System.Drawing.Size(65, 23);
            this.txtAdjustedFeedRate.TabIndex = 79;
            this.txtAdjustedFeedRate.Text = "400";
            this.txtAdjustedFeedRate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAdjustedFeedRate_KeyDown);
            this.txtAdjustedFeedRate.Leave += new System.EventHandler(this.txtAdjustedFeedRate_Leave);
            // 
            // picFeedRateAdjust
            // 
            this.picFeedRateAdjust.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(226)))));
            this.picFeedRateAdjust.Location = new System.Drawing.Point(5, 31);
            this.picFeedRateAdjust.Name = "picFeedRateAdjust";
            this.picFeedRateAdjust.Size = new System.Drawing.Size(241, 22);
            this.picFeedRateAdjust.TabIndex = 92;
            this.picFeedRateAdjust.TabStop = false;
            this.picFeedRateAdjust.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picFeedRateAdjust_MouseDown);
            // 
            // txtCurrentFeedRateInGCode
            // 
            this.txtCurrentFeedRateInGCode.BackColor = System.Drawing.SystemColors.Control;
            this.txtCurrentFeedRateInGCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCurrentFeedRateInGCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCurrentFeedRateInGCode.Location = new System.Drawing.Point(181, 63);
            this.txtCurrentFeedRateInGCode.Name = "txtCurrentFeedRateInGCode";
            this.txtCurrentFeedRateInGCode.ReadOnly = true;
            this.txtCurrentFeedRateInGCode.Size = new System.Drawing.Size(65, 23);
            this.txtCurrentFeedRateInGCode.TabIndex = 79;
            this.txtCurrentFeedRateInGCode.Text = "400";
            // 
            // pnlT1Transport
            // 
            this.pnlT1Transport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.pnlT1Transport.Controls.Add(this.picFineModeOnOff);
            this.pnlT1Transport.Location = new System.Drawing.Point(461, 3);
            this.pnlT1Transport.Name = "pnlT1Transport";
            this.pnlT1Transport.Size = new System.Drawing.Size(495, 312);
            this.pnlT1Transport.TabIndex = 148;
            // 
            // picFineModeOnOff
            // 
            this.picFineModeOnOff.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(237)))), ((int)(((byte)(223)))));
            this.picFineModeOnOff.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFineModeOnOff.Location = new System.Drawing.Point(206, 3);
            this.picFineModeOnOff.Name = "picFineModeOnOff";
            this.picFineModeOnOff.Size = new System.Drawing.Size(121, 33);
            this.picFineModeOnOff.TabIndex = 90;
            this.picFineModeOnOff.TabStop = false;
            this.picFineModeOnOff.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picFineModeOnOff_MouseDown);
            // 
            // lstGCodeFiles
            // 
            this.lstGCodeFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstGCodeFiles.FormattingEnabled = true;
            this.lstGCodeFiles.ItemHeight = 16;
            this.lstGCodeFiles.Location = new System.Drawing.Point(1328, 407);
            this.lstGCodeFiles.Name = "lstGCodeFiles";
            this.lstGCodeFiles.Size = new System.Drawing.Size(524, 416);
            this.lstGCodeFiles.TabIndex = 147;
            this.lstGCodeFiles.SelectedIndexChanged += new System.EventHandler(this.lstGCodeFiles_SelectedIndexChanged);
            this.lstGCodeFiles.DoubleClick += new System.EventHandler(this.lstGCodeFiles_DoubleClick);
            this.lstGCodeFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LstGCodeFiles_KeyDown);
            this.lstGCodeFiles.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LstGCodeFiles_KeyPress);
            this.lstGCodeFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LstGCodeFiles_MouseDown);
            // 
            // txtCommand
            // 
            this.txtCommand.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCommand.Location = new System.Drawing.Point(6, 477);
            this.txtCommand.Name = "txtCommand";
            this.txtCommand.Size = new System.Drawing.Size(567, 23);
            this.txtCommand.TabIndex = 108;
            this.txtCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCommand_KeyDown);
            // 
            // txtDataRecd
            // 
            this.txtDataRecd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDataRecd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDataRecd.Location = new System.Drawing.Point(9, 566);
            this.txtDataRecd.Margin = new System.Windows.Forms.Padding(4);
            this.txtDataRecd.Multiline = true;
            this.txtDataRecd.Name = "txtDataRecd";
            this.txtDataRecd.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDataRecd.Size = new System.Drawing.Size(657, 277);
            this.txtDataRecd.TabIndex = 101;
            // 
            // pnlT2Transport
            // 
            this.pnlT2Transport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.pnlT2Transport.Controls.Add(this.picXYPlane);
            this.pnlT2Transport.Controls.Add(this.picZ);
            this.pnlT2Transport.Controls.Add(this.picY);
            this.pnlT2Transport.Controls.Add(this.picX);
            this.pnlT2Transport.Location = new System.Drawing.Point(960, 5);
            this.pnlT2Transport.Name = "pnlT2Transport";
            this.pnlT2Transport.Size = new System.Drawing.Size(344, 311);
            this.pnlT2Transport.TabIndex = 99;
            // 
            // picXYPlane
            // 
            this.picXYPlane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.picXYPlane.Location = new System.Drawing.Point(40, 41);
            this.picXYPlane.Name = "picXYPlane";
            this.picXYPlane.Size = new System.Drawing.Size(253, 222);
            this.picXYPlane.TabIndex = 90;
            this.picXYPlane.TabStop = false;
            this.picXYPlane.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picXYPlane_MouseDown);
            // 
            // picZ
            // 
            this.picZ.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(226)))));
            this.picZ.Location = new System.Drawing.Point(295, 40);
            this.picZ.Name = "picZ";
            this.picZ.Size = new System.Drawing.Size(37, 222);
            this.picZ.TabIndex = 87;
            this.picZ.TabStop = false;
            this.picZ.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picZ_MouseDown);
            // 
            // picY
            // 
            this.picY.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(226)))));
            this.picY.Location = new System.Drawing.Point(1, 37);
            this.picY.Name = "picY";
            this.picY.Size = new System.Drawing.Size(37, 228);
            this.picY.TabIndex = 87;
            this.picY.TabStop = false;
            this.picY.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picY_MouseDown);
            // 
            // picX
            // 
            this.picX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(239)))), ((int)(((byte)(226)))));
            this.picX.Location = new System.Drawing.Point(40, 266);
            this.picX.Name = "picX";
            this.picX.Size = new System.Drawing.Size(253, 37);
            this.picX.TabIndex = 89;
            this.picX.TabStop = false;
            this.picX.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picX_MouseDown);
            // 
            // lstMacroFiles
            // 
            this.lstMacroFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstMacroFiles.FormattingEnabled = true;
            this.lstMacroFiles.ItemHeight = 16;
            this.lstMacroFiles.Location = new System.Drawing.Point(1328, 409);
            this.lstMacroFiles.Name = "lstMacroFiles";
            this.lstMacroFiles.Size = new System.Drawing.Size(524, 416);
            this.lstMacroFiles.TabIndex = 153;
            this.lstMacroFiles.SelectedIndexChanged += new System.EventHandler(this.lstMacroFiles_SelectedIndexChanged);
            this.lstMacroFiles.DoubleClick += new System.EventHandler(this.lstMacroFiles_DoubleClick);
            // 
            // lstGCode
            // 
            this.lstGCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstGCode.FormattingEnabled = true;
            this.lstGCode.ItemHeight = 18;
            this.lstGCode.Location = new System.Drawing.Point(681, 607);
            this.lstGCode.Name = "lstGCode";
            this.lstGCode.Size = new System.Drawing.Size(627, 220);
            this.lstGCode.TabIndex = 146;
            this.lstGCode.Click += new System.EventHandler(this.lstGCode_Click);
            this.lstGCode.SelectedIndexChanged += new System.EventHandler(this.LstGCode_SelectedIndexChanged);
            // 
            // txtGCode
            // 
            this.txtGCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGCode.Location = new System.Drawing.Point(683, 609);
            this.txtGCode.Margin = new System.Windows.Forms.Padding(4);
            this.txtGCode.Multiline = true;
            this.txtGCode.Name = "txtGCode";
            this.txtGCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCode.Size = new System.Drawing.Size(627, 239);
            this.txtGCode.TabIndex = 132;
            // 
            // txtMCode
            // 
            this.txtMCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMCode.Location = new System.Drawing.Point(683, 606);
            this.txtMCode.Margin = new System.Windows.Forms.Padding(4);
            this.txtMCode.Multiline = true;
            this.txtMCode.Name = "txtMCode";
            this.txtMCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMCode.Size = new System.Drawing.Size(624, 235);
            this.txtMCode.TabIndex = 156;
            // 
            // lstMCode
            // 
            this.lstMCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstMCode.FormattingEnabled = true;
            this.lstMCode.ItemHeight = 18;
            this.lstMCode.Location = new System.Drawing.Point(683, 607);
            this.lstMCode.Name = "lstMCode";
            this.lstMCode.Size = new System.Drawing.Size(624, 220);
            this.lstMCode.TabIndex = 145;
            this.lstMCode.Click += new System.EventHandler(this.lstMCode_Click);
            // 
            // pnlCameraSceneSetup
            // 
            this.pnlCameraSceneSetup.Controls.Add(this.chkCamera1FullHeight);
            this.pnlCameraSceneSetup.Controls.Add(this.label13);
            this.pnlCameraSceneSetup.Controls.Add(this.lblCam1);
            this.pnlCameraSceneSetup.Controls.Add(this.label15);
            this.pnlCameraSceneSetup.Controls.Add(this.label18);
            this.pnlCameraSceneSetup.Controls.Add(this.label19);
            this.pnlCameraSceneSetup.Controls.Add(this.label16);
            this.pnlCameraSceneSetup.Controls.Add(this.cboNumberOfCamerasInScene);
            this.pnlCameraSceneSetup.Controls.Add(this.cboCameraScene);
            this.pnlCameraSceneSetup.Controls.Add(this.btnCancelCameraSceneSetup);
            this.pnlCameraSceneSetup.Controls.Add(this.btnSaveCameraScene);
            this.pnlCameraSceneSetup.Location = new System.Drawing.Point(11, 946);
            this.pnlCameraSceneSetup.Name = "pnlCameraSceneSetup";
            this.pnlCameraSceneSetup.Size = new System.Drawing.Size(1062, 569);
            this.pnlCameraSceneSetup.TabIndex = 102;
            // 
            // chkCamera1FullHeight
            // 
            this.chkCamera1FullHeight.AutoSize = true;
            this.chkCamera1FullHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCamera1FullHeight.Location = new System.Drawing.Point(746, 175);
            this.chkCamera1FullHeight.Name = "chkCamera1FullHeight";
            this.chkCamera1FullHeight.Size = new System.Drawing.Size(126, 29);
            this.chkCamera1FullHeight.TabIndex = 162;
            this.chkCamera1FullHeight.Text = "Full Height";
            this.chkCamera1FullHeight.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(76, 335);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(225, 25);
            this.label13.TabIndex = 158;
            this.label13.Text = "Camera 2 - Bottom Right";
            // 
            // lblCam1
            // 
            this.lblCam1.AutoSize = true;
            this.lblCam1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCam1.Location = new System.Drawing.Point(102, 286);
            this.lblCam1.Name = "lblCam1";
            this.lblCam1.Size = new System.Drawing.Size(199, 25);
            this.lblCam1.TabIndex = 159;
            this.lblCam1.Text = "Camera 1 - Top Right";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(78, 380);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(213, 25);
            this.label15.TabIndex = 160;
            this.label15.Text = "Camera 3 - Bottom Left";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(114, 181);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(187, 25);
            this.label18.TabIndex = 161;
            this.label18.Text = "Number of Cameras";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(37, 23);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(295, 36);
            this.label19.TabIndex = 161;
            this.label19.Text = "Camera Scene Setup";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(154, 135);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(144, 25);
            this.label16.TabIndex = 161;
            this.label16.Text = "Camera Scene";
            // 
            // cboNumberOfCamerasInScene
            // 
            this.cboNumberOfCamerasInScene.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNumberOfCamerasInScene.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboNumberOfCamerasInScene.FormattingEnabled = true;
            this.cboNumberOfCamerasInScene.Location = new System.Drawing.Point(324, 173);
            this.cboNumberOfCamerasInScene.Name = "cboNumberOfCamerasInScene";
            this.cboNumberOfCamerasInScene.Size = new System.Drawing.Size(390, 33);
            this.cboNumberOfCamerasInScene.TabIndex = 155;
            this.cboNumberOfCamerasInScene.SelectedIndexChanged += new System.EventHandler(this.cboNumberOfCamerasInScene_SelectedIndexChanged);
            // 
            // cboCameraScene
            // 
            this.cboCameraScene.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCameraScene.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboCameraScene.FormattingEnabled = true;
            this.cboCameraScene.Location = new System.Drawing.Point(324, 127);
            this.cboCameraScene.Name = "cboCameraScene";
            this.cboCameraScene.Size = new System.Drawing.Size(390, 33);
            this.cboCameraScene.TabIndex = 155;
            this.cboCameraScene.SelectedIndexChanged += new System.EventHandler(this.cboCameraScene_SelectedIndexChanged);
            // 
            // btnCancelCameraSceneSetup
            // 
            this.btnCancelCameraSceneSetup.ForeColor = System.Drawing.Color.MediumBlue;
            this.btnCancelCameraSceneSetup.Location = new System.Drawing.Point(592, 482);
            this.btnCancelCameraSceneSetup.Name = "btnCancelCameraSceneSetup";
            this.btnCancelCameraSceneSetup.Size = new System.Drawing.Size(72, 35);
            this.btnCancelCameraSceneSetup.TabIndex = 1;
            this.btnCancelCameraSceneSetup.Text = "Cancel";
            this.btnCancelCameraSceneSetup.UseVisualStyleBackColor = true;
            this.btnCancelCameraSceneSetup.Click += new System.EventHandler(this.btnCancelCameraSceneSetup_Click);
            // 
            // btnSaveCameraScene
            // 
            this.btnSaveCameraScene.ForeColor = System.Drawing.Color.MediumBlue;
            this.btnSaveCameraScene.Location = new System.Drawing.Point(400, 481);
            this.btnSaveCameraScene.Name = "btnSaveCameraScene";
            this.btnSaveCameraScene.Size = new System.Drawing.Size(171, 35);
            this.btnSaveCameraScene.TabIndex = 1;
            this.btnSaveCameraScene.Text = "Save Camera Scene";
            this.btnSaveCameraScene.UseVisualStyleBackColor = true;
            this.btnSaveCameraScene.Click += new System.EventHandler(this.btnSaveCameraScene_Click);
            // 
            // pnlDraw
            // 
            this.pnlDraw.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDraw.Controls.Add(this.pnlDrawingFiles);
            this.pnlDraw.Controls.Add(this.pnlGears);
            this.pnlDraw.Controls.Add(this.pnlGCodeDrawn);
            this.pnlDraw.Controls.Add(this.webBrowser1);
            this.pnlDraw.Controls.Add(this.pnlRepeater);
            this.pnlDraw.Controls.Add(this.picDraw);
            this.pnlDraw.Controls.Add(this.pnlEllipseWithText);
            this.pnlDraw.Controls.Add(this.pnlDrawFilePanel);
            this.pnlDraw.Controls.Add(this.pnlRotate);
            this.pnlDraw.Controls.Add(this.pnlRoundedRectangle);
            this.pnlDraw.Controls.Add(this.pnlBezierCurve);
            this.pnlDraw.Controls.Add(this.pnlDrawPanelSize);
            this.pnlDraw.Controls.Add(this.pnlObjectPlacement);
            this.pnlDraw.Controls.Add(this.pnlArcs);
            this.pnlDraw.Controls.Add(this.pnlTextFont);
            this.pnlDraw.Controls.Add(this.label222);
            this.pnlDraw.Location = new System.Drawing.Point(97, 162);
            this.pnlDraw.Name = "pnlDraw";
            this.pnlDraw.Size = new System.Drawing.Size(1835, 951);
            this.pnlDraw.TabIndex = 101;
            // 
            // pnlDrawingFiles
            // 
            this.pnlDrawingFiles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.pnlDrawingFiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDrawingFiles.Controls.Add(this.btnRefreshDrawingFiles);
            this.pnlDrawingFiles.Controls.Add(this.btnDeleteDrawingFile);
            this.pnlDrawingFiles.Controls.Add(this.btnOpenDrawingFilesDir);
            this.pnlDrawingFiles.Controls.Add(this.lstDrawingFiles);
            this.pnlDrawingFiles.Controls.Add(this.label83);
            this.pnlDrawingFiles.Controls.Add(this.btnImport);
            this.pnlDrawingFiles.Controls.Add(this.btnLoadDrawing);
            this.pnlDrawingFiles.Location = new System.Drawing.Point(1104, 330);
            this.pnlDrawingFiles.Name = "pnlDrawingFiles";
            this.pnlDrawingFiles.Size = new System.Drawing.Size(508, 166);
            this.pnlDrawingFiles.TabIndex = 17;
            // 
            // btnRefreshDrawingFiles
            // 
            this.btnRefreshDrawingFiles.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshDrawingFiles.Image")));
            this.btnRefreshDrawingFiles.Location = new System.Drawing.Point(323, 9);
            this.btnRefreshDrawingFiles.Name = "btnRefreshDrawingFiles";
            this.btnRefreshDrawingFiles.Size = new System.Drawing.Size(40, 40);
            this.btnRefreshDrawingFiles.TabIndex = 155;
            this.btnRefreshDrawingFiles.UseVisualStyleBackColor = true;
            this.btnRefreshDrawingFiles.Click += new System.EventHandler(this.btnRefreshDrawingFiles_Click);
            // 
            // btnDeleteDrawingFile
            // 
            this.btnDeleteDrawingFile.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteDrawingFile.Image")));
            this.btnDeleteDrawingFile.Location = new System.Drawing.Point(456, 7);
            this.btnDeleteDrawingFile.Name = "btnDeleteDrawingFile";
            this.btnDeleteDrawingFile.Size = new System.Drawing.Size(40, 40);
            this.btnDeleteDrawingFile.TabIndex = 154;
            this.btnDeleteDrawingFile.UseVisualStyleBackColor = true;
            this.btnDeleteDrawingFile.Click += new System.EventHandler(this.btnDeleteDrawingFile_Click);
            // 
            // btnOpenDrawingFilesDir
            // 
            this.btnOpenDrawingFilesDir.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenDrawingFilesDir.Image")));
            this.btnOpenDrawingFilesDir.Location = new System.Drawing.Point(372, 7);
            this.btnOpenDrawingFilesDir.Name = "btnOpenDrawingFilesDir";
            this.btnOpenDrawingFilesDir.Size = new System.Drawing.Size(40, 40);
            this.btnOpenDrawingFilesDir.TabIndex = 156;
            this.btnOpenDrawingFilesDir.UseVisualStyleBackColor = true;
            this.btnOpenDrawingFilesDir.Click += new System.EventHandler(this.btnOpenDrawingFilesDir_Click);
            // 
            // lstDrawingFiles
            // 
            this.lstDrawingFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstDrawingFiles.FormattingEnabled = true;
            this.lstDrawingFiles.ItemHeight = 20;
            this.lstDrawingFiles.Location = new System.Drawing.Point(7, 53);
            this.lstDrawingFiles.Name = "lstDrawingFiles";
            this.lstDrawingFiles.ScrollAlwaysVisible = true;
            this.lstDrawingFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstDrawingFiles.Size = new System.Drawing.Size(492, 84);
            this.lstDrawingFiles.Sorted = true;
            this.lstDrawingFiles.TabIndex = 157;
            this.lstDrawingFiles.SelectedIndexChanged += new System.EventHandler(this.lstDrawingFiles_SelectedIndexChanged);
            this.lstDrawingFiles.DoubleClick += new System.EventHandler(this.lstDrawingFiles_DoubleClick);
            this.lstDrawingFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstDrawingFiles_KeyDown);
            this.lstDrawingFiles.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LstDrawingFiles_KeyPress);
            this.lstDrawingFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstDrawingFiles_MouseDown);
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(13, 18);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(92, 17);
            this.label83.TabIndex = 2;
            this.label83.Text = "Drawing Files";
            this.label83.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(231, 11);
            this.btnImport.Name = "btnImport";
        }
    }
}
