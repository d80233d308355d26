using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        #region Mouse / IO Hardware Graphics for CNC Real-Time Monitor; variables and methods
#region Methods

        // DrawREDLedIndicatorLight
        // 
        // Draws a round red led indicator light, on or off..  Used for various 
        // opto, spool direction, cw, ccw, and some HMI interface Prg/Reset 
        // buttons.
        // 
        // Inputs:
        // -- intLEDOnOff:  1 for draw light, 0 to skip.
        // -- Graphics g:  Graphics object to draw to.
        // -- RectRedDot:  Rectangle object that specifies the port and size of 
        // the led.
        // -- BrushRed:  Solid brush to fill the interior of the round led with.
        // -- PenRedDark: Outline pen to creat a 3D effect for the led.
        // -- PenRedDarker: Outline pen to creat a 3D effect for the led.
        // -- PenBlack1: Outline pen to creat a 3D effect for the led.
        // 
        // Global and file level variables used:
        // none.
        // 
        // Methods Called:
        // -- Rectangle.X
        // -- Rectangle.Y
        // -- Rectangle.Width
        // -- Rectangle.Height
        // -- Graphics.FillEllipse();
        // -- Graphics.DrawEllipse();
        private void DrawREDLedIndicatorLight(int intLEDOnOff, Graphics g, Rectangle RectRedDot, Brush BrushRed, Pen PenRedDark, Pen PenRedDarker, Pen PenBlack1)
        {
            // A zero value draws nothing and leaves whatever is already at that spot; any other
            // value draws the light.
            if (intLEDOnOff == 0)           // skip, not selected
            {
                return;
            }

            // The fill goes first so that the three outlines land on top of it. Black is the outer
            // ring, then two darker red rings inside it give the raised look.
            g.FillEllipse(BrushRed, RectRedDot);
            g.DrawEllipse(PenBlack1, RectRedDot);

            // Rectangle is a struct, so these changes alter only this local copy, never the
            // caller's rectangle. Each step moves the ring in by one pixel on every side. A 12x12
            // dot at (0,0) becomes (1,1,10,10) here and (2,2,8,8) in the next step.
            RectRedDot.X = RectRedDot.X + 1;
            RectRedDot.Y = RectRedDot.Y + 1;
            RectRedDot.Width = RectRedDot.Width - 2;
            RectRedDot.Height = RectRedDot.Height - 2;
            g.DrawEllipse(PenRedDarker, RectRedDot);

            RectRedDot.X = RectRedDot.X + 1;
            RectRedDot.Y = RectRedDot.Y + 1;
            RectRedDot.Width = RectRedDot.Width - 2;
            RectRedDot.Height = RectRedDot.Height - 2;
            g.DrawEllipse(PenRedDark, RectRedDot);
        }





        // DrawMPOSWPOSToolbar
        // 
        // Draws a two button, button bar graphics control for the 
        // MPOS and WPOS buttons.
        // 
        // Inputs:
        // -- PictureBox picBtnX:  Picture box to draw to.
        // -- intBorderThickness:  Border thickness for the buttons.
        // -- intIndex:  Current button index to set to selected / 
        // deselected.
        // -- intCount:  Number of buttons to draw to the picture 
        // box.
        // 
        // Global and file level variables used:
        // -- mintColor
        // -- mstrGUIControlTextureFileSpec
        // -- mstrCurrentTextureFileSpec
        // -- mTextureBitmap
        // -- mTextureBrush1
        // 
        // Methods Called:
        // -- Color.FromArgb();
        // -- Convert.ToString();
        // -- Convert.ToInt32();
        // -- GraphicsPath.AddLine();
        // -- new System.Drawing.Bitmap();
        // -- System.Drawing.Graphics.FromImage();
        // -- Graphics.DrawPath();
        // -- Graphics.FillRectangle();
        // -- Graphics.DrawPath();
        // -- Graphics.DrawString();
        // -- Brush.Dispose();
        // -- Pen.Dispose();
        // -- Pen.Dispose();
        // -- Pen.Dispose();
        // -- Pen.Dispose();
        // -- GraphicsPath.CloseFigure();
        // -- GraphicsPath.CloseFigure();
        // -- GraphicsPath.CloseFigure();
        // -- GraphicsPath.CloseFigure();
        // -- Graphics.Dispose();
        // -- new SolidBrush();
        // -- new SolidBrush();
        private void DrawMPOSWPOSToolbar(PictureBox picBtnX, int intBorderThickness, int intIndex, int intCount)
        {
            // Row 10 of mintColor holds this bar's colours. Slots 0 through 11 are read below,
            // each as four ints passed to Color.FromArgb in alpha, red, green, blue order. Every
            // value must be within 0..255, or FromArgb throws an ArgumentException.
            int i = 10; // first color index for selected/deselected toolbar
            Rectangle rect = new Rectangle();
            Bitmap bmp = new Bitmap(picBtnX.Width, picBtnX.Height);

            Graphics g = System.Drawing.Graphics.FromImage(bmp);

            // The texture brush is a cache shared with DrawCancelSetDirViewer, and both use spec
            // 10. The file is loaded only when the spec differs from the one last loaded, so
            // repeated redraws skip the disk read. mTextureBrush1 must already hold a brush before
            // the first call, because it is disposed before it is replaced.
            String textureFileSpec2 = mstrGUIControlTextureFileSpec[10];
            if (mstrCurrentTextureFileSpec != textureFileSpec2)
            {
                mstrCurrentTextureFileSpec = textureFileSpec2;

                mTextureBitmap = (System.Drawing.Bitmap)Bitmap.FromFile(textureFileSpec2);
                mTextureBrush1.Dispose();
                mTextureBrush1 = new TextureBrush(mTextureBitmap, new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
            }

            // The texture covers the whole box first. Any pixels left over by the integer button
            // width keep showing it.
            g.FillRectangle(mTextureBrush1, picBtnX.ClientRectangle);

            GraphicsPath rightLine = new GraphicsPath();
            GraphicsPath littleLineRight = new GraphicsPath();
            GraphicsPath bottomLine = new GraphicsPath();
            GraphicsPath leftLine = new GraphicsPath();
            GraphicsPath littleLineLeft = new GraphicsPath();

            Point p1 = new Point(); //point 1
            Point p2 = new Point(); //point 2

            int color0 = 0;
            // These slots are read in a fixed order. Slots 2 and 3 are read again for the selected
            // face and slots 0 and 1 for the unselected face, so those four slots serve two roles.
            Color penColor1 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor2 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color upperColor = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lowerColor = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color maskingColor = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor3 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor1 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color textColor1 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor4 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor5 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor6 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor7 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Pen penLineColor2 = new Pen(lineColor4);
            Pen penLineColor3 = new Pen(lineColor5);
            Pen penLineColor4 = new Pen(lineColor6);
            Pen penLineColor5 = new Pen(lineColor7);
            Brush textBrush1 = new SolidBrush(textColor1);
            Brush textureBrush2 = new SolidBrush(lineColor1);



            LinearGradientBrush gradient = new LinearGradientBrush(picBtnX.ClientRectangle, penColor1, lineColor2, 90);
            // Integer division gives the button width. For example, a width of 201 with 2 buttons
            // gives j = 100, and the last column shows only the texture. An intCount of 0 throws a
            // DivideByZeroException.
            int j = picBtnX.Width / intCount;
            int intSelected = 0;
            int intHeight = picBtnX.Height;
            Font txtFont;
            txtFont = new Font("Microsoft Sans Serif", 14);

            for (int cnt2 = 0; cnt2 < intCount; cnt2++)
            {
                // The selected button takes colour slots 2 and 3 and draws its border one pass
                // thinner than the others, because intSelected is subtracted from the loop count.
                if (intIndex == cnt2)   // selected
                {
                    intSelected = 1;

                    upperColor = Color.FromArgb(mintColor[i, 2, 0], mintColor[i, 2, 1], mintColor[i, 2, 2], mintColor[i, 2, 3]);
                    lowerColor = Color.FromArgb(mintColor[i, 3, 0], mintColor[i, 3, 1], mintColor[i, 3, 2], mintColor[i, 3, 3]);
                }
                else    // unselected
                {
                    intSelected = 0;

                    upperColor = Color.FromArgb(mintColor[i, 0, 0], mintColor[i, 0, 1], mintColor[i, 0, 2], mintColor[i, 0, 3]);
                    lowerColor = Color.FromArgb(mintColor[i, 1, 0], mintColor[i, 1, 1], mintColor[i, 1, 2], mintColor[i, 1, 3]);
                }

                // Each face is split into three bands: a top band, a thin solid band and a lower
                // band. For example, a height of 40 gives a top band of 8, a middle band of
                // Convert.ToInt32(1.2) = 1 and a lower band of 40 - 8 - 1 = 31. Convert.ToInt32
                // rounds to nearest, with halves going to even, instead of truncating.
                int intUpperPicBoxHeight = Convert.ToInt32(intHeight * 0.20);       // percent portion of height of picture box (upper round part)
                int intMaskBorderThickness = Convert.ToInt32(intHeight * 0.03);    // percent portion of height of picture box (middle masking color)
                rect = new Rectangle(cnt2 * j, 0, j, intUpperPicBoxHeight);
                Rectangle rect1 = new Rectangle(cnt2 * j, intUpperPicBoxHeight, j, intMaskBorderThickness);
                Rectangle rect2 = new Rectangle(cnt2 * j, intUpperPicBoxHeight + intMaskBorderThickness, j, intHeight - intUpperPicBoxHeight - intMaskBorderThickness);

                // The top band shades from upper to lower colour, and the bottom band shades back
                // from lower to upper. The solid band between them hides the seam, which gives the
                // rounded look.
                gradient = new LinearGradientBrush(rect, upperColor, lowerColor, 90);
                g.FillRectangle(gradient, rect);
                gradient = new LinearGradientBrush(rect1, lowerColor, lowerColor, 90);     // masking
                g.FillRectangle(gradient, rect1);
                gradient = new LinearGradientBrush(rect2, lowerColor, upperColor, 90);
                g.FillRectangle(gradient, rect2);
                
                // Each pass adds one ring of lines, moved one pixel further in. The paths are
                // never cleared between buttons, so every DrawPath call below also redraws the
                // rings of the earlier buttons.
                for (int cnt = 0; cnt < (intBorderThickness - intSelected); cnt++)
                {
                    p1.X = cnt2 * j + cnt;
                    p1.Y = cnt;
                    p2.X = (cnt2 + 1) * j - cnt;
                    p2.Y = cnt;

                    rightLine.AddLine(p1, p2);

                    p1.X = cnt2 * j + cnt;
                    p1.Y = picBtnX.Height - cnt;
                    p2.X = (cnt2 + 1) * j - cnt;
                    p2.Y = picBtnX.Height - cnt;

                    littleLineRight.AddLine(p1, p2);

                    p1.X = cnt2 * j + cnt;
                    p1.Y = cnt;
                    p2.X = cnt2 * j + cnt;
                    p2.Y = picBtnX.Height - cnt;

                    bottomLine.AddLine(p1, p2);

                    p1.X = (cnt2 + 1) * j - cnt;
                    p1.Y = cnt;
                    p2.X = (cnt2 + 1) * j - cnt;
                    p2.Y = picBtnX.Height - cnt;

                    leftLine.AddLine(p1, p2);
                    rightLine.CloseFigure();
                    littleLineRight.CloseFigure();
                    bottomLine.CloseFigure();
                    leftLine.CloseFigure();
                }

                g.DrawPath(penLineColor2, rightLine);
                g.DrawPath(penLineColor3, littleLineRight);
                g.DrawPath(penLineColor4, bottomLine);
                g.DrawPath(penLineColor5, leftLine);

                txtFont = new Font("Microsoft Sans Serif", 13);
                // The label starts past the border plus a fixed gap and sits 8 px down.
                // GenericTypographic drops the usual GDI+ padding, so these offsets place the text
                // exactly.
                rect.X = rect.X + intBorderThickness + 14;
                rect.Y = rect.Y + 8;
                rect.Height = intHeight;

                Rectangle rectShadow = rect;
                rectShadow.X = rect.X + 1;
                rectShadow.Y = rect.Y + 1;
                rectShadow.Height = intHeight;

                // Index 0 is labelled WPOS and index 1 MPOS. Any button beyond the second gets a
                // face with no label.
                if (cnt2 == 0)      // WPOS
                {
                    g.DrawString(Convert.ToString("WPOS"), txtFont, textBrush1, rect, StringFormat.GenericTypographic);
                }
                else if (cnt2 == 1)  // MPOS
                {
                    g.DrawString(Convert.ToString("MPOS"), txtFont, textBrush1, rect, StringFormat.GenericTypographic);
                }
            }

            // The bar is built off screen and handed over in one assignment. The picture box then
            // holds the bitmap, so the bitmap is not disposed here; only the local reference is
            // cleared.
            picBtnX.Image = bmp;

            g.Dispose();
            bmp = null;

            txtFont.Dispose();
            textBrush1.Dispose();
            textureBrush2.Dispose();
            gradient.Dispose();

            rightLine.Dispose();
            littleLineRight.Dispose();
            bottomLine.Dispose();
            leftLine.Dispose();
            littleLineLeft.Dispose();

            penLineColor2.Dispose();
            penLineColor3.Dispose();
            penLineColor4.Dispose();
            penLineColor5.Dispose();
        }





        // DrawCancelSetDirViewer
        // 
        // Draws a four button, button bar graphics control for the 
        // CANCEL, SET DIR, REFRESH and VIEWER buttons.
        // 
        // Inputs:
        // -- PictureBox picBtnX:  Picture box to draw to.
        // -- intBorderThickness:  Border thickness for the buttons.
        // -- intIndex:  Current button index to set to selected / 
        // deselected.
        // -- intCount:  Number of buttons to draw to the picture 
        // box.
        // 
        // Global and file level variables used:
        // -- mintColor
        // -- mstrGUIControlTextureFileSpec
        // -- mstrCurrentTextureFileSpec
        // -- mTextureBitmap
        // -- mTextureBrush1
        // 
        // Methods Called:
        // -- Color.FromArgb();
        // -- Convert.ToString();
        // -- Convert.ToInt32();
        // -- GraphicsPath.AddLine();
        // -- new System.Drawing.Bitmap();
        // -- System.Drawing.Graphics.FromImage();
        // -- Graphics.DrawPath();
        // -- Graphics.FillRectangle();
        // -- Graphics.DrawPath();
        // -- Graphics.DrawString();
        // -- Brush.Dispose();
        // -- Pen.Dispose();
        // -- Pen.Dispose();
        // -- Pen.Dispose();
        // -- Pen.Dispose();
        // -- GraphicsPath.CloseFigure();
        // -- GraphicsPath.CloseFigure();
        // -- GraphicsPath.CloseFigure();
        // -- GraphicsPath.CloseFigure();
        // -- Graphics.Dispose();
        // -- new SolidBrush();
        private void DrawCancelSetDirViewer(PictureBox picBtnX, int intBorderThickness, int intIndex, int intCount)
        {
            // This uses the same colour row 10 as the MPOS/WPOS bar, but maps the slots
            // differently. Here slots 0 and 1 shade every face, and slots 8 through 11 colour the
            // four border paths.
            int i = 10;       // first color index for selected/deselected toolbar
            Rectangle rect = new Rectangle();
            Bitmap bmp = new Bitmap(picBtnX.Width, picBtnX.Height);

            int color0 = 0;
            Color penColor1 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor2 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor3 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor4 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor5 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor6 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor7 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color textColor1 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor1 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor8 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor9 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;
            Color lineColor10 = Color.FromArgb(mintColor[i, color0, 0], mintColor[i, color0, 1], mintColor[i, color0, 2], mintColor[i, color0, 3]);
            color0++;

            GraphicsPath rightLine = new GraphicsPath();
            GraphicsPath littleLineRight = new GraphicsPath();
            GraphicsPath bottomLine = new GraphicsPath();
            GraphicsPath leftLine = new GraphicsPath();
            GraphicsPath littleLineLeft = new GraphicsPath();

            Point p1 = new Point(); //point 1
            Point p2 = new Point(); //point 2

            Pen penLineColor2 = new Pen(lineColor1);
            Pen penLineColor3 = new Pen(lineColor8);
            Pen penLineColor4 = new Pen(lineColor9);
            Pen penLineColor5 = new Pen(lineColor10);
            Brush textBrush1 = new SolidBrush(textColor1);

            Graphics g = System.Drawing.Graphics.FromImage(bmp);

            // This shares the texture cache with DrawMPOSWPOSToolbar. Switching between the two
            // bars reloads the file only when the spec at index 10 has changed.
            String textureFileSpec2 = mstrGUIControlTextureFileSpec[10];
            if (mstrCurrentTextureFileSpec != textureFileSpec2)
            {
                mstrCurrentTextureFileSpec = textureFileSpec2;

                mTextureBitmap = (System.Drawing.Bitmap)Bitmap.FromFile(textureFileSpec2);
                mTextureBrush1.Dispose();
                mTextureBrush1 = new TextureBrush(mTextureBitmap, new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
            }

            g.FillRectangle(mTextureBrush1, picBtnX.ClientRectangle);

            // Integer division gives the button width, and intCount must not be 0.
            LinearGradientBrush gradient = new LinearGradientBrush(picBtnX.ClientRectangle, penColor1, lineColor2, 90);

            int j = picBtnX.Width / intCount;
            int intSelected = 0;
            int intHeight = picBtnX.Height;
            for (int cnt2 = 0; cnt2 < intCount; cnt2++)
            {
                if (intIndex == cnt2)   // selected
                {
                    intSelected = 0;
                }
                else    // unselected
                {
                    intSelected = 0;
                }

                // These bands are taller than on the MPOS/WPOS bar. For example, a height of 40
                // gives 10 for the top band, 4 for the middle band and 26 for the lower band.
                int intUpperPicBoxHeight = Convert.ToInt32(intHeight * 0.26);       // percent portion of height of picture box (upper round part)
                int intMaskBorderThickness = Convert.ToInt32(intHeight * 0.10);    // percent portion of height of picture box (middle masking color)
                rect = new Rectangle(cnt2 * j, 0, j, intUpperPicBoxHeight);
                Rectangle rect1 = new Rectangle(cnt2 * j, intUpperPicBoxHeight, j, intMaskBorderThickness);
                Rectangle rect2 = new Rectangle(cnt2 * j, intUpperPicBoxHeight + intMaskBorderThickness, j, intHeight - intUpperPicBoxHeight - intMaskBorderThickness);

                // Every face uses the same colours, so the chosen index makes no visible
                // difference to the shading.
                gradient = new LinearGradientBrush(rect, penColor1, lineColor2, 90);
                g.FillRectangle(gradient, rect);
                gradient = new LinearGradientBrush(rect1, lineColor2, lineColor2, 90);     // masking
                g.FillRectangle(gradient, rect1);
                gradient = new LinearGradientBrush(rect2, lineColor2, penColor1, 90);
                g.FillRectangle(gradient, rect2);

                for (int cnt = 0; cnt < (intBorderThickness - intSelected); cnt++)
                {
                    p1.X = cnt2 * j + cnt;
                    p1.Y = cnt;
                    p2.X = (cnt2 + 1) * j - cnt;
                    p2.Y = cnt;

                    rightLine.AddLine(p1, p2);

                    p1.X = cnt2 * j + cnt;
                    p1.Y = picBtnX.Height - cnt;
                    p2.X = (cnt2 + 1) * j - cnt;
                    p2.Y = picBtnX.Height - cnt;

                    littleLineRight.AddLine(p1, p2);

                    p1.X = cnt2 * j + cnt;
                    p1.Y = cnt;
                    p2.X = cnt2 * j + cnt;
                    p2.Y = picBtnX.Height - cnt;

                    bottomLine.AddLine(p1, p2);

                    p1.X = (cnt2 + 1) * j - cnt;
                    p1.Y = cnt;
                    p2.X = (cnt2 + 1) * j - cnt;
                    p2.Y = picBtnX.Height - cnt;

                    leftLine.AddLine(p1, p2);
                    rightLine.CloseFigure();
                    littleLineRight.CloseFigure();
                    bottomLine.CloseFigure();
                    leftLine.CloseFigure();
                }

                g.DrawPath(penLineColor2, rightLine);
                g.DrawPath(penLineColor3, littleLineRight);
                g.DrawPath(penLineColor4, bottomLine);
                g.DrawPath(penLineColor5, leftLine);
                Font txtFont = new Font("Microsoft Sans Serif", 12);
                // The text starts 8 px past the border and 11 px down. GenericTypographic removes
                // the padding, so these offsets are exact.
                rect.X = rect.X + intBorderThickness + 8;
                rect.Y = rect.Y + 11;

                Rectangle rectShadow = rect;
                rectShadow.X = rect.X + 1;
                rectShadow.Y = rect.Y + 1;

                // Indexes 0 to 3 map to Cancel, Set Dir, Refresh and Viewer. Any further button is
                // left without a label.
                if (cnt2 == 0)      // CANCEL
                {
                    g.DrawString(Convert.ToString("Cancel"), txtFont, textBrush1, rect, StringFormat.GenericTypographic);
                }
                else if (cnt2 == 1)  // SET DIR
                {
                    g.DrawString(Convert.ToString("Set Dir"), txtFont, textBrush1, rect, StringFormat.GenericTypographic);
                }
                else if (cnt2 == 2) // REFRESH
                {
                    // Refresh is nudged 2 px left of the common text position.
                    rect.X = rect.X - 2;
                    g.DrawString(Convert.ToString("Refresh"), txtFont, textBrush1, rect, StringFormat.GenericTypographic);
                }
                else if (cnt2 == 3) // VIEWER
                {
                    g.DrawString(Convert.ToString("Viewer"), txtFont, textBrush1, rect, StringFormat.GenericTypographic);
                }
            }

            // The picture box keeps the bitmap as its Image, so the bitmap is not disposed here.
            picBtnX.Image = bmp;

            g.Dispose();
            bmp = null;

            gradient.Dispose();
            textBrush1.Dispose();

            rightLine.Dispose();
            littleLineRight.Dispose();
            bottomLine.Dispose();
            leftLine.Dispose();
            littleLineLeft.Dispose();

            penLineColor2.Dispose();
            penLineColor3.Dispose();
            penLineColor4.Dispose();
            penLineColor5.Dispose();
        }

#endregion 

        #endregion Mouse / IO Hardware Graphics for CNC Real-Time Monitor



    }
}
