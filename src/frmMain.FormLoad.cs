using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using System.Drawing.Drawing2D;

using System.Drawing.Printing;


using System.Drawing.Text;


namespace IxneRio
{
public partial class frmMain: Form
{

    private void frmMain_Load(object sender, EventArgs e)
    {
        SetDirectories();



        // The firmware file holds a bare integer. 0 selects GRBL and 1 selects Marlin, and every
        // branch below keys off this value. A value other than 0 or 1 leaves the last serial port
        // filespec and the command strings unset.
        if (System.IO.File.Exists(mstrFirmwareFilespec))
        {
            mintFirmware = Convert.ToInt32(System.IO.File.ReadAllText(mstrFirmwareFilespec));
            if (mintFirmware == 0)
            {
                mstrLastSerialPortFileSpec = mstrSettingsDir + @"\LastSerialPortOpenedGRBL.txt";
            }
            else if (mintFirmware == 1)
            {
                mstrLastSerialPortFileSpec = mstrSettingsDir + @"\LastSerialPortOpenedMarlin.txt";
            }
        }
        else
        {
            // With no firmware file, GRBL is assumed, but mstrLastSerialPortFileSpec is not set on
            // this path.
            mintFirmware = 0;
        }

        if (System.IO.File.Exists(mstrSetupDataFileSpec))
        {
            LoadSettings();
        }






        // This must run after mintFirmware is known, because the default G-code folder depends on
        // the firmware.
        GetGCodeFilesDir();


        if (mintFirmware == 0)
        { mstrMacrosFilesDir = mstrMacrosFilesDirForGRBL; }
            else if (mintFirmware == 1)
            { mstrMacrosFilesDir = mstrMacrosFilesDirForMarlin; }


        if (mintFirmware == 0)
        {
            mstrQMark = "?";
            mstrSettingsCmd = "$$";
            mstrInfoCmd = "$I";
            mstrCommentChar = "(";
            mstrLimitSwitchesOn = "$21=1";
            mstrLimitSwitchesOff = "$21=0";
            mstrHomingCmd = "$H";
        }
        else if (mintFirmware == 1)
        {
            // For Marlin the status-query string is a command name rather than the single '?' used
            // by GRBL. Marlin reports no info command, so mstrInfoCmd stays empty.
            mstrQMark = "M114_REALTIME";
            mstrSettingsCmd = "M503";
            mstrInfoCmd = "";
            mstrCommentChar = ";";
            mstrLimitSwitchesOn = "M120";
            mstrLimitSwitchesOff = "M121";
            mstrHomingCmd = "G28";
        }





        // baud rates
        if (mintFirmware == 0)
        {
            cboBaudRate.Items.Add(115200);

            // SelectedItem is given an int index here, which does not match any item object. The
            // Text assignment above is what actually shows the rate.
            cboBaudRate.Text = "115200";
            cboBaudRate.SelectedItem = 0;
        }
        else if (mintFirmware == 1)
        {
            cboBaudRate.Items.Add(115200);
            cboBaudRate.Items.Add(250000);
            cboBaudRate.Text = "250000";
            cboBaudRate.SelectedItem = 1;
        }


        if (cboCOMPort.Items.Count > 0)
        {
            cboCOMPort.SelectedIndex = 0;
        }

        _spManager.NewSerialDataRecieved += new EventHandler<SerialDataEventArgs>(_spManager_NewSerialDataRecieved);
        
     

        RefreshGCodeFileList();
        RefreshDrawingFilesList();

        RefreshMacrosFileList();
        if (lstMacroFiles.Items.Count > 0) { lstMacroFiles.SelectedIndex = 0; }

        mintFormLoading = 1;


        mintDevMachine = IsDevMachine();

        this.Visible = false;

        int i;
        int j;

        // Font sizes offered run from 6 to 39 inclusive.
        for (int Size = 6; Size < 40; Size++)
        {
            lstFontSize.Items.Add(Size.ToString());
        }

        // Redraws are suppressed while the font lists are being filled, and enabled again once the
        // installed fonts are added.
        mintSkipRedraw = 1;
        LoadAppFonts();

        // The first mintNumberOfAppFonts entries of cboFont are the bundled app fonts. Installed
        // fonts are appended after them, so index j = t + mintNumberOfAppFonts keeps the two
        // ranges apart. For example, with 3 app fonts the first installed font lands at index 3.
        for (int int01 = 0; int01 < mintNumberOfAppFonts; int01++)
        {
            lstFonts.Items.Add(cboFont.Items[int01].ToString());
        }

        mintFontCountAll = mintNumberOfAppFonts;

        i = 0;
        using (InstalledFontCollection installedFontCollection = new InstalledFontCollection())
        {
            foreach (FontFamily family in installedFontCollection.Families)
            {
                // The fixed-size arrays must hold every installed family. mFontAll must also hold
                // the app fonts plus all installed families.
                mInstalledFontFamily[i] = family;

                mInstalledFont[i] = new Font(family.Name, cboFont.Font.Size);

                mFontFamilyAll[mintFontCountAll] = mInstalledFontFamily[i];
                mFontAll[mintFontCountAll] = mInstalledFont[i];
                mintFontCountAll += 1;

                mstrFNList[i] = family.Name.ToString();

                i += 1;

            }


            mintInstalledFontCount = i;

        }

        // Enumerate fonts and find one we can use.
        int t;
        t = 0;

        using (InstalledFontCollection installedFontCollection = new InstalledFontCollection())
        {

            foreach (FontFamily font in installedFontCollection.Families)
            {
                cboFont.Items.Add(font.Name);
                cboFont1.Items.Add(font.Name);

                cboFont2.Items.Add(font.Name);
                cboFont3.Items.Add(font.Name);
                cboFont4.Items.Add(font.Name);
                j = t + mintNumberOfAppFonts;
                mFontFamily[j] = new FontFamily(font.Name);
                mstrAppFontFamFontNames[j] = font.Name;

                t += 1;
            }
        }




        mintSkipRedraw = 0;

        for (int i01 = 0; i01 < cboFont.Items.Count; i01++)
        {

            if (cboFont.Items[i01].ToString() == "Times New Roman")
            {
                cboFont.SelectedIndex = i01;
                cboFont.Text = "Times New Roman";
                break;
            }


        }

        // Fallback order is Times New Roman, then the last item if the named font is present
        // anywhere, then the first item.
        if (cboFont.SelectedIndex == -1)
        {

            for (int i01 = 0; i01 < cboFont.Items.Count; i01++)
            {

                if (cboFont.Items[i01].ToString() == "Zombie_Holocaust")
                {
                    cboFont.SelectedIndex = cboFont.Items.Count - 1;
                    break;
                }


            }

            if (cboFont.SelectedIndex == -1)
            {
                cboFont.SelectedIndex = 0;
            }

        }



        if (System.IO.Directory.Exists(mstrTextureFilesDir))
        {
            mstrarrTextureFileSpecList = System.IO.Directory.GetFiles(mstrTextureFilesDir, "*.*");
            mintNumberOfTextures = mstrarrTextureFileSpecList.Length;
        }

        // If the texture folder is missing, mintNumberOfTextures keeps its earlier value.
        for (int int01 = 0; int01 < mintNumberOfTextures; int01++)
        {

            lstTexture.Items.Add(System.IO.Path.GetFileName(mstrarrTextureFileSpecList[int01]));

        }

        LoadDrawSettings();
        StartUpGUI();


        if (mintFirmware == 0)
        {
            mintSpindleSpeedMax = 30000;
            pnlMarlin.Visible = false;
            pnlMarlinSDFiles.Visible = false;

        }
        else if (mintFirmware == 1)  //Marlin
        {

            mintSpindleSpeedMax = 255;


            pnlMarlin.Visible = true;
            pnlMarlinSDFiles.Visible = true;

            picMarlinHotEndButtons.Visible = true;
            picMarlinFanButtons.Visible = true;
            picMarlinHotBedButtons.Visible = true;
            picMarlinSDCardButtons.Visible = true;
            txtMarlinHotEndTemp.Visible = true;
            txtMarlinFanSpeed.Visible = true;
            txtMarlinHotBedTemp.Visible = true;
            picMarlinHotEndButtons.BringToFront();
            picMarlinFanButtons.BringToFront();
            picMarlinHotBedButtons.BringToFront();
            picMarlinSDCardButtons.BringToFront();
            txtMarlinHotEndTemp.BringToFront();
            txtMarlinFanSpeed.BringToFront();
            txtMarlinHotBedTemp.BringToFront();

            txtMarlinHotEndTemp.Text = "225";
            txtMarlinFanSpeed.Text = "255";
            txtMarlinHotBedTemp.Text = "70";


            pnlMarlinSDFiles.Visible = false;
            pnlMarlinSDFiles.Top = picGCodeMCode.Top;
            pnlMarlinSDFiles.Left = pnllstGCodeFiles.Left;
            pnlMarlinSDFiles.BringToFront();

            picMarlinSDFiles.Visible = true;
            picMarlinSDFiles.BringToFront();
            lstMarlinSDFiles.Visible = true;
            lstMarlinSDFiles.BringToFront();


            pnlSpindleSpeedAdjust.Visible = false;
            picStartFeedHoldReset.Visible = false;

            mintMotorSpeedMax = 24000;

        }


        // A short wait is placed between GUI steps so that earlier layout and drawing settle
        // before the next step reads control sizes.
        wait(100);     //This is needed
        DrawControlAdjuster(picControlAdjuster, 3, 0, 0, 2, mintControlAdjusterSliderCount);
        LoadInitialGUIVarsForAllControls();

        LoadListofColorSchemesIntoListbox();



        for (int int01 = 0; int01 < lstColorSchemes.Items.Count; int01++)
        {

            if (mstrColorSchemeName == lstColorSchemes.Items[int01].ToString())
            {
                lstColorSchemes.SelectedIndex = int01;
                txtColorSchemeName.Text = mstrColorSchemeName;
                break;
            }


        }

        LoadColorScheme();

        // Index 9 must exist in lstControlToAdjust, or this assignment throws.
        lstControlToAdjust.SelectedIndex = 9;

        wait(100);     //This is needed
        webBrowser1.Navigating += new WebBrowserNavigatingEventHandler(webBrowser1_Navigating);
        webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser1_DocumentCompleted);


