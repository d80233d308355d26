/*
 * Drives the Draw tab of the running main form through its own event handlers and private fields,
 * reached by name through App, and checks the results both in those fields and in the pixels of
 * the picDraw image. Each test calls OpenDrawTab first and CloseDrawTab in a finally block, so
 * every test starts and ends with an empty drawing, the selector tool and the machine tab showing.
 * The helpers below the tests stand in for the user: Tool, Drag, Key and Type act, while Modal
 * catches any dialog a step opens. Cell, Ink, Differences and Selected read back what was drawn or
 * selected. Files written under DataDir and boxes changed on the form are put back in finally
 * blocks, so later tests see the same state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IxneRio.Tests
{
    /// <summary>
    /// The Draw tab: each test opens it with an empty drawing, works it with the toolbar, the mouse
    /// on picDraw, the keys and the side panels, and leaves it empty on the machine tab again.
    /// </summary>
    public class DrawTests
    {
        /// <summary>
        /// Root folder whose Drawings, Settings, DrawingPics, GUI/ScreenShots and
        /// GCodeSettingsForDrawings subfolders the tests read and write; every file a test creates
        /// there is deleted again in its finally block.
        /// </summary>
        const string DataDir = "/usr/share/IxneRio";

        [Fact]
        public void EachToolDrawsItsObjectWithTheMouse()
        {
            // Text goes last, on its own row: its large letters would reach into the other cells.
            int[] intarrTools = { 2, 3, 4, 5, 7, 8, 9, 10, 6, 1 };
            // The tool order matters: index i in this array is both the cell the object is drawn
            // in and its expected slot in mintObjectType.
            OpenDrawTab();
            // The oval's last ring line is left empty; its font is not fitted.
            string strRingText = App.Do(() => App.Get<TextBox>("txtOvalText4").Text);
            // Emptied before the drawing is made and put back in the finally block, so other tests
            // see the box as they found it.
            App.Do(() => App.Get<TextBox>("txtOvalText4").Text = "");
            try
            {
                // A gear with an empty Teeth box is refused with a message that names the box (the
                // release goes to the message box), and the next press draws as usual.
                Tool(10);
                string strTeeth = App.Do(() => App.Get<TextBox>("txtGearTeeth").Text);
                App.Do(() => App.Get<TextBox>("txtGearTeeth").Text = "");
                // Modal returns the text of each message box the press raised; exactly one is
                // expected, and no gear may be added.
                Assert.Equal(new[] { "Gear Teeth is invalid" }, Modal(() => App.Call("picDraw_MouseDown", null, App.Click(Cell(0).X, Cell(0).Y))));
                App.Do(() => App.Get<TextBox>("txtGearTeeth").Text = strTeeth);
                // The refused press must leave the object count at zero, or every index checked
                // below would shift by one.
                Assert.Equal(0, App.Get<int>("mintObjectCount"));
                for (int i = 0; i < intarrTools.Length; i++)
                {
                    Tool(intarrTools[i]);
                    // Each object fills its own 200 x 150 cell, so the objects never overlap and
                    // each ink check sees only its own object.
                    Drag(Cell(i).X, Cell(i).Y, Cell(i).Right, Cell(i).Bottom);
                }
                Assert.Equal(intarrTools.Length, App.Get<int>("mintObjectCount"));
                for (int i = 0; i < intarrTools.Length; i++)
                {
                    Assert.Equal(intarrTools[i], App.Get<int[]>("mintObjectType")[i]);
                    // Cells are widened by 4 px on each side so strokes drawn on the edge are
                    // counted; 40 pixels is the least that counts as visible ink.
                    Assert.True(Ink(Rectangle.Inflate(Cell(i), 4, 4)) > 40, "tool " + intarrTools[i] + " left no ink");
                }
            }
            finally
            {
                App.Do(() => App.Get<TextBox>("txtOvalText4").Text = strRingText);
                CloseDrawTab();
            }
        }

        [Fact]
        public void UpdateAndAddPlaceTheObjectAtTheTypedCoordinates()
        {
            OpenDrawTab();
            try
            {
                Tool(2);
                Drag(100, 100, 200, 150);
                // The typed corners (300,400) and (420,460) give a rectangle 120 wide and 60 high.
                Type("txtObjX", "300"); Type("txtObjY", "400"); Type("txtObjX2", "420"); Type("txtObjY2", "460");
                App.Call("btnUpdate_Click", null, EventArgs.Empty);
                // Update moves the selected object instead of adding one, so slot 0 now holds the
                // typed place.
                Assert.Equal(new Rectangle(300, 400, 120, 60), App.Get<Rectangle[]>("mintObjRect")[0]);

                // Add makes a copy of the selected object at the typed place.
                Type("txtObjX", "600"); Type("txtObjX2", "720");
                // Only the X boxes were changed, so the copy keeps Y 400 to 460 and spans 600 to
                // 720.
                App.Call("btnAdd_Click", null, EventArgs.Empty);
                Assert.Equal(2, App.Get<int>("mintObjectCount"));
                Assert.Equal(2, App.Get<int[]>("mintObjectType")[1]);
                Assert.Equal(new Rectangle(600, 400, 120, 60), App.Get<Rectangle[]>("mintObjRect")[1]);
                // The first place, where the rectangle was first drawn, must now be blank, which
                // proves Update redrew it rather than drawing over it.
                Assert.Equal(0, Ink(new Rectangle(95, 95, 110, 60)));
                Assert.True(Ink(new Rectangle(296, 396, 128, 68)) > 40);
                Assert.True(Ink(new Rectangle(596, 396, 128, 68)) > 40);
            }
            finally
            {
                CloseDrawTab();
            }
        }

        [Fact]
        public void FontSamplerPicksTheFontAndSlidersSetSizeAndArcAngles()
        {
            string[] strarrBoxes = { "txtFontSize", "txtArcStartAngle", "txtArcSweepAngle" };
            // The three boxes and the font choice are saved before the sliders change them and are
            // restored in the finally block.
            string[] strarrWere = strarrBoxes.Select(Text).ToArray();
            int intFontWas = App.Do(() => App.Get<ComboBox>("cboFont").SelectedIndex);
            OpenDrawTab();
            try
            {
                App.Call("btnDisplayFonts_Click", null, EventArgs.Empty);
                PictureBox picFonts = App.Get<PictureBox>("picFonts");
                Assert.True(App.Do(() => picFonts.Visible && picFonts.Image != null));
                // The second cell of the second row holds the sixth font.
                App.Call("picFonts_MouseDown", null, App.Click(App.Do(() => picFonts.Width) / 4 + 5, 45));
                Assert.Equal(5, App.Do(() => App.Get<ComboBox>("cboFont").SelectedIndex));
                // Picking a font also hides the sampler again.
                Assert.False(App.Do(() => picFonts.Visible));

                App.Call("picFontSizeSlider_MouseDown", null, App.Click(App.Do(() => App.Get<PictureBox>("picFontSizeSlider").Width) / 2, 3));
                // The middle of the size slider gives about 150; the range allows for rounding of
                // the pixel position.
                Assert.InRange(int.Parse(Text("txtFontSize")), 149, 151);
                App.Call("picStartAngleSlider_MouseDown", null, App.Click(0, 3));
                // The left edge of the start slider gives 0, and the middle of the sweep slider
                // gives about 180.
                App.Call("picSweepAngleSlider_MouseDown", null, App.Click(App.Do(() => App.Get<PictureBox>("picSweepAngleSlider").Width) / 2, 3));
                Assert.Equal("0", Text("txtArcStartAngle"));
                Assert.InRange(int.Parse(Text("txtArcSweepAngle")), 179, 181);

                // A new text takes the picked font.
                Tool(1);
                Drag(100, 100, 400, 160);
                // The object's font is read from its own slot, so this shows the choice was copied
                // to the new text at drawing time.
                Assert.Equal(App.Get<FontFamily[]>("mFontFamilyAll")[5], App.Get<FontFamily[]>("mstrObjectFontFamily")[0]);
            }
            finally
            {
                App.Do(() => App.Get<ComboBox>("cboFont").SelectedIndex = intFontWas);
                for (int i = 0; i < strarrBoxes.Length; i++)
                {
                    Type(strarrBoxes[i], strarrWere[i]);
                }
                CloseDrawTab();
            }
        }

        [Fact]
        public void DraggingTheSelectionMovesItAndDeleteKeysRemoveObjects()
        {
            OpenDrawTab();
            try
            {
                Tool(2); Drag(100, 100, 200, 150);
                Tool(3); Drag(400, 100, 500, 150);
                Tool(5); Drag(700, 100, 800, 150);

                // Select last takes the most recently added object, here the line in slot 2.
                Tool(13);   // select last: the line
                // Pressing inside the selected line and releasing 200 px lower moves it, so its Y1
                // goes from 100 to 300.
                Drag(750, 125, 750, 325);
                Assert.Equal(300, App.Get<int[]>("mintObjY1")[2]);
                Assert.True(Ink(new Rectangle(700, 300, 100, 50)) > 40);
                // The line's old band must be blank after the move.
                Assert.Equal(0, Ink(new Rectangle(700, 100, 100, 50)));

                Tool(13);
                // Delete removes the selection, leaving the rectangle and the ellipse.
                Key(Keys.Delete);
                Assert.Equal(2, App.Get<int>("mintObjectCount"));

                // Shift+Del keeps only the selection: the band takes the ellipse.
                Drag(390, 90, 510, 160);
                // Key passes only the key code, and the Delete handling reads the shift state from
                // this field, so it is set by hand and cleared in the finally block.
                App.Set("mintShiftKeyDown", 1);
                try
                {
                    Key(Keys.Shift | Keys.Delete);
                }
                finally
                {
                    App.Set("mintShiftKeyDown", 0);
                }
                Assert.Equal(1, App.Get<int>("mintObjectCount"));
                // The ellipse, type 3, is the one object kept, and it has moved to slot 0.
                Assert.Equal(3, App.Get<int[]>("mintObjectType")[0]);
            }
            finally
            {
                CloseDrawTab();
            }
        }

        [Fact]
        public void SelectionTakesWhatTheToolsBandAndCtrlClickName()
        {
            OpenDrawTab();
            try
            {
                Tool(2); Drag(100, 100, 200, 150);
                Tool(2); Drag(400, 100, 500, 150);
                Tool(13);
                // Select last has chosen the second rectangle; the 3 x 3 grid keeps it as one cell
                // and adds 8 copies, so 2 + 8 = 10.
                App.Call("btnAddRepeat_Click", null, EventArgs.Empty);   // 3 x 3 of the second
                Assert.Equal(10, App.Get<int>("mintObjectCount"));

                // Select last takes what the last action added: the eight copies.
                Tool(13);
                // Selected sorts the indices, so the comparison does not depend on the order of
                // the selection list.
                Assert.Equal(new[] { 2, 3, 4, 5, 6, 7, 8, 9 }, Selected());
                Tool(14);
                Assert.Equal(Enumerable.Range(0, 10).ToArray(), Selected());

                // Clicking empty space drops the selection; a band takes only what lies wholly
                // inside it; Ctrl-click adds an object.
                Drag(1000, 900, 1000, 900);
                Assert.Equal(0, App.Get<int>("mintSelectedMode"));
                // This band wholly encloses the first rectangle, (100,100)-(200,150), and nothing
                // else.
                Drag(90, 90, 210, 160);
                Assert.Equal(new[] { 0 }, Selected());
                // Like the shift state, the Ctrl state is read from a field, so it is set directly
                // for the click.
                App.Set("mintControlKeyDown", 1);
                try
                {
                    Drag(450, 125, 450, 125);
                }
                finally
                {
                    App.Set("mintControlKeyDown", 0);
                }
                Assert.Equal(new[] { 0, 1 }, Selected());
                Drag(1000, 900, 1000, 900);
                // This band reaches x 450, which covers only part of the second rectangle (400 to
                // 500), so only the first one is taken.
                Drag(90, 90, 450, 160);
                Assert.Equal(new[] { 0 }, Selected());
            }
            finally
            {
                CloseDrawTab();
            }
        }

        [Fact]
        public void FlipModeAddsAMirroredCopyAndMirrorAndFlipBoxesExcludeEachOther()
        {
            OpenDrawTab();
            try
            {
                Tool(2); Drag(100, 100, 200, 160);
                // The band around the rectangle selects it before the flip tool is chosen.
                Drag(90, 90, 210, 170);
                Tool(12);
                // In flip mode the Right arrow adds a mirrored copy: a rotation of -180 at the
                // same size, after which flip mode turns off again.
                Key(Keys.Right);
                Assert.Equal(2, App.Get<int>("mintObjectCount"));
                Assert.Equal(-180f, App.Get<float[]>("mfltObjRotateDegrees")[1]);
                Assert.Equal(App.Get<Rectangle[]>("mintObjRect")[0].Size, App.Get<Rectangle[]>("mintObjRect")[1].Size);
                Assert.Equal(0, App.Get<int>("mintFlipMode"));

                App.Do(() => App.Get<CheckBox>("chkMirror").Checked = true);
                // Checking Mirror writes its own angle into the rotation box.
                Assert.Equal("35", Text("txtObjRotateDegrees"));
                App.Do(() => App.Get<CheckBox>("chkFlipX").Checked = true);
                // Checking Flip X clears Mirror and sets the rotation to 0, so at most one of the
                // two stays checked.
                Assert.False(App.Do(() => App.Get<CheckBox>("chkMirror").Checked));
                Assert.Equal("0", Text("txtObjRotateDegrees"));
            }
            finally
            {
                App.Do(() => App.Get<CheckBox>("chkFlipX").Checked = false);
                CloseDrawTab();
            }
        }

        [Fact]
        public void RepeaterCopiesByRowsAndColumnsOrByRotationAboutThePoint()
        {
            // These four boxes are changed below and restored in the finally block, together with
            // the repeater mode.
            string[] strarrBoxes = { "txtRotateDegreesRepeater", "txtRotateTimesRepeater", "txtRotateAtPointX", "txtRotateAtPointY" };
            string[] strarrWere = strarrBoxes.Select(Text).ToArray();
            OpenDrawTab();
            try
            {
                Tool(2); Drag(100, 100, 150, 140);
                // In the default rows-and-columns mode the 50 x 40 rectangle becomes a 3 x 3 grid,
                // the original plus 8 copies.
                App.Call("btnAddRepeat_Click", null, EventArgs.Empty);
                Assert.Equal(9, App.Get<int>("mintObjectCount"));
                // Column 2, row 2: one width plus the 10 spacing, twice, each way.
                Assert.Equal(new Rectangle(220, 200, 50, 40), App.Get<Rectangle[]>("mintObjRect")[8]);
                // One undo removes the whole grid, so the repeat counts as a single action.
                App.Call("btnUndo_Click", null, EventArgs.Empty);
                Assert.Equal(1, App.Get<int>("mintObjectCount"));

                Type("txtRotateDegreesRepeater", "45");
                // 360 / 45 = 8 copies for a full turn.
                App.Call("BtnCalculateTimes_Click", null, EventArgs.Empty);
                Assert.Equal("8", Text("txtRotateTimesRepeater"));
                Type("txtRotateTimesRepeater", "4");
                // The reverse: 360 / 4 = 90 degrees per copy.
                App.Call("BtnCalculateDegrees_Click", null, EventArgs.Empty);
                Assert.Equal("90", Text("txtRotateDegreesRepeater"));

                App.Call("btnSetRotateToScreenCenter_Click", null, EventArgs.Empty);
                Assert.Equal((App.Do(() => App.Get<PictureBox>("picDraw").Width) / 2).ToString(), Text("txtRotateAtPointX"));
                App.Call("btnSetRotateAtObjCenter_Click", null, EventArgs.Empty);
                // The selected object's centre X is (100 + 150) / 2 = 125.
                Assert.Equal("125", Text("txtRotateAtPointX"));
                App.Call("btnSetRotateAtPoint_Click", null, EventArgs.Empty);
                // After Set Rotate At Point, the next click on the canvas only sets the point; the
                // count check below shows it adds no object.
                Drag(300, 250, 300, 250);
                Assert.Equal("300", Text("txtRotateAtPointX"));
                Assert.Equal("250", Text("txtRotateAtPointY"));
                Assert.Equal(1, App.Get<int>("mintObjectCount"));

                App.Do(() => App.Get<RadioButton>("optRotate").Checked = true);
                // Four rotations about the point make 3 new copies, at 90, 180 and 270 degrees.
                App.Call("btnAddRepeat_Click", null, EventArgs.Empty);
                Assert.Equal(4, App.Get<int>("mintObjectCount"));
                Assert.Equal(new[] { 90f, 180f, 270f }, App.Get<float[]>("mfltObjRotateDegrees").Skip(1).Take(3));
                // The last copy also records the rotation point picked by the click.
                Assert.Equal(new Point(300, 250), App.Get<Point[]>("mptObjRotateAtPoint")[3]);
            }
            finally
            {
                App.Do(() => App.Get<RadioButton>("optRepeaterRowsAndCols").Checked = true);
                for (int i = 0; i < strarrBoxes.Length; i++)
                {
                    Type(strarrBoxes[i], strarrWere[i]);
                }
                CloseDrawTab();
            }
        }

        [Fact]
        public void EachAppFontIsTheFamilyOfItsFile()
        {
            // The count of .ttf files must match the app's font count, and the j-th family in
            // mFontFamilyAll must be the family in the j-th file as GetFiles lists them.
            string[] strarrFiles = Directory.GetFiles(App.Get<string>("mstrAppFontsDir"), "*.ttf");
            Assert.Equal(strarrFiles.Length, App.Get<int>("mintNumberOfAppFonts"));
            for (int j = 0; j < strarrFiles.Length; j++)
            {
                using (System.Drawing.Text.PrivateFontCollection pfcFile = new System.Drawing.Text.PrivateFontCollection())
                {
                    // Loading each file into its own collection gives that file's family name on
                    // its own, to compare with the app's list.
                    pfcFile.AddFontFile(strarrFiles[j]);
                    Assert.Equal(pfcFile.Families[0].Name, App.Get<FontFamily[]>("mFontFamilyAll")[j].Name);
                }
            }
        }

        [Fact]
        public void UndoRedoAndClearStepThroughTheActions()
        {
            OpenDrawTab();
            try
            {
                Tool(2); Drag(100, 100, 200, 150);
                Tool(3); Drag(400, 100, 500, 150);
                // Undo removes the ellipse, the latest action, and erases its pixels.
                App.Call("btnUndo_Click", null, EventArgs.Empty);
                Assert.Equal(1, App.Get<int>("mintObjectCount"));
                Assert.Equal(0, Ink(new Rectangle(395, 95, 110, 60)));
                App.Call("btnRedo_Click", null, EventArgs.Empty);
                Assert.Equal(2, App.Get<int>("mintObjectCount"));
                Assert.True(Ink(new Rectangle(395, 95, 110, 60)) > 40);
                // A second redo with nothing left to redo changes nothing.
                App.Call("btnRedo_Click", null, EventArgs.Empty);
                Assert.Equal(2, App.Get<int>("mintObjectCount"));

                App.Call("btnClearDrawObjects_Click", null, EventArgs.Empty);
                Assert.Equal(0, App.Get<int>("mintObjectCount"));
                Assert.Equal(0, Ink(new Rectangle(95, 95, 410, 60)));
                // Undo after Clear leaves the drawing empty: the cleared objects do not come back.
                App.Call("btnUndo_Click", null, EventArgs.Empty);
                Assert.Equal(0, App.Get<int>("mintObjectCount"));
            }
            finally
            {
                CloseDrawTab();
            }
        }

        [Fact]
        public void DrawingSavedClearedAndLoadedBackHoldsEveryObjectType()
        {
            string strFile = DataDir + "/Drawings/ZzDrawTest.txt";
            string strFileAgain = DataDir + "/Drawings/ZzDrawTestAgain.txt";
            string strLastFiles = DataDir + "/Settings/LastFilesOpened.txt";
            // The list of recently opened files changes when the drawing is loaded, so its text is
            // saved here and written back in the finally block.
            string strLastFilesWere = File.ReadAllText(strLastFiles);
            OpenDrawTab();
            try
            {
                int[] intarrTools = { 2, 3, 4, 5, 7, 8, 9, 10, 6, 1 };
                for (int i = 0; i < intarrTools.Length; i++)
                {
                    Tool(intarrTools[i]);
                    Drag(Cell(i).X, Cell(i).Y, Cell(i).Right, Cell(i).Bottom);
                }
                Type("txtDrawingFilename", "ZzDrawTest");
                App.Call("btnSaveDrawing_Click", null, EventArgs.Empty);
                // The first save is kept in memory to compare, line by line, with a save of the
                // reloaded drawing.
                string[] strarrSaved = File.ReadAllLines(strFile);
                App.Call("btnClearDrawObjects_Click", null, EventArgs.Empty);
                // 1400 x 700 covers both rows of cells: the last cell ends at x 1380 and y 530.
                Assert.Equal(0, Ink(new Rectangle(0, 0, 1400, 700)));

                App.Call("btnDrawings_Click", null, EventArgs.Empty);
                App.Call("btnRefreshDrawingFiles_Click", null, EventArgs.Empty);
                App.Do(() => App.Get<ListBox>("lstDrawingFiles").SelectedItem = "ZzDrawTest");
                // Selecting the name and double-clicking the list loads that drawing.
                App.Call("lstDrawingFiles_DoubleClick", null, EventArgs.Empty);
                Assert.Equal(intarrTools.Length, App.Get<int>("mintObjectCount"));
                for (int i = 0; i < intarrTools.Length; i++)
                {
                    Assert.True(Ink(Rectangle.Inflate(Cell(i), 4, 4)) > 40, "tool " + intarrTools[i] + " not shown");
                }

                // Saved again, every field of every object is as it was, but for the oval text's
                // font, which loading takes from the app fonts only.
                Type("txtDrawingFilename", "ZzDrawTestAgain");
                App.Call("btnSaveDrawing_Click", null, EventArgs.Empty);
                string[] strarrSavedAgain = File.ReadAllLines(strFileAgain);
                Assert.Equal(strarrSaved.Length, strarrSavedAgain.Length);
                // The two saves have the same number of lines, and the only line that differs is
                // the oval text's font-family line of the first save.
                Assert.Equal(new[] { "[FontFamily: Name=Times New Roman]" }, strarrSaved.Where((s, i) => s != strarrSavedAgain[i]).ToArray());

                // Import adds the file's objects to those already there.
                App.Call("btnImport_Click", null, EventArgs.Empty);
                Assert.Equal(2 * intarrTools.Length, App.Get<int>("mintObjectCount"));

                App.Do(() => App.Get<ListBox>("lstDrawingFiles").SelectedItem = "ZzDrawTest");
                App.Call("btnDeleteDrawingFile_Click", null, EventArgs.Empty);
                Assert.False(File.Exists(strFile));
                // Deleting removes both the file and its name from the list.
                Assert.DoesNotContain("ZzDrawTest", App.Do(() => App.Get<ListBox>("lstDrawingFiles").Items.Cast<object>().Select(o => o.ToString()).ToArray()));
            }
            finally
            {
                File.Delete(strFile);
                File.Delete(strFileAgain);
                File.WriteAllText(strLastFiles, strLastFilesWere);
                CloseDrawTab();
            }
        }

        [Fact]
        public void PictureIsSavedAsPngAndShownInPrintPreview()
        {
            string strPng = DataDir + "/DrawingPics/ZzDrawTest.png";
            string strTemp = DataDir + "/temp.bmp";
            bool blnTempWas = File.Exists(strTemp);
            OpenDrawTab();
            try
            {
                Tool(2); Drag(100, 100, 200, 150);
                Type("txtDrawingFilename", "ZzDrawTest");
                // The picture is written to DrawingPics under the drawing's name with a .png
                // extension.
                App.Call("btnSaveBitmapAs_Click", null, EventArgs.Empty);
                using (Bitmap bmpSaved = new Bitmap(strPng))
                using (Bitmap bmpShown = Picture())
                {
                    // The saved file and a copy of the shown image are compared on every second
                    // pixel each way.
                    Assert.Equal(0, Differences(bmpShown, bmpSaved));
                }

                // The print preview window is not a message box, so Modal records it by its type
                // name.
                List<string> lstShown = Modal(() => App.Call("btnPrint_Click", null, EventArgs.Empty));
                Assert.Equal(new[] { "PrintPreviewDialog" }, lstShown);
            }
            finally
            {
                File.Delete(strPng);
                // temp.bmp is deleted only if it was not there before, which leaves the folder as
                // it was found.
                if (!blnTempWas) { File.Delete(strTemp); }
                CloseDrawTab();
            }
        }

        [Fact]
        public void CtrlClickOnTheDrawTabSavesAScreenShotOfTheWindow()
        {
            string strDir = DataDir + "/GUI/ScreenShots";
            // Files already in the folder are listed first, so the new screenshot can be found by
            // difference.
            string[] strarrBefore = Directory.GetFiles(strDir);
            // Ctrl is held through the form's own key handlers while the Draw tab is opened, and
            // released in the finally block even if opening fails.
            App.Call("frmMain_KeyDown", null, new KeyEventArgs(Keys.ControlKey));
            try
            {
                OpenDrawTab();
            }
            finally
            {
                App.Call("frmMain_KeyUp", null, new KeyEventArgs(Keys.ControlKey));
                CloseDrawTab();
            }
            string[] strarrNew = Directory.GetFiles(strDir).Except(strarrBefore).ToArray();
            try
            {
                // Exactly one new file is expected from the one Ctrl-click.
                Assert.Single(strarrNew);
                using (Bitmap bmpShot = new Bitmap(strarrNew[0]))
                {
                    Assert.Equal(App.Do(() => App.Main.Size), bmpShot.Size);
                    // The window is on it, not a blank grab.
                    Assert.True(Enumerable.Range(0, 50).Select(i => bmpShot.GetPixel(i * bmpShot.Width / 50, i * bmpShot.Height / 50)).Distinct().Count() > 1);
                }
            }
            finally
            {
                foreach (string strFile in strarrNew) { File.Delete(strFile); }
            }
        }

        [Fact]
        public void MenuGeneratesTheOpticalEncoderStrip()
        {
            OpenDrawTab();
            // The editor's image is kept so the test can show the strip replaces it with a new
            // one.
            Image imgEditor = App.Do(() => App.Get<PictureBox>("picDraw").Image);
            try
            {
                // The menu handler is given a new item whose text names the command; the command
                // may open a dialog, which Modal closes.
                Modal(() => App.Call("MenuItem_Click", new ToolStripMenuItem("Generate Optical Encoder Strip"), EventArgs.Empty));
                // Row 0 marks every other 5 px cell from x 10; row 1 begins with the cells 2 and 5.
                Assert.NotSame(imgEditor, App.Do(() => App.Get<PictureBox>("picDraw").Image));
                // A 3 x 13 probe holds 39 pixels, so 39 means fully inked. Row 0 cells run 10-15,
                // 15-20 and so on, so x 11 is in cell 0 (marked) and x 16 in cell 1 (blank). Row 1
                // probes at y 26: x 16 is cell 1 (blank), x 21 cell 2 and x 36 cell 5 (both
                // marked).
                Assert.Equal(39, Ink(new Rectangle(11, 11, 3, 13)));
                Assert.Equal(0, Ink(new Rectangle(16, 11, 3, 13)));
                Assert.Equal(0, Ink(new Rectangle(16, 26, 3, 13)));
                Assert.Equal(39, Ink(new Rectangle(21, 26, 3, 13)));
                Assert.Equal(39, Ink(new Rectangle(36, 26, 3, 13)));

                // The editor draws on the strip's picture from then on: a new shape shows, and
                // Clear clears the strip with it.
                Tool(2); Drag(400, 300, 500, 350);
                Assert.True(Ink(new Rectangle(395, 295, 110, 60)) > 40);
                App.Call("btnClearDrawObjects_Click", null, EventArgs.Empty);
                // Clear removes the strip along with the shape, leaving the whole area blank.
                Assert.Equal(0, Ink(new Rectangle(0, 0, 1000, 400)));
            }
            finally
            {
                CloseDrawTab();
            }
        }

        [Fact]
        public void GeneratingGCodeWithoutALicenceShowsTheLicenceMessage()
        {
            string strCommandWas = Text("txtCommand");
            OpenDrawTab();
            try
            {
                Tool(2); Drag(100, 100, 200, 150);
                App.Call("btnViewGCode_Click", null, EventArgs.Empty);
                Assert.True(App.Do(() => App.Get<Panel>("pnlGCodeSettings").Visible && App.Get<Panel>("pnlHeaderFooter").Visible));
                // The GCode box is emptied so the check after Generate shows that nothing was
                // written to it.
                App.Do(() => App.Get<TextBox>("txtGCodeDrawn").Text = "");
                List<string> lstMessages = Modal(() => App.Call("btnGenerateGCode_Click", null, EventArgs.Empty));
                // Without a licence, Generate shows only this message and writes no GCode.
                Assert.Equal(new[] { "You must puchase a license and activate it first." }, lstMessages);
                Assert.Equal("", Text("txtGCodeDrawn"));

                lstMessages = Modal(() => App.Call("MenuItem_Click", new ToolStripMenuItem("Real-Time Draw to GCode Run Mode"), EventArgs.Empty));
                Assert.Equal(new[] { "To access this feature, please upgrade your license." }, lstMessages);
                // The real-time menu item is refused as well, and the mode stays off.
                Assert.Equal(0, App.Get<int>("mintRealTimeDrawMode"));
            }
            finally
            {
                Type("txtCommand", strCommandWas);
                CloseDrawTab();
            }
        }

        [Fact]
        public void GCodePanelSavesSettingsCopiesViewsAndSendsToTheCNCTab()
        {
            string strSettings = DataDir + "/GCodeSettingsForDrawings/ZzDrawTest.txt";
            // Three lines, each ending in CRLF, so the run list below gets three entries.
            string strGCode = "G90\r\nG21\r\nG01 X10 Y5 F400\r\n";
            string strProfile = App.Get<string>("mstrMachineProfileFileSpec");
            string strProfileWas = File.ReadAllText(strProfile);
            // Boxes on the machine tab and GCode panel that the test changes; their text is saved
            // here and put back at the end.
            string[] strarrShown = { "txtGCode", "txtHelp", "lblGCodeLineIndexAndCount", "txtSafeZ", "txtHeader", "txtDrawingFilename" };
            string[] strarrWere = strarrShown.Select(Text).ToArray();
            int intBarMaximumWas = App.Do(() => App.Get<ProgressBar>("progressBarRunGCode").Maximum);
            OpenDrawTab();
            try
            {
                App.Call("btnViewGCode_Click", null, EventArgs.Empty);
                App.Do(() => App.Get<TextBox>("txtGCodeDrawn").Text = "");
                // With no GCode, the viewer button shows this one message instead of opening.
                Assert.Equal(new[] { "Create some GCode first by drawing some graphics and then clicking the Generate (GCode) button." },
                    Modal(() => App.Call("btnViewerForDraw_Click", null, EventArgs.Empty)));

                Type("txtDrawingFilename", "ZzDrawTest");
                Type("txtSafeZ", "7");
                Type("txtHeader", "M3 S9000");
                // Settings are saved under the drawing's filename in GCodeSettingsForDrawings, in
                // "Name = value" lines ending in CRLF.
                App.Call("btnSaveGCodeSettingsForDrawing_Click", null, EventArgs.Empty);
                string strSaved = File.ReadAllText(strSettings);
                Assert.Contains("Safe Z = 7\r\n", strSaved);
                Assert.Contains("M3 S9000", strSaved);
                // This button writes the same settings into the machine profile file, whose old
                // text is restored in the finally block.
                App.Call("btnSaveGCodeSettings_Click", null, EventArgs.Empty);
                Assert.Contains("Safe Z = 7\r\n", File.ReadAllText(strProfile));

                App.Call("btnCancelGCodeGen_Click", null, EventArgs.Empty);
                // Cancel only sets the flag that GCode generation checks; it is reset to 0 in the
                // finally block.
                Assert.Equal(1, App.Get<int>("mintCancel"));

                App.Do(() => App.Get<TextBox>("txtGCodeDrawn").Text = strGCode);
                App.Call("btnCopyToClipboard_Click", null, EventArgs.Empty);
                Assert.Equal(strGCode, App.Do(() => Clipboard.GetText()));

                App.Call("btnAddToGCodeToRun_Click", null, EventArgs.Empty);
                // Adding to the run switches to the main panel, puts the GCode there without the
                // final CRLF, lists its three lines and sets the line counter to 0 of 3.
                Assert.True(App.Do(() => App.Get<Panel>("pnlMain").Visible));
                Assert.Equal(strGCode.Trim(), Text("txtGCode"));
                Assert.Equal(3, App.Do(() => App.Get<ListBox>("lstGCode").Items.Count));
                Assert.Equal("GCode: 0 / 3", Text("lblGCodeLineIndexAndCount"));
            }
            finally
            {
                File.Delete(strSettings);
                File.WriteAllText(strProfile, strProfileWas);
                App.Set("mintCancel", 0);
                App.Do(() => App.Get<TextBox>("txtGCodeDrawn").Text = "");
                for (int i = 0; i < strarrShown.Length; i++)
                {
                    Type(strarrShown[i], strarrWere[i]);
                }
                // Rebuilds the run list from the restored GCode text, so the list matches the box
                // again.
                App.Call("Text2List", strarrWere[0], 0);
                App.Do(() => App.Get<ProgressBar>("progressBarRunGCode").Maximum = intBarMaximumWas);
                CloseDrawTab();
            }
        }

        // --- the user's hands ---

        static void OpenDrawTab()
        {
            // Waits until the form has finished loading; before that the handlers below may work
            // on controls that are not ready yet.
            App.WaitFor(() => App.Get<int>("mintFormLoading") == 0);
            int intWidth = App.Do(() => App.Get<PictureBox>("picCNCDrawNet").Width);
            // A click in the middle of the net strip opens the Draw tab; the clear and the
            // selector tool give every test the same empty start.
            App.Call("picCNCDrawNet_MouseDown", null, App.Click(intWidth / 2, 5));
            App.Call("btnClearDrawObjects_Click", null, EventArgs.Empty);
            Tool(15);
        }

        /// <summary>
        /// Undoes OpenDrawTab: clears the drawing, picks the selector tool and clicks the left edge
        /// of the strip to return to the machine tab.
        /// </summary>
        static void CloseDrawTab()
        {
            App.Call("btnClearDrawObjects_Click", null, EventArgs.Empty);
            Tool(15);
            App.Call("picCNCDrawNet_MouseDown", null, App.Click(5, 5));
        }

        /// <summary>Clicks the toolbar icon of a tool (1 text ... 10 gear, 12 flip, 13 select
        /// last, 14 select all, 15 selector): icons are as wide as the bar is high, 6 px apart.</summary>
        static void Tool(int intTool)
        {
            int intHeight = App.Do(() => App.Get<PictureBox>("picDrawToolBar").Height);
            // Icon n starts at (n - 1) * (height + 6); adding 5 clicks just inside it. For a 30 px
            // bar, tool 13 is clicked at x 12 * 36 + 5 = 437.
            App.Call("picDrawToolBar_MouseDown", null, App.Click((intTool - 1) * (intHeight + 6) + 5, 5));
        }

        /// <summary>
        /// Simulates a mouse drag on picDraw: press, two moves (to the midpoint, then the end) and
        /// release. A drag to the same point is a click with no moves.
        /// </summary>
        static void Drag(int x1, int y1, int x2, int y2)
        {
            App.Call("picDraw_MouseDown", null, App.Click(x1, y1));
            if (x2 != x1 || y2 != y1)
            {
                App.Call("picDraw_MouseMove", null, App.Click((x1 + x2) / 2, (y1 + y2) / 2));
                App.Call("picDraw_MouseMove", null, App.Click(x2, y2));
            }
            App.Call("picDraw_MouseUp", null, App.Click(x2, y2));
        }

        /// <summary>Presses a key on the Draw tab, where focus sits on the toolbar panel.</summary>
        static void Key(Keys keyData)
        {
            App.Do(() =>
            {
                App.Main.ActiveControl = App.Get<Panel>("pnlDrawToolbar");
                object[] args = { new Message(), keyData };
                // ProcessCmdKey is protected, so it is called through reflection; its Message
                // parameter is passed by ref, so it goes in the argument array.
                typeof(frmMain).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(App.Main, args);
            });
        }

        /// <summary>
        /// Sets a control's text directly, which raises its TextChanged handlers as typing would.
        /// </summary>
        static void Type(string strBox, string strText)
        {
            App.Do(() => App.Get<Control>(strBox).Text = strText);
        }

        static string Text(string strControl)
        {
            return App.Do(() => App.Get<Control>(strControl).Text);
        }

        /// <summary>Runs the job while each modal window it opens is noted (a message box by its
        /// text, any other by its type) and closed.</summary>
        static List<string> Modal(Action action)
        {
            List<string> lstShown = new List<string>();
            App.Do(() =>
            {
                // A Windows Forms timer ticks on the UI thread's message loop, and a modal dialog
                // runs that loop, so the tick fires while the action is still blocked in the
                // dialog.
                Timer tmrWatch = new Timer { Interval = 50 };
                tmrWatch.Tick += (s, e) =>
                {
                    // Each visible form other than the main window is a dialog opened by the
                    // action; the list is copied first because closing a form changes OpenForms.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != App.Main && f.Visible).ToArray())
                    {
                        // Message box forms are told apart by a private msgbox_text field; other
                        // forms are recorded by their type name.
                        FieldInfo fldText = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        lstShown.Add(fldText != null ? (string)fldText.GetValue(form) : form.GetType().Name);
                        // Closing the dialog ends its modal loop, so the action carries on and can
                        // open the next dialog, which a later tick catches.
                        form.Close();
                    }
                };
                tmrWatch.Start();
                try
                {
                    action();
                }
                finally
                {
                    // Disposing stops the timer, so it no longer closes forms once the action has
                    // returned.
                    tmrWatch.Dispose();
                }
            });
            return lstShown;
        }

        // --- what the user sees ---

        static Rectangle Cell(int i)
        {
            // Lays ten 200 x 150 cells out five to a row, 280 px apart across and 300 px apart
            // down. For example, cell 0 is at (60,80) and cell 9 is at (60 + 4 * 280, 80 + 300) =
            // (1180,380).
            return new Rectangle(60 + (i % 5) * 280, 80 + (i / 5) * 300, 200, 150);
        }

        static Bitmap Picture()
        {
            // Returns a copy of the current drawing, so the caller can read and dispose it while
            // the form keeps its own image.
            return App.Do(() => new Bitmap(App.Get<PictureBox>("picDraw").Image));
        }

        /// <summary>Pixels of the drawing inside the rectangle that differ from the background.</summary>
        static int Ink(Rectangle rect)
        {
            using (Bitmap bmp = Picture())
            {
                int intBack = App.Do(() => App.Main.BackColor.ToArgb());
                int intInk = 0;
                // Both loops are clipped to the bitmap, so rectangles that reach past its edges
                // can be passed safely.
                for (int x = Math.Max(rect.Left, 0); x < Math.Min(rect.Right, bmp.Width); x++)
                {
                    for (int y = Math.Max(rect.Top, 0); y < Math.Min(rect.Bottom, bmp.Height); y++)
                    {
                        // Background is the main form's BackColor, so any other colour counts as
                        // ink, including anti-aliased edge pixels.
                        if (bmp.GetPixel(x, y).ToArgb() != intBack) { intInk++; }
                    }
                }
                return intInk;
            }
        }

        /// <summary>
        /// Counts differing pixels on every second row and column, a quarter of the pixels. bmpB
        /// must be at least as large as bmpA, or GetPixel throws.
        /// </summary>
        static int Differences(Bitmap bmpA, Bitmap bmpB)
        {
            int intDiff = 0;
            for (int x = 0; x < bmpA.Width; x += 2)
            {
                for (int y = 0; y < bmpA.Height; y += 2)
                {
                    if (bmpA.GetPixel(x, y).ToArgb() != bmpB.GetPixel(x, y).ToArgb()) { intDiff++; }
                }
            }
            return intDiff;
        }

        static int[] Selected()
        {
            // Only when the selection mode is 1 does the count say how much of the list is in use;
            // otherwise nothing is selected and old entries are ignored.
            int intCount = App.Get<int>("mintSelectedMode") == 1 ? App.Get<int>("mintSelectedObjectCount") : 0;
            return App.Get<int[]>("mintSelectedObjectList").Take(intCount).OrderBy(i => i).ToArray();
        }
    }
}
