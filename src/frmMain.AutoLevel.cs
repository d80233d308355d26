using System;
using System.Drawing;
using System.IO;  //Must import to use File class
using System.Windows.Forms;

namespace IxneRio
{
    public partial class frmMain
    {
        /// <summary>
        /// Reads the 8 lines SaveAutoLevelSettings writes: map width, map height, points X, points
        /// Y, X offset, Y offset, Z start slowing down height and Z down probe feed rate. The
        /// fields and the auto-level panel's text boxes both get the values.
        /// </summary>
        private void LoadAutoLevelSettings()
        {
            if (File.Exists(mstrAutoLevelSettingsFileSpec) == true)
            {
                string[] strText = File.ReadAllLines(mstrAutoLevelSettingsFileSpec);

                if (strText.Length == 0)
                {
                    return;
                }

                mintAutoLevelMapWidthInGCode = Convert.ToInt32(strText[0]);
                mintAutoLevelMapHeightInGCode = Convert.ToInt32(strText[1]);
                mintNumberOfAutoLevelPointsX = Convert.ToInt32(strText[2]);
                mintNumberOfAutoLevelPointsY = Convert.ToInt32(strText[3]);
                mdblAutoLevelXOffset = Convert.ToDouble(strText[4]);
                mdblAutoLevelYOffset = Convert.ToDouble(strText[5]);
                mdblZStartSlowingDownAtHeight = Convert.ToDouble(strText[6]);
                mintZDownProbeFeedRate = Convert.ToInt32(strText[7]);

                mintAutoLevelMapDotCount = mintNumberOfAutoLevelPointsX * mintNumberOfAutoLevelPointsY;

                // Same truncated grid square size as the probe program uses, so the map's points
                // sit where they were probed.
                mintAutoLevelGridSquareWidthInGCode = Convert.ToInt32(mintAutoLevelMapWidthInGCode / (mintNumberOfAutoLevelPointsX - 1));
                mintAutoLevelGridSquareHeightInGCode = Convert.ToInt32(mintAutoLevelMapHeightInGCode / (mintNumberOfAutoLevelPointsY - 1));

                txtAutoLevelMapWidth.Text = mintAutoLevelMapWidthInGCode.ToString();
                txtAutoLevelMapHeight.Text = mintAutoLevelMapHeightInGCode.ToString();
                txtNumberOfAutoLevelPointsX.Text = mintNumberOfAutoLevelPointsX.ToString();
                txtNumberOfAutoLevelPointsY.Text = mintNumberOfAutoLevelPointsY.ToString();
                txtAutoLevelXOffset.Text = mdblAutoLevelXOffset.ToString();
                txtAutoLevelYOffset.Text = mdblAutoLevelYOffset.ToString();
                txtZStartSlowingDownAtHeight.Text = mdblZStartSlowingDownAtHeight.ToString();
                txtZDownProbeFeedRate.Text = mintZDownProbeFeedRate.ToString();
            }
        }

        /// <summary>
        /// The probe program has already set the map size and point counts; the offsets, the slow
        /// down height and the probe feed rate are taken from their text boxes here. One value a
        /// line, in the order LoadAutoLevelSettings reads them.
        /// </summary>
        private void SaveAutoLevelSettings()
        {
            mdblAutoLevelXOffset = Convert.ToDouble(txtAutoLevelXOffset.Text);
            mdblAutoLevelYOffset = Convert.ToDouble(txtAutoLevelYOffset.Text);
            mdblZStartSlowingDownAtHeight = Convert.ToDouble(txtZStartSlowingDownAtHeight.Text);
            mintZDownProbeFeedRate = Convert.ToInt32(txtZDownProbeFeedRate.Text);

            string strOutputData = mintAutoLevelMapWidthInGCode.ToString() + "\r\n";
            strOutputData = strOutputData + mintAutoLevelMapHeightInGCode.ToString() + "\r\n";
            strOutputData = strOutputData + mintNumberOfAutoLevelPointsX.ToString() + "\r\n";
            strOutputData = strOutputData + mintNumberOfAutoLevelPointsY.ToString() + "\r\n";
            strOutputData = strOutputData + mdblAutoLevelXOffset.ToString() + "\r\n";
            strOutputData = strOutputData + mdblAutoLevelYOffset.ToString() + "\r\n";
            strOutputData = strOutputData + mdblZStartSlowingDownAtHeight.ToString() + "\r\n";
            strOutputData = strOutputData + mintZDownProbeFeedRate.ToString() + "\r\n";

            StreamWriter objStreamWriter = new StreamWriter(mstrAutoLevelSettingsFileSpec);
            objStreamWriter.Write(strOutputData);
            objStreamWriter.Close();
            objStreamWriter.Dispose();
        }

