/*
 * Exercises the app's camera strips and computer-vision handling, and also two AForge filters on
 * their own. Most tests hand their steps to Run. Run copies the drill and hole centres,
 * calibration ratios, CV settings, the CV bypass flag and one optional settings file. It then
 * shows the strips, turns the bypass off and runs the steps, and afterwards stops the cameras and
 * puts everything back. Strip clicks a column of a strip picture as a user does, and Viewer, Frame
 * and Count read what the viewers show. Tests that move the machine connect the controller and put
 * back the work coordinates they change.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AForge.Controls;
using AForge.Imaging;
using AForge.Imaging.Filters;
using Xunit;

namespace IxneRio.Tests
{
    /// <summary>
    /// The camera strips (scenes, CV bypass, CV panel; camera control; calibration) over the
    /// stand-in cameras. The shipped scenes: 1 camera 1, 2 camera 1 with CV, 3 cameras 1 and 2 with
    /// CV, 4 cameras 1 and 2, 5 camera 2. Each test leaves the cameras stopped, the strips hidden,
    /// the CV bypass and the files and centres as it found them.
    /// </summary>
    public class CameraTests
    {
        /// <summary>
        /// Settings files that the tests read and that Run backs up and restores.
        /// </summary>
        const string SettingsDir = "/usr/share/IxneRio/Settings/";

        [Fact]
        public void ShowCamerasShowsAndHidesTheStrips()
        {
            // The same click toggles both strips on and off.
            App.Call("picShowCameras_MouseDown", null, App.Click(40, 14));
            Assert.True(App.Do(() => App.Get<PictureBox>("picCameras").Visible && App.Get<PictureBox>("picCameraControl").Visible));
            App.Call("picShowCameras_MouseDown", null, App.Click(40, 14));
            Assert.False(App.Do(() => App.Get<PictureBox>("picCameras").Visible || App.Get<PictureBox>("picCameraControl").Visible));
        }

        [Fact]
        public void SceneStartsItsViewerWhichZoomsOnAClick()
        {
            Run(() =>
            {
                Bitmap bmpBefore = App.Get<Bitmap[]>("mbmpVideo1")[0];
                // picCameras has seven columns: 0 to 4 start scenes 1 to 5, 5 toggles the CV
                // bypass and 6 opens the CV panel. Clicking the running scene's column again stops
                // it, as the end of this test and Run rely on.
                Strip("picCameras", 7, 0);
                // Scene 1 shows only the first viewer, 520 pixels high.
                Assert.True(App.Do(() => Viewer(0).Visible && !Viewer(1).Visible && Viewer(0).Height == 520));
                // A new bitmap object shows that a frame arrived after the start. Without CV it is
                // the full 1920 by 1080 frame.
                Assert.True(App.WaitFor(() => Frame(0) != bmpBefore && Frame(0).Width == 1920 && Frame(0).Height == 1080));

                App.Call("videoSourcePlayer_MouseDown", Viewer(0), App.Click(480, 260));
                // A click zooms in: the frame shown becomes 480 by 270, a quarter of each side.
                Assert.True(App.WaitFor(() => Frame(0).Width == 480 && Frame(0).Height == 270));
                for (int intI = 0; intI < 3; intI++)
                {
                    App.Call("videoSourcePlayer_MouseDown", Viewer(0), App.Click(480, 260));
                }

                // Clicking the running scene again stops it and hides its viewer.
                Strip("picCameras", 7, 0);
                Assert.False(App.Do(() => Viewer(0).Visible));
            });
        }

        [Fact]
        public void CVViewerCountsTheDiscAndCirclesIt()
        {
            Run(() =>
            {
                Bitmap bmpBefore = App.Get<Bitmap[]>("mbmpVideo1")[0];
                Strip("picCameras", 7, 1);
                // The annotated frame: the count in yellow at the top left, a green circle round
                // the disc that holds the hole centre.
                Assert.True(App.WaitFor(() => Frame(0) != bmpBefore && Frame(0).Width == 640 && Count(Frame(0), Color.FromArgb(160, 255, 160)) > 100));
                // Counts on a copy made inside App.Do rather than on the live frame. The yellow
                // count text must appear in the top left 200 by 30 area.
                Assert.True(Count(App.Do(() => (Bitmap)Frame(0).Clone()), Color.FromArgb(220, 220, 25), new Rectangle(0, 0, 200, 30)) > 10);
                // The shared blob counter's last result must hold exactly one blob, the disc,
                // about 60 pixels across.
                Rectangle[] rectarrBlobs = App.Get<BlobCounter>("blobCounter").GetObjectRectangles();
                Assert.Single(rectarrBlobs);
                Assert.InRange(rectarrBlobs[0].Width, 58, 62);
                Assert.InRange(rectarrBlobs[0].Height, 58, 62);
            });
        }

        [Fact]
        public void ClickingACVViewerSetsAndSavesTheDrillAndHoleCentres()
        {
            Run(() =>
            {
                Strip("picCameras", 7, 1);
                // Viewer clicks are scaled from the 960x520 viewer to the 640x480 frame.
                Strip("picCameraControl", 8, 0);
                // The click maps to 240 * 640 / 960 = 160 and 130 * 480 / 520 = 120 in the frame.
                // Column 0 of the eight-column control strip sets the drill centre and column 1
                // sets the hole centre.
                App.Call("videoSourcePlayer_MouseDown", Viewer(0), App.Click(240, 130));
                Assert.True(App.WaitFor(() => App.Get<int[]>("mintCameraDrillCenterX")[0] == 160 && App.Get<int[]>("mintCameraDrillCenterY")[0] == 120));
                Strip("picCameraControl", 8, 1);
                App.Call("videoSourcePlayer_MouseDown", Viewer(0), App.Click(720, 390));
                // Here 720 * 640 / 960 = 480 and 390 * 480 / 520 = 360.
                Assert.True(App.WaitFor(() => App.Get<int[]>("mintCameraHoleCenterX")[0] == 480 && App.Get<int[]>("mintCameraHoleCenterY")[0] == 360));

                // Drill pairs of every camera, then hole pairs.
                Assert.True(App.WaitFor(() => SavedCentres().Skip(4).Take(2).SequenceEqual(new[] { "480", "360" })));
                Assert.Equal(new[] { "160", "120" }, SavedCentres().Take(2));
            }, "CameraDrillCenters.txt");
        }

        [Fact]
        public void TwoCVViewersShareTheCVAndBothTakeClicks()
        {
            Run(() =>
            {
                Strip("picCameras", 7, 2);
                // For ten seconds each viewer shows newly analysed frames, several a second (with the
                // two cameras' frames in lock-step, one viewer got about one a second).
                int[] intarrAnalysed = new int[2];
                // A frame counts as newly analysed when the viewer's bitmap object changes between
                // polls. At one poll every 50 ms for 10 s, more than 30 changes means over three
                // new frames a second for each viewer.
                Bitmap[] bmparrLast = new Bitmap[2];
                DateTime dtmEnd = DateTime.Now.AddSeconds(10);
                while (DateTime.Now < dtmEnd)
                {
                    for (int intViewer = 0; intViewer < 2; intViewer++)
                    {
                        Bitmap bmpFrame = App.Get<Bitmap[]>("mbmpVideo1")[intViewer];
                        if (bmpFrame != null && bmpFrame != bmparrLast[intViewer]) { intarrAnalysed[intViewer]++; bmparrLast[intViewer] = bmpFrame; }
                    }
                    System.Threading.Thread.Sleep(50);
                }
                Assert.All(intarrAnalysed, n => Assert.True(n > 30));

                Strip("picCameraControl", 8, 0);
                // The second viewer takes a click too and sets camera 2's drill centre, the
                // entries at index 1.
                App.Call("videoSourcePlayer_MouseDown", Viewer(1), App.Click(240, 130));
                Assert.True(App.WaitFor(() => App.Get<int[]>("mintCameraDrillCenterX")[1] == 160 && App.Get<int[]>("mintCameraDrillCenterY")[1] == 120));
                Assert.True(App.WaitFor(() => SavedCentres().Skip(2).Take(2).SequenceEqual(new[] { "160", "120" })));
            }, "CameraDrillCenters.txt");
        }

        [Fact]
        public void CVSettingsPanelSavesTheSliderValueAndCancelCloses()
        {
            // The camera list's item count and the six level texts are kept here and restored
            // after Run, which does not cover them.
            ComboBox cboCamera = App.Get<ComboBox>("cboCVSettingsCamera");
            int intItems = App.Do(() => cboCamera.Items.Count);
            TextBox[] txtarrLevels = Enumerable.Range(1, 6).Select(i => App.Get<TextBox>("txtLevel" + i)).ToArray();
            string[] strarrLevels = App.Do(() => txtarrLevels.Select(txt => txt.Text).ToArray());
            Run(() =>
            {
                Strip("picCameras", 7, 6);
                Assert.True(App.Do(() => App.Get<Panel>("pnlComputerVisionAdjustments").Visible));
                // Selecting camera 0 fills the level boxes. Level 6 shows column 5 of that
                // camera's row of mintCVSettings.
                App.Do(() => cboCamera.SelectedIndex = 0);
                Assert.Equal(App.Get<int[,]>("mintCVSettings")[0, 5].ToString(), App.Do(() => App.Get<TextBox>("txtLevel6").Text));

                // A quarter of the way along the radius slider: a quarter of 0 to 255.
                int intWidth = App.Do(() => App.Get<PictureBox>("picLevel6").Width);
                // The click at intWidth / 4 (integer division) is scaled to 0 to 255. A slider 200
                // wide gives 50 * 255 / 200 = 63.75, which rounds to 64.
                int intRadius = (int)Math.Round(intWidth / 4 * 255.0 / intWidth);
                // The level-1 handler serves every slider. Passing picLevel6 as the sender makes
                // it set level 6.
                App.Call("picLevel1_MouseDown", App.Get<PictureBox>("picLevel6"), App.Click(intWidth / 4, 10));
                Assert.InRange(intRadius, 60, 66);
                Assert.Equal(intRadius.ToString(), App.Do(() => App.Get<TextBox>("txtLevel6").Text));
                App.Call("btnSaveCVAdjustments_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "Stand-in Camera 1", intRadius.ToString() }, File.ReadAllLines(SettingsDir + "ComputerVisionSettings.txt").Where((s, i) => i == 0 || i == 6));
                // Read back as the start reads it, from a file that holds only the first camera (as
                // after a camera is added).
                File.WriteAllLines(SettingsDir + "ComputerVisionSettings.txt", File.ReadAllLines(SettingsDir + "ComputerVisionSettings.txt").Take(7));
                // Zeroing the value first shows that the load, not the save, put it back.
                App.Do(() => App.Get<int[,]>("mintCVSettings")[0, 5] = 0);
                App.Call("LoadCameraCVSettingsPanel");
                Assert.Equal(intRadius, App.Get<int[,]>("mintCVSettings")[0, 5]);

                App.Call("btnCancelCVAdjustments_Click", null, EventArgs.Empty);
                Assert.False(App.Do(() => App.Get<Panel>("pnlComputerVisionAdjustments").Visible));
            }, "ComputerVisionSettings.txt");
            App.Do(() =>
            {
                // The selection is cleared, then items past the count noted before Run are
                // removed.
                cboCamera.SelectedIndex = -1;
                while (cboCamera.Items.Count > intItems) cboCamera.Items.RemoveAt(intItems);
                for (int intI = 0; intI < 6; intI++) txtarrLevels[intI].Text = strarrLevels[intI];
                App.Get<Panel>("pnlComputerVisionAdjustments").Visible = false;
            });
        }

        [Fact]
        public void CalibrationSavesPixelsPerMmFromBeginAndEndClicks()
        {
            Controller.Connect();
            Run(() =>
            {
                Strip("picCameras", 7, 0);
                // Column 5 of the control strip shows the calibration strip, which has five
                // columns.
                Strip("picCameraControl", 8, 5);
                Assert.True(App.Do(() => App.Get<PictureBox>("picCalibrateXYZBegEnd").Visible));
                // X before the test, kept so the work zero can be put back.
                double dblX0 = Idle();
                try
                {
                    // Zero X, mark the begin, move 10 mm, mark the end 150 viewer pixels (100
                    // frame pixels) to the right: 10 px per mm.
                    Strip("picCalibrateXYZBegEnd", 5, 0);
                    Assert.True(App.WaitFor(() => App.Get<double>("mdblX") == 0));
                    Strip("picCalibrateXYZBegEnd", 5, 3);
                    App.Call("videoSourcePlayer_MouseDown", Viewer(0), App.Click(300, 260));
                    GCodeRunTests.Type("G90 G0 X10");
                    Assert.True(App.WaitFor(() => App.Get<double>("mdblX") == 10 && App.Get<string>("mstrGRBLStatus") == "Idle"));
                    Strip("picCalibrateXYZBegEnd", 5, 4);
                    // From 300 to 450 is 150 viewer pixels, which is 150 * 640 / 960 = 100 frame
                    // pixels, over a 10 mm move: 100 / 10 = 10 per mm. With no Y change the Y
                    // ratio is 0.
                    App.Call("videoSourcePlayer_MouseDown", Viewer(0), App.Click(450, 260));

                    Assert.Equal(10, App.Get<double[,]>("mdblCalibrationRatioPermmX")[0, 0]);
                    Assert.Equal(0, App.Get<double[,]>("mdblCalibrationRatioPermmY")[0, 0]);
                    // The calibration file starts with camera 1's X and Y ratios.
                    Assert.Equal(new[] { "10", "0" }, File.ReadAllLines(SettingsDir + "CVCalibrationSettings.txt").Take(2));
                }
                finally
                {
                    // Goes back to X0, where X was zeroed, then G10 L20 gives that position its
                    // old coordinate dblX0 again.
                    GCodeRunTests.Type("G90 G0 X0");
                    Idle();
                    GCodeRunTests.Type("G10 L20 P1 X" + dblX0);
                    App.WaitFor(() => App.Get<double>("mdblX") == dblX0);
                    App.Do(() => App.Get<PictureBox>("picCalibrateXYZBegEnd").Visible = false);
                }
            }, "CVCalibrationSettings.txt");
        }

        [Fact]
        public void AutoLocateSendsRelativeMovesUntilStopped()
        {
            Controller.Connect();
            Run(() =>
            {
                Strip("picCameras", 7, 3);
                // X 2.4 mm, Y 2 mm.
                HoleOffDrill(30, 20);
                double dblX0 = Idle();
                double dblY0 = App.Get<double>("mdblY");
                try
                {
                    // The user stops it once the Y move is under way (or after 20 s).
                    bool blnStopped = false;
                    DateTime dtmGiveUp = DateTime.Now.AddSeconds(20);
                    // Column 6 starts auto-locate through Modal.Run. The last action watches Y and
                    // clicks stop, column 7, and the flag keeps that to a single click.
                    Modal.Run(() => Strip("picCameraControl", 8, 6), null, () =>
                    {
                        if (!blnStopped && (App.Get<double>("mdblY") != dblY0 || DateTime.Now > dtmGiveUp))
                        {
                            blnStopped = true;
                            Strip("picCameraControl", 8, 7);
                        }
                    });
                    // Stopping clears auto-locate mode.
                    Assert.Equal(0, App.Get<int>("mintAutoLocateHoleMode"));
                    // Both relative moves must have finished: X moved 2.4 and Y moved 2 from where
                    // they started, within 0.001.
                    Assert.True(App.WaitFor(() => Math.Abs(App.Get<double>("mdblX") - dblX0 - 2.4) < 0.001 && Math.Abs(App.Get<double>("mdblY") - dblY0 - 2) < 0.001 && App.Get<string>("mstrGRBLStatus") == "Idle"));
                }
                finally
                {
                    // Returns to the starting position in absolute coordinates.
                    GCodeRunTests.Type("G90 G0 X" + dblX0 + " Y" + dblY0);
                    Idle();
                }
            });
        }

        [Fact]
        public void CentreGapMovesAreWrittenWithAPointInACommaLocale()
        {
            Run(() =>
            {
                Strip("picCameras", 7, 3);
                HoleOffDrill(30, 25);
                App.Do(() =>
                {
                    CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                    int intCamera = App.Get<int>("mintSelectedCameraIndex");
                    int intAxis = App.Get<int>("mintCalibrateAxis");
                    // German culture uses a comma as the decimal separator, so 2.4 formatted under
                    // it would read 2,4.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    try
                    {
                        // Camera 0 with axis 0 uses ratio [0, 0], 12.5: 30 / 12.5 = 2.4. Camera 1
                        // with axis 1 uses [1, 1], 10: 25 / 10 = 2.5.
                        App.Set("mintSelectedCameraIndex", 0);
                        App.Set("mintCalibrateAxis", 0);
                        App.Call("GetX");
                        Assert.Equal("G91 G00 X2.4", App.Get<TextBox>("txtCommand").Text);
                        App.Set("mintSelectedCameraIndex", 1);
                        App.Set("mintCalibrateAxis", 1);
                        App.Call("GetY");
                        Assert.Equal("G91 G00 Y2.5", App.Get<TextBox>("txtCommand").Text);
                    }
                    finally
                    {
                        // Culture, camera and axis are put back even if an assertion fails.
                        Thread.CurrentThread.CurrentCulture = culture;
                        App.Set("mintSelectedCameraIndex", intCamera);
                        App.Set("mintCalibrateAxis", intAxis);
                    }
                });
            });
        }

        /// <summary>
        /// Two attached devices of one name: the first camera's saved moniker has changed, and the
        /// second camera's still names the first device. The exact match keeps its device, and the
        /// first camera takes the other.
        /// </summary>
        [Fact]
        public void ASharedDeviceNameLeavesEachCameraItsOwnDevice()
        {
            string strFileSpec = App.Get<string>("mstrCameraSettingsFileSpec");
            // The app's own arrays are changed in place and put back in finally, where LoadCameras
            // runs again.
            string[] strarrDevices = App.Get<string[]>("mstrDeviceCameraName");
            string strDevice2 = strarrDevices[1];
            int[] intarrAssigned = App.Get<int[]>("mintDeviceAssignedToCamera");
            int[] intarrAssignedBefore = (int[])intarrAssigned.Clone();
            try
            {
                using (new SetupProfileTests.KeptFiles(strFileSpec))
                {
                    // Both devices now carry the first device's name, and no device counts as
                    // assigned.
                    App.Do(() => { strarrDevices[1] = strarrDevices[0]; Array.Clear(intarrAssigned, 0, intarrAssigned.Length); });
                    // The file holds the camera count, then the name, device name and moniker of
                    // each camera.
                    File.WriteAllText(strFileSpec, "2\r\nFirst\r\nStand-in Camera 1\r\n@device:moved\r\nSecond\r\nStand-in Camera 1\r\n@device:standin:camera1\r\n");
                    App.Call("LoadCameras");
                    // Camera 2's moniker matches device 0 exactly. Camera 1 therefore gets device
                    // 1 and that device's moniker.
                    Assert.Equal(new[] { 1, 0 }, App.Get<int[]>("mintCameraDeviceIndex").Take(2));
                    Assert.Equal("@device:standin:camera2", App.Get<string[]>("mstrCameraMoniker")[0]);
                }
            }
            finally
            {
                App.Do(() => { strarrDevices[1] = strDevice2; Array.Copy(intarrAssignedBefore, intarrAssigned, intarrAssigned.Length); });
                App.Call("LoadCameras");
            }
        }

        [Fact]
        public void CameraSceneSetupSavesASceneThatThenStarts()
        {
            Run(() =>
            {
                // Opens the setup panel through the menu entry with that text.
                Modal.Menu("Camera Scene Setup");
                Assert.True(App.Do(() => App.Get<Panel>("pnlCameraSceneSetup").Visible));
                // Scene 5: camera 1 with CV instead of camera 2 without.
                App.Do(() =>
                {
                    // Index 4 is scene 5 and index 0 is one camera. The first camera slot gets
                    // camera 1 with CV.
                    App.Get<ComboBox>("cboCameraScene").SelectedIndex = 4;
                    App.Get<ComboBox>("cboNumberOfCamerasInScene").SelectedIndex = 0;
                    App.Get<ComboBox[]>("cboSceneCameras")[0].SelectedIndex = 0;
                    App.Get<CheckBox[]>("chkUseOpenCV")[0].Checked = true;
                });
                App.Call("btnSaveCameraScene_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "1", "0", "Stand-in Camera 1", "1" }, File.ReadAllLines(SettingsDir + "CameraSceneSettings.txt").Skip(32).Take(4));
                App.Call("btnCancelCameraSceneSetup_Click", null, EventArgs.Empty);
                Assert.False(App.Do(() => App.Get<Panel>("pnlCameraSceneSetup").Visible));

                // As at a first start, with no scene file and no scene names yet: the panel is
                // still filled, and saving writes all five scenes.
                File.Delete(SettingsDir + "CameraSceneSettings.txt");
                // Five scenes by three camera names, all null, as before any scene has been named.
                App.Set("mstrCameraNameInScene", new string[5, 3]);
                App.Do(() => App.Get<ComboBox>("cboCameraScene").Items.Clear());
                Modal.Menu("Camera Scene Setup");
                App.Call("btnSaveCameraScene_Click", null, EventArgs.Empty);
                Assert.Equal(40, File.ReadAllLines(SettingsDir + "CameraSceneSettings.txt").Length);
                App.Call("btnCancelCameraSceneSetup_Click", null, EventArgs.Empty);

                Bitmap bmpBefore = App.Get<Bitmap[]>("mbmpVideo1")[0];
                // Column 4 starts scene 5, which now uses CV, so the green circle must show.
                Strip("picCameras", 7, 4);
                Assert.True(App.WaitFor(() => Frame(0) != bmpBefore && Frame(0).Width == 640 && Count(Frame(0), Color.FromArgb(160, 255, 160)) > 100));
            }, "CameraSceneSettings.txt");
            // The saved scenes are read back as the menu reads them.
            Modal.Menu("Camera Scene Setup");
            App.Call("btnCancelCameraSceneSetup_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void ColourFilterKeepsOnlyColoursWithinItsRadius()
        {
            // Distances from (100, 100, 100): 0, exactly 50, and just over 50.
            Bitmap bmpImage = new Bitmap(3, 1, PixelFormat.Format24bppRgb);
            bmpImage.SetPixel(0, 0, Color.FromArgb(100, 100, 100));
            bmpImage.SetPixel(1, 0, Color.FromArgb(130, 140, 100));
            bmpImage.SetPixel(2, 0, Color.FromArgb(130, 141, 100));
            EuclideanColorFiltering filter = new EuclideanColorFiltering { CenterColor = Color.FromArgb(100, 100, 100), Radius = 50, FillColor = Color.FromArgb(0, 0, 255) };
            filter.ApplyInPlace(bmpImage);
            Assert.Equal(Color.FromArgb(100, 100, 100).ToArgb(), bmpImage.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.FromArgb(130, 140, 100).ToArgb(), bmpImage.GetPixel(1, 0).ToArgb());
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), bmpImage.GetPixel(2, 0).ToArgb());
        }

        [Fact]
        public void BlobCounterKeepsBlobsWithinItsLimitsLargestFirst()
        {
            // Too small 3x3, kept 5x5, kept 8x8 with a pixel touching it corner to corner (9x9),
            // too wide 12x4; through the grayscale filter as the CV frames go.
            Bitmap bmpImage = new Bitmap(40, 20, PixelFormat.Format24bppRgb);
            using (Graphics gphImage = Graphics.FromImage(bmpImage))
            {
                gphImage.Clear(Color.Black);
                gphImage.FillRectangle(Brushes.White, 0, 0, 3, 3);
                gphImage.FillRectangle(Brushes.White, 5, 2, 5, 5);
                gphImage.FillRectangle(Brushes.White, 15, 2, 8, 8);
                gphImage.FillRectangle(Brushes.White, 26, 14, 12, 4);
            }
            bmpImage.SetPixel(23, 10, Color.White);
            BitmapData bitmapData = bmpImage.LockBits(new Rectangle(0, 0, 40, 20), ImageLockMode.ReadOnly, bmpImage.PixelFormat);
            // The grayscale image is built while the bits are locked, and the counter then works
            // on that image after unlocking.
            UnmanagedImage grayImage = new GrayscaleBT709().Apply(new UnmanagedImage(bitmapData));
            bmpImage.UnlockBits(bitmapData);

            // Blobs outside 4 to 10 pixels in width or height are dropped, and the rest come
            // largest first.
            BlobCounter blobCounter = new BlobCounter { MinWidth = 4, MinHeight = 4, MaxWidth = 10, MaxHeight = 10, FilterBlobs = true, ObjectsOrder = ObjectsOrder.Size };
            blobCounter.ProcessImage(grayImage);
            Assert.Equal(new[] { new Rectangle(15, 2, 9, 9), new Rectangle(5, 2, 5, 5) }, blobCounter.GetObjectRectangles());
        }

        /// <summary>
        /// Shows the strips, switches the CV bypass off as the user does (the strip's CV column)
        /// and runs the job; then stops the cameras, puts back the bypass, the centres, the
        /// calibration ratios, the CV settings and the named settings file (removed if there was none), and hides
        /// the strips.
        /// </summary>
        static void Run(Action job, string strFile = null)
        {
            // The path is built even when strFile is null, but it is used only when a file name
            // was given.
            string strFileSpec = SettingsDir + strFile;
            // Null here means either that no file was named or that the named file was absent. The
            // finally block tells the two apart by strFile.
            byte[] bytarrFile = strFile != null && File.Exists(strFileSpec) ? File.ReadAllBytes(strFileSpec) : null;
            string[] strarrCentres = { "mintCameraDrillCenterX", "mintCameraDrillCenterY", "mintCameraHoleCenterX", "mintCameraHoleCenterY" };
            // Copies of the centre arrays, the ratios and the CV settings, so the job's changes
            // can be copied back into the app's own arrays.
            int[][] intarrCentres = strarrCentres.Select(s => (int[])App.Get<int[]>(s).Clone()).ToArray();
            double[,] dblarrRatioX = (double[,])App.Get<double[,]>("mdblCalibrationRatioPermmX").Clone();
            double[,] dblarrRatioY = (double[,])App.Get<double[,]>("mdblCalibrationRatioPermmY").Clone();
            int[,] intarrCVSettings = (int[,])App.Get<int[,]>("mintCVSettings").Clone();
            int intBypass = App.Get<int>("mintBypassOpenCV");
            App.Call("picShowCameras_MouseDown", null, App.Click(40, 14));
            try
            {
                // A bypass value of 1 means CV is bypassed. Column 5 turns it off so CV runs
                // during the job.
                if (intBypass == 1)
                {
                    Strip("picCameras", 7, 5);
                }
                job();
            }
            finally
            {
                // Clicking the running scene's column stops the cameras, before the bypass and the
                // values are put back.
                if (App.Get<int>("mintCamerasOnOff") == 1)
                {
                    Strip("picCameras", 7, App.Get<int>("mintCameraSceneIndex"));
                }
                if (App.Get<int>("mintBypassOpenCV") != intBypass)
                {
                    Strip("picCameras", 7, 5);
                }
                App.Do(() =>
                {
                    // The values are copied into the existing arrays rather than replacing them,
                    // so every holder of those array objects sees the old values.
                    for (int intI = 0; intI < strarrCentres.Length; intI++) intarrCentres[intI].CopyTo(App.Get<int[]>(strarrCentres[intI]), 0);
                    Array.Copy(dblarrRatioX, App.Get<double[,]>("mdblCalibrationRatioPermmX"), dblarrRatioX.Length);
                    Array.Copy(dblarrRatioY, App.Get<double[,]>("mdblCalibrationRatioPermmY"), dblarrRatioY.Length);
                    Array.Copy(intarrCVSettings, App.Get<int[,]>("mintCVSettings"), intarrCVSettings.Length);
                });
                if (bytarrFile != null) File.WriteAllBytes(strFileSpec, bytarrFile);
                else if (strFile != null) File.Delete(strFileSpec);
                // The same click as at the start hides the strips again.
                App.Call("picShowCameras_MouseDown", null, App.Click(40, 14));
            }
        }

        /// <summary>Clicks the middle of one of the equal columns of a strip.</summary>
        static void Strip(string strStrip, int intColumns, int intColumn)
        {
            // Column width comes from integer division. A strip 700 wide with 7 columns has
            // columns 100 wide, and column 5 is clicked at x 550, y 10.
            int intWidth = App.Do(() => App.Get<PictureBox>(strStrip).Width) / intColumns;
            App.Call(strStrip + "_MouseDown", null, App.Click(intWidth * intColumn + intWidth / 2, 10));
        }

        /// <summary>
        /// Camera 1 sees the hole intPixelsX px off the drill at 12.5 px per mm, camera 2 sees it
        /// intPixelsY px off at 10 px per mm.
        /// </summary>
        static void HoleOffDrill(int intPixelsX, int intPixelsY)
        {
            App.Do(() =>
            {
                // Drill and hole centres differ by the given pixels in X for both cameras. Camera
                // 1's X ratio [0, 0] is 12.5 and camera 2's [1, 1] is 10, and the moves are
                // derived from these.
                App.Get<int[]>("mintCameraDrillCenterX")[0] = 300 + intPixelsX;
                App.Get<int[]>("mintCameraHoleCenterX")[0] = 300;
                App.Get<int[]>("mintCameraDrillCenterX")[1] = 300 + intPixelsY;
                App.Get<int[]>("mintCameraHoleCenterX")[1] = 300;
                App.Get<double[,]>("mdblCalibrationRatioPermmX")[0, 0] = 12.5;
                App.Get<double[,]>("mdblCalibrationRatioPermmX")[1, 1] = 10;
            });
        }

        /// <summary>
        /// The centre file's lines. The frame thread writes it just after it sets the centres, so
        /// a read in between finds it empty or still open (no lines).
        /// </summary>
        static string[] SavedCentres()
        {
            // An IOException from a file still in use reads as no lines, so WaitFor callers simply
            // try again.
            try { return File.ReadAllLines(SettingsDir + "CameraDrillCenters.txt"); }
            catch (IOException) { return new string[0]; }
        }

        static VideoSourcePlayer Viewer(int intViewer)
        {
            return App.Get<VideoSourcePlayer[]>("videoSourcePlayer")[intViewer];
        }

        /// <summary>The frame a viewer last showed (an empty bitmap before its first).</summary>
        static Bitmap Frame(int intViewer)
        {
            // The 1 by 1 fallback fails every size check, so the waits continue until a frame
            // arrives.
            return App.Get<Bitmap[]>("mbmpVideo1")[intViewer] ?? new Bitmap(1, 1);
        }

        static int Count(Bitmap bmpImage, Color color, Rectangle? rectArea = null)
        {
            // Whole ARGB values are compared, so only exact colour matches count. The default area
            // is the whole bitmap.
            Rectangle rect = rectArea ?? new Rectangle(0, 0, bmpImage.Width, bmpImage.Height);
            int intCount = 0;
            for (int intY = rect.Top; intY < rect.Bottom; intY++)
                for (int intX = rect.Left; intX < rect.Right; intX++)
                    if (bmpImage.GetPixel(intX, intY).ToArgb() == color.ToArgb()) intCount++;
            return intCount;
        }

        /// <summary>Waits for the controller to stand still and gives its X.</summary>
        static double Idle()
        {
            GCodeRunTests.WaitForIdleMachine(10000);
            return App.Get<double>("mdblX");
        }
    }
}
