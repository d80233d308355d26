using System;
using System.Windows.Forms;
using Xunit;

namespace IxneRio.Tests
{
    public class SerialTests
    {
        [Fact]
        public void TypedMoveReachesTheControllerAndTheMeters()
        {
            Controller.Connect();
            GCodeRunTests.Type("G0 X10 Y5");
            Assert.True(App.WaitFor(() => App.Get<Label>("lblXPos").Text.StartsWith("10.0") && App.Get<Label>("lblYPos").Text.StartsWith("5.0")));
        }

        static string X() { return App.Get<Label>("lblXPos").Text; }

        [Fact]
        public void StatusReportsOfBothFormsFillTheMeters()
        {
            App.Do(() =>
            {
                int intMax = App.Get<int>("mintGRBLMaxBufferCount");
                object[] args = { "<Run|WPos:1.500,-0.000,3.250|Bf:12,128|FS:500,0>", 0 };
                App.Call("GetXYZABufferCountAndUpdateMetersv1pt1", args);
                Assert.Equal(1, args[1]);
                Assert.Equal(new[] { "1.500", "0.000", "3.250" }, new[] { App.Get<string>("mstrMPosX"), App.Get<string>("mstrMPosY"), App.Get<string>("mstrMPosZ") });
                Assert.Equal(intMax - 12, App.Get<int>("mintGRBLBufferCount"));
                Assert.Equal("Run", App.Get<string>("mstrGRBLStatus"));

                // A machine position is no position while the meters show the work position.
                args = new object[] { "<Idle|MPos:7.000,8.000,9.000|FS:0,0>", 0 };
                App.Call("GetXYZABufferCountAndUpdateMetersv1pt1", args);
                Assert.Equal(0, args[1]);
                Assert.Equal("1.500", App.Get<string>("mstrMPosX"));

                args = new object[] { "<Idle,MPos:7.000,8.000,9.000,0.000,WPos:4.000,-0.000,6.000,0.000,Buf:3>", 0 };
                App.Call("GetXYZABufferCountAndUpdateMetersv0pt9", args);
                Assert.Equal(1, args[1]);
                Assert.Equal(new[] { "4.000", "0.000", "6.000" }, new[] { App.Get<string>("mstrMPosX"), App.Get<string>("mstrMPosY"), App.Get<string>("mstrMPosZ") });
                Assert.Equal(intMax - 3, App.Get<int>("mintGRBLBufferCount"));
                Assert.Equal("Idle", App.Get<string>("mstrGRBLStatus"));
            });
        }

        [Fact]
        public void ErrorAndAlarmCodesGetTheirDescriptions()
        {
            object[] args = { "20", null, null };
            App.Call("GetErrorCodeDescriptionFromErrorNumber", args);
            Assert.Equal("Unsupported command", args[1]);
            args = new object[] { "99", null, null };
            App.Call("GetErrorCodeDescriptionFromErrorNumber", args);
            Assert.Equal("", args[1]);
            args = new object[] { "3", null, null };
            App.Call("GetAlarmCodeDescriptionFromAlarmCode", args);
            Assert.Equal("Abort during cycle", args[1]);
            args = new object[] { "1", null, null };
            App.Call("GetAlarmCodeDescriptionFromAlarmCode", args);
            Assert.Equal("Hard limit", args[1]);
        }

        /// <summary>
        /// Received bytes are cut into lines (a line cut short waits for its rest), the "ok" that
        /// follows a status report is dropped, each "ok" sends the next start-up command, and
        /// the banner of a reset ends a feed hold.
        /// </summary>
        [Fact]
        public void ReceivedDataIsCutIntoLinesAndEachOkSendsTheNextStartUpCommand()
        {
            // With the port closed nothing real comes in between.
            if (App.Get<int>("mintIsSerialPortOpen") == 1) { App.Call("picOpen_MouseDown", null, App.Click(1, 1)); }
            // What was still on its way is handled first.
            App.Call("wait", 500);
            App.Set("mstrIncomingData", "");
            Action<string> Receive = strData => App.Call("_spManager_NewSerialDataRecieved", null, new SerialDataEventArgs(System.Text.Encoding.ASCII.GetBytes(strData)));
            string strVersion = App.Get<string>("mstrGRBLVersion");
            int intMode = App.Get<int>("mintStartUpCommandMode");
            try
            {
                Receive("<Idle|WPos:1.000,2.000,3.000|Bf:15,128|FS:0,0>\r\nok\r\n<Idle|WPos:4.0");
                Assert.Equal("1.000", X());
                Assert.Equal("<Idle|WPos:4.0", App.Get<string>("mstrIncomingData"));
                Receive("00,5.000,6.000|Bf:15,128|FS:0,0>\r\n");
                Assert.Equal("4.000", X());

                App.Set("mintStartUpCommandMode", 0);
                App.Call("SendStartUpCommands");
                Assert.Equal("$I", App.Get<string>("mstrLastCommandSent"));
                Receive("[VER:1.1f.20170801:]\r\n[OPT:V,15,128]\r\nok\r\n");
                Assert.Equal("G21", App.Get<string>("mstrLastCommandSent"));
                Receive("ok\r\n");
                Assert.Equal("G90", App.Get<string>("mstrLastCommandSent"));
                Receive("ok\r\n");
                Assert.Equal(0, App.Get<int>("mintSendStartUpCommands"));

                App.Set("mintFeedHoldOn", 1);
                App.Do(() => App.Get<Timer>("tmrGlowButton").Enabled = true);
                Receive("Grbl 1.1f ['$' for help]\r\n");
                Assert.Equal(0, App.Get<int>("mintFeedHoldOn"));
                Assert.False(App.Get<Timer>("tmrGlowButton").Enabled);
            }
            finally
            {
                App.Set("mstrGRBLVersion", strVersion);
                App.Set("mintStartUpCommandMode", intMode);
            }
        }
    }
}
