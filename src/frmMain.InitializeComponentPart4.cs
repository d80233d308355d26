/*
 * Lays out the drawing, text, arc, file and vision panels, with defaults and event handlers.
 */
using System.ComponentModel;

namespace IxneRio
{
	public partial class frmMain
	{
		/// <summary>
		/// Button images and the preview icon come from the form's resources.
		/// </summary>
		private void InitializeComponentPart4()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
			// 
			// lblRepeater
			// 
			this.lblRepeater.AutoSize = true;
			this.lblRepeater.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRepeater.Location = new global::System.Drawing.Point(206, 9);
			this.lblRepeater.Name = "lblRepeater";
			this.lblRepeater.Size = new global::System.Drawing.Size(91, 25);
			this.lblRepeater.TabIndex = 2;
			this.lblRepeater.Text = "Repeater";
			// 
			// label46
			// 
			this.label46.AutoSize = true;
			this.label46.Location = new global::System.Drawing.Point(72, 159);
			this.label46.Name = "label46";
			this.label46.Size = new global::System.Drawing.Size(72, 17);
			this.label46.TabIndex = 2;
			this.label46.Text = "Size % +/-";
			this.label46.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			this.label25.AutoSize = true;
			this.label25.Location = new global::System.Drawing.Point(196, 188);
			this.label25.Name = "label25";
			this.label25.Size = new global::System.Drawing.Size(183, 17);
			this.label25.TabIndex = 2;
			this.label25.Text = "Increase Outside To Size %";
			this.label25.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			this.label45.AutoSize = true;
			this.label45.Location = new global::System.Drawing.Point(201, 159);
			this.label45.Name = "label45";
			this.label45.Size = new global::System.Drawing.Size(178, 17);
			this.label45.TabIndex = 2;
			this.label45.Text = "Decrease Inside To Size %";
			this.label45.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			// 
			// picDraw
			// 
			this.picDraw.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.picDraw.Location = new global::System.Drawing.Point(17, 9);
			this.picDraw.Name = "picDraw";
			this.picDraw.Size = new global::System.Drawing.Size(14, 919);
			this.picDraw.TabIndex = 11;
			this.picDraw.TabStop = false;
			this.picDraw.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.picDraw_MouseDown);
			this.picDraw.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.picDraw_MouseMove);
			this.picDraw.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.picDraw_MouseUp);
			this.picDraw.MouseWheel += new global::System.Windows.Forms.MouseEventHandler(this.picDraw_MouseWheel);
			// 
			// pnlEllipseWithText
			// 
			this.pnlEllipseWithText.BackColor = global::System.Drawing.Color.FromArgb(234, 235, 232);
			this.pnlEllipseWithText.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlEllipseWithText.Controls.Add(this.chkDrawEllipse);
			this.pnlEllipseWithText.Controls.Add(this.txtOvalText4FontSize);
			this.pnlEllipseWithText.Controls.Add(this.txtOvalText3FontSize);
			this.pnlEllipseWithText.Controls.Add(this.txtOvalText2FontSize);
			this.pnlEllipseWithText.Controls.Add(this.txtOvalText1FontSize);
			this.pnlEllipseWithText.Controls.Add(this.label40);
			this.pnlEllipseWithText.Controls.Add(this.cboFont4);
			this.pnlEllipseWithText.Controls.Add(this.cboFont3);
			this.pnlEllipseWithText.Controls.Add(this.cboFont2);
			this.pnlEllipseWithText.Controls.Add(this.cboFont1);
			this.pnlEllipseWithText.Controls.Add(this.label41);
			this.pnlEllipseWithText.Controls.Add(this.label53);
			this.pnlEllipseWithText.Controls.Add(this.lblOvalText1FontSize);
			this.pnlEllipseWithText.Controls.Add(this.label54);
			this.pnlEllipseWithText.Controls.Add(this.label56);
			this.pnlEllipseWithText.Controls.Add(this.label57);
			this.pnlEllipseWithText.Controls.Add(this.lblOvalText1Font);
			this.pnlEllipseWithText.Controls.Add(this.label58);
			this.pnlEllipseWithText.Controls.Add(this.label59);
			this.pnlEllipseWithText.Controls.Add(this.label60);
			this.pnlEllipseWithText.Controls.Add(this.label61);
			this.pnlEllipseWithText.Controls.Add(this.label62);
			this.pnlEllipseWithText.Controls.Add(this.label63);
			this.pnlEllipseWithText.Controls.Add(this.label64);
			this.pnlEllipseWithText.Controls.Add(this.label65);
			this.pnlEllipseWithText.Controls.Add(this.lblOvalText1);
			this.pnlEllipseWithText.Controls.Add(this.txtOvalText4);
			this.pnlEllipseWithText.Controls.Add(this.txtOvalText3);
			this.pnlEllipseWithText.Controls.Add(this.txtOvalText2);
			this.pnlEllipseWithText.Controls.Add(this.txtOvalText1);
			this.pnlEllipseWithText.Location = new global::System.Drawing.Point(576, 11);
			this.pnlEllipseWithText.Name = "pnlEllipseWithText";
			this.pnlEllipseWithText.Size = new global::System.Drawing.Size(508, 567);
			this.pnlEllipseWithText.TabIndex = 16;
			// 
			// chkDrawEllipse
			// 
			this.chkDrawEllipse.AutoSize = true;
			this.chkDrawEllipse.Checked = true;
			this.chkDrawEllipse.CheckState = global::System.Windows.Forms.CheckState.Checked;
			this.chkDrawEllipse.Location = new global::System.Drawing.Point(347, 2);
			this.chkDrawEllipse.Name = "chkDrawEllipse";
			this.chkDrawEllipse.Size = new global::System.Drawing.Size(107, 21);
			this.chkDrawEllipse.TabIndex = 95;
			this.chkDrawEllipse.Text = "Draw Ellipse";
			this.chkDrawEllipse.UseVisualStyleBackColor = true;
			// 
			// txtOvalText4FontSize
			// 
			this.txtOvalText4FontSize.Location = new global::System.Drawing.Point(428, 408);
			this.txtOvalText4FontSize.Name = "txtOvalText4FontSize";
			this.txtOvalText4FontSize.Size = new global::System.Drawing.Size(64, 22);
			this.txtOvalText4FontSize.TabIndex = 19;
			this.txtOvalText4FontSize.Text = "25";
			// 
			// txtOvalText3FontSize
			// 
			this.txtOvalText3FontSize.Location = new global::System.Drawing.Point(428, 280);
			this.txtOvalText3FontSize.Name = "txtOvalText3FontSize";
			this.txtOvalText3FontSize.Size = new global::System.Drawing.Size(64, 22);
			this.txtOvalText3FontSize.TabIndex = 19;
			this.txtOvalText3FontSize.Text = "35";
			// 
			// txtOvalText2FontSize
			// 
			this.txtOvalText2FontSize.Location = new global::System.Drawing.Point(425, 154);
			this.txtOvalText2FontSize.Name = "txtOvalText2FontSize";
			this.txtOvalText2FontSize.Size = new global::System.Drawing.Size(64, 22);
			this.txtOvalText2FontSize.TabIndex = 19;
			this.txtOvalText2FontSize.Text = "43";
			// 
			// txtOvalText1FontSize
			// 
			this.txtOvalText1FontSize.Location = new global::System.Drawing.Point(428, 33);
			this.txtOvalText1FontSize.Name = "txtOvalText1FontSize";
			this.txtOvalText1FontSize.Size = new global::System.Drawing.Size(64, 22);
			this.txtOvalText1FontSize.TabIndex = 19;
			this.txtOvalText1FontSize.Text = "25";
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new global::System.Drawing.Point(334, 412);
			this.label40.Name = "label40";
			this.label40.Size = new global::System.Drawing.Size(67, 17);
			this.label40.TabIndex = 18;
			this.label40.Text = "Font Size";
			// 
			// cboFont4
			// 
			this.cboFont4.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.792F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboFont4.FormattingEnabled = true;
			this.cboFont4.Location = new global::System.Drawing.Point(60, 485);
			this.cboFont4.Name = "cboFont4";
			this.cboFont4.Size = new global::System.Drawing.Size(430, 28);
			this.cboFont4.TabIndex = 7;
			this.cboFont4.SelectedIndexChanged += new global::System.EventHandler(this.cboFont4_SelectedIndexChanged);
			// 
			// cboFont3
			// 
			this.cboFont3.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.792F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboFont3.FormattingEnabled = true;
			this.cboFont3.Location = new global::System.Drawing.Point(60, 359);
			this.cboFont3.Name = "cboFont3";
			this.cboFont3.Size = new global::System.Drawing.Size(430, 28);
			this.cboFont3.TabIndex = 7;
			this.cboFont3.SelectedIndexChanged += new global::System.EventHandler(this.cboFont3_SelectedIndexChanged);
			// 
			// cboFont2
			// 
			this.cboFont2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.792F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboFont2.FormattingEnabled = true;
			this.cboFont2.Location = new global::System.Drawing.Point(60, 228);
			this.cboFont2.Name = "cboFont2";
			this.cboFont2.Size = new global::System.Drawing.Size(430, 28);
			this.cboFont2.TabIndex = 7;
			this.cboFont2.SelectedIndexChanged += new global::System.EventHandler(this.cboFont2_SelectedIndexChanged);
			// 
			// cboFont1
			// 
			this.cboFont1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.792F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboFont1.FormattingEnabled = true;
			this.cboFont1.Location = new global::System.Drawing.Point(60, 105);
			this.cboFont1.Name = "cboFont1";
			this.cboFont1.Size = new global::System.Drawing.Size(430, 28);
			this.cboFont1.TabIndex = 7;
			this.cboFont1.SelectedIndexChanged += new global::System.EventHandler(this.cboFont1_SelectedIndexChanged);
			// 
			// label41
			// 
			this.label41.AutoSize = true;
			this.label41.Location = new global::System.Drawing.Point(334, 284);
			this.label41.Name = "label41";
			this.label41.Size = new global::System.Drawing.Size(67, 17);
			this.label41.TabIndex = 18;
			this.label41.Text = "Font Size";
			// 
			// label53
			// 
			this.label53.AutoSize = true;
			this.label53.Location = new global::System.Drawing.Point(334, 160);
			this.label53.Name = "label53";
			this.label53.Size = new global::System.Drawing.Size(67, 17);
			this.label53.TabIndex = 18;
			this.label53.Text = "Font Size";
			// 
			// lblOvalText1FontSize
			// 
			this.lblOvalText1FontSize.AutoSize = true;
			this.lblOvalText1FontSize.Location = new global::System.Drawing.Point(334, 36);
			this.lblOvalText1FontSize.Name = "lblOvalText1FontSize";
			this.lblOvalText1FontSize.Size = new global::System.Drawing.Size(67, 17);
			this.lblOvalText1FontSize.TabIndex = 18;
			this.lblOvalText1FontSize.Text = "Font Size";
			// 
			// label54
			// 
			this.label54.AutoSize = true;
			this.label54.Location = new global::System.Drawing.Point(9, 500);
			this.label54.Name = "label54";
			this.label54.Size = new global::System.Drawing.Size(36, 17);
			this.label54.TabIndex = 18;
			this.label54.Text = "Font";
			// 
			// label56
			// 
			this.label56.AutoSize = true;
			this.label56.Location = new global::System.Drawing.Point(9, 373);
			this.label56.Name = "label56";
			this.label56.Size = new global::System.Drawing.Size(36, 17);
			this.label56.TabIndex = 18;
			this.label56.Text = "Font";
			// 
			// label57
			// 
			this.label57.AutoSize = true;
			this.label57.Location = new global::System.Drawing.Point(8, 240);
			this.label57.Name = "label57";
			this.label57.Size = new global::System.Drawing.Size(36, 17);
			this.label57.TabIndex = 18;
			this.label57.Text = "Font";
			// 
			// lblOvalText1Font
			// 
			this.lblOvalText1Font.AutoSize = true;
			this.lblOvalText1Font.Location = new global::System.Drawing.Point(8, 117);
			this.lblOvalText1Font.Name = "lblOvalText1Font";
			this.lblOvalText1Font.Size = new global::System.Drawing.Size(36, 17);
			this.lblOvalText1Font.TabIndex = 18;
			this.lblOvalText1Font.Text = "Font";
			// 
			// label58
			// 
			this.label58.AutoSize = true;
			this.label58.Location = new global::System.Drawing.Point(9, 453);
			this.label58.Name = "label58";
			this.label58.Size = new global::System.Drawing.Size(35, 17);
			this.label58.TabIndex = 18;
			this.label58.Text = "Text";
			// 
			// label59
			// 
			this.label59.AutoSize = true;
			this.label59.Location = new global::System.Drawing.Point(9, 327);
			this.label59.Name = "label59";
			this.label59.Size = new global::System.Drawing.Size(35, 17);
			this.label59.TabIndex = 18;
			this.label59.Text = "Text";
			// 
			// label60
			// 
			this.label60.AutoSize = true;
			this.label60.Location = new global::System.Drawing.Point(9, 200);
			this.label60.Name = "label60";
			this.label60.Size = new global::System.Drawing.Size(35, 17);
			this.label60.TabIndex = 18;
			this.label60.Text = "Text";
			// 
			// label61
			// 
			this.label61.AutoSize = true;
			this.label61.Location = new global::System.Drawing.Point(9, 416);
			this.label61.Name = "label61";
			this.label61.Size = new global::System.Drawing.Size(112, 17);
			this.label61.TabIndex = 18;
			this.label61.Text = "Below Lower Arc";
			// 
			// label62
			// 
			this.label62.AutoSize = true;
			this.label62.Location = new global::System.Drawing.Point(9, 288);
			this.label62.Name = "label62";
			this.label62.Size = new global::System.Drawing.Size(115, 17);
			this.label62.TabIndex = 18;
			this.label62.Text = "Above Lower Arc";
			// 
			// label63
			// 
			this.label63.AutoSize = true;
			this.label63.Location = new global::System.Drawing.Point(9, 157);
			this.label63.Name = "label63";
			this.label63.Size = new global::System.Drawing.Size(113, 17);
			this.label63.TabIndex = 18;
			this.label63.Text = "Below Upper Arc";
			// 
			// label64
			// 
			this.label64.AutoSize = true;
			this.label64.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.792F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label64.Location = new global::System.Drawing.Point(-1, 3);
			this.label64.Name = "label64";
			this.label64.Size = new global::System.Drawing.Size(180, 20);
			this.label64.TabIndex = 18;
			this.label64.Text = "Make Ellipse With Text";
			// 
			// label65
			// 
			this.label65.AutoSize = true;
			this.label65.Location = new global::System.Drawing.Point(9, 36);
			this.label65.Name = "label65";
			this.label65.Size = new global::System.Drawing.Size(116, 17);
			this.label65.TabIndex = 18;
			this.label65.Text = "Above Upper Arc";
			// 
			// lblOvalText1
			// 
			this.lblOvalText1.AutoSize = true;
			this.lblOvalText1.Location = new global::System.Drawing.Point(8, 74);
			this.lblOvalText1.Name = "lblOvalText1";
			this.lblOvalText1.Size = new global::System.Drawing.Size(35, 17);
			this.lblOvalText1.TabIndex = 18;
			this.lblOvalText1.Text = "Text";
			// 
			// txtOvalText4
			// 
			this.txtOvalText4.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10.944F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtOvalText4.Location = new global::System.Drawing.Point(60, 441);
			this.txtOvalText4.Name = "txtOvalText4";
			this.txtOvalText4.Size = new global::System.Drawing.Size(430, 28);
			this.txtOvalText4.TabIndex = 17;
			// 
			// txtOvalText3
			// 
			this.txtOvalText3.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10.944F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtOvalText3.Location = new global::System.Drawing.Point(60, 314);
			this.txtOvalText3.Name = "txtOvalText3";
			this.txtOvalText3.Size = new global::System.Drawing.Size(430, 28);
			this.txtOvalText3.TabIndex = 17;
			// 
			// txtOvalText2
			// 
			this.txtOvalText2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10.944F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtOvalText2.Location = new global::System.Drawing.Point(60, 186);
			this.txtOvalText2.Name = "txtOvalText2";
			this.txtOvalText2.Size = new global::System.Drawing.Size(430, 28);
			this.txtOvalText2.TabIndex = 17;
			// 
			// txtOvalText1
			// 
			this.txtOvalText1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10.944F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtOvalText1.Location = new global::System.Drawing.Point(60, 64);
			this.txtOvalText1.Name = "txtOvalText1";
			this.txtOvalText1.Size = new global::System.Drawing.Size(430, 28);
			this.txtOvalText1.TabIndex = 17;
			// 
			// pnlDrawFilePanel
			// 
			this.pnlDrawFilePanel.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlDrawFilePanel.Controls.Add(this.btnUploadDrawingFileAndPng);
			this.pnlDrawFilePanel.Controls.Add(this.btnOpenDrawingPicFilesDir);
			this.pnlDrawFilePanel.Controls.Add(this.btnPrint);
			this.pnlDrawFilePanel.Controls.Add(this.btnSaveBitmapAs);
			this.pnlDrawFilePanel.Controls.Add(this.btnSaveDrawing);
			this.pnlDrawFilePanel.Controls.Add(this.txtDrawingFilename);
			this.pnlDrawFilePanel.Location = new global::System.Drawing.Point(32, 9);
			this.pnlDrawFilePanel.Name = "pnlDrawFilePanel";
			this.pnlDrawFilePanel.Size = new global::System.Drawing.Size(508, 98);
			this.pnlDrawFilePanel.TabIndex = 12;
			// 
			// btnUploadDrawingFileAndPng
			// 
			this.btnUploadDrawingFileAndPng.Image = (global::System.Drawing.Image)resources.GetObject("btnUploadDrawingFileAndPng.Image");
			this.btnUploadDrawingFileAndPng.Location = new global::System.Drawing.Point(154, 3);
			this.btnUploadDrawingFileAndPng.Name = "btnUploadDrawingFileAndPng";
			this.btnUploadDrawingFileAndPng.Size = new global::System.Drawing.Size(40, 40);
			this.btnUploadDrawingFileAndPng.TabIndex = 157;
			this.btnUploadDrawingFileAndPng.UseVisualStyleBackColor = true;
			this.btnUploadDrawingFileAndPng.Click += new global::System.EventHandler(this.btnUploadDrawingFileAndPng_Click);
			// 
			// btnOpenDrawingPicFilesDir
			// 
			this.btnOpenDrawingPicFilesDir.Image = (global::System.Drawing.Image)resources.GetObject("btnOpenDrawingPicFilesDir.Image");
			this.btnOpenDrawingPicFilesDir.Location = new global::System.Drawing.Point(353, 2);
			this.btnOpenDrawingPicFilesDir.Name = "btnOpenDrawingPicFilesDir";
			this.btnOpenDrawingPicFilesDir.Size = new global::System.Drawing.Size(40, 40);
			this.btnOpenDrawingPicFilesDir.TabIndex = 157;
			this.btnOpenDrawingPicFilesDir.UseVisualStyleBackColor = true;
			this.btnOpenDrawingPicFilesDir.Click += new global::System.EventHandler(this.btnOpenDrawingPicFilesDir_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.AutoSize = true;
			this.btnPrint.Location = new global::System.Drawing.Point(410, 5);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new global::System.Drawing.Size(90, 33);
			this.btnPrint.TabIndex = 0;
			this.btnPrint.Text = "Print";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new global::System.EventHandler(this.btnPrint_Click);
			// 
			// btnSaveBitmapAs
			// 
			this.btnSaveBitmapAs.AutoSize = true;
			this.btnSaveBitmapAs.Location = new global::System.Drawing.Point(216, 5);
			this.btnSaveBitmapAs.Name = "btnSaveBitmapAs";
			this.btnSaveBitmapAs.Size = new global::System.Drawing.Size(129, 35);
			this.btnSaveBitmapAs.TabIndex = 0;
			this.btnSaveBitmapAs.Text = "Save Bitmap";
			this.btnSaveBitmapAs.UseVisualStyleBackColor = true;
			this.btnSaveBitmapAs.Click += new global::System.EventHandler(this.btnSaveBitmapAs_Click);
			// 
			// btnSaveDrawing
			// 
			this.btnSaveDrawing.Location = new global::System.Drawing.Point(7, 6);
			this.btnSaveDrawing.Name = "btnSaveDrawing";
			this.btnSaveDrawing.Size = new global::System.Drawing.Size(115, 35);
			this.btnSaveDrawing.TabIndex = 0;
			this.btnSaveDrawing.Text = "Save To:";
			this.btnSaveDrawing.UseVisualStyleBackColor = true;
			this.btnSaveDrawing.Click += new global::System.EventHandler(this.btnSaveDrawing_Click);
			// 
			// txtDrawingFilename
			// 
			this.txtDrawingFilename.BackColor = global::System.Drawing.Color.FromArgb(224, 235, 232);
			this.txtDrawingFilename.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.792F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDrawingFilename.Location = new global::System.Drawing.Point(5, 48);
			this.txtDrawingFilename.Name = "txtDrawingFilename";
			this.txtDrawingFilename.Size = new global::System.Drawing.Size(491, 26);
			this.txtDrawingFilename.TabIndex = 1;
			this.txtDrawingFilename.Text = "Drawing001";
			// 
			// pnlRotate
			// 
			this.pnlRotate.BackColor = global::System.Drawing.Color.FromArgb(231, 225, 236);
			this.pnlRotate.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlRotate.Controls.Add(this.txtObjRotateDegrees);
			this.pnlRotate.Controls.Add(this.label17);
			this.pnlRotate.Controls.Add(this.label75);
			this.pnlRotate.Location = new global::System.Drawing.Point(1627, 815);
			this.pnlRotate.Name = "pnlRotate";
			this.pnlRotate.Size = new global::System.Drawing.Size(508, 52);
			this.pnlRotate.TabIndex = 13;
			// 
			// txtObjRotateDegrees
			// 
			this.txtObjRotateDegrees.Location = new global::System.Drawing.Point(267, 9);
			this.txtObjRotateDegrees.Name = "txtObjRotateDegrees";
			this.txtObjRotateDegrees.Size = new global::System.Drawing.Size(78, 22);
			this.txtObjRotateDegrees.TabIndex = 1;
			this.txtObjRotateDegrees.Text = "0";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new global::System.Drawing.Point(176, 13);
			this.label17.Name = "label17";
			this.label17.Size = new global::System.Drawing.Size(62, 17);
			this.label17.TabIndex = 2;
			this.label17.Text = "Degrees";
			this.label17.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			this.label17.Click += new global::System.EventHandler(this.label40_Click);
			// 
			// label75
			// 
			this.label75.AutoSize = true;
			this.label75.Location = new global::System.Drawing.Point(12, 11);
			this.label75.Name = "label75";
			this.label75.Size = new global::System.Drawing.Size(50, 17);
			this.label75.TabIndex = 2;
			this.label75.Text = "Rotate";
			// 
			// pnlRoundedRectangle
			// 
			this.pnlRoundedRectangle.BackColor = global::System.Drawing.Color.FromArgb(231, 225, 236);
			this.pnlRoundedRectangle.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlRoundedRectangle.Controls.Add(this.txtRoundedRectCornerHeight);
			this.pnlRoundedRectangle.Controls.Add(this.txtRoundedRectCornerWidth);
			this.pnlRoundedRectangle.Controls.Add(this.label66);
			this.pnlRoundedRectangle.Controls.Add(this.label71);
			this.pnlRoundedRectangle.Controls.Add(this.lblRoundedRectangle);
			this.pnlRoundedRectangle.Location = new global::System.Drawing.Point(1089, 627);
			this.pnlRoundedRectangle.Name = "pnlRoundedRectangle";
			this.pnlRoundedRectangle.Size = new global::System.Drawing.Size(508, 90);
			this.pnlRoundedRectangle.TabIndex = 13;
			// 
			// txtRoundedRectCornerHeight
			// 
			this.txtRoundedRectCornerHeight.Location = new global::System.Drawing.Point(347, 46);
			this.txtRoundedRectCornerHeight.Name = "txtRoundedRectCornerHeight";
			this.txtRoundedRectCornerHeight.Size = new global::System.Drawing.Size(85, 22);
			this.txtRoundedRectCornerHeight.TabIndex = 1;
			this.txtRoundedRectCornerHeight.Text = "30";
			// 
			// txtRoundedRectCornerWidth
			// 
			this.txtRoundedRectCornerWidth.Location = new global::System.Drawing.Point(120, 46);
			this.txtRoundedRectCornerWidth.Name = "txtRoundedRectCornerWidth";
			this.txtRoundedRectCornerWidth.Size = new global::System.Drawing.Size(85, 22);
			this.txtRoundedRectCornerWidth.TabIndex = 1;
			this.txtRoundedRectCornerWidth.Text = "30";
			// 
			// label66
			// 
			this.label66.AutoSize = true;
			this.label66.Location = new global::System.Drawing.Point(272, 50);
			this.label66.Name = "label66";
			this.label66.Size = new global::System.Drawing.Size(49, 17);
			this.label66.TabIndex = 2;
			this.label66.Text = "Height";
			this.label66.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			// 
			// label71
			// 
			this.label71.AutoSize = true;
			this.label71.Location = new global::System.Drawing.Point(55, 52);
			this.label71.Name = "label71";
			this.label71.Size = new global::System.Drawing.Size(44, 17);
			this.label71.TabIndex = 2;
			this.label71.Text = "Width";
			this.label71.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			this.label71.Click += new global::System.EventHandler(this.label40_Click);
			// 
			// lblRoundedRectangle
			// 
			this.lblRoundedRectangle.AutoSize = true;
			this.lblRoundedRectangle.Location = new global::System.Drawing.Point(8, 6);
			this.lblRoundedRectangle.Name = "lblRoundedRectangle";
			this.lblRoundedRectangle.Size = new global::System.Drawing.Size(283, 17);
			this.lblRoundedRectangle.TabIndex = 2;
			this.lblRoundedRectangle.Text = "Rounded Rectangle - Rounded Corner Size";
			// 
			// pnlBezierCurve
			// 
			this.pnlBezierCurve.BackColor = global::System.Drawing.Color.FromArgb(224, 235, 222);
			this.pnlBezierCurve.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlBezierCurve.Controls.Add(this.label82);
			this.pnlBezierCurve.Controls.Add(this.txtObjX3);
			this.pnlBezierCurve.Controls.Add(this.lblBezierX3);
			this.pnlBezierCurve.Controls.Add(this.label78);
			this.pnlBezierCurve.Controls.Add(this.txtObjY4);
			this.pnlBezierCurve.Controls.Add(this.lblBezierX4);
			this.pnlBezierCurve.Controls.Add(this.txtObjY3);
			this.pnlBezierCurve.Controls.Add(this.label81);
			this.pnlBezierCurve.Controls.Add(this.txtObjX4);
			this.pnlBezierCurve.Location = new global::System.Drawing.Point(1104, 512);
			this.pnlBezierCurve.Name = "pnlBezierCurve";
			this.pnlBezierCurve.Size = new global::System.Drawing.Size(508, 90);
			this.pnlBezierCurve.TabIndex = 13;
			// 
			// label82
			// 
			this.label82.AutoSize = true;
			this.label82.Location = new global::System.Drawing.Point(5, 10);
			this.label82.Name = "label82";
			this.label82.Size = new global::System.Drawing.Size(89, 17);
			this.label82.TabIndex = 2;
			this.label82.Text = "Bezier Curve";
			// 
			// txtObjX3
			// 
			this.txtObjX3.Location = new global::System.Drawing.Point(304, 10);
			this.txtObjX3.Name = "txtObjX3";
			this.txtObjX3.Size = new global::System.Drawing.Size(64, 22);
			this.txtObjX3.TabIndex = 1;
			this.txtObjX3.Text = "100";
			this.txtObjX3.TextChanged += new global::System.EventHandler(this.textBox1_TextChanged);
			// 
			// lblBezierX3
			// 
			this.lblBezierX3.AutoSize = true;
			this.lblBezierX3.Location = new global::System.Drawing.Point(140, 14);
			this.lblBezierX3.Name = "lblBezierX3";
			this.lblBezierX3.Size = new global::System.Drawing.Size(130, 17);
			this.lblBezierX3.TabIndex = 2;
			this.lblBezierX3.Text = "Control Point 1   X3";
			this.lblBezierX3.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			// 
			// label78
			// 
			this.label78.AutoSize = true;
			this.label78.Location = new global::System.Drawing.Point(379, 13);
			this.label78.Name = "label78";
			this.label78.Size = new global::System.Drawing.Size(25, 17);
			this.label78.TabIndex = 2;
			this.label78.Text = "Y3";
			this.label78.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			// 
			// txtObjY4
			// 
			this.txtObjY4.Location = new global::System.Drawing.Point(416, 48);
			this.txtObjY4.Name = "txtObjY4";
			this.txtObjY4.Size = new global::System.Drawing.Size(64, 22);
			this.txtObjY4.TabIndex = 1;
			this.txtObjY4.Text = "200";
			// 
			// lblBezierX4
			// 
			this.lblBezierX4.AutoSize = true;
			this.lblBezierX4.Location = new global::System.Drawing.Point(140, 50);
			this.lblBezierX4.Name = "lblBezierX4";
			this.lblBezierX4.Size = new global::System.Drawing.Size(130, 17);
			this.lblBezierX4.TabIndex = 2;
			this.lblBezierX4.Text = "Control Point 2   X4";
			this.lblBezierX4.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			// 
			// txtObjY3
			// 
			this.txtObjY3.Location = new global::System.Drawing.Point(416, 10);
			this.txtObjY3.Name = "txtObjY3";
			this.txtObjY3.Size = new global::System.Drawing.Size(64, 22);
			this.txtObjY3.TabIndex = 1;
			this.txtObjY3.Text = "100";
			// 
			// label81
			// 
			this.label81.AutoSize = true;
			this.label81.Location = new global::System.Drawing.Point(382, 52);
			this.label81.Name = "label81";
			this.label81.Size = new global::System.Drawing.Size(25, 17);
			this.label81.TabIndex = 2;
			this.label81.Text = "Y4";
			this.label81.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			// 
			// txtObjX4
			// 
			this.txtObjX4.Location = new global::System.Drawing.Point(304, 48);
			this.txtObjX4.Name = "txtObjX4";
			this.txtObjX4.Size = new global::System.Drawing.Size(64, 22);
			this.txtObjX4.TabIndex = 1;
			this.txtObjX4.Text = "200";
			this.txtObjX4.TextChanged += new global::System.EventHandler(this.textBox1_TextChanged);
			// 
			// pnlDrawPanelSize
			// 
			this.pnlDrawPanelSize.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlDrawPanelSize.Controls.Add(this.txtDrawPanelHeight);
			this.pnlDrawPanelSize.Controls.Add(this.txtDrawPanelWidth);
			this.pnlDrawPanelSize.Controls.Add(this.label67);
			this.pnlDrawPanelSize.Controls.Add(this.lblUnitsHeight);
			this.pnlDrawPanelSize.Controls.Add(this.btnSaveDrawSettings);
			this.pnlDrawPanelSize.Controls.Add(this.lblUnitsWidth);
			this.pnlDrawPanelSize.Controls.Add(this.label69);
			this.pnlDrawPanelSize.Controls.Add(this.label72);
			this.pnlDrawPanelSize.Location = new global::System.Drawing.Point(1090, 743);
			this.pnlDrawPanelSize.Name = "pnlDrawPanelSize";
			this.pnlDrawPanelSize.Size = new global::System.Drawing.Size(508, 90);
			this.pnlDrawPanelSize.TabIndex = 13;
			// 
			// txtDrawPanelHeight
			// 
			this.txtDrawPanelHeight.Location = new global::System.Drawing.Point(347, 46);
			this.txtDrawPanelHeight.Name = "txtDrawPanelHeight";
			this.txtDrawPanelHeight.Size = new global::System.Drawing.Size(85, 22);
			this.txtDrawPanelHeight.TabIndex = 1;
			this.txtDrawPanelHeight.Text = "254";
			// 
			// txtDrawPanelWidth
			// 
			this.txtDrawPanelWidth.Location = new global::System.Drawing.Point(94, 46);
			this.txtDrawPanelWidth.Name = "txtDrawPanelWidth";
			this.txtDrawPanelWidth.Size = new global::System.Drawing.Size(85, 22);
			this.txtDrawPanelWidth.TabIndex = 1;
			this.txtDrawPanelWidth.Text = "203.2";
			// 
			// label67
			// 
			this.label67.AutoSize = true;
			this.label67.Location = new global::System.Drawing.Point(272, 50);
			this.label67.Name = "label67";
			this.label67.Size = new global::System.Drawing.Size(49, 17);
			this.label67.TabIndex = 2;
			this.label67.Text = "Height";
			this.label67.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			// 
			// lblUnitsHeight
			// 
			this.lblUnitsHeight.AutoSize = true;
			this.lblUnitsHeight.Location = new global::System.Drawing.Point(433, 52);
			this.lblUnitsHeight.Name = "lblUnitsHeight";
			this.lblUnitsHeight.Size = new global::System.Drawing.Size(30, 17);
			this.lblUnitsHeight.TabIndex = 2;
			this.lblUnitsHeight.Text = "mm";
			this.lblUnitsHeight.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			this.lblUnitsHeight.Click += new global::System.EventHandler(this.label40_Click);
			// 
			// btnSaveDrawSettings
			// 
			this.btnSaveDrawSettings.Location = new global::System.Drawing.Point(237, 7);
			this.btnSaveDrawSettings.Name = "btnSaveDrawSettings";
			this.btnSaveDrawSettings.Size = new global::System.Drawing.Size(254, 31);
			this.btnSaveDrawSettings.TabIndex = 0;
			this.btnSaveDrawSettings.Text = "Save Draw Settings";
			this.btnSaveDrawSettings.UseVisualStyleBackColor = true;
			this.btnSaveDrawSettings.Click += new global::System.EventHandler(this.btnSaveDrawSettings_Click);
			// 
			// lblUnitsWidth
			// 
			this.lblUnitsWidth.AutoSize = true;
			this.lblUnitsWidth.Location = new global::System.Drawing.Point(185, 54);
			this.lblUnitsWidth.Name = "lblUnitsWidth";
			this.lblUnitsWidth.Size = new global::System.Drawing.Size(30, 17);
			this.lblUnitsWidth.TabIndex = 2;
			this.lblUnitsWidth.Text = "mm";
			this.lblUnitsWidth.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			this.lblUnitsWidth.Click += new global::System.EventHandler(this.label40_Click);
			// 
			// label69
			// 
			this.label69.AutoSize = true;
			this.label69.Location = new global::System.Drawing.Point(30, 52);
			this.label69.Name = "label69";
			this.label69.Size = new global::System.Drawing.Size(44, 17);
			this.label69.TabIndex = 2;
			this.label69.Text = "Width";
			this.label69.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			this.label69.Click += new global::System.EventHandler(this.label40_Click);
			// 
			// label72
			// 
			this.label72.AutoSize = true;
			this.label72.Location = new global::System.Drawing.Point(5, 10);
			this.label72.Name = "label72";
			this.label72.Size = new global::System.Drawing.Size(111, 17);
			this.label72.TabIndex = 2;
			this.label72.Text = "Draw Panel Size";
			// 
			// pnlObjectPlacement
			// 
			this.pnlObjectPlacement.BackColor = global::System.Drawing.SystemColors.Control;
			this.pnlObjectPlacement.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlObjectPlacement.Controls.Add(this.lblXY);
			this.pnlObjectPlacement.Controls.Add(this.txtObjIndex);
			this.pnlObjectPlacement.Controls.Add(this.txtObjWidth);
			this.pnlObjectPlacement.Controls.Add(this.txtObjCount);
			this.pnlObjectPlacement.Controls.Add(this.txtObjHeight);
			this.pnlObjectPlacement.Controls.Add(this.btnAdd);
			this.pnlObjectPlacement.Controls.Add(this.txtObjY2);
			this.pnlObjectPlacement.Controls.Add(this.btnUpdate);
			this.pnlObjectPlacement.Controls.Add(this.txtObjY);
			this.pnlObjectPlacement.Controls.Add(this.txtObjX2);
			this.pnlObjectPlacement.Controls.Add(this.txtObjX);
			this.pnlObjectPlacement.Controls.Add(this.label50);
			this.pnlObjectPlacement.Controls.Add(this.lblHeightOrY2);
			this.pnlObjectPlacement.Controls.Add(this.label49);
			this.pnlObjectPlacement.Controls.Add(this.label74);
			this.pnlObjectPlacement.Controls.Add(this.lblWidthOrX2);
			this.pnlObjectPlacement.Controls.Add(this.label26);
			this.pnlObjectPlacement.Controls.Add(this.label39);
			this.pnlObjectPlacement.Controls.Add(this.label38);
			this.pnlObjectPlacement.Controls.Add(this.lblObjectPlacement);
			this.pnlObjectPlacement.Location = new global::System.Drawing.Point(32, 181);
			this.pnlObjectPlacement.Name = "pnlObjectPlacement";
			this.pnlObjectPlacement.Size = new global::System.Drawing.Size(508, 141);
			this.pnlObjectPlacement.TabIndex = 13;
			// 
			// lblXY
			// 
			this.lblXY.Location = new global::System.Drawing.Point(15, 33);
			this.lblXY.Name = "lblXY";
			this.lblXY.Size = new global::System.Drawing.Size(132, 20);
			this.lblXY.TabIndex = 19;
			this.lblXY.Text = "X, Y";
			// 
			// txtObjIndex
			// 
			this.txtObjIndex.Location = new global::System.Drawing.Point(294, 64);
			this.txtObjIndex.Name = "txtObjIndex";
			this.txtObjIndex.Size = new global::System.Drawing.Size(64, 22);
			this.txtObjIndex.TabIndex = 1;
			this.txtObjIndex.Text = "0";
			// 
			// txtObjWidth
			// 
			this.txtObjWidth.Location = new global::System.Drawing.Point(294, 101);
			this.txtObjWidth.Name = "txtObjWidth";
			this.txtObjWidth.Size = new global::System.Drawing.Size(64, 22);
			this.txtObjWidth.TabIndex = 1;
			this.txtObjWidth.Text = "72";
			// 
			// txtObjCount
			// 
			this.txtObjCount.Location = new global::System.Drawing.Point(435, 64);
			this.txtObjCount.Name = "txtObjCount";
			this.txtObjCount.Size = new global::System.Drawing.Size(64, 22);
			this.txtObjCount.TabIndex = 1;
			this.txtObjCount.Text = "0";
			// 
			// txtObjHeight
			// 
			this.txtObjHeight.Location = new global::System.Drawing.Point(435, 101);
			this.txtObjHeight.Name = "txtObjHeight";
			this.txtObjHeight.Size = new global::System.Drawing.Size(64, 22);
			this.txtObjHeight.TabIndex = 1;
			this.txtObjHeight.Text = "72";
			// 
			// btnAdd
			// 
			this.btnAdd.AutoSize = true;
			this.btnAdd.Location = new global::System.Drawing.Point(276, 13);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new global::System.Drawing.Size(86, 33);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new global::System.EventHandler(this.btnAdd_Click);
			// 
			// txtObjY2
			// 
			this.txtObjY2.Location = new global::System.Drawing.Point(150, 104);
			this.txtObjY2.Name = "txtObjY2";
			this.txtObjY2.Size = new global::System.Drawing.Size(64, 22);
			this.txtObjY2.TabIndex = 1;
			this.txtObjY2.Text = "72";
			// 
			// btnUpdate
			// 
			this.btnUpdate.AutoSize = true;
			this.btnUpdate.Location = new global::System.Drawing.Point(181, 13);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new global::System.Drawing.Size(86, 33);
			this.btnUpdate.TabIndex = 0;
			this.btnUpdate.Text = "Update";
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new global::System.EventHandler(this.btnUpdate_Click);
			// 
			// txtObjY
			// 
			this.txtObjY.Location = new global::System.Drawing.Point(150, 65);
			this.txtObjY.Name = "txtObjY";
			this.txtObjY.Size = new global::System.Drawing.Size(64, 22);
			this.txtObjY.TabIndex = 1;
			this.txtObjY.Text = "72";
			// 
			// txtObjX2
			// 
			this.txtObjX2.Location = new global::System.Drawing.Point(38, 104);
			this.txtObjX2.Name = "txtObjX2";
			this.txtObjX2.Size = new global::System.Drawing.Size(64, 22);
			this.txtObjX2.TabIndex = 1;
			this.txtObjX2.Text = "72";
			this.txtObjX2.TextChanged += new global::System.EventHandler(this.textBox1_TextChanged);
			// 
			// txtObjX
			// 
			this.txtObjX.Location = new global::System.Drawing.Point(38, 65);
			this.txtObjX.Name = "txtObjX";
			this.txtObjX.Size = new global::System.Drawing.Size(64, 22);
			this.txtObjX.TabIndex = 1;
			this.txtObjX.Text = "72";
			this.txtObjX.TextChanged += new global::System.EventHandler(this.textBox1_TextChanged);
			// 
			// label50
			// 
			this.label50.AutoSize = true;
			this.label50.Location = new global::System.Drawing.Point(360, 70);
			this.label50.Name = "label50";
			this.label50.Size = new global::System.Drawing.Size(45, 17);
			this.label50.TabIndex = 2;
			this.label50.Text = "Count";
			this.label50.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			// 
			// lblHeightOrY2
			// 
			this.lblHeightOrY2.AutoSize = true;
			this.lblHeightOrY2.Location = new global::System.Drawing.Point(360, 107);
			this.lblHeightOrY2.Name = "lblHeightOrY2";
			this.lblHeightOrY2.Size = new global::System.Drawing.Size(49, 17);
			this.lblHeightOrY2.TabIndex = 2;
			this.lblHeightOrY2.Text = "Height";
			this.lblHeightOrY2.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			// 
			// label49
			// 
			this.label49.AutoSize = true;
			this.label49.Location = new global::System.Drawing.Point(228, 69);
			this.label49.Name = "label49";
			this.label49.Size = new global::System.Drawing.Size(41, 17);
			this.label49.TabIndex = 2;
			this.label49.Text = "Index";
			this.label49.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			this.label49.Click += new global::System.EventHandler(this.label40_Click);
			// 
			// label74
			// 
			this.label74.AutoSize = true;
			this.label74.Location = new global::System.Drawing.Point(116, 107);
			this.label74.Name = "label74";
			this.label74.Size = new global::System.Drawing.Size(25, 17);
			this.label74.TabIndex = 2;
			this.label74.Text = "Y2";
			this.label74.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			// 
			// lblWidthOrX2
			// 
			this.lblWidthOrX2.AutoSize = true;
			this.lblWidthOrX2.Location = new global::System.Drawing.Point(228, 106);
			this.lblWidthOrX2.Name = "lblWidthOrX2";
			this.lblWidthOrX2.Size = new global::System.Drawing.Size(44, 17);
			this.lblWidthOrX2.TabIndex = 2;
			this.lblWidthOrX2.Text = "Width";
			this.lblWidthOrX2.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			this.lblWidthOrX2.Click += new global::System.EventHandler(this.label40_Click);
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new global::System.Drawing.Point(8, 107);
			this.label26.Name = "label26";
			this.label26.Size = new global::System.Drawing.Size(25, 17);
			this.label26.TabIndex = 2;
			this.label26.Text = "X2";
			this.label26.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new global::System.Drawing.Point(126, 68);
			this.label39.Name = "label39";
			this.label39.Size = new global::System.Drawing.Size(17, 17);
			this.label39.TabIndex = 2;
			this.label39.Text = "Y";
			this.label39.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new global::System.Drawing.Point(8, 69);
			this.label38.Name = "label38";
			this.label38.Size = new global::System.Drawing.Size(17, 17);
			this.label38.TabIndex = 2;
			this.label38.Text = "X";
			this.label38.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			// 
			// lblObjectPlacement
			// 
			this.lblObjectPlacement.AutoSize = true;
			this.lblObjectPlacement.Location = new global::System.Drawing.Point(5, 6);
			this.lblObjectPlacement.Name = "lblObjectPlacement";
			this.lblObjectPlacement.Size = new global::System.Drawing.Size(119, 17);
			this.lblObjectPlacement.TabIndex = 2;
			this.lblObjectPlacement.Text = "Object Placement";
			this.lblObjectPlacement.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.lblObjectPlacement_MouseDown);
			// 
			// pnlArcs
			// 
			this.pnlArcs.BackColor = global::System.Drawing.Color.FromArgb(235, 231, 227);
			this.pnlArcs.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlArcs.Controls.Add(this.picSweepAngleSlider);
			this.pnlArcs.Controls.Add(this.picStartAngleSlider);
			this.pnlArcs.Controls.Add(this.txtArcStartAngle);
			this.pnlArcs.Controls.Add(this.txtArcSweepAngle);
			this.pnlArcs.Controls.Add(this.label51);
			this.pnlArcs.Controls.Add(this.label52);
			this.pnlArcs.Controls.Add(this.label55);
			this.pnlArcs.Location = new global::System.Drawing.Point(27, 595);
			this.pnlArcs.Name = "pnlArcs";
			this.pnlArcs.Size = new global::System.Drawing.Size(508, 160);
			this.pnlArcs.TabIndex = 13;
			// 
			// picSweepAngleSlider
			// 
			this.picSweepAngleSlider.BackColor = global::System.Drawing.Color.FromArgb(240, 237, 223);
			this.picSweepAngleSlider.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.picSweepAngleSlider.Location = new global::System.Drawing.Point(269, 114);
			this.picSweepAngleSlider.Name = "picSweepAngleSlider";
			this.picSweepAngleSlider.Size = new global::System.Drawing.Size(162, 27);
			this.picSweepAngleSlider.TabIndex = 95;
			this.picSweepAngleSlider.TabStop = false;
			this.picSweepAngleSlider.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.picSweepAngleSlider_MouseDown);
			// 
			// picStartAngleSlider
			// 
			this.picStartAngleSlider.BackColor = global::System.Drawing.Color.FromArgb(240, 237, 223);
			this.picStartAngleSlider.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.picStartAngleSlider.Location = new global::System.Drawing.Point(35, 116);
			this.picStartAngleSlider.Name = "picStartAngleSlider";
			this.picStartAngleSlider.Size = new global::System.Drawing.Size(162, 27);
			this.picStartAngleSlider.TabIndex = 95;
			this.picStartAngleSlider.TabStop = false;
			this.picStartAngleSlider.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.picStartAngleSlider_MouseDown);
			// 
			// txtArcStartAngle
			// 
			this.txtArcStartAngle.Location = new global::System.Drawing.Point(130, 57);
			this.txtArcStartAngle.Name = "txtArcStartAngle";
			this.txtArcStartAngle.Size = new global::System.Drawing.Size(64, 22);
			this.txtArcStartAngle.TabIndex = 1;
			this.txtArcStartAngle.Text = "180";
			// 
			// txtArcSweepAngle
			// 
			this.txtArcSweepAngle.Location = new global::System.Drawing.Point(377, 59);
			this.txtArcSweepAngle.Name = "txtArcSweepAngle";
			this.txtArcSweepAngle.Size = new global::System.Drawing.Size(64, 22);
			this.txtArcSweepAngle.TabIndex = 1;
			this.txtArcSweepAngle.Text = "270";
			// 
			// label51
			// 
			this.label51.AutoSize = true;
			this.label51.Location = new global::System.Drawing.Point(252, 62);
			this.label51.Name = "label51";
			this.label51.Size = new global::System.Drawing.Size(94, 17);
			this.label51.TabIndex = 2;
			this.label51.Text = "Sweep Angle ";
			this.label51.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			// 
			// label52
			// 
			this.label52.AutoSize = true;
			this.label52.Location = new global::System.Drawing.Point(13, 12);
			this.label52.Name = "label52";
			this.label52.Size = new global::System.Drawing.Size(74, 17);
			this.label52.TabIndex = 2;
			this.label52.Text = "Make Arcs";
			// 
			// label55
			// 
			this.label55.AutoSize = true;
			this.label55.Location = new global::System.Drawing.Point(27, 60);
			this.label55.Name = "label55";
			this.label55.Size = new global::System.Drawing.Size(82, 17);
			this.label55.TabIndex = 2;
			this.label55.Text = "Start Angle ";
			this.label55.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
			this.label55.Click += new global::System.EventHandler(this.label40_Click);
			// 
			// pnlTextFont
			// 
			this.pnlTextFont.BackColor = global::System.Drawing.Color.FromArgb(234, 235, 232);
			this.pnlTextFont.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlTextFont.Controls.Add(this.chkStrikeout);
			this.pnlTextFont.Controls.Add(this.chkUnderline);
			this.pnlTextFont.Controls.Add(this.btnDisplayFonts);
			this.pnlTextFont.Controls.Add(this.chkItalic);
			this.pnlTextFont.Controls.Add(this.chkMirror);
			this.pnlTextFont.Controls.Add(this.chkFlipY);
			this.pnlTextFont.Controls.Add(this.chkFlipX);
			this.pnlTextFont.Controls.Add(this.chkBold);
			this.pnlTextFont.Controls.Add(this.picFontSizeSlider);
			this.pnlTextFont.Controls.Add(this.cboFont);
			this.pnlTextFont.Controls.Add(this.label21);
			this.pnlTextFont.Controls.Add(this.label22);
			this.pnlTextFont.Controls.Add(this.txtMyTextToDraw);
			this.pnlTextFont.Controls.Add(this.txtFontSize);
			this.pnlTextFont.Controls.Add(this.label35);
			this.pnlTextFont.Location = new global::System.Drawing.Point(28, 357);
			this.pnlTextFont.Name = "pnlTextFont";
			this.pnlTextFont.Size = new global::System.Drawing.Size(508, 228);
			this.pnlTextFont.TabIndex = 8;
			// 
			// chkStrikeout
			// 
			this.chkStrikeout.AutoSize = true;
			this.chkStrikeout.Location = new global::System.Drawing.Point(357, 149);
			this.chkStrikeout.Name = "chkStrikeout";
			this.chkStrikeout.Size = new global::System.Drawing.Size(86, 21);
			this.chkStrikeout.TabIndex = 95;
			this.chkStrikeout.Text = "Strikeout";
			this.chkStrikeout.UseVisualStyleBackColor = true;
			// 
			// chkUnderline
			// 
			this.chkUnderline.AutoSize = true;
			this.chkUnderline.Location = new global::System.Drawing.Point(230, 149);
			this.chkUnderline.Name = "chkUnderline";
			this.chkUnderline.Size = new global::System.Drawing.Size(91, 21);
			this.chkUnderline.TabIndex = 95;
			this.chkUnderline.Text = "Underline";
			this.chkUnderline.UseVisualStyleBackColor = true;
			// 
			// btnDisplayFonts
			// 
			this.btnDisplayFonts.AutoSize = true;
			this.btnDisplayFonts.Location = new global::System.Drawing.Point(463, 62);
			this.btnDisplayFonts.Name = "btnDisplayFonts";
			this.btnDisplayFonts.Size = new global::System.Drawing.Size(36, 33);
			this.btnDisplayFonts.TabIndex = 0;
			this.btnDisplayFonts.Text = "+";
			this.btnDisplayFonts.UseVisualStyleBackColor = true;
			this.btnDisplayFonts.Click += new global::System.EventHandler(this.btnDisplayFonts_Click);
			// 
			// chkItalic
			// 
			this.chkItalic.AutoSize = true;
			this.chkItalic.Location = new global::System.Drawing.Point(143, 149);
			this.chkItalic.Name = "chkItalic";
			this.chkItalic.Size = new global::System.Drawing.Size(58, 21);
			this.chkItalic.TabIndex = 95;
			this.chkItalic.Text = "Italic";
			this.chkItalic.UseVisualStyleBackColor = true;
			// 
			// chkMirror
			// 
			this.chkMirror.AutoSize = true;
			this.chkMirror.Location = new global::System.Drawing.Point(357, 189);
			this.chkMirror.Name = "chkMirror";
			this.chkMirror.Size = new global::System.Drawing.Size(67, 21);
			this.chkMirror.TabIndex = 95;
			this.chkMirror.Text = "Mirror";
			this.chkMirror.UseVisualStyleBackColor = true;
			this.chkMirror.CheckedChanged += new global::System.EventHandler(this.chkMirror_CheckedChanged);
			// 
			// chkFlipY
			// 
			this.chkFlipY.AutoSize = true;
			this.chkFlipY.Location = new global::System.Drawing.Point(142, 186);
			this.chkFlipY.Name = "chkFlipY";
			this.chkFlipY.Size = new global::System.Drawing.Size(65, 21);
			this.chkFlipY.TabIndex = 95;
			this.chkFlipY.Text = "Flip Y";
			this.chkFlipY.UseVisualStyleBackColor = true;
			this.chkFlipY.CheckedChanged += new global::System.EventHandler(this.chkFlipY_CheckedChanged);
			// 
			// chkFlipX
			// 
			this.chkFlipX.AutoSize = true;
			this.chkFlipX.Location = new global::System.Drawing.Point(57, 186);
			this.chkFlipX.Name = "chkFlipX";
			this.chkFlipX.Size = new global::System.Drawing.Size(65, 21);
			this.chkFlipX.TabIndex = 95;
			this.chkFlipX.Text = "Flip X";
			this.chkFlipX.UseVisualStyleBackColor = true;
			this.chkFlipX.CheckedChanged += new global::System.EventHandler(this.chkFlipX_CheckedChanged);
			// 
			// chkBold
			// 
			this.chkBold.AutoSize = true;
			this.chkBold.Location = new global::System.Drawing.Point(57, 149);
			this.chkBold.Name = "chkBold";
			this.chkBold.Size = new global::System.Drawing.Size(58, 21);
			this.chkBold.TabIndex = 95;
			this.chkBold.Text = "Bold";
			this.chkBold.UseVisualStyleBackColor = true;
			// 
			// picFontSizeSlider
			// 
			this.picFontSizeSlider.BackColor = global::System.Drawing.Color.FromArgb(240, 237, 223);
			this.picFontSizeSlider.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.picFontSizeSlider.Location = new global::System.Drawing.Point(66, 108);
			this.picFontSizeSlider.Name = "picFontSizeSlider";
			this.picFontSizeSlider.Size = new global::System.Drawing.Size(353, 25);
			this.picFontSizeSlider.TabIndex = 94;
			this.picFontSizeSlider.TabStop = false;
			this.picFontSizeSlider.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.picFontSizeSlider_MouseDown);
			// 
			// cboFont
			// 
			this.cboFont.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.792F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboFont.FormattingEnabled = true;
			this.cboFont.Location = new global::System.Drawing.Point(64, 60);
			this.cboFont.Name = "cboFont";
			this.cboFont.Size = new global::System.Drawing.Size(393, 28);
			this.cboFont.TabIndex = 7;
			this.cboFont.SelectedIndexChanged += new global::System.EventHandler(this.cboFont_SelectedIndexChanged);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new global::System.Drawing.Point(12, 22);
			this.label21.Name = "label21";
			this.label21.Size = new global::System.Drawing.Size(35, 17);
			this.label21.TabIndex = 2;
			this.label21.Text = "Text";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new global::System.Drawing.Point(12, 70);
			this.label22.Name = "label22";
			this.label22.Size = new global::System.Drawing.Size(36, 17);
			this.label22.TabIndex = 2;
			this.label22.Text = "Font";
			// 
			// txtMyTextToDraw
			// 
			this.txtMyTextToDraw.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.792F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMyTextToDraw.Location = new global::System.Drawing.Point(66, 10);
			this.txtMyTextToDraw.Multiline = true;
			this.txtMyTextToDraw.Name = "txtMyTextToDraw";
			this.txtMyTextToDraw.Size = new global::System.Drawing.Size(428, 42);
			this.txtMyTextToDraw.TabIndex = 1;
			this.txtMyTextToDraw.Text = "DrareDex CNC";
			// 
			// txtFontSize
			// 
			this.txtFontSize.Location = new global::System.Drawing.Point(428, 108);
			this.txtFontSize.Name = "txtFontSize";
			this.txtFontSize.Size = new global::System.Drawing.Size(64, 22);
			this.txtFontSize.TabIndex = 1;
			this.txtFontSize.Text = "40";
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new global::System.Drawing.Point(13, 112);
			this.label35.Name = "label35";
			this.label35.Size = new global::System.Drawing.Size(35, 17);
			this.label35.TabIndex = 2;
			this.label35.Text = "Size";
			// 
			// label222
			// 
			this.label222.AutoSize = true;
			this.label222.BackColor = global::System.Drawing.Color.AntiqueWhite;
			this.label222.Location = new global::System.Drawing.Point(1098, 13);
			this.label222.Name = "label222";
			this.label222.Size = new global::System.Drawing.Size(158, 17);
			this.label222.TabIndex = 2;
			this.label222.Text = "lblViewObjectPlacement";
			this.label222.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.lblViewObjectPlacement_MouseDown);
			// 
			// pnlMainToolbar
			// 
			this.pnlMainToolbar.BackColor = global::System.Drawing.Color.FromArgb(242, 240, 216);
			this.pnlMainToolbar.Controls.Add(this.pnlDrawToolbar);
			this.pnlMainToolbar.Controls.Add(this.picCNCDrawNet);
			this.pnlMainToolbar.Controls.Add(this.picMenu);
			this.pnlMainToolbar.Location = new global::System.Drawing.Point(1, -2);
			this.pnlMainToolbar.Name = "pnlMainToolbar";
			this.pnlMainToolbar.Size = new global::System.Drawing.Size(1919, 55);
			this.pnlMainToolbar.TabIndex = 1;
			// 
			// pnlDrawToolbar
			// 
			this.pnlDrawToolbar.BackColor = global::System.Drawing.SystemColors.Control;
			this.pnlDrawToolbar.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlDrawToolbar.Controls.Add(this.btnRepeater);
			this.pnlDrawToolbar.Controls.Add(this.picDrawToolBar);
			this.pnlDrawToolbar.Controls.Add(this.btnViewGCode);
			this.pnlDrawToolbar.Controls.Add(this.btnRedo);
			this.pnlDrawToolbar.Controls.Add(this.btnDrawings);
			this.pnlDrawToolbar.Controls.Add(this.btnClearDrawObjects);
			this.pnlDrawToolbar.Controls.Add(this.btnUndo);
			this.pnlDrawToolbar.Location = new global::System.Drawing.Point(403, 6);
			this.pnlDrawToolbar.Name = "pnlDrawToolbar";
			this.pnlDrawToolbar.Size = new global::System.Drawing.Size(1315, 44);
			this.pnlDrawToolbar.TabIndex = 168;
			// 
			// btnRepeater
			// 
			this.btnRepeater.AutoSize = true;
			this.btnRepeater.ForeColor = global::System.Drawing.Color.MediumBlue;
			this.btnRepeater.Location = new global::System.Drawing.Point(792, 5);
			this.btnRepeater.Name = "btnRepeater";
			this.btnRepeater.Size = new global::System.Drawing.Size(88, 33);
			this.btnRepeater.TabIndex = 2;
			this.btnRepeater.Text = "Repeater";
			this.btnRepeater.UseVisualStyleBackColor = true;
			this.btnRepeater.Click += new global::System.EventHandler(this.btnRepeater_Click);
			// 
			// picDrawToolBar
			// 
			this.picDrawToolBar.BackColor = global::System.Drawing.Color.SeaShell;
			this.picDrawToolBar.Location = new global::System.Drawing.Point(4, 5);
			this.picDrawToolBar.Name = "picDrawToolBar";
			this.picDrawToolBar.Size = new global::System.Drawing.Size(783, 35);
			this.picDrawToolBar.TabIndex = 1;
			this.picDrawToolBar.TabStop = false;
			this.picDrawToolBar.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.picDrawToolBar_MouseDown);
			// 
			// btnViewGCode
			// 
			this.btnViewGCode.ForeColor = global::System.Drawing.Color.MediumBlue;
			this.btnViewGCode.Location = new global::System.Drawing.Point(1233, 8);
			this.btnViewGCode.Name = "btnViewGCode";
			this.btnViewGCode.Size = new global::System.Drawing.Size(72, 35);
			this.btnViewGCode.TabIndex = 0;
			this.btnViewGCode.Text = "GCode";
			this.btnViewGCode.UseVisualStyleBackColor = true;
			this.btnViewGCode.Click += new global::System.EventHandler(this.btnViewGCode_Click);
			// 
			// btnRedo
			// 
			this.btnRedo.AutoSize = true;
			this.btnRedo.Location = new global::System.Drawing.Point(962, 5);
			this.btnRedo.Name = "btnRedo";
			this.btnRedo.Size = new global::System.Drawing.Size(70, 33);
			this.btnRedo.TabIndex = 0;
			this.btnRedo.Text = "Redo";
			this.btnRedo.UseVisualStyleBackColor = true;
			this.btnRedo.Click += new global::System.EventHandler(this.btnRedo_Click);
			// 
			// btnDrawings
			// 
			this.btnDrawings.ForeColor = global::System.Drawing.Color.MediumBlue;
			this.btnDrawings.Location = new global::System.Drawing.Point(1129, 6);
			this.btnDrawings.Name = "btnDrawings";
			this.btnDrawings.Size = new global::System.Drawing.Size(99, 36);
			this.btnDrawings.TabIndex = 0;
			this.btnDrawings.Text = "Drawings";
			this.btnDrawings.UseVisualStyleBackColor = true;
			this.btnDrawings.Click += new global::System.EventHandler(this.btnDrawings_Click);
			// 
			// btnClearDrawObjects
			// 
			this.btnClearDrawObjects.AutoSize = true;
			this.btnClearDrawObjects.Location = new global::System.Drawing.Point(1039, 6);
			this.btnClearDrawObjects.Name = "btnClearDrawObjects";
			this.btnClearDrawObjects.Size = new global::System.Drawing.Size(67, 34);
			this.btnClearDrawObjects.TabIndex = 0;
			this.btnClearDrawObjects.Text = "Clear";
			this.btnClearDrawObjects.UseVisualStyleBackColor = true;
			this.btnClearDrawObjects.Click += new global::System.EventHandler(this.btnClearDrawObjects_Click);
			// 
			// btnUndo
			// 
			this.btnUndo.AutoSize = true;
			this.btnUndo.Location = new global::System.Drawing.Point(888, 5);
			this.btnUndo.Name = "btnUndo";
			this.btnUndo.Size = new global::System.Drawing.Size(73, 33);
			this.btnUndo.TabIndex = 0;
			this.btnUndo.Text = " Undo";
			this.btnUndo.UseVisualStyleBackColor = true;
			this.btnUndo.Click += new global::System.EventHandler(this.btnUndo_Click);
			// 
			// picCNCDrawNet
			// 
			this.picCNCDrawNet.BackColor = global::System.Drawing.Color.FromArgb(240, 237, 223);
			this.picCNCDrawNet.Location = new global::System.Drawing.Point(5, 3);
			this.picCNCDrawNet.Name = "picCNCDrawNet";
			this.picCNCDrawNet.Size = new global::System.Drawing.Size(310, 46);
			this.picCNCDrawNet.TabIndex = 89;
			this.picCNCDrawNet.TabStop = false;
			this.picCNCDrawNet.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.picCNCDrawNet_MouseDown);
			// 
			// picMenu
			// 
			this.picMenu.BackColor = global::System.Drawing.Color.FromArgb(240, 237, 223);
			this.picMenu.Location = new global::System.Drawing.Point(320, 10);
			this.picMenu.Name = "picMenu";
			this.picMenu.Size = new global::System.Drawing.Size(41, 38);
			this.picMenu.TabIndex = 89;
			this.picMenu.TabStop = false;
			this.picMenu.Click += new global::System.EventHandler(this.picMenu_Click);
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new global::System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new global::System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new global::System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = (global::System.Drawing.Icon)resources.GetObject("printPreviewDialog1.Icon");
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.Visible = false;
			// 
			// tmrCheckForGRBLReturn
			// 
			this.tmrCheckForGRBLReturn.Interval = 200;
			// 
			// tmrTimeSecond
			// 
			this.tmrTimeSecond.Enabled = true;
			this.tmrTimeSecond.Interval = 60000;
			this.tmrTimeSecond.Tick += new global::System.EventHandler(this.tmrTimeSecond_Tick);
			// 
			// tmrJobTime
			// 
			this.tmrJobTime.Interval = 10000;
			// 
			// pnlComputerVisionAdjustments
			// 
			this.pnlComputerVisionAdjustments.Controls.Add(this.btnCancelCVAdjustments);
			this.pnlComputerVisionAdjustments.Controls.Add(this.btnSaveCVAdjustments);
			this.pnlComputerVisionAdjustments.Controls.Add(this.txtLevel6);
			this.pnlComputerVisionAdjustments.Controls.Add(this.txtLevel5);
			this.pnlComputerVisionAdjustments.Controls.Add(this.txtLevel4);
			this.pnlComputerVisionAdjustments.Controls.Add(this.txtLevel1);
			this.pnlComputerVisionAdjustments.Controls.Add(this.txtLevel3);
			this.pnlComputerVisionAdjustments.Controls.Add(this.txtLevel2);
			this.pnlComputerVisionAdjustments.Controls.Add(this.picLevel6);
			this.pnlComputerVisionAdjustments.Controls.Add(this.picLevel5);
			this.pnlComputerVisionAdjustments.Controls.Add(this.label90);
			this.pnlComputerVisionAdjustments.Controls.Add(this.picLevel4);
			this.pnlComputerVisionAdjustments.Controls.Add(this.label89);
			this.pnlComputerVisionAdjustments.Controls.Add(this.picLevel3);
			this.pnlComputerVisionAdjustments.Controls.Add(this.picLevel2);
			this.pnlComputerVisionAdjustments.Controls.Add(this.label88);
			this.pnlComputerVisionAdjustments.Controls.Add(this.picLevel1);
			this.pnlComputerVisionAdjustments.Controls.Add(this.label87);
			this.pnlComputerVisionAdjustments.Controls.Add(this.label20);
			this.pnlComputerVisionAdjustments.Controls.Add(this.label91);
			this.pnlComputerVisionAdjustments.Controls.Add(this.label85);
			this.pnlComputerVisionAdjustments.Controls.Add(this.label37);
			this.pnlComputerVisionAdjustments.Controls.Add(this.cboCVSettingsCamera);
			this.pnlComputerVisionAdjustments.Location = new global::System.Drawing.Point(34, 890);
			this.pnlComputerVisionAdjustments.Name = "pnlComputerVisionAdjustments";
			this.pnlComputerVisionAdjustments.Size = new global::System.Drawing.Size(880, 529);
			this.pnlComputerVisionAdjustments.TabIndex = 103;
			this.pnlComputerVisionAdjustments.Visible = false;
			// 
			// btnCancelCVAdjustments
			// 
			this.btnCancelCVAdjustments.Location = new global::System.Drawing.Point(486, 460);
			this.btnCancelCVAdjustments.Name = "btnCancelCVAdjustments";
			this.btnCancelCVAdjustments.Size = new global::System.Drawing.Size(118, 47);
			this.btnCancelCVAdjustments.TabIndex = 176;
			this.btnCancelCVAdjustments.Text = "Cancel";
			this.btnCancelCVAdjustments.UseVisualStyleBackColor = true;
			this.btnCancelCVAdjustments.Click += new global::System.EventHandler(this.btnCancelCVAdjustments_Click);
			// 
			// btnSaveCVAdjustments
			// 
			this.btnSaveCVAdjustments.Location = new global::System.Drawing.Point(349, 460);
			this.btnSaveCVAdjustments.Name = "btnSaveCVAdjustments";
			this.btnSaveCVAdjustments.Size = new global::System.Drawing.Size(118, 47);
			this.btnSaveCVAdjustments.TabIndex = 177;
			this.btnSaveCVAdjustments.Text = "Save";
			this.btnSaveCVAdjustments.UseVisualStyleBackColor = true;
			this.btnSaveCVAdjustments.Click += new global::System.EventHandler(this.btnSaveCVAdjustments_Click);
			// 
			// txtLevel6
			// 
			this.txtLevel6.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
		}
	}
}
