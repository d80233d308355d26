/*
 * Handles the main form's menu commands and a group of smaller control events: firmware and
 * license switches, setup and machine-profile dialogs, spindle buttons, file deletion and
 * type-ahead search, G-code line search and stepping, theme texture and font pickers, an
 * encoder-strip drawing and an auto-level probing program. The handlers talk to each other through
 * the form's m-prefixed fields rather than through parameters. mintFirmware selects GRBL or Marlin
 * command spellings, mintUseMCode selects the macro folder and list over the G-code ones, and
 * mintSelectedGUIObjectTypeIndex selects which theme slot the pickers change. Machine commands go
 * out through ProcessGCodeCommandThenSend, and the search, stepping, position display and
 * last-position helpers all read lstGCode.
 */
using AForge.Imaging;
using AForge.Video;
using AForge.Video.DirectShow;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows.Forms;

namespace IxneRio
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Dispatches each menu click by comparing the clicked item's text, taken from
        /// sender.ToString(), against fixed captions. The camera, auto-level map and real-time draw
        /// entries match any caption containing their phrase, and the rest need an exact match, so
        /// renaming a menu caption silently disconnects its branch. The branches form one else-if
        /// chain, so only the first match runs.
        /// </summary>
        private void MenuItem_Click(object sender, EventArgs e)
        {
            string strMenuString = sender.ToString();

            if (strMenuString == "Run \"Image To SVG\" software by DrareDex.com (if installed)")
            {
                // Builds the converter's path under the 32-bit program files directory held in
                // mstrProgramFilesX86Dir. The program is started only if that file exists;
                // otherwise the user is offered its download page.
                string strFileExePath = mstrProgramFilesX86Dir + "\\IxneRio\\ImageToSVG.exe";
                if (File.Exists(strFileExePath) == true)
                {
                    Process p = new Process();
                    p.EnableRaisingEvents = false;
                    p.StartInfo.FileName = strFileExePath;
                    p.Start();
                }
                else
                {
                    var result = MessageBox.Show("Image To SVG software, by DrareDex.com is not installed. Would you like to visit the website to download it?", "Install ImageToSVG?", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        string strFileSpec = "http://www.cncsoftware.example/software/imagetosvg/";
                        // Starts a process whose file name is the web address itself, with no
                        // arguments.
                        Process p = new Process();
                        p.EnableRaisingEvents = false;
                        p.StartInfo.Arguments = "";
                        p.StartInfo.FileName = strFileSpec;
                        p.Start();
                    }
                }
            }

            else if (strMenuString == "Convert SVG Files to GCode Draw Format...")
            {
                var frmConvertSVGToGCodeDraw1 = new frmConvertSVGToGCodeDraw();
                frmConvertSVGToGCodeDraw1.ShowDialog();

                // intLoadDrawingFG stays 0 and is passed unchanged to LoadDrawing.
                int intLoadDrawingFG = 0;
                // Only when mintLoadDrawing is 1 after the dialog closes is the drawing list
                // reloaded and the entry whose text equals mstrDrawingToLoadFileNameNoExt selected
                // and loaded. The flag is then reset to 0, so a later run of the dialog does not
                // reload on its own.
                if (mintLoadDrawing == 1)
                {
                    RefreshDrawingFilesList();  // Load the new drawing list
                    // Clearing the selection first means nothing stays selected if no entry
                    // matches.
                    lstDrawingFiles.SelectedIndex = -1;

                    for (int i = 0; i < lstDrawingFiles.Items.Count; i++)
                    {
                        string s = lstDrawingFiles.Items[i].ToString();

                        if (lstDrawingFiles.Items[i].ToString() == mstrDrawingToLoadFileNameNoExt)
                        {
                            lstDrawingFiles.SelectedIndex = i;
                            LoadDrawing(intLoadDrawingFG);
                            break;
                        }
                    }

                    mintLoadDrawing = 0;
                }
            }

            else if (strMenuString == "\"Pimp Your Ride\" (F4 Next Color Scheme, F3 Previous Color Scheme)")
            {
                // Resets mintTab, moves to the next color scheme, reuses the draw-net mouse-down
                // handler with a null sender and arguments, then moves focus to the buffer count
                // box.
                mintTab = 0;
                GetNextColorScheme();
                picCNCDrawNet_MouseDown(null, null);
                txtGRBLBufferCount.Focus();
            }

            /******************** 
                Activation 
            ********************/

            else if (strMenuString == "Activate License")
            {
                ActivateLicense();
            }

            /******************** 
                Marlin or GRBL Only 
            ********************/

            else if (strMenuString == "Firmware: GRBL or Marlin")
            {
                // mintFirmware 0 means GRBL and 1 means Marlin, as the messages say. Confirming
                // writes the new value as a single digit to mstrFirmwareFilespec, overwriting the
                // file, and then closes the main form; the new mode applies only after a restart.
                // Any value other than 0 or 1 falls through both branches and nothing happens.
                if (mintFirmware == 0)
                {
                    DialogResult dialogResult = MessageBox.Show("DrareDex CNC is currently set to GRBL. \r\n\r\n Would you like to reset it to Marlin?", "", MessageBoxButtons.YesNo);
                    if (dialogResult == DialogResult.Yes)
                    {
                        mintFirmware = 1;
                        var streamWriter = new StreamWriter(mstrFirmwareFilespec);
                        streamWriter.Write(mintFirmware);
                        streamWriter.Close();
                        streamWriter.Dispose();

                        MessageBox.Show("DrareDex CNC will now close. Restart the program and it will be in Marlin mode.");
                        this.Close();
                    }
                }
                else if (mintFirmware == 1)
                {
                    DialogResult dialogResult = MessageBox.Show("DrareDex CNC is currently set to Marlin. \r\n\r\n Would you like to reset it to GRBL?", "", MessageBoxButtons.YesNo);
                    if (dialogResult == DialogResult.Yes)
                    {
                        mintFirmware = 0;
                        var streamWriter = new StreamWriter(mstrFirmwareFilespec);
                        streamWriter.Write(mintFirmware);
                        streamWriter.Close();
                        streamWriter.Dispose();

                        MessageBox.Show("DrareDex CNC will now close. Restart the program and it will be in GRBL mode.");
                        this.Close();
                    }
                }

            }

            else if (strMenuString == "Setup")
            {
                var frmSetup1 = new frmSetup();
                // The setup dialog is modal, so ProcessLeavingfrmSetup runs only after it closes.
                frmSetup1.ShowDialog();


                ProcessLeavingfrmSetup();
            }

            /******************** 
                GRBL Only 
            ********************/

            else if (strMenuString == "Machine Profile Settings")
            {
                // The settings are saved to the temporary file and mstrGRBLSettings is cleared
                // before the firmware check. Both steps therefore happen even under Marlin, where
                // the branch then returns without opening the profiles dialog.
                SaveGCodeSettings(mstrTempGCodeSettingsFileSpec);
                mstrGRBLSettings = "";

                if (mintFirmware == 1)
                {
                    return;
                }
                // The current spindle speed and bed size are copied from the text boxes into
                // fields before the dialog opens; Convert throws if any box is not a number.
                mintSpindleSpeed = Convert.ToInt32(this.txtSpindleSpeed.Text);
                mdblBedSizeWidth = Convert.ToDouble(this.txtDrawPanelWidth.Text);
                mdblBedSizeHeight = Convert.ToDouble(this.txtDrawPanelHeight.Text);

                var frmMachineProfiles1 = new frmMachineProfiles();
                frmMachineProfiles1.ShowDialog();
                wait(250);

                // When mintApplyMachineProfileSettings is 1, the field values, possibly changed,
                // are written back into the text boxes. The flag is cleared so a later run does
                // not re-apply them, setup data is saved, and the temporary settings file is
                // reloaded.
                if (mintApplyMachineProfileSettings == 1)
                {
                    this.txtDrawPanelWidth.Text = Convert.ToString(mdblBedSizeWidth);
                    this.txtDrawPanelHeight.Text = Convert.ToString(mdblBedSizeHeight);
                    this.txtSpindleSpeed.Text = mintSpindleSpeed.ToString();

                    mintApplyMachineProfileSettings = 0;

                    SaveSetupData();
                    LoadGCodeSettings(mstrTempGCodeSettingsFileSpec);

                    DrawBackground(picHelp, 8);

                    // Starts sending the settings list: mintSendListOfGRBLSettingsMode is set to
                    // 1, the first entry of mstrarrGRBLSettings is sent, and the index is left at
                    // 1, pointing at the next entry.
                    mintSendListOfGRBLSettingsMode = 1;
                    mintGRBLSettingsIndex = 0;
                    string strGRBLCommand = mstrarrGRBLSettings[mintGRBLSettingsIndex];
                    mintGRBLSettingsIndex++;

                    ProcessGCodeCommandThenSend(strGRBLCommand);
                }
            }

            else if (strMenuString.IndexOf("Camera Scene Setup") > -1)
            {
                // Centres the panel on the form. For example, a form 1200 wide with a panel 400
                // wide gives Left = (1200 - 400) / 2 = 400.
                pnlCameraSceneSetup.Left = (this.Width - pnlCameraSceneSetup.Width) / 2;
                pnlCameraSceneSetup.Top = (this.Height - pnlCameraSceneSetup.Height) / 2;
                pnlCameraSceneSetup.Visible = true;
                pnlCameraSceneSetup.BringToFront();

                LoadCameraScenesPanel();
            }

            else if (strMenuString.IndexOf("Create Auto-Level Height Map Using 4 Corner Method") > -1)
            {
                var frmGenerateAutoLevelHeightMapFrom4Corners1 = new frmGenerateAutoLevelHeightMapFrom4Corners();
                frmGenerateAutoLevelHeightMapFrom4Corners1.ShowDialog();
                frmGenerateAutoLevelHeightMapFrom4Corners1.Dispose();
            }

            /******************** 
                Real-Time Draw to GCode Run Mode
            ********************/

            else if (strMenuString.IndexOf("Real-Time Draw to GCode Run Mode") > -1)
            {
                // Real-time draw mode needs license level "7". Any other level shows an upgrade
                // message, restores txtCommand from mstrSettingsCmd and clears the cancel, pause
                // and running flags before returning.
                if (mstrLicenseLevel != "7")
                {
                    MessageBox.Show("To access this feature, please upgrade your license.");

                    txtCommand.Text = mstrSettingsCmd;
                    mintCancel = 0;
                    mintPause = 0;
                    mintRunningGCode = 0;
                    return;

                }
                // The two checks are separate ifs, but the first only shows a message and changes
                // nothing, so the toggle below runs only when no G-code is running.
                if (mintRunningGCode == 1)
                {
                    MessageBox.Show("You must stop the GCode currently running first.");
                }
                if (mintRunningGCode == 0)
                {
                    // Toggles mintRealTimeDrawMode between 0 and 1 and mirrors it in the menu
                    // item's check mark. Turning the mode off also sets mintDrawMode to 1.
                    if (mintRealTimeDrawMode == 0)
                    {
                        mintRealTimeDrawMode = 1;
                        ((ToolStripMenuItem)sender).Checked = true;
                    }
                    else if (mintRealTimeDrawMode == 1)
                    {
                        mintRealTimeDrawMode = 0;
                        mintDrawMode = 1;
                        ((ToolStripMenuItem)sender).Checked = false;
                    }
                }
            }

            /******************** 
                GRBL Only 
            ********************/
            else if (strMenuString == "GRBL Configuration Documentation")
            {
                // Each web-link branch clears the form-wide mstrTempGCodeFileSpec and passes it as
                // the empty argument string, then starts a process whose file name is the address.
                string strFileSpec = "https://github.com/gnea/grbl/wiki/Grbl-v1.1-Commands";
                mstrTempGCodeFileSpec = "";
                Process p = new Process();
                p.EnableRaisingEvents = false;
                p.StartInfo.Arguments = mstrTempGCodeFileSpec;
                p.StartInfo.FileName = strFileSpec;
                p.Start();
            }
            else if (strMenuString == "github.com to Download GRBL")
            {
                string strFileSpec = "https://github.com/gnea/grbl";
                mstrTempGCodeFileSpec = "";
                Process p = new Process();
                p.EnableRaisingEvents = false;
                p.StartInfo.Arguments = mstrTempGCodeFileSpec;
                p.StartInfo.FileName = strFileSpec;
                p.Start();
            }
            else if (strMenuString == "Camotics.org to Download Camotics for GCode Visualizer")
            {
                string strFileSpec = "http://camotics.org/download.html";
                mstrTempGCodeFileSpec = "";
                Process p = new Process();
                p.EnableRaisingEvents = false;
                p.StartInfo.Arguments = mstrTempGCodeFileSpec;
                p.StartInfo.FileName = strFileSpec;
                p.Start();
            }
            else if (strMenuString == "DrareDex CNC Website at draredex.com")
            {
                string strFileSpec = "http://www.cncsoftware.example/software/cnccontrol/";
                mstrTempGCodeFileSpec = "";
                Process p = new Process();
                p.EnableRaisingEvents = false;
                p.StartInfo.Arguments = mstrTempGCodeFileSpec;
                p.StartInfo.FileName = strFileSpec;
                p.Start();
            }

            /******************** 
                Generate Encoder Strip 
            ********************/

            else if (strMenuString == "Generate Optical Encoder Strip")
            {
                // The strip is drawn on a fresh bitmap the size of picDraw, cleared to the form's
                // background colour. It uses the form-level path, which is reset first so earlier
                // shapes are not filled again.
                Bitmap image5Temp = new Bitmap(picDraw.Width, picDraw.Height);
                Graphics g = Graphics.FromImage(image5Temp);
                g.Clear(this.BackColor);
                path.Reset();
                Brush brush222 = new SolidBrush(Color.Black);
                Pen penForegroundColor = new Pen(Color.Black, 1);


                Rectangle rect1;

                // Each marker is a 5 by 15 pixel cell: column c sits at x = 10 + c * 5 and row r
                // at y = 10 + r * 15.
                int intStartDrawX = 10;
                int intStartDrawY = 10;
                int intWidthOfMarker = 5;
                int intHeightOfMarker = 15;
                // Create full row
                int intIndex = 0;
                int intValue = 0;
                int intRow = 0;
                int intMaxWidth = 180; // maximum bar width

                int[] arrintValues = new int[300]; // Should be plenty when intMaxWidth = 180
                int intMaxNumberOfPairs = 10; // Should be plenty when intMaxWidth = 180
                // Row 0 fills every even column from 0 to 178. That gives 90 black cells
                // alternating with gaps, starting at x = 10, 20, 30.
                for (intIndex = 0; intIndex < intMaxWidth; intIndex = intIndex + 2)
                {
                    rect1 = new Rectangle(intStartDrawX + (intIndex * intWidthOfMarker), intStartDrawY + (intRow * intHeightOfMarker), intWidthOfMarker, intHeightOfMarker);
                    path.AddRectangle(rect1);
                }
                // Now for the stagered effect between first and second row, plot 8 sets of pairs
                int intBarWidth = 2;
                int intBarStart = 3;

                // Row 1 marks columns in pairs: step by intBarWidth and mark, step by intBarStart
                // and mark, then grow intBarStart by one. With width 2 and start 3 the marks fall
                // at 2 and 5, then 7 and 11, then 13 and 18. Once intBarStart passes 10 it drops
                // back to 2 and intBarWidth grows by one, wrapping from above 10 back to 1.
                intRow = 1;
                intIndex = 0;
                // Each pass adds at most 10 + 10 to an index that was below 180, so no index
                // reaches 200 and the 300-entry array stays in range. Marks at 180 or beyond are
                // set but not drawn by the loop below.
                while (intIndex < intMaxWidth)
                {
                    intIndex = intIndex + intBarWidth;
                    arrintValues[intIndex] = 1;

                    intIndex = intIndex + intBarStart;
                    arrintValues[intIndex] = 1;

                    intBarStart++;
                    if (intBarStart > intMaxNumberOfPairs)
                    {
                        intBarStart = 2; // keep shifting scheme alive when bars and gaps are wider
                        intBarWidth++;
                        if (intBarWidth > 10)
                        {

                            intBarWidth = 1; // keep shifting scheme alive when bars and gaps or wider
                        }
                    }
                }

                for (intIndex = 0; intIndex < intMaxWidth; intIndex++)
                {
                    if (arrintValues[intIndex] == 1)
                    {
                        rect1 = new Rectangle(intStartDrawX + (intIndex * intWidthOfMarker), intStartDrawY + (intRow * intHeightOfMarker), intWidthOfMarker, intHeightOfMarker);
                        path.AddRectangle(rect1);
                    }
                }

                // The rectangles of both rows are filled in one call, and the new bitmap then
                // replaces both bmppicDraw and picDraw's image.
                g.FillPath(brush222, path);
                bmppicDraw = image5Temp;
                picDraw.Image = image5Temp;
                g.Dispose();
                // The editor draws through the form's g, which must now draw on the new bitmap.
                this.g = Graphics.FromImage(bmppicDraw);
                this.g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                brush222.Dispose();
                penForegroundColor.Dispose();
            }
        }
        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }
        /// <summary>
        /// mRectSpindleButtons[0] is the off button and [1] the on button. Under GRBL they send M5
        /// and M3; under Marlin they send M107 and M106 with mintSpindleSpeed as S, so a speed of
        /// 200 gives "M106 S200". The command is put in txtCommand first, then sent through
        /// ProcessGCodeCommandThenSend. Clicks outside both rectangles do nothing.
        /// </summary>
        private void picSpindleButtons_MouseDown(Object sender, MouseEventArgs e)
        {
            Point apoint;
            apoint = default(Point);
            apoint.X = e.X;
            apoint.Y = e.Y;


            if (mintFirmware == 0) // GRBL
            {
                if (mRectSpindleButtons[0].Contains(apoint))
                {
                    txtCommand.Text = "M5";
                    ProcessGCodeCommandThenSend(txtCommand.Text);
                }
                else if (mRectSpindleButtons[1].Contains(apoint))
                {
                    txtCommand.Text = "M3";
                    ProcessGCodeCommandThenSend(txtCommand.Text);
                }
            }
            else if (mintFirmware == 1) // Marlin
            {
                if (mRectSpindleButtons[0].Contains(apoint))
                {
                    txtCommand.Text = "M107";
                    ProcessGCodeCommandThenSend(txtCommand.Text);
                }
                else if (mRectSpindleButtons[1].Contains(apoint))
                {
                    txtCommand.Text = "M106 S" + mintSpindleSpeed.ToString();
                    ProcessGCodeCommandThenSend(txtCommand.Text);
                }
            }
        }
        /// <summary>
        /// Opens the G-code files folder, or the macros folder when mintUseMCode is not 0, by
        /// starting a process with the directory as its file name.
        /// </summary>
        private void picOpenDir_Click(object sender, EventArgs e)
        {
            Process p = new Process();
            p.EnableRaisingEvents = false;
            p.StartInfo.Arguments = null;
            if (mintUseMCode == 0)
            {
                p.StartInfo.FileName = mstrGCodeFilesDir;
            }
            else
            {
                p.StartInfo.FileName = mstrMacrosFilesDir;
            }

            p.Start();
        }

        /// <summary>
        /// Deletes the selected file from disk in the G-code or macro folder, chosen by
        /// mintUseMCode. It then removes the file from the list and keeps the user's place.
        /// </summary>
        private void picDeleteFile_Click(object sender, EventArgs e)
        {

            string strPath = "";
            ListBox lstBox;
            if (mintUseMCode == 0)
            {
                strPath = mstrGCodeFilesDir;
                lstBox = lstGCodeFiles;
            }
            else
            {
                strPath = mstrMacrosFilesDir;
                lstBox = lstMacroFiles;
            }

            // With nothing selected the method returns before touching the disk.
            if (lstBox.SelectedItem == null)
            {
                return;
            }
            string strFileNameToReload = strPath + "\\" + lstBox.SelectedItem.ToString();
            int intSelectedIndex = lstBox.SelectedIndex;
            int topindex = lstBox.TopIndex;


            File.Delete(strFileNameToReload);
            lstBox.Items.RemoveAt(lstBox.SelectedIndex);

            // The selection stays at the same position, which now holds the next file, or moves to
            // the new last item. For example, deleting index 4 of 5 leaves 4 items and selects
            // index 3. If the list becomes empty, Count - 1 is -1, which clears the selection.
            if (intSelectedIndex < lstBox.Items.Count)
            {
                lstBox.SelectedIndex = intSelectedIndex;
            }
            else
            {
                lstBox.SelectedIndex = lstBox.Items.Count - 1;
            }

            int j = lstBox.Height / lstBox.ItemHeight;

            // The saved scroll position is restored only while it is below the new last index.
            if (topindex < (lstBox.Items.Count - 1))
            {
                lstBox.TopIndex = topindex;
            }
        }

        private void CboMaxGRBLBuffer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo index 0 gives a buffer limit of 1, index 4 a limit of 5.
            mintGUIGRBLBufferLimit = (cboGRBLBufferMax.SelectedIndex + 1);
        }

        private void BtnCalculateTimes_Click(object sender, EventArgs e)
        {
            // Times is 360 divided by the degrees, rounded by Convert.ToInt32, which rounds halves
            // to even; 7 degrees gives 51.43 and shows 51. Blank text is ignored, and non-numeric
            // text throws.
            if (txtRotateDegreesRepeater.Text.Trim() != "")
            {
                double intDegrees = Convert.ToDouble(txtRotateDegreesRepeater.Text.Trim());
                int intTimes = Convert.ToInt32(360 / intDegrees);
                txtRotateTimesRepeater.Text = intTimes.ToString();
            }
        }

        private void BtnCalculateDegrees_Click(object sender, EventArgs e)
        {
            // This is the reverse calculation: degrees is 360 divided by the times, rounded the
            // same way, so 7 times shows 51 degrees and 8 times shows 45.
            if (txtRotateTimesRepeater.Text.Trim() != "")
            {
                double intTimes = Convert.ToDouble(txtRotateTimesRepeater.Text.Trim());
                int intDegrees = Convert.ToInt32(360 / intTimes);
                txtRotateDegreesRepeater.Text = intDegrees.ToString();
            }
        }

        private void lstTexture_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns at once while mintLoadingColorScheme is 1, so selection changes made while a
            // scheme loads do not overwrite texture slots.
            if (mintLoadingColorScheme == 1)
            {
                return;
            }

            // mintSelectedGUIObjectTypeIndex picks the slot in mstrGUIControlTextureFileSpec, and
            // RedrawGUIObjects then repaints for that index.
            int intIndex = mintSelectedGUIObjectTypeIndex;

            // For a window, the chosen texture goes to slots 0 to 7 and to slot 9. It goes to slot
            // 8 only while mintShiftKeyDown is 1, and to slot 10 only while Alt is held; Keys.Menu
            // is the Alt key.
            if (intIndex == 9)  // if a window, apply to all controls
            {
                for (int i = 0; i < 8; i++)
                {
                    mstrGUIControlTextureFileSpec[i] = mstrarrTextureFileSpecList[lstTexture.SelectedIndex];
                }
                if (mintShiftKeyDown == 1)
                {
                    mstrGUIControlTextureFileSpec[8] = mstrarrTextureFileSpecList[lstTexture.SelectedIndex];
                }
                mstrGUIControlTextureFileSpec[9] = mstrarrTextureFileSpecList[lstTexture.SelectedIndex];

                if (IsKeyPushedDown(Keys.Menu) == true)
                {
                    mstrGUIControlTextureFileSpec[10] = mstrarrTextureFileSpecList[lstTexture.SelectedIndex];
                }
            }
            else if (intIndex == 10)  // if an alert, apply to just the alert texture.
            {
                mstrGUIControlTextureFileSpec[intIndex] = mstrarrTextureFileSpecList[lstTexture.SelectedIndex];
            }
            else
            {
                mstrGUIControlTextureFileSpec[intIndex] = mstrarrTextureFileSpecList[lstTexture.SelectedIndex];
            }

            RedrawGUIObjects(intIndex);
        }
        private void Label14_Click(object sender, EventArgs e) { }

        private void LblTImeOnBrowserPanel_Click(object sender, EventArgs e) { }

        private void LblAMPM_Click(object sender, EventArgs e) { }
        private void lstFonts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mintLoadingColorScheme == 1)
            {
                return;
            }

            int intIndex = mintSelectedGUIObjectTypeIndex;

            // mFontFamily is offset by 5, so object index 0 uses entry 5 and the alert index 10
            // uses entry 15. This assignment runs for every index, including the alert.
            mFontFamily[5 + intIndex] = mAppFonts.Families[lstFonts.SelectedIndex];
            if (intIndex == 9)  // if a window, apply to all controls
            {
                // For a window, the names for slots 0 to 9 are all set from the chosen entry. The
                // alert branch below changes no name and triggers no redraw.
                for (int i = 0; i < (10); i++)
                {
                    mstrFN[i] = lstFonts.Items[lstFonts.SelectedIndex].ToString();
                }
                RedrawGUIObjects(intIndex);
            }
            else if (intIndex == 10)  // if an alert, do nothing, it uses message box, which is default windows font
            {

            }
            else
            {
                mstrFN[intIndex] = lstFonts.Items[lstFonts.SelectedIndex].ToString();
                RedrawGUIObjects(intIndex);
            }
        }
        private void LblEndDesc_Click(object sender, EventArgs e) { }
        private void FrmMain_Activated(object sender, EventArgs e)
        {
            // Activation clears the Ctrl, Shift and Alt flags and hides their indicators, because
            // a key released while another window had focus never reaches this form. mintArcX1 is
            // also reset to -1.
            mintControlKeyDown = 0;
            lblCtrl.Visible = false;
            mintShiftKeyDown = 0;
            lblShift.Visible = false;
            mintArcX1 = -1;

            mintAltKeyDown = 0;
            lblAlt.Visible = false;
        }

        private void lstFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            int intIndex = mintSelectedGUIObjectTypeIndex;

            // Stores the chosen size for the selected object type; Convert throws if the entry is
            // not a whole number. The redraw is skipped while mintFormLoading is non-zero.
            mintFS[intIndex] = Convert.ToInt32(lstFontSize.Items[lstFontSize.SelectedIndex].ToString());

            if (mintFormLoading == 0)
            {
                RedrawGUIObjects(intIndex);
            }

        }
        private void LstGCodeFiles_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void LstGCodeFiles_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Type-ahead search: characters typed less than a second apart are appended to
            // _searchString, and the first item whose lower-cased text starts with that string is
            // selected. A gap of a second or more starts a fresh string, so typing "t" then "e"
            // quickly selects the first item starting with "te". Marking the event handled stops
            // the list box's own single-letter search from moving the selection again.
            DateTime now = DateTime.Now;
            TimeSpan timeSinceLastKeyPress = now - _lastKeyPress;

            // Clear the search string if we're still within the time frame
            // allowed
            if (timeSinceLastKeyPress.TotalSeconds >= 1)
            {
                _searchString = string.Empty;
            }
            // Add the current character to the search string we're building
            // up
            _searchString = _searchString + e.KeyChar;

            // Attempt to find the first item matching the search string
            var matchedItem = lstGCodeFiles.Items.Cast<object>()
                .Select(t => t.ToString())
                .Where(item => item.ToLower().StartsWith(_searchString))
                .FirstOrDefault();

            // If we found one then set that item as selected
            if (!string.IsNullOrEmpty(matchedItem))
            {
                lstGCodeFiles.SelectedItem = matchedItem;
            }
            // Store the time of this last keypress
            _lastKeyPress = now;

            // Marked the KeyPress event as handled
            e.Handled = true;

        }

        private void LstDrawingFiles_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Uses the same type-ahead as the G-code list, but with a 1.5 second window. Both
            // lists share _searchString and _lastKeyPress, so quick typing that moves between them
            // continues one string. The selection is cleared before the match is set.
            DateTime now = DateTime.Now;
            TimeSpan timeSinceLastKeyPress = now - _lastKeyPress;

            // Clear the search string if we're still within the time frame
            // allowed
            if (timeSinceLastKeyPress.TotalSeconds >= 1.5)
            {
                _searchString = string.Empty;
            }
            // Add the current character to the search string we're building
            // up
            _searchString = _searchString + e.KeyChar;

            // Attempt to find the first item matching the search string
            var matchedItem = lstDrawingFiles.Items.Cast<object>()
                .Select(t => t.ToString())
                .Where(item => item.ToLower().StartsWith(_searchString))
                .FirstOrDefault();

            // If we found one then set that item as selected
            if (!string.IsNullOrEmpty(matchedItem))
            {
                lstDrawingFiles.SelectedIndex = -1;
                lstDrawingFiles.SelectedItem = matchedItem;
            }
            // Store the time of this last keypress
            _lastKeyPress = now;

            // Marked the KeyPress event as handled
            e.Handled = true;

        }

        private void LstGCodeFiles_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicking the list clears mstrKeyDownStringForListBoxSearch; the _searchString used
            // by the key-press search is left as it is.
            mstrKeyDownStringForListBoxSearch = "";
        }
        private void LstGCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the 1-based position, so index 0 of 120 lines reads "GCode: 1 / 120". It also
            // moves the progress bar to the index, clamped to Maximum because a ProgressBar throws
            // if Value is set above it.
            if (lstGCode.SelectedIndex > -1)
            {
                lblGCodeLineIndexAndCount.Text = "GCode: " + (lstGCode.SelectedIndex + 1).ToString() + " / " + lstGCode.Items.Count.ToString();

                if (lstGCode.SelectedIndex < progressBarRunGCode.Maximum)
                {
                    progressBarRunGCode.Value = lstGCode.SelectedIndex;
                }
                else
                {
                    progressBarRunGCode.Value = progressBarRunGCode.Maximum;
                }
            }
        }
        private void picSearch_MouseDown(Object sender, MouseEventArgs e)
        {
            // Text starting with "LINE" in any case and longer than four characters jumps to a
            // line. Colons are removed from the box and the rest is parsed, so "line:25" selects
            // index 25, the 26th entry. An index not below the item count is ignored, and
            // non-numeric text throws.
            if (txtCommand.Text.Length > 4)
            {
                if (txtCommand.Text.Substring(0, 4).ToUpper() == "LINE")
                {
                    txtCommand.Text = txtCommand.Text.Replace(":", "");
                    int intNewIndex = Convert.ToInt32(txtCommand.Text.Substring(4, txtCommand.Text.Length - 4));
                    if (intNewIndex < lstGCode.Items.Count)
                    {
                        lstGCode.SelectedIndex = intNewIndex;
                    }
                    return;
                }
            }

            // Any other text is a case-insensitive substring search. It starts after the current
            // line, or at the top while Ctrl is held, and if nothing matches it wraps to search
            // from the top up to and including the current line. With no selection, SelectedIndex
            // is -1, so the first pass starts at 0 and the wrap pass checks nothing.
            int intFound = 0;
            int intStartIndex = 0;


            if (mintControlKeyDown == 1)
            {
                intStartIndex = 0;
            }
            else
            {
                intStartIndex = lstGCode.SelectedIndex + 1;
            }

            for (int i = intStartIndex; i < lstGCode.Items.Count; i++)
            {
                if (lstGCode.Items[i].ToString().ToUpper().Contains(txtCommand.Text.ToUpper()))
                {
                    lstGCode.SelectedIndex = i;
                    intFound = 1;
                    break;
                }
            }
            if (intFound == 0)
            {
                for (int i = 0; i < (lstGCode.SelectedIndex + 1); i++)
                {
                    if (lstGCode.Items[i].ToString().ToUpper().Contains(txtCommand.Text.ToUpper()))
                    {
                        lstGCode.SelectedIndex = i;
                        intFound = 1;
                        break;
                    }
                }
            }
        }

        private void picPrevNextObject_MouseDown(Object sender, MouseEventArgs e)
        {
            // The toolbar is split into 12 equal columns, and only column 0 (previous) and column
            // 1 (next) act. On a toolbar 600 pixels wide each column is 50 pixels, so a click at X
            // 70 falls in column 1.
            int intYPart = 1;
            int intPartNumberOfToolbar = 12;
            int intH = Convert.ToInt32(Math.Truncate((double)(picQuickCommandsToolbar.Height) / (double)(intYPart)));
            int intW = Convert.ToInt32(Math.Truncate((double)(picQuickCommandsToolbar.Width) / (double)(intPartNumberOfToolbar)));
            int intPart = Convert.ToInt32(Math.Truncate((double)(e.X / intW)));
            string strLine = "";


            if (intPart == 0) // previous object
            {

                // Scans upward from the line before the selection. A line counts as a stop when it
                // contains M5 or "G01 Z" but no "Z-". The scan selects the first such line; if
                // none is found, the selection is unchanged.
                for (int i = (lstGCode.SelectedIndex - 1); i >= 0; i--)
                {
                    strLine = lstGCode.Items[i].ToString().ToUpper();
                    if (strLine.Contains("M5") || strLine.Contains("G01 Z"))
                    {
                        if (strLine.Contains("Z-") == false)
                        {
                            lstGCode.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            else if (intPart == 1) // next object
            {
                // Applies the same test while scanning downward from the line after the selection.
                for (int i = (lstGCode.SelectedIndex + 1); i < lstGCode.Items.Count; i++)
                {
                    strLine = lstGCode.Items[i].ToString().ToUpper();
                    if (strLine.Contains("M5") || strLine.Contains("G01 Z"))
                    {
                        if (strLine.Contains("Z-") == false)
                        {
                            lstGCode.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
        }
        private void pnlHelp_Paint(object sender, PaintEventArgs e) { }

        private void picGenAutoLevelGCode_Click(object sender, EventArgs e)
        {
            // Generates a probing program for an auto-level height map and writes it to
            // AutoLevelProcedure.ngc in the macros folder. It then loads that program as the
            // current macro and resizes the map panel to fit the grid.
            mintAutoLevelMapDotIndex = 0;
            string strGCode = "";
            double dblSafeZUp = 5;
            double dblZHeightAtTimeZero = -0.7;
            double dblMotorSpeedForZ = Convert.ToDouble(txtMotorSpeedZ.Text);
            double dblMotorSpeedForZStart = Convert.ToDouble(txtMotorSpeedZ.Text);
            int intZDownProbeFeedRate = Convert.ToInt32(txtZDownProbeFeedRate.Text);
            double dblStartSlowingDownAtProbeZHeight = Convert.ToDouble(txtZStartSlowingDownAtHeight.Text);

            int intXYMotorSpeed = Convert.ToInt32(txtMotorSpeedX.Text);
            int intXYMotorSpeedAngle = Convert.ToInt32(intXYMotorSpeed * .7);

            //These are from 0,0 while not in Relative G91 mode in GRBL.

            for (int i = 0; i < mintAutoLevelMapDotCount; i++) // Reset array to 0 so we can calculate remaining size on new map generation in real-time
            {
                // The clearing uses the dot count from the previous map, because the new count is
                // set only further down.
                mdblAutoLevelMapOfZHeights[i] = 0;
            }

            if (this.txtAutoLevelMapWidth.Text.Trim() == "")
            {
                MessageBox.Show("Enter an AutoLevel Map Width first.");
                return;
            }

            if (this.txtAutoLevelMapHeight.Text.Trim() == "")
            {
                MessageBox.Show("Enter an AutoLevel Map Height first.");
                return;
            }

            // Convert throws on non-numeric input; the blank checks above cover only the width and
            // height boxes.
            mintAutoLevelMapWidthInGCode = Convert.ToInt32(this.txtAutoLevelMapWidth.Text);
            mintAutoLevelMapHeightInGCode = Convert.ToInt32(this.txtAutoLevelMapHeight.Text);

            mintNumberOfAutoLevelPointsX = Convert.ToInt32(this.txtNumberOfAutoLevelPointsX.Text);
            mintNumberOfAutoLevelPointsY = Convert.ToInt32(this.txtNumberOfAutoLevelPointsY.Text);

            if (mintNumberOfAutoLevelPointsX <= 1 || mintNumberOfAutoLevelPointsY <= 1)
            {
                MessageBox.Show("There must be at least 2 AutoLevel Probe Points for both X or Y axes in the Z Height Map");
                return;
            }

            // Probe spacing is the width divided by (points - 1) in integer arithmetic. A width of
            // 100 with 5 points gives 25, probing X at 0, 25, 50, 75 and 100; with 4 points it
            // gives 33, so the last probe sits at 99.
            mintAutoLevelGridSquareWidthInGCode = Convert.ToInt32(mintAutoLevelMapWidthInGCode / (mintNumberOfAutoLevelPointsX - 1));
            mintAutoLevelGridSquareHeightInGCode = Convert.ToInt32(mintAutoLevelMapHeightInGCode / (mintNumberOfAutoLevelPointsY - 1));

            mintAutoLevelMapDotCount = mintNumberOfAutoLevelPointsX * mintNumberOfAutoLevelPointsY;

            // The panel is first made square, as wide as the form from picGCodeMCode's left edge.
            // Each on-screen cell is that size divided by the point count and rounded, and the
            // panel is then resized to whole cells plus the close button's height. For example,
            // 500 pixels over 3 points gives cells of 167 and a width of 501.
            pnlAutoLevelZHeightMap.Width = this.Width - picGCodeMCode.Left;
            pnlAutoLevelZHeightMap.Height = pnlAutoLevelZHeightMap.Width;

            mintAutoLevelGridSquareWidthOnScreen = Convert.ToInt32((double)pnlAutoLevelZHeightMap.Size.Width / (double)mintNumberOfAutoLevelPointsX);
            mintAutoLevelGridSquareHeightOnScreen = Convert.ToInt32((double)pnlAutoLevelZHeightMap.Size.Height / (double)mintNumberOfAutoLevelPointsY);

            int intX = mintAutoLevelGridSquareWidthOnScreen * mintNumberOfAutoLevelPointsX;
            int intY = mintAutoLevelGridSquareHeightOnScreen * mintNumberOfAutoLevelPointsY;

            pnlAutoLevelZHeightMap.Width = intX;
            pnlAutoLevelZHeightMap.Height = intY + picCloseAutoLevelZHeightMapPanel.Height;

            picAutoLevelZHeightMap.Top = 0;
            picAutoLevelZHeightMap.Left = 0;
            picAutoLevelZHeightMap.Width = pnlAutoLevelZHeightMap.Width;
            picAutoLevelZHeightMap.Height = pnlAutoLevelZHeightMap.Height;

            double dblX = 0;
            double dblY = 0;
            int intIndex = 0;
            this.txtGCode.Text = "";
            this.txtHelp.Text = "";

            int intPos = 0;


            // G90 puts the program in absolute mode, so every coordinate below is measured from
            // the work origin.
            strGCode = "G90" + "\r\n";
            int intFeedRate = 0;

            for (int j = 0; j < mintNumberOfAutoLevelPointsY; j++)
            {
                for (int i = 0; i < mintNumberOfAutoLevelPointsX; i++)
                {
                    // Points are visited row by row and numbered j * pointsX + i, so with 3 points
                    // per row the point at column 1 of row 2 is number 7.
                    intIndex = (j * mintNumberOfAutoLevelPointsX) + i;
                    dblX = i * mintAutoLevelGridSquareWidthInGCode;
                    dblY = j * mintAutoLevelGridSquareHeightInGCode;

                    // Each point raises to Z 5 at the Z speed, moves in X and Y, and descends at
                    // the Z speed to the slow-down height. It then probes with G38.2 toward Z -0.7
                    // at the probe feed rate and dwells 0.4 seconds with G04 P.4. InvariantCulture
                    // keeps a decimal point in the numbers whatever the system locale.
                    strGCode = strGCode + "G01 Z" + dblSafeZUp.ToString(CultureInfo.InvariantCulture) + " F" + dblMotorSpeedForZ.ToString(CultureInfo.InvariantCulture) + "\r\n";

                    // The first move of each row uses 70 percent of the X/Y speed, capped at
                    // mintMaxDiagonalFeedRate: a speed of 1000 gives 700, lowered further if the
                    // cap is smaller. Every other move uses the full X/Y speed.
                    if (i == 0)
                    {
                        if (intXYMotorSpeedAngle > mintMaxDiagonalFeedRate)
                        {
                            intFeedRate = mintMaxDiagonalFeedRate;
                        }
                        else
                        {
                            intFeedRate = intXYMotorSpeedAngle;
                        }
                    }
                    else
                    {
                        intFeedRate = intXYMotorSpeed;
                    }

                    strGCode = strGCode + "G01 X" + dblX.ToString(CultureInfo.InvariantCulture) + " Y" + dblY.ToString(CultureInfo.InvariantCulture) + " F" + intFeedRate.ToString() + "   (Probe Point: " + intIndex.ToString() + ")\r\n";

                    strGCode = strGCode + "G01 Z" + dblStartSlowingDownAtProbeZHeight.ToString(CultureInfo.InvariantCulture) + " F" + dblMotorSpeedForZStart.ToString(CultureInfo.InvariantCulture) + "\r\n";

                    strGCode = strGCode + "G38.2 Z" + dblZHeightAtTimeZero.ToString(CultureInfo.InvariantCulture) + " F" + intZDownProbeFeedRate.ToString() + "\r\n";

                    strGCode = strGCode + "G04 P." + "4" + "\r\n";

                    intPos++;
                }
            }

            // After the last point the program raises to Z 5 and returns to X0 Y0 at the same
            // capped reduced feed.
            strGCode = strGCode + "G01 Z" + 5.ToString() + " F" + dblMotorSpeedForZ.ToString(CultureInfo.InvariantCulture) + "\r\n";

            if (intXYMotorSpeedAngle > mintMaxDiagonalFeedRate)
            {
                intFeedRate = mintMaxDiagonalFeedRate;
            }
            else
            {
                intFeedRate = intXYMotorSpeedAngle;
            }
            strGCode = strGCode + "G01 X0 Y0 F" + intFeedRate.ToString() + "\r\n";

            // Writing overwrites any earlier AutoLevelProcedure.ngc. The method then switches to
            // macro mode, shows the program in txtMCode and passes it to Text2List with mode 1
            // before saving the auto-level settings.
            StreamWriter streamWriter = new StreamWriter(mstrMacrosFilesDir + "\\AutoLevelProcedure.ngc");
            streamWriter.Write(strGCode);
            streamWriter.Close();
            streamWriter.Dispose();
            mintUseMCode = 1;
            txtMCode.Text = strGCode;
            Text2List(strGCode, 1);

            SaveAutoLevelSettings();

            DrawBackground(picGCodeMCode, 6);
            RefreshView();
        }

        private void picCaptureAutoLevel_Click(object sender, EventArgs e)
        {
            // Toggles capture mode. Turning it on switches auto-level off, sets
            // mintShowRealGCodeInTextbox to 2, draws the height map and shows its panel; turning
            // it off hides the panel. The dot index restarts at 0 either way, and both buttons are
            // redrawn afterwards.
            mintAutoLevelMapDotIndex = 0;
            if (mintCaptureAutoLevelMode == 0)
            {
                mintCaptureAutoLevelMode = 1;
                mintAutoLevelOnOff = 0;
                mintShowRealGCodeInTextbox = 2;
                this.DrawBackground(picAutoLevelZHeightMap, 11);
                pnlAutoLevelZHeightMap.Visible = true;
                pnlAutoLevelZHeightMap.BringToFront();
            }
            else
            {
                mintCaptureAutoLevelMode = 0;
                pnlAutoLevelZHeightMap.Visible = false;
            }
            DrawButton(picChkAutoLevelOnOff, 0, 0, 0, 7, 0, 1, 15);
            DrawButton(picCaptureAutoLevel, 0, 0, 0, 7, 0, 1, 14);
        }

        private void picCloseAutoLevelPanel_Click(object sender, EventArgs e)
        {
            pnlAutoLevel.Visible = false;
        }

        private void picCloseBatchJoblPanel_Click(object sender, EventArgs e)
        {
            // Clears the batch flag, hides the panel and sends it behind other controls.
            mintBatchModePanelOnOff = 0;
            pnlBatchJob.Visible = false;
            pnlBatchJob.SendToBack();
        }

        private void GetLastXYInlstGcode(out double LastX, out double LastY)
        {
            // Finds the last X and the last Y of the loaded program independently by scanning from
            // the bottom. After "G01 X10 Y5" followed by "G01 Y7", Y is 7 from the last line and X
            // is 10 from the line before. The value -9999 marks a missing coordinate, both from
            // the parser and in the results. The scan stops once both are found, and an axis never
            // found is returned as -9999.
            double intHold1 = 0;
            double intHold2 = 0;
            double intHold3 = 0;
            double dblLastX = -9999;
            double dblLastY = -9999;
            for (int i = lstGCode.Items.Count - 1; i >= 0; i--)
            {
                string strLine = lstGCode.Items[i].ToString();

                GetXYZFromGCodeWithNegative1ReturnsForNoVariable(strLine, out intHold1, out intHold2, out intHold3);

                if (dblLastX == -9999)
                {
                    if (intHold1 != -9999)
                    {
                        dblLastX = intHold1;
                    }
                }
                if (dblLastY == -9999)
                {
                    if (intHold2 != -9999)
                    {
                        dblLastY = intHold2;
                    }
                }

                if ((dblLastX != -9999) && (dblLastY != -9999))
                {
                    break;
                }
            }
            LastX = dblLastX;
            LastY = dblLastY;
        }

    }
}
