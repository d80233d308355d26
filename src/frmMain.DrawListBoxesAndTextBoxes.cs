using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxneRio
{
	public partial class frmMain : Form
    {
		
		private void DrawControlAdjuster(
			PictureBox picBtnX,
			int intBorderThickness,
			int intIndexRow,
			int intIndexColumn,
			int intRows,
			int intColumns
			)
		{
			
			int i = 1;
			Rectangle rect = new Rectangle();
			Bitmap b = new Bitmap(picBtnX.Width, picBtnX.Height);
			System.Drawing.Drawing2D.GraphicsPath mygp = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.Drawing2D.GraphicsPath mygpLeft = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.Drawing2D.GraphicsPath mygpRight = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.Drawing2D.GraphicsPath mygpTop = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.Drawing2D.GraphicsPath mygpBottom = new System.Drawing.Drawing2D.GraphicsPath();
			Point p1 = new Point();
			Point p2 = new Point();
			Pen pLine0 = new Pen(Color.FromArgb(255, 252, 252, 252));
			Pen pLine1 = new Pen(Color.FromArgb(255, 162, 162, 162));
			Pen pLine2 = new Pen(Color.FromArgb(255, 132, 132, 132));
			Pen pLine3 = new Pen(Color.FromArgb(255, 252, 252, 252));
			Pen pLine = new Pen(Color.FromArgb(55, 0, 0, 0));
			int intWidth = 0;
			// Integer division, so intRows * intHeight can fall short of the box height and leave
			// the bottom pixels blank.
			int intHeight = picBtnX.Height / intRows;
			int intDegrees = 0;
			Color PrimaryStartColor = Color.FromArgb(255, 206, 206, 244);
			Color PrimaryEndColor = Color.FromArgb(255, 242, 252, 242);
			Color PrimaryStartColor2 = Color.FromArgb(255, 140, 0, 0);
			Color PrimaryStartColor3 = Color.FromArgb(255, 0, 140, 0);
			Color PrimaryStartColor4 = Color.FromArgb(255, 0, 0, 140);			
			Color btnStartColor = Color.FromArgb(255, 206, 206, 244);
			Color btnEndColor = Color.FromArgb(255, 242, 252, 242);
			
			Graphics g = Graphics.FromImage(b);
			System.Drawing.Drawing2D.LinearGradientBrush lgb = 
				new System.Drawing.Drawing2D.LinearGradientBrush(
					picBtnX.ClientRectangle, 
					btnEndColor, 
					btnStartColor, 
					90
				);
			
			for
			(
				int i2 = 0;
				i2 < intRows;
				i2++
			)
			{
				// Row 0 always gets 26 columns and row 1 always gets 42, whatever intColumns was
				// passed in. Any row past 1 keeps the last value set, so the parameter only counts
				// when intRows is 1 or less.
				if (i2 == 0)
				{
					intColumns = 26;
				}
				else if (i2 == 1)
				{
					intColumns = 42;
				}
			
				// Integer division. For a 420 px wide box, row 0 gets 420 / 26 = 16 px cells,
				// which cover 416 px and leave 4 px on the right unpainted.
				intWidth = picBtnX.Width / intColumns;
				
				for (int i1 = 0; i1 < intColumns; i1++)
				{
					
					if (i2 == 0)
					{
						btnStartColor = PrimaryStartColor;
						btnEndColor = PrimaryEndColor;
					}
					else if (i2 == 1)
					{
						// Row 1 cycles red, green and blue by column index modulo 3. Start and end
						// colours are the same, so each cell there is a solid colour.
						int intRemainder = i1 % 3;
						if (intRemainder == 0)
						{
							btnStartColor = PrimaryStartColor2;
							btnEndColor = PrimaryStartColor2;
						}
						else if (intRemainder == 1)
						{
							btnStartColor = PrimaryStartColor3;
							btnEndColor = PrimaryStartColor3;
						}
						else if (intRemainder == 2)
						{
							btnStartColor = PrimaryStartColor4;
							btnEndColor = PrimaryStartColor4;
						}
					}
					
					intDegrees = 0;
					
					rect = new Rectangle
					(
						i1 * intWidth, 
						i2 * intHeight, 
						intWidth, 
						intHeight
					);
					
					// Each cell is split into a 27% top gradient, a 6% solid strip and the
					// remaining reversed gradient. For a 50 px row, Convert.ToInt32 rounds 13.5 to
					// the even 14, 3.0 gives 3, and 33 px are left for the lower part.
					int intR1 = System.Convert.ToInt32(intHeight * 0.27);
					int intR2 = System.Convert.ToInt32(intHeight * 0.06);
					rect = new Rectangle(
						i1 * intWidth, 
						i2 * intHeight, 
						intWidth, 
						intR1
					);
					Rectangle rectRectFrame = new Rectangle(
						i1 * intWidth, 
						i2 * intHeight + intR1, 
						intWidth, 
						intR2
					);
					Rectangle rect2 = new Rectangle(
						i1 * intWidth, 
						i2 * intHeight + intR1 + intR2, 
						intWidth, 
						intHeight - intR1 - intR2
					);
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(
						rect, 
						btnEndColor, 
						btnStartColor, 
						90
					);
					g.FillRectangle(lgb, rect);
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(
						rectRectFrame, 
						btnStartColor, 
						btnStartColor, 
						90
					);
					g.FillRectangle(lgb, rectRectFrame);
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(
						rect2, 
						btnStartColor, 
						btnEndColor, 
						90
					);
					g.FillRectangle(lgb, rect2);
					
					// intDegrees is reset to 0 just above, so this runs intBorderThickness times.
					// Each pass adds one line per edge, offset i pixels from the previous one.
					for (i = 0; i < intBorderThickness - intDegrees; i++)
					{
						p1.X = i1 * intWidth + i;
						p1.Y = i2 * intHeight - i;			
						p2.X = (i1 + 1) * intWidth - i;
						p2.Y = i2 * intHeight - i;
						mygp.AddLine(p1, p2);

						p1.X = i1 * intWidth + i;
						p1.Y = i2 * intHeight - i;						
						p2.X = (i1 + 1) * intWidth - i;
						p2.Y = i2 * intHeight - i;
						mygpLeft.AddLine(p1, p2);
						
						p1.X = i1 * intWidth + i;
						p1.Y = i2 * intHeight - i;						
						p2.X = i1 * intWidth + i;
						p2.Y = (i2 + 1) * intHeight - i;
						mygpRight.AddLine(p1, p2);
						
						p1.X = (i1 + 1) * intWidth - i - 1;
						p1.Y = i2 * intHeight - i;						
						p2.X = (i1 + 1) * intWidth - i - 1;
						p2.Y = (i2 + 1) * intHeight - i;
						mygpTop.AddLine(p1, p2);
						
						// Closing the figure after each line keeps the lines separate, so DrawPath
						// does not join the end of one line to the start of the next.
						mygp.CloseFigure();
						mygpLeft.CloseFigure();
						mygpRight.CloseFigure();
						mygpTop.CloseFigure();					
					}
					
					Font f1 = new Font("Microsoft Sans Serif", 8);
					SolidBrush sb2 = new SolidBrush(Color.FromName("Black"));
			
				}
					
				// The paths are never reset, so they build up over all rows. Each row's DrawPath
				// call draws the lines from earlier rows again.
				g.DrawPath(pLine0, mygp);
				g.DrawPath(pLine1, mygpLeft);
				g.DrawPath(pLine2, mygpRight);
				g.DrawPath(pLine3, mygpTop);
			}
			
			// The picture box keeps the bitmap, so b is left undisposed. The Graphics object
			// drawing into it is disposed only after the image is assigned.
			picBtnX.Image = b;
			
			g.Dispose();
			lgb.Dispose();
			mygp.Dispose();
			mygpLeft.Dispose();
			mygpRight.Dispose();
			mygpTop.Dispose();
			mygpBottom.Dispose();
			pLine0.Dispose();
			pLine1.Dispose();
			pLine2.Dispose();
			pLine3.Dispose();
		}
		
		private void DrawListBoxesAndTextBoxes()
		{
			
			// Theme slot 6. mintColor is indexed [slot, entry, channel], and channel 0 is alpha.
			// The first two colours ignore that alpha and are forced opaque.
			int intColor = 6;
			int intC = 0;
			Color clrPved = Color.FromArgb(255, mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrFg = Color.FromArgb(255, mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrP3dEdgeLLine = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrP3dEdgeDkShadow = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrP3dEdgeReflect = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrP3dEdgeHilite = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrP3dEdgeDkDkShadow = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrP3dEdgeLight = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
		
			this.ProgressBarLoadGCodeFiles.BackColor = clrPved;
			this.ProgressBarLoadGCodeFiles.ForeColor = clrFg;
			this.ProgressBarLoadGCodeFiles.Refresh();
			
			if (mintFormLoading == 1) // form is loading
			{
				this.progressBarRunGCode.BackColor = clrPved;
				this.progressBarRunGCode.ForeColor = clrFg;
				this.progressBarRunGCode.Refresh();
			}
			else if (this.pnlMain.Visible = mintFormLoading == 0) // form is not loading
			{
				this.progressBarRunGCode.BackColor = clrPved;
				this.progressBarRunGCode.ForeColor = clrFg;
				this.progressBarRunGCode.Refresh();				
			}
			
			Int32 intI = 0;
			
			Boolean blnFontExistsOnThisComputer = false;
			// Looks for the combo item whose text matches the theme font name. Then it checks that
			// the loaded app fonts hold a family named mstrAppFontFamFontNames at the same index.
			// The breaks leave intI at that index for the family chosen below, which assumes
			// cboFont.Items, mstrAppFontFamFontNames and mAppFonts.Families share one order.
			for
			(
				intI = 0;
				intI < mintNumberOfAppFonts;
				intI++
			)
			{
				if (cboFont.Items[intI].ToString() == mstrFN[intColor])
				{
					for
					(
						Int32 intJ = 0;
						intJ < mintNumberOfAppFonts;
						intJ++
					)
					{
						if (mAppFonts.Families[intJ].Name == mstrAppFontFamFontNames[intI])
						{
							blnFontExistsOnThisComputer = true;
							break;
						}
					}

					if (blnFontExistsOnThisComputer)
					{
						break;
					}
				}
			} // for

		if (blnFontExistsOnThisComputer == false)
		{
			// No match was found, so app font family 8 is used as the fallback. It is stored in
			// mFontFamily slot intColor + 5, which is 11.
			mFontFamily[intColor + 5] = mAppFonts.Families[8];
			Font fontDrawFontTmp = new Font(mFontFamily[intColor + 5], (float)mintFS[intColor]);
			lstMacroFiles.Font = fontDrawFontTmp;
			lstGCodeFiles.Font = fontDrawFontTmp;
			lstGCode.Font = fontDrawFontTmp;
			txtGCode.Font = fontDrawFontTmp;
			lstMCode.Font = fontDrawFontTmp;
			txtMCode.Font = fontDrawFontTmp;
			txtDataRecd.Font = fontDrawFontTmp;
		}
		else
		{
			mFontFamily[intColor + 5] = mAppFonts.Families[intI];
			Font fontDrawFontTmp = new Font(mFontFamily[intColor + 5], (float)mintFS[intColor]);
			lstMacroFiles.Font = fontDrawFontTmp;
			lstGCodeFiles.Font = fontDrawFontTmp;
			lstGCode.Font = fontDrawFontTmp;
			txtGCode.Font = fontDrawFontTmp;
			lstMCode.Font = fontDrawFontTmp;
			txtMCode.Font = fontDrawFontTmp;
			txtDataRecd.Font = fontDrawFontTmp;
		}
			
			
			// The fonts from here on reuse the family chosen above but set their own point sizes
			// instead of the theme size.
			Font fontDrawFontTmp2 = new Font(mFontFamily[intColor + 5], 12);
			cboCOMPort.Font = fontDrawFontTmp2;
			cboBaudRate.Font = fontDrawFontTmp2;
			
			txtMotorSpeedX.Font = fontDrawFontTmp2;
			txtMotorSpeedY.Font = fontDrawFontTmp2;
			txtMotorSpeedZ.Font = fontDrawFontTmp2;
			
			Font fontDrawFontTmp3 = new Font(mFontFamily[intColor + 5], 12);
			txtCommand.Font = fontDrawFontTmp3;
			txtCurrentFeedRateInGCode.Font = fontDrawFontTmp3;
			txtAdjustedFeedRate.Font = fontDrawFontTmp3;
			
			// The spindle speed box builds its font from the theme font name directly, not from
			// the resolved family, so it does not get the fallback.
			fontDrawFontTmp3 = new Font(mstrFN[intColor], 16);
			txtSpindleSpeed.Font = fontDrawFontTmp3;
			
			Font fontDrawFontTmp4 = new Font(mFontFamily[intColor + 5], 9);			
			txtGRBLBufferCount.Font = fontDrawFontTmp4;
			cboGRBLBufferMax.Font = fontDrawFontTmp4;	
			txtGRBLStatus.Font = fontDrawFontTmp4;	
			txtControllerState.Font = fontDrawFontTmp4;	
			txtHelp.Font = fontDrawFontTmp4;
			
			// The Marlin readouts always use a fixed 14 pt font, whatever the theme is.
			Font fontDrawFontTmp5 = new Font("Microsoft Sans Serif", 14);
			txtMarlinHotEndTemp.Font = fontDrawFontTmp5;
			txtMarlinFanSpeed.Font = fontDrawFontTmp5;
			txtMarlinHotBedTemp.Font = fontDrawFontTmp5;
			
			// Removing the borders lets these controls blend into the panels coloured below.
			lstGCode.BorderStyle = BorderStyle.None;
			txtGCode.BorderStyle = BorderStyle.None;
			lstMCode.BorderStyle = BorderStyle.None;
			txtMCode.BorderStyle = BorderStyle.None;
			
			lstMacroFiles.BackColor = clrPved;
			lstGCodeFiles.BackColor = clrPved;
			lstMarlinSDFiles.BackColor = clrPved;
			lstGCode.BackColor = clrPved;
			txtGCode.BackColor = clrPved;
			lstMCode.BackColor = clrPved;
			txtMCode.BackColor = clrPved;
			txtDataRecd.BackColor = clrPved;			
			
			txtGRBLBufferCount.BackColor = clrPved;
			cboGRBLBufferMax.BackColor = clrPved;			
			txtGRBLStatus.BackColor = clrPved;			
			txtControllerState.BackColor = clrPved;			
			
			pnllstGCode.BackColor = clrPved;
			pnllstGCodeFiles.BackColor = clrPved; 
			pnltxtDataRecd.BackColor = clrPved;
			
			txtMarlinHotEndTemp.BackColor = clrPved;
			txtMarlinFanSpeed.BackColor = clrPved;
			txtMarlinHotBedTemp.BackColor = clrPved;		
			
			cboCOMPort.BackColor = clrPved;
			cboBaudRate.BackColor = clrPved;
			txtCommand.BackColor = clrPved;
			txtSpindleSpeed.BackColor = clrPved;

			txtMotorSpeedX.BackColor = clrPved;
			txtMotorSpeedY.BackColor = clrPved;
			txtMotorSpeedZ.BackColor = clrPved;

			txtCurrentFeedRateInGCode.BackColor = clrPved;	
			txtAdjustedFeedRate.BackColor = clrPved;			
			
			txtHelp.BackColor = clrPved;
			lblTime.BackColor = clrPved;
			lblGCodeLineIndexAndCount.BackColor = clrPved;
			
			lblBegTimeDesc.BackColor = clrPved;
			lblEndTimeDesc.BackColor = clrPved;
			lblBegTime.BackColor = clrPved;
            lblEndTime.BackColor = clrPved;
            lblEstJobDurationDesc.BackColor = clrPved;
            lblJobDuration.BackColor = clrPved;
            lblDate.BackColor = clrPved;
            lblAMPM.BackColor = clrPved;
            lblDistanceTraveledDesc.BackColor = clrPved;
            lblDistanceTraveled.BackColor = clrPved;
            lblXPos.BackColor = clrPved;
            lblYPos.BackColor = clrPved;
            lblZPos.BackColor = clrPved;
            lblAPos.BackColor = clrPved;
            
            lstMacroFiles.ForeColor = clrFg;
			lstGCodeFiles.ForeColor = clrFg;
			lstGCode.ForeColor = clrFg;
			lstMarlinSDFiles.ForeColor = clrFg;
            txtGCode.ForeColor = clrFg;
			lstMCode.ForeColor = clrFg;
			txtMCode.ForeColor = clrFg;
			txtDataRecd.ForeColor = clrFg;
			txtGRBLBufferCount.ForeColor = clrFg;
			cboGRBLBufferMax.ForeColor = clrFg;
			txtGRBLStatus.ForeColor = clrFg;
			txtControllerState.ForeColor = clrFg;
			cboCOMPort.ForeColor = clrFg;
			cboBaudRate.ForeColor = clrFg;
			txtCommand.ForeColor = clrFg;
			txtSpindleSpeed.ForeColor = clrFg;

			txtMotorSpeedX.ForeColor = clrFg;
			txtMotorSpeedY.ForeColor = clrFg;
			txtMotorSpeedZ.ForeColor = clrFg;

			txtCurrentFeedRateInGCode.ForeColor = clrFg;	
			txtAdjustedFeedRate.ForeColor = clrFg;				
			
			txtHelp.ForeColor = clrFg;
			
			txtAutoLevelMapWidth.BackColor = clrPved;
			txtAutoLevelMapHeight.BackColor = clrPved;
			txtNumberOfAutoLevelPointsX.BackColor = clrPved;
			txtNumberOfAutoLevelPointsY.BackColor = clrPved;
			txtAutoLevelXOffset.BackColor = clrPved;
			txtAutoLevelYOffset.BackColor = clrPved;
			txtZStartSlowingDownAtHeight.BackColor = clrPved;
			txtZDownProbeFeedRate.BackColor = clrPved;
			
			txtAutoLevelMapWidth.ForeColor = clrFg;
			txtAutoLevelMapHeight.ForeColor = clrFg;
			txtNumberOfAutoLevelPointsX.ForeColor = clrFg;
			txtNumberOfAutoLevelPointsY.ForeColor = clrFg;
			txtAutoLevelXOffset.ForeColor = clrFg;
			txtAutoLevelYOffset.ForeColor = clrFg;
			txtZStartSlowingDownAtHeight.ForeColor = clrFg;
			txtZDownProbeFeedRate.ForeColor = clrFg;
			
			txtMarlinHotEndTemp.ForeColor = clrFg;
			txtMarlinFanSpeed.ForeColor = clrFg;
			txtMarlinHotBedTemp.ForeColor = clrFg;
			
			txtBatchCount.BackColor = clrPved;
			txtBatchJobRows.BackColor = clrPved;
			txtBatchJobCols.BackColor = clrPved;
			txtBatchJobWidth.BackColor = clrPved;
			txtBatchJobHeight.BackColor = clrPved;
			
			txtBatchCount.ForeColor = clrFg;
			txtBatchJobRows.ForeColor = clrFg;
			txtBatchJobCols.ForeColor = clrFg;
			txtBatchJobWidth.ForeColor = clrFg;
			txtBatchJobHeight.ForeColor = clrFg;
			
			lblTime.ForeColor = clrFg;
			lblGCodeLineIndexAndCount.ForeColor = clrFg;
			
			lblBegTimeDesc.ForeColor = clrFg;
			lblEndTimeDesc.ForeColor = clrFg;
			lblBegTime.ForeColor = clrFg;
            lblEndTime.ForeColor = clrFg;
            lblEstJobDurationDesc.ForeColor = clrFg;
            lblJobDuration.ForeColor = clrFg;
            lblDate.ForeColor = clrFg;
            lblAMPM.ForeColor = clrFg;
            lblDistanceTraveledDesc.ForeColor = clrFg;
            lblDistanceTraveled.ForeColor = clrFg;
            lblXPos.ForeColor = clrFg;
            lblYPos.ForeColor = clrFg;
            lblZPos.ForeColor = clrFg;
            lblAPos.ForeColor = clrFg;
            

		}				
		
		private void DrawSlider
		(
			PictureBox picSlider,
			int intBorderThickness,
			int intDegrees,
			int intHorizontal,
			Double dblRatio,
			int intPenWidth
		)
		{	
			// Theme slot 8 is used, or slot 10 when the selected GUI object type index is 10.
			int intColor = 8;

			if (mintSelectedGUIObjectTypeIndex == 10)
			{
				intColor = 10;
			}			
			
			string strTextureFileSpec = mstrAppDir + "\\graphics\\StainlessSteel6.jpg";
			strTextureFileSpec = mstrGUIControlTextureFileSpec[intColor];
			// The texture file is reloaded only when its path changes. The old brush is disposed
			// first, so mTextureBrush1 must already hold a brush before the first call.
			if (mstrCurrentTextureFileSpec != strTextureFileSpec)
			{
				mstrCurrentTextureFileSpec = strTextureFileSpec;
				
				mTextureBitmap = (Bitmap)Image.FromFile(strTextureFileSpec);
				mTextureBrush1.Dispose();
				mTextureBrush1 = new TextureBrush(mTextureBitmap, new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
			}
			
			Bitmap b = new Bitmap(picSlider.Width, picSlider.Height);
			
			Graphics g = Graphics.FromImage(b);

			// The texture fills the whole slider first. The gradients below take their alpha from
			// channel 0, so where that is below 255 the texture shows through.
			g.FillRectangle(mTextureBrush1, picSlider.ClientRectangle);
			
			Rectangle rect = new Rectangle(0, 0, picSlider.Width, picSlider.Height);

			System.Drawing.Drawing2D.GraphicsPath mygp = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.Drawing2D.GraphicsPath mygpTop = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.Drawing2D.GraphicsPath mygpBottom = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.Drawing2D.GraphicsPath mygpLeft = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.Drawing2D.GraphicsPath mygpRight = new System.Drawing.Drawing2D.GraphicsPath();
			Point p1 = new Point();
			Point p2 = new Point();

			int intC = 0;
			Color clrPved = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrFg = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrP3dEdgeLLine = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrP3dEdgeDkShadow = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrP3dEdgeReflect = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrP3dEdgeHilite = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrP3dEdgeDkDkShadow = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrP3dEdgeLight = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrP3dFaceLLine = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrMenuBckg = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);	
			intC++;
			Color clrP3dFaceDkShadow = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;
			Color clrP3dFaceHilite = Color.FromArgb(mintColor[intColor, intC, 0], mintColor[intColor, intC, 1], mintColor[intColor, intC, 2], mintColor[intColor, intC, 3]);
			intC++;

			Pen pLine = new Pen(clrP3dFaceLLine);
			Pen pLine2 = new Pen(clrMenuBckg);
			Pen pLine3 = new Pen(clrP3dFaceDkShadow);
			Pen pLine4 = new Pen(clrP3dFaceHilite);
			
		 	System.Drawing.Drawing2D.LinearGradientBrush lgb =
				new System.Drawing.Drawing2D.LinearGradientBrush(
				picSlider.ClientRectangle, 
				clrPved, 
				clrFg, 
				intDegrees
				);
				
			int intWidth = picSlider.Width;
			int intX = 0;
			int intHeight = picSlider.Height;
			int intY = 0;
			
			// This loop body runs exactly once with intY = 0, so every x offset below starts at 0
			// and the edges span the full width.
			for (intY = 0; intY < 1; intY++)
			{
				if (intHorizontal == 0)
				{
					// A vertical slider (intHorizontal == 0) is split across its width into 20% /
					// 60% / remainder. For a 30 px width that gives 6, 18 and 6 px.
					Int32 intR1 = System.Convert.ToInt32(intWidth * 0.2);
					Int32 intR2 = System.Convert.ToInt32(intWidth * 0.6);
					Rectangle rect1 = new Rectangle(0, 0, intR1, intHeight);
					Rectangle rect2 = new Rectangle(intR1, 0, intR2, intHeight);
					Rectangle rect3 = new Rectangle(intR1 + intR2, 0, intWidth - intR1 - intR2, intHeight);
					
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(
					  rect1,
					  clrPved,
					  clrFg,
					  intDegrees);
					g.FillRectangle(lgb, rect1);
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(
					  rect2,
					  clrFg,
					  clrFg,
					  intDegrees);
					g.FillRectangle(lgb, rect2);
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(
					  rect3,
					  clrFg,
					  clrPved,
					  intDegrees);
					g.FillRectangle(lgb, rect3);
				}
				else
				{
					// A horizontal slider is split across its height into a 20% band, a 4% track
					// strip and the remainder. The strip is kept at least 1 px, so a 20 px height
					// gives 4, 1 and 15 px.
					Int32 intR1 = System.Convert.ToInt32(intHeight * 0.2);
					Int32 intR2 = System.Convert.ToInt32(intHeight * 0.04);
					
					if (intR2 == 0)
					{
						intR2 = 1;
					}
					
					Rectangle rect1 = rect;
					Rectangle rect2 = rect;
					rect1.Height = rect.Height / 2;
					rect2.Y = rect.Height / 2;
					rect2.Height = rect.Height / 2;
					
					Rectangle rectRectFrame = new Rectangle(0, 0, intWidth, intR1);
					Rectangle rectRectFrameIndicatorTrack = new Rectangle(0, intR1, intWidth, intR2);
					Rectangle rectRectFrame2 = new Rectangle(0, intR1 + intR2, intWidth, intHeight - intR1 - intR2);
					
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(
					  rectRectFrame,
					  clrPved,
					  clrFg,
					  intDegrees);
					g.FillRectangle(lgb, rectRectFrame);
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(
					  rectRectFrameIndicatorTrack,
					  clrFg,
					  clrFg,
					  intDegrees);
					g.FillRectangle(lgb, rectRectFrameIndicatorTrack);
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(
					  rectRectFrame2,
					  clrFg,
					  clrPved,
					  intDegrees);
					g.FillRectangle(lgb, rectRectFrame2);
				}				
				
				// intX is 0, so this draws intBorderThickness lines per edge, each one pixel
				// further in.
				for (intC = 0; intC < intBorderThickness - intX; intC++)
				{
					p1.X = intY * intWidth + intC;
					p1.Y = 0 + intC;				
					p2.X = (intY + 1) * intWidth - intC;
					p2.Y = 0 + intC;
					mygp.AddLine(p1, p2);

					p1.X = intY * intWidth + intC;
					p1.Y = picSlider.Height - intC;				
					p2.X = (intY + 1) * intWidth - intC;
					p2.Y = picSlider.Height - intC;
					mygpTop.AddLine(p1, p2);
					
					p1.X = intY * intWidth + intC;
					p1.Y = 0 + intC;				
					p2.X = intY * intWidth + intC;
					p2.Y = picSlider.Height - intC;
					mygpBottom.AddLine(p1, p2);
					
					p1.X = (intY + 1) * intWidth - intC;
					p1.Y = 0 + intC;			
					p2.X = (intY + 1) * intWidth - intC;
					p2.Y = picSlider.Height - intC;
					mygpLeft.AddLine(p1, p2);
					
					mygp.CloseFigure();
					mygpTop.CloseFigure();
					mygpBottom.CloseFigure();
					mygpLeft.CloseFigure();					
				}					

				g.DrawPath(pLine, mygp);
				g.DrawPath(pLine2, mygpTop);
				g.DrawPath(pLine3, mygpBottom);
				g.DrawPath(pLine4, mygpLeft);
			}
			
			Point p3 = new Point();
			Point p4 = new Point();
			
			Pen p = new Pen(Color.Red, intPenWidth);
			Int32 intRed = 0;
			Int32 intGreen = 0;
			Int32 intBlue = 0;
			Int32 intAlpha = 0;
			int intI = 0;
			// The marker loop has 11 passes with the centre at pass 5. intY climbs 0..5 and then
			// falls 4..0, making a symmetric ramp about the centre.
			int intJ = 11;
			int intK = (intJ - 1) / 2; 

			if (intHorizontal == 0)
			{
					p3.X = intBorderThickness;
					// The marker starts at dblRatio of the height. p3.Y moves down 1 px every pass
					// and only the centre pass draws, so the red line lands 6 px below the ratio
					// point. With a 100 px height and a ratio of 0.5, it is drawn at y = 56.
					p3.Y = System.Convert.ToInt32(dblRatio * picSlider.Height);
					p4.X = picSlider.Width - intBorderThickness;
					p4.Y = System.Convert.ToInt32(dblRatio * picSlider.Height);
					
					
					for (intI = 0; intI < intJ; intI++)
					{
						if (intI <= intK)
						{
							intY = intI;
						}
						else
						{
							intY = intK - (intI - intK);
						}
					
						p3.Y = p3.Y + 1;
						p4.Y = p3.Y;
						
						intRed = 110 - intY * 9;
						intGreen = 170;
						intBlue = 170;
						intAlpha = 170;
						if (intI == intK)
						{
							intRed = 255;
							intGreen = 255;
							intBlue = 0 ;
							intAlpha = 0;
							g.DrawLine(p, p3, p4);
						}
						else
						{
							new Pen(Color.FromArgb(intRed, intGreen, intBlue, intAlpha), intPenWidth);
						}
					}	
			}
			else if (intHorizontal == 1)
			{
					// The marker sits at dblRatio of the width, and both branches draw the same
					// red line at that same x on all 11 passes.
					p3.X = System.Convert.ToInt32(dblRatio * picSlider.Width);
					p3.Y = intBorderThickness;
					p4.X = System.Convert.ToInt32(dblRatio * picSlider.Width);
					p4.Y = picSlider.Height - intBorderThickness;
					
			
					for (intI = 0; intI < intJ; intI++)
					{
						if (intI <= intK)
						{
							intY = intI;
						}
						else
						{
							intY = intK - (intI - intK);
						}
						
						intRed = 110 - intY * 9;
						intGreen = 170;
						intBlue = 170;
						intAlpha = 170;
						if (intI == intK)
						{
							intRed = 255;
							intGreen = 255;
							intBlue = 0 ;
							intAlpha = 0;
							g.DrawLine(p, p3, p4);
						}
						else
						{
							g.DrawLine(p, p3, p4);
						}
					}	
			}
			
			
			// The picture box keeps the bitmap, so it is not disposed here. Only the local
			// reference is cleared.
			picSlider.Image = b;
			
			b = null;
			g.Dispose();
			lgb.Dispose();
			mygp.Dispose();
			mygpTop.Dispose();
			mygpBottom.Dispose();
			mygpLeft.Dispose();
			mygpRight.Dispose();
			pLine.Dispose();
			pLine2.Dispose();
			pLine3.Dispose();
			pLine4.Dispose();
		}
    }
}
