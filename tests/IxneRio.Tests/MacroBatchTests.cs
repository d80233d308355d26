using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using static IxneRio.Tests.GCodeRunTests;

namespace IxneRio.Tests
{
    /// <summary>
    /// Macros, probing and batch jobs against the controller stand-in. The stand-in's work
    /// offsets start at zero; the probe tests put them back there, the batch tests put the work
    /// zero back where it was.
    /// </summary>
    public class MacroBatchTests
    {
        static double Meter(string strLabel)
        {
            return double.Parse(App.Get<Label>(strLabel).Text, CultureInfo.InvariantCulture);
        }

        /// <summary>Waits until the meters read X, Y and Z with the machine idle and no run going.</summary>
        static bool WaitForMeters(string strX, string strY, string strZ)
        {
            return App.WaitFor(() => App.Get<Label>("lblXPos").Text == strX && App.Get<Label>("lblYPos").Text == strY && App.Get<Label>("lblZPos").Text == strZ
                && App.Get<string>("mstrGRBLStatus") == "Idle" && App.Get<int>("mintRunningGCode") == 0, 30000);
        }

        static void MoveTo(string strX, string strY, string strZ)
        {
            Type("G0 X" + strX + " Y" + strY + " Z" + strZ);
            WaitForMeters(strX, strY, strZ);
        }

        static string[] BatchBoxes()
        {
            return App.Do(() => new[] { "txtBatchCount", "txtBatchJobRows", "txtBatchJobCols", "txtBatchJobWidth", "txtBatchJobHeight" }.Select(s => App.Get<TextBox>(s).Text).ToArray());
        }

        static void SetBatchBoxes(params string[] strarrValues)
        {
            string[] strarrBoxes = { "txtBatchCount", "txtBatchJobRows", "txtBatchJobCols", "txtBatchJobWidth", "txtBatchJobHeight" };
            App.Do(() => { for (int i = 0; i < 5; i++) { App.Get<TextBox>(strarrBoxes[i]).Text = strarrValues[i]; } });
        }

        [Fact]
        public void BatchPanelSavesAndReopensItsSettings()
        {
            string strFile = DataDir + "BatchJobs/BatchJob.txt";
            string strSaved = File.Exists(strFile) ? File.ReadAllText(strFile) : null;
            string[] strarrBoxes = BatchBoxes();
            try
            {
                App.Call("picBatchJobPanelOnOff_Click", null, EventArgs.Empty);
                Assert.True(App.Get<Panel>("pnlBatchJob").Visible);
                SetBatchBoxes("4", "2", "2", "25", "35");
                App.Call("picSaveBatchJob_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "Batch Count = 4", "Rows = 2", "Columns = 2", "X Spacing = 25", "Y Spacing = 35" }, File.ReadAllLines(strFile));
                App.Call("picBatchJobPanelOnOff_Click", null, EventArgs.Empty);
                Assert.False(App.Get<Panel>("pnlBatchJob").Visible);

                SetBatchBoxes("1", "1", "1", "1", "1");
                App.Call("picBatchJobPanelOnOff_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "4", "2", "2", "25", "35" }, BatchBoxes());
            }
            finally
            {
                App.Call("picCloseBatchJoblPanel_Click", null, EventArgs.Empty);
                SetBatchBoxes(strarrBoxes);
                if (strSaved == null) { File.Delete(strFile); } else { File.WriteAllText(strFile, strSaved); }
            }
        }
    }
}
