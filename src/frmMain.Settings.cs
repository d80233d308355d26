using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.IO;
using System.Windows.Forms;

using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Security.AccessControl;

using AForge.Video;
using AForge.Video.DirectShow;
using AForge.Controls;


namespace IxneRio
{
    public partial class frmMain : Form
    {
        private static readonly object locker = new object();

        public static string mstrAppVersion = "1.4";

        public static int mintBaudRate = 115200;
        public static string mstrCOMPort = "COM3";
        public static string mstrLastSerialPortFileSpec = "";
        public static string mstrGCodeFilesDirectoriesFileSpec = "";
        public static int mintCOMPortCount = 0;
        public static int mintSelectedCOMPortIndex = 0;
        /// <summary>
        /// Room for at most 50 port names.
        /// </summary>
        public static string[] mstrCOMPorts = new string[50];

        public static int mintIsSerialPortOpen = 0; // 1 = Serial port is open, else 0
        public static int mintSaveCNCSettingsAfterLeavingSetupForm = 0;
        public static int mintRefreshGCodeFilesAfterClosingfrmSetup = 0;

        public static int mintSendGRBLSettingsOnStartup = 0;

        public static int mintRunNextBatchPart = 0;
        public static int mintBatchFinished = 0;

        public static double mdblLastXInGcode = 0.0;
        public static double mdblLastYInGcode = 0.0;

        public static string mstrQMark = "?";
        public static string mstrInfoCmd = "$I";
        public static string mstrFirmwareInfoCmd = "M115";
        public static string mstrSettingsCmd = "$$";

        public static string mstrCommentChar = "("; // or ;

        public static string mstrLimitSwitchesOn = "$21=1";
        public static string mstrLimitSwitchesOff = "$21=0";

        public static string mstrHomingCmd = "$H";
        public static int mintShowNitroPanel = 0;
        public static int mintHide4thAxis = 0;
        public static int mintFirmware = 0; // 0 - not yet set, 1 = GRBL, 2 = Marlin
        public static int mintExtruderRelativeMode = 1; // 1 = relative, 0 = absolute

        public static int mintShowCameraPanels = 0;
        /// <summary>
        /// Every entry is null until a player is assigned to it, so check each one before use.
        /// </summary>
        public static VideoSourcePlayer[] videoSourcePlayer = new VideoSourcePlayer[3]; // defaults to first three subscripts of 0,1,2, all Null Reference Exceptions
        public static string[] mstrCVCameraName = new string[24];
        public static int mintEditCameraMode = 0;

        public static int mintCameraCount = 0;
        public static string[] mstrCameraName = new string[24];
        public static string[] mstrCameraDeviceNameSelected = new string[24];
        public static string[] mstrCameraMoniker = new string[24];
        public static int[] mintCameraDeviceIndex = new int[24]; // camera 1 = subscript 0, Note: Not the same as CamIndex
        public static int[] mintCameraAvailable = new int[24]; // 1 = available, 0 = missing, missing cams must be null object ref exception

        public static int mintDeviceCameraCount = 0; // number of cameras installed in PC
        public static string[] mstrDeviceCameraMoniker = new string[24];
        public static string[] mstrDeviceCameraName = new string[24];
        public static int[] mintDeviceAssignedToCamera = new int[24]; // 1 = assigned, 0 = missing, missing cams must be null object ref exception

        public static string mstrAppGraphicsDir = "";
        public static string mstrPCBCopperTextureFileSpec = "";

        public static int mintAutoLevelMapWidthInGCode = 0;
        public static int mintAutoLevelMapHeightInGCode = 0;
        public static int mintAutoLevelGridSquareWidthInGCode = 0;
        public static int mintAutoLevelGridSquareHeightInGCode = 0;
        public static int mintNumberOfAutoLevelPointsX = 0;
        public static int mintNumberOfAutoLevelPointsY = 0;
        public static int mintAutoLevelGridSquareWidthOnScreen = 0;
        public static int mintAutoLevelGridSquareHeightOnScreen = 0;
        public static double mdblAutoLevelXOffset = 0.0;
        public static double mdblAutoLevelYOffset = 0.0;
        public static double mdblZStartSlowingDownAtHeight = 0.0;
        public static int mintZDownProbeFeedRate = 0;
        public static int mintAutoLevelMapDotCount = 0;
        // 2d array, but for simplicity, we'll do each column at the same time
        public static int mintAutoLevelMapDotIndex = 0;
        /// <summary>
        /// The number of probe points, X times Y, must not exceed 2000.
        /// </summary>
        public static double[] mdblAutoLevelMapOfZHeights = new double[2000];

