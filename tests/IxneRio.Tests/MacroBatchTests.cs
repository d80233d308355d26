using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static IxneRio.Tests.GCodeRunTests;

namespace IxneRio.Tests
{
    /// <summary>
    /// The batch job panel: what it saves and shows again.
    /// </summary>
    public class MacroBatchTests
    {
        static readonly string[] mstrarrBatchBoxes = { "txtBatchCount", "txtBatchJobRows", "txtBatchJobCols", "txtBatchJobWidth", "txtBatchJobHeight" };

        static string[] BatchBoxes()
        {
            return App.Do(() => mstrarrBatchBoxes.Select(s => App.Get<TextBox>(s).Text).ToArray());
        }

        static void SetBatchBoxes(params string[] strarrValues)
        {
            App.Do(() => { for (int i = 0; i < 5; i++) { App.Get<TextBox>(mstrarrBatchBoxes[i]).Text = strarrValues[i]; } });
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
