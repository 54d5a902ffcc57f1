// Shared helpers of the tests: the host's part (main window, component array), the database that
// tests/run.sh starts (db/start.sh), message boxes answered without showing, and dialogs driven from a timer.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ObvarelCommonSupport;
using TelvaTor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelvaTor.Tests
{
    public static class Host
    {
        public static readonly ClsGeneralInterface Plugin;
        public static readonly IDBAgent Db;

        static Host()
        {
            ObvarelMessageBox.AutoAnswer = DialogResult.OK;
            ClsCommonVar.MainForm = new Form { IsMdiContainer = true };
            Plugin = new ClsGeneralInterface();
            Plugin.SetComponentArray(new MetarCommonSupport.IFunGeneralInterface[] { Plugin, new global::Host.DeviceLedger() });
            Db = ClsDBAccess.CreateDBAgent();
        }

        /// <summary>Calls the plug-in as the host does; fails on an error text.</summary>
        public static object Call(int funIndex, object argument)
        {
            object result; string error;
            Plugin.FunGeneralInterface("", funIndex, argument, out result, out error);
            Assert.True(string.IsNullOrEmpty(error), error);
            return result;
        }

        /// <summary>Runs the SQL with its values bound to :p0, :p1, ... in order.</summary>
        public static int Exec(string sql, params object[] values) { return Db.ExeNonQuery(sql, Names(values), values); }
        public static DataTable Query(string sql, params object[] values) { return Db.ExeQuery(sql, Names(values), values); }
        static string[] Names(object[] values) { return values.Select((v, i) => "p" + i).ToArray(); }

        /// <summary>Runs the message loop until the condition holds (or the time is up).</summary>
        public static bool WaitFor(Func<bool> condition, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Runs <paramref name="act"/> on the next modal form of type T that opens on this thread.</summary>
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Modal && f.Visible);
                if (form == null) return;
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>A field of the plug-in's form or control, private ones too.</summary>
        public static T Field<T>(object owner, string name)
        {
            var f = owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
            Assert.True(f != null, "no field " + name);
            return (T)f.GetValue(owner);
        }

        /// <summary>Calls a private handler or method of the plug-in's form by name.</summary>
        public static object Invoke(object owner, string method, params object[] args)
        {
            var m = owner.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
            Assert.True(m != null, "no method " + method);
            return m.Invoke(owner, args);
        }
    }
}
