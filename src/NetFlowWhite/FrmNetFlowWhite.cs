// NetFlow white list window (FunIndex 17), over NetFlowWhiteData and ClsShowMessage.
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NetFlowWhite.NetFlowWhite;

namespace NetFlowWhite
{
    /// <summary>
    /// 流量白名单：列出、按IP / MAC / 人员添加、删除。ip 列存放分析器排除用的32位二进制IP字面量
    /// （逗号分隔，如 '0000...'），解析不到IP时存 'no'。
    /// </summary>
    public class FrmNetFlowWhite : XtraForm
    {
        /// <summary>
        /// 表格中的一行白名单
        /// </summary>
        private class WhiteEntry
        {
            public string IpAddress { get; set; }
            public string MacAddress { get; set; }
            public string StaffName { get; set; }
        }

        private NetFlowWhiteData _data = new NetFlowWhiteData();
        private ArrayList _rows = new ArrayList();
        private TextEdit txtIp = new TextEdit();
        private TextEdit txtMac = new TextEdit();
        private ComboBoxEdit cboStaff = new ComboBoxEdit();
        private GridControl gridWhite = new GridControl();
        private GridView gridViewWhite = new GridView();

        public FrmNetFlowWhite()
        {
            PanelControl panelTop = new PanelControl();
            panelTop.Dock = DockStyle.Top;
            panelTop.Height = 34;
            SimpleButton btnAdd = new SimpleButton();
            SimpleButton btnDelete = new SimpleButton();
            Put(panelTop, new LabelControl(), "", 8, 52, "IP地址：");
            Put(panelTop, txtIp, "txtIp", 62, 120, null);
            Put(panelTop, new LabelControl(), "", 192, 60, "MAC地址：");
            Put(panelTop, txtMac, "txtMac", 254, 120, null);
            Put(panelTop, new LabelControl(), "", 384, 40, "人员：");
            Put(panelTop, cboStaff, "cboStaff", 426, 110, null);
            Put(panelTop, btnAdd, "btnAdd", 550, 60, "添加");
            Put(panelTop, btnDelete, "btnDelete", 616, 60, "删除");
            btnAdd.Height = btnDelete.Height = 25;
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnDelete.Click += new EventHandler(btnDelete_Click);

            TelvaTor.NetFlowDisplay.InitGrid(gridWhite, gridViewWhite, TelvaTor.NetFlowDisplay.Col(new GridColumn(), "IP地址", "IpAddress"),
                TelvaTor.NetFlowDisplay.Col(new GridColumn(), "MAC地址", "MacAddress"), TelvaTor.NetFlowDisplay.Col(new GridColumn(), "人员姓名", "StaffName"));
            gridWhite.Name = "gridWhite";

            Controls.Add(gridWhite);
            Controls.Add(panelTop);
            Name = "FrmNetFlowWhite";
            Text = "流量白名单";
            ClientSize = new System.Drawing.Size(700, 420);

            DataTable dtStaff = _data.GetStaffInfo();
            if (dtStaff != null)
            {
                foreach (DataRow dr in dtStaff.Rows)
                    cboStaff.Properties.Items.Add(dr["ip_user"].ToString());
            }
            LoadWhiteList();
        }

        private static void Put(Control parent, Control c, string name, int x, int width, string text)
        {
            c.Name = name;
            c.Location = new System.Drawing.Point(x, 5);
            c.Width = width;
            if (text != null)
                c.Text = text;
            parent.Controls.Add(c);
        }

