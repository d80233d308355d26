/*
 * Checks the main window's licence handling. With no licence file, the licensed button and menu
 * item answer with a message, and an unreadable file leaves level "0". Activation goes through a
 * proxy to a local listener and is refused, and the encryption pair gives the text back only with
 * the right password and IV. Modal runs an action on the window thread while a timer records and
 * closes the dialogs it opens, and Menu clicks a main-menu item by its text. The tests share one
 * fixed licence path and must leave no file there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Encrypt_a_string;
using Xunit;

namespace IxneRio.Tests
{
    public class LicenseTests
    {
        /// <summary>
        /// Tests that write this path delete the file in finally, so the others still find it
        /// missing.
        /// </summary>
        const string LicenseFile = "/usr/share/IxneRio/Licenses/License.lic";

        [Fact]
        public void FreeVersionRefusesTheLicensedJobs()
        {
            // Precondition: with no licence file, the window runs at level "0" with an empty ID.
            Assert.False(File.Exists(LicenseFile));
            Assert.Equal("0", App.Get<string>("mstrLicenseLevel"));
            Assert.Equal("", App.Get<string>("mstrLicenseID"));

            // Modal.Run returns each message box's text in the order the boxes opened.
            List<string> lstMessages = Modal.Run(() => App.Call("btnGenerateGCode_Click", null, EventArgs.Empty));
            Assert.Equal(new[] { "You must puchase a license and activate it first." }, lstMessages);

            // The command box text is saved here and put back after the menu pick.
            string strCommand = App.Do(() => App.Get<TextBox>("txtCommand").Text);
            lstMessages = Modal.Run(() => Modal.Menu("Real-Time Draw to GCode Run Mode"));
            App.Do(() => App.Get<TextBox>("txtCommand").Text = strCommand);
            Assert.Equal(new[] { "To access this feature, please upgrade your license." }, lstMessages);
        }

        [Fact]
        public void UnreadableLicenceFileLeavesTheFreeVersion()
        {
            // Two lines that are neither a Base64 IV nor cipher text; the check must show one
            // message and keep the free level.
            File.WriteAllText(LicenseFile, "not an IV\r\nnot a licence\r\n");
            try
            {
                List<string> lstMessages = Modal.Run(() => App.Call("CheckForLicense"));
                Assert.Single(lstMessages);
                Assert.Equal("0", App.Get<string>("mstrLicenseLevel"));
                Assert.Equal("", App.Get<string>("mstrLicenseID"));
            }
            finally
            {
                File.Delete(LicenseFile);
            }
        }

        [Fact]
        public void ActivationAsksForTheEmailAndIsRefusedWithoutTheServer()
        {
            // The vendor's server is pointed at a listener on this machine that takes the request
            // and hangs up, so nothing leaves the machine.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port, read back from LocalEndpoint for the proxy.
            listener.Start();
            List<string> lstRequests = new List<string>();
            Thread thrServer = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            // Keeps only the request line; disposing the client closes the
                            // connection with no reply.
                            lock (lstRequests) { lstRequests.Add(new StreamReader(client.GetStream()).ReadLine()); }
                        }
                    }
                }
                catch (SocketException) { }
            });
            // A background thread cannot keep the process alive while it is blocked in
            // AcceptTcpClient; Stop in finally makes the accept throw SocketException, which ends
            // the loop.
            thrServer.IsBackground = true;
            thrServer.Start();
            IWebProxy proxyBefore = WebRequest.DefaultWebProxy;
            // Through a proxy the request line carries the full URL, so the listener sees the
            // address the window asked for.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            try
            {
                // The input box is answered with the given address, and its title is the list's
                // first entry.
                List<string> lstMessages = Modal.Run(() => Modal.Menu("Activate License"), "user@example.com");

                Assert.Equal("Enter Your Paypal Email Address", lstMessages[0]);
                Assert.Equal("No response from Server.", lstMessages.Last());
                lock (lstRequests) { Assert.StartsWith("GET http://www.cnc-vendor.example/ActivateLicense.asp?V=", lstRequests[0]); }
                Assert.Equal("", App.Get<string>("mstrLicenseID"));
                Assert.Equal("0", App.Get<string>("mstrLicenseLevel"));
                Assert.False(File.Exists(LicenseFile));
            }
            finally
            {
                // Restores the proxy so later web requests are not routed to the stopped listener.
                WebRequest.DefaultWebProxy = proxyBefore;
                listener.Stop();
            }
        }

        [Fact]
        public void EncryptedTextComesBackOnlyWithItsPasswordAndIV()
        {
            string strText = "LicenseID: 12\r\nLicenseLevel: 0\r\nMACAddress: 02:FC:00:00:00:01\r\n";
            // Rc2 with a password; the encryptor makes its own IV, which is read back after
            // encrypting.
            Encryptor encryptor = new Encryptor(EncryptionAlgorithm.Rc2, "password one");
            string strCipher = encryptor.Encrypt(strText);
            string strIV = Convert.ToBase64String(encryptor.IV);
            // The files hold the IV on one line and the cipher text on the next.
            Assert.DoesNotContain("\n", strCipher);
            // The same IV and password give the text back.
            Assert.Equal(strText, Decrypt(strIV, strCipher, "password one"));

            // With the wrong password the result is either different text or null when decryption
            // throws.
            Assert.NotEqual(strText, Decrypt(strIV, strCipher, "password two"));
            // Uses the IV of a new encryptor with the same password, so only the IV is wrong.
            Assert.NotEqual(strText, Decrypt(Convert.ToBase64String(new Encryptor(EncryptionAlgorithm.Rc2, "password one").IV), strCipher, "password one"));
        }

        static string Decrypt(string strIV, string strCipher, string strPassword)
        {
            try
            {
                // Any failure, such as bad Base64 or bad padding, becomes null, which
                // Assert.NotEqual counts as a mismatch.
                return new Decryptor(EncryptionAlgorithm.Rc2, Convert.FromBase64String(strIV)).Decrypt(strCipher, strPassword);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Runs a job on the window's thread while a timer on that thread (it ticks inside modal boxes
    /// and wait loops too) notes and closes each message box, answers each input box with the
    /// given text (its title is noted) and calls the hook. Menu picks an item of the main menu.
    /// </summary>
    static class Modal
    {
        /// <summary>
        /// Returns the message texts and input box titles in the order the timer met them.
        /// </summary>
        public static List<string> Run(Action action, string strAnswer = null, Action hook = null)
        {
            List<string> lstMessages = new List<string>();
            // Each dialog is handled once, so a box still closing is not noted again on the next
            // tick.
            HashSet<Form> hsAnswered = new HashSet<Form>();
            App.Do(() =>
            {
                // A Windows Forms timer ticks on the window thread every 50 ms, and it still ticks
                // inside modal loops because they pump messages.
                System.Windows.Forms.Timer tmrWatch = new System.Windows.Forms.Timer { Interval = 50 };
                tmrWatch.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // Skips the main window and modeless forms.
                        if (form == App.Main || !form.Modal || !hsAnswered.Add(form))
                        {
                            continue;
                        }
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            // Mono's MessageBoxForm keeps its text in the private field
                            // msgbox_text, read here by reflection.
                            lstMessages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                            form.Close();
                        }
                        else
                        {
                            lstMessages.Add(form.Text);
                            // Any other modal form is taken as an input box: its first TextBox
                            // gets the answer and OK closes it.
                            form.Controls.OfType<TextBox>().First().Text = strAnswer;
                            form.DialogResult = DialogResult.OK;
                        }
                    }
                    // The hook runs on every tick, whether or not a dialog was found.
                    hook?.Invoke();
                };
                tmrWatch.Start();
                try
                {
                    action();
                }
                finally
                {
                    // Stopped in finally so a throwing action leaves no timer answering later
                    // dialogs.
                    tmrWatch.Stop();
                    tmrWatch.Dispose();
                }
            });
            return lstMessages;
        }

        public static void Menu(string strItem)
        {
            // Opening the menu adds a ToolStrip to the main window's controls, and the last one is
            // taken as that menu.
            App.Call("picMenu_Click", null, EventArgs.Empty);
            App.Do(() =>
            {
                ToolStrip toolStrip = App.Main.Controls.OfType<ToolStrip>().Last();
                ToolStripMenuItem itemMenu = (ToolStripMenuItem)toolStrip.Items[0];
                ToolStripItem item = itemMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == strItem);
                // The drop-down is hidden and the strip removed before the click, so the strip
                // does not stay on the form while the item's dialog runs.
                itemMenu.HideDropDown();
                App.Main.Controls.Remove(toolStrip);
                item.PerformClick();
                // Disposed only after the click, because the clicked item belongs to this strip.
                toolStrip.Dispose();
            });
        }
    }
}
