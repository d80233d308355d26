using System;
using System.Windows.Forms;
using System.IO;  //Must import to use File class
using System.Drawing;
using System.ComponentModel;

namespace IxneRio
{
    public class frmGenerateAutoLevelHeightMapFrom4Corners: Form
    {
        double mintAutoLevelMapWidthInGCode = 0;

        private IContainer components = null;
        private Button btnSave4CornerZHeights;
        private TextBox txt4CornerZHeights;
        private Label lblPoints;
        private Button btnGenerate4CornerAutoLevelHeightMap;

        private void btnSave4CornerZHeights_Click(object sender, EventArgs e)
        {
            StreamWriter objBackupAndReplaceOldCode;
            // This replaces the file's contents. The text box is saved verbatim so the Load
            // handler can restore it.
            objBackupAndReplaceOldCode = new StreamWriter(frmMain.mstrAutoLevel4CornersSettingsFileSpec);
            objBackupAndReplaceOldCode.Write(txt4CornerZHeights.Text);
            objBackupAndReplaceOldCode.Close();
        }

        private void btnGenerate4CornerAutoLevelHeightMap_Click(object sender, EventArgs e)
        {


double dblLowerLeftZ, dblLowerRightZ, dblUpperLeftZ, dblUpperRightZ;
if (!double.TryParse(GetVar(txt4CornerZHeights.Text, "LowerLeftZ = ", "\r\n"), out dblLowerLeftZ) ||
    !double.TryParse(GetVar(txt4CornerZHeights.Text, "LowerRightZ = ", "\r\n"), out dblLowerRightZ) ||
    !double.TryParse(GetVar(txt4CornerZHeights.Text, "UpperLeftZ = ", "\r\n"), out dblUpperLeftZ) ||
    !double.TryParse(GetVar(txt4CornerZHeights.Text, "UpperRightZ = ", "\r\n"), out dblUpperRightZ))
{
    MessageBox.Show("Each corner needs a line such as LowerLeftZ = 0.1 (LowerLeftZ, LowerRightZ, UpperLeftZ, UpperRightZ)");
    return;
}

   double dblMapWidthX = frmMain.mintAutoLevelMapWidthInGCode;
   double dblMapHeightY = frmMain.mintAutoLevelMapHeightInGCode;

   double dblXDiff = Math.Round(dblLowerRightZ - dblLowerLeftZ, 3);
   double dblYDiff = Math.Round(dblUpperRightZ - dblUpperLeftZ, 3);

   int intCols = frmMain.mintNumberOfAutoLevelPointsX;
   int intRows = frmMain.mintNumberOfAutoLevelPointsY;

    //We have to have a set number of dots, so reset it here.
    frmMain.mintAutoLevelMapDotCount = Convert.ToInt32(intRows * intCols);

   int intLoopCounter = 0;

   for (int i = 0; i < intRows; i++)
   {   
            for (int j = 0; j < intCols; j++)
            {
                // This interpolates along the lower edge with weight j / (intCols - 1), so the
                // first column equals LowerLeftZ and the last LowerRightZ. For example, with
                // LowerLeftZ 0, LowerRightZ .2 and 5 columns, j = 1 gives 0.05 and j = 4 gives 0.2.
                double dblZ = Math.Round(dblLowerLeftZ + (j * (dblXDiff / (intCols - 1))), 4);
                double dblZ2 = Math.Round(dblUpperLeftZ + (j * (dblYDiff / (intCols - 1))), 4);
                // This blends from the lower-edge value toward the upper-edge value by i /
                // (intRows - 1), so the first row equals dblZ and the last dblZ2. For example,
                // dblZ .2, dblZ2 .5 and 4 rows give .3 at i = 1.
                double dblZ3 = Math.Round((dblZ + ((i * (dblZ2 - dblZ)) / (intRows - 1))), 3);
                // Values are stored row by row (i * intCols + j), the same order
                // GetAutoLevelGridSquareFromRowCol computes and the write loop below reads. The
                // array must hold at least intRows * intCols entries.
                frmMain.mdblAutoLevelMapOfZHeights[intLoopCounter] = dblZ3;
                intLoopCounter = (intLoopCounter + 1);
            }
    }

    intLoopCounter = 0;

    //Write the MapX and MapY values to the top 2 lines first.
    String strZMap = dblMapWidthX.ToString() + "\r\n";
    strZMap = strZMap + dblMapHeightY.ToString() + "\r\n";


    strZMap = strZMap + frmMain.mintNumberOfAutoLevelPointsX.ToString() + "\r\n";
    strZMap = strZMap + frmMain.mintNumberOfAutoLevelPointsY.ToString() + "\r\n";

    strZMap = strZMap + frmMain.mdblAutoLevelXOffset.ToString() + "\r\n";
    strZMap = strZMap + frmMain.mdblAutoLevelYOffset.ToString() + "\r\n";
    strZMap = strZMap + frmMain.mdblZStartSlowingDownAtHeight.ToString() + "\r\n";
    strZMap = strZMap + frmMain.mintZDownProbeFeedRate.ToString() + "\r\n";

   int intRow2 = 0;  int intCol2 = 0;
    //Now write the Z Heights only to the string to prepare it for file writing.
   while (intRow2 < frmMain.mintNumberOfAutoLevelPointsY)
   {   intCol2 = 0;
       while (intCol2 < frmMain.mintNumberOfAutoLevelPointsX)
       {
           strZMap = strZMap + frmMain.mdblAutoLevelMapOfZHeights[intLoopCounter].ToString() + "\r\n";
           intLoopCounter = (intLoopCounter + 1);
           intCol2 = (intCol2 + 1);
       }
   intRow2 = (intRow2 + 1);
   }

   StreamWriter objBackupAndReplaceOldCode;

   objBackupAndReplaceOldCode = new StreamWriter(frmMain.mstrCurrentAutoLevelZMapHeightsFileSpec);
   objBackupAndReplaceOldCode.Write(strZMap);
   objBackupAndReplaceOldCode.Close();
}