        public static double mdblLastX1 = 0.0;
        public static double mdblLastY1 = 0.0;
        public static double mdblLastMaxAngleDegrees = 0.0;
        public static double mdblDistanceToLastPoint = 0.0;
        public static double mdblTotalCummulativeDistance = 0.0;

        public static int mintLoadDrawing = 0;
        public static string mstrDrawingToLoadFileSpec = "";
        public static string mstrDrawingToLoadFileName = "";
        public static string mstrDrawingToLoadFileNameNoExt = "";

        public static string mstrGRBLStatus = "";
        public static int mintAutoOpenConnection = 0;
        public static int mintPurgeNozzle = 0;
        public static int mintRunPurgeNozzleMacro = 0;

        public static int[] mintSmoothChopBlend = new int[3];

        // Corner settings
        public static int mintEnableDiagonalSpeedProtection = 1; // check state
        public static int mintMaxDiagonalFeedRate = 1600; // check state

        public static int mintNumberOfAxes = 3;
        public static int mintUseInches = 0; // 1 = use inches, else mm
        public static double mdblBedSizeWidth = 285.0;
        public static double mdblBedSizeHeight = 377.0;

        public static int mintEnableKeyboard = 1;
        public static int mintSpindleSpeed = 7000;
        public static int mintSpindleSpeedMax = 30000;
        public static string mstrGCodeFilesDir = "";
        public static string mstrGCodeFilesDirForGRBL = "";
        public static string mstrGCodeFilesDirForMarlin = "";
        public static string mstrMacrosFilesDir = "";
        public static string mstrMacrosFilesDirForGRBL = "";
        public static string mstrMacrosFilesDirForMarlin = "";
        public static string mstrBatchJobDir = "";
        public static string mstrBatchJobFileSpec = "";
        public static string mstrFirmwareFilespec = "";
        public static string mstrSettingsDir = "";
        public static string mstrDrawingFilesDir = "";
        public static string mstrSVGFilesDir = "";
        public static string mstrGCodeSettingsForDrawingsDir = "";
        private static int mintTab = 0;

        public static string mstrCameraSettingsFileSpec = "";
        public static string mstrCameraSceneSettingsFileSpec = "";
        public static string mstrComputerVisionSettingsFileSpec = "";
        public static string mstrCameraDrillCentersFileSpec = "";
        public static string mstrCVCalibrationSettingsFileSpec = "";

        public static string mstrMachineProfileDir = "";
        public static string mstrMachineProfileName = "";
        public static string mstrMachineProfileFileSpec = "";

        public static string mstrTempDir = "";
        public static string mstrTempGCodeSettingsFileSpec = "";
        public static string mstrTempGRBLSettingsFileSpec = "";

        public static string mstrGCodeStartUpCommands = "";
        public static string mstrGRBLSettings = "";
        public static string mstrGRBLSettingsWithDesc = "";
        public static string mstrG54Thru59Settings = "";

        public static string mstrSetupDataFileSpec = "";

        public static string mstrLastFilesOpenedFileSpec = "";
        public static string mstrLastGCodeFileOpened = "";
        public static string mstrLastDrawingFileOpened = "";

        public static string mstrCurrentAutoLevelZMapHeightsFileSpec = "";
        public static string mstrAutoLevelSettingsFileSpec = "";
        public static string mstrAutoLevel4CornersSettingsFileSpec = "";

        public static string[] mstrWorkPositionPoints = new string[10];

        public static int mintRunningGCode = 0;

        public static int mintGRBLSettingsIndex = 0;
        public static int mintGRBLSettingsCount = 0;
        public static string[] mstrarrGRBLSettings = new string[100];

        public static int mintApplyMachineProfileSettings = 0;

        public static int mintSendListOfGRBLSettingsMode = 0;

