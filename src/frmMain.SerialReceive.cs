using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using AForge.Controls;
using AForge.Video;
using AForge.Video.DirectShow;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;
using System.Management;
using System.Drawing.Drawing2D;
using AForge.Imaging;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Handles one line received from the controller and decides what, if anything, to send
        /// next. Every exit path that jumps to Final still runs the purge-nozzle and batch-mode
        /// checks at the end; only the early returns skip them.
        /// </summary>
        private void ProcessMsgLineRecd(string str)
        {
            int i;
            int intpausetime;

            if (str.Length == 0)
            {
                // An empty line does no parsing, but it still reaches the purge and batch checks
                // below.
                goto Final;
            }

            // While a settings list is being requested, each incoming line is captured here first.
            // It is then also run through the generic handling further down.
            if (mintSendRequestForGRBLSettings == 1)
            {
                if (mstrGRBLVersion.Contains("1."))
                {
                    if (str.Length > 3)
                    {
                        // A line beginning "110" is treated as a settings line that arrived
                        // without its leading "$". Restoring the "$" lets the checks below accept
                        // it and record it.
                        if (str.Substring(0, 3) == "110") //don't know why suddenly the first '$' character is missing
                        {
                            str = "$" + str;
                        }
                        // "$0=" is the first setting in the list, so the capture array is refilled
                        // from slot zero each time a fresh list starts.
                        if (str.Substring(0, 3) == "$0=")
                        {
                            mintGRBLSettingsRecdCount = 0;
                        }
                    }
                    // This reads the first character without a length check. It relies on the
                    // empty-line guard at the top to keep str non-empty.
                    if (str.Substring(0, 1) == "$")
                    {
                        // Nothing bounds mintGRBLSettingsRecdCount except the "$0=" reset. A list
                        // that never sends "$0=" keeps appending past earlier entries.
                        mstrGRBLSettingsRecd[mintGRBLSettingsRecdCount] = str;
                        mintGRBLSettingsRecdCount = mintGRBLSettingsRecdCount + 1;
                        // "$132" is taken as the end of the list. Descriptions are added, the
                        // result is shown, and the request flag is cleared, so later "$" lines are
                        // no longer captured.
                        if (str.Contains("$132")) //last settings line has been recd, the 132 setting snuck in after v1.0e
                        {
                            mintBypassOpenCV = 0;
                            AddDescriptionsToGRBLSettingsRecd();
                            AddTotxtDataRecd(mstrGRBLSettingsWithDesc);
                            mintSendRequestForGRBLSettings = 0;
                            DrawMotorSpeedSlidersAndTextboxes();
                        }
                    }
                }
                else
                {
                    // On firmware whose version string lacks "1.", lines are echoed as they
                    // arrive. The motor-speed settings "$110" to "$112" are also parsed here.
                    if (str.Contains("$110=") || str.Contains("$111=") || str.Contains("$112="))
                    {
                        GetMotorSpeedsIfA110(str);
                    }
                    AddTotxtDataRecd(str + "\r\n");
                }
            }

            // Lines mentioning "Unknown" and echo lines are shown nowhere and drive no next
            // command.
            if (str.Contains("Unknown"))
            {
                goto Final;
            }
            if (str.IndexOf("[Echo", 0) > -1)
            {
                goto Final;
            }

            if (str.IndexOf("Unknown", 0) > -1)
            {
                goto Final;
            }

            // The match is case-insensitive, so "ERROR", "error:" and any line merely containing
            // "error" all take this branch.
            if (str.ToLower().Contains("error"))
            {
                string strErrorNum = "";
                string strErr = "";
                // Only the lower-case "error:" prefix is removed. The remainder is what gets
                // looked up and displayed as the code.
                String strM = str.Replace("error:", "");
                GetErrorCodeDescriptionFromErrorNumber(strM, out strErrorNum, out strErr);
                string tmpstring = "Error: " + strM + " " + strErrorNum;
                AddTotxtDataRecd(tmpstring + "\r\n");
                AddTotxtDataRecd(strErr + "\r\n");

                // Reaching here needs both "error" and "Alarm" in the same line. The alarm
                // description is looked up but not shown, and "$X" is sent straight away to
                // unlock.
                if (str.Contains("Alarm"))
                {
                    string strAlarmMsg = str.Replace("Alarm:", "");
                    string strAlarmNum = "";
                    string strAlarm = "";
                    GetAlarmCodeDescriptionFromAlarmCode(strAlarmMsg, out strAlarmNum, out strAlarm);
                    ProcessGCodeCommandThenSend("$X");
                    goto Final;
                }

                // If a startup command is rejected partway through, the index is stepped back one.
                // The next "ok" then advances to the same command again, so it is re-sent.
                if (str.Contains("error: Expected command letter"))
                {
                    if (mintSendStartUpCommands == 1)
                    {
                        // The first command and the last two are never stepped back. For example,
                        // with 5 commands only index 1 to 3 rewind, so a failing final command
                        // cannot loop forever.
                        if (mintStartUpCommandIndex != 0 && mintStartUpCommandIndex < (mintStartUpCommandCount - 1))
                        {
                            mintStartUpCommandIndex = mintStartUpCommandIndex - (1);
                        }
                        goto Final;
                    }
                }
            }

            else if (str.IndexOf("[HLP:$$", 0) > (-1) || str.IndexOf("[GC:", 0) > (-1))
            {
                // Help and parser-state reports are echoed as they are, with no follow-up send.
                AddTotxtDataRecd(str + "\r\n");
            }
            else if (str.IndexOf("Grbl ", 0) > (-1) && str.IndexOf(" for help]", 0) > ((-1)))
            {
                mintRunningGCode = 0;
                tmrGlowButton.Enabled = false;
                mintFeedHoldOn = 0;
                mintCommandsToSendBufferCount = 0;
                mintCommandsToSendBufferRunIndex = 0;
                tmrRealTimeDrawToMotor.Enabled = false;
                AddTotxtDataRecd(str);
            }
            else if (str.IndexOf("to unlock]", 0) > -1)
            {
                //GRBL settings or hard limit / ALARM MSG @ alarm
                Thread.Sleep(500);
                // Blocking sleeps on the UI thread hold further serial handling. This gives the
                // controller time before and after the "$X" unlock.
                txtCommand.Text = "$X";
                ProcessGCodeCommandThenSend(txtCommand.Text);
                Thread.Sleep(1700);
            }
            //[PRB:-70.968,-85.893,0.000:1]
            else if (str.IndexOf("PRB:", 0) > (-1))
            {
                if (mintProbingMode == 1)
                {
                    //first make sure it has stopped moving and is idle
                    mintProbingMode = 2;
                    // Mode 2 is picked up in the position-report branch below, which moves to mode
                    // 3 and runs the next macro line.
                    _spManager.SendCommandToSerialPort(mstrQMark);
                }
                else if (mintProbingMode == 3)
                {
                    //first make sure it has stopped moving and is idle
                    mintProbingMode = 4;
                    _spManager.SendCommandToSerialPort(mstrQMark);
                }
                else if (mintCaptureAutoLevelMode == 1)
                {
                    mintCaptureAutoLevelMode = 2;
                    wait(200);
                }
                else if (mintCaptureAutoLevelMode != 2)
                {
                    AddTotxtDataRecd(str);
                    ProcessGCodeCommandThenSend(mstrQMark);
                }
            }
            else
            {
                // i is set by the position parsers when a proper state report was parsed. The flow
                // below uses it to tell status reports apart from "ok" and other text.
                i = 0;
                intpausetime = 100;

                //for the DRO xyza motor positions
                if (str.Substring(0, 1) == "<" || str.Contains(" Count "))
                {
                    if (mintFirmware == 0)
                    {
                        // A report with no closing ">" is taken as cut off. It is echoed and then
                        // dropped with a plain return, which skips the Final checks.
                        if (!(str.Substring(str.Length - 1, 1) == ">"))
                        { AddTotxtDataRecd(str + "\r\n"); return; }

                        if (str.Contains("<R,"))
                        { AddTotxtDataRecd(str + "\r\n"); return; }

                        // A "|" delimiter means the newer report format. Without it the older
                        // comma-separated format is parsed.
                        if (str.Contains("|"))
                        {
                            GetXYZABufferCountAndUpdateMetersv1pt1(str, ref i);
                        }
                        else
                        {
                            GetXYZABufferCountAndUpdateMetersv0pt9(str, ref i);
                        }

                        lblXPos.Text = mstrMPosX;
                        lblYPos.Text = mstrMPosY;
                        lblZPos.Text = mstrMPosZ;
                        lblAPos.Text = mstrMPosA;
                    }
                    else if (mintFirmware == 1)
                    {
                        //examples
                        //T:22.42  / 0.00 @:0 B:22.09 /0.00 @:0 B@:0
                        //T:213.67 /0.00 B:54.66 /0.00 @:0 B@:0
                        //X:59.95 Y:54.88 Z:-17.83 E:10.31 Count A:0 B:0 C:0

                        if (str.IndexOf(" Count", 0) > (-1))
                        {
                            GetXYZEBufferCountAndUpdateMetersInMarlin(str, ref i);
                        }
                        // The reply is cleared after parsing. If i stays 0 below, an empty line is
                        // echoed instead of the raw reply.
                        str = "";
                        lblXPos.Text = mstrMPosX;
                        lblYPos.Text = mstrMPosY;
                        lblZPos.Text = mstrMPosZ;
                        lblAPos.Text = mstrMPosA;
                        Application.DoEvents();
                    }
                    // Probing continues only after this position report arrives. Returning here
                    // stops the same line from also advancing the program.
                    if (mintProbingMode == 2)
                    {
                        mintProbingMode = 3;
                        RunNextGCodeLine(); //this run's the 3rd line in a probing macro, the 3rd line runs a gcode move to make contact with aget    
                        return;
                    }
                    if (mintProbingMode == 4)
                    {
                        mintProbingMode = 0;
                        RunNextGCodeLine(); //this run's the 3rd line in a probing macro, the 3rd line runs a gcode move to make contact with aget    
                        return;
                    }
                    if (mintCaptureAutoLevelMode == 2)
                    {
                        mintCaptureAutoLevelMode = 1;
                        // Each auto-level point takes the Z from the report just parsed. The array
                        // must hold at least mintAutoLevelMapDotCount entries.
                        mdblAutoLevelMapOfZHeights[mintAutoLevelMapDotIndex] = mdblZ; //capture the current Z height
                        mintAutoLevelMapDotIndex++;
                        DrawBackground(picAutoLevelZHeightMap, (int)Claimnumber.Auto_Level_Z_Height_Map);
                        // When the last point is stored, the map is saved and auto-level is
                        // switched on. Before that, each point runs the next macro line.
                        if (mintAutoLevelMapDotIndex < mintAutoLevelMapDotCount)
                        {
                            RunNextGCodeLine(); //Continues the autolevel capture process - z-move down captures a probe, moves up, and this run's the 3rd line in a probing macro, the 3rd line runs a gcode move to make contact with aget 
                            return;
                        }
                        else
                        {
                            SaveAutoLevelZHeightMap();
                            mintCaptureAutoLevelMode = 0;
                            DrawButton(picCaptureAutoLevel, 0, 0, 0, (int)Colors.olive, 0, 1, (int)Claimnumber.Capture_AutoLevel);
                            mintAutoLevelOnOff = 1;
                            DrawButton(picChkAutoLevelOnOff, 0, 0, 0, (int)Colors.olive, 0, 1, (int)Claimnumber.Auto_Level_On_Off);
                        }
                    }
                    // A status-like line that did not parse is echoed and ends processing here
                    // with a return.
                    if (i == 0)
                    {
                        AddTotxtDataRecd(str + "\r\n");
                        return;
                    }
                    else
                    {
                        {
                            var withBlock = this.txtGRBLBufferCount;
                            withBlock.Text = mintGRBLBufferCount.ToString();
                        }

                        {
                            var withBlock = this.txtGRBLStatus;
                            withBlock.Text = mstrGRBLStatus;
                        }
                    }
                }

                //examples of intentional and unintenional pause-hold GRBL v1e
                //Manual Pause = "<Hold|MPos:0.161,-0.013,-0.074,0.000|FS:0,0|WCO:0.000,0.000,0.000,0.000>"
                //Firmware Pause (program pause) = "< Queue: 0 | WCO: 3.924,0.000,8.715,0.000 | Buf: 0 | Line #: 166 | Motion: Queued | Run Time: 0d 0h 0m 0s >"
                //G04 intentional pause or dwell = "{Run|MPos:-13.767,0.400,-0.855,0.000|FS:0,0|WCO:0.000,0.000,0.000,0.000,|Ov:100,100,100>"
                //G04 intentional pause or dwell v0.9  = "<Run, XYZ:-13.767,0.400,-0.855,,F:0[,6][,0]> Count 2"
                if (mstrLastCommandSent != null && mstrLastCommandSent.Length > 0)
                {
                    // A short "S" command (up to 7 characters, e.g. "S12000") is read back as the
                    // spindle speed. Convert.ToInt32 throws if the text after "S" is not a whole
                    // number.
                    if (mstrLastCommandSent.Substring(0, 1) == "S" && mstrLastCommandSent.Length <= 7)
                    {
                        txtSpindleSpeed.Text = mstrLastCommandSent.Substring(1, mstrLastCommandSent.Length - 1);
                        mintSpindleSpeed = Convert.ToInt32(mstrLastCommandSent.Substring(1, mstrLastCommandSent.Length - 1));
                    }
                }
                // After a pause, feed hold or stop, one status request is sent. The flag makes
                // sure it goes only once until something clears it.
                if (mintPause == 1 || mintFeedHoldOn == 1 || mintStopped == 1)
                {
                    if (mintQMarkSentAfterPauseOrFeedHold == 0)
                    {
                        mintQMarkSentAfterPauseOrFeedHold = 1;
                        ProcessGCodeCommandThenSend(mstrQMark);
                        goto Final;
                    }
                }

                // Extra commands go one per reply. The index starts at -1, so the first reply
                // sends entry 0, and the set is cleared after the last one.
                if (mintSendExtraCommands == 1)
                {
                    if (mintExtraCommandIndex < mintExtraCommandCount - 1)
                    {
                        mintExtraCommandIndex = mintExtraCommandIndex + 1;
                        string strExtra = mstrarrExtraCommands[mintExtraCommandIndex];
                        mstrLastCommandSent = strExtra;
                        ProcessGCodeCommandThenSend(strExtra);
                    }
                    else
                    {
                        lock (Locker1)
                        {
                            mintSendExtraCommands = 0;
                            mintExtraCommandCount = 0;
                            mintExtraCommandIndex = -1;
                        }
                        // At the end of the batch repositioning commands, the program restarts
                        // from its first line in absolute mode.
                        if (mintBatchMode == 1)
                        {
                            mintGCodeRunLineIndex = -1;
                            lstGCode.SelectedIndex = 0;
                            mstrLastCommandSent = "G90";
                            _spManager.SendCommandToSerialPort("G90");
                        }
                        else
                        {
                            mstrLastCommandSent = mstrQMark;
                            _spManager.SendCommandToSerialPort(mstrQMark);
                        }
                    }
                    goto Final;
                }

                else if (mintRunningGCode == 1)
                {
                    if (mintUseMCode == 0)
                    {
                        if (lstGCode.Items.Count == 0)
                        {
                            goto Final;
                        }
                        // The program counts as finished only when the last line is reached with
                        // no extra commands queued and no batch running.
                        if (mintGCodeRunLineIndex >= (lstGCode.Items.Count - 1) && mintExtraCommandCount == 0 && mintBatchMode == 0)
                        {
                            mintRunningGCode = 0;
                            txtControllerState.Text = "Stopped";
                            dtmEnd2 = System.DateTime.Now;
                            lblEndTime.Text = dtmEnd2.ToString("hh\\:mm\\:ss");
                            lblEndTimeDesc.Text = "End Time";
                        }
                    }
                    else
                    {
                        if (lstMCode.Items.Count == 0)
                        {
                            goto Final;
                        }
                        if (mintMCodeRunLineIndex >= (lstMCode.Items.Count - 1))
                        {
                            mintRunningGCode = 0;
                            goto Final;
                        }
                    }

                    if (i == 1)
                    {
                        //if we are disconnecting or dissabled, don't continue
                        if (mintRequestedPositionManually == 0)
                        //or else we'll be sending G-Code commands even though we don't want to
                        {
                            // A new line is sent only while the controller's reported buffer count
                            // is under the GUI limit. Otherwise the code waits and polls the
                            // status again.
                            if (mintGRBLBufferCount < mintGUIGRBLBufferLimit)
                            {
                                //#### Probing 
                                if (mstrLastCommandSent.IndexOf("G38") > -1)
                                {
                                    //need to run into an invisible wall then do a wait command to block any traffic
                                    //need to stop the exact time the issue occurs, because the arduino continues to run
                                    //the machine hours after the program signals to stop.
                                    _spManager.SendCommandToSerialPort(mstrQMark);
                                }
                                else
                                {
                                    RunNextGCodeLine();
                                }
                            }
                            else
                            {
                                wait(100);
                                // Marking the status request as the last command stops the "ok"
                                // handling from treating the reply as an acknowledged program
                                // line.
                                mstrLastCommandSent = mstrQMark;
                                //TinyG v8 not introduced bug, did in v9, maybe an echo 'line' causes the extra queue command
                                _spManager.SendCommandToSerialPort(mstrQMark);
                            }
                            goto Final;
                        }
                        else if (mintRequestedPositionManually == 1)
                        {
                            mintRequestedPositionManually = 0;
                            AddTotxtDataRecd(str);
                            goto Final;
                        }
                    }
                    else
                    {
                        if (str == "ok")
                        {
                            // Queued run commands are sent one per "ok", before the program
                            // continues.
                            if (mintSendRunGCodeCommands == 1)
                            {
                                if (mintRunGCodeCommandIndex < (mintRunGCodeCommandCount - 1))
                                {
                                    lock (Locker1)
                                        mintRunGCodeCommandIndex = mintRunGCodeCommandIndex + 1;

                                    string strRunG = mstrarrRunGCodeCommands[mintRunGCodeCommandIndex];

                                    mstrLastCommandSent = strRunG;
                                    ProcessGCodeCommandThenSend(strRunG);
                                    goto Final;
                                }
                                else
                                {
                                    lock (Locker1)
                                    {
                                        mintSendRunGCodeCommands = 0;
                                        mintRunGCodeCommandCount = 0;
                                        mintRunGCodeCommandIndex = -1;
                                    }

                                    mstrLastCommandSent = mstrQMark;
                                    _spManager.SendCommandToSerialPort(mstrQMark);
                                    goto Final;
                                }
                            }

                            // Unit changes get an extra pause before the next send.
                            if (mstrLastCommandSent == "G20" || mstrLastCommandSent == "G21")
                            {
                                wait(200);
                            }

                            // After a motion command, GRBL (firmware 0) polls status before going
                            // on. Firmware 1 sends the next line at once.
                            if (IsAG00ToG03(mstrLastCommandSent) == 1)
                            {
                                if (mintFirmware == 0)
                                {
                                    //G0x or G1x 
                                    mstrLastCommandSent = mstrQMark;
                                    _spManager.SendCommandToSerialPort(mstrQMark);
                                    goto Final;
                                }
                                else if (mintFirmware == 1)
                                {
                                    RunNextGCodeLine();
                                    goto Final;
                                }
                                goto Final;
                            }
                            else
                            if (("G90, G91, G20, G21, ~, !, M3, M5").IndexOf(mstrLastCommandSent) > -1
                                || mstrLastCommandSent.Contains("G04") || mstrLastCommandSent.Contains("G4"))
                            {
                                if (mintGRBLBufferCount < mintGUIGRBLBufferLimit)
                                {
                                    RunNextGCodeLine();
                                    goto Final;
                                }
                            }

                            // Send Q Mark / Request Status - for instance after G90 / G91 is sent
                            mstrLastCommandSent = mstrQMark; //this is important to set cuz count > limit and the controller will just send 'ok' back
                            //causing this app to get into an endless loop

                            wait(intpausetime);

                            if (mintFirmware == 0)
                            {
                                _spManager.SendCommandToSerialPort(mstrQMark);
                                goto Final;
                            }
                            else if (mintFirmware == 1)
                            {
                                // Firmware 1 needs the line ending added here. GRBL sends go out
                                // without it.
                                _spManager.SendCommandToSerialPort(mstrQMark + "\r\n");
                                goto Final;
                            }
                        }

                        else
                        {
                            if (str.Contains("T:") && mintFirmware == 1)
                            {
                                // This checks the two characters before the last one, not the
                                // final two. A reply that already ends in "\r\n" can still get a
                                // second one. The start index is negative for a reply under 3
                                // characters, but the "T:" check only lets lines of at least 2
                                // characters through.
                                if (str.Substring((str.Length - 2) - 1, 2) != "\r\n")
                                {
                                    str = str + "\r\n";
                                }
                            }

                            AddTotxtDataRecd(str);
                            mstrLastCommandSent = mstrQMark;
                            wait(intpausetime);

                            if (mintFirmware == 0)
                            {
                                _spManager.SendCommandToSerialPort(mstrQMark);
                                goto Final;
                            }
                            else if (mintFirmware == 1)
                            {
                                _spManager.SendCommandToSerialPort(mstrQMark + "\r\n");
                                goto Final;
                            }
                        }
                        goto Final;
                    }
                }
                else if (mintRunningGCode == 0)
                {
                    //this used to always be zero, but now its not, it must be some change with the new firmware
                    //but if i = 0 it means it didn't contain a proper GRBL state such as 'Idle' so it didn't set i = 1

                    if (i == 0)
                    {
                        // When idle, each "ok" goes first to the startup commands, then to the
                        // queued run commands, then to the settings upload. After that it leads to
                        // status polling.
                        if (str == "ok")
                        {
                            string strCMD;
                            if (mintSendStartUpCommands == 1)
                            {
                                if (mintStartUpCommandIndex < (mintStartUpCommandCount - 1))
                                {
                                    mintStartUpCommandIndex = mintStartUpCommandIndex + 1;

                                    string strStartup = mstrarrStartUpCommands[mintStartUpCommandIndex];

                                    // When the last command sent was the settings list request and
                                    // the next startup entry is a "$" setting, the last-command
                                    // marker is left as the settings request.
                                    if (!(mstrLastCommandSent == mstrSettingsCmd && (strStartup.Substring(0, 1) == "$")))
                                    {
                                        mstrLastCommandSent = strStartup;
                                    }

                                    ProcessGCodeCommandThenSend(strStartup);
                                    goto Final;
                                }
                                else
                                {
                                    lock (Locker1)
                                        mintSendStartUpCommands = 0;
                                }
                            }

                            if (mintSendRunGCodeCommands == 1)
                            {
                                if (mintRunGCodeCommandIndex < (mintRunGCodeCommandCount - 1))
                                {
                                    mintRunGCodeCommandIndex = mintRunGCodeCommandIndex + 1;

                                    string strRunG = mstrarrRunGCodeCommands[mintRunGCodeCommandIndex];
                                    mstrLastCommandSent = strRunG;
                                    ProcessGCodeCommandThenSend(strRunG);
                                    goto Final;
                                }
                                else
                                {
                                    lock (Locker1)
                                    {
                                        mintSendRunGCodeCommands = 0;
                                        mintRunGCodeCommandCount = 0;
                                        mintRunGCodeCommandIndex = -1;
                                    }
                                    mstrLastCommandSent = mstrQMark;
                                    if (mintFirmware == 0)
                                    {
                                        _spManager.SendCommandToSerialPort(mstrQMark);
                                        goto Final;
                                    }
                                    else if (mintFirmware == 1)
                                    {
                                        _spManager.SendCommandToSerialPort(mstrQMark + "\r\n");
                                        goto Final;
                                    }
                                }
                            }
                            else if (mintSendListOfGRBLSettingsMode == 1)
                            {
                                if (mstrLastCommandSent.Contains("$110=") || mstrLastCommandSent.Contains("$111=") || mstrLastCommandSent.Contains("$112="))
                                {
                                    GetMotorSpeedsIfA110(mstrLastCommandSent);
                                }
                                if (mstrLastCommandSent.Contains("$132="))
                                {
                                    mintSendListOfGRBLSettingsMode = 0;
                                    mintSendRequestForGRBLSettings = 1;
                                    DrawMotorSpeedSlidersAndTextboxes();
                                    goto Final;
                                }

                                // This skips "$32" always, and skips "$30" to "$32" on version 0.9
                                // firmware. The index must stay inside mstrarrGRBLSettings; the
                                // "$132" check above ends the upload before it runs past that.
                                do
                                {
                                    strCMD = mstrarrGRBLSettings[mintGRBLSettingsIndex];

                                    mintGRBLSettingsIndex = mintGRBLSettingsIndex + 1;
                                    //$32=0 or $0=10 are intentionally not sent  since the spindle is not used in SELRORIO and $32 sometimes reports as "$32=0.0"
                                    //$0 line causes a lot of issues sometimes, apparently the ardunio doesn't like it, it takes too long 

                                } while (strCMD.Contains("$32=") || (mstrGRBLVersion.Contains("0.9") && (strCMD.Contains("$30=") || strCMD.Contains("$31=") || strCMD.Contains("$32="))));

                                AddTotxtDataRecd(strCMD + "\r\n");
                                mstrLastCommandSent = strCMD;
                                // Settings are only sent to GRBL (firmware 0). Under firmware 1
                                // the command is logged but not sent, and nothing else is sent.
                                if (mintFirmware == 0)
                                {
                                    _spManager.SendCommandToSerialPort(strCMD);
                                    goto Final;
                                }
                                goto Final;
                            }
                            else if (IsAG00ToG03(mstrLastCommandSent) == 1)
                            {
                                mstrLastCommandSent = mstrQMark;

                                if (mintFirmware == 0)
                                {
                                    _spManager.SendCommandToSerialPort(mstrQMark);
                                    goto Final;
                                }
                                else if (mintFirmware == 1)
                                {
                                    _spManager.SendCommandToSerialPort(mstrQMark + "\r\n");
                                    goto Final;
                                }
                            }
                            else if (mstrLastCommandSent == mstrQMark)
                            {
                                if (mstrGRBLStatus == "Run")
                                {
                                    //keep sending Q marks until the tinyG settles down
                                    wait(intpausetime);
                                    mstrLastCommandSent = mstrQMark;
                                    if (mintFirmware == 0)
                                    {
                                        _spManager.SendCommandToSerialPort(mstrQMark);
                                        goto Final;
                                    }
                                    else if (mintFirmware == 1)
                                    {
                                        _spManager.SendCommandToSerialPort(mstrQMark + "\r\n");
                                        goto Final;
                                    }
                                }
                                else if (mstrGRBLStatus == "Idle")
                                {
                                    // When idle, one extra status request is sent. Its reply
                                    // clears the marker and stops, so polling does not go on
                                    // forever.
                                    if (mint2ndQMarkSentInIdleMode == 1)
                                    {
                                        mint2ndQMarkSentInIdleMode = 0;
                                        mstrLastCommandSent = "";
                                        //if qmark sent after a command that we're not expecting to receive a position count, should stop this duplicate qmark
                                        goto Final;
                                    }

                                    mint2ndQMarkSentInIdleMode = 1;
                                    wait(intpausetime);
                                    mstrLastCommandSent = mstrQMark;
                                    if (mintFirmware == 0)
                                    {
                                        _spManager.SendCommandToSerialPort(mstrQMark);
                                        goto Final;
                                    }
                                    else if (mintFirmware == 1)
                                    {
                                        _spManager.SendCommandToSerialPort(mstrQMark + "\r\n");
                                        goto Final;
                                    }
                                }
                            }
                        }
                        else if (str.Substring(0, 1) == "$" || mstrLastCommandSent.ToUpper() == mstrInfoCmd || mstrLastCommandSent.ToUpper() == "$G")
                        {
                            //delimiters: $, [, ., ] - last one may not be used
                            if (mintSendRequestForGRBLVersion == 1)
                            {
                                if (str.Substring(0, 1) == "[")
                                {
                                    // The version is cut from the "[" up to the second "."; for
                                    // example, "[VER:1.1f.20170801:]" gives "1.1f" once "VER:" is
                                    // stripped. Substring(1, loc2) takes loc2 characters after
                                    // position 1, so the cut ends at the second "." (loc2 is its
                                    // index).
                                    int loc1 = str.IndexOf(".", 0);
                                    int loc2 = str.IndexOf(".", loc1 + 1);
                                    mstrGRBLVersion = str.Substring(1, loc2);
                                    mstrGRBLVersion = mstrGRBLVersion.Replace("VER:", "");
                                    DrawMain();
                                    mintSendRequestForGRBLVersion = 0;
                                }
                            }

                            if (mintSaveGRBLSettingsToFileMode == 1)
                            {
                                //only save settings record
                                if (str.Substring(0, 1) == "$")
                                {
                                    mstrGRBLSettings = mstrGRBLSettings + str + "\r\n";
                                    // When "$132=" arrives, the gathered settings are written to
                                    // the temp file. The settings are then requested again so they
                                    // can be shown with descriptions.
                                    if (str.Contains("$132="))
                                    {
                                        System.IO.StreamWriter file = new System.IO.StreamWriter(mstrTempGRBLSettingsFileSpec);
                                        file.Write(mstrGRBLSettings);
                                        file.Close();
                                        lock (Locker1)
                                            mintSaveGRBLSettingsToFileMode = 0; //signals the app to stop gathering and saving settings
                                        mintSendRequestForGRBLSettings = 1;
                                        mstrGRBLSettingsWithDesc = "";
                                        ProcessGCodeCommandThenSend(mstrSettingsCmd);
                                        goto Final;
                                    }
                                }
                            }
                        }
                        else if (mintFirmware == 0)
                        {
                            // When idle, a GRBL status report is only shown if the user asked for
                            // the position.
                            if (str.Substring(0, 1) == "<")
                            {
                                if (mintRequestedPositionManually == 1)
                                {
                                    AddTotxtDataRecd(str + "\r\n");
                                    mintRequestedPositionManually = 0;
                                }
                                goto Final;
                            }
                        }
                        else if (mintFirmware == 1)
                        {
                            AddTotxtDataRecd(str + "\r\n");
                            goto Final;
                        }
                        goto Final;
                    }
                    else if (i == 1)
                    {
                        //here we get a count and not nothing or ok sometimes

                        if (mintRequestedPositionManually == 1)
                        {
                            mintRequestedPositionManually = 0;
                            AddTotxtDataRecd(str + "\r\n");
                        }

                        if (mintSendStartUpCommands == 1)
                        {
                            if (mintStartUpCommandIndex < (mintStartUpCommandCount - 1))
                            {
                                mintStartUpCommandIndex = mintStartUpCommandIndex + 1;

                                string strStartup = mstrarrStartUpCommands[mintStartUpCommandIndex];

                                if (!(mstrLastCommandSent == mstrSettingsCmd && (strStartup.Substring(0, 1) == "$")))
                                {
                                    mstrLastCommandSent = strStartup;
                                }

                                ProcessGCodeCommandThenSend(strStartup);
                                goto Final;
                            }
                            else
                            {
                                lock (Locker1)
                                {
                                    mintSendStartUpCommands = 0;
                                }
                            }
                        }

                        // While the machine reports Run, status keeps being polled until it
                        // settles.
                        if (mstrGRBLStatus == "Run")
                        {
                            //keep sending Q marks until the tinyG settles down
                            wait(intpausetime);
                            mstrLastCommandSent = mstrQMark;
                            if (mintFirmware == 0)
                            {
                                _spManager.SendCommandToSerialPort(mstrQMark);
                                goto Final;
                            }
                            else if (mintFirmware == 1)
                            {
                                _spManager.SendCommandToSerialPort(mstrQMark + "\r\n");
                                goto Final;
                            }
                            goto Final;
                        }
                        else if (mstrGRBLStatus == "Idle" && mintFormLoading == 0)
                        {
                            if (mint2ndQMarkSentInIdleMode == 1)
                            {
                                mint2ndQMarkSentInIdleMode = 0;
                                mstrLastCommandSent = "";
                                //if qmark sent after a command that we're not expecting to receive a position count, should stop this duplicate qmark
                                goto Final;
                            }
                            mint2ndQMarkSentInIdleMode = 1;
                            wait(intpausetime);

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
                    }
                }
                //ERROR HANDLING BELOW - ALL CASES
                if (mintUseMCode == 0)
                {
                    if (lstGCode.Items.Count == 0)
                    {
                        goto Final;
                    }
                    else if (mintGCodeRunLineIndex >= (lstGCode.Items.Count - 1))
                    {
                        mintRunningGCode = 0;
                        goto Final;
                    }
                }
                else if (lstMCode.Items.Count == 0)
                {
                    goto Final;
                }
                else if (mintMCodeRunLineIndex >= (lstMCode.Items.Count - 1))
                {
                    mintRunningGCode = 0;
                    goto Final;
                }
                // "'to unlock]" includes a leading quote. Alarm lines are normally already caught
                // by the unlock check higher up.
                if (str.IndexOf("Alarm", 0) > -1 || str.IndexOf("ALARM", 0) > -1 || str.IndexOf("'to unlock]", 0) > -1)
                {
                    //GRBL settings or hard limit / ALARM MSG @ alarm
                    Thread.Sleep(500);
                    txtCommand.Text = "$X";
                    ProcessGCodeCommandThenSend(txtCommand.Text);
                    Thread.Sleep(1700);
                }
                else if (str.IndexOf("Caution: Unlocked", 0) > -1)
                {
                    Thread.Sleep(350);
                    mstrLastCommandSent = mstrQMark;
                    _spManager.SendCommandToSerialPort(mstrQMark);
                }
                else
                {
                    if (lstGCode.Visible)
                    {
                        if (lstGCode.SelectedIndex == -1 && lstGCode.Items.Count == 0)
                        {
                            goto Final;
                        }
                    }
                    else if (lstMCode.Visible)
                    {
                        if (lstMCode.SelectedIndex == -1 && lstMCode.Items.Count == 0)
                        {
                            goto Final;
                        }
                    }
                    if (str == "ok")
                    {
                        if (mintUseMCode == 0)
                        {
                            if (mintGCodeRunLineIndex >= (lstGCode.Items.Count - 1))
                            {
                                mintRunningGCode = 0;
                                goto Final;
                            }
                        }
                        else if (mintMCodeRunLineIndex >= (lstMCode.Items.Count - 1))
                        {
                            mintRunningGCode = 0;
                            goto Final;
                        }
                        //**** ALL CASES - after extra commands have been run
                        string strNextNotWaitForIdle = "G90 G91 " + mstrLimitSwitchesOff + " " + mstrLimitSwitchesOn + " $50=0 $50=1 $51=0 $51=1 $52=0 $52=1 $53=0 $53=1 $54=0 $54=1 $55=0 $55=1 $56=0 $56=1 $57=0 $57=1 $58=0 $58=1 $110= $111= $112= ";

                        // Both branches run the next line, so mintWaitForIdleFromGBRL and the
                        // no-wait list make no difference here.
                        if (mintWaitForIdleFromGBRL == 0 || strNextNotWaitForIdle.IndexOf(txtCommand.Text.ToString(), 0) > -1)
                        {
                            RunNextGCodeLine();
                        }
                        else
                        {
                            RunNextGCodeLine();
                        }
                    }
                }
            }

            Final:

            if (mintRunPurgeNozzleMacro == 1)
            {
                // The purge macro ends when its last line is selected. The main program is then
                // reset to its first line and started.
                if (lstMCode.SelectedIndex == lstMCode.Items.Count - 1)
                {
                    mintRunPurgeNozzleMacro = 2;
                    picGCodeMCode_MouseDown(null, null);
                    mintRunPurgeNozzleMacro = 0;

                    lstGCode.SelectedIndex = 0;
                    mintGCodeRunLineIndex = -1;
                    progressBarRunGCode.Maximum = lstGCode.Items.Count - 1;
                    progressBarRunGCode.Value = 0;

                    RunGCode();
                }
                else
                {
                    // This jumps past the batch checks even when the batch is mid-run.
                    goto nocodetodo;
                }
            }

            if (lstGCode.Items.Count == 0)
            {
                goto nocodetodo;
            }

            if (mintBatchMode == 1)
            {
                // A batch part ends only at the last line, once the part is flagged done and no
                // extra commands are pending.
                if (lstGCode.SelectedIndex == lstGCode.Items.Count - 1 && mintRunNextBatchPart == 1 && mintSendExtraCommands == 0)
                {
                    mintRunNextBatchPart = 0;

                    int t = mintBatchPrintedCount;

                    // The work offset is moved by the finished part's location plus the last XY in
                    // the G-code. For example, a last X of 10 with a part at X 50 sets the offset
                    // so the machine reads 60.
                    double L1x = mdblLastXInGcode + mfltarrBatchPrintLocation[t].X;

                    double L1y = mdblLastYInGcode + mfltarrBatchPrintLocation[t].Y;

                    mintBatchPrintedCount = mintBatchPrintedCount + 1;
                    t = mintBatchPrintedCount;//next part to go
                    string strx;

                    if (mintBatchPrintedCount < mintBatchCount)
                    {
                        mintSendExtraCommands = 1;

                        mintExtraCommandCount = 0;
                        mintExtraCommandIndex = -1;
                        // This clears 19 slots, so mstrarrExtraCommands must hold at least 19
                        // entries. Four commands are queued below.
                        Array.Clear(mstrarrExtraCommands, 0, 19);

                        //reset/move to the 2nd part
                        //move X and Y by the starting part's X and Y

                        strx = "";

                        if (mintFirmware == 0)
                        {
                            // GRBL sets the work offset with G10 L20. Firmware 1 uses G92 for the
                            // same step.
                            strx = ("G10 L20 P1 X" + L1x.ToString(CultureInfo.InvariantCulture)) + " Y" + L1y.ToString(CultureInfo.InvariantCulture);
                        }

                        else if (mintFirmware == 1)
                        {
                            strx = ("G92 X" + L1x.ToString(CultureInfo.InvariantCulture)) + " Y" + L1y.ToString(CultureInfo.InvariantCulture);
                        }

                        mstrarrExtraCommands[mintExtraCommandCount] = strx;
                        mintExtraCommandCount = mintExtraCommandCount + 1;

                        //move up to get ready
                        strx = "G01 X" + mfltarrBatchPrintLocation[t].X.ToString(CultureInfo.InvariantCulture) + " Y" + mfltarrBatchPrintLocation[t].Y.ToString(CultureInfo.InvariantCulture) + " F" + mintarrMotorSpeed[1];
                        mstrarrExtraCommands[mintExtraCommandCount] = strx;
                        mintExtraCommandCount = mintExtraCommandCount + 1;

                        //reset zero XY

                        if (mintFirmware == 0)
                        {
                            strx = "G10 L20 P1 X0 Y0";
                        }
                        else if (mintFirmware == 1)
                        {
                            strx = "G92 X0 Y0";
                        }
                        mstrarrExtraCommands[mintExtraCommandCount] = strx;
                        mintExtraCommandCount = mintExtraCommandCount + 1;

                        //reset absolut distance move mode (so Z-Up will be correct)
                        mstrarrExtraCommands[mintExtraCommandCount] = "G90";
                        mintExtraCommandCount = mintExtraCommandCount + 1;

                        lstGCode.SelectedIndex = 0;
                        mintGCodeRunLineIndex = 0;

                        //this should kick off the gcode run again
                        ProcessGCodeCommandThenSend(mstrQMark);

                        // The status request kicks off the extra-command chain. Returning here
                        // keeps the batch from being finished on this same line.
                        return;
                    }

                    else
                    {
                        //backtrack X and Y by the last part's X and Y

                        t = mintBatchPrintedCount - 1;

                        // After the last part, the offset is restored using the last printed
                        // part's location, and batch state is reset.
                        L1x = mdblLastXInGcode + mfltarrBatchPrintLocation[t].X;

                        L1y = mdblLastYInGcode + mfltarrBatchPrintLocation[t].Y;

                        strx = "";
                        if (mintFirmware == 0)
                        {
                            strx = ("G10 L20 P1 X" + L1x.ToString(CultureInfo.InvariantCulture)) + " Y" + L1y.ToString(CultureInfo.InvariantCulture);
                        }

                        else if (mintFirmware == 1)
                        {
                            strx = ("G92 X" + L1x.ToString(CultureInfo.InvariantCulture)) + " Y" + L1y.ToString(CultureInfo.InvariantCulture) + "\r\n";
                        }
                        _spManager.SendCommandToSerialPort(strx);

                        mintRunNextBatchPart = 0;
                        mintBatchMode = 0;
                        mintBatchFinished = 0;
                        mintBatchPrintedCount = 0;
                        StopRunningGCodeAndResetVars();
                    }
                }
            }

            nocodetodo:
            return;
        }
    }
}
