using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Windows.Forms;
using WMPLib;

namespace IxneRio
{
    partial class frmMain
    {
        /// <summary>
        /// Paints one axis-label panel as a grid of intRows by intColumns cells. Row 0 is labelled
        /// X, row 1 Y, row 2 Z and row 3 A. The result is handed to picBtnX as a new bitmap, so
        /// nothing is drawn onto the control directly.
        /// </summary>
        private void DrawXYZA(PictureBox picBtnX, int intBorderThickness, int intIndexRow, int intIndexColumn, int intRows, int intColumns)
        {
            Rectangle rectGraphSquare;
            Bitmap bmpBtnX;
            Graphics grfBtnX;
            LinearGradientBrush grbGradientBrush1;

            GraphicsPath gphPath1 = new GraphicsPath();
            GraphicsPath gphPath2 = new GraphicsPath();
            GraphicsPath gphPath3 = new GraphicsPath();
            GraphicsPath gphPath4 = new GraphicsPath();
            GraphicsPath gphPath5 = new GraphicsPath();
            Point ptStart = new Point();
            Point ptEnd = new Point();

            // Slot 10 of the theme tables holds the GUI control colours and texture. All three
            // panel painters read the same slot, so the panels share one look.
            int intID = 10;     //GUI control

            // The theme colours are read in a fixed order: gradient from, gradient to, four button
            // borders, text, text back, then the four path pens. Each colour is four ARGB
            // components from mintColor, so every component must be in 0..255 or Color.FromArgb
            // throws.
            int intColorIndex = 0;
            System.Drawing.Color clFromColor = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex,2], mintColor[intID, intColorIndex,3]);
            intColorIndex++;
            System.Drawing.Color clToColor = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clButtonBorder1 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clButtonBorder2 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clButtonBorder3 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clButtonBorder4 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clTextColor = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clTextBackColor = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;

            System.Drawing.Color clPath1 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clPath2 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clPath3 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clPath4 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;

            Pen myPen1 = new Pen(clPath1);
            Pen myPen2 = new Pen(clPath2);
            Pen myPen3 = new Pen(clPath3);
            Pen myPen4 = new Pen(clPath4);

            Brush btrTextColor = new SolidBrush(clTextBackColor);
            Brush btrTextBackColor = new SolidBrush(clTextColor);

            bmpBtnX = new Bitmap(picBtnX.Width, picBtnX.Height);
            grfBtnX = System.Drawing.Graphics.FromImage(bmpBtnX);

