/*
 * Builds and edits the drawing objects of a 2D shape editor, whose fields live in parallel arrays
 * indexed by object number. AddDrawOvalTextObject turns one oval-text object into a GraphicsPath:
 * an optional ellipse, a centered string, and four strings placed one glyph at a time around the
 * ellipse. The font combo handlers write font choices into the selected objects and the global
 * mFontFamily slots that those glyphs use, then redraw. SetTextBoxesToObjectType copies an
 * object's fields back into the controls, and CopyObject and ClearObjectVariables fill or reset a
 * slot. Undo and redo move a count of active actions and re-derive the object count from it. The
 * shared flags mintSkipRedraw and mintChangingcboFont coordinate these handlers with redrawing.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using AForge.Video;
using AForge.Video.DirectShow;
using AForge.Controls;
using AForge.Imaging;
using AForge.Imaging.Filters;
using System.Media;
using WMPLib;
using System.Management;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        #region "2D ShapeCAM App"

        /// <summary>
        /// Appends to pathX, without resetting it, an optional ellipse, the centered main text, and
        /// up to four rings of characters. When intDrawingWithMouse is 1 the values come from the
        /// live controls; otherwise they come from slot intObjIndex of the stored arrays. The path
        /// is drawn on g here only when the mouse is drawing or mintChangingcboFont is 1. Otherwise
        /// the caller gets the path and decides how to draw it.
        /// </summary>
        private void AddDrawOvalTextObject(ref GraphicsPath pathX, int RectX, int RectY, int RectWidth, int RectHeight, Point center, int intDrawingWithMouse, int intObjIndex)
        {
            // Scratch path that holds a single glyph, so each rotation below moves only that glyph
            // before it is copied into pathX.
            GraphicsPath pathCircle = new GraphicsPath();
            // Integer halves of the bounding box, so a width of 101 gives a horizontal radius of
            // 50.
            int radius_width = RectWidth / 2;
            int radius_height = RectHeight / 2;
            double l, c;
            double l2, c2;
            double l3, c3;
            double l4, c4;
            string mtmpOvalText1;
            string mtmpOvalText2;
            string mtmpOvalText3;
            string mtmpOvalText4;
            string tmpObjectText;
            int tmpFontSize1;
            int tmpFontSize2;
            int tmpFontSize3;
            int tmpFontSize4;
            int tmpFontSize;
            Font oFont1;
            Font oFont2;
            Font oFont3;
            Font oFont4;
            Font oFont;
            int tmpDrawEllipse = 0;
            int tmpObjIndex = 0;

            tmpObjIndex = intObjIndex;
            // Live mode reads the text boxes and combos. A non-numeric font size makes
            // Convert.ToInt32 throw, so the exception reaches the caller. The main font size here
            // comes from mintOvalTextFontSize, not from a text box.
            if (intDrawingWithMouse == 1)
            {
                mtmpOvalText1 = txtOvalText1.Text;
                mtmpOvalText2 = txtOvalText2.Text;
                mtmpOvalText3 = txtOvalText3.Text;
                mtmpOvalText4 = txtOvalText4.Text;
                tmpObjectText = txtMyTextToDraw.Text;
                tmpFontSize1 = Convert.ToInt32(txtOvalText1FontSize.Text);
                oFont1 = new Font(cboFont1.Text, (float)tmpFontSize1);
                tmpFontSize2 = Convert.ToInt32(txtOvalText2FontSize.Text);
                oFont2 = new Font(cboFont2.Text, (float)tmpFontSize2);
                tmpFontSize3 = Convert.ToInt32(txtOvalText3FontSize.Text);
                oFont3 = new Font(cboFont3.Text, (float)tmpFontSize3);
                tmpFontSize4 = Convert.ToInt32(txtOvalText4FontSize.Text);
                oFont4 = new Font(cboFont4.Text, (float)tmpFontSize4);
                tmpFontSize = mintOvalTextFontSize;
                oFont = new Font(cboFont.Text, tmpFontSize);
                if (chkDrawEllipse.Checked == true)
                    tmpDrawEllipse = 1;
                else
                    tmpDrawEllipse = 0;
            }
            else
            {
                // Stored mode reads every value from slot tmpObjIndex of the per-object arrays.
                mtmpOvalText1 = mstrObjectText1[tmpObjIndex];
                mtmpOvalText2 = mstrObjectText2[tmpObjIndex];
                mtmpOvalText3 = mstrObjectText3[tmpObjIndex];
                mtmpOvalText4 = mstrObjectText4[tmpObjIndex];
                tmpObjectText = mstrObjectText[tmpObjIndex];
                tmpFontSize1 = Convert.ToInt32(mintObjectFontSize1[tmpObjIndex]);
                tmpFontSize2 = Convert.ToInt32(mintObjectFontSize2[tmpObjIndex]);
                tmpFontSize3 = Convert.ToInt32(mintObjectFontSize3[tmpObjIndex]);
                tmpFontSize4 = Convert.ToInt32(mintObjectFontSize4[tmpObjIndex]);
                tmpFontSize = Convert.ToInt32(mintObjectFontSize[tmpObjIndex]);
                // A stored size of 0, such as one left by ClearObjectVariables, falls back to 20.
                // This is needed because a Font cannot be built with a zero size.
                if (tmpFontSize1 == 0)
                    tmpFontSize1 = 20;
                if (tmpFontSize2 == 0)
                    tmpFontSize2 = 20;
                if (tmpFontSize3 == 0)
                    tmpFontSize3 = 20;
                if (tmpFontSize4 == 0)
                    tmpFontSize4 = 20;
                if (tmpFontSize == 0)
                    tmpFontSize = 20;
                oFont1 = new Font(mstrObjectFontName1[tmpObjIndex], (float)tmpFontSize1);
                oFont2 = new Font(mstrObjectFontName2[tmpObjIndex], (float)tmpFontSize2);
                oFont3 = new Font(mstrObjectFontName3[tmpObjIndex], (float)tmpFontSize3);
                oFont4 = new Font(mstrObjectFontName4[tmpObjIndex], (float)tmpFontSize4);
                oFont = new Font(mstrObjectFontName[tmpObjIndex], tmpFontSize);
                tmpDrawEllipse = mintObjectDrawEllipse[tmpObjIndex];
            }

            // The outline uses the full bounding rectangle, while the text rings use the radii
            // derived from it.
            if (tmpDrawEllipse == 1)
                pathX.AddEllipse(RectX, RectY, RectWidth, RectHeight);

            // Each ring string is measured as a whole with the form-level Graphics g. Its height
            // later sets how far rings 1 and 3 sit from the ellipse.
            SizeF size1 = g.MeasureString(mtmpOvalText1, oFont1);
            SizeF size2 = g.MeasureString(mtmpOvalText2, oFont2);
            SizeF size3 = g.MeasureString(mtmpOvalText3, oFont3);
            SizeF size4 = g.MeasureString(mtmpOvalText4, oFont4);

            int txtWidthPixels1 = (int)size1.Width;
            int txtWidthPixels2 = (int)size2.Width;
            int txtWidthPixels3 = (int)size3.Width;
            int txtWidthPixels4 = (int)size4.Width;
            // Average width per character. For example, a measured width of 120 over 6 characters
            // gives 20. An empty string gives 0.
            int letterSpacePixels1 = 0;
            if (mtmpOvalText1.Length == 0)
                letterSpacePixels1 = 0;
            else 
                letterSpacePixels1 = txtWidthPixels1 / mtmpOvalText1.Length;
            int letterSpacePixels2 = 0;
            if (mtmpOvalText2.Length == 0)
                letterSpacePixels2 = 0;
            else
                letterSpacePixels2 = txtWidthPixels2 / mtmpOvalText2.Length;
            int letterSpacePixels3 = 0;
            if (mtmpOvalText3.Length == 0)
                letterSpacePixels3 = 0;
            else
                letterSpacePixels3 = txtWidthPixels3 / mtmpOvalText3.Length;
            int letterSpacePixels4 = 0;
            if (mtmpOvalText4.Length == 0)
                letterSpacePixels4 = 0;
            else
                letterSpacePixels4 = txtWidthPixels4 / mtmpOvalText4.Length;
            // Approximate perimeter: 2π times half the length of the radii's hypotenuse. Radii 60
            // and 80 give √10000 = 100, halved to 50, so the result is about 314.16.
            double circumference = 2.0f * Math.PI * (Math.Sqrt((double)(radius_width * radius_width + radius_height * radius_height)) / 2.0f);

            // Number of character slots around a ring, at least 1. For example, 314.16 / 20 =
            // 15.7, truncated to 15. An empty text gives a zero divisor here, but its ring loop
            // below is skipped by the empty-string check, so that step value is never used.
            int textstepsize1 = Math.Max(1, (int)(circumference / letterSpacePixels1));
            int textstepsize2 = Math.Max(1, (int)(circumference / letterSpacePixels2));
            int textstepsize3 = Math.Max(1, (int)(circumference / letterSpacePixels3));
            int textstepsize4 = Math.Max(1, (int)(circumference / letterSpacePixels4));

            Pen pen = new Pen(Color.Black, 1);

            // pathText is a shared field, so it is reset here to keep the previous object's
            // centered text out of this path.
            pathText.Reset();
            // The main text is centered on both axes at center. It uses the family stored at the
            // object index in both modes, the form-level FontStyle and the main font size.
            if (tmpObjectText != "")
            {
                StringFormat StringFormat1 = new StringFormat(StringFormatFlags.NoClip);
                StringFormat stringFormat = new StringFormat(StringFormat1);
                stringFormat.LineAlignment = StringAlignment.Center;
                stringFormat.Alignment = StringAlignment.Center;
                pathText.AddString(tmpObjectText, mstrObjectFontFamily[tmpObjIndex],
                                 (int)FontStyle, tmpFontSize, new Point(center.X, center.Y), stringFormat);
                pathX.AddPath(pathText, false);
            }

            // Ring 1 sits outside the ellipse, pushed out by 0.8 of the glyph height. A height of
            // 30 adds 24 to both radii.
            if (mtmpOvalText1 != "")
            {
                l = radius_width + (int)(size1.Height * 0.8);
                c = radius_height + (int)(size1.Height * 0.8);
                // From here tmpObjIndex is reused as the character counter; the object index is
                // not read again below.
                tmpObjIndex = 0;
                for (tmpObjIndex = 0; tmpObjIndex < mtmpOvalText1.Length; tmpObjIndex++)
                {

                    // A space adds no glyph, but its index still advances, so it leaves one empty
                    // slot on the ring.
                    string a = new string(mtmpOvalText1[tmpObjIndex], 1);
                    if (a == " ") continue;
                    string s = new string(mtmpOvalText1[tmpObjIndex], 1);
                    if (s == " ") continue;

                    // Slot angle in turns is (t1 + i) / step − 0.25, which centers the text on the
                    // top of the ellipse, since y grows downward on screen. For example, with step
                    // 15 and length 6, t1 is 12, so the first glyph sits at 0.55 turn (198°). Each
                    // next glyph moves 24° clockwise, and 270° is the top.
                    int t1 = textstepsize1 - mtmpOvalText1.Length / 2;
                    double angle1 = ((double)((double)(t1 + tmpObjIndex) / (double)textstepsize1) - 0.25f) * (2 * Math.PI);
                    double angle2 = ((double)((double)(t1 + tmpObjIndex + 1) / (double)textstepsize1) - 0.25f) * (2 * Math.PI);

                    // Glyph anchor and the next slot's point, both on an ellipse with radii l and
                    // c.
                    int x1 = (int)(center.X + (Math.Cos(angle1) * l));
                    int y1 = (int)(center.Y + (Math.Sin(angle1) * c));
                    int x2 = (int)(center.X + (Math.Cos(angle2) * l));
                    int y2 = (int)(center.Y + (Math.Sin(angle2) * c));

                    // The tangent is taken from the chord to the next slot. Atan gives only −90°
                    // to 90°, so glyphs are turned along the curve without telling its two
                    // directions apart. When x2 equals x1 and y differs, the division gives an
                    // infinity and Atan returns ±90°.
                    double kat2o = Math.Atan((double)(y2 - y1) / (double)(x2 - x1));
                    float angle3 = (float)RadianToDegree(kat2o);
                    // The glyph uses the global mFontFamily[1], set by cboFont1's handler, rather
                    // than oFont1, and is sized by the ring's font size.
                    pathCircle.AddString(s, mFontFamily[1],
                                        (int)FontStyle, (int)tmpFontSize1, new Point(x1, y1),
                                        StringFormat.GenericDefault);
                    Matrix matrix1 = new Matrix();
                    Point pt1 = new Point(x1, y1);
                    // The rotation is about the glyph's own anchor, so the glyph turns in place on
                    // the ring.
                    matrix1.RotateAt(angle3, pt1);
                    matrix1.Translate(0f, 0f, MatrixOrder.Append);
                    pathCircle.Transform(matrix1);
                    // The rotated glyph is copied into pathX, then the scratch path is cleared for
                    // the next character.
                    pathX.AddPath(pathCircle, false);
                    pathCircle.Reset();

                }
            }
            // Ring 2 runs just inside the ellipse line, 2 pixels in, with the same top-centered
            // clockwise placement as ring 1.
            if (mtmpOvalText2 != "")
            {
                l2 = radius_width - 2;
                c2 = radius_height - 2;
                tmpObjIndex = 0;
                for (tmpObjIndex = 0; tmpObjIndex < mtmpOvalText2.Length; tmpObjIndex++)
                {
                    string a = new string(mtmpOvalText2[tmpObjIndex], 1);
                    if (a == " ") continue;
                    string s = new string(mtmpOvalText2[tmpObjIndex], 1);
                    if (s == " ") continue;

                    int t2 = textstepsize2 - mtmpOvalText2.Length / 2;
                    double angle21 = ((double)((double)(t2 + tmpObjIndex) / (double)textstepsize2) - 0.25f) * (2 * Math.PI);
                    double angle22 = ((double)((double)(t2 + tmpObjIndex + 1) / (double)textstepsize2) - 0.25f) * (2 * Math.PI);

                    int x21 = (int)(center.X + (Math.Cos(angle21) * l2));
                    int y21 = (int)(center.Y + (Math.Sin(angle21) * c2));
                    int x22 = (int)(center.X + (Math.Cos(angle22) * l2));
                    int y22 = (int)(center.Y + (Math.Sin(angle22) * c2));

                    double kat2o2 = Math.Atan((double)(y22 - y21) / (double)(x22 - x21));
                    float angle23 = (float)RadianToDegree(kat2o2);
                    pathCircle.AddString(s, mFontFamily[2],
                                        (int)FontStyle, (int)tmpFontSize2, new Point(x21, y21),
                                        StringFormat.GenericDefault);
                    Matrix matrix1 = new Matrix();
                    Point pt1 = new Point(x21, y21);
                    matrix1.RotateAt(angle23, pt1);
                    matrix1.Translate(0f, 0f, MatrixOrder.Append);
                    pathCircle.Transform(matrix1);
                    pathX.AddPath(pathCircle, false);
                    pathCircle.Reset();
                }
            }

            // Ring 3 sits inside the ellipse by 0.8 of its glyph height and runs along the bottom.
            if (mtmpOvalText3 != "")
            {
                l3 = radius_width - (Int32)(size3.Height * 0.8);
                c3 = radius_height - (Int32)(size3.Height * 0.8);
                tmpObjIndex = 0;
                for (tmpObjIndex = 0; tmpObjIndex < mtmpOvalText3.Length; tmpObjIndex++)
                {
                    string a = new string(mtmpOvalText3[tmpObjIndex], 1);
                    if (a == " ") continue;
                    string s = new string(mtmpOvalText3[tmpObjIndex], 1);
                    if (s == " ") continue;

                    // The start slot centers the text on the bottom, 0.25 turn (90°), and angles
                    // decrease so the text reads left to right. For example, with step 15 and
                    // length 6, t3 = 7 + 3 = 10. The first glyph is at 10/15 − 0.25 ≈ 0.417 turn
                    // (150°), and each next one is 24° less.
                    int t3 = textstepsize3 / 2 + mtmpOvalText3.Length / 2;
                    double angle31 = ((double)((double)(t3 - tmpObjIndex) / (double)textstepsize3) - 0.25f) * (2 * Math.PI);
                    double angle32 = ((double)((double)(t3 - tmpObjIndex - 1) / (double)textstepsize3) - 0.25f) * (2 * Math.PI);

                    int x31 = (int)(center.X + (Math.Cos(angle31) * l3));
                    int y31 = (int)(center.Y + (Math.Sin(angle31) * c3));
                    int x32 = (int)(center.X + (Math.Cos(angle32) * l3));
                    int y32 = (int)(center.Y + (Math.Sin(angle32) * c3));

                    double kat2o3 = Math.Atan((double)(y32 - y31) / (double)(x32 - x31));
                    float angle33 = (float)RadianToDegree(kat2o3);
                    pathCircle.AddString(s, mFontFamily[3],
                                        (int)FontStyle, (int)tmpFontSize3, new Point(x31, y31),
                                        StringFormat.GenericDefault);
                    Matrix matrix1 = new Matrix();
                    Point pt1 = new Point(x31, y31);
                    matrix1.RotateAt(angle33, pt1);
                    matrix1.Translate(0f, 0f, MatrixOrder.Append);
                    pathCircle.Transform(matrix1);
                    pathX.AddPath(pathCircle, false);
                    pathCircle.Reset();
                }
            }

            // Ring 4 runs just outside the line by 2 pixels, with the same bottom placement as
            // ring 3.
            if (mtmpOvalText4 != "")
            {
                l4 = radius_width + 2;
                c4 = radius_height + 2;
                tmpObjIndex = 0;
                for (tmpObjIndex = 0; tmpObjIndex < mtmpOvalText4.Length; tmpObjIndex++)
                {
                    string a = new string(mtmpOvalText4[tmpObjIndex], 1);
                    if (a == " ") continue;
                    string s = new string(mtmpOvalText4[tmpObjIndex], 1);
                    if (s == " ") continue;

                    int t4 = textstepsize4 / 2 + mtmpOvalText4.Length / 2;
                    double angle41 = ((double)((double)(t4 - tmpObjIndex) / (double)textstepsize4) - 0.25f) * (2 * Math.PI);
                    double angle42 = ((double)((double)(t4 - tmpObjIndex - 1) / (double)textstepsize4) - 0.25f) * (2 * Math.PI);

                    int x41 = (int)(center.X + (Math.Cos(angle41) * l4));
                    int y41 = (int)(center.Y + (Math.Sin(angle41) * c4));
                    int x42 = (int)(center.X + (Math.Cos(angle42) * l4));
                    int y42 = (int)(center.Y + (Math.Sin(angle42) * c4));

                    double kat2o4 = Math.Atan((double)(y42 - y41) / (double)(x42 - x41));
                    float angle43 = (float)RadianToDegree(kat2o4);

                    pathCircle.AddString(s, mFontFamily[4],
                                        (int)FontStyle, (int)tmpFontSize4, new Point(x41, y41),
                                        StringFormat.GenericDefault);
                    Matrix matrix1 = new Matrix();
                    Point pt1 = new Point(x41, y41);
                    matrix1.RotateAt(angle43, pt1);
                    matrix1.Translate(0f, 0f, MatrixOrder.Append);
                    pathCircle.Transform(matrix1);
                    pathX.AddPath(pathCircle, false);
                    pathCircle.Reset();
                }
            }
            // mintChangingcboFont is 1 while cboFont_SelectedIndexChanged runs its redraw, so
            // paths built during that redraw are drawn here as well.
            if ((intDrawingWithMouse == 1) || (mintChangingcboFont == 1))
            {
                g.DrawPath(pen, pathX);
            }

            return;
        }

        /// <summary>
        /// Degrees to radians; for example, 180 gives π.
        /// </summary>
        double DegreeToRadian(double angle)
        {
            return Math.PI * angle / 180.0;
        }

        /// <summary>
        /// Radians to degrees, used for glyph rotation; for example, π/4 gives 45.
        /// </summary>
        double RadianToDegree(double angle)
        {
            return angle * (180.0 / Math.PI);
        }

        /// <summary>
        /// Adds every .ttf file in mstrAppFontsDir to mAppFonts and lists the new families in all
        /// five font combos. It then copies the families and their names into mFontFamilyAll and
        /// mstrAppFontFamFontNames. If the directory is missing, nothing is added. The ring
        /// handlers rely on these app fonts occupying the first mintNumberOfAppFonts combo entries.
        /// </summary>
        private void LoadAppFonts()
        {
            if (!System.IO.Directory.Exists(mstrAppFontsDir)) return;
            string[] filesChar = System.IO.Directory.GetFiles(mstrAppFontsDir, "*.ttf");
            Int32 j;
            String s;
            String s1;
            Int32 n1;
            // GetUpperBound(0) + 1 equals the file count; with no files the loop does not run.
            n1 = filesChar.GetUpperBound(0) + 1;
            for (j = 0; j < n1; j++)
            {
                s = Path.GetFileName(filesChar[j]);
                // The combo entry shows the file name without its extension, which can differ from
                // the family's own name.
                s1 = Path.GetFileNameWithoutExtension(filesChar[j]);
                // A file of a family that is already in the collection (its bold, for example)
                // adds no family, so it gets no entry.
                mAppFonts.AddFontFile(filesChar[j]);
                // This test assumes mintNumberOfAppFonts equals the family count before each file
                // is added. It must therefore start at the collection's count when this method
                // runs.
                if (mAppFonts.Families.Length == mintNumberOfAppFonts) continue;
                cboFont.Items.Add(s1);
                cboFont1.Items.Add(s1);
                cboFont2.Items.Add(s1);
                cboFont3.Items.Add(s1);
                cboFont4.Items.Add(s1);
                mintNumberOfAppFonts = mintNumberOfAppFonts + 1;
            }
            // Families[j] is copied to slot j for each entry, the family that the entry's file
            // added.
            for (j = 0; j < mintNumberOfAppFonts; j++)
            {
                mFontFamilyAll[j] = mAppFonts.Families[j];
                // The family name is kept in the same slot as its family.
                String s2 = mAppFonts.Families[j].Name;
                mstrAppFontFamFontNames[j] = s2;
            }
        }

        /// <summary>
        /// Applies the main font combo. With Control held, the four ring combos get the same index
        /// while mintSkipRedraw is 1. Their handlers then set their fonts and selected objects but
        /// skip their own redraws, and Set5TextBoxFonts runs once afterwards. With no selection
        /// mode active the method stops after that. Otherwise it rebuilds the style and size,
        /// stores the family and name on each selected text or oval-text object (types 1 and 6),
        /// and redraws.
        /// </summary>
        private void cboFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index −1 means the selection was cleared; there is nothing to apply.
            if (cboFont.SelectedIndex == -1) return;
            FontName = cboFont.Text.ToString();
            if (mintControlKeyDown == 1)
            {
                mintSkipRedraw = 1;
                cboFont1.SelectedIndex = cboFont.SelectedIndex;
                cboFont2.SelectedIndex = cboFont.SelectedIndex;
                cboFont3.SelectedIndex = cboFont.SelectedIndex;
                cboFont4.SelectedIndex = cboFont.SelectedIndex;
                mintSkipRedraw = 0;
                Set5TextBoxFonts();
            }
            if (mintSelectedMode == 0) return;
            mintChangingcboFont = 1;

            // Style bits follow System.Drawing.FontStyle: Bold 1, Italic 2, Underline 4, Strikeout
            // 8. Bold plus underline gives 5.
            FontStyle = 0;
            if (chkBold.Checked == true) FontStyle++;
            if (chkItalic.Checked == true) FontStyle += 2;
            if (chkUnderline.Checked == true) FontStyle += 4;
            if (chkStrikeout.Checked == true) FontStyle += 8;
            // A non-numeric size makes Convert.ToInt32 throw.
            FontSize = Convert.ToInt32(txtFontSize.Text);
            Int32 u;
            Int32 v;
            for (u = 0; u < mintSelectedObjectCount; u++)
            {
                v = mintSelectedObjectList[u];
                if ((mintObjectType[v] == 1) || (mintObjectType[v] == 6))
                {
                    // mFontFamilyAll is indexed by the combo position, so the combo entries and
                    // that array must stay in the same order.
                    mstrObjectFontFamily[v] = mFontFamilyAll[cboFont.SelectedIndex];
                    mstrObjectFontName[v] = cboFont.Text;
                }
            }
            // When a caller holds mintSkipRedraw at 1, the method returns before redrawing, and
            // mintChangingcboFont stays 1.
            if (mintSkipRedraw == 1) return;
            picDraw.Invalidate();
            // No redraw runs while the form is loading.
            if (mintFormLoading == 0)
                RedrawAllObjectsInRedAndBlack();
            mintChangingcboFont = 0;
        }


        /// <summary>
        /// Picks the family for ring 1: an app font by combo position when the index falls in the
        /// app-font range, else an installed family by name. That family is global, so ring 1 of
        /// every oval object is drawn with it. The name is written to every selected object
        /// whatever its type, and is used only to measure the ring text. Nothing changes while a
        /// drawing is loading.
        /// </summary>
        private void cboFont1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mintDrawingLoading == 1) return;
            if (cboFont1.SelectedIndex == -1) return;
            if (cboFont1.SelectedIndex < mintNumberOfAppFonts)
                mFontFamily[1] = mAppFonts.Families[cboFont1.SelectedIndex];
            else
                mFontFamily[1] = new FontFamily(cboFont1.Text);
            Int32 u;
            Int32 v;
            for (u = 0; u < mintSelectedObjectCount; u++)
            {
                v = mintSelectedObjectList[u];
                mstrObjectFontName1[v] = cboFont1.Text;
            }
            if (mintSkipRedraw == 1) return;
            if (mintFormLoading == 0)
                RedrawAllObjectsInRedAndBlack();
        }

        /// <summary>
        /// Same as cboFont1's handler, for ring 2's global family and the selected objects' second
        /// font name.
        /// </summary>
        private void cboFont2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mintDrawingLoading == 1) return;
            if (cboFont2.SelectedIndex == -1) return;
            if (cboFont2.SelectedIndex < mintNumberOfAppFonts)
                mFontFamily[2] = mAppFonts.Families[cboFont2.SelectedIndex];
            else
                mFontFamily[2] = new FontFamily(cboFont2.Text);
            Int32 u;
            Int32 v;
            for (u = 0; u < mintSelectedObjectCount; u++)
            {
                v = mintSelectedObjectList[u];
                mstrObjectFontName2[v] = cboFont2.Text;
            }
            if (mintSkipRedraw == 1) return;
            if (mintFormLoading == 0)
                RedrawAllObjectsInRedAndBlack();
        }


        /// <summary>
        /// Same as cboFont1's handler, for ring 3's global family and third font name.
        /// </summary>
        private void cboFont3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mintDrawingLoading == 1) return;
            if (cboFont3.SelectedIndex == -1) return;
            if (cboFont3.SelectedIndex < mintNumberOfAppFonts)
                mFontFamily[3] = mAppFonts.Families[cboFont3.SelectedIndex];
            else
                mFontFamily[3] = new FontFamily(cboFont3.Text);
            Int32 u;
            Int32 v;
            for (u = 0; u < mintSelectedObjectCount; u++)
            {
                v = mintSelectedObjectList[u];
                mstrObjectFontName3[v] = cboFont3.Text;
            }
            if (mintSkipRedraw == 1) return;
            if (mintFormLoading == 0)
                RedrawAllObjectsInRedAndBlack();
        }


        /// <summary>
        /// Same as cboFont1's handler, for ring 4's global family and fourth font name.
        /// </summary>
        private void cboFont4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mintDrawingLoading == 1) return;
            if (cboFont4.SelectedIndex == -1) return;
            if (cboFont4.SelectedIndex < mintNumberOfAppFonts)
                mFontFamily[4] = mAppFonts.Families[cboFont4.SelectedIndex];
            else
                mFontFamily[4] = new FontFamily(cboFont4.Text);
            Int32 u;
            Int32 v;
            for (u = 0; u < mintSelectedObjectCount; u++)
            {
                v = mintSelectedObjectList[u];
                mstrObjectFontName4[v] = cboFont4.Text;
            }
            if (mintSkipRedraw == 1) return;
            if (mintFormLoading == 0)
                RedrawAllObjectsInRedAndBlack();
        }
        /// <summary>
        /// Sends the speed first, as a G-code S word, then M3 to start the spindle, with a 100 ms
        /// pause between. The speed text is parsed as a double and printed back, so "1200.0" is
        /// sent as "S 1200".
        /// </summary>
        private void btnSpindleOn_Click(object sender, EventArgs e)
        {
            txtCommand.Text = "S " + Convert.ToString(Convert.ToDouble(txtSpindleSpeed.Text));
            ProcessGCodeCommandThenSend(txtCommand.Text);
            wait(100);
            txtCommand.Text = "M3";
            ProcessGCodeCommandThenSend(txtCommand.Text);
        }

        /// <summary>
        /// Copies one object's stored fields into the editing controls. Shared fields are filled
        /// for every type, and type-specific boxes for types 1, 4, 6 and 7. It does nothing when
        /// there are no objects. An index of −1 shows slot 0 as a type 1 object.
        /// </summary>
        private void SetTextBoxesToObjectType(Int32 mintObjectIndex)
        {
            if (mintObjectCount == 0) return;

            Int32 mintTmpObjType;
            Int32 mintTmpObjIndex;

            mintTmpObjIndex = mintObjectIndex;
            if (mintObjectIndex == -1)
            {
                mintObjectIndex = 0;
                mintTmpObjIndex = 0;
                mintTmpObjType = 1;
            }
            else
                mintTmpObjType = mintObjectType[mintObjectIndex];

            // When −1 was passed, the index box shows 0 because the parameter was overwritten
            // above.
            txtObjIndex.Text = mintObjectIndex.ToString();
            txtObjCount.Text = mintObjectCount.ToString();
            txtObjX.Text = Convert.ToString(mintObjX1[mintTmpObjIndex]);
            txtObjY.Text = Convert.ToString(mintObjY1[mintTmpObjIndex]);
            txtObjX2.Text = Convert.ToString(mintObjX2[mintTmpObjIndex]);
            txtObjY2.Text = Convert.ToString(mintObjY2[mintTmpObjIndex]);
            txtObjWidth.Text = Convert.ToString(mintObjRect[mintTmpObjIndex].Width);
            txtObjHeight.Text = Convert.ToString(mintObjRect[mintTmpObjIndex].Height);
            txtObjRotateDegrees.Text = Convert.ToString(mfltObjRotateDegrees[mintTmpObjIndex]);

            if ((mintTmpObjType == 1) || (mintTmpObjType == 6))
            {
                // The text box is filled only for a single selection, so text typed for a
                // multi-selection is kept.
                if (mintSelectedObjectCount == 1)
                    txtMyTextToDraw.Text = mstrObjectText[mintTmpObjIndex];
                cboFont.Text = mstrObjectFontName[mintTmpObjIndex];
                txtFontSize.Text = Convert.ToString(mintObjectFontSize[mintTmpObjIndex]);
                Int32 FontStyle1;
                FontStyle1 = mintObjectFontStyle[mintTmpObjIndex];
                chkStrikeout.Checked = false;
                chkUnderline.Checked = false;
                chkItalic.Checked = false;
                chkBold.Checked = false;
                // Decodes the style bitmask from the highest bit down. For example, 13 is 8 + 4 +
                // 1, which checks Strikeout, Underline and Bold.
                if (FontStyle1 >= 8)
                {
                    chkStrikeout.Checked = true;
                    FontStyle1 = FontStyle1 - 8;
                }
                if (FontStyle1 >= 4)
                {
                    chkUnderline.Checked = true;
                    FontStyle1 = FontStyle1 - 4;
                }
                if (FontStyle1 >= 2)
                {
                    chkItalic.Checked = true;
                    FontStyle1 = FontStyle1 - 2;
                }
                if (FontStyle1 >= 1)
                {
                    chkBold.Checked = true;
                }
            }

            if (mintTmpObjType == 1)
            {
                txtArcStartAngle.Text = Convert.ToString(mintObjArcStartAngle[mintTmpObjIndex]);
                txtArcSweepAngle.Text = Convert.ToString(mintObjArcSweepAngle[mintTmpObjIndex]);
                if (mintObjectFlipX[mintTmpObjIndex] == 1)
                    chkFlipX.Checked = true;
                else
                    chkFlipX.Checked = false;
                if (mintObjectFlipY[mintTmpObjIndex] == 1)
                    chkFlipY.Checked = true;
                else
                    chkFlipY.Checked = false;
                if (mintObjectMirror[mintTmpObjIndex] == 1)
                    chkMirror.Checked = true;
                else
                    chkMirror.Checked = false;
            }
            if (mintTmpObjType == 4)
            {
                txtArcStartAngle.Text = Convert.ToString(mintObjArcStartAngle[mintTmpObjIndex]);
                txtArcSweepAngle.Text = Convert.ToString(mintObjArcSweepAngle[mintTmpObjIndex]);
            }
            if (mintTmpObjType == 6)
            {
                txtOvalText1FontSize.Text =
                    Convert.ToString(mintObjectFontSize1[mintTmpObjIndex]);
                txtOvalText2FontSize.Text =
                    Convert.ToString(mintObjectFontSize2[mintTmpObjIndex]);
                txtOvalText3FontSize.Text =
                    Convert.ToString(mintObjectFontSize3[mintTmpObjIndex]);
                txtOvalText4FontSize.Text =
                    Convert.ToString(mintObjectFontSize4[mintTmpObjIndex]);
                txtOvalText1.Text = Convert.ToString(mstrObjectText1[mintTmpObjIndex]);
                txtOvalText2.Text = Convert.ToString(mstrObjectText2[mintTmpObjIndex]);
                txtOvalText3.Text = Convert.ToString(mstrObjectText3[mintTmpObjIndex]);
                txtOvalText4.Text = Convert.ToString(mstrObjectText4[mintTmpObjIndex]);
                // The ring combos' handlers check mintSkipRedraw, so setting their text here does
                // not trigger redraws partway through filling the controls.
                mintSkipRedraw = 1;
                cboFont1.Text =
                   Convert.ToString(mstrObjectFontName1[mintTmpObjIndex]);
                cboFont2.Text =
                   Convert.ToString(mstrObjectFontName2[mintTmpObjIndex]);
                cboFont3.Text =
                   Convert.ToString(mstrObjectFontName3[mintTmpObjIndex]);
                cboFont4.Text =
                   Convert.ToString(mstrObjectFontName4[mintTmpObjIndex]);
                mintSkipRedraw = 0;
                if (mintObjectDrawEllipse[mintTmpObjIndex] == 1)
                    chkDrawEllipse.Checked = true;
                else
                    chkDrawEllipse.Checked = false;
            }
            // Type 7 fills the corner boxes from mintObjectXCut and mintObjectYCut.
            if (mintTmpObjType == 7)
            {
                txtRoundedRectCornerWidth.Text = Convert.ToString(mintObjectXCut[mintTmpObjIndex]);
                txtRoundedRectCornerHeight.Text = Convert.ToString(mintObjectYCut[mintTmpObjIndex]);
            }
        }

        /// <summary>
        /// Steps back one action. mintObjectActionNumOfObjAdded holds how many objects each action
        /// added, and the object count is recomputed as the sum over the remaining active actions.
        /// Later objects stay in the arrays, so redo can bring them back. For example, actions
        /// adding 1, 3 and 2 with 3 active give 6 objects; undo leaves 2 active, giving 4 objects
        /// and index 3. The whole drawing is then rebuilt and redrawn, and the selection is
        /// cleared.
        /// </summary>
        private void btnUndo_Click(object sender, EventArgs e)
        {
            Pen pen = new Pen(Color.Black, 1);

            if (mintObjectActiveActionCount >= 1)
            {
                mintObjectActiveActionCount--;
                mintObjectActionIndex = mintObjectActiveActionCount - 1;
                Int32 mintTmpActiveObjectCount = 0;
                for (Int32 mintTmpObjectReaction = 0;
                   mintTmpObjectReaction < mintObjectActiveActionCount; mintTmpObjectReaction++)
                {
                    mintTmpActiveObjectCount = mintTmpActiveObjectCount
                                        + mintObjectActionNumOfObjAdded[mintTmpObjectReaction];
                }
                mintObjectCount = mintTmpActiveObjectCount;
                mintObjectIndex = mintObjectCount - 1;
                txtObjCount.Text = mintObjectCount.ToString();
                txtObjIndex.Text = mintObjectIndex.ToString();
                // The path is rebuilt from scratch so the objects past the new count are left out.
                path.Reset();
                GetAllObjectGraphics(ref path);
                g.Clear(BackColor);
                g.DrawPath(pen, path);
                bmppicDraw = (Bitmap)picDraw.Image;
                picDraw.Image = bmppicDraw;
            }
            mintSelectedObjectCount = 0;
            mintSelectedMode = 0;
            if(mintObjectCount <= 0)
            {
                mintNonSelectedObjectCount = 0;
                mintSelectedObjectCount = 0;
                mintSelectedMode = 0;
            }
            // Selection mode is turned back on only when draw mode is 15.
            if (mintDrawMode != 15)
            {
                mintSelectedMode = 0;
                return;
            }
            mintSelectedMode = 1;
        }

        /// <summary>
        /// Reapplies one undone action when any remain, using the same count recomputation and full
        /// redraw as undo. Unlike undo, it leaves the selection state as it was.
        /// </summary>
        private void btnRedo_Click(object sender, EventArgs e)
        {
            Pen pen = new Pen(Color.Black, 1);
            if (mintObjectActiveActionCount < mintObjectActionCount)
            {
                mintObjectActiveActionCount++;
                mintObjectActionIndex = mintObjectActiveActionCount - 1;
                Int32 mintTmpActiveObjectCount = 0;
                for (Int32 mintTmpObjectReaction = 0;
                   mintTmpObjectReaction < mintObjectActiveActionCount; mintTmpObjectReaction++)
                {
                    mintTmpActiveObjectCount = mintTmpActiveObjectCount
                                        + mintObjectActionNumOfObjAdded[mintTmpObjectReaction];
                }
                mintObjectCount = mintTmpActiveObjectCount;
                mintObjectIndex = mintObjectCount - 1;
                txtObjCount.Text = mintObjectCount.ToString();
                txtObjIndex.Text = mintObjectIndex.ToString();
                path.Reset();
                GetAllObjectGraphics(ref path);
                g.Clear(BackColor);
                g.DrawPath(pen, path);
                bmppicDraw = (Bitmap)picDraw.Image;
                picDraw.Image = bmppicDraw;
            }
        }

        /// <summary>
        /// Copies every per-object field from slot intFromObjectIndex into the last slot. When
        /// intAddNewObject is 1 the count grows first, so the copy fills a new slot: a count of 5
        /// becomes 6 and slot 5 is written. Otherwise the current last slot is overwritten. At
        /// mintMaxObjectCount the method returns without copying, even when no slot would be added.
        /// </summary>
        private void CopyObject(int intFromObjectIndex, int intAddNewObject)
        {
            if (mintObjectCount >= mintMaxObjectCount) return;
            if (intAddNewObject == 1)
                mintObjectCount++;
            Int32 tmpObjectIndex = mintObjectCount - 1;
            int intFromObjectIndex1 = intFromObjectIndex;

            mintObjectType[tmpObjectIndex] = mintObjectType[intFromObjectIndex1];


            mstrObjectFontName[tmpObjectIndex] = mstrObjectFontName[intFromObjectIndex1];
            mstrObjectText[tmpObjectIndex] = mstrObjectText[intFromObjectIndex1];
            mstrObjectFontFamily[tmpObjectIndex] = mstrObjectFontFamily[intFromObjectIndex1];
            mstrObjectForeColor[tmpObjectIndex] = mstrObjectForeColor[intFromObjectIndex1];
            mintObjectFontStyle[tmpObjectIndex] = mintObjectFontStyle[intFromObjectIndex1];
            mintObjectFontSize[tmpObjectIndex] = mintObjectFontSize[intFromObjectIndex1];

            mstrObjectText1[tmpObjectIndex] = mstrObjectText1[intFromObjectIndex1];
            mstrObjectText2[tmpObjectIndex] = mstrObjectText2[intFromObjectIndex1];
            mstrObjectText3[tmpObjectIndex] = mstrObjectText3[intFromObjectIndex1];
            mstrObjectText4[tmpObjectIndex] = mstrObjectText4[intFromObjectIndex1];

            mstrObjectFontName1[tmpObjectIndex] = mstrObjectFontName1[intFromObjectIndex1];
            mstrObjectFontName2[tmpObjectIndex] = mstrObjectFontName2[intFromObjectIndex1];
            mstrObjectFontName3[tmpObjectIndex] = mstrObjectFontName3[intFromObjectIndex1];
            mstrObjectFontName4[tmpObjectIndex] = mstrObjectFontName4[intFromObjectIndex1];

            mintObjectFontSize1[tmpObjectIndex] = mintObjectFontSize1[intFromObjectIndex1];
            mintObjectFontSize2[tmpObjectIndex] = mintObjectFontSize2[intFromObjectIndex1];
            mintObjectFontSize3[tmpObjectIndex] = mintObjectFontSize3[intFromObjectIndex1];
            mintObjectFontSize4[tmpObjectIndex] = mintObjectFontSize4[intFromObjectIndex1];

            mintObjectDrawEllipse[tmpObjectIndex] = mintObjectDrawEllipse[intFromObjectIndex1];
            mintObjectFlipX[tmpObjectIndex] = mintObjectFlipX[intFromObjectIndex1];
            mintObjectFlipY[tmpObjectIndex] = mintObjectFlipY[intFromObjectIndex1];
            mintObjectMirror[tmpObjectIndex] = mintObjectMirror[intFromObjectIndex1];

            mintObjX1[tmpObjectIndex] = mintObjX1[intFromObjectIndex1];
            mintObjY1[tmpObjectIndex] = mintObjY1[intFromObjectIndex1];
            mintObjX2[tmpObjectIndex] = mintObjX2[intFromObjectIndex1];
            mintObjY2[tmpObjectIndex] = mintObjY2[intFromObjectIndex1];
            mintObjRect[tmpObjectIndex] = mintObjRect[intFromObjectIndex1];
            mintObjCenter[tmpObjectIndex] = mintObjCenter[intFromObjectIndex1];
            mfltObjRotateDegrees[tmpObjectIndex] = mfltObjRotateDegrees[intFromObjectIndex1];
            mptObjRotateAtPoint[tmpObjectIndex] = mptObjRotateAtPoint[intFromObjectIndex1];

            mintObjArcStartAngle[tmpObjectIndex] = mintObjArcStartAngle[intFromObjectIndex1];
            mintObjArcSweepAngle[tmpObjectIndex] = mintObjArcSweepAngle[intFromObjectIndex1];
            mintObjectXCut[tmpObjectIndex] = mintObjectXCut[intFromObjectIndex1];
            mintObjectYCut[tmpObjectIndex] = mintObjectYCut[intFromObjectIndex1];
            mintObjX3[tmpObjectIndex] = mintObjX3[intFromObjectIndex1];
            mintObjY3[tmpObjectIndex] = mintObjY3[intFromObjectIndex1];
            mintObjX4[tmpObjectIndex] = mintObjX4[intFromObjectIndex1];
            mintObjY4[tmpObjectIndex] = mintObjY4[intFromObjectIndex1];

            mfltarrGearRadius[tmpObjectIndex] = mfltarrGearRadius[intFromObjectIndex1];
            mfltarrGearsAxleRadius[tmpObjectIndex] = mfltarrGearsAxleRadius[intFromObjectIndex1];
            mfltarrGearToothLength[tmpObjectIndex] = mfltarrGearToothLength[intFromObjectIndex1];
            mintarrGearsTeeth[tmpObjectIndex] = mintarrGearsTeeth[intFromObjectIndex1];

        }


        /// <summary>
        /// Resets a subset of one slot's fields to empty, zero, null or black, and also zeroes the
        /// form-level FontStyle and FontSize. Fields not named here, such as the ring texts,
        /// rectangle and rotation, keep their values. A font size of 0 left here makes
        /// AddDrawOvalTextObject fall back to 20.
        /// </summary>
        private void ClearObjectVariables(int intObjectIndex)
        {
            int ti = intObjectIndex;
            mstrObjectFontName[ti] = "";
            FontStyle = 0;
            FontSize = 0;
            mstrObjectText[ti] = "";
            mstrObjectFontFamily[ti] = null;
            mstrObjectForeColor[ti] = Color.Black;
            mintObjectFontStyle[ti] = 0;
            mintObjectFontSize[ti] = 0;
            mintObjX1[ti] = 0;
            mintObjY1[ti] = 0;
            mintObjX2[ti] = 0;
            mintObjY2[ti] = 0;
            mintObjectFlipX[ti] = 0;
            mintObjectMirror[ti] = 0;
            mintObjectFlipY[ti] = 0;
            mintObjArcStartAngle[ti] = 0;
            mintObjArcSweepAngle[ti] = 0;
        }
        #endregion


    }
}