        /// <summary>
        /// Rebuilds _rows from GetNetFlowWhiteInfo. A null table leaves the grid empty. Database
        /// NULLs become "" through ToString, which is the form the duplicate scan in btnAdd_Click
        /// compares against.
        /// </summary>
        private void LoadWhiteList()
        {
            _rows = new ArrayList();
            DataTable dt = _data.GetNetFlowWhiteInfo();
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    WhiteEntry entry = new WhiteEntry();
                    entry.IpAddress = dr["ip_address"].ToString();
                    entry.MacAddress = dr["mac_address"].ToString();
                    entry.StaffName = dr["staff_name"].ToString();
                    _rows.Add(entry);
                }
            }
            // DataSource is cleared before the new list is set, so the grid rebinds to the fresh
            // _rows.
            gridWhite.DataSource = null;
            gridWhite.DataSource = _rows;
        }

        /// <summary>
        /// 点分IP转为流量表中的32位二进制串，格式不对时返回 null
        /// </summary>
        private static string ToBinary(string ip)
        {
            string[] parts = ip.Trim().Split('.');
            if (parts.Length != 4)
                return null;
            string bits = "";
            foreach (string part in parts)
            {
                int n;
                if (!int.TryParse(part, out n) || n < 0 || n > 255)
                    return null;
                // Convert.ToString(n, 2) gives only the needed digits (10 gives "1010"). PadLeft
                // makes each octet 8 characters wide, so a valid address always yields 32
                // characters.
                bits += Convert.ToString(n, 2).PadLeft(8, '0');
            }
            return bits;
        }

        /// <summary>
        /// Runs in order: require at least one of the three inputs, reject a typed IP that ToBinary
        /// cannot parse, refuse duplicates, work out the IPs, build the ip column, insert, and
        /// reload the grid.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string ip = txtIp.Text.Trim();
            string mac = txtMac.Text.Trim();
            string staff = cboStaff.Text.Trim();
            if (ip == "" && mac == "" && staff == "")
            {
                ClsShowMessage.ShowFailureMsg("请输入IP地址、MAC地址或人员！");
                return;
            }
            if (ip != "" && ToBinary(ip) == null)
            {
                ClsShowMessage.ShowFailureMsg("IP地址格式不正确！");
                return;
            }
            bool exist = _data.IsDataExist(ip, mac, staff);
            // 空字段在库中为 NULL 时 "= ''" 查不到，再对照已列出的行
            foreach (WhiteEntry row in _rows)
                exist = exist || (row.IpAddress == ip && row.MacAddress == mac && row.StaffName == staff);
            if (exist)
            {
                ClsShowMessage.ShowFailureMsg("该白名单已存在！");
                return;
            }
            // 未填IP时，按MAC或人员从IP分配表取其全部IP
            ArrayList ips = new ArrayList();
            // A typed IP is used alone, and MAC and staff are not looked up. Without an IP, MAC
            // takes precedence over staff when both are filled.
            if (ip != "")
                ips.Add(ip);
            else
            {
                DataTable dt = mac != "" ? _data.GetIpAddressByMacId(mac) : _data.GetIpAddressByStaffName(staff);
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                        ips.Add(dr["ipaddress"].ToString());
                }
            }
            string ipColumn = "";
            foreach (string one in ips)
            {
                string bits = ToBinary(one);
                if (bits != null)
                    ipColumn += (ipColumn == "" ? "'" : ",'") + bits + "'";
            }
            if (ipColumn == "")
                ipColumn = "no";
            // The raw trimmed inputs are stored alongside the derived column. On failure the grid
            // is not reloaded.
            if (!_data.InsertData(ip, mac, staff, ipColumn))
            {
                ClsShowMessage.ShowErrorMsg("添加白名单失败！");
                return;
            }
            ClsShowMessage.ShowSuccessMsg("添加白名单成功！");
            LoadWhiteList();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // A negative handle means no data row is focused.
            if (gridViewWhite.FocusedRowHandle < 0)
            {
                ClsShowMessage.ShowFailureMsg("请选择要删除的白名单！");
                return;
            }
            // GetDataSourceRowIndex maps the view's row handle, which follows the grid's sorting
            // and filtering, back to the position in _rows. This keeps a sorted grid from deleting
            // the wrong entry.
            WhiteEntry entry = _rows[gridViewWhite.GetDataSourceRowIndex(gridViewWhite.FocusedRowHandle)] as WhiteEntry;
            if (!ClsShowMessage.ShowQuestionMsg("确定要删除该白名单吗？"))
                return;
            // Deletion matches on the three strings read in LoadWhiteList, so "" stands for a
            // column that was NULL.
            if (!_data.DeleteData(entry.IpAddress, entry.MacAddress, entry.StaffName))
            {
                ClsShowMessage.ShowErrorMsg("删除白名单失败！");
                return;
            }
            ClsShowMessage.ShowSuccessMsg("删除白名单成功！");
            LoadWhiteList();
        }
    }
}