            // The texture brush is cached in fields and shared by all panel painters. It is
            // rebuilt only when the configured file changes, so repeated repaints do not reload
            // the image from disk.
            string mstrNewTextureFileSpec = mstrGUIControlTextureFileSpec[10];
            if (mstrCurrentTextureFileSpec != mstrNewTextureFileSpec)
            {
                // The new file name is recorded before loading. If FromFile then throws, the name
                // already matches, so later calls keep the old brush and do not try the reload again.
                mstrCurrentTextureFileSpec = mstrNewTextureFileSpec;
                // The old brush is released before it is replaced. mTextureBrush1 must therefore
                // already hold a brush before the first call.
                mTextureBitmap = (Bitmap)Bitmap.FromFile(mstrNewTextureFileSpec);
                mTextureBrush1.Dispose();
                mTextureBrush1 = new TextureBrush(mTextureBitmap, new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
            }

            // The texture covers the whole control first. Any pixels left over by the integer cell
            // division below keep showing the texture.
            grfBtnX.FillRectangle(mTextureBrush1, picBtnX.ClientRectangle);

            // Create a simple highlight layer
            grbGradientBrush1 = new LinearGradientBrush(picBtnX.ClientRectangle, clFromColor, clToColor, 90f);

            // Integer division drops the remainder. For example, a 203-pixel width over 2 columns
            // gives 101-pixel cells and leaves 1 pixel of texture at the right edge. intColumns
            // and intRows must be non-zero.
            int intWidth = picBtnX.Width / intColumns;
            int intHeight = picBtnX.Height / intRows;

            int intCounterLess = 0;

            for (int intRowCounter = 0; intRowCounter < intRows; intRowCounter++)
            {
                // With the fourth axis hidden, row 3 is skipped entirely. It gets no gradient, no
                // label and no border lines, so that area shows only the texture.
                if (mintHide4thAxis == 1 && intRowCounter == 3)
                {
                    continue;
                }
                for (int intColumnCounter = 0; intColumnCounter < intColumns; intColumnCounter++)
                {
                    intCounterLess = 0;

                    if (intColumnCounter == 0)
                    {
                        rectGraphSquare = new Rectangle(intColumnCounter * intWidth, intRowCounter * intHeight, intWidth, intHeight);
                    }
                    else
                    {
                        rectGraphSquare = new Rectangle(intColumnCounter * intWidth, intRowCounter * intHeight, intWidth, intHeight);
                    }

                    // Each cell is split into three bands: a 30% top highlight, a 6% divider and
                    // the remainder. With a 50-pixel cell that is 15, 3 and 32 pixels.
                    // Convert.ToInt32 rounds to nearest, with ties going to the even value.
                    int intHeight1 = Convert.ToInt32(intHeight * 0.3);
                    int intHeight2 = Convert.ToInt32(intHeight * 0.06);

                    rectGraphSquare = new Rectangle(intColumnCounter * intWidth, intRowCounter * intHeight, intWidth, intHeight1);
                    Rectangle r2 = new Rectangle(intColumnCounter * intWidth, intRowCounter * intHeight + intHeight1, intWidth, intHeight2);
                    Rectangle r3 = new Rectangle(intColumnCounter * intWidth, intRowCounter * intHeight + intHeight1 + intHeight2, intWidth, intHeight - intHeight1 - intHeight2);

                    // The top band fades from the "to" colour into the "from" colour, and the
                    // lower band fades back. This gives the raised look, and it is the reverse of
                    // the order used by the Set/0 and Text/List buttons.
                    grbGradientBrush1 = new LinearGradientBrush(rectGraphSquare, clToColor, clFromColor, 90f);

                    grfBtnX.FillRectangle(grbGradientBrush1, rectGraphSquare);

                    // Both ends of the divider brush are the same colour, so the divider is a flat
                    // stripe.
                    grbGradientBrush1 = new LinearGradientBrush(r2, clFromColor, clFromColor, 90f);

                    grfBtnX.FillRectangle(grbGradientBrush1, r2);

                    grbGradientBrush1 = new LinearGradientBrush(r3, clFromColor, clToColor, 90f);

                    grfBtnX.FillRectangle(grbGradientBrush1, r3);

                    // One line is added per pixel of border thickness, each stepped one pixel
                    // further in, to build a thick edge out of 1-pixel pens. intCounterLess stays
                    // 0 here, so the count is always intBorderThickness.
                    for (int intCounter = 0; intCounter < intBorderThickness - intCounterLess; intCounter++)
                    {
                        //top
                        ptStart.X = intColumnCounter * intWidth + intCounter;
                        ptStart.Y = intRowCounter * intHeight + intCounter;
                        ptEnd.X = (intColumnCounter + 1) * intWidth - intCounter;
                        ptEnd.Y = intRowCounter * intHeight + intCounter;
                        gphPath1.AddLine(ptStart, ptEnd);

                        //bottom
                        ptStart.X = intColumnCounter * intWidth + intCounter;
                        ptStart.Y = (intRowCounter + 1) * intHeight - intCounter - 1;
                        ptEnd.X = (intColumnCounter + 1) * intWidth - intCounter;
                        ptEnd.Y = (intRowCounter + 1) * intHeight - intCounter - 1;
                        gphPath2.AddLine(ptStart, ptEnd);

                        //left
                        ptStart.X = intColumnCounter * intWidth + intCounter;
                        ptStart.Y = intRowCounter * intHeight - intCounter;
                        ptEnd.X = intColumnCounter * intWidth + intCounter;
                        ptEnd.Y = (intRowCounter + 1) * intHeight - intCounter;
                        gphPath3.AddLine(ptStart, ptEnd);

                        //right
                        ptStart.X = (intColumnCounter + 1) * intWidth - intCounter - 1;
                        ptStart.Y = intRowCounter * intHeight - intCounter;
                        ptEnd.X = (intColumnCounter + 1) * intWidth - intCounter - 1;
                        ptEnd.Y = (intRowCounter + 1) * intHeight - intCounter;
                        gphPath4.AddLine(ptStart, ptEnd);

                        // Closing the figure after each line keeps successive lines as separate
                        // figures. Otherwise DrawPath would join them with connecting segments.
                        gphPath1.CloseFigure();
                        gphPath2.CloseFigure();
                        gphPath3.CloseFigure();
                        gphPath4.CloseFigure();
                    }

                    Font f1 = new Font("Microsoft Sans Serif", 20);
                    // The label is offset past the border thickness plus a 10-pixel margin, and 10
                    // pixels down from the top of the cell.
                    rectGraphSquare.X = rectGraphSquare.X + intBorderThickness + 10;
                    rectGraphSquare.Y = rectGraphSquare.Y + 10;
                    Rectangle r4 = rectGraphSquare;
                    r4.X = rectGraphSquare.X + 1;
                    r4.X = rectGraphSquare.X + 1;
                    if (intRowCounter == 0)
                    {
                        grfBtnX.DrawString("X", f1, btrTextColor, rectGraphSquare, StringFormat.GenericTypographic);
                    }
                    else
                    {
                        if (intRowCounter == 1)
                        {
                            grfBtnX.DrawString("Y", f1, btrTextColor, rectGraphSquare, StringFormat.GenericTypographic);
                        }
                        else
                        {
                            if (intRowCounter == 2)
                            {
                                grfBtnX.DrawString("Z", f1, btrTextColor, rectGraphSquare, StringFormat.GenericTypographic);
                            }
                            else
                            {
                                if (intRowCounter == 3)
                                {
                                    grfBtnX.DrawString("A", f1, btrTextColor, rectGraphSquare, StringFormat.GenericTypographic);
                                }
                            }
                        }
                    }
                }

                // All four border paths are stroked with their own theme pen, in the order top,
                // bottom, left, right.
                grfBtnX.DrawPath(myPen1, gphPath1);      //top border
                grfBtnX.DrawPath(myPen2, gphPath2);      //bottom border
                grfBtnX.DrawPath(myPen3, gphPath3);      //left border
                grfBtnX.DrawPath(myPen4, gphPath4);      //right border
            }

            // The control takes the finished bitmap. The bitmap itself is not disposed here,
            // because the control still displays it.
            picBtnX.Image = bmpBtnX;

            grfBtnX.Dispose();
            grbGradientBrush1.Dispose();
            myPen1.Dispose();
            myPen2.Dispose();
            myPen3.Dispose();
            myPen4.Dispose();

            gphPath1.Dispose();
            gphPath2.Dispose();
            gphPath3.Dispose();
            gphPath4.Dispose();
            gphPath5.Dispose();
        }

