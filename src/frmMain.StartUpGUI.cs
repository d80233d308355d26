using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Net.Sockets;
using System.Windows.Forms;

using System.Net.NetworkInformation;

using AForge.Video;
using AForge.Video.DirectShow;

namespace IxneRio
{
    public partial class frmMain
    {
        private void StartUpGUI()
        {
            pnlMainToolbar.Left = 0;
            // Leaves 5 pixels between the toolbar and the form's right edge.
            pnlMainToolbar.Width = this.Width - 5;

            pnlMainToolbar.Top = 0;

            picMMsorInches.Width = 170;

            // pnlMain starts 1 pixel below the toolbar. pnlDraw copies this Top further down.
            pnlMain.Top = pnlMainToolbar.Top + pnlMainToolbar.Height + 1;
            pnlMain.Left = 0;

            pnlMain.Width = mintScreenWidth;
            pnlMain.Height = mintScreenHeight;

            // Setting Parent on the next line moves the control out of the form's Controls and
            // into pnlMain, so the position values below are relative to pnlMain. The same
            // Add-then-Parent pattern is used for every control that follows.
            this.Controls.Add(picMain);
            picMain.Parent = pnlMain;
            picMain.Top = 0;
            picMain.Left = 0;
            // Each picture box fills its host panel exactly, so the panel's size has to be set
            // before this point.
            picMain.Height = pnlMain.Height;
            picMain.Width = pnlMain.Width;
            picMain.Visible = true;
            picMain.BorderStyle = System.Windows.Forms.BorderStyle.None;

            this.Controls.Add(picMainToolbar);
            picMainToolbar.Parent = pnlMainToolbar;
            picMainToolbar.Top = 0;
            picMainToolbar.Left = 0;
            picMainToolbar.Height = pnlMainToolbar.Height;
            picMainToolbar.Width = pnlMainToolbar.Width;
            picMainToolbar.Visible = true;

            picMainToolbar.MouseDown += new MouseEventHandler(picMainToolbar_MouseDown);
            picMainToolbar.MouseMove += new MouseEventHandler(picMainToolbar_MouseMove);
            picMainToolbar.MouseUp += new MouseEventHandler(picMainToolbar_MouseUp);
            picMainToolbar.MouseDoubleClick += new MouseEventHandler(picMainToolbar_MouseDoubleClick);

            pnlMainToolbar.BorderStyle = System.Windows.Forms.BorderStyle.None;

            this.Controls.Add(picT1Transport);
            picT1Transport.Parent = pnlT1Transport;
            picT1Transport.Top = 0;
            picT1Transport.Left = 0;
            picT1Transport.Height = pnlT1Transport.Height;
            picT1Transport.Width = pnlT1Transport.Width;
            picT1Transport.Visible = true;
            picT1Transport.MouseDown += new MouseEventHandler(picT1Transport_MouseDown);
            picT1Transport.BorderStyle = System.Windows.Forms.BorderStyle.None;

            this.Controls.Add(picT2Transport);
            picT2Transport.Parent = pnlT2Transport;
            picT2Transport.Top = 0;
            picT2Transport.Left = 0;
            picT2Transport.Height = pnlT2Transport.Height;
            picT2Transport.Width = pnlT2Transport.Width;
            picT2Transport.Visible = true;
            picT2Transport.MouseDown += new MouseEventHandler(picT2Transport_MouseDown);
            picT2Transport.BorderStyle = System.Windows.Forms.BorderStyle.None;

            this.Controls.Add(picSpindle);
            picSpindle.Parent = pnlSpindleSpeedAdjust;
            picSpindle.Top = 0;
            picSpindle.Left = 0;
            picSpindle.Height = pnlSpindleSpeedAdjust.Height;
            picSpindle.Width = pnlSpindleSpeedAdjust.Width;
            picSpindle.Visible = true;
            picSpindle.BorderStyle = System.Windows.Forms.BorderStyle.None;

            this.Controls.Add(picMotorSpeeds);
            picMotorSpeeds.Parent = pnlMotorSpeeds;
            picMotorSpeeds.Top = 0;
            picMotorSpeeds.Left = 0;
            picMotorSpeeds.Height = pnlMotorSpeeds.Height;
            picMotorSpeeds.Width = pnlMotorSpeeds.Width;
            picMotorSpeeds.Visible = true;
            picMotorSpeeds.BorderStyle = System.Windows.Forms.BorderStyle.None;

            this.Controls.Add(picFeedRateAdjustBkgd);
            picFeedRateAdjustBkgd.Parent = pnlFeedRateAdjust;
            picFeedRateAdjustBkgd.Top = 0;
            picFeedRateAdjustBkgd.Left = 0;
            picFeedRateAdjustBkgd.Height = pnlFeedRateAdjust.Height;
            picFeedRateAdjustBkgd.Width = pnlFeedRateAdjust.Width;
            picFeedRateAdjustBkgd.Visible = true;
            picFeedRateAdjustBkgd.BorderStyle = System.Windows.Forms.BorderStyle.None;

            // Shifted 7 pixels left and widened by the same amount, so the picture's leftmost 7
            // pixels are hidden behind the panel edge while its right edge still meets the panel.
            picHelp.Left = -7;
            picHelp.Top = 0;
            picHelp.Width = pnlHelp.Width + 7;
            picHelp.Height = pnlHelp.Height;

            lblObjectCountDesc.Text = "";
            lblObjectCount.Text = "";
            lblLinesOfGCodeDesc.Text = "";
            lblLinesOfGCode.Text = "";

            lblCtrl.Visible = false;
            lblShift.Visible = false;
            lblAlt.Visible = false;
            lblCaps.Visible = false;

            lblGCodeLineIndexAndCount.Visible = false;

            lblJobDuration.Visible = false;

            lblBegTimeDesc.Visible = false;
            lblEndTimeDesc.Visible = false;
            lblBegTime.Visible = false;
            lblEndTime.Visible = false;

            lblEstJobDurationDesc.Visible = false;

            lblDistanceTraveledDesc.Visible = false;
            lblDistanceTraveled.Visible = false;


            //http://msdn.microsoft.com/en-us/library/8kb3ddd4(v=VS.100).aspx
            //        Please see Date and Time Notations for a description of date/time notations.
            //  Notation	Description
            //  d	Short date: 6/30/2009.
            //  D	Long date: Tuesday, 30 June 2009.
            //  t	Short time: 15:24.
            //  T	Long time: 15:24:16.
            //  f	Full date and time(long date and short time): Tuesday, June 30, 2009 15:24.
            //  F	Full date and time(long date and long time): Tuesday, June 30, 2009 15:24:16.
            //  g	Default date and time(short date and short time): 6/30/2009 15:24.
            //  G	Default date and time(short date and long time): 6/30/2009 15:24:16.
            //  M, m	Month day pattern: June 15.
            //  R, r	RFC1123 pattern: Tue, 15 Jun 2009 20:45:30 GMT.
            //  s	Sortable date / time pattern. Conforms toISO 8601and uses local time: 2009 - 06 - 15T13: 45:30.
            //  u	Universal time with sortable format: 2009 - 06 - 15 13:45:30Z.
            //  U	Universal time with full format: Tuesday, June 15, 2009 8:45:30 PM.
            //  Y, y	Year month pattern: June 2009.
            lblDate.Text = DateTime.Now.ToString("MM-dd");
            // "hh" is the 12-hour clock, so the AM/PM marker goes into its own label with "tt".
            lblTime.Text = DateTime.Now.ToString("hh:mm");
            lblAMPM.Text = DateTime.Now.ToString("tt");

            lblGCodeLineIndexAndCount.Text = "";

            tmrTimeSecond.Start();
            // Calling the handler directly fills the labels now, without waiting for the first
            // timer interval. It relies on the handler accepting null sender and args.
            tmrTimeSecond_Tick(null, null);


            //For picComPortScrollbar and HandleComPortScrollbarMouseUpAndMoves
            picComPortScrollbar = new PictureBox();
            this.Controls.Add(picComPortScrollbar);
            picComPortScrollbar.Parent = pnlComPortBaudRate;
            picComPortScrollbar.Width = 35;
            // The 35-pixel strip ends 5 pixels past the right edge of the combo box and overlaps
            // its last 30 pixels. BringToFront keeps it drawn above the combo.
            picComPortScrollbar.Left = cboCOMPort.Left + cboCOMPort.Width - picComPortScrollbar.Width + 5;
            picComPortScrollbar.Top = 3;
            picComPortScrollbar.Height = cboCOMPort.Height;
            picComPortScrollbar.Visible = true;
            picComPortScrollbar.BringToFront();
            picComPortScrollbar.BorderStyle = System.Windows.Forms.BorderStyle.None;

            picComPortScrollbar.MouseDown += new MouseEventHandler(picComPortScrollbar_MouseDown);

            //For picBaudRateScrollbar and HandleBaudRateScrollbarMouseUpAndMoves
            picBaudRateScrollbar = new PictureBox();
            this.Controls.Add(picBaudRateScrollbar);
            picBaudRateScrollbar.Parent = pnlComPortBaudRate;
            picBaudRateScrollbar.Width = 35;
            picBaudRateScrollbar.Left = cboBaudRate.Left + cboBaudRate.Width - picBaudRateScrollbar.Width + 5;
            picBaudRateScrollbar.Top = 3;
            // Takes its height from the COM port scrollbar, so that one must be sized first.
            picBaudRateScrollbar.Height = picComPortScrollbar.Height;
            picBaudRateScrollbar.Visible = true;
            picBaudRateScrollbar.BringToFront();
            picBaudRateScrollbar.BorderStyle = System.Windows.Forms.BorderStyle.None;

            picBaudRateScrollbar.MouseDown += new MouseEventHandler(picBaudRateScrollbar_MouseDown);

            //For cboGRBLBufferMax and HandleGRBLBufferMaxScrollbarMouseUpAndMoves
            picMaxBufferScrollbar = new PictureBox();
            this.Controls.Add(picMaxBufferScrollbar);
            picMaxBufferScrollbar.Parent = pnlMain;
            picMaxBufferScrollbar.Width = 35;
            // Same overlap rule as the COM port strip, but parented to pnlMain, because Top is
            // copied straight from cboGRBLBufferMax.
            picMaxBufferScrollbar.Left = cboGRBLBufferMax.Left + cboGRBLBufferMax.Width - picMaxBufferScrollbar.Width + 5;
            picMaxBufferScrollbar.Top = cboGRBLBufferMax.Top;
            picMaxBufferScrollbar.Height = cboGRBLBufferMax.Height;
            picMaxBufferScrollbar.Visible = true;
            picMaxBufferScrollbar.BringToFront();
            picMaxBufferScrollbar.BorderStyle = System.Windows.Forms.BorderStyle.None;

            picMaxBufferScrollbar.MouseDown += new MouseEventHandler(picMaxBufferScrollbar_MouseDown);





            //ControlAdjuster - to allow user to adjust the following items...
            //  helpful for testing... so they get the "look & feel" they want
            //  
            this.Controls.Add(pnlControlAdjuster);
            pnlControlAdjuster.Height = 310;
            pnlControlAdjuster.Width = 800;
            pnlControlAdjuster.Top = pnlMain.Height - pnlControlAdjuster.Height;
            pnlControlAdjuster.Left = pnlMain.Width - pnlControlAdjuster.Width;
            pnlControlAdjuster.Visible = true;

            // The adjuster lays out in cells of 26 pixels, so the panel width is trimmed to a
            // whole number of cells plus a 2-pixel border. With the 800 set above, (800 - 2) / 26
            // gives 30 cells, and 30 * 26 + 2 gives a width of 782.
            int aCellSize = 30 - 4;
            int aCellCount = (pnlControlAdjuster.Width - 2) / aCellSize;
            pnlControlAdjuster.Width = aCellCount * aCellSize + 2;
            // Left has to be worked out again after the width is trimmed, or the panel would stop
            // 18 pixels short of pnlMain's right edge.
            pnlControlAdjuster.Left = pnlMain.Width - pnlControlAdjuster.Width;

            // The panel is sized and placed while it is visible, then hidden. The controls added
            // to it below are still laid out against its final size.
            pnlControlAdjuster.Visible = false;

            lstControlToAdjust = new ListBox();
            this.Controls.Add(lstControlToAdjust);
            lstControlToAdjust.Parent = pnlControlAdjuster;
            lstControlToAdjust.Left = 0;
            lstControlToAdjust.Top = 0;
            lstControlToAdjust.Width = 120;
            lstControlToAdjust.Height = 120;
            lstControlToAdjust.Visible = true;
            lstControlToAdjust.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            lstControlToAdjust.SelectedIndexChanged += new EventHandler(lstControlToAdjust_SelectedIndexChanged);

            lstControlToAdjust.Items.Add("Main Panel");
            lstControlToAdjust.Items.Add("T1");
            lstControlToAdjust.Items.Add("T2");
            lstControlToAdjust.Items.Add("Spindle");
            lstControlToAdjust.Items.Add("MotorSpeeds");
            lstControlToAdjust.Items.Add("FeedRateAdjust");
            //for lstSystemSettings
            lstControlToAdjust.Items.Add("Listbox Textbox");
            //for lblXDesc, txtXMin, ..., txtZDesc, lblAMax, txtAMin, txtAMax
            //  and txtX, txtY, txtZ, txtA
            //  and lblWidthDesc, lblHeightDesc, txtWidth, txtHeight,
            //  and lblDistanceTraveled
            lstControlToAdjust.Items.Add("XYZA Meters");

            //for hsbColor, hsbThickness, lblColor, lblThickness
            lstControlToAdjust.Items.Add("Slider");
            lstControlToAdjust.Items.Add("Panels");
            //for btnGotoFile, ...
            lstControlToAdjust.Items.Add("Buttons");


            this.Controls.Add(lstTexture);
            lstTexture.Parent = pnlControlAdjuster;
            lstTexture.Left = lstControlToAdjust.Width + 10;
            lstTexture.Top = 0;
            lstTexture.Width = 120;
            lstTexture.Height = 120;
            lstTexture.Visible = true;
            lstTexture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            lstTexture.SelectedIndexChanged += new EventHandler(lstTexture_SelectedIndexChanged);



            this.Controls.Add(lstFonts);
            lstFonts.Parent = pnlControlAdjuster;
            lstFonts.Left = lstTexture.Left + lstTexture.Width + 10;
            lstFonts.Top = 0;
            lstFonts.Width = 130;
            lstFonts.Height = 120;
            lstFonts.Visible = true;
            lstFonts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            lstFonts.SelectedIndexChanged += new EventHandler(lstFonts_SelectedIndexChanged);


            this.Controls.Add(lstFontSize);
            lstFontSize.Parent = pnlControlAdjuster;
            lstFontSize.Left = lstFonts.Left + lstFonts.Width + 10;
            lstFontSize.Top = 0;
            lstFontSize.Width = 100;
            lstFontSize.Height = 120;
            lstFontSize.Visible = true;
            lstFontSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            lstFontSize.SelectedIndexChanged += new EventHandler(lstFontSize_SelectedIndexChanged);


            picControlAdjuster = new PictureBox();
            this.Controls.Add(picControlAdjuster);
            picControlAdjuster.Parent = pnlControlAdjuster;
            picControlAdjuster.Left = 0;
            picControlAdjuster.Top = lstControlToAdjust.Top + lstControlToAdjust.Height;
            picControlAdjuster.Width = pnlControlAdjuster.Width;
            // Fills whatever is left below the 120-pixel-high lists: 310 - 120 = 190 pixels.
            picControlAdjuster.Height = pnlControlAdjuster.Height - (lstControlToAdjust.Top + lstControlToAdjust.Height);
            picControlAdjuster.Visible = true;
            picControlAdjuster.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            picControlAdjuster.MouseDown += new MouseEventHandler(picControlAdjuster_MouseDown);
            picControlAdjuster.MouseMove += new MouseEventHandler(picControlAdjuster_MouseMove);


            //for lblXDesc, txtXMin, ..., txtZDesc, lblAMax, txtAMin, txtAMax
            //  and txtX, txtY, txtZ, txtA
            //  and lblWidthDesc, lblHeightDesc, txtWidth, txtHeight,
            //  and lblDistanceTraveled
            picXYZAMeters = new PictureBox();
            this.Controls.Add(picXYZAMeters);
            picXYZAMeters.Parent = pnlXYZAMeters;
            picXYZAMeters.Left = 0;
            picXYZAMeters.Top = 0;
            picXYZAMeters.Width = pnlXYZAMeters.Width;
            picXYZAMeters.Height = pnlXYZAMeters.Height;
            picXYZAMeters.Visible = true;
            picXYZAMeters.BorderStyle = System.Windows.Forms.BorderStyle.None;


            chkControlKeyDown = new CheckBox();
            this.Controls.Add(chkControlKeyDown);
            chkControlKeyDown.Parent = pnlControlAdjuster;
            chkControlKeyDown.Left = lstFontSize.Left + lstFontSize.Width + 6;
            chkControlKeyDown.Top = 30;
            chkControlKeyDown.Width = 60;
            chkControlKeyDown.Height = 30;
            chkControlKeyDown.Text = "Control Key Down";
            chkControlKeyDown.Visible = true;

            btnClose = new Button();
            this.Controls.Add(btnClose);
            btnClose.Parent = pnlControlAdjuster;
            btnClose.Left = lstFontSize.Left + lstFontSize.Width + 10;
            btnClose.Top = 80;
            btnClose.Width = 50;
            btnClose.Height = 30;
            btnClose.Text = "Close";
            btnClose.Visible = true;
            // Wired to MouseDown, so the handler runs when the button is pressed, not on a click.
            // The Save and Load buttons below follow the same rule.
            btnClose.MouseDown += new MouseEventHandler(btnClose_Click);



            //For color scheme
            txtColorSchemeName = new TextBox();
            this.Controls.Add(txtColorSchemeName);
            txtColorSchemeName.Parent = pnlControlAdjuster;
            txtColorSchemeName.Left = btnClose.Left + btnClose.Width + 10;
            txtColorSchemeName.Top = 3;
            txtColorSchemeName.Width = 130;
            txtColorSchemeName.Height = 50;
            txtColorSchemeName.Text = "";
            txtColorSchemeName.Visible = true;


            lstColorSchemes = new ListBox();
            this.Controls.Add(lstColorSchemes);
            lstColorSchemes.Parent = pnlControlAdjuster;
            lstColorSchemes.Left = txtColorSchemeName.Left;
            lstColorSchemes.Top = txtColorSchemeName.Top + txtColorSchemeName.Height + 6;
            lstColorSchemes.Width = txtColorSchemeName.Width;
            // The bottom edge is kept at 120 so it lines up with the other lists in the adjuster.
            // The height depends on the textbox height above it, which a single-line textbox may
            // set itself from its font.
            lstColorSchemes.Height = 120 - lstColorSchemes.Top;
            lstColorSchemes.Visible = true;
            lstColorSchemes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            lstColorSchemes.DoubleClick += new EventHandler(lstColorSchemes_DoubleClick);
            lstColorSchemes.MouseDown += new MouseEventHandler(lstColorSchemes_MouseDown);


            btnSaveColorScheme = new Button();
            this.Controls.Add(btnSaveColorScheme);
            btnSaveColorScheme.Parent = pnlControlAdjuster;
            btnSaveColorScheme.Left = txtColorSchemeName.Left + txtColorSchemeName.Width + 10;
            btnSaveColorScheme.Top = txtColorSchemeName.Top;
            btnSaveColorScheme.Width = 50;
            btnSaveColorScheme.Height = 30;
            btnSaveColorScheme.Text = "Save";
            btnSaveColorScheme.Visible = true;

            btnSaveColorScheme.MouseDown += new MouseEventHandler(btnSaveColorScheme_Click);

            
            btnLoadColorScheme = new Button();
            this.Controls.Add(btnLoadColorScheme);
            btnLoadColorScheme.Parent = pnlControlAdjuster;
            btnLoadColorScheme.Left = btnSaveColorScheme.Left;
            btnLoadColorScheme.Top = btnSaveColorScheme.Top + btnSaveColorScheme.Height + 10;
            btnLoadColorScheme.Width = 50;
            btnLoadColorScheme.Height = 30;
            btnLoadColorScheme.Text = "Load";
            btnLoadColorScheme.Visible = true;

            btnLoadColorScheme.MouseDown += new MouseEventHandler(btnLoadColorScheme_Click);



            pnlDraw.Top = pnlMain.Top;
            pnlDraw.Left = 0;
            pnlDraw.Width = mintScreenWidth;
            // The draw panel leaves room for the taskbar, unlike pnlMain, which takes the full
            // screen height.
            pnlDraw.Height = mintScreenHeight - mintTaskbarHeight;

            //Hey, top is actually relative to pnlMain
            int aBottomSpace = 75;
            // These Top values count from pnlMain, not the form. Each control stretches down to 75
            // pixels above pnlMain's bottom. The wrapper panels further down copy these heights,
            // so this block must run first.
            txtDataRecd.Height = pnlMain.Height - txtDataRecd.Top - aBottomSpace;
            txtGCode.Height = pnlMain.Height - txtGCode.Top - aBottomSpace;
            lstGCode.Height = pnlMain.Height - lstGCode.Top - aBottomSpace;
            lstMCode.Height = pnlMain.Height - lstMCode.Top - aBottomSpace;
            txtMCode.Height = pnlMain.Height - txtMCode.Top - aBottomSpace;
            lstGCodeFiles.Height = pnlMain.Height - lstGCodeFiles.Top - aBottomSpace;
            lstMacroFiles.Height = pnlMain.Height - lstMacroFiles.Top - aBottomSpace;

            //...to put it at correct place
            RefreshView();


            pnlDrawFilePanel.Top = 0;
            // The draw side panels are all right-aligned, 4 pixels in from the right edge of
            // pnlDraw. Every panel below copies this Left.
            pnlDrawFilePanel.Left = pnlDraw.Width - pnlDrawFilePanel.Width - 4;

            pnlObjectPlacement.Top = pnlDrawFilePanel.Height + 2;
            pnlObjectPlacement.Left = pnlDrawFilePanel.Left;
            // The stacked Top values are sums of the panel heights above. Any change to the height
            // of pnlDrawFilePanel, pnlObjectPlacement or pnlRotate moves every tool panel below
            // them.
            pnlRotate.Top = pnlDrawFilePanel.Height + pnlObjectPlacement.Height + 2;
            pnlRotate.Left = pnlDrawFilePanel.Left;

            pnlTextFont.Top = pnlDrawFilePanel.Height + pnlObjectPlacement.Height + pnlRotate.Height + 2;
            pnlTextFont.Left = pnlDrawFilePanel.Left;

            //other drawing objects... ARcs, rounded rectangles
            pnlArcs.Top = pnlDrawFilePanel.Height + pnlObjectPlacement.Height + pnlRotate.Height + 2;
            pnlArcs.Left = pnlDrawFilePanel.Left;

            pnlGears.Top = pnlDrawFilePanel.Height + pnlObjectPlacement.Height + pnlRotate.Height + 2;
            pnlGears.Left = pnlDrawFilePanel.Left;

            // This one stacks on pnlTextFont instead of pnlRotate and uses an 8-pixel gap.
            pnlEllipseWithText.Top = pnlDrawFilePanel.Height + pnlTextFont.Height + pnlObjectPlacement.Height + 8;
            pnlEllipseWithText.Left = pnlDrawFilePanel.Left;

            // Sits at the bottom of pnlDraw with a 4-pixel margin. The panels above are sized to
            // end at its Top.
            pnlDrawPanelSize.Top = pnlDraw.Height - 4 - pnlDrawPanelSize.Height;
            pnlDrawPanelSize.Left = pnlDrawFilePanel.Left;

            pnlGCodeDrawn.Top = pnlDrawFilePanel.Height+2;
            pnlGCodeDrawn.Left = pnlDrawFilePanel.Left;

            //We don't have a bottom anchored, so must calculate height...
            pnlGCodeDrawn.Height = pnlDrawPanelSize.Top - pnlGCodeDrawn.Top - 4;
            // txtGCodeDrawn.Top counts from inside pnlGCodeDrawn, so the panel's Top is added back
            // before taking the 12-pixel margin.
            txtGCodeDrawn.Height = pnlDrawPanelSize.Top - (pnlGCodeDrawn.Top + txtGCodeDrawn.Top) - 12;


            pnlRoundedRectangle.Top = pnlDrawFilePanel.Height + pnlObjectPlacement.Height + pnlRotate.Height + 2;
            pnlRoundedRectangle.Left = pnlDrawFilePanel.Left;

            //For labeled Repeat objects
            pnlRepeater.Top = pnlDrawFilePanel.Height + pnlObjectPlacement.Height + pnlRotate.Height + 2;
            pnlRepeater.Left = pnlDrawFilePanel.Left;

            //For bezier curve 
            pnlBezierCurve.Top = pnlDrawFilePanel.Height + pnlObjectPlacement.Height + pnlRotate.Height + 2;
            pnlBezierCurve.Left = pnlDrawFilePanel.Left;

            pnlDrawingFiles.Top = pnlDrawFilePanel.Height + 6;
            pnlDrawingFiles.Left = pnlDrawFilePanel.Left;
            // Stretches down to 4 pixels above the bottom of pnlDraw.
            pnlDrawingFiles.Height = pnlDraw.Height - 4 - pnlDrawingFiles.Top;

            //Weird, with Width set to Width, lost "LoadPicturesInSameDirAsDrawings", and others(cut off)
            lstDrawingFiles.Width = pnlDrawingFiles.Width - 9;
            lstDrawingFiles.Height = pnlDrawingFiles.Height - lstDrawingFiles.Top - 3;

            lblBezierX3.Left = txtObjX3.Left - lblBezierX3.Width - 3;
            lblBezierX4.Left = txtObjX4.Left - lblBezierX4.Width - 3;



            picMMsorInches = new PictureBox();
            this.Controls.Add(picMMsorInches);
            picMMsorInches.Parent = pnlMainToolbar;
            picMMsorInches.Width = 170;
            // Right-aligned 12 pixels in from the toolbar's right edge, with a 3-pixel margin
            // above and below.
            picMMsorInches.Left = pnlMainToolbar.Width - picMMsorInches.Width - 12;
            picMMsorInches.Top = 3;
            picMMsorInches.Height = pnlMainToolbar.Height - 6;
            picMMsorInches.Visible = true;
            picMMsorInches.BorderStyle = System.Windows.Forms.BorderStyle.None;

            // Fuchsia marks pixels that are meant to show through as a transparency key, so images
            // drawn here should avoid that colour for visible pixels.
            picMMsorInches.BackColor = Color.Fuchsia; //For "TransparencyKey"

            picMMsorInches.MouseDown += new MouseEventHandler(picMMsorInches_MouseDown);

            picMMsorInches.BringToFront();



            btnDrawings.Top = btnViewGCode.Top;
            btnUndo.Top = btnViewGCode.Top;
            btnRedo.Top = btnViewGCode.Top;
            btnClearDrawObjects.Top = btnViewGCode.Top;

            btnDrawings.Height = btnViewGCode.Height;
            btnUndo.Height = btnViewGCode.Height;
            btnRedo.Height = btnViewGCode.Height;
            btnClearDrawObjects.Height = btnViewGCode.Height;


            btnAdd.Top = btnUpdate.Top;


            //NOTE: We need to set picDraw.Width and .Height using form components
            //  that should NOT change based on current settings!!!
            picDraw.Top = 1;
            picDraw.Left = 1;
            // The drawing area takes the width left over after the side panels, measured with
            // pnlGears, plus 7 pixels of gap.
            picDraw.Width = pnlDraw.Width - pnlGears.Width - 4 - 3;
            picDraw.Height = pnlDraw.Height - picDraw.Top - 4;

            txtDrawingFilename.BackColor = Color.FromArgb(224, 235, 232);

            btnCancelGCodeGen.Top = btnGenerateGCode.Top;
            btnViewerForDraw.Top = btnGenerateGCode.Top;
            btnAddToGCodeToRun.Top = btnGenerateGCode.Top;
            btnSaveGCode.Top = btnGenerateGCode.Top;

            btnCancelGCodeGen.Height = btnGenerateGCode.Height;
            btnViewerForDraw.Height = btnGenerateGCode.Height;
            btnAddToGCodeToRun.Height = btnGenerateGCode.Height;
            btnSaveGCode.Height = btnGenerateGCode.Height;



            // Only the file, placement and rotate panels start visible. The tool panels sharing
            // the same spot stay hidden until one of them is chosen.
            pnlGears.Visible = false;
            pnlArcs.Visible = false;
            pnlGCodeDrawn.Visible = false;
            pnlEllipseWithText.Visible = false;
            pnlRoundedRectangle.Visible = false;

            pnlDrawFilePanel.Visible = true;
            pnlObjectPlacement.Visible = true;
            pnlRotate.Visible = true;



            txtMyTextToDraw.Text = "DrareDex CNC";

            txtOvalText1.Text = "Text Above Top Arc";
            txtOvalText2.Text = "Text Below Top Arc";
            txtOvalText3.Text = "Text Above Lower Arc";
            txtOvalText4.Text = "Text Below Lower Arc";


            cboFont1.Text = "Times New Roman";
            cboFont2.Text = "Times New Roman";
            cboFont3.Text = "Times New Roman";
            cboFont4.Text = "Times New Roman";



            //pnltxtDataRecd to allow scrollbar to right of txtDataRecd...
            int aScrollbarWidth = 22; //so left & right buttons still visible :)
            this.Controls.Add(pnltxtDataRecd);
            pnltxtDataRecd.Parent = pnlMain;
            pnltxtDataRecd.Left = txtDataRecd.Left;
            pnltxtDataRecd.Top = txtDataRecd.Top;
            // The wrapper panel is 22 pixels narrower than txtDataRecd, which keeps its own width.
            // Its rightmost 22 pixels are therefore clipped, and the custom scrollbar is drawn in
            // that clipped strip.
            pnltxtDataRecd.Width = txtDataRecd.Width - aScrollbarWidth;
            pnltxtDataRecd.Height = txtDataRecd.Height;
            pnltxtDataRecd.Visible = true;
            pnltxtDataRecd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            pnltxtDataRecd.BringToFront();

            //Hey, this is the textbox displayed in the location for the pnltxtDataRecd :)
            txtDataRecd.Parent = pnltxtDataRecd;
            txtDataRecd.Left = 0;
            txtDataRecd.Top = 0;
            txtDataRecd.BringToFront();

            //NOW VERTICAL SCROLLBAR FOR LABEL AREA 
            //  (mainly for "Receiving G-CODE...")
            this.Controls.Add(pictxtDataRecdScrollbar);
            pictxtDataRecdScrollbar.Parent = pnlMain;
            // Starts exactly where the wrapper panel ends, covering the 22-pixel strip cut off
            // from the textbox.
            pictxtDataRecdScrollbar.Left = pnltxtDataRecd.Left + pnltxtDataRecd.Width;
            pictxtDataRecdScrollbar.Top = pnltxtDataRecd.Top;
            pictxtDataRecdScrollbar.Width = aScrollbarWidth;
            pictxtDataRecdScrollbar.Height = pnltxtDataRecd.Height;
            pictxtDataRecdScrollbar.Visible = true;
            pictxtDataRecdScrollbar.BorderStyle = System.Windows.Forms.BorderStyle.None;

            pictxtDataRecdScrollbar.MouseDown += new MouseEventHandler(pictxtDataRecdScrollbar_MouseDown);

            pictxtDataRecdScrollbar.BackColor = Color.Red;

            pictxtDataRecdScrollbar.BringToFront();



            //pnllstGCode to allow scrollbar to right of GCode 
            this.Controls.Add(pnllstGCode);
            pnllstGCode.Parent = pnlMain;
            pnllstGCode.Left = lstGCode.Left;
            pnllstGCode.Top = lstGCode.Top;
            // Same clipping as for txtDataRecd. The four G-code and M-code controls moved in below
            // keep their full width, so the custom scrollbar covers their right edge.
            pnllstGCode.Width = lstGCode.Width - aScrollbarWidth;
            pnllstGCode.Height = lstGCode.Height;
            pnllstGCode.Visible = true;
            pnllstGCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            pnllstGCode.BringToFront();

            //These are the controls displayed in the location for the pnllstGCode
            lstGCode.Parent = pnllstGCode;
            lstGCode.Left = 0;
            lstGCode.Top = 0;

            txtGCode.Parent = pnllstGCode;
            txtGCode.Left = 0;
            txtGCode.Top = 0;

            lstMCode.Parent = pnllstGCode;
            lstMCode.Left = 0;
            lstMCode.Top = 0;

            txtMCode.Parent = pnllstGCode;
            txtMCode.Left = 0;
            txtMCode.Top = 0;


            //VERTICAL SCROLLBAR FOR PANEL/LISTBOX 
            this.Controls.Add(piclstGCodeScrollbar);
            piclstGCodeScrollbar.Parent = pnlMain;
            piclstGCodeScrollbar.Left = pnllstGCode.Left + pnllstGCode.Width;
            piclstGCodeScrollbar.Top = pnllstGCode.Top;
            piclstGCodeScrollbar.Width = aScrollbarWidth;
            piclstGCodeScrollbar.Height = pnllstGCode.Height;
            piclstGCodeScrollbar.Visible = true;
            piclstGCodeScrollbar.BorderStyle = System.Windows.Forms.BorderStyle.None;

            piclstGCodeScrollbar.MouseDown += new MouseEventHandler(piclstGCodeScrollbar_MouseDown);

            piclstGCodeScrollbar.BringToFront();



            //pnllstGCodeFiles to allow scrollbar to right of lstGCodeFiles 
            this.Controls.Add(pnllstGCodeFiles);
            pnllstGCodeFiles.Parent = pnlMain;
            pnllstGCodeFiles.Left = lstGCodeFiles.Left;
            pnllstGCodeFiles.Top = lstGCodeFiles.Top;
            pnllstGCodeFiles.Width = lstGCodeFiles.Width - aScrollbarWidth;
            pnllstGCodeFiles.Height = lstGCodeFiles.Height;
            pnllstGCodeFiles.Visible = true;
            pnllstGCodeFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            pnllstGCodeFiles.BringToFront();


            picGCodeMCode = new PictureBox();
            this.Controls.Add(picGCodeMCode);
            picGCodeMCode.Parent = pnlMain;
            picGCodeMCode.Left = pnllstGCodeFiles.Left;
            picGCodeMCode.Top = ProgressBarLoadGCodeFiles.Top;
            picGCodeMCode.Height = 70;
            picGCodeMCode.Width = 130;
            picGCodeMCode.Visible = true;
            picGCodeMCode.BorderStyle = System.Windows.Forms.BorderStyle.None;

            // Fuchsia is the transparency key here as well.
            picGCodeMCode.BackColor = Color.Fuchsia; //For "TransparencyKey"

            picGCodeMCode.MouseDown += new MouseEventHandler(picGCodeMCode_MouseDown);

            picGCodeMCode.BringToFront();

            lstGCodeFiles.Parent = pnllstGCodeFiles;
            lstGCodeFiles.Left = 0;
            lstGCodeFiles.Top = 0;

            lstMacroFiles.Parent = pnllstGCodeFiles;
            lstMacroFiles.Left = 0;
            lstMacroFiles.Top = 0;


            //VERTICAL SCROLLBAR FOR PANEL/LISTBOX 
            this.Controls.Add(piclstGCodeFilesScrollbar);
            piclstGCodeFilesScrollbar.Parent = pnlMain;
            piclstGCodeFilesScrollbar.Left = pnllstGCodeFiles.Left + pnllstGCodeFiles.Width;
            piclstGCodeFilesScrollbar.Top = pnllstGCodeFiles.Top;
            piclstGCodeFilesScrollbar.Width = aScrollbarWidth;
            // This scrollbar is 20 pixels shorter than its panel, leaving the bottom strip of the
            // list area uncovered.
            piclstGCodeFilesScrollbar.Height = pnllstGCodeFiles.Height - 20;
            piclstGCodeFilesScrollbar.Visible = true;
            piclstGCodeFilesScrollbar.BorderStyle = System.Windows.Forms.BorderStyle.None;

            piclstGCodeFilesScrollbar.MouseDown += new MouseEventHandler(piclstGCodeFilesScrollbar_MouseDown);

            piclstGCodeFilesScrollbar.BringToFront();


            //Want the Marlin panel drawn over lstGCodeFiles...
            this.Controls.Add(pnlMarlin);
            pnlMarlin.Parent = pnlMain;
            // A fixed position and size, not derived from other controls. The picture boxes and
            // textboxes below are all laid out from this 202 x 310 size, so changing it moves
            // every row.
            pnlMarlin.Location = new Point(1310, 10);
            pnlMarlin.Name = "pnlMarlin";
            pnlMarlin.Size = new Size(202, 310);
            pnlMarlin.Visible = true;
            pnlMarlin.BorderStyle = System.Windows.Forms.BorderStyle.None;

            // BringToFront puts the panel over lstGCodeFiles, which shares pnlMain.
            pnlMarlin.BringToFront();



            this.Controls.Add(picMarlin);
            picMarlin.Parent = pnlMarlin;
            picMarlin.Top = 0;
            picMarlin.Left = 0;
            picMarlin.Height = pnlMarlin.Height;
            picMarlin.Width = pnlMarlin.Width;
            picMarlin.Visible = true;
            picMarlin.BorderStyle = System.Windows.Forms.BorderStyle.None;




            this.Controls.Add(picMarlinHotEndButtons);
            picMarlinHotEndButtons.Parent = pnlMarlin;
            // The Marlin panel is split into vertical bands using integer division, so ToInt32
            // receives a value that has already been rounded down. With the 310 x 202 panel: each
            // row is 310 / 8 = 38 high, bands are 310 / 4 = 77 apart, and the buttons are (202 /
            // 3) * 2 = 134 wide. The hot end row starts at 38.
            picMarlinHotEndButtons.Top = System.Convert.ToInt32(picMarlin.Height / 8);
            picMarlinHotEndButtons.Left = 0;
            picMarlinHotEndButtons.Height = System.Convert.ToInt32(picMarlin.Height / 8);
            picMarlinHotEndButtons.Width = System.Convert.ToInt32(picMarlin.Width / 3) * 2;
            picMarlinHotEndButtons.Visible = true;
            picMarlinHotEndButtons.BorderStyle = System.Windows.Forms.BorderStyle.None;

            picMarlinHotEndButtons.MouseDown += new MouseEventHandler(picMarlinHotEndButtons_MouseDown);


            this.Controls.Add(picMarlinFanButtons);
            picMarlinFanButtons.Parent = pnlMarlin;
            // The fan row starts one band lower: 77 + 38 = 115.
            picMarlinFanButtons.Top = System.Convert.ToInt32(picMarlin.Height / 4) + System.Convert.ToInt32(picMarlin.Height / 8);
            picMarlinFanButtons.Left = 0;
            picMarlinFanButtons.Height = System.Convert.ToInt32(picMarlin.Height / 8);
            picMarlinFanButtons.Width = System.Convert.ToInt32(picMarlin.Width / 3) * 2;
            picMarlinFanButtons.Visible = true;
            picMarlinFanButtons.BorderStyle = System.Windows.Forms.BorderStyle.None;

            picMarlinFanButtons.MouseDown += new MouseEventHandler(picMarlinFanButtons_MouseDown);


            this.Controls.Add(picMarlinHotBedButtons);
            picMarlinHotBedButtons.Parent = pnlMarlin;
            // The hot bed row starts at 77 * 2 + 38 = 192.
            picMarlinHotBedButtons.Top = System.Convert.ToInt32(picMarlin.Height / 4) * 2 + System.Convert.ToInt32(picMarlin.Height / 8);
            picMarlinHotBedButtons.Left = 0;
            picMarlinHotBedButtons.Height = System.Convert.ToInt32(picMarlin.Height / 8);
            picMarlinHotBedButtons.Width = System.Convert.ToInt32(picMarlin.Width / 3) * 2;
            picMarlinHotBedButtons.Visible = true;
            picMarlinHotBedButtons.BorderStyle = System.Windows.Forms.BorderStyle.None;

            picMarlinHotBedButtons.MouseDown += new MouseEventHandler(picMarlinHotBedButtons_MouseDown);


            this.Controls.Add(picMarlinSDCardButtons);
            picMarlinSDCardButtons.Parent = pnlMarlin;
            // The SD card row starts at 77 * 3 + 38 = 269. Unlike the rows above it, this row
            // spans the full panel width.
            picMarlinSDCardButtons.Top = System.Convert.ToInt32(picMarlin.Height / 4) * 3 + System.Convert.ToInt32(picMarlin.Height / 8);
            picMarlinSDCardButtons.Left = 0;
            picMarlinSDCardButtons.Height = System.Convert.ToInt32(picMarlin.Height / 8);
            picMarlinSDCardButtons.Width = pnlMarlin.Width;
            picMarlinSDCardButtons.Visible = true;
            picMarlinSDCardButtons.BorderStyle = System.Windows.Forms.BorderStyle.None;

            picMarlinSDCardButtons.MouseDown += new MouseEventHandler(picMarlinSDCardButtons_MouseDown);



            this.Controls.Add(picStopScrolling);
            picStopScrolling.Parent = pnlMain;
            // Sits in the 30 pixels directly above the received-data box. BringToFront keeps it
            // over other pnlMain controls.
            picStopScrolling.Top = pnltxtDataRecd.Top - 30;
            picStopScrolling.Left = pnltxtDataRecd.Left;
            picStopScrolling.Height = 30;
            picStopScrolling.Width = 90;
            picStopScrolling.Visible = true;
            picStopScrolling.BorderStyle = System.Windows.Forms.BorderStyle.None;

            picStopScrolling.MouseDown += new MouseEventHandler(picStopScrolling_MouseDown);

            picStopScrolling.BringToFront();



            Font MarlinTextFont = new Font("Microsoft Sans Serif",22);



            this.Controls.Add(txtMarlinHotEndTemp);
            txtMarlinHotEndTemp.Parent = pnlMarlin;
            // Each value box sits to the right of its button row, inset 5 pixels on every side.
            // For the hot end that gives top 43, left 139, height 28 and width 57.
            txtMarlinHotEndTemp.Top = 0 + System.Convert.ToInt32(picMarlin.Height / 8) + 5;
            txtMarlinHotEndTemp.Left = System.Convert.ToInt32(picMarlin.Width / 3) * 2 + 5;
            txtMarlinHotEndTemp.Height = System.Convert.ToInt32(picMarlin.Height / 8) - 10;
            txtMarlinHotEndTemp.Width = System.Convert.ToInt32(picMarlin.Width / 3) - 10;
            txtMarlinHotEndTemp.Visible = true;
            txtMarlinHotEndTemp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtMarlinHotEndTemp.TextAlign = HorizontalAlignment.Right;
            txtMarlinHotEndTemp.Font = MarlinTextFont;


            this.Controls.Add(txtMarlinFanSpeed);
            txtMarlinFanSpeed.Parent = pnlMarlin;
            txtMarlinFanSpeed.Top = System.Convert.ToInt32(picMarlin.Height / 4) + System.Convert.ToInt32(picMarlin.Height / 8) + 5;
            txtMarlinFanSpeed.Left = System.Convert.ToInt32(picMarlin.Width / 3) * 2 + 5;
            txtMarlinFanSpeed.Height = System.Convert.ToInt32(picMarlin.Height / 8) - 10;
            txtMarlinFanSpeed.Width = System.Convert.ToInt32(picMarlin.Width / 3) - 10;
            txtMarlinFanSpeed.Visible = true;
            txtMarlinFanSpeed.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtMarlinFanSpeed.TextAlign = HorizontalAlignment.Right;
            txtMarlinFanSpeed.Font = MarlinTextFont;


            this.Controls.Add(txtMarlinHotBedTemp);
            txtMarlinHotBedTemp.Parent = pnlMarlin;
            txtMarlinHotBedTemp.Top = System.Convert.ToInt32(picMarlin.Height / 4) * 2 + System.Convert.ToInt32(picMarlin.Height / 8) + 5;
            txtMarlinHotBedTemp.Left = System.Convert.ToInt32(picMarlin.Width / 3) * 2 + 5;
            txtMarlinHotBedTemp.Height = System.Convert.ToInt32(picMarlin.Height / 8) - 10;
            txtMarlinHotBedTemp.Width = System.Convert.ToInt32(picMarlin.Width / 3) - 10;
            txtMarlinHotBedTemp.Visible = true;
            txtMarlinHotBedTemp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtMarlinHotBedTemp.TextAlign = HorizontalAlignment.Right;
            txtMarlinHotBedTemp.Font = MarlinTextFont;




            this.Controls.Add(pnlMarlinSDFiles);
            pnlMarlinSDFiles.Parent = pnlMain;
            pnlMarlinSDFiles.Name = "pnlMarlinSDFiles";
            pnlMarlinSDFiles.Top = picGCodeMCode.Top;
            pnlMarlinSDFiles.Left = lstGCodeFiles.Left;
            // Measured from picMain's height, which equals pnlMain's. The panel stops 80 pixels
            // above the bottom. It starts hidden.
            pnlMarlinSDFiles.Height = picMain.Height - picGCodeMCode.Top - 80;
            pnlMarlinSDFiles.Width = lstGCodeFiles.Width;
            pnlMarlinSDFiles.Visible = false;
            pnlMarlinSDFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;

            pnlMarlinSDFiles.BringToFront();


            this.Controls.Add(picMarlinSDFiles);
            picMarlinSDFiles.Parent = pnlMarlinSDFiles;
            picMarlinSDFiles.Top = 0;
            picMarlinSDFiles.Left = 0;
            picMarlinSDFiles.Height = pnlMarlinSDFiles.Height;
            picMarlinSDFiles.Width = pnlMarlinSDFiles.Width;
            picMarlinSDFiles.Visible = true;
            picMarlinSDFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;


            //So can add tooltips when added to pnlMarlinSDFiles
            this.Controls.Add(lstMarlinSDFiles);
            lstMarlinSDFiles.Parent = pnlMarlinSDFiles;
            // The list starts 50 pixels down, leaving the top strip of picMarlinSDFiles uncovered,
            // and its height shrinks by the same 50.
            lstMarlinSDFiles.Top = 50;
            lstMarlinSDFiles.Left = 0;
            lstMarlinSDFiles.Height = pnlMarlinSDFiles.Height - 50;
            lstMarlinSDFiles.Width = pnlMarlinSDFiles.Width;
            lstMarlinSDFiles.Visible = true;
            lstMarlinSDFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // The variable now points to a new 12-point font. The three value boxes above keep the
            // 22-point font they were already given.
            MarlinTextFont = new Font("Microsoft Sans Serif", 12);
            lstMarlinSDFiles.Font = MarlinTextFont;



            this.Controls.Add(picFonts);
            picFonts.Parent = pnlDraw;
            picFonts.Left = 0;
            picFonts.Top = 0;
            picFonts.Width = picDraw.Width - 30;
            // picFonts is 15 screens tall and starts hidden. It is scrolled with VScrollBar1
            // inside pnlDraw.
            picFonts.Height = picDraw.Height * 15;
            picFonts.Visible = false;

            picFonts.MouseDown += new MouseEventHandler(picFonts_MouseDown);

            this.Controls.Add(VScrollBar1);
            VScrollBar1.Parent = pnlDraw;
            // Placed in the 30 pixels that picFonts leaves free on the right.
            VScrollBar1.Left = picDraw.Width - 30;
            VScrollBar1.Top = 0;
            VScrollBar1.Width = 30;
            VScrollBar1.Height = picDraw.Height;
            VScrollBar1.Visible = false;

            VScrollBar1.Minimum = 0;
            // The scroll range runs 0 to 40. With LargeChange 10, the largest value reachable by
            // dragging is 31.
            VScrollBar1.Maximum = 40;
            VScrollBar1.Value = 0;

            VScrollBar1.SmallChange = 1;
            VScrollBar1.LargeChange = 10;

            VScrollBar1.ValueChanged += new EventHandler(VScrollBar1_ValueChanged);


            pnlHeaderFooter.Height = txtGCodeDrawn.Height;
            pnlHeaderFooter.Width = txtGCodeDrawn.Width;
            // The footer box stretches to 2 pixels above the bottom of the panel. The panel's
            // height is taken from txtGCodeDrawn, which must be sized first.
            txtFooter.Height = pnlHeaderFooter.Height - txtFooter.Top - 2;



            ToolTip MyToolTip = new ToolTip();
            MyToolTip.SetToolTip(btnUploadDrawingFileAndPng, "Upload Drawing to Server for use by other users.");
            MyToolTip.SetToolTip(picMenu, "Menu for things like Activation, GRBL Configuration, etc.");


            mstrProductItemDescription = "DrareDex CNC with GCode Draw (free version)";

            // The licence level is reset to "0" before the check, so any level that check sets
            // replaces this default.
            mstrLicenseLevel = "0";
            CheckForLicense();
        }

    }
}
