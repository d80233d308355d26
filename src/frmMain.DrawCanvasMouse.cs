/*
 * Turns mouse presses, drags and releases on the picDraw canvas into drawing, selecting, moving,
 * copying and rotating of objects held in parallel per-object arrays indexed by object number.
 * MouseDown records the press point in mintX1/mintY1, picks a mode through shared integer flags
 * and snapshots the canvas into bmpCopyOfbmppicDraw. MouseMove reads those flags to grow the
 * object, move the selection or draw a rubber band over that snapshot, and MouseUp commits the
 * result, often returning to select tool 15. A second group scans the canvas bitmap for enclosed
 * background areas, traces their borders into GraphicsPaths and fills them.
 */
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Resources;
using System.Windows.Forms;

namespace IxneRio
{
	public partial class frmMain: System.Windows.Forms.Form
	{
		#region Mouse Functions

		/// <summary>
		/// For each of the first mintSelectedObjectCount entries of mintSelectedObjectList, copies
		/// that object's four corner points, bounding rectangle, center, rotate-at point, rotation
		/// angle, gear tooth length and teeth count into the Orig arrays at the same object index.
		/// MouseDown calls it in its copy, rotate and move branches. In the copy branch it runs
		/// after the list entries were replaced by the new copies, so the snapshot is of the
		/// copies, not the originals.
		/// </summary>
		private void SetOriginalValuesOfSelectedObject()
		{
			int i = 0;

			for (i = 0; i < mintSelectedObjectCount; i++) 
			{
				//Set the Original variables to be used when the SelectedObject was initial chosen with the mouse dwon event
				mintOrigObjX1 [mintSelectedObjectList [i]] = mintObjX1 [mintSelectedObjectList [i]];
				mintOrigObjY1 [mintSelectedObjectList [i]] = mintObjY1 [mintSelectedObjectList [i]];
				mintOrigObjX2 [mintSelectedObjectList [i]] = mintObjX2 [mintSelectedObjectList [i]];
				mintOrigObjY2 [mintSelectedObjectList [i]] = mintObjY2 [mintSelectedObjectList [i]];
				mintOrigObjX3 [mintSelectedObjectList [i]] = mintObjX3 [mintSelectedObjectList [i]];
				mintOrigObjY3 [mintSelectedObjectList [i]] = mintObjY3 [mintSelectedObjectList [i]];
				mintOrigObjX4 [mintSelectedObjectList [i]] = mintObjX4 [mintSelectedObjectList [i]];
				mintOrigObjY4 [mintSelectedObjectList [i]] = mintObjY4 [mintSelectedObjectList [i]];
				mintOrigObjRect [mintSelectedObjectList [i]].X = mintObjRect [mintSelectedObjectList [i]].X;
				mintOrigObjRect [mintSelectedObjectList [i]].Y = mintObjRect [mintSelectedObjectList [i]].Y;
				mintOrigObjRect [mintSelectedObjectList [i]].Width = mintObjRect [mintSelectedObjectList [i]].Width;
				mintOrigObjRect [mintSelectedObjectList [i]].Height = mintObjRect [mintSelectedObjectList [i]].Height;
				mintOrigObjCenter [mintSelectedObjectList [i]].X = mintObjCenter [mintSelectedObjectList [i]].X;
				mintOrigObjCenter [mintSelectedObjectList [i]].Y = mintObjCenter [mintSelectedObjectList [i]].Y;
				mintOrigObjRotateAtPoint [mintSelectedObjectList [i]].X = mptObjRotateAtPoint [mintSelectedObjectList [i]].X;
				mintOrigObjRotateAtPoint [mintSelectedObjectList [i]].Y = mptObjRotateAtPoint [mintSelectedObjectList [i]].Y;
				mfltOrigObjRotateDegrees [mintSelectedObjectList [i]] = mfltObjRotateDegrees [mintSelectedObjectList [i]];
				mfltarrOrigGearToothLength [mintSelectedObjectList [i]] = mfltarrGearToothLength [mintSelectedObjectList [i]];
				mintarrOrigGearsTeeth [mintSelectedObjectList [i]] = mintarrGearsTeeth [mintSelectedObjectList [i]];
			}
		}