        pnlNet.Size = pnlMain.Size;
        webBrowser1.Top = pnlNet.Top + pnlMainToolbar.Height;
        webBrowser1.Left = pnlNet.Left;
        webBrowser1.Size = pnlNet.Size;
        // The browser sits below the main toolbar, so its height is reduced by the toolbar height.
        webBrowser1.Height = pnlNet.Height - pnlMainToolbar.Height;


        lblXPos.Text = "0.000";
        lblYPos.Text = "0.000";
        lblZPos.Text = "0.000";
        lblAPos.Text = "0.000";

        if (mintFirmware == 0)
        {
            LoadMachineProfile();
        }


        ZSafe = Convert.ToDouble(txtSafeZ.Text);

        // The leading "0" turns an empty box into 0. For example, "" becomes "0" and ".5" becomes
        // "0.5".
        ZCutDepthPerPass = Convert.ToDouble("0" + txtZCutDepthPerPass.Text);
        Speed = Convert.ToDouble(txtSpindleSpeed2.Text);
        CFeed = Convert.ToDouble(txtCutFeed.Text);
        DFeed = Convert.ToDouble(txtDropFeed.Text);
        Xscale = Convert.ToDouble(txtXscale.Text);

        // A Y scale of "true" means "same as X". The box is rewritten with the X value before it
        // is parsed.
        if (txtYscale.Text == "true")
        {
            txtYscale.Text = txtXscale.Text;
        }
        Yscale = Convert.ToDouble(txtYscale.Text);

