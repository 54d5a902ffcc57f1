// Stand-in for the host's support library (Metar/ObvarelCommonSupport: plug-in contract, shared state, helpers, message boxes), written for this plug-in; see README.
// MetarCommonSupport and ObvarelCommonSupport are one library under two names: each Metar type derives from the Obvarel one.
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;

namespace ObvarelCommonSupport
{
    public interface IFunGeneralInterface
    {
        void FunGeneralInterface(string FunId, int FunIndex, object InputArgument, out object ReturnObj, out string Errdescription);
    }

    /// <summary>Index of a component in the host's component array.</summary>
    public enum GeneralComponentID { DeviceLedger = 1 }

    /// <summary>Function numbers of the device-ledger component.</summary>
    public enum GeneralFunctionType { GetIPJiLu = 51, GetJWLYActiveProperty = 52, ChangeJWDKState = 53, OpenApplicationManagement = 54 }

    public class ClsCommonVar
    {
        protected ClsCommonVar() { }
        /// <summary>The host's MDI main window.</summary>
        public static Form MainForm;
        public static object GlobalCurrentUser;
        public static string SystemCode = ConfigurationManager.AppSettings["SystemCode"];
    }

    public class ClsCommonFun
    {
        protected ClsCommonFun() { }

        public static string[] SplitString(string separator, string input)
        {
            return input == null ? new string[0] : input.Split(new[] { separator }, StringSplitOptions.None);
        }

        /// <summary>Writes the host's operation log (table sys_operation_log of db/).</summary>
        public static void AddOperationLog(object user, string opType, string module, string description, string result)
        {
            ClsDBAccess.CreateDBAgent().ExeNonQuery(
                "insert into sys_operation_log(log_time, user_name, op_type, module_name, op_content, op_result) values (sysdate, :u, :t, :m, :d, :r)",
                new[] { "u", "t", "m", "d", "r" }, new object[] { Convert.ToString(user), opType, module, description, result });
        }

        public static void InitIcon(Form form) { form.Icon = SystemIcons.Application; }

        public static void ClearSubControls(Control parent)
        {
            while (parent.Controls.Count > 0) parent.Controls[0].Dispose();
        }

        /// <summary>Shows the text of the list item under the mouse as a hint when the list is too narrow for it.</summary>
        public static void ShowToolTip(ListBox list, ToolTipController tip, int n, Graphics g)
        {
            int i = list.IndexFromPoint(list.PointToClient(Cursor.Position));
            if (i < 0 || i >= list.Items.Count) { tip.HideHint(); return; }
            string text = list.GetItemText(list.Items[i]);
            if (g.MeasureString(text, list.Font).Width + n > list.ClientSize.Width - (list is CheckedListBox ? 20 : 4)) tip.ShowHint(text);
            else tip.HideHint();
        }
    }

    /// <summary>The host's dictionary tables, loaded once from the database.</summary>
    public class ShareData
    {
        static ShareData instance;
        DataTable relation, resInfo, resDictionary, resPerfIndex, sysIncRes;
        protected ShareData() { }
        public static ShareData Instance { get { return instance ?? (instance = new ShareData()); } }

        static DataTable Load(ref DataTable t, string sql)
        {
            return t ?? (t = ClsDBAccess.CreateDBAgent().ExeQuery(sql));
        }

        public DataTable DtDicResRelation { get { return Load(ref relation, "select * from dic_resrelation where nodelevel is not null order by treeid, nodeserial"); } }
        public DataTable DtDicResInfo { get { return Load(ref resInfo, "select * from dic_resinfo"); } }
        public DataTable DtDicResDictionary { get { return Load(ref resDictionary, "select * from dic_resdictionary"); } }
        public DataTable DtDicResPerfIndex { get { return Load(ref resPerfIndex, "select * from dic_resperfindex order by resid, iskpi desc, serial asc"); } }
        public DataTable DtDicSysIncRes { get { return Load(ref sysIncRes, "select * from dic_sysincres"); } }

        /// <summary>The object's user label (view_global_obj), or "" when unknown.</summary>
        public string GetObjNameById(string objId)
        {
            DataTable dt = ClsDBAccess.CreateDBAgent().ExeQuery("select obj_user_label from view_global_obj where obj_id=:id", new[] { "id" }, new object[] { objId });
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        /// <summary>True for the resource types at the top of the relation tree (nodelevel 1); their object views carry an ip column.</summary>
        public bool IsTopElement(string resid)
        {
            return DtDicResRelation.Select("noderesid='" + (resid ?? "").Replace("'", "''") + "' and nodelevel='1'").Length > 0;
        }
    }

