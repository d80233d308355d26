using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Management;

namespace IxneRio
{
public partial class frmMain : System.Windows.Forms.Form
{
	private void btnAddToGCodeToRun_Click(object sender, System.EventArgs e)
	{
		mintUseMCode = 0;
		this.RefreshView();
		// The mouse-down handler is called here with a null sender and null event args, so it must
		// not use either of them.
		picCNCDrawNet_MouseDown(null, null);
	
		txtGCode.Text = txtGCodeDrawn.Text.Trim();
	
		// The list has to be rebuilt from the text before lstGCode.Items.Count is read below.
		Text2List(txtGCode.Text, 0);

		// The G-code file for the current drawing is expected in the GRBL folder, named after the
		// drawing with a .ngc extension.
		string gcFilename = mstrGCodeFilesDirForGRBL + @"\" + txtDrawingFilename.Text + ".ngc";
		// Either way, the help box shows the drawing's name, with the extension added only when
		// the file exists.
		if (File.Exists(gcFilename))
		{
			this.txtHelp.Text = Path.GetFileName(gcFilename);
		}
		else
		{
			this.txtHelp.Text = txtDrawingFilename.Text;
		}

		// -1 means no line has been run yet, which is why the label below shows 0.
		mintGCodeRunLineIndex = -1;
		this.lblGCodeLineIndexAndCount.Text = "GCode: " + 0 + " / " + lstGCode.Items.Count;
		this.lblGCodeLineIndexAndCount.Visible = true;

		// The bar's value is a zero-based line index, so its maximum is one less than the line
		// count, and never below zero. For example, 10 lines give a maximum of 9.
		progressBarRunGCode.Maximum = Math.Max(0, lstGCode.Items.Count - 1);
		progressBarRunGCode.Value = 0;

		// The loop does not stop at a match, so if names repeat, the last matching entry stays
		// selected.
		for (int i = 0; i < lstGCodeFiles.Items.Count; i++)
		{
			if (lstGCodeFiles.Items[i].ToString() == txtDrawingFilename.Text + ".ngc")
			{
				lstGCodeFiles.SelectedIndex = i;
				// When the match is past row 20, scroll so that it shows near the bottom of the
				// list. For example, index 25 gives TopIndex 6.
				if (lstGCodeFiles.SelectedIndex > 20)
				{
					lstGCodeFiles.TopIndex = lstGCodeFiles.SelectedIndex - 19;
				}
			}
		}
	}

	private void btnSettings_Click(object sender, EventArgs e)
	{
	}


