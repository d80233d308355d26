/*
 * Binds the program's license to one machine and checks G-code sample files against an encrypted
 * list. ActivateLicense sends the product ID, an email address and machine-identification lines to
 * a server as a digit-encoded query, then writes the returned fields and those same lines to an
 * RC2-encrypted file whose first line is the Base64 IV. CheckForLicense later decrypts that file,
 * accepts it when enough identification lines still match, and fills the mstrLicense* fields that
 * other code reads. Drawing uploads use the same Ren3ASP/DeRen3ASP encoding to get a
 * server-assigned name before sending files by FTP. The remaining handlers translate clicks on
 * toolbar images and checkboxes into rotation values, overlays or controller commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using AForge.Video;
using AForge.Video.DirectShow;
using System.Net;
using Encrypt_a_string;
using System.Management;

namespace IxneRio
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Starts activation only when no license ID has been loaded, either by CheckForLicense at
        /// an earlier point or by a previous ActivateLicense run.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // An empty mstrLicenseID is the only state that counts as unlicensed, because both
            // CheckForLicense and ActivateLicense set it only after a successful check.
            if (this.mstrLicenseID != "")
            {
                MessageBox.Show("Product is already licensed.");
                return;
            }
            this.ActivateLicense();
        }

		

        /// <summary>
        /// Builds the approved-sample list that IsThisFileAnApprovedSampleFile reads back. Each
        /// .ngc file is reduced to one line of the form name;size;sum. The whole list is
        /// RC2-encrypted with a fixed password and written as two lines, the IV and then the cipher
        /// text. The file is then copied to the read-data location.
        /// </summary>
        private void CreateSampleListFile()
        {
            string[] fileEntries;
            // Only the .ngc extension is listed, so files with other extensions never enter the
            // approved list.
            fileEntries = Directory.GetFiles(this.mstrIxneRioReadGCodeFilesDir, "*.ngc");
            decimal d = 0;
            string strFileList = "";
            string strFileListEncrypted = "";

            for (int i = 0; i < fileEntries.Length; i++)
            {
                strFileList += Path.GetFileName(fileEntries[i]).Replace(".txt", "");
                string fileSpec = Path.GetFullPath(fileEntries[i]);
                long filesize = new System.IO.FileInfo(fileSpec).Length;
                string[] strLinesArray = File.ReadAllLines(fileSpec);
                string strWhichAxis = "Y";
                string strLastCommand = "";
                for (int L = 0; L < strLinesArray.Length; L += 10)
                {
                    if (strLastCommand == "X")
                    {
                        strWhichAxis = "Y";
                    }
                    else if (strLastCommand == "Y")
                    {
                        strWhichAxis = "X";
                    }
                    string strLine = strLinesArray[L];
                    string strValue = "";

                    // Only lines containing "G01 X" contribute. The search for the axis letter
                    // starts at index 4, which skips the "G01 " prefix.
                    if (strLine.IndexOf("G01 X") > -1)
                    {
                        int indX = strLine.IndexOf(strWhichAxis, 4);
                        if (indX > -1)
                        {
                            int indSpace = strLine.IndexOf(" ", indX);
                            if (indSpace > -1)
                            {
                                // The value runs from just after the axis letter to the next
                                // space. For "G01 X1.5 Y2.25 F100" with axis Y, this extracts
                                // "2.25".
                                strValue = strLine.Substring(indX + 1, indSpace - indX - 1);
                            }
                            else
                            {
                                // With no trailing space, the value runs to the end of the line.
                                // For "G01 X1.5 Y2.25", this again extracts "2.25".
                                strValue = strLine.Substring(indX + 1, strLine.Length - 1 - indX);
                            }
                            // A value that is not numeric makes Convert.ToDecimal throw, and
                            // nothing in this method catches it.
                            d += Convert.ToDecimal(strValue);
                        }
                    }
                }
                string directory = Path.GetDirectoryName(fileEntries[i]);
                string name = Path.GetFileName(fileEntries[i]);
                strFileList += Path.GetFileName(fileEntries[i]);
                // The list line keeps the file name with its extension, the byte length and the
                // decimal sum. IsThisFileAnApprovedSampleFile rebuilds exactly this string for
                // comparison.
                strFileListEncrypted += name + ";" + filesize.ToString() + ";" + d.ToString() + "\r\n";
                // The sum is reset so that each file's total starts from zero.
                d = 0;
            }

            string IV = "";
            string strSampleFileListFileEncrypted = "";
            // RC2 and the password here must match the Decryptor call in
            // IsThisFileAnApprovedSampleFile, or decryption of the list fails.
            EncryptionAlgorithm encryptionStyle = EncryptionAlgorithm.Rc2;
            string strPassword = "<sample-list-password>";
            try
            {
                Encryptor encryptor = new Encryptor(encryptionStyle, strPassword);
                // The Encryptor generates its own IV. That IV has to be saved next to the cipher
                // text so the Decryptor can be constructed with it later.
                strSampleFileListFileEncrypted = encryptor.Encrypt(strFileListEncrypted);

                // The IV is stored as Base64 text on the first line.
                // IsThisFileAnApprovedSampleFile converts it back with FromBase64String.
                IV = System.Convert.ToBase64String(encryptor.IV);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            System.IO.StreamWriter oOut = new System.IO.StreamWriter(this.mstrSampleFileListFileSpec);
            oOut.WriteLine(IV);
            oOut.WriteLine(strSampleFileListFileEncrypted);
            oOut.Close();
            oOut.Dispose();
            
            wait(100);
            // Copying with overwrite set to true replaces any older list at the read-data path.
            // The short waits around the copy pause the thread for the time passed to wait.
            System.IO.File.Copy(this.mstrSampleFileListFileSpec, this.mstrReadDataSampleFileListFileSpec, true);
            wait(100);
        }

        /// <summary>
        /// Returns 1 when the file's name;size;sum line appears exactly in the decrypted list, and
        /// 0 otherwise or when decryption fails. A missing list file or target file throws out of
        /// the method, because only the decryption step is inside the try block.
        /// </summary>
        private int IsThisFileAnApprovedSampleFile(string strFileSpec)
        {
            //check for match against sample_file_list file
            //list filename; filesize; totalinchesneeded ... all separated by a ";"

            decimal d = 0;
            string Target = "";
            string strFileList = Path.GetFileName(strFileSpec);
            {

                EncryptionAlgorithm encryptionStyle = EncryptionAlgorithm.Rc2;

                // Expects the two-line layout written by CreateSampleListFile. A list file with
                // fewer than two lines makes the index at [1] throw.
                string[] strLicenseArray = System.IO.File.ReadAllLines(this.mstrSampleFileListFileSpec);
                string IV = strLicenseArray[0];
                string strSampleFileListEncrypted = strLicenseArray[1];
                string strSampleFileListDecrypted = "";

                string strPassword = "<sample-list-password>";
              
                try
                {
                    byte[] bytes = System.Convert.FromBase64String(IV);
                    Decryptor d_encryptor = new Decryptor(encryptionStyle, bytes);
                    strSampleFileListDecrypted = d_encryptor.Decrypt(strSampleFileListEncrypted, strPassword);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 0;
                }

                string[] strDirContentsStringArray;
                string[] delimStr = { "\r\n" };
                // Splitting on CRLF gives one list entry per element. A trailing CRLF leaves an
                // empty last element, which can never equal a non-empty Target.
                strDirContentsStringArray = strSampleFileListDecrypted.Split(delimStr, StringSplitOptions.None);

                // The size and sampled sum are computed exactly as in CreateSampleListFile. Any
                // edit to one calculation must be mirrored in the other.
                long filesize = new System.IO.FileInfo(strFileSpec).Length;
                string[] strLinesArray = File.ReadAllLines(strFileSpec);
                string strWhichAxis = "Y";
                string strLastCommand = "";
                
                for (int L = 0; L < strLinesArray.Length; L += 10)
                {
                    if (strLastCommand == "X")
                    {
                        strWhichAxis = "Y";
                    }
                    else if (strLastCommand == "Y")
                    {
                        strWhichAxis = "X";
                    }
                    string strLine = strLinesArray[L];
                    string strValue = "";

                    if (strLine.IndexOf("G01 X") > -1)
                    {
                        int indX = strLine.IndexOf(strWhichAxis, 4);
                        if (indX > -1)
                        {
                            int indSpace = strLine.IndexOf(" ", indX);
                            if (indSpace > -1)
                            {
                                strValue = strLine.Substring(indX + 1, indSpace - indX - 1);
                            }
                            else
                            {
                                strValue = strLine.Substring(indX + 1, strLine.Length - 1 - indX);
                            }
                            d += Convert.ToDecimal(strValue);
                        }
                    }
                }

                // Target uses only the file name, not the folder, so the same file approved in one
                // directory also matches from another, as long as its size and sum are the same.
                Target = strFileList + ";" + filesize.ToString() + ";" + d.ToString();

                int IsThisFileAnApprovedSampleFileResponse = 0;

            // The comparison is an exact, case-sensitive string match. The loop stops at the first
            // hit.
            for (int i = 0; i < (strDirContentsStringArray.Length); i++)
                {
                    if (strDirContentsStringArray[i] == Target)
                    {
                        IsThisFileAnApprovedSampleFileResponse = 1;
                        break;
                    }

                }
                return IsThisFileAnApprovedSampleFileResponse;
            }

        }

        /// <summary>
        /// Loads license fields from the encrypted license file, but only when its stored
        /// machine-identification lines still match this computer. A missing file leaves all
        /// mstrLicense* fields untouched. A decryption failure shows the exception message and
        /// returns without setting anything.
        /// </summary>
        private void CheckForLicense()
        {
            string IV = "";
            string strLicenseFileEncrypted = "";
            string strLicenseFileDecrypted = "";
            string strPassword = "<license-password>";

            string strLicenseID = "";
            string strPaypalItemNumber = "";
            string strProductItemDescription = "";
            string strLicenseLevel = "";

            if (System.IO.File.Exists(this.mstrLicenseFileSpec))
            {

                EncryptionAlgorithm encryptionStyle = EncryptionAlgorithm.Rc2;

                string[] strLicenseArray = System.IO.File.ReadAllLines(this.mstrLicenseFileSpec);
                string strLicenseFileContents = "";

                IV = strLicenseArray[0];
                // The upper bound is checked in the loop header already, so the inner null and
                // bounds test does not change which lines are joined.
                for (int i = 1; i <= strLicenseArray.GetUpperBound(0); i++)
                {
                    if ((i > strLicenseArray.GetUpperBound(0) || strLicenseArray[i] == null))
                    {
                        break;
                    }
                    strLicenseFileContents += strLicenseArray[i];
                }
                strLicenseFileEncrypted = strLicenseFileContents;

                //use what is there as the IV and then decrypt
                try
                {
                    // The IV and password must match those used by the Encryptor in
                    // ActivateLicense. A mismatch throws or produces text that fails the match
                    // count below.
                    byte[] bytes = System.Convert.FromBase64String(IV);
                    Decryptor d_encryptor = new Decryptor(encryptionStyle, bytes);
                    strLicenseFileDecrypted = d_encryptor.Decrypt(strLicenseFileEncrypted, strPassword);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                strLicenseFileContents = strLicenseFileDecrypted;
                string[] strLicenseFileContentsStringArray = new string[20];
                // Splitting the decrypted text on CRLF gives the layout from ActivateLicense:
                // seven "Name: value" lines followed by the machine-identification lines. At least
                // 25 elements are needed, because indices 7 through 24 are read.
                strLicenseFileContentsStringArray = System.Text.RegularExpressions.Regex.Split(strLicenseFileDecrypted, "\r\n");

                string[] runTimeAppsDirStringArray = new string[1000];
                string[] achdDrvsStringArray = new string[1000];
                string[] achdDrvsAvaliableFormatsStringArray = new string[1000];
                runTimeAppsDirStringArray[0] = "";
                // Fills achdDrvsAvaliableFormatsStringArray with the current machine's
                // identification lines. The arrays are sized 1000 here, but only the first 18
                // entries are compared.
                GenerateMachineIdentification(ref runTimeAppsDirStringArray, ref achdDrvsStringArray, ref achdDrvsAvaliableFormatsStringArray);
                int intCurrentMachineIDMatches = 0;
                //i starts at 7 because the first 7 lines are for display and identification only

                //compare each of the 18 lines from GenerateMachineIdentification to the machine id portion of the license file
                for (int i = 0; i < 18; i++)
                {
                    // Every j that equals license line i+7 adds one match. A license line equal to
                    // several identical current entries therefore counts more than once toward the
                    // threshold.
                    for (int j = 0; j < 18; j++)
                    {
                        if (achdDrvsAvaliableFormatsStringArray[j] ==
                        strLicenseFileContentsStringArray[i + 7])
                        {
                            intCurrentMachineIDMatches++;
                        }
                    }

                }
                // Acts as a 0/1 flag. With a threshold of 15, up to three of the 18 identification
                // lines can change or be missing before the license is rejected.
                int intIsThisAnApprovedLicenseKeyForThisPC = 0;
                //if at least 15 match the existing key then consider this computer ok
                if (intCurrentMachineIDMatches >= 15)
                {
                    intIsThisAnApprovedLicenseKeyForThisPC = 1;
                }


                // The first seven lines are read in the fixed order written by ActivateLicense:
                // LicenseID, CustomerID, PaypalEmailAddress, PaypalItemNumber,
                // ProductItemDescription, LicenseLevel, ExpirationDate.
                if (intIsThisAnApprovedLicenseKeyForThisPC == 1)
                {
                    //if lic file matches current machine ID then load lic vars

                    int intLicVariableLines = 0;
                    string strLicLine;

                    strLicLine = strLicenseFileContentsStringArray[intLicVariableLines];
                    intLicVariableLines++;
                    // Split(':')[1] keeps only the text between the first and second colon. A
                    // value that itself contains a colon is cut off at that colon. A line with no
                    // colon throws.
                    strLicenseID = strLicLine.Split(':')[1].Trim();

                    strLicLine = strLicenseFileContentsStringArray[intLicVariableLines];
                    intLicVariableLines++;
                    string mstrCustomerID = strLicLine.Split(':')[1].Trim();

                    strLicLine = strLicenseFileContentsStringArray[intLicVariableLines];
                    intLicVariableLines++;
                    string strPaypalEmailAddress = strLicLine.Split(':')[1].Trim();

                    strLicLine = strLicenseFileContentsStringArray[intLicVariableLines];
                    intLicVariableLines++;
                    strPaypalItemNumber = strLicLine.Split(':')[1].Trim();

                    strLicLine = strLicenseFileContentsStringArray[intLicVariableLines];
                    intLicVariableLines++;
                    strProductItemDescription = strLicLine.Split(':')[1].Trim();

                    strLicLine = strLicenseFileContentsStringArray[intLicVariableLines];
                    intLicVariableLines++;
                    strLicenseLevel = strLicLine.Split(':')[1].Trim();


                    // The seventh line is parsed, but the expiration value stays local and affects
                    // nothing below.
                    strLicLine = strLicenseFileContentsStringArray[intLicVariableLines];
                    if (strLicLine.Split(':').Length >= 1)
                    {
                        intLicVariableLines++;
                        string strLicExpirationDate = strLicLine.Split(':')[1].Trim();
                    }


                    // Only these four fields reach form state. Because button1_Click tests
                    // mstrLicenseID, a non-empty ID here marks the product as licensed.
                    this.mstrLicenseID = strLicenseID;
                    this.mstrPaypalItemNumber = strPaypalItemNumber;
                    this.mstrProductItemDescription = strProductItemDescription;
                    this.mstrLicenseLevel = strLicenseLevel;

                }

            }

        }


        /// <summary>
        /// Asks for an email address and sends it with the product ID and machine-identification
        /// lines to the activation server. It decodes the reply, requires status 1 in field 1, and
        /// writes the license file that CheckForLicense reads. Cancelling the prompt, an empty
        /// address, an empty or "Error" response, or a non-1 status all end the method without
        /// writing anything.
        /// </summary>
        public void ActivateLicense()
        {
            // The arrays are sized 100, but only the first 20 identification entries are sent and
            // stored.
            string[] runTimeAppsDirStringArray = new string[100];
            string[] achdDrvsStringArray = new string[100];
            string[] achdDrvsAvaliableFormatsStringArray = new string[100];

            runTimeAppsDirStringArray[0] = "";
            GenerateMachineIdentification(ref runTimeAppsDirStringArray, ref achdDrvsStringArray, ref achdDrvsAvaliableFormatsStringArray);

            string ThreeASCAsString;
            string ThreeASCAsString_Combined;


            string strUserEmailAddress = "";
            string mstrPaypalEmailAddress = "";
            string driveInfo = "";
            string strVariables = "";
            string strLinkWithEmail;

            string response = "";
            int iUseHEX = 1;

            // InputBox returns OK only through the OK button or the Enter key. Cancel or Esc
            // returns immediately.
            if (InputBox("Enter Your Paypal Email Address", "Paypal Email Address:", ref strUserEmailAddress) == DialogResult.OK)
            {
                mstrPaypalEmailAddress = strUserEmailAddress;
            }
            else
            {
                return;
            }

            if (strUserEmailAddress == "")
            {
                return;
            }

            for (int i = 0; i < 20; i++)
            {
                driveInfo = driveInfo + achdDrvsAvaliableFormatsStringArray[i] + "\r\n";
            }

            string internetConnection = "";
            // The query is a sequence of V1..V4 pairs. Only spaces are escaped, so the Ren3ASP
            // encoding below is what keeps other characters out of the URL.
            strVariables = "V1=" + this.mstrProductID;
            strVariables = strVariables + "&V2=" + mstrPaypalEmailAddress;
            strVariables = strVariables + "&V3=" + internetConnection;
            strVariables = strVariables + "&V4=" + driveInfo;

            //this does an escape for the space character only  ... otherwise it is really slow
            strVariables = strVariables.Replace(" ", "%20");


            if (iUseHEX == 1)
            {
                // Changing "&V" into "|V" and adding a final "|" gives
                // "V1=...|V2=...|V3=...|V4=...|", the pipe-delimited form also used for replies.
                // The whole string is then digit-encoded, so the URL carries only "V=" followed by
                // digits.
                strLinkWithEmail = strVariables.Replace("&V", "|V");
                strLinkWithEmail = strLinkWithEmail + "|";
                ThreeASCAsString = Ren3ASP(strLinkWithEmail);
                ThreeASCAsString_Combined = "V=" + ThreeASCAsString;
            }
            else
            {
                ThreeASCAsString_Combined = strVariables;
            }

            // hit the server and return the answer or not if there is no internet connection
            string strLinkWithEmail2 = "http://www.cnc-vendor.example/ActivateLicense.asp?" + ThreeASCAsString_Combined;
            // The length is computed, but nothing below reads it.
            int charsInStr = strLinkWithEmail2.Length;


            response = "";
            // GetHTML's result is treated as failed when it is empty or contains "Error" anywhere.
            response = GetHTML(strLinkWithEmail2);
            if (response == "" || response.IndexOf("Error", 0) > -1)
            {
                MessageBox.Show("No response from Server.");
                return;
            }

            string ThreeASC_Result;
            string Result;
            if (iUseHEX == 1)
            {
                int intBegInd = 0;
                int intEndInd = 0;
                // The encoded payload sits between ###BEG### and ###END###. Both markers are 9
                // characters long, so the substring starts 9 characters after the start marker. If
                // either marker is missing, the result is empty.
                intBegInd = response.IndexOf("###BEG###", 0);
                intEndInd = response.IndexOf("###END###", 0);
                if (intBegInd > -1 && intEndInd > -1)
                {
                    ThreeASC_Result = response.Substring(intBegInd + 9, intEndInd - (intBegInd + 9));
                }
                else
                {
                    ThreeASC_Result = "";
                }
                if (ThreeASC_Result == "")
                {
                    ThreeASC_Result = ThreeASC_Result.Replace("<html>", "");
                    ThreeASC_Result = ThreeASC_Result.Replace("</html>", "");
                    ThreeASC_Result = ThreeASC_Result.Replace("<HEAD></HEAD>\r\n<BODY>", "");
                    ThreeASC_Result = ThreeASC_Result.Replace(" </BODY>", "");

                    while (ThreeASC_Result.IndexOf("\r\n", 0) >= 0)
                    {
                        ThreeASC_Result = ThreeASC_Result.Replace("\r\n", "");
                    }

                    ThreeASC_Result = ThreeASC_Result.Replace("<html>", "");
                    ThreeASC_Result = ThreeASC_Result.Replace("<html>", "");
                }

                // Line breaks, quotes, apostrophes and spaces are stripped so that only the digit
                // stream reaches DeRen3ASP, which reads it in fixed groups of three.
                while (ThreeASC_Result.IndexOf("\r\n", 0) >= 0)
                {
                    ThreeASC_Result = ThreeASC_Result.Replace("\r\n", "");
                }

                while (ThreeASC_Result.IndexOf("\"", 0) >= 0)
                {
                    ThreeASC_Result = ThreeASC_Result.Replace("\"", "");
                }

                while (ThreeASC_Result.IndexOf("'", 0) >= 0)
                {
                    ThreeASC_Result = ThreeASC_Result.Replace("'", "");
                }


                while (ThreeASC_Result.IndexOf(" ", 0) >= 0)
                {
                    ThreeASC_Result = ThreeASC_Result.Replace(" ", "");
                }


                // The decoded text is expected to look like
                // "|1=status|2=license|3=customer|4=item|5=description|6=level|7=expiry|", which
                // GetVar reads by field number.
                Result = DeRen3ASP(ThreeASC_Result);
            }
            else
            {
                Result = response;
            }

            // Fields 1, 2, 4 and 5 must be non-empty before the status is checked. Fields 3, 6 and
            // 7 may be empty.
            if (Result.IndexOf("|1=", 0) != -1)
            {
                if (GetVar(Result, "1") != "" && GetVar(Result, "2") != "" && GetVar(Result, "4") !="" && GetVar(Result, "5") !="")
                {

                    // Any status other than "1", including "0" or a number such as "4", counts as
                    // failed activation.
                    if (GetVar(Result, "1") != "1")
                    {


                        MessageBox.Show("Activation Failed.");
                        return;
                    }
                    string strLicenseID = GetVar(Result, "2");
                    string strCustomerID = GetVar(Result, "3");
                    string strPaypalItemNumber = GetVar(Result, "4");
                    string strItemDescription = GetVar(Result, "5");
                    string LicenseLevel = GetVar(Result, "6");
                    string ExpirationDate = GetVar(Result, "7");

                    // Form state is updated before the license file is written, so the program
                    // counts as licensed for this session even if writing the file fails.
                    this.mstrLicenseID = strLicenseID;
                    this.mstrPaypalItemNumber = strPaypalItemNumber;
                    this.mstrProductItemDescription = strItemDescription;
                    this.mstrLicenseLevel = LicenseLevel;
                    // now that we have a success response we can proceed to write the values into the encrypted file
                    string strContentsToEncrypt;
                    // The seven "Name: value" lines must stay in this order and keep their colons,
                    // because CheckForLicense reads them by position and splits on ':'. Their
                    // count of seven matches the offset CheckForLicense uses for the
                    // identification lines.
                    strContentsToEncrypt = "LicenseID: " + strLicenseID + "\r\n";
                    strContentsToEncrypt = strContentsToEncrypt + "CustomerID: " + strCustomerID + "\r\n";
                    strContentsToEncrypt = strContentsToEncrypt + "PaypalEmailAddress: " + mstrPaypalEmailAddress + "\r\n";
                    strContentsToEncrypt = strContentsToEncrypt + "PaypalItemNumber: " + strPaypalItemNumber + "\r\n";
                    strContentsToEncrypt = strContentsToEncrypt + "ProductItemDescription: " + strItemDescription + "\r\n";
                    strContentsToEncrypt = strContentsToEncrypt + "LicenseLevel: " + LicenseLevel + "\r\n";
                    strContentsToEncrypt = strContentsToEncrypt + "ExpirationDate: " + ExpirationDate + "\r\n";
                    // driveInfo already ends every line with CRLF. The extra CRLF adds one empty
                    // trailing line after the identification block.
                    strContentsToEncrypt = strContentsToEncrypt + driveInfo + "\r\n";
                    this.mstrProductItemDescription = strItemDescription;

                    string IV = "";
                    string strLicenseFileEncrypted = "";
                    EncryptionAlgorithm encryptionStyle = EncryptionAlgorithm.Rc2;
                    string strPassword = "<license-password>";
                    try
                    {
                        Encryptor encryptor = new Encryptor(encryptionStyle, strPassword);
                        strLicenseFileEncrypted = encryptor.Encrypt(strContentsToEncrypt);

                        IV = System.Convert.ToBase64String(encryptor.IV);

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    /* Licensing Response */
                    System.IO.StreamWriter oOut = new System.IO.StreamWriter(this.mstrLicenseFileSpec);
                    // Two lines are written, the IV and then the cipher text. CheckForLicense
                    // joins every line after the first, so a cipher text that wraps across lines
                    // still decrypts.
                    oOut.WriteLine(IV);
                    oOut.WriteLine(strLicenseFileEncrypted);
                    /* End Response */
                    oOut.Close();
                    oOut.Dispose();


                    MessageBox.Show("Thank you for purchasing " + strItemDescription);
                }
            }
        }

        /// <summary>
        /// Returns the text between "|key=" and the next "|". For "|1=1|2=ABC|" and key "2", this
        /// gives "ABC". When the key is absent, or no closing pipe follows the value, the result is
        /// an empty string.
        /// </summary>
        private string GetVar(string strVars, string key)
        {
            string result = "";
            // The length of the "|key=" marker is added to the match index, so the result starts
            // right after the "=".
            int keyLen = ("|" + key + "=").Length;
            int i = strVars.IndexOf("|" + key + "=");
            if (i > -1)
            {
                i += keyLen;
                // The search for the closing pipe starts after the value begins, so a value is
                // never cut at its own leading delimiter.
                int s = strVars.IndexOf("|", i);
                if (s > 0)
                {
                    result = strVars.Substring(i, s - i);
                }
            }
            return result;
        }



        /// <summary>
        /// Digit-encodes a string for the server. Each character becomes its three-digit ASCII
        /// code, and the codes are written in reverse character order. Each hundreds digit is then
        /// disguised: a 1 becomes a random 4, 6 or 8, and a 0 becomes a random 5, 7 or 9. DeRen3ASP
        /// reverses both steps.
        /// </summary>
        private string Ren3ASP(string strX)
        {
            int i = 0;
            string Result = "";
            string word = "";
            string lastThreeStr = "";
            string oneThreeStr = "";
            string word_Combined = "";
            for (i = 0; i < strX.Length; i++)
            {
                word = strX.Substring(i, 1);
                // Encoding.ASCII turns any non-ASCII character into '?' (63). Every code is
                // therefore 0 to 127, and the hundreds digit is always 0 or 1.
                Byte[] OurBytes = System.Text.Encoding.ASCII.GetBytes(word ); 
                string converted;
                string ourS = "";
                // Codes are zero-padded to three digits so that every character occupies exactly
                // three digits. For example, 'V' (86) becomes "086".
                converted = OurBytes[0].ToString();
                if (converted.Length == 3)
                {
                    ourS = converted;
                }
                else if (converted.Length == 2)
                {
                    ourS = "0" + converted;
                }
                else if (converted.Length == 1)
                {
                    ourS = "00" + converted;
                }

                // Prepending reverses the character order. For "|V", 124 then 086 gives "086124".
                Result = ourS + Result;
            }

            // The loop walks the digit string in three-digit groups from the end. Because every
            // group is exactly three digits, i-2 never goes negative.
            i = Result.Length - 1;

            for (; i >= 0; i = i - 3)
            {
                // word is the hundreds digit of the group and lastThreeStr holds its last two
                // digits.
                word = Result.Substring(i - 2, 1);
                lastThreeStr = Result.Substring(i - 1, 2);
                // rand.Next(0, 3) yields 0, 1 or 2. Multiplying by 2 and adding 4 gives 4, 6 or 8;
                // adding 5 instead gives 5, 7 or 9. So "086124" can encode as "586424", "786824"
                // or other combinations.
                if (word == "1")
                {
                    Random rand = new Random();
                    int randnum = (int)(rand.Next(0, 3) * 2 + 4);
                    oneThreeStr = randnum.ToString();
                }
                else if (word == "0")
                {
                    Random rand = new Random();
                    int randnum = (int)(rand.Next(0, 3) * 2 + 5);
                    oneThreeStr = randnum.ToString();
                }
                // Prepending while walking backwards keeps the groups in the same order as Result.
                word_Combined = oneThreeStr + lastThreeStr + word_Combined;
            }
            return word_Combined;
        }

        /// <summary>
        /// Reverses Ren3ASP. Hundreds digits 5, 7 and 9 map back to 0, and 4, 6 and 8 map back to
        /// 1. Each three-digit group then becomes a character, and the reversed order is restored.
        /// The input must contain only digits and have a length that is a multiple of three, or
        /// Substring or ToInt16 throws.
        /// </summary>
        private string DeRen3ASP(string AscStrX)
        {
            int i;
            string word = "";
            string lastThreeStr = "";
            string oneThreeStr = "";
            string word_Combined = "";

            // Groups are read from the end, in the same way Ren3ASP wrote them, so every group is
            // exactly three digits.
            i = AscStrX.Length - 1;
            for (; i >= 0; i = i - 3)
            {
                lastThreeStr = AscStrX.Substring(i - 1, 2);
                word = AscStrX.Substring(i - 2, 1);
                // Other digits in the hundreds position are kept unchanged. For example, a leading
                // 0 or 1 from an unencoded code passes through as is.
                if (word == "5" || word == "7" || word == "9")
                {
                    word = "0";
                }
                if (word == "4" || word == "6" || word == "8")
                {
                    word = "1";
                }
                word_Combined = word + lastThreeStr + word_Combined;
            }
            // At this point AscStrX holds plain three-digit codes. For "586424" it holds "086124".
            AscStrX = word_Combined;

            Byte[] nbytearray = new Byte[1];
            i = 0;

            // Each group is prepended as a character, which undoes the reversal. "086" gives "V",
            // then "124" prepends "|", giving "|V".
            for (; i < AscStrX.Length; i = i + 3)
            {
                oneThreeStr = Convert.ToChar(Convert.ToInt16(AscStrX.Substring(i, 3))).ToString() + oneThreeStr;
            }

            return oneThreeStr;
        }

        private void CheckForUpdates()
        {
        }


        private void UpgradeLicense()
        {
            string[] runTimeAppsDirStringArray = new string[20];
            string[] achdDrvsStringArray = new string[20];
            string[] achdDrvsAvaliableFormatsStringArray = new string[20];

            runTimeAppsDirStringArray[0] = "";
            GenerateMachineIdentification(ref runTimeAppsDirStringArray, ref achdDrvsStringArray, ref achdDrvsAvaliableFormatsStringArray);
        }

        // This method presents an input box to the user and returns the value that the user typed in.
        public static DialogResult InputBox(string title, string promptText, ref string value)
        {
            // Builds a modal OK/Cancel prompt in code. AcceptButton and CancelButton make Enter
            // and Esc act like the two buttons.
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;

            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.Size = new Size(396, 107);
            form.ClientSize = new Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // The client width is the larger of 300 and the label's right edge plus 10, so a long
            // prompt widens the dialog instead of clipping.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            // ShowDialog blocks until a button sets DialogResult or the dialog is closed.
            DialogResult dialogResult = form.ShowDialog();
            // value is overwritten with the box text even when the user cancels. Callers must
            // check the returned DialogResult.
            value = textBox.Text;
            return dialogResult;
        }

        /// <summary>
        /// For each selected drawing, asks the server for an upload name using the same encoded
        /// query as activation. It then sends the drawing's .txt file and its .png preview by FTP
        /// under that name. A failed server response returns from the handler, so later selections
        /// are not processed.
        /// </summary>
        private void btnUploadDrawingFileAndPng_Click(object sender, EventArgs e)
        {
            string fileSpec = "";
            string url = "";
            string newFilename = "";
            string pngFileSpec = "";
            string response = "";
            for (int i = 0; i < lstDrawingFiles.SelectedItems.Count; i++)
            {
                // Drawing files are stored as <name>.txt in mstrDrawingFilesDir. Selections
                // without a file on disk are skipped silently.
                fileSpec = mstrDrawingFilesDir + "\\" + lstDrawingFiles.SelectedItems[i].ToString() + ".txt";
                if (File.Exists(fileSpec))
                {
                    newFilename = lstDrawingFiles.SelectedItems[i].ToString();
                    // V2 carries mstrLicenseID, so an unlicensed copy sends an empty value.
                    string strVariables = "V1=" + this.mstrProductID;
                    strVariables = strVariables + "&V2=" + this.mstrLicenseID;
                    strVariables = strVariables + "&V3=" + newFilename;
                    //this does an escape for the space character only  ... otherwise it is really slow
                    strVariables = strVariables.Replace(" ", "%20");

                    string strLinkWithEmail;
                    string ThreeASCAsString;
                    string ThreeASCAsString_Combined;
                    int iUseHEX = 1;
                    if (iUseHEX == 1)
                    {
                        strLinkWithEmail = strVariables.Replace("&V", "|V");
                        strLinkWithEmail = strLinkWithEmail + "|";
                        ThreeASCAsString = Ren3ASP(strLinkWithEmail);
                        ThreeASCAsString_Combined = "V=" + ThreeASCAsString;
                    }
                    else
                    {
                        ThreeASCAsString_Combined = strVariables;
                    }

                    // hit the server and return the answer or not if there is no internet connection
                    string strLinkWithEmail2 = "http://www.cnc-vendor.example/software/ixnerio/DrawingUpload.asp?" + ThreeASCAsString_Combined;
                    response = GetHTML(strLinkWithEmail2);
                    // Like activation, an empty reply or one containing "Error" stops the whole
                    // loop.
                    if (response == "" || response.IndexOf("Error", 0) > -1)
                    {
                        MessageBox.Show("No response from Server.");
                        return;
                    }

                    string ThreeASC_Result;
                    string Result;
                    if (iUseHEX == 1)
                    {
                        int intBegInd = 0;
                        int intEndInd = 0;
                        // The reply is unwrapped from ###BEG###/###END###, stripped and decoded
                        // exactly as in ActivateLicense, yielding "|1=status|2=name|".
                        intBegInd = response.IndexOf("###BEG###", 0);
                        intEndInd = response.IndexOf("###END###", 0);
                        if (intBegInd > -1 && intEndInd > -1)
                        {
                            ThreeASC_Result = response.Substring(intBegInd + 9, intEndInd - (intBegInd + 9));
                        }
                        else
                        {
                            ThreeASC_Result = "";
                        }
                        if (ThreeASC_Result == "")
                        {
                            ThreeASC_Result = ThreeASC_Result.Replace("<html>", "");
                            ThreeASC_Result = ThreeASC_Result.Replace("</html>", "");
                            ThreeASC_Result = ThreeASC_Result.Replace("<HEAD></HEAD>\r\n<BODY>", "");
                            ThreeASC_Result = ThreeASC_Result.Replace(" </BODY>", "");

                            while (ThreeASC_Result.IndexOf("\r\n", 0) >= 0)
                            {
                                ThreeASC_Result = ThreeASC_Result.Replace("\r\n", "");
                            }

                            ThreeASC_Result = ThreeASC_Result.Replace("<html>", "");
                            ThreeASC_Result = ThreeASC_Result.Replace("<html>", "");
                        }

                        while (ThreeASC_Result.IndexOf("\r\n", 0) >= 0)
                        {
                            ThreeASC_Result = ThreeASC_Result.Replace("\r\n", "");
                        }

                        while (ThreeASC_Result.IndexOf("\"", 0) >= 0)
                        {
                            ThreeASC_Result = ThreeASC_Result.Replace("\"", "");
                        }

                        while (ThreeASC_Result.IndexOf("'", 0) >= 0)
                        {
                            ThreeASC_Result = ThreeASC_Result.Replace("'", "");
                        }


                        while (ThreeASC_Result.IndexOf(" ", 0) >= 0)
                        {
                            ThreeASC_Result = ThreeASC_Result.Replace(" ", "");
                        }


                        Result = DeRen3ASP(ThreeASC_Result);
                    }
                    else
                    {
                        Result = response;
                    }

                    if (Result.IndexOf("|1=", 0) != -1)
                    {
                        if (GetVar(Result, "1") != "" && GetVar(Result, "2") != "")
                        {
                            string strReturnValue = GetVar(Result, "1");
                            // Status values "1" and "4" both count as success. Any other value
                            // ends the handler with a failure message.
                            if (strReturnValue != "1" && strReturnValue != "4")
                            {

                                MessageBox.Show("Drawing Upload Failed.");
                                return;
                            }
                            // Field 2 is the server-assigned base name. Both uploaded files use
                            // it, with .txt and .png extensions.
                            string strNewFilename = GetVar(Result, "2");

                            newFilename = strNewFilename + ".txt";

                            url = "ftp://ftp.cnc-vendor.example/drawing/" + newFilename;

                            // Upload errors are reported inside UploadFileToFTP, so the loop goes
                            // on to the PNG step and the next selection even after a failed
                            // transfer.
                            UploadFileToFTP(fileSpec, url);

                            newFilename = strNewFilename + ".png";

                            // The preview is looked up by the local list name in
                            // mstrDrawingPicsDir, not by the server name.
                            pngFileSpec = this.mstrDrawingPicsDir + "\\" + lstDrawingFiles.SelectedItems[i].ToString() + ".png";
                            if (File.Exists(pngFileSpec))
                            {
                                url = "ftp://ftp.cnc-vendor.example/png/" + newFilename;

                                UploadFileToFTP(pngFileSpec, url);
                            }
                            else
                            {
                                // When no PNG exists, SaveBitmapAs is called and the file is
                                // checked again. If there is still no PNG, only the drawing text
                                // is uploaded.
                                SaveBitmapAs();

                                if (File.Exists(pngFileSpec))
                                {
                                    url = "ftp://ftp.cnc-vendor.example/png/" + newFilename;

                                    UploadFileToFTP(pngFileSpec, url);
                                }
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Downloads an FTP file in binary passive mode to strFileSpec, copying the response 2048
        /// bytes at a time. Errors go only to the console, so a failed download leaves no message
        /// for the user and may leave a partial or empty file behind.
        /// </summary>
        private static void DownloadFileFromFTP(string strFileSpec, string strURL)
        {

            try
            {

                string strUsername = "<ftp-user>";
                string strPassword = "<ftp-password>";

                //Buffer for the download

                int buffLength = 2048;
                // The buffer size caps each Read. A larger buffer means fewer iterations but gives
                // the same result.
                byte[] buff = new byte[buffLength];

                //Create a Request object with the URI info

                FtpWebRequest reqObj = (FtpWebRequest)WebRequest.Create(strURL);

                //Setup the credentials for the link

                reqObj.Credentials = new NetworkCredential(strUsername, strPassword);
                // Binary mode keeps bytes unchanged. Passive mode has the client open the data
                // connection.
                reqObj.UseBinary = true;
                reqObj.UsePassive = true;
                reqObj.KeepAlive = true;

                //Setup the download method for retrieving a file
                reqObj.Method = WebRequestMethods.Ftp.DownloadFile;

                //Setup the Response stream


                FtpWebResponse resObj = (FtpWebResponse)reqObj.GetResponse();

                Stream stream = resObj.GetResponseStream();

                // Create the file that we will write the contents to:
                FileStream outStream = new FileStream(strFileSpec, FileMode.Create);


                // The first read happens before the loop. The loop then writes only the bytesread
                // bytes actually returned, and stops when Read returns 0 at the end of the stream.
                int bytesread = stream.Read(buff, 0, buffLength);

                try
                {
                    while (bytesread > 0)
                    {
                        outStream.Write(buff, 0, bytesread);
                        bytesread = stream.Read(buff, 0, buffLength);

                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }



                // FileMode.Create truncated any existing file when it was opened, so after
                // closing, the local file holds exactly the downloaded bytes.
                outStream.Close();
                stream.Close();
                resObj.Close();

            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Uploads a whole local file to the given FTP URL. The file is read fully into memory and
        /// then written to the request stream. Any failure, such as a missing file or a rejected
        /// login, appears as a message box and is not passed back to the caller.
        /// </summary>
        private static void UploadFileToFTP(string strFileSpec, string ftpurl)
        {
            try
            {
                string strUsername = "<ftp-user>";
                string strPassword = "<ftp-password>";

                string fileUrl = ftpurl;

                // Create the web request to upload the specified file to the FTP site.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(fileUrl);

                // Indicate that we want to upload the file to the FTP site.
                request.Credentials = new NetworkCredential(strUsername, strPassword);
                // KeepAlive leaves the control connection open for reuse. UseBinary sends the
                // bytes unchanged.
                request.KeepAlive = true;
                request.UseBinary = true;
                request.Method = WebRequestMethods.Ftp.UploadFile;

                // Get the file's stream.
                FileStream fileStream = File.OpenRead(strFileSpec);
                // Create a byte array to hold the file's contents.

                byte[] fileBytes = new byte[fileStream.Length];
                // The array is sized to the full file length, so the file is written in one call.
                fileStream.Read(fileBytes, 0, fileBytes.Length);
                fileStream.Close();

                // Copy the file to the request's stream.
                Stream requestStream = request.GetRequestStream();
                // Closing the request stream ends the upload data.
                requestStream.Write(fileBytes, 0, fileBytes.Length);
                requestStream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }




        /// <summary>
        /// Keeps mstrDrawingFileSpec and the filename box in step with the list selection.
        /// </summary>
        private void lstDrawingFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, for example after the list is cleared.
            // In that case the stored file path is left as it was.
            if (lstDrawingFiles.SelectedIndex == -1)
            {
                return;
            }
            // The list shows names without an extension, so ".txt" is appended to rebuild the path
            // in mstrDrawingFilesDir.
            this.mstrDrawingFileSpec = mstrDrawingFilesDir + "\\" + lstDrawingFiles.SelectedItem.ToString() + ".txt";
            txtDrawingFilename.Text = lstDrawingFiles.SelectedItem.ToString();
        }

        /// <summary>
        /// Pressing Enter in the drawing list calls LoadDrawing, passing 0 as its argument.
        /// </summary>
        private void lstDrawingFiles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int i = 0;
                this.LoadDrawing(i);
            }

        }

        /// <summary>
        /// Copies the centre of the current object into the rotate-point boxes.
        /// </summary>
        private void btnSetRotateAtObjCenter_Click(object sender, EventArgs e)
        {
            // With no objects, mintObjCenter has nothing to index, so the boxes are left
            // unchanged.
            if (mintObjectCount == 0)
            {
                return;
            }

            txtRotateAtPointX.Text = this.mintObjCenter[mintObjectIndex].X.ToString();
            txtRotateAtPointY.Text = this.mintObjCenter[mintObjectIndex].Y.ToString();
        }

        private void btnSetRotateToScreenCenter_Click(object sender, EventArgs e)
        {
            // Integer division gives the whole-pixel centre of picDraw. A width of 801 gives 400.
            txtRotateAtPointX.Text = System.Convert.ToInt32(picDraw.Width / 2).ToString();
            txtRotateAtPointY.Text = System.Convert.ToInt32(picDraw.Height / 2).ToString();

        }

        /// <summary>
        /// Shift plus click toggles a diagnostic overlay in label222. It lists the corner,
        /// rectangle and extra point values of the most recently added object, which is index
        /// mintObjectCount - 1. mintShowingObjectPlacement records whether the overlay is shown. A
        /// click without Shift does nothing.
        /// </summary>
        private void lblObjectPlacement_MouseDown(object sender, MouseEventArgs e)
        {
            if (mintShiftKeyDown == 1)
            {
                if (mintShowingObjectPlacement == 0)
                {
                    string strTheItems = "";
                    // At least one object must exist. With mintObjectCount at 0, the index is -1
                    // and the array reads throw.
                    int i = mintObjectCount - 1;
                    strTheItems = strTheItems + "mintObjX1[i] = " + mintObjX1[i].ToString() + "\r\n";
                    strTheItems = strTheItems + "mintObjY1[i] = " + mintObjY1[i].ToString() + "\r\n";
                    strTheItems = strTheItems + "mintObjX2[i] = " + mintObjX2[i].ToString() + "\r\n";
                    strTheItems = strTheItems + "mintObjY2[i] = " + mintObjY2[i].ToString() + "\r\n";
                    strTheItems = strTheItems + "mintObjRect[i].X = " + mintObjRect[i].X.ToString() + "\r\n";
                    strTheItems = strTheItems + "mintObjRect[i].Y = " + mintObjRect[i].Y.ToString() + "\r\n";
                    strTheItems = strTheItems + "mintObjRect[i].Width = " + mintObjRect[i].Width.ToString() + "\r\n";
                    strTheItems = strTheItems + "mintObjRect[i].Height = " + mintObjRect[i].Height.ToString() + "\r\n";
                    strTheItems = strTheItems + "mintObjX3[i] = " + mintObjX3[i].ToString() + "\r\n";
                    strTheItems = strTheItems + "mintObjY3[i] = " + mintObjY3[i].ToString() + "\r\n";
                    strTheItems = strTheItems + "mintObjX4[i] = " + mintObjX4[i].ToString() + "\r\n";
                    strTheItems = strTheItems + "mintObjY4[i] = " + mintObjY4[i].ToString() + "\r\n";

                    label222.Text = strTheItems;
                    label222.Top = pnlDraw.Top;
                    label222.Width = 180;
                    // The overlay is 180 pixels wide and sits 3 pixels inside the right edge of
                    // picDraw. Its top is aligned with pnlDraw.
                    label222.Left = picDraw.Left + picDraw.Width - label222.Width - 3;
                    label222.Height = 275;
                    label222.BackColor = Color.AntiqueWhite;
                    label222.Visible = true;
                    label222.BringToFront();
                    // This flag makes the next Shift-click hide the overlay instead of rebuilding
                    // it.
                    mintShowingObjectPlacement = 1;

                }
                else
                {
                    label222.Visible = false;
                    mintShowingObjectPlacement = 0;
                }
            }
        }

        /// <summary>
        /// A plain click on this label always hides the overlay and resets the toggle, whether or
        /// not Shift is held.
        /// </summary>
        private void lblViewObjectPlacement_MouseDown(object sender, MouseEventArgs e)
        {
            label222.Visible = false;
            mintShowingObjectPlacement = 0;
        }

        /// <summary>
        /// Mirror mode and the X/Y flips exclude each other. Turning mirror on clears both flips
        /// and sets a rotation of 35 degrees. Turning it off resets the rotation to 0.
        /// </summary>
        private void chkMirror_CheckedChanged(object sender, EventArgs e)
        {

            if (chkMirror.Checked)
            {
                chkFlipX.Checked = false;
                chkFlipY.Checked = false;
                // Refresh repaints the box at once, instead of waiting for the next paint cycle.
                txtObjRotateDegrees.Text = "35";
                txtObjRotateDegrees.Refresh();
            }
            else
            {
                txtObjRotateDegrees.Text = "0";
                txtObjRotateDegrees.Refresh();
            }
        }

        /// <summary>
        /// Turning on the X flip while mirror is on cancels mirror mode. Unchecking chkMirror also
        /// fires chkMirror_CheckedChanged, which sets the rotation back to 0 again.
        /// </summary>
        private void chkFlipX_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFlipX.Checked && chkMirror.Checked)
            {
                txtObjRotateDegrees.Text = "0";
                txtObjRotateDegrees.Refresh();
                chkMirror.Checked = false;
            }

        }

        /// <summary>
        /// Same rule as the X flip: a Y flip and mirror mode cannot both stay checked.
        /// </summary>
        private void chkFlipY_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFlipY.Checked && chkMirror.Checked)
            {
                txtObjRotateDegrees.Text = "0";
                txtObjRotateDegrees.Refresh();
                chkMirror.Checked = false;
            }
        }

        /// <summary>
        /// Treats picSetZeroButtons as a grid of four rows (axes X, Y, Z, A or E) and two columns.
        /// The left column only fills txtCommand with a command that sets the axis to its current
        /// meter value. The right column builds a command that zeroes the axis and sends it, then
        /// asks for a fresh position.
        /// </summary>
        private void picSetZeroButtons_MouseDown(object sender, MouseEventArgs e)
        {
            int intHeightCuttofOff = 4;
            int intWidthCuttoffOff = 2;

            // Row height is Height/4 and column width is Width/2, both using integer division. A
            // box less than 4 pixels high gives a zero row height, and the division below throws.
            int strX_HalfHeight =
                System.Convert.ToInt32(Math.Truncate(Convert.ToDouble(picSetZeroButtons.Height / intHeightCuttofOff)));

            int strX_HalfWidth =
                System.Convert.ToInt32(Math.Truncate(Convert.ToDouble(picSetZeroButtons.Width / intWidthCuttoffOff)));

            // Click coordinates become grid indices. With a height of 120 (rows of 30), e.Y = 75
            // gives row 2, which is Z.
            int ind1 = System.Convert.ToInt32(Math.Truncate(Convert.ToDouble(e.Y / strX_HalfHeight)));
            int ind2 = System.Convert.ToInt32(Math.Truncate(Convert.ToDouble(e.X / strX_HalfWidth)));
            string[] strAxisArray = new string[4] { "X", "Y", "Z", "A" };
            // Clamping keeps the bottom pixel row, which can give index 4 when the height is not a
            // multiple of 4, on the A/E axis. There is no column clamp: any column index of 1 or
            // more takes the zeroing branch.
            ind1 = Math.Min(ind1, strAxisArray.Length - 1);
            // With mintFirmware 1, the fourth axis is named E instead of A.
            if (mintFirmware == 1)
            {
                strAxisArray[3] = "E";
            }

            // Current values of the four meters. Row ind1 selects which value the left column
            // writes.
            double[] dblAxisArray = new double[4] { mdblX, mdblY, mdblZ, mdblA };

            if (ind2 == 0)
            {
                if (mintFirmware == 0)
                {
                    // Firmware 0 uses G10 L20 with the work-offset slot in use, which sets the
                    // offset so the current position reads as the given value. For example, slot 1
                    // on Y at 12.5 gives "G10 L20 P1 Y12.5". This branch only fills the box and
                    // does not send.
                    txtCommand.Text = "G10 L20 P"
                        + mintWPOSSlotInUse.ToString()
                        + " "
                        + strAxisArray[ind1]
                        + dblAxisArray[ind1].ToString();
                }
                else if (mintFirmware == 1)
                {
                    // Firmware 1 uses G92 with the axis value, for example "G92 Z3.2".
                    txtCommand.Text = "G92 " + strAxisArray[ind1] + dblAxisArray[ind1].ToString();
                }
            }
            else
            {
                // The right column writes 0 instead of the meter value. For slot 1 on X, this
                // gives "G10 L20 P1 X0" or "G92 X0".
                if (mintFirmware == 0)
                {
                    txtCommand.Text = "G10 L20 P"
                        + mintWPOSSlotInUse.ToString()
                        + " "
                        + strAxisArray[ind1]
                        + "0";
                }
                else if (mintFirmware == 1)
                {
                    txtCommand.Text = "G92 " + strAxisArray[ind1] + "0";
                }
                // The zeroing command is sent first. Only after it is sent is the position request
                // sent, with mintRequestedPositionManually set.
                ProcessGCodeCommandThenSend(txtCommand.Text);
                wait(20); //dont know if necessary
                this.mintRequestedPositionManually = 1;
                this.ProcessGCodeCommandThenSend(mstrQMark);
            }
        }

        /// <summary>
        /// Splits picStartFeedHoldReset into three rows. The top row sends "~", the middle row
        /// sends "!", and the bottom row sends character 24. Each row updates the feed-hold state
        /// and glow timer and redraws the image. With a width divisor of 1, the column index plays
        /// no part.
        /// </summary>
        private void picStartFeedHoldReset_MouseDown(object sender, MouseEventArgs e)
        {
            int intHeightCutoff = 3;
            int intWidthCutOff = 1;

            // Row height is Height/3 using integer division. With a height of 100 (rows of 33), a
            // click at e.Y = 99 gives index 3, which matches no branch, so that click does
            // nothing.
            int strX_HalfHeight =
                System.Convert.ToInt32(Math.Truncate(
                    Convert.ToDouble(picStartFeedHoldReset.Height / intHeightCutoff)));
            int strX_HalfWidth =
                System.Convert.ToInt32(Math.Truncate(
                    Convert.ToDouble(picStartFeedHoldReset.Width / intWidthCutOff)));

            int intHeightIndex = System.Convert.ToInt32(Math.Truncate
                (Convert.ToDouble(e.Y / strX_HalfHeight)));
            int intWidthIndex = System.Convert.ToInt32(Math.Truncate
                (Convert.ToDouble(e.X / strX_HalfWidth)));

            // The top row clears the feed hold, stops the glow timer and resets the red colour
            // values.
            if (intHeightIndex == 0)
            {
                string strSend = "~";
                ProcessGCodeCommandThenSend(strSend);
                mintFeedHoldOn = 0;
                this.tmrGlowButton.Enabled = false;
                mintRedForeColorDirNeg = 0;
                this.mintRedForeColorbtnFeedHold = 0;
                this.DrawStartFeedHoldReset(picStartFeedHoldReset, 5, 0, 0, 3, 1);
                return;
            }
            else if (intHeightIndex == 1)
            {
                // The middle row first clears mintQMarkSentAfterPauseOrFeedHold. It then sends
                // "!", marks the feed hold as on, and starts tmrGlowButton with the red value set
                // to 160.
                mintQMarkSentAfterPauseOrFeedHold = 0;
                string strSend = "!";
                ProcessGCodeCommandThenSend(strSend);

                mintFeedHoldOn = 1;
                this.tmrGlowButton.Enabled = true;
                mintRedForeColorDirNeg = 0;
                this.mintRedForeColorbtnFeedHold = 160;
                this.DrawStartFeedHoldReset(picStartFeedHoldReset, 5, 1, 0, 3, 1);
                return;
            }
            else if (intHeightIndex == 2)
            {
                mintCancel = 0;
                mintPause = 0;
                mintRunningGCode = 0;
                // Character 24 (Ctrl-X) is sent after mintCancel, mintPause and mintRunningGCode
                // are all cleared. The running-job flags therefore already read as idle when the
                // byte goes out.
                string strSend = Convert.ToString((char)24);
                ProcessGCodeCommandThenSend(strSend);
                mintFeedHoldOn = 0;
                this.tmrGlowButton.Enabled = false;
                mintRedForeColorDirNeg = 0;
                this.mintRedForeColorbtnFeedHold = 0;
                this.DrawStartFeedHoldReset(picStartFeedHoldReset, 5, 2, 0, 3, 1);
                return;
            }
        }

        /// <summary>
        /// Returns the first GDI+ image encoder whose MIME type matches exactly, for example
        /// "image/png". Returns null when no installed encoder matches, so callers must handle null
        /// before passing it to Image.Save.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            // This is a linear scan over the installed encoders, and the first match wins.
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }





    }
}
