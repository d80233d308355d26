using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WMPLib;

namespace IxneRio
{
    public partial class frmMain
    {
        /// <summary>
        /// Lists the files of the G-code folder by name, extension included. The names are sorted
        /// the way a Windows folder lists them, so the type-ahead in LstGCodeFiles_KeyPress finds
        /// the first match. Clearing the list leaves nothing selected; the file already loaded
        /// stays loaded.
        /// </summary>
        private void RefreshGCodeFileList()
        {
            string[] strarrFiles = Directory.GetFiles(mstrGCodeFilesDir);
            Array.Sort(strarrFiles, StringComparer.OrdinalIgnoreCase);

            lstGCodeFiles.Items.Clear();
            foreach (string strFile in strarrFiles)
            {
                lstGCodeFiles.Items.Add(Path.GetFileName(strFile));
            }
        }

        /// <summary>
        /// Loads the selected file into the G-code text box and list, remembers it for the next
        /// start and resets the line index, line count and progress bar the same way
        /// btnAddToGCodeToRun_Click does. Selecting by type-ahead or at start-up (the last file
        /// opened) comes through here too.
        /// </summary>
        private void lstGCodeFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the list in RefreshGCodeFileList raises this with nothing selected.
            if (lstGCodeFiles.SelectedIndex == -1)
            {
                return;
            }

            mstrLastGCodeFileOpened = mstrGCodeFilesDir + "\\" + lstGCodeFiles.SelectedItem.ToString();
            txtGCode.Text = File.ReadAllText(mstrLastGCodeFileOpened);
            Text2List(txtGCode.Text, 0);
            SaveLastFilesOpened();

            // -1 means no line has been run yet, so the label shows 0 and the first line run is
            // line 0.
            mintGCodeRunLineIndex = -1;
            lblGCodeLineIndexAndCount.Text = "GCode: " + 0 + " / " + lstGCode.Items.Count;
            lblGCodeLineIndexAndCount.Visible = true;

            progressBarRunGCode.Maximum = Math.Max(0, lstGCode.Items.Count - 1);
            progressBarRunGCode.Value = 0;
        }