	/// <summary>
	/// Shows the tool panels for the current draw mode. A mode value with no case here leaves every
	/// panel as it is.
	/// </summary>
	private void UpdateDrawViewMode()
	{
		switch (mintDrawViewMode)
		{
			case 1:
				pnlGears.Visible = false;
				pnlGCodeDrawn.Visible = false;
				pnlArcs.Visible = false;
				pnlEllipseWithText.Visible = false;
				pnlTextFont.Visible = true;
				pnlObjectPlacement.Visible = true;
				pnlRotate.Visible = true;
				pnlRoundedRectangle.Visible = false;
				pnlRepeater.Visible = false;
				pnlBezierCurve.Visible = false;
				pnlDrawingFiles.Visible = false;
				break;
			case 2:
				pnlGears.Visible = false;
				pnlGCodeDrawn.Visible = false;
				pnlArcs.Visible = false;
				pnlEllipseWithText.Visible = false;
				pnlTextFont.Visible = false;
				pnlObjectPlacement.Visible = true;
				pnlRotate.Visible = true;
				pnlRoundedRectangle.Visible = false;
				pnlRepeater.Visible = true;
				pnlBezierCurve.Visible = false;
				pnlDrawingFiles.Visible = false;
				break;
			case 3:
				pnlGears.Visible = false;
				pnlGCodeDrawn.Visible = false;
				pnlArcs.Visible = false;
				pnlEllipseWithText.Visible = false;
				pnlTextFont.Visible = false;
				pnlObjectPlacement.Visible = true;
				pnlRotate.Visible = true;
				pnlRoundedRectangle.Visible = false;
				pnlRepeater.Visible = true;
				pnlBezierCurve.Visible = false;
				pnlDrawingFiles.Visible = false;
				break;
			case 4:
				pnlGears.Visible = false;
				pnlGCodeDrawn.Visible = false;
				pnlEllipseWithText.Visible = false;
				pnlTextFont.Visible = false;
				pnlObjectPlacement.Visible = true;
				pnlRotate.Visible = true;
				pnlArcs.Visible = true;
				pnlRoundedRectangle.Visible = false;
				pnlRepeater.Visible = false;
				pnlBezierCurve.Visible = false;
				pnlDrawingFiles.Visible = false;
				break;
			case 5:
				pnlGears.Visible = false;
				pnlGCodeDrawn.Visible = false;
				pnlArcs.Visible = false;
				pnlEllipseWithText.Visible = false;
				pnlTextFont.Visible = false;
				pnlObjectPlacement.Visible = true;
				pnlRotate.Visible = true;
				pnlRoundedRectangle.Visible = false;
				pnlRepeater.Visible = true;
				pnlBezierCurve.Visible = false;
				pnlDrawingFiles.Visible = false;
				break;
			case 6:
				pnlRepeater.Visible = false;
				// Moves the repeater panel to the bottom of the z-order, so the text and ellipse
				// panels are drawn over it.
				pnlRepeater.SendToBack();
				pnlGears.Visible = false;
				pnlGCodeDrawn.Visible = false;
				pnlArcs.Visible = false;
				pnlTextFont.Visible = true;
				pnlObjectPlacement.Visible = true;
				pnlRotate.Visible = true;
				pnlEllipseWithText.Visible = true;
				pnlRoundedRectangle.Visible = false;
				pnlBezierCurve.Visible = false;
				pnlDrawingFiles.Visible = false;
				pnlRepeater.Visible = false;
				pnlRepeater.SendToBack(); //move to lower level controll - z order
				break;
			case 7:
				pnlGears.Visible = false;
				pnlGCodeDrawn.Visible = false;
				pnlArcs.Visible = false;
				pnlEllipseWithText.Visible = false;
				pnlTextFont.Visible = false;
				pnlObjectPlacement.Visible = true;
				pnlRotate.Visible = true;
				pnlRoundedRectangle.Visible = true;
				pnlRepeater.Visible = false;
				pnlBezierCurve.Visible = false;
				pnlDrawingFiles.Visible = false;
				break;
			case 8:
				pnlGears.Visible = false;
				pnlGCodeDrawn.Visible = false;
				pnlArcs.Visible = false;
				pnlEllipseWithText.Visible = false;
				pnlTextFont.Visible = false;
				pnlObjectPlacement.Visible = true;
				pnlRotate.Visible = true;
				pnlRoundedRectangle.Visible = false;
				pnlRepeater.Visible = true;
				pnlBezierCurve.Visible = false;
				pnlDrawingFiles.Visible = false;
				break;
			case 9:
				pnlGears.Visible = false;
				pnlGCodeDrawn.Visible = false;
				pnlArcs.Visible = false;
				pnlEllipseWithText.Visible = false;
				pnlTextFont.Visible = false;
				pnlObjectPlacement.Visible = true;
				pnlRotate.Visible = true;
				pnlRoundedRectangle.Visible = false;
				pnlRepeater.Visible = false;
				pnlBezierCurve.Visible = true;
				pnlDrawingFiles.Visible = false;
				break;
			case 10:
				pnlGCodeDrawn.Visible = false;
				pnlArcs.Visible = false;
				pnlEllipseWithText.Visible = false;
				pnlTextFont.Visible = false;
				pnlObjectPlacement.Visible = true;
				pnlRotate.Visible = true;
				pnlGears.Visible = true;
				pnlRoundedRectangle.Visible = false;
				pnlRepeater.Visible = false;
				pnlBezierCurve.Visible = false;
				pnlDrawingFiles.Visible = false;
				break;
			case 20:
				pnlGears.Visible = false;
				pnlTextFont.Visible = false;
				pnlObjectPlacement.Visible = false;
				pnlRotate.Visible = false;
				pnlArcs.Visible = false;
				pnlEllipseWithText.Visible = false;
				// Only this mode turns on the G-code settings and header/footer panels. The other
				// modes do not change them.
				pnlGCodeSettings.Visible = true;
				pnlGCodeDrawn.Visible = true;
				pnlRoundedRectangle.Visible = false;
				pnlRepeater.Visible = false;
				pnlBezierCurve.Visible = false;
				pnlDrawingFiles.Visible = false;
				pnlHeaderFooter.Visible = true;
				break;
			case 30:
				pnlGears.Visible = false;
				pnlGCodeDrawn.Visible = false;
				pnlArcs.Visible = false;
				pnlEllipseWithText.Visible = false;
				pnlTextFont.Visible = false;
				pnlObjectPlacement.Visible = true;
				pnlRotate.Visible = true;
				pnlRoundedRectangle.Visible = false;
				pnlRepeater.Visible = true;
				pnlBezierCurve.Visible = false;
				pnlDrawingFiles.Visible = false;
				break;
			case 60:
				pnlGears.Visible = false;
				pnlGCodeDrawn.Visible = false;
				pnlArcs.Visible = false;
				pnlEllipseWithText.Visible = false;
				pnlTextFont.Visible = false;
				pnlObjectPlacement.Visible = false;
				pnlRotate.Visible = false;
				pnlRoundedRectangle.Visible = false;
				pnlRepeater.Visible = false;
				pnlBezierCurve.Visible = false;
				pnlBezierCurve.Visible = false;
				pnlDrawingFiles.Visible = true;
				break;
		}
	}

