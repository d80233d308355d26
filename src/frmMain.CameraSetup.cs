/*
 * Builds the video viewers and lists the attached capture devices. It keeps the camera,
 * camera-scene and computer-vision settings in plain text files with one value per line, and turns
 * pixel offsets seen by the cameras into relative G-code moves. LoadCameraDevices fills the device
 * name and moniker arrays, and LoadCameras matches saved cameras against them, so it must run
 * after LoadCameraDevices. The scene and CV panels list mstrCameraName and should be loaded after
 * LoadCameras. Each panel's save button writes back the exact line layout its loader reads. The
 * picCameraControl strip picks a mode or move. GetX and GetY divide the drill-to-hole pixel offset
 * by ratios that SetCalibrationRatios derives from two clicked points.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;

using AForge.Controls;
using AForge.Video;
using AForge.Video.DirectShow;
using AForge.Imaging.Filters;

using WMPLib;
using System.Media;
using System.Management;


namespace IxneRio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Creates mintCameraViewersCountMax hidden 960x520 players. Each one carries its index in
        /// Tag and shares one MouseDown handler, while viewers 0 to 2 each get their own NewFrame
        /// handler. The layout after the loop indexes players 0, 1 and 2, so at least three viewers
        /// are needed.
        /// </summary>
        private void LoadCameraViewers()
        {
            for (int intI = 0; intI < mintCameraViewersCountMax; intI++)
            {
                videoSourcePlayer[intI] = new VideoSourcePlayer();
                Controls.Add(videoSourcePlayer[intI]);
                videoSourcePlayer[intI].Tag = intI;
                videoSourcePlayer[intI].MouseDown += videoSourcePlayer_MouseDown;
                if ( intI == 0)
                {
                    videoSourcePlayer[intI].NewFrame += new VideoSourcePlayer.NewFrameHandler(ProcessNewFrameViewer1);
                }
                else if ( intI == 1)
                {
                    videoSourcePlayer[intI].NewFrame += new VideoSourcePlayer.NewFrameHandler(ProcessNewFrameViewer2);
                }
                else if (intI == 2)
                {
                    videoSourcePlayer[intI].NewFrame += new VideoSourcePlayer.NewFrameHandler(ProcessNewFrameViewer3);
                }
                videoSourcePlayer[intI].Width = 960;
                videoSourcePlayer[intI].Height = 520;
                videoSourcePlayer[intI].Visible = false;
            }
            // Records the top viewer's height as first set (520) before any layout change.
            mintOriginalTopVideoPlayerHeight = videoSourcePlayer[0].Height;
            videoSourcePlayer[0].Top = 0;
            videoSourcePlayer[0].Left = pnlT2Transport.Left;
            // Viewer 1 sits directly under viewer 0, e.g. Top = 0 + 520 = 520.
            videoSourcePlayer[1].Top = videoSourcePlayer[0].Top + videoSourcePlayer[0].Height;
            videoSourcePlayer[1].Left = videoSourcePlayer[0].Left;
            videoSourcePlayer[2].Top = videoSourcePlayer[1].Top;
            // Viewer 2 shares viewer 1's row and sits just to its left, e.g. Left = viewer1.Left -
            // 960.
            videoSourcePlayer[2].Left = videoSourcePlayer[1].Left - videoSourcePlayer[2].Width;
        }

        /// <summary>
        /// Enumerates DirectShow video input devices into parallel name and moniker arrays indexed
        /// by device order; LoadCameras later matches saved cameras against these arrays by index.
        /// </summary>
        private void LoadCameraDevices()
        {
            try
            {
                videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
                // The count is stored before the empty check, so with no devices LoadCameras sees
                // zero devices and matches nothing.
                mintDeviceCameraCount = videoDevices.Count;
                if (videoDevices.Count == 0)
                    return;

                for ( int intI = 0; intI < mintDeviceCameraCount; intI++)
                {
                    mstrDeviceCameraName[intI] = videoDevices[intI].Name;
                    mstrDeviceCameraMoniker[intI] = videoDevices[intI].MonikerString;
                }
            }
            catch (ApplicationException)
            {
                // If the enumeration throws, videoDevices is left null and the device count and
                // arrays are not updated here.
                videoDevices = null;
            }
        }
        /// <summary>
        /// Writes a count line followed by three lines per camera: name, selected device name and
        /// moniker. Two cameras give 1 + 2 * 3 = 7 lines. The file is overwritten, and LoadCameras
        /// reads this same layout.
        /// </summary>
        public static void SaveCameras()
        {
            string strOut = mintCameraCount.ToString() + "\r\n";
            for ( int intI = 0; intI < mintCameraCount; intI++)
            {
                strOut = strOut + mstrCameraName[intI] + "\r\n";
                strOut = strOut + mstrCameraDeviceNameSelected[intI] + "\r\n";
                strOut = strOut + mstrCameraMoniker[intI] + "\r\n"; 
            }

            // StreamWriter creates or truncates the file, so the previous contents are replaced
            // completely.
            StreamWriter objStreamWriter = new StreamWriter(mstrCameraSettingsFileSpec);
            objStreamWriter.Write(strOut);
            objStreamWriter.Close();
        }
        /// <summary>
        /// Reads the saved cameras (a count line, then name, device name and moniker lines per
        /// camera), then matches each one to an attached device. The first pass needs an exact
        /// moniker and name match. The second pass accepts the first unassigned device with the
        /// same name whose moniker no later camera holds.
        /// </summary>
        public void LoadCameras()
        {
            int intI = 0;
            string[] strarrCameraSettings;
            if (File.Exists(mstrCameraSettingsFileSpec))
            {
                strarrCameraSettings = File.ReadAllLines(mstrCameraSettingsFileSpec);
                // Fewer than three lines leaves the previous camera count and arrays untouched.
                if (strarrCameraSettings.Length >= 3)
                {
                    mintCameraCount = Convert.ToInt32(strarrCameraSettings[0]);
                    for (int intJ = 1; intJ < strarrCameraSettings.Length - 2; intJ++)
                    {
                        mstrCameraName[intI] = strarrCameraSettings[intJ]; intJ++;
                        mstrCameraDeviceNameSelected[intI] = strarrCameraSettings[intJ]; intJ++;
                        mstrCameraMoniker[intI] = strarrCameraSettings[intJ];
                        intI++;
                    }
                }
            }
            else
                return;

            // Set when any camera was matched to a device by name only, meaning its stored moniker
            // changed and the file must be rewritten.
            int intNeedToSaveCameras = 0;
            for (int intK = 0; intK < mintCameraCount; intK++)
            {
                int intFound = 0;
                for (int intJ = 0; intJ < mintDeviceCameraCount; intJ++)
                {
                    if ( mstrDeviceCameraMoniker[intJ] == mstrCameraMoniker[intK] &&
                        mstrCameraDeviceNameSelected[intK] == mstrDeviceCameraName[intJ])
                    {
                        intFound = 1;
                        // Marks the camera usable and links it to device intJ. The device is
                        // flagged as taken so the name-only pass cannot give it to another camera.
                        // The availability flag is only ever set to 1 here, never cleared.
                        mintCameraAvailable[intK] = 1;
                        mintCameraDeviceIndex[intK] = intJ;
                        mstrCameraDeviceNameSelected[intK] = mstrDeviceCameraName[intJ];
                        mintDeviceAssignedToCamera[intJ] = 1;
                        break;
                    }
                }
                if (intFound == 0)
                {
                    for (int intJ = 0; intJ < mintDeviceCameraCount; intJ++)
                    {
                        if (mstrCameraDeviceNameSelected[intK] == mstrDeviceCameraName[intJ] &&
                            mintDeviceAssignedToCamera[intJ] == 0 &&
                            Array.IndexOf(mstrCameraMoniker, mstrDeviceCameraMoniker[intJ], intK + 1, mintCameraCount - intK - 1) == -1)
                        {
                            intFound = 1;
                            mintDeviceAssignedToCamera[intJ] = 1;
                            mintCameraAvailable[intK] = 1;
                            mintCameraDeviceIndex[intK] = intJ;
                            // Adopts the device's current moniker so the next load finds an exact
                            // match.
                            mstrCameraMoniker[intK] = mstrDeviceCameraMoniker[intJ];
                            intNeedToSaveCameras = 1;
                            break;
                        }
                    }
                }
            }
            if (intNeedToSaveCameras == 1)
                SaveCameras();
            // Each of the five rows holds four windows, from the whole 1920x1080 frame down to
            // smaller regions. Every window keeps roughly 16:9: 480x270, 320x180, and 220x124 (220
            // * 9 / 16 = 123.75, rounded to 124).
            mRectTopCameraZoom[0, 0] = new Rectangle(0, 0, 1920, 1080);     // Whole image

            // Row 0 swaps the level 1 and level 2 offsets compared with rows 1 to 4.
            mRectTopCameraZoom[0, 1] = new Rectangle(250, 50, 480, 270);
            mRectTopCameraZoom[0, 2] = new Rectangle(400, 150, 320, 180);
            mRectTopCameraZoom[0, 3] = new Rectangle(400, 150, 220, 124);

            mRectTopCameraZoom[1, 0] = new Rectangle(0, 0, 1920, 1080);     // Whole image
            mRectTopCameraZoom[1, 1] = new Rectangle(100, 150, 480, 270);
            mRectTopCameraZoom[1, 2] = new Rectangle(250, 50, 320, 180);
            mRectTopCameraZoom[1, 3] = new Rectangle(400, 150, 220, 124);

            mRectTopCameraZoom[2, 0] = new Rectangle(0, 0, 1920, 1080);     // Whole image
            mRectTopCameraZoom[2, 1] = new Rectangle(100, 150, 480, 270);
            mRectTopCameraZoom[2, 2] = new Rectangle(250, 50, 320, 180);
            mRectTopCameraZoom[2, 3] = new Rectangle(400, 150, 220, 124);

            mRectTopCameraZoom[3, 0] = new Rectangle(0, 0, 1920, 1080);     // Whole image
            mRectTopCameraZoom[3, 1] = new Rectangle(100, 150, 480, 270);
            mRectTopCameraZoom[3, 2] = new Rectangle(250, 50, 320, 180);
            mRectTopCameraZoom[3, 3] = new Rectangle(400, 150, 220, 124);

            mRectTopCameraZoom[4, 0] = new Rectangle(0, 0, 1920, 1080);     // Whole image
            mRectTopCameraZoom[4, 1] = new Rectangle(100, 150, 480, 270);
            mRectTopCameraZoom[4, 2] = new Rectangle(250, 50, 320, 180);
            mRectTopCameraZoom[4, 3] = new Rectangle(400, 150, 220, 124);


        }

        /// <summary>
        /// Loads the scene file and fills the scene combo boxes. It creates the per-viewer camera
        /// combos and CV check boxes once, then selects scene 0.
        /// </summary>
        public void LoadCameraScenesPanel()
        {
            if (File.Exists(mstrCameraSceneSettingsFileSpec))
            {
                string[] strarrCameraSceneSettings = File.ReadAllLines(mstrCameraSceneSettingsFileSpec);
                int intI = 0;
                // Each scene takes 2 + 2 * viewers lines: camera count, full-height flag, then a
                // name line and a CV flag line per viewer. With three viewers that is 8 lines, so
                // 40 lines hold five scenes. A shorter file leaves the scene arrays as they were.
                if (strarrCameraSceneSettings.Length >= 40 )
                {
                    for (int intJ = 0; intJ < mintCameraSceneCount; intJ++)
                    {
                        mintNumberOfCamerasInScene[intJ] = Convert.ToInt32(strarrCameraSceneSettings[intI]); intI++;
                        mint1stCameraFullHeight[intJ] = Convert.ToInt32(strarrCameraSceneSettings[intI]); intI++;
                        for (int intK = 0; intK < mintCameraViewersCountMax; intK++)
                        {
                            mstrCameraNameInScene[intJ, intK] = strarrCameraSceneSettings[intI]; intI++;
                            mintWithCVInScene[intJ, intK] = Convert.ToInt32(strarrCameraSceneSettings[intI]); intI++;
                            // Resolves the stored camera name to the index that later becomes the
                            // camera combo's SelectedIndex.
                            mintCameraIndexInScene[intJ, intK] = GetSetCameraIndexFromSetCameraName(mstrCameraNameInScene[intJ, intK]);
                        }
                    }
                }
            }
            
            cboCameraScene.Items.Clear();
            for ( int intI = 0; intI < mintCameraSceneCount; intI++)
                cboCameraScene.Items.Add("Camera Scene " + (intI + 1).ToString());
            cboNumberOfCamerasInScene.Items.Clear();
            // Offers 1 to 3 cameras; the combo index is always the count minus one.
            for (int intI = 0; intI < 3; intI++)
                cboNumberOfCamerasInScene.Items.Add((intI + 1).ToString());
            
            // The flag makes the controls below get created and filled only on the first call, so
            // a camera list changed later does not reach these combos.
            if (mintCameraSceneComboboxesLoaded == 0)
            {
                mintCameraSceneComboboxesLoaded = 1;
                for (int intI = 0; intI < mintCameraViewersCountMax; intI++)
                {
                    cboSceneCameras[intI] = new ComboBox();
                    Controls.Add(cboSceneCameras[intI].Parent);
                    cboSceneCameras[intI].Parent = pnlCameraSceneSetup;
                    // Rows are 60 px apart starting at lblCam1.Top, e.g. row 2 sits at lblCam1.Top
                    // + 120.
                    int intYPos = lblCam1.Top + 60 * intI;
                    cboSceneCameras[intI].Top = intYPos;
                    cboSceneCameras[intI].Left = cboNumberOfCamerasInScene.Left;
                    cboSceneCameras[intI].Width = cboNumberOfCamerasInScene.Width;
                    cboSceneCameras[intI].Font = new Font("MS Sans Serif", 12);

                    chkUseOpenCV[intI] = new System.Windows.Forms.CheckBox();
                    Controls.Add(chkUseOpenCV[intI].Parent);
                    chkUseOpenCV[intI].Parent = pnlCameraSceneSetup;
                    intYPos = lblCam1.Top + 60 * intI;
                    chkUseOpenCV[intI].Top = intYPos;
                    chkUseOpenCV[intI].Left = chkCamera1FullHeight.Left;
                    chkUseOpenCV[intI].Width = chkCamera1FullHeight.Width;
                    chkUseOpenCV[intI].Font = new Font("MS Sans Serif", 12);
                    chkUseOpenCV[intI].Text = "Use CV";

                    for ( int intK = 0; intK < mintCameraCount; intK++)
                    {
                        cboSceneCameras[intI].Items.Add(mstrCameraName[intK]);
                    }
                    // Camera names are added in camera order, so item k is camera k, and "[None]"
                    // lands at index mintCameraCount.
                    cboSceneCameras[intI].Items.Add("[None]");
                }
            }
            mintCameraSceneIndex = 0;
            // Setting SelectedIndex raises cboCameraScene_SelectedIndexChanged when the index
            // actually changes, which copies scene 0 into the controls.
            cboCameraScene.SelectedIndex = mintCameraSceneIndex;
        }
        /// <summary>
        /// Reads, for each camera in order, a name line followed by mintCVSettingsCount integer
        /// lines. Stops cleanly when lines run out, then lists camera names in cboCVSettingsCamera.
        /// </summary>
        private void LoadCameraCVSettingsPanel()
        {
            int intI = 0;
            if (File.Exists(mstrComputerVisionSettingsFileSpec))
            {
                string[] strarrCameraCVSettings = File.ReadAllLines(mstrComputerVisionSettingsFileSpec);
                if (strarrCameraCVSettings.Length == 0)
                    return;
                // Rows are filled by position: block j goes into camera j whatever name the file
                // holds on its first line. With six settings, each camera takes 7 lines.
                for ( int intJ = 0; intJ < mintCameraCount; intJ++)
                {
                    if (intI >= strarrCameraCVSettings.Length)
                        break;
                    mstrCVCameraName[intJ] = strarrCameraCVSettings[intI];
                    intI++;
                    for (int intK = 0; intK < mintCVSettingsCount; intK++)
                    {
                        if (intI >= strarrCameraCVSettings.Length)
                            break;
                        mintCVSettings[intJ,intK] = Convert.ToInt32(strarrCameraCVSettings[intI]);
                        intI++;
                    }
                }
            }

            intI = 0;
            // Names are appended without clearing the combo, so calling this again lists each
            // camera twice.
            while ( intI < mintCameraCount)
            {
                cboCVSettingsCamera.Items.Add(mstrCameraName[intI]);
                intI++;
            }
            // The first entry is selected only when the list holds more than nine items.
            if ( cboCVSettingsCamera.Items.Count > 9 )
                cboCVSettingsCamera.SelectedIndex = 0;
        }
        /// <summary>
        /// Copies the selected scene from the arrays into the panel controls. A stored count of 3
        /// becomes combo index 2, and a camera index equal to mintCameraCount selects "[None]".
        /// </summary>
        private void cboCameraScene_SelectedIndexChanged(object sender, EventArgs e)
        {
            int cboSelectedIndex = cboCameraScene.SelectedIndex;
            cboNumberOfCamerasInScene.SelectedIndex = mintNumberOfCamerasInScene[cboSelectedIndex] - 1;
            if (mint1stCameraFullHeight[cboSelectedIndex] == 1)
                chkCamera1FullHeight.Checked = true;
            else
                chkCamera1FullHeight.Checked = false;
            for (int intI = 0; intI < mintCameraViewersCountMax; intI++)
            {
                cboSceneCameras[intI].SelectedIndex = mintCameraIndexInScene[cboSelectedIndex, intI];
            }
            for (int intI = 0; intI < mintCameraViewersCountMax; intI++)
            {
                if ( mintWithCVInScene[cboSelectedIndex,intI] == 1)
                    chkUseOpenCV[intI].Checked = true;
                else
                    chkUseOpenCV[intI].Checked = false;
            }
        }

        /// <summary>
        /// The reverse of the selection handler: it stores the panel's values for the current
        /// scene, then rewrites every scene in the layout LoadCameraScenesPanel reads.
        /// </summary>
        private void btnSaveCameraScene_Click(object sender, EventArgs e)
        {
            int cboSelectedIndex = cboCameraScene.SelectedIndex;
            mintNumberOfCamerasInScene[cboSelectedIndex] = cboNumberOfCamerasInScene.SelectedIndex + 1;
            if (chkCamera1FullHeight.Checked)
                mint1stCameraFullHeight[cboSelectedIndex] = 1;
            else
                mint1stCameraFullHeight[cboSelectedIndex] = 0;
            for (int intI = 0; intI < mintCameraViewersCountMax; intI++)
            {
                mintCameraIndexInScene[cboSelectedIndex, intI] = cboSceneCameras[intI].SelectedIndex;
                // The combo text is saved as the name, so an empty slot is written as "[None]". On
                // the next load, GetSetCameraIndexFromSetCameraName resolves that text back to an
                // index.
                mstrCameraNameInScene[cboSelectedIndex, intI] = cboSceneCameras[intI].Text;
                if (chkUseOpenCV[intI].Checked)
                    mintWithCVInScene[cboSelectedIndex, intI] = 1;
                else
                    mintWithCVInScene[cboSelectedIndex, intI] = 0;
            }
            string strOut = "";
            for (int intI = 0; intI < mintCameraSceneCount; intI++)
            {
                strOut = strOut + mintNumberOfCamerasInScene[intI].ToString() + "\r\n";
                strOut = strOut + mint1stCameraFullHeight[intI].ToString() + "\r\n";
                for (int intK = 0; intK < mintCameraViewersCountMax; intK++)
                {
                    strOut = strOut + mstrCameraNameInScene[intI, intK] + "\r\n";
                    strOut = strOut + mintWithCVInScene[intI, intK].ToString() + "\r\n";
                }
            }
            // The whole file is replaced on each save, including scenes that were not edited.
            StreamWriter objStreamWriter = new StreamWriter(mstrCameraSceneSettingsFileSpec);
            objStreamWriter.Write(strOut);
            objStreamWriter.Close();
            objStreamWriter.Dispose();
        }

        private void btnCancelCameraSceneSetup_Click(object sender, EventArgs e)
        {
            pnlCameraSceneSetup.Visible = false;
        }

        private void cboNumberOfCamerasInScene_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnCancelCVAdjustments_Click(object sender, EventArgs e)
        {
            pnlComputerVisionAdjustments.Visible = false;
        }

        /// <summary>
        /// Writes each camera's name followed by six setting lines, in camera order. The loader
        /// reads the file back by position.
        /// </summary>
        private void btnSaveCVAdjustments_Click(object sender, EventArgs e)
        {
            string strOut = "";
            for ( int intI = 0; intI < mintCameraCount; intI++)
            {
                strOut = strOut + mstrCameraName[intI] + "\r\n";
                for ( int intJ = 0; intJ < 6; intJ++)
                    strOut = strOut + mintCVSettings[intI, intJ].ToString() + "\r\n";
            }

            StreamWriter objStreamWriter = new StreamWriter(mstrComputerVisionSettingsFileSpec);
            objStreamWriter.Write(strOut);
            objStreamWriter.Close();
            objStreamWriter.Dispose();
        }

        private void cboCVSettingsCamera_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strCameraName = cboCVSettingsCamera.Text;
            // The lookup goes by the combo text; -1 leaves the six text boxes showing their
            // previous values.
            int intCameraIndex = GetCVCameraIndexFromCameraName(strCameraName);
            if (intCameraIndex == -1)
                return;

            int intJ = 0;
            txtLevel1.Text = mintCVSettings[intCameraIndex, intJ].ToString(); intJ++;
            txtLevel2.Text = mintCVSettings[intCameraIndex, intJ].ToString(); intJ++;
            txtLevel3.Text = mintCVSettings[intCameraIndex, intJ].ToString(); intJ++;
            txtLevel4.Text = mintCVSettings[intCameraIndex, intJ].ToString(); intJ++;
            txtLevel5.Text = mintCVSettings[intCameraIndex, intJ].ToString(); intJ++;
            txtLevel6.Text = mintCVSettings[intCameraIndex, intJ].ToString(); intJ++;
        }

        /// <summary>
        /// One handler for all six level bars. The clicked bar's name picks the setting column and
        /// text box. The click position maps linearly onto that setting's range: value = min +
        /// round(x / width * (max - min)).
        /// </summary>
        private void picLevel1_MouseDown(object sender, MouseEventArgs e)
        {
            PictureBox pB = (PictureBox)sender;
            TextBox txtBox = new TextBox();
            int intJ = 0;
            if ( pB.Name == "picLevel1") { intJ = 0; txtBox = txtLevel1; }
            if (pB.Name == "picLevel2") { intJ = 1; txtBox = txtLevel2; }
            if (pB.Name == "picLevel3") { intJ = 2; txtBox = txtLevel3; }
            if (pB.Name == "picLevel4") { intJ = 3; txtBox = txtLevel4; }
            if (pB.Name == "picLevel5") { intJ = 4; txtBox = txtLevel5; }
            if (pB.Name == "picLevel6") { intJ = 5; txtBox = txtLevel6; }
            double dblMousePercent = (double)e.X / pB.Width;
            int intRange = mintCVSettingsRangeMax[intJ] - mintCVSettingsRangeMin[intJ];
            // Math.Round with no mode rounds halves to even. Example: width 200, x = 50, range 0
            // to 255 gives 0.25 * 255 = 63.75, which rounds to 64.
            double dblA = Math.Round(dblMousePercent * intRange, 0);
            int intMousePositionX = Convert.ToInt32(mintCVSettingsRangeMin[intJ] + dblA);
            txtBox.Text = intMousePositionX.ToString();
            // The text box is updated even with no camera selected, but the value is stored only
            // when a camera row is selected. The row is chosen by the combo index here, not by
            // name lookup.
            int intCameraIndex = cboCVSettingsCamera.SelectedIndex;
            if (intCameraIndex == -1)
                return;
            mintCVSettings[intCameraIndex, intJ] = Convert.ToInt32(txtBox.Text);
        }

        /// <summary>
        /// Splits the control strip into eight equal columns by click x. With width 400 each column
        /// is 50 px, so x = 120 falls in the third column, which sets up the X calibration move.
        /// </summary>
        private void picCameraControl_MouseDown(object sender, MouseEventArgs e)
        {
            int intOptionWidth = picCameraControl.Width / 8;

            if ( e.X < intOptionWidth)
            {
                mintCalibrateMode = 0;
                // The drill-center and hole-center modes are set in opposite pairs, so only one of
                // the two is active at a time.
                mintSetCamearDrillCenterMode = 1;
                mintSetCameraHoleCenterMode = 0;
                return;
            }
            else if ( e.X < intOptionWidth * 2)
            {
                mintCalibrateMode = 0;
                mintSetCameraHoleCenterMode = 1;
                mintSetCamearDrillCenterMode = 0;
                return;
            }
            else if (e.X < intOptionWidth * 3)
            {
                mintCalibrateMode = 0;
                #region "Calibrate X"
                mintCalibrateAxis = 0;
                mintSelectedCameraIndex = mintCameraIndexInScene[mintCameraSceneIndex, 0];
                // Only builds the X move into txtCommand; nothing is sent from this column.
                GetX();
                #endregion
                return;
            }
            else if (e.X < intOptionWidth * 4)
            {
                #region "Calibrate Y"
                mintCalibrateAxis = 1;
                mintCalibrateMode = 0;
                mintSelectedCameraIndex = mintCameraIndexInScene[mintCameraSceneIndex, 1];
                GetY();
                #endregion
                return;
            }
            else if (e.X < intOptionWidth * 5)
            {
                mintCalibrateMode = 0;
                mintSetColorMode = 1;
                return;
            }
            else if (e.X < intOptionWidth * 6)
            {
                if (!picCalibrateXYZBegEnd.Visible)
                    picCalibrateXYZBegEnd.Visible = true;
                else
                    picCalibrateXYZBegEnd.Visible = false;
                return;
            }

            else if (e.X < intOptionWidth * 7)
            {
                // Auto locate needs an open serial port because it sends moves and waits on the
                // reported machine status.
                if (!_spManager._serialPort.IsOpen)
                {
                    MessageBox.Show("Not Connected to Arduino");
                    return;
                }
                #region "Auto Locate Hole"
                mintAutoLocateHoleMode = 1;

                double dblX, dblY;
                // Alternates an X correction and a Y correction until both computed moves are
                // zero. That happens when the drill and hole centers coincide in pixels on both
                // cameras, or when GetX or GetY returns 0 for lack of cameras or a zero ratio.
                do
                {
                    // The abort flag is tested before each axis. Only the abort path clears both
                    // flags.
                    if (mintAbortAutoLocateHole == 1)
                    {
                        mintAutoLocateHoleMode = 0;
                        mintAbortAutoLocateHole = 0;
                        return;
                    }
                    mintSelectedCameraIndex = mintCameraIndexInScene[mintCameraSceneIndex, 0];
                    #region "Calibrate X"
                    mintCalibrateAxis = 0;
                    dblX = GetX();
                    if ( dblX != 0)
                    {
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        // Waits 320 ms for the move to start, then polls every 100 ms until
                        // mstrGRBLStatus reads "Idle". The next image measurement is then taken
                        // after the machine has stopped.
                        wait(320);
                        while (mstrGRBLStatus != "Idle") wait(100);
                    }
                    #endregion

                    if (mintAbortAutoLocateHole == 1)
                    {
                        mintAutoLocateHoleMode = 0;
                        mintAbortAutoLocateHole = 0;
                        return;
                    }

                    #region "Calibrate Y"
                    mintSelectedCameraIndex = mintCameraIndexInScene[mintCameraSceneIndex, 1];
                    mintCalibrateAxis = 1;
                    dblY = GetY();
                    if (dblY != 0)
                    {
                        ProcessGCodeCommandThenSend(txtCommand.Text);
                        wait(320);
                        while (mstrGRBLStatus != "Idle")
                            wait(100);
                    }

                    #endregion
                }
                while (dblX != 0 || dblY != 0);
                #endregion
            }

            else if (e.X < intOptionWidth * 8)
            {
                // Only raises the flag; the auto-locate loop reads it before its next axis step.
                mintAbortAutoLocateHole = 1;
            }
        }
        /// <summary>
        /// Uses the camera in scene slot 0. The pixel offset (drill center minus hole center) is
        /// divided by the calibration ratio and rounded to 3 decimals. Example: 340 - 300 = 40 px
        /// at ratio 20 gives "G91 G00 X2", a relative rapid move. The ratio is indexed by
        /// mintSelectedCameraIndex, which callers set to this same slot's camera first.
        /// </summary>
        private double GetX()
        {
            int intCameraIndex = -1;
            if (mintNumberOfCamerasInScene[mintCameraSceneIndex] >= 1)
                intCameraIndex = mintCameraIndexInScene[mintCameraSceneIndex, 0];
            else
            {
                MessageBox.Show("At least 1 camera is needed for X and Y calibrations.");
                return 0;
            }
            int intX = mintCameraDrillCenterX[intCameraIndex] - mintCameraHoleCenterX[intCameraIndex];
            double dblCalibrationRatio = mdblCalibrationRatioPermmX[mintSelectedCameraIndex, mintCalibrateAxis];
            // A ratio of 0 means no calibration; returning 0 also ends the auto-locate loop.
            if ( dblCalibrationRatio == 0)
                return 0;
            double dblX = intX / dblCalibrationRatio;
            dblX = Math.Round(dblX, 3);
            // The invariant culture makes the decimal separator a period whatever the system
            // locale.
            string strCommand = "G91 G00 X" + dblX.ToString(System.Globalization.CultureInfo.InvariantCulture);
            txtCommand.Text = strCommand;
            return dblX;
        }
        /// <summary>
        /// Same calculation as GetX but uses the camera in scene slot 1. That camera's horizontal
        /// pixel offset drives the Y move, read from the X-column ratio for axis 1.
        /// </summary>
        private double GetY()
        {
            int intCameraIndex = -1;
            if (mintNumberOfCamerasInScene[mintCameraSceneIndex] >= 2)
                intCameraIndex = mintCameraIndexInScene[mintCameraSceneIndex, 1];
            else
            {
                MessageBox.Show("At least 2 cameras are needed for X and Y calibrations.");
                return 0;
            }
            int intX = mintCameraDrillCenterX[intCameraIndex] - mintCameraHoleCenterX[intCameraIndex];
            double dblCalibrationRatio = mdblCalibrationRatioPermmX[mintSelectedCameraIndex, mintCalibrateAxis];
            if (dblCalibrationRatio == 0)
                return 0;
            double dblX = intX / dblCalibrationRatio;
            dblX = Math.Round(dblX, 3);
            string strCommand = "G91 G00 Y" + dblX.ToString(System.Globalization.CultureInfo.InvariantCulture);
            txtCommand.Text = strCommand;
            return dblX;
        }

        /// <summary>
        /// Splits the strip into five columns. The first three set the current position as zero for
        /// X, Y or Z with G10 L20 P1, queuing mstrQMark as the single run command. The last two arm
        /// calibration mode to record the begin (0) or end (1) point.
        /// </summary>
        private void picCalibrateXYZBegEnd_MouseDown(object sender, MouseEventArgs e)
        {
            int intOptionWidth = picCalibrateXYZBegEnd.Width / 5;
            if (e.X < intOptionWidth)
            {
                mintCalibrateAxis = 0;
                mintCalibrateMode = 0;
                mintSendRunGCodeCommands = 1;
                // The run index starts at -1 with a count of 1, so the single queued command
                // mstrQMark is the one run next.
                mintRunGCodeCommandIndex = -1;
                mintRunGCodeCommandCount = 1;
                mstrarrRunGCodeCommands[0] = mstrQMark;
                ProcessGCodeCommandThenSend("G10 L20 P1 X0");
            }
            else if ( e.X < intOptionWidth * 2)
            {
                mintCalibrateAxis = 1;
                mintCalibrateMode = 0;
                mintSendRunGCodeCommands = 1;
                mintRunGCodeCommandIndex = -1;
                mintRunGCodeCommandCount = 1;
                mstrarrRunGCodeCommands[0] = mstrQMark;
                ProcessGCodeCommandThenSend("G10 L20 P1 Y0");
            }
            else if ( e.X < intOptionWidth * 3)
            {
                mintCalibrateAxis = 2;
                mintCalibrateMode = 0;
                mintSendRunGCodeCommands = 1;
                mintRunGCodeCommandIndex = -1;
                mintRunGCodeCommandCount = 1;
                mstrarrRunGCodeCommands[0] = mstrQMark;
                ProcessGCodeCommandThenSend("G10 L20 P1 Z0");
            }
            else if ( e.X < intOptionWidth * 4)
            {
                mintCalibrateMode = 1;
                mintCalibrateBegEnd = 0;
            }
            else if ( e.X < intOptionWidth * 5)
            {
                mintCalibrateMode = 1;
                mintCalibrateBegEnd = 1;
            }
}
        /// <summary>
        /// Scales the clicked viewer point into 640x480 coordinates using viewer 0's size. Example:
        /// 640 / 960 rounds to 0.667, so x = 480 becomes 320.16 and then 320. The point is stored
        /// as the begin or end point for the selected camera and axis.
        /// </summary>
        private void SetCalibrationRatios()
        {
            double dblVideoPlayerX = Math.Round(640d / videoSourcePlayer[0].Width, 3);
            double dblVideoPlayerY = Math.Round(480d / videoSourcePlayer[0].Height, 3);
            mintCalibrationX[mintSelectedCameraIndex, mintCalibrateAxis, mintCalibrateBegEnd]
                = Convert.ToInt32(mintX * dblVideoPlayerX);
            mintCalibrationY[mintSelectedCameraIndex, mintCalibrateAxis, mintCalibrateBegEnd]
                = Convert.ToInt32(mintY * dblVideoPlayerY);
            // A ratio is computed only when the end point is stored, using whatever begin point
            // was last recorded for this camera and axis, so begin must be clicked first.
            if ( mintCalibrateBegEnd == 1)
            {
                int intBegX = mintCalibrationX[mintSelectedCameraIndex, mintCalibrateAxis, 0];
                int intEndX = mintCalibrationX[mintSelectedCameraIndex, mintCalibrateAxis, 1];
                int intBegY = mintCalibrationY[mintSelectedCameraIndex, mintCalibrateAxis, 0];
                int intEndY = mintCalibrationY[mintSelectedCameraIndex, mintCalibrateAxis, 1];
                int intDifferenceX = intEndX - intBegX;
                int intDifferenceY = intEndY - intBegY;
                double dblCalibration = 0;
                if (mintCalibrateAxis == 0)
                    dblCalibration = mdblX;
                else if (mintCalibrateAxis == 1)
                    dblCalibration = mdblY;
                else if (mintCalibrateAxis == 2)
                    dblCalibration = mdblZ;
                // Pixels moved per unit of the axis distance, rounded to 4 decimals. Example:
                // begin x 100, end x 300 over mdblX = 10 gives 20.
                double dblCalibrationRatioX = Math.Round(intDifferenceX / dblCalibration, 4);
                double dblCalibrationRatioY = Math.Round(intDifferenceY / dblCalibration, 4);

                mdblCalibrationRatioPermmX[mintSelectedCameraIndex, mintCalibrateAxis] =
                    dblCalibrationRatioX;
                mdblCalibrationRatioPermmY[mintSelectedCameraIndex, mintCalibrateAxis] =
                    dblCalibrationRatioY;
                // Leaves calibration mode before saving, so a further click is not taken as
                // another point.
                mintCalibrateMode = 0;
                SaveCVCalibrationSettings();
            }


        }
    }
}
