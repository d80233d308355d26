/*
 * Tests the SVG-to-drawing conversion three ways. The first goes through the menu-opened form and
 * checks the selected drawing, its object count and the draw tab's pixels. The second checks the
 * numbers that a GraphicsPath turns into. The third reads back the drawing file written for a
 * transformed shape. The tests that write files run inside SetupProfileTests.KeptFiles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxneRio;
using Xunit;

namespace IxneRio.Tests
{
    public class SvgTests
    {
        const string SvgHeader = "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"400\" height=\"300\">";

        /// <summary>Whether the drawing shows ink at (x, y) or next to it.</summary>
        static bool Inked(Bitmap bmpDraw, int x, int y)
        {
            // The background colour is taken at (2, 2), a corner that none of the test shapes
            // reach.
            Color clrBack = bmpDraw.GetPixel(2, 2);
            for (int dx = -1; dx <= 1; dx++)
            {
                for (int dy = -1; dy <= 1; dy++)
                {
                    Color clr = bmpDraw.GetPixel(x + dx, y + dy);
                    // Channel differences are summed, so black ink on white, for example, gives
                    // 765, well above 60. Checking the 3 by 3 block around the point lets a line
                    // drawn one pixel off still count.
                    if (Math.Abs(clr.R - clrBack.R) + Math.Abs(clr.G - clrBack.G) + Math.Abs(clr.B - clrBack.B) > 60) { return true; }
                }
            }
            return false;
        }

        [Fact]
        public void SvgFileConvertsToADrawingShownOnTheDrawTab()
        {
            string strSVGFileSpec = App.Get<string>("mstrSVGFilesDir") + "\\TestShapes.svg";
            // KeptFiles receives the SVG, the drawing file that takes its base name in the drawing
            // folder, and the last-files-opened list.
            using (new SetupProfileTests.KeptFiles(strSVGFileSpec, App.Get<string>("mstrDrawingFilesDir") + "\\TestShapes.txt", App.Get<string>("mstrLastFilesOpenedFileSpec")))
            {
                try
                {
                    File.WriteAllText(strSVGFileSpec, SvgHeader + "<rect x=\"20\" y=\"30\" width=\"100\" height=\"60\" fill=\"none\" stroke=\"black\"/>"
                        + "<circle cx=\"250\" cy=\"100\" r=\"40\"/><path d=\"M 50 200 L 150 200 L 150 250 C 200 250 250 200 300 250\"/></svg>");
                    SetupProfileTests.ChooseMenuItem<frmConvertSVGToGCodeDraw>("Convert SVG Files to GCode Draw Format...", frmConvert =>
                    {
                        // What the Convert button does with the file the user picks.
                        frmConvert.ConvertSVGFileToDrawing(strSVGFileSpec);
                        frmConvert.Close();
                    });
                    Assert.Equal("TestShapes", App.Do(() => App.Get<ListBox>("lstDrawingFiles").SelectedItem));
                    // The rectangle's 4 sides, the circle's 4 curves, the path's 2 lines and curve.
                    Assert.Equal("11", SetupProfileTests.Text("txtObjCount"));

                    // A mouse-down at the top centre of picCNCDrawNet brings up the draw panel
                    // that is checked next.
                    App.Call("picCNCDrawNet_MouseDown", null, App.Click(App.Do(() => App.Get<PictureBox>("picCNCDrawNet").Width) / 2, 1));
                    Assert.True(App.Do(() => App.Get<Panel>("pnlDraw").Visible));
                    App.Do(() =>
                    {
                        Bitmap bmpDraw = (Bitmap)App.Get<PictureBox>("picDraw").Image;
                        // Rectangle sides, circle top and right, path lines and curve end; not the insides.
                        Assert.All(new[] { new Point(70, 30), new Point(20, 60), new Point(250, 60), new Point(290, 100),
                            new Point(100, 200), new Point(150, 225), new Point(299, 249) }, pt => Assert.True(Inked(bmpDraw, pt.X, pt.Y), pt.ToString()));
                        // The point (299, 249) above counts only because its 3 by 3 block takes in
                        // the path's end at (300, 250). The circle sets no fill, which in SVG
                        // defaults to black, yet its centre must stay blank.
                        Assert.False(Inked(bmpDraw, 70, 60));
                        Assert.False(Inked(bmpDraw, 250, 100));
                    });
                }
                finally
                {
                    // The clean-up runs even when an assertion above fails, so the converted
                    // objects are cleared.
                    App.Call("btnClearDrawObjects_Click", null, EventArgs.Empty);
                    App.Call("picCNCDrawNet_MouseDown", null, null);
                }
            }
            App.Call("RefreshDrawingFilesList");
        }

        [Fact]
        public void PathSegmentsBecomeLinesAndBeziersBoundedByAllTheirPoints()
        {
            GraphicsPath gpPath = new GraphicsPath();
            // The fractions show rounding to the nearest whole number: 50.4 becomes 50 and 40.6
            // becomes 41.
            gpPath.AddLine(50.4f, 20f, 10f, 40.6f);
            gpPath.AddBezier(10f, 40.6f, 0f, 80f, 60f, 90f, 30f, 70f);
            gpPath.CloseFigure();
            List<int[]> lstObjects = frmConvertSVGToGCodeDraw.GetDrawingObjectsFromPath(gpPath.PathPoints, gpPath.PathTypes);

            // Type, X1, Y1, X2, Y2, rectangle X, Y, width, height, rotation, rotate point X, Y, then
            // a bezier's control points. The figure is closed by a line back to its start.
            Assert.Equal(3, lstObjects.Count);
            // The rounded ends (50, 20) and (10, 41) give the box 10, 20, 40, 21, and its rotate
            // point uses whole-number halves: 20 + 21 / 2 = 30.
            Assert.Equal(new[] { 5, 50, 20, 10, 41, 10, 20, 40, 21, 0, 30, 30 }, lstObjects[0]);
            // The box spans the control points as well as the curve: x runs from 0 to 60 and y
            // from 41 to 90, which gives 0, 41, 60, 49 and the rotate point (30, 65).
            Assert.Equal(new[] { 9, 10, 41, 30, 70, 0, 41, 60, 49, 0, 30, 65, 0, 80, 60, 90 }, lstObjects[1]);
            Assert.Equal(new[] { 5, 30, 70, 50, 20, 30, 20, 20, 50, 0, 40, 45 }, lstObjects[2]);
        }

        [Fact]
        public void SvgTransformsPlaceShapesAndDefinitionsAreNotDrawn()
        {
            string strSVGFileSpec = App.Get<string>("mstrSVGFilesDir") + "\\TestTransforms.svg";
            string strDrawingFileSpec = App.Get<string>("mstrDrawingFilesDir") + "\\TestTransforms.txt";
            using (new SetupProfileTests.KeptFiles(strSVGFileSpec, strDrawingFileSpec))
            {
                File.WriteAllText(strSVGFileSpec, SvgHeader + "<defs><rect id=\"r\" width=\"5\" height=\"5\"/></defs><g transform=\"translate(100,50)\">"
                    + "<rect x=\"10\" y=\"10\" width=\"20\" height=\"30\" stroke=\"black\" stroke-width=\"10\" transform=\"scale(2)\"/></g></svg>");
                App.Do(() => new frmConvertSVGToGCodeDraw().ConvertSVGFileToDrawing(strSVGFileSpec));
                App.Set("mintLoadDrawing", 0);

                // The element's scale, then the group's move; the stroke does not widen it.
                string[] strarrBlocks = string.Join("\n", File.ReadAllLines(strDrawingFileSpec)).Split('`').Skip(1).ToArray();
                // A scale of 2 turns the corners into (20, 20) and (60, 80), and the move by (100,
                // 50) gives (120, 70) and (160, 130), drawn as four sides from the top left. Only
                // four blocks are expected, so the rectangle inside defs adds nothing.
                Assert.Equal(new[] { "5 120 70 160 70", "5 160 70 160 130", "5 160 130 120 130", "5 120 130 120 70" },
                    strarrBlocks.Select(s => string.Join(" ", s.Trim().Split('\n').Take(5))));
            }
        }
    }
}
