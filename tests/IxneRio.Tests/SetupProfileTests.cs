/*
 * Tests the setup and machine-profile dialogs and the files they write. Each test chooses a menu
 * item as a user would, fills the dialog's private controls through reflection, and then calls the
 * main window's load methods to check what a later start would read. KeptFiles saves each file's
 * text, or notes that it is missing, before the test, and on dispose writes it back or deletes it,
 * so saved changes do not reach the next test. Restart replays the load sequence, and tests call
 * it again in finally so the window matches the restored files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxneRio;
using Xunit;

namespace IxneRio.Tests
{
    public class SetupProfileTests
    {
        /// <summary>
        /// Public and private instance members are both searched, so the private handlers and
        /// controls of the forms can be reached.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Chooses the menu item as the user does. Once its dialog shows, fill sets its controls
        /// and clicks its button; the menu branch then goes on after the dialog closes.
        /// </summary>
        internal static void ChooseMenuItem<T>(string strItem, Action<T> fill) where T : Form
        {
            App.Do(() =>
            {
                // The timer is started before the menu handler is invoked, because that handler
                // does not return while its dialog is open. Its 50 ms ticks keep polling until a
                // visible form of type T exists; then the timer stops itself and hands the dialog
                // to fill.
                Timer tmrDialog = new Timer();
                tmrDialog.Interval = 50;
                tmrDialog.Tick += (s, e) =>
                {
                    T frmDialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                    if (frmDialog == null || !frmDialog.Visible) { return; }
                    tmrDialog.Stop();
                    fill(frmDialog);
                };
                tmrDialog.Start();
                // The handler gets a new menu item that carries only the text, so it picks its
                // branch by that text.
                typeof(frmMain).GetMethod("MenuItem_Click", Any).Invoke(App.Main, new object[] { new ToolStripMenuItem(strItem), EventArgs.Empty });
                // The timer is disposed only after Invoke returns, that is once the dialog has
                // closed and the menu branch has finished.
                tmrDialog.Dispose();
            });
        }

        internal static T Field<T>(Form frmForm, string strName)
        {
            // A field name that does not exist gives a null FieldInfo, so the call throws a
            // NullReferenceException.
            return (T)frmForm.GetType().GetField(strName, Any).GetValue(frmForm);
        }

        internal static void Click(Form frmForm, string strHandler)
        {
            // The handler is called with a null sender and empty event arguments, the same way
            // App.Call calls the window's handlers.
            frmForm.GetType().GetMethod(strHandler, Any).Invoke(frmForm, new object[] { null, EventArgs.Empty });
        }

        internal static string Text(string strControl)
        {
            return App.Do(() => App.Get<Control>(strControl).Text);
        }

        /// <summary>
        /// Keeps the files as they are (or their absence) and puts them back when disposed.
        /// </summary>
        internal sealed class KeptFiles : IDisposable
        {
            Dictionary<string, string> mdicFiles = new Dictionary<string, string>();

            public KeptFiles(params string[] strarrFileSpecs)
            {
                foreach (string strFileSpec in strarrFileSpecs)
                {
                    // A null value marks a file that did not exist; the same path given twice
                    // keeps a single entry.
                    mdicFiles[strFileSpec] = File.Exists(strFileSpec) ? File.ReadAllText(strFileSpec) : null;
                }
            }

            public void Dispose()
            {
                foreach (KeyValuePair<string, string> kvpFile in mdicFiles)
                {
                    // A file that was missing before is deleted, so a file the test created does
                    // not remain.
                    if (kvpFile.Value == null) { File.Delete(kvpFile.Key); }
                    else { File.WriteAllText(kvpFile.Key, kvpFile.Value); }
                }
            }
        }

        /// <summary>What the next start reads: the setup data, the G-code folder, the profile.</summary>
        static void Restart()
        {
            App.Call("LoadSettings");
            App.Call("GetGCodeFilesDir");
            // The count is reset so that LoadMachineProfile fills mstrarrGRBLSettings from its
            // first slot, not after lines from an earlier load.
            App.Set("mintGRBLSettingsCount", 0);
            App.Call("LoadMachineProfile");
        }

        static KeptFiles KeepSetupFiles(params string[] strarrMore)
        {
            // The four paths are read from the window's fields when the call is made, and any
            // extra paths are added to them.
            return new KeptFiles(new[] { "mstrSetupDataFileSpec", "mstrMachineProfileFileSpec", "mstrGCodeFilesDirectoriesFileSpec",
                "mstrTempGCodeSettingsFileSpec" }.Select(s => App.Get<string>(s)).Concat(strarrMore).ToArray());
        }

        /// <summary>Types $$ and waits for the settings list the program gathers.</summary>
        static string[] GetControllerSettings()
        {
            GCodeRunTests.Type("$$");
            // The wait ends when the program stops requesting settings; null entries are the
            // unused slots of mstrGRBLSettingsRecd and are dropped.
            Assert.True(App.WaitFor(() => App.Get<int>("mintSendRequestForGRBLSettings") == 0));
            return App.Get<string[]>("mstrGRBLSettingsRecd").Where(s => s != null).ToArray();
        }

        [Fact]
        public void SetupFolderChoiceRefreshesTheGCodeListAndSurvivesARestart()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "IxneRioSetupTest");
            Directory.CreateDirectory(strDir);
            // The folder holds one known file, so the refreshed G-code list can be checked for
            // Other.ngc.
            File.WriteAllText(Path.Combine(strDir, "Other.ngc"), "G0 X1\r\n");
            try
            {
                using (KeepSetupFiles())
                {
                    ChooseMenuItem<frmSetup>("Setup", frmSetupDialog =>
                    {
                        Field<TextBox[]>(frmSetupDialog, "txtarrGCodeFilesDir")[0].Text = strDir;
                        Field<ComboBox[]>(frmSetupDialog, "cboarrGCodeFilesDir")[0].SelectedIndex = 1;
                        Field<CheckBox>(frmSetupDialog, "chkShowNitroPanel").Checked = true;
                        Click(frmSetupDialog, "btnSaveSetup_Click");
                    });
                    Assert.True(App.Do(() => App.Get<ListBox>("lstGCodeFiles").Items.Contains("Other.ngc")));
                    Assert.True(App.Do(() => App.Get<PictureBox>("picNitro").Visible));

                    // Reloading from the files just saved shows that the folder and the Nitro
                    // panel choice reach the next start.
                    Restart();
                    Assert.Equal(strDir, App.Get<string>("mstrGCodeFilesDir"));
                    Assert.Equal(1, App.Get<int>("mintShowNitroPanel"));
                }
            }
            finally
            {
                // The folder is deleted, the Nitro panel hidden, and the window reloaded from the
                // restored files before the G-code list is refreshed.
                Directory.Delete(strDir, true);
                App.Do(() => App.Get<PictureBox>("picNitro").Visible = false);
                Restart();
                App.Call("RefreshGCodeFileList");
            }
        }

        [Fact]
        public void MachineProfileAppliedSendsItsSettingsAndSizesTheBed()
        {
            Controller.Connect();
            // The user waits for the start-up commands to be answered.
            Assert.True(App.WaitFor(() => App.Get<int>("mintSendStartUpCommands") == 0 && App.Get<string>("mstrGRBLVersion") != ""));
            string[] strarrSettings = GetControllerSettings();
            try
            {
                using (KeepSetupFiles())
                {
                    ChooseMenuItem<frmMachineProfiles>("Machine Profile Settings", frmProfiles =>
                    {
                        Field<TextBox>(frmProfiles, "txtBedWidth").Text = "432";
                        Field<TextBox>(frmProfiles, "txtBedHeight").Text = "321";
                        // No work offsets, so the controller's stay as they are.
                        Field<TextBox>(frmProfiles, "txtG54ThruG59Settings").Text = "";
                        // The controller's whole list, with $110 changed.
                        Field<TextBox>(frmProfiles, "txtGRBLSettings").Text = string.Join("\r\n", strarrSettings.Select(s => s.StartsWith("$110=") ? "$110=2345.000" : s));
                        Click(frmProfiles, "btnApplyMachineProfile_Click");
                    });
                    Assert.Equal("432", Text("txtDrawPanelWidth"));
                    Assert.Equal("321", Text("txtDrawPanelHeight"));
                    Assert.True(App.WaitFor(() => App.Get<int>("mintSendListOfGRBLSettingsMode") == 0));
                    // Controller.Log records each line sent with its reply, so this checks that
                    // the last setting sent was answered with ok.
                    Assert.Contains(Controller.Log, s => s.StartsWith("> '" + strarrSettings.Last() + "'  < 'ok"));
                    Assert.Contains("$110=2345.000", GetControllerSettings());
                }
            }
            finally
            {
                // The original $110 line is typed back; the WaitFor below has a condition that is
                // never true, so it only pauses 300 ms before the reload.
                GCodeRunTests.Type(strarrSettings.First(s => s.StartsWith("$110=")));
                App.WaitFor(() => false, 300);
                Restart();
            }
        }

        [Fact]
        public void SaveCNCSettingsKeepsTheFeedRateForTheNextStart()
        {
            try
            {
                using (KeepSetupFiles())
                {
                    string strFeedRate = Text("txtAdjustedFeedRate");
                    App.Do(() => App.Get<TextBox>("txtAdjustedFeedRate").Text = "555");
                    App.Call("picSaveCNCSetings_MouseDown", null, App.Click(10, 10));
                    // The box is set back to the old text, so only the saved file can bring 555
                    // back after the reload.
                    App.Do(() => App.Get<TextBox>("txtAdjustedFeedRate").Text = strFeedRate);
                    Restart();
                    Assert.Equal("555", Text("txtAdjustedFeedRate"));
                }
            }
            finally
            {
                Restart();
            }
        }

        [Fact]
        public void CameraAddedInSetupIsInTheCameraListsAfterAStart()
        {
            ComboBox cboCVCamera = App.Get<ComboBox>("cboCVSettingsCamera");
            try
            {
                using (new KeptFiles(App.Get<string>("mstrCameraSettingsFileSpec"), App.Get<string>("mstrComputerVisionSettingsFileSpec")))
                {
                    ChooseMenuItem<frmSetup>("Setup", frmSetupDialog =>
                    {
                        Field<TextBox>(frmSetupDialog, "txtCameraName").Text = "Bench cam";
                        Field<ComboBox>(frmSetupDialog, "cboCameraDevice").SelectedIndex = 0;
                        Click(frmSetupDialog, "btnAddCamera_Click");
                        Click(frmSetupDialog, "btnSaveSetup_Click");
                    });
                    // What the start reads of the cameras (frmMain.FormLoad.cs).
                    App.Do(() => cboCVCamera.Items.Clear());
                    foreach (string strLoad in new[] { "LoadCameras", "LoadCameraScenesPanel", "LoadCameraCVSettingsPanel", "LoadDrillAndHoleCenters" })
                    {
                        App.Call(strLoad);
                    }
                    // The test expects two cameras already set up, so the added camera is the
                    // third, at index 2, both in the combo box and in mstrCVCameraName.
                    Assert.Equal(3, App.Get<int>("mintCameraCount"));
                    Assert.Equal("Bench cam", App.Do(() => cboCVCamera.Items[2].ToString()));
                    Assert.Equal("Bench cam", App.Get<string[]>("mstrCVCameraName")[2]);
                }
            }
            finally
            {
                // The combo box is emptied and refilled from the restored camera files.
                App.Do(() => cboCVCamera.Items.Clear());
                App.Call("LoadCameras");
                App.Call("LoadCameraScenesPanel");
                App.Call("LoadCameraCVSettingsPanel");
            }
        }

        [Fact]
        public void MachineProfileWithATypoIsRefusedAndNotSaved()
        {
            string strProfile = File.ReadAllText(App.Get<string>("mstrMachineProfileFileSpec"));
            // The profile form is shown modeless, so the watcher closes only the message box.
            List<string> lstMessages = Modal.Run(() =>
            {
                frmMachineProfiles frmProfiles = new frmMachineProfiles();
                frmProfiles.Show();
                // "30O" ends in a letter instead of a digit, so the width does not parse and the
                // profile is refused with one message.
                Field<TextBox>(frmProfiles, "txtBedWidth").Text = "30O";
                Click(frmProfiles, "btnApplyMachineProfile_Click");
                frmProfiles.Close();
            });
            Assert.Equal(new[] { "Bed Width is invalid" }, lstMessages);
            // The profile file is unchanged and the apply flag stays 0, so nothing was saved or
            // sent.
            Assert.Equal(strProfile, File.ReadAllText(App.Get<string>("mstrMachineProfileFileSpec")));
            Assert.Equal(0, App.Get<int>("mintApplyMachineProfileSettings"));
        }

        [Fact]
        public void MachineProfileSavedUnderANewNameIsListedAndLoadsBackTheSame()
        {
            string strName = "Test Round Trip";
            bool blnListed = false;
            try
            {
                // The new profile's file is kept as missing, so disposing deletes it.
                using (KeepSetupFiles(App.Get<string>("mstrMachineProfileDir") + "\\" + strName + ".txt"))
                {
                    ChooseMenuItem<frmMachineProfiles>("Machine Profile Settings", frmProfiles =>
                    {
                        Field<TextBox>(frmProfiles, "txtMachineProfileName").Text = strName;
                        Field<TextBox>(frmProfiles, "txtBedWidth").Text = "432";
                        Field<TextBox>(frmProfiles, "txtBedHeight").Text = "321";
                        Field<TextBox>(frmProfiles, "txtSpindleSpeed").Text = "9000";
                        Field<TextBox>(frmProfiles, "txtG54ThruG59Settings").Text = "G10 L2 P1 X1 Y2 Z3\r\n\r\n";
                        // The leading space and the missing final line break are cleaned up when
                        // the profile is saved; the saved text reads back as "G21\r\nG91\r\n".
                        Field<TextBox>(frmProfiles, "txtGCodeStartUpCommands").Text = " G21\r\nG91";
                        Field<TextBox>(frmProfiles, "txtGRBLSettings").Text = "$110=2345.000\r\n$132=200.000\r\n";
                        Click(frmProfiles, "btnSaveMachineProfile_Click");
                        // Saving lists the profile and selects it, which reads it back from its file.
                        blnListed = Field<ListBox>(frmProfiles, "lstMachineProfiles").SelectedItem as string == strName
                            && Field<TextBox>(frmProfiles, "txtGCodeStartUpCommands").Text == "G21\r\nG91\r\n";
                        frmProfiles.Close();
                    });
                    Assert.True(blnListed);
                    // Safe Z is read here because the profile does not set it, and it must keep
                    // this value after the load.
                    string strSafeZ = Text("txtSafeZ");

                    App.Set("mstrMachineProfileName", strName);
                    App.Set("mintGRBLSettingsCount", 0);
                    App.Call("LoadMachineProfile");
                    Assert.Equal(new[] { "432", "321", "9000", strSafeZ }, new[] { "txtDrawPanelWidth", "txtDrawPanelHeight", "txtSpindleSpeed", "txtSafeZ" }.Select(Text));
                    // The blank line after the work-offset command is not kept.
                    Assert.Equal("G10 L2 P1 X1 Y2 Z3\r\n", App.Get<string>("mstrG54Thru59Settings"));
                    // The loaded list holds the work offsets first, then the start-up commands,
                    // then the controller settings.
                    Assert.Equal(new[] { "G10 L2 P1 X1 Y2 Z3", "G21", "G91", "$110=2345.000", "$132=200.000" }, App.Get<string[]>("mstrarrGRBLSettings").Take(App.Get<int>("mintGRBLSettingsCount")));
                }
            }
            finally
            {
                Restart();
            }
        }
    }
}