        if (txtXOffset.Text == "")
        {
            txtXOffset.Text = "0";
        }

        mdblXOffset = Convert.ToDouble(txtXOffset.Text);

        if (txtYOffset.Text == "")
        {
            txtYOffset.Text = "0";
        }

        mdblYOffset = Convert.ToDouble(txtYOffset.Text);


        FontStyle = 0;
        FontSize = Convert.ToInt32(txtFontSize.Text);
        FontName = cboFont.Text;

        Org = 0;


        // Drawing goes onto an offscreen bitmap shown by picDraw. g is tied to that bitmap, so
        // replacing bmppicDraw later means g must be recreated.
        bmppicDraw = new Bitmap(picDraw.Width, picDraw.Height);
        picDraw.Image = bmppicDraw;


        g = Graphics.FromImage(bmppicDraw);
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

        printDocument1.PrintPage += new PrintPageEventHandler(printDocument1_PrintPage);


        texture = new TextureBrush(bmppicDraw);
        texture.WrapMode = WrapMode.Tile;


        picDrawToolBar.Left = 0;
        picDrawToolBar.Top = 0;
        picDrawToolBar.Height = pnlDrawToolbar.Height - 1;
        picDrawToolBar.Width = pnlDrawToolbar.Width;
        picDrawToolBar.BackColor = System.Drawing.Color.SeaShell;
        bmppicDrawToolbar = new Bitmap(picDrawToolBar.Width, picDrawToolBar.Height);
        picDrawToolBar.Image = bmppicDrawToolbar;

