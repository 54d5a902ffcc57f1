// Stand-in for the host's device-ledger component (ComponentArray[1], GeneralComponentID.DeviceLedger), another part of
// the host program; answers only the functions the plug-in calls: 37 (nothing), 50 (access-port status of an IP,
// "1" open / "2" shut), GetIPJiLu / GetJWLYActiveProperty (a form showing the request), ChangeJWDKState (sets the status),
// OpenApplicationManagement (shows a plain form itself).
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObvarelCommonSupport;

namespace Host
{
    public class DeviceLedger : MetarCommonSupport.IFunGeneralInterface
    {
        readonly Dictionary<string, string> portStatus = new Dictionary<string, string>();

        public void FunGeneralInterface(string FunId, int FunIndex, object InputArgument, out object ReturnObj, out string Errdescription)
        {
            ReturnObj = null;
            Errdescription = "";
            string arg = InputArgument as string ?? "";
            string status;
            switch (FunIndex)
            {
                case 50:
                    ReturnObj = portStatus.TryGetValue(arg, out status) ? status : "1";
                    break;
                case (int)GeneralFunctionType.GetIPJiLu:
                case (int)GeneralFunctionType.GetJWLYActiveProperty:
                    XtraForm form = new XtraForm { Text = FunIndex == (int)GeneralFunctionType.GetIPJiLu ? "IP信息" : "接入设备" };
                    form.Controls.Add(new Label { Text = arg, Dock = DockStyle.Fill });
                    ReturnObj = form;
                    break;
                case (int)GeneralFunctionType.OpenApplicationManagement:
                    XtraForm app = new XtraForm { Text = "应用管理" };
                    app.Controls.Add(new Label { Text = "应用管理", Dock = DockStyle.Fill });
                    app.Show();
                    break;
                case (int)GeneralFunctionType.ChangeJWDKState:
                    string[] p = ClsCommonFun.SplitString("$$", arg);
                    if (p.Length == 2 && p[0].StartsWith("ServerId=") && p[1].StartsWith("NewPortStatus="))
                        portStatus[p[0].Substring(9)] = p[1].Substring(14);
                    else
                        Errdescription = "参数错误：" + arg;
                    break;
            }
        }
    }
}