		/// <summary>
		/// Finds closed background regions on the canvas and adds each one as a filled path. It
		/// scans the bounds of all object paths, clipped to the bitmap, and uses the x and y flags
		/// to spot the first background pixel just past a drawn line. Each such point that
		/// IsPointInsideAPath accepts is traced with GetPathOfBorderFromPoint. A kept trace goes
		/// into pathFill with a marker, its bounds go into arrRectF, and it is filled black through
		/// g. Returns 1 when the scan completes and 0 if it is stopped with Alt.
		/// </summary>
		private int GetAllColorFillPaths()
		{
			int x = 0;
			int y = 0;

			mintDrawViewMode = 0;
			UpdateDrawViewMode();

			GraphicsPath gp = new GraphicsPath();
			GetAllObjectGraphics(ref gp);
			RectangleF rf = gp.GetBounds();
			// Negative bounds are clamped to 0 so GetPixel is never asked for a negative
			// coordinate; width and height are not reduced, so the far edge is checked against the
			// bitmap size in the loops instead.
			if (rf.X < 0)
				rf.X = 0;
			if (rf.Y < 0)
				rf.Y = 0;
			Rectangle r;
			r = new Rectangle();
			r.X = Convert.ToInt32(rf.X);
			r.Y = Convert.ToInt32(rf.Y);
			r.Width = Convert.ToInt32(rf.Width);
			r.Height = Convert.ToInt32(rf.Height);

			Point p;
			p = new Point();

			GraphicsPath gptemp = new GraphicsPath();

			mintPathFillCount = 0;
			SolidBrush BlackBrush = new SolidBrush(Color.Black);
			SolidBrush RedBrush = new SolidBrush(Color.Red);

			// Holds the bounds of each accepted fill, indexed by mintPathFillCount, for the
			// containment test against later traces.
			RectangleF[] arrRectF = new RectangleF[50000];

			//Get all the object paths into gpall
			GraphicsPath gpall = new GraphicsPath();
			GetAllObjectGraphics(ref gpall);
			GraphicsPathIterator iteratorall = new GraphicsPathIterator(gpall);
			iteratorall.Rewind();

			// Only every second row is sampled, and both loops stop at whichever comes first, the
			// object bounds or the bitmap edge.
			for (int intY = r.Y; intY < r.Y + r.Height && intY < bmppicDraw.Height; intY += 2) {
				x = 0;
				y = 0;

				for (int intX = r.X; intX < r.X + r.Width && intX < bmppicDraw.Width; intX++) {
					// Checked on every pixel. Application.DoEvents at the bottom of the inner loop
					// lets queued input be handled while the scan runs, and a set Alt flag ends
					// the scan with 0.
					if (mintAltKeyDown == 1) {
						return 0;
					}
					p.X = intX;
					p.Y = intY;
					lblXY.Text = p.X.ToString () + ", " + p.Y.ToString ();
					Color cBitmap = bmppicDraw.GetPixel (p.X, p.Y);
					Color c = SystemColors.Control;
					// x becomes 1 on any pixel that is not exactly SystemColors.Control, that is,
					// a drawn pixel, and the first Control pixel after that sets y. Example on one
					// row: Control, black, black, Control gives x=1 at the first black pixel and
					// y=1 at the last pixel, so only that last pixel, just past the line, is
					// tested. Control pixels before any line never trigger a test.
					if (cBitmap.A == c.A && cBitmap.R == c.R && cBitmap.G == c.G && cBitmap.B == c.B) {
						if (x == 1) {
							y = 1;
						}
					} else {
						x = 1;
					}
					// Both flags are cleared, so the next test on this row needs another line
					// crossing.
					if (y == 1) {
						x = 0;
						y = 0;
						int intPointIsInsideItem = IsPointInsideAPath (p);
						Point PointOfFirstTimeToHitWall;
						PointOfFirstTimeToHitWall = new Point ();

						if (intPointIsInsideItem == 1) {
							gptemp.Dispose ();
							gptemp = new GraphicsPath ();

							// A nonzero return means the trace came back to its first wall point
							// and closed the figure; an empty path is ignored as well.
							if (GetPathOfBorderFromPoint (p, out gptemp, out PointOfFirstTimeToHitWall)!=0) {
								// intX is moved to the x of the trace's first wall point, the last
								// background pixel before the next line on this row. The loop's
								// increment then lands on that line, so the region's interior is
								// not scanned again.
								if (gptemp.PointCount != 0) {
									//Set Next X for getPixel
									intX = PointOfFirstTimeToHitWall.X;

									//First check to see if the GraphicsPath Nested anywhere
									GraphicsPath gpmarker = new GraphicsPath ();
									int intTempPathIsBad = 0;
									iteratorall.NextMarker (gpmarker);
									RectangleF rftemp;
									rftemp = new RectangleF ();
									RectangleF rftemp2;
									rftemp2 = new RectangleF ();
									rftemp2 = gptemp.GetBounds ();
									iteratorall.Rewind ();
									//First check to see if the GraphicsPath Sits inside any other graphicspath
									for (int i = 0; i < iteratorall.Count; i++) {
										iteratorall.NextMarker (gpmarker);
										rftemp = gpmarker.GetBounds ();

										// The trace is rejected when its bounds fully contain the
										// bounds of a marker segment of the object paths, tested
										// on both the top-left and bottom-right corners.
										if (rftemp2.Contains (rftemp.X, rftemp.Y) && rftemp2.Contains (rftemp.X + rftemp.Width, rftemp.Y + rftemp.Height)) {
											intTempPathIsBad = 1;
											break;
										}
									}
									//Set the first Rect value to the first GraphicsPath
									arrRectF [mintPathFillCount] = new RectangleF ();

									//Next check to see if any Fill Paths sit inside of this Path
									//Cant Nest Paths, Can have to Paths Inside one other
									if (intTempPathIsBad == 0) {
										// The second test rejects a trace whose bounds fully
										// contain an already accepted fill, so a surrounding
										// region is not filled over a fill inside it.
										for (int i = 0; i < mintPathFillCount; i++) {
											rftemp = gptemp.GetBounds ();
											if (rftemp.Contains (arrRectF [i].X, arrRectF [i].Y) && rftemp.Contains (arrRectF [i].X + arrRectF [i].Width, arrRectF [i].Y + arrRectF [i].Height)) {
												intTempPathIsBad = 1;
												break;
											}
										}
									}
									if (intTempPathIsBad == 0) {
										arrRectF [mintPathFillCount] = gptemp.GetBounds ();
										pathFill.AddPath (gptemp, false);
										pathFill.SetMarkers ();
										mintPathFillCount++;
										// Winding mode fills every area the outline winds around,
										// including where it crosses itself.
										gptemp.FillMode = FillMode.Winding;
										g.FillPath (BlackBrush, gptemp);
										bmppicDraw = (Bitmap)picDraw.Image;
										picDraw.Image = bmppicDraw;
									}
								}
							}
						}
					}
					Application.DoEvents ();
				}
			}
			BlackBrush.Dispose ();
			RedBrush.Dispose ();
			return 1;
		}
			
		/// <summary>
		/// Returns 1 only when the pixel at p is the background color and straight walks right,
		/// down, left and up from it each reach a non-background pixel before leaving the bitmap;
		/// otherwise it returns 0. sideCount is the current direction, and i-- holds the loop
		/// counter still while a walk continues. Example: from (5,5) with lines at x=10, y=9, x=0
		/// and y=0, the walks stop at (10,5), (5,9), (0,5) and (5,0), giving 1. Without the line at
		/// x=0, the left walk reaches x=-1, giving 0.
		/// </summary>
		private int IsPointInsideAPath(Point p)
		{
			Point p2;
			p2 = new Point();
			p2 = p;
			//First Check to see if the point is on the working color, if not, just exit
			Color cstart = bmppicDraw.GetPixel(p.X, p.Y);
			Color cWorking = SystemColors.Control;
			if (cstart.A != cWorking.A || cstart.R != cWorking.R || cstart.G != cWorking.G || cstart.B != cWorking.B) {
				return 0;
			}
			//Right==0  Down==1 Left==2  Up==3

			int sideCount = 0;

				for (int i = 0; i < 4; i++) { 
					if (sideCount == 0) {
						p.X = p.X + 1;
					} else if (sideCount == 1) {
						p.Y = p.Y + 1;
					} else if (sideCount == 2) {
						p.X = p.X - 1;
					} else if (sideCount == 3) {
						p.Y = p.Y - 1;
					}
					if (p.X >= 0 && p.X < bmppicDraw.Width && p.Y >= 0 && p.Y < bmppicDraw.Height) {
						cstart = bmppicDraw.GetPixel(p.X, p.Y);
						if (cstart.A == cWorking.A && cstart.R == cWorking.R && cstart.G == cWorking.G && cstart.B == cWorking.B) {
							i--;
						} else {
							sideCount++;	
							if (sideCount == 4) {
								return 1;
							}
							// Each new direction starts again from the original point saved in p2.
							p = p2;	
						}
					}else{
						return 0;
					}					
				}
			return 0;
		}