        /// <summary>
        /// Row-major index. For example, row 2, col 3 with 5 points in X gives 13.
        /// </summary>
        private int GetAutoLevelGridSquareFromRowCol(int intRow, int intCol)
        {
            return (intRow * frmMain.mintNumberOfAutoLevelPointsX + intCol);
        }

        private void SaveAutoLevelZHeightMap()
        {
        }

        private string GetVar(string strText, string strBegString, string strEndString)
        {
            int intBegPos;  int intEndPos;
	        intBegPos = strText.IndexOf(strBegString);  //Find the position of where the beginning string is in the text.

            if (intBegPos > -1)
            {
                intBegPos = intBegPos + strBegString.Length;  //If found position is > -1, add the length of the beginning string to the beginning position.
            }
            else
            {
                return "";  //If position of starting string is less than 0, return an empty string.
            }

            // The search starts after the label, so only the text up to the next line break is
            // taken.
            intEndPos = strText.IndexOf(strEndString, intBegPos);  //Find the position of where the end string is in the text.
            
            if (intEndPos > -1)
            {
                return strText.Substring(intBegPos, intEndPos - intBegPos).Trim();  //The strEndString IS in the text so we use it to capture the text we need.
            }
            else
            {
                return strText.Substring(intBegPos, strText.Length - intBegPos);  //The strEndString IS not in the text (end of file) so we don't use it to capture the text we need.
            }
        }

        public frmGenerateAutoLevelHeightMapFrom4Corners()
        {
            InitializeComponent();
        }

        private void frmGenerateAutoLevelHeightMapFrom4Corners_Load(object sender, EventArgs e)
        {
            if (File.Exists(frmMain.mstrAutoLevel4CornersSettingsFileSpec) == true)
            {   
                //If file exists, read the file and set it's contents to the text box.
                txt4CornerZHeights.Text = File.ReadAllText(frmMain.mstrAutoLevel4CornersSettingsFileSpec);
            }

            // Generate relies on the grid counts and offsets set here.
            LoadAutoLevelSettings();  //On load, import the auto level settings.
        }

