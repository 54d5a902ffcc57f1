/*
 * Lets the user pick a router or one of its ports from a popup tree, choose a time window, and
 * then shows the flow detail for that choice as a form embedded in the result panel. The
 * two-argument constructor creates the database agent and analyzer, then fills the tree with one
 * top-level node per router, each holding a "Loading" placeholder. Expanding a router swaps that
 * placeholder for its ports, using the router address stored in realRouterIPs by ShowRouters.
 * OnSelectedNode stores the choice as a NetFlowAnalyzerEntry in popupContainerEdit.Tag, and
 * btnDraw_Click reads it back, copies it into the selectedRouterID, selectedPortIndex and isRouter
 * fields, and calls InitViewSrcIP. Refresh reruns the router query on a BackgroundWorker and keeps
 * the popup buttons disabled until it finishes.
 */
using System;
using System.Data;
using MetarCommonSupport;
using DevExpress.XtraCharts;
using System.Collections;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using System.ComponentModel;
using DevExpress.XtraTreeList;
using System.Windows.Forms;

namespace TelvaTor
{
    public partial class NetFlowAnalyse : DevExpress.XtraEditors.XtraUserControl
    {
        #region Controls & verb

        // 资源id
        private string strResId = "";
        // 对象id
        private string strObjId = "";
        // 当前选择的设备IP
        private string selectedRouterID = "";
        // 当前选择的端口ID
        private string selectedPortIndex = "";
        // 当前设备是否为路由器
        private bool isRouter = true;

        #endregion

        /// <summary>
        /// Builds only the designer controls, so with this constructor _dbAgent and
        /// _NetflowAnalyzerSrc stay null and strObjId stays empty.
        /// </summary>
        public NetFlowAnalyse()
        {
            InitializeComponent();
        }
        /// <summary>
        /// strObjId is later searched for each source address in InitViewSrcIP, so it decides which
        /// source address gets a detail view.
        /// </summary>
        public NetFlowAnalyse(string strResId, string strObjId)
            : this()
        {
            this.strResId = strResId;
            this.strObjId = strObjId;

            // The default window is the last 30 minutes, which passes the 8-hour check in
            // btnDraw_Click. Just after midnight, for example at 00:10, the start falls on the
            // previous day, so the same-date check rejects the draw.
            this.startdateEdit.Value = System.DateTime.Now.AddMinutes(-30);
            this.enddateEdit.Value = System.DateTime.Now;

            // The agent must exist before InitRouters, which queries through it right below.
            this._dbAgent = ClsDBAccess.CreateDBAgent();
            this._NetflowAnalyzerSrc = new NetflowAnalyzerSrc();

            // Runs on the UI thread. Through ShowRouters it focuses the first router and stores it
            // as the current entry, so a selection exists as soon as construction ends.
            InitRouters();
        }
        
        #region 自动分析

        /// <summary>
        /// 自动分析
        /// </summary>
        public void AutoAnalyse()
        {
            // Text is empty until a node has been selected, so nothing runs without a selection.
            // The tooltip controller is switched off while the draw runs. btnDraw_Click never
            // reads its arguments, so passing nulls is fine.
            if (this.popupContainerEdit.Text.Trim() != "")
            {
                this.toolTipCtrl.Active = false;

                this.btnDraw_Click(null, null);

                this.toolTipCtrl.Active = true;
            }
        }
        #endregion

        #region 设备选择操作

