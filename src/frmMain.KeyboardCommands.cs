/*
 * Turns key presses on the main form into machine and editor actions. In CNC use, arrow, F9 to F12
 * and page keys build relative rapid-move G-code lines from a step distance and pass them to
 * ProcessGCodeCommandThenSend, as do the Escape reset and the F1 hold and resume characters; the
 * form's running and feed-hold fields decide which F1 branch runs. In the drawing editor, the
 * delete and flip handlers edit parallel per-object arrays indexed by object number, keep the
 * per-action object counts in step, then clear and redraw the shared graphics surface and path.
 * Color-scheme cycling and the serial-port close check work on the list and combo box controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Management;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using AForge.Video;
using AForge.Video.DirectShow;  // webcam related

namespace IxneRio
{
    partial class frmMain
    {
        /// <summary>
        /// Each jog case writes a G91 (relative) G00 (rapid) line into txtCommand and then sends
        /// that same text, so the box always shows the last line sent. dblVal is the step distance,
        /// and keys toward negative X, Y or Z multiply it by -1. InvariantCulture keeps the decimal
        /// point a period, so 0.25 goes out as 0.25 and not 0,25 on a comma locale. Example: dblVal
        /// 2.5 with Down gives "G91 G00 Y-2.5". Keys with no case fall through the switch and do
        /// nothing.
        /// </summary>
        private void CNCProcessCmdKey(Keys keyData, double dblVal)
        {
            // Escape: feed hold stop and reset
            // F1: feed hold start and stop
            // Up Down Left Right, F9 - F12, PageUp PageDown: jog X, Y, Z, also with Shift or Control
            // F3, F4: previous or next color scheme on the main tab
            switch (keyData)
            {
                // mintRunningGCode is cleared before the reset is sent. It is also the flag the F1
                // hold branch requires to be 1, so after Escape, F1 cannot start a hold until that
                // flag is set again. Escape also clears any feed hold and stops the glow timer.
                case Keys.Escape:
                    {
                        // Stop all commands in our internal routines
                        mintRunningGCode = 0;
                        // Builds a one-character string holding ASCII 24 (Ctrl-X), which is sent
                        // on its own with no G-code around it.
                        string strEscape = "" + System.Convert.ToChar(24);
                        ProcessGCodeCommandThenSend(strEscape); // Send reset character
                        mintFeedHoldOn = 0;
                        tmrGlowButton.Enabled = false;
                        mintRedForeColorDirNeg = 0;
                        mintRedForeColorbtnFeedHold = 0;
                        // Repaints the start/hold/reset picture with the same arguments used in
                        // both F1 branches; only the fields set before each call differ between
                        // these uses.
                        DrawStartFeedHoldReset(picStartFeedHoldReset, 5, 0, 0, 3, 1);
                        break;
                    }
                // F1 toggles. A hold is entered only while mintRunningGCode is 1 and no hold is
                // active. A resume is sent whenever a hold is active, even if the run flag was
                // cleared in the meantime. With neither condition true, F1 sends nothing.
                case Keys.F1:
                    {
                        // Start or Stop Feed Holds,  mintFeedHoldOn= 0 for off, 1 for hold
                        string strEscape = "!";
                        // For feed holds block jogging commands is mintRunningGCode = 1
                        if ((mintFeedHoldOn == 0) && (mintRunningGCode == 1))
                        {
                            // Setting the hold flag here is what makes the next F1 press take the
                            // resume branch below.
                            mintFeedHoldOn = 1;  // feed holding
                            ProcessGCodeCommandThenSend(strEscape);
                            mintRedForeColorDirNeg = 0;
                            // 150 is the starting value given to the feed-hold glow. The timer
                            // enabled next keeps running for as long as the hold lasts and is
                            // stopped by a resume or by Escape.
                            mintRedForeColorbtnFeedHold = 150;
                            tmrGlowButton.Enabled = true;
                            DrawStartFeedHoldReset(picStartFeedHoldReset, 5, 0, 0, 3, 1);
                        }
                        else
                            if (mintFeedHoldOn == 1)
                            {
                                mintFeedHoldOn = 0;  // starting again
                                // The tilde replaces the "!" in the same variable, so the resume
                                // reuses the send call with a different single character.
                                strEscape = "~";
                                ProcessGCodeCommandThenSend(strEscape);
                                mintFeedHoldOn = 0;
                                // Stopping the timer and zeroing both color fields returns the
                                // button to the same state Escape leaves it in.
                                tmrGlowButton.Enabled = false;
                                mintRedForeColorDirNeg = 0;
                                mintRedForeColorbtnFeedHold = 0;
                                DrawStartFeedHoldReset(picStartFeedHoldReset, 5, 0, 0, 3, 1);
                            }
                        break;
                    }
                case Keys.F3:
                    {
                        // Color cycling works only while mintTab is 0; on any other tab F3 is
                        // ignored.
                        if (mintTab == 0)
                        {
                            GetPreviousColorScheme();
                            // After the scheme loads, the main panel is forced visible and the
                            // draw and network panels are hidden, so the recolored main view is
                            // what shows.
                            pnlMain.Visible = true;
                            pnlDraw.Visible = false;
                            pnlNet.Visible = false;
                        }
                        break;
                    }
                case Keys.F4:
                    {
                        if (mintTab == 0)
                        {
                            // Works like F3 but steps forward through the list, wrapping from the
                            // last scheme to the first.
                            GetNextColorScheme();
                            pnlMain.Visible = true;
                            pnlDraw.Visible = false;
                            pnlNet.Visible = false;
                        }
                        break;
                    }
                // Up is the +Y jog; for example, dblVal 10 gives "G91 G00 Y10".
                case Keys.Up:
                    {
                        txtCommand.Text = "G91 G00 Y" + System.Convert.ToString(dblVal, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                // Down negates dblVal, giving a -Y move of the same size.
                case Keys.Down:
                    {
                        txtCommand.Text = "G91 G00 Y" + System.Convert.ToString(dblVal * -1, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                // Left is the -X jog; Right below is the +X jog.
                case Keys.Left:
                    {
                        txtCommand.Text = "G91 G00 X" + System.Convert.ToString(dblVal * -1, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.Right:
                    {
                        txtCommand.Text = "G91 G00 X" + System.Convert.ToString(dblVal, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                // F12 and F11 repeat the Up and Down Y jogs, and F9 and F10 below repeat Left and
                // Right, giving a second key set for the same moves.
                case Keys.F12:
                    {
                        txtCommand.Text = "G91 G00 Y" + System.Convert.ToString(dblVal, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.F11:
                    {
                        txtCommand.Text = "G91 G00 Y" + System.Convert.ToString(dblVal * -1, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.F9:
                    {
                        txtCommand.Text = "G91 G00 X" + System.Convert.ToString(dblVal * -1, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.F10:
                    {
                        txtCommand.Text = "G91 G00 X" + System.Convert.ToString(dblVal, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                // PageUp is the +Z jog and PageDown the -Z jog; they are the only keys here that
                // move Z.
                case Keys.PageUp:
                    {
                        txtCommand.Text = "G91 G00 Z" + System.Convert.ToString(dblVal, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.PageDown:
                    {
                        txtCommand.Text = "G91 G00 Z" + System.Convert.ToString(dblVal * -1, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                // Shift Keys = 65536
                case Keys.Up | Keys.Shift:
                    {
                        // With Shift held, the key arrives combined with Keys.Shift, so it needs
                        // its own case. The command built is identical to the plain key's, so any
                        // change in distance can only come from the dblVal the caller passes.
                        txtCommand.Text = "G91 G00 Y" + System.Convert.ToString(dblVal, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.Down | Keys.Shift:
                    {
                        txtCommand.Text = "G91 G00 Y" + System.Convert.ToString(dblVal * -1, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.Left | Keys.Shift:
                    {
                        txtCommand.Text = "G91 G00 X" + System.Convert.ToString(dblVal * -1, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.Right | Keys.Shift:
                    {
                        txtCommand.Text = "G91 G00 X" + System.Convert.ToString(dblVal, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.F12 | Keys.Shift:
                    {
                        txtCommand.Text = "G91 G00 Y" + System.Convert.ToString(dblVal, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.F11 | Keys.Shift:
                    {
                        txtCommand.Text = "G91 G00 Y" + System.Convert.ToString(dblVal * -1, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.F9 | Keys.Shift:
                    {
                        txtCommand.Text = "G91 G00 X" + System.Convert.ToString(dblVal * -1, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.F10 | Keys.Shift:
                    {
                        txtCommand.Text = "G91 G00 X" + System.Convert.ToString(dblVal, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.PageUp | Keys.Shift:
                    {
                        txtCommand.Text = "G91 G00 Z" + System.Convert.ToString(dblVal, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.PageDown | Keys.Shift:
                    {
                        txtCommand.Text = "G91 G00 Z" + System.Convert.ToString(dblVal * -1, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }

                // Control Keys = 131072
                case Keys.Up | Keys.Control:
                    {
                        // The Control combinations mirror the Shift ones: same axis, sign and text
                        // as the plain key, with only the caller's dblVal able to differ.
                        txtCommand.Text = "G91 G00 Y" + System.Convert.ToString(dblVal, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.Down | Keys.Control:
                    {
                        txtCommand.Text = "G91 G00 Y" + System.Convert.ToString(dblVal * -1, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.Left | Keys.Control:
                    {
                        txtCommand.Text = "G91 G00 X" + System.Convert.ToString(dblVal * -1, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.Right | Keys.Control:
                    {
                        txtCommand.Text = "G91 G00 X" + System.Convert.ToString(dblVal, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.F12 | Keys.Control:
                    {
                        txtCommand.Text = "G91 G00 Y" + System.Convert.ToString(dblVal, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.F11 | Keys.Control:
                    {
                        txtCommand.Text = "G91 G00 Y" + System.Convert.ToString(dblVal * -1, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.F9 | Keys.Control:
                    {
                        txtCommand.Text = "G91 G00 X" + System.Convert.ToString(dblVal * -1, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.F10 | Keys.Control:
                    {
                        txtCommand.Text = "G91 G00 X" + System.Convert.ToString(dblVal, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                case Keys.PageUp | Keys.Control:
                    {
                        txtCommand.Text = "G91 G00 Z" + System.Convert.ToString(dblVal, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
                // A key pressed with both Shift and Control matches none of these cases and sends
                // nothing.
                case Keys.PageDown | Keys.Control:
                    {
                        txtCommand.Text = "G91 G00 Z" + System.Convert.ToString(dblVal * -1, CultureInfo.InvariantCulture);
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        break;
                    }
            }
        }
        /// <summary>
        /// Keeps only the selected objects by deleting every other one. It first rebuilds
        /// mintNonSelectedObjectList from the selection. It then removes each listed object by
        /// shifting every later entry of every per-object array down one slot, and fixes the
        /// per-action object counts. Finally it selects all survivors and redraws them in red. It
        /// needs selection mode 1 and at least one selected object; otherwise the list is still
        /// rebuilt but nothing is removed or redrawn.
        /// </summary>
        private void DeleteNonSelectedObjectsFromDeleteKey()
        {
            GetNonSelectedObjectListFromSelectedObjectList();
            if ((mintSelectedMode == 1) && (mintSelectedObjectCount >= 1))
            {
                Pen LinePen = new Pen(Color.Black, 1);
                Pen LinePenRed = new Pen(Color.Red, 1);
                SolidBrush MyBrush = new SolidBrush(System.Drawing.Color.LightPink);
                int tmpCount;
                int objNum, j;
                tmpCount = mintNonSelectedObjectCount;
                // Be careful with the loop so delete from highest object number to the object number
                for (tmpCount = mintNonSelectedObjectCount - 1; tmpCount >= 0; tmpCount--)
                {
                    // Working from the end of the list removes the highest object numbers first
                    // when the list is ascending, so numbers still waiting are not moved by
                    // earlier shifts. Example: with objects 1 and 4 listed, removing 4 first
                    // leaves object 1 in place, whereas removing 1 first would move object 4 to
                    // slot 3.
                    objNum = mintNonSelectedObjectList[tmpCount];
                    j = objNum;
                    // The loop copies slot j+1 into j up to j = mintObjectCount - 1, so it reads
                    // index mintObjectCount, and each array needs at least one slot past the last
                    // object. The old last slot keeps its values and simply falls outside the
                    // count after the decrement below.
                    while (j < (mintObjectCount))
                    {
                        // Every per-object array has to be shifted here. An array left out of this
                        // list would keep stale values at the shifted indexes. The same list
                        // appears in DeleteSelectedObjectsFromDeleteKey.
                        mintObjectType[j] = mintObjectType[j + 1];
                        mstrObjectText[j] = mstrObjectText[j + 1];
                        mstrObjectForeColor[j] = mstrObjectForeColor[j + 1];
                        mstrObjectFontFamily[j] = mstrObjectFontFamily[j + 1];
                        mstrObjectFontName[j] = mstrObjectFontName[j + 1];
                        mintObjectFontStyle[j] = mintObjectFontStyle[j + 1];
                        mintObjectFontSize[j] = mintObjectFontSize[j + 1];
                        mintObjectFlipX[j] = mintObjectFlipX[j + 1];
                        mintObjectFlipY[j] = mintObjectFlipY[j + 1];
                        mintObjectMirror[j] = mintObjectMirror[j + 1];
                        mintObjX1[j] = mintObjX1[j + 1];
                        mintObjY1[j] = mintObjY1[j + 1];
                        mintObjX2[j] = mintObjX2[j + 1];
                        mintObjY2[j] = mintObjY2[j + 1];
                        mintObjX3[j] = mintObjX3[j + 1];
                        mintObjY3[j] = mintObjY3[j + 1];
                        mintObjX4[j] = mintObjX4[j + 1];
                        mintObjY4[j] = mintObjY4[j + 1];
                        mintObjRect[j] = mintObjRect[j + 1];
                        mintObjCenter[j] = mintObjCenter[j + 1];
                        mintObjArcStartAngle[j] = mintObjArcStartAngle[j + 1];
                        mintObjArcSweepAngle[j] = mintObjArcSweepAngle[j + 1];
                        mfltarrGearRadius[j] = mfltarrGearRadius[j + 1];
                        mfltarrGearsAxleRadius[j] = mfltarrGearsAxleRadius[j + 1];
                        mfltarrGearToothLength[j] = mfltarrGearToothLength[j + 1];
                        mintarrGearsTeeth[j] = mintarrGearsTeeth[j + 1];
                        mintObjectFontSize1[j] = mintObjectFontSize1[j + 1];
                        mintObjectFontSize2[j] = mintObjectFontSize2[j + 1];
                        mintObjectFontSize3[j] = mintObjectFontSize3[j + 1];
                        mintObjectFontSize4[j] = mintObjectFontSize4[j + 1];
                        mstrObjectText1[j] = mstrObjectText1[j + 1];
                        mstrObjectText2[j] = mstrObjectText2[j + 1];
                        mstrObjectText3[j] = mstrObjectText3[j + 1];
                        mstrObjectText4[j] = mstrObjectText4[j + 1];
                        mstrObjectFontName1[j] = mstrObjectFontName1[j + 1];
                        mstrObjectFontName2[j] = mstrObjectFontName2[j + 1];
                        mstrObjectFontName3[j] = mstrObjectFontName3[j + 1];
                        mstrObjectFontName4[j] = mstrObjectFontName4[j + 1];
                        mintObjectXCut[j] = mintObjectXCut[j + 1];
                        mintObjectYCut[j] = mintObjectYCut[j + 1];
                        mfltObjRotateDegrees[j] = mfltObjRotateDegrees[j + 1];
                        mptObjRotateAtPoint[j] = mptObjRotateAtPoint[j + 1];
                        j = j + 1;
                    } // End for each object significantly higher than index
                    // Now UpDate the Current Object Action List to decrement the number of objects
                    // if less than zero must Delete Item and decrement at that number
                    int ix;
                    // mintObjectActionNumOfObjAdded holds, for each action in order, how many
                    // objects it added, and a running total finds the action that owns objNum.
                    // Example: with counts [2,3] and objNum 3, the total after the first action is
                    // 2, below 4. After the second it is 5, so that action drops to 2.
                    int tmpCounter = 0;
                    for (ix = 0; ix < mintObjectActiveActionCount; ix++)
                    {
                        tmpCounter = tmpCounter + mintObjectActionNumOfObjAdded[ix];
                        if (tmpCounter >= (objNum + 1))
                        {
                            if (mintObjectActionNumOfObjAdded[ix] > 1)
                            {
                                mintObjectActionNumOfObjAdded[ix] = mintObjectActionNumOfObjAdded[ix] - 1;
                                break;
                            }
                            else
                                if (mintObjectActionNumOfObjAdded[ix] == 1)
                                {
                                    // An action left with no objects is removed by shifting later
                                    // counts down one, which reads index
                                    // mintObjectActiveActionCount, and then the active count is
                                    // lowered. A count of 0 or less stops the search unchanged, as
                                    // does running out of actions before the total reaches objNum
                                    // + 1.
                                    for (int ik = ix; ik < mintObjectActiveActionCount; ik++)
                                    {
                                        mintObjectActionNumOfObjAdded[ik] = mintObjectActionNumOfObjAdded[ik + 1];
                                    }
                                    mintObjectActiveActionCount = mintObjectActiveActionCount - 1;
                                    break;
                                }
                                else
                                    break;
                        }
                    }
                    // The object count falls once per deleted object, whether or not an owning
                    // action was found.
                    mintObjectCount--;
                }
                // The current index points at the last remaining object, or -1 if none remain.
                mintObjectIndex = mintObjectCount - 1;
                txtObjIndex.Text = mintObjectIndex.ToString();
                txtObjCount.Text = mintObjectCount.ToString();
                // Only the non-selected list is cleared here; the selected count and mode are left
                // as they were.
                mintNonSelectedObjectCount = 0;
                // The surface is cleared to the form's back color and the shared path emptied
                // before it is refilled, so no outline of a deleted object remains.
                g.Clear(this.BackColor);
                path.Reset();
                SelectAllObjects();
                GetSelectedObjectGraphics(ref path);
                // The kept objects are drawn with the red pen, not the black one used after a
                // plain delete.
                g.DrawPath(LinePenRed, path);
                // Reading the picture box image into bmppicDraw and assigning it back leaves the
                // field holding the image now shown in picDraw.
                bmppicDraw = (Bitmap)picDraw.Image; // Capture Current Image
                picDraw.Image = bmppicDraw;
                // The pens and brush are created on each call that passes the guard and disposed
                // here; calls that fail the guard never create them.
                LinePen.Dispose();
                LinePenRed.Dispose();
                MyBrush.Dispose();
            }
        }

        /// <summary>
        /// Removes the selected objects with the same array shift and action-count update as the
        /// non-selected delete, but uses mintSelectedObjectList. Afterwards the selection is
        /// emptied, selection mode returns to 0, and all remaining objects are redrawn in black.
        /// Nothing happens unless the mode is 1 and at least one object is selected.
        /// </summary>
        private void DeleteSelectedObjectsFromDeleteKey()
        {
            if ((mintSelectedMode == 1) && (mintSelectedObjectCount >= 1))
            {
                Pen LinePen = new Pen(Color.Black, 1);
                Pen LinePenRed = new Pen(Color.Red, 1);
                SolidBrush MyBrush = new SolidBrush(System.Drawing.Color.LightPink);
                int tmpCount;
                int objNum, j;
                tmpCount = mintSelectedObjectCount;
                // Be careful with the loop so delete from highest object number to the object number
                for (tmpCount = mintSelectedObjectCount - 1; tmpCount >= 0; tmpCount--)
                {
                    // Going from the end of the selection list removes higher object numbers first
                    // when the list is ascending, so the numbers still to come keep pointing at
                    // the right objects.
                    objNum = mintSelectedObjectList[tmpCount];
                    j = objNum;
                    // The last step reads slot mintObjectCount, so the arrays need one spare slot
                    // beyond the object count.
                    while (j < (mintObjectCount))
                    {
                        mintObjectType[j] = mintObjectType[j + 1];
                        mstrObjectText[j] = mstrObjectText[j + 1];
                        mstrObjectForeColor[j] = mstrObjectForeColor[j + 1];
                        mstrObjectFontFamily[j] = mstrObjectFontFamily[j + 1];
                        mstrObjectFontName[j] = mstrObjectFontName[j + 1];
                        mintObjectFontStyle[j] = mintObjectFontStyle[j + 1];
                        mintObjectFontSize[j] = mintObjectFontSize[j + 1];
                        mintObjectFlipX[j] = mintObjectFlipX[j + 1];
                        mintObjectFlipY[j] = mintObjectFlipY[j + 1];
                        mintObjectMirror[j] = mintObjectMirror[j + 1];
                        mintObjX1[j] = mintObjX1[j + 1];
                        mintObjY1[j] = mintObjY1[j + 1];
                        mintObjX2[j] = mintObjX2[j + 1];
                        mintObjY2[j] = mintObjY2[j + 1];
                        mintObjX3[j] = mintObjX3[j + 1];
                        mintObjY3[j] = mintObjY3[j + 1];
                        mintObjX4[j] = mintObjX4[j + 1];
                        mintObjY4[j] = mintObjY4[j + 1];
                        mintObjRect[j] = mintObjRect[j + 1];
                        mintObjCenter[j] = mintObjCenter[j + 1];
                        mintObjArcStartAngle[j] = mintObjArcStartAngle[j + 1];
                        mintObjArcSweepAngle[j] = mintObjArcSweepAngle[j + 1];
                        mfltarrGearRadius[j] = mfltarrGearRadius[j + 1];
                        mfltarrGearsAxleRadius[j] = mfltarrGearsAxleRadius[j + 1];
                        mfltarrGearToothLength[j] = mfltarrGearToothLength[j + 1];
                        mintarrGearsTeeth[j] = mintarrGearsTeeth[j + 1];
                        mintObjectFontSize1[j] = mintObjectFontSize1[j + 1];
                        mintObjectFontSize2[j] = mintObjectFontSize2[j + 1];
                        mintObjectFontSize3[j] = mintObjectFontSize3[j + 1];
                        mintObjectFontSize4[j] = mintObjectFontSize4[j + 1];
                        mstrObjectText1[j] = mstrObjectText1[j + 1];
                        mstrObjectText2[j] = mstrObjectText2[j + 1];
                        mstrObjectText3[j] = mstrObjectText3[j + 1];
                        mstrObjectText4[j] = mstrObjectText4[j + 1];
                        mstrObjectFontName1[j] = mstrObjectFontName1[j + 1];
                        mstrObjectFontName2[j] = mstrObjectFontName2[j + 1];
                        mstrObjectFontName3[j] = mstrObjectFontName3[j + 1];
                        mstrObjectFontName4[j] = mstrObjectFontName4[j + 1];
                        mintObjectXCut[j] = mintObjectXCut[j + 1];
                        mintObjectYCut[j] = mintObjectYCut[j + 1];
                        mfltObjRotateDegrees[j] = mfltObjRotateDegrees[j + 1];
                        mptObjRotateAtPoint[j] = mptObjRotateAtPoint[j + 1];
                        j = j + 1;
                    } // End for each object significantly higher than index
                    // Now UpDate the Current Object Action List to decrement the number of objects
                    // if less than zero must Delete Item and decrement at that number
                    int ix;
                    // This is the same running-total search as in the non-selected delete. The
                    // first action whose cumulative count reaches objNum + 1 loses one object, and
                    // is removed from the list if that was its last.
                    int tmpCounter = 0;
                    for (ix = 0; ix < mintObjectActiveActionCount; ix++)
                    {
                        tmpCounter = tmpCounter + mintObjectActionNumOfObjAdded[ix];
                        if (tmpCounter >= (objNum + 1))
                        {
                            if (mintObjectActionNumOfObjAdded[ix] > 1)
                            {
                                mintObjectActionNumOfObjAdded[ix] = mintObjectActionNumOfObjAdded[ix] - 1;
                                break;
                            }
                            else
                                if (mintObjectActionNumOfObjAdded[ix] == 1)
                                {
                                    for (int ik = ix; ik < mintObjectActiveActionCount; ik++)
                                    {
                                        mintObjectActionNumOfObjAdded[ik] = mintObjectActionNumOfObjAdded[ik + 1];
                                    }
                                    mintObjectActiveActionCount = mintObjectActiveActionCount - 1;
                                    break;
                                }
                                else
                                    break;
                        }
                    }
                    mintObjectCount--;
                }
                mintObjectIndex = mintObjectCount - 1;
                txtObjIndex.Text = mintObjectIndex.ToString();
                txtObjCount.Text = mintObjectCount.ToString();
                // Clearing both the count and the mode ends the selection, so a second Delete
                // press does nothing until something is selected again.
                mintSelectedObjectCount = 0;
                mintSelectedMode = 0;
                g.Clear(this.BackColor);
                path.Reset();
                // All objects are redrawn with the black pen, not just a selection.
                GetAllObjectGraphics(ref path);
                g.DrawPath(LinePen, path);
                bmppicDraw = (Bitmap)picDraw.Image; // Capture Current Image
                picDraw.Image = bmppicDraw;
                LinePen.Dispose();
                LinePenRed.Dispose();
                MyBrush.Dispose();
            }
        }
        /// <summary>
        /// Makes a flipped copy of each selected object beside the selection box mRectSel and
        /// leaves the originals in place. An arrow key picks the side, and the offset is the box
        /// width for left and right or its height for up and down. Copies come from CopyObject and
        /// are then edited at index mintObjectCount - 1, so that call is expected to append. Any
        /// other key leaves the direction at 0, and the copies keep their positions. Afterwards one
        /// action is recorded, the canvas is redrawn, flip mode ends and draw mode becomes 15.
        /// </summary>
        private void FlipModeProcessCmdKey(Keys keyData)
        {
            int flipDir = 0;
            int FlipX = 0;
            int FlipY = 0;
            // This rectangle stays at its default origin (0,0) and is never changed, so its X and
            // Y add nothing where they appear below.
            Rectangle FlipSelRectBeforeFlip = new System.Drawing.Rectangle();
            switch (keyData)
            {
                case Keys.Right:
                    {
                        flipDir = 1;  // flip right
                        FlipX = mRectSel.Width;
                        FlipY = 0;
                        break;
                    }
                case Keys.Left:
                    {
                        flipDir = 2;    // flip left
                        FlipX = -mRectSel.Width;
                        FlipY = 0;
                        break;
                    }
                case Keys.Down:
                    {
                        flipDir = 3;    // flip down
                        FlipX = 0;
                        FlipY = mRectSel.Height;
                        break;
                    }
                case Keys.Up:
                    {
                        flipDir = 4;    // flip up
                        FlipX = 0;
                        FlipY = -mRectSel.Height;
                        break;
                    }
            }

            keyData = Keys.None;
            int tmpRotateDegree = 0;
            int newObjectIndex = 0;
            for (int k = 0; k < mintSelectedObjectCount; k++)
            {
                // objNum is read from the selection list before copying; since copies are appended
                // after the existing objects, the selected numbers stay valid throughout the loop.
                int objNum = mintSelectedObjectList[k];
                CopyObject(objNum, 1);
                newObjectIndex = mintObjectCount - 1;
                if (flipDir == 1)
                {
                    // Right flip: each X becomes mRectSel.X plus twice the width minus the
                    // original X, so points farther right in the original end up farther left in
                    // the copy.
                    mintObjX1[newObjectIndex] = mRectSel.X + mRectSel.Width - mintObjX1[objNum] + FlipX;
                    mintObjX2[newObjectIndex] = mRectSel.X + mRectSel.Width - mintObjX2[objNum] + FlipX;
                    mintObjX3[newObjectIndex] = mRectSel.X + mRectSel.Width - mintObjX3[objNum] + FlipX;
                    mintObjX4[newObjectIndex] = mRectSel.X + mRectSel.Width - mintObjX4[objNum] + FlipX;
                    // The bounding rectangle X follows the new first X plus one more width offset;
                    // the rectangle's other fields keep whatever CopyObject gave them.
                    mintObjRect[newObjectIndex].X = mintObjX1[newObjectIndex] + FlipX;
                    // The rotate-at point X is reversed in the same way as the corner points, plus
                    // the width offset.
                    mptObjRotateAtPoint[newObjectIndex].X = FlipSelRectBeforeFlip.X + (mRectSel.X + mRectSel.Width - mptObjRotateAtPoint[objNum].X) + FlipX;
                    mintObjCenter[newObjectIndex].X = mintObjCenter[objNum].X + FlipX;
                    // Each direction subtracts 180 degrees from the rotation with no wrap, so 30
                    // becomes -150.
                    mfltObjRotateDegrees[newObjectIndex] = mfltObjRotateDegrees[objNum] - 180.0f;
                }
                else
                    if (flipDir == 2)
                    {
                        // Left flip: each X becomes mRectSel.X minus the original X plus the
                        // width, because FlipX is the negative width here; this also reverses the
                        // order of X values.
                        mintObjX1[newObjectIndex] = mRectSel.X - mintObjX1[objNum] - FlipX;
                        mintObjX2[newObjectIndex] = mRectSel.X - mintObjX2[objNum] - FlipX;
                        mintObjX3[newObjectIndex] = mRectSel.X - mintObjX3[objNum] - FlipX;
                        mintObjX4[newObjectIndex] = mRectSel.X - mintObjX4[objNum] - FlipX;
                        mintObjRect[newObjectIndex].X = mintObjX1[newObjectIndex] - FlipX;
                        mptObjRotateAtPoint[newObjectIndex].X = mRectSel.X - mptObjRotateAtPoint[objNum].X - FlipX;
                        mfltObjRotateDegrees[newObjectIndex] = mfltObjRotateDegrees[objNum] - 180.0f;
                        mintObjCenter[newObjectIndex].X = mintObjCenter[objNum].X - FlipX;
                    }
                    else
                        if (flipDir == 3)
                        {
                            // Down flip reverses the Y values about mRectSel.Y plus twice the
                            // height, the same form as the right flip on the other axis.
                            mintObjY1[newObjectIndex] = mRectSel.Y + mRectSel.Height - mintObjY1[objNum] + FlipY;
                            mintObjY2[newObjectIndex] = mRectSel.Y + mRectSel.Height - mintObjY2[objNum] + FlipY;
                            mintObjY3[newObjectIndex] = mRectSel.Y + mRectSel.Height - mintObjY3[objNum] + FlipY;
                            mintObjY4[newObjectIndex] = mRectSel.Y + mRectSel.Height - mintObjY4[objNum] + FlipY;
                            // For object type 1 the text is reversed character by character, so
                            // "ABC" gives "CBA". The result goes into txtMyTextToDraw, not into
                            // the object's own text.
                            if (mintObjectType[newObjectIndex] == 1)
                            {
                                string tmpCharString = "";
                                for (int n = mstrObjectText[newObjectIndex].Length - 1; n >= 0; n--)
                                {
                                    tmpCharString = tmpCharString + mstrObjectText[newObjectIndex].Substring(n, 1);
                                }
                                txtMyTextToDraw.Text = tmpCharString;

                                // For types 1, 2 and 3 the rectangle top is the new first Y less
                                // the rectangle height. Other types reverse the copied rectangle Y
                                // in the same way as the corner points.
                                mintObjRect[newObjectIndex].Y = mintObjY1[newObjectIndex] - mintObjRect[newObjectIndex].Height;
                            }
                            else
                                if ((mintObjectType[newObjectIndex] == 2) || (mintObjectType[newObjectIndex] == 3))
                                {
                                    mintObjRect[newObjectIndex].Y = mintObjY1[newObjectIndex] - mintObjRect[newObjectIndex].Height;
                                }
                                else
                                {
                                    mintObjRect[newObjectIndex].Y = mRectSel.Y + mRectSel.Height - mintObjRect[objNum].Y + FlipY;
                                }
                            mptObjRotateAtPoint[newObjectIndex].Y = FlipSelRectBeforeFlip.Y + (mRectSel.Y + mRectSel.Height - mptObjRotateAtPoint[objNum].Y) + FlipY;
                            mfltObjRotateDegrees[newObjectIndex] = mfltObjRotateDegrees[objNum] - 180.0f;
                            // Only the center X is adjusted, and FlipX is 0 in up and down flips,
                            // so the center keeps the value the copy gave it.
                            mintObjCenter[newObjectIndex].X = mintObjCenter[objNum].X + FlipX;
                        }
                        else
                            if (flipDir == 4)
                            {
                                // Up flip: each Y becomes mRectSel.Y minus the original Y plus the
                                // height, because FlipY is the negative height here.
                                mintObjY1[newObjectIndex] = mRectSel.Y - mintObjY1[objNum] - FlipY;
                                mintObjY2[newObjectIndex] = mRectSel.Y - mintObjY2[objNum] - FlipY;
                                mintObjY3[newObjectIndex] = mRectSel.Y - mintObjY3[objNum] - FlipY;
                                mintObjY4[newObjectIndex] = mRectSel.Y - mintObjY4[objNum] - FlipY;
                                if ((mintObjectType[newObjectIndex] == 2) || (mintObjectType[newObjectIndex] == 3))
                                {
                                    mintObjRect[newObjectIndex].Y = mintObjY1[newObjectIndex] - mintObjRect[newObjectIndex].Height;
                                }
                                else
                                {
                                    // Types other than 2 and 3 get mRectSel.Y minus the height
                                    // minus the copied rectangle Y, and subtracting FlipY adds the
                                    // height back, so this works out to mRectSel.Y minus the
                                    // copied rectangle Y. Unlike the down flip, type 1 has no
                                    // separate case here.
                                    mintObjRect[newObjectIndex].Y = mRectSel.Y - mRectSel.Height - mintObjRect[objNum].Y - FlipY;
                                }
                                // The rotate-at point Y is reversed in the same way as the corner
                                // Y values.
                                mptObjRotateAtPoint[newObjectIndex].Y = mRectSel.Y - mptObjRotateAtPoint[objNum].Y - FlipY;
                                mfltObjRotateDegrees[newObjectIndex] = mfltObjRotateDegrees[objNum] - 180.0f;
                                mintObjCenter[newObjectIndex].X = mintObjCenter[objNum].X - FlipX;
                            }
                // tmpRotateDegree stays 0, so arc start angles are copied unchanged. The check
                // above 360 subtracts only once, so 370 becomes 10.
                if (mintObjectType[newObjectIndex] == (int)enumObjectType.Arc)
                {
                    mintObjArcStartAngle[newObjectIndex] = mintObjArcStartAngle[objNum] + tmpRotateDegree;
                    if (mintObjArcStartAngle[newObjectIndex] > 360) mintObjArcStartAngle[newObjectIndex] = mintObjArcStartAngle[newObjectIndex] - 360;
                }

                // Text copies get one flip flag: FlipX for left or right, FlipY for up or down,
                // with mirror cleared. For direction 0 the flags stay as copied.
                if (mintObjectType[newObjectIndex] == (int)enumObjectType.Text)
                {
                    if ((flipDir == 1) || (flipDir == 2))
                    {
                        mintObjectFlipX[newObjectIndex] = 1;
                        mintObjectFlipY[newObjectIndex] = 0;
                        mintObjectMirror[newObjectIndex] = 0;
                    }
                    if ((flipDir == 3) || (flipDir == 4))
                    {
                        mintObjectFlipX[newObjectIndex] = 0;
                        mintObjectFlipY[newObjectIndex] = 1;
                        mintObjectMirror[newObjectIndex] = 0;

                    }
                }
            }
            // One new action records how many objects this flip added, which is the count the
            // delete methods later decrease. mintObjectActionCount is reset to the active count.
            // With no selection the loop adds nothing, yet an action with 0 objects is still
            // recorded.
            mintObjectActiveActionCount++;
            mintObjectActionCount = mintObjectActiveActionCount;
            mintObjectActionIndex = mintObjectActionCount - 1;
            mintObjectActionNumOfObjAdded[mintObjectActionIndex] = mintSelectedObjectCount;
            mintObjectIndex = mintObjectCount - 1;
            txtObjIndex.Text = mintObjectIndex.ToString();
            txtObjCount.Text = mintObjectCount.ToString();
            // The selection is cleared, so originals and copies alike are drawn in black as
            // ordinary objects.
            mintSelectedObjectCount = 0;
            mintSelectedMode = 0;
            g.Clear(this.BackColor);
            path.Reset();
            GetAllObjectGraphics(ref path);
            Pen LinePen = new Pen(Color.Black, 1);
            g.DrawPath(LinePen, path);
            picDraw.Image = bmppicDraw;
            bmppicDraw = (Bitmap)picDraw.Image; // Capture Current Image
            picDraw.Image = bmppicDraw;
            LinePen.Dispose();
            // Toolbar button 14 is refreshed, and flip mode and draw mode are changed, only after
            // the redraw has finished.
            RefreshDrawToolBar(14);
            mintFlipMode = 0;
            mintDrawMode = 15;
        }
        /// <summary>
        /// Advances lstColorSchemes by one entry, wrapping from the last to the first; with nothing
        /// selected (index -1) it picks the first. The chosen name is echoed to the received-data
        /// box and turned into a file name with ".txt" added, so "Blue" becomes "Blue.txt".
        /// LoadColorScheme and then DrawAll apply the scheme, so the name and file spec fields must
        /// be set before those calls.
        /// </summary>
        private void GetNextColorScheme()
        {
            if ((lstColorSchemes.SelectedIndex + 1) < lstColorSchemes.Items.Count)
            {
                lstColorSchemes.SelectedIndex = lstColorSchemes.SelectedIndex + 1;
            }
            else
            {
                lstColorSchemes.SelectedIndex = 0;
            }
            mstrColorSchemeName = lstColorSchemes.Items[lstColorSchemes.SelectedIndex].ToString();
            AddTotxtDataRecd(mstrColorSchemeName + "\r\n");
            mstrColorSchemeFileName = mstrColorSchemeName + ".txt";
            txtColorSchemeName.Text = mstrColorSchemeFileName;
            // The file spec joins mstrColorSchemesDir and the file name with a backslash.
            mstrColorSchemeFileSpec = mstrColorSchemesDir + "\\" + mstrColorSchemeFileName;
            LoadColorScheme();
            DrawAll();
        }
        /// <summary>
        /// Steps back one entry, wrapping from the first entry (or from no selection) to the last.
        /// It then loads and draws the scheme in the same way as GetNextColorScheme.
        /// </summary>
        private void GetPreviousColorScheme()
        {
            if ((lstColorSchemes.SelectedIndex - 1) < 0)
            {
                lstColorSchemes.SelectedIndex = lstColorSchemes.Items.Count - 1;
            }
            else
            {
                lstColorSchemes.SelectedIndex = lstColorSchemes.SelectedIndex - 1;
            }
            mstrColorSchemeName = lstColorSchemes.Items[lstColorSchemes.SelectedIndex].ToString();
            AddTotxtDataRecd(mstrColorSchemeName + "\r\n");
            mstrColorSchemeFileName = mstrColorSchemeName + ".txt";
            txtColorSchemeName.Text = mstrColorSchemeFileName;
            mstrColorSchemeFileSpec = mstrColorSchemesDir + "\\" + mstrColorSchemeFileName;
            LoadColorScheme();
            DrawAll();
        }
        /// <summary>
        /// Listening stops whenever the combo text differs from the current port, whether or not
        /// that text is a valid port. The stored port name is only replaced when the text starts
        /// with "COM" or is one of the listed ports (/dev/ttyUSB0 and the like).
        /// </summary>
        private void CloseSerialPort()
        {
            // Must close serial port if selection has changed, even if port is open
            if (_spManager.CurrentSerialSettings.PortName != cboCOMPort.Text)
            {
                // Listening stops before the stored port name is touched.
                _spManager.StopListening();
                // When the text passes neither test, the stored name stays the old one, so the
                // mismatch remains and the next call stops listening again; nothing here restarts
                // listening.
                if (cboCOMPort.Text.StartsWith("COM") || cboCOMPort.Items.Contains(cboCOMPort.Text))
                {
                    _spManager.CurrentSerialSettings.PortName = cboCOMPort.Text;
                }
            }
        }
    }
}