		/// <summary>
		/// Traces the border around the background area holding p by walking pixel by pixel, with
		/// intTurn as heading: 0 right, 1 down, 2 left, 3 up. It goes straight right until it meets
		/// a wall, then turns right at every wall and left after every open step, which keeps the
		/// wall on its left. Segments between successive open pixels are added to gp only after the
		/// first wall hit. The walk succeeds, closing the figure and returning 1, when it reaches
		/// PointOfFirstTimeToHitWall again. It returns 0 if p is not background, the walk leaves
		/// the bitmap, or a fourth turn comes with no line added.
		/// </summary>
		private int GetPathOfBorderFromPoint(Point p, out GraphicsPath gp, out Point PointOfFirstTimeToHitWall)
        {
			gp = new GraphicsPath();

			GraphicsPath gpwall = new GraphicsPath();
			gp.StartFigure();
			Point[] arrPointF = new Point[50000];
			PointOfFirstTimeToHitWall = new Point();

			Color cstart = bmppicDraw.GetPixel(p.X, p.Y);
			Color cWorking = SystemColors.Control;
            if (cstart.A != cWorking.A || cstart.R != cWorking.R || cstart.G != cWorking.G || cstart.B != cWorking.B)
            {
                return 0;
            }
				
			Point pstart;
			pstart = new Point();
			pstart = p;


			//Start Looking For Next Pixel 90 deg to the right, and then turn back left until we hit our working color
			//Use a stack to keep centered
			int intTurn = 0;
			int intStackCounter = 0;
			int intHitWall = 0;
			// With intTurn 0 and no wall hit yet, open pixels cause no turn, so the walk stays on
			// p's row until it meets a wall.
			p.X = p.X + 1;

			while (true)
			{
                if (p.X >= 0 && p.X < bmppicDraw.Width && p.Y >= 0 && p.Y < bmppicDraw.Height)
                {
                                        cstart = bmppicDraw.GetPixel(p.X, p.Y);
                } else
                {
                    return 0;
                }
				// Opaque pure red counts as open like the background, so areas filled red by a
				// draw-mode 11 click in MouseUp do not block the walk; any other color is a wall.
				if ((cstart.A == cWorking.A && cstart.R == cWorking.R && cstart.G == cWorking.G && cstart.B == cWorking.B) || (cstart.A == 255 && cstart.R == 255 && cstart.G == 0 && cstart.B == 0))
				{
					//The Initial 1 Pixel off from the object is a Wall, leave here
					if (intHitWall == 1) {
						gp.AddLine (pstart.X, pstart.Y, p.X, p.Y);
					}
					//If we find ourselves at the first wall, the whole graphicspath should be gtg
					if (p == PointOfFirstTimeToHitWall) {
						gp.CloseFigure ();
						return 1;
					}
					pstart = p;
					// After the first wall, every open step turns the heading one step left (1 to
					// 0, 0 wraps to 3) before moving, so the walk bends back toward the wall.
					if (intTurn != 0 || intHitWall != 0) {
						intTurn--;
						intStackCounter--;
						if (intTurn < 0) {
							intTurn = 3;
						}
					}
			
					//Go to next Point with this Heading
					if (intTurn == 0) {
						p.X = p.X + 1;		
					} else if (intTurn == 1) {
						p.Y = p.Y + 1;
					} else if (intTurn == 2) {
						p.X = p.X - 1;
					} else if (intTurn == 3) {
						p.Y = p.Y - 1;
					}
				} else
				{
					//Go to next Point with No Heading
					if (intTurn == 0) {
						// A wall pixel is never entered: p first backs up one step against the
						// heading to the last open pixel.
						p.X = p.X - 1;		
					} else if (intTurn == 1) {
						p.Y = p.Y - 1;
					} else if (intTurn == 2) {
						p.X = p.X + 1;
					} else if (intTurn == 3) {
						p.Y = p.Y + 1;
					}


					//It is  wall, lets log it
					if (intHitWall == 0)
					{
						// The first wall records that backed-up pixel, and reaching it again is
						// the closing condition. Example: from (5,5) the walk passes (6,5) and
						// (7,5), meets a wall at (8,5), backs up to (7,5), records it, turns to
						// heading 1 and moves to (7,6).
						intHitWall = 1;
						PointOfFirstTimeToHitWall.X = p.X;
						PointOfFirstTimeToHitWall.Y = p.Y;
					}
	
					// A right turn takes the new heading's step at once; the fourth turn wraps the
					// heading to 0 and steps right.
					intTurn++;
					intStackCounter++;

					if (intTurn == 1) {
						p.Y = p.Y + 1;	
					} else if (intTurn == 2) {
						p.X = p.X - 1;
					} else if (intTurn == 3) {
						p.Y = p.Y - 1;
					} else if (intTurn == 4) {
						//If the Graphics Path Never Started, something is wrong
						if (gp.PointCount == 0) {
							return 0;
						}
						intTurn = 0;
						p.X = p.X + 1;
					}
				}
			}
         }

