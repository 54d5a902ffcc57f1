// Drill-down of NetFlowDisplay / NetFlowAnalyse: the App / Src / Dst / Session records of one condition.
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace TelvaTor
{
    /// <summary>
    /// 按条件显示流量。sqlCondition 已固定了调用页的维度（目的端口、源IP、目的IP或会话），
    /// 所以 pageNames 中列出的页不再显示；其余各页用已有的分析器查询同一条件。
    /// </summary>
    public class FrmNetFlowDislpayByCondition : XtraForm
    {
        /// <summary>
        /// Filter passed unchanged to every analyzer's GetRecords call in Query, so all four pages
        /// are restricted by the same condition.
        /// </summary>
        private string _condition;
        /// <summary>
        /// Names of pages the caller does not want shown, compared against XtraTabPage.Name values
        /// such as "tabPageApp"; a null list becomes empty, so every page is shown and filled.
        /// </summary>
        private ArrayList _hiddenPages;
        private XtraTabControl tabControl1 = new XtraTabControl();
        private GridControl gridCtrAPP = new GridControl();
        private GridControl gridCtrSrcIP = new GridControl();
        private GridControl gridCtrDST = new GridControl();
        private GridControl gridCtrSess = new GridControl();
        /// <summary>
        /// Kept as a field, unlike the other three pages, because the RemoveSessionPage setter
        /// changes its visibility after construction.
        /// </summary>
        private XtraTabPage tabPageSession;

        public FrmNetFlowDislpayByCondition(string sqlCondition, ArrayList pageNames, bool flag, string caption, string timeSql)
        {
            _condition = sqlCondition;
            _hiddenPages = pageNames ?? new ArrayList();
            // Arguments after the grid are (field name, caption) pairs; NewPage swaps each pair
            // into the caption-first order that NetFlowDisplay.Col expects.
            XtraTabPage tabPageApp = NewPage("tabPageApp", "应用层TCP/UDP", gridCtrAPP,
                "DstPort", "目的端口", "Protocol", "协议", "InBytes", "流量(KB)", "Range", "百分比(%)");
            XtraTabPage tabPageSrc = NewPage("tabPageSrc", "流量源IP排行", gridCtrSrcIP,
                "SrcIP", "源IP地址", "IPAsc", "归属", "InBytes", "流量(KB)", "Range", "百分比(%)");
            XtraTabPage tabPageDst = NewPage("tabPageDst", "流量目的IP排行", gridCtrDST,
                "DstIP", "目的IP地址", "IPAsc", "归属", "InBytes", "流量(KB)", "Range", "百分比(%)");
            tabPageSession = NewPage("tabPageSession", "流量会话排行", gridCtrSess, "SrcIP", "源IP地址", "SrcIPAsc", "源IP归属",
                "DstIP", "目的IP地址", "DstIPAsc", "目的IP归属", "InBytes", "流量(KB)", "Range", "百分比(%)");
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.TabPages.AddRange(new XtraTabPage[] { tabPageApp, tabPageSrc, tabPageDst, tabPageSession });
            LabelControl lblCondition = new LabelControl();
            lblCondition.Name = "lblCondition";
            lblCondition.Text = caption;
            lblCondition.Dock = DockStyle.Top;
            // WinForms docks the last-added control first, so adding the label after the tab
            // control gives the label the top strip and lets the tab control fill the rest.
            Controls.Add(tabControl1);
            Controls.Add(lblCondition);
            Name = "FrmNetFlowDislpayByCondition";
            Text = "流量分析 - " + caption;
            ClientSize = new System.Drawing.Size(760, 480);
            // Hiding is by exact name match, so a name in pageNames that differs in spelling or
            // case leaves its page visible.
            foreach (XtraTabPage page in new XtraTabPage[] { tabPageApp, tabPageSrc, tabPageDst, tabPageSession })
                page.PageVisible = !_hiddenPages.Contains(page.Name);
        }

        /// <summary>
        /// 隐藏会话页（嵌入 NetFlowAnalyse 时）
        /// </summary>
        public bool RemoveSessionPage
        {
            // Setting false cannot bring back a session page that pageNames already hid; setting
            // true hides it regardless.
            set { tabPageSession.PageVisible = !value && !_hiddenPages.Contains("tabPageSession"); }
        }

        /// <summary>
        /// 按路由器和开始时间找到流量临时表，再填充各页
        /// </summary>
        public void SetTableNameCondition(string routerId, DateTime startTime)
        {
            string tableName;
            long total;
            // If no Port table exists for this router and start time, the application grid keeps
            // its previous DataSource and the IP pages are still tried.
            if (!_hiddenPages.Contains("tabPageApp") && NetFlowAnalyzerModel.Instance.GetTableName(NetFlowTableName.Port, startTime, routerId, out tableName))
            {
                ArrayList rows = new ArrayList();
                foreach (DataRow dr in Query(new NetflowAnalyzerApp(), tableName, out total).Rows)
                {
                    NetFlowAppEntry entry = new NetFlowAppEntry();
                    entry.DstPort = Convert.ToInt32(dr["dst_port"]);
                    // A NULL protocol becomes 999, which ProtocolToName sends to its default case,
                    // so the row shows "UNKNOWN" instead of throwing in Convert.ToInt32.
                    entry.ProtocolValue = dr["protocol"] == DBNull.Value ? 999 : Convert.ToInt32(dr["protocol"]);
                    entry.Protocol = ProtocolToName(entry.ProtocolValue);
                    // Raw bytes are divided by 1024 to match the "流量(KB)" caption; 3072 bytes
                    // shows as 3.
                    entry.InBytes = Convert.ToDouble(dr["in_bytes"]) / 1024;
                    entry.Range = Percent(dr, total);
                    rows.Add(entry);
                }
                gridCtrAPP.DataSource = rows;
            }
            // The three IP pages share one table; without it the method returns, and each of those
            // grids keeps its previous DataSource, while the application page may already be
            // filled.
            if (!NetFlowAnalyzerModel.Instance.GetTableName(NetFlowTableName.IP, startTime, routerId, out tableName))
                return;
            if (!_hiddenPages.Contains("tabPageSrc"))
            {
                ArrayList rows = new ArrayList();
                foreach (DataRow dr in Query(new NetflowAnalyzerSrc(), tableName, out total).Rows)
                {
                    NetFlowSrcEntry entry = new NetFlowSrcEntry();
                    entry.SrcIP = NetFlowDisplay.ip_convert_2to10(dr["src_ip"].ToString());
                    entry.InBytes = Convert.ToDouble(dr["in_bytes"]) / 1024;
                    entry.Range = Percent(dr, total);
                    rows.Add(entry);
                }
                gridCtrSrcIP.DataSource = rows;
            }
            if (!_hiddenPages.Contains("tabPageDst"))
            {
                ArrayList rows = new ArrayList();
                foreach (DataRow dr in Query(new NetflowAnalyzerDst(), tableName, out total).Rows)
                {
                    NetFlowDstEntry entry = new NetFlowDstEntry();
                    entry.DstIP = NetFlowDisplay.ip_convert_2to10(dr["dst_ip"].ToString());
                    entry.InBytes = Convert.ToDouble(dr["in_bytes"]) / 1024;
                    entry.Range = Percent(dr, total);
                    rows.Add(entry);
                }
                gridCtrDST.DataSource = rows;
            }
            if (!_hiddenPages.Contains("tabPageSession"))
            {
                ArrayList rows = new ArrayList();
                foreach (DataRow dr in Query(new NetflowAnalyzerSess(), tableName, out total).Rows)
                {
                    NetFlowSessEntry entry = new NetFlowSessEntry();
                    entry.SrcIP = NetFlowDisplay.ip_convert_2to10(dr["src_ip"].ToString());
                    entry.DstIP = NetFlowDisplay.ip_convert_2to10(dr["dst_ip"].ToString());
                    entry.InBytes = Convert.ToDouble(dr["in_bytes"]) / 1024;
                    entry.Range = Percent(dr, total);
                    rows.Add(entry);
                }
                gridCtrSess.DataSource = rows;
            }
        }

        /// <summary>
        /// Each call gets a new analyzer, so the total and table read after GetRecords belong only
        /// to this table and condition.
        /// </summary>
        private DataTable Query(INetflowAnalyzer analyzer, string tableName, out long total)
        {
            int count;
            analyzer.GetRecords(tableName, _condition);
            analyzer.GetTotalBytes(out count, out total);
            return analyzer.GetDataTable();
        }

        /// <summary>
        /// Uses the raw in_bytes value, not the KB figure, against a total in bytes; 512 of 2048
        /// gives 25. A zero total returns 0 instead of dividing by zero.
        /// </summary>
        private static float Percent(DataRow dr, long total)
        {
            return total == 0 ? 0 : Convert.ToInt64(dr["in_bytes"]) * 100f / total;
        }

        /// <summary>
        /// Maps IANA IP protocol numbers to names; any number not listed, including 999, gives
        /// "UNKNOWN".
        /// </summary>
        private static string ProtocolToName(int pro)
        {
            switch (pro)
            {
                case 0: return "HOPOPT";
                case 1: return "ICMP";
                case 2: return "IGMP";
                case 6: return "TCP";
                case 17: return "UDP";
                default: return "UNKNOWN";
            }
        }

        /// <summary>
        /// Integer division drops a trailing odd argument. InitGrid numbers the columns in argument
        /// order, makes the view read-only and docks the grid to fill the page.
        /// </summary>
        private static XtraTabPage NewPage(string name, string text, GridControl grid, params string[] fieldsAndCaptions)
        {
            GridColumn[] cols = new GridColumn[fieldsAndCaptions.Length / 2];
            for (int i = 0; i < cols.Length; i++)
                cols[i] = NetFlowDisplay.Col(new GridColumn(), fieldsAndCaptions[2 * i + 1], fieldsAndCaptions[2 * i]);
            NetFlowDisplay.InitGrid(grid, new GridView(), cols);
            // Removes the seven-character "tabPage" prefix, so "tabPageSession" gives
            // "gridSession"; a name shorter than seven characters would throw
            // ArgumentOutOfRangeException.
            grid.Name = "grid" + name.Substring(7);
            XtraTabPage page = new XtraTabPage();
            page.Name = name;
            page.Text = text;
            page.Controls.Add(grid);
            return page;
        }
    }
}
