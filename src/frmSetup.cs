/*
 * Lets the user choose the G-code folder for GRBL and for Marlin, set three on/off options, and
 * add or remove named cameras, all held in static fields and files that frmMain owns. Load copies
 * the directories file and frmMain's flags into the controls. Save writes the directories file,
 * has frmMain work out the folder again, copies it into the GRBL machine profile, sets the option
 * flags and raises the flags that frmMain acts on once the form closes. Camera changes go through
 * SaveCameras as soon as they are made, whether or not Save is clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;  //Must import to use File class
using System.Drawing;
using System.ComponentModel;

namespace IxneRio
{
    public class frmSetup : Form
    {
        private IContainer components = null;
        // Index 0 is GRBL and 1 is Marlin. The four folder boxes follow the lines of the
        // directories file: GRBL folder 1 and 2, then Marlin folder 1 and 2.
        private Label[] lblarrGCodeFilesDir = new Label[2];
        /// <summary>
        /// Each combo holds three items in a fixed order (default, Folder 1, Folder 2), so its
        /// SelectedIndex is the very number written to the directories file and read back from it.
        /// </summary>
        private ComboBox[] cboarrGCodeFilesDir = new ComboBox[2];
        private TextBox[] txtarrGCodeFilesDir = new TextBox[4];
        /// <summary>
        /// Each button's Tag holds its box index, 0 to 3, which the single shared click handler
        /// uses to find its text box and its firmware's combo.
        /// </summary>
        private Button[] btnarrBrowseGCodeFilesDir = new Button[4];
        private CheckBox chkHide4thAxis;
        private CheckBox chkShowNitroPanel;
        private CheckBox chkSendGRBLSettingsOnStartup;
        private Label lblCameras;
        private ListBox lstCameras;
        private TextBox txtCameraName;
        private ComboBox cboCameraDevice;
        private Button btnAddCamera;
        private Button btnRemoveCamera;
        private Button btnSaveSetup;

        private void btnBrowseGCodeFilesDir_Click(object sender, EventArgs e)
        {
            // The Tag was set to the int i in InitializeComponent, so this gives back the box
            // index 0 to 3.
            int intIndex = Convert.ToInt32(((Button)sender).Tag);
            FolderBrowserDialog fbdGCodeFilesDir = new FolderBrowserDialog();
            fbdGCodeFilesDir.SelectedPath = txtarrGCodeFilesDir[intIndex].Text;
            // On cancel, neither the box nor the combo changes.
            if (fbdGCodeFilesDir.ShowDialog() == DialogResult.OK)
            {
                txtarrGCodeFilesDir[intIndex].Text = fbdGCodeFilesDir.SelectedPath;
                // The folder just picked becomes the one in use for its firmware. For example,
                // box 3 (Marlin folder 2) sets the Marlin choice to 2.
                cboarrGCodeFilesDir[intIndex / 2].SelectedIndex = (intIndex % 2) + 1;
            }
        }

        private void btnSaveSetup_Click(object sender, EventArgs e)
        {
            // Kept so that the refresh flag below is raised only when the folder in use actually
            // changes, not whenever the file is rewritten.
            string strOldGCodeFilesDir = frmMain.mstrGCodeFilesDir;

            // Six lines, in the order GetGCodeFilesDir reads them: the four folders, then the
            // GRBL and the Marlin choice (0 = default folder, 1 or 2 = folder line).
            string[] strarrGCodeFilesDirs = new string[6];
            for (int i = 0; i < 4; i++)
            {
                strarrGCodeFilesDirs[i] = txtarrGCodeFilesDir[i].Text;
            }
            // Load expects these two lines to be whole numbers from 0 to 2, since it parses them
            // with Convert.ToInt32 and assigns them straight to SelectedIndex.
            strarrGCodeFilesDirs[4] = cboarrGCodeFilesDir[0].SelectedIndex.ToString();
            strarrGCodeFilesDirs[5] = cboarrGCodeFilesDir[1].SelectedIndex.ToString();
            // Each line ends in CRLF, the last one included, so Load's ReadAllLines gets exactly
            // these six lines back.
            File.WriteAllText(frmMain.mstrGCodeFilesDirectoriesFileSpec, String.Join("\r\n", strarrGCodeFilesDirs) + "\r\n");

            // This must come after the file is written, because the folder it works out comes from
            // the lines just saved.
            frmMain.GetGCodeFilesDir();
            if (frmMain.mstrGCodeFilesDir != strOldGCodeFilesDir)
            {
                // Load reset this flag to 0, so it stays 0 when the folder in use is unchanged.
                frmMain.mintRefreshGCodeFilesAfterClosingfrmSetup = 1;
            }

            // For GRBL, LoadMachineProfile sets the G-code folder again from the profile at
            // start-up, so the profile's "GCode Files Directory" line (line 5) is kept the same as
            // the folder chosen here.
            if (frmMain.mintFirmware == 0)
            {
                // Every other line is written back unchanged, joined with CRLF and given a final
                // CRLF.
                string[] strarrMachineProfile = File.ReadAllLines(frmMain.mstrMachineProfileFileSpec);
                strarrMachineProfile[5] = "GCode Files Directory = " + frmMain.mstrGCodeFilesDir;
                File.WriteAllText(frmMain.mstrMachineProfileFileSpec, String.Join("\r\n", strarrMachineProfile) + "\r\n");
            }

            // The check boxes map onto frmMain's integer flags, with checked as 1 and unchecked as
            // 0.
            frmMain.mintHide4thAxis = chkHide4thAxis.Checked ? 1 : 0;
            frmMain.mintShowNitroPanel = chkShowNitroPanel.Checked ? 1 : 0;
            frmMain.mintSendGRBLSettingsOnStartup = chkSendGRBLSettingsOnStartup.Checked ? 1 : 0;

            // ProcessLeavingfrmSetup saves the setup data and redraws once the form is closed.
            frmMain.mintSaveCNCSettingsAfterLeavingSetupForm = 1;
            this.Close();
        }

        private void btnAddCamera_Click(object sender, EventArgs e)
        {
            // Load filled this combo in the same order as mstrDeviceCameraName, so the combo index
            // also indexes that array and mstrDeviceCameraMoniker.
            int intDevice = cboCameraDevice.SelectedIndex;
            // Nothing is added unless a device is selected and the trimmed name is not blank.
            if (intDevice < 0 || txtCameraName.Text.Trim() == "")
            {
                return;
            }

            // The new camera takes the slot just after the last one in use, in each of frmMain's
            // parallel camera arrays.
            int intCamera = frmMain.mintCameraCount;
            frmMain.mstrCameraName[intCamera] = txtCameraName.Text.Trim();
            frmMain.mstrCameraDeviceNameSelected[intCamera] = frmMain.mstrDeviceCameraName[intDevice];
            frmMain.mstrCameraMoniker[intCamera] = frmMain.mstrDeviceCameraMoniker[intDevice];
            frmMain.mintCameraCount = frmMain.mintCameraCount + 1;

            // The camera list is saved at once; ProcessLeavingfrmSetup reloads it on closing.
            frmMain.SaveCameras();

            // The start reads a name line and six computer-vision settings for each camera
            // (LoadCameraCVSettingsPanel), so the new camera gets them too, at the values the
            // shipped cameras start from.
            List<string> lstCVSettings = new List<string>();
            if (File.Exists(frmMain.mstrComputerVisionSettingsFileSpec))
            {
                // Keeps seven lines for each camera already present and drops anything after them;
                // with two cameras, for example, the first 14 lines are kept.
                lstCVSettings.AddRange(File.ReadAllLines(frmMain.mstrComputerVisionSettingsFileSpec).Take(intCamera * 7));
            }
            // Adds blocks of seven lines until there is one per camera: a name, then the six
            // starting values. Count / 7 is the index of the block being added, so a missing or
            // short file also gets padding for earlier cameras, each under its own name. With
            // three cameras and a 7-line file, blocks for cameras 1 and 2 are added.
            while (lstCVSettings.Count < frmMain.mintCameraCount * 7)
            {
                lstCVSettings.Add(frmMain.mstrCameraName[lstCVSettings.Count / 7]);
                lstCVSettings.AddRange(new string[] { "20", "200", "50", "30", "22", "85" });
            }
            File.WriteAllLines(frmMain.mstrComputerVisionSettingsFileSpec, lstCVSettings);
            RefreshCameraList();
        }

        private void btnRemoveCamera_Click(object sender, EventArgs e)
        {
            // A list index equals a camera index, because RefreshCameraList adds the cameras in
            // array order.
            int intCamera = lstCameras.SelectedIndex;
            if (intCamera < 0)
            {
                return;
            }

            // The cameras after the removed one move up one place.
            for (int i = intCamera; i < frmMain.mintCameraCount - 1; i++)
            {
                frmMain.mstrCameraName[i] = frmMain.mstrCameraName[i + 1];
                frmMain.mstrCameraDeviceNameSelected[i] = frmMain.mstrCameraDeviceNameSelected[i + 1];
                frmMain.mstrCameraMoniker[i] = frmMain.mstrCameraMoniker[i + 1];
                frmMain.mintCameraAvailable[i] = frmMain.mintCameraAvailable[i + 1];
                frmMain.mintCameraDeviceIndex[i] = frmMain.mintCameraDeviceIndex[i + 1];
            }
            frmMain.mintCameraCount = frmMain.mintCameraCount - 1;

            frmMain.SaveCameras();
            RefreshCameraList();
        }

        private void RefreshCameraList()
        {
            // The list is rebuilt from scratch each time, so its item order always matches the
            // camera arrays.
            lstCameras.Items.Clear();
            for (int i = 0; i < frmMain.mintCameraCount; i++)
            {
                lstCameras.Items.Add(frmMain.mstrCameraName[i] + " - " + frmMain.mstrCameraDeviceNameSelected[i]);
            }
        }

        public frmSetup()
        {
            InitializeComponent();
        }

        private void frmSetup_Load(object sender, EventArgs e)
        {
            // Nothing is saved or refreshed after closing unless Save is clicked.
            frmMain.mintSaveCNCSettingsAfterLeavingSetupForm = 0;
            frmMain.mintRefreshGCodeFilesAfterClosingfrmSetup = 0;

            if (File.Exists(frmMain.mstrGCodeFilesDirectoriesFileSpec) == true)
            {
                // The file is expected to hold the six lines that Save writes: four folders, then
                // the two combo indexes.
                string[] strarrGCodeFilesDirs = File.ReadAllLines(frmMain.mstrGCodeFilesDirectoriesFileSpec);
                for (int i = 0; i < 4; i++)
                {
                    txtarrGCodeFilesDir[i].Text = strarrGCodeFilesDirs[i];
                }
                cboarrGCodeFilesDir[0].SelectedIndex = Convert.ToInt32(strarrGCodeFilesDirs[4]);
                cboarrGCodeFilesDir[1].SelectedIndex = Convert.ToInt32(strarrGCodeFilesDirs[5]);
            }
            else
            {
                // Without the file, GetGCodeFilesDir uses the default folders.
                cboarrGCodeFilesDir[0].SelectedIndex = 0;
                cboarrGCodeFilesDir[1].SelectedIndex = 0;
            }

            chkHide4thAxis.Checked = (frmMain.mintHide4thAxis == 1);
            chkShowNitroPanel.Checked = (frmMain.mintShowNitroPanel == 1);
            chkSendGRBLSettingsOnStartup.Checked = (frmMain.mintSendGRBLSettingsOnStartup == 1);

            // A camera is a name given to one of the attached video devices.
            for (int i = 0; i < frmMain.mintDeviceCameraCount; i++)
            {
                // Device names go in in array order, so a combo index is also an index into the
                // device arrays that btnAddCamera_Click reads.
                cboCameraDevice.Items.Add(frmMain.mstrDeviceCameraName[i]);
            }
            // With no devices the combo keeps no selection, and Add then returns without doing
            // anything.
            if (cboCameraDevice.Items.Count > 0)
            {
                cboCameraDevice.SelectedIndex = 0;
            }
            RefreshCameraList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls in code. Each firmware's Default item shows frmMain's default folder
        /// as it is when the form is built. Each firmware group sits 130 pixels below the one
        /// before, and a group's two folder rows are 35 apart; box 3 (Marlin folder 2), for
        /// example, lands at y = 55 + 130 + 35 = 220, with its button 2 pixels higher.
        /// </summary>
        private void InitializeComponent()
        {
            string[] strarrFirmwareName = { "GRBL", "Marlin" };
            string[] strarrDefaultGCodeFilesDir = { frmMain.mstrGCodeFilesDirForGRBL, frmMain.mstrGCodeFilesDirForMarlin };
            this.SuspendLayout();
            // 
            // lblarrGCodeFilesDir, cboarrGCodeFilesDir, txtarrGCodeFilesDir, btnarrBrowseGCodeFilesDir
            // 
            for (int i = 0; i < 2; i++)
            {
                this.lblarrGCodeFilesDir[i] = new Label();
                this.lblarrGCodeFilesDir[i].AutoSize = true;
                this.lblarrGCodeFilesDir[i].Location = new Point(20, 20 + (i * 130));
                this.lblarrGCodeFilesDir[i].Name = "lblGCodeFilesDir" + strarrFirmwareName[i];
                this.lblarrGCodeFilesDir[i].Text = strarrFirmwareName[i] + " G-code files folder:";
                this.Controls.Add(this.lblarrGCodeFilesDir[i]);

                this.cboarrGCodeFilesDir[i] = new ComboBox();
                this.cboarrGCodeFilesDir[i].DropDownStyle = ComboBoxStyle.DropDownList;
                this.cboarrGCodeFilesDir[i].Items.AddRange(new object[] { "Default (" + strarrDefaultGCodeFilesDir[i] + ")", "Folder 1", "Folder 2" });
                this.cboarrGCodeFilesDir[i].Location = new Point(220, 16 + (i * 130));
                this.cboarrGCodeFilesDir[i].Name = "cboGCodeFilesDir" + strarrFirmwareName[i];
                this.cboarrGCodeFilesDir[i].Size = new Size(520, 24);
                this.Controls.Add(this.cboarrGCodeFilesDir[i]);
            }
            for (int i = 0; i < 4; i++)
            {
                this.txtarrGCodeFilesDir[i] = new TextBox();
                this.txtarrGCodeFilesDir[i].Location = new Point(40, 55 + ((i / 2) * 130) + ((i % 2) * 35));
                this.txtarrGCodeFilesDir[i].Name = "txtGCodeFilesDir" + i.ToString();
                this.txtarrGCodeFilesDir[i].Size = new Size(600, 24);
                this.Controls.Add(this.txtarrGCodeFilesDir[i]);

                this.btnarrBrowseGCodeFilesDir[i] = new Button();
                this.btnarrBrowseGCodeFilesDir[i].Location = new Point(650, 53 + ((i / 2) * 130) + ((i % 2) * 35));
                this.btnarrBrowseGCodeFilesDir[i].Name = "btnBrowseGCodeFilesDir" + i.ToString();
                this.btnarrBrowseGCodeFilesDir[i].Size = new Size(130, 28);
                this.btnarrBrowseGCodeFilesDir[i].Tag = i;
                this.btnarrBrowseGCodeFilesDir[i].Text = "Folder " + ((i % 2) + 1).ToString() + "...";
                this.btnarrBrowseGCodeFilesDir[i].UseVisualStyleBackColor = true;
                this.btnarrBrowseGCodeFilesDir[i].Click += new EventHandler(this.btnBrowseGCodeFilesDir_Click);
                this.Controls.Add(this.btnarrBrowseGCodeFilesDir[i]);
            }
            // 
            // chkHide4thAxis
            // 
            this.chkHide4thAxis = new CheckBox();
            this.chkHide4thAxis.AutoSize = true;
            this.chkHide4thAxis.Location = new Point(20, 280);
            this.chkHide4thAxis.Name = "chkHide4thAxis";
            this.chkHide4thAxis.Text = "Hide 4th Axis Buttons and Meters";
            this.Controls.Add(this.chkHide4thAxis);
            // 
            // chkShowNitroPanel
            // 
            this.chkShowNitroPanel = new CheckBox();
            this.chkShowNitroPanel.AutoSize = true;
            this.chkShowNitroPanel.Location = new Point(20, 310);
            this.chkShowNitroPanel.Name = "chkShowNitroPanel";
            this.chkShowNitroPanel.Text = "Show Nitro Panel";
            this.Controls.Add(this.chkShowNitroPanel);
            // 
            // chkSendGRBLSettingsOnStartup
            // 
            this.chkSendGRBLSettingsOnStartup = new CheckBox();
            this.chkSendGRBLSettingsOnStartup.AutoSize = true;
            this.chkSendGRBLSettingsOnStartup.Location = new Point(20, 340);
            this.chkSendGRBLSettingsOnStartup.Name = "chkSendGRBLSettingsOnStartup";
            this.chkSendGRBLSettingsOnStartup.Text = "Send GRBL Settings On Startup";
            this.Controls.Add(this.chkSendGRBLSettingsOnStartup);
            // 
            // lblCameras
            // 
            this.lblCameras = new Label();
            this.lblCameras.AutoSize = true;
            this.lblCameras.Location = new Point(20, 390);
            this.lblCameras.Name = "lblCameras";
            this.lblCameras.Text = "Cameras (name - video device):";
            this.Controls.Add(this.lblCameras);
            // 
            // lstCameras
            // 
            this.lstCameras = new ListBox();
            this.lstCameras.Location = new Point(20, 415);
            this.lstCameras.Name = "lstCameras";
            this.lstCameras.Size = new Size(420, 124);
            this.Controls.Add(this.lstCameras);
            // 
            // txtCameraName
            // 
            this.txtCameraName = new TextBox();
            this.txtCameraName.Location = new Point(460, 415);
            this.txtCameraName.Name = "txtCameraName";
            this.txtCameraName.Size = new Size(320, 24);
            this.Controls.Add(this.txtCameraName);
            // 
            // cboCameraDevice
            // 
            this.cboCameraDevice = new ComboBox();
            this.cboCameraDevice.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCameraDevice.Location = new Point(460, 450);
            this.cboCameraDevice.Name = "cboCameraDevice";
            this.cboCameraDevice.Size = new Size(320, 24);
            this.Controls.Add(this.cboCameraDevice);
            // 
            // btnAddCamera
            // 
            this.btnAddCamera = new Button();
            this.btnAddCamera.Location = new Point(460, 485);
            this.btnAddCamera.Name = "btnAddCamera";
            this.btnAddCamera.Size = new Size(155, 30);
            this.btnAddCamera.Text = "Add Camera";
            this.btnAddCamera.UseVisualStyleBackColor = true;
            this.btnAddCamera.Click += new EventHandler(this.btnAddCamera_Click);
            this.Controls.Add(this.btnAddCamera);
            // 
            // btnRemoveCamera
            // 
            this.btnRemoveCamera = new Button();
            this.btnRemoveCamera.Location = new Point(625, 485);
            this.btnRemoveCamera.Name = "btnRemoveCamera";
            this.btnRemoveCamera.Size = new Size(155, 30);
            this.btnRemoveCamera.Text = "Remove Camera";
            this.btnRemoveCamera.UseVisualStyleBackColor = true;
            this.btnRemoveCamera.Click += new EventHandler(this.btnRemoveCamera_Click);
            this.Controls.Add(this.btnRemoveCamera);
            // 
            // btnSaveSetup
            // 
            this.btnSaveSetup = new Button();
            this.btnSaveSetup.Location = new Point(630, 560);
            this.btnSaveSetup.Name = "btnSaveSetup";
            this.btnSaveSetup.Size = new Size(150, 35);
            this.btnSaveSetup.Text = "Save";
            this.btnSaveSetup.UseVisualStyleBackColor = true;
            this.btnSaveSetup.Click += new EventHandler(this.btnSaveSetup_Click);
            this.Controls.Add(this.btnSaveSetup);
            // 
            // frmSetup
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 610);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmSetup";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Setup";
            this.Load += new EventHandler(this.frmSetup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
