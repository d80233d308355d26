using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace IxneRio
{
	public partial class frmMain : Form
	{
		/// <summary>
		/// Paints a row of intCount equal buttons into one bitmap and assigns it to picBtnX. The
		/// button at intIndex is drawn selected. Captions run from 54 upward, so 4 buttons read 54,
		/// 55, 56, 57.
		/// </summary>
		private void DrawG54ButtonToolbar(PictureBox picBtnX, int intBorderThickness, int intIndex, int intCount)
		{
			// c first selects row 10 of mintColor. It is reused below as the border-line counter,
			// so every colour must be read before it is reset to 0.
			int c = 10;
			Rectangle mrectUpperBorder = new Rectangle();
			Bitmap mbmGradient = new Bitmap(picBtnX.Width, picBtnX.Height);
			GraphicsPath mpathLeftOuterBorder = new GraphicsPath();
			GraphicsPath mpathTopOuterBorder = new GraphicsPath();
			GraphicsPath mpathBottomOuterBorder = new GraphicsPath();
			GraphicsPath mpathRightOuterBorder = new GraphicsPath();
			GraphicsPath mpathClip = new GraphicsPath();
			Point ptStart2 = new Point();
			Point ptEnd2 = new Point();
			int j = 0;
			Color clr1 = Color.FromArgb(mintColor[c, j, 0], mintColor[c, j, 1], mintColor[c, j, 2], mintColor[c, j, 3]); j += 1;
			Color clr2 = Color.FromArgb(mintColor[c, j, 0], mintColor[c, j, 1], mintColor[c, j, 2], mintColor[c, j, 3]); j += 1;
			Color clr3 = Color.FromArgb(mintColor[c, j, 0], mintColor[c, j, 1], mintColor[c, j, 2], mintColor[c, j, 3]); j += 1;
			Color clrHover = Color.FromArgb(mintColor[c, j, 0], mintColor[c, j, 1], mintColor[c, j, 2], mintColor[c, j, 3]); j += 1;
			Color clrForeSel = Color.FromArgb(mintColor[c, j, 0], mintColor[c, j, 1], mintColor[c, j, 2], mintColor[c, j, 3]); j += 1;
			Color clrForeSelShadow = Color.FromArgb(mintColor[c, j, 0], mintColor[c, j, 1], mintColor[c, j, 2], mintColor[c, j, 3]); j += 1;
			Color clrForeHover = Color.FromArgb(mintColor[c, j, 0], mintColor[c, j, 1], mintColor[c, j, 2], mintColor[c, j, 3]); j += 1;
			Color clrForeNHover = Color.FromArgb(mintColor[c, j, 0], mintColor[c, j, 1], mintColor[c, j, 2], mintColor[c, j, 3]); j += 1;
			Color clrForeNHoverShadow = Color.FromArgb(mintColor[c, j, 0], mintColor[c, j, 1], mintColor[c, j, 2], mintColor[c, j, 3]); j += 1;
			Color clrForeNHoverHighlight = Color.FromArgb(mintColor[c, j, 0], mintColor[c, j, 1], mintColor[c, j, 2], mintColor[c, j, 3]); j += 1;
			Color clrForeHoverShadow = Color.FromArgb(mintColor[c, j, 0], mintColor[c, j, 1], mintColor[c, j, 2], mintColor[c, j, 3]); j += 1;
			Color clrForeSelHighlight = Color.FromArgb(mintColor[c, j, 0], mintColor[c, j, 1], mintColor[c, j, 2], mintColor[c, j, 3]); j += 1;
			Color clrFill1 = new Color();
			Color clrFill2 = new Color();
			Pen penForegroundNHoverShadow = new Pen(clrForeNHoverShadow);
			Pen penForegroundNHoverHighlight = new Pen(clrForeNHoverHighlight);
			Pen penForegroundHoverShadow = new Pen(clrForeHoverShadow);
			Pen penForegroundSelHighlight = new Pen(clrForeSelHighlight);
			Brush bshForeNHover = new SolidBrush(clrForeNHover);
			Brush bshForeHover = new SolidBrush(clrForeHover);
			// Integer division sets the button width. With Width 605 and 6 buttons each is 100 px
			// wide, and the last 5 px on the right get only the texture. intCount must be
			// non-zero.
			int btnx = picBtnX.Width / intCount;
			int intThicknessAdj = 0;
			int intHeight1 = picBtnX.Height;
			Graphics mgrX = Graphics.FromImage(mbmGradient);
			LinearGradientBrush brushGradient = new LinearGradientBrush(picBtnX.ClientRectangle, clr1, clr2, 90.0f);
			// Slot 10 of the texture list belongs to this strip. The texture brush and bitmap are
			// shared with the other Draw methods and rebuilt only when the file spec changes.
			// Alternating between methods with different textures reloads the file each time.
			string strTextureFileSpec1 = mstrGUIControlTextureFileSpec[10];
			if (mstrCurrentTextureFileSpec != strTextureFileSpec1) {
				mstrCurrentTextureFileSpec = strTextureFileSpec1;
				// Disposes without a null check, so mTextureBrush1 must already exist unless the
				// spec is unchanged. DrawMain checks for null.
				mTextureBitmap = (Bitmap)Image.FromFile(strTextureFileSpec1);
				mTextureBrush1.Dispose();
				mTextureBrush1 = new TextureBrush(mTextureBitmap,
					new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
			} //if (mstrCurrentTextureFileSpec
			// The texture goes down first. The gradients drawn over it cover it fully or partly
			// depending on the alpha of the palette colours.
			mgrX.FillRectangle(mTextureBrush1, picBtnX.ClientRectangle);
			for (int intLoopIndex = 0; intLoopIndex < intCount; intLoopIndex++)
			{
				if (intIndex == intLoopIndex)
				{
					// The selected button gets 2 fewer border lines than the others. If
					// intBorderThickness is 2 or less, the selected button gets no border lines at
					// all.
					intThicknessAdj = 2;
					clrFill1 = clr3;
					clrFill2 = clrHover;
				}
				else
				{
					intThicknessAdj = 0;
					clrFill1 = clr1;
					clrFill2 = clr2;
				}
				// Each button is split vertically into bands of 20 %, 6 % and the remainder. For
				// height 50 that is 10, 3 and 37 px. Convert.ToInt32 rounds, so height 45 gives 9,
				// 3 (from 2.7) and 33.
				int intHeight2 = Convert.ToInt32(intHeight1 * 0.2);
				int intHeight3 = Convert.ToInt32(intHeight1 * 0.06);
				mrectUpperBorder = new Rectangle(intLoopIndex * btnx, 0, btnx, intHeight2);
				var mrectLowerBorder = new Rectangle(intLoopIndex * btnx, intHeight2, btnx, intHeight3);
				var mrectTransparent = new Rectangle(intLoopIndex * btnx, intHeight2 + intHeight3, btnx, intHeight1 - intHeight2 - intHeight3);
				// The top band fades from fill1 to fill2, the thin band is solid fill2, and the
				// lower band fades back to fill1. This mirrors the colours around the thin band.
				brushGradient = new LinearGradientBrush(mrectUpperBorder, clrFill1, clrFill2, 90.0F);
				mgrX.FillRectangle(brushGradient, mrectUpperBorder);
				brushGradient = new LinearGradientBrush(mrectLowerBorder, clrFill2, clrFill2, 90.0F);
				mgrX.FillRectangle(brushGradient, mrectLowerBorder);
				brushGradient = new LinearGradientBrush(mrectTransparent, clrFill2, clrFill1, 90.0F);
				mgrX.FillRectangle(brushGradient, mrectTransparent);
				// From here c is the inset in pixels of the current border line. Line k sits k px
				// inside the button edge.
				c = 0;
				// The four paths are never cleared between buttons. Each DrawPath therefore
				// strokes the lines of all earlier buttons again as well as the current one.
				while (c < (intBorderThickness - intThicknessAdj))
				{
					ptStart2.X = intLoopIndex * btnx + c;
					ptStart2.Y = c;
					ptEnd2.X = ((intLoopIndex + 1) * btnx - c);
					ptEnd2.Y = c;
					// Despite the path names, this one holds the top edge lines. The next holds
					// the bottom, then the left, then the right.
					mpathLeftOuterBorder.AddLine(ptStart2, ptEnd2);
					ptStart2.X = intLoopIndex * btnx + c;
					ptStart2.Y = (picBtnX.Height - c);
					ptEnd2.X = ((intLoopIndex + 1) * btnx - c);
					ptEnd2.Y = (picBtnX.Height - c);
					mpathTopOuterBorder.AddLine(ptStart2, ptEnd2);
					ptStart2.X = intLoopIndex * btnx + c;
					ptStart2.Y = c;
					ptEnd2.X = intLoopIndex * btnx + c;
					ptEnd2.Y = (picBtnX.Height - c);
					mpathBottomOuterBorder.AddLine(ptStart2, ptEnd2);
					ptStart2.X = ((intLoopIndex + 1) * btnx - c);
					ptStart2.Y = c;
					ptEnd2.X = ((intLoopIndex + 1) * btnx - c);
					ptEnd2.Y = (picBtnX.Height - c);
					mpathRightOuterBorder.AddLine(ptStart2, ptEnd2);
					// Closing the figure after each line keeps successive lines from being joined
					// into one polyline.
					mpathLeftOuterBorder.CloseFigure();
					mpathTopOuterBorder.CloseFigure();
					mpathBottomOuterBorder.CloseFigure();
					mpathRightOuterBorder.CloseFigure();
					c += 1;
				} //for (c = 0;
				mgrX.DrawPath(penForegroundNHoverShadow, mpathLeftOuterBorder);
				mgrX.DrawPath(penForegroundNHoverHighlight, mpathTopOuterBorder);
				mgrX.DrawPath(penForegroundHoverShadow, mpathBottomOuterBorder);
				mgrX.DrawPath(penForegroundSelHighlight, mpathRightOuterBorder);
				Font f = new Font("Microsoft Sans Serif", 13);
				// Moves the caption 18 px in from the left border and 18 px down from the top of
				// the button.
				mrectUpperBorder.X = mrectUpperBorder.X + intBorderThickness + 18;
				mrectUpperBorder.Y = mrectUpperBorder.Y + 18;
				Rectangle r1 = mrectUpperBorder;
				r1.X = mrectUpperBorder.X + 1;
				r1.X = mrectUpperBorder.X + 1;
				// The caption always uses the non-hover brush, whether or not the button is
				// selected.
				mgrX.DrawString(Convert.ToString(intLoopIndex + 54), f, bshForeNHover, mrectUpperBorder, StringFormat.GenericTypographic);
			} //for (intLoopIndex = 0;
			picBtnX.Image = mbmGradient;
			mgrX.Dispose();
			bshForeNHover.Dispose();
			bshForeHover.Dispose();
			brushGradient.Dispose();
			mpathLeftOuterBorder.Dispose();
			mpathTopOuterBorder.Dispose();
			mpathBottomOuterBorder.Dispose();
			mpathRightOuterBorder.Dispose();
			mpathClip.Dispose();
			penForegroundNHoverShadow.Dispose();
			penForegroundNHoverHighlight.Dispose();
			penForegroundHoverShadow.Dispose();
			penForegroundSelHighlight.Dispose();
		} //DrawG54ButtonToolbar
		/// <summary>
		/// Paints the main background into picMain using palette row 0. It draws captions beside
		/// the command, status and buffer controls, the firmware version, and stepped shadow lines
		/// to the right of three panels.
		/// </summary>
		private void DrawMain()
		{
			Point mptLinearGradientStart = new Point(0, 0);
			Point mptLinearGradientEnd = new Point(picMain.Width, picMain.Height);
			Rectangle mrectUpperBorder = new Rectangle(0, 0, picMain.Width, picMain.Height);
			Bitmap mbmGradient = new Bitmap(picMain.Width, picMain.Height);
			int intIndex = 0;
			Graphics mgrX = Graphics.FromImage(mbmGradient);
			GraphicsPath mpathLeftOuterBorder = new GraphicsPath();
			GraphicsPath mpathTopOuterBorder = new GraphicsPath();
			GraphicsPath mpathBottomOuterBorder = new GraphicsPath();
			GraphicsPath mpathRightOuterBorder = new GraphicsPath();
			GraphicsPath mpathClip = new GraphicsPath();
			int j = 0;
			Color clr1 = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clr2 = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clr3 = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrHover = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeSel = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeHover = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeHoverShadow = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeNHover = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeNHoverShadow = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeNHoverHighlight = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeSelShadow = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeSelHighlight = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Pen penForegroundNHoverShadow = new Pen(clrForeNHoverShadow);
			Pen penForegroundNHoverHighlight = new Pen(clrForeNHoverHighlight);
			Pen penForegroundSelShadow = new Pen(clrForeSelShadow);
			Pen penForegroundSelHighlight = new Pen(clrForeSelHighlight);
			// This is the same Pen object as penForegroundSelShadow, not a copy.
			Pen penForegroundNHover = penForegroundSelShadow;
			int intBevel = mintBevelIndent[intIndex];
			Point ptStart2 = new Point();
			Point ptEnd2 = new Point();
			j = 0;
			int angle1 = mintDegree[intIndex, j]; j += 1;
			int angle2 = mintDegree[intIndex, j]; j += 1;
			int angle3 = mintDegree[intIndex, j]; j += 1;
			int angle4 = mintDegree[intIndex, j]; j += 1;
			LinearGradientBrush brushGradient = new LinearGradientBrush(mptLinearGradientStart,
				mptLinearGradientEnd, clr1, clr2);
			LinearGradientBrush brushGradient2 = new LinearGradientBrush(mrectUpperBorder, clr1, clr2, angle1);
			// Slot 0 of the texture list belongs to the main window. The shared cache rule is the
			// same as in the other Draw methods.
			string strTextureFileSpec = mstrGUIControlTextureFileSpec[intIndex];
			if (mstrCurrentTextureFileSpec != strTextureFileSpec) {
				mstrCurrentTextureFileSpec = strTextureFileSpec;
				mTextureBitmap = (Bitmap)Image.FromFile(strTextureFileSpec);
				if (mTextureBrush1 != null) mTextureBrush1.Dispose();
				mTextureBrush1 = new TextureBrush(mTextureBitmap,
					new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
			} //if (mstrCurrentTextureFileSpec
			// Filled at the size of pnlMain's client area but drawn into a bitmap sized to
			// picMain. Only the overlapping part is painted.
			mgrX.FillRectangle(mTextureBrush1, pnlMain.ClientRectangle);
			brushGradient = new LinearGradientBrush(mrectUpperBorder, clr1, clr2, angle1);
			mgrX.FillRectangle(brushGradient, pnlMain.ClientRectangle);
			// A gradient with both ends set to clrForeNHover paints solid text in that colour.
			brushGradient = new LinearGradientBrush(mrectUpperBorder, clrForeNHover, clrForeNHover, angle4);
			Rectangle rectX = new Rectangle();
			Font fontOto = new Font("Microsoft Sans Serif", 9);
			// Each caption is measured first and then placed relative to its control.
			// Above-the-control captions use Top minus the text height; left-of-the-control
			// captions use Left minus the text width minus a small gap.
			SizeF sizeX = mgrX.MeasureString("GCode or Grbl Command", fontOto);
			int intWidth = (int)sizeX.Width;
			int intHeight = (int)sizeX.Height;
			rectX.X = txtCommand.Left;
			rectX.Y = txtCommand.Top - intHeight;
			rectX.Width = intWidth;
			rectX.Height = intHeight;
			mgrX.DrawString("GCode or Grbl Command", fontOto, brushGradient, rectX, StringFormat.GenericTypographic);
			sizeX = mgrX.MeasureString("G-Code To Run", fontOto);
			intWidth = (int)sizeX.Width;
			intHeight = (int)sizeX.Height;
			rectX.X = picGCodeTextListClear.Left;
			rectX.Y = picGCodeTextListClear.Top - intHeight - 1;
			rectX.Width = intWidth;
			rectX.Height = intHeight;
			mgrX.DrawString("G-Code To Run", fontOto, brushGradient, rectX, StringFormat.GenericTypographic);
			sizeX = mgrX.MeasureString("Controller State", fontOto);
			intWidth = (int)sizeX.Width;
			intHeight = (int)sizeX.Height;
			rectX.X = txtControllerState.Left - intWidth - 2;
			rectX.Y = txtControllerState.Top;
			rectX.Width = intWidth;
			rectX.Height = intHeight;
			mgrX.DrawString("Controller State", fontOto, brushGradient, rectX, StringFormat.GenericTypographic);
			sizeX = mgrX.MeasureString("GRBL Buffer Count", fontOto);
			intWidth = (int)sizeX.Width;
			intHeight = (int)sizeX.Height;
			rectX.X = txtGRBLBufferCount.Left - intWidth - 3;
			rectX.Y = txtGRBLBufferCount.Top + 1;
			rectX.Width = intWidth;
			rectX.Height = intHeight;
			mgrX.DrawString("GRBL Buffer Count", fontOto, brushGradient, rectX, StringFormat.GenericTypographic);
			sizeX = mgrX.MeasureString("GRBL Status", fontOto);
			intWidth = (int)sizeX.Width;
			intHeight = (int)sizeX.Height;
			rectX.X = txtGRBLBufferCount.Left - intWidth - 3;
			rectX.Y = txtGRBLBufferCount.Top - intHeight - 6;
			rectX.Width = intWidth;
			rectX.Height = intHeight;
			mgrX.DrawString("GRBL Status", fontOto, brushGradient, rectX, StringFormat.GenericTypographic);
			sizeX = mgrX.MeasureString("Max", fontOto);
			intWidth = (int)sizeX.Width;
			intHeight = (int)sizeX.Height;
			rectX.X = cboGRBLBufferMax.Left - intWidth - 3;
			rectX.Y = cboGRBLBufferMax.Top + 5;
			rectX.Width = intWidth;
			rectX.Height = intHeight;
			mgrX.DrawString("Max", fontOto, brushGradient, rectX, StringFormat.GenericTypographic);
			string strLabelMain = "";
			fontOto = new Font("Microsoft Sans Serif", 11);
			// mintFirmware 0 shows the GRBL version and 1 shows the Marlin version. Any other
			// value draws an empty string, and sizeX keeps the size measured for "Max".
			if (mintFirmware == 0)
			{ strLabelMain = "GRBL v. " + mstrGRBLVersion; sizeX = mgrX.MeasureString(strLabelMain, fontOto); }
			else if (mintFirmware == 1)
			{ strLabelMain = "Marlin " + mstrMarlinVersion; sizeX = mgrX.MeasureString(strLabelMain, fontOto); }
			else { strLabelMain = ""; }
			intWidth = (int)sizeX.Width;
			intHeight = (int)sizeX.Height;
			rectX.X = txtGRBLBufferCount.Left - intWidth - 3;
			// This second assignment decides X. The version text is placed 3 px right of
			// txtDataRecd's left edge.
			rectX.X = txtDataRecd.Left + 3;
			rectX.Y = txtGRBLBufferCount.Top - intHeight - 6 + 3;
			rectX.Width = intWidth;
			rectX.Height = intHeight;
			mgrX.DrawString(strLabelMain, fontOto, brushGradient, rectX, StringFormat.GenericTypographic);
			fontOto = new Font("Microsoft Sans Serif", 9);
			// Three 1 px vertical lines go just right of each panel, at offsets 1, 2 and 3. Each
			// starts 1 px lower than the one before, which gives a stepped shadow. For a panel
			// with Left 10, Width 200 and Top 50, the lines sit at x 211, 212 and 213 and start at
			// y 51, 52 and 53.
			mptLinearGradientStart.X = (pnltxtDataRecd.Left + pnltxtDataRecd.Width + 1);
			mptLinearGradientStart.Y = pnltxtDataRecd.Top + 1;
			mptLinearGradientEnd.X = pnltxtDataRecd.Left + pnltxtDataRecd.Width + 1;
			mptLinearGradientEnd.Y = pnltxtDataRecd.Top + pnltxtDataRecd.Height;
			mgrX.DrawLine(penForegroundNHover, mptLinearGradientStart, mptLinearGradientEnd);
			mptLinearGradientStart.X = (pnltxtDataRecd.Left + pnltxtDataRecd.Width + 2);
			mptLinearGradientStart.Y = pnltxtDataRecd.Top + 2;
			mptLinearGradientEnd.X = pnltxtDataRecd.Left + pnltxtDataRecd.Width + 2;
			mptLinearGradientEnd.Y = pnltxtDataRecd.Top + pnltxtDataRecd.Height;
			mgrX.DrawLine(penForegroundNHover, mptLinearGradientStart, mptLinearGradientEnd);
			mptLinearGradientStart.X = (pnltxtDataRecd.Left + pnltxtDataRecd.Width + 3);
			mptLinearGradientStart.Y = pnltxtDataRecd.Top + 3;
			mptLinearGradientEnd.X = pnltxtDataRecd.Left + pnltxtDataRecd.Width + 3;
			mptLinearGradientEnd.Y = pnltxtDataRecd.Top + pnltxtDataRecd.Height;
			mgrX.DrawLine(penForegroundNHover, mptLinearGradientStart, mptLinearGradientEnd);
			mptLinearGradientStart.X = (pnllstGCode.Left + pnllstGCode.Width + 1);
			mptLinearGradientStart.Y = pnllstGCode.Top + 1;
			mptLinearGradientEnd.X = pnllstGCode.Left + pnllstGCode.Width + 1;
			mptLinearGradientEnd.Y = pnllstGCode.Top + pnllstGCode.Height;
			mgrX.DrawLine(penForegroundNHover, mptLinearGradientStart, mptLinearGradientEnd);
			mptLinearGradientStart.X = (pnllstGCode.Left + pnllstGCode.Width + 2);
			mptLinearGradientStart.Y = pnllstGCode.Top + 2;
			mptLinearGradientEnd.X = pnllstGCode.Left + pnllstGCode.Width + 2;
			mptLinearGradientEnd.Y = pnllstGCode.Top + pnllstGCode.Height;
			mgrX.DrawLine(penForegroundNHover, mptLinearGradientStart, mptLinearGradientEnd);
			mptLinearGradientStart.X = (pnllstGCode.Left + pnllstGCode.Width + 3);
			mptLinearGradientStart.Y = pnllstGCode.Top + 3;
			mptLinearGradientEnd.X = pnllstGCode.Left + pnllstGCode.Width + 3;
			mptLinearGradientEnd.Y = pnllstGCode.Top + pnllstGCode.Height;
			mgrX.DrawLine(penForegroundNHover, mptLinearGradientStart, mptLinearGradientEnd);
			mptLinearGradientStart.X = (pnllstGCodeFiles.Left + pnllstGCodeFiles.Width + 1);
			mptLinearGradientStart.Y = pnllstGCodeFiles.Top + 1;
			mptLinearGradientEnd.X = pnllstGCodeFiles.Left + pnllstGCodeFiles.Width + 1;
			mptLinearGradientEnd.Y = pnllstGCodeFiles.Top + pnllstGCodeFiles.Height;
			mgrX.DrawLine(penForegroundNHover, mptLinearGradientStart, mptLinearGradientEnd);
			mptLinearGradientStart.X = (pnllstGCodeFiles.Left + pnllstGCodeFiles.Width + 2);
			mptLinearGradientStart.Y = pnllstGCodeFiles.Top + 2;
			mptLinearGradientEnd.X = pnllstGCodeFiles.Left + pnllstGCodeFiles.Width + 2;
			mptLinearGradientEnd.Y = pnllstGCodeFiles.Top + pnllstGCodeFiles.Height;
			mgrX.DrawLine(penForegroundNHover, mptLinearGradientStart, mptLinearGradientEnd);
			mptLinearGradientStart.X = (pnllstGCodeFiles.Left + pnllstGCodeFiles.Width + 3);
			mptLinearGradientStart.Y = pnllstGCodeFiles.Top + 3;
			mptLinearGradientEnd.X = pnllstGCodeFiles.Left + pnllstGCodeFiles.Width + 3;
			mptLinearGradientEnd.Y = pnllstGCodeFiles.Top + pnllstGCodeFiles.Height;
			mgrX.DrawLine(penForegroundNHover, mptLinearGradientStart, mptLinearGradientEnd);
			// The image is handed to the PictureBox, which keeps using the bitmap after this
			// method returns, so the bitmap itself is not disposed here.
			picMain.Image = mbmGradient;
			fontOto.Dispose();
			mgrX.Dispose();
			mbmGradient = null;
			brushGradient.Dispose();
			brushGradient2.Dispose();
			mpathLeftOuterBorder.Dispose();
			mpathTopOuterBorder.Dispose();
			mpathBottomOuterBorder.Dispose();
			mpathRightOuterBorder.Dispose();
			mpathClip.Dispose();
			penForegroundNHoverShadow.Dispose();
			penForegroundNHoverHighlight.Dispose();
			penForegroundSelShadow.Dispose();
			penForegroundSelHighlight.Dispose();
			penForegroundNHover.Dispose();
		} //DrawMain
		/// <summary>
		/// Paints the top toolbar into picMainToolbar. It uses texture slot 7 and palette row 0,
		/// draws a gradient over the texture, then centres the title with the app version to its
		/// right.
		/// </summary>
		private void DrawMainToolbar()
		{
			Point mptLinearGradientStart = new Point(0, 0);
			Point mptLinearGradientEnd = new Point(picMainToolbar.Width, picMainToolbar.Height);
			Rectangle mrectUpperBorder = new Rectangle();
			Rectangle mrectUpperBorder2 = new Rectangle(0, 0, picMainToolbar.Width, picMainToolbar.Height);
			string strTextureFileSpec = mstrGUIControlTextureFileSpec[7];
			Bitmap mbmGradient = new Bitmap(picMainToolbar.Width, picMainToolbar.Height);
			Graphics mgrX = Graphics.FromImage(mbmGradient);
			if (mstrCurrentTextureFileSpec != strTextureFileSpec)
			{
				mstrCurrentTextureFileSpec = strTextureFileSpec;
				// Disposes without a null check, so a texture brush must already exist when the
				// spec differs.
				mTextureBitmap = (Bitmap)Image.FromFile(strTextureFileSpec);
				mTextureBrush1.Dispose();
				mTextureBrush1 = new TextureBrush(mTextureBitmap,
					new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
			} //if (mstrCurrentTextureFileSpec
			mgrX.FillRectangle(mTextureBrush1, picMainToolbar.ClientRectangle);
			int intIndex = 0;
			int j = 0;
			Color clr1 = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clr2 = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clr3 = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrHover = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeSel = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeHover = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeHoverShadow = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeNHover = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeNHoverShadow = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeNHoverHighlight = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeSelShadow = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Color clrForeSelHighlight = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
			Pen penForegroundNHoverShadow = new Pen(clrForeNHoverShadow);
			Pen penForegroundNHoverHighlight = new Pen(clrForeNHoverHighlight);
			Pen penForegroundSelShadow = new Pen(clrForeSelShadow);
			Pen penForegroundSelHighlight = new Pen(clrForeSelHighlight);
			int j1 = 0;
			// Only the first two angles of row 0 are used. The first angle is for the background
			// gradient and the second is for the text colour.
			int angle1 = mintDegree[intIndex, j1]; j1 += 1;
			int angle2 = mintDegree[intIndex, j1]; j1 += 1;
			var brushGradient = new LinearGradientBrush(mrectUpperBorder2, clr1, clr2, angle1);
			var brushGradient2 = new LinearGradientBrush(mrectUpperBorder2, clrForeNHover, clrForeNHover, angle2);
			mgrX.FillRectangle(brushGradient, picMainToolbar.ClientRectangle);
			var sngEmSize = 16.0f;
			var strFontName = "Times New Roman";
			var strDisp = "NewRAD CNC";
			Font fontOto = new Font("Times New Roman", sngEmSize);
			Font fontOto2 = new Font(strFontName, sngEmSize);
			// The title is measured with a Graphics taken from txtDataRecd rather than from the
			// bitmap.
			SizeF sizeX = txtDataRecd.CreateGraphics().MeasureString(strDisp, fontOto2);
			int intWidthTitle = Convert.ToInt32(sizeX.Width);
			int intHeightTitle = Convert.ToInt32(sizeX.Height);
			// Centres the title. With a toolbar 800 px wide and a title 120 px wide, the title
			// starts at 340 and the version starts at 340 + 120 + 7 = 467.
			int intPopLeft = (picMainToolbar.Width / 2) - (intWidthTitle / 2);
			int intPopCopyLeft = intPopLeft + intWidthTitle + 7;
			// The title rectangle is fixed at y 9 with height 34, whatever the measured height is.
			mrectUpperBorder = new Rectangle(intPopLeft, 9, intWidthTitle, 34);
			Rectangle rectTitle = mrectUpperBorder;
			rectTitle.X = mrectUpperBorder.X;
			rectTitle.Y = mrectUpperBorder.Y;
			Rectangle rectBackground = new Rectangle(0, 0, picMainToolbar.Width, picMainToolbar.Height);
			// The text is drawn twice, the second time shifted 1 px up and left, which thickens
			// the strokes. The version text below repeats this.
			mgrX.DrawString(strDisp, fontOto, brushGradient2, rectTitle, StringFormat.GenericTypographic);
			rectTitle.X = rectTitle.X - 1;
			rectTitle.Y = rectTitle.Y - 1;
			mgrX.DrawString(strDisp, fontOto, brushGradient2, rectTitle, StringFormat.GenericTypographic);
			Font fontOto3 = new Font("Times New Roman", 12);
			string strDisp2 = "v. " + mstrAppVersion;
			Font fontOto4 = new Font(strFontName, 12);
			// The width and height of the version rectangle come from measuring the title string
			// at 12 pt, not the version string.
			sizeX = txtDataRecd.CreateGraphics().MeasureString(strDisp, fontOto4);
			int intWidth2 = Convert.ToInt32(sizeX.Width);
			int intHeight2 = Convert.ToInt32(sizeX.Height);
			// The version sits at y 17, 8 px below the title's top. This roughly aligns it with
			// the baseline of the larger title font.
			rectTitle = new Rectangle(intPopCopyLeft, 17, intWidth2, intHeight2);
			mgrX.DrawString(strDisp2, fontOto3, brushGradient2, rectTitle, StringFormat.GenericTypographic);
			rectTitle.X = rectTitle.X - 1;
			rectTitle.Y = rectTitle.Y - 1;
			mgrX.DrawString(strDisp2, fontOto3, brushGradient2, rectTitle, StringFormat.GenericTypographic);
			picMainToolbar.Image = mbmGradient;
			mgrX.Dispose();
			mbmGradient = null;
			brushGradient.Dispose();
		} //DrawMainToolbar
	} //frmMain
} //IxneRio
