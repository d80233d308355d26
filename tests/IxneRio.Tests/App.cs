using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using IxneRio;

namespace IxneRio.Tests
{
    /// <summary>
    /// Creates frmMain as Main does, on one thread of its own that every test's work runs on (the
    /// serial data is marshalled to that thread), and reaches its private members by name. The
    /// tests share the one window, so they run one at a time (xunit.runner.json).
    /// </summary>
    static class App
    {
        static frmMain mfrmMain;
        static BlockingCollection<Action> mqueActions;
        static Thread mthrUI;
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static frmMain Main
        {
            get { return Do(() => mfrmMain); }
        }

        /// <summary>Runs the action on the window's thread and waits for it.</summary>
        public static T Do<T>(Func<T> func)
        {
            if (mqueActions == null)
            {
                mqueActions = new BlockingCollection<Action>();
                mthrUI = new Thread(() => { foreach (Action action in mqueActions.GetConsumingEnumerable()) { action(); } });
                mthrUI.IsBackground = true;
                mthrUI.SetApartmentState(ApartmentState.STA);
                mthrUI.Start();
                mqueActions.Add(() => { mfrmMain = new frmMain(); mfrmMain.Show(); Application.DoEvents(); });
            }
            if (Thread.CurrentThread == mthrUI) { return func(); }
            T result = default(T);
            Exception exception = null;
            ManualResetEvent evtDone = new ManualResetEvent(false);
            mqueActions.Add(() => { try { result = func(); } catch (Exception ex) { exception = ex; } evtDone.Set(); });
            evtDone.WaitOne();
            if (exception is TargetInvocationException) { exception = exception.InnerException; }
            if (exception != null) { throw new Exception(exception.Message, exception); }
            return result;
        }

        public static void Do(Action action)
        {
            Do(() => { action(); return 0; });
        }

        public static object Call(string strName, params object[] args)
        {
            MethodInfo method = typeof(frmMain).GetMethod(strName, Any);
            return Do(() => method.Invoke(method.IsStatic ? null : mfrmMain, args));
        }

        public static T Get<T>(string strName)
        {
            FieldInfo field = typeof(frmMain).GetField(strName, Any);
            return Do(() => (T)field.GetValue(field.IsStatic ? null : mfrmMain));
        }

        public static void Set(string strName, object value)
        {
            FieldInfo field = typeof(frmMain).GetField(strName, Any);
            Do(() => field.SetValue(field.IsStatic ? null : mfrmMain, value));
        }

        /// <summary>Pumps the window's events until the condition holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> condition, int intMilliseconds = 10000)
        {
            DateTime dtmEnd = DateTime.Now.AddMilliseconds(intMilliseconds);
            while (DateTime.Now < dtmEnd)
            {
                if (Do(condition)) { return true; }
                Call("wait", 50);
            }
            return Do(condition);
        }

        /// <summary>
        /// Makes the helpers reach another window (one started later, e.g. after a firmware
        /// switch) and returns the window they reached before.
        /// </summary>
        public static frmMain Use(frmMain frmWindow)
        {
            frmMain frmBefore = Main;
            Do(() => mfrmMain = frmWindow);
            return frmBefore;
        }

        public static MouseEventArgs Click(int x, int y)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }
    }

    /// <summary>
    /// The controller stand-in (stubs/controller) on /dev/ttyUSB8, connected to the window the way
    /// the user does it: the port picked in the port box, then Open.
    /// </summary>
    static class Controller
    {
        static Process mProcess;
        static bool mblnMarlin;
        const string PortName = "/dev/ttyUSB8";

        /// <summary>Each line the stand-in was sent and its answer, as its --verbose prints them.</summary>
        public static readonly ConcurrentQueue<string> Log = new ConcurrentQueue<string>();

        [DllImport("libc")]
        static extern int kill(int intPid, int intSignal);

        /// <summary>Stops the stand-in for intMilliseconds (SIGSTOP, then SIGCONT), as a controller slow to answer.</summary>
        public static void Hold(int intMilliseconds)
        {
            kill(mProcess.Id, 19);
            new Thread(() => { Thread.Sleep(intMilliseconds); kill(mProcess.Id, 18); }).Start();
        }

        /// <summary>
        /// Starts the stand-in (as Marlin with blnMarlin; one running as the other firmware is
        /// stopped first, so the window must have closed the port) and opens it in the window.
        /// </summary>
        public static void Connect(bool blnMarlin = false)
        {
            if (mProcess != null && !mProcess.HasExited && mblnMarlin != blnMarlin)
            {
                mProcess.Kill();
                mProcess.WaitForExit();
            }
            if (mProcess == null || mProcess.HasExited)
            {
                mblnMarlin = blnMarlin;
                if (File.Exists(PortName)) { File.Delete(PortName); }
                string strScript = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/controller/controller.py"));
                mProcess = Process.Start(new ProcessStartInfo("python3", "\"" + strScript + "\" --verbose --port " + PortName + (blnMarlin ? " --marlin" : "")) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                mProcess.OutputDataReceived += (s, e) => { if (e.Data != null) { Log.Enqueue(e.Data); } };
                mProcess.BeginOutputReadLine();
                mProcess.BeginErrorReadLine();
                AppDomain.CurrentDomain.DomainUnload += (s, e) => { if (!mProcess.HasExited) mProcess.Kill(); };
                DateTime dtmEnd = DateTime.Now.AddSeconds(10);
                while (!File.Exists(PortName) && DateTime.Now < dtmEnd) { Thread.Sleep(50); }
            }
            if (App.Get<int>("mintIsSerialPortOpen") == 1) { return; }
            // The user opens the port once the window has finished its start-up tick.
            App.WaitFor(() => App.Get<int>("mintFormLoading") == 0);
            App.Do(() =>
            {
                ComboBox cboCOMPort = (ComboBox)typeof(frmMain).GetField("cboCOMPort", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(App.Main);
                if (!cboCOMPort.Items.Contains(PortName)) { cboCOMPort.Items.Add(PortName); }
                cboCOMPort.SelectedItem = PortName;
            });
            App.Call("picOpen_MouseDown", null, App.Click(1, 1));
            App.WaitFor(() => App.Get<int>("mintIsSerialPortOpen") == 1);
            // The user goes on once the controller has told its version and answered the start-up commands.
            App.WaitFor(() => App.Get<string>(blnMarlin ? "mstrMarlinVersion" : "mstrGRBLVersion") != "" && App.Get<int>("mintSendStartUpCommands") == 0);
        }
    }
}
