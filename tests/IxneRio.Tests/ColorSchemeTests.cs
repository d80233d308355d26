/*
 * Drives the main form's colour-scheme handling by calling its handlers and reading its fields by
 * name through App, then checks the results against the scheme text files under SchemesDir. Each
 * test first waits until mintFormLoading is 0, so it never races the form's load. Any test that
 * changes the scheme puts it back, by F3 after F4 or by reloading the first scheme, so the next
 * test again finds the scheme named in the settings. Look and Signature turn what is on screen
 * into a string: a repaint shows as a changed string, and a restore shows as an equal one.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IxneRio.Tests
{
    /// <summary>
    /// The skin: the scheme the window is painted from, next / previous scheme by F4 / F3 and the
    /// menu, the scroll lock of the data log, and the scheme file the adjuster saves and loads.
    /// </summary>
    public class ColorSchemeTests
    {
        /// <summary>
        /// Schemes are the *.txt files here. NextScheme and SchemeLine read them directly, and the
        /// round-trip test writes a throwaway file here that it deletes again.
        /// </summary>
        const string SchemesDir = "/usr/share/IxneRio/GUI/ColorSchemes";

        [Fact]
        public void WindowIsPaintedFromTheSchemeNamedInTheSettings()
        {
            App.WaitFor(() => App.Get<int>("mintFormLoading") == 0);
            // First throws when the settings file has no such line, and that fails the test.
            string strSetup = File.ReadAllLines("/usr/share/IxneRio/Settings/SetupData.txt").First(s => s.StartsWith("Color Scheme FileName = "));
            // The scheme name is everything after the prefix, so any trailing spaces in the file
            // stay part of the name.
            string strScheme = strSetup.Substring("Color Scheme FileName = ".Length);
            Assert.Equal(strScheme, App.Get<string>("mstrColorSchemeName"));
            // The run-progress bar must carry colour 0 of control 6 from the scheme file.
            // SchemeColor fixes alpha at 255, so an alpha in the file does not affect the
            // comparison.
            Assert.Equal(SchemeColor(strScheme, 6, 0), App.Do(() => App.Get<ProgressBar>("progressBarRunGCode").BackColor));
            // The stored spec uses backslashes. They are turned into slashes because
            // Path.GetFileName on this platform splits only on '/'.
            Assert.Equal(SchemeLine(strScheme, "Control 0 Texture File"), Path.GetFileName(App.Get<string[]>("mstrGUIControlTextureFileSpec")[0].Replace('\\', '/')));
            Assert.NotNull(App.Do(() => App.Get<PictureBox>("picSpindle").Image));
        }

        [Fact]
        public void F4RepaintsInTheNextSchemeAndF3BringsTheFirstBack()
        {
            App.WaitFor(() => App.Get<int>("mintFormLoading") == 0);
            // The starting name and look are taken before any key is pressed, so the F3 step can
            // be compared back to them.
            string strFirst = App.Get<string>("mstrColorSchemeName");
            string strNext = NextScheme(strFirst);
            string strLookFirst = Look();

            // F4 must select the next file in case-insensitive name order, wrapping after the last
            // one; NextScheme builds that same order.
            Key(Keys.F4);
            Assert.Equal(strNext, App.Get<string>("mstrColorSchemeName"));
            Assert.Equal(SchemeColor(strNext, 6, 0), App.Do(() => App.Get<ProgressBar>("progressBarRunGCode").BackColor));
            Assert.NotEqual(strLookFirst, Look());

            // F3 steps back one scheme, so the screen must match the starting look down to the
            // sampled pixels.
            Key(Keys.F3);
            Assert.Equal(strFirst, App.Get<string>("mstrColorSchemeName"));
            Assert.Equal(strLookFirst, Look());
        }

        [Fact]
        public void PimpYourRideMenuItemRepaintsInTheNextScheme()
        {
            App.WaitFor(() => App.Get<int>("mintFormLoading") == 0);
            string strFirst = App.Get<string>("mstrColorSchemeName");
            string strLookFirst = Look();
            try
            {
                // The handler receives only a new item carrying the menu's text, so this call
                // works only if the text alone selects the action.
                App.Call("MenuItem_Click", new ToolStripMenuItem("\"Pimp Your Ride\" (F4 Next Color Scheme, F3 Previous Color Scheme)"), EventArgs.Empty);
                Assert.Equal(NextScheme(strFirst), App.Get<string>("mstrColorSchemeName"));
                // After the repaint the main panel is showing.
                Assert.True(App.Do(() => App.Get<Panel>("pnlMain").Visible));
                Assert.NotEqual(strLookFirst, Look());
            }
            finally
            {
                // Stepping back in finally restores the scheme even when an assertion above has
                // failed.
                Key(Keys.F3);
            }
            Assert.Equal(strLookFirst, Look());
        }

        [Fact]
        public void StopScrollingHoldsTheDataLogUntilItIsClickedAgain()
        {
            App.WaitFor(() => App.Get<int>("mintFormLoading") == 0);
            // The icon is captured while scrolling is on; every later comparison uses it.
            string strLookOn = App.Do(() => Signature((Bitmap)App.Get<PictureBox>("picStopScrolling").Image));
            // Each mouse-down toggles the hold. The second press in finally releases it even if an
            // assertion fails.
            App.Call("picStopScrolling_MouseDown", null, App.Click(5, 5));
            try
            {
                Assert.NotEqual(strLookOn, App.Do(() => Signature((Bitmap)App.Get<PictureBox>("picStopScrolling").Image)));
                App.Call("AddTotxtDataRecd", "ZzHeld\r\n");
                // Text added while the log is held must not reach the text box.
                Assert.DoesNotContain("ZzHeld", App.Do(() => App.Get<TextBox>("txtDataRecd").Text));
            }
            finally
            {
                App.Call("picStopScrolling_MouseDown", null, App.Click(5, 5));
            }
            // Once released, new text appears again and the icon returns to its first look.
            App.Call("AddTotxtDataRecd", "ZzShown\r\n");
            Assert.Contains("ZzShown", App.Do(() => App.Get<TextBox>("txtDataRecd").Text));
            Assert.Equal(strLookOn, App.Do(() => Signature((Bitmap)App.Get<PictureBox>("picStopScrolling").Image)));
        }

        [Fact]
        public void SchemeSavedByTheAdjusterLoadsBackEveryField()
        {
            App.WaitFor(() => App.Get<int>("mintFormLoading") == 0);
            string strFirst = App.Get<string>("mstrColorSchemeName");
            string strFile = SchemesDir + "/ZzRoundTrip.txt";
            // All 11 controls receive control 3's texture file name, joined to mstrTextureFilesDir
            // with a backslash, which is the same form the stored specs use.
            string strTexture = Path.GetFileName(App.Get<string[]>("mstrGUIControlTextureFileSpec")[3].Replace('\\', '/'));
            // A fixed seed gives the same values on every run, so a failure repeats exactly.
            Random rnd = new Random(11);
            try
            {
                App.Do(() =>
                {
                    for (int c = 0; c < 11; c++)
                    {
                        App.Get<string[]>("mstrGUIControlTextureFileSpec")[c] = App.Get<string>("mstrTextureFilesDir") + "\\" + strTexture;
                        for (int d = 0; d < App.Get<int[,]>("mintDegree").GetLength(1); d++) { App.Get<int[,]>("mintDegree")[c, d] = rnd.Next(0, 360); }
                        for (int n = 0; n < App.Get<int[,,]>("mintColor").GetLength(1); n++)
                        {
                            for (int ch = 0; ch < 4; ch++) { App.Get<int[,,]>("mintColor")[c, n, ch] = rnd.Next(0, 256); }
                        }
                        App.Get<string[]>("mstrFN")[c] = c % 2 == 0 ? "Times New Roman" : "DejaVu Sans";
                        // Random.Next excludes its upper bound: sizes run 6 to 29, mintFST 0 to 3,
                        // and both offsets -20 to 19.
                        App.Get<int[]>("mintFS")[c] = rnd.Next(6, 30);
                        App.Get<int[]>("mintFST")[c] = rnd.Next(0, 4);
                        App.Get<int[]>("mintFXA")[c] = rnd.Next(-20, 20);
                        App.Get<int[]>("mintFYA")[c] = rnd.Next(-20, 20);
                    }
                    App.Get<TextBox>("txtColorSchemeName").Text = "ZzRoundTrip";
                });
                // This snapshot is taken before saving and is the value the reload must reproduce.
                string strSaved = Fields();
                // The save writes SchemesDir/ZzRoundTrip.txt, named from txtColorSchemeName.
                App.Call("btnSaveColorScheme_Click", null, App.Click(1, 1));
                Assert.True(File.Exists(strFile));

                // The user picks the first scheme, then the new one in the list, and loads it by
                // double-click.
                PickScheme(strFirst);
                App.Call("lstColorSchemes_DoubleClick", null, EventArgs.Empty);
                // Loading the first scheme must change the fields; otherwise the final equality
                // would prove nothing.
                Assert.NotEqual(strSaved, Fields());
                PickScheme("ZzRoundTrip");
                // Picking an entry in the list copies its name into the name box.
                Assert.Equal("ZzRoundTrip", App.Do(() => App.Get<TextBox>("txtColorSchemeName").Text));
                App.Call("lstColorSchemes_DoubleClick", null, EventArgs.Empty);
                Assert.Equal(strSaved, Fields());
            }
            finally
            {
                // Cleanup deletes the file, refreshes the list so the deleted name is gone, then
                // reloads the first scheme by the same pick and double-click.
                File.Delete(strFile);
                App.Call("LoadListofColorSchemesIntoListbox");
                PickScheme(strFirst);
                App.Call("lstColorSchemes_DoubleClick", null, EventArgs.Empty);
            }
            Assert.Equal(strFirst, App.Get<string>("mstrColorSchemeName"));
        }

        /// <summary>
        /// Selects the named row, then sends a mouse-down 2 px inside that row's rectangle, as a
        /// click would. An unknown name gives index -1, and GetItemRectangle then throws.
        /// </summary>
        static void PickScheme(string strName)
        {
            App.Do(() =>
            {
                ListBox lstColorSchemes = App.Get<ListBox>("lstColorSchemes");
                int intIndex = lstColorSchemes.Items.IndexOf(strName);
                lstColorSchemes.SelectedIndex = intIndex;
                Rectangle rectItem = lstColorSchemes.GetItemRectangle(intIndex);
                typeof(frmMain).GetMethod("lstColorSchemes_MouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(App.Main, new object[] { null, App.Click(rectItem.X + 2, rectItem.Y + 2) });
            });
        }

        /// <summary>Every value a scheme sets, for the 11 control types.</summary>
        static string Fields()
        {
            // Only the first 11 entries of each array are used. Cast<int>() flattens the 2-D and
            // 3-D arrays in row-major order, so with mintDegree sized [n, 2] the first 22 values
            // are exactly controls 0 to 10. The groups are joined without separators between them,
            // which is enough for an equality check.
            return App.Do(() => string.Join("|", App.Get<string[]>("mstrGUIControlTextureFileSpec").Take(11))
                + string.Join(",", App.Get<int[,]>("mintDegree").Cast<int>().Take(11 * App.Get<int[,]>("mintDegree").GetLength(1)))
                + string.Join(",", App.Get<int[,,]>("mintColor").Cast<int>().Take(11 * App.Get<int[,,]>("mintColor").GetLength(1) * 4))
                + string.Join("|", App.Get<string[]>("mstrFN").Take(11))
                + string.Join(",", App.Get<int[]>("mintFS").Take(11)) + string.Join(",", App.Get<int[]>("mintFST").Take(11))
                + string.Join(",", App.Get<int[]>("mintFXA").Take(11)) + string.Join(",", App.Get<int[]>("mintFYA").Take(11)));
        }

        /// <summary>Presses a key on the machine tab, where focus is parked on the buffer count.</summary>
        static void Key(Keys keyData)
        {
            App.Do(() =>
            {
                App.Main.ActiveControl = App.Get<TextBox>("txtGRBLBufferCount");
                object[] args = { new Message(), keyData };
                // ProcessCmdKey is non-public and takes its Message by ref, so it is found by
                // reflection and invoked with an empty Message; only keyData carries the key.
                typeof(frmMain).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(App.Main, args);
            });
        }

        /// <summary>The painted spindle panel and a button, and the log's progress bar colour.</summary>
        static string Look()
        {
            return App.Do(() => Signature((Bitmap)App.Get<PictureBox>("picSpindle").Image) + Signature((Bitmap)App.Get<PictureBox>("picStopScrolling").Image)
                + App.Get<ProgressBar>("progressBarRunGCode").BackColor);
        }

        static string Signature(Bitmap bmp)
        {
            // Samples every third pixel in each direction and folds each ARGB value into a rolling
            // hash with multiplier 31. For two pixels a and b the result is a × 31 + b. Long
            // overflow wraps silently in the default unchecked context, so the result is a
            // fingerprint rather than a sum.
            long lngSum = 0;
            for (int x = 0; x < bmp.Width; x += 3)
            {
                for (int y = 0; y < bmp.Height; y += 3)
                {
                    lngSum = lngSum * 31 + bmp.GetPixel(x, y).ToArgb();
                }
            }
            return lngSum.ToString("X");
        }

        static string NextScheme(string strScheme)
        {
            string[] strarrSchemes = Directory.GetFiles(SchemesDir, "*.txt").Select(Path.GetFileNameWithoutExtension).OrderBy(s => s, StringComparer.OrdinalIgnoreCase).ToArray();
            // The list is sorted case-insensitively by name. IndexOf returns -1 for an unknown
            // name, which yields index 0. The modulo wraps past the end: with 3 files and the
            // current one at index 2, (2 + 1) % 3 = 0.
            return strarrSchemes[(Array.IndexOf(strarrSchemes, strScheme) + 1) % strarrSchemes.Length];
        }

        static string SchemeLine(string strScheme, string strName)
        {
            // First throws when the key is missing. The value starts after the key and the 3
            // characters of " = ".
            string strLine = File.ReadAllLines(SchemesDir + "/" + strScheme + ".txt").First(s => s.StartsWith(strName + " = "));
            return strLine.Substring(strName.Length + 3);
        }

        static Color SchemeColor(string strScheme, int intControl, int intColor)
        {
            // The value is split on commas and each part is parsed as an int. The first value is
            // dropped and values 1 to 3 become red, green and blue.
            int[] intarrARGB = SchemeLine(strScheme, "Control " + intControl + " Color " + intColor).Split(',').Select(int.Parse).ToArray();
            // The list and text box colours are drawn opaque.
            return Color.FromArgb(255, intarrARGB[1], intarrARGB[2], intarrARGB[3]);
        }
    }
}
