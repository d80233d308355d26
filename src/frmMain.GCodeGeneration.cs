/*
 * Converts the objects drawn on the form into G-code cutting moves and shows the result in
 * txtGCodeDrawn. GeneratePath builds one flattened GraphicsPath per object. It splits text, gears
 * and type 6 objects into separate closed outlines through BreakPathIntoMultiplePaths.
 * GenerateGCodeNewWay then joins paths whose ends meet into chains, chooses axis swap, scale and
 * offset to place the design on the bed, and stores the transformed points per chain. It then
 * orders the chains and writes one block per depth pass. Progress, status and cancellation go
 * through frmMain fields, mainly mintCancel, Xscale, Yscale and mdblZ.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Media;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Text;
using AForge.Controls;
using AForge.Video;
using AForge.Video.DirectShow;

using Microsoft.Win32;
namespace IxneRio
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region GenerateGCodeNewWay

        /// <summary>
        /// Runs the whole generation in a fixed order: validation, path building, chaining, swap,
        /// sizing, centering, point transform, ordering, then output. Each stage resets the
        /// progress bar maximum and colour and the status label. The size, scale and offset text
        /// boxes are written back with the values computed here, so the form shows what was
        /// actually used. Every early return leaves txtGCodeDrawn unchanged, because it is only
        /// assigned once all passes have been written.
        /// </summary>
        private void GenerateGCodeNewWay()
        {
            // Nothing is generated when LicenseCheck returns false.
            if (LicenseCheck() == false)
            {
                return;
            }
            int intWork = 0;
            string strWork = "";
            // Clears any earlier cancel request so it cannot stop this run. Each stage below
            // checks mintCancel and sets it back to 0 when it returns.
            mintCancel = 0;
            Pen penBlack = new Pen(Color.Black, 1);

            // Stops before any value is parsed if TextBoxesHoldNumbers returns false for the three
            // depth boxes. The label strings are passed in the same order as the boxes.
            if (TextBoxesHoldNumbers(new TextBox[] { txtTotalZCutDepth, txtSafeZ, txtZCutDepthPerPass }, new string[] { "Total Z Cut Depth", "Safe Z", "Z Cut Depth Per Pass" }) == false)
            {
                return;
            }
            // The depth is typed as a positive number and negated here, so a typed 3 becomes a
            // target Z of -3.
            Double dblTotalZCutDepth = Convert.ToDouble(txtTotalZCutDepth.Text) * -1;

            string strMaxFunction = "";


          
            string strUserHeader = txtHeader.Text;
            string strUserFooter = txtFooter.Text;
            // With auto size on, the size boxes are emptied before PreChecks runs. The auto size
            // step below refills them from the computed scale.
            if (chkAutoSize.Checked == true)
            {
                txtXsize.Text = "";
                txtYsize.Text = "";
            }

            // PreChecks receives these five values by ref, so the values used afterward are
            // whatever it leaves in them. strMaxFunction and strUserHeader start the output and
            // strUserFooter ends it.
            PreChecks(ref strWork, ref intWork, ref strMaxFunction, ref strUserHeader, ref strUserFooter);

            string strGCodeFeedZ = "";
            if (txtCutFeed.Text != "")
            {
               strGCodeFeedZ = " F" + txtCutFeed.Text + " ";
            }
            // The plunge feed is always added to the plunge line, padded with spaces so it sits
            // between the Z value and the line break.
            string strGCodeFeedPlunge = " F" + txtDropFeed.Text + " ";

            // Passes are the total depth divided by the depth per pass, rounded by Convert.ToInt32
            // and made positive. Example: depth 3 with 0.8 per pass gives -3.75, rounded to -4, so
            // 4 passes. The last pass is clamped to -3 when its Z is worked out.
            int intTotalPasses = Math.Abs(Convert.ToInt32(dblTotalZCutDepth / ZCutDepthPerPass));

            int intTotalMax = mintObjectCount * intTotalPasses;
            int intWorkCount = mintObjectCount;


            lblObjectCount.Refresh();
            GraphicsPath gpAllObjects = new GraphicsPath();
            // Fixed capacity arrays that GeneratePath fills in parallel. gpObject[i] holds a
            // flattened path and intPathObjectType[i] holds the type of the object it came from,
            // for at most 50000 paths.
            GraphicsPath[] gpObject = new GraphicsPath[50000];
            int[] intPathObjectType = new int[50000];

            int intPathObjectCount = 0;

            // GeneratePath also fills gpAllObjects, whose bounds drive swap, scale, offset and the
            // point transform. It reports a cancel by setting mintCancel to 1.
            GeneratePath(ref gpAllObjects, ref gpObject, ref intPathObjectType, ref intPathObjectCount);
            if (mintCancel == 1)
            {
                lblStatus.Text = "Cancelled";
                mintCancel = 0;
                Application.DoEvents();
                return;
            }
            #region find breakpoints
            // find all paths that do not form a closed continous loop
            System.Drawing.RectangleF boundsAllObjects = gpAllObjects.GetBounds();
            // Holds the index of the first path of each chain. A chain is a run of consecutive
            // paths in which each path ends exactly where the next one begins.
            int[] intarrOpenObjects = new int[50000];
            int intOpenObjectTotal = 0;
            int intOpenObjectIndex = 0;
            lblStatus.ForeColor = Color.DarkCyan;
            lblStatus.Text = "Detemining Lines";
            ProgressBarGenerateGCode.Maximum = intPathObjectCount;
            ProgressBarGenerateGCode.ForeColor = Color.DarkCyan;
            // Closes a chain whenever a path's last point differs from the next path's first
            // point, and always at the last path. Example: path 0 ends where path 1 starts, but
            // path 1 does not meet path 2. At i=1 start 0 is recorded, and at i=2 start 2 is
            // recorded, giving chains 0..1 and 2.
            for (int intCount = 0; intCount < intPathObjectCount; intCount++)
            {
                int intlt = gpObject[intCount].PointCount - 1;
                if (intCount == intPathObjectCount - 1)
                {
                    intarrOpenObjects[intOpenObjectTotal] = intOpenObjectIndex;
                    intOpenObjectTotal = intOpenObjectTotal + 1;
                    intOpenObjectIndex = intCount + 1;
                }
                else
                {
                    // Points are compared by exact float equality, so ends that differ by any
                    // amount start a new chain.
                    if (gpObject[intCount].PathPoints[intlt].X != gpObject[intCount + 1].PathPoints[0].X || gpObject[intCount].PathPoints[intlt].Y != gpObject[intCount + 1].PathPoints[0].Y)
                    {
                        intarrOpenObjects[intOpenObjectTotal] = intOpenObjectIndex;
                        intOpenObjectTotal = intOpenObjectTotal + 1;
                        intOpenObjectIndex = intCount + 1;
                    }
                }
                if (mintCancel == 1)
                {
                    lblStatus.Text = "Cancelled";
                    mintCancel = 0;
                    Application.DoEvents();
                    return;
                }
            }

            #endregion
            #region swap XY 
            Double dblTotalHeight = 0;
            Double dblTotalWidth = 0;
            int intSwapXY = 0;
            // Auto swap turns the design when its orientation differs from the bed's. A wider than
            // tall bed with a taller than wide design, or the reverse, sets swap to 1. Example: a
            // bed 300 by 200 and a design 50 by 80 give swap 1. The choice is written to chkSwapXY
            // so the form shows it.
            if (chkAutoSwapXY.Checked == true)
            {
                if (mdblBedSizeWidth >= mdblBedSizeHeight)
                {
                    if (boundsAllObjects.Width >= boundsAllObjects.Height)
                    {
                        intSwapXY = 0;
                    }
                    else
                    {
                        intSwapXY = 1;
                    }
                }
                else
                {
                    if (boundsAllObjects.Width >= boundsAllObjects.Height)
                    {
                        intSwapXY = 1;
                    }
                    else
                    {
                        intSwapXY = 0;
                    }
                }
                if (intSwapXY == 0)
                {
                    chkSwapXY.Checked = false;
                }
                else
                {
                    chkSwapXY.Checked = true;
                }
            }
            else
            {
                // Without auto swap, the checkbox alone decides.
                if (chkSwapXY.Checked == true)
                {
                    intSwapXY = 1;
                }
                else
                {
                    intSwapXY = 0;
                }
            }
            #endregion

            #region autosize

            double intXOffset = 0;
            double intYOffset = 0;
            // Auto size uses one scale for both axes: it fills the bed along the design's width,
            // then shrinks if the height overflows. Example: bed 300 by 200 and design 150 by 125.
            // Scale 2 gives height 250, which is over 200, so the scale becomes 200/125 = 1.6 and
            // the size is 240 by 200.
            if (chkAutoSize.Checked == true)
            {

                if (intSwapXY == 0)
                {
                    Xscale = Math.Round((double)mdblBedSizeWidth / (double)boundsAllObjects.Width, 5);
                    if (boundsAllObjects.Height * Xscale > mdblBedSizeHeight)
                    {
                        Xscale = Math.Round((double)mdblBedSizeHeight / (double)boundsAllObjects.Height, 5);
                    }
                    Yscale = Xscale;
                    txtXscale.Text = Xscale.ToString();
                    txtYscale.Text = Yscale.ToString();
                    dblTotalWidth = (Math.Round((double)(boundsAllObjects.Width) * Xscale, 3));
                    dblTotalHeight = (Math.Round((double)(boundsAllObjects.Height) * Xscale, 3));
                    txtXsize.Text = Convert.ToString(dblTotalWidth);
                    txtYsize.Text = Convert.ToString(dblTotalHeight);
                }
                else
                {
                    // When swapped, the design width is fitted to the bed height and the design
                    // height to the bed width, since X and Y trade places at output. Example: bed
                    // 300 by 200 and design 100 by 150. The scale is 200/100 = 2, and height 300
                    // is not over 300, so the size is 200 by 300.
                    Xscale = Math.Round((double)mdblBedSizeHeight / (double)boundsAllObjects.Width, 5);
                    if (boundsAllObjects.Height * Xscale > mdblBedSizeWidth)
                    {
                        Xscale = Math.Round((double)mdblBedSizeWidth / (double)boundsAllObjects.Height, 5);
                    }
                    Yscale = Xscale;
                    Yscale = Xscale;
                    txtXscale.Text = Xscale.ToString();
                    txtYscale.Text = Yscale.ToString();
                    dblTotalWidth = (Math.Round((double)(boundsAllObjects.Width) * Xscale, 3));
                    dblTotalHeight = (Math.Round((double)(boundsAllObjects.Height) * Xscale, 3));
                    txtXsize.Text = Convert.ToString(dblTotalWidth);
                    txtYsize.Text = Convert.ToString(dblTotalHeight);

                }

            }
            else
            {
                if (intSwapXY == 0)
                {
                    // When the user gives no size, the scale is the bed width (the Draw Panel Size
                    // width) divided by the canvas width, so the canvas maps onto the bed. It is
                    // then reduced if needed so the design fits the bed.
                    if (txtXsize.Text == "" & txtYsize.Text == "")
                    {
                        Xscale = Math.Round((double)(mdblBedSizeWidth / picDraw.Width), 5);
                        if (boundsAllObjects.Width * Xscale > mdblBedSizeWidth)
                        {
                            Xscale = Math.Round(mdblBedSizeWidth / boundsAllObjects.Width, 5);
                        }
                        if (boundsAllObjects.Height * Xscale > mdblBedSizeHeight)
                        {
                            Xscale = Math.Round(mdblBedSizeHeight / boundsAllObjects.Height, 5);
                        }
                        Yscale = Xscale;
                        txtXscale.Text = Xscale.ToString();
                        txtYscale.Text = Yscale.ToString();
                        dblTotalWidth = (Math.Round((double)(boundsAllObjects.Width) * Xscale, 3));
                        dblTotalHeight = (Math.Round((double)(boundsAllObjects.Height) * Xscale, 3));
                        txtXsize.Text = dblTotalWidth.ToString();
                        txtYsize.Text = dblTotalHeight.ToString();
                    }
                    else if (txtXsize.Text != "" & txtYsize.Text == "")
                    {
                        if (IsNumeric(txtXsize.Text) == false)
                        {
                            MessageBox.Show("Width is invalid");
                            return;
                        }
                        dblTotalWidth = Math.Round(Convert.ToDouble(txtXsize.Text), 0);
                        if (dblTotalWidth > mdblBedSizeWidth)
                        {
                            MessageBox.Show("Width is too wide for the bed");
                            return;
                        }
                        dblTotalHeight = Math.Round(Convert.ToDouble(boundsAllObjects.Height * (dblTotalWidth / boundsAllObjects.Width)), 0);
                        if (dblTotalHeight > mdblBedSizeHeight)
                        {
                            MessageBox.Show("Scaled Height of " + dblTotalHeight.ToString() + " is too tall for the bed");
                            return;
                        }

                        txtYsize.Text = dblTotalHeight.ToString();
                        Xscale = Math.Round(dblTotalWidth / boundsAllObjects.Width, 5);
                        Yscale = Xscale;
                        txtXscale.Text = Xscale.ToString();
                        txtYscale.Text = Yscale.ToString();
                    }
                    else if (txtXsize.Text == "" & txtYsize.Text != "")
                    {
                        if (IsNumeric(txtYsize.Text) == false)
                        {
                            MessageBox.Show("Height is invalid");
                            return;
                        }
                        dblTotalHeight = Math.Round(Convert.ToDouble(txtYsize.Text), 0);
                        if (dblTotalHeight > mdblBedSizeHeight)
                        {
                            MessageBox.Show("Height is too tall for the bed");
                            return;
                        }
                        dblTotalWidth = Math.Round(Convert.ToDouble(boundsAllObjects.Width * (dblTotalHeight / boundsAllObjects.Height)), 0);
                        if (dblTotalWidth > mdblBedSizeWidth)
                        {
                            MessageBox.Show("Scaled Width of " + dblTotalWidth.ToString() + " is too wide for the bed");
                            return;
                        }
                        txtXsize.Text = dblTotalWidth.ToString();
                        Yscale = Math.Round(dblTotalHeight / boundsAllObjects.Height, 5);
                        Xscale = Yscale;
                        txtXscale.Text = Xscale.ToString();
                        txtYscale.Text = Yscale.ToString();
                    }
                    else if (txtXsize.Text != "" & txtYsize.Text != "")
                    {
                        if (IsNumeric(txtXsize.Text) == false)
                        {
                            MessageBox.Show("Height is invalid");
                            return;
                        }
                        if (IsNumeric(txtYsize.Text) == false)
                        {
                            MessageBox.Show("Height is invalid");
                            return;
                        }
                        dblTotalWidth = Math.Round(Convert.ToDouble(txtXsize.Text), 0);
                        if (dblTotalWidth > mdblBedSizeWidth)
                        {
                            MessageBox.Show("Width is too wide for the bed");
                            return;
                        }
                        dblTotalHeight = Math.Round(Convert.ToDouble(txtYsize.Text), 0);
                        if (dblTotalHeight > mdblBedSizeHeight)
                        {
                            MessageBox.Show("Height is too tall for the bed");
                            return;
                        }
                        Xscale = Math.Round(dblTotalWidth / boundsAllObjects.Width, 5);
                        Yscale = Math.Round(dblTotalHeight / boundsAllObjects.Height, 5);
                        txtXscale.Text = Xscale.ToString();
                        txtYscale.Text = Yscale.ToString();
                    }
                }
                else if (intSwapXY == 1)
                {
                    // Swapped with no sizes: one scale, bed width over canvas width, is used for
                    // both axes, and the resulting size is written back.
                    if (txtXsize.Text == "" & txtYsize.Text == "")
                    {
                        Xscale = Math.Round((double)(mdblBedSizeWidth / picDraw.Width), 5);
                        Yscale = Xscale;
                        txtXscale.Text = Xscale.ToString();
                        txtYscale.Text = Yscale.ToString();
                        dblTotalWidth = (Math.Round((double)(boundsAllObjects.Width) * Xscale, 3));
                        dblTotalHeight = (Math.Round((double)(boundsAllObjects.Height) * Xscale, 3));
                        txtXsize.Text = dblTotalWidth.ToString();
                        txtYsize.Text = dblTotalHeight.ToString();
                    }
                    else if (txtXsize.Text != "" & txtYsize.Text == "")
                    {
                        if (IsNumeric(txtXsize.Text) == false)
                        {
                            MessageBox.Show("Width is invalid");
                            return;
                        }
                        dblTotalWidth = Math.Round(Convert.ToDouble(txtXsize.Text), 0);
                        Xscale = Math.Round(dblTotalWidth / boundsAllObjects.Width, 5);
                        Yscale = Xscale;
                        txtXscale.Text = Xscale.ToString();
                        txtYscale.Text = Yscale.ToString();

                        dblTotalHeight = Math.Round(Convert.ToDouble(boundsAllObjects.Height * Xscale), 3);
                        txtYsize.Text = dblTotalHeight.ToString();
                    }
                    else if (txtXsize.Text == "" & txtYsize.Text != "")
                    {
                        if (IsNumeric(txtYsize.Text) == false)
                        {
                            MessageBox.Show("Height is invalid");
                            return;
                        }
                        dblTotalHeight = Math.Round(Convert.ToDouble(txtYsize.Text), 0);
                        Yscale = Math.Round(dblTotalHeight / boundsAllObjects.Height, 5);
                        Xscale = Yscale;
                        txtXscale.Text = Xscale.ToString();
                        txtYscale.Text = Yscale.ToString();
                        dblTotalWidth = Math.Round(Convert.ToDouble(boundsAllObjects.Width * (Xscale)), 0);
                        txtXsize.Text = dblTotalWidth.ToString();
                    }
                    else if (txtXsize.Text != "" & txtYsize.Text != "")
                    {
                        if (IsNumeric(txtXsize.Text) == false)
                        {
                            MessageBox.Show("Height is invalid");
                            return;
                        }
                        if (IsNumeric(txtYsize.Text) == false)
                        {
                            MessageBox.Show("Height is invalid");
                            return;
                        }
                        dblTotalWidth = Math.Round(Convert.ToDouble(txtXsize.Text), 0);
                        dblTotalHeight = Math.Round(Convert.ToDouble(txtYsize.Text), 0);
                        Xscale = Math.Round(dblTotalWidth / boundsAllObjects.Width, 5);
                        Yscale = Math.Round(dblTotalHeight / boundsAllObjects.Height, 5);
                        txtXscale.Text = Xscale.ToString();
                        txtYscale.Text = Yscale.ToString();
                    }

                }
            }
            #endregion

            #region center
            // Centering splits the unused bed space equally on both sides. Example: bed 300 by 200
            // and design 240 by 200 give offsets 30 and 0. When swapped, the X offset comes from
            // the bed height and the Y offset from the bed width, matching the exchange of axes at
            // output.
            if (chkAutoCenter.Checked == true)
            {
                if (intSwapXY == 0)
                {
                    intXOffset = Math.Round((double)(mdblBedSizeWidth - dblTotalWidth) / 2, 3);
                    intYOffset = Math.Round((double)(mdblBedSizeHeight - dblTotalHeight) / 2, 3);
                    txtXOffset.Text = intXOffset.ToString();
                    txtYOffset.Text = intYOffset.ToString();
                }
                else if (intSwapXY == 1)
                {
                    intXOffset = Math.Round((double)(mdblBedSizeHeight - dblTotalWidth) / 2, 3);
                    intYOffset = Math.Round((double)(mdblBedSizeWidth - dblTotalHeight) / 2, 3);
                    txtXOffset.Text = intXOffset.ToString();
                    txtYOffset.Text = intYOffset.ToString();
                }

            }
            else
            {
                // Without centering, the design starts at the origin, since each point is first
                // shifted by the bounds' corner.
                intXOffset = 0;
                intYOffset = 0;
                txtXOffset.Text = "0";
                txtYOffset.Text = "0";
            }


            #endregion
            #region calculate points
            ProgressBarGenerateGCode.Maximum = intOpenObjectTotal;
            ProgressBarGenerateGCode.ForeColor = Color.DarkViolet;
            lblStatus.ForeColor = Color.DarkViolet;
            lblStatus.Text = "Calculating Points";
            int intLargestPointCount = 0;
            // This first loop only counts points, to size the point table. Each path adds its
            // point count, plus one for the repeated first point of every path whose type is not
            // 4, 5 or 9. Example: a chain of two closed paths with 37 and 12 points needs 51
            // slots.
            for (int intCount = 0; intCount < intOpenObjectTotal; intCount++)
            {
                int intPointCount = 0;
                int intValue1 = intarrOpenObjects[intCount];
                int intValue2 = 0;
                // A chain ends just before the next chain's start; the last chain runs to the
                // final path.
                if (intCount == intOpenObjectTotal - 1)
                {
                    intValue2 = intPathObjectCount;
                }
                else
                {
                    intValue2 = intarrOpenObjects[intCount + 1];
                }
                // Forces at least one path into the chain when the next start index does not come
                // after this one.
                if (intValue1 >= intValue2)
                {
                    intValue2 = intValue1 + 1;
                }
                for (int i = intValue1; i < intValue2; i++)
                {
                    intPointCount = intPointCount + gpObject[i].PointCount;
                    if (intPathObjectType[i] != 4 && intPathObjectType[i] != 5 && intPathObjectType[i] != 9)
                    {
                        intPointCount++;
                    }
                }
                if (intLargestPointCount < intPointCount)
                {
                    intLargestPointCount = intPointCount;
                }
            }


            // Point table indexed by chain and then by point, wide enough for the largest chain.
            // intarrPointCount keeps how many slots of each row are used.
            PointF[,] ptLines = new PointF[intOpenObjectTotal, intLargestPointCount + 1];
            int[] intarrPointCount = new int[intOpenObjectTotal];
            for (int intCount = 0; intCount < intOpenObjectTotal; intCount++)
            {
                if (mintCancel == 1)
                {
                    lblStatus.Text = "Cancelled";
                    mintCancel = 0;
                    Application.DoEvents();
                    return;
                }
                int intValue1 = intarrOpenObjects[intCount];
                int intValue2 = 0;
                if (intCount == intOpenObjectTotal - 1)
                {
                    intValue2 = intPathObjectCount;
                }
                else
                {
                    intValue2 = intarrOpenObjects[intCount + 1];
                }
                if (intValue1 >= intValue2)
                {
                    intValue2 = intValue1 + 1;
                }
                int intTotalpts = 0;
                for (int i = intValue1; i < intValue2; i++)
                {
                        PointF firstPoint = new PointF(0, 0);
                        for (int j = 0; j < gpObject[i].PointCount; j++)
                        {
                            // Each point is shifted so the design's bounding corner is at 0.
                            // Unless swapped, Y is then turned upward by subtracting it from the
                            // height. Example: bounds at (10, 20) with height 100 move point (30,
                            // 50) to (20, 30) and then to (20, 70). With scale 2 and offsets 5 it
                            // is stored as (45, 145).
                            float intXScaled = gpObject[i].PathPoints[j].X - boundsAllObjects.X;
                            float intYScaled = gpObject[i].PathPoints[j].Y - boundsAllObjects.Y;
                            if (intSwapXY == 0)
                            {
                                intYScaled = boundsAllObjects.Height - intYScaled;
                            }
                            else if (intSwapXY == 1)
                            {
                            }
                            // Invert options mirror within the design's bounds before scaling, so
                            // the result stays in the same area of the bed.
                            if (chkInvertX.Checked == true)
                            {
                                intXScaled = boundsAllObjects.Width - intXScaled;
                            }
                            if (chkInvertY.Checked == true)
                            {
                                intYScaled = boundsAllObjects.Height - intYScaled;
                            }
                            // Scales, adds the bed offset and rounds to 3 decimals; these are the
                            // coordinates written to the G-code.
                            intXScaled = Convert.ToSingle(Math.Round(((double)intXOffset + intXScaled * Xscale), 3));
                            intYScaled = Convert.ToSingle(Math.Round(((double)intYOffset + intYScaled * Yscale), 3));

                            if (intXScaled == 0)
                            {
                            }
                            if (intSwapXY == 0)
                            {

                                ptLines[intCount, intTotalpts] = new PointF(intXScaled, intYScaled);
                                if (j == 0)
                                {
                                    firstPoint = new PointF(ptLines[intCount, intTotalpts].X, ptLines[intCount, intTotalpts].Y);
                                }
                            }
                            else
                            {
                                // When swapped, X and Y are stored exchanged. firstPoint is kept
                                // in the unexchanged order and exchanged again at the closing
                                // step, so the appended point equals the first stored point in
                                // both cases.
                                ptLines[intCount, intTotalpts] = new PointF(intYScaled, intXScaled);
                                if (j == 0)
                                {
                                    firstPoint = new PointF(ptLines[intCount, intTotalpts].Y, ptLines[intCount, intTotalpts].X);
                                }

                            }
                            intTotalpts++;
                        }
                        // Closed shapes get their first point added again so the cut finishes the
                        // loop. Arcs, lines and beziers are open and are left as they are.
                        if (intPathObjectType[i] != 4 && intPathObjectType[i] != 5 && intPathObjectType[i] != 9)
                        {
                            if (intSwapXY == 0)
                            {
                                ptLines[intCount, intTotalpts] = new PointF(firstPoint.X, firstPoint.Y);
                            }
                            else
                            {
                                ptLines[intCount, intTotalpts] = new PointF(firstPoint.Y, firstPoint.X);
                            }
                            intTotalpts++;
                        }
                }
                intarrPointCount[intCount] = intTotalpts;
            }
            #endregion
            #region calculate order
            //find order by paths
            int[] intarrOpenPathIndex = new int[50000];
            // intarrOpenPathNow lists chain indexes in cutting order. strarrABForward says for
            // each position whether the chain is cut from its first point (A) or from its last
            // point (B). intarrOpenPathIndex marks chains already placed.
            int[] intarrOpenPathNow = new int[50000];
            string[] strarrABForward = new string[50000];
            int intOpenPathNow = 0;

            ProgressBarGenerateGCode.Maximum = intOpenObjectTotal;
            ProgressBarGenerateGCode.ForeColor = Color.Crimson;
            lblStatus.ForeColor = Color.Crimson;
            // Auto sort is a greedy nearest neighbour walk. It starts with chain 0 cut forward,
            // then repeatedly picks the unplaced chain whose start or end is closest to where the
            // tool stopped.
            if (chkSortToolPath.Checked == true)
            {
                lblStatus.Text = "Auto Sorting";
                intarrOpenPathNow[0] = 0;
                strarrABForward[0] = "A";
                intarrOpenPathIndex[0] = 1;
                intOpenPathNow = 1;
                int intLastPath = intarrOpenPathNow[0];
                int intLastLine = intarrPointCount[intLastPath] - 1;
                PointF ptLastPoint = new PointF(ptLines[intLastPath, intLastLine].X, ptLines[intLastPath, intLastLine].Y);
                double dblDistA = 0;
                double dblDistB = 0;
                int mintTempOrder = 0;
                string strTempAB = "";
          
               
                ProgressBarGenerateGCode.Maximum = intOpenObjectTotal;
          
                // Each step places one chain, so after intOpenObjectTotal - 1 steps, plus chain 0,
                // every chain has a position.
                for (int intCount2 = 1; intCount2 < intOpenObjectTotal; intCount2++)
                {
                    ProgressBarGenerateGCode.Value = intCount2;
                    double dblShortDist = 9999999;
                    ProgressBarGenerateGCode.Value = intCount2;
                    ProgressBarGenerateGCode.Refresh();
                    Application.DoEvents();
                    // The scan starts at 1 because chain 0 is always first. A zero distance ends
                    // the scan early, since nothing can be closer.
                    for (int intCount3 = 1; intCount3 < intOpenObjectTotal; intCount3++)
                    {
                        if (mintCancel == 1)
                        {
                            lblStatus.Text = "Cancelled";
                            mintCancel = 0;
                            Application.DoEvents();
                            return;
                        }

                        if (intarrOpenPathIndex[intCount3] == 0)
                        {
                            int intFirstLine = intarrPointCount[intCount3] - 1;
                            PointF ptFirstPoint = new PointF(ptLines[intCount3, 0].X, ptLines[intCount3, 0].Y);
                            PointF ptEndPoint = new PointF(ptLines[intCount3, intFirstLine].X, ptLines[intCount3, intFirstLine].Y);
                            dblDistA = GetDistanceOf2Points(ptLastPoint, ptFirstPoint);
                            dblDistB = GetDistanceOf2Points(ptLastPoint, ptEndPoint);
                            // A is tested before B, and B only wins when strictly shorter, so ties
                            // keep the forward direction. Example: with the tool at (0,0), a chain
                            // from (5,0) to (1,0) gives A = 5 and B = 1, so it is cut reversed.
                            if (dblDistA < dblShortDist)
                            {
                                dblShortDist = dblDistA;
                                mintTempOrder = intCount3;
                                strTempAB = "A";
                                if (dblShortDist == 0)
                                {
                                    break;
                                }
                            }
                            if (dblDistB < dblShortDist)
                            {
                                dblShortDist = dblDistB;
                                mintTempOrder = intCount3;
                                strTempAB = "B";
                                if (dblShortDist == 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    intarrOpenPathNow[intCount2] = mintTempOrder;
                    strarrABForward[intCount2] = strTempAB;
                    int intTempPath = mintTempOrder;
                    int intTempLine = intarrPointCount[mintTempOrder] - 1;
                    // The tool ends at the chain's last point when cut forward and at its first
                    // point when reversed; the next search measures from there.
                    if (strTempAB == "A")
                    {
                        ptLastPoint = new PointF(ptLines[intTempPath, intTempLine].X, ptLines[intTempPath, intTempLine].Y);
                    }
                    else if (strTempAB == "B")
                    {
                        ptLastPoint = new PointF(ptLines[intTempPath, 0].X, ptLines[intTempPath, 0].Y);
                    }
                    intarrOpenPathIndex[mintTempOrder] = 1;
                    intOpenPathNow = intOpenPathNow + 1;
                }//end of for loop
            }// end of check
            else
            {
                // Without sorting, chains keep the order in which they were found and are all cut
                // forward.
                lblStatus.Text = "Skipping Sorting";
                for (int intCount = 0; intCount < intOpenObjectTotal; intCount++)
                {
                    ProgressBarGenerateGCode.Value = intCount;
                    intarrOpenPathNow[intCount] = intCount;
                    strarrABForward[intCount] = "A";
                    intarrOpenPathIndex[intCount] = 1;
                    intOpenPathNow = intOpenPathNow + 1;
                    if (mintCancel == 1)
                    {
                        lblStatus.Text = "Cancelled";
                        mintCancel = 0;
                        Application.DoEvents();
                        return;
                    }
                }
            }

            // end of order by path
            #endregion

            intTotalMax = (intTotalPasses * intOpenPathNow);
            // Progress now counts one step per chain per pass.
            ProgressBarGenerateGCode.ForeColor = Color.Green;
            ProgressBarGenerateGCode.Maximum = intTotalMax;
            lblStatus.Text = "Creating GCode";
            StringBuilder strbldGCode = new StringBuilder();
            // Output order is strMaxFunction, the user header, the passes, a final raise to safe
            // Z, then the user footer.
            strbldGCode.Append(strMaxFunction);
            strbldGCode.Append(strUserHeader);
            int intGCodeProcessingStatus = 0;
            // Every pass cuts every chain in the chosen order, one depth step lower than the pass
            // before.
            for (int intPass = 0; intPass < intTotalPasses; intPass++)
            {
                for (int intCount = 0; intCount < intOpenPathNow; intCount++)
                {
                    int intActualPath = intarrOpenPathNow[intCount];
                    ProgressBarGenerateGCode.Value = intGCodeProcessingStatus;
                    ProgressBarGenerateGCode.Refresh();
                    intGCodeProcessingStatus++;
                    Application.DoEvents();

                    PointF ptStart = new PointF(0, 0);
                    PointF ptFinal = new PointF(0, 0);
                    int intNow = 0;
                    for (int intCnt = 0; intCnt < intarrPointCount[intActualPath]; intCnt++)
                    {
                        if (mintCancel == 1)
                        {
                            lblStatus.Text = "Cancelled";
                            mintCancel = 0;
                            Application.DoEvents();
                            return;
                        }
                        // Position intCount selects the direction, while intActualPath is the
                        // chain cut at that position.
                        if (strarrABForward[intCount] == "A")
                        {
                            intNow = intCnt;
                        }
                        else if (strarrABForward[intCount] == "B")
                        {
                            // Reverse index for B. Example: with 6 points, intCnt 0 gives index 5
                            // and intCnt 5 gives index 0.
                            intNow = intarrPointCount[intActualPath] - 1 - intCnt;
                        }

                        if (intCnt == 0) // first point of this open path
                        {
                            // mdblZ first holds the previous pass depth, so the tool lifts to
                            // ZSafe above it. It is then set to this pass's depth, clamped so it
                            // never goes below the total depth. Example: ZSafe 5, 1 per pass,
                            // total 3, pass 2. The lift is to 5 + (-2) = 3 and the plunge is to
                            // max(-3, -3) = -3.
                            mdblZ = Math.Round((double)intPass * ZCutDepthPerPass * -1, 3);
                            double dblTheZ = Math.Round((double)ZSafe + mdblZ, 3);
                            mdblZ = Math.Round(Math.Max((double)(intPass + 1) * ZCutDepthPerPass * -1, dblTotalZCutDepth), 3);
                            // Each chain starts with a lift, a move to its first point at
                            // mintMaxDiagonalFeedRate, then a plunge at the plunge feed. Decimals
                            // use invariant culture, so the separator is always a dot.
                            strbldGCode.Append("G01 Z" + dblTheZ.ToString(CultureInfo.InvariantCulture) + " F" + mintMaxDiagonalFeedRate.ToString() + "\r\n");
                            float intX = ptLines[intActualPath, intNow].X;
                            float intY = ptLines[intActualPath, intNow].Y;
                            PointF ptTemp = new PointF(intX, intY);
                            strbldGCode.Append("G01 X" + intX.ToString(CultureInfo.InvariantCulture) + " Y" + intY.ToString(CultureInfo.InvariantCulture) + " F" + mintMaxDiagonalFeedRate.ToString() + "\r\n");
                            strbldGCode.Append("G01 Z" + mdblZ.ToString(CultureInfo.InvariantCulture) + strGCodeFeedPlunge + "\r\n");
                        }
                        else // continue with the rest of the points
                        {
                            float inX = ptLines[intActualPath, intNow].X;
                            float inY = ptLines[intActualPath, intNow].Y;
                            PointF ptTemp = new PointF(inX, inY);
                            // The remaining points are cut with the feed text taken directly from
                            // txtCutFeed.
                            strbldGCode.Append("G01 X" + inX.ToString(CultureInfo.InvariantCulture) + " Y" + inY.ToString(CultureInfo.InvariantCulture) + " F" + txtCutFeed.Text + "\r\n");
                        }
                    }
                }
            }

            // Ends with the tool at the absolute safe Z rather than relative to the last depth.
            strbldGCode.Append("G01 Z" + ZSafe.ToString(CultureInfo.InvariantCulture) + "\r\n");





            strbldGCode.Append(strUserFooter);
            // The result only reaches the form when all passes finished without a cancel.
            txtGCodeDrawn.Text = strbldGCode.ToString();
            lblStatus.ForeColor = Color.Green;
            lblStatus.Text = "Finished";
        }

     

        
        /// <summary>
        /// Builds one GraphicsPath per drawn object from the form's object arrays, flattens it and
        /// appends it to the ref outputs. intPathObjectCount is the next free slot and ends as the
        /// number of paths stored. When mintCancelGCodeGen is 1, it resets that flag, sets
        /// mintCancel to 1 and returns at once.
        /// </summary>
        private void GeneratePath(ref GraphicsPath pathAllObjects, ref GraphicsPath[] pathObject, ref int[] intLineObjectType, ref int intPathObjectCount)
        {
            // gpInitial collects the current object and is reset each iteration. gpAlternate holds
            // a shape that goes through RotatePath before being appended.
            GraphicsPath gpInitial = new GraphicsPath();
            GraphicsPath gpAlternate = new GraphicsPath();
            int intProcessedCount = 0;
            lblStatus.ForeColor = Color.Blue;
            lblStatus.Text = "Generating Paths";
            ProgressBarGenerateGCode.Maximum = mintObjectCount;
            ProgressBarGenerateGCode.ForeColor = Color.Blue;
            for (var intCount = 0; intCount <= (mintObjectCount - 1); intCount++)
            {
                ProgressBarGenerateGCode.Value = intCount;
                intProcessedCount++;
                lblObjectCount.Text = intProcessedCount.ToString();
                lblObjectCount.Refresh();
                // DoEvents lets the form repaint and handle input between objects.
                Application.DoEvents();
                if (mintCancelGCodeGen == 1)
                {
                    mintCancelGCodeGen = 0;
                    mintCancel = 1;
                    return;
                }

                gpInitial.Reset();
                // Together with the inner test, types 5 and 9 need only a non-negative corner.
                // Every other type needs a non-negative corner, width and height; objects failing
                // this are skipped.
                if ((mintObjRect[intCount].X >= (0) && (mintObjRect[intCount].Y >= 0) && (mintObjRect[intCount].Width >= 0) && (mintObjRect[intCount].Height >= 0)) || (mintObjectType[intCount] == 5) || (mintObjectType[intCount] == 9))
                {
                    if (((mintObjRect[intCount].X >= 0 && mintObjRect[intCount].Y >= 0)) || ((mintObjectType[intCount] != 5) && (mintObjectType[intCount] != 9)))
                    {
                        Rectangle boundingRect = new Rectangle(mintObjRect[intCount].X, mintObjRect[intCount].Y, mintObjRect[intCount].Width, mintObjRect[intCount].Height);
                        switch (mintObjectType[intCount])
                        {
                            case 1: // text
                                // draw string for export paths
                                if (mfltObjRotateDegrees[intCount] == 0 && mintObjectFlipX[intCount] == 0 && mintObjectFlipY[intCount] == 0 && mintObjectMirror[intCount] == 0)
                                {
                                    // Text goes through RotatePath when it is rotated, flipped in
                                    // X or Y, or mirrored. The other shapes test only the
                                    // rotation.
                                    gpInitial.AddString(mstrObjectText[intCount], mstrObjectFontFamily[intCount], mintObjectFontStyle[intCount], mintObjectFontSize[intCount], new Point(mintObjX1[intCount], mintObjY1[intCount]), StringFormat.GenericTypographic);
                                }
                                else
                                {
                                    gpAlternate.Reset();
                                    gpAlternate.AddString(mstrObjectText[intCount], mstrObjectFontFamily[intCount], mintObjectFontStyle[intCount], mintObjectFontSize[intCount], new Point(mintObjX1[intCount], mintObjY1[intCount]), StringFormat.GenericTypographic);
                                    RotatePath(gpAlternate, intCount);
                                    gpInitial.AddPath(gpAlternate, false);
                                }
                                break;
                            case 2: // rectangle
                                //export bounds points to paths
                                if (mfltObjRotateDegrees[intCount] == 0)
                                {
                                    gpInitial.AddRectangle(mintObjRect[intCount]);
                                }
                                else
                                {
                                    gpAlternate.Reset();
                                    gpAlternate.AddRectangle(mintObjRect[intCount]);
                                    RotatePath(gpAlternate, intCount);
                                    gpInitial.AddPath(gpAlternate, false);
                                }
                                break;
                            case 3: // ellipse
                                //export bounds points to paths
                                if (mfltObjRotateDegrees[intCount] == 0)
                                {
                                    gpInitial.AddEllipse(mintObjRect[intCount]);
                                    var intTempCount = gpInitial.PointCount;
                                }
                                else
                                {
                                    gpAlternate.Reset();
                                    gpAlternate.AddEllipse(mintObjRect[intCount]);
                                    RotatePath(gpAlternate, intCount);
                                    gpInitial.AddPath(gpAlternate, false);
                                }
                                break;
                            case 4: // arc
                                if (mfltObjRotateDegrees[intCount] == 0)
                                {
                                    gpInitial.AddArc(mintObjRect[intCount], Convert.ToSingle(mintObjArcStartAngle[intCount]), Convert.ToSingle(mintObjArcSweepAngle[intCount]));
                                }
                                else
                                {
                                    gpAlternate.Reset();
                                    gpAlternate.AddArc(mintObjRect[intCount], Convert.ToSingle(mintObjArcStartAngle[intCount]), Convert.ToSingle(mintObjArcSweepAngle[intCount]));
                                    RotatePath(gpAlternate, intCount);
                                    gpInitial.AddPath(gpAlternate, false);
                                }
                                break;
                            case 5: // line
                                gpAlternate.Reset();
                                // Lines are always built in gpAlternate; RotatePath runs only when
                                // the rotation is not 0.
                                gpAlternate.AddLine(mintObjX1[intCount], mintObjY1[intCount], mintObjX2[intCount], mintObjY2[intCount]);
                                if (mfltObjRotateDegrees[intCount] != 0)
                                {
                                    RotatePath(gpAlternate, intCount);
                                }
                                gpInitial.AddPath(gpAlternate, false);
                                break;
                            case 6:
                                gpAlternate.Reset();
                                // Type 6 comes from AddDrawOvalTextObject, using the first corner,
                                // the rectangle size and mintObjCenter.
                                AddDrawOvalTextObject(ref gpAlternate, mintObjX1[intCount], mintObjY1[intCount], mintObjRect[intCount].Width, mintObjRect[intCount].Height, mintObjCenter[intCount], 0, intCount);
                                if (mfltObjRotateDegrees[intCount] != 0)
                                {
                                    RotatePath(gpAlternate, intCount);
                                }
                                gpInitial.AddPath(gpAlternate, false);
                                break;
                            case 7:
                                gpAlternate.Reset();
                                AddRoundedRectangle(ref gpAlternate, mintObjX1[intCount], mintObjY1[intCount], mintObjX2[intCount], mintObjY2[intCount], mintObjectXCut[intCount], mintObjectYCut[intCount]);
                                if (mfltObjRotateDegrees[intCount] != 0)
                                {
                                    RotatePath(gpAlternate, intCount);
                                }
                                gpInitial.AddPath(gpAlternate, false);
                                break;
                            case 8: // triangle
                                //export bounds points to paths
                                var intX1 = mintObjX1[intCount];
                                var intY1 = mintObjY1[intCount];
                                var intX2 = mintObjX2[intCount];
                                var intY2 = mintObjY2[intCount];
                                // Four points: the start, the point at the start's X and Y2, the
                                // far corner, and back to the start, so the outline is closed by
                                // its own points.
                                var mypts7 = new[] { new Point(intX1, intY1), new Point(intX1, intY2), new Point(intX2, intY2), new Point(intX1, intY1) };
                                gpInitial.StartFigure();
                                if (mfltObjRotateDegrees[intCount] == 0)
                                {
                                    gpInitial.AddLines(mypts7);
                                }
                                else
                                {
                                    gpAlternate.Reset();
                                    gpAlternate.AddLines(mypts7);
                                    RotatePath(gpAlternate, intCount);
                                    gpInitial.AddPath(gpAlternate, false);
                                }
                                break;
                            case 9: // bezier
                                //export bounds points to paths
                                var pt1 = new Point(mintObjX1[intCount], mintObjY1[intCount]);
                                // The curve's endpoints are X1,Y1 and X2,Y2; X3,Y3 and X4,Y4 are
                                // the two control points.
                                var pt2 = new Point(mintObjX3[intCount], mintObjY3[intCount]);
                                var pt3 = new Point(mintObjX4[intCount], mintObjY4[intCount]);
                                var pt4 = new Point(mintObjX2[intCount], mintObjY2[intCount]);
                                if (mfltObjRotateDegrees[intCount] == 0)
                                {
                                    gpInitial.AddBezier(pt1, pt2, pt3, pt4);
                                }
                                else
                                {
                                    gpAlternate.Reset();
                                    gpAlternate.AddBezier(pt1, pt2, pt3, pt4);
                                    RotatePath(gpAlternate, intCount);
                                    gpInitial.AddPath(gpAlternate, false);
                                }
                                break;
                            case 10: // gear
                                var intGearX = mintObjX1[intCount];
                                var intGearY = mintObjY1[intCount];
                                gpAlternate.Reset();
                                // The gear outline is built by AddGear from the first point and
                                // the gear arrays, then rotated when the rotation is not 0.
                                AddGear(ref gpAlternate, mintObjX1[intCount], mintObjY1[intCount], mfltarrGearRadius[intCount], mfltarrGearToothLength[intCount], mintarrGearsTeeth[intCount], mfltarrGearsAxleRadius[intCount], false);
                                if (mfltObjRotateDegrees[intCount] == 0)
                                {
                                    gpInitial.AddPath(gpAlternate, false);
                                }
                                else
                                {
                                    RotatePath(gpAlternate, intCount);
                                    gpInitial.AddPath(gpAlternate, false);
                                }
                                break;
                        }
                        // Empty results add nothing, so every stored path has at least one point.
                        if (gpInitial.PointCount != (0))
                        {
                            // Flatten replaces curves with line segments, so later code can treat
                            // PathPoints as straight moves between vertices.
                            gpInitial.Flatten();
                            // Text, type 6 and gears hold several outlines, so they are split into
                            // one closed path each, all tagged with the object's type. The whole
                            // object is added to pathAllObjects once per piece; only its bounds
                            // are read, and repeats do not change them.
                            if (mintObjectType[intCount] == 1 || mintObjectType[intCount] == 6 || mintObjectType[intCount] == 10)
                            {
                                // Room for at most 1000 pieces per object.
                                GraphicsPath[] gpTextArray = new GraphicsPath[1000];
                                int intTextPathCount = 0;
                                int intTextPointCount = 0;
                                BreakPathIntoMultiplePaths(gpInitial, ref gpTextArray, ref intTextPathCount, ref intTextPointCount);
                                for (int intCntArray = 0; intCntArray < intTextPathCount; intCntArray++)
                                {
                                    intLineObjectType[intPathObjectCount] = mintObjectType[intCount];
                                    pathObject[intPathObjectCount] = (GraphicsPath)gpTextArray[intCntArray].Clone();
                                    pathAllObjects.AddPath(gpInitial, false);
                                    intPathObjectCount = intPathObjectCount + 1;
                                }
                            }
                            else
                            {
                                intLineObjectType[intPathObjectCount] = mintObjectType[intCount];
                                pathObject[intPathObjectCount] = (GraphicsPath)gpInitial.Clone();
                                pathAllObjects.AddPath(gpInitial, false);
                                intPathObjectCount = intPathObjectCount + 1;
                            }
                        }
                    }
                } // end of check for invalid width and height

                if (mintCancel == 1)
                {
                    return;
                }
                Application.DoEvents();
            } // end of count loop

        }
        /// <summary>
        /// Splits a flattened path into closed polygons, one per subpath. A point type of 129 or
        /// more is treated as the last point of a subpath; 129 is a line point with the close flag
        /// set. Points are gathered until such a point, copied into a polygon, and then the buffer
        /// is emptied. Points after the last closing point form no polygon. intPointCount ends as
        /// the count left in the buffer.
        /// </summary>
        private void BreakPathIntoMultiplePaths(GraphicsPath gp, ref GraphicsPath[] gpArray, ref int intPathCount, ref int intPointCount)
        {
            intPathCount = 0;
            GraphicsPath pathTemp = new GraphicsPath();
            intPointCount = 0;
            // Holds at most 5000 points of one subpath.
            PointF[] pointsTemp = new PointF[5000];


            for (var intCount = 0; intCount < gp.PointCount; intCount++)
            {
                if (gp.PathTypes[intCount] >= 129)
                {
                    pointsTemp[intPointCount] = new PointF(gp.PathPoints[intCount].X, gp.PathPoints[intCount].Y);
                    intPointCount++;
                    //start new path
                    PointF[] pointsPolygon = new PointF[intPointCount];
                    for (var intCount2 = 0; intCount2 < intPointCount; intCount2++)
                    {
                        pointsPolygon[intCount2] = new PointF(pointsTemp[intCount2].X, pointsTemp[intCount2].Y);
                    }
                    pathTemp = new GraphicsPath();
                    pathTemp.AddPolygon(pointsPolygon);
                    pathTemp.CloseFigure();
                    // A clone goes into gpArray so that pathTemp can be disposed right after.
                    gpArray[intPathCount] = (GraphicsPath)pathTemp.Clone();
                    intPointCount = 0;
                    intPathCount++;
                    pathTemp.Dispose();
                    Array.Clear(pointsTemp, 0, pointsTemp.Length);
                }
                else
                {
                    pointsTemp[intPointCount] = new PointF(gp.PathPoints[intCount].X, gp.PathPoints[intCount].Y);
                    intPointCount++;
                }
            }
            return;

        }


        #endregion

    }


}
