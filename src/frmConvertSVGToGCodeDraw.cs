using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;  //Must import to use File class
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Svg;

namespace IxneRio
{
    public class frmConvertSVGToGCodeDraw : Form
    {
        private IContainer components = null;
        private Label lblConvertSVGFile;
        private Button btnConvertSVGFile;

        private void btnConvertSVGFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdSVGFile = new OpenFileDialog();
            ofdSVGFile.InitialDirectory = frmMain.mstrSVGFilesDir;
            ofdSVGFile.Filter = "SVG Files (*.svg)|*.svg";
            if (ofdSVGFile.ShowDialog() == DialogResult.OK)
            {
                ConvertSVGFileToDrawing(ofdSVGFile.FileName);
                this.Close();
            }
        }

        /// <summary>
        /// Writes a drawing of the same name as the SVG file into the drawings folder, and tells
        /// frmMain to list and load it once this form is closed. For example, "Logo.svg" becomes
        /// "Logo.txt".
        /// </summary>
        public void ConvertSVGFileToDrawing(string strSVGFileSpec)
        {
            List<int[]> lstDrawingObjects = new List<int[]>();
            SvgDocument svgDocument = SvgDocument.Open(strSVGFileSpec);
            // Without a renderer, an element's path is grown by half its stroke width (it is then
            // meant for bounds), so the shapes would be off by that much.
            ISvgRenderer svgRenderer = SvgRenderer.FromNull();

            foreach (SvgPathBasedElement svgElement in svgDocument.Descendants().OfType<SvgPathBasedElement>())
            {
                // A group's path repeats its children's, and what is under <defs> is not drawn.
                if (svgElement is SvgGroup || svgElement.Parents.OfType<SvgDefinitionList>().Any())
                {
                    continue;
                }
                // The path is copied, since the element keeps its own and the transforms below
                // change it.
                GraphicsPath gpElement = (GraphicsPath)svgElement.Path(svgRenderer).Clone();
                if (gpElement.PointCount == 0)
                {
                    continue;
                }
                // The element's own transform goes first, then those of the groups around it.
                foreach (SvgElement svgTransformed in svgElement.ParentsAndSelf)
                {
                    if (svgTransformed.Transforms != null)
                    {
                        gpElement.Transform(svgTransformed.Transforms.GetMatrix());
                    }
                }
                lstDrawingObjects.AddRange(GetDrawingObjectsFromPath(gpElement.PathPoints, gpElement.PathTypes));
            }

            string strDrawingName = Path.GetFileNameWithoutExtension(strSVGFileSpec);
            File.WriteAllLines(frmMain.mstrDrawingFilesDir + "\\" + strDrawingName + ".txt", GetDrawingFileLines(lstDrawingObjects));

            frmMain.mstrDrawingToLoadFileNameNoExt = strDrawingName;
            frmMain.mintLoadDrawing = 1;
        }

        /// <summary>
        /// Turns the points of one GDI+ path into drawing objects, one a segment. A straight
        /// segment becomes a SolidLine (5) from X1,Y1 to X2,Y2. A cubic segment becomes a bezier
        /// (9) from X1,Y1 to X2,Y2 with the control points X3,Y3 and X4,Y4, as GetObjectPath
        /// draws it. A closed figure gets a line back to its first point. Each record holds the
        /// object's block in the order LoadDrawing reads it: type, X1, Y1, X2, Y2, rectangle X, Y,
        /// width and height, rotate degrees, rotate point X and Y, then X3, Y3, X4, Y4 for a
        /// bezier. Coordinates are rounded to whole units.
        /// </summary>
        public static List<int[]> GetDrawingObjectsFromPath(PointF[] ptarrPathPoints, byte[] bytarrPathTypes)
        {
            List<int[]> lstDrawingObjects = new List<int[]>();
            Point ptFigureStart = Point.Empty;
            Point ptLast = Point.Empty;

            for (int i = 0; i < ptarrPathPoints.Length; i++)
            {
                Point pt = Point.Round(ptarrPathPoints[i]);
                int intPointType = bytarrPathTypes[i] & (int)PathPointType.PathTypeMask;

                if (intPointType == (int)PathPointType.Start)
                {
                    ptFigureStart = pt;
                }
                else if (intPointType == (int)PathPointType.Line)
                {
                    lstDrawingObjects.Add(GetDrawingObject((int)enumObjectType.SolidLine, ptLast, pt, new Point[0]));
                }
                else if (intPointType == (int)PathPointType.Bezier)
                {
                    // A cubic segment takes three points: the two control points, then its end.
                    Point ptControl2 = Point.Round(ptarrPathPoints[i + 1]);
                    Point ptEnd = Point.Round(ptarrPathPoints[i + 2]);
                    lstDrawingObjects.Add(GetDrawingObject((int)enumObjectType.Triangle, ptLast, ptEnd, new Point[] { pt, ptControl2 }));
                    i = i + 2;
                    pt = ptEnd;
                }

                // The close flag sits on the last point of the figure.
                if (((bytarrPathTypes[i] & (int)PathPointType.CloseSubpath) != 0) && (pt != ptFigureStart))
                {
                    lstDrawingObjects.Add(GetDrawingObject((int)enumObjectType.SolidLine, pt, ptFigureStart, new Point[0]));
                }
                ptLast = pt;
            }
            return lstDrawingObjects;
        }

