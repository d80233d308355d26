using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Security.Permissions;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using AForge.Video.DirectShow;
using System.Runtime.InteropServices.ComTypes;
using AForge.Video;
using WMPLib;
using IxneRio;

namespace IxneRio
{
    public partial class frmMain : System.Windows.Forms.Form
    {

        private void SaveScreenShot()
        {
            Bitmap screenShot = new Bitmap(this.Width, this.Height, PixelFormat.Format32bppPArgb);
            Graphics g = Graphics.FromImage(screenShot);
            Size clientSize = new Size(this.Width, this.Height);
            g.CopyFromScreen(this.Left, this.Top, 0, 0, clientSize, CopyPixelOperation.SourceCopy);
            mstrScreenShotFileSpec = mstrScreenShotsDir + @"\" + GetNextFileNameAvailable(mstrScreenShotsDir, "ScreenShot", ".jpg", "-");
            Image img1 = screenShot;
            SaveImageToJpgFileWithQualityLevel(mstrScreenShotFileSpec, img1, 99);
        }
        public static void SaveImageToPngFileWithQualityLevel(string path, Image img, int quality)
        {
           

            if (quality < 0 || quality > 100)
            {
                throw new ArgumentOutOfRangeException("quality must be between 0 and 100.");
            }

            var qualityParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
            var codec = GetEncoderInfo("image/png");
            var encoderParams = new EncoderParameters(1);
            encoderParams.Param[0] = qualityParam;
            img.Save(path, codec, encoderParams);
        }
        public static void SaveImageToJpgFileWithQualityLevel(string path, Image img, int quality)
        {


            if (quality < 0 || quality > 100)
            {
                throw new ArgumentOutOfRangeException("quality must be between 0 and 100.");
            }

            var qualityParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
            var codec = GetEncoderInfo("image/jpeg");
            var encoderParams = new EncoderParameters(1);
            encoderParams.Param[0] = qualityParam;
            img.Save(path, codec, encoderParams);
        }
    
