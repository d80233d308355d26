using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Linq;

using System.Drawing.Drawing2D;

namespace IxneRio
{
	public partial class frmMain : System.Windows.Forms.Form
	{
        # region Add/Update Object from Add and Update Button Click and from CurrentObjectToArray
        // Add or Update Object

        private void SetObjectVariables(int intObjectIndex)
        {
            // Copies the working drag coordinates (mintX1..mintY2) into slot i of the per-object
            // arrays and derives the bounding rectangle, centre, rotation, font and gear data from
            // them. The working coordinates and several text boxes are rewritten along the way, so
            // what the user sees in the boxes after this call is the adjusted value, not what was
            // typed.
            int i = intObjectIndex;
            mintObjX1[i] = mintX1;
            mintObjY1[i] = mintY1;
            // Mode 6 (the four-line oval label) gets a minimum span of 40 when the drag is
            // narrower than 40. Height is forced to 40 as well, whatever it was, so a short wide
            // drag becomes a 40 by 40 box.
            if (mintDrawMode == 6 && System.Math.Abs(mintX2 - mintX1) < 40)
            {
                mintX2 = mintX1 + 40;
                mintY2 = mintY1 + 40;
            }

            // Mode 10 (gear) is kept square: the height is clamped to at least 3 and the width is
            // set equal to it. A drag from (10,10) to (50,12) becomes (10,10)-(13,13).
            if (mintDrawMode == 10)
            {
                if (System.Math.Abs(mintY2 - mintY1) < 3)
                {
                    mintY2 = mintY1 + 3;
                }
                mintX2 = mintX1 + System.Math.Abs(mintY2 - mintY1);
                // The result of this call is discarded; it has no effect.
                System.Math.Abs(mintY2 - mintY1);
            }
            mintObjX2[i] = mintX2;
            mintObjY2[i] = mintY2;
            // The rectangle origin is taken from X1/Y1 before the negative-size corrections below.
            // For a drag that went left or up, this origin is the far corner, and the branches
            // further down rewrite it.
            mintObjRect[i].X = mintX1;
            mintObjRect[i].Y = mintY1;
            mintObjRect[i].Width = System.Math.Abs(mintX2 - mintX1);
            mintObjRect[i].Height = System.Math.Abs(mintY2 - mintY1);

            // An empty rotation box is written back as "0" so Convert.ToSingle does not throw. Any
            // other non-numeric text still throws here.
            if (txtObjRotateDegrees.Text == "")
            {
                txtObjRotateDegrees.Text = "0";
            }

            mfltObjRotateDegrees[i] = Convert.ToSingle(txtObjRotateDegrees.Text);
            // The rotation point is the integer centre of the rectangle. Odd sizes round down:
            // width 5 at X 10 gives centre X 12.
            mintObjCenter[i] = new System.Drawing.Point(mintObjRect[i].X + mintObjRect[i].Width / 2, mintObjRect[i].Y + mintObjRect[i].Height / 2);
            mptObjRotateAtPoint[i].X = mintObjCenter[i].X;
            mptObjRotateAtPoint[i].Y = mintObjCenter[i].Y;

            // These parse for every mode, not only arcs, so the arc angle boxes must always hold
            // integers or this throws.
            mintObjArcStartAngle[i] = Convert.ToInt32(txtArcStartAngle.Text);
            mintObjArcSweepAngle[i] = Convert.ToInt32(txtArcSweepAngle.Text);

            // Resets the drawing state so the next click starts a new shape. Arc point capture
            // restarts from -1.
            mintDrawOn = 0;
            mintArcX1 = -1;

            // intHeight is taken here, before the clamps below, and is used only by the gear
            // branch.
            int intHeight = System.Math.Abs(mintY2 - mintY1);
            // The font size follows the box height for all modes. Text cases later may overwrite
            // both the field and txtFontSize.
            FontSize = mintObjRect[i].Height;
            txtFontSize.Text = FontSize.ToString();

            // make sure width and high are not less then 0

            if (mintDrawMode != 5 && mintDrawMode != 4 && mintDrawMode != 7 && mintDrawMode != 8 && mintDrawMode !=10)
            {
                // A reversed drag is not mirrored for these modes. The far corner is moved to 3
                // past the start, so the drawn extent collapses to 3. Lines (5), arcs (4), rounded
                // rects (7), mode 8 and gears are excluded and keep their direction.
                if ((mintX2 - mintX1) < 0)
                {
                    mintX2 = mintX1 + 3;

                }

                if ((mintY2 - mintY1) < 0)
                {
                    mintY2 = mintY1 + 3;
                }
            }

            // Se if width and height are 0, if so they may have been modified in the text boxes, so use them for the Add or Update 

            if (((mintX2 - mintX1) == 0 && (mintY2 - mintY1) == 0) && mintDrawMode != 4)
            {
                if (mintDrawMode == 10)
                {
                    // For a gear, the stored second point is the centre: the X/Y box plus half the
                    // typed size.
                    mintObjX2[i] = Convert.ToInt32(txtObjX.Text) + Convert.ToInt32(txtObjWidth.Text) / 2;   // gear has to use up to 0,1 for it's radius
                    mintObjY2[i] = Convert.ToInt32(txtObjY.Text) + Convert.ToInt32(txtObjHeight.Text) / 2;

                }
                else
                {
                    mintObjX2[i] = Convert.ToInt32(txtObjWidth.Text);
                    mintObjY2[i] = Convert.ToInt32(txtObjHeight.Text);
                }
                Rectangle newRect = new Rectangle(mintX1, mintY1, mintObjX2[i], mintObjY2[i]);
            }
            else
            {
                // For an arc, the corners are swapped so X1/Y1 are the minimum. A zero second
                // coordinate is bumped to 1, so that value can never be stored for an arc.
                if (mintDrawMode == 4)
                {
                    mintObjX1[i] = mintX1;
                    mintObjY1[i] = mintY1;
                    mintObjX2[i] = mintX2;
                    mintObjY2[i] = mintY2;
                    mintObjRect[i].Width = System.Math.Abs(mintX2 - mintX1);
                    mintObjRect[i].Height = System.Math.Abs(mintY2 - mintY1);

                    mintObjArcStartAngle[i] = Convert.ToInt32(txtArcStartAngle.Text);
                    mintObjArcSweepAngle[i] = Convert.ToInt32(txtArcSweepAngle.Text);

                    // The swap tests the working coordinates, but the earlier assignments already
                    // used them unswapped. Both branches together leave X1 <= X2.
                    if ((mintX2 - mintX1) < 0)
                    {
                        mintObjX1[i] = mintX2;
                        mintObjX2[i] = mintX1;
                    }
                    if ((mintY2 - mintY1) < 0)
                    {
                        mintObjY1[i] = mintY2;
                        mintObjY2[i] = mintY1;
                    }
                    if (mintObjX2[i] == 0)
                    {
                        mintObjX2[i] = 1;
                    }

                    if (mintObjY2[i] == 0)
                    {
                        mintObjY2[i] = 1;
                    }
                    if ((mintObjX2[i] - mintObjX1[i]) >= 0)
                    {
                        mintObjRect[i].X = mintObjX1[i];
                    }
                    else
                    {
                        mintObjRect[i].X = mintObjX2[i];
                    }

                    if ((mintObjY2[i] - mintObjY1[i]) >= 0)
                    {
                        mintObjRect[i].Y = mintObjY1[i];
                    }
                    else
                    {
                        mintObjRect[i].Y = mintObjY2[i];
                    }
                }
                else if (mintDrawMode == 5)
                {
                    mintObjX2[i] = mintX2;
                    mintObjY2[i] = mintY2;
                    mintObjRect[i].Width = System.Math.Abs(mintX2 - mintX1);
                    mintObjRect[i].Height = System.Math.Abs(mintY2 - mintY1);
                }
                else if (mintDrawMode == 10)
                {
                    // The second test overrides the first. Any height below 43 becomes 43, so gears
                    // are at least 43 in size.
                    if (intHeight < 4)
                        intHeight = 4;
                    if (intHeight < 43)
                        intHeight = 43;
                    mintObjX2[i] = mintX1 + intHeight;
                    mintObjY2[i] = mintY1 + intHeight;
                    mintObjRect[i].Width = intHeight;
                    mintObjRect[i].Height = intHeight;
                    // All gear sizes scale from the radius using ratios held by the form, and each
                    // is rounded to an int and floored at 1. For example, a height of 100 gives
                    // radius 50 and circumference about 314.16. With a teeth ratio of 10, that is
                    // 31 teeth.
                    mfltarrGearRadius[i] = Convert.ToInt32(intHeight / 2f);
                    txtGearRadius.Text = mfltarrGearRadius[i].ToString();
                    double circumference = Convert.ToDouble(mfltarrGearRadius[i] * Math.PI * 2);
                    mintarrGearsTeeth[i] = Convert.ToInt32(circumference / mdblOriginalGearTeethToCircumferenceRatio);
                    if (mintarrGearsTeeth[i] < 1)
                    {
                        mintarrGearsTeeth[i] = 1;
                    }
                    txtGearTeeth.Text = mintarrGearsTeeth[i].ToString();
                    // This re-parses the radius from the text box just written, so it depends on
                    // float.Parse reading back the ToString output under the current culture.
                    mfltarrGearToothLength[i] = Convert.ToInt32(float.Parse(txtGearRadius.Text) * mdblOriginalGearToothLengthToRadiusRatio);
                    if (mfltarrGearToothLength[i] < 1)
                    {
                        mfltarrGearToothLength[i] = 1;
                    }
                    txtGearToothLength.Text = mfltarrGearToothLength[i].ToString();
                    mfltarrGearsAxleRadius[i] = Convert.ToInt32(float.Parse(txtGearRadius.Text) * mdblOriginalGearAxleRadiusToRadiusRatio);
                    if (mfltarrGearsAxleRadius[i] < 1)
                    {
                        mfltarrGearsAxleRadius[i] = 1;
                    }
                    txtGearAxleRadius.Text = mfltarrGearsAxleRadius[i].ToString();
                }

                else
                {
                    mintObjX1[i] = mintX1;
                    mintObjY1[i] = mintY1;
                    mintObjX2[i] = mintX2;
                    mintObjY2[i] = mintY2;
                    mintObjRect[i].Width = System.Math.Abs(mintX2 - mintX1);
                    mintObjRect[i].Height = System.Math.Abs(mintY2 - mintY1);
                    if ((mintObjX2[i] - mintObjX1[i]) >= 0)
                    {
                        mintObjRect[i].X = mintObjX1[i];
                    }
                    else
                    {
                        mintObjRect[i].X = mintObjX2[i];
                    }
                    if ((mintObjY2[i] - mintObjY1[i]) >= 0)
                    {
                        mintObjRect[i].Y = mintObjY1[i];
                    }
                    else
                    {
                        mintObjRect[i].Y = mintObjY2[i];
                    }
                }
                // newRect is local and not used after this point; only the arrays carry the
                // result.
                Rectangle newRect = new Rectangle(mintObjRect[i].X, mintObjRect[i].Y, mintObjRect[i].Width, mintObjRect[i].Height);
            }

            if (mintDrawMode == 7)
            {
                mintXCut = Convert.ToInt32(txtRoundedRectCornerWidth.Text);
                mintYCut = Convert.ToInt32(txtRoundedRectCornerHeight.Text);

            }

                // In the multi-click modes, a held Alt or Shift means the click extends the last
                // object. If the last object is type 9, the method returns here and nothing below
                // is stored until the fourth click. It also returns when there are no objects.
                if (mintDrawMode == 9 || mintDrawMode ==10)
            {
                // we do not want to put in X3, Y3, X4, Y4 as separate objects, so get the last object
                if (mintAltKeyDown == 1 || mintShiftKeyDown == 1)
                {
                    int intobjectindex2 = mintObjectCount - 1;
                    if (intobjectindex2 < 0)
                    {
                        return;
                    }
                    if (mintObjectType[intobjectindex2] == 9) // wait till the 4th click to add the object
                    {
                        return;
                    }
                }
            }

            if (mintDrawMode == 9)
            {
                // For mode 9, the third and fourth points are copied from the current drag and
                // shown in the boxes. The switch below then reads them back from those boxes.
                mintX3 = mintX1;
                mintY3 = mintY1;
                txtObjX3.Text = mintX3.ToString();
                txtObjY3.Text = mintY3.ToString();

                mintX4 = mintX2;
                mintY4 = mintY2;
                txtObjX4.Text = mintX4.ToString();
                txtObjY4.Text = mintY4.ToString();


            }

            switch (mintDrawMode)
            {
                case 1: // text
                    mstrObjectText[i] = txtMyTextToDraw.Text;
                    mstrObjectFontName[i] = cboFont.Text.ToString();
                    // The style bits match System.Drawing.FontStyle: Bold 1, Italic 2, Underline
                    // 4, Strikeout 8. Bold plus underline gives 5.
                    FontStyle = 0;

                    if (chkBold.Checked)
                        FontStyle++;

                    if (chkItalic.Checked)
                        FontStyle += 2;

                    if (chkUnderline.Checked)
                        FontStyle += 4;

                    if (chkStrikeout.Checked)
                        FontStyle += 8;

                    mintObjectFontStyle[i] = FontStyle;

                    FontSize = Convert.ToSingle(txtFontSize.Text);

                    mstrObjectText[i] = txtMyTextToDraw.Text;
                    mstrObjectForeColor[i] = Color.Black;
                    // A size of "0" becomes 40. An empty box has already thrown in the
                    // Convert.ToSingle above.
                    if (txtFontSize.Text == "0")
                        txtFontSize.Text = "40";
                    mintObjectFontSize[i] = Convert.ToInt32(txtFontSize.Text);
                    // The family is indexed by the combo selection, so mFontFamilyAll must be in
                    // the same order as cboFont's items. A selection of -1 throws.
                    mstrObjectFontFamily[i] = mFontFamilyAll[cboFont.SelectedIndex];

                    if (chkFlipX.Checked)
                        mintObjectFlipX[i] = 1;
                    else
                        mintObjectFlipX[i] = 0;

                    if (chkFlipY.Checked)
                        mintObjectFlipY[i] = 1;
                    else
                        mintObjectFlipY[i] = 0;

                    if (chkMirror.Checked)
                        mintObjectMirror[i] = 1;
                    else
                        mintObjectMirror[i] = 0;

                    break;

                case 6: // ehhwell

                    mstrObjectText[i] = txtMyTextToDraw.Text;
                    mstrObjectFontName[i] = cboFont.Text.ToString();
                    FontStyle = 0;

                    if (chkBold.Checked)
                        FontStyle++;

                    if (chkItalic.Checked)
                        FontStyle += 2;

                    if (chkUnderline.Checked)
                        FontStyle += 4;

                    if (chkStrikeout.Checked)
                        FontStyle += 8;

                    mintObjectFontStyle[i] = FontStyle;

                    mstrObjectForeColor[i] = Color.Black;

                    if (txtFontSize.Text == "0" || txtFontSize.Text.Trim() == "")
                        txtFontSize.Text = "40";
                    FontSize = Convert.ToSingle(txtFontSize.Text);

                    float tempfontsize = FontSize;
                    string strText = txtMyTextToDraw.Text;
                    FontName = cboFont.Text;
                    string myfontName = cboFont.Text;
                    // The main text is fitted to 1.4 times the frame width, which is wider than
                    // the frame itself. The fitted size replaces the typed one.
                    GetRightFontSizeForTheJob(strText, myfontName, ref tempfontsize, Convert.ToInt32(mintObjRect[i].Width * 1.4), mintObjRect[i].Height);
                    txtFontSize.Text = Convert.ToInt32(tempfontsize).ToString();
                    mintObjectFontSize[i] = Convert.ToInt32(txtFontSize.Text);

                    // The first mintNumberOfAppFonts combo entries are fonts loaded by the
                    // application. All of them map to mFontFamily[0]; the others are created by
                    // name from the installed fonts.
                    if (cboFont.SelectedIndex < mintNumberOfAppFonts)
                    {
                        // we will need it later, add this font from Application or Resource into the array to 
                        // use it when it comes time to print
                        mstrObjectFontFamily[i] = mFontFamily[0];
                    }
                    else
                    {
                        mstrObjectFontFamily[i] = new System.Drawing.FontFamily(mstrObjectFontName[i]);
                    }

                    // set all the flip and rotate to 0
                    mintObjectFlipX[i] = 0;
                    mintObjectMirror[i] = 0;
                    mintObjectFlipX[i] = 0;

                    if (chkFlipX.Checked)
                        mintObjectFlipX[i] = 1;
                    else
                        mintObjectFlipX[i] = 0;

                    if (chkFlipY.Checked)
                        mintObjectFlipY[i] = 1;
                    else
                        mintObjectFlipY[i] = 0;

                    if (chkMirror.Checked)
                        mintObjectMirror[i] = 1;
                    else
                        mintObjectMirror[i] = 0;
     
                    mstrObjectText1[i] = txtOvalText1.Text;
                    mstrObjectText2[i] = txtOvalText2.Text;
                    mstrObjectText3[i] = txtOvalText3.Text;
                    mstrObjectText4[i] = txtOvalText4.Text;
                    mstrObjectFontName1[i] = cboFont1.Text;
                    mstrObjectFontName2[i] = cboFont2.Text;
                    mstrObjectFontName3[i] = cboFont3.Text;
                    mstrObjectFontName4[i] = cboFont4.Text;
                    mintObjectFontSize1[i] = Convert.ToInt32(txtOvalText1FontSize.Text);
                    mintObjectFontSize2[i] = Convert.ToInt32(txtOvalText2FontSize.Text);
                    mintObjectFontSize3[i] = Convert.ToInt32(txtOvalText3FontSize.Text);
                    mintObjectFontSize4[i] = Convert.ToInt32(txtOvalText4FontSize.Text); 
                    // Each of the four oval lines is fitted to 60% of the frame width. It is then
                    // scaled down: lines 1 and 4 to 90% and lines 2 and 3 to 80%. A fitted size of
                    // 30 stores 27 for line 1 and 24 for line 2. The typed sizes are only starting
                    // points for the search.
                    for (int ss = 0; ss <= 3; ss++)
                    {
                        if (ss == 0)
                        {
                            strText = mstrObjectText1[i];
                            FontName = mstrObjectFontName1[i];
                            tempfontsize = mintObjectFontSize1[i];
                        }
                        else if (ss == 1)
                        {
                            strText = mstrObjectText2[i];
                            FontName = mstrObjectFontName2[i];
                            tempfontsize = mintObjectFontSize2[i];
                        }
                        else if (ss == 2)
                        {
                            strText = mstrObjectText3[i];
                            FontName = mstrObjectFontName3[i];
                            tempfontsize = mintObjectFontSize3[i];
                        }
                        else if (ss == 3)
                        {
                            strText = mstrObjectText4[i];
                            FontName = mstrObjectFontName4[i];
                            tempfontsize = mintObjectFontSize4[i];
                        }

                        

                        GetRightFontSizeForTheJob(strText,FontName, ref tempfontsize, Convert.ToInt32(mintObjRect[i].Width*0.6), mintObjRect[i].Height);
                        if (ss == 0)
                        {
                            mintObjectFontSize1[i] = Convert.ToInt32(tempfontsize * 0.9);
                            txtOvalText1FontSize.Text = mintObjectFontSize1[i].ToString();
                        }
                        else if (ss == 1)
                        {
                            mintObjectFontSize2[i] = Convert.ToInt32(tempfontsize * 0.8);
                            txtOvalText2FontSize.Text= mintObjectFontSize2[i].ToString();
                        }
                        else if (ss == 2)
                        {
                            mintObjectFontSize3[i] = Convert.ToInt32(tempfontsize * 0.8);
                            txtOvalText3FontSize.Text= mintObjectFontSize3[i].ToString();
                        }
                        else if (ss == 3)
                        {
                            mintObjectFontSize4[i] = Convert.ToInt32(tempfontsize * 0.9);
                            txtOvalText4FontSize.Text= mintObjectFontSize4[i].ToString();
                        }

                    }
                    if (chkDrawEllipse.Checked)
                    {
                        mintObjectDrawEllipse[i] = 1;
                    }
                    else
                    {
                        mintObjectDrawEllipse[i] = 0;
                    }
                    break;

                case 2:
                    break;
                case 3:
                    break;

                case 7:
                    mintXCut = Convert.ToInt32(txtRoundedRectCornerWidth.Text);
                    mintYCut = Convert.ToInt32(txtRoundedRectCornerHeight.Text);
                    mintObjX2[i] = mintX2;
                    mintObjY2[i] = mintY2;
                    mintObjectXCut[i] = mintXCut;
                    mintObjectYCut[i] = mintYCut;


                    break;
                case 9:
                    mintObjX3[i] = Convert.ToInt32(txtObjX3.Text);
                    mintObjY3[i] = Convert.ToInt32(txtObjY3.Text);
                    mintObjX4[i] = Convert.ToInt32(txtObjX4.Text);
                    mintObjY4[i] = Convert.ToInt32(txtObjY4.Text);
                    break;
                case 8:
                    break;
                case 10:
                    mfltarrGearRadius[i] = float.Parse(txtGearRadius.Text);
                    mfltarrGearsAxleRadius[i] = float.Parse(txtGearAxleRadius.Text);
                    mfltarrGearToothLength[i] = float.Parse(txtGearToothLength.Text);
                    mintarrGearsTeeth[i] = Convert.ToInt32(txtGearTeeth.Text);

                    break;
                case 5:
                    break;
                case 4:
                    break;

            }

        }

