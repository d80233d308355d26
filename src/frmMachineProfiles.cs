using System;
using System.Windows.Forms;
using System.IO;  //Must import to use File class
using System.Drawing;
using System.ComponentModel;

namespace IxneRio
{
    public class frmMachineProfiles : Form
    {
        // The lines of the profile picked in the list. Saving keeps its fixed first block (read by
        // position in LoadMachineProfile) and its G-code generation settings as they are.
        string[] mstrarrMachineProfileLines;

        private IContainer components = null;
        private ListBox lstMachineProfiles;
        private TextBox txtMachineProfileName;
        private TextBox txtBedWidth;
        private TextBox txtBedHeight;
        private TextBox txtSpindleSpeed;
        private TextBox txtG54ThruG59Settings;
        private TextBox txtGCodeStartUpCommands;
        private TextBox txtGRBLSettings;
        private Button btnSaveMachineProfile;
        private Button btnApplyMachineProfile;

        private void lstMachineProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstMachineProfiles.SelectedIndex < 0)
            {
                return;
            }

            txtMachineProfileName.Text = lstMachineProfiles.SelectedItem.ToString();
            mstrarrMachineProfileLines = File.ReadAllLines(frmMain.mstrMachineProfileDir + "\\" + txtMachineProfileName.Text + ".txt");

            // Lines 3, 4 and 7 hold the bed width, bed height and spindle speed.
            txtBedWidth.Text = GetMachineProfileValue(3);
            txtBedHeight.Text = GetMachineProfileValue(4);
            txtSpindleSpeed.Text = GetMachineProfileValue(7);

