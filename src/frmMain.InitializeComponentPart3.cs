using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Continues the designer setup from InitializeComponentPart2: the drawing files buttons,
        /// then the gear, G-code, header/footer and repeater panels of pnlDraw and the controls
        /// inside them. Part4 goes on with the repeater labels.
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.btnImport.Size = new System.Drawing.Size(86, 33);
            this.btnImport.TabIndex = 158;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnLoadDrawing
            // 
            this.btnLoadDrawing.Location = new System.Drawing.Point(139, 11);
            this.btnLoadDrawing.Name = "btnLoadDrawing";
            this.btnLoadDrawing.Size = new System.Drawing.Size(86, 33);
            this.btnLoadDrawing.TabIndex = 159;
            this.btnLoadDrawing.Text = "Load";
            this.btnLoadDrawing.UseVisualStyleBackColor = true;
            this.btnLoadDrawing.Click += new System.EventHandler(this.btnLoadDrawing_Click);
            // 
            // pnlGears
            // 
            this.pnlGears.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(234)))), ((int)(((byte)(224)))));
            this.pnlGears.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGears.Controls.Add(this.txtGearToothLength);
            this.pnlGears.Controls.Add(this.txtGearTeeth);
            this.pnlGears.Controls.Add(this.txtGearRadius);
            this.pnlGears.Controls.Add(this.txtGearAxleRadius);
            this.pnlGears.Controls.Add(this.label42);
            this.pnlGears.Controls.Add(this.label43);
            this.pnlGears.Controls.Add(this.label48);
            this.pnlGears.Controls.Add(this.label47);
            this.pnlGears.Controls.Add(this.label44);
            this.pnlGears.Location = new System.Drawing.Point(1104, 293);
            this.pnlGears.Name = "pnlGears";
            this.pnlGears.Size = new System.Drawing.Size(508, 120);
            this.pnlGears.TabIndex = 18;
            // 
            // txtGearToothLength
            // 
            this.txtGearToothLength.Location = new System.Drawing.Point(383, 79);
            this.txtGearToothLength.Name = "txtGearToothLength";
            this.txtGearToothLength.Size = new System.Drawing.Size(64, 22);
            this.txtGearToothLength.TabIndex = 4;
            this.txtGearToothLength.Text = "10";
            // 
            // txtGearTeeth
            // 
            this.txtGearTeeth.Location = new System.Drawing.Point(150, 79);
            this.txtGearTeeth.Name = "txtGearTeeth";
            this.txtGearTeeth.Size = new System.Drawing.Size(64, 22);
            this.txtGearTeeth.TabIndex = 3;
            this.txtGearTeeth.Text = "20";
            // 
            // txtGearRadius
            // 
            this.txtGearRadius.Location = new System.Drawing.Point(150, 42);
            this.txtGearRadius.Name = "txtGearRadius";
            this.txtGearRadius.Size = new System.Drawing.Size(64, 22);
            this.txtGearRadius.TabIndex = 1;
            this.txtGearRadius.Text = "50";
            // 
            // txtGearAxleRadius
            // 
            this.txtGearAxleRadius.Location = new System.Drawing.Point(383, 42);
            this.txtGearAxleRadius.Name = "txtGearAxleRadius";
            this.txtGearAxleRadius.Size = new System.Drawing.Size(64, 22);
            this.txtGearAxleRadius.TabIndex = 2;
            this.txtGearAxleRadius.Text = "10";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(92, 45);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(52, 17);
            this.label42.TabIndex = 2;
            this.label42.Text = "Radius";
            this.label42.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(299, 45);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(80, 17);
            this.label43.TabIndex = 2;
            this.label43.Text = "Axle Radius";
            this.label43.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(101, 82);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(43, 17);
            this.label48.TabIndex = 2;
            this.label48.Text = "Teeth";
            this.label48.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(286, 82);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(93, 17);
            this.label47.TabIndex = 2;
            this.label47.Text = "Tooth Length";
            this.label47.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(8, 6);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(38, 17);
            this.label44.TabIndex = 2;
            this.label44.Text = "Gear";
            // 
            // pnlGCodeDrawn
            // 
            this.pnlGCodeDrawn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(228)))));
            this.pnlGCodeDrawn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGCodeDrawn.Controls.Add(this.pnlHeaderFooter);
            this.pnlGCodeDrawn.Controls.Add(this.pnlGCodeSettings);
            this.pnlGCodeDrawn.Controls.Add(this.txtGCodeDrawn);
            this.pnlGCodeDrawn.Location = new System.Drawing.Point(1104, 100);
            this.pnlGCodeDrawn.Name = "pnlGCodeDrawn";
            this.pnlGCodeDrawn.Size = new System.Drawing.Size(508, 740);
            this.pnlGCodeDrawn.TabIndex = 19;
            // 
            // pnlHeaderFooter
            // 
            this.pnlHeaderFooter.Controls.Add(this.txtFooter);
            this.pnlHeaderFooter.Controls.Add(this.txtHeader);
            this.pnlHeaderFooter.Controls.Add(this.lblGCodeFooter);
            this.pnlHeaderFooter.Controls.Add(this.lblGCodeHeader);
            this.pnlHeaderFooter.Location = new System.Drawing.Point(1, 430);
            this.pnlHeaderFooter.Name = "pnlHeaderFooter";
            this.pnlHeaderFooter.Size = new System.Drawing.Size(502, 300);
            this.pnlHeaderFooter.TabIndex = 1;
            // 
            // txtFooter
            // 
            this.txtFooter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFooter.Location = new System.Drawing.Point(3, 169);
            this.txtFooter.Multiline = true;
            this.txtFooter.Name = "txtFooter";
            this.txtFooter.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFooter.Size = new System.Drawing.Size(496, 129);
            this.txtFooter.TabIndex = 4;
            // 
            // txtHeader
            // 
            this.txtHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtHeader.Location = new System.Drawing.Point(3, 23);
            this.txtHeader.Multiline = true;
            this.txtHeader.Name = "txtHeader";
            this.txtHeader.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHeader.Size = new System.Drawing.Size(496, 120);
            this.txtHeader.TabIndex = 2;
            // 
            // lblGCodeFooter
            // 
            this.lblGCodeFooter.AutoSize = true;
            this.lblGCodeFooter.Location = new System.Drawing.Point(3, 149);
            this.lblGCodeFooter.Name = "lblGCodeFooter";
            this.lblGCodeFooter.Size = new System.Drawing.Size(92, 17);
            this.lblGCodeFooter.TabIndex = 2;
            this.lblGCodeFooter.Text = "GCode Footer";
            // 
            // lblGCodeHeader
            // 
            this.lblGCodeHeader.AutoSize = true;
            this.lblGCodeHeader.Location = new System.Drawing.Point(3, 3);
            this.lblGCodeHeader.Name = "lblGCodeHeader";
            this.lblGCodeHeader.Size = new System.Drawing.Size(97, 17);
            this.lblGCodeHeader.TabIndex = 2;
            this.lblGCodeHeader.Text = "GCode Header";
            // 
            // pnlGCodeSettings
            // 
            this.pnlGCodeSettings.Controls.Add(this.chkAutoSwapXY);
            this.pnlGCodeSettings.Controls.Add(this.chkAutoSize);
            this.pnlGCodeSettings.Controls.Add(this.chkAutoCenter);
            this.pnlGCodeSettings.Controls.Add(this.chkSortToolPath);
            this.pnlGCodeSettings.Controls.Add(this.chkCommentGCode);
            this.pnlGCodeSettings.Controls.Add(this.btnHeadersFooters);
            this.pnlGCodeSettings.Controls.Add(this.lblLinesOfGCode);
            this.pnlGCodeSettings.Controls.Add(this.lblObjectCountDesc);
            this.pnlGCodeSettings.Controls.Add(this.lblObjectCount);
            this.pnlGCodeSettings.Controls.Add(this.lblLinesOfGCodeDesc);
            this.pnlGCodeSettings.Controls.Add(this.label97);
            this.pnlGCodeSettings.Controls.Add(this.lblStatus);
            this.pnlGCodeSettings.Controls.Add(this.btnCancelGCodeGen);
            this.pnlGCodeSettings.Controls.Add(this.btnCopyToClipboard);
            this.pnlGCodeSettings.Controls.Add(this.btnSaveGCode);
            this.pnlGCodeSettings.Controls.Add(this.chkSwapXY);
            this.pnlGCodeSettings.Controls.Add(this.btnViewerForDraw);
            this.pnlGCodeSettings.Controls.Add(this.chkInvertY);
            this.pnlGCodeSettings.Controls.Add(this.label70);
            this.pnlGCodeSettings.Controls.Add(this.chkUseSpindleOnOffForZAxis);
            this.pnlGCodeSettings.Controls.Add(this.chkInvertX);
            this.pnlGCodeSettings.Controls.Add(this.btnAddToGCodeToRun);
            this.pnlGCodeSettings.Controls.Add(this.btnSaveGCodeSettingsForDrawing);
            this.pnlGCodeSettings.Controls.Add(this.btnSaveGCodeDefaultSettings);
            this.pnlGCodeSettings.Controls.Add(this.label68);
            this.pnlGCodeSettings.Controls.Add(this.label29);
            this.pnlGCodeSettings.Controls.Add(this.txtYMax);
            this.pnlGCodeSettings.Controls.Add(this.btnGenerateGCode);
            this.pnlGCodeSettings.Controls.Add(this.txtYMin);
            this.pnlGCodeSettings.Controls.Add(this.txtDwellTimeInSecondsAfterM5);
            this.pnlGCodeSettings.Controls.Add(this.txtDwellTimeInSecondsAfterM3);
            this.pnlGCodeSettings.Controls.Add(this.txtXscale);
            this.pnlGCodeSettings.Controls.Add(this.txtXMin);
            this.pnlGCodeSettings.Controls.Add(this.txtXMax);
            this.pnlGCodeSettings.Controls.Add(this.txtYsize);
            this.pnlGCodeSettings.Controls.Add(this.ProgressBarGenerateGCode);
            this.pnlGCodeSettings.Controls.Add(this.txtXsize);
            this.pnlGCodeSettings.Controls.Add(this.txtTotalZCutDepth);
            this.pnlGCodeSettings.Controls.Add(this.txtSafeZ);
            this.pnlGCodeSettings.Controls.Add(this.txtYscale);
            this.pnlGCodeSettings.Controls.Add(this.txtDropFeed);
            this.pnlGCodeSettings.Controls.Add(this.label23);
            this.pnlGCodeSettings.Controls.Add(this.label28);
            this.pnlGCodeSettings.Controls.Add(this.label27);
            this.pnlGCodeSettings.Controls.Add(this.txtZCutDepthPerPass);
            this.pnlGCodeSettings.Controls.Add(this.label24);
            this.pnlGCodeSettings.Controls.Add(this.txtCutFeed);
            this.pnlGCodeSettings.Controls.Add(this.label4);
            this.pnlGCodeSettings.Controls.Add(this.label30);
            this.pnlGCodeSettings.Controls.Add(this.label36);
            this.pnlGCodeSettings.Controls.Add(this.label1);
            this.pnlGCodeSettings.Controls.Add(this.label6);
            this.pnlGCodeSettings.Controls.Add(this.label5);
            this.pnlGCodeSettings.Controls.Add(this.label2);
            this.pnlGCodeSettings.Controls.Add(this.label31);
            this.pnlGCodeSettings.Controls.Add(this.txtYOffset);
            this.pnlGCodeSettings.Controls.Add(this.txtSpindleSpeed2);
            this.pnlGCodeSettings.Controls.Add(this.txtXOffset);
            this.pnlGCodeSettings.Controls.Add(this.label32);
            this.pnlGCodeSettings.Controls.Add(this.label34);
            this.pnlGCodeSettings.Controls.Add(this.label33);
            this.pnlGCodeSettings.Location = new System.Drawing.Point(0, 0);
            this.pnlGCodeSettings.Name = "pnlGCodeSettings";
            this.pnlGCodeSettings.Size = new System.Drawing.Size(504, 428);
            this.pnlGCodeSettings.TabIndex = 2;
            // 
            // chkAutoSwapXY
            // 
            this.chkAutoSwapXY.AutoSize = true;
            this.chkAutoSwapXY.Location = new System.Drawing.Point(372, 177);
            this.chkAutoSwapXY.Name = "chkAutoSwapXY";
            this.chkAutoSwapXY.Size = new System.Drawing.Size(115, 21);
            this.chkAutoSwapXY.TabIndex = 24;
            this.chkAutoSwapXY.Text = "Auto Swap XY";
            this.chkAutoSwapXY.UseVisualStyleBackColor = true;
            // 
            // chkAutoSize
            // 
            this.chkAutoSize.AutoSize = true;
            this.chkAutoSize.Location = new System.Drawing.Point(244, 205);
            this.chkAutoSize.Name = "chkAutoSize";
            this.chkAutoSize.Size = new System.Drawing.Size(88, 21);
            this.chkAutoSize.TabIndex = 25;
            this.chkAutoSize.Text = "Auto Size";
            this.chkAutoSize.UseVisualStyleBackColor = true;
            // 
            // chkAutoCenter
            // 
            this.chkAutoCenter.AutoSize = true;
            this.chkAutoCenter.Location = new System.Drawing.Point(372, 205);
            this.chkAutoCenter.Name = "chkAutoCenter";
            this.chkAutoCenter.Size = new System.Drawing.Size(104, 21);
            this.chkAutoCenter.TabIndex = 26;
            this.chkAutoCenter.Text = "Auto Center";
            this.chkAutoCenter.UseVisualStyleBackColor = true;
            // 
            // chkSortToolPath
            // 
            this.chkSortToolPath.AutoSize = true;
            this.chkSortToolPath.Location = new System.Drawing.Point(372, 233);
            this.chkSortToolPath.Name = "chkSortToolPath";
            this.chkSortToolPath.Size = new System.Drawing.Size(121, 21);
            this.chkSortToolPath.TabIndex = 27;
            this.chkSortToolPath.Text = "Sort Tool Path";
            this.chkSortToolPath.UseVisualStyleBackColor = true;
            // 
            // chkCommentGCode
            // 
            this.chkCommentGCode.AutoSize = true;
            this.chkCommentGCode.Location = new System.Drawing.Point(244, 233);
            this.chkCommentGCode.Name = "chkCommentGCode";
            this.chkCommentGCode.Size = new System.Drawing.Size(125, 21);
            this.chkCommentGCode.TabIndex = 28;
            this.chkCommentGCode.Text = "Comment GCode";
            this.chkCommentGCode.UseVisualStyleBackColor = true;
            // 
            // btnHeadersFooters
            // 
            this.btnHeadersFooters.Location = new System.Drawing.Point(162, 305);
            this.btnHeadersFooters.Name = "btnHeadersFooters";
            this.btnHeadersFooters.Size = new System.Drawing.Size(150, 33);
            this.btnHeadersFooters.TabIndex = 35;
            this.btnHeadersFooters.Text = "Header / Footer";
            this.btnHeadersFooters.UseVisualStyleBackColor = true;
            this.btnHeadersFooters.Click += new System.EventHandler(this.btnHeadersFooters_Click);
            // 
            // lblLinesOfGCode
            // 
            this.lblLinesOfGCode.AutoSize = true;
            this.lblLinesOfGCode.Location = new System.Drawing.Point(416, 384);
            this.lblLinesOfGCode.Name = "lblLinesOfGCode";
            this.lblLinesOfGCode.Size = new System.Drawing.Size(16, 17);
            this.lblLinesOfGCode.TabIndex = 2;
            this.lblLinesOfGCode.Text = "0";
            // 
            // lblObjectCountDesc
            // 
            this.lblObjectCountDesc.AutoSize = true;
            this.lblObjectCountDesc.Location = new System.Drawing.Point(204, 384);
            this.lblObjectCountDesc.Name = "lblObjectCountDesc";
            this.lblObjectCountDesc.Size = new System.Drawing.Size(54, 17);
            this.lblObjectCountDesc.TabIndex = 2;
            this.lblObjectCountDesc.Text = "Objects";
            // 
            // lblObjectCount
            // 
            this.lblObjectCount.AutoSize = true;
            this.lblObjectCount.Location = new System.Drawing.Point(262, 384);
            this.lblObjectCount.Name = "lblObjectCount";
            this.lblObjectCount.Size = new System.Drawing.Size(16, 17);
            this.lblObjectCount.TabIndex = 2;
            this.lblObjectCount.Text = "0";
            // 
            // lblLinesOfGCodeDesc
            // 
            this.lblLinesOfGCodeDesc.AutoSize = true;
            this.lblLinesOfGCodeDesc.Location = new System.Drawing.Point(306, 384);
            this.lblLinesOfGCodeDesc.Name = "lblLinesOfGCodeDesc";
            this.lblLinesOfGCodeDesc.Size = new System.Drawing.Size(106, 17);
            this.lblLinesOfGCodeDesc.TabIndex = 2;
            this.lblLinesOfGCodeDesc.Text = "Lines Of GCode";
            // 
            // label97
            // 
            this.label97.AutoSize = true;
            this.label97.Location = new System.Drawing.Point(8, 384);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(48, 17);
            this.label97.TabIndex = 2;
            this.label97.Text = "Status";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(60, 384);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            this.lblStatus.TabIndex = 2;
            // 
            // btnCancelGCodeGen
            // 
            this.btnCancelGCodeGen.Location = new System.Drawing.Point(152, 266);
            this.btnCancelGCodeGen.Name = "btnCancelGCodeGen";
            this.btnCancelGCodeGen.Size = new System.Drawing.Size(64, 35);
            this.btnCancelGCodeGen.TabIndex = 30;
            this.btnCancelGCodeGen.Text = "Cancel";
            this.btnCancelGCodeGen.UseVisualStyleBackColor = true;
            this.btnCancelGCodeGen.Click += new System.EventHandler(this.btnCancelGCodeGen_Click);
            // 
            // btnCopyToClipboard
            // 
            this.btnCopyToClipboard.Location = new System.Drawing.Point(8, 305);
            this.btnCopyToClipboard.Name = "btnCopyToClipboard";
            this.btnCopyToClipboard.Size = new System.Drawing.Size(150, 33);
            this.btnCopyToClipboard.TabIndex = 34;
            this.btnCopyToClipboard.Text = "Copy To Clipboard";
            this.btnCopyToClipboard.UseVisualStyleBackColor = true;
            this.btnCopyToClipboard.Click += new System.EventHandler(this.btnCopyToClipboard_Click);
            // 
            // btnSaveGCode
            // 
            this.btnSaveGCode.Location = new System.Drawing.Point(388, 266);
            this.btnSaveGCode.Name = "btnSaveGCode";
            this.btnSaveGCode.Size = new System.Drawing.Size(112, 35);
            this.btnSaveGCode.TabIndex = 33;
            this.btnSaveGCode.Text = "Save GCode";
            this.btnSaveGCode.UseVisualStyleBackColor = true;
            this.btnSaveGCode.Click += new System.EventHandler(this.btnSaveGCode_Click);
            // 
            // chkSwapXY
            // 
            this.chkSwapXY.AutoSize = true;
            this.chkSwapXY.Location = new System.Drawing.Point(244, 177);
            this.chkSwapXY.Name = "chkSwapXY";
            this.chkSwapXY.Size = new System.Drawing.Size(80, 21);
            this.chkSwapXY.TabIndex = 23;
            this.chkSwapXY.Text = "Swap XY";
            this.chkSwapXY.UseVisualStyleBackColor = true;
            // 
            // btnViewerForDraw
            // 
            this.btnViewerForDraw.Location = new System.Drawing.Point(220, 266);
            this.btnViewerForDraw.Name = "btnViewerForDraw";
            this.btnViewerForDraw.Size = new System.Drawing.Size(64, 35);
            this.btnViewerForDraw.TabIndex = 31;
            this.btnViewerForDraw.Text = "Viewer";
            this.btnViewerForDraw.UseVisualStyleBackColor = true;
            this.btnViewerForDraw.Click += new System.EventHandler(this.btnViewerForDraw_Click);
            // 
            // chkInvertY
            // 
            this.chkInvertY.AutoSize = true;
            this.chkInvertY.Location = new System.Drawing.Point(372, 149);
            this.chkInvertY.Name = "chkInvertY";
            this.chkInvertY.Size = new System.Drawing.Size(77, 21);
            this.chkInvertY.TabIndex = 22;
            this.chkInvertY.Text = "Invert Y";
            this.chkInvertY.UseVisualStyleBackColor = true;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(28, 179);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(138, 17);
            this.label70.TabIndex = 2;
            this.label70.Text = "Dwell Secs After M3";
            this.label70.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkUseSpindleOnOffForZAxis
            // 
            this.chkUseSpindleOnOffForZAxis.AutoSize = true;
            this.chkUseSpindleOnOffForZAxis.Location = new System.Drawing.Point(8, 233);
            this.chkUseSpindleOnOffForZAxis.Name = "chkUseSpindleOnOffForZAxis";
            this.chkUseSpindleOnOffForZAxis.Size = new System.Drawing.Size(225, 21);
            this.chkUseSpindleOnOffForZAxis.TabIndex = 20;
            this.chkUseSpindleOnOffForZAxis.Text = "Use Spindle On/Off For Z Axis";
            this.chkUseSpindleOnOffForZAxis.UseVisualStyleBackColor = true;
            // 
            // chkInvertX
            // 
            this.chkInvertX.AutoSize = true;
            this.chkInvertX.Location = new System.Drawing.Point(244, 149);
            this.chkInvertX.Name = "chkInvertX";
            this.chkInvertX.Size = new System.Drawing.Size(76, 21);
            this.chkInvertX.TabIndex = 21;
            this.chkInvertX.Text = "Invert X";
            this.chkInvertX.UseVisualStyleBackColor = true;
            // 
            // btnAddToGCodeToRun
            // 
            this.btnAddToGCodeToRun.Location = new System.Drawing.Point(288, 266);
            this.btnAddToGCodeToRun.Name = "btnAddToGCodeToRun";
            this.btnAddToGCodeToRun.Size = new System.Drawing.Size(96, 35);
            this.btnAddToGCodeToRun.TabIndex = 32;
            this.btnAddToGCodeToRun.Text = "Add To Run";
            this.btnAddToGCodeToRun.UseVisualStyleBackColor = true;
            this.btnAddToGCodeToRun.Click += new System.EventHandler(this.btnAddToGCodeToRun_Click);
            // 
            // btnSaveGCodeSettingsForDrawing
            // 
            this.btnSaveGCodeSettingsForDrawing.Location = new System.Drawing.Point(8, 342);
            this.btnSaveGCodeSettingsForDrawing.Name = "btnSaveGCodeSettingsForDrawing";
            this.btnSaveGCodeSettingsForDrawing.Size = new System.Drawing.Size(240, 33);
            this.btnSaveGCodeSettingsForDrawing.TabIndex = 36;
            this.btnSaveGCodeSettingsForDrawing.Text = "Save Settings For This Drawing";
            this.btnSaveGCodeSettingsForDrawing.UseVisualStyleBackColor = true;
            this.btnSaveGCodeSettingsForDrawing.Click += new System.EventHandler(this.btnSaveGCodeSettingsForDrawing_Click);
            // 
            // btnSaveGCodeDefaultSettings
            // 
            this.btnSaveGCodeDefaultSettings.Location = new System.Drawing.Point(252, 342);
            this.btnSaveGCodeDefaultSettings.Name = "btnSaveGCodeDefaultSettings";
            this.btnSaveGCodeDefaultSettings.Size = new System.Drawing.Size(248, 33);
            this.btnSaveGCodeDefaultSettings.TabIndex = 37;
            this.btnSaveGCodeDefaultSettings.Text = "Save Settings As Default";
            this.btnSaveGCodeDefaultSettings.UseVisualStyleBackColor = true;
            this.btnSaveGCodeDefaultSettings.Click += new System.EventHandler(this.btnSaveGCodeSettings_Click);
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(28, 207);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(138, 17);
            this.label68.TabIndex = 2;
            this.label68.Text = "Dwell Secs After M5";
            this.label68.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(387, 123);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(45, 17);
            this.label29.TabIndex = 2;
            this.label29.Text = "Y Max";
            this.label29.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtYMax
            // 
            this.txtYMax.Location = new System.Drawing.Point(436, 120);
            this.txtYMax.Name = "txtYMax";
            this.txtYMax.Size = new System.Drawing.Size(56, 22);
            this.txtYMax.TabIndex = 19;
            // 
            // btnGenerateGCode
            // 
            this.btnGenerateGCode.ForeColor = System.Drawing.Color.MediumBlue;
            this.btnGenerateGCode.Location = new System.Drawing.Point(8, 266);
            this.btnGenerateGCode.Name = "btnGenerateGCode";
            this.btnGenerateGCode.Size = new System.Drawing.Size(140, 35);
            this.btnGenerateGCode.TabIndex = 29;
            this.btnGenerateGCode.Text = "Generate GCode";
            this.btnGenerateGCode.UseVisualStyleBackColor = true;
            this.btnGenerateGCode.Click += new System.EventHandler(this.btnGenerateGCode_Click);
            // 
            // txtYMin
            // 
            this.txtYMin.Location = new System.Drawing.Point(436, 92);
            this.txtYMin.Name = "txtYMin";
            this.txtYMin.Size = new System.Drawing.Size(56, 22);
            this.txtYMin.TabIndex = 17;
            // 
            // txtDwellTimeInSecondsAfterM5
            // 
            this.txtDwellTimeInSecondsAfterM5.Location = new System.Drawing.Point(170, 204);
            this.txtDwellTimeInSecondsAfterM5.Name = "txtDwellTimeInSecondsAfterM5";
            this.txtDwellTimeInSecondsAfterM5.Size = new System.Drawing.Size(64, 22);
            this.txtDwellTimeInSecondsAfterM5.TabIndex = 8;
            this.txtDwellTimeInSecondsAfterM5.Text = "0.5";
            // 
            // txtDwellTimeInSecondsAfterM3
            // 
            this.txtDwellTimeInSecondsAfterM3.Location = new System.Drawing.Point(170, 176);
            this.txtDwellTimeInSecondsAfterM3.Name = "txtDwellTimeInSecondsAfterM3";
            this.txtDwellTimeInSecondsAfterM3.Size = new System.Drawing.Size(64, 22);
            this.txtDwellTimeInSecondsAfterM3.TabIndex = 7;
            this.txtDwellTimeInSecondsAfterM3.Text = "0.5";
            // 
            // txtXscale
            // 
            this.txtXscale.Location = new System.Drawing.Point(308, 36);
            this.txtXscale.Name = "txtXscale";
            this.txtXscale.Size = new System.Drawing.Size(56, 22);
            this.txtXscale.TabIndex = 11;
            this.txtXscale.Text = "1";
            // 
            // txtXMin
            // 
            this.txtXMin.Location = new System.Drawing.Point(308, 92);
            this.txtXMin.Name = "txtXMin";
            this.txtXMin.Size = new System.Drawing.Size(56, 22);
            this.txtXMin.TabIndex = 16;
            // 
            // txtXMax
            // 
            this.txtXMax.Location = new System.Drawing.Point(308, 120);
            this.txtXMax.Name = "txtXMax";
            this.txtXMax.Size = new System.Drawing.Size(56, 22);
            this.txtXMax.TabIndex = 18;
            // 
            // txtYsize
            // 
            this.txtYsize.Location = new System.Drawing.Point(436, 64);
            this.txtYsize.Name = "txtYsize";
            this.txtYsize.Size = new System.Drawing.Size(56, 22);
            this.txtYsize.TabIndex = 14;
            // 
            // ProgressBarGenerateGCode
            // 
            this.ProgressBarGenerateGCode.Location = new System.Drawing.Point(8, 408);
            this.ProgressBarGenerateGCode.Name = "ProgressBarGenerateGCode";
            this.ProgressBarGenerateGCode.Size = new System.Drawing.Size(492, 14);
            this.ProgressBarGenerateGCode.TabIndex = 38;
            // 
            // txtXsize
            // 
            this.txtXsize.Location = new System.Drawing.Point(308, 64);
            this.txtXsize.Name = "txtXsize";
            this.txtXsize.Size = new System.Drawing.Size(56, 22);
            this.txtXsize.TabIndex = 13;
            // 
            // txtTotalZCutDepth
            // 
            this.txtTotalZCutDepth.Location = new System.Drawing.Point(170, 64);
            this.txtTotalZCutDepth.Name = "txtTotalZCutDepth";
            this.txtTotalZCutDepth.Size = new System.Drawing.Size(64, 22);
            this.txtTotalZCutDepth.TabIndex = 2;
            this.txtTotalZCutDepth.Text = "0.1";
            // 
            // txtSafeZ
            // 
            this.txtSafeZ.Location = new System.Drawing.Point(170, 8);
            this.txtSafeZ.Name = "txtSafeZ";
            this.txtSafeZ.Size = new System.Drawing.Size(64, 22);
            this.txtSafeZ.TabIndex = 0;
            this.txtSafeZ.Text = "2";
            // 
            // txtYscale
            // 
            this.txtYscale.Location = new System.Drawing.Point(436, 36);
            this.txtYscale.Name = "txtYscale";
            this.txtYscale.Size = new System.Drawing.Size(56, 22);
            this.txtYscale.TabIndex = 12;
            this.txtYscale.Text = "1";
            // 
            // txtDropFeed
            // 
            this.txtDropFeed.Location = new System.Drawing.Point(170, 92);
            this.txtDropFeed.Name = "txtDropFeed";
            this.txtDropFeed.Size = new System.Drawing.Size(64, 22);
            this.txtDropFeed.TabIndex = 3;
            this.txtDropFeed.Text = "100";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(391, 95);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(41, 17);
            this.label23.TabIndex = 2;
            this.label23.Text = "Y Min";
            this.label23.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(263, 95);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(41, 17);
            this.label28.TabIndex = 2;
            this.label28.Text = "X Min";
            this.label28.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(259, 123);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(45, 17);
            this.label27.TabIndex = 2;
            this.label27.Text = "X Max";
            this.label27.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtZCutDepthPerPass
            // 
            this.txtZCutDepthPerPass.Location = new System.Drawing.Point(170, 36);
            this.txtZCutDepthPerPass.Name = "txtZCutDepthPerPass";
            this.txtZCutDepthPerPass.Size = new System.Drawing.Size(64, 22);
            this.txtZCutDepthPerPass.TabIndex = 1;
            this.txtZCutDepthPerPass.Text = "0.1";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(20, 39);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(146, 17);
            this.label24.TabIndex = 2;
            this.label24.Text = "Z Cut Depth Per Pass";
            this.label24.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtCutFeed
            // 
            this.txtCutFeed.Location = new System.Drawing.Point(170, 120);
            this.txtCutFeed.Name = "txtCutFeed";
            this.txtCutFeed.Size = new System.Drawing.Size(64, 22);
            this.txtCutFeed.TabIndex = 4;
            this.txtCutFeed.Text = "400";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(104, 123);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 17);
            this.label4.TabIndex = 2;
            this.label4.Text = "Cut Feed";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(250, 39);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(54, 17);
            this.label30.TabIndex = 2;
            this.label30.Text = "X Scale";
            this.label30.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(378, 39);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(54, 17);
            this.label36.TabIndex = 2;
            this.label36.Text = "Y Scale";
            this.label36.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(118, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Safe Z";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(43, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(123, 17);
            this.label6.TabIndex = 2;
            this.label6.Text = "Total Z Cut Depth";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(96, 95);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 17);
            this.label5.TabIndex = 2;
            this.label5.Text = "Drop Feed";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(68, 151);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "Spindle Speed";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(257, 67);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(47, 17);
            this.label31.TabIndex = 2;
            this.label31.Text = "X Size";
            this.label31.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtYOffset
            // 
            this.txtYOffset.Location = new System.Drawing.Point(436, 8);
            this.txtYOffset.Name = "txtYOffset";
            this.txtYOffset.Size = new System.Drawing.Size(56, 22);
            this.txtYOffset.TabIndex = 10;
            this.txtYOffset.Text = "0";
            // 
            // txtSpindleSpeed2
            // 
            this.txtSpindleSpeed2.Location = new System.Drawing.Point(170, 148);
            this.txtSpindleSpeed2.Name = "txtSpindleSpeed2";
            this.txtSpindleSpeed2.Size = new System.Drawing.Size(64, 22);
            this.txtSpindleSpeed2.TabIndex = 5;
            this.txtSpindleSpeed2.Text = "8000";
            // 
            // txtXOffset
            // 
            this.txtXOffset.Location = new System.Drawing.Point(308, 8);
            this.txtXOffset.Name = "txtXOffset";
            this.txtXOffset.Size = new System.Drawing.Size(56, 22);
            this.txtXOffset.TabIndex = 9;
            this.txtXOffset.Text = "0";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(385, 67);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(47, 17);
            this.label32.TabIndex = 2;
            this.label32.Text = "Y Size";
            this.label32.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(244, 11);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(60, 17);
            this.label34.TabIndex = 2;
            this.label34.Text = "X Offset";
            this.label34.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(372, 11);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(60, 17);
            this.label33.TabIndex = 2;
            this.label33.Text = "Y Offset";
            this.label33.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtGCodeDrawn
            // 
            this.txtGCodeDrawn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGCodeDrawn.Location = new System.Drawing.Point(1, 430);
            this.txtGCodeDrawn.Multiline = true;
            this.txtGCodeDrawn.Name = "txtGCodeDrawn";
            this.txtGCodeDrawn.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCodeDrawn.Size = new System.Drawing.Size(502, 300);
            this.txtGCodeDrawn.TabIndex = 3;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(32, 9);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(1040, 900);
            this.webBrowser1.TabIndex = 20;
            this.webBrowser1.Visible = false;
            // 
            // pnlRepeater
            // 
            this.pnlRepeater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(234)))), ((int)(((byte)(240)))));
            this.pnlRepeater.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRepeater.Controls.Add(this.txtRotateAtPointY);
            this.pnlRepeater.Controls.Add(this.optRotate);
            this.pnlRepeater.Controls.Add(this.optRepeaterInsideAndOut);
            this.pnlRepeater.Controls.Add(this.txtReduceObjectSizeByDistanceToCenter);
            this.pnlRepeater.Controls.Add(this.txtReduceObjectSizeByXPercent);
            this.pnlRepeater.Controls.Add(this.txtReduceDistanceFromCenterByPercent);
            this.pnlRepeater.Controls.Add(this.txtRotateAtPointX);
            this.pnlRepeater.Controls.Add(this.optRepeaterRowsAndCols);
            this.pnlRepeater.Controls.Add(this.label9);
            this.pnlRepeater.Controls.Add(this.label8);
            this.pnlRepeater.Controls.Add(this.label11);
            this.pnlRepeater.Controls.Add(this.label10);
            this.pnlRepeater.Controls.Add(this.label7);
            this.pnlRepeater.Controls.Add(this.txtRotateDegreesRepeater);
            this.pnlRepeater.Controls.Add(this.label3);
            this.pnlRepeater.Controls.Add(this.btnCalculateTimes);
            this.pnlRepeater.Controls.Add(this.btnCalculateDegrees);
            this.pnlRepeater.Controls.Add(this.btnSetRotateToScreenCenter);
            this.pnlRepeater.Controls.Add(this.btnSetRotateAtObjCenter);
            this.pnlRepeater.Controls.Add(this.btnSetRotateAtPoint);
            this.pnlRepeater.Controls.Add(this.txtYSpacer);
            this.pnlRepeater.Controls.Add(this.txtRotateTimesRepeater);
            this.pnlRepeater.Controls.Add(this.txtColumns);
            this.pnlRepeater.Controls.Add(this.label86);
            this.pnlRepeater.Controls.Add(this.label84);
            this.pnlRepeater.Controls.Add(this.txtXSpacer);
            this.pnlRepeater.Controls.Add(this.btnAddRepeat);
            this.pnlRepeater.Controls.Add(this.txtRows);
            this.pnlRepeater.Controls.Add(this.label80);
            this.pnlRepeater.Controls.Add(this.txtIncToSize);
            this.pnlRepeater.Controls.Add(this.label12);
            this.pnlRepeater.Controls.Add(this.label79);
            this.pnlRepeater.Controls.Add(this.txtDecToSize);
            this.pnlRepeater.Controls.Add(this.label73);
            this.pnlRepeater.Controls.Add(this.txtSizeIncDec);
            this.pnlRepeater.Controls.Add(this.label77);
            this.pnlRepeater.Controls.Add(this.label76);
            this.pnlRepeater.Controls.Add(this.lblRepeater);
            this.pnlRepeater.Controls.Add(this.label46);
            this.pnlRepeater.Controls.Add(this.label25);
            this.pnlRepeater.Controls.Add(this.label45);
            this.pnlRepeater.Location = new System.Drawing.Point(1104, 293);
            this.pnlRepeater.Name = "pnlRepeater";
            this.pnlRepeater.Size = new System.Drawing.Size(508, 530);
            this.pnlRepeater.TabIndex = 21;
            // 
            // txtRotateAtPointY
            // 
            this.txtRotateAtPointY.Location = new System.Drawing.Point(383, 318);
            this.txtRotateAtPointY.Name = "txtRotateAtPointY";
            this.txtRotateAtPointY.Size = new System.Drawing.Size(64, 22);
            this.txtRotateAtPointY.TabIndex = 17;
            this.txtRotateAtPointY.Text = "0";
            // 
            // optRotate
            // 
            this.optRotate.AutoSize = true;
            this.optRotate.Location = new System.Drawing.Point(8, 220);
            this.optRotate.Name = "optRotate";
            this.optRotate.Size = new System.Drawing.Size(75, 21);
            this.optRotate.TabIndex = 14;
            this.optRotate.Text = "Rotate";
            this.optRotate.UseVisualStyleBackColor = true;
            // 
            // optRepeaterInsideAndOut
            // 
            this.optRepeaterInsideAndOut.AutoSize = true;
            this.optRepeaterInsideAndOut.Location = new System.Drawing.Point(8, 130);
            this.optRepeaterInsideAndOut.Name = "optRepeaterInsideAndOut";
            this.optRepeaterInsideAndOut.Size = new System.Drawing.Size(125, 21);
            this.optRepeaterInsideAndOut.TabIndex = 8;
            this.optRepeaterInsideAndOut.Text = "Inside And Out";
            this.optRepeaterInsideAndOut.UseVisualStyleBackColor = true;
            // 
            // txtReduceObjectSizeByDistanceToCenter
            // 
            this.txtReduceObjectSizeByDistanceToCenter.Location = new System.Drawing.Point(383, 450);
            this.txtReduceObjectSizeByDistanceToCenter.Name = "txtReduceObjectSizeByDistanceToCenter";
            this.txtReduceObjectSizeByDistanceToCenter.Size = new System.Drawing.Size(64, 22);
            this.txtReduceObjectSizeByDistanceToCenter.TabIndex = 22;
            // 
            // txtReduceObjectSizeByXPercent
            // 
            this.txtReduceObjectSizeByXPercent.Location = new System.Drawing.Point(383, 420);
            this.txtReduceObjectSizeByXPercent.Name = "txtReduceObjectSizeByXPercent";
            this.txtReduceObjectSizeByXPercent.Size = new System.Drawing.Size(64, 22);
            this.txtReduceObjectSizeByXPercent.TabIndex = 21;
            // 
            // txtReduceDistanceFromCenterByPercent
            // 
            this.txtReduceDistanceFromCenterByPercent.Location = new System.Drawing.Point(383, 390);
            this.txtReduceDistanceFromCenterByPercent.Name = "txtReduceDistanceFromCenterByPercent";
            this.txtReduceDistanceFromCenterByPercent.Size = new System.Drawing.Size(64, 22);
            this.txtReduceDistanceFromCenterByPercent.TabIndex = 20;
            // 
            // txtRotateAtPointX
            // 
            this.txtRotateAtPointX.Location = new System.Drawing.Point(150, 318);
            this.txtRotateAtPointX.Name = "txtRotateAtPointX";
            this.txtRotateAtPointX.Size = new System.Drawing.Size(64, 22);
            this.txtRotateAtPointX.TabIndex = 16;
            this.txtRotateAtPointX.Text = "0";
            // 
            // optRepeaterRowsAndCols
            // 
            this.optRepeaterRowsAndCols.AutoSize = true;
            this.optRepeaterRowsAndCols.Checked = true;
            this.optRepeaterRowsAndCols.Location = new System.Drawing.Point(8, 40);
            this.optRepeaterRowsAndCols.Name = "optRepeaterRowsAndCols";
            this.optRepeaterRowsAndCols.Size = new System.Drawing.Size(148, 21);
            this.optRepeaterRowsAndCols.TabIndex = 3;
            this.optRepeaterRowsAndCols.TabStop = true;
            this.optRepeaterRowsAndCols.Text = "Rows And Columns";
            this.optRepeaterRowsAndCols.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(142, 393);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(237, 17);
            this.label9.TabIndex = 2;
            this.label9.Text = "Reduce Distance From Center By %";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(209, 423);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(170, 17);
            this.label8.TabIndex = 2;
            this.label8.Text = "Reduce Object Size By %";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(77, 453);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(302, 17);
            this.label11.TabIndex = 2;
            this.label11.Text = "Reduce Object Size By Distance To Center %";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 393);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 17);
            this.label10.TabIndex = 2;
            this.label10.Text = "Each Copy";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 101);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 17);
            this.label7.TabIndex = 2;
            this.label7.Text = "Spacing";
            // 
            // txtRotateDegreesRepeater
            // 
            this.txtRotateDegreesRepeater.Location = new System.Drawing.Point(150, 250);
            this.txtRotateDegreesRepeater.Name = "txtRotateDegreesRepeater";
            this.txtRotateDegreesRepeater.Size = new System.Drawing.Size(64, 22);
            this.txtRotateDegreesRepeater.TabIndex = 15;
            this.txtRotateDegreesRepeater.Text = "30";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(85, 253);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Degrees";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnCalculateTimes
            // 
            this.btnCalculateTimes.Location = new System.Drawing.Point(307, 278);
            this.btnCalculateTimes.Name = "btnCalculateTimes";
            this.btnCalculateTimes.Size = new System.Drawing.Size(140, 30);
            this.btnCalculateTimes.TabIndex = 19;
            this.btnCalculateTimes.Text = "Calculate Times";
            this.btnCalculateTimes.UseVisualStyleBackColor = true;
            this.btnCalculateTimes.Click += new System.EventHandler(this.BtnCalculateTimes_Click);
            // 
            // btnCalculateDegrees
            // 
            this.btnCalculateDegrees.Location = new System.Drawing.Point(74, 278);
            this.btnCalculateDegrees.Name = "btnCalculateDegrees";
            this.btnCalculateDegrees.Size = new System.Drawing.Size(140, 30);
            this.btnCalculateDegrees.TabIndex = 18;
            this.btnCalculateDegrees.Text = "Calculate Degrees";
            this.btnCalculateDegrees.UseVisualStyleBackColor = true;
            this.btnCalculateDegrees.Click += new System.EventHandler(this.BtnCalculateDegrees_Click);
            // 
            // btnSetRotateToScreenCenter
            // 
            this.btnSetRotateToScreenCenter.Location = new System.Drawing.Point(336, 342);
            this.btnSetRotateToScreenCenter.Name = "btnSetRotateToScreenCenter";
            this.btnSetRotateToScreenCenter.Size = new System.Drawing.Size(164, 30);
            this.btnSetRotateToScreenCenter.TabIndex = 25;
            this.btnSetRotateToScreenCenter.Text = "At Screen Center";
            this.btnSetRotateToScreenCenter.UseVisualStyleBackColor = true;
            this.btnSetRotateToScreenCenter.Click += new System.EventHandler(this.btnSetRotateToScreenCenter_Click);
            // 
            // btnSetRotateAtObjCenter
            // 
            this.btnSetRotateAtObjCenter.Location = new System.Drawing.Point(172, 342);
            this.btnSetRotateAtObjCenter.Name = "btnSetRotateAtObjCenter";
            this.btnSetRotateAtObjCenter.Size = new System.Drawing.Size(160, 30);
            this.btnSetRotateAtObjCenter.TabIndex = 24;
            this.btnSetRotateAtObjCenter.Text = "At Object Center";
            this.btnSetRotateAtObjCenter.UseVisualStyleBackColor = true;
            this.btnSetRotateAtObjCenter.Click += new System.EventHandler(this.btnSetRotateAtObjCenter_Click);
            // 
            // btnSetRotateAtPoint
            // 
            this.btnSetRotateAtPoint.Location = new System.Drawing.Point(8, 342);
            this.btnSetRotateAtPoint.Name = "btnSetRotateAtPoint";
            this.btnSetRotateAtPoint.Size = new System.Drawing.Size(160, 30);
            this.btnSetRotateAtPoint.TabIndex = 23;
            this.btnSetRotateAtPoint.Text = "Set Rotate At Point";
            this.btnSetRotateAtPoint.UseVisualStyleBackColor = true;
            this.btnSetRotateAtPoint.Click += new System.EventHandler(this.btnSetRotateAtPoint_Click);
            // 
            // txtYSpacer
            // 
            this.txtYSpacer.Location = new System.Drawing.Point(383, 98);
            this.txtYSpacer.Name = "txtYSpacer";
            this.txtYSpacer.Size = new System.Drawing.Size(64, 22);
            this.txtYSpacer.TabIndex = 7;
            this.txtYSpacer.Text = "10";
            // 
            // txtRotateTimesRepeater
            // 
            this.txtRotateTimesRepeater.Location = new System.Drawing.Point(383, 250);
            this.txtRotateTimesRepeater.Name = "txtRotateTimesRepeater";
            this.txtRotateTimesRepeater.Size = new System.Drawing.Size(64, 22);
            this.txtRotateTimesRepeater.TabIndex = 16;
            this.txtRotateTimesRepeater.Text = "12";
            // 
            // txtColumns
            // 
            this.txtColumns.Location = new System.Drawing.Point(383, 69);
            this.txtColumns.Name = "txtColumns";
            this.txtColumns.Size = new System.Drawing.Size(64, 22);
            this.txtColumns.TabIndex = 5;
            this.txtColumns.Text = "3";
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(127, 321);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(17, 17);
            this.label86.TabIndex = 2;
            this.label86.Text = "X";
            this.label86.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(362, 321);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(17, 17);
            this.label84.TabIndex = 2;
            this.label84.Text = "Y";
            this.label84.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtXSpacer
            // 
            this.txtXSpacer.Location = new System.Drawing.Point(150, 98);
            this.txtXSpacer.Name = "txtXSpacer";
            this.txtXSpacer.Size = new System.Drawing.Size(64, 22);
            this.txtXSpacer.TabIndex = 6;
            this.txtXSpacer.Text = "10";
            // 
            // btnAddRepeat
            // 
            this.btnAddRepeat.ForeColor = System.Drawing.Color.MediumBlue;
            this.btnAddRepeat.Location = new System.Drawing.Point(8, 485);
            this.btnAddRepeat.Name = "btnAddRepeat";
            this.btnAddRepeat.Size = new System.Drawing.Size(492, 35);
            this.btnAddRepeat.TabIndex = 26;
            this.btnAddRepeat.Text = "Add Repeat";
            this.btnAddRepeat.UseVisualStyleBackColor = true;
            this.btnAddRepeat.Click += new System.EventHandler(this.btnAddRepeat_Click);
            // 
            // txtRows
            // 
            this.txtRows.Location = new System.Drawing.Point(150, 69);
            this.txtRows.Name = "txtRows";
            this.txtRows.Size = new System.Drawing.Size(64, 22);
            this.txtRows.TabIndex = 4;
            this.txtRows.Text = "3";
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(104, 72);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(40, 17);
            this.label80.TabIndex = 2;
            this.label80.Text = "Rows";
            this.label80.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtIncToSize
            // 
            this.txtIncToSize.Location = new System.Drawing.Point(383, 185);
            this.txtIncToSize.Name = "txtIncToSize";
            this.txtIncToSize.Size = new System.Drawing.Size(64, 22);
            this.txtIncToSize.TabIndex = 11;
            this.txtIncToSize.Text = "150";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(127, 101);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 17);
            this.label12.TabIndex = 2;
            this.label12.Text = "X";
            this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(319, 72);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(60, 17);
            this.label79.TabIndex = 2;
            this.label79.Text = "Columns";
            this.label79.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtDecToSize
            // 
            this.txtDecToSize.Location = new System.Drawing.Point(383, 156);
            this.txtDecToSize.Name = "txtDecToSize";
            this.txtDecToSize.Size = new System.Drawing.Size(64, 22);
            this.txtDecToSize.TabIndex = 10;
            this.txtDecToSize.Text = "50";
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(362, 101);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(17, 17);
            this.label73.TabIndex = 2;
            this.label73.Text = "Y";
            this.label73.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtSizeIncDec
            // 
            this.txtSizeIncDec.Location = new System.Drawing.Point(150, 156);
            this.txtSizeIncDec.Name = "txtSizeIncDec";
            this.txtSizeIncDec.Size = new System.Drawing.Size(64, 22);
            this.txtSizeIncDec.TabIndex = 9;
            this.txtSizeIncDec.Text = "10";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(335, 253);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(44, 17);
            this.label77.TabIndex = 2;
            this.label77.Text = "Times";
            this.label77.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(8, 321);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(107, 17);
            this.label76.TabIndex = 2;
            this.label76.Text = "Rotate At Point";
        }
    }
}