        private int GetTextWidth(string strTextInput, Font fntInputFont)
        {
            // Measures with a Graphics from txtDataRecd, so the result uses that control's DPI.
            // The Graphics object is not disposed.
            return Convert.ToInt32(txtDataRecd.CreateGraphics().MeasureString(strTextInput, fntInputFont).Width);
            

        }

        private int GetTextHeight(string strTextInput, Font fntInputFont)
        {
            return Convert.ToInt32(txtDataRecd.CreateGraphics().MeasureString(strTextInput, fntInputFont).Height);

        }

        private int CenterTextGetX(string strTextInput, Font fntInputFont, int intFrameWidth)
        {

            SizeF objTextSizeF = txtDataRecd.CreateGraphics().MeasureString(strTextInput, fntInputFont);
            int intTextWidth = Convert.ToInt32(objTextSizeF.Width);
            int intTextHeight = Convert.ToInt32(objTextSizeF.Height);

            // A negative result means the text is wider than the frame. Integer division truncates
            // toward zero.
            return Convert.ToInt32((intFrameWidth - intTextWidth) / 2);

        }

        /// <summary>
        /// Grows or shrinks the font in 10% steps until the measured width lands between 93% and
        /// 100% of intWidth. intHeight is never consulted. Zero is treated as 40. An empty string
        /// keeps its size. If no size reaches that band (stepping overshoots it, or intWidth is 0
        /// or less), the loop never ends. Each pass creates a Font and a Graphics that are not
        /// disposed.
        /// </summary>
        private void GetRightFontSizeForTheJob(string strTextInput, string strFontName, ref float fltFontSize, int intWidth, int intHeight)
        {
            int intTextWidth;
            int intTextHeight;

            while (true)
            {
                if (fltFontSize == 0)
                {
                    fltFontSize = 40;
                }

                if (string.IsNullOrEmpty(strTextInput))
                {
                    break;
                }

                Font myFont = new Font(strFontName, fltFontSize);

                SizeF objTextSizeF = txtDataRecd.CreateGraphics().MeasureString(strTextInput, myFont);
                intTextWidth = Convert.ToInt32(objTextSizeF.Width);
                intTextHeight = Convert.ToInt32(objTextSizeF.Height);

                if (intTextWidth > intWidth)
                {
                    fltFontSize = fltFontSize - fltFontSize * 0.1f;

                }
                else
                {
                    // This band is 7% wide and each step is 10%, so sizes can oscillate around it
                    // without stopping.
                    if (intTextWidth < intWidth * 0.93)
                    {
                        fltFontSize = fltFontSize + fltFontSize * 0.1f;
                    }
                    else
                    {
                        break;
                    }
                }
            }

        }

