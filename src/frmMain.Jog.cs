using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace IxneRio
{
    public partial class frmMain
    {
        // One slot per key code: 1 while frmMain_KeyDown has seen the key go down and
        // frmMain_KeyUp has not yet seen it come up. IsKeyPushedDown answers from it for keys that
        // are not modifiers.
        private int[] mintarrKeyPushedDown = new int[256];

        /// <summary>
        /// Paints the 16 jog buttons into picT1Transport with style row 1 (T1) and stores each
        /// button in mRectT1Buttons for GetT1ButtonIndex. The X buttons and the Y column form a
        /// cross, with Z and then A (E on Marlin) as columns to the right; the fine mode button
        /// keeps the strip above them. Each button shows its axis, its sign and the step
        /// picT1Transport_MouseDown sends for it with no modifier key held.
        /// </summary>
        private void DrawT1Transport()
        {
            int intIndex = 1;
            Rectangle mrectUpperBorder = new Rectangle(0, 0, picT1Transport.Width, picT1Transport.Height);
            Bitmap mbmGradient = new Bitmap(picT1Transport.Width, picT1Transport.Height);
            Graphics mgrX = Graphics.FromImage(mbmGradient);
            GraphicsPath mpathTopOuterBorder = new GraphicsPath();
            GraphicsPath mpathBottomOuterBorder = new GraphicsPath();
            GraphicsPath mpathLeftOuterBorder = new GraphicsPath();
            GraphicsPath mpathRightOuterBorder = new GraphicsPath();
            // Entries 0 and 1 are the panel gradient and 2 and 3 the button face. As on the other
            // buttons, 6 is the text shadow, 7 the text and 8 to 11 the top, bottom, left and
            // right borders.
            int j = 0;
            Color clr1 = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
            Color clr2 = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
            Color clr3 = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
            Color clr4 = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
            j += 2;
            Color clrTextShadow = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
            Color clrText = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
            Color clrBorderTop = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
            Color clrBorderBottom = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
            Color clrBorderLeft = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
            Color clrBorderRight = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
            Pen penTop = new Pen(clrBorderTop);
            Pen penBottom = new Pen(clrBorderBottom);
            Pen penLeft = new Pen(clrBorderLeft);
            Pen penRight = new Pen(clrBorderRight);
            SolidBrush brushText = new SolidBrush(clrText);
            SolidBrush brushTextShadow = new SolidBrush(clrTextShadow);
            int intBevel = mintBevelIndent[intIndex];

            // Slot 1 of the texture list belongs to T1. The shared cache rule is the same as in
            // the other Draw methods.
            string strTextureFileSpec = mstrGUIControlTextureFileSpec[intIndex];
            if (mstrCurrentTextureFileSpec != strTextureFileSpec)
            {
                mstrCurrentTextureFileSpec = strTextureFileSpec;
                mTextureBitmap = (Bitmap)Image.FromFile(strTextureFileSpec);
                if (mTextureBrush1 != null) mTextureBrush1.Dispose();
                mTextureBrush1 = new TextureBrush(mTextureBitmap,
                    new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
            }
            mgrX.FillRectangle(mTextureBrush1, picT1Transport.ClientRectangle);
            LinearGradientBrush brushGradient = new LinearGradientBrush(mrectUpperBorder, clr1, clr2, mintDegree[intIndex, 0]);
            mgrX.FillRectangle(brushGradient, picT1Transport.ClientRectangle);
            brushGradient.Dispose();

            // The buttons sit on a 7 by 5 grid below the fine mode button. Button i goes to
            // column intarrColumn[i] and row intarrRow[i]: X in row 2 (0 and 1 left of the centre,
            // 2 and 3 right of it), Y in column 2 (8 and 9 above the centre, 10 and 11 below),
            // Z in column 5 and A in column 6, their plus buttons on top.
            int[] intarrColumn = { 0, 1, 3, 4, 6, 6, 6, 6, 2, 2, 2, 2, 5, 5, 5, 5 };
            int[] intarrRow = { 2, 2, 2, 2, 4, 3, 1, 0, 0, 1, 3, 4, 0, 1, 3, 4 };
            int intTop = picFineModeOnOff.Top + picFineModeOnOff.Height + 6;
            int intCellWidth = picT1Transport.Width / 7;
            int intCellHeight = (picT1Transport.Height - intTop) / 5;

            string[] strarrAxis = { "X", "A", "Y", "Z" };
            if (mintFirmware == 1)
            {
                strarrAxis[1] = "E";
            }
            // Row 1 of mdblT1Amt holds the inch steps and row 0 the mm steps.
            int intUnitsRow = 0;
            if (mintUseInches == 1)
            {
                intUnitsRow = 1;
            }
            Font fontAxis = new Font(mstrFN[intIndex], mintFS[intIndex]);
            Font fontStep = new Font(mstrFN[intIndex], 8);
            // The height of the caption font above its baseline, in pixels.
            float fltAxisAscent = fontAxis.GetHeight(mgrX) * fontAxis.FontFamily.GetCellAscent(fontAxis.Style)
                / fontAxis.FontFamily.GetLineSpacing(fontAxis.Style);

            for (int i = 0; i < 16; i++)
            {
                // With the 4th axis hidden its buttons are neither drawn nor hit.
                if (i >= 4 && i <= 7 && mintHide4thAxis == 1)
                {
                    mRectT1Buttons[i] = Rectangle.Empty;
                    continue;
                }
                Rectangle rectButton = new Rectangle(intarrColumn[i] * intCellWidth + 3, intTop + intarrRow[i] * intCellHeight + 3,
                    intCellWidth - 6, intCellHeight - 6);
                mRectT1Buttons[i] = rectButton;

                brushGradient = new LinearGradientBrush(rectButton, clr4, clr3, mintDegree[intIndex, 2]);
                mgrX.FillRectangle(brushGradient, rectButton);
                brushGradient.Dispose();

                // One ring of border lines per pixel of bevel, each 1 px further in.
                for (int k = 0; k < intBevel; k++)
                {
                    mpathTopOuterBorder.AddLine(rectButton.Left + k, rectButton.Top + k, rectButton.Right - 1 - k, rectButton.Top + k);
                    mpathBottomOuterBorder.AddLine(rectButton.Left + k, rectButton.Bottom - 1 - k, rectButton.Right - 1 - k, rectButton.Bottom - 1 - k);
                    mpathLeftOuterBorder.AddLine(rectButton.Left + k, rectButton.Top + k, rectButton.Left + k, rectButton.Bottom - 1 - k);
                    mpathRightOuterBorder.AddLine(rectButton.Right - 1 - k, rectButton.Top + k, rectButton.Right - 1 - k, rectButton.Bottom - 1 - k);
                    mpathTopOuterBorder.CloseFigure();
                    mpathBottomOuterBorder.CloseFigure();
                    mpathLeftOuterBorder.CloseFigure();
                    mpathRightOuterBorder.CloseFigure();
                }

                // Sign and step follow picT1Transport_MouseDown: the minus buttons are the first
                // two of X and A and the last two of Y and Z; the outer buttons of each group
                // take step 4 and the inner ones step 3, fine mode 1 takes step 2 and fine mode 2
                // step 1 for all.
                string strDir = "+";
                if (i == 0 || i == 1 || i == 4 || i == 5 || i == 10 || i == 11 || i == 14 || i == 15)
                {
                    strDir = "-";
                }
                int intSpeedCase = 3;
                if (mintFineMode == 0)
                {
                    if (i % 4 == 0 || i % 4 == 3)
                    {
                        intSpeedCase = 4;
                    }
                }
                else if (mintFineMode == 1)
                {
                    intSpeedCase = 2;
                }
                else if (mintFineMode == 2)
                {
                    intSpeedCase = 1;
                }
                string strCaption = strarrAxis[i / 4] + strDir;
                string strStep = mdblT1Amt[intUnitsRow, intSpeedCase].ToString();

                // The axis and sign sit above the step, whose line starts 2 px below the
                // caption's baseline (the captions have no descenders); the two are centred
                // together in the button, each with its shadow 1 px down and right.
                SizeF sizeX = mgrX.MeasureString(strCaption, fontAxis, rectButton.Width, StringFormat.GenericTypographic);
                SizeF sizeStep = mgrX.MeasureString(strStep, fontStep, rectButton.Width, StringFormat.GenericTypographic);
                float fltX = rectButton.X + (rectButton.Width - sizeX.Width) / 2;
                float fltY = rectButton.Y + (rectButton.Height - fltAxisAscent - 2 - sizeStep.Height) / 2;
                mgrX.DrawString(strCaption, fontAxis, brushTextShadow, fltX + 1, fltY + 1, StringFormat.GenericTypographic);
                mgrX.DrawString(strCaption, fontAxis, brushText, fltX, fltY, StringFormat.GenericTypographic);
                fltX = rectButton.X + (rectButton.Width - sizeStep.Width) / 2;
                fltY = fltY + fltAxisAscent + 2;
                mgrX.DrawString(strStep, fontStep, brushTextShadow, fltX + 1, fltY + 1, StringFormat.GenericTypographic);
                mgrX.DrawString(strStep, fontStep, brushText, fltX, fltY, StringFormat.GenericTypographic);
            }
            mgrX.DrawPath(penTop, mpathTopOuterBorder);
            mgrX.DrawPath(penBottom, mpathBottomOuterBorder);
            mgrX.DrawPath(penLeft, mpathLeftOuterBorder);
            mgrX.DrawPath(penRight, mpathRightOuterBorder);

            // The picture box keeps the bitmap, so it is not disposed here.
            picT1Transport.Image = mbmGradient;
            mgrX.Dispose();
            fontAxis.Dispose();
            fontStep.Dispose();
            brushText.Dispose();
            brushTextShadow.Dispose();
            penTop.Dispose();
            penBottom.Dispose();
            penLeft.Dispose();
            penRight.Dispose();
            mpathTopOuterBorder.Dispose();
            mpathBottomOuterBorder.Dispose();
            mpathLeftOuterBorder.Dispose();
            mpathRightOuterBorder.Dispose();
        } //DrawT1Transport

        /// <summary>
        /// Paints picT2Transport, the panel behind the XY plane and the X, Y and Z sliders, with
        /// style row 2 (T2), and the Absolute and Relative tick boxes in the strip above the plane.
        /// The box of the current mintXYPlaneRelative1Absolute2 mode (2 absolute, 1 relative) is
        /// ticked. Each box and its caption are stored in mRectAbsoluteCheckBox and
        /// mRectRelativeCheckBox for picT2Transport_MouseDown.
        /// </summary>
        private void DrawT2Transport()
        {
            int intIndex = 2;
            Rectangle mrectUpperBorder = new Rectangle(0, 0, picT2Transport.Width, picT2Transport.Height);
            Bitmap mbmGradient = new Bitmap(picT2Transport.Width, picT2Transport.Height);
            Graphics mgrX = Graphics.FromImage(mbmGradient);
            int j = 0;
            Color clr1 = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
            Color clr2 = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]); j += 1;
            j = 7;
            Color clrText = Color.FromArgb(mintColor[intIndex, j, 0], mintColor[intIndex, j, 1], mintColor[intIndex, j, 2], mintColor[intIndex, j, 3]);

            string strTextureFileSpec = mstrGUIControlTextureFileSpec[intIndex];
            if (mstrCurrentTextureFileSpec != strTextureFileSpec)
            {
                mstrCurrentTextureFileSpec = strTextureFileSpec;
                mTextureBitmap = (Bitmap)Image.FromFile(strTextureFileSpec);
                if (mTextureBrush1 != null) mTextureBrush1.Dispose();
                mTextureBrush1 = new TextureBrush(mTextureBitmap,
                    new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
            }
            mgrX.FillRectangle(mTextureBrush1, picT2Transport.ClientRectangle);
            LinearGradientBrush brushGradient = new LinearGradientBrush(mrectUpperBorder, clr1, clr2, mintDegree[intIndex, 0]);
            mgrX.FillRectangle(brushGradient, picT2Transport.ClientRectangle);

            Font fontOto = new Font(mstrFN[intIndex], mintFS[intIndex]);
            SolidBrush brushText = new SolidBrush(clrText);
            Pen penBox = new Pen(clrText, 1);
            string[] strarrCaption = { "Absolute", "Relative" };
            var p = new Point[4];
            for (int i = 0; i < 2; i++)
            {
                // The 12 by 12 boxes sit in the strip above the plane, each with its caption 4 px
                // to its right: Absolute at the plane's left edge and Relative ending at its right
                // edge.
                SizeF sizeX = mgrX.MeasureString(strarrCaption[i], fontOto, picXYPlane.Width, StringFormat.GenericTypographic);
                Rectangle rectBox = new Rectangle(picXYPlane.Left, (picXYPlane.Top - 12) / 2, 12, 12);
                if (i == 1)
                {
                    rectBox.X = picXYPlane.Right - 16 - (int)sizeX.Width;
                }
                Rectangle rectCaption = new Rectangle(rectBox.Right + 4, rectBox.Y + (rectBox.Height - (int)sizeX.Height) / 2,
                    (int)sizeX.Width, (int)sizeX.Height);
                mgrX.DrawRectangle(penBox, rectBox);
                mgrX.DrawString(strarrCaption[i], fontOto, brushText, rectCaption, StringFormat.GenericTypographic);
                // A click on the caption counts as a click on its box.
                if (i == 0)
                {
                    mRectAbsoluteCheckBox = Rectangle.Union(rectBox, rectCaption);
                }
                else
                {
                    mRectRelativeCheckBox = Rectangle.Union(rectBox, rectCaption);
                }

                // The tick is the same two Bezier strokes as the Auto box on the main panel.
                if ((i == 0 && mintXYPlaneRelative1Absolute2 == 2) || (i == 1 && mintXYPlaneRelative1Absolute2 == 1))
                {
                    p[0].X = rectBox.X + 2;
                    p[0].Y = rectBox.Y + 2;
                    p[1].X = rectBox.X + 4;
                    p[1].Y = rectBox.Y + 4;
                    p[2].X = rectBox.X + 6;
                    p[2].Y = rectBox.Y + 6;
                    p[3].X = rectBox.X + rectBox.Width / 2;
                    p[3].Y = rectBox.Y + rectBox.Height - 2;
                    penBox.Width = 2;
                    mgrX.DrawBezier(penBox, p[0], p[1], p[2], p[3]);
                    p[0].X = rectBox.X + rectBox.Width / 2;
                    p[0].Y = rectBox.Y + rectBox.Height - 2;
                    p[1].X = rectBox.X + 8;
                    p[1].Y = rectBox.Y + 8;
                    p[2].X = rectBox.X + 5;
                    p[2].Y = rectBox.Y + 5;
                    p[3].X = rectBox.X + rectBox.Width + 4;
                    p[3].Y = rectBox.Y - 4;
                    penBox.Width = 1;
                    mgrX.DrawBezier(penBox, p[0], p[1], p[2], p[3]);
                }
            }

            picT2Transport.Image = mbmGradient;
            mgrX.Dispose();
            brushGradient.Dispose();
            fontOto.Dispose();
            brushText.Dispose();
            penBox.Dispose();
        } //DrawT2Transport

        /// <summary>
        /// Click-to-move on the X slider. The slider's middle is where the machine is: a click
        /// moves X by the distance from the middle, one pixel being the plain step of the jog pad
        /// (mdblT1Amt column 3: 1 mm, or 0.04 inch), right being plus. In absolute mode
        /// (mintXYPlaneRelative1Absolute2 = 2) the middle is X0 and the move goes to that X.
        /// </summary>
        private void picX_MouseDown(object sender, MouseEventArgs e)
        {
            if (mintRunningGCode == 1)
            {
                return;
            }
            if (mintIsSerialPortOpen == 0)
            {
                MessageBox.Show("Not Connected to Arduino");
                return;
            }
            double dblX = Math.Round((e.X - picX.Width / 2) * mdblT1Amt[mintUseInches, 3], 4);
            if (mintXYPlaneRelative1Absolute2 == 2)
            {
                txtCommand.Text = "G90 G00 X" + dblX.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                txtCommand.Text = "G91 G00 X" + dblX.ToString(CultureInfo.InvariantCulture);
            }
            ProcessGCodeCommandThenSend(txtCommand.Text);
        }

        /// <summary>
        /// Click-to-move on the Y slider, as picX_MouseDown; above the middle is plus.
        /// </summary>
        private void picY_MouseDown(object sender, MouseEventArgs e)
        {
            if (mintRunningGCode == 1)
            {
                return;
            }
            if (mintIsSerialPortOpen == 0)
            {
                MessageBox.Show("Not Connected to Arduino");
                return;
            }
            double dblY = Math.Round((picY.Height / 2 - e.Y) * mdblT1Amt[mintUseInches, 3], 4);
            if (mintXYPlaneRelative1Absolute2 == 2)
            {
                txtCommand.Text = "G90 G00 Y" + dblY.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                txtCommand.Text = "G91 G00 Y" + dblY.ToString(CultureInfo.InvariantCulture);
            }
            ProcessGCodeCommandThenSend(txtCommand.Text);
        }

        /// <summary>
        /// Click-to-move on the Z slider, as picX_MouseDown; above the middle is plus.
        /// </summary>
        private void picZ_MouseDown(object sender, MouseEventArgs e)
        {
            if (mintRunningGCode == 1)
            {
                return;
            }
            if (mintIsSerialPortOpen == 0)
            {
                MessageBox.Show("Not Connected to Arduino");
                return;
            }
            double dblZ = Math.Round((picZ.Height / 2 - e.Y) * mdblT1Amt[mintUseInches, 3], 4);
            if (mintXYPlaneRelative1Absolute2 == 2)
            {
                txtCommand.Text = "G90 G00 Z" + dblZ.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                txtCommand.Text = "G91 G00 Z" + dblZ.ToString(CultureInfo.InvariantCulture);
            }
            ProcessGCodeCommandThenSend(txtCommand.Text);
        }

        /// <summary>
        /// Click-to-move on the XY plane. The crosshair in the middle is where the machine is in
        /// relative mode and X0 Y0 in absolute mode; the click sends both axes at the scale of
        /// picX_MouseDown, right and up being plus.
        /// </summary>
        private void picXYPlane_MouseDown(object sender, MouseEventArgs e)
        {
            if (mintRunningGCode == 1)
            {
                return;
            }
            if (mintIsSerialPortOpen == 0)
            {
                MessageBox.Show("Not Connected to Arduino");
                return;
            }
            double dblX = Math.Round((e.X - picXYPlane.Width / 2) * mdblT1Amt[mintUseInches, 3], 4);
            double dblY = Math.Round((picXYPlane.Height / 2 - e.Y) * mdblT1Amt[mintUseInches, 3], 4);
            if (mintXYPlaneRelative1Absolute2 == 2)
            {
                txtCommand.Text = "G90 G00 X" + dblX.ToString(CultureInfo.InvariantCulture) + " Y" + dblY.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                txtCommand.Text = "G91 G00 X" + dblX.ToString(CultureInfo.InvariantCulture) + " Y" + dblY.ToString(CultureInfo.InvariantCulture);
            }
            ProcessGCodeCommandThenSend(txtCommand.Text);
        }

        /// <summary>
        /// The X motor speed slider picks an entry of mintarrMotorSpeedsList by the click's
        /// fraction of the width, the inverse of where DrawSliders puts the thumb. The speed goes
        /// into mintarrMotorSpeed[0] and its box, and on GRBL it is sent as $110.
        /// </summary>
        private void picMotorSpeedX_MouseDown(object sender, MouseEventArgs e)
        {
            int intIndex = e.X * mintNumberofMotorSpeeds / picMotorSpeedX.Width;
            mintarrMotorSpeed[0] = mintarrMotorSpeedsList[intIndex];
            DrawMotorSpeedSlidersAndTextboxes();
            if (mintFirmware == 0)
            {
                txtCommand.Text = "$110=" + mintarrMotorSpeed[0].ToString();
                ProcessGCodeCommandThenSend(txtCommand.Text);
            }
        }

        /// <summary>
        /// As picMotorSpeedX_MouseDown, for Y: mintarrMotorSpeed[1] and $111.
        /// </summary>
        private void picMotorSpeedY_MouseDown(object sender, MouseEventArgs e)
        {
            int intIndex = e.X * mintNumberofMotorSpeeds / picMotorSpeedY.Width;
            mintarrMotorSpeed[1] = mintarrMotorSpeedsList[intIndex];
            DrawMotorSpeedSlidersAndTextboxes();
            if (mintFirmware == 0)
            {
                txtCommand.Text = "$111=" + mintarrMotorSpeed[1].ToString();
                ProcessGCodeCommandThenSend(txtCommand.Text);
            }
        }

        /// <summary>
        /// As picMotorSpeedX_MouseDown, for Z: mintarrMotorSpeed[2] and $112.
        /// </summary>
        private void picMotorSpeedZ_MouseDown(object sender, MouseEventArgs e)
        {
            int intIndex = e.X * mintNumberofMotorSpeeds / picMotorSpeedZ.Width;
            mintarrMotorSpeed[2] = mintarrMotorSpeedsList[intIndex];
            DrawMotorSpeedSlidersAndTextboxes();
            if (mintFirmware == 0)
            {
                txtCommand.Text = "$112=" + mintarrMotorSpeed[2].ToString();
                ProcessGCodeCommandThenSend(txtCommand.Text);
            }
        }

        /// <summary>
        /// Shows mintarrMotorSpeed 0 to 2 in txtMotorSpeedX, Y and Z and puts each slider's thumb
        /// where DrawSliders puts it: at the first list entry at or above the speed.
        /// </summary>
        private void DrawMotorSpeedSlidersAndTextboxes()
        {
            PictureBox[] picarrMotorSpeed = { picMotorSpeedX, picMotorSpeedY, picMotorSpeedZ };
            TextBox[] txtarrMotorSpeed = { txtMotorSpeedX, txtMotorSpeedY, txtMotorSpeedZ };
            for (int intAxis = 0; intAxis < 3; intAxis++)
            {
                txtarrMotorSpeed[intAxis].Text = mintarrMotorSpeed[intAxis].ToString();
                for (int intIndex = 0; intIndex < mintNumberofMotorSpeeds; intIndex++)
                {
                    if (mintarrMotorSpeedsList[intIndex] >= mintarrMotorSpeed[intAxis])
                    {
                        DrawSlider(picarrMotorSpeed[intAxis], 3, 270, 1, Math.Round(intIndex / (double)mintNumberofMotorSpeeds, 3), 2);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the max rate from a "$110=", "$111=" or "$112=" line, such as "$110=500.000" or
        /// "$110=500.000 (x max rate, mm/min)", into mintarrMotorSpeed 0, 1 or 2 (X, Y, Z) and its
        /// text box. The value runs from the "=" to the first space or the end of the line.
        /// </summary>
        private void GetMotorSpeedsIfA110(string strLine)
        {
            int intPosStart = strLine.IndexOf("=", 0) + 1;
            int intPosEnd = strLine.IndexOf(" ", intPosStart);
            if (intPosEnd == -1)
            {
                intPosEnd = strLine.Length;
            }
            int intSpeed = Convert.ToInt32(Convert.ToDouble(strLine.Substring(intPosStart, intPosEnd - intPosStart)));
            if (strLine.Contains("$110="))
            {
                mintarrMotorSpeed[0] = intSpeed;
                txtMotorSpeedX.Text = intSpeed.ToString();
            }
            else if (strLine.Contains("$111="))
            {
                mintarrMotorSpeed[1] = intSpeed;
                txtMotorSpeedY.Text = intSpeed.ToString();
            }
            else if (strLine.Contains("$112="))
            {
                mintarrMotorSpeed[2] = intSpeed;
                txtMotorSpeedZ.Text = intSpeed.ToString();
            }
        }

        /// <summary>
        /// The left half of the button toggles Fine (mode 1) and the right half S. Fine (mode 2);
        /// clicking the mode already on returns to normal (mode 0). The pad is redrawn with the
        /// new steps.
        /// </summary>
        private void picFineModeOnOff_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.X < picFineModeOnOff.Width / 2)
            {
                if (mintFineMode == 1)
                {
                    mintFineMode = 0;
                }
                else
                {
                    mintFineMode = 1;
                }
            }
            else
            {
                if (mintFineMode == 2)
                {
                    mintFineMode = 0;
                }
                else
                {
                    mintFineMode = 2;
                }
            }
            DrawButton(picFineModeOnOff, 0, 0, 0, 7, 0, 2, 16);
            DrawT1Transport();
        }

        /// <summary>
        /// The feed rate slider spans adjustment rates 0 to 4, as DrawSliders draws it. The rate
        /// picked sets the adjusted feed rate from the feed rate in the G-code, as
        /// UpdateFeedRateInGUI does for each line of a run.
        /// </summary>
        private void picFeedRateAdjust_MouseDown(object sender, MouseEventArgs e)
        {
            mdblFeedRateAdjustmentRate = Math.Round((double)e.X / (double)picFeedRateAdjust.Width * 4, 2);
            mintAdjustedFeedRate = Convert.ToInt32(Math.Round(mdblCurrentFeedRateInGCode * mdblFeedRateAdjustmentRate));
            txtAdjustedFeedRate.Text = mintAdjustedFeedRate.ToString();
            DrawSlider(picFeedRateAdjust, 3, 270, 1, mdblFeedRateAdjustmentRate / 4, 2);
        }

        private void txtAdjustedFeedRate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtAdjustedFeedRate_Leave(sender, e);
            }
        }

        /// <summary>
        /// The typed feed rate becomes the adjustment rate against the feed rate in the G-code, as
        /// LoadSettings works it out, and the slider follows. A rate that is not a number puts the
        /// last rate back.
        /// </summary>
        private void txtAdjustedFeedRate_Leave(object sender, EventArgs e)
        {
            if (IsNumeric(txtAdjustedFeedRate.Text) == false)
            {
                txtAdjustedFeedRate.Text = mintAdjustedFeedRate.ToString();
                return;
            }
            mintAdjustedFeedRate = Convert.ToInt32(Convert.ToDouble(txtAdjustedFeedRate.Text));
            mdblFeedRateAdjustmentRate = mintAdjustedFeedRate / mdblCurrentFeedRateInGCode;
            DrawSlider(picFeedRateAdjust, 3, 270, 1, mdblFeedRateAdjustmentRate / 4, 2);
        }

        /// <summary>
        /// Shift, Control and Alt (Keys.Menu) are read live from Control.ModifierKeys. Any other
        /// key counts as down between its KeyDown and KeyUp on the form (KeyPreview is on).
        /// </summary>
        private bool IsKeyPushedDown(Keys key)
        {
            if (key == Keys.Menu)
            {
                return (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
            }
            else if (key == Keys.ShiftKey)
            {
                return (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            }
            else if (key == Keys.ControlKey)
            {
                return (Control.ModifierKeys & Keys.Control) == Keys.Control;
            }
            return mintarrKeyPushedDown[(int)key] == 1;
        }

        /// <summary>
        /// Shift, Ctrl and Alt set their flags, which the jog pad, the keyboard jog in
        /// ProcessCmdKey and the drawing tools read, and show their indicator labels.
        /// </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                mintShiftKeyDown = 1;
                lblShift.Visible = true;
            }
            else if (e.KeyCode == Keys.ControlKey)
            {
                mintControlKeyDown = 1;
                lblCtrl.Visible = true;
            }
            else if (e.KeyCode == Keys.Menu)
            {
                mintAltKeyDown = 1;
                lblAlt.Visible = true;
            }
            mintarrKeyPushedDown[(int)e.KeyCode] = 1;
        }

        private void frmMain_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                mintShiftKeyDown = 0;
                lblShift.Visible = false;
            }
            else if (e.KeyCode == Keys.ControlKey)
            {
                mintControlKeyDown = 0;
                lblCtrl.Visible = false;
            }
            else if (e.KeyCode == Keys.Menu)
            {
                mintAltKeyDown = 0;
                lblAlt.Visible = false;
            }
            mintarrKeyPushedDown[(int)e.KeyCode] = 0;
        }
    }
}
