/*
 * Drives the main form's jog controls by member name through the App helpers and checks either how
 * far the axis meters move or which command is queued. The constructor connects, waits for the
 * start-up commands, settles, and records position, plane mode, command text and units. Dispose
 * releases Shift and Ctrl, restores the modes, redraws both transport pictures and sends an
 * absolute rapid back to the recorded position. Moved, Settle and Meter together turn an action
 * into exact per-axis distances, and ParserState reads back the modal state the controller
 * reports.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IxneRio.Tests
{
    /// <summary>
    /// Jogging with the controller stand-in connected: the pad, fine mode, the Absolute / Relative
    /// boxes, the keyboard, click-to-move, the motor speed sliders and the feed rate override.
    /// Each test puts the machine back where it was, in G90, and the window's modes as they were.
    /// </summary>
    public class JogTests : IDisposable
    {
        /// <summary>
        /// Recorded once the machine is idle; Dispose uses these four to put the position, the
        /// plane mode, the command box text and the units back.
        /// </summary>
        readonly string mstrStartPosition;
        readonly int mintStartPlaneMode;
        readonly string mstrStartCommand;
        readonly int mintStartUseInches;

        public JogTests()
        {
            Controller.Connect();
            // The start-up commands ($I, G21, G90) go out after the port opens; a jog sent
            // before them would be answered "not idle".
            App.WaitFor(() => App.Get<int>("mintStartUpCommandMode") == 1 && App.Get<int>("mintSendStartUpCommands") == 0);
            // Settling first means the meters show the resting position rather than one from a
            // poll taken mid-command.
            Settle();
            // A goes first: the auto-level check of a typed line reads Z to the line's end.
            mstrStartPosition = "A" + Meter("A") + " X" + Meter("X") + " Y" + Meter("Y") + " Z" + Meter("Z");
            mintStartPlaneMode = App.Get<int>("mintXYPlaneRelative1Absolute2");
            mstrStartCommand = App.Get<TextBox>("txtCommand").Text;
            mintStartUseInches = App.Get<int>("mintUseInches");
        }

        public void Dispose()
        {
            // Both modifiers are released before anything else, so a test that stops with Shift or
            // Ctrl held does not leave the larger steps in force for the restoring move or the
            // next test.
            App.Call("frmMain_KeyUp", null, new KeyEventArgs(Keys.ShiftKey));
            App.Call("frmMain_KeyUp", null, new KeyEventArgs(Keys.ControlKey));
            App.Set("mintUseInches", mintStartUseInches);
            // Fine mode is not recorded but always cleared, since the tests expect it off at the
            // start.
            App.Set("mintFineMode", 0);
            App.Set("mintXYPlaneRelative1Absolute2", mintStartPlaneMode);
            // The transport pictures are redrawn so their boxes and buttons match the restored
            // mode values.
            App.Call("DrawT1Transport");
            App.Call("DrawT2Transport");
            // G90 in the same line returns to absolute mode even when a test left G91 active, and
            // the rapid goes to the recorded meter values.
            App.Call("ProcessGCodeCommandThenSend", "G90 G00 " + mstrStartPosition);
            Settle();
            // The command box is written through App.Do, as is every direct change to a control in
            // this file.
            App.Do(() => App.Get<TextBox>("txtCommand").Text = mstrStartCommand);
        }

        /// <summary>
        /// Waits until the queued commands are sent and the machine reports Idle, in a status
        /// polled after the command (the polling stands back for one tick after a command).
        /// </summary>
        static void Settle()
        {
            // A condition that is never true makes this a fixed 700 ms pause, so the queued
            // command is sent and a fresh status arrives before Idle is trusted.
            App.WaitFor(() => false, 700);
            App.WaitFor(() => App.Get<int>("mintSendRunGCodeCommands") == 0 && App.Get<string>("mstrGRBLStatus") == "Idle");
            // A further pause before the caller reads the meters.
            App.WaitFor(() => false, 300);
        }

        internal static double Meter(string strAxis)
        {
            // Labels are parsed with the invariant culture, so a meter showing "-15.000" gives -15
            // under any locale.
            return double.Parse(App.Get<Label>("lbl" + strAxis + "Pos").Text, CultureInfo.InvariantCulture);
        }

        /// <summary>Runs the action, lets the machine finish, and returns how far it moved X, Y, Z, A.</summary>
        static double[] Moved(Action action)
        {
            double[] dblarrBefore = { Meter("X"), Meter("Y"), Meter("Z"), Meter("A") };
            action();
            Settle();
            // Rounding to three places removes subtraction noise, so 0.3 - 0.2
            // (0.09999999999999998) compares equal to an expected 0.1.
            return new[] { Math.Round(Meter("X") - dblarrBefore[0], 3), Math.Round(Meter("Y") - dblarrBefore[1], 3), Math.Round(Meter("Z") - dblarrBefore[2], 3), Math.Round(Meter("A") - dblarrBefore[3], 3) };
        }

        static void ClickPad(int intButton)
        {
            // The click lands at the centre of the button's rectangle; the index-to-axis layout is
            // spelled out in PadButtonsFollowTheSignAndStepRules.
            Rectangle rect = App.Get<Rectangle[]>("mRectT1Buttons")[intButton];
            App.Call("picT1Transport_MouseDown", null, App.Click(rect.X + rect.Width / 2, rect.Y + rect.Height / 2));
        }

        static void Key(Keys keyData)
        {
            // ProcessCmdKey is called directly with an empty Message, so keyData alone carries the
            // key and its modifiers, e.g. Keys.Down | Keys.Shift.
            App.Call("ProcessCmdKey", new Message(), keyData);
        }

        /// <summary>Sends $G and returns the parser state line it brings to the received text.</summary>
        static string ParserState()
        {
            // Split length is one more than the number of "[GC:" markers, so comparing counts
            // detects a new reply even when older ones are still in the text.
            Func<int> Count = () => App.Get<TextBox>("txtDataRecd").Text.Split(new[] { "[GC:" }, StringSplitOptions.None).Length;
            int intCount = Count();
            GCodeRunTests.Type("$G");
            App.WaitFor(() => Count() > intCount, 3000);
            string strText = App.Get<TextBox>("txtDataRecd").Text;
            // LastIndexOf takes the newest reply, from its marker to the end of the received text.
            return strText.Substring(strText.LastIndexOf("[GC:"));
        }

        [Fact]
        public void JogPadMovesEachAxisByItsSignAndStep()
        {
            // Traced through the pad rules: button 3 is X outer plus (+5), 10 is Y inner minus
            // (-1), 12 is Z outer plus (+5), and 7 is A outer plus (+5).
            Assert.Equal(new[] { 5.0, 0, 0, 0 }, Moved(() => ClickPad(3)));
            Assert.Equal(new[] { 0, -1.0, 0, 0 }, Moved(() => ClickPad(10)));
            Assert.Equal(new[] { 0, 0, 5.0, 0 }, Moved(() => ClickPad(12)));
            Assert.Equal(new[] { 0, 0, 0, 5.0 }, Moved(() => ClickPad(7)));
        }

        /// <summary>
        /// A click at once after the position poll, while the controller is slow to answer: the
        /// G91 goes after the status, so its "ok" is not taken for the status's own, and the move
        /// still goes.
        /// </summary>
        [Fact]
        public void PadClickJustAfterThePollStillMoves()
        {
            // The hold, the poll and the click all run inside one App.Do, so nothing else runs
            // between the poll and the click.
            Assert.Equal(new[] { 5.0, 0, 0, 0 }, Moved(() => App.Do(() =>
            {
                Controller.Hold(30);
                App.Call("tmrPosition_Tick", null, EventArgs.Empty);
                ClickPad(3);
            })));
        }

        [Fact]
        public void FineModeButtonsShrinkThePadStep()
        {
            int intWidth = App.Get<PictureBox>("picFineModeOnOff").Width;
            // As the asserts show, a click on the left side gives steps of 0.1 and one on the
            // right side gives 0.01; clicking the right side again while it is active turns fine
            // mode off.
            App.Call("picFineModeOnOff_MouseDown", null, App.Click(5, 5));
            Assert.Equal(new[] { -0.1, 0, 0, 0 }, Moved(() => ClickPad(0)));
            App.Call("picFineModeOnOff_MouseDown", null, App.Click(intWidth - 5, 5));
            Assert.Equal(new[] { 0, 0.01, 0, 0 }, Moved(() => ClickPad(8)));
            App.Call("picFineModeOnOff_MouseDown", null, App.Click(intWidth - 5, 5));
            Assert.Equal(0, App.Get<int>("mintFineMode"));
            Assert.Equal(new[] { 0, 0, -5.0, 0 }, Moved(() => ClickPad(15)));
        }

        [Fact]
        public void AbsoluteAndRelativeBoxesSendG90AndG91()
        {
            Rectangle rectAbsolute = App.Get<Rectangle>("mRectAbsoluteCheckBox");
            Rectangle rectRelative = App.Get<Rectangle>("mRectRelativeCheckBox");
            // The boxes must not overlap, or a click three pixels inside one could land in both.
            Assert.False(rectAbsolute.IntersectsWith(rectRelative));
            App.Call("picT2Transport_MouseDown", null, App.Click(rectRelative.X + 3, rectRelative.Y + 3));
            Settle();
            // The surrounding spaces make the match a whole word, so a longer code starting with
            // G91 would not pass.
            Assert.Contains(" G91 ", ParserState());
            App.Call("picT2Transport_MouseDown", null, App.Click(rectAbsolute.X + 3, rectAbsolute.Y + 3));
            Settle();
            // Choosing Absolute also sets the plane mode to 2, not only the controller's G90.
            Assert.Equal(2, App.Get<int>("mintXYPlaneRelative1Absolute2"));
            Assert.Contains(" G90 ", ParserState());
        }

        [Fact]
        public void KeyboardJogsWithShiftAndCtrlSteps()
        {
            // Keys typed into the command box are its own.
            App.Do(() => App.Get<TextBox>("txtCommand").Focus());
            // With the command box focused the arrow key is left to the box, so nothing moves.
            Assert.Equal(new[] { 0.0, 0, 0, 0 }, Moved(() => Key(Keys.Right)));
            App.Do(() => App.Get<TextBox>("txtGRBLBufferCount").Focus());
            Assert.Equal(new[] { 1.0, 0, 0, 0 }, Moved(() => Key(Keys.Right)));
            // The key-down has to carry both ShiftKey and the Shift modifier; it shows lblShift
            // and changes the keyboard step, so Shift+Down below gives Y -0.1.
            App.Call("frmMain_KeyDown", null, new KeyEventArgs(Keys.ShiftKey | Keys.Shift));
            Assert.True(App.Do(() => App.Get<Label>("lblShift").Visible));
            // Under a locale with a decimal comma the step still goes out with a point.
            Assert.Equal(new[] { 0, -0.1, 0, 0 }, Moved(() => App.Do(() =>
            {
                CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                // Under de-DE, 0.1 formats as "0,1"; a measured move of -0.1 shows the command
                // went out with a point.
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                try { Key(Keys.Down | Keys.Shift); }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            })));
            App.Call("frmMain_KeyUp", null, new KeyEventArgs(Keys.ShiftKey));
            App.Call("frmMain_KeyDown", null, new KeyEventArgs(Keys.ControlKey | Keys.Control));
            // With Ctrl held, PageUp moves Z by +5.
            Assert.Equal(new[] { 0, 0, 5.0, 0 }, Moved(() => Key(Keys.PageUp | Keys.Control)));
            App.Call("frmMain_KeyUp", null, new KeyEventArgs(Keys.ControlKey));
            Assert.False(App.Do(() => App.Get<Label>("lblCtrl").Visible));
            // Key-up clears both the label and the flag, and the flag is the one the pad reads for
            // the Ctrl step.
            Assert.Equal(0, App.Get<int>("mintControlKeyDown"));
        }

        /// <summary>
        /// A jog key that comes while the program waits (wait() pumps the events, as after each
        /// status reply) still goes through the form's key handling and moves.
        /// </summary>
        [Fact]
        public void KeyPumpedByAWaitStillJogs()
        {
            Assembly asmForms = typeof(Control).Assembly;
            Type typMsg = asmForms.GetType("System.Windows.Forms.Msg");
            // The internal PostMessage is fetched by reflection so a real key message reaches the
            // queue rather than calling the handler directly.
            MethodInfo methodPost = asmForms.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null,
                new[] { typeof(IntPtr), typMsg, typeof(IntPtr), typeof(IntPtr) }, null);
            Assert.Equal(new[] { 1.0, 0, 0, 0 }, Moved(() => App.Do(() =>
            {
                TextBox txtFocus = App.Get<TextBox>("txtGRBLBufferCount");
                txtFocus.Focus();
                // The Keys.Right message is posted to the focused box's own handle, so it goes
                // through the same focus rule as a typed key.
                methodPost.Invoke(null, new object[] { txtFocus.Handle, Enum.ToObject(typMsg, 0x100), (IntPtr)(int)Keys.Right, IntPtr.Zero });
                // wait pumps the queue, delivering the posted key while the program is inside its
                // wait.
                App.Call("wait", 100);
            })));
        }

        [Fact]
        public void ClickOnThePlaneOrAMeterMovesOnePadStepAPixel()
        {
            Size sizePlane = App.Get<PictureBox>("picXYPlane").Size;
            Size sizeZ = App.Get<PictureBox>("picZ").Size;
            // In relative mode each pixel from a picture's centre is one unit of movement; screen
            // Y grows downward, so 10 pixels above the centre gives Y +10.
            App.Set("mintXYPlaneRelative1Absolute2", 1);
            Assert.Equal(new[] { 20.0, 10, 0, 0 }, Moved(() => App.Call("picXYPlane_MouseDown", null, App.Click(sizePlane.Width / 2 + 20, sizePlane.Height / 2 - 10))));
            // 7 pixels left of picX's centre gives X -7, 4 above picY's centre gives Y +4, and 3
            // below picZ's centre gives Z -3.
            Assert.Equal(new[] { -7.0, 0, 0, 0 }, Moved(() => App.Call("picX_MouseDown", null, App.Click(App.Get<PictureBox>("picX").Width / 2 - 7, 5))));
            Assert.Equal(new[] { 0, 4.0, 0, 0 }, Moved(() => App.Call("picY_MouseDown", null, App.Click(5, App.Get<PictureBox>("picY").Height / 2 - 4))));
            Assert.Equal(new[] { 0, 0, -3.0, 0 }, Moved(() => App.Call("picZ_MouseDown", null, App.Click(5, sizeZ.Height / 2 + 3))));
            // In absolute mode the middle of the plane is X0 Y0.
            App.Set("mintXYPlaneRelative1Absolute2", 2);
            // Here the click picks a target rather than a distance: 15 left of and 6 above the
            // centre sends the machine to X-15 Y6.
            App.Call("picXYPlane_MouseDown", null, App.Click(sizePlane.Width / 2 - 15, sizePlane.Height / 2 - 6));
            Settle();
            Assert.Equal(new[] { -15.0, 6.0 }, new[] { Meter("X"), Meter("Y") });
        }

        [Fact]
        public void MotorSpeedSliderSetsTheRateTheControllerReportsInSettings()
        {
            // The speeds are cloned, so later copies from the controller do not overwrite the
            // values kept for restoring.
            int[] intarrSpeeds = (int[])App.Get<int[]>("mintarrMotorSpeed").Clone();
            string[] strarrBoxes = { App.Get<TextBox>("txtMotorSpeedX").Text, App.Get<TextBox>("txtMotorSpeedY").Text, App.Get<TextBox>("txtMotorSpeedZ").Text };
            GCodeRunTests.Type("$$");
            // $$ asks for the settings, and the request flag returns to 0 once the reply has been
            // taken in.
            App.WaitFor(() => App.Get<int>("mintSendRequestForGRBLSettings") == 0);
            int intControllerSpeedY = App.Get<int[]>("mintarrMotorSpeed")[1];
            Assert.Equal(intControllerSpeedY.ToString(), App.Get<TextBox>("txtMotorSpeedY").Text);

            int intWidth = App.Get<PictureBox>("picMotorSpeedY").Width;
            // The slider index is (x / 4) * count / width in integer steps; with width 200 and 12
            // speeds, the click at x 50 gives 50 * 12 / 200 = 3.
            int intExpected = App.Get<int[]>("mintarrMotorSpeedsList")[(intWidth / 4) * App.Get<int>("mintNumberofMotorSpeeds") / intWidth];
            App.Call("picMotorSpeedY_MouseDown", null, App.Click(intWidth / 4, 5));
            Assert.Equal(intExpected.ToString(), App.Get<TextBox>("txtMotorSpeedY").Text);
            Settle();
            // The box is cleared and the settings fetched again, so the value that comes back must
            // be the one the controller now holds.
            App.Do(() => App.Get<TextBox>("txtMotorSpeedY").Text = "");
            GCodeRunTests.Type("$$");
            App.WaitFor(() => App.Get<int>("mintSendRequestForGRBLSettings") == 0);
            Assert.Equal(intExpected.ToString(), App.Get<TextBox>("txtMotorSpeedY").Text);

            // The Y rate read at the start is written back to the controller as setting $111.
            App.Call("ProcessGCodeCommandThenSend", "$111=" + intControllerSpeedY);
            Settle();
            // The saved values are copied into the form's existing array, keeping the array object
            // the form holds.
            App.Do(() => intarrSpeeds.CopyTo(App.Get<int[]>("mintarrMotorSpeed"), 0));
            App.Call("DrawMotorSpeedSlidersAndTextboxes");
            App.Do(() =>
            {
                App.Get<TextBox>("txtMotorSpeedX").Text = strarrBoxes[0];
                App.Get<TextBox>("txtMotorSpeedY").Text = strarrBoxes[1];
                App.Get<TextBox>("txtMotorSpeedZ").Text = strarrBoxes[2];
            });
        }

        [Fact]
        public void FeedRateSliderAndBoxSetTheOverrideARunSends()
        {
            string strGCode = App.Get<TextBox>("txtGCode").Text;
            double dblCurrent = App.Get<double>("mdblCurrentFeedRateInGCode");
            int intWidth = App.Get<PictureBox>("picFeedRateAdjust").Width;
            // A click an eighth of the way along sets an override of about one half, and the box
            // then shows the current rate scaled and rounded.
            App.Call("picFeedRateAdjust_MouseDown", null, App.Click(intWidth / 8, 5));
            double dblRate = App.Get<double>("mdblFeedRateAdjustmentRate");
            Assert.InRange(dblRate, 0.48, 0.52);
            Assert.Equal(Math.Round(dblCurrent * dblRate).ToString(), App.Get<TextBox>("txtAdjustedFeedRate").Text);

            App.Do(() => App.Get<TextBox>("txtAdjustedFeedRate").Text = Math.Round(dblCurrent * 0.75).ToString());
            // Enter applies a typed rate, here 0.75 of the current one.
            App.Call("txtAdjustedFeedRate_KeyDown", null, new KeyEventArgs(Keys.Enter));
            // Two lines are loaded, a relative G01 at the current feed, and the toolbar's top-left
            // corner starts the run.
            App.Call("Text2List", "G91\r\nG01 X1 F" + dblCurrent + "\r\n", 0);
            App.Call("picPlayPauseStopToolbar_MouseDown", null, App.Click(2, 2));
            App.WaitFor(() => App.Get<int>("mintRunningGCode") == 0);
            Settle();
            // With a current feed of 1000, the parser state would report F750.
            Assert.Contains(" F" + Math.Round(dblCurrent * 0.75) + " ", ParserState());

            App.Do(() => App.Get<TextBox>("txtAdjustedFeedRate").Text = dblCurrent.ToString());
            // Leaving the box also applies it, so typing back the current rate restores the factor
            // to 1.0.
            App.Call("txtAdjustedFeedRate_Leave", null, EventArgs.Empty);
            Assert.Equal(1.0, App.Get<double>("mdblFeedRateAdjustmentRate"));
            App.Do(() => App.Get<TextBox>("txtGCode").Text = strGCode);
            // The original G-code is put back both in the box and in the run list.
            App.Call("Text2List", strGCode, 0);
        }

        [Fact]
        public void PadButtonsFollowTheSignAndStepRules()
        {
            // Button i jogs axis X, A, Y, Z for i / 4; outer buttons (0 and 3 of each group) take
            // the large step, inner the small one; X and A count up left to right, Y and Z down.
            string[] strarrAxis = { "X", "A", "Y", "Z" };
            // Signs by button index, following the rule above: X and A minus on their first two
            // buttons, Y and Z minus on their last two.
            string[] strarrSign = { "-", "-", "", "", "-", "-", "", "", "", "", "-", "-", "", "", "-", "-" };
            Func<int, string> Sent = (i) =>
            {
                ClickPad(i);
                // The command is read from the queue straight after the click, before it is sent.
                string strCommand = App.Get<string[]>("mstrarrRunGCodeCommands")[0];
                // Waiting for the queue to empty keeps the next click's command at index 0.
                App.WaitFor(() => App.Get<int>("mintSendRunGCodeCommands") == 0, 3000);
                return strCommand;
            };
            for (int i = 0; i < 16; i++)
            {
                string strStep = (i % 4 == 0 || i % 4 == 3) ? "5" : "1";
                Assert.Equal("G91 G00 " + strarrAxis[i / 4] + strarrSign[i] + strStep, Sent(i));
            }
            // Setting the flags directly changes the steps without keys: Ctrl gives outer 10 and
            // inner 0.1, Shift gives outer 15 and inner 0.01.
            App.Set("mintControlKeyDown", 1);
            Assert.Equal(new[] { "G91 G00 X10", "G91 G00 X0.1" }, new[] { Sent(3), Sent(2) });
            App.Set("mintControlKeyDown", 0);
            App.Set("mintShiftKeyDown", 1);
            Assert.Equal(new[] { "G91 G00 Y-15", "G91 G00 Y-0.01" }, new[] { Sent(11), Sent(10) });
            App.Set("mintShiftKeyDown", 0);
            App.Set("mintFineMode", 1);
            App.Set("mintControlKeyDown", 1);
            // With fine mode and Ctrl together, Z's outer and inner buttons both step 0.01.
            Assert.Equal(new[] { "G91 G00 Z0.01", "G91 G00 Z-0.01" }, new[] { Sent(12), Sent(14) });
            App.Set("mintControlKeyDown", 0);
            App.Set("mintFineMode", 0);
            App.Set("mintUseInches", 1);
            // In inch mode, button 3 gives X 0.3 and button 1 gives X -0.04.
            Assert.Equal(new[] { "G91 G00 X0.3", "G91 G00 X-0.04" }, new[] { Sent(3), Sent(1) });
        }
    }
}