        private void picCNCDrawNet_MouseDown(object sender, MouseEventArgs e)
        {
            int numTabItems = 1;
            // Each toolbar handler maps a click to a slot with integer division before the double
            // conversion, so the value is already truncated. For example, a 300 px wide strip
            // split into 3 gives 100 px slots, and a click at X = 250 lands in slot 2.
            int tabHeight = Convert.ToInt32(Math.Truncate(Convert.ToDouble(picCNCDrawNet.Height / numTabItems)));
            int tabWidth = Convert.ToInt32(Math.Truncate(Convert.ToDouble(picCNCDrawNet.Width / 3)));
            int row = 0;
            if (e == null)
            {
                row = 0;
            }
            else
            {
                // col is computed but never read. Only the horizontal slot chosen by X decides
                // which view opens.
                int col = Convert.ToInt32(Math.Truncate(Convert.ToDouble(e.Y / tabHeight)));
                row = Convert.ToInt32(Math.Truncate(Convert.ToDouble(e.X / tabWidth)));
            }
            // A null MouseEventArgs selects the first slot, so this handler can be called directly
            // to return to the machine view.
            if (row == 0) 
            {
                mintTab = 0; 
                LoadColorScheme(); 
                DrawAll();
                DrawBackground(picMainToolbar, 7);
                DrawBackground(picMMsorInches, 5);
                DrawCNCDrawNetToolbar(picCNCDrawNet, 5, row, 3);
                DrawButton(picMenu, 0, 0, 0, 4, 0, 1, 4);
                DrawMainToolbar();
                this.pnlMain.Visible = true;
                this.pnlDraw.Visible = false;
                this.pnlDrawToolbar.Visible = false;
                this.pnlNet.Visible = false;
                this.webBrowser1.Visible = false;
                this.picMMsorInches.Visible = true;
            }
            else if (row == 1) 
            {
                mintTab = 1;
                // The order of these checks matters. Any Control-click matches the screenshot
                // branch below first, so the later Control+Shift branch can only run if this one
                // and the screenshot test have both failed.
                if (mintDevMachine == 1 && mintControlKeyDown == 1 && mintShiftKeyDown == 1 && IsKeyPushedDown(Keys.Menu))
                {
                    CreateSampleListFile();
                }
                else if (mintControlKeyDown == 1)
                {
                    Bitmap screenShot = new Bitmap(this.Width, this.Height, PixelFormat.Format32bppPArgb);
                    Graphics g = Graphics.FromImage(screenShot);
                    Size clientSize = new Size(this.Width, this.Height);
                    g.CopyFromScreen(this.Left, this.Top, 0, 0, clientSize, CopyPixelOperation.SourceCopy);
                    // The name ends in .bmp but the image goes through the PNG encoder, so the
                    // file holds PNG data under a .bmp extension.
                    mstrScreenShotFileSpec = mstrScreenShotsDir + @"\" + GetNextFileNameAvailable(mstrScreenShotsDir, "ScreenShot", ".bmp", "-");
                    Image img1 = screenShot;
                    SaveImageToPngFileWithQualityLevel(mstrScreenShotFileSpec, img1, 94);
                }
                else if (mintDevMachine == 1 && mintControlKeyDown == 1 && mintShiftKeyDown == 1)
                {
                    string s = "";
                    if (Directory.Exists(mstrDrawingFilesDir))
                    {
                        string[] fileList = Directory.GetFiles(mstrDrawingFilesDir, "*.txt");
                        for (int a = 0; a < fileList.Length; a++)
                        {
                            s += Path.GetFileName(fileList[a]);
                        }
                        TextWriter tw = new StreamWriter(mstrAppDataDir + "\\DrawingFilesList.txt");
                        for (int a = 0; a < fileList.Length; a++)
                        {
                            tw.WriteLine(fileList[a]);
                        }
                        tw.Close();
                        fileList = Directory.GetFiles(mstrDrawingPicsDir, "*.png");
                        for (int a = 0; a < fileList.Length; a++)
                        {
                            s += Path.GetFileName(fileList[a]);
                        }
                        tw = new StreamWriter(mstrAppDataDir + "\\DrawingPicFilesList.txt");
                        for (int a = 0; a < fileList.Length; a++)
                        {
                            tw.WriteLine(fileList[a]);
                        }
                        tw.Close();
                        tw.Dispose();
                    }
                }
                else if (mintDevMachine == 1 && mintShiftKeyDown == 1 && IsKeyPushedDown(Keys.Menu))
                {
                    int maxWidth = 320;
                    int maxHeight = 240;
                    // Scaled copies go to a "small" subfolder, and the shown code does not create
                    // it. Image.Save throws if that folder does not exist.
                    string outputDir = mstrDrawingPicsDir + @"\small";
                    if (Directory.Exists(mstrDrawingPicsDir))
                    {
                        // The "*.*" pattern takes every file in the folder, and Image.FromFile
                        // throws on the first one that is not an image, which ends the loop.
                        string[] fileList = Directory.GetFiles(mstrDrawingPicsDir, "*.*");
                        for (int a = 0; a < fileList.Length; a++)
                        {
                            string fileName = Path.GetFileName(fileList[a]);
                            string outputFileName = outputDir + @"\" + fileName;
                            using (Image image = Image.FromFile(fileList[a]))
                            {
                                using (Image newImage = ScaleImage(image, maxWidth, maxHeight))
                                {
                                    newImage.Save(outputFileName, ImageFormat.Png);

                                }
                            }
                        }
                    }
                }
                else
                {
                    // The Default colour scheme is loaded only to paint this view. The user's
                    // scheme path is put back afterwards, so the next LoadColorScheme uses the
                    // user's choice again.
                    string saveColorSchemeFileSpec = mstrColorSchemeFileSpec;
                    mstrColorSchemeFileSpec = mstrColorSchemesDir + @"\Default.txt";
                    LoadColorScheme();
                    DrawPanels();
                    DrawButtons();
                    DrawSliders();
                    DrawBackground(picMainToolbar, 7);
                    DrawCNCDrawNetToolbar(picCNCDrawNet, 5, row, 3);
                    DrawBackground(picMMsorInches, 5);
                    DrawButton(picMenu, 0, 0, 0, 4, 0, 1, 4);
                    mstrColorSchemeFileSpec = saveColorSchemeFileSpec;
                    this.pnlDraw.Visible = true;
                    this.pnlMain.Visible = false;
                    this.pnlDrawToolbar.Visible = true;
                    this.pnlNet.Visible = false;
                    this.webBrowser1.Visible = false;
                    this.picMMsorInches.Visible = true;
                }
            }
            else if (row == 2)
            {
                mintTab = 2;
                if (mintControlKeyDown == 1)
                {
                    this.webBrowser1.Visible = true;
                    // The first assignment is overwritten straight away, so only the second
                    // address is ever opened.
                    string s = @"http://www.vendor.example/software/cncapp/";
                    s = @"http://www.vendor.example/software/cncapp/net/";
                    Uri uri = new Uri(s);
                    webBrowser1.Navigate(s);
                }
                // As in the drawing view, the Default scheme is applied just for painting, then
                // the saved file path is restored.
                string saveColorSchemeFileSpec = mstrColorSchemeFileSpec;
                mstrColorSchemeFileSpec = mstrColorSchemesDir + @"\Default.txt";
                LoadColorScheme();
                DrawBackground(picMainToolbar, 7);
                DrawCNCDrawNetToolbar(picCNCDrawNet, 5, row, 3);
                DrawBackground(picMMsorInches, 5);
                DrawButton(picMenu, 0, 0, 0, 4, 0, 1, 4);
                mstrColorSchemeFileSpec = saveColorSchemeFileSpec;
                this.pnlDraw.Visible = false;
                this.pnlMain.Visible = false;
                this.pnlDrawToolbar.Visible = false;
                this.pnlNet.Visible = true;
                this.webBrowser1.Visible = true;
                this.picMMsorInches.Visible = false;
            }

        }
        /// <summary>
        /// The image keeps its aspect ratio and uses the smaller of the two ratios, so it fits
        /// inside both limits. It can also be enlarged when it is smaller than the box. For
        /// example, 640x480 into 320x240 gives ratio 0.5 and a 320x240 result, while 1000x200 gives
        /// min(0.32, 1.2) = 0.32 and a 320x64 result. The caller owns the returned bitmap and must
        /// dispose it.
        /// </summary>
        public static Image ScaleImage(Image image, int maxWidth, int maxHeight)
        {
            var ratioX = (double)maxWidth / image.Width;
            var ratioY = (double)maxHeight / image.Height;
            var ratio = Math.Min(ratioX, ratioY);

            // Casting to int truncates. A very thin source image can therefore come out 0 pixels
            // wide or tall, and new Bitmap throws for that size.
            var newWidth = (int)(image.Width * ratio);
            var newHeight = (int)(image.Height * ratio);

            var newImage = new Bitmap(newWidth, newHeight);
            using (var graphics = Graphics.FromImage(newImage))
                graphics.DrawImage(image, 0, 0, newWidth, newHeight);

            return newImage;
        }
        private void picQuickCommandsToolbar_MouseDown(object sender, MouseEventArgs e)
        {
            int numItems = 1;
            int numRows = 12;
            // The names are swapped here: butWidth holds the slot height and butHeight holds the
            // slot width. Only X picks one of the 12 slots.
            int butWidth = Convert.ToInt32(Math.Truncate(Convert.ToDouble(picQuickCommandsToolbar.Height / numItems)));
            int butHeight = Convert.ToInt32(Math.Truncate(Convert.ToDouble(picQuickCommandsToolbar.Width / numRows)));
            int col = Convert.ToInt32(Math.Truncate(Convert.ToDouble(e.Y / butWidth)));
            int row = Convert.ToInt32(Math.Truncate(Convert.ToDouble(e.X / butHeight)));
            if (row == 0)
            {
                txtCommand.Text = mstrQMark;
                // This flag marks the position query as coming from the user, as opposed to the
                // periodic status polling.
                mintRequestedPositionManually = 1;
                ProcessGCodeCommandThenSend(txtCommand.Text);
                return;
            }
            else if (row == 1)
            {
                // mintFirmware 0 sends the GRBL form of each command and 1 sends the other
                // firmware's M-code. Any other value leaves txtCommand unchanged, and that old
                // text is sent again.
                if (mintFirmware == 0)
                {
                    txtCommand.Text = "$X";
                }
                else if (mintFirmware == 1)
                {
                    txtCommand.Text = "M0";
                }
                ProcessGCodeCommandThenSend(txtCommand.Text);
                return;
            }

            else if (row == 2)
            {
                // The local flag is flipped before the command is sent, so it follows what was
                // requested, not what the controller confirmed.
                if (mintHardLimitsOn == 1)
                {
                    mintHardLimitsOn = 0;
                    txtCommand.Text = mstrLimitSwitchesOff;
                    ProcessGCodeCommandThenSend(txtCommand.Text);
                    return;
                }
                else
                {
                    mintHardLimitsOn = 1;
                    txtCommand.Text = mstrLimitSwitchesOn;
                    ProcessGCodeCommandThenSend(txtCommand.Text);
                    return;
                }
            }
            else if (row == 3)
            {
                if (mintFirmware == 0)
                {
                    txtCommand.Text = "$";
                }
                else if (mintFirmware == 1)
                {
                    txtCommand.Text = "M24";
                }
                ProcessGCodeCommandThenSend(txtCommand.Text);
                return;
            }
            else if (row == 4)
            {
                mintRunningGCode = 0;
                txtCommand.Text = mstrSettingsCmd;
                if (mintFirmware == 0)
                {
                    // GRBL gets the settings-request flag so that the reply is gathered by the
                    // settings-list loop.
                    mintSendRequestForGRBLSettings = 1; //force this for grbl because it won't respond to '$' so place in 'wait for settings list' loop by first sending a '$'
                }
                else if (mintFirmware == 1)
                {
                    mintSendRequestForGRBLSettings = 0;
                }
                ProcessGCodeCommandThenSend(txtCommand.Text);
                return;
            }
            else if (row == 5)
            {
                if (mintFirmware == 0)
                {
                    txtCommand.Text = "$G";
                }
                else if (mintFirmware == 1)
                {
                    txtCommand.Text = "M25";
                }
                ProcessGCodeCommandThenSend(txtCommand.Text);
                return;
            }
            else if (row == 6)
            {
                txtDataRecd.Text = "";
                minttxtDataRecdLineCount = 0;
                return;
            }
            else if (row == 7)
            {
                // mintRunningGCode is cleared just above, so this test always passes.
                mintRunningGCode = 0;
                mintPause = 0;
                if (mintRunningGCode == 0)
                {
                    mintSendRunGCodeCommands = 1;
                    mintRunGCodeCommandIndex = -1;
                    // The move back to origin runs at 70% of the X motor speed, capped at the
                    // maximum diagonal feed. For example, X speed 1000 gives F = 700, and with a
                    // cap of 500 F becomes 500. Convert.ToInt32 throws if the speed box does not
                    // hold an integer.
                    int F = Convert.ToInt32(Convert.ToInt32(this.txtMotorSpeedX.Text) * 0.7);
                    if (F > mintMaxDiagonalFeedRate)
                    {
                        F = mintMaxDiagonalFeedRate;
                    }
                    // The queued commands first lift Z to the safe height and then move in X/Y.
                    // Lifting first keeps the tool clear of the work while it travels to X0 Y0.
                    mstrarrRunGCodeCommands[0] = "G00 Z" + this.txtSafeZ.Text + " F" + mintarrMotorSpeed[3].ToString();
                    if (mintFirmware == 0)
                    {
                        // Both blend modes build the same command, and for any other blend value
                        // slot 1 is not rewritten. The count is 2 either way.
                        if (mintSmoothChopBlend[0] == 0) //smooth
                        { mstrarrRunGCodeCommands[1] = "G01 X0 Y0 F" + F; }
                        else if (mintSmoothChopBlend[0] == 1)
                        { mstrarrRunGCodeCommands[1] = "G01 X0 Y0 F" + F; }
                        mintRunGCodeCommandCount = 2;
                    }
                    else if (mintFirmware == 1)
                    {
                        mstrarrRunGCodeCommands[1] = "G01 X0 Y0 F" + F; 
                        mstrarrRunGCodeCommands[2] = "M83";
                        mintRunGCodeCommandCount = 3;
                    }
                    // G90 goes out first to set absolute mode, so X0 Y0 is read as the origin. The
                    // queued commands follow while mintSendRunGCodeCommands is set, up to
                    // mintRunGCodeCommandCount.
                    ProcessGCodeCommandThenSend("G90");

                }
                return;
            }
            else if (row == 8)
            {
                if (mintFirmware == 0)
                {
                    mintUseMCode = 1;
                    DrawBackground(picGCodeMCode, 6);
                    RefreshView();
                    // FindStringExact returns -1 when Homing.txt is not listed, and the macro
                    // double-click handler is then called with nothing selected.
                    lstMacroFiles.SelectedIndex = lstMacroFiles.FindStringExact("Homing.txt");
                    lstMacroFiles_DoubleClick(sender, e);
                    return;
                }
                else if (mintFirmware == 1)
                {
                    txtCommand.Text = "M105";
                    ProcessGCodeCommandThenSend(txtCommand.Text);
                    return;
                }
            }
            else if (row == 9)
            {
                txtCommand.Text = mstrHomingCmd;
                ProcessGCodeCommandThenSend(txtCommand.Text);
                return;
            }
            else if (row == 10)
            {
                // G90 is sent now and M83 is queued after it as the one follow-up command.
                mintSendRunGCodeCommands = 1;
                mstrarrRunGCodeCommands[0] = "M83";
                txtCommand.Text = "G90";
                mintRunGCodeCommandCount = 1;
                ProcessGCodeCommandThenSend(txtCommand.Text);
                return;
            }
            else if (row == 11)
            {
                txtCommand.Text = "G91";
                ProcessGCodeCommandThenSend(txtCommand.Text);
                return;
            }
        }
        private void picGCodeTextListClear_MouseDown(object sender, MouseEventArgs e)
        {
            int numItems = 1;
            int numRows = 4;
            // The slot size is taken from picCNCDrawNet's size, not from this control's. The four
            // slots therefore only line up when the two controls have the same dimensions.
            int butHeight = Convert.ToInt32(Math.Truncate(Convert.ToDouble(picCNCDrawNet.Height / numItems)));
            int butWidth = Convert.ToInt32(Math.Truncate(Convert.ToDouble(picCNCDrawNet.Width / numRows)));
            int col = Convert.ToInt32(Math.Truncate(Convert.ToDouble(e.Y / butHeight)));
            int row = Convert.ToInt32(Math.Truncate(Convert.ToDouble(e.X / butWidth)));
            if (row == 0)
            {
                mintTextOrListView = 0;
                RefreshView();
                return;
            }
            if (row == 1)
            {
                mintTextOrListView = 1;
                RefreshView();
                return;
            }
            if (row == 2)
            {
                if (mintUseMCode == 0)
                {
                    txtGCode.Text = "";
                    lstGCode.Items.Clear();
                    return;
                }
                else if (mintUseMCode == 1)
                {
                    txtMCode.Text = "";
                    lstMCode.Items.Clear();
                    return;
                }
            }
            if (row == 3)
            {
                if (mintUseMCode == 0)
                {
                    Text2List(txtGCode.Text, 0);
                    return;
                }
                else
                {
                    Text2List(txtMCode.Text, 1);
                    return;
                }
            }
        }
        private void picMPOSWPOSToolbar_MouseDown(object sender, MouseEventArgs e)
        {
            int numCols = 1;
            int numRows = 2;
            int butWidth = Convert.ToInt32(Math.Truncate(Convert.ToDouble(picMPOSWPOSToolbar.Height / numCols)));
            int butHeight = Convert.ToInt32(Math.Truncate(Convert.ToDouble(picMPOSWPOSToolbar.Width / numRows)));
            int col = Convert.ToInt32(Math.Truncate(Convert.ToDouble(e.Y / butWidth)));
            int row = Convert.ToInt32(Math.Truncate(Convert.ToDouble(e.X / butHeight)));
            if (row == 0)
            {
                DrawMPOSWPOSToolbar(picMPOSWPOSToolbar, 3, row, 2);
                mintViewWorkPosition = 1;
                // $10 sets the GRBL status report mask. 6 and 5 pick the work or machine position
                // report to match the selected view, and the status query that follows refreshes
                // the display at once.
                ProcessGCodeCommandThenSend("$10=6");
                txtCommand.Text = mstrQMark;
                ProcessGCodeCommandThenSend(txtCommand.Text);
            }
            if (row == 1)
            {
                DrawMPOSWPOSToolbar(picMPOSWPOSToolbar, 3, row, 2);
                mintViewWorkPosition = 0;
                ProcessGCodeCommandThenSend("$10=5");
                txtCommand.Text = mstrQMark;
                ProcessGCodeCommandThenSend(txtCommand.Text);
            }
        }
        private void picG54ButtonsToolbar_MouseDown(object sender, MouseEventArgs e)
        {
            int numRows = 6; // G54,G55,G56....G59
            // The width is divided as a double, so the six slots are spread evenly. Slot n selects
            // offset G5(4+n), G54 to G59, and sets mintWPOSSlotInUse to n + 1.
            int row = Convert.ToInt32(Math.Truncate(Convert.ToDouble(e.X / (Convert.ToDouble(picG54ButtonsToolbar.Width) / numRows))));
            DrawG54ButtonToolbar(picG54ButtonsToolbar, 4, row, numRows);
            DrawMPOSWPOSToolbar(picMPOSWPOSToolbar, 3, 0, 2);
            mintViewWorkPosition = 1;
            mintWPOSSlotInUse = row + 1;
            // A click on the last pixel column can give row 6, which would send "G510" and set
            // slot 7.
            txtCommand.Text = "G5" + (4 + row).ToString();
            ProcessGCodeCommandThenSend(txtCommand.Text);
            txtCommand.Text = "$10=6";
            ProcessGCodeCommandThenSend(txtCommand.Text);
            txtCommand.Text = mstrQMark;
            ProcessGCodeCommandThenSend(txtCommand.Text);
        }
        private void picPlayPauseStopToolbar_MouseDown(object sender, MouseEventArgs e)
        {
            if (mintIsSerialPortOpen == 0)
            {
                System.Windows.Forms.MessageBox.Show("Not Connected to Arduino");
                return;
            }
            int numCols = 1;
            int numRows = 4; //run,pause,cancel,stop
            int butWidth = Convert.ToInt32(Math.Truncate(Convert.ToDouble(picPlayPauseStopToolbar.Height / numCols)));
            int butHeight = Convert.ToInt32(Math.Truncate(Convert.ToDouble(picPlayPauseStopToolbar.Width / numRows)));
            int row;
            // Batch mode calls this handler with a null MouseEventArgs to start the next part as
            // Play. Any other null call throws at e.X.
            if (mintBatchMode == 1 && e == null)
            {
                row = 0;
            }
            else
            {
                row = Convert.ToInt32(Math.Truncate(Convert.ToDouble(e.X / butHeight)));
            }
            mintProbingMode = 0;
            mintRequestedPositionManually = 0;
            // Focus moves to the buffer count box with an empty selection so that no text box is
            // left holding a selection while the job runs.
            txtGRBLBufferCount.Focus();
            txtGRBLBufferCount.SelectionStart = 0;
            txtGRBLBufferCount.SelectionLength = 0;
            // These guards apply only when no feed hold is active. During a hold, Play and Pause
            // fall through so the job can be resumed.
            if (mintFeedHoldOn == 0)
            {
                if ((row == 0 && mintRunningGCode == 1) && mintBatchMode == 0) //GRBL "PLAY" but program running
                {
                    return;
                }
                else if ((row == 1) && (mintRunningGCode == 1) && (mintPause == 0))  //GRBL "PAUSE" but not "SUSPENDED"
                {
                    System.Windows.Forms.MessageBox.Show("It seems that GCode Is Already Running. If not, Hit the Stop button in this Play/Pause/Stop toolbar");
                    return;
                }
            }
            if (row == 0) //Play
            {
                // The purge macro is started before the job state is reset below. Its run flag
                // stays set so that later code can tell this macro run apart from the job.
                if (mintPurgeNozzle == 1) 
                {
                    mintRunPurgeNozzleMacro = 1;
                    picGCodeMCode_MouseDown(null, null);
                    for (int i = 0; i < lstMacroFiles.Items.Count; i++)
                    {
                        if (lstMacroFiles.Items[i].ToString() == "PurgeNozzle.txt")
                        {
                            lstMacroFiles.SelectedIndex = i;
                            lstMacroFiles_DoubleClick(null, null);

                            break;
                        }
                    }
                }
                if (mintUseMCode == 0) 
                {
                    if (lstGCode.Items.Count == 0)
                    {
                        if (txtGCode.Text == "")
                        {
                            // The index starts at -1 so that the first advance in RunGCode sends
                            // line 0. The M-code path below starts at 0 instead.
                            mintGCodeRunLineIndex = -1;
                            System.Windows.Forms.MessageBox.Show("There are no items in the list. Click on Text2List button first.");
                            return;

                        }
                        // The list is empty but the text box has content, so the list is built
                        // from the text before running.
                        Text2List(txtGCode.Text, 0);
                    }
                    this.mintGCodeRunLineIndex = -1;
                    this.lstGCode.SelectedIndex = 0;
                }
                else
                {
                    if (lstMCode.Items.Count == 0)
                    {
                        if (txtMCode.Text == "")
                        {
                            System.Windows.Forms.MessageBox.Show("There are no items in the list. Click on Text2List button first.");
                            return;

                        }
                        Text2List(txtMCode.Text, 1);
                    }
                    this.mintMCodeRunLineIndex = 0;
                    this.lstMCode.SelectedIndex = 0;

                }
                txtDataRecd.Text = "";
                minttxtDataRecdLineCount = 0;
                minttxtDataRecdLineIndex = -1;               
                mintWaitForIdleFromGBRL = 0;
                mintCancel = 0;
                mintPause = 0;
                mintStopped = 0;
                mintRunningGCode = 1;
                mintSendListOfGRBLSettingsMode = 0;
                mintSendRunGCodeCommands = 0;
                mintSendRequestForGRBLVersion = 0;
                mintSendStartUpCommands = 0;
                mintSendExtraCommands = 0;
                mintQMarkSentAfterPauseOrFeedHold = 0;
                // Both start times and the distance totals are reset so that the duration and
                // distance shown cover only this run.
                dtmBeg3 = DateTime.Now;
                lblJobDuration.Text = "";
                mdblTotalCummulativeDistance = 0;
                lblDistanceTraveled.Text = "0";
                mstrLastPosition = "";
                txtControllerState.Text = "Running";
                this.dtmBeg2 = DateTime.Now;
                mdblLastX1 = 0.0;
                mdblLastY1 = 0.0;
                // The last G-code position starts at the current machine position, so the first
                // distance measured is from where the tool really is.
                mdblLastGCodeX = mdblX;
                mdblLastGCodeY = mdblY;
                mdblLastGCodeZ = mdblZ;
                RunGCode();
                return;
            }

            else if (row == 1) //Pause
            {
                mdblLastGCodeX = mdblX;
                mdblLastGCodeY = mdblY;
                mdblLastGCodeZ = mdblZ;
                mintWaitForIdleFromGBRL = 0;
                mintCancel = 0;
                mintQMarkSentAfterPauseOrFeedHold = 0;
                mstrLastPosition = "";
                txtControllerState.Text = "Running";
                this.dtmBeg2 = DateTime.Now;
                mintRunningGCode = 1;
                // Resuming after Pause or Stop continues from the selected line, or from -1 when
                // nothing is selected. Otherwise the run starts at the selection, or at line 0
                // when nothing is selected.
                if ((mintPause == 1) || (mintStopped == 1))
                {
                    mintPause = 0;
                    mintStopped = 0;
                    if (mintUseMCode == 0)
                    {
                        if (lstGCode.SelectedIndex == -1)
                        {
                            mintGCodeRunLineIndex = -1;
                        }
                        else
                        {
                            this.mintGCodeRunLineIndex = lstGCode.SelectedIndex;
                        }
                    }
                    else
                    {
                        if (lstMCode.SelectedIndex == -1)
                        {
                            mintMCodeRunLineIndex = -1;
                        }
                        else
                        {
                            this.mintMCodeRunLineIndex = lstMCode.SelectedIndex;
                        }
                    }
                    RunGCode();
                    return;
                }
                else
                {
                    if (mintUseMCode == 0)
                    {
                        if (lstGCode.SelectedIndex == -1)
                        {
                            mintGCodeRunLineIndex = 0;
                            lstGCode.SelectedIndex = 0;
                        }
                        else
                        {
                            this.mintGCodeRunLineIndex = lstGCode.SelectedIndex;
                        }
                    }
                    else
                    {
                        if (lstMCode.SelectedIndex == -1)
                        {
                            lstMCode.SelectedIndex = 0;
                            this.mintMCodeRunLineIndex = 0;
                        }
                        else
                        {
                            this.mintMCodeRunLineIndex = lstMCode.SelectedIndex;
                        }
                    }
                    RunGCode();
                    return;
                }
            }

            else if (row == 2) //Cancel
            {
                mintQMarkSentAfterPauseOrFeedHold = 0;
                // This button only sets the paused state. It sends nothing to a GRBL controller,
                // and the running job stops being fed because mintRunningGCode is cleared.
                mintPause = 1;
                mintRunningGCode = 0;
                txtControllerState.Text = "Paused";
                if (mintFirmware == 1) //unpause laser if it was paused manually in previous run
                {
                    string s = "M154 S0";
                    ProcessGCodeCommandThenSend(s);
                    return;
                }
            }
            else if (row == 3) //Stop
            {
                mintRunPurgeNozzleMacro = 0;
                // Stop also clears the batch counters and the purge-macro flag, so the next Play
                // starts a new batch instead of continuing the old one.
                mintBatchPrintedCount = 0;
                mintRunNextBatchPart = 0;
                mintCancel = 1;
                mintPause = 0;
                mintQMarkSentAfterPauseOrFeedHold = 0;
                mintStopped = 1;
                mintRunningGCode = 0;
                mintSendListOfGRBLSettingsMode = 0;
                mintSendRunGCodeCommands = 0;
                mintSendStartUpCommands = 0;
                mintSendRequestForGRBLVersion = 0;
                mintSendExtraCommands = 0;
                mintSendStartUpCommands = 0;
                txtControllerState.Text = "Stopped";
                // The one-second timer is turned back on here. The shown code does not say what it
                // polls afterwards.
                this.tmrTimeSecond.Enabled = true;
                this.tmrTimeSecond.Start();
                if (mintFirmware == 1) //turn laser off
                {
                    string s = "M154 S0";
                    ProcessGCodeCommandThenSend(s);
                    return;
                }
            }
        }
        private void ProcessLeavingfrmSetup()
        {
            // Settings are saved and the panels redrawn only when the setup form asked for it. The
            // cameras are reloaded every time.
            if (mintSaveCNCSettingsAfterLeavingSetupForm == 1)
            {
                SaveSetupData();
                if (mintShowNitroPanel == 1)
                {
                    picNitro.Visible = true;
                    picNitro.BringToFront();
                }
                else
                {
                    picNitro.Visible = false;

                }
                DrawT1Transport();
                DrawXYZAMeters(picXYZAMeters, 4, 0, 0, 4, 1);
                DrawXYZA(picXYZA, 4, 0, 0, 4, 1);
                DrawSetZeroButtons(picSetZeroButtons, 3, 0, 0, 4, 2);
                if (mintRefreshGCodeFilesAfterClosingfrmSetup == 1)
                {
                    RefreshGCodeFileList();
                    mintRefreshGCodeFilesAfterClosingfrmSetup = 0;
                }
            }
            LoadCameras();
            LoadCameraScenesPanel();
        }
        private void picCancelSetDirViewer_MouseDown(object sender, MouseEventArgs e)
        {
            int numCols = 1;
            int numRows = 4; //Cancel,Setup,RefreshGCodeList,GCode3D2
            int butWidth = Convert.ToInt32(Math.Truncate(Convert.ToDouble(picCancelSetDirViewer.Height / numCols)));
            int butHeight = Convert.ToInt32(Math.Truncate(Convert.ToDouble(picCancelSetDirViewer.Width / numRows)));
            // col is taken from X here, and it picks one of the four buttons across the strip.
            int col = Convert.ToInt32(Math.Truncate(Convert.ToDouble(e.X / butHeight)));
            if (col == 0)
            {
                // This only sets a flag. The file loading code must check it in order to stop.
                mintCancelLoadingGCodeFile = 1;

            }
            else if (col == 1) //Setup
            {
                frmSetup frmSetupNew = new frmSetup();
                frmSetupNew.ShowDialog();
                ProcessLeavingfrmSetup();
            }
            else if (col == 2)
            {
                if (mintUseMCode == 0)
                {
                    RefreshGCodeFileList();
                }
                else
                {
                    RefreshMacrosFileList();
                }
            }
            else if (col == 3) //Camotics button
            {
                if (lstGCodeFiles.SelectedIndex == -1)
                {
                    System.Windows.Forms.MessageBox.Show("Select a G-Code File First.");
                    return;
                }
                string Program1File = mstrProgramFilesDir + @"\CAMotics\camotics.exe";
                string Program2File = mstrProgramFilesX86Dir + @"\CAMotics\camotics.exe";
                string fileSpec = mstrGCodeFilesDir + @"\" + lstGCodeFiles.SelectedItem.ToString();
                // The 64-bit Program Files folder is checked first. If the program is found there
                // but the G-code file is missing, nothing happens and no message is shown.
                if (File.Exists(Program1File))
                {
                    if (File.Exists(fileSpec))
                    {
                        var process = new Process
                        {
                            StartInfo = { FileName = Program1File, Arguments = "\"" + fileSpec + "\"" },
                            EnableRaisingEvents = false
                        };
                        process.Start();
                        return;
                    }

                }

                else
                {
                    if (File.Exists(Program2File))
                    {
                        var process = new Process
                        {
                            StartInfo = { FileName = Program2File, Arguments = "\"" + fileSpec + "\"" },
                            EnableRaisingEvents = false
                        };
                        process.Start();
                        return;
                    }

                    else
                    {
                        System.Windows.Forms.MessageBox.Show("You need to install the Camotics Software first.");
                        // The download page is passed to Process.Start as a file name, which hands
                        // it to the shell's default handler.
                        string Program2 = @"http://camotics.org/download.html";
                        var process = new Process
                        {
                            StartInfo = { FileName = Program2, Arguments = "" },
                            EnableRaisingEvents = false
                        };
                        process.Start();
                    }
                }
            }
        }
    public static double ConvertRadiansToDegrees(double radians)
        {
            double degrees = (180.0 / Math.PI) * radians;
            return (degrees);
        }
        /// <summary>
        /// The result is the signed difference in radians, taken from the direction of line 1 minus
        /// the direction of line 2. It is not normalized and ranges from -2π to 2π. For example,
        /// line 1 along +Y (π/2) and line 2 along +X (0) give π/2.
        /// </summary>
        public static double GetAngleBetween2Lines(double X1, double Y1, double X2, double Y2, double X3, double Y3, double X4, double Y4)
        {
            double angle1 = Math.Atan2(Y2 - Y1, X2 - X1);
            double angle2 = Math.Atan2(Y4 - Y3, X4 - X3);
            return angle1 - angle2;
        }
        private void picSend_MouseDown(object sender, MouseEventArgs e)
        {
            if (txtCommand.Text.Trim()=="")
            {
                return;
            }
            // This checks the serial port itself, while the Play handler checks the
            // mintIsSerialPortOpen flag.
            if (_spManager._serialPort.IsOpen != true)
            {
                System.Windows.Forms.MessageBox.Show("Not Connected to Arduino");
                return;
            }
            if (txtCommand.Text == mstrQMark)
            {
                mintRequestedPositionManually = 1;
            }
            if (txtCommand.Text == mstrSettingsCmd)
            {
                if (mintFirmware == 0)
                {
                    mintSendRequestForGRBLSettings = 1; //force this for grbl because it won't respond to '$' so place in 'wait for settings list' loop by first sending a '$'
                }
                else if (mintFirmware == 1)
                {
                    mintSendRequestForGRBLSettings = 0;
                }
            }
            // A G10 L20 P command sets a work offset, so the status reply that follows is treated
            // as a manual position request to update the display.
            if (txtCommand.Text.Contains("G10 L20 P"))
            {
                mintRequestedPositionManually = 1; 
            }
            ProcessGCodeCommandThenSend(txtCommand.Text);
        }

    }
}