        /// <summary>
        /// A double-click loads the file again, for example after it was changed on disk.
        /// </summary>
        private void lstGCodeFiles_DoubleClick(object sender, EventArgs e)
        {
            lstGCodeFiles_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Fills lstGCode (intMCode 0) or lstMCode (intMCode 1) with the lines of strText, and
        /// keeps each line's character count, line break included, in minttxtGCodeLineCharCount or
        /// minttxtMCodeLineCharCount; adding the counts of the lines above a line gives its caret
        /// offset in the text box. Lines end in "\r\n" or "\n", and a break at the very end of the
        /// text starts no further line. Empty lines stay in the list, so the list and the text
        /// show the same lines. Every 1000 lines the load progress bar moves and events are
        /// handled, so the Cancel button (mintCancelLoadingGCodeFile) can stop a long load; the
        /// lines read so far are kept.
        /// </summary>
        private void Text2List(string strText, int intMCode)
        {
            ListBox lstCode;
            int[] intarrLineCharCount;
            if (intMCode == 0)
            {
                lstCode = lstGCode;
                intarrLineCharCount = minttxtGCodeLineCharCount;
            }
            else
            {
                lstCode = lstMCode;
                intarrLineCharCount = minttxtMCodeLineCharCount;
            }

            // A "\r" before the "\n" stays on its piece, so Length + 1 counts the whole break.
            string[] strarrLines = strText.Split('\n');
            int intLineCount = strarrLines.Length;
            if (strarrLines[intLineCount - 1] == "")
            {
                intLineCount = intLineCount - 1;
            }

            mintCancelLoadingGCodeFile = 0;
            ProgressBarLoadGCodeFiles.Maximum = intLineCount;
            ProgressBarLoadGCodeFiles.Value = 0;

            lstCode.BeginUpdate();
            lstCode.Items.Clear();
            for (int intIndex = 0; intIndex < intLineCount; intIndex++)
            {
                intarrLineCharCount[intIndex] = strarrLines[intIndex].Length + 1;
                lstCode.Items.Add(strarrLines[intIndex].TrimEnd('\r'));

                if (intIndex % 1000 == 999)
                {
                    ProgressBarLoadGCodeFiles.Value = intIndex;
                    ProgressBarLoadGCodeFiles.Refresh();
                    Application.DoEvents();
                    if (mintCancelLoadingGCodeFile == 1)
                    {
                        break;
                    }
                }
            }
            lstCode.EndUpdate();
            ProgressBarLoadGCodeFiles.Value = ProgressBarLoadGCodeFiles.Maximum;
        }

        /// <summary>
        /// Shows one of the four code views, chosen by mintUseMCode (0 G-code, 1 macros) and
        /// mintTextOrListView (0 text, 1 list), and the file list that goes with it: lstGCodeFiles
        /// for G-code, lstMacroFiles for macros. The others are hidden, which the reply handling
        /// relies on when it tests lstGCode.Visible and lstMCode.Visible.
        /// </summary>
        private void RefreshView()
        {
            if (mintUseMCode == 0)
            {
                txtMCode.Visible = false;
                lstMCode.Visible = false;
                if (mintTextOrListView == 0)
                {
                    lstGCode.Visible = false;
                    txtGCode.Visible = true;
                    txtGCode.BringToFront();
                }
                else
                {
                    txtGCode.Visible = false;
                    lstGCode.Visible = true;
                    lstGCode.BringToFront();
                }
                lstMacroFiles.Visible = false;
                lstGCodeFiles.Visible = true;
                lstGCodeFiles.BringToFront();
            }
            else
            {
                txtGCode.Visible = false;
                lstGCode.Visible = false;
                if (mintTextOrListView == 0)
                {
                    lstMCode.Visible = false;
                    txtMCode.Visible = true;
                    txtMCode.BringToFront();
                }
                else
                {
                    txtMCode.Visible = false;
                    lstMCode.Visible = true;
                    lstMCode.BringToFront();
                }
                lstGCodeFiles.Visible = false;
                lstMacroFiles.Visible = true;
                lstMacroFiles.BringToFront();
            }
        }

        /// <summary>
        /// Moves the caret of the G-code text box to the clicked line, so the text view opens at
        /// the same place. The offset is the sum of the character counts Text2List kept for the
        /// lines above, as in piclstGCodeScrollbar_MouseDown. The counts match the text only
        /// until it is edited and not turned into a list again.
        /// </summary>
        private void lstGCode_Click(object sender, EventArgs e)
        {
            if (lstGCode.SelectedIndex == -1)
            {
                return;
            }
            minttxtGCodeLineIndex = lstGCode.SelectedIndex;

            int intCharIndex = 0;
            for (int intIndex = 0; intIndex < minttxtGCodeLineIndex; intIndex++)
            {
                intCharIndex = intCharIndex + minttxtGCodeLineCharCount[intIndex];
            }
            txtGCode.SelectionStart = intCharIndex;
            txtGCode.SelectionLength = 0;
            txtGCode.ScrollToCaret();
        }

        /// <summary>
        /// The macro list's counterpart of lstGCode_Click.
        /// </summary>
        private void lstMCode_Click(object sender, EventArgs e)
        {
            if (lstMCode.SelectedIndex == -1)
            {
                return;
            }
            minttxtMCodeLineIndex = lstMCode.SelectedIndex;

            int intCharIndex = 0;
            for (int intIndex = 0; intIndex < minttxtMCodeLineIndex; intIndex++)
            {
                intCharIndex = intCharIndex + minttxtMCodeLineCharCount[intIndex];
            }
            txtMCode.SelectionStart = intCharIndex;
            txtMCode.SelectionLength = 0;
            txtMCode.ScrollToCaret();
        }

        /// <summary>
        /// Starts (or resumes) a run: the mirror of StopRunningGCodeAndResetVars. The caller has
        /// already set the line index (mintGCodeRunLineIndex or mintMCodeRunLineIndex) to the line
        /// before the first one to send. Only that first line is sent here; each later line goes
        /// out from the reply handling (ProcessMsgLineRecd) once the controller has answered the
        /// one before, through RunNextGCodeLine. For G-code the job labels (begin time, estimated
        /// end time and duration, distance) are shown; UpdateJobTimeAndScreen keeps them current.
        /// </summary>
        private void RunGCode()
        {
            mintCancel = 0;
            mintPause = 0;
            mintStopped = 0;
            mintRunningGCode = 1;
            txtControllerState.Text = "Running";
            tmrJobTime.Enabled = true;
            tmrJobTime.Start();

            if (mintUseMCode == 0)
            {
                lblGCodeLineIndexAndCount.Text = "GCode: " + (mintGCodeRunLineIndex + 1).ToString() + " / " + lstGCode.Items.Count.ToString();

                lblBegTime.Text = dtmBeg2.ToString("hh\\:mm\\:ss");
                lblBegTimeDesc.Visible = true;
                lblBegTime.Visible = true;
                lblEndTimeDesc.Visible = true;
                lblEndTime.Visible = true;
                lblEstJobDurationDesc.Visible = true;
                lblJobDuration.Visible = true;
                lblDistanceTraveledDesc.Visible = true;
                lblDistanceTraveled.Visible = true;
            }
            else
            {
                lblGCodeLineIndexAndCount.Text = "MCode: " + (mintMCodeRunLineIndex + 1).ToString() + " / " + lstMCode.Items.Count.ToString();
            }
            lblGCodeLineIndexAndCount.Visible = true;

            RunNextGCodeLine();
        }

        /// <summary>
        /// The clock in the help panel (a one-minute timer). While G-code runs,
        /// UpdateJobTimeAndScreen also sets these labels along with the job time.
        /// </summary>
        private void tmrTimeSecond_Tick(object sender, EventArgs e)
        {
            lblDate.Text = DateTime.Now.ToString("MM-dd");
            lblTime.Text = DateTime.Now.ToString("hh:mm");
            lblAMPM.Text = DateTime.Now.ToString("tt");
        }

        /// <summary>
        /// Puts a command in the command box that makes the meters read the G-code position of the
        /// selected line: "G10 L20 P" with the work offset in use (G92 for firmware 1), for the
        /// operator to send, as the set-zero buttons do. The position at a line is the last X, Y
        /// and Z given at or above it, so the list is read upwards until all three are found; only
        /// lines that begin with G carry a position. An axis never given is left out, and nothing
        /// is put in the box when no axis is found.
        /// </summary>
        private void picGCodeLocationToMeters_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            double dblX = -9999;
            double dblY = -9999;
            double dblZ = -9999;
            double dblHoldX = 0;
            double dblHoldY = 0;
            double dblHoldZ = 0;

            for (int intIndex = lstGCode.SelectedIndex; intIndex >= 0; intIndex--)
            {
                string strLine = lstGCode.Items[intIndex].ToString().Trim();
                if (strLine.Length == 0 || strLine.Substring(0, 1) != "G")
                {
                    continue;
                }

                GetXYZFromGCodeWithNegative1ReturnsForNoVariable(strLine, out dblHoldX, out dblHoldY, out dblHoldZ);
                if (dblX == -9999)
                {
                    dblX = dblHoldX;
                }
                if (dblY == -9999)
                {
                    dblY = dblHoldY;
                }
                if (dblZ == -9999)
                {
                    dblZ = dblHoldZ;
                }

                if ((dblX != -9999) && (dblY != -9999) && (dblZ != -9999))
                {
                    break;
                }
            }

            string strAxes = "";
            if (dblX != -9999)
            {
                strAxes = strAxes + " X" + dblX.ToString();
            }
            if (dblY != -9999)
            {
                strAxes = strAxes + " Y" + dblY.ToString();
            }
            if (dblZ != -9999)
            {
                strAxes = strAxes + " Z" + dblZ.ToString();
            }
            if (strAxes == "")
            {
                return;
            }

            if (mintFirmware == 0)
            {
                txtCommand.Text = "G10 L20 P" + mintWPOSSlotInUse.ToString() + strAxes;
            }
            else if (mintFirmware == 1)
            {
                txtCommand.Text = "G92" + strAxes;
            }
            DrawGCodeLocationToMetersButton(picGCodeLocationToMeters, 7, 0, 1);
        }