        /// <summary>
        /// One object's record. The rectangle bounds the end points and any control points, so
        /// its width and height are never negative, and the rotate point is its centre, as the
        /// editor sets it. For example, a line from (50,20) to (10,40) gets the rectangle
        /// (10,20,40,20) and the rotate point (30,30).
        /// </summary>
        private static int[] GetDrawingObject(int intObjectType, Point pt1, Point pt2, Point[] ptarrControlPoints)
        {
            Point[] ptarrAll = new Point[] { pt1, pt2 }.Concat(ptarrControlPoints).ToArray();
            Rectangle rectBounds = Rectangle.FromLTRB(ptarrAll.Min(pt => pt.X), ptarrAll.Min(pt => pt.Y), ptarrAll.Max(pt => pt.X), ptarrAll.Max(pt => pt.Y));

            List<int> lstValues = new List<int> { intObjectType, pt1.X, pt1.Y, pt2.X, pt2.Y,
                rectBounds.X, rectBounds.Y, rectBounds.Width, rectBounds.Height,
                0, rectBounds.X + rectBounds.Width / 2, rectBounds.Y + rectBounds.Height / 2 };
            foreach (Point ptControl in ptarrControlPoints)
            {
                lstValues.Add(ptControl.X);
                lstValues.Add(ptControl.Y);
            }
            return lstValues.ToArray();
        }

        /// <summary>
        /// The drawing file as SaveDrawing writes it, with all objects added in one action: the
        /// version, the action count twice, the last action index, the action's object count,
        /// "######", the object count, the last object index, then each object's block after a
        /// "`" line.
        /// </summary>
        public static List<string> GetDrawingFileLines(List<int[]> lstDrawingObjects)
        {
            List<string> lstLines = new List<string>();
            lstLines.Add(frmMain.mstrAppVersion);
            lstLines.Add("1");
            lstLines.Add("1");
            lstLines.Add("0");
            lstLines.Add(lstDrawingObjects.Count.ToString());
            lstLines.Add("######");
            lstLines.Add(lstDrawingObjects.Count.ToString());
            lstLines.Add((lstDrawingObjects.Count - 1).ToString());
            foreach (int[] intarrDrawingObject in lstDrawingObjects)
            {
                lstLines.Add("`");
                foreach (int intValue in intarrDrawingObject)
                {
                    lstLines.Add(intValue.ToString());
                }
            }
            return lstLines;
        }

        public frmConvertSVGToGCodeDraw()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblConvertSVGFile = new Label();
            this.btnConvertSVGFile = new Button();
            this.SuspendLayout();
            // 
            // lblConvertSVGFile
            // 
            this.lblConvertSVGFile.Location = new Point(20, 20);
            this.lblConvertSVGFile.Name = "lblConvertSVGFile";
            this.lblConvertSVGFile.Size = new Size(460, 60);
            this.lblConvertSVGFile.Text = "Pick an SVG file. Its lines and curves are saved as a drawing of the same name, which is then loaded.";
            // 
            // btnConvertSVGFile
            // 
            this.btnConvertSVGFile.Location = new Point(20, 90);
            this.btnConvertSVGFile.Name = "btnConvertSVGFile";
            this.btnConvertSVGFile.Size = new Size(250, 35);
            this.btnConvertSVGFile.Text = "Convert SVG File...";
            this.btnConvertSVGFile.UseVisualStyleBackColor = true;
            this.btnConvertSVGFile.Click += new EventHandler(this.btnConvertSVGFile_Click);
            // 
            // frmConvertSVGToGCodeDraw
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(500, 145);
            this.Controls.Add(this.lblConvertSVGFile);
            this.Controls.Add(this.btnConvertSVGFile);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmConvertSVGToGCodeDraw";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Convert SVG Files to GCode Draw Format";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