        /// <summary>
        /// Reads the map SaveAutoLevelZHeightMap writes: the 8 settings lines the map was made
        /// with, then one Z height a line, row by row, X fastest. The map's own settings replace
        /// the fields, so the heights always match the grid they were probed on.
        /// </summary>
        private void LoadAutoLevelZHeightMap()
        {
            if (File.Exists(mstrCurrentAutoLevelZMapHeightsFileSpec) == true)
            {
                string[] strText = File.ReadAllLines(mstrCurrentAutoLevelZMapHeightsFileSpec);

                if (strText.Length == 0)
                {
                    return;
                }

                mintAutoLevelMapWidthInGCode = Convert.ToInt32(strText[0]);
                mintAutoLevelMapHeightInGCode = Convert.ToInt32(strText[1]);
                mintNumberOfAutoLevelPointsX = Convert.ToInt32(strText[2]);
                mintNumberOfAutoLevelPointsY = Convert.ToInt32(strText[3]);
                mdblAutoLevelXOffset = Convert.ToDouble(strText[4]);
                mdblAutoLevelYOffset = Convert.ToDouble(strText[5]);
                mdblZStartSlowingDownAtHeight = Convert.ToDouble(strText[6]);
                mintZDownProbeFeedRate = Convert.ToInt32(strText[7]);

                mintAutoLevelMapDotCount = mintNumberOfAutoLevelPointsX * mintNumberOfAutoLevelPointsY;
                mintAutoLevelGridSquareWidthInGCode = Convert.ToInt32(mintAutoLevelMapWidthInGCode / (mintNumberOfAutoLevelPointsX - 1));
                mintAutoLevelGridSquareHeightInGCode = Convert.ToInt32(mintAutoLevelMapHeightInGCode / (mintNumberOfAutoLevelPointsY - 1));

                for (int i = 0; i < mintAutoLevelMapDotCount; i++)
                {
                    mdblAutoLevelMapOfZHeights[i] = Convert.ToDouble(strText[i + 8]);
                }
            }
        }

        /// <summary>
        /// Writes the settings the map was made with on the first 8 lines, then the Z heights one
        /// a line, row by row, X fastest (the layout the 4 corner form writes too).
        /// </summary>
        private void SaveAutoLevelZHeightMap()
        {
            string strZMap = mintAutoLevelMapWidthInGCode.ToString() + "\r\n";
            strZMap = strZMap + mintAutoLevelMapHeightInGCode.ToString() + "\r\n";
            strZMap = strZMap + mintNumberOfAutoLevelPointsX.ToString() + "\r\n";
            strZMap = strZMap + mintNumberOfAutoLevelPointsY.ToString() + "\r\n";
            strZMap = strZMap + mdblAutoLevelXOffset.ToString() + "\r\n";
            strZMap = strZMap + mdblAutoLevelYOffset.ToString() + "\r\n";
            strZMap = strZMap + mdblZStartSlowingDownAtHeight.ToString() + "\r\n";
            strZMap = strZMap + mintZDownProbeFeedRate.ToString() + "\r\n";

            for (int i = 0; i < mintAutoLevelMapDotCount; i++)
            {
                strZMap = strZMap + mdblAutoLevelMapOfZHeights[i].ToString() + "\r\n";
            }

            StreamWriter objStreamWriter = new StreamWriter(mstrCurrentAutoLevelZMapHeightsFileSpec);
            objStreamWriter.Write(strZMap);
            objStreamWriter.Close();
            objStreamWriter.Dispose();
        }

        /// <summary>
        /// Opens the auto-level panel together with the current Z height map, or closes both.
        /// </summary>
        private void picAutoLevel_Click(object sender, EventArgs e)
        {
            if (pnlAutoLevel.Visible == false)
            {
                pnlAutoLevel.Visible = true;
                pnlAutoLevel.BringToFront();
                DrawBackground(picAutoLevelZHeightMap, (int)Claimnumber.Auto_Level_Z_Height_Map);
                pnlAutoLevelZHeightMap.Visible = true;
                pnlAutoLevelZHeightMap.BringToFront();
            }
            else
            {
                pnlAutoLevel.Visible = false;
                pnlAutoLevelZHeightMap.Visible = false;
            }
        }

        private void picChkAutoLevelOnOff_Click(object sender, EventArgs e)
        {
            if (mintAutoLevelOnOff == 0)
            {
                mintAutoLevelOnOff = 1;
            }
            else
            {
                mintAutoLevelOnOff = 0;
            }
            DrawButton(picChkAutoLevelOnOff, 0, 0, 0, (int)Colors.olive, 0, 1, (int)Claimnumber.Auto_Level_On_Off);
        }

        private void picXYMetersToAutoLevelXYOffsets_Click(object sender, EventArgs e)
        {
            txtAutoLevelXOffset.Text = lblXPos.Text;
            txtAutoLevelYOffset.Text = lblYPos.Text;
        }

