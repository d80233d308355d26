/*
 * Runs macros, probing and batch jobs through the main window against the controller, and puts the
 * machine back where each test found it. Moves and waits go through the same helpers: MoveTo types
 * a G0 line and blocks on WaitForMeters, which needs matching meters, an Idle status and no run.
 * The batch tests snapshot the five batch boxes, open a throwaway file with OpenBatch and always
 * end with CloseBatch, which reopens Sample.ngc. Where a test moves the work zero, its finally
 * block types a G10 L20 that restores it, so later tests read the same coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using static IxneRio.Tests.GCodeRunTests;

namespace IxneRio.Tests
{
    /// <summary>
    /// Macros, probing and batch jobs against the controller stand-in. The batch tests put the
    /// work zero back where it was.
    /// </summary>
    public class MacroBatchTests
    {
        /// <summary>
        /// The box order is the order of BatchJob.txt and of every values array below: count, rows,
        /// columns, X spacing, Y spacing.
        /// </summary>
        static readonly string[] mstrarrBatchBoxes = { "txtBatchCount", "txtBatchJobRows", "txtBatchJobCols", "txtBatchJobWidth", "txtBatchJobHeight" };

        /// <summary>Waits until the meters read X, Y and Z with the machine idle and no run going.</summary>
        static bool WaitForMeters(string strX, string strY, string strZ)
        {
            // All five conditions must hold together; a meter match while a run is still going is
            // not enough. It gives up after 30 s and returns false instead of throwing.
            return App.WaitFor(() => App.Get<Label>("lblXPos").Text == strX && App.Get<Label>("lblYPos").Text == strY && App.Get<Label>("lblZPos").Text == strZ
                && App.Get<string>("mstrGRBLStatus") == "Idle" && App.Get<int>("mintRunningGCode") == 0, 30000);
        }

        static void MoveTo(string strX, string strY, string strZ)
        {
            Type("G0 X" + strX + " Y" + strY + " Z" + strZ);
            // The wait's result is ignored here; callers that must be sure of the position assert
            // on WaitForMeters themselves.
            WaitForMeters(strX, strY, strZ);
        }

        static string[] BatchBoxes()
        {
            // The boxes are read on the UI thread, in the order of mstrarrBatchBoxes.
            return App.Do(() => mstrarrBatchBoxes.Select(s => App.Get<TextBox>(s).Text).ToArray());
        }

        static void SetBatchBoxes(params string[] strarrValues)
        {
            // Exactly five values are written; fewer than five throws IndexOutOfRangeException.
            App.Do(() => { for (int i = 0; i < 5; i++) { App.Get<TextBox>(mstrarrBatchBoxes[i]).Text = strarrValues[i]; } });
        }

        [Fact]
        public void MacroListOpensAMacroAndADoubleClickRunsIt()
        {
            Controller.Connect();
            WaitForIdleMachine(30000);
            ShowView(1);
            ListBox lstMacroFiles = App.Get<ListBox>("lstMacroFiles");
            // The four macros must be in the list before any other step.
            Assert.True(App.Do(() => new[] { "Homing.txt", "M1.txt", "ProbeZ.txt", "ProbeXYZ.txt" }.All(s => lstMacroFiles.Items.Contains(s))));
            // Clearing the selection first makes the M2.txt assignment a real change, so the
            // list's selection handler loads the file even if M2.txt was already selected.
            App.Do(() => { lstMacroFiles.SelectedIndex = -1; lstMacroFiles.SelectedItem = "M2.txt"; });
            string strText = File.ReadAllText(DataDir + "Macros/M2.txt");
            Assert.Equal(strText, App.Get<TextBox>("txtMCode").Text);
            // Each line of M2.txt becomes one of the four entries in lstMCode.
            Assert.Equal(4, App.Do(() => App.Get<ListBox>("lstMCode").Items.Count));

            // The macro is expected to raise Z by 5 from wherever it is: a meter of 1.250 gives
            // "6.250", formatted like the label with three decimals and a period.
            string strZ = (JogTests.Meter("Z") + 5).ToString("0.000", CultureInfo.InvariantCulture);
            App.Call("lstMacroFiles_DoubleClick", null, EventArgs.Empty);
            // X and Y are read at call time, so they must stay where they were while Z rises.
            Assert.True(WaitForMeters(App.Get<Label>("lblXPos").Text, App.Get<Label>("lblYPos").Text, strZ));
            // The selection ends on index 3, the last of the four macro lines.
            Assert.Equal(3, App.Do(() => App.Get<ListBox>("lstMCode").SelectedIndex));
            ShowView(0);
        }

        [Fact]
        public void MacroButtonM3RunsM3TxtToTheWorkZero()
        {
            Controller.Connect();
            MoveTo("10.000", "10.000", "5.000");
            App.Call("picMacros_MouseDown", null, Button("picMacros", 3, 2));
            Assert.Equal(File.ReadAllText(DataDir + "Macros/M3.txt"), App.Get<TextBox>("txtMCode").Text);
            // M3.txt ends at the work zero from the 10, 10, 5 start.
            Assert.True(WaitForMeters("0.000", "0.000", "0.000"));
            ShowView(0);
        }

        [Fact]
        public void HomingQuickCommandRunsHomingTxtToTheMachineZero()
        {
            Controller.Connect();
            MoveTo("10.000", "10.000", "5.000");
            // The meters show the machine position (the MPos button).
            App.Call("picMPOSWPOSToolbar_MouseDown", null, Button("picMPOSWPOSToolbar", 2, 1));
            try
            {
                App.Call("picQuickCommandsToolbar_MouseDown", null, Button("picQuickCommandsToolbar", 12, 8));
                Assert.Equal(File.ReadAllText(DataDir + "Macros/Homing.txt"), App.Get<TextBox>("txtMCode").Text);
                // Homing.txt ends at machine zero, which the meters show in MPos mode.
                Assert.True(WaitForMeters("0.000", "0.000", "0.000"));
            }
            finally
            {
                // The meters go back to work positions in every case, because other tests compare
                // work coordinates.
                App.Call("picMPOSWPOSToolbar_MouseDown", null, Button("picMPOSWPOSToolbar", 2, 0));
                WaitForIdleMachine(5000);
                ShowView(0);
            }
        }

        [Fact]
        public void ProbeTypedByHandShowsItsResultAndTheZProbeButtonSetsZZeroOnTheSurface()
        {
            Controller.Connect();
            MoveTo("10.000", "10.000", "5.000");
            App.Call("picQuickCommandsToolbar_MouseDown", null, Button("picQuickCommandsToolbar", 12, 6));
            Type("G38.2 Z-20 F500");
            // The probe must report a hit: a PRB line whose flag after the colon is 1, within 10
            // s.
            Assert.True(App.WaitFor(() => Regex.IsMatch(App.Get<TextBox>("txtDataRecd").Text, @"\[PRB:[-.0-9]+,[-.0-9]+,[-.0-9]+,[-.0-9]+:1\]"), 10000));
            Assert.True(WaitForIdleMachine(10000));
            // This is the work Z of the surface under the old zero; it is used below to put that
            // zero back.
            string strSurfaceZ = App.Get<Label>("lblZPos").Text;
            MoveTo("10.000", "10.000", "5.000");
            try
            {
                // ProbeZ.txt: down to the surface, back off, down slowly, G10 L20 Z0 there.
                App.Call("picProbeOneAxisToZero_MouseDown", null, Button("picProbeOneAxisToZero", 4, 2));
                // After the macro the surface is Z 0 and X, Y are untouched.
                Assert.True(WaitForMeters("10.000", "10.000", "0.000"));
                Assert.Equal(0, App.Get<int>("mintProbingMode"));
            }
            finally
            {
                // At the surface the work Z now reads 0; setting it to the old reading restores
                // the previous zero. For example, a surface seen at -3.000 gives G10 L20 P1
                // Z-3.000.
                Type("G10 L20 P1 Z" + strSurfaceZ);
                MoveTo("10.000", "10.000", "5.000");
                ShowView(0);
            }
        }

        [Fact]
        public void BatchPanelSavesAndReopensItsSettings()
        {
            string strFile = DataDir + "BatchJobs/BatchJob.txt";
            // null means the file did not exist, and the finally block deletes it again.
            string strSaved = File.Exists(strFile) ? File.ReadAllText(strFile) : null;
            string[] strarrBoxes = BatchBoxes();
            try
            {
                App.Call("picBatchJobPanelOnOff_Click", null, EventArgs.Empty);
                Assert.True(App.Get<Panel>("pnlBatchJob").Visible);
                SetBatchBoxes("4", "2", "2", "25", "35");
                App.Call("picSaveBatchJob_Click", null, EventArgs.Empty);
                // Saving writes one "Name = value" line per box in box order.
                Assert.Equal(new[] { "Batch Count = 4", "Rows = 2", "Columns = 2", "X Spacing = 25", "Y Spacing = 35" }, File.ReadAllLines(strFile));
                App.Call("picBatchJobPanelOnOff_Click", null, EventArgs.Empty);
                Assert.False(App.Get<Panel>("pnlBatchJob").Visible);

                // Overwriting the boxes while the panel is hidden proves that reopening it reloads
                // them from the file.
                SetBatchBoxes("1", "1", "1", "1", "1");
                App.Call("picBatchJobPanelOnOff_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "4", "2", "2", "25", "35" }, BatchBoxes());
            }
            finally
            {
                App.Call("picCloseBatchJoblPanel_Click", null, EventArgs.Empty);
                SetBatchBoxes(strarrBoxes);
                // The settings file is restored byte for byte, or removed if the test created it.
                if (strSaved == null) { File.Delete(strFile); } else { File.WriteAllText(strFile, strSaved); }
            }
        }

        /// <summary>Opens a file of the G-code given with the batch panel set to the count, rows, columns and spacings given.</summary>
        static void OpenBatch(string strGCode, params string[] strarrBoxes)
        {
            // The job goes in a file of its own so that Sample.ngc is never changed.
            File.WriteAllText(DataDir + "GCodeFiles/zzBatch.ngc", strGCode);
            OpenGCodeFile("zzBatch.ngc");
            // The panel button toggles, so this assumes the panel was closed before the call.
            App.Call("picBatchJobPanelOnOff_Click", null, EventArgs.Empty);
            SetBatchBoxes(strarrBoxes);
        }

        /// <summary>Closes the batch panel, puts its boxes back and opens Sample.ngc again.</summary>
        static void CloseBatch(string[] strarrBoxes)
        {
            App.Call("picCloseBatchJoblPanel_Click", null, EventArgs.Empty);
            SetBatchBoxes(strarrBoxes);
            File.Delete(DataDir + "GCodeFiles/zzBatch.ngc");
            OpenGCodeFile("Sample.ngc");
        }

        [Fact]
        public void FifteenPartBatchArrivesWholeAtEachPlace()
        {
            Controller.Connect();
            WaitForIdleMachine(30000);
            string[] strarrBoxes = BatchBoxes();
            List<string> lstSent = new List<string>();
            Action stopRecording = RecordLinesSent(lstSent, new List<string>());
            string strLog;
            // The log is drained so that only this batch's traffic is checked below.
            while (Controller.Log.TryDequeue(out strLog)) { }
            try
            {
                OpenBatch("(Tiny)\r\nG90 G00 X2 Y2\r\nG01 X6 Y3 F900\r\nG00 X0 Y0\r\n", "15", "5", "3", "30", "25");
                App.Call("picStartBatchJob_Click", null, EventArgs.Empty);
                // The batch counts as done when batch mode is off, no run is going and the machine
                // is Idle; fifteen parts get up to 120 s.
                Assert.True(App.WaitFor(() => App.Get<int>("mintBatchMode") == 0 && App.Get<int>("mintRunningGCode") == 0 && App.Get<string>("mstrGRBLStatus") == "Idle", 120000));

                // Three lines a part: the comment line is not sent.
                Assert.Equal(45, lstSent.Count);
                // The stand-in got every line whole: no error, and the move to each next place.
                string[] strarrLog = Controller.Log.ToArray();
                Assert.DoesNotContain(strarrLog, s => s.Contains("error:"));
                // Each next place is the move right after the G10 that puts the work zero back.
                List<string> lstPlaces = new List<string>();
                for (int i = 1; i < strarrLog.Length; i++)
                {
                    // Only a G01 that comes right after a work-zero G10 counts as a place. The
                    // first part runs at the starting zero without such a G10, so 15 parts give 14
                    // places.
                    if (strarrLog[i - 1].StartsWith("> 'G10 L20 P1 ") && strarrLog[i].StartsWith("> 'G01 ")) { lstPlaces.Add(Regex.Match(strarrLog[i], @"G01 X\d+ Y\d+").Value); }
                }
                // Places fill the three columns of each row before moving up a row: i = 4 gives
                // X30 Y25, and i = 14 gives X60 Y100.
                Assert.Equal(Enumerable.Range(1, 14).Select(i => "G01 X" + (i % 3 * 30) + " Y" + (i / 3 * 25)), lstPlaces);
                // The work zero is back on the first place: the last part ended at its X0 Y0.
                Assert.True(App.WaitFor(() => App.Get<Label>("lblXPos").Text == "60.000" && App.Get<Label>("lblYPos").Text == "100.000", 3000));
            }
            finally
            {
                stopRecording();
                CloseBatch(strarrBoxes);
            }
        }

        [Fact]
        public void StopBatchEndsTheBatchInItsSecondPart()
        {
            Controller.Connect();
            WaitForIdleMachine(30000);
            string[] strarrBoxes = BatchBoxes();
            List<string> lstSent = new List<string>();
            Action stopRecording = RecordLinesSent(lstSent, new List<string>());
            try
            {
                // Three 5 mm moves, 4 parts, 2 x 2, 30 mm apart.
                OpenBatch("G90\r\nG00 Z1\r\nG01 X5 Y0 F3000\r\nG01 X5 Y5\r\nG01 X0 Y5\r\n", "4", "2", "2", "30", "30");
                // When the second part (one part already printed) has reached its third line, stop
                // is pressed from inside the run.
                WhenRunShows(() => App.Get<int>("mintBatchPrintedCount") == 1 && App.Get<ListBox>("lstGCode").SelectedIndex >= 2, () => App.Call("picStopBatchJob_Click", null, EventArgs.Empty));
                App.Call("picStartBatchJob_Click", null, EventArgs.Empty);
                Assert.True(WaitForIdleMachine(60000));
                // WaitFor on false is a fixed 1 s pause, so that any line sent late would still be
                // counted below.
                App.WaitFor(() => false, 1000);

                // That is five lines of the first part plus the second part's lines up to index 2:
                // 5 + 3 = 8.
                Assert.Equal(8, lstSent.Count);
                Assert.Equal(0, App.Get<int>("mintBatchMode"));
                Assert.Equal("Stopped", App.Get<TextBox>("txtControllerState").Text);
            }
            finally
            {
                stopRecording();
                CloseBatch(strarrBoxes);
                // The work zero stayed on the second place, X30 Y0 from where it was: put it back.
                Type("G10 L20 P1 X" + (JogTests.Meter("X") + 30).ToString(CultureInfo.InvariantCulture) + " Y" + App.Get<Label>("lblYPos").Text);
                WaitForIdleMachine(5000);
            }
        }

        [Fact]
        public void BatchPlacesFillRowByRowUpToTheCountFromTheFilesLastXY()
        {
            Controller.Connect();
            WaitForIdleMachine(30000);
            string[] strarrBoxes = BatchBoxes();
            try
            {
                ShowView(0);
                // The job is typed into the text box rather than opened from a file, so no file is
                // left behind.
                App.Do(() => App.Get<TextBox>("txtGCode").Text = "G90\r\nG01 X7 F3000\r\nG01 Y9\r\n");
                App.Call("picGCodeTextListClear_MouseDown", null, Button("picCNCDrawNet", 4, 3));
                SetBatchBoxes("3", "2", "2", "10", "20");
                // Start and stop run in one UI-thread call, so the places are worked out but the
                // machine never runs the job.
                App.Do(() =>
                {
                    App.Call("picStartBatchJob_Click", null, EventArgs.Empty);
                    App.Call("picStopBatchJob_Click", null, EventArgs.Empty);
                });
                Assert.Equal(3, App.Get<int>("mintBatchCount"));
                // With a count of 3 and two columns, the third place starts the second row: (0,0),
                // (10,0), (0,20).
                Assert.Equal(new[] { new PointF(0, 0), new PointF(10, 0), new PointF(0, 20) }, App.Get<PointF[]>("mfltarrBatchPrintLocation").Take(3));
                // The file's last X and Y come from separate lines, X7 and then Y9.
                Assert.Equal(7, App.Get<double>("mdblLastXInGcode"));
                Assert.Equal(9, App.Get<double>("mdblLastYInGcode"));
            }
            finally
            {
                SetBatchBoxes(strarrBoxes);
                WaitForIdleMachine(5000);
                OpenGCodeFile("Sample.ngc");
            }
        }
    }
}