        /// <summary>
        /// Sends the moves the real-time draw mode queues in mstrCommandsToSendBuffer, one a tick,
        /// and only while the controller reports room in its buffer, the test the run makes
        /// before each line. The count comes from the status query that follows each move's "ok".
        /// Once everything queued has gone out, the queue starts again at slot 0, since the draw
        /// code adds at mintCommandsToSendBufferCount and stops adding near the end of the array.
        /// </summary>
        private void tmrRealTimeDrawToMotor_Tick(object sender, EventArgs e)
        {
            if (mintCommandsToSendBufferRunIndex < mintCommandsToSendBufferCount)
            {
                if (mintGRBLBufferCount < mintGUIGRBLBufferLimit)
                {
                    string strCommand = mstrCommandsToSendBuffer[mintCommandsToSendBufferRunIndex];
                    mintCommandsToSendBufferRunIndex = mintCommandsToSendBufferRunIndex + 1;
                    ProcessGCodeCommandThenSend(strCommand);
                }
            }
            else
            {
                mintCommandsToSendBufferCount = 0;
                mintCommandsToSendBufferRunIndex = 0;
            }
        }

        /// <summary>
        /// The macro folder's counterpart of RefreshGCodeFileList.
        /// </summary>
        private void RefreshMacrosFileList()
        {
            string[] strarrFiles = Directory.GetFiles(mstrMacrosFilesDir);
            Array.Sort(strarrFiles, StringComparer.OrdinalIgnoreCase);

            lstMacroFiles.Items.Clear();
            foreach (string strFile in strarrFiles)
            {
                lstMacroFiles.Items.Add(Path.GetFileName(strFile));
            }
        }

