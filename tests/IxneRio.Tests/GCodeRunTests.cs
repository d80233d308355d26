using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IxneRio.Tests
{
    /// <summary>
    /// G-code files and runs: the file list, the views, a run of Sample.ngc against the controller
    /// stand-in with pause, resume and stop, search and object stepping, and the rules of what a
    /// run sends and when.
    /// </summary>
    public class GCodeRunTests
    {
        internal const string DataDir = "/usr/share/IxneRio/";

        /// <summary>A click in the middle of button intButton of intCount buttons side by side.</summary>
        internal static MouseEventArgs Button(string strPicture, int intCount, int intButton)
        {
            int intWidth = App.Get<PictureBox>(strPicture).Width;
            return App.Click(intWidth * (2 * intButton + 1) / (2 * intCount), 5);
        }

        /// <summary>Clicks the G-code (0) or macro (1) box of the view switch.</summary>
        internal static void ShowView(int intMCode)
        {
            Rectangle rect = App.Get<Rectangle>(intMCode == 0 ? "mRectchkGCodeMCodeBox" : "mRectchkGCodeMCodeBox2");
            App.Call("picGCodeMCode_MouseDown", null, App.Click(rect.X + rect.Width / 2, rect.Y + rect.Height / 2));
        }

        /// <summary>Clicks a file of the G-code list (after clearing the selection, so it loads).</summary>
        internal static void OpenGCodeFile(string strName)
        {
            ShowView(0);
            App.Call("RefreshGCodeFileList");
            App.Do(() =>
            {
                ListBox lstGCodeFiles = App.Get<ListBox>("lstGCodeFiles");
                lstGCodeFiles.SelectedIndex = -1;
                lstGCodeFiles.SelectedItem = strName;
            });
        }

        internal static void Type(string strCommand)
        {
            App.Do(() => App.Get<TextBox>("txtCommand").Text = strCommand);
            App.Call("txtCommand_KeyDown", null, new KeyEventArgs(Keys.Enter));
        }

        internal static bool WaitForIdleMachine(int intMilliseconds)
        {
            // A status polled after the last command, not the Idle from before it.
            App.WaitFor(() => false, 700);
            return App.WaitFor(() => App.Get<int>("mintRunningGCode") == 0 && App.Get<string>("mstrGRBLStatus") == "Idle", intMilliseconds);
        }

        /// <summary>
        /// Keeps each line a run sends (RunNextGCodeLine shows it in the command box as it sends
        /// it) and the command sent just before it, until the returned action stops recording.
        /// </summary>
        internal static Action RecordLinesSent(List<string> lstSent, List<string> lstSentBefore)
        {
            TextBox txtCommand = App.Get<TextBox>("txtCommand");
            EventHandler handler = (s, e) =>
            {
                if (txtCommand.Text == "") { return; }
                lstSent.Add(txtCommand.Text);
                lstSentBefore.Add(App.Get<string>("mstrLastCommandSent"));
            };
            App.Do(() => { txtCommand.Text = ""; txtCommand.TextChanged += handler; });
            return () => App.Do(() => txtCommand.TextChanged -= handler);
        }

        /// <summary>
        /// Runs act once, on the window's thread, when the run shows a line and the condition holds.
        /// A user's click lands there between two replies; the test thread can't get in while the
        /// run goes, since the replies are handled inside the run's own waits.
        /// </summary>
        internal static void WhenRunShows(Func<bool> condition, Action act)
        {
            ListBox lstGCode = App.Get<ListBox>("lstGCode");
            EventHandler handler = null;
            handler = (s, e) =>
            {
                if (!condition()) { return; }
                lstGCode.SelectedIndexChanged -= handler;
                act();
            };
            App.Do(() => lstGCode.SelectedIndexChanged += handler);
        }

        [Fact]
        public void FileListShowsTheFolderAndOpensAFileIntoTextAndList()
        {
            string strLastFiles = File.ReadAllText(DataDir + "Settings/LastFilesOpened.txt");
            try
            {
                // Refresh lists a file just put in the folder.
                File.WriteAllText(DataDir + "GCodeFiles/zzNew.ngc", "G0 X1\r\n");
                ShowView(0);
                App.Call("picCancelSetDirViewer_MouseDown", null, Button("picCancelSetDirViewer", 4, 2));
                Assert.True(App.Do(() => App.Get<ListBox>("lstGCodeFiles").Items.Contains("zzNew.ngc")));

                // Typing "s" picks Sample.ngc, which opens.
                App.Do(() => App.Get<ListBox>("lstGCodeFiles").SelectedIndex = -1);
                App.Call("LstGCodeFiles_KeyPress", null, new KeyPressEventArgs('s'));
                string strText = File.ReadAllText(DataDir + "GCodeFiles/Sample.ngc");
                string[] strarrLines = strText.Split(new[] { "\r\n" }, StringSplitOptions.None).Take(35).ToArray();
                Assert.Equal(strText, App.Get<TextBox>("txtGCode").Text);
                Assert.Equal(strarrLines, App.Do(() => App.Get<ListBox>("lstGCode").Items.Cast<string>().ToArray()));
                Assert.Equal("GCode: 0 / 35", App.Get<Label>("lblGCodeLineIndexAndCount").Text);
                Assert.Equal(34, App.Get<ProgressBar>("progressBarRunGCode").Maximum);
                Assert.Contains("Sample.ngc", File.ReadAllText(DataDir + "Settings/LastFilesOpened.txt"));

                // A double-click opens it again over an edit.
                App.Do(() => App.Get<TextBox>("txtGCode").Text = "G91");
                App.Call("lstGCodeFiles_DoubleClick", null, EventArgs.Empty);
                Assert.Equal(strText, App.Get<TextBox>("txtGCode").Text);
            }
            finally
            {
                File.Delete(DataDir + "GCodeFiles/zzNew.ngc");
                App.Call("RefreshGCodeFileList");
                File.WriteAllText(DataDir + "Settings/LastFilesOpened.txt", strLastFiles);
            }
        }

        [Fact]
        public void ViewButtonsSwitchTextListAndMacroViewsAndAListClickFindsTheLine()
        {
            OpenGCodeFile("Sample.ngc");
            App.Call("picGCodeTextListClear_MouseDown", null, Button("picCNCDrawNet", 4, 1));
            Assert.True(App.Get<ListBox>("lstGCode").Visible);
            Assert.False(App.Get<TextBox>("txtGCode").Visible);

            // A click on line 8 of the list puts the text box's caret at the start of that line.
            App.Do(() => App.Get<ListBox>("lstGCode").SelectedIndex = 8);
            App.Call("lstGCode_Click", null, EventArgs.Empty);
            App.Call("picGCodeTextListClear_MouseDown", null, Button("picCNCDrawNet", 4, 0));
            Assert.True(App.Get<TextBox>("txtGCode").Visible);
            Assert.False(App.Get<ListBox>("lstGCode").Visible);
            Assert.StartsWith("G02 X5 Y30 I5 J0\r\n", App.Do(() => { TextBox txt = App.Get<TextBox>("txtGCode"); return txt.Text.Substring(txt.SelectionStart); }));

            ShowView(1);
            Assert.True(App.Get<ListBox>("lstMacroFiles").Visible && App.Get<TextBox>("txtMCode").Visible);
            Assert.False(App.Get<ListBox>("lstGCodeFiles").Visible || App.Get<TextBox>("txtGCode").Visible);
            ShowView(0);
            Assert.True(App.Get<ListBox>("lstGCodeFiles").Visible && App.Get<TextBox>("txtGCode").Visible);

            // Text-2-List takes an edit into the list; Clear empties both.
            App.Do(() => App.Get<TextBox>("txtGCode").Text = "G90\r\n\r\nG91\n");
            App.Call("picGCodeTextListClear_MouseDown", null, Button("picCNCDrawNet", 4, 3));
            Assert.Equal(new[] { "G90", "", "G91" }, App.Do(() => App.Get<ListBox>("lstGCode").Items.Cast<string>().ToArray()));
            App.Call("picGCodeTextListClear_MouseDown", null, Button("picCNCDrawNet", 4, 2));
            Assert.Equal(0, App.Do(() => App.Get<ListBox>("lstGCode").Items.Count));
            Assert.Equal("", App.Get<TextBox>("txtGCode").Text);
            OpenGCodeFile("Sample.ngc");
        }

        [Fact]
        public void SampleRunsToItsLastPointWithTheFeedOverride()
        {
            Controller.Connect();
            WaitForIdleMachine(30000);
            OpenGCodeFile("Sample.ngc");
            App.Call("picFeedRateAdjust_MouseDown", null, App.Click(App.Get<PictureBox>("picFeedRateAdjust").Width / 2, 5));
            double dblRate = App.Get<double>("mdblFeedRateAdjustmentRate");
            List<string> lstSent = new List<string>();
            Action stopRecording = RecordLinesSent(lstSent, new List<string>());
            try
            {
                App.Call("picPlayPauseStopToolbar_MouseDown", null, Button("picPlayPauseStopToolbar", 4, 0));
                Assert.True(WaitForIdleMachine(120000));
            }
            finally
            {
                stopRecording();
                App.Set("mdblFeedRateAdjustmentRate", 1.0);
            }

            // Every line but the comment went out, XY moves at the overridden feed.
            string strFeed = " F" + Math.Round(600 * dblRate);
            Assert.Equal(34, lstSent.Count);
            Assert.Equal("G21", lstSent[0]);
            Assert.Equal("G01 X0 Y5" + strFeed, lstSent[4]);
            Assert.Equal("G01 X0 Y25" + strFeed, lstSent[6]);
            Assert.Equal("G01 X50 Y40" + strFeed, lstSent[33]);
            Assert.Equal("Stopped", App.Get<TextBox>("txtControllerState").Text);
            Assert.Equal("GCode: 35 / 35", App.Get<Label>("lblGCodeLineIndexAndCount").Text);
            Assert.Equal(34, App.Get<ProgressBar>("progressBarRunGCode").Value);
            Assert.Equal("50.000", App.Get<Label>("lblXPos").Text);
            Assert.Equal("40.000", App.Get<Label>("lblYPos").Text);
            Assert.Equal("5.000", App.Get<Label>("lblZPos").Text);

            // A command typed after the run sends no program line with it.
            Type("G90");
            App.WaitFor(() => false, 1500);
            Assert.Equal("G90", App.Get<TextBox>("txtCommand").Text);
            Assert.Equal(34, App.Get<int>("mintGCodeRunLineIndex"));
        }

        [Fact]
        public void PauseHoldsTheRunResumeGoesOnAndStopEndsIt()
        {
            Controller.Connect();
            WaitForIdleMachine(30000);
            OpenGCodeFile("Sample.ngc");
            string[] strarrLines = App.Do(() => App.Get<ListBox>("lstGCode").Items.Cast<string>().ToArray());
            List<string> lstSent = new List<string>();
            Action stopRecording = RecordLinesSent(lstSent, new List<string>());
            try
            {
                WhenRunShows(() => App.Get<ListBox>("lstGCode").SelectedIndex >= 8, () => App.Call("picPlayPauseStopToolbar_MouseDown", null, Button("picPlayPauseStopToolbar", 4, 2)));
                App.Call("picPlayPauseStopToolbar_MouseDown", null, Button("picPlayPauseStopToolbar", 4, 0));
                Assert.True(WaitForIdleMachine(60000));
                int intSentBeforePause = lstSent.Count;
                App.WaitFor(() => false, 1000);
                Assert.Equal("Paused", App.Get<TextBox>("txtControllerState").Text);
                Assert.Equal(intSentBeforePause, lstSent.Count);
                // The click lands while line 8 or the one after it goes out; the run holds there.
                int intPausedAt = App.Get<ListBox>("lstGCode").SelectedIndex;
                Assert.InRange(intPausedAt, 8, 9);
                Assert.StartsWith(strarrLines[intPausedAt], lstSent.Last());

                WhenRunShows(() => App.Get<ListBox>("lstGCode").SelectedIndex >= 12, () => App.Call("picPlayPauseStopToolbar_MouseDown", null, Button("picPlayPauseStopToolbar", 4, 3)));
                App.Call("picPlayPauseStopToolbar_MouseDown", null, Button("picPlayPauseStopToolbar", 4, 1));
                Assert.True(WaitForIdleMachine(60000));
                Assert.StartsWith(strarrLines[intPausedAt + 1], lstSent[intSentBeforePause]);
                Assert.StartsWith(strarrLines[12], lstSent.Last());
                int intSentBeforeStop = lstSent.Count;
                App.WaitFor(() => false, 1000);
                Assert.Equal(intSentBeforeStop, lstSent.Count);
                Assert.Equal("Stopped", App.Get<TextBox>("txtControllerState").Text);
                Assert.Equal(0, App.Get<int>("mintRunningGCode"));

                // A command typed after the stop sends no program line with it.
                Type("G90");
                App.WaitFor(() => false, 1500);
                Assert.Equal("G90", App.Get<TextBox>("txtCommand").Text);
                Assert.Equal(intSentBeforeStop + 1, lstSent.Count);
            }
            finally
            {
                stopRecording();
            }
        }

        [Fact]
        public void SearchLineJumpObjectSteppingAndPositionToMeters()
        {
            OpenGCodeFile("Sample.ngc");
            App.Do(() => App.Get<TextBox>("txtCommand").Text = "LINE:10");
            App.Call("picSearch_MouseDown", null, App.Click(5, 5));
            Assert.Equal(10, App.Do(() => App.Get<ListBox>("lstGCode").SelectedIndex));
            // A line past the end of the file leaves the selection where it was.
            App.Do(() => App.Get<TextBox>("txtCommand").Text = "LINE:35");
            App.Call("picSearch_MouseDown", null, App.Click(5, 5));
            Assert.Equal(10, App.Do(() => App.Get<ListBox>("lstGCode").SelectedIndex));
            App.Do(() => App.Get<TextBox>("txtCommand").Text = "g02");
            App.Call("picSearch_MouseDown", null, App.Click(5, 5));
            Assert.Equal(12, App.Do(() => App.Get<ListBox>("lstGCode").SelectedIndex));

            // Next object from the top is the spindle stop (M5); previous from the last line too.
            int intSlot = App.Get<PictureBox>("picQuickCommandsToolbar").Width / 12;
            App.Do(() => App.Get<ListBox>("lstGCode").SelectedIndex = 0);
            App.Call("picPrevNextObject_MouseDown", null, App.Click(intSlot + 2, 5));
            Assert.Equal(33, App.Do(() => App.Get<ListBox>("lstGCode").SelectedIndex));
            App.Do(() => App.Get<ListBox>("lstGCode").SelectedIndex = 34);
            App.Call("picPrevNextObject_MouseDown", null, App.Click(2, 5));
            Assert.Equal(33, App.Do(() => App.Get<ListBox>("lstGCode").SelectedIndex));

            // The position at a line is the last X, Y and Z given at or above it; an axis never
            // given is left out, and a line above every move puts nothing in the box.
            string strSlot = "G10 L20 P" + App.Get<int>("mintWPOSSlotInUse");
            App.Do(() => App.Get<ListBox>("lstGCode").SelectedIndex = 8);
            App.Call("picGCodeLocationToMeters_MouseDown", null, App.Click(5, 5));
            Assert.Equal(strSlot + " X5 Y30 Z-0.5", App.Get<TextBox>("txtCommand").Text);
            App.Do(() => App.Get<ListBox>("lstGCode").SelectedIndex = 3);
            App.Call("picGCodeLocationToMeters_MouseDown", null, App.Click(5, 5));
            Assert.Equal(strSlot + " Z5", App.Get<TextBox>("txtCommand").Text);
            App.Do(() => App.Get<ListBox>("lstGCode").SelectedIndex = 1);
            App.Call("picGCodeLocationToMeters_MouseDown", null, App.Click(5, 5));
            Assert.Equal(strSlot + " Z5", App.Get<TextBox>("txtCommand").Text);
            App.Do(() => App.Get<TextBox>("txtCommand").Text = "");
        }

        [Fact]
        public void RunSendsCommandsOnlyAndWaitsForStatusOnlyAfterMoves()
        {
            Controller.Connect();
            WaitForIdleMachine(30000);
            ShowView(0);
            App.Do(() => App.Get<TextBox>("txtGCode").Text = "(header)\r\n\r\nG90\r\n// note\r\n  G01 X2 Y0 F3000 (right)\r\nAudio beep.mp3\nG01 X2 Y2 F3000(up)\r\n");
            App.Call("picGCodeTextListClear_MouseDown", null, Button("picCNCDrawNet", 4, 3));
            List<string> lstSent = new List<string>();
            List<string> lstSentBefore = new List<string>();
            Action stopRecording = RecordLinesSent(lstSent, lstSentBefore);
            try
            {
                App.Call("picPlayPauseStopToolbar_MouseDown", null, Button("picPlayPauseStopToolbar", 4, 0));
                Assert.True(WaitForIdleMachine(30000));
            }
            finally
            {
                stopRecording();
            }

            // Comments, blank lines and the Audio line are not sent, and a comment right after a
            // move's last digit leaves the digit; the Audio file is played.
            Assert.Equal(new[] { "G90", "G01 X2 Y0 F3000", "G01 X2 Y2 F3000" }, lstSent);
            Assert.Equal("beep.mp3", App.Do(() => ((WMPLib.WindowsMediaPlayer)typeof(frmMain).GetField("Player", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(App.Main)).URL));
            // The line after G90 goes on its "ok"; the line after a move waits for a status.
            Assert.Equal("G90", lstSentBefore[1]);
            Assert.Equal("?", lstSentBefore[2]);
            OpenGCodeFile("Sample.ngc");
        }
    }
}
