using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Management; // For serial port stuff + For finding out drives information
using System.Runtime.InteropServices;
using System.Threading;

using System.Windows.Forms;

using AForge.Video.DirectShow; // Webcam related

using AForge.Imaging;
using AForge.Imaging.Filters;
using Microsoft.Win32;

using WMPLib; // Windows played library for playing mp3 files

using IxneRio;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Backing bitmap for one of the form's image views; this partial class only declares it,
        /// so its owner and lifetime are set by the code that assigns it.
        /// </summary>
        Bitmap mImage;
        Bitmap objectsImage;

        /// <summary>
        /// Counter that gates sending the '?' status query to GRBL. While it is above zero a status
        /// request is held back, so that a status poll is not interleaved with other traffic the
        /// program is waiting on.
        /// </summary>
        int mintDoNotSendQMarkCommandCount = 0;
        /// <summary>
        /// Length of the last G-code move that was processed, in the current unit mode. It is kept
        /// so a running distance total can be added to per line.
        /// </summary>
        double mdblDistanceOfLastLine = 0;

        /// <summary>
        /// 0 means no batch job is running. The count fields below only mean something while this
        /// is non-zero.
        /// </summary>
        int mintBatchMode = 0;
        /// <summary>
        /// Number of copies asked for in the batch. It is set together with mintBatchMode, and its
        /// value is stale when no batch is running.
        /// </summary>
        int mintBatchCount;
        /// <summary>
        /// Number of batch copies finished so far. It must be reset to 0 when a new batch starts,
        /// or the job will stop early.
        /// </summary>
        int mintBatchPrintedCount = 0;

        /// <summary>
        /// Flags that are public are read and set by other forms as well as this one. Each is an
        /// integer on/off switch, 0 or 1, and not a bool.
        /// </summary>
        public int mintRequestMarlineInfoFirstTime = 0;
        public int mintScrollOnOff = 0;
        public int mintHotEndOnOff = 0;
        public int mintFanOnOff = 0;
        public int mintHotBedOnOff = 0; 
        public int mintDisplayingSDFiles = 0;

        /// <summary>
        /// While a custom mouse drag of the borderless main form is in progress, the drag start is
        /// kept as mouse position and form position. The new location is the form start plus the
        /// mouse delta, e.g. form at (100, 50), mouse start (300, 200), mouse now (320, 190) gives
        /// a new form location of (120, 40).
        /// </summary>
        int mintMoveMainFormMode = 0;
        int mintMousePositionBegX = 0;
        int mintMousePositionBegY = 0;
        int mintfrmMainBegX = 0;
        int mintfrmMainBegY = 0;

        int mintInCVUse = 0;
        /// <summary>
        /// 1 takes the AForge.NET image path in place of OpenCV, as the comment says. Code that
        /// reads mintInCVUse depends on which path this selects.
        /// </summary>
        int mintBypassOpenCV = 1; // Bypass the use of OpenCV and use the lite version of programming using AForge.NET methods
        /// <summary>
        /// Original Left of the play/pause/stop toolbar, kept so it can be put back after the
        /// layout shifts.
        /// </summary>
        int mintpicPlayPauseStopToolbarOriginalLeft = 0;
        int mintCamerasOnOff = 0;

        /// <summary>
        /// Guards the camera scene combo boxes while they are filled from code, so their change
        /// handlers do not treat the load as a user edit.
        /// </summary>
        int mintCameraSceneComboboxesLoaded = 0;
        int mintSetCamearDrillCenterMode = 0;
        int mintSetCameraHoleCenterMode = 0;
        int mintSetCamearDrillCenter = 0;
        int mintSetCameraHoleCenter = 0;
        int mintSelectedCameraIndex = 0;
        int mintSelectedCameraDeviceIndex = 0;
        int mintSelectedCameraViewerIndex = 0;
        /// <summary>
        /// The calibration flags come as mode/step pairs. A step index only has meaning while its
        /// matching mode flag is on.
        /// </summary>
        int mintCalibrateBegEnd = 0;
        int mintCalibrateMode = 0;
        int mintCalibrateStep = 0;
        int mintAutoLocateHoleMode = 0;
        /// <summary>
        /// Set to ask a running hole auto-locate loop to stop. The loop has to poll it, because the
        /// loop is not itself cancelled.
        /// </summary>
        int mintAbortAutoLocateHole = 0;

        int mintSetColorMode = 0;
        int mintSetColor = 0;
        /// <summary>
        /// DirectShow video input devices found by AForge. It may be empty when no camera is
        /// attached, so any index into it must be range-checked.
        /// </summary>
        FilterInfoCollection videoDevices;

        /// <summary>
        /// Running count of debug messages written, used to number them or to limit how many are
        /// kept.
        /// </summary>
        int mintDebugMessageCount;
        int mintFineMode = 0;
        int mintProbingMode = 0;
        int mintProbingAxis = 0;
        int mintAutoLevelOnOff = 0;
        int mintBatchModePanelOnOff = 0;
        int mintCaptureAutoLevelMode = 0;

        /// <summary>
        /// Target colour for a fade effect. It only has meaning while a fade is in progress.
        /// </summary>
        Color mColorToFadeTo;

        /// <summary>
        /// The scaled and raw coordinates of the last point drawn, so the next segment of a
        /// real-time drawing can be joined to it. They must be reset between jobs, or the first
        /// line will start from the old point.
        /// </summary>
        public double dblLastScaledX = 0;
        public double dblLastScaledY = 0;
        public double dblLastX = 0;
        public double dblLastY = 0;
        
        public int mintRealTimeDrawMode = 0;
        /// <summary>
        /// Marks that a second '?' status query has already gone out while GRBL is Idle, so another
        /// duplicate is not sent.
        /// </summary>
        public int mint2ndQMarkSentInIdleMode;

        /// <summary>
        /// Size of the outgoing command buffer and the index of the next command to send. The run
        /// index is valid only while it is less than the count; reaching the count means the buffer
        /// is used up.
        /// </summary>
        public int mintCommandsToSendBufferCount;
        public int mintCommandsToSendBufferRunIndex;

        int mintDownloadComplete;

        Brush mTextureBrush1;

        Bitmap mTextureBitmap;


        /// <summary>
        /// Set while a G-code file is being read into the lists, so change events triggered by the
        /// load are ignored.
        /// </summary>
        int mintLoadingGCodeFile ;
        /// <summary>
        /// Hit rectangles for the checkboxes drawn by hand on picture boxes. Clicks are tested
        /// against these bounds, so they must match where each box is painted.
        /// </summary>
        Rectangle mRectchkGCodeMCodeBox;
        Rectangle mRectchkGCodeMCodeBox2;
        Rectangle mRectchkMMsorInchesBox;
        Rectangle mRectchkMMsorInchesBox2;

        /// <summary>
        /// Line bookkeeping for the received-data and code text boxes. An index here must stay
        /// below its matching line count when used to select a line.
        /// </summary>
        public int minttxtDataRecdLineCount ;
        public int minttxtDataRecdLineIndex;
        public int minttxtGCodeLineIndex;
        public int minttxtMCodeLineIndex;

        // Rectangles for drawing checkboxes
        Rectangle mRectAbsoluteCheckBox;
        Rectangle mRectRelativeCheckBox;
        Rectangle mRectChkAutoBox;
        Rectangle mRectchkPurgeBox;
        Rectangle mRectChkAutoLevelOnOff;
        
        /// <summary>
        /// 1 when relative (G91) positioning is active and 0 for absolute (G90). Distances and end
        /// points read from the code must be worked out according to this mode.
        /// </summary>
        int mintG91RelativeMode ;
        int mintUseNewRADGRBL ;
        /// <summary>
        /// 1 while a feed hold is active. Starting the job again has to clear it, or the status
        /// query logic stays in its paused path.
        /// </summary>
        int mintFeedHoldOn ;

        DateTime mdtmEnd1 ;

        int mintNumberOfTextures ;
        int mintNumberOfColorSchemes ;
        
        /// <summary>
        /// Re-entrancy guard for the colour sliders, so that programmatic slider updates do not
        /// call the change handler again.
        /// </summary>
        int mintProcessingGUIColorSliderChange ;
        int mintLastAdjSliderIndex;

        /// <summary>
        /// Set while a colour scheme is being applied, so that control events do not save values
        /// that are only partway applied.
        /// </summary>
        int mintLoadingColorScheme ;

        int mintSelectedGUIObjectTypeIndex;

        int mintInstalledFontCount ;

        int mintRedForeColorDirNeg ;
        int mintRedForeColorbtnFeedHold ;

        Rectangle RectOriginalCopyFrame;
        /// <summary>
        /// Blocks cboFont change handling while the list or its selection is changed from code.
        /// </summary>
        int mintChangingcboFont ;

        // Metric info
        int mintMetricOrInches ;

        // Number of fonts from application.startup path
        int mintNumberOfAppFonts ;
        // Number of fonts installed on PC + number of ttf java fonts
        int mintFontCountAll ;
        int mintNumberOfAppFontsLoadedIntoMemory ;

        /// <summary>
        /// 1 when the drawing is mirrored on that axis. Applying a flip twice puts it back, so the
        /// flag must be toggled each time and not simply set.
        /// </summary>
        int mintXFlipped ;
        int mintYFlipped;

        int mintArcY1;

        Rectangle mRect;
        /// <summary>
        /// The current selection rectangle. The mOrig copies keep the selection as it was when a
        /// stretch or move began, and the new geometry is worked out from them each time instead of
        /// from the last step, so rounding errors do not build up.
        /// </summary>
        Rectangle mRectSel;
        Rectangle mOrigRectSel;
        RectangleF mOrigRectSelF;

        /// <summary>
        /// Graphics objects over the drawing bitmaps. They must be disposed and made again whenever
        /// their bitmap is replaced, or drawing goes to the old bitmap.
        /// </summary>
        Graphics g;
        Graphics gDrawToolBar;

        int mintPathFillCount ;

        Bitmap bmppicDraw;
        /// <summary>
        /// Copy of the drawing bitmap, kept so the drawing can be redrawn from it during a
        /// rubber-band or move without drawing every object again.
        /// </summary>
        Bitmap bmpCopyOfbmppicDraw;

        Bitmap bmppicDrawToolbar;

        TextureBrush texture;

        /// <summary>
        /// Set to ask a G-code generation run in progress to stop early. The generator checks it
        /// between steps.
        /// </summary>
        int mintCancelGCodeGen;

        int mintSetRotateAtPointMode ;
        /// <summary>
        /// Set to make the next mouse-up or mouse-move do nothing, e.g. after a click that was
        /// already handled, so that same click does not also start a drag.
        /// </summary>
        int mintDoNothingOnMouseUpOrMouseMove;

        /// <summary>
        /// Editing-mode flags for the drawing surface. Only one mode is meant to be active at a
        /// time, and the mouse handlers branch on them.
        /// </summary>
        int mintMovingSelectedObjectsMode ;
        int mintSelectMode ;
        int mintSelectedMode ;
        int mintChangeRotationParametersMode ;
        int mintMoveCopiedObjectsMode ;
        int mintSelectedObjectCount;
        int mintNonSelectedObjectCount ;

        int mintDrawOn ;
        int mintDrawMode;
        int mintDrawViewMode ;
        int mintFlipMode ;

        /// <summary>
        /// Which handle is being dragged to stretch the selection, or 0 when no stretch is in
        /// progress.
        /// </summary>
        int mintObjectStretchMode ;

        Rectangle mObjRect;

        int mintAllObjectsPathLeft ;
        int mintAllObjectsPathTop ;

        /// <summary>
        /// Points of the shape being drawn. Lines use points 1-2, and a Bezier uses all four, 1 and
        /// 4 as the ends and 2 and 3 as the control points.
        /// </summary>
        int mintX1;
        int mintY1;
        int mintX2;
        int mintY2;
        int mintX3;
        int mintY3;
        int mintX4;
        int mintY4;

        /// <summary>
        /// Previous end points, so a rubber-band outline can be erased before the new one is drawn.
        /// </summary>
        int mintLastX1;
        int mintLastY1;
        int mintLastX2;
        int mintLastY2;

        int mintTriangleX2 ;

        float mfltDrawingFileAppVersion;

        /// <summary>
        /// Undo/redo history. The action index points at the current step, so undo moves it back
        /// and redo moves it forward up to the active count, and a new action after an undo drops
        /// the steps that could have been redone.
        /// </summary>
        int mintObjectActiveActionCount ;
        int mintObjectActionCount ;
        int mintObjectActionIndex ;
        /// <summary>
        /// Object counts and the current index. Any index must be less than the total count, and a
        /// drawing with zero objects has no valid index.
        /// </summary>
        int mintObjectCount ;
        int mintTotalObjectCount ;
        int mintObjectIndex ;
        int mintLastObjectIndex ;

        /// <summary>
        /// Gear proportions taken from the first gear, so that changing the radius scales teeth,
        /// tooth length and axle in step. Example: 20 teeth on a circumference of 100 gives a ratio
        /// of 0.2, so a gear with a circumference of 150 gets 30 teeth.
        /// </summary>
        double mdblOriginalGearTeethToCircumferenceRatio ;
        double mdblOriginalGearToothLengthToRadiusRatio;  
        double mdblOriginalGearAxleRadiusToRadiusRatio;  

        int ZType ;
        byte Org ;

        double dblX;
        double dblY;
        double dblZ;
        double dblA;

        /// <summary>
        /// Saved XYZ position, kept so the tool can return to it after a move away, e.g. lifting to
        /// ZSafe. ZSafe must be above the work, and ZCutDepthPerPass sets how many passes reach the
        /// total depth, e.g. a depth of 3 at 1 per pass gives 3 passes.
        /// </summary>
        double XSave ;
        double YSave ;
        double ZSave ;
        double ZSafe ;
        double ZCutDepthPerPass ;

        /// <summary>
        /// Spindle speed and feed rates for generated code. D is the drop (plunge) feed and C the
        /// cut feed, and all are in the unit mode that is current.
        /// </summary>
        double Speed ;
        double Feed ;

        double DFeed ;

        double CFeed ;

        /// <summary>
        /// Offsets added to, and scales multiplied with, drawing coordinates when G-code is
        /// generated. For example, x=10 with Xscale 2 and offset 5 gives X25.
        /// </summary>
        double mdblXOffset ;
        double mdblYOffset ;

        double Xscale;
        double Yscale;

        public float FontSize ;
        public string FontName;
        public int FontStyle;

        /// <summary>
        /// Controls whether generated G-code is appended to the text box or replaces it.
        /// </summary>
        int mintShowTextboxGCodeAppend;
        /// <summary>
        /// Set to ask for a G-code file load in progress to stop.
        /// </summary>
        int mintCancelLoadingGCodeFile;

        // Media Player for .mp3 file
        private WindowsMediaPlayer Player;

        int mintUseMCode;

        /// <summary>
        /// Owns the serial connection to GRBL. Sends and received data go through it.
        /// </summary>
        SerialPortManager _spManager;

        int mintTextOrListView;
        /// <summary>
        /// Set while the form is loading, closing or loading a drawing, so handlers can skip work
        /// such as saving settings or redrawing while the form is only partly set up.
        /// </summary>
        int mintFormLoading;
        int mintFormClosing;
        int mintDrawingLoading;
        int mintSkipRedraw;

        // Motors on off variables
        int mintMotorsDisabled;
        
        // Calibrate mode
        int mintCalibrationMode;

        /// <summary>
        /// Set while the program waits for GRBL to report Idle before it goes on, e.g. before
        /// setting zero or starting the next batch copy.
        /// </summary>
        int mintWaitForIdleFromGBRL;

        int mintHardLimitsOn ;

        int mintSetWPOSMode ;

        int mintDevMachine ;

        int mintApprovedSampleFile ;

        /// <summary>
        /// Job-run state flags. A run loop has to check them between lines, and after a pause or
        /// feed hold a status query is flagged as sent so that resuming waits for the controller's
        /// answer.
        /// </summary>
        int mintCancel;
        int mintPause;
        int mintStopped;
        int mintQMarkSentAfterPauseOrFeedHold;

        /// <summary>
        /// When set, jog buttons on that transport move by 1 mm steps instead of the normal step
        /// size.
        /// </summary>
        int mintTransport1Jog1mm;
        int mintTransport2Jog1mm;

        int mintT2Y2;

        double dblMaxVal;

        /// <summary>
        /// Modifier key states tracked by hand for shortcut handling and the on-screen key labels.
        /// </summary>
        int mintControlKeyDown ;
        int mintShiftKeyDown ;
        int mintAltKeyDown ;
        int mintShowingObjectPlacement;

        // Time instance variables
        DateTime dtmBeg1;
        DateTime dtmEnd1;
        DateTime dtmBeg2;
        DateTime dtmEnd2;
        DateTime dtmBeg3;
        DateTime dtmEnd3;

        int mintScreenWidth;
        int mintScreenHeight;
        /// <summary>
        /// GRBL's serial receive buffer is limited. This counts the characters sent but not yet
        /// acknowledged, and nothing more may be sent if it would go over the maximum chosen in
        /// cboGRBLBufferMax.
        /// </summary>
        int mintGRBLBufferCount;

        /// <summary>
        /// Set while the program reads GRBL settings back, so that the response lines are written
        /// to a file and not just shown.
        /// </summary>
        int mintSaveGRBLSettingsToFileMode ;

        /// <summary>
        /// Marks a position report asked for by the user, so its reply can be handled apart from
        /// automatic polls.
        /// </summary>
        int mintRequestedPositionManually ;

        /// <summary>
        /// Last machine position parsed from GRBL status, one value per axis.
        /// </summary>
        double mdblX ;
        double mdblY ;
        double mdblZ ;
        double mdblA ;

        /// <summary>
        /// End point of the last G-code move. It is needed in relative mode and to work out each
        /// line's distance, e.g. going from (0,0) to (3,4) is a distance of 5.
        /// </summary>
        double mdblLastGCodeX ;
        double mdblLastGCodeY;
        double mdblLastGCodeZ;

        /// <summary>
        /// Position saved when zero was set, so work coordinates can be worked out as the current
        /// position minus this.
        /// </summary>
        double mdblZeroPosX;
        double mdblZeroPosY;
        double mdblZeroPosZ;

        double mdblOuterPanel;

        /// <summary>
        /// Type-ahead search in lists: keys pressed close together build up _searchString, and a
        /// long enough gap between presses starts a new search.
        /// </summary>
        DateTime _lastKeyPress;
        string _searchString;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlMotorSpeeds;
        public System.Windows.Forms.TextBox txtMotorSpeedY;
        public System.Windows.Forms.TextBox txtMotorSpeedZ;
        public System.Windows.Forms.TextBox txtMotorSpeedX;
        public System.Windows.Forms.PictureBox picMotorSpeedZ;
        public System.Windows.Forms.PictureBox picMotorSpeedY;
        public System.Windows.Forms.PictureBox picMotorSpeedX;
        private System.Windows.Forms.Panel pnlFeedRateAdjust;
        private System.Windows.Forms.TextBox txtAdjustedFeedRate;
        private System.Windows.Forms.PictureBox picFeedRateAdjust;
        private System.Windows.Forms.TextBox txtCurrentFeedRateInGCode;
        private System.Windows.Forms.TextBox txtMCode;
        private System.Windows.Forms.ListBox lstMCode;
        private System.Windows.Forms.Label lblAPos;
        private System.Windows.Forms.ListBox lstMacroFiles;
        private System.Windows.Forms.Panel pnlT1Transport;
        private System.Windows.Forms.ListBox lstGCode;
        private System.Windows.Forms.Label lblYPos;
        private System.Windows.Forms.Label lblZPos;
        private System.Windows.Forms.Label lblXPos;
        private System.Windows.Forms.ListBox lstGCodeFiles;
        private System.Windows.Forms.TextBox txtGCode;
        private System.Windows.Forms.TextBox txtCommand;
        private System.Windows.Forms.TextBox txtDataRecd;
        private System.Windows.Forms.BindingSource serialSettingsBindingSource;
        private System.Windows.Forms.Panel pnlT2Transport;
        private System.Windows.Forms.PictureBox picXYPlane;
        private System.Windows.Forms.PictureBox picY;
        private System.Windows.Forms.PictureBox picSpindleSpeed;
        private System.Windows.Forms.PictureBox picX;
        private System.Windows.Forms.Panel pnlMainToolbar;
        private System.Windows.Forms.Panel pnlDraw;
        private System.Windows.Forms.Button btnAddToGCodeToRun;
        private System.Windows.Forms.Panel pnlTextFont;
        private System.Windows.Forms.CheckBox chkStrikeout;
        private System.Windows.Forms.CheckBox chkUnderline;
        private System.Windows.Forms.CheckBox chkItalic;
        private System.Windows.Forms.CheckBox chkBold;
        private System.Windows.Forms.PictureBox picFontSizeSlider;
        private System.Windows.Forms.ComboBox cboFont;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btnGenerateGCode;
        private System.Windows.Forms.ProgressBar ProgressBarGenerateGCode;
        private System.Windows.Forms.Button btnSaveDrawing;
        private System.Windows.Forms.Button btnDrawings;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button btnCopyToClipboard;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtMyTextToDraw;
        private System.Windows.Forms.TextBox txtSafeZ;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtDropFeed;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtZCutDepthPerPass;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtFontSize;
        private System.Windows.Forms.TextBox txtCutFeed;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtYscale;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtSpindleSpeed2;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtXsize;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtYsize;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtXOffset;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtXMax;
        private System.Windows.Forms.TextBox txtXMin;
        private System.Windows.Forms.TextBox txtXscale;
        private System.Windows.Forms.TextBox txtYOffset;
        private System.Windows.Forms.TextBox txtYMin;
        private System.Windows.Forms.TextBox txtYMax;
        private System.Windows.Forms.Button btnViewGCode;
        private System.Windows.Forms.Panel pnlGCodeDrawn;
        private System.Windows.Forms.TextBox txtGCodeDrawn;
        private System.Windows.Forms.PictureBox picDraw;
        private System.Windows.Forms.Panel pnlDrawFilePanel;
        private System.Windows.Forms.Button btnClearDrawObjects;
        private System.Windows.Forms.Button btnAddRepeat;
        private System.Windows.Forms.Panel pnlObjectPlacement;
        private System.Windows.Forms.TextBox txtObjWidth;
        private System.Windows.Forms.TextBox txtObjHeight;
        private System.Windows.Forms.TextBox txtObjY;
        private System.Windows.Forms.TextBox txtObjX;
        private System.Windows.Forms.Label lblHeightOrY2;
        private System.Windows.Forms.Label lblObjectPlacement;
        private System.Windows.Forms.Label lblWidthOrX2;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Panel pnlGears;
        private System.Windows.Forms.TextBox txtGearRadius;
        private System.Windows.Forms.TextBox txtGearAxleRadius;
        private System.Windows.Forms.TextBox txtDecToSize;
        private System.Windows.Forms.TextBox txtSizeIncDec;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtGearTeeth;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtGearToothLength;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.TextBox txtObjIndex;
        private System.Windows.Forms.TextBox txtObjCount;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Panel pnlGCodeSettings;
        private System.Windows.Forms.Panel pnlArcs;
        private System.Windows.Forms.PictureBox picSweepAngleSlider;
        private System.Windows.Forms.PictureBox picStartAngleSlider;
        private System.Windows.Forms.TextBox txtArcStartAngle;
        private System.Windows.Forms.TextBox txtArcSweepAngle;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Button btnViewerForDraw;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.Button btnSaveBitmapAs;
        private System.Windows.Forms.CheckBox chkInvertX;
        private System.Windows.Forms.CheckBox chkCommentGCode;
        private System.Windows.Forms.Panel pnlDrawToolbar;
        private System.Windows.Forms.Panel pnlEllipseWithText;
        private System.Windows.Forms.TextBox txtOvalText4FontSize;
        private System.Windows.Forms.TextBox txtOvalText3FontSize;
        private System.Windows.Forms.TextBox txtOvalText2FontSize;
        private System.Windows.Forms.TextBox txtOvalText1FontSize;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label lblOvalText1FontSize;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label lblOvalText1Font;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label lblOvalText1;
        private System.Windows.Forms.TextBox txtOvalText4;
        private System.Windows.Forms.TextBox txtOvalText3;
        private System.Windows.Forms.TextBox txtOvalText2;
        private System.Windows.Forms.TextBox txtOvalText1;
        private System.Windows.Forms.ComboBox cboFont4;
        private System.Windows.Forms.ComboBox cboFont3;
        private System.Windows.Forms.ComboBox cboFont2;
        private System.Windows.Forms.ComboBox cboFont1;
        private System.Windows.Forms.Panel pnlDrawPanelSize;
        private System.Windows.Forms.TextBox txtDrawPanelWidth;
        private System.Windows.Forms.TextBox txtDrawPanelHeight;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label lblUnitsHeight;
        private System.Windows.Forms.Label lblUnitsWidth;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Panel pnlSpindleSpeedAdjust;
        private System.Windows.Forms.TextBox txtSpindleSpeed;
        private System.Windows.Forms.Panel pnlRoundedRectangle;
        private System.Windows.Forms.TextBox txtRoundedRectCornerHeight;
        private System.Windows.Forms.TextBox txtRoundedRectCornerWidth;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label lblRoundedRectangle;
        private System.Windows.Forms.Panel pnlRepeater;
        private System.Windows.Forms.TextBox txtColumns;
        private System.Windows.Forms.TextBox txtRows;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label lblRepeater;
        private System.Windows.Forms.TextBox txtYSpacer;
        private System.Windows.Forms.TextBox txtXSpacer;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.TextBox txtIncToSize;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.RadioButton optRepeaterInsideAndOut;
        private System.Windows.Forms.RadioButton optRepeaterRowsAndCols;
        private System.Windows.Forms.TextBox txtObjY2;
        private System.Windows.Forms.TextBox txtObjX2;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnRedo;
        private System.Windows.Forms.Button btnUndo;
        private System.Windows.Forms.Panel pnlBezierCurve;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.TextBox txtObjX3;
        private System.Windows.Forms.Label lblBezierX3;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.TextBox txtObjY4;
        private System.Windows.Forms.Label lblBezierX4;
        private System.Windows.Forms.TextBox txtObjY3;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.TextBox txtObjX4;
        private System.Windows.Forms.Panel pnlDrawingFiles;
        private System.Windows.Forms.Button btnRefreshDrawingFiles;
        private System.Windows.Forms.Button btnDeleteDrawingFile;
        private System.Windows.Forms.Button btnOpenDrawingFilesDir;
        private System.Windows.Forms.ListBox lstDrawingFiles;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.PictureBox picDrawToolBar;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.PictureBox picZ;
        private System.Windows.Forms.TextBox txtDrawingFilename;
        private System.Windows.Forms.Button btnOpenDrawingPicFilesDir;
        private System.Windows.Forms.Button btnSaveGCodeDefaultSettings;
        private System.Windows.Forms.Button btnSaveDrawSettings;
        private System.Windows.Forms.CheckBox chkDrawEllipse;
        private System.Windows.Forms.TextBox txtTotalZCutDepth;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnCancelGCodeGen;
        private System.Windows.Forms.TextBox txtRotateAtPointY;
        private System.Windows.Forms.TextBox txtRotateAtPointX;
        private System.Windows.Forms.TextBox txtRotateDegreesRepeater;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSetRotateAtPoint;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.Panel pnlRotate;
        private System.Windows.Forms.TextBox txtObjRotateDegrees;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.RadioButton optRotate;
        private System.Windows.Forms.TextBox txtRotateTimesRepeater;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Button btnCalculateDegrees;
        private System.Windows.Forms.Button btnLoadDrawing;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnUploadDrawingFileAndPng;
        private System.Windows.Forms.CheckBox chkSwapXY;
        private System.Windows.Forms.CheckBox chkInvertY;
        private System.Windows.Forms.ProgressBar ProgressBarLoadGCodeFiles;
        private System.Windows.Forms.Button btnSetRotateToScreenCenter;
        private System.Windows.Forms.Button btnSetRotateAtObjCenter;
        private System.Windows.Forms.Label label222;
        private System.Windows.Forms.CheckBox chkMirror;
        private System.Windows.Forms.CheckBox chkFlipY;
        private System.Windows.Forms.CheckBox chkFlipX;
        private System.Windows.Forms.Panel pnlXYZAMeters;
        private System.Windows.Forms.PictureBox picG54ButtonsToolbar;
        private System.Windows.Forms.PictureBox picSetZeroButtons;
        private System.Windows.Forms.PictureBox picXYZA;
        private System.Windows.Forms.Panel pnlComPortBaudRate;
        private System.Windows.Forms.PictureBox picStartFeedHoldReset;
        private System.Windows.Forms.PictureBox picCNCDrawNet;
        private System.Windows.Forms.PictureBox picQuickCommandsToolbar;
        private System.Windows.Forms.PictureBox picGCodeTextListClear;
        private System.Windows.Forms.PictureBox picMPOSWPOSToolbar;
        private System.Windows.Forms.PictureBox picPlayPauseStopToolbar;
        private System.Windows.Forms.PictureBox picCancelSetDirViewer;
        private System.Windows.Forms.PictureBox picSend;
        private System.Windows.Forms.PictureBox picSaveCNCSetings;
        private System.Windows.Forms.PictureBox picSpindleButtons;
        private System.Windows.Forms.PictureBox picMenu;
        private System.Windows.Forms.PictureBox picDeleteFile;
        private System.Windows.Forms.PictureBox picOpenDir;
        private System.Windows.Forms.Button btnSaveGCode;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Label lblXY;
        private System.Windows.Forms.Button btnDisplayFonts;
        private System.Windows.Forms.ComboBox cboCOMPort;
        private System.Windows.Forms.PictureBox picOpen;
        private System.Windows.Forms.PictureBox picAutoOpenSerialPort;
        private System.Windows.Forms.PictureBox picChkPurgeNozzle;
        private System.Windows.Forms.ComboBox cboBaudRate;
        private System.Windows.Forms.Button btnHeadersFooters;
        private System.Windows.Forms.TextBox txtFooter;
        private System.Windows.Forms.TextBox txtHeader;
        private System.Windows.Forms.Panel pnlHeaderFooter;
        private System.Windows.Forms.Label lblGCodeHeader;
        private System.Windows.Forms.Label lblGCodeFooter;
        private System.Windows.Forms.Button btnSaveGCodeSettingsForDrawing;
        private System.Windows.Forms.CheckBox chkUseSpindleOnOffForZAxis;
        private System.Windows.Forms.TextBox txtDwellTimeInSecondsAfterM3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtGRBLBufferCount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboGRBLBufferMax;
        private System.Windows.Forms.TextBox txtReduceDistanceFromCenterByPercent;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDwellTimeInSecondsAfterM5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Timer tmrCheckForGRBLReturn;
        private System.Windows.Forms.TextBox txtReduceObjectSizeByDistanceToCenter;
        private System.Windows.Forms.TextBox txtReduceObjectSizeByXPercent;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnCalculateTimes;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtGRBLStatus;
        private System.Windows.Forms.TextBox txtControllerState;
        private System.Windows.Forms.CheckBox chkSortToolPath;
        private System.Windows.Forms.Label lblLinesOfGCode;
        private System.Windows.Forms.Label lblLinesOfGCodeDesc;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.Label lblObjectCountDesc;
        private System.Windows.Forms.Label lblObjectCount;
        private System.Windows.Forms.CheckBox chkAutoSize;
        private System.Windows.Forms.CheckBox chkAutoCenter;
        private System.Windows.Forms.Panel pnlHelp;
        private System.Windows.Forms.Timer tmrTimeSecond;
        private System.Windows.Forms.TextBox txtHelp;
        private System.Windows.Forms.ProgressBar progressBarRunGCode;
        internal System.Windows.Forms.Label lblCtrl;
        internal System.Windows.Forms.Label lblAlt;
        internal System.Windows.Forms.Label lblShift;
        internal System.Windows.Forms.Label lblBegTime;
        internal System.Windows.Forms.Label lblEndTimeDesc;
        internal System.Windows.Forms.Label lblBegTimeDesc;
        internal System.Windows.Forms.Label lblGCodeLineIndexAndCount;
        internal System.Windows.Forms.Label lblEndTime;
        internal System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.PictureBox picHelp;
        private System.Windows.Forms.CheckBox chkAutoSwapXY;
        internal System.Windows.Forms.Label lblCaps;
        private System.Windows.Forms.Timer tmrJobTime;
        internal System.Windows.Forms.Label lblJobDuration;
        internal System.Windows.Forms.Label lblEstJobDurationDesc;
        internal System.Windows.Forms.Label lblDate;
        internal System.Windows.Forms.Label lblAMPM;
        private System.Windows.Forms.PictureBox picGCodeLocationToMeters;
        private System.Windows.Forms.Button btnRepeater;
        private System.Windows.Forms.PictureBox picNitro;
        internal System.Windows.Forms.Label lblDistanceTraveled;
        internal System.Windows.Forms.Label lblDistanceTraveledDesc;
        private System.Windows.Forms.PictureBox picSearch;
        private System.Windows.Forms.PictureBox picPrevNextObject;
        private System.Windows.Forms.PictureBox picAutoLevel;
        private System.Windows.Forms.Panel pnlAutoLevel;
        private System.Windows.Forms.PictureBox picAutoLevelPanel;
        private System.Windows.Forms.PictureBox picCloseAutoLevellPanel;
        private System.Windows.Forms.PictureBox picCaptureAutoLevel;
        private System.Windows.Forms.PictureBox picXYMetersToAutoLevelXYOffsets;
        private System.Windows.Forms.PictureBox picGenerateAutoLevelGCode;
        private System.Windows.Forms.TextBox txtAutoLevelMapHeight;
        private System.Windows.Forms.TextBox txtAutoLevelYOffset;
        private System.Windows.Forms.TextBox txtAutoLevelMapWidth;
        private System.Windows.Forms.TextBox txtAutoLevelXOffset;
        private System.Windows.Forms.TextBox txtNumberOfAutoLevelPointsY;
        private System.Windows.Forms.TextBox txtNumberOfAutoLevelPointsX;
        private System.Windows.Forms.PictureBox picChkAutoLevelOnOff;
        private System.Windows.Forms.PictureBox picFineModeOnOff;
        private System.Windows.Forms.TextBox txtZDownProbeFeedRate;
        private System.Windows.Forms.TextBox txtZStartSlowingDownAtHeight;
        private System.Windows.Forms.Panel pnlAutoLevelZHeightMap;
        private System.Windows.Forms.PictureBox picCloseAutoLevelZHeightMapPanel;
        private System.Windows.Forms.PictureBox picAutoLevelZHeightMap;
        private System.Windows.Forms.Panel pnlBatchJob;
        private System.Windows.Forms.PictureBox picBatchJobPanel;
        private System.Windows.Forms.PictureBox picCloseBatchJoblPanel;
        private System.Windows.Forms.PictureBox picStartBatchJob;
        private System.Windows.Forms.PictureBox picStopBatchJob;
        private System.Windows.Forms.PictureBox picSaveBatchJob;
        private System.Windows.Forms.TextBox txtBatchCount;
        private System.Windows.Forms.TextBox txtBatchJobRows;
        private System.Windows.Forms.TextBox txtBatchJobCols;
        private System.Windows.Forms.TextBox txtBatchJobWidth;
        private System.Windows.Forms.TextBox txtBatchJobHeight;
        private System.Windows.Forms.PictureBox picBatchJobPanelOnOff;
        private System.Windows.Forms.PictureBox picProbeOneAxisToZero;
        private System.Windows.Forms.PictureBox picMacros;
        private System.Windows.Forms.PictureBox picProbeAllXYZToZero;
        private System.Windows.Forms.PictureBox picCameras;
        private System.Windows.Forms.Panel pnlCameraSceneSetup;
        private System.Windows.Forms.Button btnCancelCameraSceneSetup;
        private System.Windows.Forms.Button btnSaveCameraScene;
        private System.Windows.Forms.CheckBox chkCamera1FullHeight;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblCam1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cboNumberOfCamerasInScene;
        private System.Windows.Forms.ComboBox cboCameraScene;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel pnlComputerVisionAdjustments;
        private System.Windows.Forms.TextBox txtLevel6;
        private System.Windows.Forms.TextBox txtLevel5;
        private System.Windows.Forms.TextBox txtLevel4;
        private System.Windows.Forms.TextBox txtLevel1;
        private System.Windows.Forms.TextBox txtLevel3;
        private System.Windows.Forms.TextBox txtLevel2;
        private System.Windows.Forms.PictureBox picLevel6;
        private System.Windows.Forms.PictureBox picLevel5;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.PictureBox picLevel4;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.PictureBox picLevel3;
        private System.Windows.Forms.PictureBox picLevel2;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.PictureBox picLevel1;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox cboCVSettingsCamera;
        private System.Windows.Forms.Button btnCancelCVAdjustments;
        private System.Windows.Forms.Button btnSaveCVAdjustments;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.PictureBox picCameraControl;
        private System.Windows.Forms.PictureBox picCalibrateXYZBegEnd;
        private System.Windows.Forms.PictureBox picShowCameras;

        /// <summary>
        /// Keeps Windows from sleeping or turning off the display during a long job. The flags must
        /// be cleared once the job ends, or the system will stay awake.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags);

        /// <summary>
        /// Reads the live state of a key no matter which window has focus. The high bit of the
        /// result is set while the key is held down.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern short GetAsyncKeyState(int vKey);

    }
}
