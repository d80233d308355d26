using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Management;
using System.IO.Ports;
using System.Net.Mail;
using System.Windows.Forms;
using AForge.Controls;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        //--------------------------------------------------------------------------------
        #region Variables

        #region GUI Defaults
        private void LoadInitialGUIVarsForAllControls()
        {
            //picMain
            int ci = 0;//Control Index
            int ei = 0;//Element Index
            int pi = 0;//Parameter Index
            // Control slot 0 uses picMain. The empty names given to the looped slots below mean
            // those slots are reached by index, not by name.
            mstrControlName[ci] = "picMain";
            mstrGUIControlTextureFileSpec[ci] = mstrTextureFilesDir + @"\TextureBrushedStainlessSteel3.jpg";
            mintBevelIndent[ci] = 0;

            ci = 0;
            // Gradient angles in degrees for the four drawn layers: base, stroke, button and
            // stroke again. 180 runs the base gradient horizontally, and 360 is a full turn, so it
            // points the same way as 0.
            mintDegree[ci, ei] = 180; ei++;//Base
            mintDegree[ci, ei] = 360; ei++;//Stroke
            mintDegree[ci, ei] = 360; ei++;//Button
            mintDegree[ci, ei] = 360; ei++;//Stroke

            ci = 0;
            // The colour sets are written in order, and pi is advanced after each one. Whatever
            // reads a set by its pi position depends on this order, so insert or reorder sets only
            // together with the code that reads them.
            pi = 0;
            ei = 0;//Stroke
            mintColor[ci, pi, ei] = 185; ei++;//Alpha
            mintColor[ci, pi, ei] = 242; ei++;
            mintColor[ci, pi, ei] = 242; ei++;
            mintColor[ci, pi, ei] = 222; ei++;
            ei = 0; pi++;//Major Radial Gradient
            mintColor[ci, pi, ei] = 205; ei++;//Alpha
            mintColor[ci, pi, ei] = 252; ei++;
            mintColor[ci, pi, ei] = 252; ei++;
            mintColor[ci, pi, ei] = 242; ei++;
            ei = 0; pi++;//Major Radial Gradient
            mintColor[ci, pi, ei] = 110; ei++;//Alpha
            mintColor[ci, pi, ei] = 215; ei++;
            mintColor[ci, pi, ei] = 210; ei++;
            mintColor[ci, pi, ei] = 210; ei++;
            ei = 0; pi++;//Major Radial Gradient
            mintColor[ci, pi, ei] = 205; ei++;//Alpha
            mintColor[ci, pi, ei] = 242; ei++;
            mintColor[ci, pi, ei] = 242; ei++;
            mintColor[ci, pi, ei] = 242; ei++;
            ei = 0; pi++;//

            mintColor[ci, pi, ei] = 255; ei++;//Alpha
            mintColor[ci, pi, ei] = 0; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            ei = 0; pi++;//

            mintColor[ci, pi, ei] = 255; ei++;//Alpha
            mintColor[ci, pi, ei] = 170; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            ei = 0; pi++;//

            mintColor[ci, pi, ei] = 255; ei++;//Alpha
            mintColor[ci, pi, ei] = 100; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            ei = 0; pi++;//

            mintColor[ci, pi, ei] = 255; ei++;//Alpha
            mintColor[ci, pi, ei] = 100; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            ei = 0; pi++;//

            mintColor[ci, pi, ei] = 255; ei++;//Alpha
            mintColor[ci, pi, ei] = 252; ei++;
            mintColor[ci, pi, ei] = 252; ei++;
            mintColor[ci, pi, ei] = 252; ei++;
            ei = 0; pi++;//

            mintColor[ci, pi, ei] = 255; ei++;//Alpha
            mintColor[ci, pi, ei] = 162; ei++;
            mintColor[ci, pi, ei] = 162; ei++;
            mintColor[ci, pi, ei] = 162; ei++;
            ei = 0; pi++;//

            mintColor[ci, pi, ei] = 255; ei++;//Alpha
            mintColor[ci, pi, ei] = 132; ei++;
            mintColor[ci, pi, ei] = 132; ei++;
            mintColor[ci, pi, ei] = 132; ei++;
            ei = 0; pi++;//Major Radial Gradient

            mintColor[ci, pi, ei] = 255; ei++;//Alpha
            mintColor[ci, pi, ei] = 252; ei++;
            mintColor[ci, pi, ei] = 252; ei++;
            mintColor[ci, pi, ei] = 252; ei++;
            ei = 0; pi++;//Major Radial Gradient

            mintColor[ci, pi, ei] = 255; ei++;//Alpha
            mintColor[ci, pi, ei] = 132; ei++;
            mintColor[ci, pi, ei] = 132; ei++;
            mintColor[ci, pi, ei] = 132; ei++;
            ei = 0; pi++;//Major Radial Gradient
            //--------------------------------
            mstrFN[ci] = "Microsoft Sans Serif";
            // Font size in points for this slot.
            mintFS[ci] = 18;

            //picResizeBar
            for (ci = 1; ci < 3; ci++)
            {
                mstrControlName[ci] = "";
                mstrGUIControlTextureFileSpec[ci] = mstrTextureFilesDir + @"\TextureBrushedStainlessSteel3.jpg";
                mintBevelIndent[ci] = 4;
                // This is immediately overwritten by the first assignment of the next line, which
                // writes the same value.
                mintDegree[ci, 0] = 180;
                ei = 0; mintDegree[ci, ei] = 180; ei++;//Base
                mintDegree[ci, ei] = 360; ei++;//Stroke
                mintDegree[ci, ei] = 360; ei++;//Button
                mintDegree[ci, ei] = 360; ei++;//Stroke

                ei = 0;
                pi = 0;
                ei = 0;//Stroke
                mintColor[ci, pi, ei] = 205; ei++;
                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 255; ei++;
                ei = 0; pi++;//
                mintColor[ci, pi, ei] = 225; ei++;
                mintColor[ci, pi, ei] = 245; ei++;
                mintColor[ci, pi, ei] = 245; ei++;
                mintColor[ci, pi, ei] = 245; ei++;
                ei = 0; pi++;//Major Radial Gradient
                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 145; ei++;
                mintColor[ci, pi, ei] = 144; ei++;
                mintColor[ci, pi, ei] = 204; ei++;
                ei = 0; pi++;//Major Radial Gradient
                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 242; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                mintColor[ci, pi, ei] = 242; ei++;
                ei = 0; pi++;//Major Radial Gradient
                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 142; ei++;
                mintColor[ci, pi, ei] = 180; ei++;
                mintColor[ci, pi, ei] = 244; ei++;
                ei = 0; pi++;//

                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 0; ei++;
                mintColor[ci, pi, ei] = 0; ei++;
                ei = 0; pi++;//

                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 65; ei++;
                mintColor[ci, pi, ei] = 110; ei++;
                mintColor[ci, pi, ei] = 65; ei++;
                ei = 0; pi++;//

                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 65; ei++;
                mintColor[ci, pi, ei] = 110; ei++;
                mintColor[ci, pi, ei] = 65; ei++;
                ei = 0; pi++;//

                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                ei = 0; pi++;//

                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 162; ei++;
                mintColor[ci, pi, ei] = 162; ei++;
                mintColor[ci, pi, ei] = 162; ei++;
                ei = 0; pi++;//

                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 132; ei++;
                mintColor[ci, pi, ei] = 132; ei++;
                mintColor[ci, pi, ei] = 132; ei++;
                ei = 0; pi++;//Major Radial Gradient

                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                ei = 0; pi++;//Major Radial Gradient
                //--------------------------------
                mstrFN[ci] = "Microsoft Sans Serif";
                mintFS[ci] = 14;
            }

            //picStageSubpanelTopTitle
            for (ci = 3; ci < 6; ci++)
            {
                mstrControlName[ci] = "";
                mstrGUIControlTextureFileSpec[ci] = mstrTextureFilesDir + @"\TextureBrushedStainlessSteel3.jpg";
                mintBevelIndent[ci] = 4;
                mintDegree[ci, 0] = 180;
                ei = 0; mintDegree[ci, ei] = 180; ei++;//Base
                mintDegree[ci, ei] = 360; ei++;//Stroke
                mintDegree[ci, ei] = 360; ei++;//Button
                mintDegree[ci, ei] = 360; ei++;//Stroke

                ei = 0;
                pi = 0;
                ei = 0;//Stroke
                // Semi-transparent white stroke and highlight sets (alpha 126 and 125), followed
                // by opaque black sets.
                mintColor[ci, pi, ei] = 126; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                ei = 0; pi++;//
                mintColor[ci, pi, ei] = 125; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                ei = 0; pi++;//Major Radial Gradient
                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 0; ei++;
                mintColor[ci, pi, ei] = 0; ei++;
                mintColor[ci, pi, ei] = 0; ei++;
                ei = 0; pi++;//Major Radial Gradient
                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 0; ei++;
                mintColor[ci, pi, ei] = 0; ei++;
                mintColor[ci, pi, ei] = 0; ei++;
                ei = 0; pi++;
                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                ei = 0; pi++;//

                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 162; ei++;
                mintColor[ci, pi, ei] = 162; ei++;
                mintColor[ci, pi, ei] = 162; ei++;
                ei = 0; pi++;//

                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 132; ei++;
                mintColor[ci, pi, ei] = 132; ei++;
                mintColor[ci, pi, ei] = 132; ei++;
                ei = 0; pi++;//Major Radial Gradient

                mintColor[ci, pi, ei] = 255; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                mintColor[ci, pi, ei] = 252; ei++;
                ei = 0; pi++;//Major Radial Gradient

                mstrFN[ci] = "Microsoft Sans Serif";
                mintFS[ci] = 10;
            }

            // Slot 6 holds only a font and two colour sets: opaque white at pi 0 and opaque black
            // at pi 1. mintFST is set to 0 here.
            ci = 6;//Control Index
            mstrGUIControlTextureFileSpec[ci] = mstrTextureFilesDir + @"\TextureBrushedStainlessSteel3.jpg";
            mstrFN[ci] = "Microsoft Sans Serif";
            mintFS[ci] = 10; mintFST[ci] = 0;
            pi = 0;
            ei = 0; mintColor[ci, pi, ei] = 255; ei++;//Alpha
            mintColor[ci, pi, ei] = 255; ei++;
            mintColor[ci, pi, ei] = 255; ei++;
            mintColor[ci, pi, ei] = 255; ei++;
            ei = 0; pi++;
            mintColor[ci, pi, ei] = 255; ei++;//Alpha
            mintColor[ci, pi, ei] = 0; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            ei = 0; pi++;

            // Slot 7 mirrors slot 6 but sets no font size. It zeroes the mintFST, mintFXA and
            // mintFYA entries instead.
            ci = 7;//Control Index
            mstrGUIControlTextureFileSpec[ci] = mstrTextureFilesDir + @"\TextureBrushedStainlessSteel3.jpg";
            mstrFN[ci] = "Microsoft Sans Serif";
            mintFST[ci] = 0; mintFXA[ci] = 0; mintFYA[ci] = 0;
            pi = 0;
            ei = 0; mintColor[ci, pi, ei] = 255; ei++;//Alpha
            mintColor[ci, pi, ei] = 255; ei++;
            mintColor[ci, pi, ei] = 255; ei++;
            mintColor[ci, pi, ei] = 255; ei++;
            ei = 0; pi++;
            mintColor[ci, pi, ei] = 255; ei++;//Alpha
            mintColor[ci, pi, ei] = 0; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            ei = 0; pi++;

            //picSlider
            ci = 8;//Control Index
            mstrControlName[ci] = "Slider";
            mstrGUIControlTextureFileSpec[ci] = mstrTextureFilesDir + @"\TextureBrushedStainlessSteel3.jpg";
            mintBevelIndent[ci] = 4;
            mintDegree[ci, 0] = 180;
            ei = 0; mintDegree[ci, ei] = 180; ei++;//Base
            mintDegree[ci, ei] = 360; ei++;//Stroke
            mintDegree[ci, ei] = 360; ei++;//Button
            mintDegree[ci, ei] = 360; ei++;//Stroke

            ei = 0;
            pi = 0;
            ei = 0;//Stroke
            mintColor[ci, pi, ei] = 255; ei++;
            mintColor[ci, pi, ei] = 242; ei++;
            mintColor[ci, pi, ei] = 252; ei++;
            mintColor[ci, pi, ei] = 242; ei++;
            ei = 0; pi++;//
            mintColor[ci, pi, ei] = 255; ei++;
            mintColor[ci, pi, ei] = 145; ei++;
            mintColor[ci, pi, ei] = 144; ei++;
            mintColor[ci, pi, ei] = 204; ei++;
            ei = 0; pi++;//Major Radial Gradient
            mintColor[ci, pi, ei] = 110; ei++;
            mintColor[ci, pi, ei] = 215; ei++;
            mintColor[ci, pi, ei] = 210; ei++;
            mintColor[ci, pi, ei] = 210; ei++;
            ei = 0; pi++;//Major Radial Gradient
            mintColor[ci, pi, ei] = 205; ei++;
            mintColor[ci, pi, ei] = 242; ei++;
            mintColor[ci, pi, ei] = 242; ei++;
            mintColor[ci, pi, ei] = 242; ei++;
            ei = 0; pi++;

            mintColor[ci, pi, ei] = 255; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            ei = 0; pi++;

            mintColor[ci, pi, ei] = 255; ei++;
            mintColor[ci, pi, ei] = 170; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            ei = 0; pi++;

            mintColor[ci, pi, ei] = 255; ei++;
            mintColor[ci, pi, ei] = 100; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            ei = 0; pi++;

            mintColor[ci, pi, ei] = 255; ei++;
            mintColor[ci, pi, ei] = 100; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            mintColor[ci, pi, ei] = 0; ei++;
            ei = 0; pi++;

            mintColor[ci, pi, ei] = 255; ei++;
            mintColor[ci, pi, ei] = 252; ei++;
            mintColor[ci, pi, ei] = 252; ei++;
            mintColor[ci, pi, ei] = 252; ei++;
            ei = 0; pi++;

            mintColor[ci, pi, ei] = 255; ei++;
            mintColor[ci, pi, ei] = 162; ei++;
            mintColor[ci, pi, ei] = 162; ei++;
            mintColor[ci, pi, ei] = 162; ei++;
            ei = 0; pi++;

            mintColor[ci, pi, ei] = 255; ei++;
            mintColor[ci, pi, ei] = 132; ei++;
            mintColor[ci, pi, ei] = 132; ei++;
            mintColor[ci, pi, ei] = 132; ei++;
            ei = 0; pi++;

            mintColor[ci, pi, ei] = 255; ei++;
            mintColor[ci, pi, ei] = 252; ei++;
            mintColor[ci, pi, ei] = 252; ei++;
            mintColor[ci, pi, ei] = 252; ei++;
            ei = 0; pi++;

            //picStageSubpanel Left
            ci = 9;//Control Index
            mstrGUIControlTextureFileSpec[ci] = mstrTextureFilesDir + @"\TextureBrushedStainlessSteel3.jpg";
            mstrControlName[ci] = "Panels";
            mstrGUIControlTextureFileSpec[ci] = mstrTextureFilesDir + @"\TextureBrushedStainlessSteel3.jpg";
            mintBevelIndent[ci] = 0;
            // ei is not reset before this block, so the angle writes start at whatever element
            // index the slider block left behind.
            mintDegree[ci, ei] = 180;
            ei++;//Base
            mintDegree[ci, ei] = 360;
            ei++;//Stroke
            mintDegree[ci, ei] = 360;
            ei++;//Button
            mintDegree[ci, ei] = 360;
            ei++;//Stroke
            pi = 0;
            ei = 0;//Stroke
            mintColor[ci, pi, ei] = 185;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 242;
            ei++;
            mintColor[ci, pi, ei] = 242;
            ei++;
            mintColor[ci, pi, ei] = 222;
            ei++;
            ei = 0;
            pi++;//Major Radial Gradient
            mintColor[ci, pi, ei] = 205;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 252;
            ei++;
            mintColor[ci, pi, ei] = 252;
            ei++;
            mintColor[ci, pi, ei] = 242;
            ei++;
            ei = 0;
            pi++;//Major Radial Gradient
            mintColor[ci, pi, ei] = 110;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 215;
            ei++;
            mintColor[ci, pi, ei] = 210;
            ei++;
            mintColor[ci, pi, ei] = 210;
            ei++;
            ei = 0;
            pi++;//Major Radial Gradient
            mintColor[ci, pi, ei] = 205;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 242;
            ei++;
            mintColor[ci, pi, ei] = 242;
            ei++;
            mintColor[ci, pi, ei] = 242;
            ei++;
            ei = 0;
            pi++;//

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 0;
            ei++;
            mintColor[ci, pi, ei] = 0;
            ei++;
            mintColor[ci, pi, ei] = 0;
            ei++;
            ei = 0;
            pi++;//

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 170;
            ei++;
            mintColor[ci, pi, ei] = 0;
            ei++;
            mintColor[ci, pi, ei] = 0;
            ei++;
            ei = 0;
            pi++;//

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 100;
            ei++;
            mintColor[ci, pi, ei] = 0;
            ei++;
            mintColor[ci, pi, ei] = 0;
            ei++;
            ei = 0;
            pi++;//

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 100;
            ei++;
            mintColor[ci, pi, ei] = 0;
            ei++;
            mintColor[ci, pi, ei] = 0;
            ei++;
            ei = 0;
            pi++;//

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 252;
            ei++;
            mintColor[ci, pi, ei] = 252;
            ei++;
            mintColor[ci, pi, ei] = 252;
            ei++;
            ei = 0;
            pi++;//

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 162;
            ei++;
            mintColor[ci, pi, ei] = 162;
            ei++;
            mintColor[ci, pi, ei] = 162;
            ei++;
            ei = 0;
            pi++;//

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 132;
            ei++;
            mintColor[ci, pi, ei] = 132;
            ei++;
            mintColor[ci, pi, ei] = 132;
            ei++;
            ei = 0;
            pi++;//Major Radial Gradient

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 252;
            ei++;
            mintColor[ci, pi, ei] = 252;
            ei++;
            mintColor[ci, pi, ei] = 252;
            ei++;
            ei = 0;
            pi++;//Major Radial Gradient

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 132;
            ei++;
            mintColor[ci, pi, ei] = 132;
            ei++;
            mintColor[ci, pi, ei] = 132;
            ei++;
            ei = 0;
            pi++;//Major Radial Gradient
            //--------------------------------
            mstrFN[ci] = "Microsoft Sans Serif";
            mintFS[ci] = 18;

            //Buttons - Quick Commands Toolbar
            ci = 10;//Control Index
            mstrControlName[ci] = "Buttons";
            mstrGUIControlTextureFileSpec[ci] = mstrTextureFilesDir + @"\TextureBrushedStainlessSteel3.jpg";
            mintBevelIndent[ci] = 4;
            mintDegree[ci, 0] = 180;
            ei = 0;
            mintDegree[ci, ei] = 90;
            ei++;//Base
            mintDegree[ci, ei] = 90;
            ei++;//Stroke
            mintDegree[ci, ei] = 90;
            ei++;//Button
            mintDegree[ci, ei] = 90;
            ei++;//Stroke
            pi = 0;
            ei = 0;
            // The order of the sets matters to DrawQuickCommandsToolbar. Sets 0 and 1 are the two
            // gradient ends of each button face, 2 to 5 are read but not drawn, 6 is the button
            // fill and 7 is the label text colour (dark grey 50,50,50).
            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 145;
            ei++;
            mintColor[ci, pi, ei] = 144;
            ei++;
            mintColor[ci, pi, ei] = 204;
            ei++;
            ei = 0;
            pi++;//Major Radial Gradient
            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 242;
            ei++;
            mintColor[ci, pi, ei] = 252;
            ei++;
            mintColor[ci, pi, ei] = 242;
            ei++;
            ei = 0;
            pi++;//Major Radial Gradient
            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 142;
            ei++;
            mintColor[ci, pi, ei] = 180;
            ei++;
            mintColor[ci, pi, ei] = 244;
            ei++;
            ei = 0;
            pi++;//Major Radial Gradient
            mintColor[ci, pi, ei] = 205;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 242;
            ei++;
            mintColor[ci, pi, ei] = 242;
            ei++;
            mintColor[ci, pi, ei] = 242;
            ei++;
            ei = 0;
            pi++;//

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 0;
            ei++;
            mintColor[ci, pi, ei] = 0;
            ei++;
            mintColor[ci, pi, ei] = 0;
            ei++;
            ei = 0;
            pi++;//

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 170;
            ei++;
            mintColor[ci, pi, ei] = 0;
            ei++;
            mintColor[ci, pi, ei] = 0;
            ei++;
            ei = 0;
            pi++;//

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 0;
            ei++;
            mintColor[ci, pi, ei] = 0;
            ei++;
            mintColor[ci, pi, ei] = 0;
            ei++;
            ei = 0;
            pi++;//

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 50;
            ei++;
            mintColor[ci, pi, ei] = 50;
            ei++;
            mintColor[ci, pi, ei] = 50;
            ei++;
            ei = 0;
            pi++;//

            // Sets 8 to 11 are the pens for the top, bottom, left and right border lines: light,
            // mid grey, darker grey, light. This ordering makes the top and right edges brighter
            // than the bottom and left, which gives the bevel.
            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 252;
            ei++;
            mintColor[ci, pi, ei] = 252;
            ei++;
            mintColor[ci, pi, ei] = 252;
            ei++;
            ei = 0;
            pi++;//

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 162;
            ei++;
            mintColor[ci, pi, ei] = 162;
            ei++;
            mintColor[ci, pi, ei] = 162;
            ei++;
            ei = 0;
            pi++;//

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 132;
            ei++;
            mintColor[ci, pi, ei] = 132;
            ei++;
            mintColor[ci, pi, ei] = 132;
            ei++;
            ei = 0;
            pi++;//Major Radial Gradient

            mintColor[ci, pi, ei] = 255;
            ei++;//Alpha
            mintColor[ci, pi, ei] = 252;
            ei++;
            mintColor[ci, pi, ei] = 252;
            ei++;
            mintColor[ci, pi, ei] = 252;
            ei++;
            ei = 0;
            pi++;//Major Radial Gradient


        }
        #endregion GUI Defaults
        //--------------------------------------------------------------------------------

        #endregion Variables
        //--------------------------------------------------------------------------------
        #region GUI Functions

        private void DrawQuickCommandsToolbar(PictureBox picBtnX, int intBorderThickness, int intIndex, int intCount)
        {
            // Renders the whole toolbar into a fresh bitmap and assigns it to picBtnX.Image. There
            // are intCount equal-width buttons, each with a gradient face, inset border lines
            // intBorderThickness deep and a centred command label. The label arrays hold 12
            // entries, so an intCount above 12 indexes past their end. An intCount of 0 makes the
            // width division throw.
            int ci = 10;//Buttons - Quick Commands Toolbar Control Index

            Rectangle rectBase = new Rectangle();

            Bitmap objBitmap = new Bitmap(picBtnX.Width, picBtnX.Height);

            GraphicsPath objGraphicsPathTop = new GraphicsPath();
            GraphicsPath objGraphicsPathBottom = new GraphicsPath();
            GraphicsPath objGraphicsPathLeft = new GraphicsPath();
            GraphicsPath objGraphicsPathRight = new GraphicsPath();

            GraphicsPath objGraphicsPath3 = new GraphicsPath();

            Point pt1 = new Point();
            Point pt2 = new Point();

            int pi = 0;

            // The twelve colour sets are read in the order laid out for slot 10 in
            // LoadInitialGUIVarsForAllControls. Reordering either side breaks the mapping.
            Color objColorBase1 = Color.FromArgb(mintColor[ci, pi, 0], mintColor[ci, pi, 1], mintColor[ci, pi, 2], mintColor[ci, pi, 3]);
            pi++;
            Color objColorBase2 = Color.FromArgb(mintColor[ci, pi, 0], mintColor[ci, pi, 1], mintColor[ci, pi, 2], mintColor[ci, pi, 3]);
            pi++;
            Color objColor11 = Color.FromArgb(mintColor[ci, pi, 0], mintColor[ci, pi, 1], mintColor[ci, pi, 2], mintColor[ci, pi, 3]);
            pi++;
            Color objColor12 = Color.FromArgb(mintColor[ci, pi, 0], mintColor[ci, pi, 1], mintColor[ci, pi, 2], mintColor[ci, pi, 3]);
            pi++;
            Color objColor21 = Color.FromArgb(mintColor[ci, pi, 0], mintColor[ci, pi, 1], mintColor[ci, pi, 2], mintColor[ci, pi, 3]);
            pi++;
            Color objColor22 = Color.FromArgb(mintColor[ci, pi, 0], mintColor[ci, pi, 1], mintColor[ci, pi, 2], mintColor[ci, pi, 3]);
            pi++;
            Color objColorButton = Color.FromArgb(mintColor[ci, pi, 0], mintColor[ci, pi, 1], mintColor[ci, pi, 2], mintColor[ci, pi, 3]);
            pi++;
            Color objColorButtonTitle = Color.FromArgb(mintColor[ci, pi, 0], mintColor[ci, pi, 1], mintColor[ci, pi, 2], mintColor[ci, pi, 3]);
            pi++;
            Color objColorButton1 = Color.FromArgb(mintColor[ci, pi, 0], mintColor[ci, pi, 1], mintColor[ci, pi, 2], mintColor[ci, pi, 3]);
            pi++;
            Color objColorButton2 = Color.FromArgb(mintColor[ci, pi, 0], mintColor[ci, pi, 1], mintColor[ci, pi, 2], mintColor[ci, pi, 3]);
            pi++;
            Color objColorButton3 = Color.FromArgb(mintColor[ci, pi, 0], mintColor[ci, pi, 1], mintColor[ci, pi, 2], mintColor[ci, pi, 3]);
            pi++;
            Color objColorButton4 = Color.FromArgb(mintColor[ci, pi, 0], mintColor[ci, pi, 1], mintColor[ci, pi, 2], mintColor[ci, pi, 3]);
            pi++;



            Pen objPenBase1 = new Pen(objColorButton1);
            Pen objPenBase2 = new Pen(objColorButton2);
            Pen objPenBase3 = new Pen(objColorButton3);
            Pen objPenBase4 = new Pen(objColorButton4);
            Brush objBrushButtonTitle = new SolidBrush(objColorButtonTitle);
            Brush objBrushButton = new SolidBrush(objColorButton);
            Graphics objGraphics1 = Graphics.FromImage(objBitmap);
            // This brush is replaced inside the loop for every face strip before it is used for
            // drawing.
            LinearGradientBrush objLGB = new LinearGradientBrush(picBtnX.ClientRectangle, objColorBase1, objColorBase2, 90);

            // Integer division, so any remainder is left to the texture at the right edge. For
            // example, a width of 605 with 12 buttons gives 50 px buttons and 5 spare pixels.
            int intBtnWidth = picBtnX.Width / intCount;
            int intBevelIndent = 0;

            int intTop = 0;
            int intBottom = picBtnX.Height;

            //Texture Brush
            string strCurrentTextureFileSpec = mstrGUIControlTextureFileSpec[10];

            // The texture bitmap and brush are cached in fields and rebuilt only when the file
            // spec changes. The old brush is disposed before it is replaced. Bitmap.FromFile keeps
            // the file open while the bitmap lives.
            if (mstrCurrentTextureFileSpec != strCurrentTextureFileSpec)
            {
                mstrCurrentTextureFileSpec = strCurrentTextureFileSpec;
                mTextureBitmap = (System.Drawing.Bitmap) System.Drawing.Bitmap.FromFile(strCurrentTextureFileSpec);
                mTextureBrush1.Dispose();
                mTextureBrush1 = new TextureBrush(mTextureBitmap, new Rectangle(0, 0, mTextureBitmap.Width, mTextureBitmap.Height));
            }
            // The texture is painted first, so the gradient faces drawn later cover it wherever
            // buttons exist.
            objGraphics1.FillRectangle(mTextureBrush1, picBtnX.ClientRectangle);

            // Both arrays are indexed by button position and must stay the same length. Only the
            // realtime array is used for the label below.
            var strBtnLbl = new[] { mstrQMark, "M0", "Lim", "M24", mstrSettingsCmd, "M25", "Clr", "HZ", "M105", mstrHomingCmd, "G90", "G91" };
            var strBtnLblRealtime = new[] { mstrQMark, "$x", "Lim", "$", mstrSettingsCmd, "$G", "Clr", "HZ", "H", mstrHomingCmd, "G90", "G91" };
            for (int intCtr = 0; intCtr < intCount; intCtr++)
            {
                if (intIndex != intCtr)
                {
                    intBevelIndent = 0;
                }
                //Base
                int intBtnExtLableHeight = Convert.ToInt32(intBottom * 0.2);
                // Each button face is split into three horizontal strips. The top 20% fades base1
                // to base2, a 4% band is solid base2, and the rest fades back to base1. For
                // example, a height of 50 gives strips of 10, 2 and 38 px. Convert.ToInt32 rounds,
                // with halves going to even.
                int intBevelHeight = Convert.ToInt32(intBottom * 0.04);
                rectBase = new Rectangle(intCtr * intBtnWidth, 0, intBtnWidth, intBtnExtLableHeight);
                Rectangle rectBtn = new Rectangle(intCtr * intBtnWidth, intBtnExtLableHeight, intBtnWidth, intBevelHeight);
                Rectangle rectBtnLable = new Rectangle(intCtr * intBtnWidth, intBtnExtLableHeight + intBevelHeight, intBtnWidth, intBottom - intBtnExtLableHeight - intBevelHeight);
                objLGB = new LinearGradientBrush(rectBase, objColorBase1, objColorBase2, 90);
                objGraphics1.FillRectangle(objLGB, rectBase);
                objLGB = new LinearGradientBrush(rectBtn, objColorBase2, objColorBase2, 90);
                objGraphics1.FillRectangle(objLGB, rectBtn);
                objLGB = new LinearGradientBrush(rectBtnLable, objColorBase2, objColorBase1, 90);
                objGraphics1.FillRectangle(objLGB, rectBtnLable);

                ci = 0;
                // Each pass adds a border line inset by ci pixels, so an intBorderThickness of 3
                // draws three nested outlines per edge. A value of 0 or less draws no border.
                for (ci = 0; ci < intBorderThickness - intBevelIndent; ci++)
                {
                    pt1.X = intCtr * intBtnWidth + ci;
                    pt1.Y = ci;
                    pt2.X = (intCtr + 1) * intBtnWidth - ci;
                    pt2.Y = ci;
                    objGraphicsPathTop.AddLine(pt1, pt2);

                    pt1.X = intCtr * intBtnWidth + ci;
                    // picBtnX.Height - ci with ci = 0 lies one pixel past the last row, so the
                    // outermost bottom line falls outside the bitmap.
                    pt1.Y = picBtnX.Height - ci;
                    pt2.X = (intCtr + 1) * intBtnWidth - ci;
                    pt2.Y = picBtnX.Height - ci;
                    objGraphicsPathBottom.AddLine(pt1, pt2);

                    pt1.X = intCtr * intBtnWidth + ci;
                    pt1.Y = ci;
                    pt2.X = intCtr * intBtnWidth + ci;
                    pt2.Y = picBtnX.Height - ci;
                    objGraphicsPathLeft.AddLine(pt1, pt2);

                    pt1.X = (intCtr + 1) * intBtnWidth - ci;
                    pt1.Y = ci;
                    pt2.X = (intCtr + 1) * intBtnWidth - ci;
                    pt2.Y = picBtnX.Height - ci;
                    objGraphicsPathRight.AddLine(pt1, pt2);

                    objGraphicsPathTop.CloseFigure();
                    objGraphicsPathBottom.CloseFigure();
                    objGraphicsPathLeft.CloseFigure();
                    objGraphicsPathRight.CloseFigure();
                }
                // The paths are created once before the button loop and accumulate lines across
                // buttons. Every button's outline is included each time these are drawn.
                objGraphics1.DrawPath(objPenBase1, objGraphicsPathTop);
                objGraphics1.DrawPath(objPenBase2, objGraphicsPathBottom);
                objGraphics1.DrawPath(objPenBase3, objGraphicsPathLeft);
                objGraphics1.DrawPath(objPenBase4, objGraphicsPathRight);

                Font objFontBtn = new Font("Microsoft Sans Serif", 12);


                // The label box starts past the left border and 13 px below the top. It keeps the
                // top strip's height, which MeasureString does not limit.
                rectBase.X = rectBase.X + intBorderThickness;
                rectBase.Y = rectBase.Y + 13;
                Rectangle rectShadow = rectBase;
                rectShadow.X = rectBase.X + 1;
                rectShadow.X = rectBase.X + 1;

                string strCurrentBtnLbl = strBtnLblRealtime[intCtr];
                switch (intCtr)
                {
                    case 0:
                    case 4:
                    case 8:
                        // Firmware 1 gets smaller 10 pt labels on buttons 0, 4 and 8, moved 3 px
                        // lower. Button 0 also has "_REALTIME" removed from its label text.
                        if (mintFirmware == 1)
                        {
                            rectBase.Y = rectBase.Y + 3;
                            objFontBtn = new Font("Microsoft Sans Serif", 10);
                            if (intCtr == 0)
                            {
                                strCurrentBtnLbl = strBtnLblRealtime[intCtr].Replace("_REALTIME", "");
                            }
                        }
                        break;
                }


                SizeF sizefBtnText = objGraphics1.MeasureString(strCurrentBtnLbl, objFontBtn);
                int intBtnTextWidth = (int)sizefBtnText.Width;
                int intBtnTextHeight = (int)sizefBtnText.Height;
                // Centres the label in the button using integer halves. A label wider than the
                // button gives a negative offset and starts left of the button edge.
                rectBase.X = rectBase.X + Convert.ToInt32((intBtnWidth - intBtnTextWidth) / 2);
                // GenericTypographic removes the extra padding that MeasureString adds by default,
                // so the drawn text lines up with the measured width.
                objGraphics1.DrawString(strCurrentBtnLbl, objFontBtn, objBrushButtonTitle, rectBase, StringFormat.GenericTypographic);
            }

            // Assigned before the Graphics is disposed. The bitmap stays owned by the PictureBox,
            // so it is not disposed here.
            picBtnX.Image = objBitmap;

            objGraphics1.Dispose();
            objBrushButtonTitle.Dispose();
            objBrushButton.Dispose();
            objLGB.Dispose();
            objGraphicsPathTop.Dispose();
            objGraphicsPathBottom.Dispose();
            objGraphicsPathLeft.Dispose();
            objGraphicsPathRight.Dispose();
            objGraphicsPath3.Dispose();
            objPenBase1.Dispose();
            objPenBase2.Dispose();
            objPenBase3.Dispose();
            objPenBase4.Dispose();
        }

        #endregion GUI Functions
        //--------------------------------------------------------------------------------
    }
}
