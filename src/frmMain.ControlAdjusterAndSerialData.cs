using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading; // for Sleep()
using System.Diagnostics; // for Debug
using System.Media; // for SystemSounds()
using System.Security.Permissions;
using Microsoft.Win32;
using System.Net; // for webbrowser navigating event

using System.Drawing.Imaging; // for Imaging.ImageFormat.Jpeg
using System.Globalization; // ---->>> for convertig strings to numbers Convert.ToDouble(dblX, CultureInfo.InvariantCulture);
using WMPLib;
namespace IxneRio
{
    public partial class frmMain : Form
    {
        // Drives the start-up sequence: opens the serial port when requested,
        // sends the start-up commands and requests the GRBL settings.
        private void tmrAfterStartup_Tick(object sender, EventArgs e)
        {
            // The first tick after the form loads lands here; mintFormLoading is cleared first so
            // every later tick takes the start-up command branch below.
            if (mintFormLoading == 1)
            {
                mintFormLoading = 0;
                mintGRBLSettingsRecdCount = 0;
                picOpen.BringToFront();
                cboCOMPort.SelectionStart = 0;
                cboBaudRate.SelectionLength = 0;
                cboCOMPort.SelectionLength = 0;
                cboBaudRate.SelectionLength = 0;
                txtGRBLBufferCount.Focus();

                // 1 means true, 0 means false
                if (mintAutoOpenConnection == 1)
                {
                    // auto open serial port
                    _spManager.StartListening();
                    mintIsSerialPortOpen = _spManager._serialPort.IsOpen ? 1 : 0;
                    DrawButton(picOpen, 0, 0, 0, 3, 0, 1, 0);
                    mintStartUpCommandMode = 1;

                    mintStartUpCommandMode = 0;
                    tmrAfterStartup.Enabled = false;
                    SendStartUpCommands();
                    mintStartUpCommandMode = 0;
                    // The interval is set here while the timer is still disabled, so it takes
                    // effect only if the GRBL branch below enables the timer again.
                    tmrAfterStartup.Interval = 600;

                    // Only GRBL (firmware 0) asks for the settings list, and only when the option
                    // is on; otherwise the timer stays off after the first batch of start-up
                    // commands.
                    if ((mintFirmware == 0) && (mintSendGRBLSettingsOnStartup == 1))
                    {
                        mintSendRequestForGRBLSettings = 1;
                        // Mode 1 is set so the next tick goes to the mode 1 branch rather than
                        // sending the start-up commands again.
                        mintStartUpCommandMode = 1;
                        tmrAfterStartup.Enabled = true;
                    }
                }
                else
                {
                    tmrAfterStartup.Enabled = false;
                }
            }
            else
            {
                // Mode 0 sends the start-up commands, then re-arms the timer with a longer 1200 ms
                // interval. Disabling it before changing Interval restarts the count from zero.
                if (mintStartUpCommandMode == 0)
                {
                    // The controller may still be booting after the port was opened,
                    // so the start-up commands are sent again and the timer waits longer.
                    mintGRBLSettingsRecdCount = 0;
                    SendStartUpCommands();
                    mintStartUpCommandMode = 1;
                    tmrAfterStartup.Enabled = false;
                    tmrAfterStartup.Interval = 1200;
                    tmrAfterStartup.Enabled = true;

                }
                else if (mintStartUpCommandMode == 1)
                {
                    // Only Marlin (firmware 1) moves on from mode 1. It sends the commands for
                    // mode 2 and leaves the mode at 3 with the timer stopped.
                    if (mintFirmware == 1)
                    {
                        mintStartUpCommandMode = 2;
                        SendStartUpCommands();
                        mintStartUpCommandMode = 3;
                        tmrAfterStartup.Enabled = false;
                    }
                }
                else if (mintStartUpCommandMode == 2)
                {
                    // Mode 2 sends the mode 3 commands for Marlin and then resets to mode 0. The
                    // timer is stopped whatever the firmware is.
                    if (mintFirmware == 1)
                    {
                        tmrAfterStartup.Enabled = false;
                        mintStartUpCommandMode = 3;
                        SendStartUpCommands();
                        mintStartUpCommandMode = 0;
                    }
                    tmrAfterStartup.Enabled = false;
                }
                else
                {
                    // Mode 3 starts the GRBL settings request. Only the first entry is sent from
                    // here, and the index is left at 2 for the next one.
                    if (mintSendGRBLSettingsOnStartup == 1)
                    {
                        if (mintFirmware == 0) 
                        {
                            // request the GRBL settings one by one
                            mintSendListOfGRBLSettingsMode = 1;
                            // Index 0 of mstrarrGRBLSettings is skipped and the request starts at
                            // entry 1.
                            mintGRBLSettingsIndex = 1;
                            mintGRBLSettingsRecdCount = 0;
                            string strCommand = mstrarrGRBLSettings[mintGRBLSettingsIndex];

                            // The index is moved on before the send, so it already points at the
                            // next setting while the reply to this one is being handled.
                            mintGRBLSettingsIndex++;
                            ProcessGCodeCommandThenSend(strCommand);
                            mintStartUpCommandMode = 0;

                            mintStartUpCommandMode = 0;
                            tmrAfterStartup.Enabled = false;
                        }
                    }
                }
            }
        }



        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

            // DocumentCompleted fires for every frame. The flag is only set once the whole browser
            // reports Complete.
            if (webBrowser1.ReadyState.Equals(WebBrowserReadyState.Complete))
                // if the webBrowser is not loading, then the page has been fully parsed with 
                // all the images and styles...
            {
                mintDownloadComplete = 1;

            }
        }


        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Document is null on the very first navigation, before any page exists, and
            // webBrowser1.Url cannot be read yet.
            if (webBrowser1.Document == null)
            {return;} 
            string strStartOfUrl ="";
            strStartOfUrl = webBrowser1.Url.ToString();
            string strUrl = e.Url.ToString();

