#region Namespace Inclusions

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Management;
using System.Drawing.Imaging;
using AForge.Video;
using AForge.Video.DirectShow;
using WMPLib;

#endregion

namespace IxneRio
{
    #region Main Class

    public partial class frmMain : Form
    {
        /// <summary>
        /// Renders intCount equal-width segments into one bitmap and assigns it to picBtnX.Image;
        /// the segment at intIndex gets a border one pixel thinner. intCount must be at least 1 or
        /// the width division throws.
        /// </summary>
        private void DrawSaveCNCSettingsButton(PictureBox picBtnX, int intBorderThickness, int intIndex, int intCount)
        {
            //--------------------------------------------------
            //-- STEP 1 : Initialize variables
            //--------------------------------------------------
            int intGUIControlID = 10;
            Rectangle recBounds;

            int v; //-- Control index No that will be used to reference 'Control Color Union' element in mintColor array
            int intButtonHeight;

            //--------------------------------------------------
            //-- STEP 2 : Read in texture bitmap for the specific control - Refresh Brush if control is changed
            //--------------------------------------------------
            Bitmap bitTexture = new Bitmap(picBtnX.Width, picBtnX.Height);
            Graphics grpFinalImage = Graphics.FromImage(bitTexture);

            //-- Setting new mTextureBitmap and TextureBrush1 if the control was changed
            string strTextureFileSpec = mstrGUIControlTextureFileSpec[intGUIControlID];
            // The texture file is reloaded only when this control's file spec differs from the one
            // last loaded, so consecutive draws of the same control reuse the cached brush and
            // bitmap.
            if (mstrCurrentTextureFileSpec != strTextureFileSpec)
            {
                mstrCurrentTextureFileSpec = strTextureFileSpec;
                // The old brush is disposed before it is replaced, so mTextureBrush1 must already
                // hold a brush the first time a new file spec arrives.
                mTextureBitmap = (Bitmap)Image.FromFile(strTextureFileSpec);
                mTextureBrush1.Dispose();
                mTextureBrush1 = new TextureBrush(mTextureBitmap, new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
            }

            //-- Write Texture Bitmap to the Button
            grpFinalImage.FillRectangle(mTextureBrush1, picBtnX.ClientRectangle);

            //--------------------------------------------------
            //-- STEP 3 : Define pens, paths, points, brushes, and graphic styles
            //--------------------------------------------------
            //-- Pens
            v = 0;

            // Twelve colours are read in fixed order from slots 0 to 11 of this control's row in
            // mintColor; each slot holds four ints passed to FromArgb as alpha, red, green, blue,
            // each of which must be 0 to 255.
            Color c = Color.FromArgb(mintColor[intGUIControlID, v, 0],
                                     mintColor[intGUIControlID, v, 1],
                                     mintColor[intGUIControlID, v, 2],
                                     mintColor[intGUIControlID, v, 3]); v = v + 1;

            Color d = Color.FromArgb(mintColor[intGUIControlID, v, 0],
                                     mintColor[intGUIControlID, v, 1],
                                     mintColor[intGUIControlID, v, 2],
                                     mintColor[intGUIControlID, v, 3]); v = v + 1;

            Color e = Color.FromArgb(mintColor[intGUIControlID, v, 0],
                                     mintColor[intGUIControlID, v, 1],
                                     mintColor[intGUIControlID, v, 2],
                                     mintColor[intGUIControlID, v, 3]); v = v + 1;

            Color g = Color.FromArgb(mintColor[intGUIControlID, v, 0],
                                     mintColor[intGUIControlID, v, 1],
                                     mintColor[intGUIControlID, v, 2],
                                     mintColor[intGUIControlID, v, 3]); v = v + 1;

            Color h = Color.FromArgb(mintColor[intGUIControlID, v, 0],
                                     mintColor[intGUIControlID, v, 1],
                                     mintColor[intGUIControlID, v, 2],
                                     mintColor[intGUIControlID, v, 3]); v = v + 1;

            Color k = Color.FromArgb(mintColor[intGUIControlID, v, 0],
                                     mintColor[intGUIControlID, v, 1],
                                     mintColor[intGUIControlID, v, 2],
                                     mintColor[intGUIControlID, v, 3]); v = v + 1;

            Color start = Color.FromArgb(mintColor[intGUIControlID, v, 0],
                                     mintColor[intGUIControlID, v, 1],
                                     mintColor[intGUIControlID, v, 2],
                                     mintColor[intGUIControlID, v, 3]); v = v + 1;

            Color end = Color.FromArgb(mintColor[intGUIControlID, v, 0],
                                     mintColor[intGUIControlID, v, 1],
                                     mintColor[intGUIControlID, v, 2],
                                     mintColor[intGUIControlID, v, 3]); v = v + 1;

            Color y = Color.FromArgb(mintColor[intGUIControlID, v, 0],
                                     mintColor[intGUIControlID, v, 1],
                                     mintColor[intGUIControlID, v, 2],
                                     mintColor[intGUIControlID, v, 3]); v = v + 1;

            Color z = Color.FromArgb(mintColor[intGUIControlID, v, 0],
                                     mintColor[intGUIControlID, v, 1],
                                     mintColor[intGUIControlID, v, 2],
                                     mintColor[intGUIControlID, v, 3]); v = v + 1;

            Color aa = Color.FromArgb(mintColor[intGUIControlID, v, 0],
                                     mintColor[intGUIControlID, v, 1],
                                     mintColor[intGUIControlID, v, 2],
                                     mintColor[intGUIControlID, v, 3]); v = v + 1;

            Color bb = Color.FromArgb(mintColor[intGUIControlID, v, 0],
                                     mintColor[intGUIControlID, v, 1],
                                     mintColor[intGUIControlID, v, 2],
                                     mintColor[intGUIControlID, v, 3]); v = v + 1;

            // Slots 8 to 11 are the four border pens; slots 6 and 7 feed the solid brushes, and
            // only the slot 7 brush is used, for the caption.
            Pen penEndColor = new Pen(y);
            Pen penLtTop = new Pen(z);
            Pen penRtTop = new Pen(aa);
            Pen penRtBottom = new Pen(bb);

            //-- Paths that define borders and button fill
            GraphicsPath myPathLtTop = new GraphicsPath();
            GraphicsPath myPathRtTop = new GraphicsPath();
            GraphicsPath myPathLtBottom = new GraphicsPath();
            GraphicsPath myPathRtBottom = new GraphicsPath();
            GraphicsPath myPath = new GraphicsPath();
            Point myPointEnd = new Point();
            Point myPointStart = new Point();

            //-- Brushes
            System.Drawing.Brush brushStart;
            System.Drawing.Brush brushEnd;
            System.Drawing.Drawing2D.LinearGradientBrush myLinearGradientBrush;

            brushStart = new System.Drawing.SolidBrush(start);
            brushEnd = new System.Drawing.SolidBrush(end);

            myLinearGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(picBtnX.ClientRectangle, c, d, 90);

            //--------------------------------------------------
            //-- STEP 4 : Draw Save CNC Settings button
            //--------------------------------------------------
            int w,i, j;
            int intButtonPressed;
            // Integer division drops the remainder, so with a width of 250 and 3 segments each is
            // 83 wide and the rightmost 1 pixel keeps only the texture.
            int intButtonWidth = picBtnX.Width / intCount;

            intButtonHeight = picBtnX.Height;

            for (w = 0; w < intCount; w++)
            {
                //-- Down Value that will be used to draw shadow effect
                if (intIndex == w)
                {
                    // A pressed segment draws one fewer border line, giving it the thinner, sunken
                    // look.
                    intButtonPressed = 1;
                }
                else
                {
                    intButtonPressed = 0;
                }

                //-- Heights of the upper and middle band of the button
                int intButtonHeightVirtual = Convert.ToInt32(intButtonHeight * 0.4);
                int bottomHeight = Convert.ToInt32(intButtonHeight * 0.06);

                int start_x_draw = w * intButtonWidth;

                //-- Position of the button
                recBounds = new Rectangle(start_x_draw, 0, intButtonWidth, intButtonHeightVirtual);

                //-- Bottom of the button
                Rectangle recBottomBg = new Rectangle(start_x_draw, intButtonHeightVirtual, intButtonWidth, bottomHeight);

                //-- background of the button
                Rectangle recBounds2 = new Rectangle(start_x_draw,
                    intButtonHeightVirtual + bottomHeight,
                    intButtonWidth, intButtonHeight - intButtonHeightVirtual - bottomHeight);


                // j is the segment's right edge, which is also the left edge of the next segment,
                // so neighbouring borders share a column.
                j = (w + 1) * intButtonWidth;

                //-- Draw button
                myLinearGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(recBounds, c, d, 90);
                grpFinalImage.FillRectangle(myLinearGradientBrush, recBounds);

                myLinearGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(recBottomBg, d, d, 90);
                grpFinalImage.FillRectangle(myLinearGradientBrush, recBottomBg);


                myLinearGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(recBounds2, d, c, 90);
                grpFinalImage.FillRectangle(myLinearGradientBrush, recBounds2);

                //-- Calculate Button Borders
                for (i = 0; i < (intBorderThickness - intButtonPressed); i = i + 1)
                {
                    //-- Left Top Point
                    myPointEnd.X = start_x_draw + i;
                    myPointEnd.Y = 0 + i;
                    //-- Right Top Point
                    myPointStart.X = j - i;
                    myPointStart.Y = 0 + i;
                    myPathLtTop.AddLine(myPointEnd, myPointStart);

                    //-- Left Bottom Point
                    myPointEnd.X = start_x_draw + i;
                    // The bottom line starts at picBtnX.Height, one row below the last visible
                    // pixel, so the outermost bottom line falls outside the bitmap.
                    myPointEnd.Y = picBtnX.Height - i;
                    //-- Right Bottom
                    myPointStart.X = j - i;
                    myPointStart.Y = picBtnX.Height - i;
                    myPathLtBottom.AddLine(myPointEnd, myPointStart);

                    //-- Left Top Point
                    myPointEnd.X = start_x_draw + i;
                    myPointEnd.Y = 0 + i;
                    //-- Left Bottom Point
                    myPointStart.X = start_x_draw + i;
                    myPointStart.Y = picBtnX.Height - i;
                    myPathRtTop.AddLine(myPointEnd, myPointStart);

                    //-- Right Top Point
                    myPointEnd.X = j - i;
                    myPointEnd.Y = 0 + i;
                    //-- Right Bottom Point
                    myPointStart.X = j - i;
                    myPointStart.Y = picBtnX.Height - i;
                    myPathRtBottom.AddLine(myPointEnd, myPointStart);

                    //-- Close Out the Path
                    myPathLtTop.CloseFigure();
                    myPathLtBottom.CloseFigure();
                    myPathRtTop.CloseFigure();
                    myPathRtBottom.CloseFigure();
                }

                // The paths are never reset between segments, so each segment redraws the borders
                // of all earlier segments again with the same pens.
                grpFinalImage.DrawPath(penEndColor, myPathLtTop);
                grpFinalImage.DrawPath(penLtTop, myPathLtBottom);
                grpFinalImage.DrawPath(penRtTop, myPathRtTop);
                grpFinalImage.DrawPath(penRtBottom, myPathRtBottom);


                //--------------------------------------------------
                //-- STEP 5 : Write Button Text and set z-Order of the bitmap
                //--------------------------------------------------
                Font fntBtnFnt = new Font("Microsoft Sans Serif", 9);

                // The caption is inset by the border thickness plus 10 pixels horizontally and 6
                // pixels vertically from the segment's top-left corner, and its box is extended to
                // the full control height.
                recBounds.X = recBounds.X + intBorderThickness + 10;
                recBounds.Y = recBounds.Y + 6;
                recBounds.Height = intButtonHeight;
                //-- Draw Text
                Rectangle recBounds3 = recBounds;
                recBounds3.X = recBounds.X + 1;
                recBounds3.Y = recBounds.Y + 1;
                recBounds3.Height = intButtonHeight;

                // The caption is drawn on the first segment only and is not limited to that
                // segment's width.
                if (w == 0)
                {
                    grpFinalImage.DrawString(Convert.ToString("Save CNC Settings"), fntBtnFnt, brushEnd, recBounds, StringFormat.GenericTypographic);
                }
            }

            // The picture box keeps a reference to this bitmap, so the bitmap is not disposed
            // here, unlike the other drawing objects below.
            picBtnX.Image = bitTexture;

            grpFinalImage.Dispose();
            // Only the last gradient brush created is disposed here.
            myLinearGradientBrush.Dispose();
            brushEnd.Dispose();
            brushStart.Dispose();
            myPathLtTop.Dispose();
            myPathLtBottom.Dispose();
            myPathRtTop.Dispose();
            myPathRtBottom.Dispose();
            myPath.Dispose();
            penEndColor.Dispose();
            penLtTop.Dispose();
            penRtTop.Dispose();
            penRtBottom.Dispose();
        }
    }

    #endregion
}
