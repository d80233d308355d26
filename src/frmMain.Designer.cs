using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        public static int MeasureDisplayStringWidth(Graphics graphics, string text, Font font)
        {
            Bitmap bitmap = new Bitmap(32, 1, graphics);
            SizeF sizeF = graphics.MeasureString(text, font);
            Graphics graphics1 = Graphics.FromImage(bitmap);
            int num = (int)sizeF.Width;
            if (graphics1 != null)
            {
                graphics1.Clear(Color.White);
                graphics1.DrawString(string.Concat(text, "|"), font, Brushes.Black, (float)(32 - num), (float)(-font.Height / 2));
                for (int i = 31; i >= 0; i--)
                {
                    num--;
                    if (bitmap.GetPixel(i, 0).R != 255)
                    {
                        break;
                    }
                }
            }
            return num;
        }
        private object lockerCV = new object();
        private readonly object Locker1 = new object();
        private readonly object Locker2 = new object();
        private string[] mstrarrDoNotSendQMarkCommands = new string[10];
        private PointF[] mfltarrBatchPrintLocation = new PointF[1000];
        public double mdblRatioOfXYtoEtravel = 19.14;
        private PictureBox picStopScrolling = new PictureBox();
        public int mintFanSpeed = 255;
        public string mstrHotEndTemp = "";
        public string mstrHotBedTemp = "";
        private Panel pnlMarlin = new Panel();
        private PictureBox picMarlin = new PictureBox();
        private PictureBox picMarlinHotEndButtons = new PictureBox();
        private PictureBox picMarlinFanButtons = new PictureBox();
        private PictureBox picMarlinHotBedButtons = new PictureBox();
        private PictureBox picMarlinSDCardButtons = new PictureBox();
        private TextBox txtMarlinHotEndTemp = new TextBox();
        private TextBox txtMarlinFanSpeed = new TextBox();
        private TextBox txtMarlinHotBedTemp = new TextBox();
        private Panel pnlMarlinSDFiles = new Panel();
        private PictureBox picMarlinSDFiles = new PictureBox();
        private ListBox lstMarlinSDFiles = new ListBox();
        private int[] mintInLocalUse = new int[3];
        private int[] mintInLocalUseCount = new int[3];
        private int mintCameraSceneIndex = 1;
        private int[] mintTopCameraZoomModePerCameraViewMode = new int[5];
        private Rectangle[,] mRectTopCameraZoom = new Rectangle[24, 4];
        private ComboBox[] cboSceneCameras = new ComboBox[3];
        private CheckBox[] chkUseOpenCV = new CheckBox[3];
        private int mintCameraViewersCountMax = 3;
        private int mintCameraSceneCount = 5;
        private Bitmap[] mbmpVideo1 = new Bitmap[3];
        private int mintCVSettingsCount = 6;
        private int[,] mintCVSettings = new int[4, 6];
        private int[] mintCVSettingsRangeMin = new int[6];
        private int[] mintCVSettingsRangeMax = new int[6];
        private int[] mintNumberOfCamerasInScene = new int[24];
        private string[,] mstrCameraNameInScene = new string[5, 3];
        private int[,] mintCameraIndexInScene = new int[5, 3];
        private int[] mint1stCameraFullHeight = new int[24];
        private int[,] mintWithCVInScene = new int[5, 3];
        private int mintOriginalTopVideoPlayerHeight = 520;
        private int mintFilterSettingsCount = 3;
        private int[] mintCameraDrillCenterX = new int[4];
        private int[] mintCameraDrillCenterY = new int[4];
        private int[] mintCameraHoleCenterX = new int[4];
        private int[] mintCameraHoleCenterY = new int[4];
        private double[,] mdblCalibrationRatioPermmX = new double[4, 3];
        private double[,] mdblCalibrationRatioPermmY = new double[4, 3];
        private int[,,] mintCalibrationX = new int[4, 3, 2];
        private int[,,] mintCalibrationY = new int[4, 3, 2];
        private int mintCalibrateAxis = -1;
        private int mintX = 100;
        private int mintY = 100;
        private int mintCenterX = 300;
        private int mintCenterY = 300;
        private string d = "";
        private AForge.Imaging.Filters.EuclideanColorFiltering filter = new AForge.Imaging.Filters.EuclideanColorFiltering();
        private Color color = Color.FromArgb(255, 50, 30, 22);
        private AForge.Imaging.Filters.GrayscaleBT709 grayscaleFilter = new AForge.Imaging.Filters.GrayscaleBT709();
        private AForge.Imaging.BlobCounter blobCounter = new AForge.Imaging.BlobCounter();
        private int intRadius = 85;
        private int mintFastProbingFeedSpeed = 100;
        private int mintSlowProbingFeedSpeed = 50;
        private int mintShowRealGCodeInTextbox = 2;
        private PictureBox picSplash = new PictureBox();
        private int mintFaderAmount = 50;
        public string mstrGRBLVersion = "";
        public string mstrMarlinVersion = "";
        public string mstrGCodeParserState = "";
        public string[] mstrCommandsToSendBuffer = new string[10000];
        public int mintCommandsToSendBufferCountMax = 9999;
        private int mintScreenWidthDevMachine = 1920;
        private int mintScreenHeightDevMachine = 1080;
        private PictureBox picFonts = new PictureBox();
        private VScrollBar VScrollBar1 = new VScrollBar();
        private string mstrCurrentTextureFileSpec = "";
        private Rectangle[] mRectSpindleButtons = new Rectangle[2];
        private PictureBox picGCodeMCode = new PictureBox();
        private Rectangle[] mRectTitleBarButton = new Rectangle[3];
        private PictureBox picMMsorInches = new PictureBox();
        public int[] minttxtDataRecdLineCharCount = new int[50000];
        public int[] minttxtGCodeLineCharCount = new int[600000];
        public int[] minttxtMCodeLineCharCount = new int[10000];
        private Panel pnltxtDataRecd = new Panel();
        private Panel pnllstGCode = new Panel();
        private Panel pnllstGCodeFiles = new Panel();
        private PictureBox pictxtDataRecdScrollbar = new PictureBox();
        private PictureBox piclstGCodeScrollbar = new PictureBox();
        private PictureBox piclstGCodeFilesScrollbar = new PictureBox();
        private int mintXYPlaneRelative1Absolute2 = 1;
        private Rectangle[] mRectChkSmooth = new Rectangle[3];
        private double[,] mdblT1Amt = new double[,] { { 0.001, 0.01, 0.1, 1, 5, 10, 15, 20 }, { 0.0001, 0.0004, 0.004, 0.04, 0.3, 1, 1.5, 2 } };
        private Rectangle[] mRectT1Buttons = new Rectangle[20];
        private PictureBox picComPortScrollbar = new PictureBox();
        private PictureBox picBaudRateScrollbar = new PictureBox();
        private PictureBox picMaxBufferScrollbar = new PictureBox();
        private Panel pnlComPort = new Panel();
        private Panel pnlBaudRate = new Panel();
        private PictureBox picXYZAMeters = new PictureBox();
        private Panel pnlControlAdjuster = new Panel();
        private PictureBox picControlAdjuster = new PictureBox();
        private ListBox lstControlToAdjust = new ListBox();
        private ListBox lstFonts = new ListBox();
        private ListBox lstFontSize = new ListBox();
        private ListBox lstTexture = new ListBox();
        private Button btnClose = new Button();
        private CheckBox chkControlKeyDown = new CheckBox();
        private TextBox txtColorSchemeName = new TextBox();
        private Button btnSaveColorScheme = new Button();
        private Button btnLoadColorScheme = new Button();
        private ListBox lstColorSchemes = new ListBox();
        private int mintControlAdjusterSliderCount = 68;
        private int mintGUIControlTypesCount = 11;
        private string[] mstrControlName = new string[100];
        private string[] mstrarrTextureFileSpecList = new string[100];
        private string[] mstrGUIControlTextureFileSpec = new string[100];
        private string[] mstrarrColorSchemes = new string[100];
        private int[] mintBevelIndent = new int[100];
        private int[,] mintDegree = new int[100, 4];
        private int[,,] mintColor = new int[100, 19, 4];
        private string[] mstrFNList = new string[2000];
        private FontFamily[] mInstalledFontFamily = new FontFamily[2000];
        private Font[] mInstalledFont = new Font[2000];
        private string[] mstrFN = new string[100];
        private int[] mintFS = new int[100];
        private int[] mintFST = new int[100];
        private int[] mintFXA = new int[100];
        private int[] mintFYA = new int[100];
        private PictureBox picMain = new PictureBox();
        private PictureBox picMainToolbar = new PictureBox();
        private PictureBox picT1Transport = new PictureBox();
        private PictureBox picT2Transport = new PictureBox();
        private PictureBox picSpindle = new PictureBox();
        private PictureBox picMotorSpeeds = new PictureBox();
        private PictureBox picFeedRateAdjustBkgd = new PictureBox();
        private PictureBox picoptGCodeFiles = new PictureBox();
        private Panel pnlNet = new Panel();
        public frmMain()
        {
            InitializeComponent();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);

            mintObjectTypeAreX2AndY2FixedWidthHeights[1] = 1;
            mintObjectTypeAreX2AndY2FixedWidthHeights[2] = 1;
            mintObjectTypeAreX2AndY2FixedWidthHeights[3] = 1;
            mintObjectTypeAreX2AndY2FixedWidthHeights[4] = 1;
            mintObjectTypeAreX2AndY2FixedWidthHeights[5] = 1;
            mintObjectTypeAreX2AndY2FixedWidthHeights[6] = 1;
            mintObjectTypeAreX2AndY2FixedWidthHeights[7] = 1;
            mintObjectTypeAreX2AndY2FixedWidthHeights[8] = 1;
            mintObjectTypeAreX2AndY2FixedWidthHeights[9] = 1;
            mintObjectTypeAreX2AndY2FixedWidthHeights[10] = 1;

            mintarrMotorSpeedsList[0] = 5;
            mintarrMotorSpeedsList[1] = 10;
            mintarrMotorSpeedsList[2] = 20;
            mintarrMotorSpeedsList[3] = 30;
            mintarrMotorSpeedsList[4] = 40;
            mintarrMotorSpeedsList[5] = 50;
            mintarrMotorSpeedsList[6] = 100;
            mintarrMotorSpeedsList[7] = 150;
            mintarrMotorSpeedsList[8] = 200;
            mintarrMotorSpeedsList[9] = 250;
            mintarrMotorSpeedsList[10] = 300;
            mintarrMotorSpeedsList[11] = 350;

            mintarrMotorSpeedsList[12] = 400;
            mintarrMotorSpeedsList[13] = 450;
            mintarrMotorSpeedsList[14] = 500;
            mintarrMotorSpeedsList[15] = 550;
            mintarrMotorSpeedsList[16] = 600;
            mintarrMotorSpeedsList[17] = 650;
            mintarrMotorSpeedsList[18] = 700;
            mintarrMotorSpeedsList[19] = 750;
            mintarrMotorSpeedsList[20] = 800;
            mintarrMotorSpeedsList[21] = 850;
            mintarrMotorSpeedsList[22] = 900;
            mintarrMotorSpeedsList[23] = 1000;

            mintarrMotorSpeedsList[24] = 1100;
            mintarrMotorSpeedsList[25] = 1200;
            mintarrMotorSpeedsList[26] = 1300;
            mintarrMotorSpeedsList[27] = 1500;
            mintarrMotorSpeedsList[28] = 1600;
            mintarrMotorSpeedsList[29] = 1700;
            mintarrMotorSpeedsList[30] = 1800;
            mintarrMotorSpeedsList[31] = 1900;
            mintarrMotorSpeedsList[32] = 2000;
            mintarrMotorSpeedsList[33] = 2200;
            mintarrMotorSpeedsList[34] = 2400;
            mintarrMotorSpeedsList[35] = 2600;

            mintarrMotorSpeedsList[36] = 2800;
            mintarrMotorSpeedsList[37] = 3000;
            mintarrMotorSpeedsList[38] = 3500;

            mintarrMotorSpeedsList[39] = 4000;
            mintarrMotorSpeedsList[40] = 5000;

            mintarrMotorSpeedsList[41] = 6000;
            mintarrMotorSpeedsList[42] = 7000;
            mintarrMotorSpeedsList[43] = 8000;
            mintarrMotorSpeedsList[44] = 9000;
            mintarrMotorSpeedsList[45] = 10000;
            mintarrMotorSpeedsList[46] = 11000;
            mintarrMotorSpeedsList[47] = 12000;
            mintarrMotorSpeedsList[48] = 13000;
            mintarrMotorSpeedsList[49] = 14000;
            mintarrMotorSpeedsList[50] = 15000;
            mintarrMotorSpeedsList[51] = 16000;
            mintarrMotorSpeedsList[52] = 17000;
            mintarrMotorSpeedsList[53] = 18000;
            mintarrMotorSpeedsList[54] = 19000;
            mintarrMotorSpeedsList[55] = 20000;
            mintarrMotorSpeedsList[56] = 22000;
            mintarrMotorSpeedsList[57] = 22000;
            mintarrMotorSpeedsList[58] = 24000;
            mintarrMotorSpeedsList[59] = 28000;
            mintarrMotorSpeedsList[60] = 30000;
            mintarrMotorSpeedsList[61] = 35000;
            mintarrMotorSpeedsList[62] = 30000;
            mintarrMotorSpeedsList[63] = 35000;

            mintarrMotorSpeedsList[64] = 40000;
            mintarrMotorSpeedsList[65] = 45000;
            mintarrMotorSpeedsList[66] = 50000;
            mintarrMotorSpeedsList[67] = 55000;
            mintarrMotorSpeedsList[68] = 60000;

            this.tmrAfterStartup = new System.Windows.Forms.Timer();
            this.tmrAfterStartup.Tick += new System.EventHandler(this.tmrAfterStartup_Tick);
            this.tmrAfterStartup.Interval = 300;
            this.tmrAfterStartup.Enabled = false;
            this.tmrPosition = new System.Windows.Forms.Timer();
            this.tmrPosition.Tick += new System.EventHandler(this.tmrPosition_Tick);
            this.tmrPosition.Interval = 300;
            this.tmrPosition.Enabled = false;
            this.tmrGlowButton = new System.Windows.Forms.Timer();
            this.tmrGlowButton.Tick += new System.EventHandler(this.tmrGlowButton_Tick);
            this.tmrGlowButton.Interval = 140;
            this.tmrGlowButton.Enabled = false;
            this.tmrRealTimeDrawToMotor = new System.Windows.Forms.Timer();
            this.tmrRealTimeDrawToMotor.Tick += new System.EventHandler(this.tmrRealTimeDrawToMotor_Tick);
            this.tmrRealTimeDrawToMotor.Interval = 140;
            this.tmrRealTimeDrawToMotor.Enabled = false;

            _spManager = new SerialPortManager();
            SerialSettings currentSettings = (SerialSettings)_spManager.CurrentSerialSettings;
            this.serialSettingsBindingSource.DataSource = currentSettings;
            foreach (string s in _spManager.CurrentSerialSettings.PortNameCollection)
            {
                cboCOMPort.Items.Add(s);
            }

            if (cboCOMPort.Items.Count == 0)
            {
                MessageBox.Show("No COM ports found. Close the program, and connect your GRBL-based CNC or Marline-based 3D Printer, and then re-run the program and they will appear in the list..");
            }

            mintScreenWidth = Screen.PrimaryScreen.Bounds.Width;
            mintScreenHeight = Screen.PrimaryScreen.Bounds.Height;
            if (mintScreenWidth >= 1920 && mintScreenHeight >= 1080)
            {
                mintScreenWidth = 1920; mintScreenHeight = 1080;
            }
            else
            {
                MessageBox.Show("DrareDex CNC with GCode Draw Software was designed for systems with a screen resolution of Full HD 1920x1080 pixels. This computer's screen has a resolution of " + mintScreenWidth.ToString() + "x" + mintScreenHeight.ToString() + ".  This will not work very well, it at all.  Please install DrareDex CNC on a system with Full HD 1920x1080 resolution.");
                if (mintScreenWidth < 1920) { mintScreenWidth = 1920; mintScreenHeight = 1080; }
            }

            this.Location = new System.Drawing.Point(0, 0);
            mintTaskbarHeight = GetTaskbarHeight();

            this.Width = mintScreenWidth;
            this.Height = mintScreenHeight;
        }

        private int mintViewWorkPosition = 1;
        private int mintWPOSSlotInUse = 1;
        private int mintTaskbarHeight = 1;
        private FontFamily[] mFontFamily = new FontFamily[5000];
        private string[] mstrAppFontFamFontNames = new string[5000];
        private System.Drawing.Text.PrivateFontCollection mAppFonts = new System.Drawing.Text.PrivateFontCollection();
        private FontFamily[] mFontFamilyAll = new FontFamily[5000];
        private Font[] mFontAll = new Font[5000];
        private int mintArcX1 = -1;
        private GraphicsPath pathFill = new GraphicsPath();
        private GraphicsPath path = new GraphicsPath();
        private GraphicsPath pathText = new GraphicsPath();
        private GraphicsPath pathGear = new GraphicsPath();
        private GraphicsPath pathRoundedRect = new GraphicsPath();
        private GraphicsPath pathDrawToolBar = new GraphicsPath();
        private PictureBox picDisplay = new PictureBox();
        private int mintStandardTextFontSize = 40;
        private int mintOvalTextFontSize = 110;
        private int[] mintSelectedObjectList = new int[50000];
        private int[] mintNonSelectedObjectList = new int[50000];
        private int mintXCut = 25;
        private int mintYCut = 25;
        private int[] mintOrigObjX1 = new int[50000];
        private int[] mintOrigObjY1 = new int[50000];
        private int[] mintOrigObjX2 = new int[50000];
        private int[] mintOrigObjY2 = new int[50000];
        private int[] mintOrigObjX3 = new int[50000];
        private int[] mintOrigObjY3 = new int[50000];
        private int[] mintOrigObjX4 = new int[50000];
        private int[] mintOrigObjY4 = new int[50000];
        private Rectangle[] mintOrigObjRect = new Rectangle[50000];
        private Point[] mintOrigObjCenter = new Point[50000];
        private Point[] mintOrigObjRotateAtPoint = new Point[50000];
        private float[] mfltOrigObjRotateDegrees = new float[50000];
        private float[] mfltarrOrigGearToothLength = new float[50000];
        private int[] mintarrOrigGearsTeeth = new int[50000];
        private int[] mintObjectActionNumOfObjAdded = new int[50000];
        private int mintMaxObjectCount = 50000;
        private int[] mintObjectTypeAreX2AndY2FixedWidthHeights = new int[100];
        private int[] mintObjectType = new int[50000];
        private int[] mintObjectSelected = new int[50000];
        private string[] mstrObjectText = new string[50000];
        private Color[] mstrObjectForeColor = new Color[50000];
        private FontFamily[] mstrObjectFontFamily = new FontFamily[50000];
        private string[] mstrObjectFontName = new string[50000];
        private int[] mintObjectFontStyle = new int[50000];
        private float[] mintObjectFontSize = new float[50000];
        private int[] mintObjectFlipX = new int[50000];
        private int[] mintObjectFlipY = new int[50000];
        private int[] mintObjectMirror = new int[50000];
        private int[] mintObjX1 = new int[50000];
        private int[] mintObjY1 = new int[50000];
        private int[] mintObjX2 = new int[50000];
        private int[] mintObjY2 = new int[50000];
        private int[] mintObjX3 = new int[50000];
        private int[] mintObjY3 = new int[50000];
        private int[] mintObjX4 = new int[50000];
        private int[] mintObjY4 = new int[50000];
        private Rectangle[] mintObjRect = new Rectangle[50000];
        private RectangleF[] mintObjPathRect = new RectangleF[50000];
        private Point[] mintObjCenter = new Point[50000];
        private float[] mfltObjRotateDegrees = new float[50000];
        private Point[] mptObjRotateAtPoint = new Point[50000];
        private int[] mintObjArcStartAngle = new int[50000];
        private int[] mintObjArcSweepAngle = new int[50000];
        private float[] mfltarrGearRadius = new float[50000];
        private float[] mfltarrGearsAxleRadius = new float[50000];
        private float[] mfltarrGearToothLength = new float[50000];
        private int[] mintarrGearsTeeth = new int[50000];
        private int[] mintObjectFontSize1 = new int[50000];
        private int[] mintObjectFontSize2 = new int[50000];
        private int[] mintObjectFontSize3 = new int[50000];
        private int[] mintObjectFontSize4 = new int[50000];
        private string[] mstrObjectText1 = new string[50000];
        private string[] mstrObjectText2 = new string[50000];
        private string[] mstrObjectText3 = new string[50000];
        private string[] mstrObjectText4 = new string[50000];
        private string[] mstrObjectFontName1 = new string[50000];
        private string[] mstrObjectFontName2 = new string[50000];
        private string[] mstrObjectFontName3 = new string[50000];
        private string[] mstrObjectFontName4 = new string[50000];
        private int[] mintObjectDrawEllipse = new int[50000];
        private int[] mintObjectXCut = new int[50000];
        private int[] mintObjectYCut = new int[50000];
        private double mdblCurrentFeedRateInGCode = 400.0d;
        private double mdblFeedRateAdjustmentRate = 1.0d;
        private int mintAdjustedFeedRate = 400;
        private int mintNumberofMotorSpeeds = 69;
        private int mintMotorSpeedMax = 60000;
        private int[] mintarrMotorSpeedsList = new int[69];
        public int[] mintarrMotorSpeed = new int[5];
        private string mstrAppDir = "";
        private string mstrAppRunDir = "";
        private string mstrAppFontsDir = "";
        private string mstrAppDataDir = "";
        private string mstrIxneRioReadAppDataDir = "";
        private string mstrIxneRioReadGCodeFilesDir = "";
        private string mstrMyDocumentsDir = "";
        private string mstrWindowsFontsDir = "";
        private string mstrProgramFilesDir = "";
        private string mstrProgramFilesX86Dir = "";
        private string mstrGUIDir = "";
        private string mstrTextureFilesDir = "";
        private string mstrColorSchemesDir = "";
        private string mstrScreenShotsDir = "";
        private string mstrDrawingPicsDir = "";
        private string mstrColorSchemeName = "";
        private string mstrColorSchemeFileName = "";
        private string mstrColorSchemeFileSpec = "";
        private string mstrScreenDataDrawFileSpec = "";
        private string mstrDefaultGCodeSettingsFileSpec = "";
        private string mstrScreenShotFileSpec = "";
        private string mstrDrawingFileSpec = "";
        private string mstrIncomingData = "";
        private string mstrTempGCodeFileSpec = "";
        private string mstrSampleFileListFileSpec = "";
        private string mstrReadDataSampleFileListFileSpec = "";
        private string mstrLicenseDirectory = "";
        private string mstrLicenseFileSpec = "";
        public string mstrLicenseID = "";
        private string mstrProductID = "7";
        private string mstrProductItemDescription = "";
        private string mstrLicenseLevel = "";
        private string mstrPaypalItemNumber = "";
        private string mstrFileSpecSelected = "";
        private double mdblLengthOf1mm = 1;
        private double mdblLengthOf2mm = 2;
        private double mdblLengthOf3mm = 3;
        private double mdblLengthOf4mm = 4;
        private double mdblLengthOf5mm = 5;
        private double mdblLengthOf6mm = 6;
        private double mdblLengthOf7mm = 7;
        private double mdblLengthOf8mm = 8;
        private double mdblLengthOf10mm = 10;
        private double mdblLengthOf12mm = 12;
        private double mdblLengthOf15mm = 15;
        private double mdblLengthOf20mm = 20;
        private double mdblLengthOf25mm = 25;
        private double mdblLengthOf30mm = 30;
        private double mdblLengthOf40mm = 40;
        private double mdblLengthOf50mm = 50;
        private double mdblLengthOf60mm = 60;
        private double mdblLengthOf80mm = 80;
        private double mdblLengthOf100mm = 100;
        private double mdblLengthOf120mm = 120;
        private double mdblLengthOf145mm = 145;
        private double mdblLengthOf170mm = 170;
        private int mintT1Y1 = 90;
        private int mintT1Y2 = 90;
        private int mintT2Y1 = 1;
        private double[] val = new double[3];
        private int mintGCodeRunLineIndex = -1;
        private int mintMCodeRunLineIndex = -1;
        private int mintGUIGRBLBufferLimit = 15;
        private int mintGRBLMaxBufferCount = 15;
        private string mstrKeyDownStringForListBoxSearch = "";
        private string mstrLastMsgRecd = "";
        private string mstrLastCommandSent = "";
        private string mstrLastPosition = "";
        private int mintLastGCodeIndex = -1;
        private string mstrMPosX = "";
        private string mstrMPosY = "";
        private string mstrMPosZ = "";
        private string mstrMPosA = "";
        private string mstrMsgRecdTextToAdd = "";
        private double mdblZSafeTravel = 4;
        private double mdblMINMAX = 0.1;
        private double mdblZOOMFACTOR = 1.25;
        private Timer tmrAfterStartup = new Timer();
        private Timer tmrPosition = new Timer();
        private Timer tmrGlowButton = new Timer();
        private Timer tmrRealTimeDrawToMotor = new Timer();
    }
}
