using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Redraws the whole drawing toolbar onto gDrawToolBar. intIndex is the zero-based slot of
        /// the chosen tool, and that slot gets the highlight. Each of the 15 slots is (picture
        /// height + 6) pixels wide. For example, a 40-pixel-high strip gives 46-pixel slots and a
        /// 690-pixel-wide strip.
        /// </summary>
        private void RefreshDrawToolBar(int intIndex)
        {
            Pen penToolBarImage = new Pen(Color.Black, 1);
            Pen penBoxLines = new Pen(Color.FromArgb(190, 190, 190), 1);
            Pen penBackgroundImage = new Pen(Color.FromArgb(242, 210, 210), 1);
            SolidBrush    brushChosenTool = new SolidBrush(Color.FromArgb(255, 237, 237));
            int iX;
            int iY;
            int iWidth;
            int iHeight;
            int intBoxBorder;
            int intToolBarIndex = intIndex;
            int intImageSpace = 6;
            int i;
            int intNumberOfTools = 15;
            // The strip width is derived from its height, so every button placed after it below
            // must be repositioned whenever this width changes.
            picDrawToolBar.Width = (picDrawToolBar.Height + intImageSpace) * intNumberOfTools;
            // The buttons are chained left to right, each placed from the one before it. This
            // order must stay as written, because each line reads the Left value set by the
            // previous one.
            btnRepeater.Left = picDrawToolBar.Left + picDrawToolBar.Width + 10;
            btnUndo.Left = btnRepeater.Left + btnRepeater.Width + 14;
            btnRedo.Left = btnUndo.Left + btnUndo.Width;
            btnClearDrawObjects.Left = btnRedo.Left + btnRedo.Width + 4;
            btnDrawings.Left = btnClearDrawObjects.Left + btnClearDrawObjects.Width + 18;
            btnViewGCode.Left = btnDrawings.Left + btnDrawings.Width + 2;

            // The panel is sized to end 6 pixels past the last button, so it always wraps the
            // chain computed above.
            pnlDrawToolbar.Width = btnViewGCode.Left + btnViewGCode.Width + 6;

            double dblNumberOfTools = Convert.ToInt32((picDrawToolBar.Width + intImageSpace) / picDrawToolBar.Height);
            Rectangle recBound;

            gDrawToolBar.Clear(Color.FromArgb(233, 234, 220));
            Point ptTopLeft = new Point(0, 0);
            Point ptBotRight = new Point(picDrawToolBar.Width, picDrawToolBar.Height);
            // The highlight fill covers exactly one slot, starting at intIndex times the slot
            // width. Index 0 is the first tool.
            iX = intIndex * (picDrawToolBar.Height + intImageSpace);
            iY = 0;
            iWidth = picDrawToolBar.Height + intImageSpace;
            iHeight = picDrawToolBar.Height;
            gDrawToolBar.FillRectangle(brushChosenTool, iX, iY, iWidth, iHeight);
            // The border is inset by 1 pixel and shrunk by 3, so it sits inside the filled slot
            // rather than on the separator lines.
            iX = intIndex * (picDrawToolBar.Height + intImageSpace) + 1;
            iY = 1;
            iWidth = picDrawToolBar.Height + intImageSpace - 3;
            iHeight = picDrawToolBar.Height - 3;
            gDrawToolBar.DrawRectangle(penBackgroundImage, iX, iY, iWidth, iHeight);
            // The path is cleared before reuse, because it is a shared field that still holds
            // figures from the previous redraw.
            pathDrawToolBar.Reset();
            // Adds one vertical separator at the right edge of each slot. The loop runs from 1, so
            // there is no line at x = 0.
            for (i = 1; i <= intNumberOfTools; i++)
            {
                pathDrawToolBar.StartFigure();
                iX = i * (picDrawToolBar.Height + intImageSpace);
                iY = 0;
                iWidth = i * (picDrawToolBar.Height + intImageSpace);
                iHeight = picDrawToolBar.Height;
                // Start and end share the same x, so each figure is a vertical line from the top
                // to the bottom of the strip.
                pathDrawToolBar.AddLine(iX, iY, iWidth, iHeight);
            }
            gDrawToolBar.DrawPath(penBoxLines, pathDrawToolBar);
            // Cleared again so the separators, drawn in grey, are not drawn a second time in black
            // with the icons.
            pathDrawToolBar.Reset();
            for (i = 1; i <= intNumberOfTools; i++)
            {
                intBoxBorder = 5;
                int intPenIinc = 4;
                // Icon box for slot i, which is 1-based here, so slot (i - 1) starts at (i - 1)
                // times the slot width. It is inset 5 pixels horizontally and 4 pixels vertically.
                recBound = new Rectangle((i - 1) * (picDrawToolBar.Height + intImageSpace) + intBoxBorder, intPenIinc, picDrawToolBar.Height + intImageSpace - (2 * intBoxBorder), picDrawToolBar.Height - (2 * intPenIinc));
                Rectangle recBound2 = new Rectangle();
                recBound2 = recBound;
                int intBound = 6;
                // recBound2 is a copy of recBound, moved in by 6 right and 3 down and shrunk by 6.
                // Shapes drawn into it stay clear of the box edges.
                recBound2.X = recBound2.X + intBound;
                recBound2.Y = recBound2.Y + intBound - 3;
                recBound2.Width = recBound2.Width - intBound;
                recBound2.Height = recBound2.Height - intBound;
                Font fontDrawToolbar = new Font("Times New Roman", 14);
                Brush brushDrawToolbar = new SolidBrush(Color.Black);
                Point ptUpLeftPoint = new Point(recBound.X - 1, recBound.Y + 5);
                pathDrawToolBar.StartFigure();
                // Slot 11 has no case, so it is left blank. Text icons are drawn straight onto the
                // graphics. Shape icons go into the path, which is stroked once after the loop.
                switch (i)
                {
                    case 1:
                        ptUpLeftPoint = new Point(recBound.X - 1, recBound.Y + 5);
                        gDrawToolBar.DrawString("Abc", fontDrawToolbar, brushDrawToolbar, ptUpLeftPoint,    StringFormat.GenericTypographic);
                        break;
                    case 2:
                        pathDrawToolBar.AddRectangle(recBound2);
                        break;
                    case 3:
                        pathDrawToolBar.AddEllipse(recBound2);
                        break;
                    case 4:
                        pathDrawToolBar.AddArc(recBound2, 45, 180);
                        break;
                    case 5:
                        pathDrawToolBar.AddLine(recBound.X + intBound, recBound.Y + intBound, recBound.X + recBound.Width - intBound, recBound.Y + recBound.Height - intBound);
                        break;
                    case 6:
                        pathDrawToolBar.AddEllipse(recBound.X - 1, recBound.Y, recBound.Width + 2, recBound.Height - 1);
                        fontDrawToolbar = new Font("Times New Roman", 12);
                        ptUpLeftPoint = new Point(recBound.X + 2, recBound.Y + 6);
                        gDrawToolBar.DrawString("Abc", fontDrawToolbar, brushDrawToolbar, ptUpLeftPoint,    StringFormat.GenericTypographic);
                        break;
                    case 7:
                        // intBound is reused here as a 4-pixel inset. Unlike recBound2, the
                        // rounded rectangle takes right and bottom coordinates, not a width and
                        // height.
                        intBound = 4;
                        AddRoundedRectangle(ref pathRoundedRect, recBound.X + intBound, recBound.Y + intBound, recBound.X + recBound.Width - intBound, recBound.Y + recBound.Height - intBound, 4, 4);
                        pathDrawToolBar.AddPath(pathRoundedRect, false);
                        pathDrawToolBar.CloseFigure();
                        break;
                    case 8:
                        intBound = 4;
                        Point[] arrPoints = new Point[4];
                        arrPoints[0] = new Point(recBound.X + intBound, recBound.Y + intBound);
                        arrPoints[1] = new Point(recBound.X + intBound, recBound.Y + recBound.Height - intBound);
                        arrPoints[2] = new Point(recBound.X + recBound.Width - intBound, recBound.Y + recBound.Height - intBound);
                        // The last point repeats the first, so AddLines closes the triangle
                        // without a CloseFigure call.
                        arrPoints[3] = new Point(recBound.X + intBound, recBound.Y + intBound);
                        pathDrawToolBar.StartFigure();
                        pathDrawToolBar.AddLines(arrPoints);
                        break;
                    case 9:
                        Point pt1 = new Point(recBound.X + 6, recBound.Y + 6);
                        // The control points pull the curve 16 pixels below and above the straight
                        // diagonal, which gives the S shape.
                        Point pt2 = new Point(recBound.X + Convert.ToInt32(recBound.Width * .33) + 4, recBound.Y + Convert.ToInt32((recBound.Height * .33) + 16));
                        Point pt3 = new Point(recBound.X + Convert.ToInt32(recBound.Width * .56), recBound.Y + Convert.ToInt32((recBound.Height * .56) - 16));
                        Point pt4 = new Point(recBound.X + recBound.Width - 6, recBound.Y + recBound.Height - 6);
                        pathDrawToolBar.StartFigure();
                        pathDrawToolBar.AddBezier(pt1, pt2, pt3, pt4);
                        break;
                    case 10:
                        int intGearX = recBound.X;
                        int intGearY = recBound.Y;
                        int intGearRadius = Convert.ToInt32(recBound.Height * .33);
                        AddGear(ref pathDrawToolBar, recBound.X + 4, recBound.Y, intGearRadius + 2, 2, 14, 1, false);
                        pathDrawToolBar.CloseFigure();
                        break;
                    case 12:
                        ptUpLeftPoint = new Point(recBound.X + 2, recBound.Y + 4);
                        gDrawToolBar.DrawString("Flip", fontDrawToolbar, brushDrawToolbar, ptUpLeftPoint,   StringFormat.GenericTypographic);
                        break;
                    case 13:
                        ptUpLeftPoint = new Point(recBound.X + 2, recBound.Y + 1);
                        fontDrawToolbar = new Font("Times New Roman", 11);
                        gDrawToolBar.DrawString("Sel", fontDrawToolbar, brushDrawToolbar, ptUpLeftPoint,    StringFormat.GenericTypographic);
                        ptUpLeftPoint = new Point(recBound.X + 2, recBound.Y + 17);
                        gDrawToolBar.DrawString("Last", fontDrawToolbar, brushDrawToolbar, ptUpLeftPoint,    StringFormat.GenericTypographic);
                        pathDrawToolBar.CloseFigure();
                        break;
                    case 14:
                        ptUpLeftPoint = new Point(recBound.X + 2, recBound.Y + 1);
                        fontDrawToolbar = new Font("Times New Roman", 11);
                        gDrawToolBar.DrawString("Sel", fontDrawToolbar, brushDrawToolbar, ptUpLeftPoint,    StringFormat.GenericTypographic);
                        ptUpLeftPoint = new Point(recBound.X + 2, recBound.Y + 17);
                        gDrawToolBar.DrawString("All", fontDrawToolbar, brushDrawToolbar, ptUpLeftPoint,    StringFormat.GenericTypographic);
                        pathDrawToolBar.CloseFigure();
                        break;
                    case 15:
                        pathDrawToolBar.AddLine(recBound.X + 6, recBound.Y + 6, recBound.X + recBound.Width - 6, recBound.Y + recBound.Height - 6);
                        pathDrawToolBar.AddLine(recBound.X + 6, recBound.Y + 6, recBound.X + 6 + 9, recBound.Y + 6);
                        pathDrawToolBar.AddLine(recBound.X + 6, recBound.Y + 6, recBound.X + 6, recBound.Y + 6 + 9);
                        pathDrawToolBar.CloseFigure();
                        break;
                }
            }
            // All shape icons share one black stroke, drawn after every slot has added its figure.
            gDrawToolBar.DrawPath(penToolBarImage, pathDrawToolBar);
            // The image is reassigned to itself so the picture box picks up the changes drawn
            // through gDrawToolBar.
            bmppicDrawToolbar = (Bitmap)picDrawToolBar.Image;
            picDrawToolBar.Image = bmppicDrawToolbar;
            penToolBarImage.Dispose();
            penBackgroundImage.Dispose();
            brushChosenTool.Dispose();
        }

        private void btnRepeater_Click(object sender, EventArgs e)
        {
            mintDrawViewMode = 30;
            UpdateDrawViewMode();
        }

        private void picSpindleSpeed_MouseDown(object sender, MouseEventArgs e)
        {
            double dblPosition;
            int intSpindleSpeed = 0;
            // dblPosition is the click's fraction of the slider width, from 0 at the left edge
            // toward 1 at the right.
            dblPosition = (double)e.X / (double)picSpindleSpeed.Width;
            if (mintFirmware == 0)
            {
                // Firmware 0 rounds the speed to the nearest 100. For example, a fraction of 0.437
                // with a maximum of 12000 gives 5244, then 52.44, then 52, so the speed is 5200.
                // Convert.ToInt32 rounds halves to even, so 52.5 becomes 52.
                intSpindleSpeed = (Convert.ToInt32(Convert.ToInt32(dblPosition * mintSpindleSpeedMax) / 100.0) * 100);
            }
            else if (mintFirmware == 1)
            {
                // Firmware 1 takes the scaled value without stepping, so 0.437 times 12000 gives
                // 5244.
                intSpindleSpeed = (Convert.ToInt32((Convert.ToInt32(dblPosition * mintSpindleSpeedMax))));
            }
            int intR = 3;
            DrawSlider(picSpindleSpeed, intR, 90, 1, dblPosition, 2);
            txtSpindleSpeed.Text = intSpindleSpeed.ToString();
            // The command is placed in txtCommand before it is sent, so the user can see which
            // M106 value went out.
            txtCommand.Text = "M106 S" + intSpindleSpeed.ToString();
            ProcessGCodeCommandThenSend(txtCommand.Text);
        }

        private void btnOpenDrawingPicFilesDir_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process processOpenDir = new System.Diagnostics.Process();
            processOpenDir.EnableRaisingEvents = false;
            processOpenDir.StartInfo.Arguments = null;
            processOpenDir.StartInfo.FileName = mstrDrawingPicsDir;
            processOpenDir.Start();
        }
        private void lstDrawingFiles_MouseDown(object sender, MouseEventArgs e)
        {
            // Any click on the list clears the type-ahead search text, so the next keystroke
            // starts a new search.
            mstrKeyDownStringForListBoxSearch = "";
            // A click on empty space leaves nothing selected, and the filename box keeps its
            // previous text.
            if (lstDrawingFiles.SelectedItem == null)
            {
                return;
            }
            txtDrawingFilename.Text = lstDrawingFiles.SelectedItem.ToString();
        }

        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(txtGCodeDrawn.Text);
        }

        private void btnSaveGCodeSettings_Click(object sender, EventArgs e)
        {
            SaveGCodeSettingsToMachineProfile();
        }

        private void btnSaveGCodeSettingsForDrawing_Click(object sender, EventArgs e)
        {
            // The per-drawing settings file is named after the drawing, as <drawing name>.txt in
            // the G-code settings folder.
            string strFileSpec = mstrGCodeSettingsForDrawingsDir + "\\" + txtDrawingFilename.Text + ".txt";
            SaveGCodeSettings(strFileSpec);
        }
        /// <summary>
        /// Builds the "name = value" block for the G-code generation settings. LoadMachineProfile
        /// reads these lines back by position, not by name, so the order here must match the order
        /// it reads them in. Booleans are written in lower case.
        /// </summary>
        private string GetGCodeSettingsToString()
        {
            string strAllCodeSettings = "";
            strAllCodeSettings += ("Safe Z = " + txtSafeZ.Text + "\r\n");
            strAllCodeSettings += ("Z Cut Depth Per Pass = " + txtZCutDepthPerPass.Text + "\r\n");
            strAllCodeSettings += ("Total Z Cut Depth = " + txtTotalZCutDepth.Text + "\r\n");
            strAllCodeSettings += ("Drop Feed = " + txtDropFeed.Text + "\r\n");
            strAllCodeSettings += ("Cut Feed = " + txtCutFeed.Text + "\r\n");
            strAllCodeSettings += ("Spindle Speed = " + txtSpindleSpeed2.Text + "\r\n");
            strAllCodeSettings += ("UseSpindleOnOffForZAxis = " + chkUseSpindleOnOffForZAxis.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += ("DwellTimeInSecondsAfterM3 = " + txtDwellTimeInSecondsAfterM3.Text + "\r\n");
            strAllCodeSettings += ("DwellTimeInSecondsAfterM5 = " + txtDwellTimeInSecondsAfterM5.Text + "\r\n");
            strAllCodeSettings += ("X Offset = " + txtXOffset.Text + "\r\n");
            strAllCodeSettings += ("Y Offset = " + txtYOffset.Text + "\r\n");
            strAllCodeSettings += ("X scale = " + txtXscale.Text + "\r\n");
            strAllCodeSettings += ("Y scale = " + txtYscale.Text + "\r\n");
            strAllCodeSettings += ("Invert X = " + chkInvertX.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += ("Invert Y = " + chkInvertY.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += ("Swap XY = " + chkSwapXY.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += ("Comment GCode = " + chkCommentGCode.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += ("Auto Swap XY = " + chkAutoSwapXY.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += ("Auto Size = " + chkAutoSize.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += ("Auto Center = " + chkAutoCenter.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += ("Sort Tool Path = " + chkSortToolPath.Checked.ToString().ToLower() + "\r\n");
            // The header and footer are free text that follows their marker line. They end only at
            // the next marker or at the end of the file.
            strAllCodeSettings += ("Header = \r\n");
            string strHeader = txtHeader.Text + "\r\n";
            // Replace works in a single pass, so runs of three or more line breaks need repeated
            // passes until no blank line is left. The loader skips blank lines anyway.
            while (strHeader.IndexOf("\r\n\r\n") > -1)
            {
                strHeader = strHeader.Replace("\r\n\r\n", "\r\n");
            }
            strAllCodeSettings += strHeader;
            strAllCodeSettings += ("Footer = \r\n");
            // The trailing line break added here guarantees the footer ends on a line break, even
            // when the text box does not.
            string strFooter = txtFooter.Text + "\r\n";
            while (strFooter.IndexOf("\r\n\r\n") > -1)
            {
                strFooter = strFooter.Replace("\r\n\r\n", "\r\n");
            }
            strAllCodeSettings += strFooter;
            return strAllCodeSettings;
        }
        /// <summary>
        /// Writes the same values in the same order as GetGCodeSettingsToString, but with no
        /// labels. The header and footer keep their blank lines here, unlike the labelled version.
        /// </summary>
        private string GetGCodeSettingsToStringWithoutDescriptions()
        {
            string strAllCodeSettings = "";
            strAllCodeSettings += (txtSafeZ.Text + "\r\n");
            strAllCodeSettings += (txtZCutDepthPerPass.Text + "\r\n");
            strAllCodeSettings += (txtTotalZCutDepth.Text + "\r\n");
            strAllCodeSettings += (txtDropFeed.Text + "\r\n");
            strAllCodeSettings += (txtCutFeed.Text + "\r\n");
            strAllCodeSettings += (txtSpindleSpeed2.Text + "\r\n");
            strAllCodeSettings += (chkUseSpindleOnOffForZAxis.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += (txtDwellTimeInSecondsAfterM3.Text + "\r\n");
            strAllCodeSettings += (txtDwellTimeInSecondsAfterM5.Text + "\r\n");
            strAllCodeSettings += (txtXOffset.Text + "\r\n");
            strAllCodeSettings += (txtYOffset.Text + "\r\n");
            strAllCodeSettings += (txtXscale.Text + "\r\n");
            strAllCodeSettings += (txtYscale.Text + "\r\n");
            strAllCodeSettings += (chkInvertX.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += (chkInvertY.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += (chkSwapXY.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += (chkCommentGCode.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += (chkAutoSwapXY.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += (chkAutoSize.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += (chkAutoCenter.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += (chkSortToolPath.Checked.ToString().ToLower() + "\r\n");
            strAllCodeSettings += ("Header = \r\n");
            strAllCodeSettings += (txtHeader.Text + "\r\n");
            strAllCodeSettings += ("Footer = \r\n");
            strAllCodeSettings += (txtFooter.Text + "\r\n");
            return strAllCodeSettings;
        }
        public void SaveGCodeSettings(string strFileSpec)
        {
            string strAllCodeSettings = GetGCodeSettingsToString();
            System.IO.StreamWriter stmrGCodeSettings = new System.IO.StreamWriter(strFileSpec);
            // The marker line comes first, matching the section heading used inside a machine
            // profile.
            stmrGCodeSettings.Write("GCode Generation Settings = \r\n");
            stmrGCodeSettings.Write(strAllCodeSettings);
            stmrGCodeSettings.Close();
            stmrGCodeSettings.Dispose();
        }
        /// <summary>
        /// Everything in the profile up to and including the "GCode Generation Settings = " marker
        /// is kept, and everything after it is replaced by the current settings. The earlier
        /// sections are left as they are.
        /// </summary>
        public void SaveGCodeSettingsToMachineProfile()
        {
            string strAllGCodeCommands = GetGCodeSettingsToString();
            string strMachineProfileCommands = System.IO.File.ReadAllText(mstrMachineProfileFileSpec);
            int intSettingIndex = -1;
            intSettingIndex = strMachineProfileCommands.IndexOf("GCode Generation Settings = ");
            // The text after the marker on the same line is cut off, and a fresh line break is
            // added so the settings start on their own line.
            string newCommands = strMachineProfileCommands.Substring(0, intSettingIndex + ("GCode Generation Settings = ").Length) + "\r\n";
            newCommands = newCommands + strAllGCodeCommands;
            System.IO.StreamWriter stmrGCodeSettings = new System.IO.StreamWriter(mstrMachineProfileFileSpec);
            stmrGCodeSettings.Write(newCommands);
            stmrGCodeSettings.Close();
            stmrGCodeSettings.Dispose();
        }
        /// <summary>
        /// Writes four lines with no labels: the X, Y and Z motor speeds, then the purge value.
        /// Load3DPrinterSettings reads them back by position, so the two must keep this order.
        /// </summary>
        private void Save3DPrinterSettings()
        {
            string strPath3DPrinter = mstrSettingsDir + "\\" + "3DPrinterMachineProfile.txt";
            string strPrinterSettings = "";
            strPrinterSettings = strPrinterSettings + txtMotorSpeedX.Text + "\r\n";
            strPrinterSettings = strPrinterSettings + txtMotorSpeedY.Text + "\r\n";
            strPrinterSettings = strPrinterSettings + txtMotorSpeedZ.Text + "\r\n";
            strPrinterSettings = strPrinterSettings + mintPurgeNozzle.ToString() + "\r\n";
            System.IO.StreamWriter stmrGCodeSettings = new System.IO.StreamWriter(strPath3DPrinter);
            stmrGCodeSettings.Write(strPrinterSettings);
            stmrGCodeSettings.Close();
            stmrGCodeSettings.Dispose();
        }
        private void Load3DPrinterSettings()
        {
            string strPath3DPrinter = mstrSettingsDir + "\\" + "3DPrinterMachineProfile.txt";
            if (System.IO.File.Exists(strPath3DPrinter) == true)
            {
                // The file must hold at least four lines. Each speed must parse as an integer, or
                // Convert throws.
                string[] arrPrinterSettingsTemp = System.IO.File.ReadAllLines(strPath3DPrinter);
                txtMotorSpeedX.Text = arrPrinterSettingsTemp[0];
                txtMotorSpeedY.Text = arrPrinterSettingsTemp[1];
                txtMotorSpeedZ.Text = arrPrinterSettingsTemp[2];
                mintPurgeNozzle = Convert.ToInt32(arrPrinterSettingsTemp[3]);
                mintarrMotorSpeed[0] = Convert.ToInt32(txtMotorSpeedX.Text);
                mintarrMotorSpeed[1] = Convert.ToInt32(txtMotorSpeedY.Text);
                mintarrMotorSpeed[2] = Convert.ToInt32(txtMotorSpeedZ.Text);
                // The maximum diagonal feed rate is 70% of the X motor speed, rounded to an
                // integer. For example, an X speed of 1000 gives 700.
                mintMaxDiagonalFeedRate = Convert.ToInt32(mintarrMotorSpeed[0] * .7);
            }
        }

        private void picSaveCNCSetings_MouseDown(object sender, MouseEventArgs e)
        {
            // The general setup is saved for every firmware. Only firmware 1 also writes the
            // printer motor file and sends M500.
            SaveSetupData();
            if (mintFirmware == 1)
            {
                Save3DPrinterSettings();
            }
            if (mintFirmware == 1)
            {
                ProcessGCodeCommandThenSend("M500");
            }
        }

        /// <summary>
        /// Writes the whole machine profile. LoadMachineProfile reads the first block by fixed line
        /// position, so adding, removing or reordering any line before "G54-G59 Settings = " breaks
        /// loading. That includes the 16 Reserved lines.
        /// </summary>
        private void SaveMachineProfile()
        {
            string strMachineProfileCommands = "";
            string strAllGCodeCommands = GetGCodeSettingsToString();
            // Puts the code that receives the settings reply into save-to-file mode, and clears
            // the buffer before the settings command is sent.
            mintSaveGRBLSettingsToFileMode = 1;
            mstrGRBLSettings = "";
            dtmBeg1 = DateTime.Now;
            ProcessGCodeCommandThenSend(mstrSettingsCmd);
            strMachineProfileCommands = "";
            // Six work position lines are written, one each for G54 through G59.
            for (int i = 0; i < 6; i++)
            {
                strMachineProfileCommands = strMachineProfileCommands + mstrWorkPositionPoints[i] + "\r\n";
            }
            mstrG54Thru59Settings = strMachineProfileCommands;
            strMachineProfileCommands = "Machine Profile Name = " + mstrMachineProfileName + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Number Of Axes = " + mintNumberOfAxes.ToString() + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Use Inches = " + mintUseInches.ToString() + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Bed Width = " + txtDrawPanelWidth.Text + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Bed Height = " + txtDrawPanelHeight.Text + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "GCode Files Directory = " + mstrGCodeFilesDir + "\r\n";
            if (mintEnableKeyboard == 1)
            {
                strMachineProfileCommands = strMachineProfileCommands + "Enable Keyboard = true\r\n";
            }
            else
            {
                strMachineProfileCommands = strMachineProfileCommands + "Enable Keyboard = false\r\n";
            }
            strMachineProfileCommands = strMachineProfileCommands + "Spindle Speed = " + txtSpindleSpeed.Text.ToString() + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Enable Diagonal Speed Protection = " + mintEnableDiagonalSpeedProtection.ToString() + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Maximum Diagonal FeedRate = " + mintMaxDiagonalFeedRate.ToString() + "\r\n";
            // The 16 Reserved lines are placeholders. The loader skips exactly 16 lines here, so
            // their count must not change.
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "Reserved = " + "\r\n";
            // The sections after this point are found by matching their exact heading text, so
            // these headings must stay identical to the strings LoadMachineProfile compares
            // against.
            strMachineProfileCommands = strMachineProfileCommands + "G54-G59 Settings = \r\n";
            strMachineProfileCommands = strMachineProfileCommands + mstrG54Thru59Settings + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "GCode StartUp Commands = \r\n";
            strMachineProfileCommands = strMachineProfileCommands + mstrGCodeStartUpCommands + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "GRBL Settings = \r\n";
            strMachineProfileCommands = strMachineProfileCommands + mstrGRBLSettings + "\r\n";
            strMachineProfileCommands = strMachineProfileCommands + "GCode Generation Settings = \r\n";
            strMachineProfileCommands = strMachineProfileCommands + strAllGCodeCommands + "\r\n";
            System.IO.StreamWriter stmrMachineProfile = new System.IO.StreamWriter(mstrMachineProfileFileSpec);
            stmrMachineProfile.Write(strMachineProfileCommands);
            stmrMachineProfile.Close();
            stmrMachineProfile.Dispose();
        }
        /// <summary>
        /// Reads the profile named by mstrMachineProfileName. Line 0 holds the profile name and is
        /// skipped, so parsing starts at line 1. Every value is the text after the first " = " on
        /// its line.
        /// </summary>
        public void LoadMachineProfile()
        {
            string strMachineProfileName = "";
            strMachineProfileName = mstrMachineProfileName;
            string strMachineProfileFileSpec = mstrMachineProfileDir + "\\" + strMachineProfileName + ".txt";
            // If the file is missing, nothing is read and the current settings are kept.
            string[] strArrMachineProfileData = new string[200];
            if (System.IO.File.Exists(strMachineProfileFileSpec))
            {
                strArrMachineProfileData = System.IO.File.ReadAllLines(strMachineProfileFileSpec);
            }
            else
            {
                return;
            }
            int intSettingIndexLine = 1;
            int n = -1;
            n = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            mintNumberOfAxes = Convert.ToInt32(strArrMachineProfileData[intSettingIndexLine].Substring(n + 3, strArrMachineProfileData[intSettingIndexLine].Length - (n + 3)));
            intSettingIndexLine = intSettingIndexLine + 1;
            n = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            mintUseInches = Convert.ToInt32(strArrMachineProfileData[intSettingIndexLine].Substring(n + 3, strArrMachineProfileData[intSettingIndexLine].Length - (n + 3)));
            intSettingIndexLine = intSettingIndexLine + 1;
            // An empty line here falls back to a bed width of 325. The line is still consumed, so
            // the position of every later line stays the same.
            if (strArrMachineProfileData[intSettingIndexLine].Trim() == "")
            {
                txtDrawPanelWidth.Text = "325";
                intSettingIndexLine = intSettingIndexLine + 1;
                mdblBedSizeWidth = Convert.ToDouble(txtDrawPanelWidth.Text);
            }
            else
            {
                n = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
                txtDrawPanelWidth.Text = strArrMachineProfileData[intSettingIndexLine].Substring(n + 3, strArrMachineProfileData[intSettingIndexLine].Length - (n + 3));
                mdblBedSizeWidth = Convert.ToDouble(txtDrawPanelWidth.Text);
                intSettingIndexLine = intSettingIndexLine + 1;
            }
            // An empty line falls back to a bed height of 277, and the line is still consumed.
            if (strArrMachineProfileData[intSettingIndexLine].Trim() == "")
            {
                txtDrawPanelHeight.Text = "277";
                intSettingIndexLine = intSettingIndexLine + 1;
                mdblBedSizeHeight = Convert.ToDouble(txtDrawPanelHeight.Text);
            }
            else
            {
                n = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
                txtDrawPanelHeight.Text = strArrMachineProfileData[intSettingIndexLine].Substring(n + 3, strArrMachineProfileData[intSettingIndexLine].Length - (n + 3));
                intSettingIndexLine = intSettingIndexLine + 1;
                mdblBedSizeHeight = Convert.ToDouble(txtDrawPanelHeight.Text);
            }
            // The auto-level map size follows the bed size, rounded to whole units.
            mintAutoLevelMapWidthInGCode = Convert.ToInt32(mdblBedSizeWidth);
            mintAutoLevelMapHeightInGCode = Convert.ToInt32(mdblBedSizeHeight);
            txtAutoLevelMapWidth.Text = mintAutoLevelMapWidthInGCode.ToString();
            txtAutoLevelMapHeight.Text = mintAutoLevelMapHeightInGCode.ToString();
            n = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            mstrGCodeFilesDir = strArrMachineProfileData[intSettingIndexLine].Substring(n + 3, strArrMachineProfileData[intSettingIndexLine].Length - (n + 3));
            intSettingIndexLine = intSettingIndexLine + 1;
            n = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            // Only "true", in any letter case, enables the keyboard. Any other value disables it.
            if (strArrMachineProfileData[intSettingIndexLine].Substring(n + 3, strArrMachineProfileData[intSettingIndexLine].Length - (n + 3)).ToLower() == "true")
            {
                mintEnableKeyboard = 1;
                intSettingIndexLine = intSettingIndexLine + 1;
            }
            else
            {
                mintEnableKeyboard = 0;
                intSettingIndexLine = intSettingIndexLine + 1;
            }
            // An empty spindle speed line falls back to 10000.
            if (strArrMachineProfileData[intSettingIndexLine].Trim() == "")
            {
                txtSpindleSpeed.Text = "10000";
                intSettingIndexLine = intSettingIndexLine + 1;
                mintSpindleSpeed = Convert.ToInt32(txtSpindleSpeed.Text);
            }
            else
            {
                n = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
                txtSpindleSpeed.Text = strArrMachineProfileData[intSettingIndexLine].Substring(n + 3, strArrMachineProfileData[intSettingIndexLine].Length - (n + 3));
                intSettingIndexLine = intSettingIndexLine + 1;
                mintSpindleSpeed = Convert.ToInt32(txtSpindleSpeed.Text);
            }
            n = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            mintEnableDiagonalSpeedProtection = Convert.ToInt32(strArrMachineProfileData[intSettingIndexLine].Substring(n + 3, strArrMachineProfileData[intSettingIndexLine].Length - (n + 3)));
            intSettingIndexLine = intSettingIndexLine + 1;
            n = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            mintMaxDiagonalFeedRate = Convert.ToInt32(strArrMachineProfileData[intSettingIndexLine].Substring(n + 3, strArrMachineProfileData[intSettingIndexLine].Length - (n + 3)));
            intSettingIndexLine = intSettingIndexLine + 1;
            // Skips the 16 Reserved lines and then the "G54-G59 Settings = " heading. This must
            // match the layout SaveMachineProfile writes.
            intSettingIndexLine = intSettingIndexLine + 16;
            intSettingIndexLine = intSettingIndexLine + 1;
            string strNextLine = "";
            int intMachineWorksSettingCount = 0;
            mstrG54Thru59Settings = "";
            // Gathers the work position lines until the "GCode StartUp Commands = " heading,
            // skipping blank lines. The heading must match exactly, including its trailing space.
            while (intSettingIndexLine < strArrMachineProfileData.Length)
            {
                if (strArrMachineProfileData[intSettingIndexLine] == "GCode StartUp Commands = ")
                {
                    intSettingIndexLine = intSettingIndexLine + 1;
                    break;
                }
                if (strArrMachineProfileData[intSettingIndexLine] != "")
                {
                    mstrG54Thru59Settings = mstrG54Thru59Settings + strArrMachineProfileData[intSettingIndexLine] + "\r\n";
                    // Every non-empty line in the work position, startup and GRBL sections is also
                    // appended to mstrarrGRBLSettings, continuing from the current
                    // mintGRBLSettingsCount. That count is not reset here.
                    mstrarrGRBLSettings[mintGRBLSettingsCount] = strArrMachineProfileData[intSettingIndexLine];
                    // mstrWorkPositionPoints is indexed from 0 for each load, so more lines here
                    // than the array holds will throw.
                    mstrWorkPositionPoints[intMachineWorksSettingCount] = strArrMachineProfileData[intSettingIndexLine];
                    intMachineWorksSettingCount = intMachineWorksSettingCount + 1;
                    mintGRBLSettingsCount = mintGRBLSettingsCount + 1;
                }
                intSettingIndexLine = intSettingIndexLine + 1;
            }
            strNextLine = "";
            mstrGCodeStartUpCommands = "";
            // Gathers the startup commands until the "GRBL Settings = " heading.
            while (intSettingIndexLine < strArrMachineProfileData.Length)
            {
                if (strArrMachineProfileData[intSettingIndexLine] == "GRBL Settings = ")
                {
                    intSettingIndexLine = intSettingIndexLine + 1;
                    break;
                }
                if (strArrMachineProfileData[intSettingIndexLine] != "")
                {
                    mstrGCodeStartUpCommands = mstrGCodeStartUpCommands + strArrMachineProfileData[intSettingIndexLine] + "\r\n";
                    mstrarrGRBLSettings[mintGRBLSettingsCount] = strArrMachineProfileData[intSettingIndexLine];
                    mintGRBLSettingsCount = mintGRBLSettingsCount + 1;
                }
                intSettingIndexLine = intSettingIndexLine + 1;
            }
            strNextLine = "";
            mstrGRBLSettings = "";
            // Gathers the GRBL settings until the "GCode Generation Settings = " heading. After
            // this loop, intSettingIndexLine points at Safe Z.
            while (intSettingIndexLine < strArrMachineProfileData.Length)
            {
                if (strArrMachineProfileData[intSettingIndexLine] == "GCode Generation Settings = ")
                {
                    intSettingIndexLine = intSettingIndexLine + 1;
                    break;
                }
                if (strArrMachineProfileData[intSettingIndexLine] != "")
                {
                    mstrGRBLSettings = mstrGRBLSettings + strArrMachineProfileData[intSettingIndexLine] + "\r\n";
                    mstrarrGRBLSettings[mintGRBLSettingsCount] = strArrMachineProfileData[intSettingIndexLine];
                    mintGRBLSettingsCount = mintGRBLSettingsCount + 1;
                }
                intSettingIndexLine = intSettingIndexLine + 1;
            }
            // The generation settings are read by position in the order GetGCodeSettingsToString
            // writes them. A boolean value that is not "true" or "false" makes Convert.ToBoolean
            // throw.
            int i = -1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            txtSafeZ.Text = strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            txtZCutDepthPerPass.Text = strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            txtTotalZCutDepth.Text = strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            txtDropFeed.Text = strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            txtCutFeed.Text = strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            txtSpindleSpeed2.Text = strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            chkUseSpindleOnOffForZAxis.Checked = Convert.ToBoolean(strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3)));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            txtDwellTimeInSecondsAfterM3.Text = strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            txtDwellTimeInSecondsAfterM5.Text = strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            txtXOffset.Text = strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            txtYOffset.Text = strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            txtXscale.Text = strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            txtYscale.Text = strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            chkInvertX.Checked = Convert.ToBoolean(strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3)));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            chkInvertY.Checked = Convert.ToBoolean(strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3)));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            chkSwapXY.Checked = Convert.ToBoolean(strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3)));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            chkCommentGCode.Checked = Convert.ToBoolean(strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3)));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            chkAutoSwapXY.Checked = Convert.ToBoolean(strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3)));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            chkAutoSize.Checked = Convert.ToBoolean(strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3)));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            chkAutoCenter.Checked = Convert.ToBoolean(strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3)));
            intSettingIndexLine = intSettingIndexLine + 1;
            i = strArrMachineProfileData[intSettingIndexLine].IndexOf(" = ", 0);
            chkSortToolPath.Checked = Convert.ToBoolean(strArrMachineProfileData[intSettingIndexLine].Substring(i + 3, strArrMachineProfileData[intSettingIndexLine].Length - (i + 3)));
            intSettingIndexLine = intSettingIndexLine + 1;
            // Skips the "Header = " heading line.
            intSettingIndexLine = intSettingIndexLine + 1;
            strNextLine = "";
            // The header runs until the "Footer = " heading. Blank lines are dropped, so the text
            // box gets every remaining line followed by a line break.
            while (intSettingIndexLine < strArrMachineProfileData.Length)
            {
                if (strArrMachineProfileData[intSettingIndexLine] == "Footer = ")
                {
                    intSettingIndexLine = intSettingIndexLine + 1;
                    break;
                }
                if (strArrMachineProfileData[intSettingIndexLine] != "")
                {
                    strNextLine = strNextLine + strArrMachineProfileData[intSettingIndexLine] + "\r\n";
                }
                intSettingIndexLine = intSettingIndexLine + 1;
            }
            txtHeader.Text = strNextLine;
            strNextLine = "";
            // The footer is everything left to the end of the file, with blank lines dropped.
            while (intSettingIndexLine < strArrMachineProfileData.Length)
            {
                if (strArrMachineProfileData[intSettingIndexLine] != "")
                {
                    strNextLine = strNextLine + strArrMachineProfileData[intSettingIndexLine] + "\r\n";
                }
                intSettingIndexLine = intSettingIndexLine + 1;
            }
            txtFooter.Text = strNextLine;
        }

    }
}
