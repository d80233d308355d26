/*
 * Handles mouse input for the main form's hand-drawn controls: the connect button, the two jog
 * transport panels, check-box picture boxes, custom scrollbars, dragging by the toolbar, and the
 * units and G-code/M-code toggles. Most handlers hit-test the click point against rectangles kept
 * in mRect fields, flip an int flag between 0 and 1, then redraw the picture box through
 * DrawBackground, DrawButton or DrawSlider. Controller commands go out through
 * ProcessGCodeCommandThenSend, and jog clicks also fill mstrarrRunGCodeCommands and
 * mintRunGCodeCommandCount and set mintSendRunGCodeCommands for the code that reads that queue.
 * The scrollbars turn the click's share of the bar height into a page, then into a first visible
 * line and a character offset in the matching text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.IO.Ports;

using System.Linq;
using System.Windows.Forms;


using System.Drawing.Drawing2D;
using System.Globalization;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// When mintDevMachine is 1, Ctrl-click toggles the colour adjuster panel and
        /// Shift+Alt-click captures a screenshot for every colour scheme; both return without
        /// touching the serial port. Any other click opens or closes the serial connection with the
        /// port and baud rate shown in the combo boxes, then redraws the button.
        /// </summary>
        private void picOpen_MouseDown(object sender, MouseEventArgs e)
        {
            // The developer shortcuts apply only when mintDevMachine is 1; with any other value
            // every click goes straight to the connect/disconnect logic below.
            if (mintDevMachine == 1)
            {
                if (mintControlKeyDown == 1 )
                {
                    if (pnlControlAdjuster.Visible == true)
                    {
                        pnlControlAdjuster.Visible = false;
                    }
                    else
                    {
                        // Selects the entry whose text equals the current scheme name; if several
                        // match the last one wins, and if none match the previous selection stays.
                        for (var i = 0; i < lstColorSchemes.Items.Count; i++)
                        {
                            if (lstColorSchemes.Items[i].ToString() == mstrColorSchemeName)
                            {
                                lstColorSchemes.SelectedIndex = i;
                            }
                        }
                        pnlControlAdjuster.Visible = true;
                        pnlControlAdjuster.BringToFront();
                    }
                    // Returning here means a Ctrl-click never opens or closes the port.
                    return;
                }
                // Shift comes from the tracked mintShiftKeyDown flag, while Alt is read live
                // through IsKeyPushedDown(Keys.Menu).
                if (mintShiftKeyDown == 1 && IsKeyPushedDown(Keys.Menu))
                {
                    // The small subfolder must exist before the scaled PNGs are saved into it.
                    MkDir(mstrScreenShotsDir + "\\small");
                    for (var i = 0; i < lstColorSchemes.Items.Count; i++)
                    {
                        // Setting SelectedIndex first keeps the list highlight in step with the
                        // scheme being captured.
                        lstColorSchemes.SelectedIndex = i;
                        mstrColorSchemeName = lstColorSchemes.Items[lstColorSchemes.SelectedIndex].ToString();
                        txtColorSchemeName.Text = mstrColorSchemeName;
                        mstrColorSchemeFileName = lstColorSchemes.Items[lstColorSchemes.SelectedIndex].ToString() + ".txt";
                        mstrColorSchemeFileSpec = mstrColorSchemesDir + "\\" + mstrColorSchemeFileName;
                        // The scheme is loaded and the whole form redrawn so the capture shows the
                        // new colours.
                        LoadColorScheme();
                        DrawAll();
                        // The pause lets the redrawn form reach the screen before it is copied.
                        wait(600);

                        // The bitmap takes the form's full Width and Height, which include its
                        // border, so the capture covers the whole window.
                        Bitmap bmp = new Bitmap(this.Width,
                                                this.Height,
                                                System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

                        Graphics memoryGraphics = Graphics.FromImage(bmp);
                        Size s = new Size(this.Width, this.Height);
                        // CopyFromScreen takes screen coordinates, so the capture starts at the
                        // form's top-left corner.
                        memoryGraphics.CopyFromScreen(this.Left,
                                                      this.Top,
                                                      0, 0, s,
                                                      CopyPixelOperation.SourceCopy);

                        // Files are named after the scheme, so a scheme called "Ocean" gives
                        // Ocean.bmp in the screenshots folder and Ocean.png in its small
                        // subfolder.
                        mstrScreenShotFileSpec = mstrScreenShotsDir + "\\" + txtColorSchemeName.Text + ".bmp";
                        bmp.Save(mstrScreenShotFileSpec);
                        var pngFileSpec= mstrScreenShotsDir + "\\small\\" + txtColorSchemeName.Text + ".png";

                        // The PNG is made from the BMP as read back from disk and passed through
                        // ScaleImage with 640 and 480.
                        Image importImage = Image.FromFile(mstrScreenShotFileSpec);
                        Image smallImage = ScaleImage(importImage, 640, 480);
                        smallImage.Save(pngFileSpec, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    // Returning here keeps the screenshot run from toggling the connection.
                    return;
                }
            }

            // The received-settings count is reset on every connect or disconnect click.
            mintGRBLSettingsRecdCount = 0;
            mintBypassOpenCV = 1;
            // Convert.ToInt32 throws a FormatException if the baud box holds non-numeric text;
            // this happens before anything is saved, opened or closed.
            mintBaudRate = Convert.ToInt32(cboBaudRate.Text);
            mstrCOMPort = cboCOMPort.Text;
            // The chosen port and baud rate are saved on every click, whether this click opens or
            // closes the port.
            SaveLastSerialPortAndBaudRate();
            // mintIsSerialPortOpen is the form's own 0/1 record of the connection, and it decides
            // which way the click goes.
            if (mintIsSerialPortOpen == 0)
            {
                // Startup command mode is reset to 0 before each open.
                mintStartUpCommandMode = 0;
                // Opening goes through the manager, and the flag follows whether the port opened;
                // tmrAfterStartup fires 100 ms later to carry on with the startup work.
                _spManager.StartListening();
                mintIsSerialPortOpen = _spManager._serialPort.IsOpen ? 1 : 0;
                tmrAfterStartup.Interval = 100;
                tmrAfterStartup.Enabled = true;
            }
            else
            {
                // Closing goes straight to the port object and clears the flag; no timer is
                // started.
                _spManager._serialPort.Close();
                mintIsSerialPortOpen = 0;
            }
            // The button is redrawn in both cases so its look follows the new connection state.
            DrawButton(picOpen, 0, 0, 0, 3, 0, 1, 0);
        }

        /// <summary>
        /// Picking a different port records its name and then closes the current connection through
        /// CloseSerialPort.
        /// </summary>
        private void cboCOMPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            mstrCOMPort = cboCOMPort.Text;
            CloseSerialPort();
        }

        /// <summary>
        /// Returns the index of the first of the 20 rectangles in mRectT1Buttons that contains the
        /// point, or -1 when none does. For example, if button 5's rectangle spans (100,40) to
        /// (130,70), a click at (110,50) returns 5 unless a lower-numbered rectangle also covers
        /// that point. mRectT1Buttons must hold at least 20 entries.
        /// </summary>
        private int GetT1ButtonIndex(int x, int y)
        {
            Point p = new Point(x, y);
            for (var i = 0; i < 20; i++)
            {
                if (mRectT1Buttons[i].Contains(p))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Switches the controller between absolute (G90) and relative (G91) positioning when one
        /// of the two drawn check boxes is clicked. It needs an open port and no running job.
        /// </summary>
        private void picT2Transport_MouseDown(object sender, MouseEventArgs e)
        {
            if (mintIsSerialPortOpen == 0)
            {
                MessageBox.Show("Not Connected to Arduino");
                return;
            }
            if (mintRunningGCode == 1)
            {
                return;
            }

            Point mp;
            mp = new Point();
            mp.X = e.X;
            mp.Y = e.Y;

            if (mRectAbsoluteCheckBox.Contains(mp))
            {
                // 2 marks absolute mode here and 1 marks relative; the panel is redrawn before the
                // command is sent.
                mintXYPlaneRelative1Absolute2 = 2;
                DrawT2Transport();
                if (mintRunningGCode == 0)
                {
                    // With firmware 1 and the extruder in relative mode, M83 is queued as the
                    // single follow-up command, because G90 would otherwise also put the extruder
                    // into absolute mode.
                    if (mintFirmware == 1 && mintExtruderRelativeMode == 1 )
                    {
                        mintSendRunGCodeCommands = 1;
                        mstrarrRunGCodeCommands[0] = "M83";
                        mintRunGCodeCommandCount = 1;
                    }
                    // txtCommand is set to show the command that is being sent.
                    txtCommand.Text = "G90";
                    ProcessGCodeCommandThenSend("G90");
                }
            }
            else if (mRectRelativeCheckBox.Contains(mp))
            {
                mintXYPlaneRelative1Absolute2 = 1;
                DrawT2Transport();
                if (mintRunningGCode == 0)
                {
                    ProcessGCodeCommandThenSend("G91");
                    ProcessGCodeCommandThenSend("G91");
                }
            }
        }
        
        /// <summary>
        /// A left-button press starts a drag. It records the mouse's screen position and the form's
        /// top-left corner so MouseMove can shift the form by however far the mouse travels.
        /// </summary>
        private void picMainToolbar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                mintMoveMainFormMode = 1;
                mintMousePositionBegX = Control.MousePosition.X;
                mintMousePositionBegY = Control.MousePosition.Y;
                mintfrmMainBegX = this.Left;
                mintfrmMainBegY = this.Top;
            }
        }

        /// <summary>
        /// A double-click snaps the form to the top-left corner of the screen.
        /// </summary>
        private void picMainToolbar_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Top = 0;
            this.Left = 0;
        }
        /// <summary>
        /// While dragging, Left becomes the starting Left plus the mouse's horizontal travel; for
        /// example, a start of 200 and a mouse move from 500 to 530 gives 230. Top changes only
        /// while the new value stays above 0, so the form can't be dragged up past the top of the
        /// screen, and a move that would reach 0 or less leaves Top where it was.
        /// </summary>
        private void picMainToolbar_MouseMove(object sender, MouseEventArgs e)
        {
            if (mintMoveMainFormMode == 1)
            {
                this.Left = mintfrmMainBegX + (Control.MousePosition.X - mintMousePositionBegX);
                if (mintfrmMainBegY + (Control.MousePosition.Y - mintMousePositionBegY) > 0)
                {
                    this.Top = mintfrmMainBegY + (Control.MousePosition.Y - mintMousePositionBegY);
                }
            }
        }
        /// <summary>
        /// Only releasing the left button ends the drag; releasing any other button leaves drag
        /// mode on.
        /// </summary>
        private void picMainToolbar_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                mintMoveMainFormMode = 0;
            }
        }

        /// <summary>
        /// Jog panel handler. It maps the clicked button index to an axis, a direction and a step
        /// size from mdblT1Amt, builds a relative move for the active firmware, queues it, and
        /// sends G91.
        /// </summary>
        private void picT1Transport_MouseDown(object sender, MouseEventArgs e)
        {
            if (mintRunningGCode == 1)
            {
                return;
            }
            // The local shares a field-style prefix but lives only in this handler.
            var mintCommandLineIndex = 0;
            mintCommandLineIndex = GetT1ButtonIndex(e.X, e.Y);
            // Clicks that fall between buttons do nothing.
            if (mintCommandLineIndex == -1)
            {
                return;
            }

            String strAxis = "";
            String strDir = "";
            int mintSpeedCase = 0;


            // Jogging needs an open port; the message only appears for clicks that hit a button,
            // because misses have already returned.
            if (mintIsSerialPortOpen == 0 && mintCommandLineIndex > -1)
            {
                MessageBox.Show("Not Connected to Arduino");
                return;
            }
            else if (mintCommandLineIndex > -1)
            {
                // Each axis owns four consecutive indexes: 0–3 X, 4–7 A or E, 8–11 Y, 12–15 Z. For
                // X and A/E the first two indexes move negative, for Y the last two do, and for Z
                // the last two as well; all other indexes leave the sign empty, which means
                // positive.
                if (mintCommandLineIndex == 0 || mintCommandLineIndex == 1 || mintCommandLineIndex == 4
                    || mintCommandLineIndex == 5 || mintCommandLineIndex == 10 || mintCommandLineIndex == 11
                    || mintCommandLineIndex == 14 || mintCommandLineIndex == 15)
                {
                    strDir = "-";
                }

                if (mintCommandLineIndex >= 0 && mintCommandLineIndex <= 3)
                {
                    strAxis = "X";
                }
                else if (mintCommandLineIndex >= 4 && mintCommandLineIndex <= 7)
                {
                    // Firmware 0 calls the fourth axis A and firmware 1 calls it E.
                    if (mintFirmware == 0)
                    {
                        strAxis = "A";
                    }
                    else if (mintFirmware == 1)
                    {
                        strAxis = "E";
                    }
                }
                else if (mintCommandLineIndex >= 8 && mintCommandLineIndex <= 11)
                {
                    strAxis = "Y";
                }
                else if (mintCommandLineIndex >= 12 && mintCommandLineIndex <= 15)
                {
                    strAxis = "Z";
                }
                string strFeedRate;
                strFeedRate = "";

                // Feed rates come from mintarrMotorSpeed (0 X, 1 Y, 2 Z, 3 A/E) and are used only
                // in firmware 1's command.
                if (strAxis == "X")
                {
                    strFeedRate = mintarrMotorSpeed[0].ToString();
                }
                else if (strAxis == "Y")
                {
                    strFeedRate = mintarrMotorSpeed[1].ToString();
                }
                else if (strAxis == "Z")
                {
                    strFeedRate = mintarrMotorSpeed[2].ToString();
                }
                else if (strAxis == "A" || strAxis =="E" )
                {
                    strFeedRate = mintarrMotorSpeed[3].ToString();
                }

                // mintAltKeyDown records the Alt state, but the speed-case tests below still read
                // the key directly.
                if (IsKeyPushedDown(Keys.Menu))
                {
                    mintAltKeyDown = 1;
                }
                else
                {
                    mintAltKeyDown = 0;
                }
                // mintSpeedCase picks the column of mdblT1Amt. In mode 0 the outer buttons of each
                // group (0,3,4,7,8,11,12,15) get 4, 5, 6 or 7 for no modifier, Ctrl, Shift or Alt,
                // and the inner buttons get 3, 2, 1 or 0 for the same keys. For example, button 3
                // (X positive, outer) with Shift gives 6. Any combination of two or more modifiers
                // matches no branch and keeps case 0.
                if (mintFineMode == 0)
                {
                    if (mintCommandLineIndex == 0 || mintCommandLineIndex == 3
                        || mintCommandLineIndex == 4 || mintCommandLineIndex == 7
                         || mintCommandLineIndex == 8 || mintCommandLineIndex == 11
                          || mintCommandLineIndex == 12 || mintCommandLineIndex == 15
                        )
                    {
                        if (mintControlKeyDown == 0 && mintShiftKeyDown == 0 && !(IsKeyPushedDown(Keys.Menu)))
                        {
                            mintSpeedCase = 4;
                        }
                        else if (mintControlKeyDown == 1 && mintShiftKeyDown == 0 && !(IsKeyPushedDown(Keys.Menu)))
                        {
                            mintSpeedCase = 5;
                        }
                        else if (mintControlKeyDown == 0 && mintShiftKeyDown == 1 && !(IsKeyPushedDown(Keys.Menu)))
                        {
                            mintSpeedCase = 6;
                        }
                        else if (mintControlKeyDown == 0 && mintShiftKeyDown == 0 && (IsKeyPushedDown(Keys.Menu)))
                        {
                            mintSpeedCase = 7;
                        }
                    }
                    else
                    {
                        if (mintControlKeyDown == 0 && mintShiftKeyDown == 0 && !(IsKeyPushedDown(Keys.Menu)))
                        {
                            mintSpeedCase = 3;
                        }
                        else if (mintControlKeyDown == 1 && mintShiftKeyDown == 0 && !(IsKeyPushedDown(Keys.Menu)))
                        {
                            mintSpeedCase = 2;
                        }
                        else if (mintControlKeyDown == 0 && mintShiftKeyDown == 1 && !(IsKeyPushedDown(Keys.Menu)))
                        {
                            mintSpeedCase = 1;
                        }
                        else if (mintControlKeyDown == 0 && mintShiftKeyDown == 0 && IsKeyPushedDown(Keys.Menu))
                        {
                            mintSpeedCase = 0;
                        }
                    }
                }
                else if (mintFineMode == 1)
                {
                    // In fine mode 1, outer and inner buttons behave the same way: no modifier
                    // gives case 2, Ctrl alone gives 1, and anything else leaves 0.
                    if (mintCommandLineIndex == 0 || mintCommandLineIndex == 3
                        || mintCommandLineIndex == 4 || mintCommandLineIndex == 7
                        || mintCommandLineIndex == 8 || mintCommandLineIndex == 11
                        || mintCommandLineIndex == 12 || mintCommandLineIndex == 15
                        )
                    {
                        if (mintControlKeyDown == 0 && mintShiftKeyDown == 0 && !(IsKeyPushedDown(Keys.Menu)))
                        {
                            mintSpeedCase = 2;
                        }
                        else if (mintControlKeyDown == 1 && mintShiftKeyDown == 0 && !(IsKeyPushedDown(Keys.Menu)))
                        {
                            mintSpeedCase = 1;
                        }
                    }
                    else
                    {
                        if (mintControlKeyDown == 0 && mintShiftKeyDown == 0 && !(IsKeyPushedDown(Keys.Menu)))
                        {
                            mintSpeedCase = 2;
                        }
                        else if (mintControlKeyDown == 1 && mintShiftKeyDown == 0 && !(IsKeyPushedDown(Keys.Menu)))
                        {
                            mintSpeedCase = 1;
                        }
                    }
                }
                else if (mintFineMode == 2)
                {
                    // Fine mode 2 always uses case 1, whatever the button and keys.
                    mintSpeedCase = 1;
                }
                double dblValue;
                dblValue = 0;
                // Row 1 of mdblT1Amt holds the inch steps and row 0 the millimetre steps; each row
                // needs at least 8 columns to cover case 7.
                if (mintUseInches == 1)
                {
                    dblValue = mdblT1Amt[1, mintSpeedCase];
                }
                else
                {
                    dblValue = mdblT1Amt[0, mintSpeedCase];
                }
                var strCommand = "";
                // Firmware 0 gets one line that carries G91 and a rapid move, such as "G91 G00
                // X-10". Firmware 1 gets a feed move with the axis speed, such as "G01 E5 F300".
                // InvariantCulture writes 0.1 as "0.1", not "0,1", even on comma-decimal systems.
                if (mintFirmware == 0)
                {
                    strCommand = "G91 G00 " + strAxis + strDir + dblValue.ToString(CultureInfo.InvariantCulture);
                }
                else if (mintFirmware == 1)
                {
                    strCommand = "G01 " + strAxis + strDir + dblValue.ToString(CultureInfo.InvariantCulture) + " F" + strFeedRate;
                }

                // Records that the controller is now in relative mode after this jog.
                mintG91RelativeMode = 1;

                // The queue index is reset to -1 and the queue is filled: one line for firmware 0,
                // or three for firmware 1 (G91, the move, then mstrQMark).
                mintSendRunGCodeCommands = 1;
                mintRunGCodeCommandIndex = -1;
                if (mintFirmware == 0)
                {
                    mintRunGCodeCommandCount = 1;
                    mstrarrRunGCodeCommands[0] = strCommand;
                }
                else if (mintFirmware == 1)
                {
                    mintRunGCodeCommandCount = 3;
                    mstrarrRunGCodeCommands[0] = "G91";
                    mstrarrRunGCodeCommands[1] = strCommand;
                    mstrarrRunGCodeCommands[2] = mstrQMark;
                }
                // G91 is sent directly here for both firmwares; the queued lines are left for
                // whatever code reads mintSendRunGCodeCommands.
                ProcessGCodeCommandThenSend("G91");
            }
            // After a jog is queued, focus is parked in txtGRBLBufferCount with the caret at 0 and
            // nothing selected.
            txtGRBLBufferCount.Focus();
            txtGRBLBufferCount.SelectionStart = 0;
            txtGRBLBufferCount.SelectionLength = 0;
        }

        /// <summary>
        /// Clicking inside the drawn box flips the auto-open flag between 0 and 1 and redraws the
        /// box; clicks elsewhere on the picture box are ignored.
        /// </summary>
        private void picAutoOpenSerialPort_MouseDown(object sender, MouseEventArgs e)
        {
            Point mp;
            mp = new Point(e.X, e.Y);

            if (mRectChkAutoBox.Contains(mp))
            {
                if (mintAutoOpenConnection == 0)
                {
                    mintAutoOpenConnection = 1;
                }
                else
                {
                    mintAutoOpenConnection = 0;
                }
                DrawBackground(picAutoOpenSerialPort, 3);
            }
        }

        /// <summary>
        /// Same pattern for the purge-nozzle option: flip 0/1 inside mRectchkPurgeBox, then redraw
        /// with style 14.
        /// </summary>
        private void picChkPurgeNozzle_MouseDown(object sender, MouseEventArgs e)
        {
            Point mp;
            mp = new Point(e.X, e.Y);

            if (mRectchkPurgeBox.Contains(mp))
            {
                if (mintPurgeNozzle == 0)
                {
                    mintPurgeNozzle = 1;
                }
                else
                {
                    mintPurgeNozzle = 0;
                }
                DrawBackground(picChkPurgeNozzle, 14);
            }
        }

        /// <summary>
        /// When the click lands in mRectChkSmooth[0], each of the three entries of
        /// mintSmoothChopBlend is flipped between 0 and 1, and the box is redrawn after each flip.
        /// </summary>
        private void picNitro_MouseDown(object sender, MouseEventArgs e)
        {
            Point mp;
            mp = new Point(e.X, e.Y);
            for (int i = 0; i < 3; i++)
            {
                if (mRectChkSmooth[0].Contains(mp))
                {
                    if (mintSmoothChopBlend[i]== 0)
                    {
                        mintSmoothChopBlend[i]= 1;
                    }
                    else
                    {
                        mintSmoothChopBlend[i] = 0;
                    }
                    DrawBackground(picNitro, 9);
                }
            }
        }

        /// <summary>
        /// The drawn scrollbar opens the combo box's own drop-down list, so the choice is made from
        /// the standard list.
        /// </summary>
        private void picComPortScrollbar_MouseDown(object sender, MouseEventArgs e)
        {
            cboCOMPort.DroppedDown = true;
        }

        private void picBaudRateScrollbar_MouseDown(object sender, MouseEventArgs e)
        {
            cboBaudRate.DroppedDown = true;
        }

        private void picMaxBufferScrollbar_MouseDown(object sender, MouseEventArgs e)
        {
            cboGRBLBufferMax.DroppedDown = true;
        }

        private void pictxtDataRecdScrollbar_MouseDown(object sender, MouseEventArgs e)
        {
            var mintIndex = 0;
            double mdblPercent = (double)(e.Y) / (double)pictxtDataRecdScrollbar.Height;
            SizeF mSizef;
            // The height of "A" in the box's font stands in for the height of one text line.
            mSizef = txtDataRecd.CreateGraphics().MeasureString("A", txtDataRecd.Font, (int)txtDataRecd.Width);
            int intHeight = Convert.ToInt32(mSizef.Height);
            // Despite its name, this value is how many lines fit in the box; a box shorter than
            // one line makes it 0.
            int mintLineHeight = txtDataRecd.Height / intHeight;

            int mintTotalPages = minttxtDataRecdLineCount/ mintLineHeight;
            int mintPageNum = Convert.ToInt32(Convert.ToInt32((mdblPercent * mintTotalPages)));
            minttxtDataRecdLineIndex = mintPageNum * mintLineHeight;

            var j = 0;
            // The character offset is the sum of the stored per-line lengths before the target
            // line, so minttxtDataRecdLineCharCount must hold an entry for every line up to that
            // index.
            for (mintIndex = 0; mintIndex < minttxtDataRecdLineIndex; mintIndex++)
            {
                j = j + minttxtDataRecdLineCharCount[mintIndex];
            }
            txtDataRecd.SelectionStart = j;
            txtDataRecd.SelectionLength = 0;
            txtDataRecd.ScrollToCaret();

            var mintDirection = 2;
            // The slider is redrawn at the clicked fraction of the bar.
            DrawSlider(pictxtDataRecdScrollbar, 3, 360, 0, mdblPercent, mintDirection);
        }

        /// <summary>
        /// Same page mapping as the received-data bar, but rows per page come from
        /// ListBox.ItemHeight, and both the text box caret and the list's TopIndex move to the same
        /// first line. mintUseMCode picks the G-code or M-code pair. For example, a 400 px list
        /// with 16 px items shows 25 rows; 130 items make 5 pages; a click at 0.9 gives 4.5, which
        /// rounds to 4, so TopIndex is 100.
        /// </summary>
        private void piclstGCodeScrollbar_MouseDown(object sender, MouseEventArgs e)
        {
            double mdblPercent = (double)(e.Y) / (double)piclstGCodeScrollbar.Height;
            if (mintUseMCode == 0)
            {
                var mintIndex = 0;

                int mintLineHeight = lstGCode.Height / lstGCode.ItemHeight;

                int mintTotalLines = lstGCode.Items.Count; 
                int mintTotalPages = mintTotalLines / mintLineHeight;
                int mintPageNum = Convert.ToInt32(Convert.ToInt32((mdblPercent * mintTotalPages)));
                minttxtGCodeLineIndex = mintPageNum * mintLineHeight;

                var j = 0;
                for (mintIndex = 0; mintIndex < minttxtGCodeLineIndex; mintIndex++)
                {
                    j = j + minttxtGCodeLineCharCount[mintIndex];
                }
                txtGCode.SelectionStart = j;
                txtGCode.SelectionLength = 0;
                txtGCode.ScrollToCaret();
                lstGCode.TopIndex = mintPageNum * mintLineHeight;
            }
            else
            {
                var mintIndex = 0;

                int mintLineHeight = lstMCode.Height / lstMCode.ItemHeight;

                int mintTotalLines = lstMCode.Items.Count; 
                int mintTotalPages = mintTotalLines / mintLineHeight;
                int mintPageNum = Convert.ToInt32(Convert.ToInt32((mdblPercent * mintTotalPages)));
                minttxtMCodeLineIndex = mintPageNum * mintLineHeight;

                var j = 0;
                for (mintIndex = 0; mintIndex < minttxtMCodeLineIndex; mintIndex++)
                {
                    j = j + minttxtMCodeLineCharCount[mintIndex];
                }
                txtMCode.SelectionStart = j;
                txtMCode.SelectionLength = 0;
                txtMCode.ScrollToCaret();
                lstMCode.TopIndex = mintPageNum * mintLineHeight;
            }
            int mintDirection = 2;
            DrawSlider(piclstGCodeScrollbar, 3, 360, 0, mdblPercent, mintDirection);
        }

        /// <summary>
        /// The file lists have no text box partner, so only TopIndex moves; mintUseMCode picks
        /// G-code files or macro files.
        /// </summary>
        private void piclstGCodeFilesScrollbar_MouseDown(object sender, MouseEventArgs e)
        {
            double mdblPercent = (double)(e.Y) / (double)piclstGCodeFilesScrollbar.Height;
            if (mintUseMCode == 0)
            {
                int mintLineHeight = lstGCodeFiles.Height / lstGCodeFiles.ItemHeight;
                int mintTotalLines = lstGCodeFiles.Items.Count; 
                int mintTotalPages = mintTotalLines / mintLineHeight;
                int mintPageNum = Convert.ToInt32(Convert.ToInt32((mdblPercent * mintTotalPages)));
                lstGCodeFiles.TopIndex = mintPageNum * mintLineHeight;
            }
            else
            {
                int mintLineHeight = lstMacroFiles.Height / lstMacroFiles.ItemHeight;
                int mintTotalLines = lstMacroFiles.Items.Count; 
                int mintTotalPages = mintTotalLines / mintLineHeight;
                int mintPageNum = Convert.ToInt32(Convert.ToInt32((mdblPercent * mintTotalPages)));
                lstMacroFiles.TopIndex = mintPageNum * mintLineHeight;
            }
            int mintDirection = 2;

            DrawSlider(piclstGCodeFilesScrollbar, 3, 360, 0, mdblPercent, mintDirection);
        }

        /// <summary>
        /// This picture box also holds the title-bar minimise and close buttons at
        /// mRectTitleBarButton[1] and [2]. The units boxes act only when the units actually change,
        /// so repeated clicks never convert the values twice.
        /// </summary>
        private void picMMsorInches_MouseDown(object sender, MouseEventArgs e)
        {
            Point mp;
            mp = new Point(e.X, e.Y);

            if (mRectTitleBarButton[1].Contains(mp))
            {
                WindowState = FormWindowState.Minimized;
            }
            else if (mRectTitleBarButton[2].Contains(mp))
            {
                this.Close();
            }

            if (mRectchkMMsorInchesBox.Contains(mp))
            {
                if (mintUseInches == 1)
                {
                    mintUseInches = 0;
                    DrawBackground(picMMsorInches, 5);
                    DrawT1Transport();
                    UseMMs();
                }

            }
            else if (mRectchkMMsorInchesBox2.Contains(mp))
            {
                if (mintUseInches == 0)
                {
                    mintUseInches = 1;
                    DrawBackground(picMMsorInches, 5);
                    DrawT1Transport();
                    UseInches();
                }
            }
        }

        /// <summary>
        /// While mintRunPurgeNozzleMacro is 1 or 2, the view is forced to M-code or G-code
        /// respectively and the click position is ignored. Otherwise the two drawn boxes switch the
        /// view, acting only when the choice changes.
        /// </summary>
        private void picGCodeMCode_MouseDown(object sender, MouseEventArgs e)
        {
            if (mintRunPurgeNozzleMacro == 1)
            {
                mintUseMCode = 1;
                DrawBackground(picGCodeMCode, 6);
                RefreshView();
                return;
            }
            else  if (mintRunPurgeNozzleMacro == 2)
            {
                mintRunPurgeNozzleMacro = 2;
                mintUseMCode = 0;
                DrawBackground(picGCodeMCode, 6);
                RefreshView();
                return;
            }
            Point mp;
            mp = new Point(e.X, e.Y);

            if (mRectchkGCodeMCodeBox.Contains(mp))
            {
                if (mintUseMCode == 1)
                {
                    mintUseMCode = 0;
                    DrawBackground(picGCodeMCode, 6);
                    RefreshView();
                }

            }
            else if (mRectchkGCodeMCodeBox2.Contains(mp))
            {
                if (mintUseMCode == 0)
                {
                    mintUseMCode = 1;
                    DrawBackground(picGCodeMCode, 6);
                    RefreshView();
                }
            }
        }
        private void UseMMs()
        {
            mintMetricOrInches = 0;
            lblUnitsWidth.Text = "mm";
            lblUnitsHeight.Text = "mm";
            var dblValue = Convert.ToDouble(txtDrawPanelWidth.Text) * 25.4;
            dblValue = Math.Truncate(dblValue * 1000) / 1000;
            txtDrawPanelWidth.Text = Convert.ToString(dblValue);
            dblValue = Convert.ToDouble(txtDrawPanelHeight.Text) * 25.4;
            dblValue = Math.Truncate(dblValue * 1000) / 1000;
            txtDrawPanelHeight.Text = Convert.ToString(dblValue);
            dblValue = Convert.ToDouble(txtXscale.Text) / 25.4;
            dblValue = Math.Truncate(dblValue * 1000) / 1000;
            txtXscale.Text = Convert.ToString(dblValue);
            dblValue = Convert.ToDouble(txtYscale.Text) / 25.4;
            dblValue = Math.Truncate(dblValue * 1000) / 1000;
            txtYscale.Text = Convert.ToString(dblValue);
            txtCommand.Text = "G21";
            ProcessGCodeCommandThenSend(txtCommand.Text);
            wait(200);
            txtCommand.Text = "$13=0";
            // tell Grbl to report position in mm
            ProcessGCodeCommandThenSend(txtCommand.Text);
            wait(100);
            txtCommand.Text = mstrQMark;
            ProcessGCodeCommandThenSend(txtCommand.Text);
        }
        /// <summary>
        /// The reverse of UseMMs: divides the panel size by 25.4, multiplies the scales by 25.4,
        /// and sends G20, $13=1 and mstrQMark. Truncation means a round trip can lose digits; for
        /// example, a scale of 100 becomes 3.937 in UseMMs and 99.999 here.
        /// </summary>
        private void UseInches()
        {
            mintMetricOrInches = 1;
            lblUnitsWidth.Text = "inches";
            lblUnitsHeight.Text = "inches";
            var dblValue = Convert.ToDouble(txtDrawPanelWidth.Text) / 25.4;
            dblValue = Math.Truncate(dblValue * 1000) / 1000;
            txtDrawPanelWidth.Text = Convert.ToString(dblValue);
            dblValue = Convert.ToDouble(txtDrawPanelHeight.Text) / 25.4;
            dblValue = Math.Truncate(dblValue * 1000) / 1000;
            txtDrawPanelHeight.Text = Convert.ToString(dblValue);
            dblValue = Convert.ToDouble(txtXscale.Text) * 25.4;
            dblValue = Math.Truncate(dblValue * 1000) / 1000;
            txtXscale.Text = Convert.ToString(dblValue);
            dblValue = Convert.ToDouble(txtYscale.Text) * 25.4;
            dblValue = Math.Truncate(dblValue * 1000) / 1000;
            txtYscale.Text = Convert.ToString(dblValue);
            txtCommand.Text = "G20";
            ProcessGCodeCommandThenSend(txtCommand.Text);
            wait(200);
            txtCommand.Text = "$13=1";
            // tell GRBL to report position in inches
            ProcessGCodeCommandThenSend(txtCommand.Text);
            wait(100);
            txtCommand.Text = mstrQMark;
            ProcessGCodeCommandThenSend(txtCommand.Text);
        }

        /// <summary>
        /// Each click creates a new ToolStrip at picMenu's position and adds it to the form's
        /// Controls. One menu item holds all fifteen entries as drop-down items, and its list is
        /// opened straight away.
        /// </summary>
        private void picMenu_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolStrip toolStrip1 = new System.Windows.Forms.ToolStrip();
            System.Windows.Forms.ToolStripMenuItem toolStripItem3 = new System.Windows.Forms.ToolStripMenuItem();
            String []  menuText = { 
                                    "Run \"Image To SVG\" software by DrareDex.com (if installed)",
                                    "Convert SVG Files to GCode Draw Format...",
                                    "\"Pimp Your Ride\" (F4 Next Color Scheme, F3 Previous Color Scheme)",
                                    "Firmware: GRBL or Marlin",
                                    "Activate License",
                                    "Setup",
                                    "Machine Profile Settings",
                                    "Camera Scene Setup",
                                    "Create Auto-Level Height Map Using 4 Corner Method",
                                    "Real-Time Draw to GCode Run Mode",
                                    "Generate Optical Encoder Strip",
                                    "GRBL Configuration Documentation",
                                    "Camotics.org to Download Camotics for GCode Visualizer",
                                    "github.com to Download GRBL",
                                    "DrareDex CNC Website at draredex.com"

                                  };
            this.Controls.Add(toolStrip1);
            toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            toolStrip1.Location = picMenu.Location;
           
            // Each entry becomes a drop-down item of toolStripItem3 whose Click goes to
            // MenuItem_Click, which receives the clicked item as sender.
            foreach (var val in menuText)
            {
                toolStripItem3.Checked= true;
                toolStripItem3.DropDownItems.Add(val).Click += new EventHandler(this.MenuItem_Click);
                toolStrip1.Items.Add(toolStripItem3);
            }

            // The drop-down is opened at once, so a single click on picMenu shows the menu.
            toolStripItem3.ShowDropDown();

        }

    }
}
