using AForge.Imaging.Filters;
using AForge.Video.DirectShow;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
namespace IxneRio
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		//*take the GCode location that is entered by the operator and redraw a ButtonUpper
		//*to indicate that this location is being converted/translated in the
		//*movement control panel into a CNC machine GCode Meters command button
		//*for the operator to click. 
		private void DrawGCodeLocationToMetersButton(PictureBox picBtnX, int intBorderThickness, int intIndex, int intCount)
		{
			// This is the palette row in mintColor that every color below is read from. It is
			// reused as the border loop counter, so all colors must be read before that loop runs.
			int x = 10;
			Int32 intLoop = 0;
			Rectangle rcArea = default(Rectangle);
			Bitmap bmpButtonUpper = new Bitmap(System.Convert.ToInt32(picBtnX.Width), System.Convert.ToInt32(picBtnX.Height));
			//Set up controls for use in this exercise
			GraphicsPath pathLineButtonUpperLeftOuter = new GraphicsPath();
			GraphicsPath pathLineButtonUpperBottomOuter = new GraphicsPath();
			GraphicsPath pathLineButtonUpperRightInner = new GraphicsPath();
			GraphicsPath pathLineButtonUpperTopInner = new GraphicsPath();
			GraphicsPath pathRectText = new GraphicsPath();
			Point pointStart = new Point();
			Point pointEnd = new Point();
			int intMax = 0;
			//The Color definitions for each area
			//this is the general background color used in open spaces not containing
			//any options
			Color colorBackGradientBegin = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			// Each step of intMax moves to the next slot in row 10, and slots 0 to 11 are read in
			// order. The last index of mintColor holds alpha, red, green and blue in that order,
			// as Color.FromArgb expects. So mintColor must have at least 11 rows and 12 slots.
			intMax += 1;
			//This is the gradient ending color that is used with both the left, bottom and selected button surfacesin the background.
			Color colorBackGradientEnd = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			//This is the gradient best selected color that is mixed with Gradient End as a second start color, based on the mouse position.
			Color colorBestColorGradientLowerLeftMouseOff = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			Color colorBottomLeftOuterLineMouseOff = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			Color colorButtonUpperLeftMouseOver = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			Color colorButtonUpperTopMouseOver = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			Color colorButtonUpperRightMouseOff = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			Color colorButtonUpperTopMouseOff = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			//These are the colors of the four border paths of the button.
			Color colorButtonUpperStatusActive = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			Color colorButtonUpperStatusActive2 = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			Color colorButtonUpperLabelActive = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			Color colorButtonUpperRightBorder = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			//Define the pens we will use to draw the lines representing the borders
			//for each area of this gui interface.
			Pen penLineColorFarUpperLeft = new Pen(colorButtonUpperStatusActive);
			Pen penLineColorFarUpperRight = new Pen(colorButtonUpperStatusActive2);
			Pen penLineColorClosestUpperLeft = new Pen(colorButtonUpperLabelActive);
			Pen penLineColorClosestUpperRight = new Pen(colorButtonUpperRightBorder);
			Pen penNormalPath = penLineColorClosestUpperLeft;
			//Define the brushes for the project.
			Brush brushBackGroundForLabel = new SolidBrush(colorBackGradientBegin);
			Brush brushForLabel = new SolidBrush(colorBackGradientEnd);
			//Define the graphics area we are using as a Project Variable.
			Graphics gphxButtonUpper = Graphics.FromImage(bmpButtonUpper);
			rcArea = picBtnX.ClientRectangle;
			LinearGradientBrush brushGradient1 = new LinearGradientBrush(rcArea, colorBackGradientBegin, colorBackGradientEnd, 90f);
			// Integer division, so any remainder of the width is left showing only the texture.
			// For example, a width of 301 with three buttons gives 100 per button and one spare
			// pixel on the right. intCount must not be zero, or this division throws.
			int intWidth = System.Convert.ToInt32(picBtnX.Width / intCount);
			int intWidthWithMouseOverMod = 0;
			int intHeight = picBtnX.Height;
			//Load the button upper texture that is identified for this control.
			//If the current texture bitmap in memory is not the same as the currently
			//required texture we need to genereate, then we need to clear the current
			//texture, and generate the new texture.
			if (mstrCurrentTextureFileSpec != mstrGUIControlTextureFileSpec[10]) {
				// The texture is reloaded only when the file spec in slot 10 changes. Otherwise
				// the cached brush is reused on every repaint. mTextureBrush1 must already exist
				// here, because it is disposed before the new one is built.
				mstrCurrentTextureFileSpec = mstrGUIControlTextureFileSpec[10];
                // Image.FromFile keeps the file open for as long as the bitmap lives.
                mTextureBitmap = (Bitmap)System.Drawing.Image.FromFile(mstrGUIControlTextureFileSpec[10].ToString());
				mTextureBrush1.Dispose();
                mTextureBrush1 = new TextureBrush(mTextureBitmap, new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
			}
			//Fill the Background with the Background Texture
			gphxButtonUpper.FillRectangle(mTextureBrush1, picBtnX.ClientRectangle);
			Color colorBackGradientBeginNormal = colorBackGradientBegin;
			// Buttons are laid side by side, button intLoop covering x from intLoop*intWidth to
			// (intLoop+1)*intWidth. If intIndex falls outside 0 to intCount-1, no button is
			// highlighted.
			for (intLoop = 0; intLoop <= intCount - 1; intLoop++) {
				//If the mouse is over this area of the display, then we highlight this button.
				if (intIndex == intLoop) {
					// The highlighted button gets two fewer border lines, so it looks pressed in.
					// With a thickness of 4 it draws 4 lines normally and 2 when highlighted. At a
					// thickness of 2 or less it draws none.
					intWidthWithMouseOverMod = 2;
					colorBackGradientBegin = colorBestColorGradientLowerLeftMouseOff;
				} else {
					intWidthWithMouseOverMod = 0;
					colorBackGradientBegin = colorBackGradientBeginNormal;
				}
				//Set up a rectangle to draw onto the bitmap
				int intPartitionCutOffHeight = System.Convert.ToInt32(intHeight * 0.2);
				int intPartitionHeight = System.Convert.ToInt32(intHeight * 0.04);
				rcArea = new Rectangle(intLoop * intWidth, 0, intWidth, intPartitionCutOffHeight);
				Rectangle rcArea1 = new Rectangle(intLoop * intWidth, intPartitionCutOffHeight, intWidth, intPartitionHeight);
				Rectangle rcArea2 = new Rectangle(intLoop * intWidth, intPartitionCutOffHeight + intPartitionHeight, intWidth, intHeight - intPartitionCutOffHeight - intPartitionHeight);
				//Draw the background in the rectangles
				brushGradient1 = new LinearGradientBrush(rcArea, colorBackGradientBegin, colorBackGradientEnd, 90f);
				gphxButtonUpper.FillRectangle(brushGradient1, rcArea);
				brushGradient1 = new LinearGradientBrush(rcArea1, colorBackGradientEnd, colorBackGradientEnd, 90f);
				gphxButtonUpper.FillRectangle(brushGradient1, rcArea1);
				brushGradient1 = new LinearGradientBrush(rcArea2, colorBackGradientEnd, colorBackGradientBegin, 90f);
				gphxButtonUpper.FillRectangle(brushGradient1, rcArea2);
				//Draw the Border Outline Paths
				for (x = 0; x <= intBorderThickness - intWidthWithMouseOverMod - 1; x++) {
					pointStart.X = intLoop * intWidth + x;
					pointStart.Y = x;
					pointEnd.X = (intLoop + 1) * intWidth - x;
					pointEnd.Y = x;
					pathLineButtonUpperLeftOuter.AddLine(pointStart, pointEnd);
					pointStart.X = intLoop * intWidth + x;
					pointStart.Y = picBtnX.Height - x;
					pointEnd.X = (intLoop + 1) * intWidth - x;
					pointEnd.Y = picBtnX.Height - x;
					pathLineButtonUpperBottomOuter.AddLine(pointStart, pointEnd);
					pointStart.X = intLoop * intWidth + x;
					pointStart.Y = x;
					pointEnd.X = intLoop * intWidth + x;
					pointEnd.Y = picBtnX.Height - x;
					pathLineButtonUpperRightInner.AddLine(pointStart, pointEnd);
					pointStart.X = (intLoop + 1) * intWidth - x;
					pointStart.Y = x;
					pointEnd.X = (intLoop + 1) * intWidth - x;
					pointEnd.Y = picBtnX.Height - x;
					pathLineButtonUpperTopInner.AddLine(pointStart, pointEnd);
					// Closing each figure keeps the next line from being joined to this one by a
					// connecting segment.
					pathLineButtonUpperLeftOuter.CloseFigure();
					pathLineButtonUpperBottomOuter.CloseFigure();
					pathLineButtonUpperRightInner.CloseFigure();
					pathLineButtonUpperTopInner.CloseFigure();
				}
				//Draw the Paths Outlining the Border
				gphxButtonUpper.DrawPath(penLineColorFarUpperLeft, pathLineButtonUpperLeftOuter);
				gphxButtonUpper.DrawPath(penLineColorFarUpperRight, pathLineButtonUpperBottomOuter);
				gphxButtonUpper.DrawPath(penLineColorClosestUpperLeft, pathLineButtonUpperRightInner);
				gphxButtonUpper.DrawPath(penLineColorClosestUpperRight, pathLineButtonUpperTopInner);
				Font fntdefault = new Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);
				//Set up the rectangle to draw the label text into
				rcArea.X = rcArea.X + intBorderThickness + 6;
				rcArea.Y = rcArea.Y + 11;
				//Set up a second rectanble for the shadow
				Rectangle rcAreaShadow = rcArea;
				rcAreaShadow.X = rcArea.X + 1;
				rcAreaShadow.X = rcArea.X + 1;
				// Only the first button carries a label. Any others are left blank.
				if (intLoop == 0) {
					gphxButtonUpper.DrawString(System.Convert.ToString ("GCode Pos to Meters"),fntdefault, brushBackGroundForLabel, rcArea, StringFormat.GenericTypographic);
				}
			}

			//Draw Image in Picture Control
			picBtnX.Image = bmpButtonUpper;

			///clean up memory_manual by disposing objects
			///This is to keep memory down for a better overall footprint

			gphxButtonUpper.Dispose();
			// The bitmap is not disposed here, because the PictureBox now holds it as its Image.
			pathLineButtonUpperLeftOuter.Dispose();
			pathLineButtonUpperBottomOuter.Dispose();
			pathLineButtonUpperRightInner.Dispose();
			pathLineButtonUpperTopInner.Dispose();
			pathRectText.Dispose();
			brushGradient1.Dispose();
			penLineColorFarUpperLeft.Dispose();
			penLineColorFarUpperRight.Dispose();
			penLineColorClosestUpperLeft.Dispose();
			penLineColorClosestUpperRight.Dispose();
			penNormalPath.Dispose();
			brushBackGroundForLabel.Dispose();
			brushForLabel.Dispose();
		}

		//***************************************************************
		//Purpose:   Draws the CNC Net Toolbar

		//Inputs:    picBtnX as PictureBox - the button we are drawing
		//           intIndex as Integer. the button on the CNC Net Toolbar that is highlighted
		//           intBorderThickness as Integer - The size of the button border
		//           intCount as Integer - the number of buttons on the toolbar

		//Outputs:   Draws the toolbar buttons.

		//***************************************************************
		private void DrawCNCDrawNetToolbar(PictureBox picBtnX, int intBorderThickness, int intIndex, int intCount)
		{
			// This is the palette row in mintColor for this toolbar. It is reused as the border
			// loop counter, so all colors are read before the loop.
			int x = 10;
			int intLoop = 0;
			Rectangle rcArea = default(Rectangle);
			Bitmap bmpButtonUpper = new Bitmap(System.Convert.ToInt32(picBtnX.Width), System.Convert.ToInt32(picBtnX.Height));
			//Set up controls for use in this exercise
			GraphicsPath pathLineButtonUpperLeftOuter = new GraphicsPath();
			GraphicsPath pathLineButtonUpperBottomOuter = new GraphicsPath();
			GraphicsPath pathLineButtonUpperRightInner = new GraphicsPath();
			GraphicsPath pathLineButtonUpperTopInner = new GraphicsPath();
			GraphicsPath pathRectText = new GraphicsPath();
			Point pointStart = new Point();
			Point pointEnd = new Point();
			int intMax = 0;
			//The Color definitions for each area
			//this is the general background color used in open spaces not containing
			//any options
			Color colorBackGradientBegin = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			// Slots 0 to 11 of row 10 are read in order, each as alpha, red, green and blue.
			intMax += 1;
			//This is the gradient ending color that is used with both the left, bottom and selected button surfacesin the background.
			Color colorBackGradientEnd = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			//This is the gradient best selected color that is mixed with Gradient End as a second start color, based on the mouse position.
			Color colorBestColorGradientLowerLeftMouseOff = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			//This is the gradient end color of the selected button.
			Color colorBottomLeftOuterLineMouseOff = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			Color colorButtonUpperLeftMouseOver = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			Color colorButtonUpperTopMouseOver = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			//These are the colors of the label text shadow and the label text.
			Color colorButtonUpperRightMouseOff = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			Color colorButtonUpperTopMouseOff = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			//These are the colors of the four border paths of the buttons.
			Color colorButtonUpperStatusActive = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			Color colorButtonUpperStatusActive2 = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			Color colorButtonUpperLabelActive = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			Color colorButtonUpperRightBorder = System.Drawing.Color.FromArgb(mintColor[x, intMax, 0], mintColor[x, intMax, 1], mintColor[x, intMax, 2], mintColor[x, intMax, 3]);
			intMax += 1;
			//Define the colors for the Button Depression
			Color colorDepthLineTop = default(Color);
			Color colorDepthLineBottom = default(Color);
			//Define the pens we will use to draw the lines representing the borders
			//for each area of this gui interface.
			Pen penLineColorClosestUpperRight = new Pen(colorButtonUpperRightBorder);
			Pen penLineColorClosestUpperLeft = new Pen(colorButtonUpperLabelActive);
			Pen penLineColorFarUpperLeft = new Pen(colorButtonUpperStatusActive);
			Pen penLineColorFarUpperRight = new Pen(colorButtonUpperStatusActive2);
			//Define the graphics area we are using as a Project Variable.
			Graphics gphxButtonUpper = Graphics.FromImage(bmpButtonUpper);
			//Load the button upper texture that is identified for this control.
			//If the current texture bitmap in memory is not the same as the currently
			//required texture we need to genereate, then we need to clear the current
			//texture, and generate the new texture.
			if (mstrCurrentTextureFileSpec != mstrGUIControlTextureFileSpec[10]) {
				mstrCurrentTextureFileSpec = mstrGUIControlTextureFileSpec[10];
				// mTextureBrush1 must already exist here, since it is disposed before the new brush
				// from slot 10 is built.
                mTextureBitmap = (Bitmap)System.Drawing.Image.FromFile(mstrGUIControlTextureFileSpec[10].ToString());
				mTextureBrush1.Dispose();
                mTextureBrush1 = new TextureBrush(mTextureBitmap, new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
			}
			//Fill the Background with the Background Texture
			gphxButtonUpper.FillRectangle(mTextureBrush1, picBtnX.ClientRectangle);
			// This brush is replaced per band inside the loop. Only the last one is disposed at
			// the end.
			LinearGradientBrush brushGradient1 = new LinearGradientBrush(picBtnX.ClientRectangle, colorBackGradientBegin, colorBackGradientEnd, 90f);
			// Integer division, so a width of 301 with three buttons gives 100 pixels each and
			// leaves one pixel of bare texture. intCount must not be zero.
			int intWidth = System.Convert.ToInt32(picBtnX.Width / intCount);
			int intWidthWithMouseOverMod = 0;
			int intHeight = picBtnX.Height;
			for (intLoop = 0; intLoop <= intCount - 1; intLoop++) {
				//If the mouse is over this area of the display, then we highlight this button.
				if (intIndex == intLoop) {
					// The highlighted button swaps in its own pair of band colors and draws two
					// fewer border lines, so it looks pressed in.
					intWidthWithMouseOverMod = 2;
					colorDepthLineTop = colorBestColorGradientLowerLeftMouseOff;
					colorDepthLineBottom = colorBottomLeftOuterLineMouseOff;
				} else {
					// Both colors are reset for every button that is not highlighted, so the
					// highlight colors never carry over to the next button.
					colorDepthLineTop = colorBackGradientBegin;
					colorDepthLineBottom = colorBackGradientEnd;
					intWidthWithMouseOverMod = 0;
				}
				//Set up a rectangle to draw onto the bitmap
				int intPartitionCutOffHeight = System.Convert.ToInt32(intHeight * 0.2);
				// The middle band here is 7 percent of the height. Convert.ToInt32 rounds half to
				// even, so a height of 50 gives bands of 10, 4 (3.5 rounds to 4) and 36 pixels. A
				// height below about 8 rounds the middle band to zero, and the gradient brush then
				// throws.
				int intPartitionHeight = System.Convert.ToInt32(intHeight * 0.07);
				rcArea = new Rectangle(intLoop * intWidth, 0, intWidth, intPartitionCutOffHeight);
				Rectangle rcArea1 = new Rectangle(intLoop * intWidth, intPartitionCutOffHeight, intWidth, intPartitionHeight);
				Rectangle rcArea2 = new Rectangle(intLoop * intWidth, intPartitionCutOffHeight + intPartitionHeight, intWidth, intHeight - intPartitionCutOffHeight - intPartitionHeight);
				//Draw the background in the rectangles
				brushGradient1 = new LinearGradientBrush(rcArea, colorDepthLineTop, colorDepthLineBottom, 90f);
				gphxButtonUpper.FillRectangle(brushGradient1, rcArea);
				brushGradient1 = new LinearGradientBrush(rcArea1, colorDepthLineBottom, colorDepthLineBottom, 90f);
				gphxButtonUpper.FillRectangle(brushGradient1, rcArea1);
				brushGradient1 = new LinearGradientBrush(rcArea2, colorDepthLineBottom, colorDepthLineTop, 90f);
				gphxButtonUpper.FillRectangle(brushGradient1, rcArea2);
				//Set up the paths for the border lines and draw the border paths
				for (x = 0; x <= intBorderThickness - intWidthWithMouseOverMod - 1; x++) {
					pointStart.X = intLoop * intWidth + x;
					pointStart.Y = x;
					pointEnd.X = (intLoop + 1) * intWidth - x;
					pointEnd.Y = x;
					pathLineButtonUpperLeftOuter.AddLine(pointStart, pointEnd);
					pointStart.X = intLoop * intWidth + x;
					pointStart.Y = picBtnX.Height - x;
					pointEnd.X = (intLoop + 1) * intWidth - x;
					pointEnd.Y = picBtnX.Height - x;
					pathLineButtonUpperBottomOuter.AddLine(pointStart, pointEnd);
					pointStart.X = intLoop * intWidth + x;
					pointStart.Y = x;
					pointEnd.X = intLoop * intWidth + x;
					pointEnd.Y = picBtnX.Height - x;
					pathLineButtonUpperRightInner.AddLine(pointStart, pointEnd);
					pointStart.X = (intLoop + 1) * intWidth - x;
					pointStart.Y = x;
					pointEnd.X = (intLoop + 1) * intWidth - x;
					pointEnd.Y = picBtnX.Height - x;
					pathLineButtonUpperTopInner.AddLine(pointStart, pointEnd);
					// Closing each figure keeps the next line from being joined to this one.
					pathLineButtonUpperLeftOuter.CloseFigure();
					pathLineButtonUpperBottomOuter.CloseFigure();
					pathLineButtonUpperRightInner.CloseFigure();
					pathLineButtonUpperTopInner.CloseFigure();
				}
				//Draw the Paths Outlining the Border
				gphxButtonUpper.DrawPath(penLineColorFarUpperLeft, pathLineButtonUpperLeftOuter);
				gphxButtonUpper.DrawPath(penLineColorFarUpperRight, pathLineButtonUpperBottomOuter);
				gphxButtonUpper.DrawPath(penLineColorClosestUpperLeft, pathLineButtonUpperRightInner);
				gphxButtonUpper.DrawPath(penLineColorClosestUpperRight, pathLineButtonUpperTopInner);
				//Set up text brushes for the forground and shadow
				Font fntDefault = new Font("Microsoft Sans Serif", 17);
				Brush brushButtonUpperLabel = new SolidBrush(colorButtonUpperTopMouseOff);
				Brush brushButtonUpperLabelShadow = new SolidBrush(colorButtonUpperRightMouseOff);
				//Set up the rectangle to draw the label text into
				rcArea.X = rcArea.X + intBorderThickness + 12;
				rcArea.Y = rcArea.Y + 4;
				//Set up a second rectanble for the shadow
				Rectangle rcAreaShadow = rcArea;
				rcAreaShadow.X = rcArea.X + 2;
				rcAreaShadow.Y = rcArea.Y + 2;
				//Write the text into the button identified
				if (intLoop == 0) {
					gphxButtonUpper.DrawString(System.Convert.ToString ("CNC"),fntDefault, brushButtonUpperLabel, rcArea, StringFormat.GenericTypographic);
				} else if (intLoop == 1) {
					gphxButtonUpper.DrawString(System.Convert.ToString ("Draw"),fntDefault, brushButtonUpperLabel, rcArea, StringFormat.GenericTypographic);
				} else if (intLoop == 2) {
					// "Net" is nudged a further 7 pixels right within its button.
					rcArea.X = rcArea.X + 7;
					rcAreaShadow.X = rcAreaShadow.X + 3;
					gphxButtonUpper.DrawString(System.Convert.ToString ("Net"),fntDefault, brushButtonUpperLabel, rcArea, StringFormat.GenericTypographic);
				}
			}
			// The PictureBox keeps this bitmap as its Image, so it is not disposed below.
			picBtnX.Image = bmpButtonUpper;

			///clean up memory_manual by disposing objects
			///This is to keep memory down for a better overall footprint

			gphxButtonUpper.Dispose();
			brushGradient1.Dispose();
			pathLineButtonUpperLeftOuter.Dispose();
			pathLineButtonUpperBottomOuter.Dispose();
			pathLineButtonUpperRightInner.Dispose();
			pathLineButtonUpperTopInner.Dispose();
			pathRectText.Dispose();
			penLineColorFarUpperLeft.Dispose();
			penLineColorFarUpperRight.Dispose();
			penLineColorClosestUpperLeft.Dispose();
			penLineColorClosestUpperRight.Dispose();
		}
	}
}