    public class IdHelp
    {
        protected IdHelp() { }
        /// <summary>Readable text for an object id: its name, or the id itself.</summary>
        public static string IdToDescription(string objId)
        {
            string name = string.IsNullOrEmpty(objId) ? "" : ShareData.Instance.GetObjNameById(objId);
            return name != "" ? name : objId;
        }
    }

    public static class RalvitorRegex
    {
        public static bool IsNumber(string s) { return s != null && Regex.IsMatch(s, @"^[+-]?(\d+\.?\d*|\.\d+)$"); }
        public static bool IsIPv4(string s) { return s != null && Regex.IsMatch(s, @"^((25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.){3}(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)$"); }
        public static bool IsNotNagtive(string s) { return s != null && Regex.IsMatch(s, @"^\d+$"); }
    }

    public class ComboBoxItem
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public object Tag { get; set; }
        public override string ToString() { return Text; }
    }

    /// <summary>An indicator in the monitor lists: Name is the key, Caption is shown.</summary>
    public class ListBoxItem
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public override string ToString() { return Caption; }
    }

    /// <summary>Shows a grid cell's text as a hint when the cell is too narrow for it.</summary>
    public class CellNoteManager
    {
        public CellNoteManager(Control grid, ToolTipController tip, Graphics g)
        {
            DataGridView dgv = grid as DataGridView;
            if (dgv == null) return;
            dgv.ShowCellToolTips = false;
            dgv.CellMouseEnter += delegate (object s, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0) { tip.HideHint(); return; }
                DataGridViewCell cell = dgv[e.ColumnIndex, e.RowIndex];
                string text = Convert.ToString(cell.FormattedValue);
                if (g.MeasureString(text, dgv.Font).Width > cell.Size.Width - 4) tip.ShowHint(text);
                else tip.HideHint();
            };
            dgv.MouseLeave += delegate { tip.HideHint(); };
        }
    }

    /// <summary>Message box; shows MessageBox.Show unless a test set AutoAnswer.</summary>
    public class ObvarelMessageBox
    {
        protected ObvarelMessageBox() { }
        /// <summary>Set only by tests: Show then returns this at once without showing (OK and Yes stand for each other).</summary>
        public static DialogResult? AutoAnswer;
        /// <summary>Text of the last box answered through AutoAnswer.</summary>
        public static string LastText;

        public static DialogResult Show(string text) { return Show(text, "", MessageBoxButtons.OK, MessageBoxIcon.None); }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (AutoAnswer == null) return MessageBox.Show(text, caption, buttons, icon);
            LastText = text;
            DialogResult a = AutoAnswer.Value;
            bool yesNo = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel;
            if (a == DialogResult.OK && yesNo) return DialogResult.Yes;
            if (a == DialogResult.Yes && !yesNo) return DialogResult.OK;
            return a;
        }
    }

    /// <summary>The host's standard result messages.</summary>
    public class ClsShowSuggestMessage
    {
        protected ClsShowSuggestMessage() { }

        static void Result(string action, string module, string itemName, bool success)
        {
            ObvarelMessageBox.Show(action + module + "“" + itemName + "”" + (success ? "成功！" : "失败！"), "提示信息",
                MessageBoxButtons.OK, success ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }

        public static void ShowAddMessage(string module, string itemName, bool success) { Result("添加", module, itemName, success); }
        public static void ShowModifyMessage(string module, string itemName, bool success) { Result("修改", module, itemName, success); }
        public static void ShowDeleteMessage(string module, string itemName, bool success) { Result("删除", module, itemName, success); }
        public static void ShowStartOrStopMessage(string module, string itemName, bool success, bool isStart) { Result(isStart ? "启用" : "停用", module, itemName, success); }

        /// <summary>Asks before deleting; true when the user confirms.</summary>
        public static bool ShowIsDeleteMessage(string module, string itemName)
        {
            return ObvarelMessageBox.Show("确定要删除" + module + "“" + itemName + "”吗？", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}

namespace MetarCommonSupport
{
    public interface IFunGeneralInterface : ObvarelCommonSupport.IFunGeneralInterface { }
    public class ClsCommonVar : ObvarelCommonSupport.ClsCommonVar { }
    public class ClsCommonFun : ObvarelCommonSupport.ClsCommonFun { }
    public class ShareData : ObvarelCommonSupport.ShareData { }
    public class IdHelp : ObvarelCommonSupport.IdHelp { }
    public class ComboBoxItem : ObvarelCommonSupport.ComboBoxItem { }
    public class ListBoxItem : ObvarelCommonSupport.ListBoxItem { }
    public class MetarMessageBox : ObvarelCommonSupport.ObvarelMessageBox { }
    public class ClsShowSuggestMessage : ObvarelCommonSupport.ClsShowSuggestMessage { }
}