        gDrawToolBar = Graphics.FromImage(bmppicDrawToolbar);
        gDrawToolBar.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;


        BuildArrayOfDoNotSendQMarkCommands();
        mintDrawMode = 1;
        mintDrawViewMode = 1;

        mintarrMotorSpeed[0] = 400;
        mintarrMotorSpeed[1] = 400;
        mintarrMotorSpeed[2] = 400;
        mintarrMotorSpeed[3] = 400;
        mintarrMotorSpeed[4] = 400;
        txtMotorSpeedX.Text = "400";
        txtMotorSpeedY.Text = "400";
        txtMotorSpeedZ.Text = "400";


        LoadLastFilesOpenedData();


        if (mstrLastGCodeFileOpened != "")
        {
            string mstrLastGCodeFileOpenedFileName = System.IO.Path.GetFileName(mstrLastGCodeFileOpened);
            for (int int02 = 0; int02 < lstGCodeFiles.Items.Count; int02++)
            {
                if (lstGCodeFiles.Items[int02].ToString() == mstrLastGCodeFileOpenedFileName)
                {
                    lstGCodeFiles.SelectedIndex = int02;

                    // The list is scrolled so the restored file sits about 10 rows below the top,
                    // or 20 rows for drawings.
                    if (int02 > 10)
                    {
                        lstGCodeFiles.TopIndex = int02 - 10;
                    }

                    break;
                }
            }
        }

        if (mstrLastDrawingFileOpened != "")
        { 
            for(int int03=0;int03<lstDrawingFiles.Items.Count;int03++)
            {
                // Drawing files are listed without extensions, so only the bare name is compared.
                string mstrLastDrawingFileOpenedFileName = System.IO.Path.GetFileNameWithoutExtension(mstrLastDrawingFileOpened);
                if (lstDrawingFiles.Items[int03].ToString() == mstrLastDrawingFileOpenedFileName)
                { 
                    lstDrawingFiles.SelectedIndex = int03;
                    if (int03 > 20)
                    {
                        lstDrawingFiles.TopIndex = int03 - 20;
                    }
                    break;
                }
            }
        }



        g.Clear(this.BackColor);
        bmppicDraw = ((Bitmap)picDraw.Image);
        picDraw.Image = bmppicDraw;
        wait(100);     //This is needed


        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

        // Buffer choices run from 1 to mintGUIGRBLBufferLimit. Index 7 selects "8", which needs a
        // limit of at least 8.
        for (int int01 = 1; int01 < mintGUIGRBLBufferLimit + 1; int01++)
        {
            cboGRBLBufferMax.Items.Add(int01.ToString());
        }

        cboGRBLBufferMax.SelectedIndex = 7;


        LoadAutoLevelSettings();
        LoadAutoLevelZHeightMap();


        pnlAutoLevel.Location = pnlT2Transport.Location;
        pnlBatchJob.Location = pnlT2Transport.Location;
        pnlBatchJob.Size = pnlT2Transport.Size;


