using AForge.Video;
using AForge.Video.DirectShow;
using System;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using WMPLib;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Splits one long straight move into a slow lead-in, a fast middle and a slow approach to
        /// the end point. The first segment is sent at once and the rest are queued in
        /// mstrarrExtraCommands with mintSendExtraCommands set to 1. Moves of mdblLengthOf6mm or
        /// less queue nothing and send nothing from here.
        /// </summary>
        private void ChopAndSend(ref string strPreviousLine,
                                 ref string strLine,
                                 ref string strNextLine,
                                 ref double dblDistanceToCurrentPoint,
                                 ref double dblDiagonalFeedRateMultiplyer,
                                 ref double dblDistanceFeedRateMultiplyer,
                                 out double dblAdjustedFeedRateForAngleForDisplay)
        {
            double dblCurrentX;
            double dblNewX;
            double dblChopOneX;   
            double dblChopTwoX1;  
            double dblChopTwoX2;  
            double dblCurrentY;
            double dblNewY;
            double dblChopOneY;
            double dblChopTwoY1;
            double dblChopTwoY2;
            double dblZ;
            string strCommandToSend;

            dblAdjustedFeedRateForAngleForDisplay = 1;

            // The queue is reset before each move, so any commands still queued from the previous
            // call are dropped.
            mintExtraCommandCount = 0;
            mintExtraCommandIndex = -1;

            double dblMaxAngleDegrees;
            double dblMaxAngle;
            double dblAdjustedFirstDistance = 1;
            double dblAdjustedSecondDistance = 1;
            double dblAdjustedToOriginalDistanceDifference = 1;
            double dblMultipliedFeedRateDecimalized;

            // Only moves longer than mdblLengthOf30mm get the three-part chop. A move that is
            // exactly 30mm long goes to the single-chop branch below.
            if (dblDistanceToCurrentPoint > mdblLengthOf30mm)
            {
                GetXYZFromGCode(strPreviousLine, out dblCurrentX, out dblCurrentY, out dblZ);
                GetXYZFromGCode(strLine, out dblNewX, out dblNewY, out dblZ);

                // The bands run from longest to shortest, so the first match wins. With the 12 and
                // 4 pair, the first segment is 12 - 4 = 8 long and the final approach is 4 long.
                if (dblDistanceToCurrentPoint > mdblLengthOf80mm) { dblAdjustedFirstDistance = mdblLengthOf12mm; dblAdjustedSecondDistance = mdblLengthOf4mm; }
                else if (dblDistanceToCurrentPoint > mdblLengthOf60mm) { dblAdjustedFirstDistance = mdblLengthOf10mm; dblAdjustedSecondDistance = mdblLengthOf3mm; }
                else if (dblDistanceToCurrentPoint > mdblLengthOf30mm) { dblAdjustedFirstDistance = mdblLengthOf7mm;  dblAdjustedSecondDistance = mdblLengthOf3mm; }

                // This difference is the length of the slow lead-in segment.
                dblAdjustedToOriginalDistanceDifference = dblAdjustedFirstDistance - dblAdjustedSecondDistance;

                double dblRatioOfOriginalToChop = 1;

                // The chop point starts at the target and is pulled back toward the start in the
                // branches below.
                dblChopOneX = dblNewX;
                dblChopOneY = dblNewY;

                double dblOriginalDiaglLength;

                //VERTICAL LEFT RIGHT LINES
                if(dblNewY-dblCurrentY != 0)
                {
                    // Diagonal case: every point is found by scaling the move vector by a distance
                    // over the true diagonal length. Pure vertical moves are kept out of here, so
                    // a zero X component never reaches this path.
                    if (dblChopOneX - dblCurrentX != 0)
                    {
                        dblOriginalDiaglLength = Math.Sqrt((dblChopOneX - dblCurrentX) * (dblChopOneX - dblCurrentX) + (dblNewY - dblCurrentY) * (dblNewY - dblCurrentY));
                        // This value is printed only as the Dist of the middle segment. Here it
                        // works out to the full length minus the lead-in plus the approach, which
                        // differs from the axis-aligned branches below, where both are subtracted.
                        dblRatioOfOriginalToChop = dblOriginalDiaglLength - dblAdjustedToOriginalDistanceDifference + dblAdjustedSecondDistance;

                        // This keeps the lead-in length measured from the start point. For
                        // example, with length 100 and a lead-in of 8, the factor is 92/100, so
                        // the point lands 8 along the move.
                        dblChopOneX = dblChopOneX - ((dblOriginalDiaglLength - dblAdjustedToOriginalDistanceDifference) / dblOriginalDiaglLength) * (dblChopOneX - dblCurrentX);
                        dblChopOneY = dblNewY - ((dblOriginalDiaglLength - dblAdjustedToOriginalDistanceDifference) / dblOriginalDiaglLength) * (dblNewY - dblCurrentY);
                        // TwoX1/Y1 sits mdblAdjustedFirstDistance before the end, and TwoX2/Y2
                        // sits mdblAdjustedSecondDistance before the end. Only the second of these
                        // ends up queued as an endpoint.
                        dblChopTwoX1 = dblNewX - ((dblAdjustedFirstDistance) / dblOriginalDiaglLength) * (dblNewX - dblCurrentX);
                        dblChopTwoY1 = dblNewY - ((dblAdjustedFirstDistance) / dblOriginalDiaglLength) * (dblNewY - dblCurrentY);
                        dblChopTwoX2 = dblNewX - ((dblAdjustedSecondDistance) / dblOriginalDiaglLength) * (dblNewX - dblCurrentX);
                        dblChopTwoY2 = dblNewY - ((dblAdjustedSecondDistance) / dblOriginalDiaglLength) * (dblNewY - dblCurrentY);
                    }
                    else
                    {
                        // Pure vertical move: X stays fixed and only Y is offset, with the sign
                        // following the direction of travel.
                        dblChopOneX = dblNewX;
                        dblChopTwoX1 = dblNewX;
                        dblChopTwoX2 = dblNewX;

                        if(dblNewY-dblCurrentY > 0)
                        {
                            dblChopOneY = (dblCurrentY+(dblAdjustedToOriginalDistanceDifference));
                            // On the axis-aligned paths, both the TwoY1 and TwoY2 points use the
                            // approach distance, so the middle segment ends where the approach
                            // begins.
                            dblChopTwoY1 = (dblNewY - (dblAdjustedSecondDistance));
                            dblChopTwoY2 = (dblNewY - (dblAdjustedSecondDistance));
                            dblRatioOfOriginalToChop = (dblNewY-dblCurrentY)-(dblAdjustedToOriginalDistanceDifference)-(dblAdjustedSecondDistance);
                        }
                        else
                        {
                            dblChopOneY = (dblCurrentY-(dblAdjustedToOriginalDistanceDifference));
                            dblChopTwoY1 = (dblNewY + (dblAdjustedSecondDistance));
                            dblChopTwoY2 = (dblNewY + (dblAdjustedSecondDistance));
                            dblRatioOfOriginalToChop = (dblCurrentY-dblNewY)-(dblAdjustedToOriginalDistanceDifference)-(dblAdjustedSecondDistance);
                        }
                    }
                }
                //HORIZONTAL TOP BOTTOM LINES
                else
                {
                    dblChopOneY = dblNewY;
                    dblChopTwoY1 = dblNewY;
                    dblChopTwoY2 = dblNewY;

                    if(dblNewX-dblCurrentX > 0)
                    {
                        dblChopOneX = (dblCurrentX+dblAdjustedToOriginalDistanceDifference);
                        dblChopTwoX1 = (dblNewX - dblAdjustedSecondDistance);
                        dblChopTwoX2 = (dblNewX - dblAdjustedSecondDistance);
                        dblRatioOfOriginalToChop = (dblNewX-dblCurrentX)-(dblAdjustedToOriginalDistanceDifference)-(dblAdjustedSecondDistance);
                    }
                    else
                    {
                        dblChopOneX = (dblCurrentX-dblAdjustedToOriginalDistanceDifference);
                        dblChopTwoX1 = (dblNewX + (dblAdjustedSecondDistance));
                        dblChopTwoX2 = (dblNewX + (dblAdjustedSecondDistance));
                        dblRatioOfOriginalToChop = (dblCurrentX-dblNewX)-(dblAdjustedToOriginalDistanceDifference)-(dblAdjustedSecondDistance);
                    }
                }

                // Rounding to three decimals keeps the numbers sent in the G-code short. Because
                // of this, the chopped endpoints can differ from the exact split by up to 0.0005.
                dblChopOneX = Math.Round(dblChopOneX, 3);
                dblChopOneY = Math.Round(dblChopOneY, 3);
                dblChopTwoX1 = Math.Round(dblChopTwoX1, 3);
                dblChopTwoY1 = Math.Round(dblChopTwoY1, 3);
                dblChopTwoX2 = Math.Round(dblChopTwoX2, 3);
                dblChopTwoY2 = Math.Round(dblChopTwoY2, 3);

                // This is the fast feed for the middle segment: the base feed scaled by the
                // diagonal and distance multipliers.
                double dblMultipliedFeedRate = mintAdjustedFeedRate * dblDiagonalFeedRateMultiplyer * dblDistanceFeedRateMultiplyer;
                // The lead-in and the approach both run at 18% of the base feed. For example, a
                // base of 1000 gives F180.
                double dblReducedFeedRate = mintAdjustedFeedRate * 0.18;
                double dblRoundedFeedRateDecimalized = 1;

                // In millimetres the feed is rounded to a whole number. In inches it keeps three
                // decimals, because the values are much smaller.
                if (mintUseInches == 0)
                {
                    dblRoundedFeedRateDecimalized = Math.Round(dblReducedFeedRate, 0);
                }
                else
                {
                    dblRoundedFeedRateDecimalized = Math.Round(dblReducedFeedRate, 3);
                }

                // The first segment is the slow lead-in from the current point to ChopOne. The
                // text in brackets is a G-code comment that shows the segment length.
                strCommandToSend = "G01 X" + dblChopOneX.ToString() + " Y" + dblChopOneY.ToString() + " F" + dblRoundedFeedRateDecimalized.ToString() + " (Dist: " + dblAdjustedToOriginalDistanceDifference.ToString() + ")";

                if (mintUseInches == 0)
                {
                    dblMultipliedFeedRateDecimalized = Math.Round(dblMultipliedFeedRate, 0);
                }
                else
                {
                    dblMultipliedFeedRateDecimalized = Math.Round(dblMultipliedFeedRate, 3);
                }

                double dblRatioOfOriginalToChopDecimalized = Math.Round(dblRatioOfOriginalToChop, 3);
                // The fast middle segment ends at TwoX1/Y1.
                string strExtraCommand3 = "G01 X" + dblChopTwoX1.ToString() + " Y" + dblChopTwoY1.ToString() + " F" + dblMultipliedFeedRateDecimalized.ToString() + " (Dist: " + dblRatioOfOriginalToChopDecimalized.ToString() + ")";
                mstrarrExtraCommands[mintExtraCommandCount] = strExtraCommand3;
                mintExtraCommandCount++;

                // Second queued command: it moves at the slow feed to the TwoX2/Y2 point.
                string strExtraCommand4 = "G01 X" + dblChopTwoX2.ToString() + " Y" + dblChopTwoY2.ToString() + " F" + dblRoundedFeedRateDecimalized.ToString() + " (Dist: " + dblAdjustedToOriginalDistanceDifference.ToString() + ")";
                mstrarrExtraCommands[mintExtraCommandCount] = strExtraCommand4;
                mintExtraCommandCount++;

                // After this, strPreviousLine holds the start of the final approach. The
                // look-ahead below measures corners from that point.
                strPreviousLine = "G01 X" + dblChopTwoX2.ToString() + " Y" + dblChopTwoY2.ToString();

                //FIGURE OUT WHETHER AT CURRENT SPEED WANT TO LOOK BEYOND 15MM, 12MM, 10MM, 6MM
                double dblAmountToLookAhead = 0;

                // The look-ahead window grows with a longer current move, a longer previous move,
                // or a sharper last corner. The thresholds of 50 and 40 are raw numbers, unlike
                // the scaled mdblLengthOf values.
                if (dblDistanceToCurrentPoint > 50 || mdblDistanceToLastPoint > 50 || mdblLastMaxAngleDegrees > 70)
                {
                    dblAmountToLookAhead = mdblLengthOf15mm;
                }
                else if (dblDistanceToCurrentPoint > 40 || mdblDistanceToLastPoint > 40 || mdblLastMaxAngleDegrees > 45)
                {
                    dblAmountToLookAhead = mdblLengthOf12mm;
                }
                else if (mdblLastMaxAngleDegrees > 30)
                {
                    dblAmountToLookAhead = mdblLengthOf10mm;
                }
                else
                {
                    dblAmountToLookAhead = mdblLengthOf6mm;
                }

                // The window starts at the current run index, and this call returns the largest
                // corner angle within it along with a feed rate adjusted for that angle.
                GetMaxAngleWithinADistance(mintGCodeRunLineIndex,
                                           dblAmountToLookAhead,
                                           strPreviousLine,
                                           out dblMaxAngleDegrees,
                                           out dblMaxAngle,
                                           out dblAdjustedFeedRateForAngleForDisplay);

                // The angle is saved so the next move can widen its own look-ahead after a sharp
                // corner.
                mdblLastMaxAngleDegrees = dblMaxAngleDegrees;
                // The angle-limited feed is scaled by the same multipliers and rounded to a whole
                // number in both units. This differs from the other feeds, which keep three
                // decimals in inch mode.
                dblAdjustedFeedRateForAngleForDisplay = Math.Round(dblAdjustedFeedRateForAngleForDisplay * dblDiagonalFeedRateMultiplyer * dblDistanceFeedRateMultiplyer, 0);

                // The final command reaches the exact target at the angle-limited feed, so the
                // machine slows before the next corner.
                string strExtraCommand1 = "G01 X" + dblNewX.ToString() + " Y" + dblNewY.ToString() + " F" + dblAdjustedFeedRateForAngleForDisplay.ToString() + " (Dist: " + dblAdjustedSecondDistance.ToString() + " Angle: " + dblMaxAngleDegrees.ToString() + ")";
                mstrarrExtraCommands[mintExtraCommandCount] = strExtraCommand1;
                mintExtraCommandCount++;
                mintSendExtraCommands = 1;
                // Only the lead-in is sent here. The queued commands follow once
                // mintSendExtraCommands is seen.
                ProcessGCodeCommandThenSend(strCommandToSend);
            }
            else if (dblDistanceToCurrentPoint > mdblLengthOf6mm)
            {
                GetXYZFromGCode(strPreviousLine, out dblCurrentX, out dblCurrentY, out dblZ);
                GetXYZFromGCode(strLine, out dblNewX, out dblNewY, out dblZ);

                dblChopOneX = dblNewX;
                dblChopOneY = dblNewY;

                //SHORTEN LINE BY THREE MM

                dblAdjustedFirstDistance = mdblLengthOf3mm;

                double dblOriginalDiaglLength;

                //VERTICAL LEFT RIGHT LINES
                if(dblNewY-dblCurrentY != 0)
                {
                    if (dblChopOneX - dblCurrentX != 0)
                    {
                        dblOriginalDiaglLength = Math.Sqrt((dblChopOneX - dblCurrentX) * (dblChopOneX - dblCurrentX) + (dblNewY - dblCurrentY) * (dblNewY - dblCurrentY));
                        // The end point is pulled back by exactly mdblLengthOf3mm along the move
                        // direction.
                        dblChopOneX = dblChopOneX - dblAdjustedFirstDistance / dblOriginalDiaglLength * (dblChopOneX - dblCurrentX);
                        dblChopOneY = dblNewY - dblAdjustedFirstDistance / dblOriginalDiaglLength * (dblNewY - dblCurrentY);
                    }
                    //ADJUST LINE BY THREE MM
                    else
                    {
                        dblChopOneX = dblNewX;
                        if(dblNewY-dblCurrentY > 0) dblChopOneY = dblNewY - dblAdjustedFirstDistance;
                        else dblChopOneY = dblNewY + dblAdjustedFirstDistance;
                    }
                }
                //HORIZONTAL TOP BOTTOM LINES
                else
                {
                    // Horizontal case: X is pulled back against the direction of travel. A
                    // zero-length move also lands here, and in that case the point moves 3 past
                    // the target in negative X.
                    if(dblNewX-dblCurrentX > 0) dblChopOneX = dblNewX - dblAdjustedFirstDistance;
                    else dblChopOneX = dblNewX + dblAdjustedFirstDistance;
                    dblChopOneY = dblNewY;
                }

                dblChopOneX = Math.Round(dblChopOneX, 3);
                dblChopOneY = Math.Round(dblChopOneY, 3);

                // The remaining distance is the shown Dist of the main segment: the full length
                // minus the 3mm approach.
                double dblRemainingDist = dblDistanceToCurrentPoint-mdblLengthOf3mm;
                double dblMultipliedFeedRate = mintAdjustedFeedRate * dblDiagonalFeedRateMultiplyer * dblDistanceFeedRateMultiplyer;

                if (mintUseInches == 0)
                {
                    dblMultipliedFeedRateDecimalized = Math.Round(dblMultipliedFeedRate, 0);
                }
                else
                {
                    dblMultipliedFeedRateDecimalized = Math.Round(dblMultipliedFeedRate, 3);
                }

                strCommandToSend = "G01 X" + dblChopOneX.ToString() + " Y" + dblChopOneY.ToString() + " F" + dblMultipliedFeedRateDecimalized.ToString() + " (Dist: " + dblRemainingDist.ToString() + " Angle: 0)";

                // The look-ahead is measured from the start of the 3mm approach.
                strPreviousLine = strCommandToSend;

                //FIGURE OUT WHETHER AT CURRENT SPEED WANT TO LOOK BEYOND 15MM, 12MM, 10MM, 6MM
                double dblAmountToLookAhead = 0;

                // Same look-ahead rule as in the long-move branch.
                if (dblDistanceToCurrentPoint > 50 || mdblDistanceToLastPoint > 50 || mdblLastMaxAngleDegrees > 70)
                {
                    dblAmountToLookAhead = mdblLengthOf15mm;
                }
                else if (dblDistanceToCurrentPoint > 40 || mdblDistanceToLastPoint > 40 || mdblLastMaxAngleDegrees > 45)
                {
                    dblAmountToLookAhead = mdblLengthOf12mm;
                }
                else if (mdblLastMaxAngleDegrees > 30)
                {
                    dblAmountToLookAhead = mdblLengthOf10mm;
                }
                else
                {
                    dblAmountToLookAhead = mdblLengthOf6mm;
                }

                GetMaxAngleWithinADistance(mintGCodeRunLineIndex,
                                                dblAmountToLookAhead,
                                                strPreviousLine,
                                                out dblMaxAngleDegrees,
                                                out dblMaxAngle,
                                                out dblAdjustedFeedRateForAngleForDisplay);

                mdblLastMaxAngleDegrees = dblMaxAngleDegrees;
                dblAdjustedFeedRateForAngleForDisplay = Math.Round(dblAdjustedFeedRateForAngleForDisplay * dblDiagonalFeedRateMultiplyer * dblDistanceFeedRateMultiplyer, 0);

                // Only one command is queued here: the exact target at the angle-limited feed.
                string strExtraCommand1 = "G01 X" + dblNewX.ToString() + " Y" + dblNewY.ToString() + " F" + dblAdjustedFeedRateForAngleForDisplay.ToString() + " (Dist: " + mdblLengthOf3mm.ToString() + " Angle: " + dblMaxAngleDegrees.ToString() + ")";
                mstrarrExtraCommands[mintExtraCommandCount] = strExtraCommand1;
                mintExtraCommandCount++;

                mintSendExtraCommands = 1;
                ProcessGCodeCommandThenSend(strCommandToSend);
            }
        }

        /// <summary>
        /// Reads the next program line and sends it. When smooth chopping is on, moves longer than
        /// mdblLengthOf6mm are handed to ChopAndSend, and shorter moves get a feed rate limited by
        /// the angle within the next 10mm.
        /// </summary>
        private void RunNextGCodeLine()
        {
            int intIsAG00ToG03 = 0;

            string strMCodeCommand = "";
            string strGCodeCommand = "";

            double dblDistanceToCurrentPoint = 0;
            double dblX = 0;
            double dblY = 0;
            double dblZ = 0;

            int intDidMCodeJustgoDone = 0;

            // Without a licence, nothing is read or sent.
            if (LicensedToDoThis() == false) return;

            //Get Next GCode line
            strGCodeCommand = GetNextLineOfGCodeOrMCode(ref intDidMCodeJustgoDone);

            // The stop check comes after the read, so a stop seen here drops the line that was
            // just fetched.
            if (mintStopped == 1) return;

            // strMCodeCommand is what gets sent at the end. It is replaced only for short smoothed
            // moves.
            strMCodeCommand = strGCodeCommand;

            if (mintUseMCode != 1)
            {
                UpdateJobTimeAndScreen();

                intIsAG00ToG03 = IsAG00ToG03(strGCodeCommand);

                if (intIsAG00ToG03 != 0)
                {
                    UpdateFeedRateInGUI(ref strMCodeCommand);

                    //SMOOTH CHOP - Get Distance Between Last and Current Point
                    dblDistanceToCurrentPoint = GetDistanceToCurrentPoint(ref strGCodeCommand);

                    //SMOOTH CHOP - Calculate whether to chop and by how much
                    if (mintSmoothChopBlend[0] == 1)
                    {
                        double dblBrandMarkDistance = mdblLengthOf6mm;
                        double dblMaxAngle;
                        int intPreviousLinePosition;
                        // This is cleared so that GetNextLineOfGCodeG00ToG03Only can report back
                        // through the same variable.
                        intIsAG00ToG03 = 0;

                        double dblMaxAngleForDisplay;
                        double dblAdjustedFeedRateForAngleForDisplay;

                        intPreviousLinePosition = -1;

                        double dblDiagonalFeedRateMultiplyer;
                        double dblDistanceFeedRateMultiplyer;

                        string strPreviousLine;

                        // The previous point is rebuilt from the last known X and Y. Z is not
                        // included.
                        strPreviousLine = "G01 X" + mdblLastX1.ToString() + " Y" + mdblLastY1.ToString();

                        dblDiagonalFeedRateMultiplyer = GetDiagonalFeedRateMultiplyer(ref strPreviousLine, ref strGCodeCommand);
                        dblDistanceFeedRateMultiplyer = GetDistanceFeedRateMultiplyer(ref dblDistanceToCurrentPoint);

                        //SMOOTH CHOP - Small Lines take a one shot, not worth looking ahead
                        if (dblDistanceToCurrentPoint > dblBrandMarkDistance)
                        {
                            int intSaveGCodeRunLineIndex;
                            double dblCurrentX;
                            double dblCurrentY;
                            double dblCurrentZ;

                            intSaveGCodeRunLineIndex = mintGCodeRunLineIndex;
                            GetXYZFromGCode(strGCodeCommand, out dblCurrentX, out dblCurrentY, out dblCurrentZ);
                            // strNextLine is fetched and passed to ChopAndSend, which does not
                            // read it.
                            string strNextLine = GetNextLineOfGCodeG00ToG03Only(intSaveGCodeRunLineIndex, ref intIsAG00ToG03, ref intPreviousLinePosition, dblCurrentX, dblCurrentY);

                            if (mintSmoothChopBlend[0] == 1)
                            {
                                // This check repeats the one above and is always true here.
                                ChopAndSend(ref strPreviousLine, ref strGCodeCommand, ref strNextLine, ref dblDistanceToCurrentPoint, ref dblDiagonalFeedRateMultiplyer, ref dblDistanceFeedRateMultiplyer, out dblAdjustedFeedRateForAngleForDisplay);
                            }

                            // Distance is added to the total before the return. The return also
                            // skips the send at the end of this method, because ChopAndSend has
                            // already sent the first segment.
                            AddToDistanceTraveled(ref dblDistanceToCurrentPoint);

                            GetXYZFromGCode(strGCodeCommand, out dblX, out dblY, out dblZ);
                            // This value feeds the look-ahead choice for the next move.
                            mdblDistanceToLastPoint = dblDistanceToCurrentPoint;
                            return;
                        }
                        else
                        {
                            //SMOOTH CHOP - Get MaxAngle that alters Feed Rate to look 10mm Ahead
                            GetMaxAngleWithinADistance(mintGCodeRunLineIndex - 1, mdblLengthOf10mm, strPreviousLine, out dblMaxAngleForDisplay, out dblMaxAngle, out dblAdjustedFeedRateForAngleForDisplay);

                            //SMOOTH CHOP - Update the current Feed rate for Selected Distancing
                            GetXYZFromGCode(strGCodeCommand, out dblX, out dblY, out dblZ);
                            // The move is rebuilt with the angle-limited feed. Any Z or other
                            // words on the original line are dropped.
                            strMCodeCommand = "G01 X" + dblX.ToString() + " Y" + dblY.ToString() + " F" + dblAdjustedFeedRateForAngleForDisplay.ToString() + " (Dist: " + dblDistanceToCurrentPoint.ToString() + ", Angle: " + dblMaxAngleForDisplay.ToString() + ")";

                            //SMOOTH CHOP - Add distance for this M or G line that when done will reposition head
                            AddToDistanceTraveled(ref dblDistanceToCurrentPoint);
                        }
                    }
                    else
                    {
                        AddToDistanceTraveled(ref dblDistanceToCurrentPoint);
                    }
                    mdblDistanceToLastPoint = dblDistanceToCurrentPoint;
                }
            }

            // The command goes through the textbox, so the user sees exactly what is sent.
            txtCommand.Text = strMCodeCommand;
            txtCommand.Refresh();
            ProcessGCodeCommandThenSend(txtCommand.Text);
        }
        
        /// <summary>
        /// The running total is rounded to 0.1 on every add. Many small moves can therefore drift
        /// from the exact sum, because each addition loses up to 0.05.
        /// </summary>
        private void AddToDistanceTraveled(ref double dblDistanceToCurrentPoint)
        {
            mdblTotalCummulativeDistance = Math.Round(mdblTotalCummulativeDistance + dblDistanceToCurrentPoint, 1);
            if(mintUseInches == 0)
            {
                lblDistanceTraveled.Text = Math.Round(mdblTotalCummulativeDistance, 1).ToString() + "mm";
            }
            else
            {
                lblDistanceTraveled.Text = Math.Round(mdblTotalCummulativeDistance, 1).ToString() + "inches";
            }
            lblDistanceTraveled.Refresh();
        }

        /// <summary>
        /// This list holds the commands whose acknowledgement should not be followed by a status
        /// query. It has nine entries, and mstrarrDoNotSendQMarkCommands must be able to hold at
        /// least that many.
        /// </summary>
        private void BuildArrayOfDoNotSendQMarkCommands()
        {
            int intArraryDoNotSendCommandCount = 0;

            mstrarrDoNotSendQMarkCommands[intArraryDoNotSendCommandCount] = "G90";
            intArraryDoNotSendCommandCount++;

            mstrarrDoNotSendQMarkCommands[intArraryDoNotSendCommandCount] = "G91";
            intArraryDoNotSendCommandCount++;

            mstrarrDoNotSendQMarkCommands[intArraryDoNotSendCommandCount] = "G20";
            intArraryDoNotSendCommandCount++;

            mstrarrDoNotSendQMarkCommands[intArraryDoNotSendCommandCount] = "G21";
            intArraryDoNotSendCommandCount++;

            mstrarrDoNotSendQMarkCommands[intArraryDoNotSendCommandCount] = "L20";
            intArraryDoNotSendCommandCount++;

            mstrarrDoNotSendQMarkCommands[intArraryDoNotSendCommandCount] = "L21";
            intArraryDoNotSendCommandCount++;

            mstrarrDoNotSendQMarkCommands[intArraryDoNotSendCommandCount] = "G04";
            intArraryDoNotSendCommandCount++;

            mstrarrDoNotSendQMarkCommands[intArraryDoNotSendCommandCount] = "M3";
            intArraryDoNotSendCommandCount++;

            mstrarrDoNotSendQMarkCommands[intArraryDoNotSendCommandCount] = "M5";
            intArraryDoNotSendCommandCount++;

            mintDoNotSendQMarkCommandCount = intArraryDoNotSendCommandCount;
        }

        /// <summary>
        /// Returns 1 on an exact match. It also returns 1 for any command longer than three
        /// characters that starts with G04, which covers a dwell with a parameter. Matching is
        /// case-sensitive.
        /// </summary>
        private int IsInArrayOfDoNotSendQMarkCommands(string strCmd)
        {
            int intLineIndexA;

            for (intLineIndexA = 0; intLineIndexA < mintDoNotSendQMarkCommandCount; intLineIndexA++)
            {
                if (strCmd == mstrarrDoNotSendQMarkCommands[intLineIndexA])
                {
                    return 1;
                }
            }

            if (strCmd.Length > 3)
            {
                if (strCmd.Substring(0, 3) == "G04")
                {
                    return 1;
                }
            }
            else
            {
                return 0;
            }
            return 0;
        }

        public static bool IsNumeric(string input)
        {
            double ret;
            return double.TryParse(input, out ret);
        }

        /// <summary>
        /// Whether each box holds a number. The first that does not is named in a message.
        /// </summary>
        public static bool TextBoxesHoldNumbers(TextBox[] txtarrBoxes, string[] strarrNames)
        {
            for (int intI = 0; intI < txtarrBoxes.Length; intI++)
            {
                if (IsNumeric(txtarrBoxes[intI].Text) == false)
                {
                    MessageBox.Show(strarrNames[intI] + " is invalid");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Parses a position report that contains " Count ". Only reports with that marker are
        /// treated as positions. Any parse error is swallowed, which can leave earlier axis values
        /// partly updated.
        /// </summary>
        private void GetXYZEBufferCountAndUpdateMetersInMarlin(string str, ref int intIsAPosition)
        {
            int intIndexValue1 = -1;

            try
            {
                string strXYZEAndBuffer = "";
                intIsAPosition = 0;

                intIndexValue1 = str.IndexOf(" Count ", 0);
                if (intIndexValue1 > -1)
                {
                    intIsAPosition = 1;
                    strXYZEAndBuffer = str.Substring(0, intIndexValue1);

                    string[] strArray1 = strXYZEAndBuffer.Split(' ');
                    // This splits the same text as strArray1, so the buffer value is read from the
                    // same first token as X.
                    string[] strArray2 = strXYZEAndBuffer.Split(' ');

                    // Each token drops its two-character prefix, for example "X:". A token shorter
                    // than two characters throws, and the catch swallows it.
                    mstrMPosX = strArray1[0].Substring(2, strArray1[0].Length - 2).Trim();
                    mstrMPosY = strArray1[1].Substring(2, strArray1[1].Length - 2).Trim();
                    mstrMPosZ = strArray1[2].Substring(2, strArray1[2].Length - 2).Trim();
                    mstrMPosA = strArray1[3].Substring(2, strArray1[3].Length - 2).Trim();

                    string strBuffer = strArray2[0].Substring(2, strArray2[0].Length - 2).Trim();

                    mdblX = Convert.ToDouble(mstrMPosX);
                    mdblY = Convert.ToDouble(mstrMPosY);
                    mdblZ = Convert.ToDouble(mstrMPosZ);
                    mdblA = Convert.ToDouble(mstrMPosA);

                    mintGRBLBufferCount = Convert.ToInt32(strBuffer);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Parses the older comma-separated status format "&lt;State,MPos:x,y,z,...,Buf:n&gt;". It
        /// reads MPos or WPos depending on the view setting.
        /// </summary>
        private void GetXYZABufferCountAndUpdateMetersv0pt9(string str, ref int intIsAPosition)
        {
            string strPosValue1 = "";
            string strPosValue2 = "";
            string strPosValue3 = "";
            string strPosValue4 = "";
            int intIndexValue1 = -1;
            int intIndexValue2 = -1;
            string strArrayPos = "";

            try
            {
                if (mintViewWorkPosition == 0)
                {
                    strArrayPos = "MPos:";
                }
                else
                {
                    strArrayPos = "WPos:";
                }

                intIsAPosition = 0;

                intIndexValue1 = str.IndexOf(strArrayPos, 0);
                if (intIndexValue1 > -1)
                {
                    intIsAPosition = 1;

                    // Skips the 5 characters of "MPos:" or "WPos:".
                    intIndexValue1 = intIndexValue1 + 5;
                    intIndexValue2 = str.IndexOf(",",intIndexValue1);
                    
                    if (intIndexValue2 > -1)
                    {
                        strPosValue1 = str.Substring(intIndexValue1, intIndexValue2 - intIndexValue1);

                        // A negative zero is shown as 0.000 so the display does not flicker
                        // between -0 and 0. The numeric value is unaffected either way.
                        if (strPosValue1 == "-0.000")
                        {
                            mstrMPosX = "0.000";
                        }
                        else
                        {
                            mstrMPosX = strPosValue1;
                        }

                        mdblX = Convert.ToDouble(strPosValue1);
                        intIndexValue1 = intIndexValue2 + 1;
                        intIndexValue2 = str.IndexOf(",", intIndexValue1);

                        if (intIndexValue2 > -1)
                        {
                            strPosValue2 = str.Substring(intIndexValue1, intIndexValue2 - intIndexValue1);

                            if (strPosValue2 == "-0.000")
                            {
                                mstrMPosY = "0.000";
                            }
                            else
                            {
                                mstrMPosY = strPosValue2;
                            }

                            mdblY = Convert.ToDouble(strPosValue2);
                            intIndexValue1 = intIndexValue2 + 1;
                            intIndexValue2 = str.IndexOf(",", intIndexValue1);

                            if (intIndexValue2 > -1)
                            {
                                strPosValue3 = str.Substring(intIndexValue1, intIndexValue2 - intIndexValue1);
                                if (strPosValue3 == "-0.000")
                                {
                                    mstrMPosZ = "0.000";
                                }
                                else
                                {
                                    mstrMPosZ = strPosValue3;
                                }

                                mdblZ = Convert.ToDouble(strPosValue3);
                                intIndexValue1 = intIndexValue2 + 1;
                            }

                            // This repeats the step above. If Z was not found, intIndexValue2 is
                            // -1, so the search restarts at 0 and the fourth value can come from
                            // the start of the line.
                            intIndexValue1 = intIndexValue2 + 1;
                            intIndexValue2 = str.IndexOf(",", intIndexValue1);

                            if (intIndexValue2 > -1)
                            {
                                strPosValue4 = str.Substring(intIndexValue1, intIndexValue2 - intIndexValue1);
                                if (strPosValue4 == "-0.000")
                                {
                                    mstrMPosA = "0.000";
                                }
                                else
                                {
                                    mstrMPosA = strPosValue4;
                                }

                                mdblA = Convert.ToDouble(strPosValue4);
                                intIndexValue1 = intIndexValue2 + 1;
                            }

                            int intIndexOfBuf = str.IndexOf("Buf:");
                            int intIndexOfClosedBracket = str.IndexOf(">");

                            if (intIndexOfBuf > -1)
                            {
                                intIndexOfBuf = intIndexOfBuf + 4;
                                // The free buffer space is read up to the first '>'. If '>' comes
                                // before "Buf:", the length is negative and the exception is
                                // swallowed.
                                int intGRBLCurrentBufferCount = Convert.ToInt32(str.Substring(intIndexOfBuf, intIndexOfClosedBracket - intIndexOfBuf));
                                // The firmware reports free space, and this converts it to the
                                // number of slots in use.
                                mintGRBLBufferCount = mintGRBLMaxBufferCount - intGRBLCurrentBufferCount;
                            }

                            // The "Not Idle" test comes before "Idle", since "Idle" alone would
                            // match both. The later check for lowercase "Not idle" does not
                            // exclude "Not Idle".
                            if (str.IndexOf("Run") > -1 || str.IndexOf("<R,") > -1)
                            {
                                mstrGRBLStatus = "Run";
                            }
                            else if (str.IndexOf("Not Idle") > -1)
                            {
                                mstrGRBLStatus = "Not Idle";
                            }
                            else if (str.IndexOf("Idle") > -1 && str.IndexOf("Not idle") == -1)
                            {
                                mstrGRBLStatus = "Idle";
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Parses the newer pipe-separated status format
        /// "&lt;State|MPos:x,y,z[,a]|Bf:planner,rx|...&gt;". Only the first Bf number is used.
        /// </summary>
        private void GetXYZABufferCountAndUpdateMetersv1pt1(string str, ref int intIsAPosition)
        {
            string strPosValue1 = "";
            int intIndexValue1 = -1;
            int intIndexValue2 = -1;
            string strArrayPos = "";

            try
            {
                if (mintViewWorkPosition == 0)
                {
                    strArrayPos = "MPos:";
                }
                else
                {
                    strArrayPos = "WPos:";
                }

                string strPos = "";
                string strBuffer = "";

                intIsAPosition = 0;

                intIndexValue1 = str.IndexOf(strArrayPos, 0);

                if (intIndexValue1 > -1)
                {
                    intIsAPosition = 1;

                    intIndexValue1 = intIndexValue1 + 5;
                    intIndexValue2 = str.IndexOf("|", intIndexValue1);

                    if (intIndexValue2 > -1)
                    {
                        // A trailing comma is added so the last axis ends in a comma like the
                        // others.
                        strPos = str.Substring(intIndexValue1, intIndexValue2 - intIndexValue1) + ",";
                    }

                    // If the first '|' was missing, this becomes 0 and the buffer field is looked
                    // for from the start of the line.
                    intIndexValue2 = intIndexValue2 + 1;
                    int intIndexValue2a = str.IndexOf("|", intIndexValue2);
                    if (intIndexValue2a > -1)
                    {
                        strBuffer = str.Substring(intIndexValue2, intIndexValue2a - intIndexValue2);
                    }

                    intIndexValue1 = 0;
                    intIndexValue2 = strPos.IndexOf(",", 0);

                    if (intIndexValue2 > -1)
                    {
                        mstrMPosX = strPos.Substring(intIndexValue1, intIndexValue2 - intIndexValue1);
                        if (mstrMPosX == "-0.000") { mstrMPosX = "0.000"; }

                        mdblX = Convert.ToDouble(mstrMPosX);
                        intIndexValue1 = intIndexValue2 + 1;
                        intIndexValue2 = strPos.IndexOf(",", intIndexValue1);

                        if (intIndexValue2 > -1)
                        {
                            mstrMPosY = strPos.Substring(intIndexValue1, intIndexValue2 - intIndexValue1);
                            if (mstrMPosY == "-0.000") { mstrMPosY = "0.000"; }

                            mdblY = Convert.ToDouble(mstrMPosY);
                            intIndexValue1 = intIndexValue2 + 1;
                            intIndexValue2 = strPos.IndexOf(",", intIndexValue1);

                            if (intIndexValue2 > -1)
                            {
                                mstrMPosZ = strPos.Substring(intIndexValue1, intIndexValue2 - intIndexValue1);
                                if (mstrMPosZ == "-0.000") { mstrMPosZ = "0.000"; }

                                mdblZ = Convert.ToDouble(mstrMPosZ);
                                intIndexValue1 = intIndexValue2 + 1;
                            }

                            intIndexValue2 = strPos.IndexOf(",", intIndexValue1);

                            if (intIndexValue2 > -1)
                            {
                                strPosValue1 = strPos.Substring(intIndexValue1, intIndexValue2 - intIndexValue1);
                                if (strPosValue1 == "-0.000") { mstrMPosA = "0.000"; }
                                else { mstrMPosA = strPosValue1; }

                                mdblA = Convert.ToDouble(strPosValue1);
                                intIndexValue1 = intIndexValue2 + 1;
                            }

                            int intIndexOfBf = strBuffer.IndexOf("Bf:");
                            // The comma ends the planner-block count. If the comma is missing,
                            // Substring throws and the error is swallowed.
                            int intIndexOfCloseBracket = strBuffer.IndexOf(",");

                            if (intIndexOfBf > -1)
                            {
                                intIndexOfBf = intIndexOfBf + 3;

                                int intGRBLCurrentBufferCount = Convert.ToInt32(strBuffer.Substring(intIndexOfBf, intIndexOfCloseBracket - intIndexOfBf));

                                if(cboGRBLBufferMax.Items.Count > 0)
                                {
                                    mintGRBLBufferCount = mintGRBLMaxBufferCount - intGRBLCurrentBufferCount;
                                }
                                else if(cboGRBLBufferMax.Items.Count == 0)
                                {
                                    mintGRBLBufferCount = mintGRBLMaxBufferCount - intGRBLCurrentBufferCount;
                                    // When the list is empty, this selects an index that does not
                                    // exist. The resulting exception comes after the buffer count
                                    // has already been set.
                                    cboGRBLBufferMax.SelectedIndex = mintGUIGRBLBufferLimit - 1;
                                }
                            }

                            if (str.IndexOf("Run") > -1 || str.IndexOf("<R,") > -1)
                            {
                                mstrGRBLStatus = "Run";
                            }
                            else if (str.IndexOf("Not Idle") > -1)
                            {
                                mstrGRBLStatus = "Not Idle";
                            }
                            else if (str.IndexOf("Idle") > -1 && str.IndexOf("Not idle") == -1)
                            {
                                mstrGRBLStatus = "Idle";
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }
        
        /// <summary>
        /// Records the length of each received line in minttxtDataRecdLineCharCount. Lines are
        /// dropped once the array is full, with one slot always left unused. Text is appended only
        /// while the form is open and scrolling is off.
        /// </summary>
        private void AddTotxtDataRecd(string strGCodeCommand)
        {
            int txtDataRecdLineCount = strGCodeCommand.Length;
            if ((minttxtDataRecdLineCount + 1) < minttxtDataRecdLineCharCount.Length)
            {
                minttxtDataRecdLineCount++;
                minttxtDataRecdLineIndex = minttxtDataRecdLineCount - 1;
                minttxtDataRecdLineCharCount[minttxtDataRecdLineCount] = txtDataRecdLineCount;

                if (mintFormClosing == 0 && mintScrollOnOff == 0)
                {
                    txtDataRecd.AppendText(strGCodeCommand);
                    txtDataRecd.ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// Reads the X, Y, Z and E values from an M203 line. Each value runs from just after its
        /// first letter to the next space. It finds the first occurrence of each letter, so a
        /// letter inside another word would be matched. The caller adds a trailing space so the
        /// last value also ends in a space.
        /// </summary>
        private void GetMarlinMaxFeedRatesromM203(string strLine, out double X, out double Y, out double Z, out double E)
        {
            int intIndex = -1;
            int intIndex2 = -1;

            X = 0;
            Y = 0;
            Z = 0;
            E = 0;

            if (strLine == null) return;
            if (strLine.Length == 0) return;

            //X
            intIndex = strLine.IndexOf("X", 0);

            if (intIndex > -1)
            {
                intIndex++;
                intIndex2 = strLine.IndexOf(" ", intIndex);

                if (intIndex2 > -1)
                {
                    X = Convert.ToDouble(strLine.Substring(intIndex, intIndex2 - intIndex));
                }
                else
                {
                    X = Convert.ToDouble(strLine.Substring(intIndex, strLine.Length - intIndex));
                }
            }

            //Y
            intIndex = strLine.IndexOf("Y", 0);

            if (intIndex > -1)
            {
                intIndex++;
                intIndex2 = strLine.IndexOf(" ", intIndex);

                if (intIndex2 > -1)
                {
                    Y = Convert.ToDouble(strLine.Substring(intIndex, intIndex2 - intIndex));
                }
                else
                {
                    Y = Convert.ToDouble(strLine.Substring(intIndex, strLine.Length - intIndex));
                }
            }

            //Z
            intIndex = strLine.IndexOf("Z", 0);

            if (intIndex > -1)
            {
                intIndex++;
                intIndex2 = strLine.IndexOf(" ", intIndex);

                if (intIndex2 > -1)
                {
                    Z = Convert.ToDouble(strLine.Substring(intIndex, intIndex2 - intIndex).Trim());
                }
                else
                {
                    Z = Convert.ToDouble(strLine.Substring(intIndex, strLine.Length - intIndex));
                }
            }

            //E
            intIndex = strLine.IndexOf("E", 0);

            if (intIndex > -1)
            {
                intIndex++;
                intIndex2 = strLine.IndexOf(" ", intIndex);

                if (intIndex2 > -1)
                {
                    E = Convert.ToDouble(strLine.Substring(intIndex, intIndex2 - intIndex).Trim());
                }
                else
                {
                    E = Convert.ToDouble(strLine.Substring(intIndex, strLine.Length - intIndex));
                }
            }
        }

        private void ProcessMarlinCommandsReceived(string str)
        {
            double X;
            double Y;
            double Z;
            double E;

            // While a queued command run is active, each received line sends the next command, and
            // that line is not parsed any further. When the run is finished, a status query is
            // sent.
            if (mintSendRunGCodeCommands == 1)
            {
                if (mintRunGCodeCommandIndex < (mintRunGCodeCommandCount - 1))
                {
                    lock (Locker1)
                    {
                        mintRunGCodeCommandIndex++;
                    }

                    string str1 = mstrarrRunGCodeCommands[mintRunGCodeCommandIndex];
                    mstrLastCommandSent = str1;
                    ProcessGCodeCommandThenSend(str1);
                    return;
                }
                else
                {
                    lock (Locker1)
                    {
                        mintSendRunGCodeCommands = 0;
                        mintRunGCodeCommandCount = 0;
                        mintRunGCodeCommandIndex = -1;
                    }

                    mstrLastCommandSent = mstrQMark;
                    _spManager.SendCommandToSerialPort(mstrQMark);
                    return;
                }
            }

            if (str.Contains("FIRMWARE_NAME:"))
            {
                int intIndex = str.IndexOf("FIRMWARE_NAME:", 0);
                if (intIndex > -1)
                {
                    // This skips past "FIRMWARE_NAME:Marlin ". The version is the text from there
                    // up to " (".
                    intIndex = intIndex + "FIRMWARE_NAME:Marlin ".Length;
                    int intIndex2 = str.IndexOf(" (", intIndex);
                    if (intIndex2 > -1)
                    {
                        mstrMarlinVersion = str.Substring(intIndex, intIndex2 - intIndex);
                        DrawMain();
                    }
                }
            }
            else if (str.Contains("M203"))
            {
                int intIndex = str.IndexOf("M203", 0);
                if (intIndex > -1)
                {
                    // The M203 report must end in '\r', or it is ignored.
                    int intIndex2 = str.IndexOf("\r", intIndex);
                    if (intIndex2 > -1)
                    {
                        string strLine = str.Substring(intIndex, intIndex2 - intIndex) + " ";
                        GetMarlinMaxFeedRatesromM203(strLine, out X, out Y, out Z, out E);

                        // Zero means the axis was not found, so the current speed is kept. Only X,
                        // Y and Z have textboxes. E is stored only.
                        if (X > 0)
                        {
                            mintarrMotorSpeed[0] = Convert.ToInt32(X);
                            txtMotorSpeedX.Text = mintarrMotorSpeed[0].ToString();
                        }
                        if (Y > 0)
                        {
                            mintarrMotorSpeed[1] = Convert.ToInt32(Y);
                            txtMotorSpeedY.Text = mintarrMotorSpeed[1].ToString();
                        }
                        if (Z > 0)
                        {
                            mintarrMotorSpeed[2] = Convert.ToInt32(Z);
                            txtMotorSpeedZ.Text = mintarrMotorSpeed[2].ToString();
                        }
                        if (E > 0)
                        {
                            mintarrMotorSpeed[3] = Convert.ToInt32(E);
                        }

                        DrawSliders();
                    }
                }
            }

            if (mstrLastCommandSent == null)
            {
                return;
            }

            // After an M20 file-list request, every line except the markers and "Ok" is added to
            // the SD file list. Lowercase "ok" is still added.
            if (mstrLastCommandSent.Contains("M20"))
            {
                if (str.Contains("Begin file list") == false && str.Contains("End file list") == false && str.Contains("Ok") == false)
                {
                    lstMarlinSDFiles.Items.Add(str);
                }
            }
            else if (mstrLastCommandSent.Contains("M303") == false && str.Contains("bias: ") == false && str.Contains(" T:") == true)
            {
                // Both checks throw on lines shorter than two characters, and nothing here catches
                // that. A leading "ok" is removed everywhere in the line, not only at the start.
                if (str.Substring(0, 2) == "ok")
                {
                    str = str.Replace("ok", "");
                }
                if (str.Substring(0, 2) == "k ")
                {
                    str = str.Replace("k ", "");
                }

                int intIndex = str.IndexOf("T:");
                if (intIndex > -1)
                {
                    intIndex = intIndex + 2;
                    int intIndex2 = str.IndexOf(".", intIndex);
                    if (intIndex2 > -1)
                    {
                        // intIndex is always less than or equal to intIndex2 here, so this test
                        // always passes.
                        if ((intIndex - intIndex2) < 4)
                        {
                            mstrHotEndTemp = str.Substring(intIndex, intIndex2 - intIndex);

                            int intBlah = Convert.ToInt32(mstrHotEndTemp);
                            // When the hot end is between 80 and 120 degrees, the fan is turned on
                            // at 225 if it was off. Above 120, the speed is raised to 255. Exactly
                            // 120 matches neither test.
                            if (intBlah > 80 && intBlah < 120 && mintFanOnOff == 0)
                            {
                                mintFanOnOff = 1;
                                mintFanSpeed = 225;
                            }
                            if (intBlah > 120)
                            {
                                if (mintFanSpeed < 255)
                                {
                                    mintFanOnOff = 1;
                                    mintFanSpeed = 255;
                                }
                            }
                        }

                        intIndex = str.IndexOf(" B:", 0);
                        if (intIndex > -1)
                        {
                            intIndex = intIndex + 3;

                            intIndex2 = str.IndexOf(".", intIndex);
                            if (intIndex2 > -1)
                            {
                                if ((intIndex - intIndex2) < 4)
                                {
                                    mstrHotBedTemp = str.Substring(intIndex, intIndex2 - intIndex);
                                }
                            }
                        }

                        DrawButton(picMarlin, 1, 2, 1, 3, 0, 4, 24);
                    }
                }
            }
        }


        /// <summary>
        /// Mirrors heater and fan commands that were sent into the on/off state and redraws the
        /// matching buttons. Exact "S0" matches are tested before the general "S" forms.
        /// </summary>
        private void ProcessMarlinCommandsSent(string strCmd)
        {
            if (strCmd == "M104 S0")
            {
                mintHotEndOnOff = 0;
                DrawButton(picMarlinHotEndButtons, 0, 0, 0, 3, 2, 2, 25);
            }
            else if (strCmd.Contains("M104 S"))
            {
                // This takes everything after "M104 S" as the target temperature. It assumes the
                // command starts with "M104 S".
                string str = strCmd.Substring(6, strCmd.Length - 1 - 5);
                txtMarlinHotEndTemp.Text = str;
                mintHotEndOnOff = 1;
                DrawButton(picMarlinHotEndButtons, 0, 0, 0, 3, 2, 2, 25);
            }
            else if (strCmd == "M107" || strCmd == "M106 S0" || (strCmd.Contains("M106") && strCmd.Contains("S0")))
            {
                mintFanOnOff = 0;
                DrawButton(picMarlinFanButtons, 0, 0, 0, 3, 2, 2, 26);
            }
            else if (strCmd.Contains("M106 S") || (strCmd.Contains("M106") && strCmd.Contains("S") == true))
            {
                mintFanOnOff = 1;
                DrawButton(picMarlinFanButtons, 0, 0, 0, 3, 2, 2, 26);
            }
            else if (strCmd == "M140 S0")
            {
                mintHotBedOnOff = 0;
                DrawButton(picMarlinHotBedButtons, 0, 0, 0, 3, 2, 2, 27);
            }
            else if (strCmd.Contains("M140 S"))
            {
                mintHotBedOnOff = 1;
                DrawButton(picMarlinHotBedButtons, 0, 0, 0, 3, 2, 2, 27);
            }
        }
    }
}
