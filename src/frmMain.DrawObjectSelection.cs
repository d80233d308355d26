using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;

using AForge.Video.DirectShow;
using AForge.Imaging;


using Image = System.Drawing.Image;


namespace IxneRio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Resets the form for a new G-code run and builds the opening lines. s gets the Z-lift
        /// lines, strPreHeader gets G90 plus the unit code, and strHeader and strFooter get the
        /// user text. intLineCount counts every line emitted.
        /// </summary>
        private void PreChecks(ref string s,
                              ref int intLineCount,
                              ref string strPreHeader,
                              ref string strHeader,
                              ref string strFooter)
        {

            pnlHeaderFooter.Visible = false;

            ProgressBarGenerateGCode.ForeColor = Color.Blue;
            btnCancelGCodeGen.Focus();

            // Auto swap turns off manual swap, so the two never apply at once.
            if (chkAutoSwapXY.Checked == true)
            {
                chkSwapXY.CheckState = CheckState.Unchecked;
            }

            // Blank size and scale fields are the signal for auto-size to work them out later.
            if (chkAutoSize.Checked == true)
            {
                txtXsize.Text = "";
                txtYsize.Text = "";
                txtXscale.Text = "";
                txtYscale.Text = "";
            }

            txtXMin.Text = "";
            txtXMax.Text = "";
            txtYMin.Text = "";
            txtYMax.Text = "";
            txtXOffset.Text = txtXOffset.Text.Trim();
            txtYOffset.Text = txtYOffset.Text.Trim();
            txtXsize.Text = txtXsize.Text.Trim();
            txtYsize.Text = txtYsize.Text.Trim();
            txtXscale.Text = txtXscale.Text.Trim();
            txtYscale.Text = txtYscale.Text.Trim();

            if (chkAutoCenter.Checked == true)
            {
                txtXOffset.Text = "0";
                txtYOffset.Text = "0";
            }


            if (txtXOffset.Text == "") txtXOffset.Text = "0";
            if (txtYOffset.Text == "") txtYOffset.Text = "0";

            mdblXOffset = Convert.ToDouble(txtXOffset.Text);
            mdblYOffset = Convert.ToDouble(txtYOffset.Text);

            lblObjectCountDesc.Text = "Objects";
            lblObjectCount.Text = "";
            lblLinesOfGCodeDesc.Text = "Lines Of GCode";
            lblLinesOfGCode.Text = "";
            ProgressBarGenerateGCode.Value = 0;
            ProgressBarGenerateGCode.Refresh();

            intLineCount = 0;
            mintCancelGCodeGen = 0;

            // Safe Z and depth per pass were checked to be numbers before the pre-checks.
            ZSafe = Convert.ToDouble(txtSafeZ.Text);
            ZCutDepthPerPass = Convert.ToDouble(txtZCutDepthPerPass.Text);

            if (chkAutoCenter.Checked == true)
            {
                txtXMin.Text = "";
                txtXMax.Text = "";
                txtYMin.Text = "";
                txtYMax.Text = "";
            }

            txtGCodeDrawn.Clear();
            // With spindle on/off control, Z is lifted by stopping the spindle (M5) with an
            // optional dwell. Otherwise the tool is moved to safe Z at the cut feed. Two lines are
            // always counted for the first path, even when the dwell line is left out.
            if (chkUseSpindleOnOffForZAxis.Checked)
            {
                s = s + "M5" + "\r\n";
                if (txtDwellTimeInSecondsAfterM5.Text.Trim() != "") s = s + "G04 P" + txtDwellTimeInSecondsAfterM5.Text + "\r\n";
                intLineCount = intLineCount + 2;
            }
            else
            {
                s = s + "G01 Z" + txtSafeZ.Text + " F" + txtCutFeed.Text + "\r\n";
                intLineCount = intLineCount + 1;
            }

            // Absolute positioning, then G21 for metric when mintMetricOrInches is 0, and G20 for
            // inches otherwise. These two lines go first in the output shown.
            strPreHeader = "G90" + "\r\n";
            if (mintMetricOrInches == 0)
            {
                strPreHeader = strPreHeader + "G21" + "\r\n";
            }
            else
            {
                strPreHeader = strPreHeader + "G20" + "\r\n";
            }


            txtGCodeDrawn.AppendText(strPreHeader);
            intLineCount = intLineCount + 2;


            strHeader = txtHeader.Text;
            strFooter = txtFooter.Text;
            int intBlanksHeader;
            int intBlanksFooter;
            intBlanksHeader = CountNonBlankNonNullLines(strHeader);
            intBlanksFooter = CountNonBlankNonNullLines(strFooter);
            // The header is only added when it has visible text. Double line breaks are collapsed
            // so blank lines are not emitted, and only non-blank lines are counted.
            if ((txtHeader.Text.Trim() != "") && (txtHeader.Text.Trim() != "/r/n"))
            {
                txtGCodeDrawn.AppendText(txtHeader.Text.Replace("\r\n\r\n", "\r\n"));
                intBlanksHeader = CountNonBlankNonNullLines(txtHeader.Text);
                intLineCount = intLineCount + intBlanksHeader;
            }

            // This check comes after the header has already been written to txtGCodeDrawn. The
            // return only ends this method, not the caller.
            if (mintObjectCount <= 0)
            {
                MessageBox.Show("There are no graphic objects. Draw or make some first.");
                return;
            }

            // Lets the cleared labels and progress bar repaint before the long generation that
            // follows.
            System.Windows.Forms.Application.DoEvents();



        }

        private void btnGenerateGCode_Click(object sender, EventArgs e)
        {
            GenerateGCodeNewWay();
            return;
        }

        /// <summary>
        /// Returns true only for an activated license at level "6" or "7". Every other case shows a
        /// message and returns false.
        /// </summary>
        private bool LicenseCheck()
        {
            bool LCheck;
            LCheck = false;
            if (mstrLicenseID == "")
            {
                MessageBox.Show("You must puchase a license and activate it first.");
                return LCheck;
            }

            if (mstrLicenseLevel != "6" && mstrLicenseLevel != "7")
            {
                MessageBox.Show("To access this feature, please upgrade your license.");
                return LCheck;
            }

            return true;
        }


        private float GetDistanceOf2Points(System.Drawing.PointF p1, System.Drawing.PointF p2)
        {
            double dblXdiff;
            double dblYdiff;

            dblXdiff = p1.X - p2.X;
            dblYdiff = p1.Y - p2.Y;

            return Convert.ToSingle(Math.Sqrt((dblXdiff * dblXdiff) + (dblYdiff * dblYdiff)));

        }

        private static double GetDistance(double x1, double y1, double x2, double y2)
        {
            double dblXdiff;
            double dblYdiff;

            dblXdiff = (x2 - x1);
            dblYdiff = (y2 - y1);

            return Math.Sqrt((dblXdiff * dblXdiff) + (dblYdiff * dblYdiff));

        }

        private void GetXYZFromGCode(String strLine, out double X, out double Y, out double Z)
        {

            int intX1 = -1;
            int intX2 = -1;

            X = 0;
            Y = 0;
            Z = 0;

            if (strLine == null) return;
            if (strLine.Length == 0) return;

            // Only lines whose first character is 'G' are parsed. M-codes, comments and lowercase
            // 'g' lines keep X, Y and Z at 0.
            if (strLine.Substring(0, 1) != "G")
            {
                return;
            }


            intX1 = strLine.IndexOf("X", 0);
            if (intX1 > -1)
            {
                intX1 = intX1 + 1;
                intX2 = strLine.IndexOf(" ", intX1);
                if (intX2 > -1)
                {
                    X = Convert.ToDouble(strLine.Substring(intX1, intX2 - intX1));
                }
                else
                {
                    X = Convert.ToDouble(strLine.Substring(intX1, strLine.Length - intX1));
                }

            }

            intX1 = strLine.IndexOf("Y", 0);
            if (intX1 > -1)
            {
                intX1 = intX1 + 1;
                intX2 = strLine.IndexOf(" ", intX1);
                if (intX2 > -1)
                {
                    Y = Convert.ToDouble(strLine.Substring(intX1, intX2 - intX1));
                }
                else
                {
                    Y = Convert.ToDouble(strLine.Substring(intX1, strLine.Length - intX1));
                }

            }

            // For Z, the value stops at the next space, as for X and Y, or at the end of the line.
            intX1 = strLine.IndexOf("Z", 0);
            if (intX1 > -1)
            {
                intX1 = intX1 + 1;
                intX2 = strLine.IndexOf(" ", intX1);
                if (intX2 > -1)
                {
                    Z = Convert.ToDouble(strLine.Substring(intX1, intX2 - intX1).Trim());
                    // Each Z branch returns at once, since Z is the last axis read.
                    return;
                }
                intX2 = strLine.IndexOf(" F", intX1);
                if (intX2 > -1)
                {
                    Z = Convert.ToDouble(strLine.Substring(intX1, intX2 - intX1).Trim());
                    return;
                }
                else
                {
                    Z = Convert.ToDouble(strLine.Substring(intX1, strLine.Length - intX1));
                    return;
                }


            }



        }


        /// <summary>
        /// Same parsing as GetXYZFromGCode, except that a missing axis letter yields -9999 instead
        /// of 0. Callers can then tell "absent" apart from a real zero. Non-G, empty and null lines
        /// still return 0 for all three.
        /// </summary>
        private void GetXYZFromGCodeWithNegative1ReturnsForNoVariable(String strLine, out double X, out double Y, out double Z)
        {
            int intX1 = -1;
            int intX2 = -1;

            X = 0;
            Y = 0;
            Z = 0;
            if (strLine == null) return;
            if (strLine.Length == 0) return;

            if (strLine.Substring(0, 1) != "G")
            {
                return;
            }

            intX1 = strLine.IndexOf("X", 0);
            if (intX1 > -1)
            {
                intX1 = intX1 + 1;
                intX2 = strLine.IndexOf(" ", intX1);
                if (intX2 > -1)
                {
                    X = Convert.ToDouble(strLine.Substring(intX1, intX2 - intX1));
                }
                else
                {
                    X = Convert.ToDouble(strLine.Substring(intX1, strLine.Length - intX1));
                }
            }
            else
            {
                X = -9999;
            }
            intX1 = strLine.IndexOf("Y", 0);
            if (intX1 > -1)
            {
                intX1 = intX1 + 1;
                intX2 = strLine.IndexOf(" ", intX1);
                if (intX2 > -1)
                {
                    Y = Convert.ToDouble(strLine.Substring(intX1, intX2 - intX1));
                }
                else
                {
                    Y = Convert.ToDouble(strLine.Substring(intX1, strLine.Length - intX1));
                }

            }
            else
            {
                Y = -9999;
            }

            intX1 = strLine.IndexOf("Z", 0);
            if (intX1 > -1)
            {
                intX1 = intX1 + 1;
                // Here Z stops at the next space, as X and Y do, or before it at any 'E' or 'F' with no
                // leading space. Example: "G1 Z-1F200" parses as -1, where the other parser would throw.
                intX2 = strLine.IndexOf(" ", intX1);
                if (intX2 > -1) strLine = strLine.Substring(0, intX2);
                intX2 = strLine.IndexOf("E", intX1);
                if (intX2 > -1)
                {
                    Z = Convert.ToDouble(strLine.Substring(intX1, intX2 - intX1).Trim());
                    return;
                }
                intX2 = strLine.IndexOf("F", intX1);
                if (intX2 > -1)
                {
                    Z = Convert.ToDouble(strLine.Substring(intX1, intX2 - intX1).Trim());
                    return;
                }
                else
                {
                    Z = Convert.ToDouble(strLine.Substring(intX1, strLine.Length - intX1));
                    return;
                }


            }
            else
            {
                Z = -9999;
            }



        }




        /// <summary>
        /// Selects the objects added by the most recent action. They are taken to be the last
        /// intNumOfObjectsAdded entries, so objects must be appended in action order.
        /// </summary>
        private void SelectLastObject()
        {
            int intGraphicsIndex = 0;

            if (mintObjectActionCount == 0) return;

            mintSelectedObjectCount = 0;

            int intObjectActionNumber;
            int intNumOfObjectsAdded;
            int intStartingObject;

            intObjectActionNumber = mintObjectActionCount - 1;
            intNumOfObjectsAdded = mintObjectActionNumOfObjAdded[intObjectActionNumber];

            // Example: 12 objects, with the last action adding 3, selects indices 9, 10 and 11.
            intStartingObject = mintObjectCount - intNumOfObjectsAdded;

            intGraphicsIndex = intStartingObject;
            for (; intGraphicsIndex < intStartingObject + intNumOfObjectsAdded; intGraphicsIndex++)
            {
                mintSelectedObjectList[mintSelectedObjectCount] = intGraphicsIndex;
                mintSelectedObjectCount++;

            }

            mintSelectedMode = 1;

            GetRectOriginalCopyFrame();
            mOrigRectSel = RectOriginalCopyFrame;
            mRectSel = RectOriginalCopyFrame;



        }



        private void SelectAllObjects()
        {
            int intGraphicsIndex;

            if (mintObjectCount == 0) return;

            mintSelectedObjectCount = 0;

            intGraphicsIndex = 0;
            for (; intGraphicsIndex < mintObjectCount; intGraphicsIndex++)
            {
                mintSelectedObjectList[mintSelectedObjectCount] = intGraphicsIndex;
                mintSelectedObjectCount++;

            }

            mintSelectedMode = 1;

            // The select-all frame is the whole drawing area, not the objects' real bounds.
            RectOriginalCopyFrame.X = 1;
            RectOriginalCopyFrame.Y = 1;
            RectOriginalCopyFrame.Width = picDraw.Width;
            RectOriginalCopyFrame.Height = picDraw.Height;

            mOrigRectSel = RectOriginalCopyFrame;
            mRectSel = RectOriginalCopyFrame;

        }




        private bool AreThereRotatedObjectsInSelectedList()
        {
            int intRotatedObjectPresent;
            int intObjectIndex;


            intRotatedObjectPresent = 0;
            for (int arrSelectedIndexPos = 0; arrSelectedIndexPos < mintSelectedObjectCount; arrSelectedIndexPos++)
            {
                intObjectIndex = mintSelectedObjectList[arrSelectedIndexPos];
                if (mfltObjRotateDegrees[intObjectIndex] != 0)
                {
                    intRotatedObjectPresent = 1;
                    break;
                }
            }

            if (intRotatedObjectPresent == 1)
            {
                return true;

            }

            return false;


        }



        private bool ClickedOnASelectedObject(int x, int y)
        {
            int intObjectIndex;

            System.Drawing.Point pt; //As Point
            pt = new Point();

            pt.X = x;
            pt.Y = y;


            for (int intArrSelectedObjectListIndexPos = 0; intArrSelectedObjectListIndexPos < mintSelectedObjectCount; intArrSelectedObjectListIndexPos++)
            {
                intObjectIndex = mintSelectedObjectList[intArrSelectedObjectListIndexPos];

                if (mintObjPathRect[intObjectIndex].Contains(pt))
                {

                    return true;

                }


            }

            return false;
        }


        /// <summary>
        /// Rebuilds the non-selected list as every object index not found in the selected list, in
        /// ascending order. The flag array is cleared for 50000 entries, which caps how many
        /// objects this can handle.
        /// </summary>
        private void GetNonSelectedObjectListFromSelectedObjectList()
        {
            int intMatch;
            int intNumOfObjects;
            int intArrSelectedObjectListIndexPos;
            int intObjectIndex;
            int intObjectIndexSelected;
            int intArrSelectedObjectListIndexPosTemp;


            intNumOfObjects = mintObjectCount;
            mintNonSelectedObjectCount = 0;

            Array.Clear(mintObjectSelected, 0, 50000);
            intObjectIndex = 0;
            for (intArrSelectedObjectListIndexPos = 0; intArrSelectedObjectListIndexPos < mintSelectedObjectCount; intArrSelectedObjectListIndexPos++)
            {
                intObjectIndex = mintSelectedObjectList[intArrSelectedObjectListIndexPos];
                mintObjectSelected[intObjectIndex] = 1;
            }




            intObjectIndex = 0;
            for (; intObjectIndex < intNumOfObjects; intObjectIndex++)
            {

                if (mintObjectSelected[intObjectIndex] == 0)
                {
                    mintNonSelectedObjectList[mintNonSelectedObjectCount] = intObjectIndex;
                    mintNonSelectedObjectCount++;
                }


            }

            return;





        }

        /// <summary>
        /// A selection rectangle of 2x2 or less counts as a click. A click picks the
        /// topmost-by-index hit, or toggles that object while Control is held. A larger rectangle
        /// selects objects whose bounding box lies wholly inside it, or, with Shift, inside the
        /// inscribed ellipse.
        /// </summary>
        private void GetSelectedObjectList(Rectangle RectSel, int intGetNonSelectedListToo)
        {
            int intObjectIndex;
            int intArrSelectedObjectListIndexPosTemp;
            int intNumOfObjects;
            int intArrSelectedObjectListIndexPos;
            int intMatch;


            intNumOfObjects = mintObjectCount;
            if (intNumOfObjects <= 0) return;

            System.Drawing.Point P1; //As Point
            P1 = new Point();

            P1.X = RectSel.X;
            P1.Y = RectSel.Y;

            System.Drawing.Point P2; //As Point
            P2 = new Point();

            P2.X = RectSel.X + RectSel.Width;
            P2.Y = RectSel.Y + RectSel.Height;



            if ((RectSel.Width <= 2) && (RectSel.Height <= 2))
            {

                mintNonSelectedObjectCount = 0;
                intObjectIndex = 0;
                for (; intObjectIndex < intNumOfObjects; intObjectIndex++)
                {

                    // Hits are tested on the cached path bounds from GetObjectPath, so those
                    // bounds must be current.
                    if (mintObjPathRect[intObjectIndex].Contains(P1)) //if point is within object   
                    {

                        if (mintControlKeyDown == 0)
                        {
                            // A plain click keeps only the first hit in index order. The
                            // non-selected list then holds the earlier misses plus every later
                            // index.
                            mintSelectedObjectCount = 0;
                            mintSelectedObjectList[mintSelectedObjectCount] = intObjectIndex;
                            mintSelectedObjectCount++;
                            mintObjectIndex = intObjectIndex;

                            for (int intObjIndex = intObjectIndex + 1; intObjIndex < intNumOfObjects; intObjIndex++)
                            {
                                mintNonSelectedObjectList[mintNonSelectedObjectCount] = intObjIndex;
                                mintNonSelectedObjectCount++;
                            }



                            return;
                        }
                        else if (mintControlKeyDown == 1)
                        {
                            int intMatch2;
                            intMatch2 = 0;

                            bool blnClickedOnASelectedObject;

                            blnClickedOnASelectedObject = ClickedOnASelectedObject(mintX1, mintY1);

                            // Control-click toggles the object. If it is already selected it is
                            // removed by shifting the later entries down, otherwise it is
                            // appended.
                            for (int arrSelectedObjectListIndexPos = 0; arrSelectedObjectListIndexPos < mintSelectedObjectCount; arrSelectedObjectListIndexPos++)
                            {
                                if (intObjectIndex == mintSelectedObjectList[arrSelectedObjectListIndexPos])
                                {
                                    intMatch2 = 1;
                                    for (int arrSelectedIndexPos = arrSelectedObjectListIndexPos; arrSelectedIndexPos < mintSelectedObjectCount; arrSelectedIndexPos++)
                                    {
                                        mintSelectedObjectList[arrSelectedIndexPos] = mintSelectedObjectList[arrSelectedIndexPos + 1];
                                    }
                                    mintSelectedObjectCount--;
                                }

                            }
                            if (intMatch2 == 0)
                            {
                                mintSelectedObjectList[mintSelectedObjectCount] = intObjectIndex;
                                mintSelectedObjectCount++;
                                mintObjectIndex = intObjectIndex;
                            }

                            GetNonSelectedObjectListFromSelectedObjectList();
                            return;

                        }

                    }
                    else
                    {
                        mintNonSelectedObjectList[mintNonSelectedObjectCount] = intObjectIndex;
                        mintNonSelectedObjectCount++;
                    }


                }
                return;
            }


            mintSelectedObjectCount = 0;
            mintNonSelectedObjectCount = 0;
            intObjectIndex = 0;
            for (; intObjectIndex < intNumOfObjects; intObjectIndex++)
            {

                int X1;
                int Y1;
                int Width2;
                int Height2;

                X1 = Convert.ToInt32(mintObjPathRect[intObjectIndex].X);
                Y1 = Convert.ToInt32(mintObjPathRect[intObjectIndex].Y);
                Width2 = Convert.ToInt32(mintObjPathRect[intObjectIndex].Width);
                Height2 = Convert.ToInt32(mintObjPathRect[intObjectIndex].Height);

                System.Drawing.Point TestP1; //As Point
                TestP1 = new Point(X1, Y1);


                System.Drawing.Point TestP2; //As Point
                TestP2 = new Point(X1 + Width2, Y1 + Height2);


                if (mintShiftKeyDown == 0)
                {

                    // Both corners must lie inside, so objects only partly covered are left
                    // unselected.
                    if (RectSel.Contains(TestP1) && RectSel.Contains(TestP2))
                    {
                        mintSelectedObjectList[mintSelectedObjectCount] = intObjectIndex;
                        mintSelectedObjectCount++;
                        mintObjectIndex = intObjectIndex;
                    }
                    else
                    {
                        mintNonSelectedObjectList[mintNonSelectedObjectCount] = intObjectIndex;
                        mintNonSelectedObjectCount++;
                    }
                }

                else if (mintShiftKeyDown == 1)
                {
                    GraphicsPath gpath;
                    GraphicsPath gpathObject;
                    gpath = new GraphicsPath();
                    gpathObject = new GraphicsPath();

                    // Shift switches to an elliptical lasso. Both bounding corners of the object's
                    // path must fall inside the ellipse.
                    gpath.AddEllipse(RectSel);

                    GetObjectPath(ref gpathObject, intObjectIndex);
                    RectangleF gpBounds;
                    gpBounds = gpathObject.GetBounds();

                    PointF PF1; //as pointf
                    PF1 = new PointF(gpBounds.X, gpBounds.Y);

                    PointF PF2;
                    PF2 = new PointF(gpBounds.X + gpBounds.Width, gpBounds.Y + gpBounds.Height);


                    if (gpath.IsVisible(PF1) && (gpath.IsVisible(PF2)))
                    {
                        mintSelectedObjectList[mintSelectedObjectCount] = intObjectIndex;
                        mintSelectedObjectCount++;
                        mintObjectIndex = intObjectIndex;
                    }
                    else
                    {
                        mintNonSelectedObjectList[mintNonSelectedObjectCount] = intObjectIndex;
                        mintNonSelectedObjectCount++;
                    }

                }




            }
            // Selected mode follows whether anything ended up selected.
            if (mintSelectedObjectCount > 0)
            {
                mintSelectedMode = 1;

            }
            else
            {
                mintSelectedMode = 0;
            }

        }


        private void DrawObjectPath(ref Graphics g2, int intObjectIndex)
        {
            int i;
            int X, Y, w, h;
            SolidBrush p2 = new SolidBrush(System.Drawing.Color.White);
            Pen p = new Pen(System.Drawing.Color.White, 3);

            int TempObjectIndex;
            TempObjectIndex = intObjectIndex;

            switch (mintObjectType[intObjectIndex])
            {
                case 5:
                    break;
                case 9:
                    break;
                default:
                    Rectangle r2 = new Rectangle(mintObjRect[intObjectIndex].X, mintObjRect[intObjectIndex].Y, mintObjRect[intObjectIndex].Width, mintObjRect[intObjectIndex].Height);
                    if (mintObjRect[intObjectIndex].Width == 0) return;
                    break;
            }

            var Xmltpier = new float();
            var Ymltpier = new float();

            // These are float divisions, so a drawing area of any size gives a fractional
            // factor.
            Xmltpier = 1920f / picDraw.Width;
            Ymltpier = 1080f / picDraw.Height;

            X = Convert.ToInt32(mintObjRect[intObjectIndex].X * Xmltpier);
            Y = Convert.ToInt32(mintObjRect[intObjectIndex].Y * Ymltpier);
            w = Convert.ToInt32(mintObjRect[intObjectIndex].Width * Xmltpier);
            h = Convert.ToInt32(mintObjRect[intObjectIndex].Height * Ymltpier);
            
                switch (mintObjectType[intObjectIndex])
            {
                case 1:
                    var fntSizetext = new float();
                    fntSizetext = Convert.ToSingle(mintObjectFontSize[intObjectIndex] * .8);
                    Font fnt = new Font(mstrObjectFontFamily[intObjectIndex], fntSizetext);

                    g2.DrawString(mstrObjectText[intObjectIndex], fnt, p2, X + mintAllObjectsPathLeft, Y + mintAllObjectsPathTop, StringFormat.GenericTypographic);
                    break;
                case 2:
                    g2.DrawRectangle(p, mintObjRect[intObjectIndex]);
                    break;
                case 3:
                    g2.DrawEllipse(p, mintObjRect[intObjectIndex]);
                    break;
                case 4:
                	var fltStartAngle = new float();
                    fltStartAngle = Convert.ToSingle(mintObjArcStartAngle[intObjectIndex]);
                    g2.DrawArc(p, mintObjRect[intObjectIndex], fltStartAngle, Convert.ToSingle(mintObjArcSweepAngle[intObjectIndex]));
                    break;
                case 5:
                    g2.DrawLine(p, mintObjX1[intObjectIndex] + mintAllObjectsPathLeft, mintObjY1[intObjectIndex] + mintAllObjectsPathTop,
                        mintObjX2[intObjectIndex], mintObjY2[intObjectIndex]);
                    break;
                case 6:
                    
                    return;
                case 8:

                    Point[] myPoints;
                    myPoints = new Point[] { new Point(mintObjX1[intObjectIndex], mintObjY1[intObjectIndex]),
                                                          new Point(mintObjX1[intObjectIndex], mintObjY2[intObjectIndex]),
                                                          new Point(mintObjX2[intObjectIndex], mintObjY2[intObjectIndex]),
                                                          new Point(mintObjX1[intObjectIndex], mintObjY1[intObjectIndex])};

                    break;
                case 9:



                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Rebuilds one object's outline by type, and applies its rotation where set. The path's
        /// bounds are stored in mintObjPathRect, which selection hit tests use later. Types other
        /// than 5 and 9 with a zero-width rectangle return early and keep their old bounds.
        /// </summary>
        private void GetObjectPath(ref GraphicsPath pathObj, int intObjectIndex)
        {
            int i;
            int TempObjectIndex;
            TempObjectIndex = intObjectIndex;

            switch (mintObjectType[intObjectIndex])
            {
                case 5:
                    break;
                case 9:
                    break;
                default:
                    Rectangle r2 = new Rectangle(mintObjRect[intObjectIndex].X, mintObjRect[intObjectIndex].Y, mintObjRect[intObjectIndex].Width, mintObjRect[intObjectIndex].Height);
                    if (mintObjRect[intObjectIndex].Width == 0) return;
                    break;
            }

            // Each type needs an empty path, because the caller reuses one path object across
            // objects.
            pathObj.Reset();

            switch (mintObjectType[intObjectIndex])
            {
                case 1:
                    int intFontIndex;
                    intFontIndex = cboFont.SelectedIndex;

                    pathObj.AddString(mstrObjectText[intObjectIndex], mstrObjectFontFamily[intObjectIndex],
                                    mintObjectFontStyle[intObjectIndex],
                                    mintObjectFontSize[intObjectIndex],
                                    new Point(mintObjX1[intObjectIndex], mintObjY1[intObjectIndex]),
                                    StringFormat.GenericTypographic);

                    if (mfltObjRotateDegrees[intObjectIndex] != 0)
                    {
                        RotatePath(pathObj, intObjectIndex);

                    }

                    break;
                case 2:

                    pathObj.AddRectangle(mintObjRect[intObjectIndex]);
                    if (mfltObjRotateDegrees[intObjectIndex] != 0)
                    {
                        RotatePath(pathObj, intObjectIndex);

                    }


                    break;
                case 3:
                    pathObj.AddEllipse(mintObjRect[intObjectIndex]);
                    if (mfltObjRotateDegrees[intObjectIndex] != 0)
                    {
                        RotatePath(pathObj, intObjectIndex);
                    }
                    break;
                case 4:
                	var fltStartAngle = new float();
                    fltStartAngle = Convert.ToSingle(mintObjArcStartAngle[intObjectIndex]);
                    pathObj.AddArc(mintObjRect[intObjectIndex], fltStartAngle, Convert.ToSingle(mintObjArcSweepAngle[intObjectIndex]));

                    if (mfltObjRotateDegrees[intObjectIndex] != 0)
                    {
                        RotatePath(pathObj, intObjectIndex);

                    }
                    break;
                case 5:
                    pathObj.AddLine(mintObjX1[intObjectIndex], mintObjY1[intObjectIndex],
                        mintObjX2[intObjectIndex], mintObjY2[intObjectIndex]);

                    if (mfltObjRotateDegrees[intObjectIndex] != 0)
                    {
                        RotatePath(pathObj, intObjectIndex);
                    }

                    break;
                case 6:

                    AddDrawOvalTextObject(ref pathObj, mintObjRect[intObjectIndex].X, mintObjRect[intObjectIndex].Y,
                            mintObjRect[intObjectIndex].Width, mintObjRect[intObjectIndex].Height,
                            mintObjCenter[intObjectIndex], 0, intObjectIndex);

                    if (mfltObjRotateDegrees[intObjectIndex] != 0)
                    {
                        RotatePath(pathObj, intObjectIndex);
                    }
                    break;
                case 7:

                    pathObj.StartFigure();

                    AddRoundedRectangle(ref pathObj, mintObjX1[intObjectIndex], mintObjY1[intObjectIndex],
                            mintObjX2[intObjectIndex], mintObjY2[intObjectIndex], mintObjectXCut[intObjectIndex],
                            mintObjectYCut[intObjectIndex]);

                    if (mfltObjRotateDegrees[intObjectIndex] != 0)
                    {
                        RotatePath(pathObj, intObjectIndex);

                    }
                    break;
                case 8:

                    Point[] myPoints;
                    myPoints = new Point[] { new Point(mintObjX1[intObjectIndex], mintObjY1[intObjectIndex]),
                                                          new Point(mintObjX1[intObjectIndex], mintObjY2[intObjectIndex]),
                                                          new Point(mintObjX2[intObjectIndex], mintObjY2[intObjectIndex]),
                                                          new Point(mintObjX1[intObjectIndex], mintObjY1[intObjectIndex])};

                    pathObj.StartFigure();
                    pathObj.AddLines(myPoints);
                    
                    if (mfltObjRotateDegrees[intObjectIndex] != 0)
                    {
                        RotatePath(pathObj, intObjectIndex);

                    }

                    break;
                case 9:

                    Point P1;
                    Point P2;
                    Point P3;
                    Point P4;

                    P1 = new Point(mintObjX1[intObjectIndex], mintObjY1[intObjectIndex]);
                    P2 = new Point(mintObjX3[intObjectIndex], mintObjY3[intObjectIndex]);
                    P3 = new Point(mintObjX4[intObjectIndex], mintObjY4[intObjectIndex]);
                    P4 = new Point(mintObjX2[intObjectIndex], mintObjY2[intObjectIndex]);
                    pathObj.StartFigure();
                    pathObj.AddBezier(P1, P2, P3, P4);
                    
                    if (mfltObjRotateDegrees[intObjectIndex] != 0)
                    {
                        RotatePath(pathObj, intObjectIndex);
                    }

                    break;
                case 10:
                    float fltX;
                    float fltY;
                    fltX = mintObjX1[intObjectIndex];
                    fltY = mintObjY1[intObjectIndex];

                    // Gears with a radius under 2 are skipped, leaving the path empty and the old
                    // bounds unchanged.
                    if (mfltarrGearRadius[intObjectIndex] < 2) return;


                    AddGear(ref pathObj, fltX, fltY, mfltarrGearRadius[intObjectIndex],
                        mfltarrGearToothLength[intObjectIndex],
                        mintarrGearsTeeth[intObjectIndex],
                        mfltarrGearsAxleRadius[intObjectIndex],
                        false);

                    pathObj.CloseFigure();

                    break;
                default:
                    break;
            }

            // A path with no points gives empty bounds, so that object can never be hit.
            mintObjPathRect[intObjectIndex] = pathObj.GetBounds();
        }
        private void GetNonSelectedObjectGraphics(ref GraphicsPath pathNonSelected)
        {
            GraphicsPath pathObj = new GraphicsPath();
            pathNonSelected.Reset();

            int intObjectIndex = -1;
            for (int intNonSelectedObjIndexPos = 0; intNonSelectedObjIndexPos < mintNonSelectedObjectCount; intNonSelectedObjIndexPos++)
            {
                intObjectIndex = mintNonSelectedObjectList[intNonSelectedObjIndexPos];

                GetObjectPath(ref pathObj, intObjectIndex);
                if (pathObj.PointCount > 0)
                {
                    pathNonSelected.AddPath(pathObj, false);
                }

            }

        }




        private void GetAllObjectGraphics(ref GraphicsPath pathAllObjects)
        {
            GraphicsPath pathObj = new GraphicsPath();


            for (int intObjIndex = 0; intObjIndex < mintObjectCount; intObjIndex++)
            {

                GetObjectPath(ref pathObj, intObjIndex);
                if (pathObj.PointCount > 0)
                {
                    // A marker before each object keeps the object boundaries inside the combined
                    // path, so they can be split apart again.
                    pathAllObjects.SetMarkers();

                    pathAllObjects.AddPath(pathObj, false);

                }

            }





        }//end of GetAllObjects

        private void PaintAllObjectGraphics(ref GraphicsPath pathAllObjects)
        {
            GraphicsPath pathObj = new GraphicsPath();

            SolidBrush brushFill1;
            brushFill1 = new SolidBrush(System.Drawing.Color.Red);

            SolidBrush brushFill2;
            brushFill2 = new SolidBrush(System.Drawing.Color.Black);

            int Red;
            int Green;
            int Blue;
            int Counter;
            Red = 0;
            Green = 0;
            Blue = 0;

            Counter = 0;
            for (int intObjIndex = 0; intObjIndex < mintObjectCount; intObjIndex++)
            {
                // Holding Alt stops painting after the current object.
                if (mintAltKeyDown == 1) break;

                Random rnd;
                // The seed comes from the current millisecond, so objects drawn in the same
                // millisecond get the same random values.
                rnd = new Random(DateTime.Now.Millisecond);

                pathObj.FillMode = FillMode.Winding;

                GetObjectPath(ref pathObj, intObjIndex);
                if (pathObj.PointCount > 0)
                {
                    pathAllObjects.SetMarkers();

                    pathAllObjects.AddPath(pathObj, false);

                }

                //specify brush color later when knitting each object.



                if (Counter == 0)
                {
                    Red = rnd.Next(170, 255);
                    Blue = rnd.Next(0, 50);
                    Green = rnd.Next(0, 50);

                }
                else if (Counter == 1)
                {
                    Red = rnd.Next(0, 50);
                    Blue = rnd.Next(170, 255);
                    Green = rnd.Next(170, 255);


                }
                else if (Counter == 2)
                {
                    Red = rnd.Next(0, 50);
                    Blue = rnd.Next(170, 255);
                    Green = rnd.Next(0, 50);


                }
                else if (Counter == 3)
                {
                    Red = rnd.Next(170, 255);
                    Blue = rnd.Next(170, 255);
                    Green = rnd.Next(0, 50);

                }
                else if (Counter == 4)
                {
                    Red = rnd.Next(0, 50);
                    Blue = rnd.Next(0, 50);
                    Green = rnd.Next(170, 255);


                }
                Counter = Counter + 1;
                if (Counter > 4) Counter = 0;

                brushFill1 = new SolidBrush(System.Drawing.Color.FromArgb(255, Red, Green, Blue));
                g.FillPath(brushFill1, pathObj);
                // The drawing area is refreshed every 100 objects, so large drawings show progress
                // and the UI stays responsive.
                if ((intObjIndex % 100) == 0)
                {
                    bmppicDraw = (Bitmap)picDraw.Image;
                    picDraw.Image = bmppicDraw;
                    System.Windows.Forms.Application.DoEvents();

                }





            }
            bmppicDraw = (Bitmap)picDraw.Image;
            picDraw.Image = bmppicDraw;
            System.Windows.Forms.Application.DoEvents();

        }//end of PaintAllObjects




        private void GetSelectedObjectGraphics(ref GraphicsPath pathSelected)
        {
            GraphicsPath pathObj = new GraphicsPath();

            int intObjectIndex = -1;
            for (int arrSelectedObjectListIndexPos = 0; arrSelectedObjectListIndexPos < mintSelectedObjectCount; arrSelectedObjectListIndexPos++)
            {
                intObjectIndex = mintSelectedObjectList[arrSelectedObjectListIndexPos];
                // Reset here is in addition to the one inside GetObjectPath. For early-return
                // types, this means a stale shape from the previous object is not added.
                pathObj.Reset();
                GetObjectPath(ref pathObj, intObjectIndex);
                if (pathObj.PointCount > 0)
                {
                    pathSelected.AddPath(pathObj, false);
                }

            }



        }
        private void DrawGear(System.Drawing.Brush axle_brush, System.Drawing.Brush gear_brush, System.Drawing.Pen gear_pen, float fltX, float fltY, float radius, float tooth_length, int num_teeth, float axle_radius, bool start_with_tooth)
        {
            float dtheta;
            float dtheta_deg;

            float half_dtheta;
            float half_dtheta_deg;

            float tmp;
            float anchor_adjust;




            // Same slot arithmetic as AddGear. Example: 20 teeth gives a 9 degree slot.
            dtheta = (float)(Math.PI / num_teeth);
            dtheta_deg = (float)((dtheta * 180.0f) / Math.PI);




            // Tip arc span: the rim arc length less 2 units, over the outer radius. If
            // radius*dtheta is under 2, the result is negative and the tip arc sweeps backwards.
            tmp = (float)(radius * dtheta - 2.0f);
            half_dtheta = tmp / (radius + tooth_length);
            half_dtheta_deg = (float)((half_dtheta * 180.0f) / Math.PI);

            // The value is reused as the half-gap that centres the tip arc inside its slot.
            half_dtheta = (dtheta - half_dtheta) / 2.0f;

            if (start_with_tooth)
            {
                anchor_adjust = dtheta / 2.0f;
            }
            else
            {
                anchor_adjust = -dtheta / 2.0f;
            }

            RectangleF tooth_rect;
            RectangleF rim_rect;
            RectangleF axle_rect;

            tooth_rect = new RectangleF(fltX, fltY,
                2.0f * (radius + tooth_length),
                2.0f * (radius + tooth_length));

            rim_rect = new RectangleF(fltX + tooth_length,
                fltY + tooth_length,
                2.0f * radius,
                2.0f * radius);

            axle_rect = new RectangleF(
                fltX + radius + tooth_length - axle_radius,
                fltY + radius + tooth_length - axle_radius,
                2.0f * axle_radius,
                2.0f * axle_radius);



            // This overwrites the form-level pathGear on every call, so the last gear drawn is the
            // one left in it.
            pathGear = new GraphicsPath();



            float start_theta;
            start_theta = (float)((anchor_adjust * 180.0f) / Math.PI);

            for (int i = 0; i < num_teeth; i++)
            {
                pathGear.AddArc(rim_rect, start_theta, dtheta_deg);
                anchor_adjust = anchor_adjust + dtheta;
                start_theta = (float)((((anchor_adjust + half_dtheta) * 180.0f) / Math.PI));

                pathGear.AddArc(tooth_rect, start_theta, half_dtheta_deg);
                anchor_adjust = anchor_adjust + dtheta;
                start_theta = (float)((((anchor_adjust) * 180.0f) / Math.PI));
            }

            pathGear.CloseFigure();
            // The axle hole is only drawn when the outer diameter is over 10 units. On smaller
            // gears it would cover most of the body.
            if (tooth_rect.Width > 10)
            {
                pathGear.AddEllipse(axle_rect);
            }
            // Draws on the form-level g, not on a caller-supplied Graphics. The axle_brush and
            // gear_brush parameters are never used.
            g.DrawPath(gear_pen, pathGear);

        }

        private void AddGear(ref GraphicsPath pathObj, float fltX, float fltY, float radius, float tooth_length, int num_teeth, float axle_radius, bool start_with_tooth)
        {
            float dtheta;
            float dtheta_deg;
            float half_dtheta;
            float half_dtheta_deg;
            float tmp;
            float anchor_adjust;



            // Each tooth takes two slots of dtheta, one on the rim and one on the tip, so a full
            // turn needs 2*num_teeth slots. Example: 20 teeth gives PI/20 = 0.157 rad, which is 9
            // degrees. A num_teeth of 0 makes this infinite.
            dtheta = (float)(Math.PI / num_teeth);
            dtheta_deg = (float)((dtheta * 180.0f) / Math.PI);

            // Flank span in radians: the arc length radius*dtheta minus 2 units, divided by the
            // outer radius. Example: radius 50, 20 teeth gives dtheta 0.157, tmp 5.85, and with
            // tooth_length 10 the angle is 5.85/60 = 0.0975 rad.
            tmp = (float)(radius * dtheta - 2.0f);
            half_dtheta = tmp / (radius + tooth_length);
            half_dtheta_deg = (float)((half_dtheta * 180.0f) / Math.PI);

            // From here on half_dtheta is the half-gap on each side of the tip arc, so the tip arc
            // sits centred in its dtheta slot. Example: (0.157 - 0.0975) / 2 = 0.03 rad.
            // half_dtheta_deg still holds the tip arc span taken before this line.
            half_dtheta = (dtheta - half_dtheta) / 2.0f;

            if (start_with_tooth)
            {
                anchor_adjust = dtheta / 2.0f;
            }
            else
            {
                anchor_adjust = -dtheta / 2.0f;
            }

            RectangleF tooth_rect;
            RectangleF rim_rect;
            RectangleF axle_rect;

            // fltX, fltY is the top-left corner of the outer bounding square, not the gear centre.
            // The rim and axle rectangles are inset from it so that all three circles share one
            // centre.
            tooth_rect = new RectangleF(fltX, fltY,
                2.0f * (radius + tooth_length),
                2.0f * (radius + tooth_length));

            rim_rect = new RectangleF(fltX + tooth_length, fltY + tooth_length,
                2.0f * radius, 2.0f * radius);

            axle_rect = new RectangleF(
                fltX + radius + tooth_length - axle_radius,
                fltY + radius + tooth_length - axle_radius,
                2.0f * axle_radius, 2.0f * axle_radius);



            // Unlike DrawGear, the axle hole is added first and always, whatever the gear size.
            // The teeth outline follows as its own figure in the same path.
            pathObj.AddEllipse(axle_rect);
            float start_theta;
            start_theta = (float)((anchor_adjust * 180.0f) / Math.PI);

            // The loop alternates a rim arc and a tip arc. GraphicsPath joins consecutive arcs
            // with straight segments, and those segments form the tooth flanks.
            for (int i = 0; i < num_teeth; i++)
            {

                pathObj.AddArc(rim_rect, start_theta, dtheta_deg);
                anchor_adjust = anchor_adjust + dtheta;
                start_theta = (float)((((anchor_adjust + half_dtheta) * 180.0f) / Math.PI));

                pathObj.AddArc(tooth_rect, start_theta, half_dtheta_deg);
                anchor_adjust = anchor_adjust + dtheta;
                start_theta = (float)((((anchor_adjust) * 180.0f) / Math.PI));
            }

            // Closes the outline back to the first rim arc, so the last tooth meets the first one.
            pathObj.CloseFigure();


        }

        /// <summary>
        /// converts image to byte stream
        /// </summary>
        /// <param name="imageIn"></param>
        /// <returns></returns>
        public byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
            return ms.ToArray();
        }

        /// <summary>
        ///  converts byte stream to image
        /// </summary>
        /// <param name="byteArrayIn"></param>
        /// <returns></returns>
        public Image byteArrayToImage(byte[] byteArrayIn)
        {
            MemoryStream ms = new MemoryStream(byteArrayIn);
            return Image.FromStream(ms);
        }

        /// <summary>
        /// Copies the designated bitmap
        /// </summary>
        /// <param name="srcBitmap">Bitmap to copy</param> 
        /// <param name="Rect">Area of the Image to copy.</param> 
        /// <returns>Copy of a Bitmap structure</returns>
        public static Bitmap CopyBmp(Bitmap srcBitmap, Rectangle Rect)
        {
            //User wants cropped image returned
            Bitmap cpyBitmap = new Bitmap((int)Rect.Width, (int)Rect.Height);
            Graphics g = Graphics.FromImage(cpyBitmap);
            if (srcBitmap != null)
            {
                g.DrawImage(srcBitmap, new Rectangle(0, 0, Rect.Width, Rect.Height), Rect, GraphicsUnit.Pixel);
            }

            return cpyBitmap;
        }

        /// <summary>
        /// The rotation is applied first and the translation is appended after it. The text
        /// therefore turns about its own origin and is then placed at (x, y). The Graphics state is
        /// restored afterwards.
        /// </summary>
        private void DrawRotatedTextAt(Graphics gr, float angle, string txt, int x, int y, Font the_font, Brush the_brush)
        {
            // Save the graphics state.
            GraphicsState state = gr.Save();
            gr.ResetTransform();

            // Rotate.
            gr.RotateTransform(angle);

            // Translate to desired position. Be sure to append
            // the rotation so it occurs after the rotation.
            gr.TranslateTransform(x, y, MatrixOrder.Append);

            gr.DrawString(txt, the_font, the_brush, 0, 0);

            // Restore the graphics state.
            gr.Restore(state);
        }

        private void label40_Click(object sender, EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }



    }
}