        pnlAutoLevelZHeightMap.Location = picGCodeMCode.Location;
        pnlAutoLevelZHeightMap.Width = (this.Width - picGCodeMCode.Left);
        // The height-map panel is square, sized to the form width remaining to the right of
        // picGCodeMCode.
        pnlAutoLevelZHeightMap.Height = pnlAutoLevelZHeightMap.Width;   //Square size

        // Grid cell size on screen is the panel size divided by the probe point count. For
        // example, 600 px across 10 points gives 60 px per cell. The close button height is taken
        // off the vertical space. A zero point count gives an infinite value, which makes
        // Convert.ToInt32 throw.
        mintAutoLevelGridSquareWidthOnScreen = Convert.ToInt32(Convert.ToDouble(pnlAutoLevelZHeightMap.Size.Width) / Convert.ToDouble(mintNumberOfAutoLevelPointsX));
        mintAutoLevelGridSquareHeightOnScreen = Convert.ToInt32(Convert.ToDouble(pnlAutoLevelZHeightMap.Size.Height - picCloseAutoLevelZHeightMapPanel.Height) / Convert.ToDouble(mintNumberOfAutoLevelPointsY));


        pnlAutoLevelZHeightMap.Visible = false;
        picAutoLevelZHeightMap.Top = 0;
        picAutoLevelZHeightMap.Left = 0;
        picAutoLevelZHeightMap.Width = pnlAutoLevelZHeightMap.Width;
        picAutoLevelZHeightMap.Height = pnlAutoLevelZHeightMap.Height;

        picCloseAutoLevelZHeightMapPanel.Top = 0;
        picCloseAutoLevelZHeightMapPanel.Left = picAutoLevelZHeightMap.Width - picCloseAutoLevelZHeightMapPanel.Width;

        pnlCameraSceneSetup.Visible = false;
        pnlComputerVisionAdjustments.Visible = false;
        pnlComputerVisionAdjustments.Left = 0;
        pnlComputerVisionAdjustments.Top = pnlMain.Top;


        LoadCameraViewers();
        LoadCameraDevices();
        LoadCameras();
        LoadCameraScenesPanel();
        LoadCameraCVSettingsPanel();
        LoadDrillAndHoleCenters();


        LoadCVCalibrationSettings();

        pnlComputerVisionAdjustments.Visible = false;

        int int2 = 0;

        // Six computer-vision settings are each bounded to the byte range 0–255.
        mintCVSettingsRangeMin[int2] = 0;
        mintCVSettingsRangeMax[int2] = 255;
        int2++;
        mintCVSettingsRangeMin[int2] = 0;
        mintCVSettingsRangeMax[int2] = 255;
        int2++;
        mintCVSettingsRangeMin[int2] = 0;
        mintCVSettingsRangeMax[int2] = 255;
        int2++;
        mintCVSettingsRangeMin[int2] = 0;
        mintCVSettingsRangeMax[int2] = 255;
        int2++;
        mintCVSettingsRangeMin[int2] = 0;
        mintCVSettingsRangeMax[int2] = 255;
        int2++;
        mintCVSettingsRangeMin[int2] = 0;
        mintCVSettingsRangeMax[int2] = 255;
        int2++;



        mintShowCameraPanels = 0;
        picCameras.Visible = false;
        picCameraControl.Visible = false;
        picCalibrateXYZBegEnd.Visible = false;
        mintpicPlayPauseStopToolbarOriginalLeft = picPlayPauseStopToolbar.Left;





        if (mintFirmware == 1)
        {
            Load3DPrinterSettings();
        }



        DrawAll();

        wait(100);     //This is needed


        pnlDrawToolbar.Visible = false;
        pnlDraw.Visible = false;

        this.Visible = true;

        UpdateDrawViewMode();

        wait(100);     //This is needed


        RefreshView();

        wait(100);     //This is needed

        pnlMain.Visible = true;
        pnlMainToolbar.Refresh();
        RefreshDrawToolBar(0);
        wait(100);

        LoadLastSerialPortOpened();

