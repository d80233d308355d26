/*
 * Tests the main window's serial handling against a controller reached through Controller.Connect.
 * Instead of clicking the screen, the tests set controls and call event handlers by name through
 * App. Helpers turn a toolbar button or row into click coordinates, read the position meters, and
 * schedule actions on the window's thread with a one-shot timer, so that holds, resets and resumes
 * land while a move is still running. Most tests then poll the meters or the received-data box
 * with App.WaitFor until the controller's answer shows. Tests that change state the window keeps
 * restore it in finally blocks, because every test shares the same window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace IxneRio.Tests
{
    public class SerialTests
    {
        [Fact]
        public void TypedMoveReachesTheControllerAndTheMeters()
        {
            Controller.Connect();
            // The command is typed into txtCommand and the Enter handler is called directly, so no
            // real key press is needed; the meters show three decimals, so a move to X10 is
            // awaited as the text "10.000".
            App.Do(() => App.Get<TextBox>("txtCommand").Text = "G0 X10 Y5");
            App.Call("txtCommand_KeyDown", null, new KeyEventArgs(Keys.Enter));
            Assert.True(App.WaitFor(() => App.Get<Label>("lblXPos").Text == "10.000" && App.Get<Label>("lblYPos").Text == "5.000"));
        }

        static string X() { return App.Get<Label>("lblXPos").Text; }
        static string Y() { return App.Get<Label>("lblYPos").Text; }
        /// <summary>
        /// Internal so that other test classes can read the received-data box too.
        /// </summary>
        internal static string DataRecd() { return App.Get<TextBox>("txtDataRecd").Text; }

        // Button n of the twelve on the quick-command toolbar.
        internal static void ClickQuickCommand(int intButton)
        {
            // For example, a toolbar 600 pixels wide gives buttons 50 wide, and button 6 is
            // clicked at x = 6 * 50 + 25 = 325, its centre, with y fixed at 5 in the single row.
            int intWidth = App.Do(() => App.Get<PictureBox>("picQuickCommandsToolbar").Width) / 12;
            // As the tests use them, button 0 asks for a status report, 1 unlocks, 3 asks for
            // help, 4 lists the settings, 5 shows the parser state, 6 empties the received-data
            // box and 7 goes to X0 Y0.
            App.Call("picQuickCommandsToolbar_MouseDown", null, App.Click(intButton * intWidth + intWidth / 2, 5));
        }

        static void ClickCentre(string strHandler, Rectangle rect)
        {
            // The rectangle comes from the window's own hit areas, so the click lands in the
            // middle of the button at whatever size it is drawn.
            App.Call(strHandler, null, App.Click(rect.X + rect.Width / 2, rect.Y + rect.Height / 2));
        }

        // Resume, Feed Hold and Reset are the three rows of picStartFeedHoldReset.
        static void ClickStartHoldReset(int intRow)
        {
            int intHeight = App.Do(() => App.Get<PictureBox>("picStartFeedHoldReset").Height) / 3;
            // For example, a height of 90 gives rows 30 high, so row 1 (Feed Hold) is clicked at y
            // 45, and x 10 lies inside all three rows.
            App.Call("picStartFeedHoldReset_MouseDown", null, App.Click(10, intRow * intHeight + intHeight / 2));
        }

        static void PressKey(Keys key)
        {
            App.Do(() =>
            {
                App.Get<TextBox>("txtGRBLBufferCount").Focus();
                Message msg = new Message();
                // ProcessCmdKey is the form's command-key hook; calling it with an empty Message
                // lets F1 and Escape reach the window's shortcut handling as a key press would.
                App.Call("ProcessCmdKey", msg, key);
            });
        }

        // Runs the action on the window's thread after a while, as a user acting while a move's
        // status polling keeps the window busy.
        static void After(int intMilliseconds, Action action)
        {
            App.Do(() =>
            {
                // A Windows Forms timer created here ticks on the window's thread; stopping it
                // inside its own Tick makes it fire exactly once.
                Timer tmrOnce = new Timer();
                tmrOnce.Interval = intMilliseconds;
                tmrOnce.Tick += (s, e) => { tmrOnce.Stop(); action(); };
                // After returns at once, so a test can schedule several actions with rising
                // delays, all counted from the same moment.
                tmrOnce.Start();
            });
        }

        // Homes the machine (machine position 0,0,0) and sets the work position there to 5,5.
        static void HomeAndSetWorkPositionTo5()
        {
            // $H homes the machine and G10 L20 P1 makes the current point X5 Y5 of the first work
            // offset; homing can take a while, hence the 20-second wait.
            GCodeRunTests.Type("$H");
            GCodeRunTests.Type("G10 L20 P1 X5 Y5");
            Assert.True(App.WaitFor(() => X() == "5.000" && Y() == "5.000", 20000));
        }

        [Fact]
        public void OpenSendsTheStartUpCommandsAndReadsTheVersion()
        {
            Controller.Connect();
            // G20 (inches) and G91 (relative moves) are set so that a later parser-state report
            // can show whether reopening the port put back the profile's G21 and G90.
            GCodeRunTests.Type("G20");
            GCodeRunTests.Type("G91");
            ClickQuickCommand(6);
            ClickQuickCommand(5);
            Assert.True(App.WaitFor(() => DataRecd().Contains(" G20 ")));
            // What was still on its way is handled before the port is closed.
            App.Call("wait", 1000);
            // The Open button toggles the port, so with the port open this click closes it.
            App.Call("picOpen_MouseDown", null, App.Click(1, 1));
            // The user opens it again a while later: the position polling has stopped by then.
            App.WaitFor(() => !App.Get<Timer>("tmrPosition").Enabled, 2000);
            Assert.Equal(0, App.Get<int>("mintIsSerialPortOpen"));
            Assert.False(App.Do(() => App.Get<SerialPortManager>("_spManager")._serialPort.IsOpen));
            // The version is cleared so that the wait below passes only once the reopened port has
            // read it again.
            App.Set("mstrGRBLVersion", "");
            Controller.Connect();
            Assert.True(App.WaitFor(() => App.Get<string>("mstrGRBLVersion").StartsWith("1.1f")));
            // The profile's start-up commands G21 and G90 undo the G20 and G91 above.
            Assert.True(App.WaitFor(() => App.Get<int>("mintSendStartUpCommands") == 0));
            ClickQuickCommand(6);
            ClickQuickCommand(5);
            Assert.True(App.WaitFor(() => DataRecd().Contains("[GC:")));
            Assert.Contains(" G21 ", DataRecd());
            Assert.Contains(" G90 ", DataRecd());
        }

        [Fact]
        public void SettingsButtonListsTheSettingsWithTheirDescriptions()
        {
            Controller.Connect();
            // The array is cloned because reading the settings writes into mintarrMotorSpeed
            // itself; the finally block copies the values back into that same array and redraws
            // the sliders from it.
            int[] intarrSpeeds = (int[])App.Get<int[]>("mintarrMotorSpeed").Clone();
            // The version read after Open tells how the list is to be read.
            Assert.True(App.WaitFor(() => App.Get<string>("mstrGRBLVersion") != ""));
            try
            {
                ClickQuickCommand(6);
                ClickQuickCommand(4);
                // The wait is on $132, after which the $110 line is expected to be in the box as
                // well.
                Assert.True(App.WaitFor(() => DataRecd().Contains("$132=")));
                Assert.Contains("$110=3000.000 (X Max rate, mm/min)", DataRecd());
                // The X max rate of 3000.000 from $110 is shown as the whole number 3000 in the
                // motor-speed box.
                Assert.Equal("3000", App.Get<TextBox>("txtMotorSpeedX").Text);
            }
            finally
            {
                App.Do(() => Array.Copy(intarrSpeeds, App.Get<int[]>("mintarrMotorSpeed"), intarrSpeeds.Length));
                App.Call("DrawMotorSpeedSlidersAndTextboxes");
            }
        }

        [Fact]
        public void SentBadLineShowsItsErrorDescription()
        {
            Controller.Connect();
            ClickQuickCommand(6);
            // Q9 is a word the controller refuses, so sending this line brings back error 20.
            App.Do(() => App.Get<TextBox>("txtCommand").Text = "G0 X1 Q9");
            App.Call("picSend_MouseDown", null, App.Click(1, 1));
            // The box shows the code with a short description, and the next assertion checks the
            // long description too.
            Assert.True(App.WaitFor(() => DataRecd().Contains("Error: 20 Unsupported command")));
            Assert.Contains("Unsupported or invalid g-code command found in block.", DataRecd());
        }

        [Fact]
        public void QuickCommandsShowStatusHelpAndStateAndGoToX0Y0()
        {
            Controller.Connect();
            GCodeRunTests.Type("G0 X3 Y4");
            Assert.True(App.WaitFor(() => X() == "3.000" && Y() == "4.000"));
            ClickQuickCommand(6);
            ClickQuickCommand(0);
            // The report comes in the 1.1 form, with the work position as a comma list, matching
            // the X3 Y4 move above.
            Assert.True(App.WaitFor(() => DataRecd().Contains("<Idle|WPos:3.000,4.000,")));
            ClickQuickCommand(3);
            Assert.True(App.WaitFor(() => DataRecd().Contains("[HLP:")));
            ClickQuickCommand(5);
            Assert.True(App.WaitFor(() => DataRecd().Contains("[GC:")));
            ClickQuickCommand(6);
            // Button 6 empties the box at once, so no wait is needed.
            Assert.Equal("", DataRecd());
            ClickQuickCommand(7);
            Assert.True(App.WaitFor(() => X() == "0.000" && Y() == "0.000"));
        }

        [Fact]
        public void MachineAndWorkPositionButtonsSwitchTheMeters()
        {
            Controller.Connect();
            HomeAndSetWorkPositionTo5();
            // The left half of this toolbar selects the work position and the right half the
            // machine position; after homing these read 0,0 and 5,5.
            int intHalf = App.Do(() => App.Get<PictureBox>("picMPOSWPOSToolbar").Width) / 2;
            try
            {
                App.Call("picMPOSWPOSToolbar_MouseDown", null, App.Click(intHalf + 5, 5));
                Assert.True(App.WaitFor(() => X() == "0.000" && Y() == "0.000"));
            }
            finally
            {
                // The work-position view is put back even if the assertion above failed, because
                // later tests expect the meters to show it.
                App.Call("picMPOSWPOSToolbar_MouseDown", null, App.Click(5, 5));
            }
            Assert.True(App.WaitFor(() => X() == "5.000" && Y() == "5.000"));
        }

        [Fact]
        public void WorkOffsetButtonsSwitchBetweenG54AndG59()
        {
            Controller.Connect();
            HomeAndSetWorkPositionTo5();
            GCodeRunTests.Type("G10 L20 P2 X0 Y0");
            // The toolbar has six buttons, G54 to G59; the second, at x intSixth + 5, selects G55,
            // whose slot P2 was just set to X0 Y0, so the meters read 0.000 and mintWPOSSlotInUse
            // becomes 2.
            int intSixth = App.Do(() => App.Get<PictureBox>("picG54ButtonsToolbar").Width) / 6;
            try
            {
                App.Call("picG54ButtonsToolbar_MouseDown", null, App.Click(intSixth + 5, 5));
                Assert.True(App.WaitFor(() => X() == "0.000" && Y() == "0.000"));
                Assert.Equal(2, App.Get<int>("mintWPOSSlotInUse"));
            }
            finally
            {
                // The click at x 5 puts back G54, whose work position is 5,5.
                App.Call("picG54ButtonsToolbar_MouseDown", null, App.Click(5, 5));
            }
            Assert.True(App.WaitFor(() => X() == "5.000" && Y() == "5.000"));
        }

        [Fact]
        public void SetZeroButtonZeroesItsAxisOnly()
        {
            Controller.Connect();
            GCodeRunTests.Type("G0 X3 Y4");
            Assert.True(App.WaitFor(() => X() == "3.000" && Y() == "4.000"));
            // The right column zeroes X, Y, Z or A, one row each.
            App.Call("picSetZeroButtons_MouseDown", null, App.Click(App.Do(() => App.Get<PictureBox>("picSetZeroButtons").Width) - 5, 5));
            Assert.True(App.WaitFor(() => X() == "0.000"));
            // Y keeps 4.000, which shows that only X was zeroed.
            Assert.Equal("4.000", Y());
        }

        [Fact]
        public void FeedHoldStopsAMoveAndResumeFinishesIt()
        {
            Controller.Connect();
            GCodeRunTests.Type("G0 X0 Y0");
            Assert.True(App.WaitFor(() => X() == "0.000" && Y() == "0.000"));
            string strHeld = null, strStillHeld = null;
            int intGlow = 0, intGlowLater = 0;
            // At F600 (600 mm/min, 10 mm/s) the 30 mm move takes about three seconds, so a hold at
            // one second catches it partway.
            GCodeRunTests.Type("G1 X30 F600");
            After(1000, () => ClickStartHoldReset(1));
            // The X reading and the hold button's glow colour are taken at 1.5 s and again at 2.5
            // s, while held; the second action then clicks Resume (row 0).
            After(1500, () => { strHeld = X(); intGlow = App.Get<int>("mintRedForeColorbtnFeedHold"); });
            After(2500, () => { strStillHeld = X(); intGlowLater = App.Get<int>("mintRedForeColorbtnFeedHold"); ClickStartHoldReset(0); });
            Assert.True(App.WaitFor(() => strStillHeld != null && X() == "30.000", 20000));
            Assert.NotEqual("0.000", strHeld);
            Assert.NotEqual("30.000", strHeld);
            // Equal readings a second apart show that the axis stood still during the hold.
            Assert.Equal(strHeld, strStillHeld);
            // The glow value changes between the two readings while tmrGlowButton flashes the hold
            // button, and the timer must be off once the move has finished.
            Assert.NotEqual(intGlow, intGlowLater);
            Assert.False(App.Get<Timer>("tmrGlowButton").Enabled);
        }

        [Fact]
        public void F1HoldsARunAndResumesIt()
        {
            Controller.Connect();
            GCodeRunTests.Type("G0 X0 Y0");
            Assert.True(App.WaitFor(() => X() == "0.000" && Y() == "0.000"));
            string strGCode = App.Get<TextBox>("txtGCode").Text;
            string strHeld = null, strStillHeld = null;
            try
            {
                // Sixteen moves of half a second, more than the controller's buffer takes at once.
                string strProgram = "G90\r\n";
                // At F240 (4 mm/s) each 2 mm step takes half a second; the program ends at X32,
                // about eight seconds in all.
                for (int i = 1; i <= 16; i++) { strProgram += "G1 X" + (2 * i) + " F240\r\n"; }
                App.Do(() => { App.Get<TextBox>("txtGCode").Text = strProgram; App.Get<ListBox>("lstGCode").Items.Clear(); });
                // The click at 5,5 hits the first button of the play/pause/stop toolbar and starts
                // the run.
                App.Call("picPlayPauseStopToolbar_MouseDown", null, App.Click(5, 5));
                // F1 toggles: the first press at 1.5 s holds the run and the second at 3 s resumes
                // it.
                After(1500, () => PressKey(Keys.F1));
                After(2000, () => strHeld = X());
                After(3000, () => { strStillHeld = X(); PressKey(Keys.F1); });
                Assert.True(App.WaitFor(() => strStillHeld != null && X() == "32.000", 30000));
                Assert.NotEqual("0.000", strHeld);
                Assert.NotEqual("32.000", strHeld);
                Assert.Equal(strHeld, strStillHeld);
                Assert.True(App.WaitFor(() => App.Get<int>("mintRunningGCode") == 0));
            }
            finally
            {
                App.Do(() => App.Get<TextBox>("txtGCode").Text = strGCode);
                // The original text is put back and Text2List rebuilds lstGCode from it, since the
                // list was emptied for this run.
                App.Call("Text2List", strGCode, 0);
            }
        }

        [Fact]
        public void EscResetsTheControllerDuringAMoveAndItIsUnlockedAgain()
        {
            Controller.Connect();
            GCodeRunTests.Type("G0 X0 Y0");
            Assert.True(App.WaitFor(() => X() == "0.000" && Y() == "0.000"));
            string strAtReset = null, strLater = null;
            GCodeRunTests.Type("G1 X30 F600");
            // Escape at one second resets the controller mid-move; the position is read at 1.5 s
            // and again at 2.5 s, and quick command 1 then unlocks the controller.
            After(1000, () => PressKey(Keys.Escape));
            After(1500, () => strAtReset = X());
            // The reset stopped the move and left the controller locked: the user unlocks it.
            After(2500, () => { strLater = X(); ClickQuickCommand(1); });
            // This waits only until the 2.5-second action has run.
            Assert.True(App.WaitFor(() => strLater != null, 20000));
            Assert.NotEqual("0.000", strAtReset);
            Assert.NotEqual("30.000", strAtReset);
            Assert.Equal(strAtReset, strLater);
            // A move that completes after the unlock shows that the controller accepts commands
            // again.
            GCodeRunTests.Type("G0 Y2");
            Assert.True(App.WaitFor(() => Y() == "2.000", 15000));
        }

        [Fact]
        public void SpindleButtonsStartAndStopTheSpindle()
        {
            Controller.Connect();
            // Index 1 of the spindle hit areas starts the spindle (M3 appears in the parser state)
            // and index 0 stops it (M5).
            Rectangle[] rectarrButtons = App.Get<Rectangle[]>("mRectSpindleButtons");
            try
            {
                ClickCentre("picSpindleButtons_MouseDown", rectarrButtons[1]);
                ClickQuickCommand(6);
                ClickQuickCommand(5);
                Assert.True(App.WaitFor(() => DataRecd().Contains(" M3 ")));
            }
            finally
            {
                // The spindle is stopped even when the M3 check failed.
                ClickCentre("picSpindleButtons_MouseDown", rectarrButtons[0]);
            }
            ClickQuickCommand(6);
            ClickQuickCommand(5);
            Assert.True(App.WaitFor(() => DataRecd().Contains(" M5 ")));
        }

        [Fact]
        public void InchesButtonShowsTheMetersInInches()
        {
            Controller.Connect();
            // 25.4 mm is exactly one inch, so after switching units the meter shows 1.0000, with
            // four decimals in inches instead of three.
            GCodeRunTests.Type("G0 X25.4 Y0");
            Assert.True(App.WaitFor(() => X() == "25.400" && Y() == "0.000"));
            string[] strarrBoxes = { "txtDrawPanelWidth", "txtDrawPanelHeight", "txtXscale", "txtYscale" };
            // The draw-panel size and scale boxes are read before the switch and written back in
            // finally, so the window keeps the values it had before the test.
            string[] strarrTexts = App.Do(() => Array.ConvertAll(strarrBoxes, s => App.Get<TextBox>(s).Text));
            try
            {
                ClickCentre("picMMsorInches_MouseDown", App.Get<Rectangle>("mRectchkMMsorInchesBox2"));
                Assert.True(App.WaitFor(() => X() == "1.0000"));
                Assert.Equal("inches", App.Get<Label>("lblUnitsWidth").Text);
            }
            finally
            {
                // mRectchkMMsorInchesBox switches back to millimetres, and X is expected to read
                // 25.400 again.
                ClickCentre("picMMsorInches_MouseDown", App.Get<Rectangle>("mRectchkMMsorInchesBox"));
                App.Do(() => { for (int i = 0; i < strarrBoxes.Length; i++) { App.Get<TextBox>(strarrBoxes[i]).Text = strarrTexts[i]; } });
            }
            Assert.True(App.WaitFor(() => X() == "25.400"));
        }

        [Fact]
        public void AutoOpenOpensThePortAtStart()
        {
            Controller.Connect();
            // What was still on its way is handled before the port is closed.
            App.Call("wait", 1000);
            // The port is closed first so that auto-open has something to open.
            App.Call("picOpen_MouseDown", null, App.Click(1, 1));
            // The user opens it again a while later: the position polling has stopped by then.
            App.WaitFor(() => !App.Get<Timer>("tmrPosition").Enabled, 2000);
            Rectangle rectBox = App.Get<Rectangle>("mRectChkAutoBox");
            // Clicking inside mRectChkAutoBox turns auto-open on; the same click in finally turns
            // it off again.
            ClickCentre("picAutoOpenSerialPort_MouseDown", rectBox);
            try
            {
                Assert.Equal(1, App.Get<int>("mintAutoOpenConnection"));
                // The index is set to -1 so that sending the start-up commands starts from the
                // first one.
                App.Set("mintStartUpCommandIndex", -1);
                // The first tick after the window has loaded.
                App.Set("mintFormLoading", 1);
                // The tick opens the port at once, because mintIsSerialPortOpen is checked right
                // after it returns without a wait.
                App.Call("tmrAfterStartup_Tick", null, EventArgs.Empty);
                Assert.Equal(1, App.Get<int>("mintIsSerialPortOpen"));
                // The start-up commands go out one per "ok".
                Assert.True(App.WaitFor(() => App.Get<int>("mintSendStartUpCommands") == 0 && App.Get<int>("mintStartUpCommandIndex") == App.Get<int>("mintStartUpCommandCount") - 1));
            }
            finally
            {
                ClickCentre("picAutoOpenSerialPort_MouseDown", rectBox);
            }
        }

        /// <summary>
        /// The two status report forms (0.9 with commas, 1.1 with bars): the position the view
        /// asks for (WPos or MPos), -0.000 shown as 0.000, the planner blocks in use, the state.
        /// </summary>
        [Fact]
        public void StatusReportsOfBothFormsFillTheMeters()
        {
            // The parsers are called on the window's thread, because they write to the window's
            // state.
            App.Do(() =>
            {
                int intMax = App.Get<int>("mintGRBLMaxBufferCount");
                // args[1] receives the parser's result: 1 when the meters were updated and 0 when
                // they were not.
                object[] args = { "<Run|WPos:1.500,-0.000,3.250|Bf:12,128|FS:500,0>", 0 };
                App.Call("GetXYZABufferCountAndUpdateMetersv1pt1", args);
                Assert.Equal(1, args[1]);
                Assert.Equal(new[] { "1.500", "0.000", "3.250" }, new[] { App.Get<string>("mstrMPosX"), App.Get<string>("mstrMPosY"), App.Get<string>("mstrMPosZ") });
                // Bf:12,128 leaves intMax - 12 counted in mintGRBLBufferCount.
                Assert.Equal(intMax - 12, App.Get<int>("mintGRBLBufferCount"));
                Assert.Equal("Run", App.Get<string>("mstrGRBLStatus"));

                // A machine position is no position while the meters show the work position.
                args = new object[] { "<Idle|MPos:7.000,8.000,9.000|FS:0,0>", 0 };
                App.Call("GetXYZABufferCountAndUpdateMetersv1pt1", args);
                // With the view on the work position, an MPos report returns 0 and leaves the
                // stored X at 1.500.
                Assert.Equal(0, args[1]);
                Assert.Equal("1.500", App.Get<string>("mstrMPosX"));

                // In the 0.9 form the state is followed by commas, both positions come as four
                // values, and Buf:3 leaves intMax - 3 in the count.
                args = new object[] { "<Idle,MPos:7.000,8.000,9.000,0.000,WPos:4.000,-0.000,6.000,0.000,Buf:3>", 0 };
                App.Call("GetXYZABufferCountAndUpdateMetersv0pt9", args);
                Assert.Equal(1, args[1]);
                Assert.Equal(new[] { "4.000", "0.000", "6.000" }, new[] { App.Get<string>("mstrMPosX"), App.Get<string>("mstrMPosY"), App.Get<string>("mstrMPosZ") });
                Assert.Equal(intMax - 3, App.Get<int>("mintGRBLBufferCount"));
                Assert.Equal("Idle", App.Get<string>("mstrGRBLStatus"));
            });
        }

        [Fact]
        public void ErrorAndAlarmCodesGetTheirDescriptions()
        {
            // The code is passed as a string in args[0] and the short description is read from
            // args[1].
            object[] args = { "20", null, null };
            App.Call("GetErrorCodeDescriptionFromErrorNumber", args);
            Assert.Equal("Unsupported command", args[1]);
            args = new object[] { "99", null, null };
            App.Call("GetErrorCodeDescriptionFromErrorNumber", args);
            // An unknown code gives an empty description rather than an error.
            Assert.Equal("", args[1]);
            args = new object[] { "3", null, null };
            App.Call("GetAlarmCodeDescriptionFromAlarmCode", args);
            Assert.Equal("Abort during cycle", args[1]);
            args = new object[] { "1", null, null };
            App.Call("GetAlarmCodeDescriptionFromAlarmCode", args);
            Assert.Equal("Hard limit", args[1]);
        }

        /// <summary>
        /// Received bytes are cut into lines (a line cut short waits for its rest), the "ok" that
        /// follows a status report is dropped, each "ok" sends the next start-up command, and
        /// the banner of a reset ends a feed hold.
        /// </summary>
        [Fact]
        public void ReceivedDataIsCutIntoLinesAndEachOkSendsTheNextStartUpCommand()
        {
            // With the port closed nothing real comes in between.
            if (App.Get<int>("mintIsSerialPortOpen") == 1) { App.Call("picOpen_MouseDown", null, App.Click(1, 1)); }
            // What was still on its way is handled first.
            App.Call("wait", 500);
            // mstrIncomingData holds the unfinished tail of the last chunk, so it is emptied
            // before the first chunk.
            App.Set("mstrIncomingData", "");
            // The bytes go straight to the handler the serial manager raises, as ASCII, just as
            // they would arrive from the port.
            Action<string> Receive = strData => App.Call("_spManager_NewSerialDataRecieved", null, new SerialDataEventArgs(System.Text.Encoding.ASCII.GetBytes(strData)));
            string strVersion = App.Get<string>("mstrGRBLVersion");
            int intMode = App.Get<int>("mintStartUpCommandMode");
            try
            {
                // The chunk holds a whole report, an ok and the start of a second report; only the
                // first report fills the meter, and the cut-off tail waits in mstrIncomingData.
                Receive("<Idle|WPos:1.000,2.000,3.000|Bf:15,128|FS:0,0>\r\nok\r\n<Idle|WPos:4.0");
                Assert.Equal("1.000", X());
                Assert.Equal("<Idle|WPos:4.0", App.Get<string>("mstrIncomingData"));
                // The rest of the line joins the stored tail, and the completed report moves X to
                // 4.000.
                Receive("00,5.000,6.000|Bf:15,128|FS:0,0>\r\n");
                Assert.Equal("4.000", X());

                App.Set("mintStartUpCommandMode", 0);
                // Mode 0 starts with $I; the version reply and its ok send G21, the next ok sends
                // G90, and the last ok ends the sending.
                App.Call("SendStartUpCommands");
                Assert.Equal("$I", App.Get<string>("mstrLastCommandSent"));
                Receive("[VER:1.1f.20170801:]\r\n[OPT:V,15,128]\r\nok\r\n");
                Assert.Equal("G21", App.Get<string>("mstrLastCommandSent"));
                Receive("ok\r\n");
                Assert.Equal("G90", App.Get<string>("mstrLastCommandSent"));
                Receive("ok\r\n");
                Assert.Equal(0, App.Get<int>("mintSendStartUpCommands"));

                App.Set("mintFeedHoldOn", 1);
                App.Do(() => App.Get<Timer>("tmrGlowButton").Enabled = true);
                // The controller's start-up banner after a reset clears the hold flag and stops
                // the glow timer.
                Receive("Grbl 1.1f ['$' for help]\r\n");
                Assert.Equal(0, App.Get<int>("mintFeedHoldOn"));
                Assert.False(App.Get<Timer>("tmrGlowButton").Enabled);
            }
            finally
            {
                // The version and mode are put back, because this test changed them through the
                // replies it fed in.
                App.Set("mstrGRBLVersion", strVersion);
                App.Set("mintStartUpCommandMode", intMode);
            }
        }
    }
}