        /// <summary>
        /// 点击确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popBtnOK_Click(object sender, EventArgs e)
        {
            OnSelectedNode();
        }
        /// <summary>
        /// Top-level nodes are routers whose Tag is router_id. Child nodes are ports whose Tag is
        /// netflow_input_port, and their parent's router id is kept as ParentValue. On the group
        /// tab no entry is built, but the popup still closes.
        /// </summary>
        private void OnSelectedNode()
        {
            if (this.trLstObj.FocusedNode == null)
            {
                ShowInfo("请先选中一个分组或者对象！");
                return;
            }
            // tpGroup is hidden by the designer (PageVisible is false), so in practice the object
            // tab is the one selected.
            if (this.tbRes.SelectedTabPage == this.tpObj)
            {
                NetFlowAnalyzerEntry entry = new NetFlowAnalyzerEntry();
                entry.Text = this.trLstObj.FocusedNode.GetDisplayText(0);
                entry.Value = this.trLstObj.FocusedNode.Tag.ToString();
                if (this.trLstObj.FocusedNode.ParentNode == null)
                {
                    entry.Type = NetFlowAnalyzerType.Router;
                }
                else
                {
                    entry.Type = NetFlowAnalyzerType.Port;
                    entry.ParentValue = this.trLstObj.FocusedNode.ParentNode.Tag.ToString();
                }
                // The Tag is what carries the selection to btnDraw_Click; the Text is only what
                // the user sees.
                this.popupContainerEdit.Text = entry.Text;
                this.popupContainerEdit.Tag = entry;
            }
            this.popupContainerEdit.ClosePopup();
        }
        /// <summary>
        /// 点击取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popBtnCancle_Click(object sender, EventArgs e)
        {
            this.popupContainerEdit.ClosePopup();
        }

