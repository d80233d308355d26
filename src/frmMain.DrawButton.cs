using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Renders a row or column of intCount skinned buttons into a new bitmap and assigns it to
        /// picBtnX.Image. intIndex marks the selected button, which gets a thinner border.
        /// intTextIndex chooses which label or glyph set is drawn on top. intVertical picks the
        /// layout: 0 lays buttons side by side, 1 stacks them.
        /// </summary>
        private void DrawButton(PictureBox picBtnX, int intVertical, int intVerticalColumnCount, int intWithTextBox, int intBorderThickness, int intIndex, int intCount, int intTextIndex)
        {
            // j starts at 10 so that all twelve colours below come from row 10 of mintColor. It is
            // reused later as the border-ring counter, so every colour must be read before the
            // border loops reset it.
            int j = 10;

            Rectangle btnTopRect = new Rectangle();

            Bitmap bmpImag = new Bitmap(picBtnX.Width, picBtnX.Height);
            Graphics gphicPic = Graphics.FromImage(bmpImag);
            GraphicsPath mShadowPath = new GraphicsPath();
            // The texture path is read from slot 10 of the texture spec table, the same slot as
            // the colour row.
            string tstrFilePath = this.mstrGUIControlTextureFileSpec[10];
            // The texture bitmap and brush are cached across calls and reloaded only when the path
            // changes. The old brush is disposed before it is replaced. Any button drawn with the
            // same path reuses the loaded image.
            if (this.mstrCurrentTextureFileSpec != tstrFilePath)
            {
                this.mstrCurrentTextureFileSpec = tstrFilePath;
                mTextureBitmap = (Bitmap)Bitmap.FromFile(tstrFilePath);
                this.mTextureBrush1.Dispose();
                mTextureBrush1 = new TextureBrush(this.mTextureBitmap, new Rectangle(0, 0, this.mTextureBitmap.Width, this.mTextureBitmap.Height));
            }


            // The texture fills the whole control first. Any pixels not covered by a button face,
            // such as leftover width from the integer division below, keep showing the texture.
            gphicPic.FillRectangle(this.mTextureBrush1, picBtnX.ClientRectangle);

            GraphicsPath topPath = new GraphicsPath();
            GraphicsPath bottomPath = new GraphicsPath();
            GraphicsPath leftPath = new GraphicsPath();
            GraphicsPath rightPath = new GraphicsPath();
            GraphicsPath btnOuterBackgroundPath = new GraphicsPath();
            Point pt1 = new Point();
            Point pt2 = new Point();
            int clrIndex = 0;
            // The twelve colours are taken from consecutive entries 0 to 11 of the row, each as
            // alpha, red, green, blue. Reordering these reads shifts every colour's role.
            Color bg0 = Color.FromArgb(mintColor[j, clrIndex, 0], mintColor[j, clrIndex, 1], mintColor[j, clrIndex, 2], mintColor[j, clrIndex, 3]);
            clrIndex += 1;
            Color bg1 = Color.FromArgb(mintColor[j, clrIndex, 0], mintColor[j, clrIndex, 1], mintColor[j, clrIndex, 2], mintColor[j, clrIndex, 3]);
            clrIndex += 1;
            Color bg2 = Color.FromArgb(mintColor[j, clrIndex, 0], mintColor[j, clrIndex, 1], mintColor[j, clrIndex, 2], mintColor[j, clrIndex, 3]);
            clrIndex += 1;
            Color bg3 = Color.FromArgb(mintColor[j, clrIndex, 0], mintColor[j, clrIndex, 1], mintColor[j, clrIndex, 2], mintColor[j, clrIndex, 3]);
            clrIndex += 1;
            Color bg4 = Color.FromArgb(mintColor[j, clrIndex, 0], mintColor[j, clrIndex, 1], mintColor[j, clrIndex, 2], mintColor[j, clrIndex, 3]);
            clrIndex += 1;
            Color bg5 = Color.FromArgb(mintColor[j, clrIndex, 0], mintColor[j, clrIndex, 1], mintColor[j, clrIndex, 2], mintColor[j, clrIndex, 3]);
            clrIndex += 1;
            Color cBottomRightOut = Color.FromArgb(mintColor[j, clrIndex, 0], mintColor[j, clrIndex, 1], mintColor[j, clrIndex, 2], mintColor[j, clrIndex, 3]);
            clrIndex += 1;
            Color cTextButton = Color.FromArgb(mintColor[j, clrIndex, 0], mintColor[j, clrIndex, 1], mintColor[j, clrIndex, 2], mintColor[j, clrIndex, 3]);
            clrIndex += 1;
            Color cTopLeftBottomRight = Color.FromArgb(mintColor[j, clrIndex, 0], mintColor[j, clrIndex, 1], mintColor[j, clrIndex, 2], mintColor[j, clrIndex, 3]);
            clrIndex += 1;
            Color cTopLeft = Color.FromArgb(mintColor[j, clrIndex, 0], mintColor[j, clrIndex, 1], mintColor[j, clrIndex, 2], mintColor[j, clrIndex, 3]);
            clrIndex += 1;
            Color cBottomLeft = Color.FromArgb(mintColor[j, clrIndex, 0], mintColor[j, clrIndex, 1], mintColor[j, clrIndex, 2], mintColor[j, clrIndex, 3]);
            clrIndex += 1;
            Color cBottomRightIn = Color.FromArgb(mintColor[j, clrIndex, 0], mintColor[j, clrIndex, 1], mintColor[j, clrIndex, 2], mintColor[j, clrIndex, 3]);
            clrIndex += 1;

            // The border pens map to colour entries as follows: the top path uses entry 8, the
            // bottom path entry 9, the left path entry 10 and the right path entry 11.
            Pen penTopColorActivate = new Pen(cTopLeftBottomRight);
            Pen penTopColor = new Pen(cTopLeft);
            Pen penBottomColor = new Pen(cBottomLeft);
            Pen penRightColor = new Pen(cBottomRightIn);
            // The left pen is the same object as the bottom pen, not a separate pen.
            Pen penLeftColor = penBottomColor;
            // These fixed reds are used only as the bar and shading pens handed to the LED
            // indicator drawing.
            Pen penBarColor = new Pen(Color.FromArgb(255, (int)(255), 0, 0));
            Pen penBarColor1 = new Pen(Color.FromArgb(255, (int)(200), 0, 0));
            Pen penBarColor2 = new Pen(Color.FromArgb(255, (int)(150), 0, 0));
            Brush txtBrush = new SolidBrush(Color.FromName("Red"));
            Brush brushTexptForeColor = new SolidBrush(cTextButton);
            Brush brushTextShadowColor = new SolidBrush(cBottomRightOut);
            LinearGradientBrush linGradBrush;
            Font fnt = new Font("Microsoft Sans Serif", 9);

            int tIsSelected = 0;

            // Integer division. For example, a width of 200 split into 3 buttons gives 66 px each,
            // leaving 2 px of texture at the right edge. intCount must be at least 1.
            int intOneButtonX = picBtnX.Width / intCount;
            int intOneButtonY = picBtnX.Height;

            // In vertical mode each button spans the full width and the height is divided instead.
            // For example, a height of 120 with 4 buttons gives 30 px each.
            if (intVertical == 1)
            {
                intOneButtonX = picBtnX.Width;
                intOneButtonY = picBtnX.Height / intCount;
            }


            for (int i = 0; i < intCount; i += 1)
            {
                // Only the button whose position equals intIndex counts as selected. An intIndex
                // outside 0..intCount-1 leaves every button unselected.
                if (intIndex == i)
                {
                    tIsSelected = 1;
                }
                else
                {
                    tIsSelected = 0;
                }


                // The face is split into a 20% top band, a 3% separator band and the remainder.
                // For a 40 px button: top = 8, separator = round(1.2) = 1, middle = 40 - 8 - 1 =
                // 31.
                int intTopBackHeight = Convert.ToInt32(intOneButtonY * 0.2);
                int intBottomBackHeight = Convert.ToInt32(intOneButtonY * (0.03));


                Rectangle btnBottomRect;
                Rectangle btnMiddleRect;
                if (intVertical == 0)
                {
                    intTopBackHeight = Convert.ToInt32(intOneButtonY * 0.2);
                    intBottomBackHeight = Convert.ToInt32(intOneButtonY * (0.03));

                    // Horizontal layout: the bands are offset along X by the button's position,
                    // and all start at Y = 0.
                    btnTopRect = new Rectangle(i * intOneButtonX, 0, intOneButtonX, intTopBackHeight);
                    btnBottomRect = new Rectangle(i * intOneButtonX, intTopBackHeight, intOneButtonX, intBottomBackHeight);
                    btnMiddleRect = new Rectangle(i * intOneButtonX, intTopBackHeight + intBottomBackHeight, intOneButtonX, intOneButtonY - intTopBackHeight - intBottomBackHeight);
                }
                else
                {
                    intTopBackHeight = Convert.ToInt32(intOneButtonY * 0.2);
                    intBottomBackHeight = Convert.ToInt32(intOneButtonY * (0.03));

                    // Vertical layout: the bands are offset along Y by the button's position, and
                    // all start at X = 0.
                    btnTopRect = new Rectangle(0, i * intOneButtonY, intOneButtonX, intTopBackHeight);
                    btnBottomRect = new Rectangle(0, i * intOneButtonY + intTopBackHeight, intOneButtonX, intBottomBackHeight);
                    btnMiddleRect = new Rectangle(0, i * intOneButtonY + intTopBackHeight + intBottomBackHeight, intOneButtonX, intOneButtonY - intTopBackHeight - intBottomBackHeight);
                }



                // For the spindle set, each button's full hit rectangle is recorded. The rectangle
                // uses the horizontal formula regardless of layout. mRectSpindleButtons must hold
                // at least intCount entries.
                if (intTextIndex == 3)
                {
                    mRectSpindleButtons[i] = new Rectangle(i * intOneButtonX, 0, intOneButtonX, intOneButtonY);
                }

                // draw rect background
                linGradBrush = new LinearGradientBrush(btnTopRect, bg0, bg1, 90F);
                gphicPic.FillRectangle(linGradBrush, btnTopRect);

                linGradBrush = new LinearGradientBrush(btnBottomRect, bg1, bg1, 90F);
                gphicPic.FillRectangle(linGradBrush, btnBottomRect);

                linGradBrush = new LinearGradientBrush(btnMiddleRect, bg1, bg0, 90F);
                gphicPic.FillRectangle(linGradBrush, btnMiddleRect);


                // draw line for border

                // top line
                if (intVertical == 0)
                {
                    // One nested rectangle of lines is added per ring. The selected button gets
                    // one ring fewer. For example, with a thickness of 3, unselected buttons get
                    // rings 0 to 2 and the selected button gets rings 0 to 1. A thickness of 1
                    // gives the selected button no border at all.
                    j = 0;
                    while (j < (intBorderThickness - tIsSelected))
                    {
                        // Ring j is inset by j pixels from each edge of button i. The right and
                        // bottom edges sit on the next button's first pixel, so neighbouring
                        // borders meet.
                        pt1.X = (int)(i * intOneButtonX + j);
                        pt1.Y = (int)(j);
                        pt2.X = (int)((i + 1) * intOneButtonX - j);
                        pt2.Y = (int)(j);
                        topPath.AddLine(pt1, pt2);

                        pt1.X = (int)(i * intOneButtonX + j);
                        pt1.Y = (int)(intOneButtonY - j);
                        pt2.X = (int)((i + 1) * intOneButtonX - j);
                        pt2.Y = (int)(intOneButtonY - j);
                        bottomPath.AddLine(pt1, pt2);

                        pt1.X = (int)(i * intOneButtonX + j);
                        pt1.Y = (int)(j);
                        pt2.X = (int)(i * intOneButtonX + j);
                        pt2.Y = (int)(intOneButtonY - j);
                        leftPath.AddLine(pt1, pt2);

                        pt1.X = (int)((i + 1) * intOneButtonX - j);
                        pt1.Y = (int)(j);
                        pt2.X = (int)((i + 1) * intOneButtonX - j);
                        pt2.Y = (int)(intOneButtonY - j);
                        rightPath.AddLine(pt1, pt2);

                        // Each segment is closed as its own figure so that the following segment
                        // is not joined to it.
                        topPath.CloseFigure();
                        bottomPath.CloseFigure();
                        leftPath.CloseFigure();
                        rightPath.CloseFigure();
                        j += 1;
                    }
                }
                else if (intVertical == 1)
                {
                    // caps vertical
                    int intDivOfBckgrnd = 0;
                    // intWithTextBox must be 0 or 1. With 1, one extra column share is reserved
                    // for a text box. Any other value leaves the divisor at 0, and the division
                    // below would throw.
                    if (intWithTextBox == 0)
                    {
                        intDivOfBckgrnd = intVerticalColumnCount;
                    }
                    else if (intWithTextBox == 1)
                    {
                        intDivOfBckgrnd = intVerticalColumnCount + 1;
                    }

                    // Column width is the button width divided by the share count. For example,
                    // 300 px with 2 columns plus a text box gives 300 / 3 = 100 px per column.
                    int intVBtnWidth = Convert.ToInt32(intOneButtonX / intDivOfBckgrnd);
                    for (int v = 0; v < intVerticalColumnCount; v += 1)
                    {
                        j = 0;
                        while (j < (intBorderThickness - tIsSelected))
                        {
                            pt1.X = (int)(v * intVBtnWidth + j);
                            // Every vertical-mode point sits at the vertical midpoint of button i,
                            // offset downward by the ring number.
                            pt1.Y = (int)(intOneButtonY * i + Convert.ToInt32(intOneButtonY / 2) + j);
                            pt2.X = (int)(v * intVBtnWidth - j);
                            pt2.Y = (int)(intOneButtonY * i + Convert.ToInt32(intOneButtonY / 2) + j);
                            topPath.AddLine(pt1, pt2);

                            pt1.X = (int)(v * intVBtnWidth + j);
                            pt1.Y = (int)(intOneButtonY * i + Convert.ToInt32(intOneButtonY / 2) + j);
                            pt2.X = (int)(v * intVBtnWidth + j);
                            pt2.Y = (int)(intOneButtonY * i + Convert.ToInt32(intOneButtonY / 2) + j);
                            bottomPath.AddLine(pt1, pt2);

                            pt1.X = (int)(v * intVBtnWidth + j);
                            pt1.Y = (int)(intOneButtonY * i + Convert.ToInt32(intOneButtonY / 2) + j);
                            pt2.X = (int)(v * intVBtnWidth + j);
                            pt2.Y = (int)(intOneButtonY * i + Convert.ToInt32(intOneButtonY / 2) + j);
                            leftPath.AddLine(pt1, pt2);

                            pt1.X = (int)(v * intVBtnWidth - j);
                            pt1.Y = (int)(intOneButtonY * i + Convert.ToInt32(intOneButtonY / 2) + j);
                            pt2.X = (int)(v * intVBtnWidth - j);
                            pt2.Y = (int)(intOneButtonY * i + Convert.ToInt32(intOneButtonY / 2) + j);
                            rightPath.AddLine(pt1, pt2);

                            topPath.CloseFigure();
                            bottomPath.CloseFigure();
                            leftPath.CloseFigure();
                            rightPath.CloseFigure();
                            j += 1;
                        }
                    }
                }

                linGradBrush.Dispose();
                // The four paths are never reset between buttons. Each pass therefore redraws
                // every line added by earlier buttons as well as the current one.
                gphicPic.DrawPath(penTopColorActivate, topPath);
                gphicPic.DrawPath(penTopColor, bottomPath);
                gphicPic.DrawPath(penBottomColor, leftPath);
                gphicPic.DrawPath(penRightColor, rightPath);

                // The label font defaults to 11 pt. Most branches below replace it with their own
                // size.
                fnt = new Font("Microsoft Sans Serif", 11);


                // The label origin starts past the border plus a 16 px margin. The height is
                // widened to the full button so that text is not clipped to the thin top band.
                // Branches then adjust X and Y per label.
                btnTopRect.X = btnTopRect.X + intBorderThickness + 16;
                btnTopRect.Y = btnTopRect.Y + 2;
                btnTopRect.Height = intOneButtonY;
                Rectangle btnTopRectShadow = btnTopRect;
                btnTopRectShadow.X = btnTopRect.X + 1;
                btnTopRectShadow.Y = btnTopRect.Y + 1;
                btnTopRectShadow.Height = intOneButtonY;

                // Open / Close button on COM tab
                if (intTextIndex == 0)
                {
                    // The label shows the action the button will perform, "Close" while the port
                    // is open and "Open" otherwise.
                    if (mintIsSerialPortOpen == 1)
                    {
                        gphicPic.DrawString(Convert.ToString("Close"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else
                    {
                        gphicPic.DrawString(Convert.ToString("Open"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                }
                else if (intTextIndex == 1)
                {
                    // draw com port open button of draw
                    Point[] points = new Point[4];
                    Brush tBrush = new SolidBrush(Color.FromArgb(255, (int)(120), 120, 120));
                    // The down-pointing triangle is sized from picComPortScrollbar rather than
                    // picBtnX. It only fits when both controls have matching sizes. The fourth
                    // point repeats the first to close the shape.
                    int half = picComPortScrollbar.Width / 2;
                    points[0] = new Point(5, 5);
                    points[1] = new Point(picComPortScrollbar.Width - 5, 5);
                    points[2] = new Point(half, picComPortScrollbar.Height - 5);
                    points[3] = points[0];

                    gphicPic.FillPolygon(tBrush, points);
                }
                else if (intTextIndex == 2)
                {
                    // draw baudrate up button of draw
                    Point[] points = new Point[4];
                    Brush tBrush = new SolidBrush(Color.FromArgb(255, (int)(105), 105, 105));
                    // Same triangle as the COM port arrow, sized from picBaudRateScrollbar and
                    // drawn in a slightly darker grey.
                    int half = picBaudRateScrollbar.Width / 2;
                    points[0] = new Point(5, 5);
                    points[1] = new Point(picBaudRateScrollbar.Width - 5, 5);
                    points[2] = new Point(half, picBaudRateScrollbar.Height - 5);
                    points[3] = points[0];

                    gphicPic.FillPolygon(tBrush, points);
                }
                else if (intTextIndex == 3)
                {
                    // print text
                    btnTopRect.X = btnTopRect.X + 14;
                    btnTopRect.Y = btnTopRect.Y + 9;
                    // Draw text
                    if (i == 0)
                    {
                        gphicPic.DrawString(Convert.ToString("Off"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 1)
                    {
                        gphicPic.DrawString(Convert.ToString("On"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                }
                else if (intTextIndex == 4)
                {
                    // draw spindle on / off button
                    penTopColorActivate = new Pen(cTextButton, 1);
                    Point[] points = new Point[4];
                    int j1 = 5;
                    int j2 = 5;
                    int x2 = picBtnX.Width;

                    points[0] = new Point(j1, j1);
                    points[1] = new Point(x2 - j1, j1);

                    gphicPic.DrawLine(penTopColorActivate, points[0], points[1]);
                    j2 += j1;
                    points[0] = new Point(j1, j2);
                    points[1] = new Point(x2 - j1, j2);
                    gphicPic.DrawLine(penTopColorActivate, points[0], points[1]);
                    j2 += j1;
                    points[0] = new Point(j1, j2);
                    points[1] = new Point(x2 - j1, j2);
                    gphicPic.DrawLine(penTopColorActivate, points[0], points[1]);
                    j2 += j1;
                    points[0] = new Point(j1, j2);
                    points[1] = new Point(x2 - j1, j2);
                    gphicPic.DrawLine(penTopColorActivate, points[0], points[1]);
                }
                else if (intTextIndex == 5)
                {
                    // draw open file dir button
                    int arcW = 3;
                    int arcH = 3;
                    // The folder glyph is laid out in picOpenDir's client area rather than the
                    // current button's rectangle. The body is inset 4 px on the left and 7 px from
                    // the top.
                    btnTopRect = picOpenDir.ClientRectangle;
                    const int offset = 3;
                    btnTopRect.X = btnTopRect.X + offset + 1;
                    btnTopRect.Y = btnTopRect.Y + offset + 4;
                    btnTopRect.Width = btnTopRect.Width - 2 * offset - 1;
                    btnTopRect.Height = btnTopRect.Height - 2 * offset - 4;
                    // The tab is a 9 x 5 block sitting 3 px above the body's top edge. It is drawn
                    // first so the body overlaps its lower edge.
                    Rectangle tRect = btnTopRect;
                    tRect.X = tRect.X;
                    tRect.Y = btnTopRect.Y - 3;
                    tRect.Width = 9;
                    tRect.Height = 5;

                    brushTexptForeColor = new SolidBrush(Color.FromArgb(255, 200, 200, 0));
                    gphicPic.FillRectangle(brushTexptForeColor, tRect);
                    // The shared rounded-rect path is reset before and after each outline so that
                    // shapes from earlier calls do not leak into this one.
                    pathRoundedRect.Reset();
                    AddRoundedRectangle(ref pathRoundedRect, tRect.X, tRect.Y, tRect.X + tRect.Width, tRect.Y + tRect.Height, arcW, arcH);
                    penTopColorActivate = new Pen(Color.FromArgb(255, 10, 10, 10), 1);
                    gphicPic.DrawPath(penTopColorActivate, pathRoundedRect);
                    pathRoundedRect.Reset();

                    brushTexptForeColor = new SolidBrush(Color.FromArgb(255, 200, 200, 0));
                    gphicPic.FillRectangle(brushTexptForeColor, btnTopRect);
                    pathRoundedRect.Reset();
                    AddRoundedRectangle(ref pathRoundedRect, btnTopRect.X, btnTopRect.Y, btnTopRect.X + btnTopRect.Width, btnTopRect.Y + btnTopRect.Height, arcW, arcH);
                    penTopColorActivate = new Pen(Color.FromArgb(255, 120, 120, 120), 1);
                    gphicPic.DrawPath(penTopColorActivate, pathRoundedRect);
                    pathRoundedRect.Reset();
                }
                else if (intTextIndex == 6)
                {
                    // Delete red X
                    Point[] points = new Point[4];
                    int j1 = 5;

                    penTopColorActivate = new Pen(Color.DarkRed, 2);
                    // The X spans picDeleteFile's client area, inset 5 px on each side. Its two
                    // strokes run corner to corner.
                    btnTopRect = picDeleteFile.ClientRectangle;

                    points[0].X = btnTopRect.X + j1;
                    points[0].Y = j1;
                    points[1].X = btnTopRect.X + btnTopRect.Width - j1;
                    points[1].Y = btnTopRect.Height - j1;
                    gphicPic.DrawLine(penTopColorActivate, points[0], points[1]);

                    points[2].X = btnTopRect.X + btnTopRect.Width - j1;
                    points[2].Y = j1;
                    points[3].X = btnTopRect.X + j1;
                    points[3].Y = btnTopRect.Height - j1;
                    gphicPic.DrawLine(penTopColorActivate, points[2], points[3]);
                }
                else if (intTextIndex == 7)
                {
                    fnt = new Font("Microsoft Sans Serif", 10);
                    btnTopRect.X = btnTopRect.X - 16;
                    gphicPic.DrawString(Convert.ToString("GCode Pos To Meters"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 8)
                {
                    fnt = new Font("Microsoft Sans Serif", 10);
                    btnTopRect.X = btnTopRect.X - 12;
                    btnTopRect.Y = btnTopRect.Y + 3;
                    gphicPic.DrawString(Convert.ToString("Search"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 9)
                {
                    fnt = new Font("Microsoft Sans Serif", 11);
                    btnTopRect.X = btnTopRect.X - 13;
                    if (i == 0)
                    {
                        gphicPic.DrawString(Convert.ToString("<<"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 1)
                    {
                        gphicPic.DrawString(Convert.ToString(">>"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                }
                else if (intTextIndex == 10)
                {
                    fnt = new Font("Microsoft Sans Serif", 10);
                    btnTopRect.X = btnTopRect.X - 12;
                    btnTopRect.Y = btnTopRect.Y + 3;
                    gphicPic.DrawString(Convert.ToString("Auto Level"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 11)
                {
                    // draw X next to the meters to X number box
                    fnt = new Font("Microsoft Sans Serif", 13);
                    btnTopRect.X = 8;
                    btnTopRect.Y = 0;
                    gphicPic.DrawString(Convert.ToString("X"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 12)
                {
                    fnt = new Font("Microsoft Sans Serif", 10);
                    btnTopRect.X = btnTopRect.X + 20;
                    btnTopRect.Y = btnTopRect.Y + 1;
                    string szOneText = "XY Meters To  ==>";
                    // CenterTextGetX replaces the X adjustments above, so only the Y offsets take
                    // effect. The second line sits 19 px below the first.
                    btnTopRect.X = CenterTextGetX(szOneText, fnt, picBtnX.Width);
                    gphicPic.DrawString(Convert.ToString(szOneText), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);

                    btnTopRect.Y = btnTopRect.Y + 19;
                    szOneText = "Auto Level XY Offsets";
                    btnTopRect.X = CenterTextGetX(szOneText, fnt, picBtnX.Width);
                    gphicPic.DrawString(Convert.ToString(szOneText), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 13)
                {
                    fnt = new Font("Microsoft Sans Serif", 10);
                    btnTopRect.X = btnTopRect.X + 12;
                    btnTopRect.Y = btnTopRect.Y + 3;
                    string szOneText = "Generate Auto Level GCode";
                    btnTopRect.X = CenterTextGetX(szOneText, fnt, picBtnX.Width);
                    gphicPic.DrawString(Convert.ToString(szOneText), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 14)
                {
                    fnt = new Font("Microsoft Sans Serif", 10);
                    btnTopRect.X = btnTopRect.X - 12;
                    btnTopRect.Y = btnTopRect.Y + 3;
                    string szOneText = "";
                    if (this.mintCaptureAutoLevelMode == 1)
                    {
                        szOneText = "ON";
                    }
                    else
                    {
                        szOneText = "OFF";
                    }

                    // Centring is measured on the full text with "OFF". This keeps the prefix at
                    // the same X whether the suffix reads ON or OFF.
                    string szBigString = "Capture Auto Level Map Mode: OFF";
                    btnTopRect.X = CenterTextGetX(szBigString, fnt, picBtnX.Width);
                    gphicPic.DrawString(Convert.ToString("Capture Auto Level Map Mode: "), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    // Only the ON suffix is drawn in red. The prefix always uses the skin text
                    // colour.
                    if (this.mintCaptureAutoLevelMode == 1)
                    {
                        brushTexptForeColor = new SolidBrush(Color.Red);
                    }

                    // The suffix starts exactly where the measured prefix ends.
                    btnTopRect.X = btnTopRect.X + GetTextWidth("Capture Auto Level Map Mode: ", fnt);
                    gphicPic.DrawString(Convert.ToString(szOneText), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 15)
                {
                    fnt = new Font("Microsoft Sans Serif", 10);
                    btnTopRect.X = btnTopRect.X - 12;
                    btnTopRect.Y = btnTopRect.Y + 3;
                    string szOneText = "";
                    // The text reads ON in red while auto-levelling is enabled, and OFF in the
                    // skin text colour otherwise.
                    if (this.mintAutoLevelOnOff == 1)
                    {
                        brushTexptForeColor = new SolidBrush(Color.Red);
                        szOneText = "ON";
                    }
                    else
                    {
                        szOneText = "OFF";
                    }

                    gphicPic.DrawString(szOneText, fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 16)
                {
                    // This set draws both labels in one pass, the last, so that the second button's
                    // face does not cover the "S. Fine" label.
                    if (i < intCount - 1)
                    {
                        continue;
                    }

                    fnt = new Font("Microsoft Sans Serif", 9);

                    // The control is split at half its width: "Fine" is drawn from X = 15 and "S.
                    // Fine" from the midpoint plus 4. The active mode, 1 or 2, is drawn in
                    // orange-red. Any value other than 0, 1 or 2 draws neither label.
                    int intHalfVal = Convert.ToInt32(picFineModeOnOff.Width / 2);
                    btnTopRect.X = 15;
                    btnTopRect.Y = 3;
                    btnTopRect.Width = intHalfVal;

                    if (this.mintFineMode == 0)
                    {
                        brushTexptForeColor = new SolidBrush(cTextButton);
                        gphicPic.DrawString(Convert.ToString("Fine"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);

                        btnTopRect.X = Convert.ToInt32(picFineModeOnOff.Width / 2) + 4;
                        gphicPic.DrawString("S. Fine", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (this.mintFineMode == 1)
                    {
                        brushTexptForeColor = new SolidBrush(Color.OrangeRed);
                        gphicPic.DrawString("Fine", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                        brushTexptForeColor = new SolidBrush(cTextButton);
                        btnTopRect.X = Convert.ToInt32(picFineModeOnOff.Width / 2) + 4;
                        gphicPic.DrawString("S. Fine", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (this.mintFineMode == 2)
                    {
                        brushTexptForeColor = new SolidBrush(cTextButton);
                        gphicPic.DrawString("Fine", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                        btnTopRect.X = Convert.ToInt32(picFineModeOnOff.Width / 2) + 4;
                        brushTexptForeColor = new SolidBrush(Color.OrangeRed);
                        gphicPic.DrawString("S. Fine", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                }
                else if (intTextIndex == 17)
                {
                    fnt = new Font("Microsoft Sans Serif", 10);
                    btnTopRect.X = btnTopRect.X - 12;
                    btnTopRect.Y = btnTopRect.Y + 3;
                    brushTexptForeColor = new SolidBrush(cTextButton);
                    // Only the first button is labelled.
                    if (i == 0)
                    {
                        gphicPic.DrawString(Convert.ToString("Probe XYZ"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                }
                else if (intTextIndex == 18)
                {
                    fnt = new Font("Microsoft Sans Serif", 10);
                    btnTopRect.X = btnTopRect.X - 12;
                    btnTopRect.Y = btnTopRect.Y + 3;
                    brushTexptForeColor = new SolidBrush(cTextButton);
                    // Axis labels X, Y, Z and A for buttons 0 to 3. Any further buttons stay
                    // blank.
                    if (i == 0)
                    {
                        gphicPic.DrawString(Convert.ToString("X"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 1)
                    {
                        gphicPic.DrawString(Convert.ToString("Y"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 2)
                    {
                        gphicPic.DrawString(Convert.ToString("Z"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 3)
                    {
                        gphicPic.DrawString(Convert.ToString("A"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                }
                else if (intTextIndex == 19)
                {
                    fnt = new Font("Microsoft Sans Serif", 10);
                    btnTopRect.X = btnTopRect.X - 12;
                    btnTopRect.Y = btnTopRect.Y + 3;
                    brushTexptForeColor = new SolidBrush(cTextButton);
                    // Labels are 1-based: button 0 reads "M1".
                    int intM = i + 1;
                    gphicPic.DrawString(Convert.ToString("M" + intM.ToString()), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 20)
                {
                    fnt = new Font("Microsoft Sans Serif", 9);
                    btnTopRect.X = btnTopRect.X - 12;
                    btnTopRect.Y = btnTopRect.Y + 3;
                    brushTexptForeColor = new SolidBrush(cTextButton);
                    int intM = i + 1;
                    // Buttons 0 to 4 read V1 to V5, button 5 reads "CV" and button 6 reads "Adj".
                    // Any later buttons stay blank.
                    if (i < 5)
                    {
                        gphicPic.DrawString(Convert.ToString("V" + intM.ToString()), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i < 6)
                    {
                        gphicPic.DrawString("CV", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 6)
                    {
                        gphicPic.DrawString("Adj", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                }
                else if (intTextIndex == 21)
                {
                    fnt = new Font("Microsoft Sans Serif", 9);
                    // This set uses a larger left shift of 21 px. The single-letter X and Y labels
                    // move back 8 px to sit nearer the centre.
                    btnTopRect.X = btnTopRect.X - 21;
                    btnTopRect.Y = btnTopRect.Y + 3;
                    brushTexptForeColor = new SolidBrush(cTextButton);
                    if (i == 0)
                    {
                        gphicPic.DrawString("Drill", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 1)
                    {
                        gphicPic.DrawString("Hole", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 2)
                    {
                        btnTopRect.X = btnTopRect.X + 8;
                        gphicPic.DrawString("X", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 3)
                    {
                        btnTopRect.X = btnTopRect.X + 8;
                        gphicPic.DrawString("Y", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 4)
                    {
                        gphicPic.DrawString("Color", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 5)
                    {
                        gphicPic.DrawString("Cali", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 6)
                    {
                        gphicPic.DrawString("Go", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 7)
                    {
                        gphicPic.DrawString("Cancel", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                }
                else if (intTextIndex == 22)
                {
                    fnt = new Font("Microsoft Sans Serif", 9);
                    btnTopRect.X = btnTopRect.X - 12;
                    btnTopRect.Y = btnTopRect.Y + 3;
                    brushTexptForeColor = new SolidBrush(cTextButton);
                    if (i == 0)
                    {
                        // The single letters shift 11 px right to look centred. "End" shifts 6 px
                        // left to fit.
                        btnTopRect.X = btnTopRect.X + 11;
                        gphicPic.DrawString("X", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 1)
                    {
                        btnTopRect.X = btnTopRect.X + 11;
                        gphicPic.DrawString("Y", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 2)
                    {
                        btnTopRect.X = btnTopRect.X + 11;
                        gphicPic.DrawString("Z", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 3)
                    {
                        gphicPic.DrawString("Beg", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 4)
                    {
                        btnTopRect.X = btnTopRect.X - 6;
                        gphicPic.DrawString("End", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                }
                else if (intTextIndex == 23)
                {
                    fnt = new Font("Microsoft Sans Serif", 9);
                    btnTopRect.X = btnTopRect.X - 13;
                    gphicPic.DrawString("Cameras", fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 24)
                {
                    // Only indices 0 to 3 are filled, so this set expects at most four buttons. SD
                    // Card, at index 3, sits 4 px lower.
                    string[] szText = new string[5];

                    szText[0] = "Hot End";
                    szText[1] = "Fan";
                    szText[2] = "Bed";
                    szText[3] = "SD Card";

                    string[] szModeText = new string[5];
                    szModeText[0] = "Temp";
                    szModeText[1] = "Speed";
                    szModeText[2] = "Temp";
                    szModeText[3] = "";


                    if (i == 3)
                    {
                        btnTopRect.Y = btnTopRect.Y + 4;
                    }

                    fnt = new Font("Microsoft Sans Serif", 13);
                    btnTopRect.X = btnTopRect.X - 13;
                    btnTopRect.Y = btnTopRect.Y + 8;
                    gphicPic.DrawString(szText[i], fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);

                    if (i == 0)
                    {
                        fnt = new Font("Microsoft Sans Serif", 9);
                        // The hot end button draws the small mode caption 100 px right of the
                        // title.
                        btnTopRect.X = btnTopRect.X + 100;
                        btnTopRect.Y = btnTopRect.Y + 8;
                        btnTopRect.Width = 60;

                        gphicPic.DrawString(szModeText[i], fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);

                        fnt = new Font("Microsoft Sans Serif", 13);
                        string string1 = this.mstrHotEndTemp;

                        
                        Font font1 = fnt;
                        // The temperature is measured with a graphics object from txtDataRecd. It
                        // is placed at X + 95 minus its width, so its right edge stays fixed as
                        // the digit count changes.
                        SizeF size1 = this.txtDataRecd.CreateGraphics().MeasureString(string1, font1);
                        int intWidth = Convert.ToInt32(size1.Width);
                        btnTopRect.X = btnTopRect.X + 95 - intWidth;
                        btnTopRect.Y = btnTopRect.Y - 4;
                        btnTopRect.Width = 60;

                        gphicPic.DrawString(this.mstrHotEndTemp, fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 1)
                    {
                        fnt = new Font("Microsoft Sans Serif", 9);
                        // The fan shows only its "Speed" caption, placed further right at +150,
                        // with no value drawn.
                        btnTopRect.X = btnTopRect.X + 150;
                        btnTopRect.Y = btnTopRect.Y + 8;
                        btnTopRect.Width = 60;
                        gphicPic.DrawString(szModeText[i], fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 2)
                    {
                        fnt = new Font("Microsoft Sans Serif", 9);
                        btnTopRect.X = btnTopRect.X + 100;
                        btnTopRect.Y = btnTopRect.Y + 8;
                        btnTopRect.Width = 60;

                        gphicPic.DrawString(szModeText[i], fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);

                        fnt = new Font("Microsoft Sans Serif", 13);
                        string string1 = this.mstrHotBedTemp;
                        Font font1 = fnt;
                        SizeF size1 = this.txtDataRecd.CreateGraphics().MeasureString(string1, font1);
                        int intWidth = Convert.ToInt32(size1.Width);
                        // Right-aligned the same way as the hot end temperature, ending 95 px past
                        // the caption.
                        btnTopRect.X = btnTopRect.X + 95 - intWidth;
                        btnTopRect.Y = btnTopRect.Y - 4;
                        btnTopRect.Width = 60;

                        gphicPic.DrawString(this.mstrHotBedTemp, fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                }
                else if (intTextIndex == 25)
                {

                    fnt = new Font("Microsoft Sans Serif", 12);

                    string[] szText = new string[5];
                    szText[0] = "Off";
                    szText[1] = "On";



                    if (i == 0)
                    {
                        btnTopRect.X = btnTopRect.X - 3;
                        btnTopRect.Y = btnTopRect.Y + 5;
                        gphicPic.DrawString(szText[i], fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 1)
                    {
                        btnTopRect.X = btnTopRect.X - 6;
                        btnTopRect.Y = btnTopRect.Y + 5;
                        gphicPic.DrawString(szText[i], fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);

                        btnTopRect.Y = btnTopRect.Y - 5;
                        // The LED sits 35 px right of the "On" label, in a 12 x 12 box, and is lit
                        // according to mintHotEndOnOff.
                        Rectangle tRect = new Rectangle(btnTopRect.X + 35, btnTopRect.Y + 12, 12, 12);
                        int intIndicatorValue = this.mintHotEndOnOff;
                        DrawREDLedIndicatorLight(intIndicatorValue, gphicPic, tRect, txtBrush, penBarColor1, penBarColor2, penTopColorActivate);
                    }
                }
                else if (intTextIndex == 26)
                {

                    fnt = new Font("Microsoft Sans Serif", 12);

                    string[] szText = new string[5];
                    szText[0] = "Off";
                    szText[1] = "On";

                    if (i == 0)
                    {
                        btnTopRect.X = btnTopRect.X - 3;
                        btnTopRect.Y = btnTopRect.Y + 5;
                        gphicPic.DrawString(szText[i], fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 1)
                    {
                        btnTopRect.X = btnTopRect.X - 6;
                        btnTopRect.Y = btnTopRect.Y + 5;
                        gphicPic.DrawString(szText[i], fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);

                        btnTopRect.Y = btnTopRect.Y - 5;
                        Rectangle tRect = new Rectangle(btnTopRect.X + 35, btnTopRect.Y + 12, 12, 12);
                        // Same layout as the hot end pair, but the LED follows mintFanOnOff.
                        int intIndicatorValue = this.mintFanOnOff;
                        DrawREDLedIndicatorLight(intIndicatorValue, gphicPic, tRect, txtBrush, penBarColor1, penBarColor2, penTopColorActivate);
                    }
                }
                else if (intTextIndex == 27)
                {
                    fnt = new Font("Microsoft Sans Serif", 12);

                    string[] szText = new string[5];
                    szText[0] = "Off";
                    szText[1] = "On";
                    if (i == 0)
                    {
                        btnTopRect.X = btnTopRect.X - 3;
                        btnTopRect.Y = btnTopRect.Y + 5;
                        gphicPic.DrawString(szText[i], fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                    }
                    else if (i == 1)
                    {
                        btnTopRect.X = btnTopRect.X - 6;
                        btnTopRect.Y = btnTopRect.Y + 5;
                        gphicPic.DrawString(szText[i], fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);

                        btnTopRect.Y = btnTopRect.Y - 5;
                        Rectangle tRect = new Rectangle(btnTopRect.X + 35, btnTopRect.Y + 12, 12, 12);
                        // Same layout again, with the LED following mintHotBedOnOff.
                        int intIndicatorValue = this.mintHotBedOnOff;
                        DrawREDLedIndicatorLight(intIndicatorValue, gphicPic, tRect, txtBrush, penBarColor1, penBarColor2, penTopColorActivate);
                    }
                }
                else if (intTextIndex == 28)
                {
                    string[] szText = new string[5];

                    szText[0] = "View";
                    szText[1] = "Select";
                    szText[2] = "Run";
                    szText[3] = "Pause";

                    fnt = new Font("Microsoft Sans Serif", 9);
                    // Each word has its own left shift so that View, Select, Run and Pause look
                    // centred on their buttons.
                    if (i == 0)
                    {
                        btnTopRect.X = btnTopRect.X - 10;
                        btnTopRect.Y = btnTopRect.Y + 10;
                    }
                    else if (i == 1)
                    {
                        btnTopRect.X = btnTopRect.X - 15;
                        btnTopRect.Y = btnTopRect.Y + 10;
                    }
                    else if (i == 2)
                    {
                        btnTopRect.X = btnTopRect.X - 7;
                        btnTopRect.Y = btnTopRect.Y + 10;
                    }
                    else if (i == 3)
                    {
                        btnTopRect.X = btnTopRect.X - 15;
                        btnTopRect.Y = btnTopRect.Y + 10;
                    }
                    gphicPic.DrawString(szText[i], fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 29)
                {
                    //Scroll Lock On / Off
                    string szText = "Scroll ON";
                    // The label names the scroll state: 0 shows "Scroll ON" and any other value
                    // shows "Scroll OFF".
                    if (this.mintScrollOnOff == 0)
                    {
                        szText = "Scroll ON";
                    }
                    else
                    {
                        szText = "Scroll OFF";
                    }
                    fnt = new Font("Microsoft Sans Serif", 9);
                    btnTopRect.X = btnTopRect.X - 10;
                    btnTopRect.Y = btnTopRect.Y + 10;
                    gphicPic.DrawString(szText, fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 30)
                {
                    string szText = "Batch Job";
                    fnt = new Font("Microsoft Sans Serif", 9);
                    btnTopRect.X = btnTopRect.X - 10;
                    btnTopRect.Y = btnTopRect.Y;
                    gphicPic.DrawString(szText, fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 31)
                {
                    fnt = new Font("Microsoft Sans Serif", 13);
                    // Absolute position, so every button in this set draws its X at the same spot.
                    btnTopRect.X = 8;
                    btnTopRect.Y = 0;
                    gphicPic.DrawString(Convert.ToString("X"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 32)
                {
                    fnt = new Font("Microsoft Sans Serif", 12);
                    // Fixed X of 99, independent of button position, as with the stop label.
                    btnTopRect.X = 99;
                    btnTopRect.Y = 0;
                    gphicPic.DrawString(Convert.ToString("Start Batch Job"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 33)
                {
                    fnt = new Font("Microsoft Sans Serif", 12);
                    btnTopRect.X = 99;
                    btnTopRect.Y = 0;
                    gphicPic.DrawString(Convert.ToString("Stop Batch Job"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
                else if (intTextIndex == 34)
                {
                    fnt = new Font("Microsoft Sans Serif", 12);
                    btnTopRect.X = 5;
                    btnTopRect.Y = 5;
                    gphicPic.DrawString(Convert.ToString("Save Job"), fnt, brushTexptForeColor, btnTopRect, StringFormat.GenericTypographic);
                }
            }

            // The bitmap is handed to the picture box, which keeps it. Only the local reference is
            // dropped, and the drawing surface is disposed after the hand-off.
            picBtnX.Image = bmpImag;
            gphicPic.Dispose();
            bmpImag = null;
            brushTexptForeColor.Dispose();
            brushTextShadowColor.Dispose();
            fnt.Dispose();

            penBarColor2.Dispose();
            penBarColor1.Dispose();
            penBarColor.Dispose();
            txtBrush.Dispose();

            mShadowPath.Dispose();

            topPath.Dispose();
            topPath.Dispose();
            bottomPath.Dispose();
            leftPath.Dispose();
            rightPath.Dispose();
            btnOuterBackgroundPath.Dispose();

            penTopColorActivate.Dispose();
            penTopColor.Dispose();
            penBottomColor.Dispose();
            penRightColor.Dispose();
            penLeftColor.Dispose();
        }

    }
}