        // No break here, so if several entries match, the last one wins.
        for (int int22 = 0; int22 < cboCOMPort.Items.Count; int22++)
        {
            if (cboCOMPort.Items[int22].ToString() == mstrCOMPort)
            {
                cboCOMPort.SelectedIndex = int22;
            }
        }

        for (int int22 = 0; int22 < cboBaudRate.Items.Count; int22++)
        {
            if (cboBaudRate.Items[int22].ToString() == mintBaudRate.ToString())
            {
                cboBaudRate.SelectedIndex = int22;
            }
        }

        txtControllerState.Text = "Stopped";
        // Remaining start-up work is deferred to a timer that fires after the form is shown.
        tmrAfterStartup.Enabled = true;
    }


    /// <summary>
    /// The directories file is read by position. Lines 0–1 hold the GRBL custom folders and lines
    /// 2–3 the Marlin ones. Line 4 holds the GRBL choice and line 5 the Marlin choice, where 0
    /// means default and 1 or 2 picks a custom line. Fewer than six lines throws.
    /// </summary>
    public static void GetGCodeFilesDir()
    {
        var mintarrTempData = new int[2];

        if (!System.IO.File.Exists(mstrGCodeFilesDirectoriesFileSpec))
        {
            if (mintFirmware == 0)
            {
                mstrGCodeFilesDir = mstrGCodeFilesDirForGRBL;

            }

            else if (mintFirmware == 1)
            {
                mstrGCodeFilesDir = mstrGCodeFilesDirForMarlin;

            }
            return;
        }



        var marrStrings = System.IO.File.ReadAllLines(mstrGCodeFilesDirectoriesFileSpec);


        mintarrTempData[0] = Convert.ToInt32(marrStrings[4]);
        mintarrTempData[1] = Convert.ToInt32(marrStrings[5]);


        if (mintFirmware == 0)
        {
            if (mintarrTempData[0] == 0)
            {
                mstrGCodeFilesDir = mstrGCodeFilesDirForGRBL;
            }
            else if (mintarrTempData[0] == 1)
            {
                mstrGCodeFilesDir = marrStrings[0];
            }
            else if (mintarrTempData[0] == 2)
            {
                mstrGCodeFilesDir = marrStrings[1];
            }
        }
        else if (mintFirmware == 1)
        {
            if (mintarrTempData[1] == 0)
            {
                mstrGCodeFilesDir = mstrGCodeFilesDirForMarlin;
            }
            else if (mintarrTempData[1] == 1)
            {
                mstrGCodeFilesDir = marrStrings[2];
            }
            else if (mintarrTempData[1] == 2)
            {
                mstrGCodeFilesDir = marrStrings[3];
            }
        }
    }


    /// <summary>
    /// Returns the text between strBegString and the next strEndString. It stops early at a ';'
    /// comment, and returns the rest of the text if no end string is found. An absent start string
    /// gives "". For example, ("T:210 B:60", "T:", " ") gives "210".
    /// </summary>
    private string GetVar(string strText, string strBegString, string strEndString)
    {

        int intPos = strText.IndexOf(strBegString);
        if (intPos > -1)
        {
            intPos = intPos + strBegString.Length;              //* we want the value after the startstring

            int intLastPos = strText.IndexOf(strEndString, intPos);
            int intLastCommentPos = strText.IndexOf(";", intPos);   //Just incase, as ';' is also the commentFirmware

            // A ';' found while the end string is absent (intLastPos of -1) is ignored, and the
            // rest of the text is taken.
            if (intLastCommentPos > -1 && intLastCommentPos < intLastPos)
            {
                return strText.Substring(intPos, intLastCommentPos - intPos).Trim();
            }
            else if (intLastPos > -1)
            {
                return strText.Substring(intPos, intLastPos - intPos);
            }
            else
            {       //* Take Rest of data
                return strText.Substring(intPos, strText.Length - intPos);
            }

        }
        return "";

    }


    //Capture KeyStrokes and send then
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        var dblMoveIncrement = 1d;

        var dblLargeMoveIncrement = 5d;

        // Throws if no control is focused, since ActiveControl is then null.
        string strCurrentTextBoxName = this.ActiveControl.Name;