		/// <summary>
		/// Recursive four-neighbour flood fill of bmppicDraw. Each pixel that matches neither
		/// boundary_color nor fill_color is set to fill_color, then its right, left, lower and
		/// upper neighbours are visited. Painting before recursing means a revisited pixel already
		/// holds fill_color and stops there. Colors are compared as full ARGB values, so a pixel
		/// with the same RGB but a different alpha is still filled.
		/// </summary>
		private void boundary_fill(int pos_x, int pos_y, Color boundary_color, Color fill_color)
		{
			//stay inside the bitmap
			if (pos_x < 0 || pos_y < 0 || pos_x >= bmppicDraw.Width || pos_y >= bmppicDraw.Height)
			{
				return;
			}
			// get the current pixel color
			Color current = bmppicDraw.GetPixel(pos_x, pos_y);
			//if this pixel not equal to boundary and fill colors         
			if ((current.ToArgb() != boundary_color.ToArgb()) && (current.ToArgb() != fill_color.ToArgb()))
			{
				//set the color on the position
				bmppicDraw.SetPixel(pos_x, pos_y, fill_color);
				boundary_fill(pos_x + 1, pos_y, boundary_color, fill_color);
				boundary_fill(pos_x - 1, pos_y, boundary_color, fill_color);
				boundary_fill(pos_x, pos_y + 1, boundary_color, fill_color);
				boundary_fill(pos_x, pos_y - 1, boundary_color, fill_color);
			}
		}
		/// <summary>
		/// A rotate-at-point press only writes the click position into the two text boxes, a press
		/// in flip mode just leaves flip mode, and a right press runs Undo. Otherwise the press
		/// point becomes both the start and the current point. With a selection, the press prepares
		/// a copy, rotation or move, or it changes the selection. Without one, and outside
		/// rubber-band selection, it creates a new object. Presses that reach the end snapshot the
		/// canvas for MouseMove's rubber band.
		/// </summary>
		private void picDraw_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Pen blkpen = new Pen(System.Drawing.Color.Black, 1);
			Pen redpen = new Pen(System.Drawing.Color.Red, 1);
			SolidBrush shred = new SolidBrush(System.Drawing.Color.Red);
			// A refused gear's release can go to its message box, so each press starts clear.
			mintDoNothingOnMouseUpOrMouseMove = 0;

			if (mintSetRotateAtPointMode == 1) 
			{
				txtRotateAtPointX.Text = e.X.ToString();
				txtRotateAtPointY.Text = e.Y.ToString();
				return;
			}
			else if (mintFlipMode==1) 
			{
				mintFlipMode = 0;
				return;
			}
			else if (e.Button == MouseButtons.Right) 
			{
				btnUndo.PerformClick ();
				return;
			}
					
			pnlDrawToolbar.Focus ();
			mintX1 = e.X;
			mintY1 = e.Y;
			mintX2 = e.X;
			mintY2 = e.Y;

			// With a selection, the press acts on it when it lands on a selected object or inside
			// the last rubber band mRectSel, when Shift or Alt is held, or when the selection
			// holds rotated objects. Otherwise it changes the selection.
			if (mintSelectedMode == 1) 
			{
				//Check to see if you are trying to move a selected object
				//Then set up the variable to chane the world transformation matrix with the mouse movememnt later
				if (ClickedOnASelectedObject (e.X, e.Y)|| mRectSel.Contains(e.X, e.Y) ||  mintShiftKeyDown==1 || IsKeyPushedDown(Keys.Menu)   || mintAltKeyDown==1 || AreThereRotatedObjectsInSelectedList()) 
				{
					int i = 0;
					// Ctrl copies. One undo action is recorded, with the number of selected
					// objects as its added count. The originals are appended to the non-selected
					// list, and each selection entry is replaced by the index of the copy
					// CopyObject made, so the drag moves the copies.
					if (mintControlKeyDown == 1) { //We are going to Copy Objects
						int intSelectedObjectCount = mintSelectedObjectCount;
						mintObjectActiveActionCount = mintObjectActiveActionCount + 1;
						mintObjectActionCount = mintObjectActiveActionCount; 
						mintObjectActionIndex = mintObjectActionCount - 1;
						mintObjectActionNumOfObjAdded[mintObjectActionIndex] = mintSelectedObjectCount;

						//Get a list of the selected Objects  and also make them not clickable right now.
						for (int i2 = 0; i2 < mintSelectedObjectCount; i2++) 
						{
							mintNonSelectedObjectList[mintNonSelectedObjectCount] = mintSelectedObjectList[i2];
							mintNonSelectedObjectCount++;
						}
						
						//Make copies of the selected objects
						for (i = 0; i < intSelectedObjectCount; i++) 
						{
							int intOrigSelectedObjectIndex = mintSelectedObjectList[i];
							CopyObject(intOrigSelectedObjectIndex, 1);
							mintSelectedObjectList[i] = mintObjectCount - 1; //The most current object should always be the copy created
						}
						mintChangeRotationParametersMode = 0;
						txtObjCount.Text = mintObjectCount.ToString();
						
						//Set the Original variables to be used when the SelectedObject was initial chosen with the mouse dwon event
						SetOriginalValuesOfSelectedObject();
					
						mintMovingSelectedObjectsMode = 1;
					}
					else if (mintShiftKeyDown == 1 || IsKeyPushedDown(Keys.Menu) || mintAltKeyDown == 1)  //Alt  or Shift Rotate
					{
						// Shift or Alt rotates; Keys.Menu reads Alt directly besides the
						// mintAltKeyDown flag. Rotation-parameter mode makes MouseMove call
						// ChangeRotationParameters.
						mintMovingSelectedObjectsMode = 0;
						
						//Set the Original variables to be used when the SelectedObject was initial chosen with the mouse dwon event
						SetOriginalValuesOfSelectedObject();

						mintChangeRotationParametersMode = 1;
					}
					else 
					{
						// A plain press on the selection starts a move; MouseMove calls
						// MoveSelectedObjects while mintMovingSelectedObjectsMode is 1 or more.
						mintMovingSelectedObjectsMode = 1;
						mintChangeRotationParametersMode = 0;
						
						//Set the Original variables to be used when the SelectedObject was initial chosen with the mouse dwon event
						SetOriginalValuesOfSelectedObject();
					}
				} else 
				{
					if (mintControlKeyDown == 1) 
					{
						// Ctrl outside the selection starts a rubber band in add mode:
						// mintSelectedMode 2 makes MouseUp keep the current selection and add to
						// it.
						mintSelectMode = 1;
						mintSelectedMode = 2;
					} else 
					{
						mintSelectedMode = 0;
						mintSelectedObjectCount = 0;
						mintMovingSelectedObjectsMode = 0;
						RedrawAllObjectsInBlack();

						//If we are in select mode, and clicked down somewhere where theyre are no objects, start a new selction process
						if (mintDrawMode == 15) {
							mintSelectMode = 1;
						}
					}
				}
			}
		else if (mintSelectedMode == 0 && mintSelectMode != 1) 
		{
				//Shift or Alt on an existing bezier curve or gear changes its parameters instead of drawing a new object
				if ((mintShiftKeyDown != 1 && mintAltKeyDown != 1) || ((mintDrawMode != 9 && mintDrawMode != 10) || mintObjectIndex <= -1))
				{
				// A new gear takes its ratios from the gear boxes, so each must hold a number. If one
				// does not, nothing is drawn, and the move and release of this press are skipped.
				if (mintDrawMode == 10 && TextBoxesHoldNumbers(new TextBox[] { txtGearRadius, txtGearTeeth, txtGearToothLength, txtGearAxleRadius },
					new string[] { "Gear Radius", "Gear Teeth", "Gear Tooth Length", "Gear Axle Radius" }) == false)
				{
					mintDoNothingOnMouseUpOrMouseMove = 1;
					return;
				}
                // The new object takes the next free index, gets the current draw mode as its type
                // and joins the non-selected list, and one undo action adding one object is
                // recorded.
                mintDrawOn = 1;

				mintObjectIndex = mintObjectCount;
				mintObjectType[mintObjectIndex] = mintDrawMode;

				mintObjectCount++;

                
                mintNonSelectedObjectList[mintNonSelectedObjectCount] = mintObjectIndex;
                mintNonSelectedObjectCount = mintNonSelectedObjectCount + 1;

				mintObjectActiveActionCount = mintObjectActiveActionCount + 1;
				mintObjectActionCount = mintObjectActiveActionCount; 
				mintObjectActionIndex = mintObjectActionCount - 1;
				mintObjectActionNumOfObjAdded[mintObjectActionIndex] = 1;

				// Gear ratios are read from the boxes before SetObjectVariables runs for the new
				// object.
				if (mintDrawMode == 10) {
					SetGearRatios ();
				}

				SetObjectVariables (mintObjectIndex);
				SetTextBoxesToObjectType (mintObjectIndex);

				// In real-time draw mode the press goes to RealTimeDrawMouseDown, and the canvas
				// snapshot below is skipped.
				if (mintRealTimeDrawMode == 1) { 
					RealTimeDrawMouseDown ();
					return;
				}
				}
            }

