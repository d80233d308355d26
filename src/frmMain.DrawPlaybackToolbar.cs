namespace IxneRio
{
    using AForge.Controls;
    using AForge.Imaging.Filters;
    using AForge.Video;
    using AForge.Video.DirectShow;
    using System;
    using System.CodeDom.Compiler;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO.Ports;
    using System.Management;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using WMPLib;

    public partial class frmMain : Form
    {
        private void DrawPlayPauseStopToolbar(PictureBox picBtnX, int intBorderThickness, int intIndex, int intCount)
        {
            // ---------------------------------------
            // A play pause stop Toolbar
            // ---------------------------------------
            int index = 10;
            int colorIndex = 0;
            Rectangle cnrrect = new Rectangle();
            Bitmap ledImage = new Bitmap(picBtnX.Width, picBtnX.Height);
            Graphics g = Graphics.FromImage(ledImage);
            string re = this.mstrGUIControlTextureFileSpec[10];
            // The texture is cached on the form and shared with DrawSendButton. It is reloaded
            // from disk only when the file spec in slot 10 differs from the one last loaded, so
            // repainting with an unchanged theme does no file I/O. The old brush is disposed
            // before its replacement is assigned.
            if (this.mstrCurrentTextureFileSpec != re)
            {
                this.mstrCurrentTextureFileSpec = re;
                this.mTextureBitmap = (Bitmap)Image.FromFile(re);
                this.mTextureBrush1.Dispose();
                this.mTextureBrush1 = new TextureBrush(this.mTextureBitmap, new Rectangle(0, 0, this.mTextureBitmap.Width, this.mTextureBitmap.Height));
            }
            g.FillRectangle(this.mTextureBrush1, picBtnX.ClientRectangle);
            // Theme slot 10 supplies twelve colours, read in this fixed order. Each entry holds
            // alpha, red, green and blue at positions 0 to 3. Reordering these reads shifts every
            // colour that follows. Color.FromArgb throws if any component is outside 0 to 255.
            Color light = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color dark = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color LedFormButton = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color LedFormDownButton = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color clrForeUp = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color clrForeDown = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color colorpausecircle = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color colorforpausehighlight = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color colorpauselight = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color colorpausedark = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color clrBorderLeft = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color clrBorderRight = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Brush brshForeUp = new SolidBrush(clrForeUp);
            Brush brshForeDown = new SolidBrush(clrForeDown);
            Pen penlight = new Pen(colorpauselight);
            Pen pendark = new Pen(colorpausedark);
            Pen penup = new Pen(clrBorderLeft);
            Pen pendown = new Pen(clrBorderRight);
            GraphicsPath[] path = new GraphicsPath[] { new GraphicsPath(), new GraphicsPath(), new GraphicsPath(), new GraphicsPath(), new GraphicsPath() };
            Point[] point = new Point[6];
            Pen millpen = new Pen(Color.FromArgb(255, 120, 120, 120), 1f);
            LinearGradientBrush brush = new LinearGradientBrush(picBtnX.ClientRectangle, light, dark, 90f);
            // Integer division, so any remainder pixels at the right edge get no section and keep
            // only the texture. For example, width 203 with 4 sections gives 50 per section and
            // leaves 3 pixels. An intCount of zero throws DivideByZeroException here.
            int sectwidth = picBtnX.Width / intCount;
            int halfborder = 0;
            int height = picBtnX.Height;
            for (int n = 0; n < intCount; n++)
            {
                if (intIndex != n)
                {
                    halfborder = 0;
                }
                // The section is split into a 30% tint band, a 4% shadow band and the rest. For
                // height 40 that is 12, 2 (Convert.ToInt32 rounds 1.6 up) and 26. The three
                // rectangles stack exactly because the bottom band's height is computed from the
                // other two.
                int nTintHeight = Convert.ToInt32((double)(height * 0.3));
                int nShadowHeight = Convert.ToInt32((double)(height * 0.04));
                cnrrect = new Rectangle(n * sectwidth, 0, sectwidth, nTintHeight);
                Rectangle rectShadow = new Rectangle(n * sectwidth, nTintHeight, sectwidth, nShadowHeight);
                Rectangle rectBottom = new Rectangle(n * sectwidth, nTintHeight + nShadowHeight, sectwidth, (height - nTintHeight) - nShadowHeight);
                // The top of the tint band is the theme's light colour brightened by half, with
                // each channel clamped to 255 so Color.FromArgb does not throw. For example, R 100
                // becomes 150, and R 200 becomes 300, which is clamped to 255. Alpha is kept from
                // the light colour.
                int nBalloonRed = Convert.ToInt32((double)(light.R * 1.5));
                if (nBalloonRed > 0xff)
                {
                    nBalloonRed = 0xff;
                }
                int nBalloonGreen = Convert.ToInt32((double)(light.G * 1.5));
                if (nBalloonGreen > 0xff)
                {
                    nBalloonGreen = 0xff;
                }
                int nBalloonBlue = Convert.ToInt32((double)(light.B * 1.5));
                if (nBalloonBlue > 0xff)
                {
                    nBalloonBlue = 0xff;
                }
                Color clrBalloonUp = Color.FromArgb(light.A, nBalloonRed, nBalloonGreen, nBalloonBlue);
                brush = new LinearGradientBrush(cnrrect, clrBalloonUp, dark, 90f);
                g.FillRectangle(brush, cnrrect);
                brush = new LinearGradientBrush(rectShadow, dark, dark, 90f);
                g.FillRectangle(brush, rectShadow);
                brush = new LinearGradientBrush(rectBottom, dark, light, 90f);
                g.FillRectangle(brush, rectBottom);
                int m = 0;
                // Draws one nested outline per pixel of border thickness, each ring moved m pixels
                // inward on every side. A thickness of zero or less draws no border.
                while (m < intBorderThickness - halfborder)
                {
                    point[0].X = n * sectwidth + (int)Math.Round((double)m);
                    point[0].Y = (int)Math.Round((double)m);
                    point[1].X = ((n + 1) * sectwidth) - ((int)Math.Round((double)m));
                    point[1].Y = (int)Math.Round((double)m);
                    path[0].AddLine(point[0], point[1]);
                    point[0].X = n * sectwidth + (int)Math.Round((double)m);
                    point[0].Y = picBtnX.Height - (int)Math.Round((double)m);
                    point[1].X = ((n + 1) * sectwidth) - ((int)Math.Round((double)m));
                    point[1].Y = picBtnX.Height - (int)Math.Round((double)m);
                    path[1].AddLine(point[0], point[1]);
                    point[0].X = n * sectwidth + (int)Math.Round((double)m);
                    point[0].Y = (int)Math.Round((double)m);
                    point[1].X = n * sectwidth + (int)Math.Round((double)m);
                    point[1].Y = picBtnX.Height - (int)Math.Round((double)m);
                    path[2].AddLine(point[0], point[1]);
                    point[0].X = ((n + 1) * sectwidth) - ((int)Math.Round((double)m));
                    point[0].Y = (int)Math.Round((double)m);
                    point[1].X = ((n + 1) * sectwidth) - ((int)Math.Round((double)m));
                    point[1].Y = picBtnX.Height - (int)Math.Round((double)m);
                    path[3].AddLine(point[0], point[1]);
                    path[0].CloseFigure();
                    path[1].CloseFigure();
                    path[2].CloseFigure();
                    path[3].CloseFigure();
                    m++;
                }
                // Top edges use the pause-light pen and bottom edges the pause-dark pen, while the
                // sides use the left and right border colours. This combination gives the bevelled
                // look.
                g.DrawPath(penlight, path[0]);
                g.DrawPath(pendark, path[1]);
                g.DrawPath(penup, path[2]);
                g.DrawPath(pendown, path[3]);
                Font lHistoryTextFont = new Font("Microsoft Sans Serif", 12f);
                cnrrect.X = (cnrrect.X + intBorderThickness) + 7;
                cnrrect.Y = cnrrect.Y + 4;
                Rectangle lCnrrect2 = cnrrect;
                lCnrrect2.X = cnrrect.X + 1;
                lCnrrect2.X = cnrrect.X + 1;
                // The inset is reset to 14 on every pass, so the smaller value set in the pause
                // branch does not carry into later sections.
                int nPauseStopInset = 14;
                // Each of the first four sections gets its own symbol: bar and triangle, triangle,
                // two bars, then a square. Sections from index 4 on get only the background and
                // border.
                if (n == 0)
                {
                    brshForeUp = new SolidBrush(Color.FromArgb(0x5f, 0x2d, 0x2d, 0x2d));
                    brshForeDown = new SolidBrush(Color.FromArgb(0xe1, 50, 100, 50));
                    // The bar is filled twice, one pixel apart diagonally, so the first fill shows
                    // as a shadow edge under the second.
                    g.FillRectangle(brshForeDown, intBorderThickness + 2, (intBorderThickness + nPauseStopInset) + 3, 5, ((picBtnX.Height - nPauseStopInset) - 15) - intBorderThickness);
                    brshForeDown = new SolidBrush(Color.FromArgb(0xe1, 50, 100, 50));
                    g.FillRectangle(brshForeDown, intBorderThickness + 3, (intBorderThickness + nPauseStopInset) + 2, 5, ((picBtnX.Height - nPauseStopInset) - 15) - intBorderThickness);
                    g.DrawRectangle(penlight, intBorderThickness + 2, (intBorderThickness + nPauseStopInset) + 2, 5, ((picBtnX.Height - nPauseStopInset) - 15) - intBorderThickness);
                    point[0].X = (intBorderThickness + 3) - 1;
                    point[0].Y = intBorderThickness + nPauseStopInset;
                    point[1].X = (intBorderThickness + 3) - 1;
                    point[1].Y = (picBtnX.Height - nPauseStopInset) - intBorderThickness + 2;
                    g.DrawLine(penlight, point[0], point[1]);
                    point = new Point[4];
                    // The triangle's left x is fixed at 15 and its apex x comes from the height,
                    // so the symbol scales with height, not section width. With height 40 and
                    // border 2, the apex is at x 25 and y 22.
                    point[0] = new Point(15, intBorderThickness + 2 + nPauseStopInset);
                    // Height / 2 is integer division before the conversion, so an odd height
                    // rounds down: 41 gives 20, plus 2 gives 22.
                    point[1] = new Point(((picBtnX.Height - nPauseStopInset) - intBorderThickness) + 1, Convert.ToInt32((double)(picBtnX.Height / 2)) + 2);
                    point[2] = new Point(15, ((picBtnX.Height - nPauseStopInset) - intBorderThickness) + 4);
                    point[3] = new Point(15, intBorderThickness + 2 + nPauseStopInset);
                    g.FillPolygon(brshForeDown, point);
                    point[0].X = 13;
                    point[0].Y = intBorderThickness + 2 + nPauseStopInset;
                    point[1].X = 13;
                    point[1].Y = (picBtnX.Height - nPauseStopInset) - intBorderThickness + 2;
                    g.DrawLine(penlight, point[0], point[1]);
                    // Three smaller triangles are layered on top, inset by 1, 2 and 3 pixels. They
                    // are filled dark grey, then lighter grey, then translucent green. Each must
                    // be drawn after the larger one so the inner colour stays visible.
                    int nInset = 1;
                    point = new Point[4];
                    point[0] = new Point((15 + nInset), (intBorderThickness + 2 + nPauseStopInset) + nInset);
                    point[1] = new Point((picBtnX.Height - nPauseStopInset) - intBorderThickness - nInset, Convert.ToInt32((double)(picBtnX.Height / 2)) + 2);
                    point[2] = new Point((15 + nInset) + 1, picBtnX.Height - nPauseStopInset - intBorderThickness + 4 - nInset);
                    point[3] = new Point(15 + nInset, intBorderThickness + 2 + nPauseStopInset - nInset);
                    brshForeDown = new SolidBrush(Color.FromArgb(0xff, 0x50, 0x50, 0x50));
                    g.FillPolygon(brshForeDown, point);
                    nInset = 2;
                    point = new Point[4];
                    point[0] = new Point((15 + nInset), (intBorderThickness + 2 + nPauseStopInset) + nInset);
                    point[1] = new Point((picBtnX.Height - nPauseStopInset) - intBorderThickness - nInset + 1, Convert.ToInt32((double)(picBtnX.Height / 2)) + 2);
                    point[2] = new Point((15 + nInset), picBtnX.Height - nPauseStopInset - intBorderThickness + 4 - nInset);
                    point[3] = new Point(15 + nInset, intBorderThickness + 2 + nPauseStopInset - nInset);
                    brshForeDown = new SolidBrush(Color.FromArgb(0xff, 120, 120, 120));
                    g.FillPolygon(brshForeDown, point);
                    nInset = 3;
                    point = new Point[4];
                    point[0] = new Point((15 + nInset), (intBorderThickness + 2 + nPauseStopInset) + nInset);
                    point[1] = new Point((picBtnX.Height - nPauseStopInset) - intBorderThickness - nInset + 1, Convert.ToInt32((double)(picBtnX.Height / 2)) + 2);
                    point[2] = new Point((15 + nInset), picBtnX.Height - nPauseStopInset - intBorderThickness + 4 - nInset);
                    point[3] = new Point(15 + nInset, intBorderThickness + 2 + nPauseStopInset - nInset);
                    brshForeDown = new SolidBrush(Color.FromArgb(0xe1, 50, 100, 50));
                    g.FillPolygon(brshForeDown, point);
                }
                else if (n == 1)
                {
                    point = new Point[4];
                    // Same triangle as section 0 but shifted by n * sectwidth into its own
                    // section, without the leading bar.
                    point[0] = new Point(((n * sectwidth) + intBorderThickness) + nPauseStopInset - 3, intBorderThickness + 2 + nPauseStopInset);
                    point[1] = new Point(((n * sectwidth) + picBtnX.Height) - nPauseStopInset - intBorderThickness, Convert.ToInt32((double)(picBtnX.Height / 2)) + 2);
                    point[2] = new Point(((n * sectwidth) + intBorderThickness) + nPauseStopInset - 3, ((picBtnX.Height - nPauseStopInset) - intBorderThickness) + 4);
                    point[3] = new Point(((n * sectwidth) + intBorderThickness) + nPauseStopInset - 3, intBorderThickness + 2 + nPauseStopInset);
                    g.FillPolygon(brshForeUp, point);
                    point[0].X = (point[0].X - 1);
                    point[0].Y = point[0].Y;
                    point[1].X = (point[2].X - 1);
                    point[1].Y = point[2].Y;
                    // After the fill, a light line is drawn one pixel left of the triangle's
                    // vertical edge, from its top corner down to its bottom corner.
                    g.DrawLine(penlight, point[0], point[1]);
                    int nInset = 1;
                    point = new Point[4];
                    point[0] = new Point((((n * sectwidth) + intBorderThickness) + nPauseStopInset) - 3 + nInset, (intBorderThickness + 2 + nPauseStopInset) + nInset);
                    point[1] = new Point((((n * sectwidth) + picBtnX.Height) - nPauseStopInset) - intBorderThickness - nInset, Convert.ToInt32((double)(picBtnX.Height / 2)) + 2);
                    point[2] = new Point((((n * sectwidth) + intBorderThickness) + nPauseStopInset) - 3 + nInset, ((picBtnX.Height - nPauseStopInset) - intBorderThickness) + 4 - nInset);
                    point[3] = new Point((((n * sectwidth) + intBorderThickness) + nPauseStopInset) - 3 + nInset, (intBorderThickness + 2 + nPauseStopInset) + nInset);
                    brshForeDown = new SolidBrush(Color.FromArgb(0xff, 80, 80, 80));
                    g.FillPolygon(brshForeDown, point);
                    g.FillPolygon(brshForeDown, point);
                    nInset = 2;
                    point = new Point[4];
                    point[0] = new Point((((n * sectwidth) + intBorderThickness) + nPauseStopInset) - 3 + nInset, (intBorderThickness + 2 + nPauseStopInset) + nInset);
                    point[1] = new Point((((n * sectwidth) + picBtnX.Height) - nPauseStopInset) - intBorderThickness - nInset, Convert.ToInt32((double)(picBtnX.Height / 2)) + 2);
                    point[2] = new Point((((n * sectwidth) + intBorderThickness) + nPauseStopInset) - 3 + nInset, ((picBtnX.Height - nPauseStopInset) - intBorderThickness) + 4 - nInset);
                    point[3] = new Point((((n * sectwidth) + intBorderThickness) + nPauseStopInset) - 3 + nInset, (intBorderThickness + 2 + nPauseStopInset) + nInset);
                    brshForeDown = new SolidBrush(Color.FromArgb(0xff, 120, 120, 120));
                    g.FillPolygon(brshForeDown, point);
                    nInset = 3;
                    point = new Point[4];
                    point[0] = new Point((((n * sectwidth) + intBorderThickness) + nPauseStopInset) - 3 + nInset, (intBorderThickness + 2 + nPauseStopInset) + nInset);
                    point[1] = new Point((((n * sectwidth) + picBtnX.Height) - nPauseStopInset) - intBorderThickness - nInset, Convert.ToInt32((double)(picBtnX.Height / 2)) + 2);
                    point[2] = new Point((((n * sectwidth) + intBorderThickness) + nPauseStopInset) - 3 + nInset, ((picBtnX.Height - nPauseStopInset) - intBorderThickness) + 4 - nInset);
                    point[3] = new Point((((n * sectwidth) + intBorderThickness) + nPauseStopInset) - 3 + nInset, (intBorderThickness + 2 + nPauseStopInset) + nInset);
                    // The innermost triangle uses alpha 185 rather than 225 as in section 0, so it
                    // lets more of the grey beneath show through.
                    brshForeDown = new SolidBrush(Color.FromArgb(185, 50, 100, 50));
                    g.FillPolygon(brshForeDown, point);
                }
                else if (n == 2)
                {
                    int w = 10;
                    // The pause bars use a smaller inset of 12 and a fixed top margin h of 14.
                    // Both apply only inside this branch.
                    nPauseStopInset = 12;
                    int h = 14;
                    // Two bars 10 pixels wide, with left edges 19 pixels apart (offsets 3 and 22).
                    // Bar height is Height - 28 - border. For height 40 and border 2 this gives
                    // 10. A result of zero or less makes FillRectangle draw nothing.
                    Rectangle rectStopLeft = new Rectangle(((n * sectwidth) + intBorderThickness) + nPauseStopInset + 3, intBorderThickness + h, w, (picBtnX.Height - (2 * h)) - intBorderThickness);
                    Rectangle rectStopRight = new Rectangle(((n * sectwidth) + intBorderThickness) + nPauseStopInset + 22, intBorderThickness + h, w, (picBtnX.Height - (2 * h)) - intBorderThickness);
                    g.FillRectangle(brshForeUp, rectStopLeft);
                    g.FillRectangle(brshForeUp, rectStopRight);
                    point[0].X = rectStopLeft.X;
                    point[0].Y = rectStopLeft.Y + rectStopLeft.Height;
                    point[1].X = rectStopLeft.X + rectStopLeft.Width;
                    point[1].Y = rectStopLeft.Y + rectStopLeft.Height;
                    // Light lines run along the bottom and left edges and grey lines along the
                    // right and top. This gives the bar an inset look, the reverse of the section
                    // bevel.
                    g.DrawLine(penlight, point[0], point[1]);
                    point[0].X = rectStopLeft.X;
                    point[0].Y = rectStopLeft.Y;
                    point[1].X = rectStopLeft.X;
                    point[1].Y = rectStopLeft.Y + rectStopLeft.Height;
                    g.DrawLine(penlight, point[0], point[1]);
                    millpen = new Pen(Color.FromArgb(0xff, 120, 120, 120), 1f);
                    point[0].X = rectStopLeft.X + rectStopLeft.Width;
                    point[0].Y = rectStopLeft.Y;
                    point[1].X = rectStopLeft.X + rectStopLeft.Width;
                    point[1].Y = rectStopLeft.Y + rectStopLeft.Height;
                    g.DrawLine(millpen, point[0], point[1]);
                    point[0].X = rectStopLeft.X;
                    point[0].Y = rectStopLeft.Y;
                    point[1].X = rectStopLeft.X + rectStopLeft.Width;
                    point[1].Y = rectStopLeft.Y;
                    g.DrawLine(millpen, point[0], point[1]);
                    // The right bar is outlined by reusing the left bar's variable, so the same
                    // four-line sequence applies to both.
                    rectStopLeft = rectStopRight;
                    point[0].X = rectStopLeft.X;
                    point[0].Y = rectStopLeft.Y + rectStopLeft.Height;
                    point[1].X = rectStopLeft.X + rectStopLeft.Width;
                    point[1].Y = rectStopLeft.Y + rectStopLeft.Height;
                    g.DrawLine(penlight, point[0], point[1]);
                    point[0].X = rectStopLeft.X;
                    point[0].Y = rectStopLeft.Y;
                    point[1].X = rectStopLeft.X;
                    point[1].Y = rectStopLeft.Y + rectStopLeft.Height;
                    g.DrawLine(penlight, point[0], point[1]);
                    millpen = new Pen(Color.FromArgb(0xff, 120, 120, 120), 1f);
                    point[0].X = rectStopLeft.X + rectStopLeft.Width;
                    point[0].Y = rectStopLeft.Y;
                    point[1].X = rectStopLeft.X + rectStopLeft.Width;
                    point[1].Y = rectStopLeft.Y + rectStopLeft.Height;
                    g.DrawLine(millpen, point[0], point[1]);
                    point[0].X = rectStopLeft.X;
                    point[0].Y = rectStopLeft.Y;
                    point[1].X = rectStopLeft.X + rectStopLeft.Width;
                    point[1].Y = rectStopLeft.Y;
                    g.DrawLine(millpen, point[0], point[1]);
                }
                else if (n == 3)
                {
                    // The stop symbol is a square whose side is Height - 14 - 17 - border. For
                    // height 40 and border 2 that is 7. Width and height come from the same
                    // expression, so the shape stays square.
                    Rectangle rectStopLeft2 = new Rectangle(((n * sectwidth) + intBorderThickness) + nPauseStopInset - 5, intBorderThickness + nPauseStopInset, (picBtnX.Height - nPauseStopInset) - 0x11 - intBorderThickness, (picBtnX.Height - nPauseStopInset) - 0x11 - intBorderThickness);
                    g.FillRectangle(brshForeUp, rectStopLeft2);
                    point[0].X = rectStopLeft2.X;
                    point[0].Y = rectStopLeft2.Y + rectStopLeft2.Height;
                    point[1].X = rectStopLeft2.X + rectStopLeft2.Width;
                    point[1].Y = rectStopLeft2.Y + rectStopLeft2.Height;
                    // Same edge pattern as the pause bars: light on the bottom and left, grey on
                    // the right and top.
                    g.DrawLine(penlight, point[0], point[1]);
                    point[0].X = rectStopLeft2.X;
                    point[0].Y = rectStopLeft2.Y;
                    point[1].X = rectStopLeft2.X;
                    point[1].Y = rectStopLeft2.Y + rectStopLeft2.Height;
                    g.DrawLine(penlight, point[0], point[1]);
                    millpen = new Pen(Color.FromArgb(0xff, 120, 120, 120), 1f);
                    point[0].X = rectStopLeft2.X + rectStopLeft2.Width;
                    point[0].Y = rectStopLeft2.Y;
                    point[1].X = rectStopLeft2.X + rectStopLeft2.Width;
                    point[1].Y = rectStopLeft2.Y + rectStopLeft2.Height;
                    g.DrawLine(millpen, point[0], point[1]);
                    point[0].X = rectStopLeft2.X;
                    point[0].Y = rectStopLeft2.Y;
                    point[1].X = rectStopLeft2.X + rectStopLeft2.Width;
                    point[1].Y = rectStopLeft2.Y;
                    g.DrawLine(millpen, point[0], point[1]);
                }
            }
            // The bitmap is handed to the PictureBox and is not disposed here, because the control
            // keeps displaying it.
            picBtnX.Image = ledImage;
            ledImage = null;
            // Only GDI objects created in this method are released. The shared texture brush stays
            // alive for later repaints.
            brshForeUp.Dispose();
            brshForeDown.Dispose();
            g.Dispose();
            brush.Dispose();
            path[0].Dispose();
            path[1].Dispose();
            path[2].Dispose();
            path[3].Dispose();
            path[4].Dispose();
            penlight.Dispose();
            pendark.Dispose();
            penup.Dispose();
            pendown.Dispose();
            millpen.Dispose();
        }

        /// <summary>
        /// Paints a segmented button like the toolbar, with a shallower tint band, a separate
        /// selected colour for the section at intIndex, and the text "Send" in the first section.
        /// </summary>
        private void DrawSendButton(PictureBox picBtnX, int intBorderThickness, int intIndex, int intCount)
        {
            // ---------------------------------------
            // A send button
            // ---------------------------------------
            int index = 10;
            int colorIndex = 0;
            Rectangle cnrrect = new Rectangle();
            Bitmap ledImage = new Bitmap(picBtnX.Width, picBtnX.Height);
            GraphicsPath[] path = new GraphicsPath[] { new GraphicsPath(), new GraphicsPath(), new GraphicsPath(), new GraphicsPath(), new GraphicsPath() };
            Point[] point = new Point[6];
            Color light = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color dark = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color lightSelected = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color LedFormDownButton = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color colorpausecircle = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color colorforpausehighlight = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color colorpauselight = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color colorpausedark = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color clrBorderTop = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color clrBorderBottom = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color clrBorderLeft = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Color clrBorderRight = Color.FromArgb(this.mintColor[index, colorIndex, 0], this.mintColor[index, colorIndex, 1], this.mintColor[index, colorIndex, 2], this.mintColor[index, colorIndex, 3]);
            colorIndex++;
            Pen penup = new Pen(clrBorderTop);
            Pen pendown = new Pen(clrBorderBottom);
            Pen penleft = new Pen(clrBorderLeft);
            Pen penright = new Pen(clrBorderRight);
            // The pen variable refers to the same object as penleft.
            Pen pen = penleft;
            Brush oSendLeft = new SolidBrush(colorpauselight);
            Brush brshForeUp = new SolidBrush(colorpausedark);
            Graphics g = Graphics.FromImage(ledImage);
            Rectangle rectBackground = picBtnX.ClientRectangle;
            LinearGradientBrush brush = new LinearGradientBrush(rectBackground, light, dark, 90f);
            int sectwidth = picBtnX.Width / intCount;
            int halfborder = 0;
            int height = picBtnX.Height;
            // The same cached texture as the toolbar is used, so switching between the two methods
            // reloads nothing while slot 10 stays unchanged.
            string re = this.mstrGUIControlTextureFileSpec[10];
            if (this.mstrCurrentTextureFileSpec != re)
            {
                this.mstrCurrentTextureFileSpec = re;
                this.mTextureBitmap = (Bitmap)Image.FromFile(re);
                this.mTextureBrush1.Dispose();
                this.mTextureBrush1 = new TextureBrush(this.mTextureBitmap, new Rectangle(0, 0, this.mTextureBitmap.Width, this.mTextureBitmap.Height));
            }
            // The texture covers the whole client area, including any remainder pixels that the
            // sections leave uncovered.
            g.FillRectangle(this.mTextureBrush1, picBtnX.ClientRectangle);
            int lastIndex = intCount - 1;
            for (int n = 0; n <= lastIndex; n++)
            {
                // The selected section loses 2 border rings and uses lightSelected for its
                // gradient. The assignment replaces light itself, so sections after the selected
                // one are painted with lightSelected too.
                if (intIndex == n)
                {
                    halfborder = 2;
                    light = lightSelected;
                }
                else
                {
                    halfborder = 0;
                }
                // The tint band is 20% here instead of 30%. For height 40 the bands are 8, 2 and
                // 30 pixels.
                int nTintHeight = Convert.ToInt32((double)(height * 0.2));
                int nShadowHeight = Convert.ToInt32((double)(height * 0.04));
                cnrrect = new Rectangle(n * sectwidth, 0, sectwidth, nTintHeight);
                Rectangle rectShadow = new Rectangle(n * sectwidth, nTintHeight, sectwidth, nShadowHeight);
                Rectangle rectBottom = new Rectangle(n * sectwidth, nTintHeight + nShadowHeight, sectwidth, (height - nTintHeight) - nShadowHeight);
                // The gradient runs top to bottom, light to dark, in the tint band. The shadow
                // band is a flat dark fill, and the bottom band runs dark back to light.
                brush = new LinearGradientBrush(cnrrect, light, dark, 90f);
                g.FillRectangle(brush, cnrrect);
                brush = new LinearGradientBrush(rectShadow, dark, dark, 90f);
                g.FillRectangle(brush, rectShadow);
                brush = new LinearGradientBrush(rectBottom, dark, light, 90f);
                g.FillRectangle(brush, rectBottom);
                int m = 0;
                // With the default thickness reduced by 2 for the selected section, a border of 2
                // or less draws no rings there.
                int nBorderCount = intBorderThickness - halfborder;
                while (m < nBorderCount)
                {
                    point[0].X = n * sectwidth + (int)Math.Round((double)m);
                    point[0].Y = (int)Math.Round((double)m);
                    point[1].X = ((n + 1) * sectwidth) - ((int)Math.Round((double)m));
                    point[1].Y = (int)Math.Round((double)m);
                    path[0].AddLine(point[0], point[1]);
                    point[0].X = n * sectwidth + (int)Math.Round((double)m);
                    point[0].Y = picBtnX.Height - (int)Math.Round((double)m);
                    point[1].X = ((n + 1) * sectwidth) - ((int)Math.Round((double)m));
                    point[1].Y = picBtnX.Height - (int)Math.Round((double)m);
                    path[1].AddLine(point[0], point[1]);
                    point[0].X = n * sectwidth + (int)Math.Round((double)m);
                    point[0].Y = (int)Math.Round((double)m);
                    point[1].X = n * sectwidth + (int)Math.Round((double)m);
                    point[1].Y = picBtnX.Height - (int)Math.Round((double)m);
                    path[2].AddLine(point[0], point[1]);
                    point[0].X = ((n + 1) * sectwidth) - ((int)Math.Round((double)m));
                    point[0].Y = (int)Math.Round((double)m);
                    point[1].X = ((n + 1) * sectwidth) - ((int)Math.Round((double)m));
                    point[1].Y = picBtnX.Height - (int)Math.Round((double)m);
                    path[3].AddLine(point[0], point[1]);
                    path[0].CloseFigure();
                    path[1].CloseFigure();
                    path[2].CloseFigure();
                    path[3].CloseFigure();
                    m++;
                }
                g.DrawPath(penup, path[0]);
                g.DrawPath(pendown, path[1]);
                g.DrawPath(penleft, path[2]);
                g.DrawPath(penright, path[3]);
                Font lHistoryTextFont = new Font("Microsoft Sans Serif", 14f, System.Drawing.FontStyle.Bold);
                // The text box starts border + 6 pixels in from the section's left edge and 11
                // pixels down, inside the tint rectangle's width.
                cnrrect.X = (cnrrect.X + intBorderThickness) + 6;
                cnrrect.Y = cnrrect.Y + 11;
                Rectangle lCnrrect2 = cnrrect;
                lCnrrect2.X = cnrrect.X + 1;
                lCnrrect2.X = cnrrect.X + 1;
                if (n == 0)
                {
                    // Only section 0 shows text. GenericTypographic drops the default padding, so
                    // the text starts exactly at the offset above.
                    g.DrawString(Convert.ToString("Send"), lHistoryTextFont, brshForeUp, cnrrect, StringFormat.GenericTypographic);
                }
            }
            // The finished bitmap becomes the control's image. The control then owns it, so it is
            // not disposed here.
            picBtnX.Image = ledImage;
            g.Dispose();
            path[0].Dispose();
            path[1].Dispose();
            path[2].Dispose();
            path[3].Dispose();
            path[4].Dispose();
            brshForeUp.Dispose();
            oSendLeft.Dispose();
            brush.Dispose();
            penup.Dispose();
            pendown.Dispose();
            penleft.Dispose();
            penright.Dispose();
            pen.Dispose();
            brshForeUp.Dispose();
            oSendLeft.Dispose();
        }
    }
}
