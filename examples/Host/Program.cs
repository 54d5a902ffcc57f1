// The start: does the host program's part for the plug-in and no more (see README).
// Host.exe <FunIndex> [argument] shows what ClsGeneralInterface.FunGeneralInterface returns;
// Host.exe <class name> [arguments] [method arguments] opens a public form or control of the plug-in that no FunIndex reaches.
using System;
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
                // Further arguments name a public method of it and its string arguments (e.g. SetMonitorObject resId objId).
                if (rest.Count > 0) type.GetMethod(rest.Dequeue()).Invoke(shown, rest.ToArray());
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
    }
}