            // bmppicDraw ends up as picDraw.Image itself, and bmpCopyOfbmppicDraw is a full-size
            // clone of the canvas at the press, which MouseMove draws back to erase earlier
            // rubber-band frames.
            Rectangle origRect = new Rectangle(0, 0, picDraw.Width, picDraw.Height);
			bmppicDraw = new Bitmap (picDraw.Width, picDraw.Height);
			bmppicDraw = (Bitmap) picDraw.Image;
			picDraw.Image = bmppicDraw;
			bmpCopyOfbmppicDraw = bmppicDraw.Clone(origRect, bmppicDraw.PixelFormat);    
		}
		/// <summary>
		/// A press flagged in mintDoNothingOnMouseUpOrMouseMove only clears the flag.
		/// Rotate-at-point mode ends here, and right-button and real-time releases return early. In
		/// draw modes 9 and 10, a release with Alt or Shift still held returns before any selection
		/// or drawing handling. Then, with a selection, a small click drops it and a move rebuilds
		/// it; in rubber-band mode the selection is taken from the band; otherwise a click may
		/// place a copy and the tool returns to select mode 15.
		/// </summary>
		private void picDraw_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			//If we just finished changing bezier parameters, and let up on the mouse, move out of this function
			if (mintDoNothingOnMouseUpOrMouseMove == 1)
			{
				mintDoNothingOnMouseUpOrMouseMove = 0;
				return;
			}
			
			if (mintSetRotateAtPointMode == 1) 
			{
				mintSetRotateAtPointMode = 0;
				btnSetRotateAtPoint.ForeColor = Color.Black;

				return;
			}
			
			GraphicsPath gp = new GraphicsPath();
			GraphicsPath gptemp = new GraphicsPath();
            int ctemp = 0;
			// mintDrawOn is cleared and mintArcX1 reset to -1 even for right-button releases,
			// which return just after.
			mintDrawOn = 0;
			mintArcX1 = -1;

			if (e.Button == MouseButtons.Right)
			{
				return;
			}			
			mintX2 = e.X;
			mintY2 = e.Y;
			Rectangle R = new Rectangle(mintX1, mintY1, mintX2 - mintX1, mintY2 - mintY1);

