using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;

using Microsoft.Win32;


namespace IxneRio
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills the G-code settings controls from the machine profile file
        /// "&lt;mstrMachineProfileDir&gt;\&lt;mstrMachineProfileName&gt;.txt". The file holds "name
        /// = value" lines in a fixed order, starting on the line after "GCode Generation Settings =
        /// ". After them come a header block and then a footer block, which starts at the line
        /// "Footer = ".
        /// </summary>
        private void LoadGCodeSettingsFromMachineProfile()
        {
            string strProfileLoadedName;

            string strSettingsFileSpec = "";
            int intLines;
            int intLine;
            int intPos;

            strProfileLoadedName = mstrMachineProfileName;

            // The directory, a backslash, the profile name and ".txt" are joined as plain strings,
            // so a directory "Dir" and a name "Mill" give "Dir\Mill.txt".
            strSettingsFileSpec = mstrMachineProfileDir + @"\" + strProfileLoadedName + ".txt";

            // If the profile file does not exist, this 200-slot array of nulls is left in place
            // and is what the parsing below works on.
            String[] sArray = new String[200];

            // File.Exists also returns false for a path the process cannot check, and that case is
            // handled like a missing profile.
            if (System.IO.File.Exists(strSettingsFileSpec))
            {

                // ReadAllLines removes the CR and LF endings, so the exact string tests below
                // compare only the visible text, trailing spaces included.
                sArray = System.IO.File.ReadAllLines(strSettingsFileSpec);

            }

            // Line 0 is never checked for the section marker, so the search begins at line 1.
            intLine = 1;
            intPos = -1;

            // If the marker is found, intLines steps past it to the first setting line. If it is
            // never found, the loop ends with intLines equal to sArray.Length.
            for (intLines = intLine; intLines < sArray.Length; intLines++)
            {
                // When the file is missing, every slot is null and this test is false, so the loop
                // runs out and the method returns below without changing any control. The marker
                // must match exactly, including the space after "=".
                if (sArray[intLines] == "GCode Generation Settings = ")
                {
                    // Stepping past the marker here, before break skips the loop's own increment,
                    // is what leaves intLines on the first setting line.
                    intLines++;
                    break;
                }

            }

            // This also returns when the marker is the file's last line, since stepping past it
            // reaches the end.
            if (intLines >= sArray.Length) return;

            //find the " = " then keep everything to the right of it.
            intPos = sArray[intLines].IndexOf(" = ", 0);
            // Each value is the text after the first " = ". The line order here has to match the
            // order the profile file was written in, because nothing checks the names on the left
            // of " = ".
            this.txtSafeZ.Text = sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3));
            // For example, "Safe Z = 5" has " = " at index 6, so the value is Substring(9, 1),
            // which is "5". Only the first " = " counts, so "a = b = c" gives "b = c".
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            this.txtZCutDepthPerPass.Text = sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3));
            // No bounds check is made between settings. A file that ends before all 21 setting
            // lines throws IndexOutOfRangeException, and the controls already set keep their new
            // values.
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            // Length - (intPos + 3) is the number of characters after the separator, so a line
            // ending in " = " gives an empty value, not an error.
            this.txtTotalZCutDepth.Text = sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            this.txtDropFeed.Text = sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            this.txtCutFeed.Text = sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            // Feeds, speeds and depths stay as text and are not parsed here, so any text loads
            // without error.
            this.txtSpindleSpeed2.Text = sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            // Convert.ToBoolean accepts "True" or "False" in any letter case, with surrounding
            // whitespace allowed. Any other text throws a FormatException.
            this.chkUseSpindleOnOffForZAxis.Checked = Convert.ToBoolean(sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3)));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            this.txtDwellTimeInSecondsAfterM3.Text = sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            // A line with no " = " gives intPos of -1, so the value starts at index 2: "5.0" loads
            // as "0", and a line shorter than two characters throws ArgumentOutOfRangeException.
            this.txtDwellTimeInSecondsAfterM5.Text = sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            // Offsets and scales are the four text values at positions 9 to 12 of the block,
            // counted from 0, copied with any trailing spaces.
            this.txtXOffset.Text = sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            this.txtYOffset.Text = sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            this.txtXscale.Text = sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            this.txtYscale.Text = sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            // From here to the end of the block every setting is a boolean, at positions 13 to 20.
            // Text written by bool.ToString(), "True" or "False", loads back.
            this.chkInvertX.Checked = Convert.ToBoolean(sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3)));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            this.chkInvertY.Checked = Convert.ToBoolean(sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3)));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            // Setting Checked raises CheckedChanged only when the value actually changes, so a
            // handler on one of these boxes runs partway through the load, while the later
            // controls still hold their old values.
            this.chkSwapXY.Checked = Convert.ToBoolean(sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3)));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            this.chkCommentGCode.Checked = Convert.ToBoolean(sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3)));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            this.chkAutoSwapXY.Checked = Convert.ToBoolean(sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3)));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            this.chkAutoSize.Checked = Convert.ToBoolean(sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3)));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            this.chkAutoCenter.Checked = Convert.ToBoolean(sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3)));
            intLines++;
            intPos = sArray[intLines].IndexOf(" = ", 0);
            // This is the last of the 21 settings. To get this far the file needs the marker line
            // followed by 21 setting lines.
            this.chkSortToolPath.Checked = Convert.ToBoolean(sArray[intLines].Substring(intPos + 3, sArray[intLines].Length - (intPos + 3)));


            // The first increment moves past the chkSortToolPath line. The second skips one more
            // line, which is taken to be the header label, so the header text starts two lines
            // after the last setting.
            intLines++;
            intLines++;
            // strHeader first collects the header text and is then reused for the footer.
            string strHeader = "";

            // If "Footer = " never appears, every remaining line goes into the header and the
            // footer is left empty.
            for (; intLines < sArray.Length; intLines++)
            {
                // The footer marker must match exactly, with no trailing spaces or text after "=
                // ". Every line before it belongs to the header.
                if (sArray[intLines] == "Footer = ")
                {
                    // Steps past the marker so the footer starts on the line after it.
                    intLines++;
                    break;
                }
                else
                {
                    // Only lines that are exactly empty are dropped here. Whitespace-only lines
                    // are kept, unlike LoadGCodeSettings, which trims before it compares.
                    if (sArray[intLines] != "")
                    {
                        // Lines are joined back together with CRLF so the multiline text box shows
                        // them one per line.
                        strHeader = strHeader + sArray[intLines] + "\r\n";
                    }
                }

            }

            // Each kept line ends in CRLF, so a non-empty header ends in a line break, and a
            // header with no kept lines is "".
            this.txtHeader.Text = strHeader;
            strHeader = "";

            // Every remaining non-empty line up to the end of the file becomes footer text.
            for (; intLines < sArray.Length; intLines++)
            {
                // Lines that are exactly empty are left out of the footer too, so blank spacing
                // between footer lines is not kept.
                if (sArray[intLines] != "")
                {
                    strHeader = strHeader + sArray[intLines] + "\r\n";
                }

            }

            // When the header loop already reached the end of the file, this clears the footer
            // box.
            this.txtFooter.Text = strHeader;

        }
        /// <summary>
        /// Loads the same "name = value" layout as the profile loader, but from any file, and with
        /// the settings starting at fixed line 1 rather than after a section marker. Line 0 is
        /// skipped. If the file is missing, nothing changes.
        /// </summary>
        private void LoadGCodeSettings(string strFileSpec)
        {
            int intLine;
            int intPos;

            if (System.IO.File.Exists(strFileSpec))
            {

                // An empty or one-line file throws IndexOutOfRangeException at sArray[1], as does
                // any file that ends before all 21 settings; controls set before that point keep
                // their new values.
                String[] sArray = System.IO.File.ReadAllLines(strFileSpec);

                intLine = 1;
                intPos = -1;

                //find the " = " then keep everything to the right of it.
                intPos = sArray[intLine].IndexOf(" = ", 0);
                // The settings must be in the same fixed order as in the profile file. A line that
                // has no " = " gives an IndexOf of -1, so Substring starts at index 2 of that
                // line.
                this.txtSafeZ.Text = sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.txtZCutDepthPerPass.Text = sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.txtTotalZCutDepth.Text = sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.txtDropFeed.Text = sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.txtCutFeed.Text = sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.txtSpindleSpeed2.Text = sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                // The flags use Convert.ToBoolean here, as in the profile loader, but
                // LoadGCodeSettingsWithoutDescs accepts only exact "true". A file holding "True"
                // therefore checks its boxes here but not there.
                this.chkUseSpindleOnOffForZAxis.Checked = Convert.ToBoolean(sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3)));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.txtDwellTimeInSecondsAfterM3.Text = sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.txtDwellTimeInSecondsAfterM5.Text = sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.txtXOffset.Text = sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.txtYOffset.Text = sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.txtXscale.Text = sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.txtYscale.Text = sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.chkInvertX.Checked = Convert.ToBoolean(sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3)));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.chkInvertY.Checked = Convert.ToBoolean(sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3)));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.chkSwapXY.Checked = Convert.ToBoolean(sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3)));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.chkCommentGCode.Checked = Convert.ToBoolean(sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3)));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.chkAutoSwapXY.Checked = Convert.ToBoolean(sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3)));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.chkAutoSize.Checked = Convert.ToBoolean(sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3)));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.chkAutoCenter.Checked = Convert.ToBoolean(sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3)));
                intLine++;
                intPos = sArray[intLine].IndexOf(" = ", 0);
                this.chkSortToolPath.Checked = Convert.ToBoolean(sArray[intLine].Substring(intPos + 3, sArray[intLine].Length - (intPos + 3)));


                // This skips the last setting line and then one more line, which is taken to be
                // the header label.
                intLine++;
                intLine++;
                string strHeader = "";

                // If the file ends at the label line, both loops are skipped and the header and
                // footer boxes are both cleared to "".
                for (; intLine < sArray.Length; intLine++)
                {
                    // The marker is matched exactly without trimming, while the header and footer
                    // filters trim, so "Footer =" with no trailing space is taken as header text.
                    if (sArray[intLine] == "Footer = ")
                    {
                        intLine++;
                        break;
                    }
                    else
                    {
                        // Lines that are empty or contain only whitespace are left out of the
                        // header, and the same applies to the footer below.
                        if (sArray[intLine].Trim() != "")
                        {
                            // For example, the lines "G21", "   " and "G90" give "G21\r\nG90\r\n".
                            strHeader = strHeader + sArray[intLine] + "\r\n";
                        }
                    }

                }

                this.txtHeader.Text = strHeader;
                strHeader = "";

                // The footer runs from the line after the marker to the end of the file.
                for (; intLine < sArray.Length; intLine++)
                {
                    if (sArray[intLine].Trim() != "")
                    {
                        strHeader = strHeader + sArray[intLine] + "\r\n";
                    }

                }

                this.txtFooter.Text = strHeader;
            }


        }
        /// <summary>
        /// Reads a settings file that has one bare value per line, with no "name = " text, in the
        /// same field order as the other loaders and starting at line 0. It stops quietly at
        /// whichever field the file runs out on, so a short file only updates the fields at its
        /// start.
        /// </summary>
        private void LoadGCodeSettingsWithoutDescs(string strFileSpec)
        {
            int intLine;


            if (System.IO.File.Exists(strFileSpec))
            {

                String[] sArray = System.IO.File.ReadAllLines(strFileSpec);
                // An 8-line file sets the first eight fields, txtSafeZ through
                // txtDwellTimeInSecondsAfterM3, and leaves the rest, including the header and
                // footer boxes, unchanged.
                intLine = 0;

                // Line 0 is read without a length check, so the file has to contain at least one
                // line.
                this.txtSafeZ.Text = sArray[intLine];
                intLine++;
                if (intLine <= sArray.Length - 1)
                {
                    // Every text field is read only after checking that its line exists, that is,
                    // intLine is at most Length - 1.
                    this.txtZCutDepthPerPass.Text = sArray[intLine];
                    intLine++;
                    if (intLine <= sArray.Length - 1)
                    {
                        this.txtTotalZCutDepth.Text = sArray[intLine];
                        intLine++;
                        if (intLine <= sArray.Length - 1)
                        {
                            this.txtDropFeed.Text = sArray[intLine];
                            intLine++;
                            if (intLine <= sArray.Length - 1)
                            {
                                this.txtCutFeed.Text = sArray[intLine];
                                intLine++;
                                if (intLine <= sArray.Length - 1)
                                {
                                    this.txtSpindleSpeed2.Text = sArray[intLine];
                                    intLine++;
                                    if (intLine <= sArray.Length - 1)
                                    {
                                        // Only the exact lowercase text "true" checks a box. Any
                                        // other value, including "True", unchecks it.
                                        if (sArray[intLine] == "true")
                                        {
                                            this.chkUseSpindleOnOffForZAxis.Checked = true;
                                            intLine++;
                                            if (intLine > sArray.Length - 1) return;
                                        }
                                        else
                                        {
                                            this.chkUseSpindleOnOffForZAxis.Checked = false;
                                            intLine++;
                                            if (intLine > sArray.Length - 1) return;
                                        }
                                        // No length check is needed here, because both branches
                                        // above return when the file has ended. The reads that
                                        // follow each flag rely on the same arrangement.
                                        this.txtDwellTimeInSecondsAfterM3.Text = sArray[intLine];
                                        intLine++;
                                        if (intLine <= sArray.Length - 1)
                                        {
                                            this.txtDwellTimeInSecondsAfterM5.Text = sArray[intLine];
                                            intLine++;
                                            if (intLine <= sArray.Length - 1)
                                            {
                                                // Positions 9 to 12 are the offset and scale text
                                                // values, in the same order as in the other loaders.
                                                this.txtXOffset.Text = sArray[intLine];
                                                intLine++;
                                                if (intLine <= sArray.Length - 1)
                                                {
                                                    this.txtYOffset.Text = sArray[intLine];
                                                    intLine++;
                                                    if (intLine <= sArray.Length - 1)
                                                    {
                                                        this.txtXscale.Text = sArray[intLine];
                                                        intLine++;
                                                        if (intLine <= sArray.Length - 1)
                                                        {
                                                            this.txtYscale.Text = sArray[intLine];
                                                            intLine++;
                                                            if (intLine <= sArray.Length - 1)
                                                            {
                                                                // Positions 13 to 20 are the eight flags, each of
                                                                // which checks the box only for exact "true".
                                                                if (sArray[intLine] == "true")
                                                                {
                                                                    this.chkInvertX.Checked = true;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                else
                                                                {
                                                                    this.chkInvertX.Checked = false;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                if (sArray[intLine] == "true")
                                                                {
                                                                    this.chkInvertY.Checked = true;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                else
                                                                {
                                                                    this.chkInvertY.Checked = false;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                if (sArray[intLine] == "true")
                                                                {
                                                                    this.chkSwapXY.Checked = true;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                else
                                                                {
                                                                    this.chkSwapXY.Checked = false;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                if (sArray[intLine] == "true")
                                                                {
                                                                    this.chkCommentGCode.Checked = true;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                else
                                                                {
                                                                    this.chkCommentGCode.Checked = false;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                if (sArray[intLine] == "true")
                                                                {
                                                                    this.chkAutoSwapXY.Checked = true;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                else
                                                                {
                                                                    this.chkAutoSwapXY.Checked = false;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                if (sArray[intLine] == "true")
                                                                {
                                                                    this.chkAutoSize.Checked = true;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                else
                                                                {
                                                                    this.chkAutoSize.Checked = false;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                if (sArray[intLine] == "true")
                                                                {
                                                                    this.chkAutoCenter.Checked = true;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                else
                                                                {
                                                                    this.chkAutoCenter.Checked = false;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                if (sArray[intLine] == "true")
                                                                {
                                                                    // This is the last flag, at position 20. A 21-line
                                                                    // file returns right after it and leaves the header
                                                                    // and footer boxes as they were, whereas the other
                                                                    // loaders clear them.
                                                                    this.chkSortToolPath.Checked = true;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                else
                                                                {
                                                                    this.chkSortToolPath.Checked = false;
                                                                    intLine++;
                                                                    if (intLine > sArray.Length - 1) return;
                                                                }
                                                                // This skips one line between the last flag and the
                                                                // header, which is taken to be the header label.
                                                                intLine++;
                                                                // Each pass adds the line to txtHeader.Text, so the
                                                                // box holds every line before "Footer = ". The loop
                                                                // stops at the end of the array if the marker is missing.
                                                                this.txtHeader.Text = "";
                                                                // Unlike the other two loaders, empty and
                                                                // whitespace-only lines are kept here.
                                                                while (intLine < sArray.Length && sArray[intLine] != "Footer = ")
                                                                {
                                                                    // Each pass assigns txtHeader.Text again, so any
                                                                    // TextChanged handler on the box runs once per
                                                                    // header line.
                                                                    this.txtHeader.Text = this.txtHeader.Text + sArray[intLine] + "\r\n";
                                                                    intLine++;
                                                                }
                                                                // Steps past the marker line. When the loop stopped
                                                                // at the end of the file, this goes past the end, so
                                                                // the footer loop below does not run and the footer
                                                                // stays empty.
                                                                intLine++;
                                                                // The same joining applies here: txtFooter holds
                                                                // every remaining line of the file.
                                                                this.txtFooter.Text = "";
                                                                while (intLine < sArray.Length)
                                                                {
                                                                    this.txtFooter.Text = this.txtFooter.Text + sArray[intLine] + "\r\n";
                                                                    intLine++;
                                                                }
                                                                intLine++;


                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Writes the drawing options to mstrScreenDataDrawFileSpec, one value per line.
        /// LoadDrawSettings reads them back by position, so adding, removing or reordering a line
        /// here has to be matched there.
        /// </summary>
        private void btnSaveDrawSettings_Click(object sender, EventArgs e)
        {
            // There are 100 slots, but only the first intCount are written, which is 40 at
            // present.
            string[] strTmp = new string[100];
            int intCount;

            intCount = 0;

            // Positions 0 to 6 are seven text values, txtRows through txtIncToSize, which
            // LoadDrawSettings expects first.
            strTmp[intCount] = this.txtRows.Text;
            intCount++;
            strTmp[intCount] = this.txtColumns.Text;
            intCount++;
            strTmp[intCount] = this.txtXSpacer.Text;
            intCount++;
            strTmp[intCount] = this.txtYSpacer.Text;
            intCount++;
            strTmp[intCount] = this.txtSizeIncDec.Text;
            intCount++;
            strTmp[intCount] = this.txtDecToSize.Text;
            intCount++;
            strTmp[intCount] = this.txtIncToSize.Text;
            intCount++;
            // Radio-button states are written in lowercase so that they match the exact "true"
            // comparison in LoadDrawSettings.
            strTmp[intCount] = this.optRepeaterRowsAndCols.Checked.ToString().ToLower();
            intCount++;
            strTmp[intCount] = this.optRepeaterInsideAndOut.Checked.ToString().ToLower();
            intCount++;
            strTmp[intCount] = this.optRotate.Checked.ToString().ToLower();
            intCount++;
            // Positions 10 to 18 are the rotate, reduce and rounded-corner text values,
            // txtRotateDegreesRepeater through txtRoundedRectCornerHeight.
            strTmp[intCount] = this.txtRotateDegreesRepeater.Text;
            intCount++;
            strTmp[intCount] = this.txtRotateTimesRepeater.Text;
            intCount++;
            strTmp[intCount] = this.txtRotateAtPointX.Text;
            intCount++;
            strTmp[intCount] = this.txtRotateAtPointY.Text;
            intCount++;
            strTmp[intCount] = this.txtReduceDistanceFromCenterByPercent.Text;
            intCount++;
            strTmp[intCount] = this.txtReduceObjectSizeByXPercent.Text;
            intCount++;
            strTmp[intCount] = this.txtReduceObjectSizeByDistanceToCenter.Text;
            intCount++;
            strTmp[intCount] = this.txtRoundedRectCornerWidth.Text;
            intCount++;
            strTmp[intCount] = this.txtRoundedRectCornerHeight.Text;
            intCount++;
            // txtMyTextToDraw is position 19, with cboFont and txtFontSize at 20 and 21. Each
            // value has to stay on one line, because a line break inside a value would split it
            // and shift every later position when read back.
            strTmp[intCount] = this.txtMyTextToDraw.Text;
            intCount++;
            strTmp[intCount] = this.cboFont.Text;
            intCount++;
            strTmp[intCount] = this.txtFontSize.Text;
            intCount++;
            // Positions 22 to 33 are four groups of text, font and size, for txtOvalText1 to
            // txtOvalText4 in turn. LoadDrawSettings holds mintSkipRedraw at 1 while it restores
            // this range.
            strTmp[intCount] = this.txtOvalText1.Text;
            intCount++;
            strTmp[intCount] = this.cboFont1.Text;
            intCount++;
            strTmp[intCount] = this.txtOvalText1FontSize.Text;
            intCount++;
            strTmp[intCount] = this.txtOvalText2.Text;
            intCount++;
            strTmp[intCount] = this.cboFont2.Text;
            intCount++;
            strTmp[intCount] = this.txtOvalText2FontSize.Text;
            intCount++;
            strTmp[intCount] = this.txtOvalText3.Text;
            intCount++;
            strTmp[intCount] = this.cboFont3.Text;
            intCount++;
            strTmp[intCount] = this.txtOvalText3FontSize.Text;
            intCount++;
            strTmp[intCount] = this.txtOvalText4.Text;
            intCount++;
            strTmp[intCount] = this.cboFont4.Text;
            intCount++;
            strTmp[intCount] = this.txtOvalText4FontSize.Text;
            intCount++;
            // The last six values, positions 34 to 39, are the gear and arc values. They end the
            // file.
            strTmp[intCount] = this.txtGearRadius.Text;
            intCount++;
            strTmp[intCount] = this.txtGearAxleRadius.Text;
            intCount++;
            strTmp[intCount] = this.txtGearTeeth.Text;
            intCount++;
            strTmp[intCount] = this.txtGearToothLength.Text;
            intCount++;
            strTmp[intCount] = this.txtArcStartAngle.Text;
            intCount++;
            strTmp[intCount] = this.txtArcSweepAngle.Text;
            intCount++;



            // StreamWriter replaces any existing file at this path, so the last save overwrites
            // the previous one.
            TextWriter objWriter = new StreamWriter(this.mstrScreenDataDrawFileSpec);

            //Write a line of text

            for (int intLoop = 0; intLoop < intCount; intLoop++)
            {
                // By default StreamWriter writes UTF-8 without a byte order mark, which
                // ReadAllLines reads back as UTF-8.
                objWriter.WriteLine(strTmp[intLoop]);
            }

            //Close the file

            objWriter.Close();
            objWriter.Dispose();
        }

        /// <summary>
        /// Restores the values written by btnSaveDrawSettings_Click, in the same order. It stops at
        /// whatever point the file ends, leaving the later controls unchanged. If the file does not
        /// exist, nothing happens.
        /// </summary>
        private void LoadDrawSettings()
        {
            int intLine;
            if (System.IO.File.Exists(this.mstrScreenDataDrawFileSpec))
            {

                String[] sArray = System.IO.File.ReadAllLines(this.mstrScreenDataDrawFileSpec);
                intLine = 0;

                // Line 0 is read without a length check, so the file must not be empty.
                txtRows.Text = sArray[intLine];
                intLine++;
                if (intLine <= (sArray.Length - 1))
                {
                    // Positions 1 to 6 follow in save order, and each is read only if its line
                    // exists.
                    txtColumns.Text = sArray[intLine];
                    intLine++;
                    if (intLine <= (sArray.Length - 1))
                    {
                        txtXSpacer.Text = sArray[intLine];
                        intLine++;
                        if (intLine <= (sArray.Length - 1))
                        {
                            txtYSpacer.Text = sArray[intLine];
                            intLine++;
                            if (intLine <= (sArray.Length - 1))
                            {
                                txtSizeIncDec.Text = sArray[intLine];
                                intLine++;
                                if (intLine <= (sArray.Length - 1))
                                {
                                    txtDecToSize.Text = sArray[intLine];
                                    intLine++;
                                    if (intLine <= (sArray.Length - 1))
                                    {
                                        txtIncToSize.Text = sArray[intLine];
                                        intLine++;
                                        if (intLine <= (sArray.Length - 1))
                                        {
                                            // Only the exact text "true" sets a radio button,
                                            // matching the lowercase values that the save writes.
                                            if (sArray[intLine] == "true")
                                            {
                                                optRepeaterRowsAndCols.Checked = true;
                                                intLine++;
                                                if (intLine > sArray.Length - 1) return;
                                            }
                                            else
                                            {
                                                optRepeaterRowsAndCols.Checked = false;
                                                intLine++;
                                                if (intLine > sArray.Length - 1) return;
                                            }
                                            // The three radio-button states are read at positions
                                            // 7, 8 and 9, in the order the save writes them.
                                            if (sArray[intLine] == "true")
                                            {
                                                optRepeaterInsideAndOut.Checked = true;
                                                intLine++;
                                                if (intLine > sArray.Length - 1) return;
                                            }
                                            else
                                            {
                                                optRepeaterInsideAndOut.Checked = false;
                                                intLine++;
                                                if (intLine > sArray.Length - 1) return;
                                            }
                                            if (sArray[intLine] == "true")
                                            {
                                                optRotate.Checked = true;
                                                intLine++;
                                                if (intLine > sArray.Length - 1) return;
                                            }
                                            else
                                            {
                                                optRotate.Checked = false;
                                                intLine++;
                                                if (intLine > sArray.Length - 1) return;
                                            }
                                            // No length check is needed here, because both
                                            // branches above return when the file has ended. From
                                            // position 10 onward the values are text again.
                                            txtRotateDegreesRepeater.Text = sArray[intLine];
                                            intLine++;
                                            if (intLine <= (sArray.Length - 1))
                                            {
                                                txtRotateTimesRepeater.Text = sArray[intLine];
                                                intLine++;
                                                if (intLine <= (sArray.Length - 1))
                                                {
                                                    txtRotateAtPointX.Text = sArray[intLine];
                                                    intLine++;
                                                    if (intLine <= (sArray.Length - 1))
                                                    {
                                                        txtRotateAtPointY.Text = sArray[intLine];
                                                        intLine++;
                                                        if (intLine <= (sArray.Length - 1))
                                                        {
                                                            txtReduceDistanceFromCenterByPercent.Text = sArray[intLine];
                                                            intLine++;
                                                            if (intLine <= (sArray.Length - 1))
                                                            {
                                                                txtReduceObjectSizeByXPercent.Text = sArray[intLine];
                                                                intLine++;
                                                                if (intLine <= (sArray.Length - 1))
                                                                {
                                                                    txtReduceObjectSizeByDistanceToCenter.Text = sArray[intLine];
                                                                    intLine++;
                                                                    if (intLine <= (sArray.Length - 1))
                                                                    {
                                                                        txtRoundedRectCornerWidth.Text = sArray[intLine];
                                                                        intLine++;
                                                                        if (intLine <= (sArray.Length - 1))
                                                                        {
                                                                            txtRoundedRectCornerHeight.Text = sArray[intLine];
                                                                            intLine++;
                                                                            if (intLine <= (sArray.Length - 1))
                                                                            {
                                                                                // Position 19 restores txtMyTextToDraw from one
                                                                                // line, exactly as it was saved.
                                                                                txtMyTextToDraw.Text = sArray[intLine];
                                                                                intLine++;
                                                                                if (intLine <= (sArray.Length - 1))
                                                                                {
                                                                                    cboFont.Text = sArray[intLine];
                                                                                    intLine++;
                                                                                    if (intLine <= (sArray.Length - 1))
                                                                                    {
                                                                                        txtFontSize.Text = sArray[intLine];
                                                                                        intLine++;
                                                                                        if (intLine <= (sArray.Length - 1))
                                                                                        {
                                                                                            // mintSkipRedraw is set to 1 while the oval text and
                                                                                            // font fields are loaded. It goes back to 0 only
                                                                                            // once the gear values are reached, so a file that
                                                                                            // ends somewhere in the oval fields leaves it at 1.
                                                                                            mintSkipRedraw = 1;
                                                                                            txtOvalText1.Text = sArray[intLine];
                                                                                            intLine++;
                                                                                            if (intLine <= (sArray.Length - 1))
                                                                                            {
                                                                                                // Within each oval group the order is text, font,
                                                                                                // size, which matches the save.
                                                                                                cboFont1.Text = sArray[intLine];
                                                                                                intLine++;
                                                                                                if (intLine <= (sArray.Length - 1))
                                                                                                {
                                                                                                    txtOvalText1FontSize.Text = sArray[intLine];
                                                                                                    intLine++;
                                                                                                    if (intLine <= (sArray.Length - 1))
                                                                                                    {
                                                                                                        txtOvalText2.Text = sArray[intLine];
                                                                                                        intLine++;
                                                                                                        if (intLine <= (sArray.Length - 1))
                                                                                                        {
                                                                                                            cboFont2.Text = sArray[intLine];
                                                                                                            intLine++;
                                                                                                            if (intLine <= (sArray.Length - 1))
                                                                                                            {
                                                                                                                txtOvalText2FontSize.Text = sArray[intLine];
                                                                                                                intLine++;
                                                                                                                if (intLine <= (sArray.Length - 1))
                                                                                                                {
                                                                                                                    txtOvalText3.Text = sArray[intLine];
                                                                                                                    intLine++;
                                                                                                                    if (intLine <= (sArray.Length - 1))
                                                                                                                    {
                                                                                                                        cboFont3.Text = sArray[intLine];
                                                                                                                        intLine++;
                                                                                                                        if (intLine <= (sArray.Length - 1))
                                                                                                                        {
                                                                                                                            txtOvalText3FontSize.Text = sArray[intLine];
                                                                                                                            intLine++;
                                                                                                                            if (intLine <= (sArray.Length - 1))
                                                                                                                            {
                                                                                                                                txtOvalText4.Text = sArray[intLine];
                                                                                                                                intLine++;
                                                                                                                                if (intLine <= (sArray.Length - 1))
                                                                                                                                {
                                                                                                                                    cboFont4.Text = sArray[intLine];
                                                                                                                                    intLine++;
                                                                                                                                    if (intLine <= (sArray.Length - 1))
                                                                                                                                    {
                                                                                                                                        txtOvalText4FontSize.Text = sArray[intLine];
                                                                                                                                        intLine++;
                                                                                                                                        if (intLine <= (sArray.Length - 1))
                                                                                                                                        {
                                                                                                                                            // This clears the skip flag before the gear fields
                                                                                                                                            // are set, so changes from here on are not covered
                                                                                                                                            // by it.
                                                                                                                                            mintSkipRedraw = 0;
                                                                                                                                            txtGearRadius.Text = sArray[intLine];
                                                                                                                                            intLine++;
                                                                                                                                            if (intLine <= (sArray.Length - 1))
                                                                                                                                            {
                                                                                                                                                // Positions 35 to 39 are read in save order after
                                                                                                                                                // txtGearRadius.
                                                                                                                                                txtGearAxleRadius.Text = sArray[intLine];
                                                                                                                                                intLine++;
                                                                                                                                                if (intLine <= (sArray.Length - 1))
                                                                                                                                                {
                                                                                                                                                    txtGearTeeth.Text = sArray[intLine];
                                                                                                                                                    intLine++;
                                                                                                                                                    if (intLine <= (sArray.Length - 1))
                                                                                                                                                    {
                                                                                                                                                        txtGearToothLength.Text = sArray[intLine];
                                                                                                                                                        intLine++;
                                                                                                                                                        if (intLine <= (sArray.Length - 1))
                                                                                                                                                        {
                                                                                                                                                            txtArcStartAngle.Text = sArray[intLine];
                                                                                                                                                            intLine++;
                                                                                                                                                            if (intLine <= (sArray.Length - 1))
                                                                                                                                                            {
                                                                                                                                                                // Position 39 is the last value a save writes, and
                                                                                                                                                                // any lines after it are ignored.
                                                                                                                                                                txtArcSweepAngle.Text = sArray[intLine];
                                                                                                                                                                intLine++;

                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only sets mintCancel to 1 to ask for code generation to stop. Nothing in this code sets
        /// it back to 0.
        /// </summary>
        private void btnCancelGCodeGen_Click(object sender, EventArgs e)
        {
            // The G-code line fetchers end a run when this flag is 1. StopRunningGCodeAndResetVars
            // and the license check set it back to 0.
            mintCancel = 1;

        }

        /// <summary>
        /// The red text shows that the next rotate-point selection is pending while
        /// mintSetRotateAtPointMode is 1.
        /// </summary>
        private void btnSetRotateAtPoint_Click(object sender, EventArgs e)
        {
            this.btnSetRotateAtPoint.ForeColor = Color.Red;
            // Only the mode flag and the red button text change here; no point is chosen yet.
            mintSetRotateAtPointMode = 1;

        }
        private void RotatePath(GraphicsPath pathX, int intObjectIndex)
        {
            // Builds one matrix that holds the object's mirror or flip and its rotation, then
            // applies it to pathX in place. intObjectIndex selects entries in the per-object
            // arrays, so it must be a valid index into all of them. With no mirror or flip set,
            // the matrix starts as identity and only the rotation applies.
            Matrix myRotateMatrix = new Matrix();



            // When mirroring, x stays the same and y becomes 0.7·x − y + dy, where dy = 2·Y +
            // round(0.3·Height) − round(0.7·X). This is a reflection about a horizontal line
            // combined with a shear of 0.7 per unit of x. For X = 10, Y = 10 and Height = 20, dy
            // is 20 + 6 − 7 = 19, so the point (10, 10) moves to (10, 16). Convert.ToInt32 rounds
            // halves to even.
            int intObject = intObjectIndex;
            // Mirror takes priority: when it is 1, the FlipX and FlipY flags are not looked at.
            if (mintObjectMirror[intObject] == 1)
            {
                //Multiply all of the points by the following matrix to mirror..
                myRotateMatrix = new Matrix(
                    1, 0.7f,
                    0, -1,
                    0, (mintObjRect[intObject].Y + mintObjRect[intObject].Y) + System.Convert.ToInt32(mintObjRect[intObject].Height * 0.3) - System.Convert.ToInt32(mintObjRect[intObject].X * 0.7));
            }
            else
            {
                // Maps x to (2*X + Width) - x, which reflects across the rectangle's vertical
                // centre line and leaves y alone. For example, with X = 10 and Width = 20, x = 10
                // becomes 30 and x = 30 becomes 10.
                if (mintObjectFlipX[intObject] == 1)
                {
                    myRotateMatrix = new Matrix(
                        -1, 0f,
                        0f, 1f,
                        (mintObjRect[intObject].X + mintObjRect[intObject].X) + mintObjRect[intObject].Width, 0f);
                }
                // Maps y to (2*Y + Height) - y, which reflects across the horizontal centre line.
                // This is checked after FlipX and builds a new matrix, so when both flags are 1
                // only the Y flip is used.
                if (mintObjectFlipY[intObject] == 1)
                {
                    myRotateMatrix = new Matrix(
                        1, 0f,
                        0, -1,
                        0, (mintObjRect[intObject].Y + mintObjRect[intObject].Y) + mintObjRect[intObject].Height);
                }
            }

            // Matrix.RotateAt prepends by default, so each point is rotated about
            // mptObjRotateAtPoint first and then mirrored or flipped. Swapping that order changes
            // where a rotated, flipped shape ends up.
            myRotateMatrix.RotateAt(mfltObjRotateDegrees[intObject], mptObjRotateAtPoint[intObject]);

            // Transforms the entire path by the flip/mirror and rotation matrix.
            pathX.Transform(myRotateMatrix);

        }
    }
}
