using System;
using System.Windows.Forms;
using System.Drawing;
using AForge.Video;
using AForge.Video.DirectShow;
using AForge.Controls;

namespace IxneRio
{
	public partial class frmMain: System.Windows.Forms.Form
	{
		/// <summary>
		/// Paints a panel background into a new bitmap sized to picControl and assigns it as the
		/// control's image. intIndex picks which panel's labels, tick boxes and shapes are drawn on
		/// top; an index with no branch gets only the texture and gradient.
		/// </summary>
		public void DrawBackground (PictureBox picControl, int intIndex)
		{
		    //picControl is the picture box that we will be drawing this background of.
		   	int i = 0;
			// Indexes 0, 1, 2, 4, 5 and 6 always use style row 2; index 3 and index 7 and above
			// use the row held in mintSelectedGUIObjectTypeIndex. The chosen row picks the texture
			// file, the colours and the gradient angles below.
			if (intIndex <= 2  ||  (intIndex >= 4 && intIndex <= 6)) i = 2; else i = mintSelectedGUIObjectTypeIndex;
    		
    		string strPictureBoxName = picControl.Name;
			var p1 = new Point(0,0);
			var p2 = new Point(picControl.Width, picControl.Height);
			
			// Define rect
			var rectGradient = new Rectangle(0, 0, picControl.Width, picControl.Height);
			
			string strTextureFileSpec = "";
			strTextureFileSpec = mstrGUIControlTextureFileSpec[i];
			
			var b = new Bitmap (picControl.Width , picControl.Height);
			var g = Graphics.FromImage(b);
			
			// The texture bitmap and brush are cached across calls and rebuilt only when the file
			// spec changes, so panels sharing a style reuse one brush. The old brush is disposed
			// before the field is replaced; mTextureBrush1 must already hold a brush before the
			// first call, or the Dispose call throws.
			if (mstrCurrentTextureFileSpec != strTextureFileSpec) {
				mstrCurrentTextureFileSpec = strTextureFileSpec;
				// Image.FromFile throws if the file is missing or is not a readable image. The old
				// brush is disposed only after the load, so after a failure it is still used.
				mTextureBitmap = (Bitmap)Image.FromFile(strTextureFileSpec);
				mTextureBrush1.Dispose();
				mTextureBrush1 = new TextureBrush(mTextureBitmap, new Rectangle(0,0,mTextureBitmap.Width,mTextureBitmap.Height));
			}
			
			// Order matters: the texture goes down first and the gradient is painted over it, so
			// the texture shows only where the gradient colours are partly transparent.
			g.FillRectangle(mTextureBrush1, picControl.ClientRectangle);
			
			// Twelve colours are read from mintColor[i, 0..11] in order; each entry holds the four
			// arguments Color.FromArgb takes, in alpha, red, green, blue order. j ends at 12 and
			// is not used for indexing after this.
			int j = 0;
			var c1 = Color.FromArgb(mintColor[i, j, 0], mintColor[i, j, 1], mintColor[i, j, 2], mintColor[i, j, 3]); j = j + 1;
			var c2 = Color.FromArgb(mintColor[i, j, 0], mintColor[i, j, 1], mintColor[i, j, 2], mintColor[i, j, 3]); j = j + 1;
			Color c3 = Color.FromArgb(mintColor[i, j, 0], mintColor[i, j, 1], mintColor[i, j, 2], mintColor[i, j, 3]); j = j + 1;
			Color c4 = Color.FromArgb(mintColor[i, j, 0], mintColor[i, j, 1], mintColor[i, j, 2], mintColor[i, j, 3]); j = j + 1;
			Color c5 = Color.FromArgb(mintColor[i, j, 0], mintColor[i, j, 1], mintColor[i, j, 2], mintColor[i, j, 3]); j = j + 1;
			Color c6 = Color.FromArgb(mintColor[i, j, 0], mintColor[i, j, 1], mintColor[i, j, 2], mintColor[i, j, 3]); j = j + 1;
			Color c7 = Color.FromArgb(mintColor[i, j, 0], mintColor[i, j, 1], mintColor[i, j, 2], mintColor[i, j, 3]); j = j + 1;
			var c8 = Color.FromArgb(mintColor[i, j, 0], mintColor[i, j, 1], mintColor[i, j, 2], mintColor[i, j, 3]); j = j + 1;
			var c9 = Color.FromArgb(mintColor[i, j, 0], mintColor[i, j, 1], mintColor[i, j, 2], mintColor[i, j, 3]); j = j + 1;
			var c10 = Color.FromArgb(mintColor[i, j, 0], mintColor[i, j, 1], mintColor[i, j, 2], mintColor[i, j, 3]); j = j + 1;
			var c11 = Color.FromArgb(mintColor[i, j, 0], mintColor[i, j, 1], mintColor[i, j, 2], mintColor[i, j, 3]); j = j + 1;
			var c12 = Color.FromArgb(mintColor[i, j, 0], mintColor[i, j, 1], mintColor[i, j, 2], mintColor[i, j, 3]); j = j + 1;
			
			// Only p3 is drawn with below; p4, p5 and p6 are created here and disposed at the end.
			var p3 = new Pen(c9); var p4 = new Pen(c10); var p5 = new Pen(c11); var p6 = new Pen(c12);
			var lb1 = new System.Drawing.Drawing2D.LinearGradientBrush(rectGradient, c1, c2, mintDegree[i, 0]);
			// Both ends of this gradient use c8, so it paints solid text in that colour. It is the
			// default text brush for every branch that does not build its own.
			var lb2 = new System.Drawing.Drawing2D.LinearGradientBrush(rectGradient, c8, c8, mintDegree[i, 1]);
			g.FillRectangle(lb1, picControl.ClientRectangle);
			
			var f5 = new Font("Microsoft San Serif", 9);
			
			if (intIndex == 0)
			{
			   // Labels are drawn into rectGradient, which still spans the whole control; shifting
			   // X and Y moves where the text starts.
			   rectGradient.X = rectGradient.X + 4;
			   // mintFirmware selects the caption: 0 gives a two-line "Spindle / Speed" label 14
			   // pixels apart, 1 gives a single "Fan Speed" label, and any other value draws no
			   // caption.
			   if (mintFirmware == 0)
			   {
			      g.DrawString("Spindle", f5, lb2, rectGradient,StringFormat.GenericTypographic);
			      rectGradient.Y = rectGradient.Y + 14;
			      g.DrawString("Speed", f5, lb2, rectGradient, StringFormat.GenericTypographic);
			   }
			   else if (mintFirmware == 1)
			   {
                  f5 = new Font("Microsoft San Serif", 11);
			      g.DrawString("Fan Speed", f5, lb2, rectGradient, StringFormat.GenericTypographic);
			   }
			}
			else if (intIndex == 1)
			{
			      rectGradient.X = rectGradient.X + 4;
			      // Y is derived from the already shifted X, so with X = 4 this gives Y = 7.
			      rectGradient.Y = rectGradient.X + 3;
			      f5 = new Font("Microsoft San Serif", 11);
				  g.DrawString(  "Motor Speeds" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
				  // Each axis letter sits 2 pixels right of its text box and 1 pixel below its
				  // top, so the labels follow the boxes if they move.
				  rectGradient.X = txtMotorSpeedX.Left + txtMotorSpeedX.Width + 2;
				  rectGradient.Y = txtMotorSpeedX.Top + 1;
				  g.DrawString(  "X" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
				  rectGradient.X = txtMotorSpeedY.Left + txtMotorSpeedY.Width + 2;
				  rectGradient.Y = txtMotorSpeedY.Top + 1;
				  g.DrawString(  "Y" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
				  rectGradient.X = txtMotorSpeedZ.Left + txtMotorSpeedZ.Width + 2;
				  rectGradient.Y = txtMotorSpeedZ.Top + 1;
				  g.DrawString(  "Z" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		    }
		    else if (intIndex == 2)
		    {
		       f5 = new Font("Microsoft San Serif", 11);
		       rectGradient.X = rectGradient.X + 5;
		       rectGradient.Y = rectGradient.Y + 2;
		       g.DrawString(  "On The Fly FeedRate Adjust" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		       // X accumulates: 5, then 10 here, then 34 for the third label.
		       rectGradient.X = rectGradient.X + 5;
		       rectGradient.Y = txtCurrentFeedRateInGCode.Top;
		       g.DrawString(  "FeedRate in GCode" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		       rectGradient.X = rectGradient.X + 24;
		       rectGradient.Y = txtAdjustedFeedRate.Top;															        
		       g.DrawString(  "New FeedRate" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);

		    }
		    else if (intIndex == 3)
		    {
		       // The "Auto" label and its tick box are placed relative to picOpen's right edge,
		       // starting 7 pixels past it.
		       int x = picOpen.Left + picOpen.Width + 15 - 8;
		       int y = 8;;
		       var r6 = new Rectangle(x, y, 36, picControl.Height - 2);
			   var r7 = new Rectangle(x + 40, y, 12, 12);
               // The tick box rectangle is saved for code elsewhere that hit-tests clicks against
               // it; it must match what is drawn here.
               mRectChkAutoBox = r7;
		       f5 = new Font("Microsoft San Serif", 8);
		       rectGradient.X = rectGradient.X + 5;
		       rectGradient.Y = rectGradient.Y + 2;
		       lb2 = new System.Drawing.Drawing2D.LinearGradientBrush(r6, c8, c8, mintDegree[i, 1]);
		       g.DrawString(  "Auto" , f5, lb2 , r6, StringFormat.GenericTypographic);
		       r6.Y = r6.Y + 12;
		       p3.Color = Color.Black;
		       // From here the tick box outline and tick use colour 7 of style row 0, whatever row
		       // the background used. i is reassigned, so nothing after this may expect the
		       // original style row.
		       i = 0;
		       int h = 7;
		       c8 = Color.FromArgb(mintColor[i, h, 0], mintColor[i, h, 1], mintColor[i, h, 2], mintColor[i, h, 3]); j = j + 1;
		       p3.Color = c8;
		       g.DrawRectangle( p3, r7 );
		       // The tick is two Bezier strokes: a 2-pixel stroke from the top-left corner down to
		       // the bottom centre, then a 1-pixel stroke up past the top-right corner. For the 12
		       // by 12 box at (x + 40, 8), the first stroke ends at (x + 46, 18) and the second
		       // reaches (x + 56, 4), outside the box.
		       if (mintAutoOpenConnection == 1)
		       {
                  var p = new Point[4];
		          p[0].X = r7.X + 2;
				  p[0].Y = r7.Y + 2;
				  p[1].X = r7.X + 4;
				  p[1].Y = r7.Y + 4;
				  p[2].X = r7.X + 6;
				  p[2].Y = r7.Y + 6;
				  p[3].X = r7.X + r7.Width/2;
				  p[3].Y = r7.Y + r7.Height - 2;
				  p3 = new Pen(c8, 2);
				  g.DrawBezier( p3, p[0], p[1], p[2], p[3]);
				  p[0].X = r7.X + r7.Width/2;
				  p[0].Y = r7.Y + r7.Height - 2;
				  p[1].X = r7.X + 8;
				  p[1].Y = r7.Y + 8;
				  p[2].X = r7.X + 5;
				  p[2].Y = r7.Y + 5;
				  p[3].X = r7.X + r7.Width + 4;
				  p[3].Y = r7.Y - 4;
				  p3 = new Pen(c8, 1);
				  g.DrawBezier( p3, p[0], p[1], p[2], p[3]);
		       }
		    }
		    else if (intIndex == 4)
		    {
		       int h = 7;
		       var p = new Point[4];
		       // Draws a 15-pixel crosshair, 7 pixels each side of the centre, sized from
		       // picXYPlane rather than picControl.
		       p[0].X = picXYPlane.Width/2 - h;
		       p[0].Y = picXYPlane.Height/2;
		       p[1].X = picXYPlane.Width/2 + h;
		       p[1].Y = p[0].Y;
		       p[2].X = picXYPlane.Width/2;
		       p[2].Y = picXYPlane.Height/2 - h;
		       p[3].X = picXYPlane.Width/2;
		       p[3].Y = picXYPlane.Height/2 + h;
		       p3 = new Pen(c8, 1);
		       g.DrawLine( p3, p[0], p[1]);
		       g.DrawLine( p3, p[2], p[3]);
		    }
		    else if (intIndex == 5)
		    {
		       i = 0;
			   Rectangle[] r = new Rectangle[3];
			   // Three square buttons, each h = height - 10 pixels wide, are laid right to left
			   // and end 5 pixels from the right edge. For a 50-pixel-high box h = 40, so the
			   // buttons start at width - 125, width - 85 and width - 45.
			   int h = picMMsorInches.Height - 10;
			   int j2 = h;
			   r[0] = new Rectangle( picMMsorInches.Width - 3*h - 5, 0, h, j2);
			   r[1] = new Rectangle( picMMsorInches.Width - 2*h - 5, 0, h, j2);
			   r[2] = new Rectangle( picMMsorInches.Width - h - 5, 0, h, j2);
			   // The button rectangles are stored for hit-testing elsewhere; only buttons 1 and 2
			   // get an outline here, and button 0 is stored but not drawn.
			   mRectTitleBarButton[0] = r[0];
			   mRectTitleBarButton[1] = r[1];
			   mRectTitleBarButton[2] = r[2];
		       var c = Color.FromArgb(255, 0, 84, 227);
		       h = 7;
		       p3.Color = c9;
		       g.DrawRectangle( p3, r[1]);
		       g.DrawRectangle( p3, r[2]);
			   var p = new Point[4];
			   int l = 5;
			   // Button 1 gets a horizontal bar 5 pixels above its bottom; button 2 gets an X made
			   // of two diagonals inset 5 pixels.
			   p[0].X = mRectTitleBarButton[1].X + l;
			   p[0].Y = mRectTitleBarButton[1].Height - l;
			   p[1].X = mRectTitleBarButton[1].X + mRectTitleBarButton[1].Width - l;
			   p[1].Y = mRectTitleBarButton[1].Height - l;
			   p3 = new Pen(c8, 2);
			   g.DrawLine( p3, p[0], p[1]);
			   p[0].X = mRectTitleBarButton[2].X + l;
			   p[0].Y = l;
			   p[1].X = mRectTitleBarButton[2].X + mRectTitleBarButton[2].Width - l;
			   p[1].Y = mRectTitleBarButton[2].Height - l;
			   g.DrawLine( p3, p[0], p[1]);
			   p[2].X = mRectTitleBarButton[2].X + mRectTitleBarButton[2].Width - l;
			   p[2].Y = l;
			   p[3].X = mRectTitleBarButton[2].X + l;
			   p[3].Y = mRectTitleBarButton[2].Height - l;
			   g.DrawLine( p3, p[2], p[3]);
		       c8 = Color.FromArgb(mintColor[i, h, 0], mintColor[i, h, 1], mintColor[i, h, 2], mintColor[i, h, 3]); j = j + 1;
			   Rectangle r2;
			   Rectangle r3;
		       r2 = new Rectangle(25, 8, 34, picMMsorInches.Height);
		       r3 = new Rectangle(5, 4, 14, 14);
               // The two round option marks are stored for hit-testing; their geometry must stay
               // in step with the click handling that reads these fields.
               mRectchkMMsorInchesBox = r3;
		       f5 = new Font("Microsoft San Serif", 8);
		       lb2 = new System.Drawing.Drawing2D.LinearGradientBrush(r2, c8, c8, mintDegree[i, 1]);
		       g.DrawString(  "MM's" , f5, lb2 , r2, StringFormat.GenericTypographic);
		       p3 = new Pen(c8, 1);
			   g.DrawEllipse( p3, r3 );
			   r2 = new Rectangle(25, 28, 42, picMMsorInches.Height);
			   r3 = new Rectangle(5, 28, 14, 14);
               mRectchkMMsorInchesBox2 = r3;
		       lb2 = new System.Drawing.Drawing2D.LinearGradientBrush(r2, c8, c8, mintDegree[i, 1]);
		       g.DrawString(  "Inches" , f5, lb2 , r2, StringFormat.GenericTypographic);
		       p3.Color = Color.Black;
		       p3.Color = c8;
		       g.DrawEllipse( p3, r3 );
               // Exactly one of the two options is ticked: mintUseInches 0 ticks the "MM's"
               // circle, and any other value ticks "Inches".
               if (mintUseInches == 0)
               {
				  p[0].X = mRectchkMMsorInchesBox.X + 2;
				  p[0].Y = mRectchkMMsorInchesBox.Y + 2;
				  p[1].X = mRectchkMMsorInchesBox.X + 4;
				  p[1].Y = mRectchkMMsorInchesBox.Y + 4;
				  p[2].X = mRectchkMMsorInchesBox.X + 6;
				  p[2].Y = mRectchkMMsorInchesBox.Y + 6;
				  p[3].X = mRectchkMMsorInchesBox.X + mRectchkMMsorInchesBox.Width/2;
				  p[3].Y = mRectchkMMsorInchesBox.Y + mRectchkMMsorInchesBox.Height - 2;
				  p3.Color = Color.Black;
				  p3 = new Pen(c8, 2);
				  g.DrawBezier( p3, p[0], p[1], p[2], p[3]);
				  p[0].X = mRectchkMMsorInchesBox.X + mRectchkMMsorInchesBox.Width/2;
				  p[0].Y = mRectchkMMsorInchesBox.Y + mRectchkMMsorInchesBox.Height - 2;
				  p[1].X = mRectchkMMsorInchesBox.X + 8;
				  p[1].Y = mRectchkMMsorInchesBox.Y + 8;
				  p[2].X = mRectchkMMsorInchesBox.X + 5;
				  p[2].Y = mRectchkMMsorInchesBox.Y + 5;
				  p[3].X = mRectchkMMsorInchesBox.X + mRectchkMMsorInchesBox.Width + 4;
				  p[3].Y = mRectchkMMsorInchesBox.Y - 4;
				  p3 = new Pen(c8, 1);
				  g.DrawBezier( p3, p[0], p[1], p[2], p[3]);
			   }				  
               else
               {
				  p[0].X = mRectchkMMsorInchesBox2.X + 2;
				  p[0].Y = mRectchkMMsorInchesBox2.Y + 2;
				  p[1].X = mRectchkMMsorInchesBox2.X + 4;
				  p[1].Y = mRectchkMMsorInchesBox2.Y + 4;
				  p[2].X = mRectchkMMsorInchesBox2.X + 6;
				  p[2].Y = mRectchkMMsorInchesBox2.Y + 6;
				  p[3].X = mRectchkMMsorInchesBox2.X + mRectchkMMsorInchesBox2.Width/2;
				  p[3].Y = mRectchkMMsorInchesBox2.Y + mRectchkMMsorInchesBox2.Height - 2;
				  p3.Color = Color.Black;
				  p3 = new Pen(c8, 2);
				  g.DrawBezier( p3, p[0], p[1], p[2], p[3]);
				  p[0].X = mRectchkMMsorInchesBox2.X + mRectchkMMsorInchesBox2.Width/2;
				  p[0].Y = mRectchkMMsorInchesBox2.Y + mRectchkMMsorInchesBox2.Height - 2;
				  p[1].X = mRectchkMMsorInchesBox2.X + 8;
				  p[1].Y = mRectchkMMsorInchesBox2.Y + 8;
				  p[2].X = mRectchkMMsorInchesBox2.X + 5;
				  p[2].Y = mRectchkMMsorInchesBox2.Y + 5;
				  p[3].X = mRectchkMMsorInchesBox2.X + mRectchkMMsorInchesBox2.Width + 4;
				  p[3].Y = mRectchkMMsorInchesBox2.Y - 4;
				  p3 = new Pen(c8, 1);
				  g.DrawBezier( p3, p[0], p[1], p[2], p[3]);
               }
		 }
		 else if (intIndex == 6)
		 {
		       i = 0;
			   int h = 7;
		       c8 = Color.FromArgb(mintColor[i, h, 0], mintColor[i, h, 1], mintColor[i, h, 2], mintColor[i, h, 3]); j = j + 1;
		       // The label boxes are sized from picMMsorInches' height, not picControl's.
		       var r = new Rectangle(5, 2, 90, picMMsorInches.Height);       
		       var r4 = new Rectangle(92, 8, 15, 15);
               mRectchkGCodeMCodeBox = r4;
		       f5 = new Font("Microsoft San Serif", 12);
		       lb2 = new System.Drawing.Drawing2D.LinearGradientBrush(r, c8, c8, mintDegree[i, 1]);
		       g.DrawString(  "GCode" , f5, lb2 , r, StringFormat.GenericTypographic);
		       p3.Color = c8;
		       g.DrawEllipse( p3, r4 );
		       r = new Rectangle(5, 32, 80, picMMsorInches.Height);
		       r4 = new Rectangle(92, 39, 15, 15);
               mRectchkGCodeMCodeBox2 = r4;
		       lb2 = new System.Drawing.Drawing2D.LinearGradientBrush(r, c8, c8, mintDegree[i, 1]);
		       g.DrawString(  "Macros" , f5, lb2 , r, StringFormat.GenericTypographic);
		       p3.Color = Color.Black;
		       p3.Color = c8;
		       g.DrawEllipse( p3, r4 );
               // mintUseMCode 0 ticks "GCode"; any other value ticks "Macros".
               if (mintUseMCode == 0)
               {
				  var p = new Point[4];
				  p[0].X = mRectchkGCodeMCodeBox.X + 2;
				  p[0].Y = mRectchkGCodeMCodeBox.Y + 2;
				  p[1].X = mRectchkGCodeMCodeBox.X + 4;
				  p[1].Y = mRectchkGCodeMCodeBox.Y + 4;
				  p[2].X = mRectchkGCodeMCodeBox.X + 6;
				  p[2].Y = mRectchkGCodeMCodeBox.Y + 6;
				  p[3].X = mRectchkGCodeMCodeBox.X + mRectchkGCodeMCodeBox.Width/2;
				  p[3].Y = mRectchkGCodeMCodeBox.Y + mRectchkGCodeMCodeBox.Height - 2;
				  p3.Color = Color.Black;
				  p3 = new Pen(c8, 2);
				  g.DrawBezier( p3, p[0], p[1], p[2], p[3]);
				  p[0].X = mRectchkGCodeMCodeBox.X + mRectchkGCodeMCodeBox.Width/2;
				  p[0].Y = mRectchkGCodeMCodeBox.Y + mRectchkGCodeMCodeBox.Height - 2;
				  p[1].X = mRectchkGCodeMCodeBox.X + 8;
				  p[1].Y = mRectchkGCodeMCodeBox.Y + 8;
				  p[2].X = mRectchkGCodeMCodeBox.X + 5;
				  p[2].Y = mRectchkGCodeMCodeBox.Y + 5;
				  p[3].X = mRectchkGCodeMCodeBox.X + mRectchkGCodeMCodeBox.Width + 4;
				  p[3].Y = mRectchkGCodeMCodeBox.Y - 4;
				  p3 = new Pen(c8, 1);
				  g.DrawBezier( p3, p[0], p[1], p[2], p[3]);
			   }				  
               else
               {
				  var p = new Point[4];
				  p[0].X = mRectchkGCodeMCodeBox2.X + 2;
				  p[0].Y = mRectchkGCodeMCodeBox2.Y + 2;
				  p[1].X = mRectchkGCodeMCodeBox2.X + 4;
				  p[1].Y = mRectchkGCodeMCodeBox2.Y + 4;
				  p[2].X = mRectchkGCodeMCodeBox2.X + 6;
				  p[2].Y = mRectchkGCodeMCodeBox2.Y + 6;
				  p[3].X = mRectchkGCodeMCodeBox2.X + mRectchkGCodeMCodeBox2.Width/2;
				  p[3].Y = mRectchkGCodeMCodeBox2.Y + mRectchkGCodeMCodeBox2.Height - 2;
				  p3.Color = Color.Black;
				  p3 = new Pen(c8, 2);
				  g.DrawBezier( p3, p[0], p[1], p[2], p[3]);
				  p[0].X = mRectchkGCodeMCodeBox2.X + mRectchkGCodeMCodeBox2.Width/2;
				  p[0].Y = mRectchkGCodeMCodeBox2.Y + mRectchkGCodeMCodeBox2.Height - 2;
				  p[1].X = mRectchkGCodeMCodeBox2.X + 8;
				  p[1].Y = mRectchkGCodeMCodeBox2.Y + 8;
				  p[2].X = mRectchkGCodeMCodeBox2.X + 5;
				  p[2].Y = mRectchkGCodeMCodeBox2.Y + 5;
				  p[3].X = mRectchkGCodeMCodeBox2.X + mRectchkGCodeMCodeBox2.Width + 4;
				  p[3].Y = mRectchkGCodeMCodeBox2.Y - 4;
				  p3 = new Pen(c8, 1);
				  g.DrawBezier( p3, p[0], p[1], p[2], p[3]);
               }
		    }
		    else if (intIndex == 7)
		    {
		    }
		    else if (intIndex == 8)
		    {
			   var strTemp = mstrMachineProfileName;
			   
			   var r4 = new Rectangle(8, 35,350, 50);
		       f5 = new Font("Microsoft San Serif", 10);
		       // Draws the machine profile name; an empty string draws nothing.
		       g.DrawString(  mstrMachineProfileName , f5, lb2 , r4, StringFormat.GenericTypographic);
		       int x = lblGCodeLineIndexAndCount.Left + 7;
		       // "Purge Nozzle" is aligned 29 pixels above lblGCodeLineIndexAndCount, the same
		       // offset that branch 14 uses to place the purge tick box.
		       int y = lblGCodeLineIndexAndCount.Top - 29;;
		       var r6 = new Rectangle(x, y, 140, picControl.Height - 2);
		       g.DrawString(  "Purge Nozzle" , f5, lb2 , r6, StringFormat.GenericTypographic);
		    }
		    else if (intIndex == 9)
		    {
		       // This branch resizes and moves picNitro to 12 pixels from the form's right edge.
		       // The bitmap was sized before that, so the drawing uses picControl's old size.
		       picNitro.Width = 120;
		       picNitro.Left = this.Width - picNitro.Width - 12;
		       var rectangle = new Rectangle();
		       rectangle.X = 1;
		       rectangle.Y = 1;
		       rectangle.Width = picNitro.Width - 4;
		       rectangle.Height = picNitro.Height - 1;
		       p3.Color = c8;
		       g.DrawRectangle(p3, rectangle);
			   var r6 = new Rectangle[3];
			   var s3 = new string [3];
			   s3[0] = "Nitro";
			   // If no font named "FIGHTT3_" is installed, GDI+ substitutes another font and does
			   // not throw.
			   f5 = new Font("FIGHTT3_", 16 , System.Drawing.FontStyle.Italic);
			   int h = 20;
			   int y = 23;
			   i = 0;
			   // The loop runs once, for i = 0. Its spacing formula lays later rows 27 pixels
			   // apart, and mRectChkSmooth, s3 and r6 are indexed by i, so all three must be large
			   // enough if the bound is raised.
			   for (i = 0; i <= 0; i++)	
			   {
			      mRectChkSmooth[i].X = 80;
			      mRectChkSmooth[i].Y = 6 + i*4 + i*y;
			      mRectChkSmooth[i].Width = h;
			      mRectChkSmooth[i].Height = h;
			      r6[i].X = 5;
			      r6[i].Y = 6 + i*4 + i*y;
			      r6[i].Width = 113;
			      r6[i].Height = h;
		          lb2 = new System.Drawing.Drawing2D.LinearGradientBrush(rectangle, c8, c8, mintDegree[i, 1]);
		          g.DrawString(  s3[i] , f5, lb2 , r6[i], StringFormat.GenericTypographic);
				  g.DrawRectangle( p3, mRectChkSmooth[i]);
				  if (mintSmoothChopBlend[i] == 1)
				  {
					  var p = new Point[4];
					  p[0].X = mRectChkSmooth[i].X + 2;
					  p[0].Y = mRectChkSmooth[i].Y + 2;
					  p[1].X = mRectChkSmooth[i].X + 4;
					  p[1].Y = mRectChkSmooth[i].Y + 4;
					  p[2].X = mRectChkSmooth[i].X + 6;
					  p[2].Y = mRectChkSmooth[i].Y + 6;
					  p[3].X = mRectChkSmooth[i].X + mRectChkSmooth[i].Width/2;
					  p[3].Y = mRectChkSmooth[i].Y + mRectChkSmooth[i].Height - 2;
					  p3 = new Pen(c8, 2);
					  g.DrawBezier( p3, p[0], p[1], p[2], p[3]);
					  p[0].X = mRectChkSmooth[i].X + mRectChkSmooth[i].Width/2;
					  p[0].Y = mRectChkSmooth[i].Y + mRectChkSmooth[i].Height - 2;
					  p[1].X = mRectChkSmooth[i].X + 8;
					  p[1].Y = mRectChkSmooth[i].Y + 8;
					  p[2].X = mRectChkSmooth[i].X + 5;
					  p[2].Y = mRectChkSmooth[i].Y + 5;
					  p[3].X = mRectChkSmooth[i].X + mRectChkSmooth[i].Width + 4;
					  p[3].Y = mRectChkSmooth[i].Y - 4;
					  p3 = new Pen(c8, 1);
					  g.DrawBezier( p3, p[0], p[1], p[2], p[3]);
					}
				}
			}
			else if (intIndex == 10)
			{
		      f5 = new Font("Microsoft San Serif", 12);
		      rectGradient.X = 3;
		      rectGradient.Y = 1;
		      g.DrawString(  "Create Auto Level Map" , f5, lb2 , rectGradient,StringFormat.GenericTypographic);
		      f5 = new Font("Microsoft San Serif", 10);
		      rectGradient.X = 3;
		      rectGradient.Y = 36;
		      g.DrawString(  "Map Size (Bed Size or Job Size)" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		      rectGradient.X = 60;
		      rectGradient.Y = 65;
		      f5 = new Font("Microsoft San Serif", 9);
		      g.DrawString(  "Width" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		      rectGradient.X = 214;
		      g.DrawString(  "Height" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		      f5 = new Font("Microsoft San Serif", 10);
		      rectGradient.X = 3;
		      rectGradient.Y = 90;
		      g.DrawString(  "Auto Level Grid Square Size" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		      rectGradient.X = 10;
		      rectGradient.Y = 125;
		      f5 = new Font("Microsoft San Serif", 9);
		      g.DrawString(  "# of Points X" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		      rectGradient.X = 200;
		      g.DrawString(  "# of Points Y" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		      rectGradient.X = 10;
		      rectGradient.Y = txtZStartSlowingDownAtHeight.Location.Y;
		      g.DrawString(  "ZStartSlowingDownAtHeight" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		      rectGradient.Y = txtZDownProbeFeedRate.Location.Y;
		      g.DrawString(  "ZDownProbeFeedRate" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		      f5 = new Font("Microsoft San Serif", 10);
		      rectGradient.X = 3;
		      rectGradient.X = txtAutoLevelXOffset.Left - 20;
		      rectGradient.Y = txtAutoLevelXOffset.Top;
		      g.DrawString(  "X)" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		      f5 = new Font("Microsoft San Serif", 10);
		      rectGradient.X = txtAutoLevelYOffset.Left - 20;
		      rectGradient.Y = txtAutoLevelYOffset.Top;
		      g.DrawString(  "Y)" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		    }
		    else if (intIndex == 11)
		    {
               // The copper texture fills the area below the close-button strip; the grid squares
               // are then drawn over it.
               Bitmap b2 = LoadBitmapUnlocked(mstrPCBCopperTextureFileSpec);
               var p = new Point(0,0);
               int h = picCloseAutoLevelZHeightMapPanel.Height;
               var r = new Rectangle(0, h, picAutoLevelZHeightMap.Width, picAutoLevelZHeightMap.Height - h);
               g.DrawImage(b2, r);
		       f5 = new Font("Microsoft San Serif", 12);
		       rectGradient.X = 7;
		       rectGradient.Y = 4;
               rectGradient.Width = picAutoLevelZHeightMap.Width - rectGradient.X;			   
               rectGradient.Height = 20;			   
		       g.DrawString(  "Auto-Level Z Height Map" , f5, lb2 , rectGradient,StringFormat.GenericTypographic);
               var r5 = new Rectangle(0, 0, 1, 1);
               r5.Width = mintAutoLevelGridSquareWidthOnScreen;
               r5.Height = mintAutoLevelGridSquareHeightOnScreen;
               // dblMin and dblMax are both set to 1 before use, so shading divides by 1. A height
               // of 0.5 gives alpha Convert.ToInt32(0.5 * 255) = 128; any height above about 1
               // rounds past 255 and draws solid blue.
               double dblMin = 9999;
               double dblMax = -9999;
               // x and y are half a grid square and place the red probe dot at each cell's centre.
               int x = Convert.ToInt32(mintAutoLevelGridSquareWidthOnScreen/2);
               int y = Convert.ToInt32(mintAutoLevelGridSquareHeightOnScreen/2);
               var p3b = new Pen( Color.FromArgb(50, 30, 30, 30), 1);
               int intPointIndex = 0;
               dblMin = 1;
               dblMax = 1;
               intPointIndex = 0;
               // Heights are read row by row, X fastest. mdblAutoLevelMapOfZHeights must hold at
               // least PointsX × PointsY values, or indexing throws.
               for (int intRow = 0 ; intRow < mintNumberOfAutoLevelPointsY; intRow++)	
               {
                   for (int intCol = 0 ; intCol < mintNumberOfAutoLevelPointsX; intCol++)	
                   {
			           // Heights of exactly zero keep a fully transparent colour and are not
			           // filled; only the outline and the dot are drawn.
			           var c = Color.FromArgb(0, 0, 0, 0);
			           double dblVal = mdblAutoLevelMapOfZHeights[intPointIndex];
				       if (dblVal != 0)
				       {
				          // Positive heights shade green and negative heights shade red, with
				          // alpha scaled by the size of the height.
				          if (dblVal > 0)
				          {
				             var intVal = Convert.ToInt32((dblVal/dblMax) * 255);
				             if (intVal > 255) c = Color.Blue;
				             else c = Color.FromArgb(intVal, 0, 127, 0);
				          }
				          else if (dblVal < 0)
				          {
				             var intVal = Convert.ToInt32((Math.Abs(dblVal)/dblMin) * 255);
				             if (intVal > 255) c = Color.Blue;
				             else c = Color.FromArgb(intVal, 127, 0, 0);
				          }
				       }
				       var cb = new SolidBrush(c);
				       r5.X = intCol * mintAutoLevelGridSquareWidthOnScreen;
					   // Row 0 is drawn at the bottom of the picture box, and rows grow upward.
					   r5.Y = picAutoLevelZHeightMap.Height - mintAutoLevelGridSquareHeightOnScreen - intRow*mintAutoLevelGridSquareHeightOnScreen;
				       if (dblVal != 0) g.FillRectangle(cb, r5);
					   g.DrawRectangle(p3b, r5);
				       var cb2 = new SolidBrush(Color.Red);
					   var r6 = new Rectangle(r5.X + x - 3, r5.Y + y -3, 5, 5);
					   g.FillEllipse(cb2, r6);
                       string s1 = mdblAutoLevelMapOfZHeights[intPointIndex].ToString();
                       int x1 = GetTextWidth(s1, f5);
                       // The height label is centred in its cell by measuring the text width
                       // first.
                       int x2 = r5.X + Convert.ToInt32((mintAutoLevelGridSquareWidthOnScreen - x1)/2.0);
                       var rLabel = new Rectangle(x2, r5.Y + r5.Height -35, r5.X + r5.Width -x2 - 5, 20);
                       var sb = new SolidBrush(Color.FromArgb(255, 30, 30, 30));
                       string s2 = mdblAutoLevelMapOfZHeights[intPointIndex].ToString();
                       g.DrawString( mdblAutoLevelMapOfZHeights[intPointIndex].ToString(), f5, sb, rLabel, StringFormat.GenericTypographic);
				       intPointIndex = intPointIndex + 1;
			       }
			   }
			   // This outline joins the probe-dot centres, so it starts half a cell in from the
			   // left and half a cell below the close-button strip.
			   int x5 = y + picCloseAutoLevelZHeightMapPanel.Height;
			   int x6 = picAutoLevelZHeightMap.Width - mintAutoLevelGridSquareWidthOnScreen;
			   int x7 = picAutoLevelZHeightMap.Height - x5 - y;
			   var r2 = new Rectangle(x, x5, x6, x7);
			   g.DrawRectangle(p3b, r2);
			   p3b.Dispose();
		    }
		    else if (intIndex == 12)
		    {
			   rectGradient.X = rectGradient.X + 4;
			   rectGradient.Y = rectGradient.Y + 8;
		       f5 = new Font("Microsoft San Serif", 16);
		       g.DrawString(  "SD Card Files" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		    }
		    else if (intIndex == 13)
		    {
			   rectGradient.X = rectGradient.X + 4;
			   rectGradient.Y = rectGradient.Y + 8;
		       f5 = new Font("Microsoft San Serif", 16);
		       g.DrawString(  "Batch Job" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		       f5 = new Font("Microsoft San Serif", 11);
			   rectGradient.X = 3;
			   rectGradient.Y = 62;
		       g.DrawString(  "Batch Count" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
			   rectGradient.X = 16;
			   rectGradient.Y = 104;
		       f5 = new Font("Microsoft San Serif", 10);
		       g.DrawString(  "Rows" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
			   rectGradient.X = 175;
		       g.DrawString(  "Columns" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		       f5 = new Font("Microsoft San Serif", 10);
			   rectGradient.X = 3;
			   rectGradient.Y = 149;
		       g.DrawString(  "Spacing Between Parts" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
			   rectGradient.X = 5;
			   rectGradient.Y = 186;
		       f5 = new Font("Microsoft San Serif", 10);
		       g.DrawString(  "X Spacing" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
			   rectGradient.X = 178;
		       g.DrawString(  "Y Spacing" , f5, lb2 , rectGradient, StringFormat.GenericTypographic);
		    }
		    else if (intIndex == 14)
		    {
 			   // When mintFirmware is 1, this branch moves picControl itself to an 18 by 18 tick
 			   // box beside the "Purge Nozzle" label; otherwise it hides the control. The bitmap
 			   // was already sized from the earlier dimensions.
 			   int y = lblGCodeLineIndexAndCount.Top - 29;
 			   if (mintFirmware == 1)
			   {
			      picControl.Left = 120;
			      picControl.Top = y;
			      picControl.Width = 18;
			      picControl.Height = 18;
			      picControl.Visible = true;
                  picControl.BringToFront();
			   }
			   else picControl.Visible = false;
		       var r1 = new Rectangle(0, 0, picControl.Width, picControl.Height);
		       // The purge tick box is stored for hit-testing and spans the whole control.
		       mRectchkPurgeBox = r1;
		       p3.Color = Color.Black;
		       i = 0;
		       int h = 7;
		       c8 = Color.FromArgb(mintColor[i, h, 0], mintColor[i, h, 1], mintColor[i, h, 2], mintColor[i, h, 3]); j = j + 1;
		       p3.Color = c8;
		       g.DrawRectangle( p3, r1 );
		       if (mintPurgeNozzle == 1)
		       {
                  var p = new Point[4];
                  p[0].X = r1.X + 2;
                  p[0].Y = r1.Y + 2;
                  p[1].X = r1.X + 4;
                  p[1].Y = r1.Y + 4;
                  p[2].X = r1.X + 6;
                  p[2].Y = r1.Y + 6;
                  p[3].X = r1.X + r1.Width/2;
                  p[3].Y = r1.Y + r1.Height - 2;
                  p3 = new Pen(c8, 2);
                  g.DrawBezier( p3, p[0], p[1], p[2], p[3]);
                  p[0].X = r1.X + r1.Width/2;
                  p[0].Y = r1.Y + r1.Height - 2;
                  p[1].X = r1.X + 8;
                  p[1].Y = r1.Y + 8;
                  p[2].X = r1.X + 5;
                  p[2].Y = r1.Y + 5;
                  p[3].X = r1.X + r1.Width + 4;
                  p[3].Y = r1.Y - 4;
                  p3 = new Pen(c8, 1);
                  g.DrawBezier( p3, p[0], p[1], p[2], p[3]);
			   }
		    }
		    // The finished bitmap becomes the control's image. The previous image is not disposed
		    // here, and neither are the fonts and the other brushes and pens created above.
		    picControl.Image = b;
			g.Dispose();
			lb1.Dispose();
			lb2.Dispose();
			p3.Dispose();
			p4.Dispose();
			p5.Dispose();
			p6.Dispose();
		}
	}
}
