// The start: does the host program's part for the plug-in and no more (see README).
// Host.exe <FunIndex> [argument] shows what ClsGeneralInterface.FunGeneralInterface returns;
// Host.exe <class name> [arguments] [method arguments] opens a public form or control of the plug-in that no FunIndex reaches.
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MetarCommonSupport;
using TelvaTor;

namespace Host
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Form main = new Form { Text = "Host", IsMdiContainer = true, Width = 1280, Height = 900 };
            ClsCommonVar.MainForm = main;
            ClsGeneralInterface plugin = new ClsGeneralInterface();
            plugin.SetComponentArray(new IFunGeneralInterface[] { plugin, new DeviceLedger() });
            main.Shown += delegate { if (args.Length > 0) Open(main, plugin, args); };
            Application.Run(main);
        }

        static void Open(Form main, ClsGeneralInterface plugin, string[] args)
        {
            object shown;
            int funIndex;
            if (int.TryParse(args[0], out funIndex))
            {
                string error;
                plugin.FunGeneralInterface("", funIndex, args.Length > 1 ? args[1] : null, out shown, out error);
                if (!string.IsNullOrEmpty(error)) MessageBox.Show(error, "Host");
            }
            else
            {
                // The constructor with the fewest parameters: strings from the further arguments, a database agent.
                Type type = typeof(ClsGeneralInterface).Assembly.GetTypes().First(t => t.Name == args[0]);
                var ctor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).First();
                var rest = new System.Collections.Generic.Queue<string>(args.Skip(1));
                shown = ctor.Invoke(ctor.GetParameters().Select(p => p.ParameterType == typeof(string)
                    ? (object)rest.Dequeue() : ClsDBAccess.CreateDBAgent()).ToArray());
                // Further arguments name a public method of it and its arguments (e.g. SetMonitorObject resId objId).
                if (rest.Count > 0)
                {
                    var method = type.GetMethod(rest.Dequeue());
                    method.Invoke(shown, method.GetParameters().Select(p => Argument(p.ParameterType, rest.Dequeue())).ToArray());
                }
            }
            Form form = shown as Form;
            if (form == null && shown is Control)
            {
                form = new Form { Text = shown.GetType().Name, Width = 1100, Height = 750 };
                ((Control)shown).Dock = DockStyle.Fill;
                form.Controls.Add((Control)shown);
            }
            if (form == null) return;
            form.MdiParent = main;
            form.WindowState = FormWindowState.Maximized;
            form.Show();
        }

        // A string as it is, a DataTable the rows of the SELECT given, a Hashtable from "key=value;..." and another
        // class from "Property=value;..." (each pair split at its last '=', so a key may be a filter such as obj_id='R1').
        static object Argument(Type type, string text)
        {
            if (type == typeof(string)) return text;
            if (type == typeof(DataTable)) return ClsDBAccess.CreateDBAgent().ExeQuery(text);
            var pairs = text.Split(';').Select(s => new[] { s.Substring(0, s.LastIndexOf('=')), s.Substring(s.LastIndexOf('=') + 1) });
            if (type == typeof(Hashtable)) return new Hashtable(pairs.ToDictionary(kv => kv[0], kv => kv[1]));
            object value = Activator.CreateInstance(type);
            foreach (var kv in pairs) type.GetProperty(kv[0]).SetValue(value, kv[1]);
            return value;
        }
    }
}