        /// <summary>
        /// Paints the per-axis "Set" and "0" button grid. Column 0 shows "Set" and every other
        /// column shows "0". It uses the same theme slot, texture and border building as the axis
        /// panel, but with different band proportions and text placement.
        /// </summary>
        private void DrawSetZeroButtons(PictureBox picBtnX, int intBorderThickness, int intIndexRow, int intIndexColumn, int intRows, int intColumns)
        {
            Rectangle rectGraphSquare;
            Bitmap bmpBtnX;
            Graphics grfBtnX;
            LinearGradientBrush grbGradientBrush1;

            GraphicsPath gphPath1 = new GraphicsPath();
            GraphicsPath gphPath2 = new GraphicsPath();
            GraphicsPath gphPath3 = new GraphicsPath();
            GraphicsPath gphPath4 = new GraphicsPath();
            GraphicsPath gphPath5 = new GraphicsPath();

            // This is the same theme slot 10 as the axis panel, so both panels stay
            // colour-matched.
            int intID = 10; //GUI control

            int intColorIndex = 0;
            System.Drawing.Color clFromColor = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clToColor = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clButtonBorder1 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clButtonBorder2 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clButtonBorder3 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clButtonBorder4 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clTextColor = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clTextBackColor = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;

            System.Drawing.Color clPath1 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clPath2 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clPath3 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clPath4 = Color.FromArgb(mintColor[intID, intColorIndex, 0],
                mintColor[intID, intColorIndex, 1], mintColor[intID, intColorIndex, 2], mintColor[intID, intColorIndex, 3]);
            intColorIndex++;

            Point ptStart = new Point();
            Point ptEnd = new Point();

            Pen myPen1 = new Pen(clPath1);
            Pen myPen2 = new Pen(clPath2);
            Pen myPen3 = new Pen(clPath3);
            Pen myPen4 = new Pen(clPath4);

            Brush btrTextColor = new SolidBrush(clTextBackColor);
            Brush btrTextBackColor = new SolidBrush(clTextColor);

            bmpBtnX = new Bitmap(picBtnX.Width, picBtnX.Height);
            grfBtnX = System.Drawing.Graphics.FromImage(bmpBtnX);

            // This is the shared cached texture, reloaded only when the file name differs from the
            // cached one.
            string mstrNewTextureFileSpec = mstrGUIControlTextureFileSpec[10];
            if (mstrCurrentTextureFileSpec != mstrNewTextureFileSpec)
            {
                mstrCurrentTextureFileSpec = mstrNewTextureFileSpec;
                mTextureBitmap = (Bitmap)Bitmap.FromFile(mstrNewTextureFileSpec);
                mTextureBrush1.Dispose();
                mTextureBrush1 = new TextureBrush(mTextureBitmap, new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
            }

            grfBtnX.FillRectangle(mTextureBrush1, picBtnX.ClientRectangle);

            // Create a simple highlight layer
            grbGradientBrush1 = new LinearGradientBrush(picBtnX.ClientRectangle, clFromColor, clToColor, 90f);

            // Each cell gets an equal share of the control. Any remainder pixels keep the texture
            // background.
            int intWidth = picBtnX.Width / intColumns;
            int intHeight = picBtnX.Height / intRows;

            int intCounterLess = 0;

            for (int intRowCounter = 0; intRowCounter < intRows; intRowCounter++)
            {
                // Row 3 is left unpainted when the fourth axis is hidden, which matches the
                // axis-label panel beside it.
                if (mintHide4thAxis != 1 || intRowCounter != 3)
                {
                    for (int intColumnCounter = 0; intColumnCounter < intColumns; intColumnCounter++)
                    {
                        intCounterLess = 0;
                        if (intColumnCounter == 0)
                        {
                            rectGraphSquare = new Rectangle(intColumnCounter * intWidth, intRowCounter * intHeight, intWidth, intHeight);
                        }
                        else
                        {
                            rectGraphSquare = new Rectangle(intColumnCounter * intWidth, intRowCounter * intHeight, intWidth, intHeight);
                        }

                        // The top band here is 40% of the cell, against 30% on the axis panel.
                        // With a 50-pixel cell the bands are 20, 3 and 27 pixels.
                        int intHeight1 = Convert.ToInt32(intHeight * 0.4);
                        int intHeight2 = Convert.ToInt32(intHeight * 0.06);

                        rectGraphSquare = new Rectangle(intColumnCounter * intWidth, intRowCounter * intHeight, intWidth, intHeight1);
                        Rectangle r2 = new Rectangle(intColumnCounter * intWidth, intRowCounter * intHeight + intHeight1, intWidth, intHeight2);
                        Rectangle r3 = new Rectangle(intColumnCounter * intWidth, intRowCounter * intHeight + intHeight1 + intHeight2, intWidth, intHeight - intHeight1 - intHeight2);

                        // The gradient runs from→to on top and to→from below, which is the reverse
                        // of the axis panel.
                        grbGradientBrush1 = new LinearGradientBrush(rectGraphSquare, clFromColor, clToColor, 90f);

                        grfBtnX.FillRectangle(grbGradientBrush1, rectGraphSquare);

                        grbGradientBrush1 = new LinearGradientBrush(r2, clToColor, clToColor, 90f);

                        grfBtnX.FillRectangle(grbGradientBrush1, r2);

                        grbGradientBrush1 = new LinearGradientBrush(r3, clToColor, clFromColor, 90f);

                        grfBtnX.FillRectangle(grbGradientBrush1, r3);

                        // The thick border is built from one 1-pixel line per unit of
                        // intBorderThickness. A thickness of 0 or less draws no border lines.
                        for (int intCounter = 0; intCounter < intBorderThickness - intCounterLess; intCounter++)
                        {
                            //top
                            ptStart.X = intColumnCounter * intWidth + intCounter;
                            ptStart.Y = intRowCounter * intHeight + intCounter;
                            ptEnd.X = (intColumnCounter + 1) * intWidth - intCounter;
                            ptEnd.Y = intRowCounter * intHeight + intCounter;
                            gphPath1.AddLine(ptStart, ptEnd);

                            //bottom
                            ptStart.X = intColumnCounter * intWidth + intCounter;
                            ptStart.Y = (intRowCounter + 1) * intHeight - intCounter - 1;
                            ptEnd.X = (intColumnCounter + 1) * intWidth - intCounter;
                            ptEnd.Y = (intRowCounter + 1) * intHeight - intCounter - 1;
                            gphPath2.AddLine(ptStart, ptEnd);

                            //left
                            ptStart.X = intColumnCounter * intWidth + intCounter;
                            ptStart.Y = intRowCounter * intHeight - intCounter;
                            ptEnd.X = intColumnCounter * intWidth + intCounter;
                            ptEnd.Y = (intRowCounter + 1) * intHeight - intCounter;
                            gphPath3.AddLine(ptStart, ptEnd);

                            //right
                            ptStart.X = (intColumnCounter + 1) * intWidth - intCounter - 1;
                            ptStart.Y = intRowCounter * intHeight - intCounter;
                            ptEnd.X = (intColumnCounter + 1) * intWidth - intCounter - 1;
                            ptEnd.Y = (intRowCounter + 1) * intHeight - intCounter;
                            gphPath4.AddLine(ptStart, ptEnd);

                            gphPath1.CloseFigure();
                            gphPath2.CloseFigure();
                            gphPath3.CloseFigure();
                            gphPath4.CloseFigure();
                        }

                        Font f1 = new Font("Microsoft Sans Serif", 11);
                        // The text sits 5 pixels in from the border. It is moved 7 + 2 pixels down
                        // here and another 9 pixels below, 18 pixels in total from the top of the
                        // cell.
                        rectGraphSquare.X = rectGraphSquare.X + intBorderThickness + 5;
                        rectGraphSquare.Y = rectGraphSquare.Y + 7;
                        rectGraphSquare.Y = rectGraphSquare.Y + 2;
                        Rectangle r4 = rectGraphSquare;
                        if (intColumnCounter == 0)
                        {
                            r4.X = rectGraphSquare.X;
                            r4.Y = r4.Y + 9;
                            grfBtnX.DrawString("Set", f1, btrTextColor, r4, StringFormat.GenericTypographic);
                        }
                        else
                        {
                            f1 = new Font("Microsoft Sans Serif", 11);
                            // The single "0" glyph is shifted 7 more pixels right than "Set" so
                            // that it sits nearer the middle of its narrower text.
                            r4.X = rectGraphSquare.X + 7;
                            r4.Y = r4.Y + 9;
                            grfBtnX.DrawString("0", f1, btrTextColor, r4, StringFormat.GenericTypographic);
                        }
                    }
                }

                grfBtnX.DrawPath(myPen1, gphPath1);      //top border
                grfBtnX.DrawPath(myPen2, gphPath2);      //bottom border
                grfBtnX.DrawPath(myPen3, gphPath3);      //left border
                grfBtnX.DrawPath(myPen4, gphPath4);      //right border
            }

            // The bitmap stays owned by the control after this point and must not be disposed
            // here.
            picBtnX.Image = bmpBtnX;

            grfBtnX.Dispose();
            grbGradientBrush1.Dispose();
            btrTextColor.Dispose();
            btrTextBackColor.Dispose();

            gphPath1.Dispose();
            gphPath2.Dispose();
            gphPath3.Dispose();
            gphPath4.Dispose();
            gphPath5.Dispose();

            myPen1.Dispose();
            myPen2.Dispose();
            myPen3.Dispose();
            myPen4.Dispose();
        }

        /// <summary>
        /// Paints the Text/List/Clear strip as a single row of intCount buttons. Labels come from
        /// strText by column index, so intCount must not exceed its four entries.
        /// </summary>
        private void DrawTextListClear(PictureBox picBtnX, int intBorderThickness, int intIndex, int intCount)
        {
            // c is the theme slot, the same slot 10 used by the axis and Set/0 panels.
            int c = 10;
            Rectangle r;
            Bitmap bmpBtnX;
            Graphics grfBtnX;
            LinearGradientBrush grbGradientBrush1;

            bmpBtnX = new Bitmap(picBtnX.Width, picBtnX.Height);

            int intColorIndex = 0;
            System.Drawing.Color clFromColor = Color.FromArgb(mintColor[c, intColorIndex, 0],
                mintColor[c, intColorIndex, 1], mintColor[c, intColorIndex, 2], mintColor[c, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clToColor = Color.FromArgb(mintColor[c, intColorIndex, 0],
                mintColor[c, intColorIndex, 1], mintColor[c, intColorIndex, 2], mintColor[c, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clButtonBorder1 = Color.FromArgb(mintColor[c, intColorIndex, 0],
                mintColor[c, intColorIndex, 1], mintColor[c, intColorIndex, 2], mintColor[c, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clButtonBorder2 = Color.FromArgb(mintColor[c, intColorIndex, 0],
                mintColor[c, intColorIndex, 1], mintColor[c, intColorIndex, 2], mintColor[c, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clButtonBorder3 = Color.FromArgb(mintColor[c, intColorIndex, 0],
                mintColor[c, intColorIndex, 1], mintColor[c, intColorIndex, 2], mintColor[c, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clButtonBorder4 = Color.FromArgb(mintColor[c, intColorIndex, 0],
                mintColor[c, intColorIndex, 1], mintColor[c, intColorIndex, 2], mintColor[c, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clTextColor = Color.FromArgb(mintColor[c, intColorIndex, 0],
                mintColor[c, intColorIndex, 1], mintColor[c, intColorIndex, 2], mintColor[c, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clTextBackColor = Color.FromArgb(mintColor[c, intColorIndex, 0],
                mintColor[c, intColorIndex, 1], mintColor[c, intColorIndex, 2], mintColor[c, intColorIndex, 3]);
            intColorIndex++;

            System.Drawing.Color clPath1 = Color.FromArgb(mintColor[c, intColorIndex, 0],
                mintColor[c, intColorIndex, 1], mintColor[c, intColorIndex, 2], mintColor[c, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clPath2 = Color.FromArgb(mintColor[c, intColorIndex, 0],
                mintColor[c, intColorIndex, 1], mintColor[c, intColorIndex, 2], mintColor[c, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clPath3 = Color.FromArgb(mintColor[c, intColorIndex, 0],
                mintColor[c, intColorIndex, 1], mintColor[c, intColorIndex, 2], mintColor[c, intColorIndex, 3]);
            intColorIndex++;
            System.Drawing.Color clPath4 = Color.FromArgb(mintColor[c, intColorIndex, 0],
                mintColor[c, intColorIndex, 1], mintColor[c, intColorIndex, 2], mintColor[c, intColorIndex, 3]);
            intColorIndex++;

            Pen myPen1 = new Pen(clPath1);
            Pen myPen2 = new Pen(clPath2);
            Pen myPen3 = new Pen(clPath3);
            Pen myPen4 = new Pen(clPath4);

            GraphicsPath gphPath1 = new GraphicsPath();
            GraphicsPath gphPath2 = new GraphicsPath();
            GraphicsPath gphPath3 = new GraphicsPath();
            GraphicsPath gphPath4 = new GraphicsPath();
            GraphicsPath gphPath5 = new GraphicsPath();

            Point ptStart = new Point();
            Point ptEnd = new Point();

            Brush btrTextColor = new SolidBrush(clTextBackColor);
            Brush btrTextBackColor = new SolidBrush(clTextColor);

            grfBtnX = System.Drawing.Graphics.FromImage(bmpBtnX);

            // Create a simple highlight layer
            grbGradientBrush1 = new LinearGradientBrush(picBtnX.ClientRectangle, clFromColor, clToColor, 90f);

            // The width is divided by intCount + 1 because the last button is drawn two units
            // wide. With a 400-pixel control and 3 buttons, the units are 100 pixels, so the
            // buttons are 100, 100 and 200 pixels wide.
            int intWidth = picBtnX.Width / (intCount + 1);
            int intCounterLess = 0;
            int intHeight = picBtnX.Height;

            // This is the shared cached texture. The brush is swapped only when the configured
            // file changes.
            string mstrNewTextureFileSpec = mstrGUIControlTextureFileSpec[10];
            if (mstrCurrentTextureFileSpec != mstrNewTextureFileSpec)
            {
                mstrCurrentTextureFileSpec = mstrNewTextureFileSpec;
                mTextureBitmap = (Bitmap)Bitmap.FromFile(mstrNewTextureFileSpec);
                mTextureBrush1.Dispose();
                mTextureBrush1 = new TextureBrush(mTextureBitmap, new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
            }

            grfBtnX.FillRectangle(mTextureBrush1, picBtnX.ClientRectangle);

            string[] strText = { "Text", "List", "Clear", "Text-2-List" };

            for (int intColumnCounter = 0; intColumnCounter < intCount; intColumnCounter++)
            {
                // The bands here are 30% and 5% of the full control height. With a 40-pixel
                // control they are 12, 2 and 26 pixels.
                int intHeight1 = Convert.ToInt32(intHeight * 0.30);
                int intHeight2 = Convert.ToInt32(intHeight * 0.05);

                int intWidthX = intWidth;
                // The last button spans two width units, so the strip fills the extra unit
                // reserved by the divisor above.
                if (intColumnCounter == intCount - 1)
                {
                    intWidthX = intWidth * 2;
                }
                r = new Rectangle(intColumnCounter * intWidth, 0, intWidthX, intHeight1);
                Rectangle r2 = new Rectangle(intColumnCounter * intWidth, intHeight1, intWidthX, intHeight2);
                Rectangle r3 = new Rectangle(intColumnCounter * intWidth, intHeight1 + intHeight2, intWidthX, intHeight - intHeight1 - intHeight2);

                // The top highlight is brightened by 40% per channel and clamped to 255, keeping
                // the original alpha. A channel of 200 gives 280, which is clamped to 255; a
                // channel of 100 gives 140.
                int intR = Convert.ToInt32(clFromColor.R * 1.4);
                if (intR > 255) intR = 255;
                int intG = Convert.ToInt32(clFromColor.G * 1.4);
                if (intG > 255) intG = 255;
                int intB = Convert.ToInt32(clFromColor.B * 1.4);
                if (intB > 255) intB = 255;

                System.Drawing.Color newColor = Color.FromArgb(clFromColor.A, intR, intG, intB);


                grbGradientBrush1 = new LinearGradientBrush(r, newColor, clToColor, 90f);

                grfBtnX.FillRectangle(grbGradientBrush1, r);

                // Both ends of the divider brush use the same colour, giving a flat stripe between
                // the two gradients.
                grbGradientBrush1 = new LinearGradientBrush(r2, clToColor, clToColor, 90f);

                grfBtnX.FillRectangle(grbGradientBrush1, r2);

                grbGradientBrush1 = new LinearGradientBrush(r3, clToColor, clFromColor, 90f);

                grfBtnX.FillRectangle(grbGradientBrush1, r3);


                // Unlike the grid panels, these borders are placed from the button's own edges.
                // The top edge steps down from y = 0, the bottom edge steps up from the control
                // height, and the sides use the button's own width intWidthX.
                for (int intCounter = 0; intCounter < intBorderThickness - intCounterLess; intCounter++)
                {
                    //top
                    ptStart.X = intColumnCounter * intWidth + intCounter;
                    ptStart.Y = intCounter;
                    ptEnd.X = (intColumnCounter) * intWidth + intWidthX - intCounter;
                    ptEnd.Y = intCounter;
                    gphPath1.AddLine(ptStart, ptEnd);

                    //bottom
                    ptStart.X = intColumnCounter * intWidth + intCounter;
                    ptStart.Y = picBtnX.Height - intCounter;
                    ptEnd.X = (intColumnCounter) * intWidth + intWidthX - intCounter;
                    ptEnd.Y = picBtnX.Height - intCounter;
                    gphPath2.AddLine(ptStart, ptEnd);

                    //left
                    ptStart.X = intColumnCounter * intWidth + intCounter;
                    ptStart.Y = intCounter;
                    ptEnd.X = intColumnCounter * intWidth + intCounter;
                    ptEnd.Y = picBtnX.Height - intCounter;
                    gphPath3.AddLine(ptStart, ptEnd);

                    //right
                    ptStart.X = intColumnCounter * intWidth + intWidthX - intCounter;
                    ptStart.Y = intCounter;
                    ptEnd.X = (intColumnCounter) * intWidth + intWidthX - intCounter;
                    ptEnd.Y = picBtnX.Height - intCounter;
                    gphPath4.AddLine(ptStart, ptEnd);

                    gphPath1.CloseFigure();
                    gphPath2.CloseFigure();
                    gphPath3.CloseFigure();
                    gphPath4.CloseFigure();
                }

                // The paths keep their earlier figures, so every stroke redraws the borders of all
                // buttons drawn so far.
                grfBtnX.DrawPath(myPen1, gphPath1);      //top border
                grfBtnX.DrawPath(myPen2, gphPath2);      //bottom border
                grfBtnX.DrawPath(myPen3, gphPath3);      //left border
                grfBtnX.DrawPath(myPen4, gphPath4);      //right border

                // The label starts below the top band's origin, at border thickness plus 13 pixels
                // down, and is then centred horizontally within the button.
                Font f1 = new Font("Microsoft Sans Serif", 12);
                r.X = r.X + intBorderThickness;
                r.Y = r.Y + 13;
                Rectangle r4 = r;
                r4.X = r.X + 1;
                r4.Y = r.Y + 1;
                SizeF strSize = grfBtnX.MeasureString(strText[intColumnCounter], f1);
                int intTextWidth = (int)strSize.Width;
                int intTextHeight = (int)strSize.Height;
                // This centres the measured text in the button. For example, a 200-pixel button
                // with 60-pixel text moves the label 70 pixels right. Text wider than the button
                // gives a negative shift.
                r.X = r.X + Convert.ToInt32((intWidthX - intTextWidth) / 2);
                grfBtnX.DrawString(strText[intColumnCounter], f1, btrTextColor, r, StringFormat.GenericTypographic);
            }

            // The control keeps the new bitmap, so it is not disposed with the other drawing
            // objects.
            picBtnX.Image = bmpBtnX;

            grfBtnX.Dispose();
            grbGradientBrush1.Dispose();
            btrTextColor.Dispose();
            btrTextBackColor.Dispose();

            gphPath1.Dispose();
            gphPath2.Dispose();
            gphPath3.Dispose();
            gphPath4.Dispose();
            gphPath5.Dispose();

            myPen1.Dispose();
            myPen2.Dispose();
            myPen3.Dispose();
            myPen4.Dispose();
        }
    }
}