        // GRBL Settings and Start-up Commands
        public static int mintSendRequestForGRBLVersion = 0;
        public static int mintSendRequestForGRBLSettings = 0;
        public static int mintGRBLSettingsRecdCount = 0;
        public static string[] mstrGRBLSettingsRecd = new string[40];

        public static int mintSendStartUpCommands = 0;
        public static string[] mstrarrStartUpCommands = new string[20];
        public static int mintStartUpCommandCount = 0;
        /// <summary>
        /// This starts at -1, before the first command. The same applies to the other command
        /// indexes below.
        /// </summary>
        public static int mintStartUpCommandIndex = -1;
        public static int mintStartUpCommandMode = 0; // Same as startup

        public static int mintSendExtraCommands = 0;
        public static string[] mstrarrExtraCommands = new string[20];
        public static int mintExtraCommandCount = 0;
        public static int mintExtraCommandIndex = -1;

        public static int mintSendRunGCodeCommands = 0;
        public static string[] mstrarrRunGCodeCommands = new string[20];
        public static int mintRunGCodeCommandCount = 0;
        public static int mintRunGCodeCommandIndex = -1;

        public static double mdblLastFeedRate = 0.0;

        /// <summary>
        /// These are flags for the Win32 SetThreadExecutionState call. ES_CONTINUOUS is combined
        /// with the others so that the request stays in effect until it is cleared.
        /// </summary>
        [Flags]
        public enum EXECUTION_STATE : uint
        {
            ES_AWAYMODE_REQUIRED = 0x00000040,
            ES_CONTINUOUS = 0x80000000,
            ES_DISPLAY_REQUIRED = 0x00000002,
            ES_SYSTEM_REQUIRED = 0x00000001
        }

        /// <summary>
        /// Writes first-run defaults in the same line order that LoadSettings reads. Only the
        /// values are read back, so the key wording on the first line does not affect loading.
        /// </summary>
        private void CreateSetupData()
        {

            using (var writer = File.CreateText(mstrSetupDataFileSpec))
            {
                writer.WriteLine($"Machine Profile FileSpec = Big CNC Milling Machine");
                writer.WriteLine("Baud Rate = 115200");
                writer.WriteLine("Auto Open Serial Port = 0");
                writer.WriteLine("XY Plane Relative1 Absolute2 = 1");
                writer.WriteLine("Use Inches = 0");
                writer.WriteLine("Color Scheme FileName = GunMetal");
                writer.WriteLine("Current FeedRate In GCode = 400");
                writer.WriteLine("Adjusted Feed Rate = 400");
                writer.WriteLine("Slow Angles = 0");
                writer.WriteLine("Slow Ends = 0");
                writer.WriteLine("Slow Diagonals = 0");
                writer.WriteLine("Hide 4th Axis Buttons and Meters = 0");
                writer.WriteLine("Show Nitro Panel = 0");
                writer.WriteLine("Send GRBL Settings On Startup = 0");

                // The fields are set to the same 400 that was written, so they agree with the file
                // even before LoadSettings runs.
                mdblCurrentFeedRateInGCode = 400.0;
                mintAdjustedFeedRate = 400;

            }
        }

