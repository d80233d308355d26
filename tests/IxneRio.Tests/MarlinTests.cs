/*
 * Switches a window into Marlin mode and checks what a Marlin user sees there: connection,
 * temperatures, feed rates, fan, SD card, moves and nozzle purge. MarlinWindow is a class fixture:
 * its constructor closes the port, snapshots frmMain's writable static fields and Firmware.txt,
 * starts a window and picks Marlin from its menu, then starts a second window, points App at it
 * and connects. Every MarlinTests instance reconnects and waits for the start-up replies before
 * its test runs. Dispose closes both windows, points App at the shared window again and restores
 * the files and static fields.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IxneRio.Tests
{
    /// <summary>
    /// What a user does to work with a Marlin printer: with the port closed, "Firmware: GRBL or
    /// Marlin" in the menu of a window started in GRBL mode (it writes Firmware.txt and closes),
    /// then the next start, which is in Marlin mode, connected to the stand-in running as Marlin.
    /// The tests reach that window; afterwards the shared window, Firmware.txt and the static
    /// fields the windows share are as they were.
    /// </summary>
    public class MarlinWindow : IDisposable
    {
        /// <summary>
        /// Private statics are included because the window's state is mostly in private static
        /// fields.
        /// </summary>
        const BindingFlags Statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// Constants and readonly fields are left out because they cannot be written back.
        /// </summary>
        readonly FieldInfo[] mfldarrStatics = typeof(frmMain).GetFields(Statics).Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
        readonly object[] mobjarrStatics;
        readonly string mstrFirmwareFileSpec, mstrFirmware, mstrLastPortFileSpec;
        readonly bool mblnLastPortFileExisted;
        readonly frmMain mfrmShared;
        public readonly frmMain mfrmSwitched, mfrmMarlin;

        public MarlinWindow()
        {
            // The port button toggles, so it is pressed only when the port is open.
            if (App.Get<int>("mintIsSerialPortOpen") == 1) { App.Call("picOpen_MouseDown", null, App.Click(1, 1)); }
            // Arrays are cloned so that changes the new windows make in place do not also change
            // the snapshot.
            mobjarrStatics = App.Do(() => mfldarrStatics.Select(f => f.GetValue(null)).Select(o => o is Array ? ((Array)o).Clone() : o).ToArray());
            mstrFirmwareFileSpec = App.Get<string>("mstrFirmwareFilespec");
            // The firmware choice is kept and written back in Dispose, so the shared GRBL window's
            // next start is unchanged.
            mstrFirmware = File.ReadAllText(mstrFirmwareFileSpec);
            mstrLastPortFileSpec = App.Get<string>("mstrSettingsDir") + "\\LastSerialPortOpenedMarlin.txt";
            // The Marlin last-port file is deleted in Dispose only if this run created it.
            mblnLastPortFileExisted = File.Exists(mstrLastPortFileSpec);
            mfrmShared = App.Main;
            try
            {
                // This window starts in the mode given by the current Firmware.txt.
                mfrmSwitched = StartWindow();
                App.Do(() =>
                {
                    // Yes to "reset it to Marlin?", then OK to "will now close".
                    Timer tmrAnswer = new Timer();
                    tmrAnswer.Interval = 200;
                    tmrAnswer.Tick += (s, e) =>
                    {
                        foreach (Form frmBox in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            // The ampersand is removed because a mnemonic may show the button text
                            // as "&Yes".
                            Button btn = frmBox.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes" || b.Text == "OK");
                            if (btn != null) { btn.PerformClick(); }
                        }
                    };
                    tmrAnswer.Start();
                    // The handler is invoked by reflection on this window, since App.Call targets
                    // the window App currently uses.
                    typeof(frmMain).GetMethod("picMenu_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mfrmSwitched, new object[] { null, EventArgs.Empty });
                    // The menu is the first item of the last ToolStrip the handler added to the
                    // window.
                    ToolStripMenuItem mnuMenu = (ToolStripMenuItem)mfrmSwitched.Controls.OfType<ToolStrip>().Last().Items[0];
                    mnuMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Firmware: GRBL or Marlin").PerformClick();
                    // By the time PerformClick returns, both boxes have been answered and the
                    // window has closed itself.
                    tmrAnswer.Stop();
                });
                // This start reads the Firmware.txt that the menu just wrote, so it comes up in
                // Marlin mode.
                mfrmMarlin = StartWindow();
                // From here on App.Get, App.Set and App.Call read and drive the Marlin window.
                App.Use(mfrmMarlin);
                Controller.Connect(true);
            }
            catch
            {
                // A constructor that throws leaves no object for anyone to dispose, so the
                // windows, files and statics are restored here before rethrowing.
                Dispose();
                throw;
            }
        }

        // A start of the program, as Main does it.
        static frmMain StartWindow()
        {
            return App.Do(() => { frmMain frmNew = new frmMain(); frmNew.Show(); Application.DoEvents(); return frmNew; });
        }

        public void Dispose()
        {
            App.Do(() =>
            {
                // The switched window normally closed itself after the menu, so it is closed only
                // if it still exists.
                if (mfrmSwitched != null && !mfrmSwitched.IsDisposed) { mfrmSwitched.Close(); }
                if (mfrmMarlin != null) { mfrmMarlin.Close(); }
            });
            // Switching back comes before the statics are restored, so the shared window is the
            // one the later tests use.
            App.Use(mfrmShared);
            File.WriteAllText(mstrFirmwareFileSpec, mstrFirmware);
            if (!mblnLastPortFileExisted) { File.Delete(mstrLastPortFileSpec); }
            App.Do(() =>
            {
                for (int i = 0; i < mfldarrStatics.Length; i++)
                {
                    Array arrNow = mfldarrStatics[i].GetValue(null) as Array;
                    // An array of unchanged length is refilled in place, so anything still holding
                    // that array sees the old contents. A null array, or one of another length, is
                    // put back by assigning the saved value.
                    if (arrNow != null && mobjarrStatics[i] != null && arrNow.Length == ((Array)mobjarrStatics[i]).Length)
                    {
                        Array.Copy((Array)mobjarrStatics[i], arrNow, arrNow.Length);
                    }
                    else
                    {
                        mfldarrStatics[i].SetValue(null, mobjarrStatics[i]);
                    }
                }
            });
        }
    }

    public class MarlinTests : IClassFixture<MarlinWindow>
    {
        readonly MarlinWindow mWindow;

        public MarlinTests(MarlinWindow window)
        {
            mWindow = window;
            // Connect runs before every test, so each test starts from a fresh connection.
            Controller.Connect(true);
            // The user goes on once the start-up has shown the version and the temperatures.
            App.WaitFor(() => App.Get<string>("mstrMarlinVersion") != "" && App.Get<string>("mstrHotBedTemp") != "");
        }

        // The M105 button of the quick commands, pressed until the condition holds.
        static bool ReadTemperaturesUntil(Func<bool> condition)
        {
            // Up to 20 presses with 500 ms waits gives the condition about 10 s to hold; false
            // means it never did.
            for (int i = 0; i < 20; i++)
            {
                SerialTests.ClickQuickCommand(8);
                if (App.WaitFor(condition, 500)) { return true; }
            }
            return false;
        }

        /// <summary>
        /// The temperatures are kept as whole-number strings, so Convert.ToInt32 parses them; an
        /// empty string would throw.
        /// </summary>
        static int HotEndTemp() { return Convert.ToInt32(App.Get<string>("mstrHotEndTemp")); }
        static int HotBedTemp() { return Convert.ToInt32(App.Get<string>("mstrHotBedTemp")); }

        [Fact]
        public void FirmwareMenuMakesTheNextStartMarlin()
        {
            // The first window closed itself after the firmware switch.
            Assert.True(App.Do(() => mWindow.mfrmSwitched.IsDisposed));
            // The menu stored 1, the Marlin choice, which mintFirmware reflects at the next start.
            Assert.Equal("1", File.ReadAllText(App.Get<string>("mstrFirmwareFilespec")));
            Assert.Equal(1, App.Get<int>("mintFirmware"));
            Assert.True(App.Do(() => App.Get<Panel>("pnlMarlin").Visible));
            // 250000 must be among the baud rates offered in Marlin mode.
            Assert.Contains(250000, App.Do(() => App.Get<ComboBox>("cboBaudRate").Items.Cast<int>().ToArray()));
        }

        [Fact]
        public void ConnectShowsTheVersionAndTheTemperatures()
        {
            Assert.True(App.WaitFor(() => App.Get<string>("mstrMarlinVersion") == "2.0.9.3"));
            Assert.True(App.WaitFor(() => App.Get<string>("mstrHotEndTemp") != "" && App.Get<string>("mstrHotBedTemp") != ""));
        }

        [Fact]
        public void SettingsButtonReadsTheMaximumFeedRates()
        {
            SerialTests.ClickQuickCommand(4);
            // The test waits on Y and then reads X and Z, which are filled from the same reply.
            Assert.True(App.WaitFor(() => App.Get<TextBox>("txtMotorSpeedY").Text == "250"));
            Assert.Equal("300", App.Get<TextBox>("txtMotorSpeedX").Text);
            Assert.Equal("5", App.Get<TextBox>("txtMotorSpeedZ").Text);
            // The first three entries of mintarrMotorSpeed hold the same values as the text boxes,
            // as numbers.
            Assert.Equal(new[] { 300, 250, 5 }, App.Get<int[]>("mintarrMotorSpeed").Take(3).ToArray());
        }

        [Fact]
        public void HotEndClimbsTowardItsTemperatureAndCoolsWhenOff()
        {
            // The right half of each on/off picture turns the heater on and the left half turns it
            // off; the clicks sit 5 px inside those halves.
            int intHalf = App.Do(() => App.Get<PictureBox>("picMarlinHotEndButtons").Width) / 2;
            App.Do(() => App.Get<TextBox>("txtMarlinHotEndTemp").Text = "200");
            App.Call("picMarlinHotEndButtons_MouseDown", null, App.Click(intHalf + 5, 5));
            try
            {
                Assert.Equal(1, App.Get<int>("mintHotEndOnOff"));
                // The hot end must pass 100 on its way to 200 without overshooting: a reading of
                // 201 or more fails.
                Assert.True(ReadTemperaturesUntil(() => HotEndTemp() > 100));
                Assert.True(HotEndTemp() < 201);
            }
            finally
            {
                App.Call("picMarlinHotEndButtons_MouseDown", null, App.Click(5, 5));
            }
            Assert.Equal(0, App.Get<int>("mintHotEndOnOff"));
            int intHottest = HotEndTemp();
            // Turning it off must bring a reading more than 10 below the last one taken while it
            // was on.
            Assert.True(ReadTemperaturesUntil(() => HotEndTemp() < intHottest - 10));
        }

        [Fact]
        public void HotBedClimbsTowardItsTemperatureAndCoolsWhenOff()
        {
            int intHalf = App.Do(() => App.Get<PictureBox>("picMarlinHotBedButtons").Width) / 2;
            // The bed is judged from its own starting reading, since its target of 90 may take
            // longer to reach than the test waits.
            int intStart = HotBedTemp();
            App.Do(() => App.Get<TextBox>("txtMarlinHotBedTemp").Text = "90");
            App.Call("picMarlinHotBedButtons_MouseDown", null, App.Click(intHalf + 5, 5));
            try
            {
                Assert.Equal(1, App.Get<int>("mintHotBedOnOff"));
                Assert.True(ReadTemperaturesUntil(() => HotBedTemp() > intStart + 5));
            }
            finally
            {
                App.Call("picMarlinHotBedButtons_MouseDown", null, App.Click(5, 5));
            }
            Assert.Equal(0, App.Get<int>("mintHotBedOnOff"));
            int intHottest = HotBedTemp();
            Assert.True(ReadTemperaturesUntil(() => HotBedTemp() < intHottest));
        }

        [Fact]
        public void FanButtonsTurnTheFanOnAndOff()
        {
            int intHalf = App.Do(() => App.Get<PictureBox>("picMarlinFanButtons").Width) / 2;
            App.Call("picMarlinFanButtons_MouseDown", null, App.Click(intHalf + 5, 5));
            Assert.Equal(1, App.Get<int>("mintFanOnOff"));
            App.Call("picMarlinFanButtons_MouseDown", null, App.Click(5, 5));
            Assert.Equal(0, App.Get<int>("mintFanOnOff"));
        }

        [Fact]
        public void SdCardListsSelectsAndPrintsAFile()
        {
            // The SD picture holds four buttons of equal width; button n is clicked at n × quarter
            // + 5 px.
            int intQuarter = App.Do(() => App.Get<PictureBox>("picMarlinSDCardButtons").Width) / 4;
            Action<int> ClickSDCard = intButton => App.Call("picMarlinSDCardButtons_MouseDown", null, App.Click(intButton * intQuarter + 5, 5));
            ListBox lstFiles = App.Get<ListBox>("lstMarlinSDFiles");
            ClickSDCard(0);
            try
            {
                Assert.True(App.Do(() => App.Get<Panel>("pnlMarlinSDFiles").Visible));
                // Button 0 opens the file list, and the card lists three files, each shown as name
                // and size.
                Assert.True(App.WaitFor(() => lstFiles.Items.Count == 3));
                Assert.Equal("LOGO.GCO 8874", App.Do(() => lstFiles.Items[1].ToString()));
                // The list must not cover the buttons a user clicks next.
                Assert.Equal("pnlMarlin", App.Do(() =>
                {
                    Control picButtons = App.Get<PictureBox>("picMarlinSDCardButtons");
                    // The select button's position is converted into pnlMain coordinates by adding
                    // its parent's location; the control found there must be the Marlin panel, not
                    // the file list.
                    Point ptSelect = picButtons.Parent.Location + (Size)picButtons.Location + new Size(intQuarter + 5, 5);
                    return App.Get<Panel>("pnlMain").GetChildAtPoint(ptSelect).Name;
                }));
                App.Do(() => lstFiles.SelectedIndex = 1);
                ClickSDCard(1);
                // Select (button 1) opens the chosen file on the card, and the reply echoes its
                // name.
                Assert.True(App.WaitFor(() => SerialTests.DataRecd().Contains("File opened: LOGO.GCO")));
                string strX = App.Get<Label>("lblXPos").Text;
                ClickSDCard(2);
                // Print (button 2) is confirmed by the X meter leaving the value it had before.
                Assert.True(App.WaitFor(() => App.Get<Label>("lblXPos").Text != strX));
            }
            finally
            {
                // Button 3 runs before the list is closed with button 0, so the print does not go
                // on into later tests.
                ClickSDCard(3);
                ClickSDCard(0);
            }
            Assert.False(App.Do(() => App.Get<Panel>("pnlMarlinSDFiles").Visible));
        }

        [Fact]
        public void TypedMoveAndJogButtonMoveThePrinter()
        {
            App.Do(() => App.Get<TextBox>("txtCommand").Text = "G90");
            // Each Enter on the command box sends that line, so G90 puts the printer in absolute
            // mode before the move.
            App.Call("txtCommand_KeyDown", null, new KeyEventArgs(Keys.Enter));
            App.Do(() => App.Get<TextBox>("txtCommand").Text = "G0 X5 Y3");
            App.Call("txtCommand_KeyDown", null, new KeyEventArgs(Keys.Enter));
            // In Marlin mode the meters show two decimals.
            Assert.True(App.WaitFor(() => App.Get<Label>("lblXPos").Text == "5.00" && App.Get<Label>("lblYPos").Text == "3.00"));
            // Button 2 of the jog pad moves X up.
            Rectangle rectButton = App.Get<Rectangle[]>("mRectT1Buttons")[2];
            // The jog button is clicked at the centre of its rectangle.
            App.Call("picT1Transport_MouseDown", null, App.Click(rectButton.X + rectButton.Width / 2, rectButton.Y + rectButton.Height / 2));
            // Only X may change; Y keeps the 3.00 of the typed move.
            Assert.True(App.WaitFor(() => Convert.ToDouble(App.Get<Label>("lblXPos").Text) > 5));
            Assert.Equal("3.00", App.Get<Label>("lblYPos").Text);
        }

        [Fact]
        public void PurgeNozzleRunsPurgeNozzleTxtBeforeThePrint()
        {
            Rectangle rectBox = App.Get<Rectangle>("mRectchkPurgeBox");
            MouseEventArgs mevBox = App.Click(rectBox.X + rectBox.Width / 2, rectBox.Y + rectBox.Height / 2);
            // A click at the centre of the box toggles the purge setting; the same click in the
            // finally block turns it off again.
            App.Call("picChkPurgeNozzle_MouseDown", null, mevBox);
            Assert.Equal(1, App.Get<int>("mintPurgeNozzle"));
            App.Do(() => App.Get<TextBox>("txtGCode").Text = "G90\r\nG01 X4 F3000\r\n");
            // The program is loaded from the text box before recording starts, so only what the
            // run sends is recorded.
            App.Call("picGCodeTextListClear_MouseDown", null, GCodeRunTests.Button("picCNCDrawNet", 4, 3));
            System.Collections.Generic.List<string> lstSent = new System.Collections.Generic.List<string>();
            Action stopRecording = GCodeRunTests.RecordLinesSent(lstSent, new System.Collections.Generic.List<string>());
            try
            {
                App.Call("picPlayPauseStopToolbar_MouseDown", null, GCodeRunTests.Button("picPlayPauseStopToolbar", 4, 0));
                Assert.True(App.WaitFor(() => App.Get<int>("mintRunningGCode") == 0 && App.Get<Label>("lblXPos").Text == "4.00", 20000));
            }
            finally
            {
                stopRecording();
                App.Call("picChkPurgeNozzle_MouseDown", null, mevBox);
            }
            // The purge lines go out before the program, and lines starting with a semicolon are
            // left out of the comparison.
            Assert.Equal(new[] { "M83", "G01 E15 F120", "G01 E-1 F1800", "G90", "G01 X4 F3000" }, lstSent.Where(s => !s.StartsWith(";")));
        }

        /// <summary>
        /// Marlin's replies (frmMain.GCodeSendAndStatus.cs): the M114 position, the temperatures
        /// of an M105 "ok", the version in FIRMWARE_NAME, the maximum feed rates of an M203 line.
        /// </summary>
        [Fact]
        public void MarlinRepliesGiveThePositionTemperaturesVersionAndFeedRates()
        {
            string[] strarrShown = { "mstrMarlinVersion", "mstrHotEndTemp", "mstrHotBedTemp" };
            // The shown strings and the speed array are saved here, because the replies below
            // overwrite them.
            string[] strarrWas = Array.ConvertAll(strarrShown, s => App.Get<string>(s));
            int[] intarrSpeeds = (int[])App.Get<int[]>("mintarrMotorSpeed").Clone();
            try
            {
                App.Do(() =>
                {
                    // The second element of args receives the method's by-reference result after
                    // the call.
                    object[] args = { "X:1.50 Y:-2.25 Z:0.30 E:4.00 Count X:120 Y:-180 Z:120", 0 };
                    App.Call("GetXYZEBufferCountAndUpdateMetersInMarlin", args);
                    // A position line gives 1 and fills the four MPos strings as sent, with E in
                    // the A meter.
                    Assert.Equal(1, args[1]);
                    Assert.Equal(new[] { "1.50", "-2.25", "0.30", "4.00" }, new[] { App.Get<string>("mstrMPosX"), App.Get<string>("mstrMPosY"), App.Get<string>("mstrMPosZ"), App.Get<string>("mstrMPosA") });
                    args = new object[] { "echo:busy: processing", 0 };
                    App.Call("GetXYZEBufferCountAndUpdateMetersInMarlin", args);
                    // A busy echo gives 0.
                    Assert.Equal(0, args[1]);

                    // The last command sent decides how a reply is read; with M105 the ok line is
                    // taken as temperatures.
                    App.Set("mstrLastCommandSent", "M105");
                    App.Call("ProcessMarlinCommandsReceived", "ok T:201.30 /200.00 B:60.20 /60.00 @:0 B@:0");
                    // The measured values before each slash are kept as whole numbers: 201.30
                    // becomes "201" and 60.20 becomes "60".
                    Assert.Equal("201", App.Get<string>("mstrHotEndTemp"));
                    Assert.Equal("60", App.Get<string>("mstrHotBedTemp"));

                    App.Call("ProcessMarlinCommandsReceived", "FIRMWARE_NAME:Marlin 2.1.2.1 (Github) SOURCE_CODE_URL:x PROTOCOL_VERSION:1.0");
                    // The version is the word after "Marlin" in FIRMWARE_NAME.
                    Assert.Equal("2.1.2.1", App.Get<string>("mstrMarlinVersion"));

                    App.Call("ProcessMarlinCommandsReceived", "echo:  M203 X500.00 Y400.00 Z8.00 E50.00\r\n");
                    // The M203 line fills X, Y, Z and E in that order, and the Y box shows its
                    // value.
                    Assert.Equal(new[] { 500, 400, 8, 50 }, App.Get<int[]>("mintarrMotorSpeed").Take(4).ToArray());
                    Assert.Equal("400", App.Get<TextBox>("txtMotorSpeedY").Text);
                });
            }
            finally
            {
                App.Do(() =>
                {
                    for (int i = 0; i < strarrShown.Length; i++) { App.Set(strarrShown[i], strarrWas[i]); }
                    // The saved speeds are copied back into the same array rather than assigning a
                    // new one.
                    Array.Copy(intarrSpeeds, App.Get<int[]>("mintarrMotorSpeed"), intarrSpeeds.Length);
                });
            }
        }
    }
}
