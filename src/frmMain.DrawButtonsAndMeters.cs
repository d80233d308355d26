namespace IxneRio
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public partial class frmMain : Form
    {
        /// <summary>
        /// GDI+ quietly substitutes a fallback family when the requested name is not found, so the
        /// font is taken as installed only if the created font still reports the same name,
        /// ignoring case.
        /// </summary>
        private static bool IsFontInstalled(string fontName)
        {
            using (Font testFont = new Font(fontName, 8f))
            {
                return fontName.Equals(testFont.Name, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Resolves a font family for each of the five font combo boxes. Entries below
        /// mintNumberOfAppFonts index the bundled collection mAppFonts; later entries are matched
        /// by their text against installed fonts. Anything unresolved falls back to
        /// mAppFonts.Families[8].
        /// </summary>
        private void Set5TextBoxFonts()
        {
            // Only this first combo handles "nothing selected" (-1) separately; it goes straight
            // to the fallback family.
            if (cboFont.SelectedIndex == -1)
            {
                // mstrObjectFontFamily keeps the chosen family only when it comes from mAppFonts.
                // The installed-font branches leave that slot as it was.
                mstrObjectFontFamily[0] = mAppFonts.Families[8];
                mFontFamily[0] = mstrObjectFontFamily[0];
            }
            else if (cboFont.SelectedIndex < mintNumberOfAppFonts)
            {
                mFontFamily[0] = mAppFonts.Families[cboFont.SelectedIndex];
                mstrObjectFontFamily[0] = mAppFonts.Families[cboFont.SelectedIndex];
            }
            else if (IsFontInstalled(cboFont.Text))
            {
                // This branch runs only when the text names a real installed family, so the
                // constructor gets a name that resolves.
                mFontFamily[0] = new FontFamily(cboFont.Text);
            }
            else
            {
                mstrObjectFontFamily[0] = mAppFonts.Families[8];
                mFontFamily[0] = mstrObjectFontFamily[0];
            }
            if (cboFont1.SelectedIndex >= 0 && cboFont1.SelectedIndex < mintNumberOfAppFonts)
            {
                mFontFamily[1] = mAppFonts.Families[cboFont1.SelectedIndex];
            }
            else if (IsFontInstalled(cboFont1.Text))
            {
                mFontFamily[1] = new FontFamily(cboFont1.Text);
            }
            else
            {
                mstrObjectFontFamily[1] = mAppFonts.Families[8];
                mFontFamily[1] = mstrObjectFontFamily[1];
            }
            if (cboFont2.SelectedIndex >= 0 && cboFont2.SelectedIndex < mintNumberOfAppFonts)
            {
                mFontFamily[2] = mAppFonts.Families[cboFont2.SelectedIndex];
            }
            else if (IsFontInstalled(cboFont2.Text))
            {
                mFontFamily[2] = new FontFamily(cboFont2.Text);
            }
            else
            {
                mstrObjectFontFamily[2] = mAppFonts.Families[8];
                mFontFamily[2] = mstrObjectFontFamily[2];
            }
            if (cboFont3.SelectedIndex >= 0 && cboFont3.SelectedIndex < mintNumberOfAppFonts)
            {
                mFontFamily[3] = mAppFonts.Families[cboFont3.SelectedIndex];
            }
            else if (IsFontInstalled(cboFont3.Text))
            {
                mFontFamily[3] = new FontFamily(cboFont3.Text);
            }
            else
            {
                mstrObjectFontFamily[3] = mAppFonts.Families[8];
                mFontFamily[3] = mstrObjectFontFamily[3];
            }
            // This is the last combo, so the early returns below end the method. Any further combo
            // must go above this block.
            if (cboFont4.SelectedIndex >= 0 && cboFont4.SelectedIndex < mintNumberOfAppFonts)
            {
                mFontFamily[4] = mAppFonts.Families[cboFont4.SelectedIndex];
                return;
            }
            if (IsFontInstalled(cboFont4.Text))
            {
                mFontFamily[4] = new FontFamily(cboFont4.Text);
                return;
            }
            mstrObjectFontFamily[4] = mAppFonts.Families[8];
            mFontFamily[4] = mstrObjectFontFamily[4];
        }

        /// <summary>
        /// Paints a button image: a texture background, then a vertical gradient and a stepped
        /// border, all from colour group 0 of mintColor. The slot at intIndex uses the selected
        /// colours and every other slot uses the normal colours. The result replaces btn.Image.
        /// </summary>
        private void DrawOnButton(Button btn, int intBorderThickness, int intIndex, int intCount)
        {
            int intCounter = 0;
            Rectangle rectButton = btn.ClientRectangle;
            Bitmap bmpButton = new Bitmap(btn.Width, btn.Height);
            Graphics g = Graphics.FromImage(bmpButton);
            // The texture file is cached in mTextureBrush1. The file is reloaded only when its
            // path differs from the last one drawn, and the old brush is disposed before it is
            // replaced.
            string strTextureFileSpec = mstrGUIControlTextureFileSpec[10];
            if (mstrCurrentTextureFileSpec != strTextureFileSpec)
            {
                mstrCurrentTextureFileSpec = strTextureFileSpec;
                mTextureBitmap = (Bitmap)Image.FromFile(strTextureFileSpec);
                mTextureBrush1.Dispose();
                mTextureBrush1 = new TextureBrush(mTextureBitmap, new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
            }
            g.FillRectangle(mTextureBrush1, btn.ClientRectangle);
            // Slot layout inside a colour group: 0/1 are selected top/bottom, 2/3 are normal
            // top/bottom, 8–11 are the border top/bottom/left/right. Slots 4–7 are skipped here.
            // Each colour is built from four channels, A, R, G, B.
            int intColorIndex = 0;
            Color colSelectedTop = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Color colSelectedBottom = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Color colNormalTop = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Color colNormalBottom = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            intColorIndex++;
            intColorIndex++;
            intColorIndex++;
            intColorIndex++;
            Color colBorderTop = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Color colBorderBottom = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Color colBorderLeft = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Color colBorderRight = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Pen penTop = new Pen(colBorderTop);
            Pen penBottom = new Pen(colBorderBottom);
            Pen penLeft = new Pen(colBorderLeft);
            Pen penRight = new Pen(colBorderRight);
            GraphicsPath pathTop = new GraphicsPath();
            GraphicsPath pathBottom = new GraphicsPath();
            GraphicsPath pathLeft = new GraphicsPath();
            GraphicsPath pathRight = new GraphicsPath();
            Point ptStart = default(Point);
            Point ptEnd = default(Point);
            // An angle of 90 degrees runs the gradient from the top colour at the top edge to the
            // bottom colour at the bottom edge.
            LinearGradientBrush brushGradient = new LinearGradientBrush(btn.ClientRectangle, colSelectedTop, colSelectedBottom, 90f);
            // Each pass fills the whole client rectangle, so only the last pass (intItem =
            // intCount - 1) stays visible. If intCount is 0, only the texture is drawn.
            for (int intItem = 0; intItem < intCount; intItem++)
            {
                if (intIndex == intItem)
                {
                    brushGradient = new LinearGradientBrush(btn.ClientRectangle, colSelectedTop, colSelectedBottom, 90f);
                }
                else
                {
                    brushGradient = new LinearGradientBrush(btn.ClientRectangle, colNormalTop, colNormalBottom, 90f);
                }
                g.FillRectangle(brushGradient, rectButton);
                // intCounter is reused from here on as the border inset. It no longer selects the
                // colour group.
                intCounter = 0;
                // Each step draws one more line one pixel further inside. With a thickness of 3,
                // the top edge gets lines at y = 0, 1, 2, each shortened by the same amount at
                // both ends.
                for (; intCounter < intBorderThickness; intCounter++)
                {
                    ptStart.X = intCounter;
                    ptStart.Y = intCounter;
                    ptEnd.X = btn.Width - intCounter;
                    ptEnd.Y = intCounter;
                    pathTop.AddLine(ptStart, ptEnd);
                    ptStart.X = intCounter;
                    ptStart.Y = btn.Height - intCounter;
                    ptEnd.X = btn.Width - intCounter;
                    ptEnd.Y = btn.Height - intCounter;
                    pathBottom.AddLine(ptStart, ptEnd);
                    ptStart.X = intCounter;
                    ptStart.Y = intCounter;
                    ptEnd.X = intCounter;
                    ptEnd.Y = btn.Height - intCounter;
                    pathLeft.AddLine(ptStart, ptEnd);
                    ptStart.X = btn.Width - intCounter;
                    ptStart.Y = intCounter;
                    ptEnd.X = btn.Width - intCounter;
                    ptEnd.Y = btn.Height - intCounter;
                    pathRight.AddLine(ptStart, ptEnd);
                }
                // The paths are created once, outside the loop, so they keep the lines from every
                // earlier pass and redraw them too.
                g.DrawPath(penTop, pathTop);
                g.DrawPath(penBottom, pathBottom);
                g.DrawPath(penLeft, pathLeft);
                g.DrawPath(penRight, pathRight);
            }
            btn.Image = bmpButton;
            g.Dispose();
            brushGradient.Dispose();
            penTop.Dispose();
            penBottom.Dispose();
            penLeft.Dispose();
            penRight.Dispose();
            pathTop.Dispose();
            pathBottom.Dispose();
            pathLeft.Dispose();
            pathRight.Dispose();
        }

        /// <summary>
        /// Draws the Resume / Feed Hold / Reset strip as a grid of rows and columns, using colour
        /// group 10. Each cell has a highlighted upper part, a thin band and a lower gradient. Row
        /// 0 is captioned Resume, row 1 Feed Hold and row 2 Reset.
        /// </summary>
        private void DrawStartFeedHoldReset(PictureBox picBtnX, int intBorderThickness, int intIndexRow, int intIndexColumn, int intRows, int intColumns)
        {
            int intCounter = 10;
            Rectangle rectUpper = default(Rectangle);
            Bitmap bmpButtons = new Bitmap(picBtnX.Width, picBtnX.Height);
            // While the glow timer runs, drawing starts from the picture box's current image
            // instead of a new bitmap. Only the Feed Hold caption colour depends on this timer.
            if (tmrGlowButton.Enabled)
            {
                bmpButtons = (Bitmap)picBtnX.Image;
            }
            GraphicsPath pathTop = new GraphicsPath();
            GraphicsPath pathBottom = new GraphicsPath();
            GraphicsPath pathLeft = new GraphicsPath();
            GraphicsPath pathRight = new GraphicsPath();
            GraphicsPath pathExtra = new GraphicsPath();
            Point ptStart = default(Point);
            Point ptEnd = default(Point);
            int intColorIndex = 0;
            Color colTop = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Color colBottom = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            intColorIndex++;
            intColorIndex++;
            intColorIndex++;
            intColorIndex++;
            intColorIndex++;
            // Slot 7 holds the caption colour. Slots 2–6 are not used by this strip.
            Color colText = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Color colBorderTop = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Color colBorderBottom = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Color colBorderLeft = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Color colBorderRight = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Pen penTop = new Pen(colBorderTop);
            Pen penBottom = new Pen(colBorderBottom);
            Pen penLeft = new Pen(colBorderLeft);
            Pen penRight = new Pen(colBorderRight);
            Graphics g = Graphics.FromImage(bmpButtons);
            // Integer division: pixels left over at the right and bottom edges belong to no cell.
            // A value of 0 for intRows or intColumns throws here.
            int intCellWidth = picBtnX.Width / intColumns;
            int intCellHeight = picBtnX.Height / intRows;
            int intBorderInset = 0;
            string strTextureFileSpec = mstrGUIControlTextureFileSpec[10];
            if (mstrCurrentTextureFileSpec != strTextureFileSpec)
            {
                mstrCurrentTextureFileSpec = strTextureFileSpec;
                mTextureBitmap = (Bitmap)Image.FromFile(strTextureFileSpec);
                mTextureBrush1.Dispose();
                mTextureBrush1 = new TextureBrush(mTextureBitmap, new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
            }
            g.FillRectangle(mTextureBrush1, picBtnX.ClientRectangle);
            LinearGradientBrush brushGradient = new LinearGradientBrush(picBtnX.ClientRectangle, colTop, colBottom, 90f);
            for (int intRow = 0; intRow < intRows; intRow++)
            {
                // Example: a cell height of 60 gives an upper part of 22 (21.6 rounded), a band of
                // 2 (1.8 rounded) and a lower part of 60-22-1 = 37 starting at y = 24.
                // Convert.ToInt32 rounds halves to even.
                int intUpperHeight = Convert.ToInt32(intCellHeight * 0.36);
                int intBandHeight = Convert.ToInt32(intCellHeight * 0.03);
                // Every rectangle starts at x = 0, so all columns of a row are filled over the
                // first column's area.
                rectUpper = new Rectangle(0, intRow * intCellHeight, intCellWidth, intUpperHeight);
                Rectangle rectBand = new Rectangle(0, intRow * intCellHeight + intUpperHeight, intCellWidth, intBandHeight);
                Rectangle rectLower = new Rectangle(0, intRow * intCellHeight + intUpperHeight + intBandHeight, intCellWidth, intCellHeight - intUpperHeight - 1);
                // The highlight brightens the top colour by half and clamps each channel to 255.
                // For example, R = 200 becomes 300 and is then clamped to 255, and R = 100 becomes
                // 150. Alpha is kept.
                int intRed = Convert.ToInt32(colTop.R * 1.5);
                if (intRed > 255)
                {
                    intRed = 255;
                }
                int intGreen = Convert.ToInt32(colTop.G * 1.5);
                if (intGreen > 255)
                {
                    intGreen = 255;
                }
                int intBlue = Convert.ToInt32(colTop.B * 1.5);
                if (intBlue > 255)
                {
                    intBlue = 255;
                }
                Color colHighlight = Color.FromArgb(colTop.A, intRed, intGreen, intBlue);
                for (int intColumn = 0; intColumn < intColumns; intColumn++)
                {
                    intBorderInset = 0;
                    brushGradient = new LinearGradientBrush(rectUpper, colHighlight, colBottom, 90f);
                    g.FillRectangle(brushGradient, rectUpper);
                    brushGradient = new LinearGradientBrush(rectBand, colBottom, colBottom, 90f);
                    g.FillRectangle(brushGradient, rectBand);
                    brushGradient = new LinearGradientBrush(rectLower, colBottom, colTop, 90f);
                    g.FillRectangle(brushGradient, rectLower);
                    intCounter = 0;
                    // intBorderInset is always 0 here, so the loop runs for the full border
                    // thickness.
                    for (; intCounter < intBorderThickness - intBorderInset; intCounter++)
                    {
                        ptStart.X = intColumn * intCellWidth + intCounter;
                        ptStart.Y = intRow * intCellHeight + intCounter;
                        ptEnd.X = (intColumn + 1) * intCellWidth - intCounter;
                        ptEnd.Y = intRow * intCellHeight + intCounter;
                        pathTop.AddLine(ptStart, ptEnd);
                        ptStart.X = intColumn * intCellWidth + intCounter;
                        ptStart.Y = (intRow + 1) * intCellHeight - intCounter;
                        ptEnd.X = (intColumn + 1) * intCellWidth - intCounter;
                        ptEnd.Y = (intRow + 1) * intCellHeight - intCounter;
                        pathBottom.AddLine(ptStart, ptEnd);
                        ptStart.X = intColumn * intCellWidth + intCounter;
                        ptStart.Y = intRow * intCellHeight + intCounter;
                        ptEnd.X = intColumn * intCellWidth + intCounter;
                        ptEnd.Y = (intRow + 1) * intCellHeight - intCounter;
                        pathLeft.AddLine(ptStart, ptEnd);
                        // The right edge is pulled in one extra pixel because the right edge of a
                        // cell is exclusive. Without it, the line would land on the first pixel of
                        // the next cell.
                        ptStart.X = (intColumn + 1) * intCellWidth - intCounter - 1;
                        ptStart.Y = intRow * intCellHeight + intCounter;
                        ptEnd.X = (intColumn + 1) * intCellWidth - intCounter - 1;
                        ptEnd.Y = (intRow + 1) * intCellHeight - intCounter;
                        pathRight.AddLine(ptStart, ptEnd);
                        // Closing each figure after every line keeps the lines as separate
                        // segments. Without it, DrawPath would join the end of one line to the
                        // start of the next.
                        pathTop.CloseFigure();
                        pathBottom.CloseFigure();
                        pathLeft.CloseFigure();
                        pathRight.CloseFigure();
                    }
                    Font fntCaption = new Font("Microsoft Sans Serif", 18f);
                    // The glow caption keeps green and blue at 50 and takes its red channel from
                    // mintRedForeColorbtnFeedHold. The glow timer changes that value to make the
                    // caption pulse.
                    Brush brushGlowText = new SolidBrush(Color.FromArgb(255, mintRedForeColorbtnFeedHold, 50, 50));
                    Brush brushText = new SolidBrush(colText);
                    // The width and height come from the cell, but X and Y are replaced next. The
                    // caption position is the upper rectangle's corner plus the border thickness
                    // and fixed pixel offsets.
                    Rectangle rectText = new Rectangle(0, intRow * intCellHeight, intCellWidth, intCellHeight);
                    rectText.X = rectUpper.X + intBorderThickness + 17;
                    rectText.Y = rectUpper.Y + 12;
                    Font fntResume = new Font("Microsoft Sans Serif", 18f);
                    // The extra X offsets (21, 7, 38) roughly centre each caption at 18 pt. They
                    // must change if the font, its size or the cell width changes.
                    if (intRow == 0)
                    {
                        rectText.X = rectText.X + 21;
                        rectText.Y = rectText.Y - 1;
                        g.DrawString("Resume", fntResume, brushText, rectText, StringFormat.GenericTypographic);
                    }
                    else if (intRow == 1 && !tmrGlowButton.Enabled)
                    {
                        rectText.X = rectText.X + 7;
                        rectText.Y = rectText.Y - 1;
                        g.DrawString("Feed Hold", fntCaption, brushText, rectText, StringFormat.GenericTypographic);
                    }
                    else if (intRow == 1 && tmrGlowButton.Enabled)
                    {
                        rectText.X = rectText.X + 7;
                        rectText.Y = rectText.Y - 1;
                        g.DrawString("Feed Hold", fntCaption, brushGlowText, rectText, StringFormat.GenericTypographic);
                    }
                    else if (intRow == 2)
                    {
                        rectText.X = rectText.X + 38;
                        rectText.Y = rectText.Y - 1;
                        g.DrawString("Reset", fntCaption, brushText, rectText, StringFormat.GenericTypographic);
                    }
                }
                // The paths build up across rows, so each row redraws the borders of the rows
                // above it.
                g.DrawPath(penTop, pathTop);
                g.DrawPath(penBottom, pathBottom);
                g.DrawPath(penLeft, pathLeft);
                g.DrawPath(penRight, pathRight);
            }
            picBtnX.Image = bmpButtons;
            g.Dispose();
            brushGradient.Dispose();
            penTop.Dispose();
            penBottom.Dispose();
            penLeft.Dispose();
            penRight.Dispose();
            pathTop.Dispose();
            pathBottom.Dispose();
            pathLeft.Dispose();
            pathRight.Dispose();
            pathExtra.Dispose();
        }

        /// <summary>
        /// Applies colour group 6 and the chosen fonts to the list boxes, text boxes and combo
        /// boxes. Slot 0 gives the background and slot 1 the text colour.
        /// </summary>
        private void DrawTextBoxes()
        {
            int intGroup = 6;
            int intColorIndex = 0;
            // Alpha is forced to 255 and only the RGB channels are read. Standard WinForms text
            // and list controls do not accept a transparent BackColor.
            Color colBack = Color.FromArgb(255, mintColor[intGroup, intColorIndex, 1], mintColor[intGroup, intColorIndex, 2], mintColor[intGroup, intColorIndex, 3]);
            intColorIndex++;
            Color colFore = Color.FromArgb(255, mintColor[intGroup, intColorIndex, 1], mintColor[intGroup, intColorIndex, 2], mintColor[intGroup, intColorIndex, 3]);
            intColorIndex++;
            // The lists and code boxes use font family slot 5 at the size set for group 6. Most of
            // the other fields below use the font name in mstrFN at a fixed 12 pt.
            Font fnt = new Font(mFontFamily[5], (float)mintFS[intGroup]);
            lstMacroFiles.Font = fnt;
            lstGCodeFiles.Font = fnt;
            lstGCode.Font = fnt;
            txtGCode.Font = fnt;
            lstMCode.Font = fnt;
            txtMCode.Font = fnt;
            txtDataRecd.Font = fnt;
            // The same font object is shared by the controls below, so the COM port and baud rate
            // boxes always match in font.
            fnt = new Font(mstrFN[intGroup], 12f);
            cboCOMPort.Font = fnt;
            cboBaudRate.Font = fnt;
            fnt = new Font(mFontFamily[5], 12f);
            txtMotorSpeedX.Font = fnt;
            txtMotorSpeedY.Font = fnt;
            txtMotorSpeedZ.Font = fnt;
            fnt = new Font(mstrFN[intGroup], 12f);
            txtCommand.Font = fnt;
            txtCurrentFeedRateInGCode.Font = fnt;
            txtAdjustedFeedRate.Font = fnt;
            fnt = new Font(mstrFN[intGroup], 12f);
            txtSpindleSpeed.Font = fnt;
            lstMacroFiles.BackColor = colBack;
            lstGCodeFiles.BackColor = colBack;
            lstGCode.BackColor = colBack;
            txtGCode.BackColor = colBack;
            lstMCode.BackColor = colBack;
            txtMCode.BackColor = colBack;
            txtDataRecd.BackColor = colBack;
            cboCOMPort.BackColor = colBack;
            cboBaudRate.BackColor = colBack;
            txtCommand.BackColor = colBack;
            txtSpindleSpeed.BackColor = colBack;
            txtMotorSpeedX.BackColor = colBack;
            txtMotorSpeedY.BackColor = colBack;
            txtMotorSpeedZ.BackColor = colBack;
            txtCurrentFeedRateInGCode.BackColor = colBack;
            txtAdjustedFeedRate.BackColor = colBack;
            lstMacroFiles.ForeColor = colFore;
            lstGCodeFiles.ForeColor = colFore;
            lstGCode.ForeColor = colFore;
            txtGCode.ForeColor = colFore;
            lstMCode.ForeColor = colFore;
            txtMCode.ForeColor = colFore;
            txtDataRecd.ForeColor = colFore;
            cboCOMPort.ForeColor = colFore;
            cboBaudRate.ForeColor = colFore;
            txtCommand.ForeColor = colFore;
            txtSpindleSpeed.ForeColor = colFore;
            txtMotorSpeedX.ForeColor = colFore;
            txtMotorSpeedY.ForeColor = colFore;
            txtMotorSpeedZ.ForeColor = colFore;
            txtCurrentFeedRateInGCode.ForeColor = colFore;
            txtAdjustedFeedRate.ForeColor = colFore;
            txtAutoLevelMapWidth.BackColor = colBack;
            txtAutoLevelMapHeight.BackColor = colBack;
            txtNumberOfAutoLevelPointsX.BackColor = colBack;
            txtNumberOfAutoLevelPointsY.BackColor = colBack;
            txtAutoLevelXOffset.BackColor = colBack;
            txtAutoLevelYOffset.BackColor = colBack;
            txtZStartSlowingDownAtHeight.BackColor = colBack;
            txtZDownProbeFeedRate.BackColor = colBack;
            txtAutoLevelMapWidth.ForeColor = colFore;
            txtAutoLevelMapHeight.ForeColor = colFore;
            txtNumberOfAutoLevelPointsX.ForeColor = colFore;
            txtNumberOfAutoLevelPointsY.ForeColor = colFore;
            txtAutoLevelXOffset.ForeColor = colFore;
            txtAutoLevelYOffset.ForeColor = colFore;
            txtZStartSlowingDownAtHeight.ForeColor = colFore;
            txtZDownProbeFeedRate.ForeColor = colFore;
            txtBatchCount.BackColor = colBack;
            txtBatchJobRows.BackColor = colBack;
            txtBatchJobCols.BackColor = colBack;
            txtBatchJobWidth.BackColor = colBack;
            txtBatchJobHeight.BackColor = colBack;
            txtBatchCount.ForeColor = colFore;
            txtBatchJobRows.ForeColor = colFore;
            txtBatchJobCols.ForeColor = colFore;
            txtBatchJobWidth.ForeColor = colFore;
            txtBatchJobHeight.ForeColor = colFore;
        }

        /// <summary>
        /// Draws the border grid of the axis readout frames onto a new bitmap over a black
        /// background. Colour group 0 is used, or group 9 when the selected GUI object type is 9.
        /// </summary>
        private void DrawXYZAMeters(PictureBox picBtnX, int intBorderThickness, int intIndexRow, int intIndexColumn, int intRows, int intColumns)
        {
            int intCounter = 0;
            if (mintSelectedGUIObjectTypeIndex == 9)
            {
                intCounter = 9;
            }
            Bitmap bmpMeters = new Bitmap(picBtnX.Width, picBtnX.Height);
            GraphicsPath pathTop = new GraphicsPath();
            GraphicsPath pathBottom = new GraphicsPath();
            GraphicsPath pathLeft = new GraphicsPath();
            GraphicsPath pathRight = new GraphicsPath();
            GraphicsPath pathExtra = new GraphicsPath();
            Point ptStart = default(Point);
            Point ptEnd = default(Point);
            int intColorIndex = 0;
            Color colTop = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Color colBottom = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            intColorIndex++;
            intColorIndex++;
            intColorIndex++;
            intColorIndex++;
            intColorIndex++;
            intColorIndex++;
            // The borders use slots 8–11, the same layout as the buttons. The colour slots are
            // read from the group selected above, before intCounter is reused as the border inset.
            Color colBorderTop = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Color colBorderBottom = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Color colBorderLeft = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Color colBorderRight = Color.FromArgb(mintColor[intCounter, intColorIndex, 0], mintColor[intCounter, intColorIndex, 1], mintColor[intCounter, intColorIndex, 2], mintColor[intCounter, intColorIndex, 3]);
            intColorIndex++;
            Pen penTop = new Pen(colBorderTop);
            Pen penBottom = new Pen(colBorderBottom);
            Pen penLeft = new Pen(colBorderLeft);
            Pen penRight = new Pen(colBorderRight);
            Graphics g = Graphics.FromImage(bmpMeters);
            // The texture cache is refreshed for this group, but the frames are painted on black
            // and are not filled with the texture.
            string strTextureFileSpec = mstrGUIControlTextureFileSpec[intCounter];
            if (mstrCurrentTextureFileSpec != strTextureFileSpec)
            {
                mstrCurrentTextureFileSpec = strTextureFileSpec;
                mTextureBitmap = (Bitmap)Image.FromFile(strTextureFileSpec);
                mTextureBrush1.Dispose();
                mTextureBrush1 = new TextureBrush(mTextureBitmap, new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
            }
            picBtnX.BackColor = Color.Black;
            LinearGradientBrush brushGradient = new LinearGradientBrush(picBtnX.ClientRectangle, colTop, colBottom, 90f);
            int intCellWidth = picBtnX.Width / intColumns;
            int intCellHeight = picBtnX.Height / intRows;
            int intBorderInset = 0;
            // The fourth-axis label's visibility is set once per row. When mintHide4thAxis is 1,
            // no border lines are added, so only the black background shows.
            for (int intRow = 0; intRow < intRows; intRow++)
            {
                if (mintHide4thAxis == 1)
                {
                    lblAPos.Visible = false;
                }
                else
                {
                    lblAPos.Visible = true;
                    for (int intColumn = 0; intColumn < intColumns; intColumn++)
                    {
                        intBorderInset = 0;
                        intCounter = 0;
                        for (; intCounter < intBorderThickness - intBorderInset; intCounter++)
                        {
                            ptStart.X = intColumn * intCellWidth + intCounter;
                            // The Y values add the inset, so the stepped top lines move
                            // downward from each row's top edge.
                            ptStart.Y = intRow * intCellHeight + intCounter;
                            ptEnd.X = (intColumn + 1) * intCellWidth - intCounter;
                            ptEnd.Y = intRow * intCellHeight + intCounter;
                            pathTop.AddLine(ptStart, ptEnd);
                            ptStart.X = intColumn * intCellWidth + intCounter;
                            ptStart.Y = (intRow + 1) * intCellHeight - intCounter;
                            ptEnd.X = (intColumn + 1) * intCellWidth - intCounter;
                            ptEnd.Y = (intRow + 1) * intCellHeight - intCounter;
                            pathBottom.AddLine(ptStart, ptEnd);
                            ptStart.X = intColumn * intCellWidth + intCounter;
                            ptStart.Y = intRow * intCellHeight - intCounter;
                            ptEnd.X = intColumn * intCellWidth + intCounter;
                            ptEnd.Y = (intRow + 1) * intCellHeight - intCounter;
                            pathLeft.AddLine(ptStart, ptEnd);
                            ptStart.X = (intColumn + 1) * intCellWidth - intCounter - 1;
                            ptStart.Y = intRow * intCellHeight - intCounter;
                            ptEnd.X = (intColumn + 1) * intCellWidth - intCounter - 1;
                            ptEnd.Y = (intRow + 1) * intCellHeight - intCounter;
                            pathRight.AddLine(ptStart, ptEnd);
                            pathTop.CloseFigure();
                            pathBottom.CloseFigure();
                            pathLeft.CloseFigure();
                            pathRight.CloseFigure();
                        }
                    }
                }
                // The paths build up across rows, as in the Feed Hold strip, so earlier rows are
                // redrawn with each later row.
                g.DrawPath(penTop, pathTop);
                g.DrawPath(penBottom, pathBottom);
                g.DrawPath(penLeft, pathLeft);
                g.DrawPath(penRight, pathRight);
            }
            picBtnX.Image = bmpMeters;
            g.Dispose();
            brushGradient.Dispose();
            penTop.Dispose();
            penBottom.Dispose();
            penLeft.Dispose();
            penRight.Dispose();
            pathTop.Dispose();
            pathBottom.Dispose();
            pathLeft.Dispose();
            pathRight.Dispose();
            pathExtra.Dispose();
        }
    }
}
