using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;
using AForge.Video.DirectShow;
using System.IO;
using System.Linq;


namespace IxneRio
{
    public partial class frmMain : System.Windows.Forms.Form
    {


        /// <summary>
        /// Makes the four corner fields and the size fields agree before an add or update, then
        /// sets mObjRect to the normalised box. For line-to-rectangle types, circles, rounded
        /// rectangles and slots, X2/Y2 are derived from X/Y plus the absolute width and height. For
        /// example, X=10 and Width=-30 give X2=40. All other types keep the typed X2/Y2 and
        /// recompute width and height from them. A non-numeric entry in any of these boxes throws a
        /// FormatException from Convert.ToInt32.
        /// </summary>
        private void FixX2Y2OrLenghtWidth()
        {

            if ((mintDrawMode >= (int)enumObjectType.SolidLine) && (mintDrawMode <= (int)enumObjectType.Rectangle) || (mintDrawMode == (int)enumObjectType.Circle) || (mintDrawMode == (int)enumObjectType.RoundedCornerRectangle) || (mintDrawMode == (int)enumObjectType.Slot))
            {
                mintX1 = Convert.ToInt32(txtObjX.Text);
                mintY1 = Convert.ToInt32(txtObjY.Text);
                txtObjX2.Text = Convert.ToString(Convert.ToInt32(txtObjX.Text) + Math.Abs(Convert.ToInt32(txtObjWidth.Text)));
                txtObjY2.Text = Convert.ToString(Convert.ToInt32(txtObjY.Text) + Math.Abs(Convert.ToInt32(txtObjHeight.Text)));
                mintX2 = Convert.ToInt32(txtObjX2.Text);
                mintY2 = Convert.ToInt32(txtObjY2.Text);
            }
            else
            {
                mintX1 = Convert.ToInt32(txtObjX.Text);
                mintY1 = Convert.ToInt32(txtObjY.Text);
                mintX2 = Convert.ToInt32(txtObjX2.Text);
                mintY2 = Convert.ToInt32(txtObjY2.Text);

                txtObjWidth.Text = Convert.ToString(Math.Abs(mintX2 - mintX1));
                txtObjHeight.Text = Convert.ToString(Math.Abs(mintY2 - mintY1));

            }
            // The rectangle always starts at the smaller corner and has non-negative size,
            // whichever way the corners were typed.
            if (mintX1 < mintX2)
                mObjRect.X = mintX1;
            else
                mObjRect.X = mintX2;
            if (mintY1 < mintY2)
                mObjRect.Y = mintY1;
            else
                mObjRect.Y = mintY2;

            mObjRect.Width = Math.Abs(mintX2 - mintX1);
            mObjRect.Height = Math.Abs(mintY2 - mintY1);

        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            this.FixX2Y2OrLenghtWidth();


            // The coordinates are re-read after the fix-up so that mintX1..mintY2 hold the
            // possibly rewritten X2/Y2 text.
            mintX1 = Convert.ToInt32(txtObjX.Text);
            mintY1 = Convert.ToInt32(txtObjY.Text);
            mintX2 = Convert.ToInt32(txtObjX2.Text);
            mintY2 = Convert.ToInt32(txtObjY2.Text);

            // A drawing with exactly one object is treated as having that object selected, so
            // Update works without a click first.
            if ((mintSelectedMode == (int)enumSelectedMode.Off) && (mintObjectCount == 1))
            {
                mintSelectedMode = (int)enumSelectedMode.On;
                mintSelectedObjectCount = 1;
                mintNonSelectedObjectCount = 1;
                mintSelectedObjectList[0] = 0;
            }
            if (mintSelectedMode == (int)enumSelectedMode.On)
            {
                for (int intObjectList = 0; intObjectList < mintSelectedObjectCount; intObjectList++)
                {
                    int intObjInd = mintSelectedObjectList[intObjectList];
                    // The first argument 0 means update rather than add. Every selected object
                    // gets the same typed coordinates.
                    AddUpdateObject(0, intObjInd, 1); // Update Selected
                }
                txtObjCount.Text = mintObjectCount.ToString();
                txtObjIndex.Text = mintObjectIndex.ToString();
                this.RedrawAllObjectsInRedAndBlack();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Select an Object First.");
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.FixX2Y2OrLenghtWidth();

            mintX1 = Convert.ToInt32(txtObjX.Text);
            mintY1 = Convert.ToInt32(txtObjY.Text);
            mintX2 = Convert.ToInt32(txtObjX2.Text);
            mintY2 = Convert.ToInt32(txtObjY2.Text);

            AddUpdateObject(1, 0, 1); // Add Object Now

            //New Change to Fix Object Index and Object Count Issues When using shift and undo
            mintObjectActiveActionCount++;
            mintObjectActionCount = mintObjectActiveActionCount;
            mintObjectActionIndex = (mintObjectActiveActionCount - 1);
            mintObjectActionNumOfObjAdded[mintObjectActionIndex] = 1;
            //Fix the actual final mintObjectCount and mintObjectIndex
            mintObjectActionIndex = (mintObjectActionCount - 1);
            int intTotalNumOfObjectsAdded = 0;
            for (int intObj = 0; intObj < mintObjectActiveActionCount; intObj++)
            {
                intTotalNumOfObjectsAdded = (intTotalNumOfObjectsAdded + mintObjectActionNumOfObjAdded[intObj]);
            }
            mintObjectCount = intTotalNumOfObjectsAdded;
            mintObjectIndex = mintObjectCount - 1;
            txtObjCount.Text = mintObjectCount.ToString();
            txtObjIndex.Text = mintObjectIndex.ToString();

            this.RedrawAllObjectsInBlack();
        }

        /// <summary>
        /// Makes copies of one object according to the chosen repeater mode: a rows-and-columns
        /// grid, shrinking or growing copies about the centre, or rotated copies. The number made
        /// is returned through intNumOfObjectsAdded. intTotalNumOfObjectsAdded is the count already
        /// added for earlier selected objects in the same batch, and together they cap the batch at
        /// just over 9900. A negative index returns without adding anything.
        /// </summary>
        private void AddRepeat(int intFromObjectIndex, ref int intNumOfObjectsAdded, int intTotalNumOfObjectsAdded)
        {
            int intNewObjectIndex = 0;
            if (intFromObjectIndex < 0) return;
            int intOriginalObjX1 = mintObjX1[intFromObjectIndex];
            int intOriginalObjY1 = mintObjY1[intFromObjectIndex];
            int intOriginalObjX2 = mintObjX2[intFromObjectIndex];
            int intOriginalObjY2 = mintObjY2[intFromObjectIndex];
            int intOriginalObjRect_X = mintObjRect[intFromObjectIndex].X;
            int intOriginalObjRect_Y = mintObjRect[intFromObjectIndex].Y;
            int intOriginalObjRect_Width = mintObjRect[intFromObjectIndex].Width;
            int intOriginalObjRect_Height = mintObjRect[intFromObjectIndex].Height;
            int intOriginalObjRotateCenterX = mptObjRotateAtPoint[intFromObjectIndex].X;
            int intOriginalObjRotateCenterY = mptObjRotateAtPoint[intFromObjectIndex].Y;
            intOriginalObjY2 = mintObjY2[intFromObjectIndex];
            int intObjectCountForOffsetsCalculationsY, intObjectCountForOffsetsCalculationsX = 0;

            //--------------------------------------------------
            // Using Repeater to Repeat Selection
            //-------------------------------------------------

            //Fix the Rows and Columns Text to be Integers if they are empty strings
            if (txtRows.Text == "")
                txtRows.Text = "0";
            if (txtColumns.Text == "")
                txtColumns.Text = "0";
            if (txtXSpacer.Text == "")
                txtXSpacer.Text = "0";
            if (txtYSpacer.Text == "")
                txtYSpacer.Text = "0";

            intNumOfObjectsAdded = 0;
            int intRows = Convert.ToInt32(txtRows.Text);
            int intColumns = Convert.ToInt32(txtColumns.Text);
            int intOffsetCalculationXSpace = Convert.ToInt32(txtXSpacer.Text);
            int intOffsetCalculationYSpace = Convert.ToInt32(txtYSpacer.Text);
            int intOffsetCalculationXPluswWidth, intOffsetCalculationYPluswHeight;
            // With a selection, each step is the size of the frame around the whole selection plus
            // the spacer. A grid of several selected objects therefore moves as one block instead
            // of overlapping. For example, a 50-wide frame with spacer 5 puts column 2 at +110.
            if (mintSelectedMode == (int)enumSelectedMode.On)
            {
                intOffsetCalculationXPluswWidth = RectOriginalCopyFrame.Width + intOffsetCalculationXSpace;
                intOffsetCalculationYPluswHeight = RectOriginalCopyFrame.Height + intOffsetCalculationYSpace;
            }
            else
            {
                intOffsetCalculationXPluswWidth = intOriginalObjRect_Width + intOffsetCalculationXSpace;
                intOffsetCalculationYPluswHeight = intOriginalObjRect_Height + intOffsetCalculationYSpace;
            }

            if (optRepeaterRowsAndCols.Checked == true)
            {
                for (intObjectCountForOffsetsCalculationsY = 0; intObjectCountForOffsetsCalculationsY < intRows; intObjectCountForOffsetsCalculationsY++)
                {
                    for (intObjectCountForOffsetsCalculationsX = 0; intObjectCountForOffsetsCalculationsX < intColumns; intObjectCountForOffsetsCalculationsX++)
                    {
                        // Cell (0,0) is the original object itself, so it is skipped. Pressing
                        // Escape stops the grid partway; copies already made remain.
                        if (intObjectCountForOffsetsCalculationsY != 0 || intObjectCountForOffsetsCalculationsX != 0)
                        {
                            if (IsKeyPushedDown(Keys.Escape) == true) return;
                            CopyObject(intFromObjectIndex, 1);
                            // CopyObject appends the copy, so the new object is the last index.
                            intNewObjectIndex = mintObjectCount - 1;
                            mintObjX1[intNewObjectIndex] = intOriginalObjX1 + (intOffsetCalculationXPluswWidth * intObjectCountForOffsetsCalculationsX);
                            mintObjY1[intNewObjectIndex] = intOriginalObjY1 + (intOffsetCalculationYPluswHeight * intObjectCountForOffsetsCalculationsY);
                            mintObjX2[intNewObjectIndex] = intOriginalObjX2 + (intOffsetCalculationXPluswWidth * intObjectCountForOffsetsCalculationsX);
                            mintObjY2[intNewObjectIndex] = intOriginalObjY2 + (intOffsetCalculationYPluswHeight * intObjectCountForOffsetsCalculationsY);
                            mintObjRect[intNewObjectIndex].X = intOriginalObjRect_X + (intOffsetCalculationXPluswWidth * intObjectCountForOffsetsCalculationsX);
                            mintObjRect[intNewObjectIndex].Y = intOriginalObjRect_Y + (intOffsetCalculationYPluswHeight * intObjectCountForOffsetsCalculationsY);
                            mptObjRotateAtPoint[intNewObjectIndex].X = intOriginalObjRotateCenterX + (intOffsetCalculationXPluswWidth * intObjectCountForOffsetsCalculationsX);
                            mptObjRotateAtPoint[intNewObjectIndex].Y = intOriginalObjRotateCenterY + (intOffsetCalculationYPluswHeight * intObjectCountForOffsetsCalculationsY);

                            if (mintObjectType[intNewObjectIndex] == (int)enumObjectType.Triangle)
                            {
                                // Triangles also keep their third and fourth points at the same
                                // offset as the other corners.
                                int intObjectIndex = intFromObjectIndex;
                                mintObjX3[intNewObjectIndex] = mintObjX3[intObjectIndex] + (intOffsetCalculationXPluswWidth * intObjectCountForOffsetsCalculationsX);
                                mintObjY3[intNewObjectIndex] = mintObjY3[intObjectIndex] + (intOffsetCalculationYPluswHeight * intObjectCountForOffsetsCalculationsY);
                                mintObjX4[intNewObjectIndex] = mintObjX4[intObjectIndex] + (intOffsetCalculationXPluswWidth * intObjectCountForOffsetsCalculationsX);
                                mintObjY4[intNewObjectIndex] = mintObjY4[intObjectIndex] + (intOffsetCalculationYPluswHeight * intObjectCountForOffsetsCalculationsY);

                            }

                            intNumOfObjectsAdded++;
                            // The cap breaks out of the inner column loop only, so remaining rows
                            // each still add one copy before breaking again.
                            if (intTotalNumOfObjectsAdded + intNumOfObjectsAdded > 9900) break;
                        }
                    }
                }
            }
            else if (optRepeaterInsideAndOut.Checked == true)
            {
                int intObjectWidth = intOriginalObjRect_Width;
                int intObjectHeight = intOriginalObjRect_Height;
                int intCopyObjectX1 = 0;
                int intCopyObjectY1 = 0;
                int intCopyObjectWidth = 0;
                int intCopyObjectHeight = 0;
                double intCopyObjectPercent = 0;
                // Copies are centred on the original's centre, using integer halves of the
                // original width and height.
                int intObjectCenterX = intOriginalObjX1 + Convert.ToInt32((intObjectWidth / 2));
                int intObjectCenterY = intOriginalObjY1 + Convert.ToInt32((intObjectHeight / 2));
                if (txtSizeIncDec.Text == "") txtSizeIncDec.Text = "0";
                double intSizePercentStartDec = Convert.ToDouble(txtSizeIncDec.Text);
                txtDecToSize.Text = txtDecToSize.Text.Trim();
                if (txtDecToSize.Text != "" && txtDecToSize.Text != "0" && intSizePercentStartDec > 0)
                {
                    double intDecToSizePercent = Convert.ToDouble(txtDecToSize.Text);
                    intCopyObjectPercent = intSizePercentStartDec;
                    // Shrinking: each copy is smaller by a further step of percent, starting at
                    // one step. The loop runs while the remaining size stays above the target
                    // percent. For example, a step of 10 and a target of 50 give copies at 90, 80,
                    // 70 and 60 percent. A step of 0 or less makes no copies.
                    while (((100 - intCopyObjectPercent) > intDecToSizePercent))
                    {
                        CopyObject(intFromObjectIndex, 1);
                        intNewObjectIndex = mintObjectCount - 1;
                        intCopyObjectWidth = Convert.ToInt32((intObjectWidth * (1 - (intCopyObjectPercent / 100))));
                        intCopyObjectHeight = Convert.ToInt32((intObjectHeight * (1 - (intCopyObjectPercent / 100))));
                        intCopyObjectX1 = intObjectCenterX - Convert.ToInt32((intCopyObjectWidth / 2));
                        intCopyObjectY1 = intObjectCenterY - Convert.ToInt32((intCopyObjectHeight / 2));
                        mintX1 = intCopyObjectX1;
                        mintY1 = intCopyObjectY1;
                        mintX2 = mintX1 + intCopyObjectWidth;
                        mintY2 = mintY1 + intCopyObjectHeight;
                        intCopyObjectPercent = (intCopyObjectPercent + intSizePercentStartDec);
                        mintObjX1[intNewObjectIndex] = mintX1;
                        mintObjY1[intNewObjectIndex] = mintY1;
                        mintObjX2[intNewObjectIndex] = mintX2;
                        mintObjY2[intNewObjectIndex] = mintY2;
                        mintObjRect[intNewObjectIndex].X = mintX1;
                        mintObjRect[intNewObjectIndex].Y = mintY1;
                        mintObjRect[intNewObjectIndex].Width = Math.Abs(mintX2 - mintX1);
                        mintObjRect[intNewObjectIndex].Height = Math.Abs(mintY2 - mintY1);
                        intNumOfObjectsAdded++;
                        if (intTotalNumOfObjectsAdded + intNumOfObjectsAdded > 9900) break;
                    }
                }
                txtIncToSize.Text = txtIncToSize.Text.Trim();
                if (txtIncToSize.Text != "" && txtIncToSize.Text != "0" && intSizePercentStartDec > 0)
                {
                    double intIncToSizePercent = Convert.ToDouble(txtIncToSize.Text);
                    intCopyObjectPercent = intSizePercentStartDec;
                    // Growing: copies run from 100+step percent while below the target. A step of
                    // 10 and a target of 150 give 110, 120, 130 and 140 percent.
                    while (((intCopyObjectPercent + 100) < intIncToSizePercent))
                    {
                        CopyObject(intFromObjectIndex, 1);
                        intNewObjectIndex = mintObjectCount - 1;
                        intCopyObjectWidth = Convert.ToInt32((intObjectWidth * ((intCopyObjectPercent + 100) / 100)));
                        intCopyObjectHeight = Convert.ToInt32((intObjectHeight * ((intCopyObjectPercent + 100) / 100)));
                        intCopyObjectX1 = intObjectCenterX - Convert.ToInt32((intCopyObjectWidth / 2));
                        intCopyObjectY1 = intObjectCenterY - Convert.ToInt32((intCopyObjectHeight / 2));
                        mintX1 = intCopyObjectX1;
                        mintY1 = intCopyObjectY1;
                        mintX2 = mintX1 + intCopyObjectWidth;
                        mintY2 = mintY1 + intCopyObjectHeight;
                        intCopyObjectPercent = (intCopyObjectPercent + intSizePercentStartDec);
                        mintObjX1[intNewObjectIndex] = mintX1;
                        mintObjY1[intNewObjectIndex] = mintY1;
                        mintObjX2[intNewObjectIndex] = mintX2;
                        mintObjY2[intNewObjectIndex] = mintY2;
                        mintObjRect[intNewObjectIndex].X = mintX1;
                        mintObjRect[intNewObjectIndex].Y = mintY1;
                        mintObjRect[intNewObjectIndex].Width = intCopyObjectWidth;
                        mintObjRect[intNewObjectIndex].Height = intCopyObjectHeight;
                        intNumOfObjectsAdded++;
                        if (intTotalNumOfObjectsAdded + intNumOfObjectsAdded > 9900) break;
                    }
                }

            }
            else if (optRotate.Checked == true)
            {
                float intRotateAmountEachTimeDegrees = 0;
                if (txtRotateDegreesRepeater.Text.Trim() != "")
                    intRotateAmountEachTimeDegrees = Convert.ToSingle(txtRotateDegreesRepeater.Text);
                int intRotateAmountEachTimeTimes = 0;
                float intNewRotatedDegreesCalc = 0;
                // Zero degrees or zero times are rejected with a message before any copy is made.
                if (intRotateAmountEachTimeDegrees == 0)
                {
                    MessageBox.Show("Set the Rotate Degrees to a value first.");
                    return;
                }
                else
                {
                    intRotateAmountEachTimeTimes = Convert.ToInt32(txtRotateTimesRepeater.Text);
                    if (intRotateAmountEachTimeTimes == 0)
                    {
                        MessageBox.Show("Enter a number of times to rotate the object first.");
                        return;
                    }
                    else
                    {
                        int intRotateAtPoint_X = Convert.ToInt32(txtRotateAtPointX.Text);
                        int intRotateAtPoint_Y = Convert.ToInt32(txtRotateAtPointY.Text);
                        // These are distances from the original's first corner to the rotate
                        // point, used to pull each copy toward the point step by step.
                        int intAmountForPositionMoveX = Math.Abs(mintObjX1[intFromObjectIndex] - intRotateAtPoint_X);
                        int intAmountForPositionMoveY = Math.Abs(mintObjY1[intFromObjectIndex] - intRotateAtPoint_Y);
                        int intAmountForPositionMoveDistanceX = 0;
                        int intAmountForPositionMoveDistanceY = 0;
                        int intAmountForPositionMoveObjectSizeX = 0;
                        int intAmountForPositionMoveObjectSizeY = 0;
                        if ((txtReduceDistanceFromCenterByPercent.Text.Trim() != "") && (IsNumeric(txtReduceDistanceFromCenterByPercent.Text.Trim()) == true) && (Convert.ToDouble(txtReduceDistanceFromCenterByPercent.Text.Trim()) != 0))
                        {
                            intAmountForPositionMoveDistanceX = Convert.ToInt32(intAmountForPositionMoveX * (Convert.ToDouble(txtReduceDistanceFromCenterByPercent.Text) / 100));
                            intAmountForPositionMoveDistanceY = Convert.ToInt32(intAmountForPositionMoveY * (Convert.ToDouble(txtReduceDistanceFromCenterByPercent.Text) / 100));
                            // A percent that rounds the per-step move to 0 is forced to ±1
                            // following the sign of the percent, so every copy still moves.
                            if (intAmountForPositionMoveDistanceX == 0)
                            {
                                if (Convert.ToDouble(txtReduceDistanceFromCenterByPercent.Text) < 0)
                                {
                                    intAmountForPositionMoveDistanceX = -1;
                                }
                                else
                                {
                                    intAmountForPositionMoveDistanceX = 1;
                                }
                            }
                            if (intAmountForPositionMoveDistanceY == 0)
                            {
                                if (Convert.ToDouble(txtReduceDistanceFromCenterByPercent.Text) < 0)
                                {
                                    intAmountForPositionMoveDistanceY = -1;
                                }
                                else
                                {
                                    intAmountForPositionMoveDistanceY = 1;
                                }
                            }

                        }
                        // A non-empty percent-of-size box takes precedence. The distance-to-centre
                        // box is read only when the size box is empty.
                        if (txtReduceObjectSizeByXPercent.Text.Trim() != "")
                        {
                            if ((IsNumeric(txtReduceObjectSizeByXPercent.Text.Trim()) == true) && (Convert.ToDouble(txtReduceObjectSizeByXPercent.Text.Trim()) != 0))
                            {
                                intAmountForPositionMoveObjectSizeX = Convert.ToInt32((intOriginalObjRect_Width * (Convert.ToDouble(txtReduceObjectSizeByXPercent.Text) / 100)));
                                intAmountForPositionMoveObjectSizeY = Convert.ToInt32((intOriginalObjRect_Height * (Convert.ToDouble(txtReduceObjectSizeByXPercent.Text) / 100)));
                            }
                        }
                        else if ((txtReduceObjectSizeByDistanceToCenter.Text.Trim() != "") && (IsNumeric(txtReduceObjectSizeByDistanceToCenter.Text.Trim()) == true) && Convert.ToDouble(txtReduceObjectSizeByDistanceToCenter.Text.Trim()) != 0)
                        {
                            intAmountForPositionMoveObjectSizeX = Convert.ToInt32((intAmountForPositionMoveX * (Convert.ToDouble(txtReduceObjectSizeByDistanceToCenter.Text) / 100)));
                            intAmountForPositionMoveObjectSizeY = Convert.ToInt32((intAmountForPositionMoveY * (Convert.ToDouble(txtReduceObjectSizeByDistanceToCenter.Text) / 100)));
                        }
                        //Now do the rotating to it
                        for (intObjectCountForOffsetsCalculationsX = 0; intObjectCountForOffsetsCalculationsX < (intRotateAmountEachTimeTimes - 1); intObjectCountForOffsetsCalculationsX++)
                        {
                            CopyObject(intFromObjectIndex, 1);
                            intNewObjectIndex = mintObjectCount - 1;
                            mintObjRect[intNewObjectIndex] = mintObjRect[intFromObjectIndex];
                            int intAmountForPositionMoveX_ = intAmountForPositionMoveDistanceX * (intObjectCountForOffsetsCalculationsX + 1);
                            int intAmountForPositionMoveY_ = intAmountForPositionMoveDistanceY * (intObjectCountForOffsetsCalculationsX + 1);
                            int intAmountForPositionMoveObjectSizeX_ = intAmountForPositionMoveObjectSizeX * (intObjectCountForOffsetsCalculationsX + 1);
                            int intAmountForPositionMoveObjectSizeY_ = intAmountForPositionMoveObjectSizeY * (intObjectCountForOffsetsCalculationsX + 1);
                            mintObjX1[intNewObjectIndex] = mintObjX1[intFromObjectIndex] - intAmountForPositionMoveX_;
                            mintObjY1[intNewObjectIndex] = mintObjY1[intFromObjectIndex] - intAmountForPositionMoveY_;
                            mintObjRect[intNewObjectIndex].X = mintObjX1[intNewObjectIndex];
                            mintObjRect[intNewObjectIndex].Y = mintObjY1[intNewObjectIndex];
                            if (mintObjectTypeAreX2AndY2FixedWidthHeights[mintObjectType[intFromObjectIndex]] == (int)enumAreX2AndY2FixedWidthHeights.Yes)
                            {
                                mintObjX2[intNewObjectIndex] = mintObjX2[intFromObjectIndex] - intAmountForPositionMoveObjectSizeX_;
                                mintObjY2[intNewObjectIndex] = mintObjY2[intFromObjectIndex] - intAmountForPositionMoveObjectSizeY_;
                                mintObjRect[intNewObjectIndex].Width = Math.Abs(mintObjRect[intNewObjectIndex].Width - intAmountForPositionMoveObjectSizeX_);
                                mintObjRect[intNewObjectIndex].Height = Math.Abs(mintObjRect[intNewObjectIndex].Height - intAmountForPositionMoveObjectSizeY_);
                            }
                            else
                            {
                                mintObjX2[intNewObjectIndex] = mintObjX2[intFromObjectIndex] - intAmountForPositionMoveObjectSizeX_;
                                mintObjY2[intNewObjectIndex] = mintObjY2[intFromObjectIndex] - intAmountForPositionMoveObjectSizeY_;
                                mintObjRect[intNewObjectIndex].Width = Math.Abs(mintObjRect[intNewObjectIndex].Width - intAmountForPositionMoveObjectSizeX_);
                                mintObjRect[intNewObjectIndex].Height = Math.Abs(mintObjRect[intNewObjectIndex].Height - intAmountForPositionMoveObjectSizeY_);
                            }
                            // Shrinking can reach zero or below, so width and height are held at a
                            // minimum of 1 and X2/Y2 are reset to match.
                            if (mintObjRect[intNewObjectIndex].Width <= 0)
                            {
                                mintObjRect[intNewObjectIndex].Width = 1;
                                mintObjX2[intNewObjectIndex] = mintObjX1[intNewObjectIndex] + mintObjRect[intNewObjectIndex].Width;
                            }
                            if (mintObjRect[intNewObjectIndex].Height <= 0)
                            {
                                mintObjRect[intNewObjectIndex].Height = 1;
                                mintObjY2[intNewObjectIndex] = mintObjY1[intNewObjectIndex] + mintObjRect[intNewObjectIndex].Height;
                            }
                            //Now do the Rotation
                            intNewRotatedDegreesCalc = ((intRotateAmountEachTimeDegrees * (intObjectCountForOffsetsCalculationsX + 1)) % 360);
                            // The angle is stored rounded to whole degrees.
                            mfltObjRotateDegrees[intNewObjectIndex] = Convert.ToInt32(intNewRotatedDegreesCalc);
                            mptObjRotateAtPoint[intNewObjectIndex].X = Convert.ToInt32(txtRotateAtPointX.Text);
                            mptObjRotateAtPoint[intNewObjectIndex].Y = Convert.ToInt32(txtRotateAtPointY.Text);
                            if (mintObjectCount > 9900) break;
                            intNumOfObjectsAdded++;
                            if (intTotalNumOfObjectsAdded + intNumOfObjectsAdded > 9900) break;
                        }
                    }
                }
            }
        }

        private void btnAddRepeat_Click(object sender, EventArgs e)
        {
            {
                int intSelObjInd = 0;
                int intNumOfObjectsAdded = 0;
                int intTotalNumOfObjectsAdded = 0;
                // When nothing is selected and the drawing holds a single object, that object is
                // selected automatically.
                if ((mintSelectedMode == (int)enumSelectedMode.Off) || (mintSelectedObjectCount == 0))
                {
                    if (mintObjectCount == 1)
                    {
                        mintSelectedMode = (int)enumSelectedMode.On;
                        mintSelectedObjectCount = 1;
                        mintNonSelectedObjectCount = 1;
                        mintSelectedObjectList[0] = 0;
                    }
                }
                if (mintSelectedMode == (int)enumSelectedMode.On)
                {
                    // The frame around the whole selection is computed before any copy exists, so
                    // the grid step is not enlarged by the new objects.
                    GetRectOriginalCopyFrame();
                    for (int intSelObjInd2 = 0; intSelObjInd2 < mintSelectedObjectCount; intSelObjInd2++)
                    {
                        intSelObjInd = mintSelectedObjectList[intSelObjInd2];
                        if (optRotate.Checked == true)
                        {
                            // In rotate mode, each original also takes the typed rotate point.
                            mptObjRotateAtPoint[intSelObjInd].X = Convert.ToInt32(txtRotateAtPointX.Text);
                            mptObjRotateAtPoint[intSelObjInd].Y = Convert.ToInt32(txtRotateAtPointY.Text);
                        }
                        this.AddRepeat(intSelObjInd, ref intNumOfObjectsAdded, intTotalNumOfObjectsAdded);
                        intTotalNumOfObjectsAdded = intTotalNumOfObjectsAdded + intNumOfObjectsAdded;
                        if (intTotalNumOfObjectsAdded > 9900) break;
                    }
                    // The whole batch across all selected objects counts as one undo action.
                    mintObjectActiveActionCount++;
                    mintObjectActionCount = mintObjectActiveActionCount;
                    mintObjectActionIndex = (mintObjectActionCount - 1);
                    mintObjectActionNumOfObjAdded[mintObjectActionIndex] = intTotalNumOfObjectsAdded;
                    txtObjCount.Text = mintObjectCount.ToString();
                    txtObjIndex.Text = mintObjectIndex.ToString();
                    txtObjCount.Refresh();
                    txtObjIndex.Refresh();
                    this.RedrawAllObjectsInBlack();
                    // Afterwards the tool returns to the selector with the selection cleared,
                    // whether or not the repeat ran.
                    mintDrawMode = (int)enumObjectType.Selector;
                    this.RefreshDrawToolBar(mintDrawMode - 1);
                    mintSelectMode = (int)enumSelectMode.On;
                    mintSelectedMode = (int)enumSelectedMode.Off;
                    mintSelectedObjectCount = 0;
                    txtObjRotateDegrees.Text = "0";
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Select an Object First.");
                    mintDrawMode = (int)enumObjectType.Selector;
                    this.RefreshDrawToolBar(mintDrawMode - 1);
                    mintSelectMode = (int)enumSelectMode.On;
                    mintSelectedMode = (int)enumSelectedMode.Off;
                    mintSelectedObjectCount = 0;
                }
            }
        }

        /// <summary>
        /// Loads and re-saves every listed drawing, which rewrites each one in the current save
        /// format and version line. The selection is moved to each item because LoadDrawing reads
        /// the file from the list selection. DoEvents keeps the window responsive during the loop.
        /// </summary>
        private void FixDrawingFiles()
        {
            int intParmIndex = 0;
            lstDrawingFiles.SelectedIndex = -1;
            for (intParmIndex = 0; intParmIndex < lstDrawingFiles.Items.Count; intParmIndex++)
            {
                lstDrawingFiles.SelectedIndex = intParmIndex;
                int intNumberOfWorkingCutLinesReturned = 0;
                this.LoadDrawing(intNumberOfWorkingCutLinesReturned);

                this.SaveDrawing();
                System.Windows.Forms.Application.DoEvents();
            }
            
        }

        /// <summary>
        /// Rewrites every colour-scheme file in place, replacing "IxneRioRead" with "IxneRio".
        /// </summary>
        private void FixColorSchemes()
        {
            int intParmIndex = 0;
            lstColorSchemes.SelectedIndex = -1;
            for (intParmIndex = 0; intParmIndex < lstColorSchemes.Items.Count; intParmIndex++)
            {
                lstColorSchemes.SelectedIndex = intParmIndex;
                string strColorSchemeFileSpec = mstrColorSchemesDir + "\\" + lstColorSchemes.Items[intParmIndex].ToString() + ".txt";
                string strLine = System.IO.File.ReadAllText(strColorSchemeFileSpec);
                strLine = strLine.Replace("IxneRioRead", "IxneRio");
                System.IO.File.WriteAllText(strColorSchemeFileSpec, strLine);
                System.Windows.Forms.Application.DoEvents();
            }

        }

        /// <summary>
        /// Loads each listed drawing in turn and saves its image through SaveBitmapAs.
        /// </summary>
        private void ReSaveAllBitmaps()
        {
            int intParmIndex = 0;
            lstDrawingFiles.SelectedIndex = -1;
            for (intParmIndex = 0; intParmIndex < lstDrawingFiles.Items.Count; intParmIndex++)
            {
                lstDrawingFiles.SelectedIndex = intParmIndex;
                int intNumberOfWorkingCutLinesReturned = 0;
                this.LoadDrawing(intNumberOfWorkingCutLinesReturned);

                this.SaveBitmapAs();
                System.Windows.Forms.Application.DoEvents();
            }

        }

        /// <summary>
        /// Writes the drawing as one value per line. The header holds the version line, the action
        /// count twice, the last action index, then one added-object count per action and a
        /// "######" marker. After that come the object count, the last object index, and one block
        /// per object. Each block starts with "`" and holds type, X1, Y1, X2, Y2, rect
        /// X/Y/Width/Height, rotate degrees and the rotate point, followed by type-specific fields.
        /// The order here is the file format, so any reader must match it field for field.
        /// </summary>
        private void SaveDrawing()
        {
            int intParmLineIndex = 0;
            string[] strParmData = new string[600000];
            string strVersionLine = mstrAppVersion;
            strParmData[intParmLineIndex] = strVersionLine;
            intParmLineIndex++;
            // With Shift held and a selection active, only the selected objects are saved,
            // recorded as a single action whose count equals the selection size. This overwrites
            // the in-memory action history as a side effect.
            if ((mintShiftKeyDown == 1) && (mintSelectedMode == 1) && mintSelectedObjectCount > 0)
            {
                mintObjectActiveActionCount = 1;
                mintObjectActionNumOfObjAdded[0] = mintSelectedObjectCount;
            }
            strParmData[intParmLineIndex] = mintObjectActiveActionCount.ToString();
            intParmLineIndex++;
            strParmData[intParmLineIndex] = mintObjectActiveActionCount.ToString();
            intParmLineIndex++;
            mintObjectActionIndex = (mintObjectActiveActionCount - 1);
            strParmData[intParmLineIndex] = mintObjectActionIndex.ToString();
            intParmLineIndex++;
            int intPart = 0;
            for (intPart = 0; intPart < mintObjectActiveActionCount; intPart++)
            {
                strParmData[intParmLineIndex] = mintObjectActionNumOfObjAdded[intPart].ToString();
                intParmLineIndex++;
            }
            strParmData[intParmLineIndex] = "######";
            intParmLineIndex++;
            int intCount = 0;
            if ((mintShiftKeyDown == 1) && (mintSelectedMode == 1) && mintSelectedObjectCount > 0)
            {
                intCount = mintSelectedObjectCount;
            }
            else
            {
                intCount = mintObjectCount;
            }
            mintObjectIndex = intCount - 1;
            strParmData[intParmLineIndex] = intCount.ToString();
            intParmLineIndex++;
            strParmData[intParmLineIndex] = mintObjectIndex.ToString();
            intParmLineIndex++;
            int intObjInd = 0;
            for (int intRow = 0; intRow < intCount; intRow++)
            {
                // The buffer holds 600000 lines. Objects stop being written once 590000 lines are
                // used, which leaves headroom for the longest per-object block.
                if (intParmLineIndex > 590000) break;
                if ((mintShiftKeyDown == 1) && (mintSelectedMode == 1) && mintSelectedObjectCount > 0)
                {
                    intObjInd = mintSelectedObjectList[intRow];
                }
                else
                {
                    intObjInd = intRow;
                }
                strParmData[intParmLineIndex] = "`";
                intParmLineIndex++;
                strParmData[intParmLineIndex] = mintObjectType[intObjInd].ToString();
                intParmLineIndex++;
                strParmData[intParmLineIndex] = mintObjX1[intObjInd].ToString();
                intParmLineIndex++;
                strParmData[intParmLineIndex] = mintObjY1[intObjInd].ToString();
                intParmLineIndex++;
                strParmData[intParmLineIndex] = mintObjX2[intObjInd].ToString();
                intParmLineIndex++;
                strParmData[intParmLineIndex] = mintObjY2[intObjInd].ToString();
                intParmLineIndex++;
                strParmData[intParmLineIndex] = mintObjRect[intObjInd].X.ToString();
                intParmLineIndex++;
                strParmData[intParmLineIndex] = mintObjRect[intObjInd].Y.ToString();
                intParmLineIndex++;
                strParmData[intParmLineIndex] = mintObjRect[intObjInd].Width.ToString();
                intParmLineIndex++;
                strParmData[intParmLineIndex] = mintObjRect[intObjInd].Height.ToString();
                intParmLineIndex++;
                strParmData[intParmLineIndex] = mfltObjRotateDegrees[intObjInd].ToString();
                intParmLineIndex++;
                strParmData[intParmLineIndex] = mptObjRotateAtPoint[intObjInd].X.ToString();
                intParmLineIndex++;
                strParmData[intParmLineIndex] = mptObjRotateAtPoint[intObjInd].Y.ToString();
                intParmLineIndex++;
                switch (mintObjectType[intObjInd])
                {
                    case (int)enumObjectType.Text:
                        {
                            //objectFont </font name>,<font family>,<Font style>,<font text>,<ForeColor>,<font size>,<flip x>,<flip y>,<mirror
                            strParmData[intParmLineIndex] = mstrObjectFontName[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mstrObjectFontFamily[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjectFontStyle[intObjInd].ToString();
                            intParmLineIndex++;
                            // Line breaks in text are written as "#R#N" so a multi-line text stays
                            // on one file line. Gears text is written without this replacement.
                            strParmData[intParmLineIndex] = mstrObjectText[intObjInd].Replace("\r\n", "#R#N");
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mstrObjectForeColor[intObjInd].Name;
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjectFontSize[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjectFlipX[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjectFlipY[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjectMirror[intObjInd].ToString();
                            intParmLineIndex++;
                            break;
                        }
                    case (int)enumObjectType.Arc:
                        {
                            strParmData[intParmLineIndex] = mintObjArcStartAngle[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjArcSweepAngle[intObjInd].ToString();
                            intParmLineIndex++;
                            break;
                        }
                    case (int)enumObjectType.Gears:
                        {
                            //objectFont </font name>,<font family>,<Font style>,<font text>,<ForeColor>,<font size>,<center x>,<center y>
                            strParmData[intParmLineIndex] = mstrObjectFontName[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mstrObjectFontFamily[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjectFontStyle[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mstrObjectText[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mstrObjectForeColor[intObjInd].Name;
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjectFontSize[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjCenter[intObjInd].X.ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjCenter[intObjInd].Y.ToString();
                            intParmLineIndex++;

                            strParmData[intParmLineIndex] = mintObjectFontSize1[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjectFontSize2[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjectFontSize3[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjectFontSize4[intObjInd].ToString();
                            intParmLineIndex++;

                            strParmData[intParmLineIndex] = mstrObjectText1[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mstrObjectText2[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mstrObjectText3[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mstrObjectText4[intObjInd].ToString();
                            intParmLineIndex++;

                            strParmData[intParmLineIndex] = mstrObjectFontName1[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mstrObjectFontName2[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mstrObjectFontName3[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mstrObjectFontName4[intObjInd].ToString();
                            intParmLineIndex++;

                            strParmData[intParmLineIndex] = mintObjectDrawEllipse[intObjInd].ToString();
                            intParmLineIndex++;


                            break;
                        }
                    case (int)enumObjectType.Slot:
                        {
                            strParmData[intParmLineIndex] = mintObjectXCut[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjectYCut[intObjInd].ToString();
                            intParmLineIndex++;
                            break;
                        }
                    case (int)enumObjectType.Triangle:
                        {
                            strParmData[intParmLineIndex] = mintObjX3[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjY3[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjX4[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintObjY4[intObjInd].ToString();
                            intParmLineIndex++;
                            break;
                        }
                    case (int)enumObjectType.Gear:
                        {
                            strParmData[intParmLineIndex] = mfltarrGearRadius[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mfltarrGearsAxleRadius[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mfltarrGearToothLength[intObjInd].ToString();
                            intParmLineIndex++;
                            strParmData[intParmLineIndex] = mintarrGearsTeeth[intObjInd].ToString();
                            intParmLineIndex++;
                            break;
                        }
                }
            }
            // A trailing ".txt" typed by the user is stripped from the box, because ".txt" is
            // appended below. The check only looks for ".txt" anywhere in the name but always cuts
            // the last four characters.
            if (txtDrawingFilename.Text.Length > 4)
            {
                if (txtDrawingFilename.Text.IndexOf(".txt") > -1)
                {
                    txtDrawingFilename.Text = txtDrawingFilename.Text.Substring(0, txtDrawingFilename.Text.Length - 4);
                }
            }

            mstrDrawingFileSpec = mstrDrawingFilesDir + "\\" + txtDrawingFilename.Text + ".txt";
            System.IO.TextWriter objTextWrite;
            objTextWrite = new StreamWriter(mstrDrawingFileSpec);
            for (intPart = 0; intPart < intParmLineIndex; intPart++)
            {

                objTextWrite.WriteLine(strParmData[intPart]);

            }
            objTextWrite.Close();
            objTextWrite.Dispose();
        }

        private void btnSaveDrawing_Click(object sender, EventArgs e)
        {
            // Save is ignored while Ctrl and Shift are held, with or without Alt.
            if ((mintControlKeyDown == 1 && mintShiftKeyDown == 1 && (IsKeyPushedDown(System.Windows.Forms.Keys.Menu) == true)))
            {
                return;
            }
            if (mintControlKeyDown == 1 && mintShiftKeyDown == 1)
            {
                return;
            }

            this.SaveDrawing();

            this.RefreshDrawingFilesList();
            lstDrawingFiles.SelectedIndex = -1;
            for (int int_count = 0; int_count < lstDrawingFiles.Items.Count; int_count++)
            {
                if (lstDrawingFiles.Items[int_count].ToString() == txtDrawingFilename.Text)
                {
                    lstDrawingFiles.SelectedIndex = int_count;
                    // The list is scrolled only when the saved name lies more than 20 rows past
                    // the visible page, and it is then placed 20 rows above it.
                    int intDivide = Convert.ToInt32(System.Math.Truncate((double)((double)lstDrawingFiles.Height / (double)lstDrawingFiles.ItemHeight)));
                    if ((lstDrawingFiles.Items.Count > intDivide) && (lstDrawingFiles.Items.Count > intDivide) && (int_count - 20 > intDivide))
                    {
                        lstDrawingFiles.TopIndex = int_count - 20;
                    }
                    break;
                }
            }

        }

        /// <summary>
        /// The Alt and Ctrl flags are cleared after loading. The key-up events can be missed while
        /// loading, which would leave the flags set.
        /// </summary>
        private void lstDrawingFiles_DoubleClick(object sender, EventArgs e)
        {
            int intNumberOfWorkingCutLinesReturned = 0;
            LoadDrawing(intNumberOfWorkingCutLinesReturned);
            mintAltKeyDown = 0;
            mintControlKeyDown = 0;
        }

        private void btnRefreshDrawingFiles_Click(object sender, EventArgs e)
        {
            this.RefreshDrawingFilesList();
        }

        private void btnOpenDrawingFilesDir_Click(object sender, EventArgs e)
        {
            Process m = new Process();
            m.StartInfo.FileName = mstrDrawingFilesDir;
            m.StartInfo.Arguments = null;
            m.EnableRaisingEvents = false;
            m.Start();
        }

        private void btnDeleteDrawingFile_Click(object sender, EventArgs e)
        {
            // This needs a list selection; with none, nothing is deleted.
            if (lstDrawingFiles.SelectedItem == null) return;
            string strDeleteDrawingFilename = mstrDrawingFilesDir + "\\" + lstDrawingFiles.SelectedItem.ToString() + ".txt";
            int savedSelectedIndex = lstDrawingFiles.SelectedIndex;
            System.IO.File.Delete(strDeleteDrawingFilename);
            this.RefreshDrawingFilesList();
            // After deleting, the same row position stays selected, or the last row if the deleted
            // file was last. The view is then scrolled to keep the selection 18 rows from the top.
            if (savedSelectedIndex < lstDrawingFiles.Items.Count)
            {
                lstDrawingFiles.SelectedIndex = savedSelectedIndex;
            }
            else
            {
                lstDrawingFiles.SelectedIndex = lstDrawingFiles.Items.Count - 1;
            }
            if (lstDrawingFiles.SelectedIndex < 18)
            {
                lstDrawingFiles.TopIndex = 0;
            }
            else
            {
                lstDrawingFiles.TopIndex = lstDrawingFiles.SelectedIndex - 18;
            }

        }

        private void RefreshDrawingFilesList()
        {
            string[] roots = System.IO.Directory.GetFiles(mstrDrawingFilesDir, "*.txt");
            string strFilenameOnly = "";
            lstDrawingFiles.Items.Clear();
            // Files are added in reverse of the order GetFiles returns. Replace removes every
            // ".txt" in the name, not only the extension.
            for (int intProc = roots.GetUpperBound(0); intProc >= 0; intProc--)
            {
                strFilenameOnly = System.IO.Path.GetFileName(roots[intProc]).Replace(".txt", "");
                lstDrawingFiles.Items.Add(strFilenameOnly);
            }
        }
    }
}