        /// <summary>
        /// Writes one "Key = value" line per setting in the fixed order that LoadSettings reads
        /// back. To add a setting, append it at the end here and in LoadSettings, and in
        /// CreateSetupData, so older positions do not shift.
        /// </summary>
        private void SaveSetupData()
        {
            int intCount = 0;
            int intArraySize = 0;
            // This holds 15 lines, and 14 are used; adding more than one further setting needs a
            // larger array.
            string[] strarr = new string[15];

            strarr[intCount] = "Machine Profile Name = " + mstrMachineProfileName;
            intCount = intCount + 1;

            // The baud rate and the feed rates are saved from the text boxes, not from the fields,
            // so what is on screen is what gets stored.
            strarr[intCount] = "Baud Rate = " + cboBaudRate.Text;
            intCount = intCount + 1;

            strarr[intCount] = "Auto Open Connection = " + mintAutoOpenConnection.ToString().ToLower();
            intCount = intCount + 1;

            strarr[intCount] = "XY Plane Relative1 Absolute2 = " + mintXYPlaneRelative1Absolute2.ToString().ToLower();
            intCount = intCount + 1;

            strarr[intCount] = "Use Inches = " + mintUseInches.ToString().ToLower();
            intCount = intCount + 1;

            strarr[intCount] = "Color Scheme FileName = " + mstrColorSchemeName;
            intCount = intCount + 1;

            strarr[intCount] = "Current FeedRate In GCode = " + txtCurrentFeedRateInGCode.Text;
            intCount = intCount + 1;

            strarr[intCount] = "Adjusted Feed Rate = " + txtAdjustedFeedRate.Text;
            intCount = intCount + 1;

            strarr[intCount] = "Slow Angles = " + mintSmoothChopBlend[0].ToString();
            intCount = intCount + 1;
     
            strarr[intCount] = "Slow Ends = " + mintSmoothChopBlend[1].ToString();
            intCount = intCount + 1;
      
            strarr[intCount] = "Slow Diagonals = " + mintSmoothChopBlend[2].ToString();
            intCount = intCount + 1;
    
            strarr[intCount] = "Hide 4th Axis Buttons and Meters = " + mintHide4thAxis.ToString();
            intCount = intCount + 1;

            strarr[intCount] = "Show Nitro Panel = " + mintShowNitroPanel.ToString();
            intCount = intCount + 1;

            strarr[intCount] = "Send GRBL Settings On Startup = " + mintSendGRBLSettingsOnStartup.ToString();
            intCount = intCount + 1;

            intArraySize = intCount;

            // StreamWriter replaces the whole file; no earlier content is kept.
            TextWriter txtWriter = new StreamWriter(mstrSetupDataFileSpec);

            for (intCount = 0; intCount <= (intArraySize) - 1; intCount++)
                txtWriter.WriteLine(strarr[intCount]);

            txtWriter.Close();
            return;
        }


