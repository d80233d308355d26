using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IxneRio
{
    public partial class frmMain
    {
        /// <summary>
        /// Fills lstColorSchemes with the schemes in the color schemes folder, one item per
        /// "&lt;name&gt;.txt" file, shown without the extension. The names are sorted, so next and
        /// previous step through the schemes in the order the folder lists them.
        /// </summary>
        private void LoadListofColorSchemesIntoListbox()
        {
            string[] strarrFiles = Directory.GetFiles(mstrColorSchemesDir, "*.txt");
            Array.Sort(strarrFiles, StringComparer.OrdinalIgnoreCase);

            lstColorSchemes.Items.Clear();
            foreach (string strFile in strarrFiles)
            {
                lstColorSchemes.Items.Add(Path.GetFileNameWithoutExtension(strFile));
            }
        }

        /// <summary>
        /// Reads the scheme in mstrColorSchemeFileSpec into the GUI arrays of the 11 control types
        /// (0 main panel ... 10 buttons, as listed in lstControlToAdjust). Values are read by line
        /// position, as LoadSettings does, and the text before " = " is ignored, so the line order
        /// must match SaveColorScheme exactly. For each control type the file holds:
        ///   Control N Texture File = file name in the textures folder
        ///   Control N Degree 0..3 = gradient angles (base, stroke, button, stroke)
        ///   Control N Color 0..18 = alpha,red,green,blue
        ///   Control N Font Name, Font Size, Font Style, Font X Adjust, Font Y Adjust
        /// </summary>
        private void LoadColorScheme()
        {
            int intPosStart = 0;
            int intCount = 0;
            string strValue = "";
            string[] strarrSchemeData = File.ReadAllLines(mstrColorSchemeFileSpec);

            for (int intControl = 0; intControl < 11; intControl++)
            {
                intPosStart = strarrSchemeData[intCount].IndexOf(" = ", 0);
                strValue = strarrSchemeData[intCount].Substring(intPosStart + 3, strarrSchemeData[intCount].Length - (intPosStart + 3));
                intCount = intCount + 1;
                // Only the file name is kept in the scheme, so a scheme works wherever the data
                // folder is; the textures folder is put in front of it here.
                mstrGUIControlTextureFileSpec[intControl] = mstrTextureFilesDir + "\\" + strValue;

                for (int intDegree = 0; intDegree < mintDegree.GetLength(1); intDegree++)
                {
                    intPosStart = strarrSchemeData[intCount].IndexOf(" = ", 0);
                    strValue = strarrSchemeData[intCount].Substring(intPosStart + 3, strarrSchemeData[intCount].Length - (intPosStart + 3));
                    intCount = intCount + 1;
                    mintDegree[intControl, intDegree] = Convert.ToInt32(strValue);
                }

                for (int intColor = 0; intColor < mintColor.GetLength(1); intColor++)
                {
                    intPosStart = strarrSchemeData[intCount].IndexOf(" = ", 0);
                    strValue = strarrSchemeData[intCount].Substring(intPosStart + 3, strarrSchemeData[intCount].Length - (intPosStart + 3));
                    intCount = intCount + 1;
                    // Alpha, red, green and blue, in the order Color.FromArgb takes them.
                    string[] strarrARGB = strValue.Split(',');
                    for (int intChannel = 0; intChannel < 4; intChannel++)
                    {
                        mintColor[intControl, intColor, intChannel] = Convert.ToInt32(strarrARGB[intChannel]);
                    }
                }

                intPosStart = strarrSchemeData[intCount].IndexOf(" = ", 0);
                mstrFN[intControl] = strarrSchemeData[intCount].Substring(intPosStart + 3, strarrSchemeData[intCount].Length - (intPosStart + 3));
                intCount = intCount + 1;

                intPosStart = strarrSchemeData[intCount].IndexOf(" = ", 0);
                mintFS[intControl] = Convert.ToInt32(strarrSchemeData[intCount].Substring(intPosStart + 3, strarrSchemeData[intCount].Length - (intPosStart + 3)));
                intCount = intCount + 1;

                intPosStart = strarrSchemeData[intCount].IndexOf(" = ", 0);
                mintFST[intControl] = Convert.ToInt32(strarrSchemeData[intCount].Substring(intPosStart + 3, strarrSchemeData[intCount].Length - (intPosStart + 3)));
                intCount = intCount + 1;

                intPosStart = strarrSchemeData[intCount].IndexOf(" = ", 0);
                mintFXA[intControl] = Convert.ToInt32(strarrSchemeData[intCount].Substring(intPosStart + 3, strarrSchemeData[intCount].Length - (intPosStart + 3)));
                intCount = intCount + 1;

                intPosStart = strarrSchemeData[intCount].IndexOf(" = ", 0);
                mintFYA[intControl] = Convert.ToInt32(strarrSchemeData[intCount].Substring(intPosStart + 3, strarrSchemeData[intCount].Length - (intPosStart + 3)));
                intCount = intCount + 1;
            }
        }

        /// <summary>
        /// Writes the GUI arrays of the 11 control types in the layout LoadColorScheme reads, to
        /// the scheme named in txtColorSchemeName. The box holds the bare name after a start-up
        /// or a pick in the list, and the file name after next / previous, so ".txt" is added
        /// only when it is missing. The saved scheme becomes the current one, and the list is
        /// read again so a new name shows up in it.
        /// </summary>
        private void SaveColorScheme()
        {
            string strFileName = txtColorSchemeName.Text;
            if (!strFileName.EndsWith(".txt"))
            {
                strFileName = strFileName + ".txt";
            }
            mstrColorSchemeFileName = strFileName;
            mstrColorSchemeName = Path.GetFileNameWithoutExtension(strFileName);
            mstrColorSchemeFileSpec = mstrColorSchemesDir + "\\" + mstrColorSchemeFileName;

            // StreamWriter replaces the whole file; no earlier content is kept.
            TextWriter txtWriter = new StreamWriter(mstrColorSchemeFileSpec);

            for (int intControl = 0; intControl < 11; intControl++)
            {
                txtWriter.WriteLine("Control " + intControl + " Texture File = " + Path.GetFileName(mstrGUIControlTextureFileSpec[intControl]));

                for (int intDegree = 0; intDegree < mintDegree.GetLength(1); intDegree++)
                {
                    txtWriter.WriteLine("Control " + intControl + " Degree " + intDegree + " = " + mintDegree[intControl, intDegree]);
                }

                for (int intColor = 0; intColor < mintColor.GetLength(1); intColor++)
                {
                    txtWriter.WriteLine("Control " + intControl + " Color " + intColor + " = "
                        + mintColor[intControl, intColor, 0] + ","
                        + mintColor[intControl, intColor, 1] + ","
                        + mintColor[intControl, intColor, 2] + ","
                        + mintColor[intControl, intColor, 3]);
                }

                txtWriter.WriteLine("Control " + intControl + " Font Name = " + mstrFN[intControl]);
                txtWriter.WriteLine("Control " + intControl + " Font Size = " + mintFS[intControl]);
                txtWriter.WriteLine("Control " + intControl + " Font Style = " + mintFST[intControl]);
                txtWriter.WriteLine("Control " + intControl + " Font X Adjust = " + mintFXA[intControl]);
                txtWriter.WriteLine("Control " + intControl + " Font Y Adjust = " + mintFYA[intControl]);
            }

            txtWriter.Close();

            LoadListofColorSchemesIntoListbox();
        }

        /// <summary>
        /// A double-click loads the scheme and repaints everything, as the Load button does.
        /// </summary>
        private void lstColorSchemes_DoubleClick(object sender, EventArgs e)
        {
            btnLoadColorScheme_Click(sender, e);
        }

        /// <summary>
        /// Clicking a scheme puts its name in txtColorSchemeName, so Save writes over that scheme
        /// unless another name is typed. A click below the last item picks nothing.
        /// </summary>
        private void lstColorSchemes_MouseDown(object sender, MouseEventArgs e)
        {
            int intIndex = lstColorSchemes.IndexFromPoint(e.Location);
            if (intIndex == ListBox.NoMatches)
            {
                return;
            }
            txtColorSchemeName.Text = lstColorSchemes.Items[intIndex].ToString();
        }

        /// <summary>
        /// Paints every panel, list and text box, button and slider of the machine view from the
        /// colour scheme arrays.
        /// </summary>
        private void DrawAll()
        {
            DrawPanels();
            DrawListBoxesAndTextBoxes();
            DrawButtons();
            DrawSliders();
        }

        /// <summary>
        /// Toggles the scrolling of the received-data log. While mintScrollOnOff is 1,
        /// AddTotxtDataRecd adds nothing to txtDataRecd, so the log stands still; the button is
        /// redrawn to show the new state.
        /// </summary>
        private void picStopScrolling_MouseDown(object sender, MouseEventArgs e)
        {
            if (mintScrollOnOff == 0)
            {
                mintScrollOnOff = 1;
            }
            else
            {
                mintScrollOnOff = 0;
            }
            DrawButton(picStopScrolling, 0, 0, 0, 3, 0, 1, 29);
        }

        /// <summary>
        /// The taskbar takes whatever part of the screen height the working area leaves out.
        /// </summary>
        private int GetTaskbarHeight()
        {
            return Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;
        }

        /// <summary>
        /// mintFormClosing makes the serial handler and the data log drop what still arrives.
        /// The timers that talk to the machine or redraw are stopped, running camera viewers
        /// are stopped and the serial port is closed.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            mintFormClosing = 1;

            tmrAfterStartup.Enabled = false;
            tmrPosition.Enabled = false;
            tmrGlowButton.Enabled = false;
            tmrRealTimeDrawToMotor.Enabled = false;
            tmrTimeSecond.Enabled = false;

            if (mintCamerasOnOff == 1)
            {
                for (int i = 0; i < mintCameraViewersCountMax; i++)
                {
                    videoSourcePlayer[i].SignalToStop();
                    videoSourcePlayer[i].WaitForStop();
                }
            }

            _spManager.StopListening();
        }
    }
}