        private void LoadAutoLevelSettings()
        {
            if (File.Exists(frmMain.mstrAutoLevelSettingsFileSpec) == true)
            {

            string[] strText = System.IO.File.ReadAllLines(frmMain.mstrAutoLevelSettingsFileSpec);

            if (strText.Length == 0)
            {
                return;
            }

            // A non-empty file needs at least eight lines of numbers (whole numbers except the
            // offsets and the slow-down height), or the lines below throw.
            frmMain.mintAutoLevelMapWidthInGCode = Convert.ToInt32(strText[0]);
            frmMain.mintAutoLevelMapHeightInGCode = Convert.ToInt32(strText[1]);
            frmMain.mintNumberOfAutoLevelPointsX = Convert.ToInt32(strText[2]);
            frmMain.mintNumberOfAutoLevelPointsY = Convert.ToInt32(strText[3]);
            frmMain.mdblAutoLevelXOffset = Convert.ToDouble(strText[4]);
            frmMain.mdblAutoLevelYOffset = Convert.ToDouble(strText[5]);
            frmMain.mdblZStartSlowingDownAtHeight = Convert.ToDouble(strText[6]);
            frmMain.mintZDownProbeFeedRate = Convert.ToInt32(strText[7]);

             frmMain.mintAutoLevelMapDotCount = frmMain.mintNumberOfAutoLevelPointsX * frmMain.mintNumberOfAutoLevelPointsY;

   // Points minus one is the number of gaps. For example, width 100 with 5 points gives 25. A
   // count of 1 makes the divisor zero.
   frmMain.mintAutoLevelGridSquareWidthInGCode = Convert.ToInt32(frmMain.mintAutoLevelMapWidthInGCode / (frmMain.mintNumberOfAutoLevelPointsX - 1));
   frmMain.mintAutoLevelGridSquareHeightInGCode = Convert.ToInt32(frmMain.mintAutoLevelMapHeightInGCode / (frmMain.mintNumberOfAutoLevelPointsY - 1));

            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnSave4CornerZHeights = new Button();
            this.txt4CornerZHeights = new TextBox();
            this.lblPoints = new Label();
            this.btnGenerate4CornerAutoLevelHeightMap = new Button();
            this.SuspendLayout();
            // 
            // btnSave4CornerZHeights
            // 
            this.btnSave4CornerZHeights.AutoSize = true;
            this.btnSave4CornerZHeights.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSave4CornerZHeights.Location = new Point(512, 193);
            this.btnSave4CornerZHeights.Name = "btnSave4CornerZHeights";
            this.btnSave4CornerZHeights.Size = new Size(219, 35);
            this.btnSave4CornerZHeights.TabIndex = 163;
            this.btnSave4CornerZHeights.Text = "Save 4 Corner Z Heights";
            this.btnSave4CornerZHeights.UseVisualStyleBackColor = true;
            this.btnSave4CornerZHeights.Click += new EventHandler(this.btnSave4CornerZHeights_Click);
            // 
            // txt4CornerZHeights
            // 
            this.txt4CornerZHeights.BorderStyle = BorderStyle.FixedSingle;
            this.txt4CornerZHeights.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txt4CornerZHeights.Location = new Point(159, 193);
            this.txt4CornerZHeights.Multiline = true;
            this.txt4CornerZHeights.Name = "txt4CornerZHeights";
            this.txt4CornerZHeights.ScrollBars = ScrollBars.Vertical;
            this.txt4CornerZHeights.Size = new Size(337, 201);
            this.txt4CornerZHeights.TabIndex = 162;
            this.txt4CornerZHeights.Text = "LowerLeftZ = 0\r\nLowerRightZ = .2\r\nUpperLeftZ = .6\r\nUpperRightZ = .4\r\n\r\n";
            this.txt4CornerZHeights.WordWrap = false;
            // 
            // lblPoints
            // 
            this.lblPoints.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblPoints.Location = new Point(155, 129);
            this.lblPoints.Name = "lblPoints";
            this.lblPoints.Size = new Size(253, 53);
            this.lblPoints.TabIndex = 173;
            this.lblPoints.Text = "Enter 4 Corner Z Heights\r\n(Make the LowerLeft = 0)";
            // 
            // btnGenerate4CornerAutoLevelHeightMap
            // 
            this.btnGenerate4CornerAutoLevelHeightMap.AutoSize = true;
            this.btnGenerate4CornerAutoLevelHeightMap.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnGenerate4CornerAutoLevelHeightMap.Location = new Point(512, 245);
            this.btnGenerate4CornerAutoLevelHeightMap.Name = "btnGenerate4CornerAutoLevelHeightMap";
            this.btnGenerate4CornerAutoLevelHeightMap.Size = new Size(309, 41);
            this.btnGenerate4CornerAutoLevelHeightMap.TabIndex = 163;
            this.btnGenerate4CornerAutoLevelHeightMap.Text = "Generate 4 Corner Auto Level Height Map";
            this.btnGenerate4CornerAutoLevelHeightMap.UseVisualStyleBackColor = true;
            this.btnGenerate4CornerAutoLevelHeightMap.Click += new EventHandler(this.btnGenerate4CornerAutoLevelHeightMap_Click);
            // 
            // frmGenerateAutoLevelHeightMapFrom4Corners
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(978, 587);
            this.Controls.Add(this.lblPoints);
            this.Controls.Add(this.btnGenerate4CornerAutoLevelHeightMap);
            this.Controls.Add(this.btnSave4CornerZHeights);
            this.Controls.Add(this.txt4CornerZHeights);
            this.Name = "frmGenerateAutoLevelHeightMapFrom4Corners";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Generate Auto Level Height Map From 4 Corners";
            this.Load += new EventHandler(this.frmGenerateAutoLevelHeightMapFrom4Corners_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
