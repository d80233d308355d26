using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxneRio
{
    public partial class frmMain
    {
        // The font sampler shows the fonts of cboFont in rows of this many cells, each cell this
        // many pixels tall, in the order of cboFont's items: app fonts first, then installed ones.
        private const int mintFontSamplerColumnCount = 4;
        private const int mintFontSamplerRowHeight = 40;

        /// <summary>
        /// Opens the font sampler over the drawing, or closes it when it is open. Each font of
        /// cboFont is drawn by name in its own face; picFonts_MouseDown picks one and
        /// VScrollBar1 scrolls through them.
        /// </summary>
        private void btnDisplayFonts_Click(object sender, EventArgs e)
        {
            if (picFonts.Visible == true)
            {
                picFonts.Visible = false;
                VScrollBar1.Visible = false;
                return;
            }

            int intFontCount = cboFont.Items.Count;
            int intRowCount = (intFontCount + mintFontSamplerColumnCount - 1) / mintFontSamplerColumnCount;
            int intColumnWidth = picFonts.Width / mintFontSamplerColumnCount;
            // The image is only as tall as the rows it holds, and never taller than picFonts.
            int intHeight = intRowCount * mintFontSamplerRowHeight;
            if (intHeight > picFonts.Height) { intHeight = picFonts.Height; }
            if (intHeight < 1) { intHeight = 1; }

            Bitmap bmpFonts = new Bitmap(picFonts.Width, intHeight);
            Graphics g = Graphics.FromImage(bmpFonts);
            g.Clear(Color.White);
            Pen penGrid = new Pen(Color.LightGray, 1);
            Brush brushText = new SolidBrush(Color.Black);

            for (int intIndex = 0; intIndex < intFontCount; intIndex++)
            {
                int intX = (intIndex % mintFontSamplerColumnCount) * intColumnWidth;
                int intY = (intIndex / mintFontSamplerColumnCount) * mintFontSamplerRowHeight;
                Rectangle rectCell = new Rectangle(intX, intY, intColumnWidth, mintFontSamplerRowHeight);
                g.DrawRectangle(penGrid, rectCell);
                // mFontFamilyAll holds the families in cboFont's order. A family without a
                // regular face is named in the form's own font.
                FontFamily fontFamily = mFontFamilyAll[intIndex];
                Font fontSample;
                if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Regular))
                {
                    fontSample = new Font(fontFamily, 16);
                }
                else
                {
                    fontSample = new Font(this.Font.FontFamily, 16);
                }
                g.DrawString(cboFont.Items[intIndex].ToString(), fontSample, brushText, rectCell);
                fontSample.Dispose();
            }

            penGrid.Dispose();
            brushText.Dispose();
            g.Dispose();

            picFonts.Image = bmpFonts;
            picFonts.Top = 0;
            VScrollBar1.Value = 0;
            picFonts.Visible = true;
            VScrollBar1.Visible = true;
            picFonts.BringToFront();
            VScrollBar1.BringToFront();
        }

        /// <summary>
        /// The clicked cell's font becomes cboFont's selection, which sets the font for new text
        /// (and for the selected text objects) through cboFont_SelectedIndexChanged. The sampler
        /// then closes. A click past the last font picks nothing.
        /// </summary>
        private void picFonts_MouseDown(object sender, MouseEventArgs e)
        {
            int intColumnWidth = picFonts.Width / mintFontSamplerColumnCount;
            int intColumn = e.X / intColumnWidth;
            if (intColumn >= mintFontSamplerColumnCount) { intColumn = mintFontSamplerColumnCount - 1; }
            int intIndex = (e.Y / mintFontSamplerRowHeight) * mintFontSamplerColumnCount + intColumn;
            if (intIndex >= cboFont.Items.Count)
            {
                return;
            }

            cboFont.SelectedIndex = intIndex;
            picFonts.Visible = false;
            VScrollBar1.Visible = false;
        }

        /// <summary>
        /// Moves picFonts up inside pnlDraw. The highest value the bar can reach
        /// (Maximum - LargeChange + 1) shows the bottom of the sampler image.
        /// </summary>
        private void VScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            int intScrollRange = picFonts.Image.Height - VScrollBar1.Height;
            if (intScrollRange < 0) { intScrollRange = 0; }
            int intHighestValue = VScrollBar1.Maximum - VScrollBar1.LargeChange + 1;
            picFonts.Top = -(VScrollBar1.Value * intScrollRange / intHighestValue);
        }

        /// <summary>
        /// The slider maps the click position to a font size from 1 to 300, as the arc angle
        /// sliders map theirs to degrees. A click halfway across gives 150.
        /// </summary>
        private void picFontSizeSlider_MouseDown(object sender, MouseEventArgs e)
        {
            int intFontSize = 1 + Convert.ToInt32((double)e.X / (double)picFontSizeSlider.Width * 299d);
            txtFontSize.Text = Convert.ToString(intFontSize);
            FontSize = intFontSize;
        }

        /// <summary>
        /// Writes the generated G-code (txtGCodeDrawn) to a file of the name the user types, in the
        /// G-code files folder, and lists it in the CNC tab's file list.
        /// </summary>
        private void btnSaveGCode_Click(object sender, EventArgs e)
        {
            string strFileName = "";
            if (InputBox("Save GCode", "File Name:", ref strFileName) != DialogResult.OK || strFileName.Trim() == "")
            {
                return;
            }
            System.IO.File.WriteAllText(mstrGCodeFilesDir + "\\" + strFileName.Trim(), txtGCodeDrawn.Text);
            RefreshGCodeFileList();
        }

        /// <summary>
        /// Shows the header and footer boxes again, which generating the G-code hides (PreChecks).
        /// </summary>
        private void btnHeadersFooters_Click(object sender, EventArgs e)
        {
            pnlHeaderFooter.Visible = true;
        }
    }
}