        /// <summary>
        /// 刷新参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popBtnRefresh_Click(object sender, EventArgs e)
        {
            // These stay disabled, with the status image shown, until bg_RunWorkerCompleted runs,
            // so no second refresh or selection can start while the tree is being replaced.
            this.popBtnRefresh.Enabled = false;
            this.popBtnOK.Enabled = false;
            this.popBtnCancle.Enabled = false;
            this.pcbStatus.Visible = true;

            // With Text and Tag cleared, AutoAnalyse and btnDraw_Click see no selection until
            // ShowRouters focuses a new first node.
            this.popupContainerEdit.Text = "";
            this.popupContainerEdit.Tag = null;

            // When started from the UI thread, RunWorkerCompleted is raised back on that thread,
            // so all tree updates are made in the completed handler, not in DoWork.
            BackgroundWorker bg = new BackgroundWorker();
            bg.DoWork += new DoWorkEventHandler(bg_DoWork);
            bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bg_RunWorkerCompleted);
            bg.RunWorkerAsync();
        }
        private void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The control may have been disposed while the query was running; touching its
            // controls then would fail.
            if (!this.Disposing && !this.IsDisposed)
            {
                //刷新
                // A failed query is reported; reading e.Result would rethrow its error.
                if (e.Error != null)
                    ShowInfo(e.Error.Message);
                else if (e.Result != null)
                {
                    DataTable temp = e.Result as DataTable;
                    ShowRouters(temp);
                }

                this.popBtnRefresh.Enabled = true;
                this.popBtnOK.Enabled = true;
                this.popBtnCancle.Enabled = true;
                this.pcbStatus.Visible = false;
            }
        }
        /// <summary>
        /// Runs on a worker thread and touches no controls. It first joins through conf_ne_ip2port,
        /// and only if that gives no rows falls back to matching router_id against
        /// view_global_obj.ip. The Oracle (+) outer join keeps routers that have no label, with an
        /// empty user_label.
        /// </summary>
        private void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            // Called before both queries, so they read netFlow_router_resource only after the
            // procedure has run.
            NetFlowAnalyzerModel.Instance.CallProdure();
            string sql = "select distinct a.router_id,b.obj_user_label as user_label from netFlow_router_resource a,view_global_obj b,conf_ne_ip2port c where c.ip = a.router_id and c.element_id = b.obj_id(+)";
            DataTable dt = _dbAgent.ExeQuery(sql);
            if (dt.Rows.Count != 0)
            {
                e.Result = dt;
                return;
            }
            sql = "select distinct a.router_id,b.obj_user_label as user_label from netFlow_router_resource a,view_global_obj b where a.router_id = b.ip(+)";
            dt = _dbAgent.ExeQuery(sql);
            e.Result = dt;
        }
        /// <summary>
        /// The synchronous form of a refresh: it reloads the tree on the UI thread and also resets
        /// the selection fields and the time window.
        /// </summary>
        private void OnRefresh()
        {
            //刷新netflow_router_resource表
            NetFlowAnalyzerModel.Instance.CallProdure();
            //重新初始化relative_router_list
            InitRouters();
            //刷新控件中的数据
            RefreshControls();
        }
        /// <summary>
        /// Uses the same two-query fallback as bg_DoWork, but runs synchronously and shows the
        /// result straight away.
        /// </summary>
        private void InitRouters()
        {
            string sql = "select distinct a.router_id,b.obj_user_label as user_label from netFlow_router_resource a,view_global_obj b,conf_ne_ip2port c where c.ip = a.router_id and c.element_id = b.obj_id(+)";
            DataTable dt = _dbAgent.ExeQuery(sql);
            if (dt.Rows.Count != 0)
            {
                ShowRouters(dt);
                return;
            }
            sql = "select distinct a.router_id,b.obj_user_label as user_label from netFlow_router_resource a,view_global_obj b where a.router_id = b.ip(+)";
            dt = _dbAgent.ExeQuery(sql);
            ShowRouters(dt);
        }

        /// <summary>
        /// strRealRouterIP is scratch state reused for each row in ShowRouters. realRouterIPs maps
        /// a router_id to the address that OnExpandTreeListNode puts into the port join key.
        /// </summary>
        private string strRealRouterIP;
        private System.Collections.Generic.Dictionary<string, string> realRouterIPs = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// 显示路由器列表
        /// </summary>
        /// <param name="dt"></param>
        private void ShowRouters(DataTable dt)
        {
            string id = "";
            string Caption = "";
            // Clearing drops any ports already loaded; they are queried again on the next
            // expansion.
            this.trLstObj.Nodes.Clear();
            TreeListNode vFindNode;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                id = dt.Rows[i]["router_id"].ToString();
                // The router_id is the default address when the label yields none.
                strRealRouterIP = id;
                if (dt.Rows[i]["user_label"] != null && dt.Rows[i]["user_label"].ToString() != "")
                {
                    Caption = dt.Rows[i]["user_label"].ToString();

                    int lindex = Caption.LastIndexOf("(");
                    int rindex = Caption.LastIndexOf(")");
                    // When the label has no brackets, both indexes are -1, so len is 0 and the id
                    // is kept, as it is when no ")" follows the last "(".
                    int len = rindex - lindex;
                    if (len > 0)
                    {
                        strRealRouterIP = Caption.Substring(lindex + 1, len - 1);
                    }
                }
                else
                    Caption = "路由器-" + id;
                // A router_id that appears twice (with two different labels) gives two tree nodes,
                // and this map keeps the address from the later row.
                realRouterIPs[id] = strRealRouterIP;

                // The placeholder child makes the expand arrow appear; OnExpandTreeListNode
                // replaces it on the first expansion.
                vFindNode = this.trLstObj.AppendNode(new object[] { Caption }, null);
                vFindNode.Tag = id;

                //添加打开时的处理
                this.trLstObj.AppendNode(new object[] { "Loading" }, vFindNode);
            }
            // After each load the first router becomes the current entry. With no rows, the edit
            // keeps whatever text it had, which after a refresh is empty.
            if (this.trLstObj.Nodes.Count != 0)
            {
                this.trLstObj.SetFocusedNode(this.trLstObj.Nodes[0]);
                OnSelectedNode();
            }
        }

        /// <summary>
        /// “刷新”后刷新界面中的数据
        /// </summary>
        private void RefreshControls()
        {
            selectedRouterID = "";
            selectedPortIndex = "";
            this.startdateEdit.Value = System.DateTime.Now.AddMinutes(-30);
            this.enddateEdit.Value = System.DateTime.Now;
        }

        #endregion

        #region 提示信息

        /// <summary>
        /// 错误信息框
        /// </summary>
        public void ShowInfo(string strMsg)
        {
            MetarMessageBox.Show(strMsg, "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        #endregion

        #region Source IPAddress
        private string _condition = "";
        /// <summary>
        /// 分析绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDraw_Click(object sender, EventArgs e)
        {
            NetFlowAnalyzerEntry entry = this.popupContainerEdit.Tag as NetFlowAnalyzerEntry;
            if (entry == null)
            {
                ShowInfo("请选中一个流量分析对象！");
                return;
            }
            // Days catches spans of 24 hours or more. For example, 09:00 to 17:30 gives Days 0 and
            // Hours 8 and passes, while 09:00 to 18:00 gives Hours 9 and is rejected.
            TimeSpan datespan = enddateEdit.Value - startdateEdit.Value;
            if (DateTime.Compare(startdateEdit.Value, enddateEdit.Value) > 0)
            {
                ShowInfo("开始时间应小于结束时间！");
                return;
            }
            //默认在时间间隙内不能超过 8小时     
            if (datespan.Days > 0 || datespan.Hours > 8)
            {
                ShowInfo("时间相隔不能大于8小时！");
                return;
            }

            //起止日期必须相同
            if (startdateEdit.Value.Date != enddateEdit.Value.Date)
            {
                ShowInfo("开始日期和结束日期必须相同！");
                return;
            }
            //刷新等待
            this.Cursor = Cursors.WaitCursor;

            this.popupContainerEdit.Text = entry.Text;
            // For a router the old selectedPortIndex is left in place, but isRouter set to true
            // keeps it out of the filter.
            switch (entry.Type)
            {
                case NetFlowAnalyzerType.Router:
                    this.selectedRouterID = entry.Value;
                    isRouter = true;
                    break;
                case NetFlowAnalyzerType.Port:
                    selectedRouterID = entry.ParentValue;
                    selectedPortIndex = entry.Value;
                    isRouter = false;
                    break;
            }

            // These copies, not the pickers, feed both _condition and the detail form's filter, so
            // editing the pickers later does not change an analysis already drawn.
            _curStartTime = startdateEdit.Value;
            _curEndTime = enddateEdit.Value;
            _condition = NetFlowAnalyzerModel.Instance.GetCondition(entry, _curStartTime, _curEndTime, "");
            // Handles pending messages, such as the cursor change, before the blocking queries
            // begin.
            Application.DoEvents();

            InitViewSrcIP();

            this.Cursor = Cursors.Default;
        }

        private System.DateTime _curStartTime;
        private System.DateTime _curEndTime;
        private long _totalbytesSrc = 0;
        private IDBAgent _dbAgent;
        private ArrayList _altSrc;
        private INetflowAnalyzer _NetflowAnalyzerSrc;
        /// <summary>
        /// Created on first use; it is cleared and refilled on every draw.
        /// </summary>
        private ArrayList altSrc
        {
            get
            {
                if (this._altSrc == null)
                {
                    this._altSrc = new ArrayList();
                }
                return this._altSrc;
            }
        }
        /// <summary>
        /// Returns without a message when no router is selected, no table name is found, or the
        /// total lookup fails; a total count of zero also ends quietly. Otherwise it converts every
        /// row, shows the first source address found in strObjId, and warns only when none matches.
        /// </summary>
        private void InitViewSrcIP()
        {
            if (selectedRouterID == "")
                return;

            string tableName;
            if (!NetFlowAnalyzerModel.Instance.GetTableName(NetFlowTableName.IP, _curStartTime, selectedRouterID, out tableName))
                return;
            _NetflowAnalyzerSrc.GetRecords(tableName, _condition);

            long tmpbytes;
            int totalcount;
            if (!_NetflowAnalyzerSrc.GetTotalBytes(out totalcount, out tmpbytes))
                return;
            if (totalcount >= 1)
            {
                this.altSrc.Clear();

                string src_net = "";
                string ori_ip = "";
                double in_bytes;
                float tmppercent;
                long trans_bytes;

                DataTable dt = _NetflowAnalyzerSrc.GetDataTable();
                foreach (DataRow dr in dt.Rows)
                {
                    tmppercent = 0;
                    trans_bytes = Convert.ToInt64(dr["in_bytes"]);
                    // Range stays 0 unless _totalbytesSrc is non-zero. For example, 512 bytes out
                    // of 2048 gives 25.
                    if (_totalbytesSrc != 0)
                        tmppercent = (trans_bytes * 100f / this._totalbytesSrc);

                    ori_ip = dr["src_ip"].ToString();
                    // src_ip holds the address as a 32-character bit string; the entry keeps the
                    // dotted form.
                    src_net = this.ip_convert_2to10(ori_ip);
                    // The value is in kilobytes: 3072 bytes becomes 3.
                    in_bytes = Convert.ToDouble(dr["in_bytes"]) / 1024;

                    NetFlowSrcEntry entry = new NetFlowSrcEntry();
                    entry.SrcIP = src_net;
                    entry.InBytes = in_bytes;
                    entry.Range = tmppercent;

                    this.altSrc.Add(entry);
                }

                string condition = "";
                string conditionUser = "";
                FrmNetFlowDislpayByCondition frmNetFlowSrc = null;
                ArrayList altViewService = new ArrayList();
                foreach (NetFlowSrcEntry entry in this.altSrc)
                {
                    // A substring test against strObjId. The first matching entry, in row order,
                    // is the only one shown.
                    if (strObjId.IndexOf(entry.SrcIP) != -1)
                    {
                        string srcip = entry.SrcIP;
                        // Converted back to the bit-string form because that is how the src_ip
                        // column stores it.
                        srcip = this.ip_convert_10to2(srcip);
                        conditionUser = "router_id = '" + selectedRouterID.Replace("'", "''") + "' ";
                        if (!isRouter)
                        {
                            // Port numbers match in either direction, so a port's traffic includes
                            // flows entering or leaving through it.
                            conditionUser = conditionUser + " and (input_port=" + selectedPortIndex + " or output_port=" + selectedPortIndex + ")";
                        }
                        conditionUser = conditionUser + " AND start_time >= to_date('" + _curStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') ";
                        conditionUser = conditionUser + " AND end_time <= to_date('" + _curEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') ";
                        conditionUser = conditionUser + " AND src_ip ='" + srcip + "'";
                        altViewService.Add("tabPageSrc");
                        altViewService.Add("tabPageSession");
                        condition = "源IP地址:" + entry.SrcIP;
                        string edaView = " AND start_time >= to_date('" + _curStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') AND end_time <= to_date('" + _curEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') ";
                        frmNetFlowSrc = new FrmNetFlowDislpayByCondition(conditionUser, altViewService, true, condition, edaView);
                        frmNetFlowSrc.SetTableNameCondition(selectedRouterID, _curStartTime);
                        // Windows Forms refuses to add a top-level form to a control's collection,
                        // so TopLevel must be false before the Controls.Add below.
                        frmNetFlowSrc.TopLevel = false;
                        frmNetFlowSrc.RemoveSessionPage = true;
                        frmNetFlowSrc.FormBorderStyle = FormBorderStyle.None;
                        frmNetFlowSrc.Dock = DockStyle.Fill;
                        frmNetFlowSrc.Visible = true;

                        // Clear also takes popupContainerControl, which the designer put in this
                        // panel, out of it; popupContainerEdit still refers to it through
                        // Properties.PopupControl.
                        this.pnlAnalyseResult.Controls.Clear();
                        this.pnlAnalyseResult.Controls.Add(frmNetFlowSrc);
                        return;
                    }
                }
                MetarMessageBox.Show("未采集到该设备流量信息！", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        private string ip_convert_2to10(string ori_ip)
        {
            string result = "";
            if (ori_ip != "")
            {
                string ip2;
                int pos = 0;
                for (int i = 0; i < 4; i++)
                {
                    int num = 0;
                    ip2 = ori_ip.Substring(pos, 8);
                    pos += 8;

                    for (int j = 0; j < 8; j++)
                    {
                        int c = Convert.ToInt32(ip2.Substring(j, 1));
                        if (c > 0)
                        {
                            int tmp = 1;
                            for (int n = 0; n < 7 - j; n++)
                                tmp *= 2;

                            num = num + tmp;
                        }
                    }

                    result = result + num.ToString() + ".";
                }
            }
            // Drops the dot added after the fourth group.
            if (result != "")
                result = result.Substring(0, result.Length - 1);

            return result;
        }
        private string ip_convert_10to2(string ip)
        {
            string result;

            int i1 = 0;
            int i2 = 0;
            int i3 = 0;
            int i4 = 0;
            string result1 = "";
            string result2 = "";
            string result3 = "";
            string result4 = "";

            string[] _ips = ip.Split(".".ToCharArray());
            if (_ips.Length != 4)
                return "";

            i1 = Convert.ToInt32(_ips[0]);
            i2 = Convert.ToInt32(_ips[1]);
            i3 = Convert.ToInt32(_ips[2]);
            i4 = Convert.ToInt32(_ips[3]);

            for (int j = 1; j <= 8; j++)
            {
                result1 = i1 % 2 + result1;
                i1 /= 2;

                result2 = i2 % 2 + result2;
                i2 /= 2;

                result3 = i3 % 2 + result3;
                i3 /= 2;

                result4 = i4 % 2 + result4;
                i4 /= 2;
            }

            result = result1 + result2 + result3 + result4;
            return result;
        }
        #endregion

        #region 树形列表数据处理

        private void trLstObj_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node != null)
            {
                // The title follows the focused node even before OK is pressed, so it can differ
                // from the stored entry.
                toolTipCtrl.SetTitle(this.popupContainerEdit, e.Node.GetDisplayText(0));
            }
        }

        private void trLstObj_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            OnExpandTreeListNode(e.Node);
        }
        private void OnExpandTreeListNode(TreeListNode tln)
        {
            // Runs only while the sole child is the placeholder, so each router is queried once.
            // Port nodes never get a placeholder, so expanding them does nothing here. An empty
            // result removes the placeholder and leaves the router with no children.
            if (tln.Nodes.Count == 1 && tln.Nodes[0].GetDisplayText(0).Equals("Loading"))
            {
                // A port without a label is named "Port(n)" by the query. The join key is built
                // from this router's ip parsed in ShowRouters, with quotes doubled.
                string sql = string.Format("select distinct a.netflow_input_port,decode(b.user_label,null,'Port('||netflow_input_port||')',b.user_label) as user_label from netFlow_router_resource a,conf_ne_port b where a.router_id='{0}' and '$SUBNET=-1$ROUTER='||'{1}'||'$PORT='||a.netflow_input_port = b.id(+) order by a.netflow_input_port", tln.Tag.ToString().Replace("'", "''"), realRouterIPs[tln.Tag.ToString()].Replace("'", "''"));
                DataTable dt = _dbAgent.ExeQuery(sql);
                tln.Nodes.Clear();
                TreeListNode vFindNode;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    vFindNode = this.trLstObj.AppendNode(new object[] { dt.Rows[i]["user_label"].ToString() }, tln);
                    // This port number becomes entry.Value and then selectedPortIndex, which is
                    // matched against input_port and output_port.
                    vFindNode.Tag = dt.Rows[i]["netflow_input_port"].ToString();
                }
            }
        }
        #endregion
    }
}