	private void btnViewGCode_Click(object sender, System.EventArgs e)
	{
		mintDrawViewMode = 20;
		UpdateDrawViewMode();
	}

	/// <summary>
	/// Wipes the canvas and paths, then empties the per-object arrays and resets every object,
	/// action and selection counter to zero.
	/// </summary>
	private void btnClearDrawObjects_Click(object sender, EventArgs e)
	{
		g.Clear(this.BackColor);
		path.Reset();
		pathText.Reset();
		// The picture box is given the bitmap again so that the cleared image is shown.
		picDraw.Image = bmppicDraw;

		int i = 0;
		
		this.txtDrawingFilename.Text = "";
		this.txtXsize.Text = "";
		this.txtYsize.Text = "";
		
		for (i = 0; i < mintObjectCount - 1; i++)
		{
			mintObjectType[i] = 0;
			mstrObjectFontName[i] = "";
			mstrObjectText[i] = "";
			mstrObjectText1[i] = "";
			mstrObjectText1[i] = "";
			mstrObjectText1[i] = "";
			mstrObjectText1[i] = "";
			mstrObjectForeColor[i] = Color.Black;
			mintObjectFontStyle[i] = 0; //FontStyle.Regular;
			mintObjectFontSize[i] = 0;
			mintObjX1[i] = 0;
			mintObjY1[i] = 0;
			mintObjX2[i] = 0;
			mintObjY2[i] = 0;
			mintObjRect[i].X = 0;
			mintObjRect[i].Y = 0;
			mintObjRect[i].Width = 0;
			mintObjRect[i].Height = 0;
			mintOrigObjRect[i].X = 0;
			mintOrigObjRect[i].Y = 0;
			mintOrigObjRect[i].Width = 0;
			mintOrigObjRect[i].Height = 0;
		}

		// This clear is skipped when there are no active actions, because the length passed would
		// then be negative.
		if (mintObjectActiveActionCount > 0)
		{
			Array.Clear(mintObjectActionNumOfObjAdded, 0, mintObjectActiveActionCount - 1);
		}

		// The object count is reset only after the loop above, since that loop uses it as its
		// bound.
		mintObjectCount = 0;
		mintObjectIndex = 0;
		mintX1 = 0;
		mintY1 = 0;
		mintX2 = 0;
		mintY2 = 0;
		mintLastX1 = 0;
		mintLastY1 = 0;
		mintLastX2 = 0;
		mintLastY2 = 0;
		txtObjIndex.Text = mintObjectIndex.ToString();
		txtObjCount.Text = mintObjectCount.ToString();

		// This clear has to run before mintObjectActionCount is zeroed on the next line, because
		// it uses that count as its length.
		Array.Clear(mintObjectActionNumOfObjAdded, 0, mintObjectActionCount);

		mintObjectActionCount = 0;
		mintObjectActionIndex = 0;
		mintObjectActiveActionCount = 0;
		mintSelectedObjectCount = 0;
		mintNonSelectedObjectCount = 0;
	}

	/// <summary>
	/// Counts the lines that contain something other than whitespace, using newline positions to
	/// split the text.
	/// </summary>
	private static int CountNonBlankNonNullLines(string str)
	{
		int count = 0;
		int start = 0;
		// The step of 2 below assumes a two-character newline, which is the case for
		// Environment.NewLine on Windows. Only text followed by a newline is counted. For example,
		// "G0\r\n\r\nG1\r\n" counts as 2 lines.
		int pos = str.IndexOf(Environment.NewLine, 0);
		while (pos > -1)
		{
			if (pos > -1 && str.Substring(start, pos - start).Trim() != "")
			{
				count++;
			}
			if (pos + 2 >= str.Length - 2)
			{
				break;
			}
			start = pos + 2;
			pos = str.IndexOf(Environment.NewLine, start);
		}
		return count;
	}

}
}
