using System;
using System.Reflection;
using System.Windows.Forms;
using IxneRio;

namespace IxneRio.Tests
{
    /// <summary>
    /// Creates frmMain as Main does, and reaches its private members by name. The tests share one
    /// window, so they run one at a time (xunit.runner.json).
    /// </summary>
    static class App
    {
        static frmMain mfrmMain;

        public static frmMain Main
        {
            get
            {
                if (mfrmMain == null)
                {
                    mfrmMain = new frmMain();
                    mfrmMain.Show();
                    Application.DoEvents();
                }
                return mfrmMain;
            }
        }

        public static object Call(string strName, params object[] args)
        {
            MethodInfo method = typeof(frmMain).GetMethod(strName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try { return method.Invoke(method.IsStatic ? null : Main, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public static T Get<T>(string strName)
        {
            FieldInfo field = typeof(frmMain).GetField(strName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            return (T)field.GetValue(field.IsStatic ? null : Main);
        }

        public static void Set(string strName, object value)
        {
            FieldInfo field = typeof(frmMain).GetField(strName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            field.SetValue(field.IsStatic ? null : Main, value);
        }
    }
}