        string strPassThroughControls = "txtCommand, cboFont, txtDataRecd, lstGCodeFiles, lstGCode, txtGCode, txtOvalText, txt, txtMyTextToDraw, txtDrawingFilename, cboCOMPort, cboPort, cboBaudRate, cboMaxGRBLBuffer, " +
            "txtAutoLevelGridSquareWidth, txtAutoLevelGridSquareHeight, txtAutoLevelMapWidth, txtAutoLevelMapHeight, txtAutoLevelXOffset, txtAutoLevelYOffset, txtAdjustedFeedRate, " +
            "txtNumberOfAutoLevelPointsX, txtNumberOfAutoLevelPointsY, txtZStartSlowingDownAtHeight, txtZDownProbeFeedRate, txtBatchCount, txtBatchJobRows, txtBatchJobCols, txtBatchJobWidth, txtBatchJobHeight, " +
            "txtSpindleSpeed, txtMotorSpeedX, txtMotorSpeedY, txtMotorSpeedZ, txtMarlinHotEndTemp, txtMarlinFanSpeed, txtMarlinHotBedTemp, ";

        // This is a substring match, so any control whose name is a substring of this list passes
        // through too. A short name such as "txt" matches, and so does a prefix of a listed name.
        // Only names three or more characters long reach the checks below.
        if (strPassThroughControls.IndexOf(strCurrentTextBoxName) > -1)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        // txtGRBLBufferCount is excluded so that keys typed while it has focus still reach the CNC
        // jog handler. Focus is parked on it after every jog, further down.
        if (strCurrentTextBoxName.Length > 2 && strCurrentTextBoxName != "txtGRBLBufferCount")
        {
            if (strCurrentTextBoxName.Substring(0, 3) == "txt" || strCurrentTextBoxName.Substring(0, 3) == "lst")
            {
                if (keyData == Keys.Delete)
                {
                    return false;
                }
                else if (mintFlipMode == 0 && (keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down))
                {
                    return false;
                }
                else if(keyData == Keys.Back)
                {
                    return false;
                }
            }
        }

        if (mintShiftKeyDown == 1)
        {
            dblMoveIncrement = dblMoveIncrement / 10;
        }

        // Control takes priority over Shift. With both held, the increment becomes the large step
        // (5) rather than 0.1.
        if (mintControlKeyDown == 1)
        {
            dblMoveIncrement = dblLargeMoveIncrement;
        }

        // This check comes after the txt/lst filter but before the panel dispatch. Focus on
        // cboFont therefore never produces a jog or a drawing action.
        if (cboFont.Focused)  //Handles it itself
        {
            return false;
        }

         // Flip-mode keys are consumed only while the drawing panel is showing. Otherwise they
         // fall through to the main-panel jog path.
         if (mintFlipMode == 1 && pnlDraw.Visible == true)
        {
            FlipModeProcessCmdKey(keyData);
            return false;
        }

        // While the drawing panel is visible, every key ends here and returns false, so none of
        // them can reach the machine. Only Delete and Shift+Delete act on drawing objects.
        if (pnlDraw.Visible == true)
        {
            if (keyData == (Keys.ShiftKey | Keys.Shift))
            {
                return false;
            }
            else if (keyData == (Keys.Shift | Keys.Delete))
            {
                DeleteNonSelectedObjectsFromDeleteKey();

                return false;
            }
            else if (keyData == Keys.Delete)
            {
            	DeleteSelectedObjectsFromDeleteKey();
                return false;
            }
            return false;
        }
         else if (pnlMain.Visible == true)
         { 
                // Moving focus back to txtGRBLBufferCount after each jog lets the next keystroke
                // be routed here again. Otherwise it would be captured by whatever control was
                // clicked.
                CNCProcessCmdKey(keyData, dblMoveIncrement);
                keyData = Keys.None;
                txtGRBLBufferCount.Focus();
                txtGRBLBufferCount.SelectionStart = 0;
                txtGRBLBufferCount.SelectionLength = 0;
                return false;
         }

        return base.ProcessCmdKey(ref msg, keyData);
    }




}
}