            txtG54ThruG59Settings.Text = GetMachineProfileSection("G54-G59 Settings = ", "GCode StartUp Commands = ");
            txtGCodeStartUpCommands.Text = GetMachineProfileSection("GCode StartUp Commands = ", "GRBL Settings = ");
            txtGRBLSettings.Text = GetMachineProfileSection("GRBL Settings = ", "GCode Generation Settings = ");
        }

        private void btnSaveMachineProfile_Click(object sender, EventArgs e)
        {
            if (SaveMachineProfile() == false)
            {
                return;
            }
            // A profile saved under a new name shows up in the list, selected.
            RefreshMachineProfileList(txtMachineProfileName.Text);
        }

        private void btnApplyMachineProfile_Click(object sender, EventArgs e)
        {
            // The profile is saved first, so the one applied is the one on file, which
            // LoadMachineProfile reads at the next start-up (frmMain saves its name in the setup
            // data after applying it).
            if (SaveMachineProfile() == false)
            {
                return;
            }

            frmMain.mstrMachineProfileName = txtMachineProfileName.Text;
            frmMain.mstrMachineProfileFileSpec = frmMain.mstrMachineProfileDir + "\\" + frmMain.mstrMachineProfileName + ".txt";
            frmMain.mdblBedSizeWidth = Convert.ToDouble(txtBedWidth.Text);
            frmMain.mdblBedSizeHeight = Convert.ToDouble(txtBedHeight.Text);
            frmMain.mintSpindleSpeed = Convert.ToInt32(txtSpindleSpeed.Text);

            frmMain.mstrG54Thru59Settings = GetTextBoxLines(txtG54ThruG59Settings);
            frmMain.mstrGCodeStartUpCommands = GetTextBoxLines(txtGCodeStartUpCommands);
            frmMain.mstrGRBLSettings = GetTextBoxLines(txtGRBLSettings);

            // As LoadMachineProfile does, the work positions, the start-up commands and the GRBL
            // settings are listed one a line, from entry 0, in mstrarrGRBLSettings. frmMain sends
            // them one per "ok" until the "$132=" line.
            string[] strarrSeparator = { "\r\n" };
            string[] strarrWorkPositionPoints = frmMain.mstrG54Thru59Settings.Split(strarrSeparator, StringSplitOptions.RemoveEmptyEntries);
            strarrWorkPositionPoints.CopyTo(frmMain.mstrWorkPositionPoints, 0);
            string[] strarrGRBLSettings = (frmMain.mstrG54Thru59Settings + frmMain.mstrGCodeStartUpCommands + frmMain.mstrGRBLSettings).Split(strarrSeparator, StringSplitOptions.RemoveEmptyEntries);
            strarrGRBLSettings.CopyTo(frmMain.mstrarrGRBLSettings, 0);
            frmMain.mintGRBLSettingsCount = strarrGRBLSettings.Length;

            frmMain.mintApplyMachineProfileSettings = 1;
            this.Close();
        }

        /// <summary>
        /// Writes the profile named in the name box in the layout SaveMachineProfile writes and
        /// LoadMachineProfile reads: lines 0 to 25 (name, axes, inches, bed width and height,
        /// G-code folder, keyboard, spindle speed, diagonal speed lines and the 16 Reserved lines),
        /// then each section heading followed by its lines and a blank line, and last the G-code
        /// generation settings of the profile it was picked from. A number field that is not a
        /// number is named in a message and nothing is saved.
        /// </summary>
        private bool SaveMachineProfile()
        {
            if (frmMain.TextBoxesHoldNumbers(new TextBox[] { txtBedWidth, txtBedHeight, txtSpindleSpeed }, new string[] { "Bed Width", "Bed Height", "Spindle Speed" }) == false)
            {
                return false;
            }

            string[] strarrLines = mstrarrMachineProfileLines;
            strarrLines[0] = "Machine Profile Name = " + txtMachineProfileName.Text;
            strarrLines[3] = "Bed Width = " + txtBedWidth.Text;
            strarrLines[4] = "Bed Height = " + txtBedHeight.Text;
            strarrLines[7] = "Spindle Speed = " + txtSpindleSpeed.Text;

            string strMachineProfile = "";
            for (int i = 0; i < 26; i++)
            {
                strMachineProfile = strMachineProfile + strarrLines[i] + "\r\n";
            }
            strMachineProfile = strMachineProfile + "G54-G59 Settings = \r\n" + GetTextBoxLines(txtG54ThruG59Settings) + "\r\n";
            strMachineProfile = strMachineProfile + "GCode StartUp Commands = \r\n" + GetTextBoxLines(txtGCodeStartUpCommands) + "\r\n";
            strMachineProfile = strMachineProfile + "GRBL Settings = \r\n" + GetTextBoxLines(txtGRBLSettings) + "\r\n";
            for (int i = Array.IndexOf(strarrLines, "GCode Generation Settings = "); i < strarrLines.Length; i++)
            {
                strMachineProfile = strMachineProfile + strarrLines[i] + "\r\n";
            }

            File.WriteAllText(frmMain.mstrMachineProfileDir + "\\" + txtMachineProfileName.Text + ".txt", strMachineProfile);
            return true;
        }

        /// <summary>
        /// The text after the first " = " on the line, as LoadMachineProfile reads it. For example,
        /// "Bed Width = 600" gives "600".
        /// </summary>
        private string GetMachineProfileValue(int intLine)
        {
            string strLine = mstrarrMachineProfileLines[intLine];
            return strLine.Substring(strLine.IndexOf(" = ", 0) + 3);
        }

        /// <summary>
        /// The non-empty lines between a section heading and the next heading, each followed by a
        /// line break.
        /// </summary>
        private string GetMachineProfileSection(string strBegHeading, string strEndHeading)
        {
            string strSection = "";
            int intLine = Array.IndexOf(mstrarrMachineProfileLines, strBegHeading) + 1;
            while (mstrarrMachineProfileLines[intLine] != strEndHeading)
            {
                if (mstrarrMachineProfileLines[intLine] != "")
                {
                    strSection = strSection + mstrarrMachineProfileLines[intLine] + "\r\n";
                }
                intLine = intLine + 1;
            }
            return strSection;
        }

        /// <summary>
        /// The non-blank lines of a text box, trimmed, each followed by "\r\n".
        /// </summary>
        private string GetTextBoxLines(TextBox txtLines)
        {
            string strLines = "";
            foreach (string strLine in txtLines.Lines)
            {
                if (strLine.Trim() != "")
                {
                    strLines = strLines + strLine.Trim() + "\r\n";
                }
            }
            return strLines;
        }

        private void RefreshMachineProfileList(string strSelectedName)
        {
            string[] strarrFileSpecs = Directory.GetFiles(frmMain.mstrMachineProfileDir, "*.txt");
            Array.Sort(strarrFileSpecs);
            lstMachineProfiles.Items.Clear();
            foreach (string strFileSpec in strarrFileSpecs)
            {
                lstMachineProfiles.Items.Add(Path.GetFileNameWithoutExtension(strFileSpec));
            }
            lstMachineProfiles.SelectedIndex = lstMachineProfiles.Items.IndexOf(strSelectedName);
        }

        public frmMachineProfiles()
        {
            InitializeComponent();
        }

        private void frmMachineProfiles_Load(object sender, EventArgs e)
        {
            RefreshMachineProfileList(frmMain.mstrMachineProfileName);

            // For the profile in use, the bed size and spindle speed are the ones on screen, which
            // frmMain puts in its fields before it opens this form.
            txtBedWidth.Text = frmMain.mdblBedSizeWidth.ToString();
            txtBedHeight.Text = frmMain.mdblBedSizeHeight.ToString();
            txtSpindleSpeed.Text = frmMain.mintSpindleSpeed.ToString();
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
        /// Adds a label and, below it, a text box. Multi-line boxes scroll and do not wrap.
        /// </summary>
        private TextBox AddLabelAndTextBox(string strName, string strLabel, int intLeft, int intTop, int intWidth, int intHeight)
        {
            Label lblTextBox = new Label();
            lblTextBox.AutoSize = true;
            lblTextBox.Location = new Point(intLeft, intTop);
            lblTextBox.Name = "lbl" + strName;
            lblTextBox.Text = strLabel;
            this.Controls.Add(lblTextBox);

            TextBox txtTextBox = new TextBox();
            txtTextBox.Location = new Point(intLeft, intTop + 22);
            txtTextBox.Name = "txt" + strName;
            txtTextBox.Size = new Size(intWidth, intHeight);
            if (intHeight > 30)
            {
                txtTextBox.Multiline = true;
                txtTextBox.ScrollBars = ScrollBars.Vertical;
                txtTextBox.WordWrap = false;
                txtTextBox.AcceptsReturn = true;
            }
            this.Controls.Add(txtTextBox);
            return txtTextBox;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // lstMachineProfiles
            // 
            Label lblMachineProfiles = new Label();
            lblMachineProfiles.AutoSize = true;
            lblMachineProfiles.Location = new Point(20, 15);
            lblMachineProfiles.Name = "lblMachineProfiles";
            lblMachineProfiles.Text = "Machine Profiles";
            this.Controls.Add(lblMachineProfiles);
            this.lstMachineProfiles = new ListBox();
            this.lstMachineProfiles.Location = new Point(20, 37);
            this.lstMachineProfiles.Name = "lstMachineProfiles";
            this.lstMachineProfiles.Size = new Size(260, 500);
            this.lstMachineProfiles.SelectedIndexChanged += new EventHandler(this.lstMachineProfiles_SelectedIndexChanged);
            this.Controls.Add(this.lstMachineProfiles);
            // 
            // the profile's text boxes
            // 
            this.txtMachineProfileName = AddLabelAndTextBox("MachineProfileName", "Machine Profile Name", 300, 15, 360, 24);
            this.txtBedWidth = AddLabelAndTextBox("BedWidth", "Bed Width", 300, 70, 110, 24);
            this.txtBedHeight = AddLabelAndTextBox("BedHeight", "Bed Height", 425, 70, 110, 24);
            this.txtSpindleSpeed = AddLabelAndTextBox("SpindleSpeed", "Spindle Speed", 550, 70, 110, 24);
            this.txtG54ThruG59Settings = AddLabelAndTextBox("G54ThruG59Settings", "G54-G59 Settings", 300, 125, 360, 130);
            this.txtGCodeStartUpCommands = AddLabelAndTextBox("GCodeStartUpCommands", "GCode Start-Up Commands", 300, 275, 360, 110);
            this.txtGRBLSettings = AddLabelAndTextBox("GRBLSettings", "GRBL Settings", 680, 15, 300, 522);
            // 
            // btnSaveMachineProfile
            // 
            this.btnSaveMachineProfile = new Button();
            this.btnSaveMachineProfile.Location = new Point(300, 410);
            this.btnSaveMachineProfile.Name = "btnSaveMachineProfile";
            this.btnSaveMachineProfile.Size = new Size(175, 35);
            this.btnSaveMachineProfile.Text = "Save Profile";
            this.btnSaveMachineProfile.UseVisualStyleBackColor = true;
            this.btnSaveMachineProfile.Click += new EventHandler(this.btnSaveMachineProfile_Click);
            this.Controls.Add(this.btnSaveMachineProfile);
            // 
            // btnApplyMachineProfile
            // 
            this.btnApplyMachineProfile = new Button();
            this.btnApplyMachineProfile.Location = new Point(485, 410);
            this.btnApplyMachineProfile.Name = "btnApplyMachineProfile";
            this.btnApplyMachineProfile.Size = new Size(175, 35);
            this.btnApplyMachineProfile.Text = "Save and Apply Profile";
            this.btnApplyMachineProfile.UseVisualStyleBackColor = true;
            this.btnApplyMachineProfile.Click += new EventHandler(this.btnApplyMachineProfile_Click);
            this.Controls.Add(this.btnApplyMachineProfile);
            // 
            // frmMachineProfiles
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 560);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmMachineProfiles";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Machine Profile Settings";
            this.Load += new EventHandler(this.frmMachineProfiles_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
