/*
 * Drives the app's auto-level features through App's get, set and call helpers and checks what
 * they do to controls, fields and files. Each test runs inside an AutoLevelState using block. Its
 * constructor copies the settings, map and probe-program files and the on-screen G-code, macro and
 * map-panel state. Its Dispose writes the files back, reloads settings and map from them and
 * resets the panels and flags. Enter types panel values as a user would. LoadMap writes a map file
 * whose eight header lines MapFileHeights skips. Tests that move or probe connect the controller
 * first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IxneRio.Tests
{
    /// <summary>
    /// Keeps what the auto-level jobs change (the settings, map and probe program files, the map
    /// in memory, the panel, the G-code and macro text, auto-level on/off) and puts it back.
    /// </summary>
    sealed class AutoLevelState : IDisposable
    {
        /// <summary>
        /// The four files the tests may rewrite. The paths are read from the app once, when the
        /// object is built. The probe program is the macros directory plus a fixed file name, which
        /// the probe test also reads.
        /// </summary>
        readonly string[] mstrarrFiles = { App.Get<string>("mstrAutoLevelSettingsFileSpec"), App.Get<string>("mstrCurrentAutoLevelZMapHeightsFileSpec"), App.Get<string>("mstrAutoLevel4CornersSettingsFileSpec"), App.Get<string>("mstrMacrosFilesDir") + "\\AutoLevelProcedure.ngc" };
        /// <summary>
        /// One entry per path in mstrarrFiles, at the same index. A null entry records that the
        /// file did not exist, so Dispose deletes it instead of writing it back.
        /// </summary>
        readonly byte[][] mbytarrFiles;
        /// <summary>
        /// These fields copy the on-screen state that Dispose puts back: the G-code and macro text,
        /// the mintUseMCode flag, the map panel and picture sizes, and the grid square size in
        /// screen pixels.
        /// </summary>
        readonly string mstrGCode = App.Get<TextBox>("txtGCode").Text;
        readonly string mstrMCode = App.Get<TextBox>("txtMCode").Text;
        readonly int mintUseMCode = App.Get<int>("mintUseMCode");
        readonly Size mszMapPanel = App.Get<Panel>("pnlAutoLevelZHeightMap").Size;
        readonly Size mszMap = App.Get<PictureBox>("picAutoLevelZHeightMap").Size;
        readonly int mintSquareWidthOnScreen = App.Get<int>("mintAutoLevelGridSquareWidthOnScreen");
        readonly int mintSquareHeightOnScreen = App.Get<int>("mintAutoLevelGridSquareHeightOnScreen");

        public AutoLevelState()
        {
            // Every file is read here, before any test step runs, so the copies hold the state
            // from before the test.
            mbytarrFiles = mstrarrFiles.Select(f => File.Exists(f) ? File.ReadAllBytes(f) : null).ToArray();
        }

        public void Dispose()
        {
            // The files go back first, because the reload calls below read the settings and the
            // map from them.
            for (int i = 0; i < mstrarrFiles.Length; i++)
            {
                if (mbytarrFiles[i] != null) { File.WriteAllBytes(mstrarrFiles[i], mbytarrFiles[i]); } else { File.Delete(mstrarrFiles[i]); }
            }
            App.Do(() =>
            {
                App.Call("LoadAutoLevelSettings");
                App.Call("LoadAutoLevelZHeightMap");
                // Capture mode and auto-level are set to 0 whatever they were before, rather than
                // restored, and both panels are hidden.
                App.Set("mintCaptureAutoLevelMode", 0);
                App.Set("mintAutoLevelOnOff", 0);
                App.Get<Panel>("pnlAutoLevel").Visible = false;
                App.Get<Panel>("pnlAutoLevelZHeightMap").Visible = false;
                App.Get<Panel>("pnlAutoLevelZHeightMap").Size = mszMapPanel;
                App.Get<PictureBox>("picAutoLevelZHeightMap").Size = mszMap;
                App.Set("mintAutoLevelGridSquareWidthOnScreen", mintSquareWidthOnScreen);
                App.Set("mintAutoLevelGridSquareHeightOnScreen", mintSquareHeightOnScreen);
                // Redraws the auto-level on/off and capture buttons after their flags are set
                // above. The numeric arguments are passed as they stand.
                App.Call("DrawButton", App.Get<PictureBox>("picChkAutoLevelOnOff"), 0, 0, 0, 7, 0, 1, 15);
                App.Call("DrawButton", App.Get<PictureBox>("picCaptureAutoLevel"), 0, 0, 0, 7, 0, 1, 14);
                App.Get<TextBox>("txtGCode").Text = mstrGCode;
                // Text2List refills a list from the text. Here 0 goes with the G-code box and 1
                // with the macro box, which matches the lstMCode check in the probe program test.
                App.Call("Text2List", mstrGCode, 0);
                App.Get<TextBox>("txtMCode").Text = mstrMCode;
                App.Call("Text2List", mstrMCode, 1);
                App.Set("mintUseMCode", mintUseMCode);
                App.Call("RefreshView");
            });
        }

        /// <summary>Types the values into the auto-level panel, as the user does.</summary>
        public static void Enter(string strWidth, string strHeight, string strPointsX, string strPointsY, string strXOffset, string strYOffset, string strSlowDown, string strProbeFeed)
        {
            // All eight boxes are set in one App.Do call, in the order the settings file stores
            // them. A test can therefore compare Enter's arguments line for line with that file.
            App.Do(() =>
            {
                App.Get<TextBox>("txtAutoLevelMapWidth").Text = strWidth;
                App.Get<TextBox>("txtAutoLevelMapHeight").Text = strHeight;
                App.Get<TextBox>("txtNumberOfAutoLevelPointsX").Text = strPointsX;
                App.Get<TextBox>("txtNumberOfAutoLevelPointsY").Text = strPointsY;
                App.Get<TextBox>("txtAutoLevelXOffset").Text = strXOffset;
                App.Get<TextBox>("txtAutoLevelYOffset").Text = strYOffset;
                App.Get<TextBox>("txtZStartSlowingDownAtHeight").Text = strSlowDown;
                App.Get<TextBox>("txtZDownProbeFeedRate").Text = strProbeFeed;
            });
        }

        /// <summary>Writes a map file of the given size and heights and loads it, as the start does.</summary>
        public static void LoadMap(int intWidth, int intHeight, int intPointsX, int intPointsY, params double[] dblarrHeights)
        {
            // The header lines are width, height, points in X and points in Y, then the fixed
            // values 0, 0, 1 and 50. After them comes one height per line, row by row with X
            // changing fastest. LoadMap(100, 40, 3, 2, ...) starts 100, 40, 3, 2. The doubles
            // become text in the current culture.
            string strMap = intWidth + "\r\n" + intHeight + "\r\n" + intPointsX + "\r\n" + intPointsY + "\r\n0\r\n0\r\n1\r\n50\r\n" + string.Join("", dblarrHeights.Select(d => d + "\r\n"));
            File.WriteAllText(App.Get<string>("mstrCurrentAutoLevelZMapHeightsFileSpec"), strMap);
            // The map is loaded straight away, so the in-memory heights and grid sizes follow the
            // file just written.
            App.Call("LoadAutoLevelZHeightMap");
        }
    }

    public class AutoLevelTests
    {
        static double[] MapFileHeights()
        {
            // Everything after the eight header lines is a height, one double per line.
            return File.ReadAllLines(App.Get<string>("mstrCurrentAutoLevelZMapHeightsFileSpec")).Skip(8).Select(s => Convert.ToDouble(s)).ToArray();
        }

        [Fact]
        public void PanelSettingsAreSavedWithTheProbeProgramAndLoadedAtStart()
        {
            // The using block puts the files and panels back when it ends, even after a failed
            // assertion.
            using (new AutoLevelState())
            {
                // The same click shows the auto-level panel here and hides it again at the end of
                // the test.
                App.Call("picAutoLevel_Click", null, EventArgs.Empty);
                Assert.True(App.Do(() => App.Get<Panel>("pnlAutoLevel").Visible));
                AutoLevelState.Enter("60", "40", "4", "3", "5.5", "7", "1.5", "80");
                // Generating the probe program also writes the settings file, one value per line
                // in the order Enter typed them.
                App.Call("picGenAutoLevelGCode_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "60", "40", "4", "3", "5.5", "7", "1.5", "80" }, File.ReadAllLines(App.Get<string>("mstrAutoLevelSettingsFileSpec")));

                // Every box is blanked first, which shows that the values read back below come
                // from the file and not from what was typed.
                AutoLevelState.Enter("", "", "", "", "", "", "", "");
                App.Call("LoadAutoLevelSettings");
                Assert.Equal("5.5", App.Do(() => App.Get<TextBox>("txtAutoLevelXOffset").Text));
                Assert.Equal("80", App.Do(() => App.Get<TextBox>("txtZDownProbeFeedRate").Text));
                // The G-code square width is derived on load: a map 60 wide with 4 points has 3
                // gaps, and 60 / 3 = 20.
                Assert.Equal(20, App.Get<int>("mintAutoLevelGridSquareWidthInGCode"));
                App.Call("picAutoLevel_Click", null, EventArgs.Empty);
                Assert.False(App.Do(() => App.Get<Panel>("pnlAutoLevel").Visible));
            }
        }

        [Fact]
        public void ProbeProgramVisitsAndProbesEveryGridPointRowByRow()
        {
            using (new AutoLevelState())
            {
                // A 40 by 20 map with 3 by 2 points gives squares of 40 / 2 = 20 in X and 20 / 1 =
                // 20 in Y. With zero offsets this yields the six points expected below.
                AutoLevelState.Enter("40", "20", "3", "2", "0", "0", "1", "100");
                App.Call("picGenAutoLevelGCode_Click", null, EventArgs.Empty);
                string[] strarrLines = File.ReadAllLines(App.Get<string>("mstrMacrosFilesDir") + "\\AutoLevelProcedure.ngc");
                // Keeps the lines that mark probe points and takes their second and third
                // space-separated words, the X and Y coordinates.
                string[] strarrPoints = strarrLines.Where(s => s.Contains("(Probe Point")).Select(s => s.Split(' ')[1] + " " + s.Split(' ')[2]).ToArray();
                // The points go row by row: all of Y0 from left to right, then all of Y20.
                Assert.Equal(new[] { "X0 Y0", "X20 Y0", "X40 Y0", "X0 Y20", "X20 Y20", "X40 Y20" }, strarrPoints);
                // Each point is followed by the fall to the slow-down height and the probe.
                Assert.Equal(6, strarrLines.Count(s => s == "G38.2 Z-0.7 F100"));
                // The line just before the first probe is the descent to Z1, the slow-down height
                // typed above.
                Assert.StartsWith("G01 Z1 F", strarrLines[Array.FindIndex(strarrLines, s => s.StartsWith("G38.2")) - 1]);
                // The program is what the macro list now shows, ready to run.
                Assert.Equal(1, App.Get<int>("mintUseMCode"));
                // Every line of the generated file appears as one item of the macro list.
                Assert.Equal(strarrLines.Length, App.Do(() => App.Get<ListBox>("lstMCode").Items.Count));
            }
        }

        [Fact]
        public void HeightMapShowsWithThePanelAndClosesWithItsButton()
        {
            using (new AutoLevelState())
            {
                App.Call("picAutoLevel_Click", null, EventArgs.Empty);
                // Opening the auto-level panel brings the height map panel up with it.
                Assert.True(App.Do(() => App.Get<Panel>("pnlAutoLevelZHeightMap").Visible));
                // The red probe dot of the lower left point sits in the middle of its square.
                Color clrDot = App.Do(() =>
                {
                    PictureBox picMap = App.Get<PictureBox>("picAutoLevelZHeightMap");
                    int intW = App.Get<int>("mintAutoLevelGridSquareWidthOnScreen");
                    int intH = App.Get<int>("mintAutoLevelGridSquareHeightOnScreen");
                    // Picks the centre of the lower left square: x is half a square width, and y
                    // counts up from the picture's bottom edge. With 40 by 30 squares in a picture
                    // 300 high, that is pixel (19, 284). The drawing is taken from Image if set,
                    // otherwise from BackgroundImage.
                    return ((Bitmap)(picMap.Image ?? picMap.BackgroundImage)).GetPixel(intW / 2 - 1, picMap.Height - intH + intH / 2 - 1);
                });
                Assert.Equal(Color.Red.ToArgb(), clrDot.ToArgb());
                App.Call("picCloseAutoLevelZHeightMapPanel_Click", null, EventArgs.Empty);
                Assert.False(App.Do(() => App.Get<Panel>("pnlAutoLevelZHeightMap").Visible));
                // Closing the map leaves the auto-level panel itself open.
                Assert.True(App.Do(() => App.Get<Panel>("pnlAutoLevel").Visible));
            }
        }

        [Fact]
        public void XYMetersAreCopiedIntoTheAutoLevelOffsets()
        {
            // This test moves the machine, so the controller connection comes first.
            Controller.Connect();
            using (new AutoLevelState())
            {
                GCodeRunTests.Type("G0 X12 Y7");
                // Waits until the position labels show that the move has finished, in their
                // three-decimal format.
                Assert.True(App.WaitFor(() => App.Get<Label>("lblXPos").Text == "12.000" && App.Get<Label>("lblYPos").Text == "7.000"));
                App.Call("picXYMetersToAutoLevelXYOffsets_Click", null, EventArgs.Empty);
                // The offsets are compared as numbers, so the number of decimals the copy writes
                // does not matter.
                Assert.Equal(12, Convert.ToDouble(App.Do(() => App.Get<TextBox>("txtAutoLevelXOffset").Text)));
                Assert.Equal(7, Convert.ToDouble(App.Do(() => App.Get<TextBox>("txtAutoLevelYOffset").Text)));
            }
        }

        [Fact]
        public void AutoLevelOnShiftsTheZOfMovesSentDuringARunAndOffLeavesIt()
        {
            Controller.Connect();
            using (new AutoLevelState())
            {
                // A 100 by 100 map with 3 by 3 points, rows 0 0.5 1, then 0.25 0.75 1.25, then 0.5
                // 1 1.5. X50 Y50 is the middle point, index 4, with height 0.75.
                AutoLevelState.LoadMap(100, 100, 3, 3, 0, 0.5, 1, 0.25, 0.75, 1.25, 0.5, 1, 1.5);
                string strProgram = "G90\r\nG01 X50 Y50 Z0 A5 F3000\r\n";
                // The program goes into both the G-code box and its list. mintUseMCode is set to
                // 0, the opposite of the value that generating a probe program sets.
                App.Do(() => { App.Get<TextBox>("txtGCode").Text = strProgram; App.Call("Text2List", strProgram, 0); App.Set("mintUseMCode", 0); });

                App.Call("picChkAutoLevelOnOff_Click", null, EventArgs.Empty);
                Assert.Equal(1, App.Get<int>("mintAutoLevelOnOff"));
                App.Call("picPlayPauseStopToolbar_MouseDown", null, App.Click(1, 1));
                // With auto-level on, the Z0 move ends at Z0.75, so the map height at X50 Y50 was
                // added. The A word and the feed on the line did not stop it from being levelled.
                Assert.True(App.WaitFor(() => App.Get<int>("mintRunningGCode") == 0 && App.Get<Label>("lblXPos").Text.StartsWith("50.0") && App.Get<Label>("lblZPos").Text == "0.750", 20000));

                App.Call("picChkAutoLevelOnOff_Click", null, EventArgs.Empty);
                Assert.Equal(0, App.Get<int>("mintAutoLevelOnOff"));
                App.Call("picPlayPauseStopToolbar_MouseDown", null, App.Click(1, 1));
                // With auto-level off, the same program ends at the Z it was sent with.
                Assert.True(App.WaitFor(() => App.Get<int>("mintRunningGCode") == 0 && App.Get<Label>("lblZPos").Text == "0.000", 20000));
            }
        }

        [Fact]
        public void CaptureProbesTheTiltedSurfaceIntoAMapThatLoadsAgainAtStart()
        {
            Controller.Connect();
            using (new AutoLevelState())
            {
                // Z zero on the surface at X0 Y0; the stand-in's surface rises 0.01 a mm in X and 0.005 in Y.
                GCodeRunTests.Type("G0 X0 Y0 Z5");
                GCodeRunTests.WaitForIdleMachine(30000);
                // Probes down from Z5 until contact. The Z meter then reads the surface height in
                // the current coordinates, which is kept for the restore in finally.
                GCodeRunTests.Type("G38.2 Z-20 F500");
                Assert.True(GCodeRunTests.WaitForIdleMachine(30000));
                double dblSurfaceZ = JogTests.Meter("Z");
                // G10 L20 P1 Z0 makes the current position Z0 in the first work coordinate system,
                // so the map heights below are relative to the surface at X0 Y0.
                GCodeRunTests.Type("G10 L20 P1 Z0");
                try
                {
                    App.Call("picAutoLevel_Click", null, EventArgs.Empty);
                    // A 20 by 20 map with 3 by 3 points probes every 10 mm, with slow-down height
                    // 1 and probe feed 200.
                    AutoLevelState.Enter("20", "20", "3", "3", "0", "0", "1", "200");
                    App.Call("picGenAutoLevelGCode_Click", null, EventArgs.Empty);
                    // Capture mode is armed before the probe program runs. The wait below checks
                    // that the mode is back at 0 and the run has stopped.
                    App.Call("picCaptureAutoLevel_Click", null, EventArgs.Empty);
                    App.Call("picPlayPauseStopToolbar_MouseDown", null, GCodeRunTests.Button("picPlayPauseStopToolbar", 4, 0));
                    Assert.True(App.WaitFor(() => App.Get<int>("mintCaptureAutoLevelMode") == 0 && App.Get<int>("mintRunningGCode") == 0, 120000));

                    double[] dblarrHeights = MapFileHeights();
                    // The expected heights at 10 mm spacing: each X step adds 0.1 and each Y step
                    // adds 0.05. The middle point, X10 Y10, is therefore 0.1 + 0.05 = 0.15.
                    double[] dblarrTilt = { 0, 0.1, 0.2, 0.05, 0.15, 0.25, 0.1, 0.2, 0.3 };
                    Assert.Equal(9, dblarrHeights.Length);
                    // Each probed height may differ from the expected plane by up to 0.003.
                    for (int i = 0; i < 9; i++) { Assert.InRange(dblarrHeights[i], dblarrTilt[i] - 0.003, dblarrTilt[i] + 0.003); }
                    // Capturing leaves auto-level switched on and the map panel showing.
                    Assert.Equal(1, App.Get<int>("mintAutoLevelOnOff"));
                    Assert.True(App.Do(() => App.Get<Panel>("pnlAutoLevelZHeightMap").Visible));
                    // The start loads the map file again.
                    double[] dblarrMap = App.Get<double[]>("mdblAutoLevelMapOfZHeights");
                    // The array is cleared in place, and the assertion reads that same array
                    // object. It passes only if loading fills that array again from the file.
                    App.Do(() => Array.Clear(dblarrMap, 0, 9));
                    App.Call("LoadAutoLevelZHeightMap");
                    Assert.Equal(dblarrHeights, dblarrMap.Take(9));
                }
                finally
                {
                    App.Set("mintAutoLevelOnOff", 0);
                    GCodeRunTests.WaitForIdleMachine(60000);
                    // The surface sat at dblSurfaceZ in the old coordinates, and the Z meter now
                    // reads the height above the new zero. Their sum is the current position in
                    // the old coordinates, so setting it with G10 L20 puts the old Z zero back.
                    // The invariant culture keeps a point as the decimal sign.
                    GCodeRunTests.Type("G10 L20 P1 Z" + (dblSurfaceZ + JogTests.Meter("Z")).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    GCodeRunTests.WaitForIdleMachine(5000);
                }
            }
        }

        [Fact]
        public void FourCornerFormOpensFromTheMenuAndBuildsTheMap()
        {
            using (new AutoLevelState())
            {
                int intMessages = 0;
                App.Do(() =>
                {
                    // The menu strip is taken to be the control that the menu click adds at the
                    // end of the main form's controls.
                    int intControls = App.Main.Controls.Count;
                    App.Call("picMenu_Click", null, EventArgs.Empty);
                    ToolStrip tlsMenu = (ToolStrip)App.Main.Controls[intControls];
                    // The four-corner entry is found by its text in the first menu item's
                    // drop-down.
                    ToolStripItem tsiFourCorners = ((ToolStripMenuItem)tlsMenu.Items[0]).DropDownItems.Cast<ToolStripItem>().First(t => t.Text == "Create Auto-Level Height Map Using 4 Corner Method");
                    // The form is modal: a timer on this thread fills it in and closes it.
                    Timer tmrUser = new Timer { Interval = 200 };
                    tmrUser.Tick += (s, e) =>
                    {
                        Form frmFourCorners = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmGenerateAutoLevelHeightMapFrom4Corners);
                        // The timer keeps ticking until the form is open. Stopping it means the
                        // rest runs only once.
                        if (frmFourCorners == null) { return; }
                        tmrUser.Stop();
                        // A corner line written without its spaces is named in a message.
                        frmFourCorners.Controls.Find("txt4CornerZHeights", false)[0].Text = "LowerLeftZ=0\r\nLowerRightZ = .3\r\nUpperLeftZ = .6\r\nUpperRightZ = .9\r\n";
                        // The message box is modal too and blocks inside the PerformClick below. A
                        // second timer, started first, finds it, counts it and closes it.
                        Timer tmrMessage = new Timer { Interval = 50 };
                        tmrMessage.Tick += (s2, e2) =>
                        {
                            Form frmMessage = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                            if (frmMessage == null) { return; }
                            tmrMessage.Stop();
                            intMessages++;
                            frmMessage.Close();
                        };
                        tmrMessage.Start();
                        ((Button)frmFourCorners.Controls.Find("btnGenerate4CornerAutoLevelHeightMap", false)[0]).PerformClick();
                        // Once PerformClick returns, the message has been closed, so its timer is
                        // no longer needed.
                        tmrMessage.Dispose();
                        frmFourCorners.Controls.Find("txt4CornerZHeights", false)[0].Text = "LowerLeftZ = 0\r\nLowerRightZ = .3\r\nUpperLeftZ = .6\r\nUpperRightZ = .9\r\n";
                        ((Button)frmFourCorners.Controls.Find("btnGenerate4CornerAutoLevelHeightMap", false)[0]).PerformClick();
                        // Closing the form ends the modal PerformClick on the menu item, so the
                        // code after that call can go on.
                        frmFourCorners.Close();
                    };
                    tmrUser.Start();
                    // Opens the form. The timer above does the user's typing and clicking while
                    // the form is open.
                    tsiFourCorners.PerformClick();
                    tmrUser.Dispose();
                    ((ToolStripMenuItem)tlsMenu.Items[0]).HideDropDown();
                    App.Main.Controls.Remove(tlsMenu);
                    tlsMenu.Dispose();
                });
                // Only the first text, where LowerLeftZ=0 is written without spaces, raised a
                // message. The second generate raised none.
                Assert.Equal(1, intMessages);

                // The map has the grid of the saved settings; it is the corners' plane, from the
                // lower left corner's height to the upper right's, and the heights are the ones in use.
                string[] strarrMap = File.ReadAllLines(App.Get<string>("mstrCurrentAutoLevelZMapHeightsFileSpec"));
                // The map header's width, height and point counts equal the settings file's first
                // four lines.
                Assert.Equal(File.ReadAllLines(App.Get<string>("mstrAutoLevelSettingsFileSpec")).Take(4), strarrMap.Take(4));
                double[] dblarrHeights = MapFileHeights();
                int intCols = Convert.ToInt32(strarrMap[2]), intRows = Convert.ToInt32(strarrMap[3]);
                Assert.Equal(intCols * intRows, dblarrHeights.Length);
                // Each height lies on the corners' plane at its column and row: 0.3 across the
                // full width plus 0.6 over the full height, rounded to 3 places. For a 4 by 3
                // grid, n = 5 is column 1, row 1, giving 0.3 * 1 / 3 + 0.6 * 1 / 2 = 0.4.
                Assert.Equal(Enumerable.Range(0, intCols * intRows).Select(n => Math.Round(0.3 * (n % intCols) / (intCols - 1) + 0.6 * (n / intCols) / (intRows - 1), 3)), dblarrHeights);
                // The map in memory holds the same heights in its first entries.
                Assert.Equal(dblarrHeights, App.Get<double[]>("mdblAutoLevelMapOfZHeights").Take(dblarrHeights.Length));
            }
        }

        [Fact]
        public void LevelledZBlendsTheFourPointsAroundXYAndLeavesOtherLinesAlone()
        {
            using (new AutoLevelState())
            {
                // GetAutoLevelledGCodeLine updates the last G-code position as it reads lines, so
                // that position is saved here and put back in finally.
                double dblLastX = App.Get<double>("mdblLastGCodeX"), dblLastY = App.Get<double>("mdblLastGCodeY"), dblLastZ = App.Get<double>("mdblLastGCodeZ");
                try
                {
                    // 3 points in X 50 apart, 2 in Y 40 apart; point index is row * 3 + column.
                    AutoLevelState.LoadMap(100, 40, 3, 2, 0.1, 0.2, 0.3, 0.4, 0.5, 0.6);
                    // Calls the levelling directly: one line in, the line to be sent out.
                    Func<string, string> Level = s => (string)App.Call("GetAutoLevelledGCodeLine", s);
                    // Off, a move goes out as it is, but its Z is the last Z from then on.
                    Assert.Equal("G01 X0 Y0 Z1 F100", Level("G01 X0 Y0 Z1 F100"));
                    App.Set("mintAutoLevelOnOff", 1);
                    // The line has no Z, so it takes the last Z, 1 from the line above, plus the
                    // map height at X100 Y0 (column 2 of row 0, 0.3). That gives Z1.3.
                    Assert.Equal("G01 X100 Y0 Z1.3", Level("G01 X100 Y0"));
                    Assert.Equal("G01 X0 Y0 Z1.1 F100", Level("G01 X0 Y0 Z1 F100"));
                    Assert.Equal("G01 X100 Y0 Z0.3", Level("G01 X100 Y0 Z0"));
                    Assert.Equal("G01 X0 Y40 Z0.4", Level("G01 X0 Y40 Z0"));
                    // X25 Y20 is halfway across and halfway up the square with corners 0.1, 0.2,
                    // 0.4 and 0.5. The blend is their average, 0.3, and -1 + 0.3 = -0.7.
                    Assert.Equal("G00 X25 Y20 Z-0.7", Level("G00 X25 Y20 Z-1"));
                    // Outside the map the nearest edge counts; a move without Z keeps the last Z.
                    Assert.Equal("G01 X300 Y-10 Z-0.7 F500", Level("G01 X300 Y-10 F500"));
                    // X stays 300 from the last line and is held to 100, and Y40 gives the top
                    // right height 0.6: -1 + 0.6 = -0.4.
                    Assert.Equal("G01 Y40 Z-0.4", Level("G01 Y40"));
                    // Relative moves, probes and other commands go out as they are.
                    Assert.Equal("G91 G00 X5", Level("G91 G00 X5"));
                    Assert.Equal("G38.2 Z-0.7 F100", Level("G38.2 Z-0.7 F100"));
                    Assert.Equal("M3 S1000", Level("M3 S1000"));
                }
                finally
                {
                    App.Set("mdblLastGCodeX", dblLastX);
                    App.Set("mdblLastGCodeY", dblLastY);
                    App.Set("mdblLastGCodeZ", dblLastZ);
                }
            }
        }

        [Fact]
        public void MapAndSettingsFilesReadBackWhatIsWritten()
        {
            using (new AutoLevelState())
            {
                // A 90 by 60 map with 4 by 3 points and 12 heights. The last height is negative,
                // which checks that the sign survives.
                AutoLevelState.LoadMap(90, 60, 4, 3, 0, 0.05, 0.1, 0.15, 0.2, 0.25, 0.3, 0.35, 0.4, 0.45, 0.5, -0.125);
                // Square width 90 / (4 - 1) = 30 and 4 * 3 = 12 dots, so the last height lands at
                // index 11.
                Assert.Equal(30, App.Get<int>("mintAutoLevelGridSquareWidthInGCode"));
                Assert.Equal(12, App.Get<int>("mintAutoLevelMapDotCount"));
                Assert.Equal(-0.125, App.Get<double[]>("mdblAutoLevelMapOfZHeights")[11]);

                string strMapFile = App.Get<string>("mstrCurrentAutoLevelZMapHeightsFileSpec");
                string strBefore = File.ReadAllText(strMapFile);
                // Saving the map that was just loaded must write the same text, header values
                // included.
                App.Call("SaveAutoLevelZHeightMap");
                Assert.Equal(strBefore, File.ReadAllText(strMapFile));

                AutoLevelState.Enter("90", "60", "4", "3", "2.5", "-3", "0.8", "60");
                App.Call("SaveAutoLevelSettings");
                // One value per line, with a line break after the last, in the order Enter takes
                // them.
                Assert.Equal("90\r\n60\r\n4\r\n3\r\n2.5\r\n-3\r\n0.8\r\n60\r\n", File.ReadAllText(App.Get<string>("mstrAutoLevelSettingsFileSpec")));
                AutoLevelState.Enter("", "", "", "", "", "", "", "");
                // The field is zeroed and the boxes blanked, so the load must set both from the
                // file.
                App.Set("mdblAutoLevelYOffset", 0.0);
                App.Call("LoadAutoLevelSettings");
                // LoadAutoLevelSettings sets the offset field as well as the text box.
                Assert.Equal(-3, App.Get<double>("mdblAutoLevelYOffset"));
                Assert.Equal("0.8", App.Do(() => App.Get<TextBox>("txtZStartSlowingDownAtHeight").Text));
            }
        }
    }
}