        /// <summary>
        /// Values are read by line position, not by key: line 1 is the profile name, line 2 the
        /// baud rate, and so on. The line order must match SaveSetupData exactly, and the text
        /// before " = " is ignored. A file with fewer than 14 lines throws
        /// IndexOutOfRangeException, and a non-numeric value in a numeric line throws
        /// FormatException from Convert.
        /// </summary>
        private void LoadSettings()
        {
            int intPosStart = 0;
            int intPosLength = 0;
            int intCount = 0;
            string[] strarrSettingsData = File.ReadAllLines(mstrSetupDataFileSpec); ;

            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            // The value is everything after the first " = ", so a value may itself contain " = ".
            // For example, "Baud Rate = 115200" yields "115200".
            mstrMachineProfileName = strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3));
            intCount = intCount + 1;
            // The profile name maps to a file of the same name in the machine profile folder. The
            // profile folder must already be set, so SetDirectories has to run first.
            mstrMachineProfileFileSpec = mstrMachineProfileDir + "\\" + mstrMachineProfileName + ".txt";

            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            string strBaudRate = strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3));
            intCount = intCount + 1;
            mintBaudRate = Convert.ToInt32(strBaudRate);

            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            mintAutoOpenConnection = Convert.ToInt32(strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3)));
            intCount = intCount + 1;

            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            mintXYPlaneRelative1Absolute2 = Convert.ToInt32(strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3)));
            intCount = intCount + 1;

            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            mintUseInches = Convert.ToInt32(strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3)));
            intCount = intCount + 1;

            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            mstrColorSchemeName = strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3));
            intCount = intCount + 1;
            mstrColorSchemeFileName = mstrColorSchemeName + ".txt";
            // The color scheme name is also a file name. For example, "GunMetal" becomes
            // GunMetal.txt in the color schemes folder.
            mstrColorSchemeFileSpec = mstrColorSchemesDir + "\\" + mstrColorSchemeFileName;

            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            txtCurrentFeedRateInGCode.Text = strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3));
            intCount = intCount + 1;

            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            txtAdjustedFeedRate.Text = strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3));
            intCount = intCount + 1;

            // The feed rate text boxes are parsed back from the values just loaded into them, so
            // both boxes must be filled before this point.
            mdblCurrentFeedRateInGCode = Convert.ToDouble(txtCurrentFeedRateInGCode.Text);
            mintAdjustedFeedRate = Convert.ToInt32(txtAdjustedFeedRate.Text);
            // The int is promoted to double, so this is real division. For example, adjusted 600
            // over current 400 gives 1.5, and 400 over 400 gives 1.0. If the current rate is 0,
            // the result is infinity rather than an exception.
            mdblFeedRateAdjustmentRate = mintAdjustedFeedRate / mdblCurrentFeedRateInGCode;

            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            mintSmoothChopBlend[0] = Convert.ToInt32(strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3)));
            intCount = intCount + 1;

            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            mintSmoothChopBlend[1] = Convert.ToInt32(strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3)));
            intCount = intCount + 1;

            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            mintSmoothChopBlend[2] = Convert.ToInt32(strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3)));
            intCount = intCount + 1;

            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            mintHide4thAxis = Convert.ToInt32(strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3)));
            intCount = intCount + 1;

            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            mintShowNitroPanel = Convert.ToInt32(strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3)));
            intCount = intCount + 1;

            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            mintSendGRBLSettingsOnStartup = Convert.ToInt32(strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3)));
            intCount = intCount + 1;
            return;
        }
        /// <summary>
        /// Writes two positional lines, port then baud rate, which LoadLastSerialPortOpened reads
        /// back in that order.
        /// </summary>
        private static void SaveLastSerialPortAndBaudRate()
        {
            int intCount = 0;
            int intArraySize = 0;
            string[] strarr = new string[15];
            strarr[intCount] = "LastSerialPort = " + mstrCOMPort;
            intCount = intCount + 1;
            strarr[intCount] = "LastBaudRate = " + mintBaudRate.ToString();
            intCount = intCount + 1;
            intArraySize = intCount;

            TextWriter txtWriter = new StreamWriter(mstrLastSerialPortFileSpec);

            for (intCount = 0; intCount <= (intArraySize) - 1; intCount++)
                txtWriter.WriteLine(strarr[intCount]);
            txtWriter.Close();
            return;
        }
        /// <summary>
        /// When the file is absent the current values stay as they are, which is COM3 and 115200
        /// from the field initializers unless something already changed them.
        /// </summary>
        public static void LoadLastSerialPortOpened()
        {
            if (File.Exists(mstrLastSerialPortFileSpec)) {
                int intPosStart = 0;
                int intPosLength = 0;
                int intCount = 0;
                string[] strarrSettingsData = File.ReadAllLines(mstrLastSerialPortFileSpec); ;

                intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
                mstrCOMPort = strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3));
                intCount = intCount + 1;
                intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
                string strBaudRate = strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3));
                intCount = intCount + 1;
                // A non-numeric baud rate line throws FormatException here, after the port has
                // already been replaced.
                mintBaudRate = Convert.ToInt32(strBaudRate);
            }
            return;
        }
        /// <summary>
        /// Line order is the G-code file first and then the drawing file, matching
        /// LoadLastFilesOpenedData. An empty name is written as "Key = " and reads back as an empty
        /// string.
        /// </summary>
        public void SaveLastFilesOpened()
        {
            int intCount = 0;
            int intArraySize = 0;
            string[] strarr = new string[15];
            strarr[intCount] = "LastGCodeFileOpened = " + mstrLastGCodeFileOpened;
            intCount = intCount + 1;
            strarr[intCount] = "LastDrawingFileOpened = " + mstrLastDrawingFileOpened;
            intCount = intCount + 1;
            intArraySize = intCount;

            TextWriter txtWriter = new StreamWriter(mstrLastFilesOpenedFileSpec);

            for (intCount = 0; intCount <= (intArraySize) - 1; intCount++)
                txtWriter.WriteLine(strarr[intCount]);
            txtWriter.Close();
            return;
        }
        /// <summary>
        /// There is no existence check here, so the caller must make sure the file exists;
        /// File.ReadAllLines throws FileNotFoundException otherwise.
        /// </summary>
        private void LoadLastFilesOpenedData()
        {
            int intPosStart = 0;
            int intPosLength = 0;
            int intCount = 0;
            string[] strarrSettingsData = File.ReadAllLines(mstrLastFilesOpenedFileSpec); ;

            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            mstrLastGCodeFileOpened = strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3));
            intCount = intCount + 1;
            intPosStart = strarrSettingsData[intCount].IndexOf(" = ", 0);
            mstrLastDrawingFileOpened = strarrSettingsData[intCount].Substring(intPosStart + 3, strarrSettingsData[intCount].Length - (intPosStart + 3));
            intCount = intCount + 1;
            return;
        }
        private void SetDirectories()
        {
            mstrAppDir = System.Windows.Forms.Application.StartupPath;
            mstrAppRunDir = System.AppDomain.CurrentDomain.BaseDirectory.ToString();
            // The run folder is compared as an exact, case-sensitive string, and BaseDirectory
            // ends with a backslash, so these paths must keep their trailing backslash or the
            // match never succeeds.
            string mstrDevAppRunDir = @"C:\GALRAZO\MyProjects\IxneRio\bin\Debug\";
            string mstrDevAppRunDirRelease = @"C:\GALRAZO\MyProjects\IxneRio\bin\Release\";

            // On a match the program runs from the project tree, so the app folder is moved up to
            // the project root; that way the fonts and graphics folders below resolve from the
            // project rather than from the build output.
            if ((mstrAppRunDir == mstrDevAppRunDir) || (mstrAppRunDir == mstrDevAppRunDirRelease))
            {
                mstrAppDir = @"C:\GALRAZO\MyProjects\IxneRio";
                mintDevMachine = 1;
            }
            else
            {
                mintDevMachine = 0;
                mstrAppDir = mstrAppRunDir;
            }

            mstrAppFontsDir = mstrAppDir + "\\fonts";

            mstrAppGraphicsDir = mstrAppDir + "\\graphics";

            mstrAppDataDir = GetUserDataFolder();

            // On the development machine the data goes to a sibling folder beside the normal one,
            // so test runs never touch the data folder an installed copy would use.
            if (mintDevMachine == 1)
                mstrAppDataDir = Directory.GetParent(mstrAppDataDir) + "\\IxneRioDev";

            if (!Directory.Exists(mstrAppDataDir))
                MkDir(mstrAppDataDir);

                // This folder is only named here and never created; anything that reads from it
                // has to cope with it being absent.
                mstrIxneRioReadAppDataDir = Directory.GetParent(mstrAppDataDir) + "\\IxneRioRead";
 
            mstrIxneRioReadGCodeFilesDir = mstrIxneRioReadAppDataDir + "\\GCodeFiles";

            mstrMacrosFilesDirForGRBL = mstrAppDataDir + "\\Macros";
            if (!File.Exists(mstrMacrosFilesDirForGRBL)) MkDir(mstrMacrosFilesDirForGRBL);

            mstrMacrosFilesDirForMarlin = mstrAppDataDir + "\\MacrosForMarlin";
            if (!File.Exists(mstrMacrosFilesDirForMarlin)) MkDir(mstrMacrosFilesDirForMarlin);

            mstrGCodeFilesDirForGRBL = mstrAppDataDir + "\\GCodeFiles";
            mstrGCodeFilesDir = mstrAppDataDir + "\\GCodeFiles";
            if (!Directory.Exists(mstrGCodeFilesDir)) MkDir(mstrGCodeFilesDir);

            mstrGCodeFilesDirForMarlin = mstrAppDataDir + "\\GCodeFilesForMarlin";
            if (!Directory.Exists(mstrGCodeFilesDirForMarlin)) MkDir(mstrGCodeFilesDirForMarlin);

            mstrDrawingFilesDir = mstrAppDataDir + "\\Drawings";
            if (!Directory.Exists(mstrDrawingFilesDir)) MkDir(mstrDrawingFilesDir);

            mstrDrawingPicsDir = mstrAppDataDir + "\\DrawingPics";
            if (!Directory.Exists(mstrDrawingPicsDir)) MkDir(mstrDrawingPicsDir);

            mstrSVGFilesDir = mstrAppDataDir + "\\SVG";
            if (!Directory.Exists(mstrSVGFilesDir)) MkDir(mstrSVGFilesDir);

            mstrGCodeSettingsForDrawingsDir = mstrAppDataDir + "\\GCodeSettingsForDrawings";
            if (!Directory.Exists(mstrGCodeSettingsForDrawingsDir)) MkDir(mstrGCodeSettingsForDrawingsDir);

            mstrProgramFilesDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            mstrProgramFilesX86Dir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);

            mstrMyDocumentsDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            mstrWindowsFontsDir = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);

            // The settings folder has to exist before the setup file path below is used, because
            // CreateSetupData at the end writes into it.
            mstrSettingsDir = mstrAppDataDir + "\\Settings";
            MkDir(mstrSettingsDir);

            mstrGCodeFilesDirectoriesFileSpec = mstrSettingsDir + "\\GCodeFilesDirectories.txt";

            mstrFirmwareFilespec = mstrSettingsDir + "\\Firmware.txt";

            mstrCameraSettingsFileSpec = mstrSettingsDir + "\\CameraSettings.txt";
            mstrCameraSceneSettingsFileSpec = mstrSettingsDir + "\\CameraSceneSettings.txt";
            mstrComputerVisionSettingsFileSpec = mstrSettingsDir + "\\ComputerVisionSettings.txt";
            mstrCameraDrillCentersFileSpec = mstrSettingsDir + "\\CameraDrillCenters.txt";
            mstrCVCalibrationSettingsFileSpec = mstrSettingsDir + "\\CVCalibrationSettings.txt";


            mstrTempDir = mstrAppDataDir + "\\TemporaryFiles";
            MkDir(mstrTempDir);
            mstrTempGCodeSettingsFileSpec = mstrTempDir + "\\TempGCodeSettingsFileSpec.txt";

            mstrMachineProfileDir = mstrAppDataDir + "\\MachineProfiles";
            MkDir(mstrMachineProfileDir);

            mstrSetupDataFileSpec = mstrSettingsDir + "\\SetupData.txt";
            mstrDefaultGCodeSettingsFileSpec = mstrSettingsDir + "\\GCodeSettings.txt";
            mstrScreenDataDrawFileSpec = mstrSettingsDir + "\\DrawSettings.txt";

            mstrSampleFileListFileSpec = mstrSettingsDir + "\\SFL.txt";

            mstrReadDataSampleFileListFileSpec = mstrIxneRioReadAppDataDir + "\\Settings" + "\\SFL.txt";

            mstrLicenseDirectory = mstrAppDataDir + "\\Licenses";
            MkDir(mstrLicenseDirectory);
            mstrLicenseFileSpec = mstrLicenseDirectory + "\\License.lic";


            mstrTempGCodeFileSpec = mstrTempDir + "\\GCodeSettings.txt";
            mstrTempGRBLSettingsFileSpec = mstrTempDir + "\\GRBLSettings.txt";

            // Directory.CreateDirectory also builds missing parent folders, so making the
            // ColorSchemes folder before the GUI folder still works.
            mstrColorSchemesDir = mstrAppDataDir + "\\GUI\\ColorSchemes";
            mstrScreenShotsDir = mstrAppDataDir + "\\GUI\\ScreenShots";
            mstrGUIDir = mstrAppDataDir + "\\GUI";
            mstrTextureFilesDir = mstrAppDataDir + "\\GUI\\Textures";

            mstrBatchJobDir = mstrAppDataDir  + "\\BatchJobs";
            MkDir(mstrBatchJobDir);

            MkDir(mstrColorSchemesDir);
            MkDir(mstrGUIDir);
            MkDir(mstrTextureFilesDir);
            MkDir(mstrScreenShotsDir);
            mstrColorSchemeFileSpec = mstrColorSchemesDir + "\\Default.txt";           

            mstrLastFilesOpenedFileSpec = mstrSettingsDir + "\\LastFilesOpened.txt";

            mstrCurrentAutoLevelZMapHeightsFileSpec = mstrSettingsDir + "\\CurrentAutoLevelZMapHeights.txt";
            mstrAutoLevelSettingsFileSpec = mstrSettingsDir + "\\AutoLevelSettings.txt";
            mstrAutoLevel4CornersSettingsFileSpec = mstrSettingsDir + "\\AutoLevel4CornersSettings.txt";
            mstrPCBCopperTextureFileSpec = mstrAppGraphicsDir + "\\PCBCopperTexture.bmp";

            // This runs last because it needs mstrSetupDataFileSpec, which is set above. It only
            // writes defaults on first run and never overwrites an existing file.
            if (!File.Exists(mstrSetupDataFileSpec))
                CreateSetupData();

            return;
        }
        /// <summary>
        /// This repeats the run-folder test from SetDirectories, and it also overwrites mstrAppDir
        /// with the startup path as a side effect.
        /// </summary>
        private int IsDevMachine()
        {
            mstrAppDir = System.Windows.Forms.Application.StartupPath;
            mstrAppRunDir = System.AppDomain.CurrentDomain.BaseDirectory.ToString();
            string mstrDevAppRunDir = @"C:\GALRAZO\MyProjects\IxneRio\bin\Debug\";
            string mstrDevAppRunDirRelease = @"C:\GALRAZO\MyProjects\IxneRio\bin\Release\";

            if ((mstrAppRunDir == mstrDevAppRunDir) || (mstrAppRunDir == mstrDevAppRunDirRelease)) { mintDevMachine = 1; }
            else { mintDevMachine = 0; }
            return mintDevMachine;
        }
        /// <summary>
        /// The folder is under CommonApplicationData, which is shared by all Windows users, and is
        /// named by the product name, so renaming the product moves the data folder.
        /// </summary>
        private string GetUserDataFolder()
        {
            string strAppName = System.Windows.Forms.Application.ProductName;
            string strRetval = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + strAppName;
            MkDir(strRetval);
            return strRetval;
        }
        /// <summary>
        /// Returns the same path so that a call can be used inline. Calling it on an existing
        /// folder does nothing.
        /// </summary>
        private static string MkDir(string dir)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir); //Create the directory
            }
            return dir;
        }
        private void UserInitialization()
        {
        }
        /// <summary>
        /// Draws onto the given bitmap in place and then assigns it to the box. The caller keeps
        /// ownership of the bitmap; only the Pen and the Graphics are disposed here.
        /// </summary>
        public void drawline(PictureBox pb, Bitmap bmp, Point p1, Point p2, float Bwidth, Color c1)
        {
            Graphics g = Graphics.FromImage(bmp);
            Pen p = new Pen(c1, Bwidth);
            g.DrawLine(p, p1, p2);
            pb.Image = bmp;
            p.Dispose();
            g.Dispose();
        }
        /// <summary>
        /// Draws a 12-pixel plus sign at the center of the plane view onto its current image. This
        /// needs picXYPlane.Image to be a Bitmap; a null image or a different image type throws.
        /// </summary>
        private void PrintLinesOnXYPlane()
        {
            float penWidth = 4.0f;
            Bitmap bmp = (Bitmap)(picXYPlane.Image);
            Graphics g = Graphics.FromImage(bmp);
            Pen redPen = new Pen(Color.Black, penWidth);
            SolidBrush redBrush0 = new SolidBrush(Color.Black);
            SolidBrush blackBrush = new SolidBrush(picXYPlane.BackColor);
            Point p1 = new Point(), p2 = new Point(), p3 = new Point(), p4 = new Point();
            int intPlusMinus = 6;
            // Integer division truncates. For example, with a 400 by 300 box the horizontal arm
            // runs from x 194 to x 206 at y 150, and the vertical arm from y 144 to y 156 at x
            // 200.
            p1.X = Convert.ToInt32((picXYPlane.Width) / 2 - intPlusMinus);
            p1.Y = Convert.ToInt32(picXYPlane.Height / 2);
            p2.X = Convert.ToInt32((picXYPlane.Width / 2) + intPlusMinus);
            p2.Y = Convert.ToInt32((picXYPlane.Height / 2));
            p3.X = Convert.ToInt32(picXYPlane.Width / 2);
            p3.Y = Convert.ToInt32((picXYPlane.Height / 2 - intPlusMinus));
            p4.X = Convert.ToInt32((picXYPlane.Width / 2));
            p4.Y = Convert.ToInt32((picXYPlane.Height / 2 + intPlusMinus));
            g.DrawLine(redPen, p1, p2);
            g.DrawLine(redPen, p3, p4);
            // The same bitmap object is reassigned, so Refresh is what forces the changed pixels
            // to repaint.
            picXYPlane.Image = bmp;
            picXYPlane.Refresh();
            redPen.Dispose();
            redBrush0.Dispose();
            blackBrush.Dispose();
            g.Dispose();
        }

    }
}