            // Clicks on the forum link are sent to the drawing files page instead.
            if (strUrl.IndexOf("http://www.draredex.example/software/ixnerio/net/forum.asp?FORUM_ID=9") > -1)
            {
                // Trap here if user clicked the forum link

                webBrowser1.Navigate("http://www.draredex.example/software/ixnerio/DrawingFiles.asp");
            }
            else if (e.Url.ToString().IndexOf("/uploadeddrawings/") > -1 && e.Url.ToString().IndexOf(".png") > -1)
            {
                // Clicking a gallery preview .png is cancelled in the browser, and the image and
                // its matching drawing text file are downloaded instead.
                e.Cancel = true;
                string strDrawingFileNameOnly = "";
                // Scans from the end so only the text after the last '/' is kept as the file name.
                // For ".../png/gear.png" this gives "gear.png".
                for (int i = strUrl.Length - 1; i >= 0; i--)
                {
                    if (strUrl.Substring(i, 1) == "/")
                    {
                        strDrawingFileNameOnly = strUrl.Substring(i + 1, strUrl.Length - i - 1);
                        break;
                    }
                }

                string destFileNamePNG = mstrDrawingPicsDir + "\\" + strDrawingFileNameOnly;


                // setup filenames
                WebClient wc = new WebClient();
                mintDownloadComplete = 0;

                wait(300);
                // Spaces are escaped before building the Uri so file names with spaces form a
                // valid address.
                strUrl = strUrl.Replace(" ", "%20");
                System.Uri address = new System.Uri(strUrl);
                // The download is asynchronous and this method does not wait for it to finish; the
                // wait calls only pause the UI thread for a fixed time.
                wc.DownloadFileAsync(address, destFileNamePNG);


                // wait(millisecs) waits Now.AddMilliseconds(millisecs); then must have DateTime.Now > mdtmEnd1

                wait(600);

                // The text file takes the image's name with .png swapped for .txt and is stored in
                // the drawing files folder, not the pictures folder.
                string destFileNameText = mstrDrawingFilesDir + "\\" + strDrawingFileNameOnly.Replace(".png", ".txt");
                WebClient wcDrawingText = new WebClient();

                // The drawing text file lives beside the preview image on the FTP server
                strUrl = strUrl.Replace(".png", ".txt");
                strUrl = strUrl.Replace("/png/", "/drawing/");

                strUrl = strUrl.Replace("http://", "ftp://");
                strUrl = strUrl.Replace("www", "ftp");
                strUrl = strUrl.Replace("software/ixnerio/uploadeddrawings/", "");

                DownloadFileFromFTP(destFileNameText, strUrl);

            }

        }


        private void webBrowser1_BeforeNavigate2(object pDisp, ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers, ref bool Cancel)
        {

            // Any URL containing "logout" is blocked, so the embedded browser never leaves the
            // session this way.
            if (URL.ToString().Contains("logout"))
            {
                Cancel = true;
            }

            // Whenever a post body is present, it is replaced with a single zero byte before the
            // request goes out.
            if (PostData != null)
            {
                string strText = System.Text.Encoding.ASCII.GetString(PostData as byte[]);
                if (strText.Length > 0) { strText = strText.Substring(0, strText.Length - 1); }
                strText = "";
                strText += '\0';
                PostData = System.Text.Encoding.ASCII.GetBytes(strText);
            }


        }

        private void lstControlToAdjust_SelectedIndexChanged(object sender, EventArgs e)
        {
            int intIndex = 0;
            int intControlToAdjust = 0;

            mintSelectedGUIObjectTypeIndex = lstControlToAdjust.SelectedIndex;
            intControlToAdjust = mintSelectedGUIObjectTypeIndex;
            // The flag is held at 1 while the font and size lists are selected from code, and it
            // is cleared at the end.
            mintLoadingColorScheme = 1;
            for (intIndex = 0; intIndex < lstFonts.Items.Count; intIndex++)
            {
                // No break, so if a name appears more than once the last match stays selected. If
                // nothing matches, the previous selection is kept.
                if (lstFonts.Items[intIndex].ToString() == mstrFN[intControlToAdjust])
                {
                    lstFonts.SelectedIndex = intIndex;
                }
            }
            for (intIndex = 0; intIndex < lstFontSize.Items.Count; intIndex++)
            {
                if (lstFontSize.Items[intIndex].ToString() == Convert.ToString(mintFS[intControlToAdjust]))
                {
                    lstFontSize.SelectedIndex = intIndex;
                }
            }
            mintLoadingColorScheme = 0;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            pnlControlAdjuster.Visible = false;
        }

        private void btnSaveColorScheme_Click(object sender, EventArgs e)
        {
            int intIndex = 0;

            if (txtColorSchemeName.Text == "")
            {
                MessageBox.Show("Enter a name for the color scheme first.");
            }
            SaveColorScheme();
            // Reselects the scheme just saved so the list shows it under the name typed by the
            // user.
            for (intIndex = 0; intIndex < lstColorSchemes.Items.Count; intIndex++)
            {
                if (lstColorSchemes.Items[intIndex].ToString() == txtColorSchemeName.Text)
                {
                    lstColorSchemes.SelectedIndex = intIndex;
                }
            }
        }

        private void btnLoadColorScheme_Click(object sender, EventArgs e)
        {
            // Nothing is selected, so there is no scheme file to load.
            if (lstColorSchemes.SelectedIndex < 0)
            {
                return;
            }
            mstrColorSchemeName = lstColorSchemes.Items[lstColorSchemes.SelectedIndex].ToString();
            // A scheme's file is its list name plus ".txt" in mstrColorSchemesDir.
            mstrColorSchemeFileName = lstColorSchemes.Items[lstColorSchemes.SelectedIndex].ToString() + ".txt";
            mstrColorSchemeFileSpec = mstrColorSchemesDir + '\\' + mstrColorSchemeFileName;
            LoadColorScheme();
            DrawAll();
        }

        private void picControlAdjuster_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging only applies values while the Ctrl state differs from the checkbox. This
            // lets the user paint values by holding Ctrl without clicking.
            if ((mintControlKeyDown == 1) == chkControlKeyDown.Checked)
            {
                return;   // leave this sub here to allow not having to click; just ctrl+key down
            }
            picControlAdjuster_MouseDown(sender, e);

        }

        // Applies the colour, angle, texture or font value picked on the adjuster grid
        // to the selected GUI object type and redraws it.
        private void picControlAdjuster_MouseDown(object sender, MouseEventArgs e)
        {
            // Re-entry guard. While a change is still being applied and its wait time has not run
            // out, further mouse events are dropped.
            if (mintProcessingGUIColorSliderChange == 1 && DateTime.Now < mdtmEnd1)
            {
                return;
            }
            mintProcessingGUIColorSliderChange = 1;
            int intWaitTimer = 550;


            // The modifier keys set the wait before the next change is accepted. With no Shift and
            // no Alt it is 0 ms. Shift with Alt is 1400 ms. Shift alone is 800 ms. Alt with
            // mintAltKeyDown set is also 800 ms. Otherwise the default of 550 ms is used.
            if (mintShiftKeyDown == 0 && IsKeyPushedDown(System.Windows.Forms.Keys.Menu) == false)
            {
                intWaitTimer = 0;
            }
            else if (mintShiftKeyDown == 1 && IsKeyPushedDown(System.Windows.Forms.Keys.Menu) == true)
            {
                intWaitTimer = 1400;
            }
            else if (mintShiftKeyDown == 1 && IsKeyPushedDown(System.Windows.Forms.Keys.Menu) == false)
            {
                intWaitTimer = 800;
            }
            else if (mintShiftKeyDown == 0 && mintAltKeyDown == 1)
            {
                intWaitTimer = 800;
            }
            // This check uses the end time set by the previous accepted click, before it is
            // replaced below.
            if (DateTime.Now < mdtmEnd1)
            {
                return;
            }

            mdtmEnd1 = DateTime.Now.AddMilliseconds(intWaitTimer);
            int intSlider = 0;
            int intSliderCenter = 0;
            int intWidthOfAdjustmentSlider = 2;
            int intHeightOfAdjustmentSlider = 0;

            // The adjuster image holds two rows of equal height. Row 0 holds single values, and
            // row 1 holds colour channels three to a slot.
            intHeightOfAdjustmentSlider = picControlAdjuster.Height / intWidthOfAdjustmentSlider;
            int intClickLocationY = e.Y;
            if (intClickLocationY < 0) { intClickLocationY = 0; }
            // Y is clamped to the image so a drag outside the control still maps to row 0 or 1.
            if (intClickLocationY > picControlAdjuster.Height - 1) { intClickLocationY = picControlAdjuster.Height - 1; }
            if (intClickLocationY > intWidthOfAdjustmentSlider * intHeightOfAdjustmentSlider - 1) { intClickLocationY = intWidthOfAdjustmentSlider * intHeightOfAdjustmentSlider - 1; }
            int intClickLocationRow = intClickLocationY / intHeightOfAdjustmentSlider;

            int intClickLocationX = 0;
            int intClickLocationXA = e.X;
            if (intClickLocationXA < 0) { intClickLocationXA = 0; }
            int intItemColumn = 0;
            int intWidthOfItem = 0;

            int intClickLocation1 = 0;

            if (intClickLocationRow == 0)
            {
                // Row 0 is split into 24 columns and row 1 into 42. The column layouts below
                // depend on these counts.
                intWidthOfItem = 24;  // must be constant
            }
            else if (intClickLocationRow == 1)
            {
                intWidthOfItem = 42;
            }

            // This is the pixel width of one column. With a 480 px wide image, row 0 gives 480 /
            // 24 = 20 px per column.
            int intMouseClickLocationXAdjuster = System.Convert.ToInt32((picControlAdjuster.Width / intWidthOfItem));
            // This yields the column index. With a 480 px image in row 0, e.X = 250 gives 250 /
            // 480 * 24 = 12.5, truncated to column 12.
            intClickLocationX
                = System.Convert.ToInt32(Math.Truncate(( intClickLocationXA / (double)(intMouseClickLocationXAdjuster * intWidthOfItem)) * intWidthOfItem));
            if (intClickLocationX > intWidthOfItem - 1) { intClickLocationX = intWidthOfItem - 1; }
            int mintClickLocationColumnAdj = 0;
            int intClickLocationColumnRGB = 0;
            if (intClickLocationRow == 0)
            {
                intClickLocationColumnRGB = 0;
                mintClickLocationColumnAdj = intClickLocationX;             
            }
            else if (intClickLocationRow == 1)
            {
                // In row 1 each group of three columns is one colour slot, and the remainder picks
                // channel 1, 2 or 3. Column 10 gives slot 3, channel 2.
                intClickLocationColumnRGB = 1 + (intClickLocationX % 3);               
                mintClickLocationColumnAdj = intClickLocationX / 3;
            }
            int intStartX = 0;
            int intEndX = 0;

            int intValueOfAdjustmentSlider = 0;
            intValueOfAdjustmentSlider = 0;

            // These are the pixel bounds of the clicked column, used for the red marker line drawn
            // later.
            intStartX = (intClickLocationX) * intMouseClickLocationXAdjuster;
            intEndX = (intClickLocationX + 1) * intMouseClickLocationXAdjuster;
            int intMiddle = 0;
            mintLastAdjSliderIndex = intClickLocationX;

            intSlider = mintSelectedGUIObjectTypeIndex;

            intClickLocation1 = intClickLocationY % intHeightOfAdjustmentSlider;
            double dblPercentCompleteOfGridPosition = 0;
            int intNewColorVal = 0;
            // The value comes from how far down the row the click is, from 0 at the top to just
            // under 1 at the bottom. With a 400 px image, each row is 200 px tall; a click at y =
            // 300 is in row 1 with an offset of 100, giving 0.5 and a colour value of 128.
            dblPercentCompleteOfGridPosition = intClickLocation1 / (double)intHeightOfAdjustmentSlider;
            intValueOfAdjustmentSlider = intClickLocationX;


            if (intClickLocationRow == 0)
            {
                // Row 0 columns 0 to 13 set channel 0 of that colour slot, columns 14 to 17 set
                // angles, and columns 18 to 23 set texture, font and font metrics.
                if (intValueOfAdjustmentSlider <= 13)
                {
                    if (intValueOfAdjustmentSlider == 7)
                    {
                        intNewColorVal = System.Convert.ToInt32(dblPercentCompleteOfGridPosition * 255);
                        // Slot 7 in row 0 never goes below 200.
                        if (intNewColorVal < 200) { intNewColorVal = 200; };
                    }
                    else
                    {
                        intNewColorVal = System.Convert.ToInt32(dblPercentCompleteOfGridPosition * 255);


                    }

                    if (intSlider == 9) // border
                    {
                        //' 0 main
                        //' 1 T1 Transport
                        //' 2 T2 Transport
                        //' 3 SPINDLE
                        //' 4 Motor Speeds
                        //' 5 Feed Rate Adjust
                        //' 6 Controls
                        //' 7 xyza meters
                        //' 8 spindle speed slider
                        //' 9 panels (individually added - each a pic box)
                        //' 10 buttons (individually added - each a pic box within pnlMain)

                        int intLoopEnd = 10; // mintShiftKeyDown
                        // The border setting covers rows 0 to 9 when Shift is held, and rows 0 to
                        // 10, including buttons, when it is not.
                        if (mintShiftKeyDown == 0) { intLoopEnd = 11; } // mintShiftKeyDown

                        for (int intRow = 0; intRow < intLoopEnd; intRow++)
                        {
                            // Row 6 (controls) is left alone. The other channels are copied from
                            // row 0, so every row ends up with the same colour slot as main.
                            if (intRow != 6) // not controls
                            {

                                mintColor[intRow, intValueOfAdjustmentSlider, 0] = intNewColorVal; // R
                                mintColor[intRow, intValueOfAdjustmentSlider, 1] = mintColor[0, intValueOfAdjustmentSlider, 1];  // G
                                mintColor[intRow, intValueOfAdjustmentSlider, 2] = mintColor[0, intValueOfAdjustmentSlider, 2];  // B
                                mintColor[intRow, intValueOfAdjustmentSlider, 3] = mintColor[0, intValueOfAdjustmentSlider, 3];  // T
                            }
                        }
                    }
                    else
                    {
                        mintColor[intSlider, intValueOfAdjustmentSlider, intClickLocationColumnRGB] = intNewColorVal;
                    }
                }
                else if (intValueOfAdjustmentSlider >= 14 && intValueOfAdjustmentSlider <= 17)
                {
                    intClickLocationColumnRGB = intValueOfAdjustmentSlider - 14; // angles start at 14
                    // Angles run from 0 to 360 degrees across the height of the row.
                    mintDegree[intSlider, intClickLocationColumnRGB] = System.Convert.ToInt32(dblPercentCompleteOfGridPosition * 360);
                }
                else if (intValueOfAdjustmentSlider == 18)
                {
                    // The texture index runs from 0 to mintNumberOfTextures - 1 down the row.
                    intMiddle = System.Convert.ToInt32(dblPercentCompleteOfGridPosition * (mintNumberOfTextures - 1));

                    if (intSlider == 9)
                    {
                        // controls panels
                        for (int intRow = 0; intRow < 8; intRow++)
                        {                            
                            // The border setting applies the texture to rows 0 to 7 and 9. Row 8
                            // also gets it only with Shift, and row 10 only with Alt.
                            mstrGUIControlTextureFileSpec[intRow] = mstrarrTextureFileSpecList[intMiddle];
                        }
                        if (mintShiftKeyDown == 1)
                        {
                            mstrGUIControlTextureFileSpec[8] = mstrarrTextureFileSpecList[intMiddle];
                        }
                        mstrGUIControlTextureFileSpec[9] = mstrarrTextureFileSpecList[intMiddle];
                        if (mintAltKeyDown == 1)
                        {
                            mstrGUIControlTextureFileSpec[10] = mstrarrTextureFileSpecList[intMiddle];
                        }
                    }
                    else if (intSlider == 10)
                    {
                        // buttons panel
                        mstrGUIControlTextureFileSpec[intSlider] = mstrarrTextureFileSpecList[intMiddle];
                    }
                    else
                    {

                        mstrGUIControlTextureFileSpec[intSlider] = (mstrarrTextureFileSpecList[intMiddle]);


                    }
                }
                else if (intValueOfAdjustmentSlider == 19)
                {
                    // The font index is scaled by mintInstalledFontCount, so a click at the very
                    // bottom gives the highest index.
                    intMiddle = System.Convert.ToInt32(dblPercentCompleteOfGridPosition * mintInstalledFontCount);
                    if (intMiddle > mintInstalledFontCount - 1) { intMiddle = mintInstalledFontCount - 1; }

                    if (intSlider == 9)
                    {
                        // controls font
                        for (int intRow = 0; intRow < 6; intRow++)
                        {
                            mstrFN[intRow] = mstrFNList[intMiddle];
                        }
                    }
                    else if (intSlider == 10)
                    {
                        // buttons font panel
                        //   do nothing
                    }
                    else
                    {
                        // selected item font
                        mstrFN[intSlider] = mstrFNList[intMiddle];
                    }
                }
                else if (intValueOfAdjustmentSlider == 20)
                {
                    // Font size runs from 3 to 123.
                    mintFS[intSlider] = 3 + System.Convert.ToInt32(dblPercentCompleteOfGridPosition * 120);
                }
                else if (intValueOfAdjustmentSlider == 21)
                {
                    // These three values run from 0 to 31, 0 to 20 and 0 to 20 down the row.
                    mintFST[intSlider] = System.Convert.ToInt32(dblPercentCompleteOfGridPosition * 31);
                }
                else if (intValueOfAdjustmentSlider == 22)
                {
                    mintFXA[intSlider] = System.Convert.ToInt32(dblPercentCompleteOfGridPosition * 20);
                }
                else if (intValueOfAdjustmentSlider == 23)
                {
                    mintFYA[intSlider] = System.Convert.ToInt32(dblPercentCompleteOfGridPosition * 20);
                }

            }
            else if (intClickLocationRow == 1)
            {
                if (intSlider == 9)
                {
                    int intEndIndex = 10;
                    if (mintShiftKeyDown == 0) { intEndIndex = 11; }
                    for (int intRow = 0; intRow < intEndIndex; intRow++)
                    {
                        // Row 8 (spindle speed slider) only follows the border colour while Alt is
                        // held. The channels are copied from row 0 first, then the clicked channel
                        // is overwritten.
                        if (intRow != 8 || IsKeyPushedDown(System.Windows.Forms.Keys.Menu)) // Is alt key pushed down
                        {
                            mintColor[intRow, mintClickLocationColumnAdj, 0] = mintColor[0, mintClickLocationColumnAdj, 0];  // R
                            mintColor[intRow, mintClickLocationColumnAdj, 1] = mintColor[0, mintClickLocationColumnAdj, 1];  // G
                            mintColor[intRow, mintClickLocationColumnAdj, 2] = mintColor[0, mintClickLocationColumnAdj, 2];  // B
                            mintColor[intRow, mintClickLocationColumnAdj, 3] = mintColor[0, mintClickLocationColumnAdj, 3];  // T
                            mintColor[intRow, mintClickLocationColumnAdj, intClickLocationColumnRGB]
                                = System.Convert.ToInt32(dblPercentCompleteOfGridPosition * 255);
                        }
                    }

                }
                else if (intSlider == 10)
                {
                    mintColor[intSlider, mintClickLocationColumnAdj, intClickLocationColumnRGB]
                        = System.Convert.ToInt32(dblPercentCompleteOfGridPosition * 255);
                }
                else
                {
                    mintColor[intSlider, mintClickLocationColumnAdj, intClickLocationColumnRGB]
                        = System.Convert.ToInt32(dblPercentCompleteOfGridPosition * 255);
                }
            }
            Point objStartPoint = new Point();
            Point objEndPoint = new Point();
            objStartPoint.X = intStartX;
            objStartPoint.Y = intClickLocation1;
            objEndPoint.X = intEndX;
            objEndPoint.Y = intClickLocation1;
            Bitmap objectPictureBoxGraphicsBitmap = new Bitmap(picControlAdjuster.Width, picControlAdjuster.Height);
            // The red line is drawn straight onto the adjuster's current image and marks the value
            // just picked.
            objectPictureBoxGraphicsBitmap = (Bitmap)picControlAdjuster.Image;
            Graphics objectPictureBoxGraphics = Graphics.FromImage(objectPictureBoxGraphicsBitmap);
            Pen redPen = new Pen(Color.Red, 1);
            objectPictureBoxGraphics.DrawLine(redPen, objStartPoint, objEndPoint);

            picControlAdjuster.Image = objectPictureBoxGraphicsBitmap;
            redPen.Dispose();
            objectPictureBoxGraphics.Dispose();
            objectPictureBoxGraphicsBitmap = null;
            // keep these lines
            RedrawGUIObjects(intSlider);
                // The guard is cleared only after the redraw. Clicks during the redraw are still
                // limited by the wait time in mdtmEnd1.
                mintProcessingGUIColorSliderChange = 0;
       }
        private void RedrawGUIObjects(int intGUIControlTypeIndex)
        {
            {
                int intSwitch = intGUIControlTypeIndex;
                // Indexes 0 to 10 follow the GUI object list in picControlAdjuster_MouseDown.
                // Shift and Alt widen what indexes 6 and 9 redraw, to match what the border
                // setting changed.
                switch (intSwitch)
                {
                    case 0:
                        DrawMain();
                        break;
                    case 1:
                        DrawT1Transport();
                        break;
                    case 2:
                        DrawT2Transport();
                        DrawBackground(picXYPlane, 4);
                        break;
                    case 3:
                        DrawBackground(picSpindle, 0);
                        break;
                    case 4:
                        DrawBackground(picMotorSpeeds, 1);
                        break;
                    case 5:
                        DrawBackground(picFeedRateAdjustBkgd, 2);
                        break;
                    case 6:
                        DrawListBoxesAndTextBoxes();
                        pnlMain.Visible = true;
                        if (mintShiftKeyDown == 1)
                        {
                            DrawXYZAMeters(picXYZAMeters, 4, 0, 0, 4, 1);
                        }
                        break;
                    case 7:
                        DrawXYZAMeters(picXYZAMeters, 4, 0, 0, 4, 1);
                        break;
                    case 8:
                        DrawSliders();
                        break;
                    case 9:
                        DrawPanels();
                        pnlMain.Visible = true;
                        if (mintShiftKeyDown == 1)
                        {
                            DrawButtons();
                        }
                        if (mintAltKeyDown == 1)
                        {
                            DrawSliders();
                        }
                        break;
                    case 10:
                        DrawButtons();
                        break;
                }
            }
        }

        private void DrawPanels()
        {
            int intTab = mintTab;

            DrawMain();
            DrawT1Transport();
            DrawT2Transport();
            DrawBackground(picSpindle, 0);

            DrawBackground(picMotorSpeeds, 1);
            DrawBackground(picFeedRateAdjustBkgd, 2);
            DrawBackground(picAutoOpenSerialPort, 3);

            DrawBackground(picXYPlane, 4);
            DrawBackground(picXYZAMeters, 0);
            DrawXYZAMeters(picXYZAMeters, 4, 0, 0, 4, 1);
            int intHeightOfPicGCodeMCode = picGCodeMCode.Height;
            DrawBackground(picMMsorInches, 5);
            DrawBackground(picGCodeMCode, 6);
            DrawBackground(picMainToolbar, 7);
            DrawMainToolbar();
            DrawBackground(picHelp, 8);
            // Keeps the bottom of picNitro level with the bottom of the feed rate panel.
            picNitro.Top = pnlFeedRateAdjust.Top + pnlFeedRateAdjust.Height - picNitro.Height;
            // the help panel shrinks in width along with the main panel
            int intNewHelpPanelWidth = pnlMain.Width - picNitro.Left - 4;
            // The width is kept at 10 px or more so a narrow main panel never gives a zero or
            // negative width.
            if (intNewHelpPanelWidth < 10) {intNewHelpPanelWidth = 10;}
            picNitro.Width = intNewHelpPanelWidth;

            DrawBackground(picNitro, 9);
            if (mintShowNitroPanel == 1)
            {
                picNitro.Visible = true;
            }
            else
            {
                picNitro.Visible = false;
            }

            DrawBackground(picAutoLevelPanel, 10);
            DrawBackground(picAutoLevelZHeightMap, 11);
            DrawBackground(picMarlinSDFiles, 12);

            DrawBackground(picBatchJobPanel, 13);
            DrawBackground(picChkPurgeNozzle, 14);
        }

        private void DrawButtons()
        {
            DrawCNCDrawNetToolbar(picCNCDrawNet, 5, 0, 3);
            DrawG54ButtonToolbar(picG54ButtonsToolbar, 4, 0, 6);
            DrawSetZeroButtons(picSetZeroButtons, 3, 0, 0, 4, 2);
            picSetZeroButtons.BringToFront();
            DrawQuickCommandsToolbar(picQuickCommandsToolbar, 5, 0, 12);
            DrawSendButton(picSend, 8, -1 , 1);
            DrawTextListClear(picGCodeTextListClear, 3, 0, 4);
            // Math.Abs(v - 1) turns 0 into 1 and 1 into 0, so the toolbar is drawn with the
            // opposite of mintViewWorkPosition.
            DrawMPOSWPOSToolbar(picMPOSWPOSToolbar, 3, Math.Abs(mintViewWorkPosition - 1), 2);
            DrawCancelSetDirViewer(picCancelSetDirViewer, 5, 0, 4);
            DrawPlayPauseStopToolbar(picPlayPauseStopToolbar, 5, 0, 4);
            DrawStartFeedHoldReset(picStartFeedHoldReset, 5, 0, 0, 3, 1);
            DrawSaveCNCSettingsButton(picSaveCNCSetings, 3, 0, 1);
            DrawXYZA(picXYZA, 4, 0, 0, 4, 1);
            DrawButton(picOpen, 0, 0, 0, 3, 0, 1, 0);                                      // pnlMain   opencomport
            DrawButton(picComPortScrollbar, 0, 0, 0, 3, 0, 1, 1);                 // pnlMain   comportscrollbar
            DrawButton(picBaudRateScrollbar, 0, 0, 0, 3, 0, 1, 2);              // pnlMain :  baudrate scroll bar
            DrawButton(picSpindleButtons, 0, 0, 0, 3, 0, 2, 3);                       // pnlMain
            DrawButton(picMenu, 0, 0, 0, 4, 0, 1, 4);                                         // pnlMain
            DrawButton(picOpenDir, 0, 0, 0, 4, 0, 1, 5);                                    // pnlMain
            DrawButton(picDeleteFile, 0, 0, 0, 4, 0, 1, 6);                                // pnlMain
            DrawButton(picMaxBufferScrollbar, 0, 0, 0, 3, 0, 1, 2);                    // pnlMain 
            DrawButton(picGCodeLocationToMeters, 0, 0, 0, 7, 0, 1, 7);                  // pnlMain
            DrawButton(picSearch, 0, 0, 0, 7, 0, 1, 8);                                         // pnlMain
            DrawButton(picPrevNextObject, 0, 0, 0, 7, 0, 2, 9);                             // pnlMain
            DrawButton(picAutoLevel, 0, 0, 0, 7, 0, 1, 10);                                 // pnlMain          Auto level button
            DrawButton(picCloseAutoLevellPanel, 0, 0, 0, 7, 0, 1, 11);               // pnlAutoLevel   close auto level panel button
            DrawButton(picCloseAutoLevelZHeightMapPanel, 0, 0, 0, 7, 0, 1, 11);       // pnlAutoLevelZHeightMap  
            DrawButton(picXYMetersToAutoLevelXYOffsets, 0, 0, 0, 7, 0, 1, 12);     // pnlAutoLevel
            DrawButton(picGenerateAutoLevelGCode, 0, 0, 0, 7, 0, 1, 13);               // pnlAutoLevel
            DrawButton(picCaptureAutoLevel, 0, 0, 0, 7, 0, 1, 14);                           // pnlAutoLevelZHeightMap
            DrawButton(picChkAutoLevelOnOff, 0, 0, 0, 7, 0, 1, 15);                            // pnlAutoLevel
            DrawButton(picFineModeOnOff, 0, 0, 0, 7, 0, 2, 16);                                        // pnlAutoLevel   fine/coarse mode
            DrawButton(picProbeAllXYZToZero, 0, 0, 0, 3, 0, 1, 17);                          // pnlMain
            DrawButton(picProbeOneAxisToZero, 0, 0, 0, 3, 0, 4, 18);                          // pnlMain
            DrawButton(picMacros, 0, 0, 0, 3, 0, 3, 19);
            DrawButton(picCameras, 0, 0, 0, 7, 0, 7, 20);                                        // pnlMain
            DrawButton(picCameraControl, 0, 0, 0, 7, 0, 8, 21);                                        // pnlMain
            DrawButton(picCalibrateXYZBegEnd, 0, 0, 0, 7, 0, 5, 22);                                        // pnlMain
            DrawButton(picShowCameras, 0, 0, 0, 7, 0, 1, 23);                                        // pnlMain
            DrawButton(picMarlin, 1, 2, 1, 3, 0, 4, 24);
            DrawButton(picMarlinHotEndButtons, 0, 0, 0, 3, 0, 2, 25);      // pnlMain
            DrawButton(picMarlinFanButtons, 0, 0, 0, 3, 0, 2, 26);             // pnlMain
            DrawButton(picMarlinHotBedButtons, 0, 0, 0, 3, 2, 2, 27);         // pnlMain
            DrawButton(picMarlinSDCardButtons, 0, 0, 0, 3, 2, 4, 28);         // pnlMain
            DrawButton(picStopScrolling, 0, 0, 0, 3, 0, 1, 29);                              // pnlMain
            DrawButton(picBatchJobPanelOnOff, 0, 0, 0, 3, 0, 1, 30);                      // pnlMain
            DrawButton(picCloseBatchJoblPanel, 0, 0, 0, 7, 0, 1, 31);                       // pnlMain
            DrawButton(picStartBatchJob, 0, 0, 0, 9, 0, 1, 32);                              // pnlBatchJob
            DrawButton(picStopBatchJob, 0, 0, 0, 9, 0, 1, 33);                               // pnlBatchJob
            DrawButton(picSaveBatchJob, 0, 0, 0, 9, 0, 1, 34);                              // pnlBatchJob
        }

        private void DrawSliders()
        {
            const int intWidthOfAdjustmentSlider = 2;

            double dblValueOfSlider = 0;
            // The spindle slider shows speed as a fraction of the maximum, for example 6000 /
            // 12000 = 0.5.
            dblValueOfSlider = mintSpindleSpeed / (double )mintSpindleSpeedMax;
            DrawSlider(picSpindleSpeed, 3, 270, 1, dblValueOfSlider, intWidthOfAdjustmentSlider);


            for (int intIndex = 0; intIndex < mintNumberofMotorSpeeds; intIndex++)
            {
                // The motor slider sits at the first list entry at or above the current speed, as
                // a fraction of the list length. With 10 entries and a match at index 4, it shows
                // 0.4. If no entry matches, that slider is not redrawn.
                if (mintarrMotorSpeedsList[intIndex] >= mintarrMotorSpeed[0])
                {
                    dblValueOfSlider = Math.Round(intIndex / (double)mintNumberofMotorSpeeds, 3);
                    DrawSlider(picMotorSpeedX, 3, 270, 1, dblValueOfSlider, intWidthOfAdjustmentSlider);
                    break;
                }
            }
            for (int intIndex = 0; intIndex < mintNumberofMotorSpeeds; intIndex++)
            {
                if (mintarrMotorSpeedsList[intIndex] >= mintarrMotorSpeed[1])
                {
                    dblValueOfSlider = System.Math.Round(intIndex / (double)mintNumberofMotorSpeeds, 3);
                    DrawSlider(picMotorSpeedY, 3, 270, 1, dblValueOfSlider, intWidthOfAdjustmentSlider);
                    break;
                }
            }
            for (int intIndex = 0; intIndex < mintNumberofMotorSpeeds; intIndex++)
            {
                if (mintarrMotorSpeedsList[intIndex] >= mintarrMotorSpeed[2])
                {
                    dblValueOfSlider = System.Math.Round(intIndex / (double)mintNumberofMotorSpeeds , 3);
                    DrawSlider(picMotorSpeedZ, 3, 270, 1, dblValueOfSlider, intWidthOfAdjustmentSlider);
                    break;
                }
            }
            // The feed rate is divided by 4, so a rate of 4 fills the slider.
            DrawSlider(picFeedRateAdjust, 3, 270, 1, mdblFeedRateAdjustmentRate / 4, intWidthOfAdjustmentSlider);

            dblValueOfSlider = 0.5;
            DrawSlider(picX, 4, 360, 1, dblValueOfSlider, 1);
            DrawSlider(picY, 4, 360, 0, dblValueOfSlider, 1);
            DrawSlider(picZ, 4, 360, 0, dblValueOfSlider, 1);

            DrawSlider(pictxtDataRecdScrollbar, 4, 360, 0, dblValueOfSlider, 2);
            DrawSlider(piclstGCodeScrollbar, 4, 360, 0, dblValueOfSlider, 2);
            DrawSlider(piclstGCodeFilesScrollbar, 4, 360, 0, dblValueOfSlider, 2);
        }

        private void _spManager_NewSerialDataRecieved(object sender, SerialDataEventArgs e)
        {
            try
            {
                // marshal the received data onto the UI thread
                if (this.InvokeRequired)
                {
                    // Serial data arrives on a worker thread. The handler re-posts itself to the
                    // UI thread and returns, and the real work runs on the second call.
                    this.BeginInvoke(new EventHandler<SerialDataEventArgs>(_spManager_NewSerialDataRecieved), new object[] { sender, e });
                    return;
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Problems with serial port. this.BeginInvoke error in _spManager_NewSerialDataRecieved");
                return;
            }
            string strTotalLineRecd = "";
            string strIncomingData = System.Text.Encoding.ASCII.GetString(e.Data);

            // Marlin ends its lines with a bare line feed
            if (mintFirmware == 1)
            {
                // Marlin lines end in a bare line feed. They are widened to CR LF so the line
                // splitting below works for both firmwares.
                strIncomingData = strIncomingData.Replace("\n", "\r\n");
            }

            // Data is appended before any check, so a partial line stays buffered until the next
            // event brings the rest.
            mstrIncomingData = mstrIncomingData + strIncomingData;

            if (mintFormClosing == 1) { return; }
            if (mstrIncomingData.Length == 0) { return; }

            // The input is chopped into message lines delimited by crlf
            int intIndex = -1;
            intIndex = mstrIncomingData.IndexOf("\r\n", 0);
            if (mintFirmware ==1)
            {
                // The first Marlin data only triggers a single M115 request. It returns without
                // parsing, and whatever arrived stays in the buffer.
                if (mintRequestMarlineInfoFirstTime ==0) {
                    mintRequestMarlineInfoFirstTime = 1;
                    mstrLastCommandSent = "M115";
                    _spManager.SendCommandToSerialPort(mstrLastCommandSent);
                    return;
                } else if (mstrLastCommandSent == "M120")
                {
                    // M120 --Marlin Only------------------------------
                    mstrIncomingData = mstrIncomingData.Replace("\n", "\r\n");

                    // After M120 or M503 the whole buffer is shown at once and cleared, instead of
                    // being split into lines.
                    AddTotxtDataRecd(mstrIncomingData + "\r\n");
					mstrIncomingData = "";
                    wait(20);
                    return;                   
                } else if (mstrLastCommandSent == "M503") // Marlin only
                {
                    mstrIncomingData = mstrIncomingData.Replace("\n", "\r\n");
                    AddTotxtDataRecd(mstrIncomingData + "\r\n");
                    ProcessMarlinCommandsReceived(mstrIncomingData);
                    mstrIncomingData = "";
                    wait(20);
                    return;
                }
            }

            string remainingData = "";
            // Each pass takes one complete line from the front of the buffer. An unfinished tail
            // is kept for the next event.
            while (intIndex > -1)   // there is a crlf in the recieved message here at intIndex
            {
                if (mstrIncomingData.Length == 0) { return; }
                intIndex = mstrIncomingData.IndexOf("\r\n", 0);
                if (intIndex == -1) { return; };

                strTotalLineRecd = mstrIncomingData.Substring(0, intIndex);
                // the next message starts after the crlf of this one
                int intFindIndex = 0;
                intFindIndex = intIndex + 2;
                // If the line ends exactly at the end of the buffer, the buffer is emptied.
                // Otherwise only the text after the CR LF is kept.
                if (intFindIndex >= mstrIncomingData.Length)
                {
                    mstrIncomingData = "";
                    remainingData = "";
                }
                else
                {
                    remainingData = mstrIncomingData.Substring(intFindIndex, mstrIncomingData.Length - intFindIndex);
                    mstrIncomingData = remainingData;
                }
                if (strTotalLineRecd != "")
                {
                    if (mintFirmware == 0)
                    {
                        if (strTotalLineRecd.Substring(0, 1) == "<")
                        {
                            // A GRBL status report starts with '<' and must end with '>'. If it
                            // does not, it is put back in front of the rest and not processed on
                            // this pass.
                            if (!(strTotalLineRecd.Substring(strTotalLineRecd.Length - 1, 1) == ">"))
                            {
                                mstrIncomingData = (strTotalLineRecd + remainingData);
                                strTotalLineRecd = "";
                            }
                            else
                            {
                                // An "ok" directly after a complete status report is removed from
                                // the buffer, so it is never processed as a line of its own.
                                if (remainingData.Length >= 4 && remainingData.Substring(0, 4) == ("ok\r\n"))
                                {
                                    if (remainingData.Length == 4)
                                    {
                                        remainingData = "";
                                        mstrIncomingData = "";
                                    }
                                    else
                                    {
                                        mstrIncomingData = remainingData.Substring(4, remainingData.Length - 4);
                                    }
                                }
                                string strTempStatusMessage = mstrLastCommandSent;
                                ProcessMsgLineRecd(strTotalLineRecd);
                            }
                        }
                        else
                        {
                            ProcessMsgLineRecd(strTotalLineRecd);

                        }



                    }
                    else if (mintFirmware == 1)
                    {

                        // marlin ------------------
                        if (remainingData.Length >= 4 && remainingData.Substring(0, 4) == ("ok\r\n"))
                        {
                            if (remainingData.Length == 4)
                            {
                                remainingData = "";
                                mstrIncomingData = "";
                            }
                            else
                            {
                                mstrIncomingData = remainingData.Substring(4, remainingData.Length - 4);
                            }
                        }

                         lblXPos.Text = mstrMPosX;
                        lblYPos.Text = mstrMPosY;
                        lblZPos.Text = mstrMPosZ;
                        lblAPos.Text = mstrMPosA;

                        // DoEvents lets the position labels repaint before the Marlin reply is
                        // processed.
                        Application.DoEvents();
                        string strTempStatusMessage = mstrLastCommandSent;
                        ProcessMarlinCommandsReceived(strTotalLineRecd);
                        ProcessMsgLineRecd( strTotalLineRecd);

                    }

                   
                }
                // Code for cutting off the start of the text box when it gets too long
                int intMaxLength = 0;
                int intClippingTextLen = 0;
                intMaxLength = 60000;
                intClippingTextLen = 40000;
                // Once the log passes 60000 characters, its first 20000 characters are removed.
                if (this.txtDataRecd.TextLength > intMaxLength)
                {
                    this.txtDataRecd.Text = txtDataRecd.Text.Remove(0, (intMaxLength - intClippingTextLen));
                }

                if (mstrIncomingData == "") { break; }

                // The "'$' for help" banner means the controller has restarted. Streaming is
                // stopped and the rest of the buffer is dropped.
                if (mstrIncomingData.Contains("'$' for help"))
                {
                    // the controller was reset: stop streaming and drop the buffered data
                    StopRunningGCodeAndResetVars();


                    mstrIncomingData = "";
                }
                intIndex = mstrIncomingData.IndexOf("\r\n", 0);
            }
        }
    }
}
