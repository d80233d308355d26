using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Collections;
using System.Globalization;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        private void RedrawAllObjectsInRedAndBlack()
        {
            // With no objects, only the canvas is cleared. The other redraw methods return without
            // clearing.
            if (mintObjectCount == 0)
            {
                g.Clear(this.BackColor);
                bmppicDraw = (Bitmap)picDraw.Image;
                picDraw.Image = bmppicDraw;
                return;
            }
            Pen blackPen = new Pen(Color.Black, 1f);
            Pen redPen = new Pen(Color.Red, 1f);
            GraphicsPath nonSelectedPath = new GraphicsPath();
            GetNonSelectedObjectGraphics(ref nonSelectedPath);
            // Clear only after the unselected path is built, so the old image stays visible while
            // it is gathered.
            g.Clear(this.BackColor);
            g.DrawPath(blackPen, nonSelectedPath);
            if (mintSelectedObjectCount > 0)
            {
                GraphicsPath selectedPath = new GraphicsPath();
                GetSelectedObjectGraphics(ref selectedPath);
                g.DrawPath(redPen, selectedPath);
            }
            // Reassigning the image makes the picture box show what g drew.
            bmppicDraw = (Bitmap)picDraw.Image;
            picDraw.Image = bmppicDraw;
            blackPen.Dispose();
            redPen.Dispose();
        }

        private void RedrawAllObjectsInBlack()
        {
            if (mintObjectCount == 0)
            {
                return;
            }
            Pen blackPen = new Pen(Color.Black, 1f);
            path.Reset();
            GetAllObjectGraphics(ref path);
            // Paths of 600000 points or more are not drawn. The image is still reassigned below.
            if (path != null && path.PointCount < 600000)
            {
                g.Clear(this.BackColor);
                g.DrawPath(blackPen, path);
            }
            bmppicDraw = (Bitmap)picDraw.Image;
            picDraw.Image = bmppicDraw;
            blackPen.Dispose();
        }

        private void RedrawAllObjectsInRed()
        {
            if (mintObjectCount == 0)
            {
                return;
            }
            Pen redPen = new Pen(Color.Red, 1f);
            path.Reset();
            GetAllObjectGraphics(ref path);
            g.Clear(this.BackColor);
            g.DrawPath(redPen, path);
            bmppicDraw = (Bitmap)picDraw.Image;
            picDraw.Image = bmppicDraw;
            redPen.Dispose();
        }

        private void SquareObject(int intObjectIndex)
        {
            int index = intObjectIndex;
            // With Shift held, these draw modes force the bounding box square by copying the
            // height into the width, and move the drag end point to match.
            if (mintShiftKeyDown == 1)
            {
                if (mintDrawMode == 2 || mintDrawMode == 3 || mintDrawMode == 4 || mintDrawMode == 6 || mintDrawMode == 7)
                {
                    mintObjRect[index].Width = mintObjRect[index].Height;
                    mintX2 = mintX1 + mintObjRect[index].Width;
                    return;
                }
                if (mintDrawMode == 8)
                {
                    mintObjRect[index].Width = mintObjRect[index].Height;
                    mintX2 = mintX1 + mintObjRect[index].Width;
                }
            }
        }

        private void CenterObject(int intObjectIndex)
        {
            int index = intObjectIndex;
            if (IsKeyPushedDown(Keys.Menu))
            {
                mintObjCenter[index] = new Point(picDraw.Width / 2, picDraw.Height / 2);
                mintObjRect[index].X = mintObjCenter[index].X - mintObjRect[index].Width / 2;
                mintObjRect[index].Y = mintObjCenter[index].Y - mintObjRect[index].Height / 2;
                // Keep the original drawing direction. If the object was drawn right-to-left, X1
                // stays the larger coordinate after centring. The same applies to Y below.
                if (mintObjX2[index] - mintObjX1[index] >= 0)
                {
                    mintObjX1[index] = mintObjRect[index].X;
                    mintObjX2[index] = mintObjRect[index].X + mintObjRect[index].Width;
                }
                else
                {
                    mintObjX1[index] = mintObjRect[index].X + mintObjRect[index].Width;
                    mintObjX2[index] = mintObjRect[index].X;
                }
                if (mintObjY2[index] - mintObjY1[index] >= 0)
                {
                    mintObjY1[index] = mintObjRect[index].Y;
                    mintObjY2[index] = mintObjRect[index].Y + mintObjRect[index].Height;
                }
                else
                {
                    mintObjY1[index] = mintObjRect[index].Y + mintObjRect[index].Height;
                    mintObjY2[index] = mintObjRect[index].Y;
                }
                txtObjX.Text = mintObjX1[index].ToString();
                txtObjY.Text = mintObjY1[index].ToString();
                txtObjX2.Text = mintObjX2[index].ToString();
                txtObjY2.Text = mintObjY2[index].ToString();
            }
            // The rotation pivot always follows the object centre, whether or not it was just
            // recentred.
            mptObjRotateAtPoint[index].X = mintObjCenter[index].X;
            mptObjRotateAtPoint[index].Y = mintObjCenter[index].Y;
        }

        private void ChangeRotationParameters()
        {
            int deltaX = mintX2 - mintX1;
            int deltaY = mintY2 - mintY1;
            for (int i = 0; i < mintSelectedObjectCount; i++)
            {
                int index = mintSelectedObjectList[i];
                if (mintShiftKeyDown == 1)
                {
                    // Offsets are applied to the values saved at drag start, not the current ones,
                    // so repeated mouse-move events never accumulate.
                    mptObjRotateAtPoint[index].X = mintOrigObjRotateAtPoint[index].X + deltaX;
                    mptObjRotateAtPoint[index].Y = mintOrigObjRotateAtPoint[index].Y + deltaY;
                }
                if (mintAltKeyDown == 1)
                {
                    // Rotation follows horizontal drag at a quarter degree per pixel, measured
                    // from the angle at drag start. Example: 40 pixels to the right adds 10
                    // degrees.
                    mfltObjRotateDegrees[index] = mfltOrigObjRotateDegrees[index] + deltaX / 4f;
                }
            }
            RedrawAllObjectsInRedAndBlack();
        }

        private void ChangeBezierCurveParameters()
        {
            int index = mintObjectIndex;
            // Without Caps Lock, the control points jump to the cursor. With it, they move from
            // the endpoints by twice the drag distance. Example: a 5-pixel drag moves the point 10
            // pixels.
            if (!Control.IsKeyLocked(Keys.CapsLock))
            {
                if (mintShiftKeyDown == 1)
                {
                    mintObjX3[index] = mintX2;
                    mintObjY3[index] = mintY2;
                }
                if (IsKeyPushedDown(Keys.Menu))
                {
                    mintObjX4[index] = mintX2;
                    mintObjY4[index] = mintY2;
                }
            }
            else
            {
                if (mintShiftKeyDown == 1 && mintDrawMode == 9)
                {
                    mintObjX3[index] = mintObjX1[index] + (mintX2 - mintX1) * 2;
                    mintObjY3[index] = mintObjY1[index] + (mintY2 - mintY1) * 2;
                }
                if (IsKeyPushedDown(Keys.Menu))
                {
                    mintObjX4[index] = mintObjX2[index] + (mintX2 - mintX1) * 2;
                    mintObjY4[index] = mintObjY2[index] + (mintY2 - mintY1) * 2;
                }
            }
            txtObjX3.Text = mintObjX3[index].ToString();
            txtObjY3.Text = mintObjY3[index].ToString();
            txtObjX4.Text = mintObjX4[index].ToString();
            txtObjY4.Text = mintObjY4[index].ToString();
            // Refresh forces the boxes to repaint at once during a drag, before the redraw below.
            txtObjX3.Refresh();
            txtObjY3.Refresh();
            txtObjX4.Refresh();
            txtObjY4.Refresh();
            RedrawAllObjectsInRedAndBlack();
        }

        private void ChangeGearParameters()
        {
            int deltaY = mintY2 - mintY1;
            int i, index;
            // Selected mode 1 changes every selected gear and redraws with the selection in red.
            // Otherwise only the current object changes and everything is drawn in black.
            if (mintSelectedMode == 1)
            {
                for (i = 0; i < mintSelectedObjectCount; i++)
                {
                    index = mintSelectedObjectList[i];
                    if (mintShiftKeyDown == 1)
                    {
                        // deltaY / 4 is integer division before the conversion, so a drag of 7
                        // pixels adds 1 tooth and a drag of -3 adds 0.
                        mintarrGearsTeeth[index] = mintarrGearsTeeth[index] + Convert.ToInt32((double)(deltaY / 4));
                        // Tooth count is kept within 1 to 500.
                        if (mintarrGearsTeeth[index] < 1)
                        {
                            mintarrGearsTeeth[index] = 1;
                        }
                        if (mintarrGearsTeeth[index] > 500)
                        {
                            mintarrGearsTeeth[index] = 500;
                        }
                        txtGearTeeth.Text = mintarrGearsTeeth[index].ToString();
                    }
                    if (mintAltKeyDown == 1)
                    {
                        // The division is integer here too, so the length changes in whole steps:
                        // a 10-pixel drag adds 2.
                        mfltarrGearToothLength[index] = mfltarrGearToothLength[index] + deltaY / 4;
                        // Tooth length is kept within 3 to 600.
                        if (mfltarrGearToothLength[index] < 3f)
                        {
                            mfltarrGearToothLength[index] = 3f;
                        }
                        if (mfltarrGearToothLength[index] > 600f)
                        {
                            mfltarrGearToothLength[index] = 600f;
                        }
                        txtGearToothLength.Text = mfltarrGearToothLength[index].ToString();
                    }
                    SetTextBoxesToObjectType(index);
                }
                RedrawAllObjectsInRedAndBlack();
                return;
            }
            int objectIndex = mintObjectIndex;
            if (mintShiftKeyDown == 1)
            {
                mintarrGearsTeeth[objectIndex] = mintarrGearsTeeth[objectIndex] + Convert.ToInt32((double)(deltaY / 4));
                if (mintarrGearsTeeth[objectIndex] < 1)
                {
                    mintarrGearsTeeth[objectIndex] = 1;
                }
                if (mintarrGearsTeeth[objectIndex] > 500)
                {
                    mintarrGearsTeeth[objectIndex] = 500;
                }
                txtGearTeeth.Text = mintarrGearsTeeth[objectIndex].ToString();
            }
            if (mintAltKeyDown == 1)
            {
                mfltarrGearToothLength[objectIndex] = mfltarrGearToothLength[objectIndex] + deltaY / 4;
                if (mfltarrGearToothLength[objectIndex] < 3f)
                {
                    mfltarrGearToothLength[objectIndex] = 3f;
                }
                if (mfltarrGearToothLength[objectIndex] > 600f)
                {
                    mfltarrGearToothLength[objectIndex] = 600f;
                }
                txtGearToothLength.Text = mfltarrGearToothLength[objectIndex].ToString();
            }
            SetTextBoxesToObjectType(objectIndex);
            RedrawAllObjectsInBlack();
        }

        private void MoveSelectedObjects(int intFromX, int intToX, int intFromY, int intToY)
        {
            int deltaX = intToX - intFromX;
            int deltaY = intToY - intFromY;
            // Movements of 2 pixels or less on both axes are ignored, so a plain click does not
            // nudge the selection.
            if (Math.Abs(deltaX) > 2 || Math.Abs(deltaY) > 2)
            {
                if (mintChangeRotationParametersMode == 0)
                {
                    mintMovingSelectedObjectsMode = 2;
                }
            }
            else
            {
                return;
            }
            for (int i = 0; i < mintSelectedObjectCount; i++)
            {
                int index = mintSelectedObjectList[i];
                // Every coordinate is rebuilt from its original plus the total delta, so the move
                // stays exact however many move events arrive.
                mintObjX1[index] = mintOrigObjX1[index] + deltaX;
                mintObjY1[index] = mintOrigObjY1[index] + deltaY;
                mintObjX2[index] = mintOrigObjX2[index] + deltaX;
                mintObjY2[index] = mintOrigObjY2[index] + deltaY;
                mintObjX3[index] = mintOrigObjX3[index] + deltaX;
                mintObjY3[index] = mintOrigObjY3[index] + deltaY;
                mintObjX4[index] = mintOrigObjX4[index] + deltaX;
                mintObjY4[index] = mintOrigObjY4[index] + deltaY;
                mintObjRect[index].X = mintOrigObjRect[index].X + deltaX;
                mintObjRect[index].Y = mintOrigObjRect[index].Y + deltaY;
                mintObjRect[index].Width = mintOrigObjRect[index].Width;
                mintObjRect[index].Height = mintOrigObjRect[index].Height;
                mintObjCenter[index].X = mintOrigObjCenter[index].X + deltaX;
                mintObjCenter[index].Y = mintOrigObjCenter[index].Y + deltaY;
                mptObjRotateAtPoint[index].X = mintOrigObjRotateAtPoint[index].X + deltaX;
                mptObjRotateAtPoint[index].Y = mintOrigObjRotateAtPoint[index].Y + deltaY;
            }
            mRectSel.X = mOrigRectSel.X + deltaX;
            mRectSel.Y = mOrigRectSel.Y + deltaY;
            RedrawAllObjectsInRedAndBlack();
        }

        private void DrawObjectRealTimeDraw()
        {
            Pen blackPen = new Pen(Color.Black, 1f);
            Point lastPoint = new Point(mintLastX2, mintLastY2);
            Point currentPoint = new Point(mintX2, mintY2);
            g.DrawLine(blackPen, lastPoint, currentPoint);
            double scaledX = 0d;
            double scaledY = 0d;
            string command = "";
            if (mintXYPlaneRelative1Absolute2 == 1)
            {
                // Relative mode sends only the step since the last point. Y is reversed because
                // screen Y grows downward and machine Y grows upward. Example: scale 10 and a
                // 25-pixel move right gives X2.5.
                double relativeX = Math.Round((mintX2 - mintLastX2) / Convert.ToDouble(txtXscale.Text), 3);
                double relativeY = Math.Round((mintLastY2 - mintY2) / Convert.ToDouble(txtYscale.Text), 3);
                command = "G91 G01 X" + relativeX.ToString(CultureInfo.InvariantCulture) + " Y" + relativeY.ToString(CultureInfo.InvariantCulture) + " F" + txtAdjustedFeedRate.Text;
            }
            else if (mintXYPlaneRelative1Absolute2 == 2)
            {
                scaledX = Math.Round(Convert.ToDouble(mintX2 / Convert.ToDouble(txtXscale.Text)), 3);
                // Absolute mode measures Y from the bottom of the drawing area so it matches the
                // machine's upward Y.
                scaledY = Math.Round(Convert.ToDouble((picDraw.Height - mintY2) / Convert.ToDouble(txtYscale.Text)), 3);
                command = "G90 G01 X" + scaledX.ToString(CultureInfo.InvariantCulture) + " Y" + scaledY.ToString(CultureInfo.InvariantCulture) + " F" + txtAdjustedFeedRate.Text;
            }
            // New moves are queued only while ten or more slots remain free. When the queue is
            // that full, moves are dropped.
            if (mintCommandsToSendBufferCount + 1 <= mintCommandsToSendBufferCountMax - 10)
            {
                mintCommandsToSendBufferCount++;
                mstrCommandsToSendBuffer[mintCommandsToSendBufferCount - 1] = command;
            }
            mintLastX2 = mintX2;
            mintLastY2 = mintY2;
            picDraw.Image = bmppicDraw;
            blackPen.Dispose();
        }

        private void RealTimeDrawMouseDown()
        {
            string command = "";
            double scaledX = 0d;
            double scaledY = 0d;
            mintLastX2 = mintX1;
            mintLastY2 = mintY1;
            if (mintXYPlaneRelative1Absolute2 == 1)
            {
                // Relative mode only records the start point, since later moves are sent as
                // deltas.
                dblLastScaledX = Math.Round(Convert.ToDouble(mintX1 / Convert.ToDouble(txtXscale.Text)), 3);
                dblLastScaledY = Math.Round(Convert.ToDouble(mintY1 / Convert.ToDouble(txtYscale.Text)), 3);
            }
            else if (mintXYPlaneRelative1Absolute2 == 2)
            {
                // Absolute mode lifts to safe Z, rapids to the start point, then plunges to the
                // cut depth, in that order, so no cut is made on the way to the start.
                command = "G90 Z" + txtSafeZ.Text;
                mintCommandsToSendBufferCount++;
                mstrCommandsToSendBuffer[mintCommandsToSendBufferCount - 1] = command;
                scaledX = Convert.ToDouble(mintX1 / Convert.ToDouble(txtXscale.Text));
                scaledY = Math.Round(Convert.ToDouble((picDraw.Height - mintY1) / Convert.ToDouble(txtYscale.Text)), 3);
                command = "G90 G00 X" + scaledX.ToString(CultureInfo.InvariantCulture) + " Y" + scaledY.ToString(CultureInfo.InvariantCulture);
                mintCommandsToSendBufferCount++;
                mstrCommandsToSendBuffer[mintCommandsToSendBufferCount - 1] = command;
                command = "G90 Z" + txtZCutDepthPerPass.Text;
                mintCommandsToSendBufferCount++;
                mstrCommandsToSendBuffer[mintCommandsToSendBufferCount - 1] = command;
            }
            // The timer drains the queued commands to the machine.
            if (!tmrRealTimeDrawToMotor.Enabled)
            {
                tmrRealTimeDrawToMotor.Enabled = true;
            }
        }

        private void RealTimeDrawMouseMove()
        {
            double scaledX = 0d;
            double scaledY = 0d;
            string command = "";
            if (mintXYPlaneRelative1Absolute2 == 1)
            {
                double relativeX = Math.Round((mintX2 - mintLastX2) / Convert.ToDouble(txtXscale.Text), 3);
                double relativeY = Math.Round((mintLastY2 - mintY2) / Convert.ToDouble(txtYscale.Text), 3);
                command = "G91 G01 X" + relativeX.ToString(CultureInfo.InvariantCulture) + " Y" + relativeY.ToString(CultureInfo.InvariantCulture) + " F" + txtAdjustedFeedRate.Text;
            }
            else if (mintXYPlaneRelative1Absolute2 == 2)
            {
                scaledX = Math.Round(Convert.ToDouble(mintX2 / Convert.ToDouble(txtXscale.Text)), 3);
                scaledY = Math.Round(Convert.ToDouble((picDraw.Height - mintY2) / Convert.ToDouble(txtYscale.Text)), 3);
                command = "G90 G01 X" + scaledX.ToString(CultureInfo.InvariantCulture) + " Y" + scaledY.ToString(CultureInfo.InvariantCulture) + " F" + txtAdjustedFeedRate.Text;
            }
            if (mintCommandsToSendBufferCount + 1 <= mintCommandsToSendBufferCountMax - 10)
            {
                mintCommandsToSendBufferCount++;
                mstrCommandsToSendBuffer[mintCommandsToSendBufferCount - 1] = command;
            }
        }

        private void RealTimeDrawMouseUp()
        {
            string command = "";
            if (mintXYPlaneRelative1Absolute2 == 2)
            {
                // Lift the tool when the stroke ends so the next rapid move does not cut.
                command = "G90 Z" + txtSafeZ.Text;
                mintCommandsToSendBufferCount++;
                mstrCommandsToSendBuffer[mintCommandsToSendBufferCount - 1] = command;
            }
        }

        private void DrawImageRectRect(Image imgSource, Rectangle RectSource, Rectangle RectDestination)
        {
            g.DrawImage(picDraw.Image, RectDestination, RectSource, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Adds a rectangle outline to the path, with optional elliptical corners of radius fltXCut
        /// by fltYCut. A radius at or beyond the right or bottom edge value is treated as zero. If
        /// either radius is zero, there are no arcs.
        /// </summary>
        private void AddRoundedRectangle(ref GraphicsPath pathObj, int intX1, int intY1, int intX2, int intY2, int fltXCut, int fltYCut)
        {
            if (fltXCut >= intX2)
            {
                fltXCut = 0;
            }
            if (fltYCut >= intY2)
            {
                fltYCut = 0;
            }
            int x = intX1 + fltXCut;
            int width;
            int y = intY1;
            // For AddLine, the variables width and height hold the end point of the line, not a
            // size.
            width = intX2 - fltXCut;
            int height = intY1;
            pathObj.AddLine(x, y, width, height);
            if (fltXCut != 0 && fltYCut != 0)
            {
                // The arcs bound a box twice the radius in size. The sweep angles 270, 0, 90 and
                // 180 go clockwise from the top-right corner.
                pathObj.StartFigure();
                x = intX2 - fltXCut * 2;
                width = fltXCut * 2;
                height = fltYCut * 2;
                pathObj.AddArc(x, y, width, height, 270f, 90f);
            }
            x = intX2;
            y = intY1 + fltYCut;
            width = intX2;
            height = intY2 - fltYCut;
            pathObj.AddLine(x, y, width, height);
            if (fltXCut != 0 && fltYCut != 0)
            {
                x = intX2 - fltXCut * 2;
                y = intY2 - fltYCut * 2;
                width = fltXCut * 2;
                height = fltYCut * 2;
                pathObj.AddArc(x, y, width, height, 0f, 90f);
            }
            width = intX1 + fltXCut;
            height = intY2;
            x = intX2 - fltXCut;
            y = intY2;
            pathObj.AddLine(x, y, width, height);
            if (fltXCut != 0 && fltYCut != 0)
            {
                x = intX1;
                y = intY2 - fltYCut * 2;
                width = fltXCut * 2;
                height = fltYCut * 2;
                pathObj.AddArc(x, y, width, height, 90f, 90f);
            }
            width = intX1;
            height = intY1 + fltYCut;
            x = intX1;
            y = intY2 - fltYCut;
            pathObj.AddLine(x, y, width, height);
            if (fltXCut != 0 && fltYCut != 0)
            {
                x = intX1;
                y = intY1;
                width = fltXCut * 2;
                height = fltYCut * 2;
                pathObj.AddArc(x, y, width, height, 180f, 90f);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Image.FromFile(mstrAppDataDir + "\\temp.bmp");
            printPreviewDialog1.Document = printDocument1;
            printPreviewDialog1.ShowDialog();
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            Point origin = new Point(0, 0);
            e.Graphics.DrawImage(picDraw.Image, origin);
        }

        private void picStartAngleSlider_MouseDown(object sender, MouseEventArgs e)
        {
            // The slider maps click position to 0 to 360 degrees. A click halfway across gives
            // 180.
            int angle = Convert.ToInt32((double)e.X / (double)picStartAngleSlider.Width * 360d);
            txtArcStartAngle.Text = Convert.ToString(angle);
        }

        private void picSweepAngleSlider_MouseDown(object sender, MouseEventArgs e)
        {
            int angle = Convert.ToInt32((double)e.X / (double)picSweepAngleSlider.Width * 360d);
            txtArcSweepAngle.Text = Convert.ToString(angle);
        }

        private void btnViewerForDraw_Click(object sender, EventArgs e)
        {
            if (txtGCodeDrawn.TextLength == 0)
            {
                MessageBox.Show("Create some GCode first by drawing some graphics and then clicking the Generate (GCode) button.");
                return;
            }
            // The generated G-code is written line by line to the temp file, with blank lines
            // dropped.
            string[] lines = txtGCodeDrawn.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            TextWriter writer = new StreamWriter(mstrTempGCodeFileSpec);
            string programFilesPath, programFilesX86Path;
            for (int i = 0; i < lines.Length; i++)
            {
                writer.WriteLine(lines[i]);
            }
            writer.Close();
            writer.Dispose();
            programFilesPath = mstrProgramFilesDir + "\\CAMotics\\camotics.exe";
            programFilesX86Path = mstrProgramFilesX86Dir + "\\CAMotics\\camotics.exe";
            // The simulator is looked for under Program Files first and then under Program Files
            // (x86). If neither has it, the download page opens.
            if (File.Exists(programFilesPath))
            {
                if (File.Exists(mstrTempGCodeFileSpec))
                {
                    Process viewer = new Process();
                    viewer.EnableRaisingEvents = false;
                    viewer.StartInfo.Arguments = "\"" + mstrTempGCodeFileSpec + "\"";
                    viewer.StartInfo.FileName = programFilesPath;
                    viewer.Start();
                    return;
                }
            }
            else
            {
                if (File.Exists(programFilesX86Path))
                {
                    Process viewer = new Process();
                    viewer.EnableRaisingEvents = false;
                    viewer.StartInfo.Arguments = "\"" + mstrTempGCodeFileSpec + "\"";
                    viewer.StartInfo.FileName = programFilesX86Path;
                    viewer.Start();
                    return;
                }
                MessageBox.Show("You need to install the Camotics Software first.");
                string downloadUrl = "http://camotics.org/download.html";
                Process browser = new Process();
                browser.EnableRaisingEvents = false;
                browser.StartInfo.Arguments = "";
                browser.StartInfo.FileName = downloadUrl;
                browser.Start();
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Bitmap bitmap = new Bitmap(picDraw.Width, picDraw.Height);
            string fileSpec = mstrAppDataDir + "\\temp.bmp";
            if (bitmap != null)
            {
                bitmap.Save(fileSpec, ImageFormat.Png);
            }
            Image image = Image.FromFile(fileSpec);
            printPreviewDialog1.Document = printDocument1;
            printPreviewDialog1.ShowDialog();
            image.Dispose();
        }

        private void SaveBitmapAs()
        {
            string fileSpec = mstrDrawingPicsDir + "\\" + txtDrawingFilename.Text + ".png";
            if (bmppicDraw != null)
            {
                bmppicDraw.Save(fileSpec, ImageFormat.Png);
            }
        }

        private void btnSaveBitmapAs_Click(object sender, EventArgs e)
        {
            // A plain click saves a PNG named after the drawing name box. Ctrl-click redraws
            // instead.
            if (mintControlKeyDown == 0)
            {
                SaveBitmapAs();
                return;
            }
            RedrawAllObjectsInWhiteTextOnBlack();
        }

        private void picDraw_MouseWheel(object sender, MouseEventArgs e)
        {
        }

        private void ZoomIn()
        {
        }

        private void ZoomOut()
        {
        }

        /// <summary>
        /// Draws text around a circle of the given radius. Each character is filled with the brush
        /// and outlined in black. An empty string draws nothing.
        /// </summary>
        private void DrawCurvedText(Graphics graphics, string text, Point centre, float distanceFromCentreToBaseOfText, float radiansToTextCentre, Font font, Brush brush)
        {
            float circumference = (float)(2 * Math.PI * distanceFromCentreToBaseOfText);
            float[] characterWidths = GetCharacterWidths(graphics, text, font).ToArray();
            float characterHeight = graphics.MeasureString(text, font).Height;
            float textFraction = characterWidths.Sum() / circumference;
            Pen outlinePen = new Pen(Color.Black, 1f);
            // Start half the text's arc past the requested centre angle. Each character then steps
            // back, so the whole string ends up centred on radiansToTextCentre. Example: text
            // filling a quarter of the circle gives textFraction 0.25, so it starts at the centre
            // angle plus PI/4.
            float currentAngle = radiansToTextCentre + (float)(Math.PI * textFraction);
            for (int i = 0; i < text.Length; i++)
            {
                char character = text[i];
                // Angle zero points straight up from the centre, because X uses sine and Y uses
                // negative cosine in screen coordinates where Y grows downward.
                float offsetX = (float)(distanceFromCentreToBaseOfText * Math.Sin(currentAngle));
                float offsetY = -(float)(distanceFromCentreToBaseOfText * Math.Cos(currentAngle));
                using (GraphicsPath characterPath = new GraphicsPath())
                {
                    characterPath.AddString(character.ToString(), font.FontFamily, (int)font.Style, font.Size, Point.Empty, StringFormat.GenericTypographic);
                    RectangleF bounds = characterPath.GetBounds();
                    Matrix transform = new Matrix();
                    transform.Translate(centre.X + offsetX, centre.Y + offsetY);
                    float rotationDegrees = currentAngle * 180f / (float)Math.PI - 180f;
                    // The rotation is the tangent angle in degrees minus 180, so each glyph's
                    // baseline lies along the circle and its top points outward from the centre.
                    transform.Rotate(rotationDegrees);
                    // This runs before the rotate and translate above in the matrix order, so the
                    // glyph is first shifted left by half its width and up by the line height. Its
                    // bottom-centre then sits on the circle point.
                    transform.Translate(-bounds.Width / 2f, -characterHeight);
                    characterPath.Transform(transform);
                    graphics.FillPath(brush, characterPath);
                    graphics.DrawPath(outlinePen, characterPath);
                }
                if (i != text.Length - 1)
                {
                    // Advance by the mean width of this character and the next, measured as a
                    // fraction of the circumference. This puts consecutive glyph centres that far
                    // apart along the arc.
                    float widthFraction = (characterWidths[i] + characterWidths[i + 1]) / 2f / circumference;
                    currentAngle -= widthFraction * (float)(2 * Math.PI);
                }
                picDraw.Image = bmppicDraw;
                bmppicDraw = (Bitmap)picDraw.Image;
                picDraw.Image = bmppicDraw;
            }
        }

        private IEnumerable<float> GetCharacterWidths(Graphics graphics, string text, Font font)
        {
            // Typographic measuring returns almost no width for a space, so spaces use the
            // default-format width measured once here.
            float spaceLength = graphics.MeasureString(" ", font, Point.Empty, StringFormat.GenericDefault).Width;
            // The result is a lazy sequence that still uses graphics. The caller materialises it
            // at once with ToArray.
            return text.Select(character =>
            {
                if (character != ' ')
                {
                    return graphics.MeasureString(character.ToString(), font, Point.Empty, StringFormat.GenericTypographic).Width;
                }
                return spaceLength;
            });
        }

        private void DrawStringWithCharacterBounds(Graphics gr, string text, Font font, Rectangle rect)
        {
            using (StringFormat stringFormat = new StringFormat())
            {
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Center;
                gr.DrawString(text, font, Brushes.Blue, rect, stringFormat);
                List<CharacterRange> characterRanges = new List<CharacterRange>();
                Region[] characterRegions;
                // Each character gets its own measurable range, so one region comes back per
                // character. Windows limits how many ranges one StringFormat may hold.
                for (int start = 0; start < text.Length; start += 32)
                {
                    int count = Math.Min(32, text.Length - start);
                    characterRanges.Clear();
                    for (int i = start; i < start + count; i++)
                    {
                        characterRanges.Add(new CharacterRange(i, 1));
                    }
                    stringFormat.SetMeasurableCharacterRanges(characterRanges.ToArray());
                    characterRegions = gr.MeasureCharacterRanges(text, font, rect, stringFormat);
                    for (int i = 0; i < count; i++)
                    {
                        // Regions come back in the same order as the ranges were added, so index i is
                        // character start + i.
                        Rectangle bounds = Rectangle.Round(characterRegions[i].GetBounds(gr));
                        gr.DrawRectangle(Pens.Red, bounds);
                    }
                }
            }
        }
    }
}
