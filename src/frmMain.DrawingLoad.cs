using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace IxneRio
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        public void LoadDrawing(int intImport)
        {
            if (lstDrawingFiles.SelectedItem == null)
            {
                return;
            }
            // Marks a load in progress until the final redraw; it is cleared at line 199, after
            // GetAllObjectGraphics has run.
            mintDrawingLoading = 1;
            var penBlack = new Pen(Color.Black, 1f);
            string[] strLines;
            int intLine = 0;
            int intStopLoading = 0;
            int intLastExistingObject = 0;
            txtXsize.Text = "";
            txtYsize.Text = "";

            // 0 replaces the whole drawing and its G-code settings. Any other value appends the
            // file's objects after the existing ones and keeps the current settings.
            if (intImport == 0)
            {
                // Per-drawing settings share the drawing's file name. When there is none, the
                // machine profile supplies the defaults.
                string strSettingsFile = mstrGCodeSettingsForDrawingsDir + "\\" + lstDrawingFiles.SelectedItem.ToString() + ".txt";
                if (File.Exists(strSettingsFile))
                {
                    LoadGCodeSettings(strSettingsFile);
                }
                else
                {
                    LoadGCodeSettingsFromMachineProfile();
                }
                mstrDrawingFileSpec = mstrDrawingFilesDir + "\\" + lstDrawingFiles.SelectedItem.ToString() + ".txt";
                mstrLastDrawingFileOpened = mstrDrawingFileSpec;
                SaveLastFilesOpened();
                mdblTotalCummulativeDistance = 0d;
                lblDistanceTraveled.Text = "0";

                int intTooBig = 0;
                int intAlreadyWarned = 0;
                strLines = File.ReadAllLines(mstrDrawingFileSpec);
                // 600,000 lines is the hard limit. Answering Yes keeps loading and sets intTooBig,
                // so the object count is later clamped to what was actually counted.
                if (strLines.Length >= 600000)
                {
                    intTooBig = 1;
                    intAlreadyWarned = 1;
                    var result = System.Windows.Forms.MessageBox.Show("This Drawing has " + strLines.Length.ToString() + " lines, and is too big to load all of it. The maximum number of lines is 600,000, with a maximum of 50,000 drawing objects. If you continue, it will load what it can. \r\n\r\n Do you want to continue loading the drawing?", "", System.Windows.Forms.MessageBoxButtons.YesNo);
                    if (result == System.Windows.Forms.DialogResult.No || result == System.Windows.Forms.DialogResult.Cancel)
                    {
                        mintDrawingLoading = 0;
                        return;
                    }
                }

                // The header is four lines: file version, action count, active action count and
                // action index. The per-action object counts follow.
                intLine = 0;
                mfltDrawingFileAppVersion = System.Convert.ToSingle(strLines[intLine]);
                intLine++;
                mintObjectActionCount = System.Convert.ToInt32(strLines[intLine]);
                intLine++;
                mintObjectActiveActionCount = System.Convert.ToInt32(strLines[intLine]);
                intLine++;
                mintObjectActionIndex = System.Convert.ToInt32(strLines[intLine]);
                intLine++;

                int intObjTotal = 0;
                int intActiveObjTotal = 0;
                for (int intAction = 0; intAction < mintObjectActionCount; intAction++)
                {
                    int intAdded = System.Convert.ToInt32(strLines[intLine]);
                    // Stops at 50,000 objects in total or 50,000 actions, whichever comes first.
                    // For example, if 49,990 objects are already counted and this action adds 20,
                    // the total would reach 50,010, so this action and all later ones are dropped
                    // and the counts are trimmed to 49,990.
                    if (intObjTotal + intAdded >= 50000 || intAction >= 50000)
                    {
                        intTooBig = 1;
                        // Moves intLine past the remaining per-action counts to the separator line.
                        intLine += mintObjectActionCount - intAction;
                        mintObjectActionCount = intAction;
                        mintObjectActiveActionCount = Math.Min(mintObjectActiveActionCount, intAction);
                        if (intAlreadyWarned == 0)
                        {
                            var result = System.Windows.Forms.MessageBox.Show("This Drawing has more than the maximum 50,000 objects allowed for a drawing. If you continue, it will load what it can. \r\n\r\n Do you want to continue loading the drawing?", "", System.Windows.Forms.MessageBoxButtons.YesNo);
                            if (result != System.Windows.Forms.DialogResult.No && result != System.Windows.Forms.DialogResult.Cancel)
                            {
                                // Yes keeps the actions counted so far and goes on to read the
                                // objects.
                                break;
                            }
                            // Reached on No. No objects are read in that case.
                            intStopLoading = 1;
                        }
                        break;
                    }
                    intObjTotal += intAdded;
                    intActiveObjTotal += intAdded;
                    mintObjectActionNumOfObjAdded[intAction] = intAdded;
                    intLine++;
                }

                if (intStopLoading == 0)
                {
                    // -1 so the first loaded object lands in slot 0.
                    intLastExistingObject = -1;
                    // Skips the separator line before the object count.
                    intLine++;
                    mintObjectCount = System.Convert.ToInt32(strLines[intLine]);
                    intLine++;
                    mintObjectIndex = mintObjectCount - 1;
                    // Skips the line after the object count, so intLine points at the first object
                    // block.
                    intLine++;
                    // When the file was truncated, the count read from the file is larger than
                    // what was kept. The counted total from the action loop is used instead.
                    if (intTooBig == 1)
                    {
                        mintObjectCount = intObjTotal;
                    }
                    mintObjectIndex = mintObjectCount - 1;
                }
            }
            else
            {
                strLines = File.ReadAllLines(mstrDrawingFilesDir + "\\" + lstDrawingFiles.SelectedItem.ToString() + ".txt");
                intLine = 0;
                mfltDrawingFileAppVersion = System.Convert.ToSingle(strLines[intLine]);
                intLine++;

                // Searching is capped at the same 600,000-line limit used for a full load.
                int intMaxLines = 600000;
                int intSearchLines = strLines.Length > intMaxLines ? intMaxLines : strLines.Length;
                for (int i = 0; i < intSearchLines; i++)
                {
                    // The "######" line ends the header of an imported file. The two lines after
                    // it are the object count and one more integer that is parsed and discarded.
                    intLine = strLines[i].IndexOf("######", 0);
                    if (intLine > -1)
                    {
                        intLine = i;
                        break;
                    }
                }
                // If no marker is found, intLine still holds -1 from the last IndexOf, so this
                // makes it 0.
                intLine++;
                int intImportedCount = System.Convert.ToInt32(strLines[intLine]);
                intLine++;
                System.Convert.ToInt32(strLines[intLine]);
                intLine++;
                // All imported objects are recorded against the current last action, so they count
                // as the objects added by that one action.
                mintObjectActionNumOfObjAdded[mintObjectActiveActionCount - 1] = intImportedCount;
                // New objects are read into the slots after the existing ones, starting at
                // mintObjectCount.
                intLastExistingObject = mintObjectCount - 1;
                mintObjectCount += intImportedCount;
                mintObjectIndex = mintObjectCount - 1;
            }

            if (intStopLoading == 0)
            {
                int intObj = intLastExistingObject;
                for (int intLineIndex = intLine; intLineIndex < strLines.Length - 1; intLineIndex++)
                {
                    // Each object block starts with a line holding a single backtick.
                    if (strLines[intLineIndex] == "`")
                    {
                        int intOffset = 1;
                        // Scans forward for the next backtick or the end of the file. intOffset is
                        // left at the last line of the current block. For example, with backticks
                        // at lines 10 and 25, intOffset ends as 14, so the block covers lines 11
                        // to 24.
                        for (; intOffset < intLine + 100; intOffset++)
                        {
                            if (intLineIndex + intOffset >= strLines.Length - 1)
                            {
                                intOffset--;
                                break;
                            }
                            if (strLines[intLineIndex + intOffset] == "`")
                            {
                                intOffset--;
                                break;
                            }
                        }
                        int intBlockLength = intOffset;
                        // A drawing cut at the 50,000-object limit stops at the last slot.
                        if (intObj + 1 >= 50000) break;
                        intObj++;
                        // The slot may hold values from an earlier drawing. Fields that this
                        // object's type does not read must be cleared first.
                        ResetLoadedObject(intObj);
                        // intLine moves past the backtick to the object's type line.
                        intLine++;
                        // intLineIndex + intOffset + 1 is the index of the next backtick, which
                        // bounds how far the reader may advance.
                        if (ReadLoadedObject(strLines, intObj, ref intLine, intLineIndex + intOffset + 1) && intLine >= strLines.Length - 1)
                        {
                            break;
                        }
                        // Jumps over the block's lines so that none of them is tested as a
                        // backtick. The loop's own increment then lands on the next backtick.
                        intLineIndex += intBlockLength;
                    }
                }
            }

            mintObjectIndex = mintObjectCount - 1;
            txtObjIndex.Text = mintObjectIndex.ToString();
            txtObjCount.Text = mintObjectCount.ToString();
            mintSelectedMode = 0;
            // An empty drawing after a full load opens in draw mode 1. Otherwise the editor opens
            // in mode 15.
            if (intImport == 0 && mintObjectCount <= 0)
            {
                mintDrawMode = 1;
            }
            else
            {
                mintDrawMode = 15;
            }
            mintDrawViewMode = mintDrawMode;
            Set5TextBoxFonts();
            SetTextBoxesToObjectType(mintObjectIndex);
            RefreshDrawToolBar(mintDrawMode - 1);
            UpdateDrawViewMode();
            mintSelectedMode = 0;
            mintSelectedObjectCount = 0;
            mintNonSelectedObjectCount = 0;
            mintSelectMode = 1;
            // The canvas is cleared before and after building the path. Only the final black
            // outline of every object is left on screen.
            g.Clear(this.BackColor);
            path.Reset();
            GetAllObjectGraphics(ref path);
            mintDrawingLoading = 0;
            g.Clear(this.BackColor);
            g.DrawPath(penBlack, path);
            // Reassigning Image makes the PictureBox show what was drawn through g.
            bmppicDraw = (System.Drawing.Bitmap)picDraw.Image;
            picDraw.Image = bmppicDraw;
        }

        /// <summary>
        /// Clears every type-specific field of one slot. A text, arc, oval-text, cut, four-point or
        /// gear object then keeps only what its own block sets.
        /// </summary>
        private void ResetLoadedObject(int intObj)
        {
            mstrObjectFontName[intObj] = "";
            mintObjectFontStyle[intObj] = 0;
            mstrObjectText[intObj] = "";
            mstrObjectForeColor[intObj] = Color.Black;
            mintObjectFontSize[intObj] = 0f;
            mstrObjectFontFamily[intObj] = null;
            mintObjArcStartAngle[intObj] = 0;
            mintObjArcSweepAngle[intObj] = 0;
            mintObjCenter[intObj].X = 0;
            mintObjCenter[intObj].Y = 0;
            mintObjectFontSize1[intObj] = 0;
            mintObjectFontSize2[intObj] = 0;
            mintObjectFontSize3[intObj] = 0;
            mintObjectFontSize4[intObj] = 0;
            mstrObjectText1[intObj] = "";
            mstrObjectText2[intObj] = "";
            mstrObjectText3[intObj] = "";
            mstrObjectText4[intObj] = "";
            mstrObjectFontName1[intObj] = "";
            mstrObjectFontName2[intObj] = "";
            mstrObjectFontName3[intObj] = "";
            mstrObjectFontName4[intObj] = "";
            mintObjectXCut[intObj] = 0;
            mintObjectYCut[intObj] = 0;
            mintObjX3[intObj] = 0;
            mintObjY3[intObj] = 0;
            mintObjX4[intObj] = 0;
            mintObjY4[intObj] = 0;
            mfltarrGearRadius[intObj] = 0f;
            mfltarrGearsAxleRadius[intObj] = 0f;
            mfltarrGearToothLength[intObj] = 0f;
            mintarrGearsTeeth[intObj] = 0;
            mintObjectFlipX[intObj] = 0;
            mintObjectFlipY[intObj] = 0;
            mintObjectMirror[intObj] = 0;
        }

        /// <summary>
        /// Advances one line and reports whether it is still inside the block. For example, with
        /// intLastLine 20, a call made at line 20 moves to 21 and returns false.
        /// </summary>
        private static bool NextDrawingLine(ref int intLine, int intLastLine)
        {
            intLine++;
            return intLine <= intLastLine;
        }

        // Returns false when the object's block ended before all of its fields were read.
        private bool ReadLoadedObject(string[] strLines, int intObj, ref int intLine, int intLastLine)
        {
            mintObjectType[intObj] = System.Convert.ToInt32(strLines[intLine]);
            if (!NextDrawingLine(ref intLine, intLastLine)) return false;
            // X1 may have been saved as a whole number with ".000". Stripping it lets
            // Convert.ToInt32 parse the value.
            mintObjX1[intObj] = System.Convert.ToInt32(strLines[intLine].Replace(".000", ""));
            if (!NextDrawingLine(ref intLine, intLastLine)) return false;
            mintObjY1[intObj] = System.Convert.ToInt32(strLines[intLine]);
            if (!NextDrawingLine(ref intLine, intLastLine)) return false;
            mintObjX2[intObj] = System.Convert.ToInt32(strLines[intLine]);
            if (!NextDrawingLine(ref intLine, intLastLine)) return false;
            mintObjY2[intObj] = System.Convert.ToInt32(strLines[intLine]);
            if (!NextDrawingLine(ref intLine, intLastLine)) return false;
            mintObjRect[intObj].X = System.Convert.ToInt32(strLines[intLine]);
            if (!NextDrawingLine(ref intLine, intLastLine)) return false;
            mintObjRect[intObj].Y = System.Convert.ToInt32(strLines[intLine]);
            if (!NextDrawingLine(ref intLine, intLastLine)) return false;
            mintObjRect[intObj].Width = System.Convert.ToInt32(strLines[intLine]);
            if (!NextDrawingLine(ref intLine, intLastLine)) return false;
            mintObjRect[intObj].Height = System.Convert.ToInt32(strLines[intLine]);
            if (!NextDrawingLine(ref intLine, intLastLine)) return false;
            mfltObjRotateDegrees[intObj] = System.Convert.ToSingle(strLines[intLine]);
            if (!NextDrawingLine(ref intLine, intLastLine)) return false;
            mptObjRotateAtPoint[intObj].X = System.Convert.ToInt32(strLines[intLine]);
            if (!NextDrawingLine(ref intLine, intLastLine)) return false;
            mptObjRotateAtPoint[intObj].Y = System.Convert.ToInt32(strLines[intLine]);
            if (!NextDrawingLine(ref intLine, intLastLine)) return false;

            // Every loaded object is placed in the selection list at its own index, and the
            // selected count grows by one.
            mintSelectedObjectList[intObj] = intObj;
            mintSelectedObjectCount++;

            int intFound;
            switch (mintObjectType[intObj])
            {
                case 1:
                    mstrObjectFontName[intObj] = strLines[intLine];
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    intFound = 0;
                    // The saved family is compared against FontFamily.ToString() of the bundled
                    // fonts first, then against the same "[FontFamily: Name=...]" text built from
                    // the installed fonts.
                    for (int intFont = 0; intFont < mAppFonts.Families.Length; intFont++)
                    {
                        if (mAppFonts.Families[intFont].ToString() == strLines[intLine])
                        {
                            mstrObjectFontFamily[intObj] = mAppFonts.Families[intFont];
                            if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                            // mFontFamily[0] ends up holding the family of the last text object
                            // loaded.
                            mFontFamily[0] = mstrObjectFontFamily[intObj];
                            intFound = 1;
                            break;
                        }
                    }
                    if (intFound == 0)
                    {
                        for (int intFont = 0; intFont < mintInstalledFontCount; intFont++)
                        {
                            if ("[FontFamily: Name=" + mstrFNList[intFont] + "]" == strLines[intLine])
                            {
                                intFound = 1;
                                mstrObjectFontFamily[intObj] = mInstalledFontFamily[intFont];
                                if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                                mFontFamily[0] = mstrObjectFontFamily[intObj];
                                break;
                            }
                        }
                        if (intFound == 0)
                        {
                            // When neither list has the family, bundled family 8 is used. The line
                            // is still consumed, so the following fields stay aligned.
                            mstrObjectFontFamily[intObj] = mAppFonts.Families[8];
                            if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                            mFontFamily[0] = mstrObjectFontFamily[intObj];
                        }
                    }
                    mintObjectFontStyle[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    // Line breaks inside text are stored as "#R#N" because each field must fit on
                    // one file line.
                    mstrObjectText[intObj] = strLines[intLine].Replace("#R#N", "\r\n");
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    // The colour is stored by its name, as read by Color.FromName.
                    mstrObjectForeColor[intObj] = Color.FromName(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintObjectFontSize[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    // The last text object's size becomes the size offered for new standard text;
                    // see line 498.
                    mintStandardTextFontSize = System.Convert.ToInt32(mintObjectFontSize[intObj]);
                    // Flip and mirror are read as integers after the font size.
                    mintObjectFlipX[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintObjectFlipY[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintObjectMirror[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    break;
                case 4:
                    mintObjArcStartAngle[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintObjArcSweepAngle[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    break;
                case 6:
                    // Oval text checks only the bundled fonts before falling back to family 8.
                    mstrObjectFontName[intObj] = strLines[intLine];
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    intFound = 0;
                    for (int intFont = 0; intFont < mAppFonts.Families.Length; intFont++)
                    {
                        if (mAppFonts.Families[intFont].ToString() == strLines[intLine])
                        {
                            mstrObjectFontFamily[intObj] = mAppFonts.Families[intFont];
                            if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                            mFontFamily[0] = mstrObjectFontFamily[intObj];
                            intFound = 1;
                            break;
                        }
                    }
                    if (intFound == 0)
                    {
                        mstrObjectFontFamily[intObj] = mAppFonts.Families[8];
                        if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                        mFontFamily[0] = mstrObjectFontFamily[intObj];
                    }
                    mintObjectFontStyle[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mstrObjectText[intObj] = strLines[intLine];
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mstrObjectForeColor[intObj] = Color.FromName(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintObjectFontSize[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    // Like line 328, this sets the size offered for new oval text.
                    mintOvalTextFontSize = System.Convert.ToInt32(mintObjectFontSize[intObj]);
                    // Oval text then stores its centre, four sizes, four texts and four font
                    // names, followed by the ellipse flag.
                    mintObjCenter[intObj].X = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintObjCenter[intObj].Y = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintObjectFontSize1[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintObjectFontSize2[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintObjectFontSize3[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintObjectFontSize4[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mstrObjectText1[intObj] = strLines[intLine];
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mstrObjectText2[intObj] = strLines[intLine];
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mstrObjectText3[intObj] = strLines[intLine];
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mstrObjectText4[intObj] = strLines[intLine];
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mstrObjectFontName1[intObj] = strLines[intLine];
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mstrObjectFontName2[intObj] = strLines[intLine];
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mstrObjectFontName3[intObj] = strLines[intLine];
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mstrObjectFontName4[intObj] = strLines[intLine];
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintObjectDrawEllipse[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    break;
                case 7:
                    mintObjectXCut[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintObjectYCut[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    break;
                case 9:
                    mintObjX3[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintObjY3[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintObjX4[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintObjY4[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    break;
                case 10:
                    mfltarrGearRadius[intObj] = System.Convert.ToSingle(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mfltarrGearsAxleRadius[intObj] = System.Convert.ToSingle(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mfltarrGearToothLength[intObj] = System.Convert.ToSingle(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    mintarrGearsTeeth[intObj] = System.Convert.ToInt32(strLines[intLine]);
                    if (!NextDrawingLine(ref intLine, intLastLine)) return false;
                    break;
            }
            // Returns true once every field for the object's type has been read. Unknown types
            // read only the common fields.
            return true;
        }

        private void btnLoadDrawing_Click(object sender, System.EventArgs e)
        {
            int intImport = 0;
            LoadDrawing(intImport);
        }

        private void btnImport_Click(object sender, System.EventArgs e)
        {
            int intImport = 1;
            // Importing into an empty drawing is done as a full load, which also reads the header
            // and settings.
            if (mintObjectCount == 0)
            {
                intImport = 0;
            }

            LoadDrawing(intImport);

            // After a full load, the list selection follows the file that was opened.
            txtDrawingFilename.Text = System.IO.Path.GetFileName(mstrDrawingFileSpec);
            for (int i = 0; i < lstDrawingFiles.Items.Count - 1; i++)
            {
                var strDrawingFilename = System.IO.Path.GetFileNameWithoutExtension(mstrDrawingFileSpec);
                if (lstDrawingFiles.Items[i].ToString() == strDrawingFilename)
                {
                    lstDrawingFiles.SelectedIndex = i;
                }
            }
        }

        private void btnDrawings_Click(object sender, System.EventArgs e)
        {
            mintDrawViewMode = 60;
            UpdateDrawViewMode();
        }

        private void picDrawToolBar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            var intGap = 6;
            // Each toolbar icon is a square as tall as the bar, with a 6-pixel gap.
            var intIconCount = System.Convert.ToInt32((picDrawToolBar.Width + intGap) / picDrawToolBar.Height);
            var x = 0;
            var path1 = new System.Drawing.Drawing2D.GraphicsPath();
            var brush1 = new SolidBrush(Color.Red);

            // Converts the click position into a 1-based tool number. For example, with a bar 32
            // pixels high, each slot is 38 pixels wide, so a click at X=80 gives 80/38 = 2 and
            // tool 3.
            x = 1 + System.Convert.ToInt32(e.X / (picDrawToolBar.Height + intGap));
            mintDrawMode = x;
            mintDrawViewMode = x;
            UpdateDrawViewMode();

            // Tools 12 to 15 act on the current selection, so it is kept. Any other tool redraws
            // the objects in black and clears the selection.
            if (mintDrawMode != 15 && mintDrawMode != 14 && mintDrawMode != 13 && mintDrawMode != 12)
            {
                if (mintSelectedMode == 1 || mintSelectedObjectCount > 0)
                {
                    RedrawAllObjectsInBlack();
                }
                mintSelectedObjectCount = 0;
                mintSelectedMode = 0;
                mintSelectMode = 0;
            }

            // Flip stays active only while tool 12 is chosen.
            if (mintDrawMode != 12)
            {
                mintFlipMode = 0;
            }
            RefreshDrawToolBar(x - 1);

            if (mintDrawMode == 1)
            {
                txtFontSize.Text = mintStandardTextFontSize.ToString();
            }
            else if (mintDrawMode == 6)
            {
                txtFontSize.Text = mintOvalTextFontSize.ToString();
            }
            else if (mintDrawMode == 11)
            {
                // Tool 11 acts only with Control held. Without Shift it repaints every object;
                // with Shift it fills each closed region with a colour.
                if (mintControlKeyDown == 1)
                {
                    // pathFill is rebuilt from scratch, and mintPathFillCount is reset so the
                    // count reflects only the new fill paths.
                    mintPathFillCount = 0;
                    pathFill.Dispose();
                    pathFill = new System.Drawing.Drawing2D.GraphicsPath();
                    if (mintShiftKeyDown == 0)
                    {
                        PaintAllObjectGraphics(ref path1);
                    }
                    else
                    {
                        GetAllColorFillPaths();

                        GraphicsPath pathObject2 = new GraphicsPath();
                        var gfxPathIterator = new GraphicsPathIterator(pathFill);
                        gfxPathIterator.Rewind();

                        // Seeded from the current millisecond, so repeated fills get different
                        // shades.
                        var rand = new System.Random(System.DateTime.Now.Millisecond);
                        int intR = 0;
                        int intG = 0;
                        int intB = 0;

                        // GetAllColorFillPaths sets mintPathFillCount. When it stays 0, there is
                        // nothing to iterate.
                        if (mintPathFillCount == 0)
                        {
                            System.Windows.Forms.MessageBox.Show("No Fill Paths found");
                            return;
                        }

                        int intColor = 0;
                        for (int index = 0; index < mintPathFillCount; index++)
                        {
                            // Each call copies the next marker-delimited subpath of pathFill into
                            // pathObject2, one per fill region.
                            gfxPathIterator.NextMarker(pathObject2);
                            // Cycles through five colour ranges, high channels from 170 to 254 and
                            // low channels from 0 to 49, so neighbouring regions get different
                            // hues.
                            if (intColor == 0)
                            {
                                intR = rand.Next(170, 255);
                                intG = rand.Next(0, 50);
                                intB = rand.Next(0, 50);
                            }
                            else if (intColor == 1)
                            {
                                intR = rand.Next(0, 50);
                                intG = rand.Next(170, 255);
                                intB = rand.Next(170, 255);
                            }
                            else if (intColor == 2)
                            {
                                intR = rand.Next(0, 50);
                                intG = rand.Next(170, 255);
                                intB = rand.Next(0, 50);
                            }
                            else if (intColor == 3)
                            {
                                intR = rand.Next(170, 255);
                                intG = rand.Next(170, 255);
                                intB = rand.Next(0, 50);
                            }
                            else if (intColor == 4)
                            {
                                intR = rand.Next(0, 50);
                                intG = rand.Next(0, 50);
                                intB = rand.Next(170, 255);
                            }
                            intColor++;
                            if (intColor > 4)
                            {
                                intColor = 0;
                            }

                            brush1 = new SolidBrush(Color.FromArgb(255, intR, intB, intG));
                            pathObject2.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
                            g.FillPath(brush1, pathObject2);
                            GraphicsPath pathObject3 = new GraphicsPath();
                            bmppicDraw = (System.Drawing.Bitmap)picDraw.Image;
                            picDraw.Image = bmppicDraw;

                            // Lets the canvas repaint after each region, so fills appear one by
                            // one.
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    bmppicDraw = (System.Drawing.Bitmap)picDraw.Image;
                    picDraw.Image = bmppicDraw;
                }
            }
            else if (mintDrawMode == 12)
            {
                // Flip mode is switched on, and the tool returns to selection (15) so the user can
                // pick what to flip.
                mintFlipMode = 1;
                mintDrawMode = 15;
            }
            else if (mintDrawMode == 13)
            {
                // With no objects there is nothing to select. The tool returns to selection mode
                // with every count cleared.
                if (mintObjectCount <= 0)
                {
                    mintNonSelectedObjectCount = 0;
                    mintSelectedObjectCount = 0;
                    mintSelectedMode = 0;
                    mintDrawMode = 15;
                    mintSelectMode = 1;
                    RefreshDrawToolBar(15 - 1);
                    return;
                }
                // Selects the last object, builds the complement list and shows the selected
                // object in red and the rest in black.
                SelectLastObject();
                GetNonSelectedObjectListFromSelectedObjectList();
                RedrawAllObjectsInRedAndBlack();
                // With exactly one object selected, it becomes the current object so the view
                // shows its settings.
                if (mintSelectedObjectCount == 1)
                {
                    mintObjectIndex = mintSelectedObjectList[0];
                    var intObjType = mintObjectType[mintObjectIndex];
                    UpdateDrawViewMode();
                }
                mintDrawMode = 15;
                RefreshDrawToolBar(15 - 1);
            }
            else if (mintDrawMode == 14)
            {
                if (mintObjectCount <= 0)
                {
                    mintNonSelectedObjectCount = 0;
                    mintSelectedObjectCount = 0;
                    mintSelectedMode = 0;
                    mintDrawMode = 15;
                    mintSelectMode = 1;
                    RefreshDrawToolBar(15 - 1);
                    return;
                }
                // Every object is drawn red and selected. The tool then returns to selection (15).
                RedrawAllObjectsInRed();
                SelectAllObjects();
                mintSelectedMode = 1;
                mintDrawMode = 15;
                RefreshDrawToolBar(15 - 1);
            }
            else if (mintDrawMode == 15)
            {
                if (mintSelectedMode == 0)
                {
                    mintSelectMode = 1;
                }
            }

            brush1.Dispose();
        }

        /// <summary>
        /// Computes the bounding box of all selected rectangles, with 0 used as "not yet set". A
        /// negative index ends the list early. For example, rectangles (10,20,30,40) and
        /// (50,5,10,10) give left 10, top 5, right 60 and bottom 60, so the frame is (10,5,50,55).
        /// </summary>
        private void GetRectOriginalCopyFrame()
        {
            var intIndex = 0;
            var minx = 0;
            var miny = 0;
            var maxwidth = 0;
            var maxheight = 0;
            for (int i = 0; i < mintSelectedObjectCount; i++)
            {
                intIndex = mintSelectedObjectList[i];
                if (intIndex < 0)
                {
                    break;
                }
                if (minx == 0 || mintObjRect[intIndex].X < minx)
                {
                    minx = mintObjRect[intIndex].X;
                }
                if (miny == 0 || mintObjRect[intIndex].Y < miny)
                {
                    miny = mintObjRect[intIndex].Y;
                }
                if (maxwidth == 0 || mintObjRect[intIndex].X + mintObjRect[intIndex].Width > maxwidth)
                {
                    maxwidth = mintObjRect[intIndex].X + mintObjRect[intIndex].Width;
                }
                if (maxheight == 0 || mintObjRect[intIndex].Y + mintObjRect[intIndex].Height > maxheight)
                {
                    maxheight = mintObjRect[intIndex].Y + mintObjRect[intIndex].Height;
                }
            }
            RectOriginalCopyFrame.X = minx;
            RectOriginalCopyFrame.Y = miny;
            RectOriginalCopyFrame.Width = maxwidth - minx;
            RectOriginalCopyFrame.Height = maxheight - miny;
        }

        /// <summary>
        /// Takes the text between "&lt;BODY&gt;\n\n" and "&lt;BR&gt;&lt;BR&gt;" in the returned
        /// page. The length is endIndex minus the index of the first character after the opening
        /// marker.
        /// </summary>
        public static string GetIPAddress()
        {
            string strHTML = GetHTML("http://ipcheck.example/GetIPAddress.asp");
            int index = strHTML.IndexOf("<BODY>\n\n");
            int endIndex = strHTML.IndexOf("<BR><BR>");
            if (index < 0 || endIndex < index + "<BODY>\n\n".Length)
            {
                return "";
            }
            return strHTML.Substring(index + "<BODY>\n\n".Length, endIndex - "<BODY>\n\n".Length - index);
        }

        /// <summary>
        /// Returns the response body as UTF-8 text. On any failure it shows the message and returns
        /// an empty string. The reader and the response are closed in every case.
        /// </summary>
        public static string GetHTML(string strURL)
        {
            string strResult = "";
            System.Net.WebResponse myResponse = null;
            System.IO.StreamReader sr = null;
            try
            {
                System.Net.HttpWebRequest myRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(strURL);
                myRequest.Method = "GET";
                myResponse = myRequest.GetResponse();
                sr = new System.IO.StreamReader(myResponse.GetResponseStream(), System.Text.Encoding.UTF8);
                strResult = sr.ReadToEnd();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            finally
            {
                if (sr != null)
                    sr.Close();
                if (myResponse != null)
                    myResponse.Close();
            }
            return strResult;
        }

        /// <summary>
        /// Fills the three arrays in parallel, one entry per value, and returns all entries as
        /// lines of text. The first three entries are always machine name, IP address (left empty
        /// here) and OS. After that, each WMI instance found adds one entry, so the arrays need
        /// room for three entries plus every adapter, processor, disk, board and video instance.
        /// </summary>
        public static string GenerateMachineIdentification(ref string[] strArray, ref string[] strDesc, ref string[] strValue)
        {
            string[,] values = new string[,]
            {
      {
        "Win32_NetworkAdapterConfiguration",
        "MACAddress"
      },
      {
        "Win32_Processor",
        "ProcessorId"
      },
      {
        "Win32_Processor",
        "Name"
      },
      {
        "Win32_Processor",
        "Manufacturer"
      },
      {
        "Win32_BIOS",
        "Manufacturer"
      },
      {
        "Win32_BIOS",
        "SMBIOSBIOSVersion"
      },
      {
        "Win32_BIOS",
        "ReleaseDate"
      },
      {
        "Win32_BIOS",
        "Version"
      },
      {
        "Win32_DiskDrive",
        "Model"
      },
      {
        "Win32_BaseBoard",
        "Manufacturer"
      },
      {
        "Win32_BaseBoard",
        "Name"
      },
      {
        "Win32_BaseBoard",
        "SerialNumber"
      },
      {
        "Win32_VideoController",
        "DriverVersion"
      },
      {
        "Win32_VideoController",
        "Name"
      }
            };
            string machineName = System.Environment.MachineName;
            string result = null;
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            string strOS = System.Environment.OSVersion.ToString();
            string ipAddress = "";
            int index = 0;
            strArray[index] = "Machine Name: " + machineName;
            strDesc[index] = "Machine Name";
            strValue[index] = machineName;
            stringBuilder.AppendLine("Machine Name: " + machineName);
            ++index;
            strArray[index] = "IPAddress: " + ipAddress;
            strDesc[index] = "IPAddress";
            strValue[index] = ipAddress;
            stringBuilder.AppendLine("IPAddress: " + ipAddress);
            ++index;
            strArray[index] = "OS: " + strOS;
            strDesc[index] = "OS";
            strValue[index] = strOS;
            stringBuilder.AppendLine("OS: " + strOS);
            // {0} is the WMI class and {1} is the property, for example "SELECT Name FROM
            // Win32_Processor".
            string str1 = "SELECT {1} FROM {0}";
            string str2 = " WHERE IPEnabled = 'True'";
            ++index;
            result = null;
            for (int index1 = 0; index1 < values.GetLength(0); ++index1)
            {
                // The IPEnabled filter applies only to the first query, so only network adapters
                // with IP enabled report a MAC address.
                foreach (System.Management.ManagementBaseObject managementBaseObject in new System.Management.ManagementObjectSearcher(string.Format(str1, (object)values[index1, 0], (object)values[index1, 1]) + (index1 == 0 ? str2 : string.Empty)).Get())
                {
                    // A property that is not a string, or is missing, is stored as null through
                    // "as".
                    result = ((System.Management.ManagementObject)managementBaseObject)[values[index1, 1]] as string;
                    strDesc[index] = values[index1, 1];
                    strValue[index] = result;
                    strArray[index] = strDesc[index] + ":  " + strValue[index];
                    stringBuilder.AppendLine(strArray[index]);
                    ++index;
                }
            }
            return stringBuilder.ToString();
        }

    }
}