        private void picCloseAutoLevelZHeightMapPanel_Click(object sender, EventArgs e)
        {
            pnlAutoLevelZHeightMap.Visible = false;
        }

        /// <summary>
        /// Returns the line with its Z moved by the height map at the line's X,Y while auto-level
        /// is on. Only absolute G00 to G03 moves that start with G are levelled; every other line
        /// goes out as it is. An axis the line leaves out keeps the last position asked for
        /// (mdblLastGCodeX, Y, Z: set at the start of a run, then by each such move sent, on or
        /// off), and a move without Z gets one. Between the probe points
        /// the height is blended from the 4 points around X,Y; outside the map the nearest edge
        /// is used. For example, on a 3 x 3 map with 50 between points, X 25 Y 0 lies halfway
        /// between points 0 and 1 and gets the average of their heights.
        /// </summary>
        private string GetAutoLevelledGCodeLine(string strLine)
        {
            double dblX;
            double dblY;
            double dblZ;

            if (IsAG00ToG03(strLine) == 0 || strLine.Substring(0, 1) != "G" || strLine.Contains("G91"))
            {
                return strLine;
            }

            GetXYZFromGCodeWithNegative1ReturnsForNoVariable(strLine, out dblX, out dblY, out dblZ);

            if (dblX == -9999 && dblY == -9999 && dblZ == -9999)
            {
                return strLine;
            }

            if (dblX != -9999) mdblLastGCodeX = dblX;
            if (dblY != -9999) mdblLastGCodeY = dblY;
            if (dblZ != -9999) mdblLastGCodeZ = dblZ;

            if (mintAutoLevelOnOff == 0)
            {
                return strLine;
            }

            // Position in grid squares from the map's lower left point, kept on the map.
            double dblCol = (mdblLastGCodeX - mdblAutoLevelXOffset) / mintAutoLevelGridSquareWidthInGCode;
            double dblRow = (mdblLastGCodeY - mdblAutoLevelYOffset) / mintAutoLevelGridSquareHeightInGCode;
            dblCol = Math.Max(0, Math.Min(dblCol, mintNumberOfAutoLevelPointsX - 1));
            dblRow = Math.Max(0, Math.Min(dblRow, mintNumberOfAutoLevelPointsY - 1));

            // The last column and row use the square before them, at its far side.
            int intCol = Math.Min((int)dblCol, mintNumberOfAutoLevelPointsX - 2);
            int intRow = Math.Min((int)dblRow, mintNumberOfAutoLevelPointsY - 2);
            double dblFracX = dblCol - intCol;
            double dblFracY = dblRow - intRow;

            int intIndex = (intRow * mintNumberOfAutoLevelPointsX) + intCol;
            double dblLower = (mdblAutoLevelMapOfZHeights[intIndex] * (1 - dblFracX)) + (mdblAutoLevelMapOfZHeights[intIndex + 1] * dblFracX);
            intIndex = intIndex + mintNumberOfAutoLevelPointsX;
            double dblUpper = (mdblAutoLevelMapOfZHeights[intIndex] * (1 - dblFracX)) + (mdblAutoLevelMapOfZHeights[intIndex + 1] * dblFracX);
            double dblHeight = (dblLower * (1 - dblFracY)) + (dblUpper * dblFracY);

            string strZ = "Z" + Math.Round(mdblLastGCodeZ + dblHeight, 4).ToString();

            int intZ1 = strLine.IndexOf("Z");
            if (intZ1 > -1)
            {
                // The old Z value ends at the first character that is not part of a number.
                int intZ2 = intZ1 + 1;
                while (intZ2 < strLine.Length && ("0123456789.-+").IndexOf(strLine[intZ2]) > -1)
                {
                    intZ2++;
                }
                return strLine.Substring(0, intZ1) + strZ + strLine.Substring(intZ2);
            }

            // A move without Z gets one before its feed rate or comment, or at the end.
            int intPos = strLine.IndexOf(" F");
            if (intPos == -1) intPos = strLine.IndexOf(" (");
            if (intPos == -1) intPos = strLine.Length;
            return strLine.Substring(0, intPos) + " " + strZ + strLine.Substring(intPos);
        }

        /// <summary>
        /// Loads a copy of the bitmap, so the file is not kept locked while the image is in use.
        /// </summary>
        private Bitmap LoadBitmapUnlocked(string strFileSpec)
        {
            Bitmap bmpUnlocked;
            // The file is read whole and closed first; the copy no longer needs the stream.
            using (MemoryStream objStream = new MemoryStream(File.ReadAllBytes(strFileSpec)))
            {
                using (Bitmap bmpFile = new Bitmap(objStream))
                {
                    bmpUnlocked = new Bitmap(bmpFile);
                }
            }
            return bmpUnlocked;
        }
    }
}
