using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace IxneRio
{
    public partial class frmMain : IMessageFilter
    {
        /// <summary>
        /// Sends one command line to the controller. The command is kept in mstrLastCommandSent,
        /// since the reply handling (ProcessMsgLineRecd, ProcessMarlinCommandsReceived and the
        /// M120/M503 checks in _spManager_NewSerialDataRecieved) decides from it what the next
        /// "ok" or report leads to. On Marlin the heater and fan commands are first mirrored into
        /// their on/off state and buttons.
        /// </summary>
        private void ProcessGCodeCommandThenSend(string strCommand)
        {
            strCommand = GetAutoLevelledGCodeLine(strCommand);
            if (mintFirmware == 1)
            {
                ProcessMarlinCommandsSent(strCommand);
            }
            mstrLastCommandSent = strCommand;
            _spManager.SendCommandToSerialPort(strCommand);
        }

        /// <summary>
        /// Waits intMilliseconds while the form goes on handling its events, so serial replies,
        /// timers and clicks are processed during the wait (frmMain.CameraSetup.cs polls
        /// mstrGRBLStatus this way).
        /// Under Mono, DoEvents hands a key straight to the focused control, past the key
        /// preprocessing (ProcessCmdKey) that the message loop and .NET's DoEvents run first, so
        /// the outermost wait has the form's PreFilterMessage run it.
        /// </summary>
        private void wait(int intMilliseconds)
        {
            bool blnFilterKeys = Type.GetType("Mono.Runtime") != null && !mblnWaitFiltersKeys;
            if (blnFilterKeys)
            {
                mblnWaitFiltersKeys = true;
                Application.AddMessageFilter(this);
            }
            Stopwatch stwWait = Stopwatch.StartNew();
            while (stwWait.ElapsedMilliseconds < intMilliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(1);
            }
            if (blnFilterKeys)
            {
                Application.RemoveMessageFilter(this);
                mblnWaitFiltersKeys = false;
            }
        }

        private static bool mblnWaitFiltersKeys;

        /// <summary>
        /// The key preprocessing of a key-down (WM_KEYDOWN) that wait() pumps; a key it reports
        /// processed is dropped, as the message loop drops it.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            Control ctlTarget = Control.FromHandle(m.HWnd);
            return m.Msg == 0x100 && ctlTarget != null && ctlTarget.PreProcessControlMessage(ref m) == PreProcessControlState.MessageProcessed;
        }

        /// <summary>
        /// Mode 0 starts the start-up commands of the machine profile: they are split into
        /// mstrarrStartUpCommands, and ProcessMsgLineRecd sends the next one on each "ok". On GRBL
        /// the version request ($I) goes first, and its [VER:] line sets mstrGRBLVersion while
        /// mintSendRequestForGRBLVersion is 1; Marlin is asked for its version (M115) on its first
        /// reply, in _spManager_NewSerialDataRecieved. The position polling of tmrPosition starts
        /// with them. Modes 2 and 3 are the later Marlin steps of tmrAfterStartup: the
        /// temperatures (M105), then the settings (M503).
        /// </summary>
        private void SendStartUpCommands()
        {
            if (mintStartUpCommandMode == 0)
            {
                mintStartUpCommandCount = 0;
                foreach (string strLine in mstrGCodeStartUpCommands.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Blank lines are skipped, and the list holds at most as many commands as the
                    // array has slots.
                    if (strLine.Trim() != "" && mintStartUpCommandCount < mstrarrStartUpCommands.Length)
                    {
                        mstrarrStartUpCommands[mintStartUpCommandCount] = strLine.Trim();
                        mintStartUpCommandCount++;
                    }
                }
                // On GRBL the index starts at -1, so the "ok" of the version request sends entry 0.
                mintStartUpCommandIndex = -1;
                mintSendStartUpCommands = 1;
                if (mintFirmware == 0)
                {
                    mintSendRequestForGRBLVersion = 1;
                    ProcessGCodeCommandThenSend(mstrInfoCmd);
                }
                else if (mintFirmware == 1 && mintStartUpCommandCount > 0)
                {
                    mintStartUpCommandIndex = 0;
                    ProcessGCodeCommandThenSend(mstrarrStartUpCommands[0]);
                }
                tmrPosition.Enabled = true;
            }
            else if (mintStartUpCommandMode == 2)
            {
                ProcessGCodeCommandThenSend("M105");
            }
            else if (mintStartUpCommandMode == 3)
            {
                ProcessGCodeCommandThenSend(mstrSettingsCmd);
            }
        }

        /// <summary>
        /// Polls the position for the meters: "?" on GRBL, M114_REALTIME on Marlin (with its own
        /// line end, as the other Marlin status requests). While a program runs, or GRBL reports
        /// Run and the status chain of ProcessMsgLineRecd has its "?" out, that chain polls by
        /// itself, so the timer sends nothing then (a second chain would nest in the first one's
        /// waits). A chain cut off by another command or a reset leaves the polling to the timer
        /// again. Once the port is closed the timer stops until the next start-up.
        /// </summary>
        private void tmrPosition_Tick(object sender, EventArgs e)
        {
            if (mintIsSerialPortOpen == 0)
            {
                tmrPosition.Enabled = false;
                return;
            }
            if (mintRunningGCode == 1 || (mintFirmware == 0 && mstrGRBLStatus == "Run" && mstrLastCommandSent == mstrQMark))
            {
                return;
            }
            // The reply to a command is read by the command's name in mstrLastCommandSent ($I,
            // $G, M503, the profile's $ settings...), so no poll takes that name over within a
            // tick of any command line written, whichever part wrote it.
            if (DateTime.Now < _spManager.LastLineWritten.AddMilliseconds(tmrPosition.Interval))
            {
                return;
            }
            mstrLastCommandSent = mstrQMark;
            if (mintFirmware == 0)
            {
                _spManager.SendCommandToSerialPort(mstrQMark);
            }
            else if (mintFirmware == 1)
            {
                _spManager.SendCommandToSerialPort(mstrQMark + "\r\n");
            }
        }

        // Enter in the command box sends the command, as the Send button does.
        private void txtCommand_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                picSend_MouseDown(sender, null);
            }
        }

        /// <summary>
        /// Makes the Feed Hold caption pulse while a feed hold is on: its red channel climbs by 15
        /// a tick up to 255, falls back to 60 and climbs again. mintRedForeColorDirNeg is 0 while
        /// climbing and 1 while falling.
        /// </summary>
        private void tmrGlowButton_Tick(object sender, EventArgs e)
        {
            if (mintRedForeColorDirNeg == 0)
            {
                mintRedForeColorbtnFeedHold = mintRedForeColorbtnFeedHold + 15;
                if (mintRedForeColorbtnFeedHold >= 255)
                {
                    mintRedForeColorbtnFeedHold = 255;
                    mintRedForeColorDirNeg = 1;
                }
            }
            else
            {
                mintRedForeColorbtnFeedHold = mintRedForeColorbtnFeedHold - 15;
                if (mintRedForeColorbtnFeedHold <= 60)
                {
                    mintRedForeColorbtnFeedHold = 60;
                    mintRedForeColorDirNeg = 0;
                }
            }
            DrawStartFeedHoldReset(picStartFeedHoldReset, 5, 1, 0, 3, 1);
        }

        // Off (left half) and On (right half, at the temperature in txtMarlinHotEndTemp), as
        // DrawButton draws them with text set 25. ProcessMarlinCommandsSent sets the LED.
        private void picMarlinHotEndButtons_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.X < picMarlinHotEndButtons.Width / 2)
            {
                ProcessGCodeCommandThenSend("M104 S0");
            }
            else
            {
                ProcessGCodeCommandThenSend("M104 S" + txtMarlinHotEndTemp.Text.Trim());
            }
        }

        // Off (left half) and On (right half, at the temperature in txtMarlinHotBedTemp).
        private void picMarlinHotBedButtons_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.X < picMarlinHotBedButtons.Width / 2)
            {
                ProcessGCodeCommandThenSend("M140 S0");
            }
            else
            {
                ProcessGCodeCommandThenSend("M140 S" + txtMarlinHotBedTemp.Text.Trim());
            }
        }

        // Off (left half) and On (right half, at the speed in txtMarlinFanSpeed, 0 to 255).
        private void picMarlinFanButtons_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.X < picMarlinFanButtons.Width / 2)
            {
                ProcessGCodeCommandThenSend("M107");
            }
            else
            {
                ProcessGCodeCommandThenSend("M106 S" + txtMarlinFanSpeed.Text.Trim());
            }
        }

        /// <summary>
        /// The four SD card buttons of text set 28: View shows the card's file list over the
        /// G-code files and lists the card (M20; while M20 is the last command,
        /// ProcessMarlinCommandsReceived adds each file line to lstMarlinSDFiles), and a second
        /// View hides it again. Select opens the file picked in the list (M23; Marlin reads the
        /// name up to the first space, so the size after it does no harm), Run starts or resumes
        /// it (M24) and Pause pauses it (M25).
        /// </summary>
        private void picMarlinSDCardButtons_MouseDown(object sender, MouseEventArgs e)
        {
            int intButton = e.X / (picMarlinSDCardButtons.Width / 4);
            if (intButton == 0)
            {
                if (pnlMarlinSDFiles.Visible)
                {
                    pnlMarlinSDFiles.Visible = false;
                    return;
                }
                pnlMarlinSDFiles.Visible = true;
                pnlMarlinSDFiles.BringToFront();
                // The list lies under the bottom of pnlMarlin, whose buttons must stay on top.
                pnlMarlin.BringToFront();
                lstMarlinSDFiles.Items.Clear();
                ProcessGCodeCommandThenSend("M20");
            }
            else if (intButton == 1)
            {
                if (lstMarlinSDFiles.SelectedItem != null)
                {
                    ProcessGCodeCommandThenSend("M23 " + lstMarlinSDFiles.SelectedItem.ToString());
                }
            }
            else if (intButton == 2)
            {
                ProcessGCodeCommandThenSend("M24");
            }
            else if (intButton == 3)
            {
                ProcessGCodeCommandThenSend("M25");
            }
        }
    }
}