        // this is called by Update and add buttons, get the parameters into the right place
        private void AddUpdateObject(int intAddNew, int intObjectIndex, int intFromAddUpdateBtnClick)
        {

            Rectangle newRect;

            int i = 0;
            mintDrawOn = 0;
            mintArcX1 = -1;
            // Add or Update Object

            // Verify Capacity
            if (intAddNew == 1)
            {
                // When the store is full, or on update with no objects, this returns silently with
                // nothing changed.
                if ((mintObjectCount >= mintMaxObjectCount))
                {
                    return;
                }

                mintObjectCount += 1;
                i = mintObjectCount - 1;
            }
            else
            {
                if (mintObjectCount == 0)
                {
                    return;
                }
                i = intObjectIndex;
            }

            if (intAddNew == 1)
            {
                // A new slot is cleared before filling, so values from a previously deleted object
                // do not leak in.
                mstrObjectFontName[i] = "";
                FontStyle = 0;
                FontSize = 0;
                mstrObjectText[i] = "";
                mstrObjectFontFamily[i] = null;
                mstrObjectForeColor[i] = Color.Black;
                mintObjectFontStyle[i] = 0;
                mintObjectFontSize[i] = 0;
                mintObjX1[i] = 0;
                mintObjY1[i] = 0;
                mintObjX2[i] = 0;
                mintObjY2[i] = 0;
                mintObjectFlipX[i] = 0;
                mintObjectMirror[i] = 0;
                mintObjectFlipX[i] = 0;
                        
            }

            // In selection mode without a button click, only the position moves. Size, rotation
            // and type-specific data keep their stored values.
            if ((mintSelectedMode == 1 && intFromAddUpdateBtnClick == 0))
            {
                // object is selected, these are view parameters, ignore, just update x and y.
                if (mintSelectedObjectCount == 1)
                {
                    mintObjX1[i] = mintX1;
                    mintObjY1[i] = mintY1;
                    mintObjRect[i].X = mintX1;
                    mintObjRect[i].Y = mintY1;
                }
            }
            else
            {
                if (mintSelectedObjectCount == 1)
                {
                    mintObjX1[i] = mintX1;
                    mintObjY1[i] = mintY1;

                    mintObjRect[i].X = mintX1;
                    mintObjRect[i].Y = mintY1;
                    // When the user edits values, width and height come straight from the text
                    // boxes. The rotation point reuses the stored centre, which is not recomputed
                    // from the new size.
                    mintObjRect[i].Width = Convert.ToInt32(txtObjWidth.Text);
                    mintObjRect[i].Height = Convert.ToInt32(txtObjHeight.Text);

                    if (txtObjRotateDegrees.Text == "")
                    {
                        txtObjRotateDegrees.Text = "0";
                    }
                    mfltObjRotateDegrees[i] = Convert.ToSingle(txtObjRotateDegrees.Text);
                    mptObjRotateAtPoint[i].X = mintObjCenter[i].X;
                    mptObjRotateAtPoint[i].Y = mintObjCenter[i].Y;
                }
        }

            // Both values use the Y span, so a gear's stored second point is its height in both
            // coordinates.
            int intWidth = System.Math.Abs(mintY2 - mintY1);
            int intHeight = System.Math.Abs(mintY2 - mintY1);

            // make sure width and high are not less then 0  mintDrawMode =7 is rounded rect

            if (mintDrawMode != 5 && mintDrawMode != 4 && mintDrawMode != 7 && mintDrawMode != 8)
            {
                if ((mintX2 - mintX1) < 0)
                {
                    mintX2 = mintX1 + 3;

                }

                if ((mintY2 - mintY1) < 0)
                {
                    mintY2 = mintY1 + 3;
                }
            }

            // Se if width and height are 0, if so they may have been modified in the text boxes, so use them for the Add or Update 

            if (((mintX2 - mintX1) == 0 && (mintY2 - mintY1) == 0) && mintDrawMode != 4)
            {
                if (mintDrawMode == 10)
                {
                    mintObjX2[i] = Convert.ToInt32(txtObjX.Text) + Convert.ToInt32(txtObjWidth.Text) / 2;   // gear has to use up to 0,1 for it's radius
                    mintObjY2[i] = Convert.ToInt32(txtObjY.Text) + Convert.ToInt32(txtObjHeight.Text) / 2;

                }
                else
                {
                    mintObjX2[i] = Convert.ToInt32(txtObjWidth.Text);
                    mintObjY2[i] = Convert.ToInt32(txtObjHeight.Text);
                }
                newRect = new Rectangle(mintX1, mintY1, mintObjX2[i], mintObjY2[i]);
            }
            else
            {
                if (mintDrawMode == 10)
                {
                    // Unlike in SetObjectVariables, a gear here stores a size, not a corner or
                    // centre, in X2/Y2.
                    mintObjX2[i] = intWidth;
                    mintObjY2[i] = intHeight;
                }
                else if (mintDrawMode == 5)
                {
                    mintObjX2[i] = mintX2;
                    mintObjY2[i] = mintY2;
                    mintObjRect[i].Width = System.Math.Abs(mintX2 - mintX1);
                    mintObjRect[i].Height = System.Math.Abs(mintY2 - mintY1);
                }
                else if (mintDrawMode == 4)
                {
                    mintObjX1[i] = mintX1;
                    mintObjY1[i] = mintY1;
                    mintObjX2[i] = mintX2;
                    mintObjY2[i] = mintY2;
                    mintObjRect[i].Width = System.Math.Abs(mintX2 - mintX1);
                    mintObjRect[i].Height = System.Math.Abs(mintY2 - mintY1);

                    mintObjArcStartAngle[i] = Convert.ToInt32(txtArcStartAngle.Text);
                    mintObjArcSweepAngle[i] = Convert.ToInt32(txtArcSweepAngle.Text);

                    if ((mintX2 - mintX1) < 0)
                    {
                        mintObjX1[i] = mintX2;
                        mintObjX2[i] = mintX1;
                    }
                    if ((mintY2 - mintY1) < 0)
                    {
                        mintObjY1[i] = mintY2;
                        mintObjY2[i] = mintY1;
                    }
                    if (mintObjX2[i] == 0)
                    {
                        mintObjX2[i] = 1;
                    }

                    if (mintObjY2[i] == 0)
                    {
                        mintObjY2[i] = 1;
                    }
                    if ((mintObjX2[i] - mintObjX1[i]) >= 0)
                    {
                        mintObjRect[i].X = mintObjX1[i];
                    }
                    else
                    {
                        mintObjRect[i].X = mintObjX2[i];
                    }

                    if ((mintObjY2[i] - mintObjY1[i]) >= 0)
                    {
                        mintObjRect[i].Y = mintObjY1[i];
                    }
                    else
                    {
                        mintObjRect[i].Y = mintObjY2[i];
                    }

                }
                else
                {
                    // With several objects selected, the working coordinates are not copied. Only
                    // the rectangle origin is recomputed from the stored corners.
                    if (mintSelectedObjectCount == 1)
                    {
                        mintObjX1[i] = mintX1;
                        mintObjY1[i] = mintY1;
                        mintObjX2[i] = mintX2;
                        mintObjY2[i] = mintY2;
                        mintObjRect[i].Width = System.Math.Abs(mintX2 - mintX1);
                        mintObjRect[i].Height = System.Math.Abs(mintY2 - mintY1);
                    }

                    if ((mintObjX2[i] - mintObjX1[i]) >= 0)
                    {
                        mintObjRect[i].X = mintObjX1[i];
                    }
                    else
                    {
                        mintObjRect[i].X = mintObjX2[i];
                    }

                    if ((mintObjY2[i] - mintObjY1[i]) >= 0)
                    {
                        mintObjRect[i].Y = mintObjY1[i];
                    }
                    else
                    {
                        mintObjRect[i].Y = mintObjY2[i];
                    }
                }
                newRect = new Rectangle(mintObjRect[i].X, mintObjRect[i].Y, mintObjRect[i].Width, mintObjRect[i].Height);
            }

            int intcurrobjtype = 0;
            // When editing a selection, the type comes from the stored object, so a changed draw
            // mode cannot retype it. intObjectIndex is used even on add.
            if (mintSelectedMode == 1) // selected mode is editing value here, so get the actual drawing mode from the array
            {
                intcurrobjtype = mintObjectType[intObjectIndex];
            }
            else // get the drawing mode
            {
                intcurrobjtype = mintDrawMode;
            }

            mintObjectType[i] = intcurrobjtype;
            switch (intcurrobjtype)
            {
                case 1: // text
                    mstrObjectText[i] = txtMyTextToDraw.Text;
                    mstrObjectFontName[i] = cboFont.Text.ToString();
                    FontStyle = 0;

                    if (chkBold.Checked)
                        FontStyle++;

                    if (chkItalic.Checked)
                        FontStyle += 2;

                    if (chkUnderline.Checked)
                        FontStyle += 4;

                    if (chkStrikeout.Checked)
                        FontStyle += 8;

                    mintObjectFontStyle[i] = FontStyle;

                    // For a new text object, the font size follows the dragged height. On update,
                    // the typed size drives the height instead.
                    if (intAddNew == 1)
                    {
                        FontSize = mintObjRect[i].Height;
                        txtFontSize.Text = FontSize.ToString();
                    }
                    else
                    {
                        FontSize = Convert.ToSingle(txtFontSize.Text);
                        mintObjRect[i].Height = Convert.ToInt32(FontSize);
                    }


                    mstrObjectText[i] = txtMyTextToDraw.Text;
                    mstrObjectForeColor[i] = Color.Black;
                    if (txtFontSize.Text == "0")
                        txtFontSize.Text = "40";
                    mintObjectFontSize[i] = Convert.ToInt32(txtFontSize.Text);
                    mstrObjectFontFamily[i] = mFontFamilyAll[cboFont.SelectedIndex];

                    if (chkFlipX.Checked)
                        mintObjectFlipX[i] = 1;
                    else
                        mintObjectFlipX[i] = 0;

                    if (chkFlipY.Checked)
                        mintObjectFlipY[i] = 1;
                    else
                        mintObjectFlipY[i] = 0;

                    if (chkMirror.Checked)
                        mintObjectMirror[i] = 1;
                    else
                        mintObjectMirror[i] = 0;


                    // Text, rectangle, ellipse, line and arc are also appended to the shared path.
                    // Modes 6, 7, 8, 9 and 10 are stored only in the arrays.
                    path.AddString(mstrObjectText[i], mstrObjectFontFamily[i], mintObjectFontStyle[i], mintObjectFontSize[i], new Point(mintObjX1[i], mintObjY1[i]), StringFormat.GenericTypographic);
                    break;

                case 6: // ehhwell

                    mstrObjectText[i] = txtMyTextToDraw.Text;
                    mstrObjectFontName[i] = cboFont.Text.ToString();
                    FontStyle = 0;

                    if (chkBold.Checked)
                        FontStyle++;

                    if (chkItalic.Checked)
                        FontStyle += 2;

                    if (chkUnderline.Checked)
                        FontStyle += 4;

                    if (chkStrikeout.Checked)
                        FontStyle += 8;

                    mintObjectFontStyle[i] = FontStyle;


                    // Unlike SetObjectVariables, the oval label is not refitted here. The four
                    // line sizes are taken as typed.
                    FontSize = Convert.ToSingle(txtFontSize.Text);



                    mstrObjectText[i] = txtMyTextToDraw.Text;
                    mstrObjectForeColor[i] = Color.Black;

                    if (txtFontSize.Text == "0")
                        txtFontSize.Text = "40";
                    mintObjectFontSize[i] = Convert.ToInt32(txtFontSize.Text);


                    if (cboFont.SelectedIndex < mintNumberOfAppFonts)
                    {
                        // we will need it later, add this font from Application or Resource into the array to 
                        // use it when it comes time to print
                        mstrObjectFontFamily[i] = mFontFamily[0];
                    }
                    else
                    {
                        mstrObjectFontFamily[i] = new System.Drawing.FontFamily(mstrObjectFontName[i]);
                    }

                    // set all the flip and rotate to 0
                    mintObjectFlipX[i] = 0;
                    mintObjectMirror[i] = 0;
                    mintObjectFlipX[i] = 0;

                    if (chkFlipX.Checked)
                        mintObjectFlipX[i] = 1;
                    else
                        mintObjectFlipX[i] = 0;

                    if (chkFlipY.Checked)
                        mintObjectFlipY[i] = 1;
                    else
                        mintObjectFlipY[i] = 0;

                    if (chkMirror.Checked)
                        mintObjectMirror[i] = 1;
                    else
                        mintObjectMirror[i] = 0;


                    mintObjectFontSize1[i] = Convert.ToInt32(txtOvalText1FontSize.Text);
                    mintObjectFontSize2[i] = Convert.ToInt32(txtOvalText2FontSize.Text);
                    mintObjectFontSize3[i] = Convert.ToInt32(txtOvalText3FontSize.Text);
                    mintObjectFontSize4[i] = Convert.ToInt32(txtOvalText4FontSize.Text);

                    mstrObjectText1[i] = txtOvalText1.Text;
                    mstrObjectText2[i] = txtOvalText2.Text;
                    mstrObjectText3[i] = txtOvalText3.Text;
                    mstrObjectText4[i] = txtOvalText4.Text;

                    mstrObjectFontName1[i] = cboFont1.Text;
                    mstrObjectFontName2[i] = cboFont2.Text;
                    mstrObjectFontName3[i] = cboFont3.Text;
                    mstrObjectFontName4[i] = cboFont4.Text;

                    if (chkDrawEllipse.Checked)
                    {
                        mintObjectDrawEllipse[i] = 1;
                    }
                    else
                    {
                        mintObjectDrawEllipse[i] = 0;
                    }
                    break;

                case 2:
                    path.AddRectangle(newRect);
                    break;
                case 3:
                    path.AddEllipse(newRect);
                    break;

                case 7:
                    mintXCut = Convert.ToInt32(txtRoundedRectCornerWidth.Text);
                    mintYCut = Convert.ToInt32(txtRoundedRectCornerHeight.Text);
                    mintObjX2[i] = mintX2;
                    mintObjY2[i] = mintY2;
                    mintObjectXCut[i] = mintXCut;
                    mintObjectYCut[i] = mintYCut;


                    break;
                case 9:
                    mintObjX3[i] = Convert.ToInt32(txtObjX3.Text);
                    mintObjY3[i] = Convert.ToInt32(txtObjY3.Text);
                    mintObjX4[i] = Convert.ToInt32(txtObjX4.Text);
                    mintObjY4[i] = Convert.ToInt32(txtObjY4.Text);
                    break;
                case 8:
                    break;
                case 10:
                    mfltarrGearRadius[i] = float.Parse(txtGearRadius.Text);
                    mfltarrGearsAxleRadius[i] = float.Parse(txtGearAxleRadius.Text);
                    mfltarrGearToothLength[i] = float.Parse(txtGearToothLength.Text);
                    mintarrGearsTeeth[i] = Convert.ToInt32(txtGearTeeth.Text);

                    break;
                case 5:
                    // The line uses the working coordinates, which the clamp above does not touch
                    // for mode 5.
                    path.AddLine(mintX1, mintY1, mintX2, mintY2);
                    break;
                case 4:
                    // The arc angles are read from the text boxes again, not from the values
                    // stored above.
                    path.AddArc(newRect, Convert.ToSingle(txtArcStartAngle.Text), Convert.ToSingle(txtArcSweepAngle.Text));
                    break;

            }
        }
        #endregion

	}
}