			if (mintRealTimeDrawMode == 1)
			{
				RealTimeDrawMouseUp();
				return;
			}
			else if (mintDrawMode == 9) 
			{
				if (IsKeyPushedDown (Keys.Menu) || mintShiftKeyDown == 1) {
					return;
				}
			}
			else if (mintDrawMode == 10) 
			{
				if (IsKeyPushedDown (Keys.Menu) || mintShiftKeyDown == 1) {
					return;
				}
			}
			Pen redpen = new Pen(System.Drawing.Color.Red, 1);
			Pen blkpen = new Pen(System.Drawing.Color.Black, 1);
			SolidBrush shred = new SolidBrush(System.Drawing.Color.LightPink);
			if (mintSelectedMode == 1) 
			{
				// A release within 2 px of the press on both axes counts as a click. Example: a
				// press at (100,100) and a release at (101,102) give 1 and 2, a click. A click
				// while moving or rotating drops the selection, marks every object non-selected,
				// switches to select tool 15 and view mode 30, and redraws everything black.
				if (Math.Abs(mintX2 - mintX1) <= 2 && Math.Abs(mintY2 - mintY1) <= 2) 
				{
					if (mintMovingSelectedObjectsMode == 1 || mintChangeRotationParametersMode== 1)
					{
						mintMoveCopiedObjectsMode = 0;
						mintChangeRotationParametersMode = 0;
						mintNonSelectedObjectCount = mintObjectCount;
						
						mintSelectedMode = 0;
						mintSelectedObjectCount = 0;
						mintDrawMode = 15;
						RefreshDrawToolBar(mintDrawMode - 1);
						mintDrawViewMode = 30;
						UpdateDrawViewMode();
						RedrawAllObjectsInBlack();
						return;
					} 
				}
				// After a move drag, the selection is rebuilt from the normalized press-to-release
				// rectangle and redrawn, non-selected objects in black and selected ones in red.
				// Example: a press at (50,80) and a release at (20,100) give R2 at (20,80), 30
				// wide and 20 high.
				if (mintMovingSelectedObjectsMode == 1)
				{
					mintSelectedMode = 0;
					mintSelectedObjectCount = 0;
					// The width uses the X distance and the height uses the Y distance.
					Rectangle R2 = new Rectangle(System.Math.Min(mintX1, mintX2), System.Math.Min(mintY1, mintY2), System.Math.Abs(mintX2 - mintX1), System.Math.Abs(mintY2 - mintY1));
					GetSelectedObjectList(R2, 1);
					
					GraphicsPath gus = new GraphicsPath();
					GetNonSelectedObjectGraphics(ref gus);
					
					g.Clear(this.BackColor);
					g.DrawPath(blkpen, gus);

					if (mintSelectedObjectCount > 0)
					{
						GraphicsPath gus2 = new GraphicsPath();
						GetSelectedObjectGraphics(ref gus2);
						g.DrawPath(redpen, gus2); 
					}
					bmppicDraw = (Bitmap)picDraw.Image;
					picDraw.Image = bmppicDraw;
					blkpen.Dispose();
					if (mintSelectedObjectCount > 0) {
						mintSelectedMode = 1;
						mintMovingSelectedObjectsMode = 1;
					}
					else 
					{
						mintSelectedMode = 0;
						mintMovingSelectedObjectsMode = 0;
					}
				}
				else if (mintMovingSelectedObjectsMode == 2)
				{
					mintMovingSelectedObjectsMode = 1;
				}
			}
			else if (mintSelectMode == 1)
            {
                Rectangle r;
                int intSelectMode;

                // Mode 2, set by a Ctrl press outside the selection, adds the band's objects to
                // the current selection; otherwise the selection is cleared first.
                if (mintSelectedMode == 2) 
				{
                    mintSelectedMode = 1; //Add to the selection
				}
                else 
				{
                    mintSelectedMode = 0;
					mintSelectedObjectCount = 0;
				}

                r = new Rectangle(System.Math.Min(mintX1, mintX2), System.Math.Min(mintY1, mintY2), System.Math.Abs(mintX2 - mintX1), System.Math.Abs(mintY2 - mintY1));
                GetSelectedObjectList(r, 1);

                //Highlight the Selected Objects
                if (mintSelectedObjectCount == 1) 
                {
                    //Display the proper Parameters For the selected object
                    intSelectMode = mintObjectType[mintObjectIndex];
                    // With exactly one object selected, its parameters are shown and the view mode
                    // switches to its type, read through mintObjectIndex.
                    SetTextBoxesToObjectType(mintObjectIndex);
                    mintDrawViewMode = intSelectMode;
                    UpdateDrawViewMode();
                } 
                RedrawAllObjectsInRedAndBlack();

                if (mintSelectedObjectCount > 0)
                {
                    mintSelectedMode = 1;
                    mintMovingSelectedObjectsMode = 1;
				} else 
				{
					mintSelectedMode = 0;
				}
			}
			else
			{
				//Get Rid of Drawing On
				mintDrawOn = 0;

				// Rf's origin is the press point, but only its size is used: a release within 2 px
				// on both axes is a click, not a drag.
				Rectangle Rf = new Rectangle(mintX1, mintY1, System.Math.Abs(mintX2 - mintX1), System.Math.Abs(mintY2 - mintY1));
				if (Rf.Width <= 2 && Rf.Height <= 2)
				{
					// The newest object sits at mintObjectCount - 1. With more than one object, a
					// click either fills a region (mode 11) or turns the newest object into a
					// shifted copy of the one before it. With one or none, the count is lowered by
					// one and the undo counters reset to 0.
					if (mintObjectCount > 1)
					{
						int intOrigObject;
						int intTempIndex;
						int intXDiff;
						int intYDiff;
						intOrigObject = 0;
                        // Mode 11 traces the border around the clicked background point and fills
                        // and outlines it in red. Nothing is added to the object arrays, and the
                        // method returns before the tool is reset.
                        if (mintDrawMode == 11)
                        {
                            Point p = new Point(mintX1, mintY1);
                            Point pnew;
                            pnew = new Point();
				            GraphicsPath gpfill;

                            if (GetPathOfBorderFromPoint(p, out gpfill, out pnew) == 0)
                            {
                                return;
                            }
							if (gpfill.PointCount==0) {
								return;
							}
                            Brush br = new SolidBrush(Color.Red);
                            g.FillPath(br, gpfill);
                            g.DrawPath(redpen, gpfill);

                            bmppicDraw = (Bitmap)picDraw.Image;
                            picDraw.Image = bmppicDraw;
                            blkpen.Dispose();
                            return;
                        }
						// CopyObject is called on the object before the newest. The newest, at
						// ctemp, then gets the draw mode as its type when that is below 12, and
						// every point is shifted so the source rectangle's top-left lands on the
						// click. Example: a source rectangle at (40,30) and a click at (100,90)
						// give a shift of 60,60 for the corners, the rectangle and the rotate-at
						// point, which is taken from the source's Orig array.
						intOrigObject = mintObjectCount - 2;
						ctemp = mintObjectCount - 1;

						CopyObject(intOrigObject, 0);

						//Change Type
						if (mintDrawMode < 12) {
							mintObjectType[ctemp] = mintDrawMode;
						}

						intTempIndex = intOrigObject;
						intXDiff = mintX1 - mintObjRect[intTempIndex].X;
						intYDiff = mintY1 - mintObjRect[intTempIndex].Y;

						mintObjX1[ctemp] = mintObjX1[intTempIndex] + intXDiff;
						mintObjY1[ctemp] = mintObjY1[intTempIndex] + intYDiff;

						mintObjX2[ctemp] = mintObjX2[intTempIndex] + intXDiff;
						mintObjY2[ctemp] = mintObjY2[intTempIndex] + intYDiff;

						mintObjRect[ctemp].X = mintObjRect[intTempIndex].X + intXDiff;
						mintObjRect[ctemp].Y = mintObjRect[intTempIndex].Y + intYDiff;

						// The center is recomputed from the shifted rectangle with integer halves;
						// a width of 25 adds 12.
						mintObjCenter[ctemp].X = mintObjRect[ctemp].X + Convert.ToInt32(mintObjRect[ctemp].Width / 2);
						mintObjCenter[ctemp].Y = mintObjRect[ctemp].Y + Convert.ToInt32(mintObjRect[ctemp].Height / 2);

                        mptObjRotateAtPoint[ctemp].X = mintOrigObjRotateAtPoint[intTempIndex].X + intXDiff;
                        mptObjRotateAtPoint[ctemp].Y = mintOrigObjRotateAtPoint[intTempIndex].Y + intYDiff;


                        mintObjX3[ctemp] = mintObjX3[intTempIndex] + intXDiff;
						mintObjY3[ctemp] = mintObjY3[intTempIndex] + intYDiff;

						mintObjX4[ctemp] = mintObjX4[intTempIndex] + intXDiff;
						mintObjY4[ctemp] = mintObjY4[intTempIndex] + intYDiff;

						SetTextBoxesToObjectType(mintObjectIndex);
						RedrawAllObjectsInBlack();
					}
					else
					{
						mintObjectActiveActionCount = 0;
						mintObjectActionCount = 0;
						mintObjectActionIndex = 0;

						mintObjectCount = mintObjectCount - 1;
						mintObjectIndex = 0;
						txtObjIndex.Text = mintObjectIndex.ToString();
						txtObjCount.Text = mintObjectCount.ToString();
					}

				}
                
				//Position the cursor back to the selecting mode
				mintSelectMode = 1;
				mintSelectedMode = 0;
				mintSelectedObjectCount = 0;

				
				mintDrawMode = 15;
				RefreshDrawToolBar(mintDrawMode - 1);
                UpdateDrawViewMode();
            }
        }


		/// <summary>
		/// Skips flagged presses, rotate-at-point mode and anything but a left-button drag. Keeps
		/// the current point in mintX2/mintY2, at least 1 px from the press on each axis, and
		/// stores the box in mRectSel, which MouseDown later tests. With a selection it edits
		/// bezier or gear parameters, moves or rotates. In rubber-band mode it draws the band;
		/// otherwise it updates the object being drawn.
		/// </summary>
		private void picDraw_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//If we just finished changing bezier parameters, and let up on the mouse, move out of this function
			if (mintDoNothingOnMouseUpOrMouseMove == 1)
			{
				return;
			}
			
			if (mintSetRotateAtPointMode == 1) 
			{
				return;
			}

			if (e.Button != MouseButtons.Left) return;

			mintX2 = e.X;
			mintY2 = e.Y;
			Rectangle R = new Rectangle(mintX1, mintY1, mintX2 - mintX1, mintY2 - mintY1);



            Rectangle Rf;
			Rf = new Rectangle();
			Rf.X = mintX1;
			Rf.Y = mintY1;
            // Example: a press at (30,40) and a current point at (30,55) move mintX2 to 31, so the
            // box is 1 wide and 15 high instead of empty.
            if (mintX2 == mintX1) 
            {
				mintX2 = mintX1 + 1;
            }

			if (mintY2 == mintY1)
            {
				mintY2 = mintY1 + 1;
            }

			Rf.Width = System.Math.Abs(mintX2 - mintX1);
			Rf.Height = System.Math.Abs(mintY2 - mintY1);
            mOrigRectSel = Rf;
            mRectSel = Rf;

            lblXY.Text = e.X.ToString() + ", " + e.Y.ToString();
			///If we are in a transforming mode of some kind
			if (mintSelectedMode == 1)
			{
                // Shift or Alt with a single selected bezier (type 9) or gear (type 10) edits that
                // object's parameters instead of moving it.
                if (mintShiftKeyDown == 1 || mintAltKeyDown == 1)
                {
                    if (mintObjectType[mintObjectIndex] == 9 && mintSelectedObjectCount == 1)
                    {
                        ChangeBezierCurveParameters();
                        return;
                    }
                }
                if (mintShiftKeyDown == 1 || mintAltKeyDown == 1)
                {
                    if (mintObjectType[mintObjectIndex] == 10 && mintSelectedObjectCount == 1)
                    {
						ChangeGearParameters();
                        return;
                    }
                }
                // Moving covers move modes 1 and 2; rotation-parameter mode is checked only when
                // there is no move.
                if (mintMovingSelectedObjectsMode >= 1)
				{
					MoveSelectedObjects(mintX1, mintX2, mintY1, mintY2);
				}
				else if (mintChangeRotationParametersMode == 1)
				{
					ChangeRotationParameters();
				}
			}
			else
			{

				if (mintSelectMode == 1)
				{
                    Rectangle Rtemp = new Rectangle(mintX1, mintY1, mintX2 - mintX1, mintY2 - mintY1);
					// The press-time snapshot is drawn back from the press point over an area 200
					// px larger than the band in each direction, erasing the previous frame when
					// the band shrinks. Example: a press at (10,10) and a current point at (60,40)
					// restore a 250 by 230 region from (10,10) before the new outline is drawn.
					Rectangle R2 = new Rectangle(mintX1, mintY1, mintX2 - mintX1 + 200, mintY2 - mintY1 + 200);
					Color pintCopyBrush = pnlDraw.BackColor;
					g.DrawImage(bmpCopyOfbmppicDraw, mintX1, mintY1, R2, GraphicsUnit.Pixel);

					Pen redpen = new Pen(System.Drawing.Color.Red, (float)1);
					GraphicsPath gp5;
					gp5 = new System.Drawing.Drawing2D.GraphicsPath();
					// Shift draws the band as an ellipse; otherwise it is a rectangle.
					if (mintShiftKeyDown == 0)
					{
						gp5.AddRectangle(Rtemp);
					}
					else if (mintShiftKeyDown == 1)
					{
						gp5.AddEllipse(Rtemp);
					}

					g.DrawPath(redpen, gp5);
						
					bmppicDraw = (Bitmap)picDraw.Image;
					picDraw.Image = bmppicDraw;
					redpen.Dispose();
				} 
				else
				{
                    // While drawing, Shift or Alt on a bezier or gear edits its parameters and
                    // redraws instead of reshaping the object.
                    if (mintShiftKeyDown == 1 || mintAltKeyDown == 1)
                    {
                        if (mintObjectType[mintObjectIndex] == 9)
                        {
                            ChangeBezierCurveParameters();
                            RedrawAllObjectsInBlack();
                            return;
                        }
                    }
                    if (mintShiftKeyDown == 1 || mintAltKeyDown == 1)
                    {
                        if (mintObjectType[mintObjectIndex] == 10)
                        {
                            ChangeGearParameters();
                            RedrawAllObjectsInBlack();
                            return;
                        }
                    }
                    // With no current object, index 0 is used if any objects exist; an empty
                    // drawing ignores the drag.
                    if (mintObjectIndex == -1)
					{

						if (mintObjectCount > 0)
						{
							mintObjectIndex = 0;
						}
						else
						{
							return;
						}

					}

					// On every move, the current object is passed through SetObjectVariables,
					// SquareObject and CenterObject, shown in the text boxes, and everything is
					// redrawn.
					SetObjectVariables(mintObjectIndex);
					SquareObject(mintObjectIndex);
					CenterObject(mintObjectIndex);
					SetTextBoxesToObjectType(mintObjectIndex);
					RedrawAllObjectsInBlack();

				}
			}
		}
		#endregion


		#region Drawing Functions
		/// <summary>
		/// Called from MouseDown for a new gear before SetObjectVariables, so the three ratios come
		/// from the gear boxes at the moment the gear is started.
		/// </summary>
		private void SetGearRatios()
		{
			// Stores gear proportions, e.g. radius 10 and 20 teeth give circumference 62.83 and
			// 3.14 per tooth; tooth length 2 gives ratio 0.2. The mouse-down checks that each box
			// holds a number first; a zero radius or teeth count gives infinity or NaN.
			double dblGearCircumference = Convert.ToDouble((float.Parse(txtGearRadius.Text) * Math.PI) * 2);
			mdblOriginalGearTeethToCircumferenceRatio = Convert.ToDouble (dblGearCircumference / Convert.ToDouble(txtGearTeeth.Text));
			mdblOriginalGearToothLengthToRadiusRatio = float.Parse(txtGearToothLength.Text) / float.Parse(txtGearRadius.Text);
			mdblOriginalGearAxleRadiusToRadiusRatio = float.Parse(txtGearAxleRadius.Text) / float.Parse(txtGearRadius.Text);
		}

		/// <summary>
		/// Renders every object onto a new 1920 by 1080 black bitmap and saves it as a PNG named
		/// after txtDrawingFilename in mstrDrawingPicsDir. It then shows the image full-size in
		/// picDisplay until clicked. Does nothing when there are no objects.
		/// </summary>
		private void RedrawAllObjectsInWhiteTextOnBlack()
		{
			if (mintObjectCount == 0)
			{
				return;
			}
			Bitmap bmpGcode = new Bitmap(1920, 1080);
			Graphics g2 = Graphics.FromImage(bmpGcode);
			GraphicsPath objPath = new GraphicsPath();
			objPath.Reset();
			Pen blkpen = new Pen(System.Drawing.Color.Black, 1);
			SolidBrush shblack = new SolidBrush(System.Drawing.Color.Black);
			SolidBrush shwhite = new SolidBrush(System.Drawing.Color.White);
			Rectangle Rtemp = new Rectangle(0, 0, 1920, 1080);
			objPath.AddRectangle(Rtemp);
			g2.FillRectangle(shblack, Rtemp);

			//Get the Rectangle From the GraphicsPath
			GraphicsPath gp = new GraphicsPath();
			GetAllObjectGraphics(ref gp);
			RectangleF rf;
			rf = gp.GetBounds();
			// The offsets center the drawing's bounds scaled by 1.43 across and 1.5 down. Example:
			// bounds of 700 by 400 give (1920 - 1001) / 2 = 459.5, which Convert.ToInt32 rounds to
			// 460, and (1080 - 600) / 2 = 240. A drawing wider than 1920 / 1.43 gives a negative
			// left.
			mintAllObjectsPathLeft = Convert.ToInt32((1920 - (rf.Width * 1.43)) / 2);
			mintAllObjectsPathTop = Convert.ToInt32((1080 - (rf.Height * 1.5)) / 2);

			for (int i = 0; i < mintObjectCount; i++)
			{
				// Each object is drawn through DrawObjectPath onto g2, the Graphics of the export
				// bitmap.
				DrawObjectPath(ref g2, i);
			}
			string strFileName = mstrDrawingPicsDir + "\\" + txtDrawingFilename.Text + ".png";
			if (bmpGcode != null) {
				bmpGcode.Save(strFileName, ImageFormat.Png);
			}
			// picDisplay is reparented to the form, placed at its origin and brought to the front;
			// its MouseDown handler hides it.
			picDisplay.Parent = this;
			picDisplay.Size = bmpGcode.Size;
			picDisplay.Image = bmpGcode;
			picDisplay.Location = new Point(0, 0);
			picDisplay.Visible = true;
			picDisplay.BringToFront();
			picDisplay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picDisplay_MouseDown);
			blkpen.Dispose();
			g2.Dispose();
			shblack.Dispose();
			shwhite.Dispose();
		}
		#endregion


		#region Other Functions
		//Handles mouse down in picDisplay
		private void picDisplay_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Any mouse button hides the exported image shown by
			// RedrawAllObjectsInWhiteTextOnBlack.
			picDisplay.Visible = false;
		}

        /// <summary>
        /// Returns the first name of the form strTitle + strSeparator + number + strExt, counting
        /// from 1, for which no file exists in strDir. Only the name is returned, not the path.
        /// Numbers below 10 get a leading zero and larger ones none. Example: title Part, separator
        /// _ and extension .png, with Part_01.png and Part_02.png present, return Part_03.png;
        /// after Part_99.png comes Part_100.png.
        /// </summary>
        private string GetNextFileNameAvailable(string strDir, string strTitle, string strExt, string strSeparator)
        {
            int i = 1;
            string strFileNum = "";
            string strReturnName;
            
            while (true) { 
                strFileNum = "";
                strFileNum = Convert.ToString(i);
                if (strFileNum.Length < 2) {
                    strFileNum = "0" + strFileNum;
                }
                strReturnName = strTitle + strSeparator + strFileNum + strExt;
                if (File.Exists(strDir + "\\" + strReturnName) == false) {
                    break;
                }
                ++i;
            }
            return strReturnName;
        }

        #endregion
    }
}