        /// <summary>
        /// Loads the selected macro into the macro text box and list. Selecting only loads it; a
        /// double-click runs it.
        /// </summary>
        private void lstMacroFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstMacroFiles.SelectedIndex == -1)
            {
                return;
            }
            txtMCode.Text = File.ReadAllText(mstrMacrosFilesDir + "\\" + lstMacroFiles.SelectedItem.ToString());
            Text2List(txtMCode.Text, 1);
        }

        /// <summary>
        /// Loads the selected macro and runs it from its first line. The callers have the macro
        /// view on (mintUseMCode 1): the Homing quick command, the M1-M3 buttons, the probe buttons
        /// and a double-click in the list. The purge-nozzle path of Play (mintRunPurgeNozzleMacro
        /// 1) only loads the macro, because Play goes on to run it. Nothing selected (a named
        /// macro that is not in the folder) does nothing, and a run already going is not
        /// restarted, as with Play.
        /// </summary>
        private void lstMacroFiles_DoubleClick(object sender, EventArgs e)
        {
            if (lstMacroFiles.SelectedIndex == -1)
            {
                return;
            }
            lstMacroFiles_SelectedIndexChanged(sender, e);

            if (mintRunPurgeNozzleMacro == 1)
            {
                return;
            }
            if (mintIsSerialPortOpen == 0)
            {
                System.Windows.Forms.MessageBox.Show("Not Connected to Arduino");
                return;
            }
            if (mintRunningGCode == 1)
            {
                return;
            }

            // The same run state Play clears, so no other command chain answers the replies.
            mintMCodeRunLineIndex = -1;
            mintWaitForIdleFromGBRL = 0;
            mintQMarkSentAfterPauseOrFeedHold = 0;
            mintSendListOfGRBLSettingsMode = 0;
            mintSendRunGCodeCommands = 0;
            mintSendRequestForGRBLVersion = 0;
            mintSendStartUpCommands = 0;
            mintSendExtraCommands = 0;
            RunGCode();
        }

        /// <summary>
        /// Three buttons side by side, M1 to M3 as DrawButton labels them. Button n runs the macro
        /// file Mn.txt of the macro folder, the way the Homing quick command runs Homing.txt.
        /// </summary>
        private void picMacros_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The view is not switched under a running job, which reads its lines by mintUseMCode.
            if (mintRunningGCode == 1)
            {
                return;
            }
            // A click on the last pixel columns could give 3, so it is kept to the last button.
            int intButton = Math.Min(e.X / (picMacros.Width / 3), 2);

            mintUseMCode = 1;
            DrawBackground(picGCodeMCode, 6);
            RefreshView();
            lstMacroFiles.SelectedIndex = lstMacroFiles.FindStringExact("M" + (intButton + 1).ToString() + ".txt");
            lstMacroFiles_DoubleClick(sender, e);
        }

        /// <summary>
        /// Plays a sound file for the macro line "Audio &lt;file&gt;" (ProcessCustomCommands). The
        /// player is made on first use and kept in Player.
        /// </summary>
        private void PlayMediaFile(string strFileSpec)
        {
            if (Player == null)
            {
                Player = new WindowsMediaPlayer();
            }
            Player.URL = strFileSpec;
            Player.controls.play();
        }

        /// <summary>
        /// Four buttons side by side, X, Y, Z and A as DrawButton labels them. Each runs the probe
        /// macro of its axis (ProbeX.txt ... ProbeA.txt in the macro folder) with mintProbingMode
        /// 1. The reply handling then steps the mode on at each "[PRB:...]" and the position
        /// report after it, and sends the next macro line only once the probe has stopped: mode 1
        /// to 2 at the first contact, 3 when the position is in (the next line runs, e.g. a back
        /// off and a slower second probe), 4 at the second contact and 0 when its position is in,
        /// after which the macro's G10 L20 sets the axis to zero.
        /// </summary>
        private void picProbeOneAxisToZero_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (mintRunningGCode == 1)
            {
                return;
            }
            string[] strarrAxis = new string[4] { "X", "Y", "Z", "A" };
            mintProbingAxis = Math.Min(e.X / (picProbeOneAxisToZero.Width / 4), strarrAxis.Length - 1);

            mintProbingMode = 1;
            mintUseMCode = 1;
            DrawBackground(picGCodeMCode, 6);
            RefreshView();
            lstMacroFiles.SelectedIndex = lstMacroFiles.FindStringExact("Probe" + strarrAxis[mintProbingAxis] + ".txt");
            lstMacroFiles_DoubleClick(sender, e);
        }

        /// <summary>
        /// Runs the probe macro ProbeXYZ.txt the same way as picProbeOneAxisToZero_MouseDown: it
        /// probes down to the work and sets X, Y and Z to zero there.
        /// </summary>
        private void picProbeAllXYZToZero_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (mintRunningGCode == 1)
            {
                return;
            }
            mintProbingMode = 1;
            mintUseMCode = 1;
            DrawBackground(picGCodeMCode, 6);
            RefreshView();
            lstMacroFiles.SelectedIndex = lstMacroFiles.FindStringExact("ProbeXYZ.txt");
            lstMacroFiles_DoubleClick(sender, e);
        }

        /// <summary>
        /// Opens the batch job panel with the batch last saved (picSaveBatchJob_Click), or closes
        /// it as its close button does. Without a saved batch the boxes keep what they hold.
        /// </summary>
        private void picBatchJobPanelOnOff_Click(object sender, EventArgs e)
        {
            if (mintBatchModePanelOnOff == 1)
            {
                picCloseBatchJoblPanel_Click(sender, e);
                return;
            }

            mstrBatchJobFileSpec = mstrBatchJobDir + "\\BatchJob.txt";
            if (File.Exists(mstrBatchJobFileSpec))
            {
                string[] strarrBatchJobData = File.ReadAllLines(mstrBatchJobFileSpec);
                int intPosStart = 0;

                intPosStart = strarrBatchJobData[0].IndexOf(" = ", 0);
                txtBatchCount.Text = strarrBatchJobData[0].Substring(intPosStart + 3, strarrBatchJobData[0].Length - (intPosStart + 3));
                intPosStart = strarrBatchJobData[1].IndexOf(" = ", 0);
                txtBatchJobRows.Text = strarrBatchJobData[1].Substring(intPosStart + 3, strarrBatchJobData[1].Length - (intPosStart + 3));
                intPosStart = strarrBatchJobData[2].IndexOf(" = ", 0);
                txtBatchJobCols.Text = strarrBatchJobData[2].Substring(intPosStart + 3, strarrBatchJobData[2].Length - (intPosStart + 3));
                intPosStart = strarrBatchJobData[3].IndexOf(" = ", 0);
                txtBatchJobWidth.Text = strarrBatchJobData[3].Substring(intPosStart + 3, strarrBatchJobData[3].Length - (intPosStart + 3));
                intPosStart = strarrBatchJobData[4].IndexOf(" = ", 0);
                txtBatchJobHeight.Text = strarrBatchJobData[4].Substring(intPosStart + 3, strarrBatchJobData[4].Length - (intPosStart + 3));
            }

            mintBatchModePanelOnOff = 1;
            pnlBatchJob.Visible = true;
            pnlBatchJob.BringToFront();
        }

        /// <summary>
        /// Saves the batch panel's boxes, one "Key = value" line each, in the order
        /// picBatchJobPanelOnOff_Click reads them.
        /// </summary>
        private void picSaveBatchJob_Click(object sender, EventArgs e)
        {
            int intCount = 0;
            int intArraySize = 0;
            string[] strarr = new string[5];
            strarr[intCount] = "Batch Count = " + txtBatchCount.Text.Trim();
            intCount = intCount + 1;
            strarr[intCount] = "Rows = " + txtBatchJobRows.Text.Trim();
            intCount = intCount + 1;
            strarr[intCount] = "Columns = " + txtBatchJobCols.Text.Trim();
            intCount = intCount + 1;
            strarr[intCount] = "X Spacing = " + txtBatchJobWidth.Text.Trim();
            intCount = intCount + 1;
            strarr[intCount] = "Y Spacing = " + txtBatchJobHeight.Text.Trim();
            intCount = intCount + 1;
            intArraySize = intCount;

            TextWriter txtWriter = new StreamWriter(mstrBatchJobFileSpec);

            for (intCount = 0; intCount <= (intArraySize) - 1; intCount++)
                txtWriter.WriteLine(strarr[intCount]);
            txtWriter.Close();
        }

        /// <summary>
        /// Runs the loaded G-code file once at each place of the batch. The places lie on a grid of
        /// Rows by Columns, X Spacing apart along X and Y Spacing apart along Y, filled row by row
        /// up to Batch Count; the first is the current work zero. Play starts the first part, and
        /// the reply handling (the batch block at the end of ProcessMsgLineRecd) moves the work
        /// zero to each next place when a part ends, using the last X and Y of the file, and puts
        /// it back on the first place after the last part.
        /// </summary>
        private void picStartBatchJob_Click(object sender, EventArgs e)
        {
            // Checked here as Play does, because the batch mode must not stay set when Play
            // refuses.
            if (mintIsSerialPortOpen == 0)
            {
                System.Windows.Forms.MessageBox.Show("Not Connected to Arduino");
                return;
            }
            if (lstGCode.Items.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select a G-Code File First.");
                return;
            }

            if (TextBoxesHoldNumbers(new TextBox[] { txtBatchCount, txtBatchJobRows, txtBatchJobCols, txtBatchJobWidth, txtBatchJobHeight },
                new string[] { "Batch Count", "Rows", "Columns", "X Spacing", "Y Spacing" }) == false)
            {
                return;
            }

            int intCount = Convert.ToInt32(Convert.ToDouble(txtBatchCount.Text));
            int intRows = Convert.ToInt32(Convert.ToDouble(txtBatchJobRows.Text));
            int intCols = Convert.ToInt32(Convert.ToDouble(txtBatchJobCols.Text));
            double dblXSpacing = Convert.ToDouble(txtBatchJobWidth.Text);
            double dblYSpacing = Convert.ToDouble(txtBatchJobHeight.Text);

            mintBatchCount = 0;
            for (int intRow = 0; intRow < intRows; intRow++)
            {
                for (int intCol = 0; intCol < intCols; intCol++)
                {
                    if (mintBatchCount < intCount)
                    {
                        mfltarrBatchPrintLocation[mintBatchCount] = new PointF((float)(intCol * dblXSpacing), (float)(intRow * dblYSpacing));
                        mintBatchCount = mintBatchCount + 1;
                    }
                }
            }

            GetLastXYInlstGcode(out mdblLastXInGcode, out mdblLastYInGcode);

            mintBatchPrintedCount = 0;
            mintRunNextBatchPart = 0;
            mintBatchFinished = 0;

            mintUseMCode = 0;
            DrawBackground(picGCodeMCode, 6);
            RefreshView();

            mintBatchMode = 1;
            picPlayPauseStopToolbar_MouseDown(sender, null);
        }

        /// <summary>
        /// Ends the batch: the run stops as at the end of a job, and the parts not yet run are
        /// dropped. The work zero stays on the place of the part that was running.
        /// </summary>
        private void picStopBatchJob_Click(object sender, EventArgs e)
        {
            mintBatchMode = 0;
            StopRunningGCodeAndResetVars();
        }
    }
}
