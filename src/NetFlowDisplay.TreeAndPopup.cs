/*
 * Lets the user pick a router or port from a tree in a drop-down popup, reloads that tree, resets
 * the traffic views, highlights chart slices and sets up the right-click menu for each result tab.
 * The refresh button turns the popup buttons off and starts a BackgroundWorker: bg_DoWork runs the
 * procedure and the router query away from the UI thread, and bg_RunWorkerCompleted hands the
 * table to ShowRouters and turns the buttons back on. A router node that still holds only its
 * "Loading" placeholder gets its ports from the database when it is expanded. OnSelectedNode
 * stores the chosen node in popupContainerEdit as a NetFlowAnalyzerEntry, which later analysis
 * code reads from its Tag.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ObvarelCommonSupport;
using ObvarelConfigParameters;

using Dundas.Charting.WinControl;
using Dundas.Charting.WinControl.Gauges;
using ObvarelPerfmance.DBStruct;
using ObvarelPerfmance.ServiceProxy;

using Perfmance;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraCharts;

namespace TelvaTor
{
    public partial class NetFlowDisplay : DevExpress.XtraEditors.XtraForm
    {
        #region 树节点
        /// <summary>
        /// Fills a WinForms TreeNode with the input ports of the router in its Tag. The Oracle (+)
        /// outer join keeps ports that have no conf_ne_port row, and decode then labels them
        /// "Port(n)". For example, port 3 with no config row becomes a child with text "Port(3)"
        /// and Tag "3". Here the router tag serves both as the router_id filter and as the router
        /// part of the port join key.
        /// </summary>
        private void InitRouterPort(TreeNode tn)
        {
            string strSql = string.Format("select distinct a.netflow_input_port,decode(b.user_label,null,'Port('||netflow_input_port||')',b.user_label) as user_label " +
                " from netFlow_router_resource a,conf_ne_port b where a.router_id='{0}' and '$SUBNET=-1$ROUTER='||'{0}'||'$PORT='||a.netflow_input_port = b.id(+) order by a.netflow_input_port", tn.Tag.ToString().Replace("'", "''"));
            // Each row becomes one child node whose Tag is the port number as text.
            DataTable dt = _dbAgent.ExeQuery(strSql);
            // Old children are cleared first, so calling this again does not create duplicates. An
            // empty result leaves the router with no children.
            tn.Nodes.Clear();
            TreeNode node = null;
            for (int j = 0; j < dt.Rows.Count; ++j)
            {
                node = new TreeNode(dt.Rows[j]["user_label"].ToString());
                node.Tag = dt.Rows[j]["netflow_input_port"].ToString();
                tn.Nodes.Add(node);
            }
        }

        /// <summary>
        /// 刷新路由器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popBtnRefresh_Click(object sender, EventArgs e)
        {
            // All three popup buttons stay off until bg_RunWorkerCompleted runs, so no second load
            // can start and no selection can be confirmed from a tree that is half rebuilt.
            popBtnRefresh.Enabled = false;
            popBtnOK.Enabled = false;
            popBtnCancle.Enabled = false;
            
            this.pcbStatus.Visible = true;
            // The old selection is dropped because the tree it came from is about to be replaced.
            popupContainerEdit.Text = "";
            popupContainerEdit.Tag = null;

            // A new worker is made on each click. Both handlers are attached before
            // RunWorkerAsync, so the completion event cannot be missed.
            BackgroundWorker bg = new BackgroundWorker();
            bg.DoWork += new DoWorkEventHandler(bg_DoWork);
            bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bg_RunWorkerCompleted);
            bg.RunWorkerAsync();
        }

        /// <summary>
        /// 后台加载数据结束然后绑定数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form may close while the worker is still running. The handler then stops before
            // it touches any controls, and the buttons are left as they are.
            if (this.Disposing || this.IsDisposed) return;
            // A failed load or a null result leaves the current tree untouched (reading Result
            // after a failure throws). The buttons are still re-enabled below.
            if (e.Error == null && e.Result != null)
            {
                // bg_DoWork only ever stores a DataTable in Result, so this cast gets the table
                // that ShowRouters builds the tree from.
                DataTable dt = e.Result as DataTable;
                ShowRouters(dt);
            }
            popBtnRefresh.Enabled = true;
            popBtnOK.Enabled = true;
            popBtnCancle.Enabled = true;
            this.pcbStatus.Visible = false;
        }

        /// <summary>
        /// 后台加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            #region 刷新拓扑表
            // Runs on a worker thread, so this method must not touch any controls. The procedure
            // is called before the router queries, in the same order OnRefresh uses.
            NetFlowAnalyzerModel.Instance.CallProdure();
            #endregion

            #region 取路由器
            // The first query finds each router's element through conf_ne_ip2port and outer-joins
            // view_global_obj to get its label. Because the join to conf_ne_ip2port is an inner
            // join, routers with no IP-to-port row are left out.
            string strSql = "select distinct a.router_id,b.obj_user_label as user_label from netFlow_router_resource a,view_global_obj b,conf_ne_ip2port c where c.ip = a.router_id and c.element_id = b.obj_id(+)";
            DataTable dt = _dbAgent.ExeQuery(strSql);
            // The fallback below runs only when the first query returns no rows.
            if (dt.Rows.Count != 0)
            {
                e.Result = dt;
            }
            else
            {
                // The fallback matches routers to objects directly by IP with an outer join. Every
                // router id in netFlow_router_resource appears, and the label is null when no
                // object matches.
                strSql = "select distinct a.router_id,b.obj_user_label as user_label from netFlow_router_resource a,view_global_obj b where a.router_id = b.ip(+)";
                dt = _dbAgent.ExeQuery(strSql);
                // The fallback table is stored even when it is empty, so the completion handler
                // still calls ShowRouters with zero rows.
                e.Result = dt;
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Reloads everything on the UI thread, without the background worker.
        /// </summary>
        private void OnRefresh()
        {
            // The finally block turns the refresh button back on even if the procedure or the
            // reload throws.
            try
            {
                this.popBtnRefresh.Enabled = false;
                NetFlowAnalyzerModel.Instance.CallProdure();
                // Handles pending window messages, such as the repaint of the disabled button,
                // before the blocking reload starts.
                Application.DoEvents();

                // The tree is rebuilt before RefreshControls, because RefreshControls focuses and
                // selects the tree's first node.
                InitRouters();
                RefreshControls();
            }
            finally
            {
                this.popBtnRefresh.Enabled = true;
            }
        }
        #region 其他控件的事件处理
        private void RefreshControls()
        {
            // Clears the selection state and every result grid, chart and legend list, so no data
            // from the earlier selection is left on screen.
            selectedRouterID = "";
            selectedPortIndex = "";
            // Resets the time window to the last half hour. At 10:00 the start becomes 09:30 and
            // the end 10:00.
            startdateEdit.Value = DateTime.Now.AddHours(-0.5);
            enddateEdit.Value = DateTime.Now;
            popupContainerEdit.Text = "";
            gridCtrSpAPP.DataSource = null;
            gridCtrAPP.DataSource = null;
            gridCtrDST.DataSource = null;
            gridCtrSrcIP.DataSource = null;
            gridCtrSess.DataSource = null;
            // Removes the chart controls placed inside panelSpAppChart.
            ObvarelCommonSupport.ClsCommonFun.ClearSubControls(panelSpAppChart);
            chartApp.Hide();
            chartDst.Hide();
            chartSess.Hide();
            chartSrc.Hide();
            imageListBoxApp.Items.Clear();
            imageListBoxDst.Items.Clear();
            imageListBoxSess.Items.Clear();
            imageListBoxSrc.Items.Clear();
            // Returns the view to the first result tab.
            tabControl1.SelectedTabPageIndex = 0;
            // If the tree has nodes, the first root is focused and selected through
            // OnSelectedNode. That fills the popup text and Tag only while the object tab is the
            // selected page of tbRes.
            if (trLstObj.Nodes.Count != 0)
            {
                this.trLstObj.SetFocusedNode(this.trLstObj.Nodes[0]);
                OnSelectedNode();
            }
        }

        private void startdateEdit_EditValueChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region 图表颜色变化
        /// <summary>
        /// 应用层图表
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private void AppChartStyleChange(string str)
        {
            // Highlights the pie slice whose Label equals the item picked in the legend list. A
            // matching slice is exploded and drawn in bold 10 pt, and every other slice is reset
            // to 9 pt regular. If no label matches, all slices end up reset.
            foreach (DataPoint point in chartApp.Series["Default"].Points)
            {
                point["Exploded"] = "false";

                if (point.Label == str)
                {
                    point["Exploded"] = "true";
                    point.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
                }
                else
                {
                    point["Exploded"] = "false";
                    point.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular);
                }
            }

        }

        /// <summary>
        /// 应用层ListBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageListBoxApp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The count check skips highlighting when the list is empty, for example after
            // RefreshControls has cleared it.
            if (imageListBoxApp.Items.Count != 0)
                AppChartStyleChange(imageListBoxApp.SelectedValue.ToString());
        }

        /// <summary>
        /// 源端图表
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private void SrcChartStyleChange(string str)
        {
            // Same highlighting as AppChartStyleChange, applied to the source chart.
            foreach (DataPoint point in chartSrc.Series["Default"].Points)
            {
                point["Exploded"] = "false";

                if (point.Label == str)
                {
                    point["Exploded"] = "true";
                    point.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
                }
                else
                {
                    point["Exploded"] = "false";
                    point.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular);
                }
            }

        }

        /// <summary>
        /// 源端ListBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageListBoxSrc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same empty-list check as the application list, for the source list.
            if (imageListBoxSrc.Items.Count != 0)
                SrcChartStyleChange(imageListBoxSrc.SelectedValue.ToString());
        }

        /// <summary>
        /// 目的图表
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private void DstChartStyleChange(string str)
        {
            // Same highlighting as AppChartStyleChange, applied to the destination chart.
            foreach (DataPoint point in chartDst.Series["Default"].Points)
            {
                point["Exploded"] = "false";

                if (point.Label == str)
                {
                    point["Exploded"] = "true";
                    point.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
                }
                else
                {
                    point["Exploded"] = "false";
                    point.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular);
                }
            }
        }

        /// <summary>
        /// 目的ListBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageListBoxDst_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same empty-list check, for the destination list.
            if (imageListBoxDst.Items.Count != 0)
                DstChartStyleChange(imageListBoxDst.SelectedValue.ToString());
        }
        /// <summary>
        /// 会话图表
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private void SessChartStyleChange(string str)
        {
            // Same highlighting as AppChartStyleChange, applied to the session chart.
            foreach (DataPoint point in chartSess.Series["Default"].Points)
            {
                point["Exploded"] = "false";

                if (point.Label == str)
                {
                    point["Exploded"] = "true";
                    point.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
                }
                else
                {
                    point["Exploded"] = "false";
                    point.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular);
                }
            }

        }

        /// <summary>
        /// 会话ListBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageListBoxSess_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same empty-list check, for the session list.
            if (imageListBoxSess.Items.Count != 0)
                SessChartStyleChange(imageListBoxSess.SelectedValue.ToString());
        }
        /// <summary>
        /// 分割栏分隔符调整
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NetFlowDisplay_Resize(object sender, EventArgs e)
        {
            // Sets each of the four group boxes to one third of the form height plus 25, and keeps
            // their widths. Integer division happens first: a height of 1000 gives 333 + 25 = 358.
            groupBoxApp.Size = new Size(groupBoxApp.Size.Width, Convert.ToInt32(this.Size.Height / 3) + 25);
            groupBoxDst.Size = new Size(groupBoxDst.Size.Width, Convert.ToInt32(this.Size.Height / 3) + 25);
            groupBoxSrc.Size = new Size(groupBoxSrc.Size.Width, Convert.ToInt32(this.Size.Height / 3) + 25);
            groupBoxSess.Size = new Size(groupBoxSess.Size.Width, Convert.ToInt32(this.Size.Height / 3) + 25);
        }

        /// <summary>
        /// 应用层TCP/UDP端口分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barBtnSrcPort_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A negative row handle means no data row is focused, so the user is warned and no
            // analysis window opens.
            if (gridViewAPP.FocusedRowHandle < 0)
            {
                ObvarelMessageBox.Show("请选择要分析的记录！", "操作错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The grid's row handle is turned into a data-source index before indexing altAPP,
            // because sorting or filtering the grid changes the order of the rows on screen.
            NetFlowAppEntry netFlowAppEntry = altAPP[gridViewAPP.GetDataSourceRowIndex(gridViewAPP.FocusedRowHandle)] as NetFlowAppEntry;
            // The destination port of the chosen application row is passed as the id that
            // PortAnalyze analyzes.
            string strAppID = netFlowAppEntry.DstPort.ToString();
            this.Cursor = Cursors.WaitCursor;
            // Builds an SQL time filter from the current query window. The 24-hour .NET format
            // "HH" matches Oracle's "hh24" mask, so 2:05 PM is written as 14:05:00.
            string strTimeCondition = " AND start_time >= to_date('" + _curStartTime.ToString("yyyy-MM-dd HH:mm:ss") +
                        "','yyyy-MM-dd hh24:mi:ss') AND end_time <= to_date('" + _curEndTime.ToString("yyyy-MM-dd HH:mm:ss") +
                        "','yyyy-MM-dd hh24:mi:ss') ";
            // The window opens without blocking, so the wait cursor is restored as soon as Show
            // returns.
            PortAnalyze MyFrm = new PortAnalyze(strAppID, strTimeCondition, _curStartTime,
                selectedRouterID);
            MyFrm.Show();
            this.Cursor = Cursors.Default;

        }
        #endregion

        #region 右键事件
        private void pmOther_Popup(object sender, EventArgs e)
        {
            // Runs each time the context menu opens. The selected result tab decides which menu
            // items are visible, and the focused row of that tab's grid decides which are enabled.
            switch (tabControl1.SelectedTabPageIndex)
            {
                // On the first tab the port-analysis and other-item entries are hidden.
                case 0:
                    barBtnOther.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtnSrcPort.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    break;
                // On the application tab the device submenus are hidden. Port analysis and the
                // other item are enabled only while a row is focused.
                case 1:
                    barSubDeviceAbout.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barSubDeviceAboutSrc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barSubDeviceAboutDst.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                    #region 应用层TCP/UDP
                    if (gridViewAPP.FocusedRowHandle < 0)
                    {
                        barBtnOther.Enabled = false;
                        barBtnSrcPort.Enabled = false;
                    }
                    else
                    {
                        barBtnOther.Enabled = true;
                        barBtnSrcPort.Enabled = true;
                    }
                    #endregion
                    break;
                // On the source-IP tab the device items are enabled or disabled according to the
                // focused row's source address.
                case 2:
                    barSubDeviceAbout.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barSubDeviceAboutSrc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barSubDeviceAboutDst.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                    #region 源端IP
                    if (this.gridViewSrc.FocusedRowHandle < 0)
                    {
                        barBtnOther.Enabled = false;
                        pmBtnIPInfo.Enabled = false;
                        pmBtnDeviceProperty.Enabled = false;
                        pmBtnPortUp.Enabled = false;
                        pmBtnPortDown.Enabled = false;
                        barSubDeviceAbout.Enabled = false;
                    }
                    else
                    {
                        barBtnOther.Enabled = true;

                        // The row handle is turned into a data-source index, as in
                        // barBtnSrcPort_ItemClick.
                        NetFlowSrcEntry nfEntry = altSrc[this.gridViewSrc.GetDataSourceRowIndex(gridViewSrc.FocusedRowHandle)] as NetFlowSrcEntry;
                        string ipaddress = nfEntry.SrcIP;
                        string strErr = "";
                        object status = "";
                        // Calls the DeviceLedger component for this IP, which returns a status and
                        // an error text. When the error text is not empty, the port and device
                        // items keep the state they had when the menu last opened.
                        ClsGeneralInterface.ComponentArray[(int)GeneralComponentID.DeviceLedger].FunGeneralInterface("", 50, ipaddress, out status, out strErr);
                        if (string.IsNullOrEmpty(strErr))
                        {
                            pmBtnPortUp.Enabled = true;
                            pmBtnPortDown.Enabled = true;
                            barSubDeviceAbout.Enabled = true;

                            // Status "1" turns off only port-up, and status "2" turns off only
                            // port-down. Any other status turns off the device submenu and both
                            // port items.
                            if (status.ToString() == "1")
                                pmBtnPortUp.Enabled = false;
                            else if (status.ToString() == "2")
                                pmBtnPortDown.Enabled = false;
                            else
                            {
                                barSubDeviceAbout.Enabled = false;
                                pmBtnPortUp.Enabled = false;
                                pmBtnPortDown.Enabled = false;
                            }
                        }
                        // IsInIPAscPerson decides whether IP info and device properties are
                        // offered. The switch text it returns is stored on the row entry for the
                        // menu handlers to read.
                        string strSwitch = "";
                        if (NetFlowAnalyzerModel.Instance.
                            IsInIPAscPerson(nfEntry.SrcIP, out strSwitch) == false)
                        {
                            pmBtnIPInfo.Enabled = false;
                            pmBtnDeviceProperty.Enabled = false;
                        }
                        else
                        {
                            pmBtnIPInfo.Enabled = true;
                            pmBtnDeviceProperty.Enabled = true;
                        }
                        nfEntry.Switch = strSwitch;
                    }
                    #endregion
                    break;
                // Same steps as the source tab, but for the focused destination row and its DstIP.
                case 3:
                    barSubDeviceAbout.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barSubDeviceAboutSrc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barSubDeviceAboutDst.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    #region 目的IP
                    if (this.gridViewDst.FocusedRowHandle < 0)
                    {
                        barBtnOther.Enabled = false;
                        pmBtnIPInfo.Enabled = false;
                        pmBtnDeviceProperty.Enabled = false;
                        pmBtnPortUp.Enabled = false;
                        pmBtnPortDown.Enabled = false;
                        barSubDeviceAbout.Enabled = false;
                    }
                    else
                    {
                        barBtnOther.Enabled = true;

                        // Maps the row handle to the altDst index in the same way as the other
                        // tabs.
                        NetFlowDstEntry nfEntry = altDst[this.gridViewDst.GetDataSourceRowIndex(gridViewDst.FocusedRowHandle)] as NetFlowDstEntry;
                        string ipaddress = nfEntry.DstIP;
                        string strErr = "";
                        object status = "";
                        // Same DeviceLedger lookup, with the same status rules, for the
                        // destination address.
                        ClsGeneralInterface.ComponentArray[(int)GeneralComponentID.DeviceLedger].FunGeneralInterface("", 50, ipaddress, out status, out strErr);
                        if (string.IsNullOrEmpty(strErr))
                        {
                            pmBtnPortUp.Enabled = true;
                            pmBtnPortDown.Enabled = true;
                            barSubDeviceAbout.Enabled = true;

                            if (status.ToString() == "1")
                                pmBtnPortUp.Enabled = false;
                            else if (status.ToString() == "2")
                                pmBtnPortDown.Enabled = false;
                            else
                            {
                                barSubDeviceAbout.Enabled = false;
                                pmBtnPortUp.Enabled = false;
                                pmBtnPortDown.Enabled = false;
                            }
                        }
                        string strSwitch = "";
                        // Also stores the switch text on the destination entry.
                        if (NetFlowAnalyzerModel.Instance.
                            IsInIPAscPerson(nfEntry.DstIP, out strSwitch) == false)
                        {
                            pmBtnIPInfo.Enabled = false;
                            pmBtnDeviceProperty.Enabled = false;
                        }
                        else
                        {
                            pmBtnIPInfo.Enabled = true;
                            pmBtnDeviceProperty.Enabled = true;
                        }
                        nfEntry.Switch = strSwitch;
                    }
                    #endregion
                    break;
                // On the session tab the source and destination device submenus are shown, and
                // each address of the focused session is checked on its own.
                case 4:
                    barSubDeviceAbout.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barSubDeviceAboutSrc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barSubDeviceAboutDst.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    #region 源端目的IP
                    if (this.gridViewSess.FocusedRowHandle < 0)
                    {
                        barBtnOther.Enabled = false;
                        pmBtnDstIPDevice.Enabled = false;
                        pmBtnDstIPInfo.Enabled = false;
                        pmBtnSrcIPDevice.Enabled = false;
                        pmBtnSrcIPInfo.Enabled = false;
                        pmBtnPortUpSrc.Enabled = false;
                        pmBtnPortDownSrc.Enabled = false;
                        barSubDeviceAboutSrc.Enabled = false;
                        barSubDeviceAboutDst.Enabled = false;
                    }
                    else
                    {
                        barBtnOther.Enabled = true;

                        // A session row has both addresses. The source one drives the *Src items
                        // and the destination one drives the *Dst items.
                        NetFlowSessEntry nfEntry = altSess[this.gridViewSess.GetDataSourceRowIndex(gridViewSess.FocusedRowHandle)] as NetFlowSessEntry;
                        string ipaddress = nfEntry.SrcIP;
                        string strErr = "";
                        object status = "";
                        // The lookup for the source address sets the source port items using the
                        // same status rules.
                        ClsGeneralInterface.ComponentArray[(int)GeneralComponentID.DeviceLedger].FunGeneralInterface("", 50, ipaddress, out status, out strErr);
                        if (string.IsNullOrEmpty(strErr))
                        {
                            pmBtnPortUpSrc.Enabled = true;
                            pmBtnPortDownSrc.Enabled = true;
                            barSubDeviceAboutSrc.Enabled = true;

                            if (status.ToString() == "1")
                                pmBtnPortUpSrc.Enabled = false;
                            else if (status.ToString() == "2")
                                pmBtnPortDownSrc.Enabled = false;
                            else
                            {
                                barSubDeviceAboutSrc.Enabled = false;
                                pmBtnPortUpSrc.Enabled = false;
                                pmBtnPortDownSrc.Enabled = false;
                            }
                        }
                        // The status and error variables are reused for the destination lookup, so
                        // the source results must already be used by this point.
                        ipaddress = nfEntry.DstIP;
                        ClsGeneralInterface.ComponentArray[(int)GeneralComponentID.DeviceLedger].FunGeneralInterface("", 50, ipaddress, out status, out strErr);
                        if (string.IsNullOrEmpty(strErr))
                        {
                            pmBtnPortUpDst.Enabled = true;
                            pmBtnPortDownDst.Enabled = true;
                            barSubDeviceAboutDst.Enabled = true;

                            if (status.ToString() == "1")
                                pmBtnPortUpDst.Enabled = false;
                            else if (status.ToString() == "2")
                                pmBtnPortDownDst.Enabled = false;
                            else
                            {
                                barSubDeviceAboutDst.Enabled = false;
                                pmBtnPortUpDst.Enabled = false;
                                pmBtnPortDownDst.Enabled = false;
                            }
                        }
                        // The first call's switch text is saved to SrcSwitch before the second
                        // call overwrites strSwitch with the destination's value.
                        string strSwitch = "";
                        if (NetFlowAnalyzerModel.Instance.
                            IsInIPAscPerson(nfEntry.SrcIP, out strSwitch) == false)
                        {
                            pmBtnSrcIPInfo.Enabled = false;
                            pmBtnSrcIPDevice.Enabled = false;
                        }
                        else
                        {
                            pmBtnSrcIPInfo.Enabled = true;
                            pmBtnSrcIPDevice.Enabled = true;
                        }
                        nfEntry.SrcSwitch = strSwitch;
                        // The destination check gets its own switch text, which is stored in
                        // DstSwitch.
                        if (NetFlowAnalyzerModel.Instance.IsInIPAscPerson(nfEntry.DstIP, out strSwitch) == false)
                        {
                            pmBtnDstIPInfo.Enabled = false;
                            pmBtnDstIPDevice.Enabled = false;
                        }
                        else
                        {
                            pmBtnDstIPInfo.Enabled = true;
                            pmBtnDstIPDevice.Enabled = true;
                        }
                        nfEntry.DstSwitch = strSwitch;
                    }
                    #endregion
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Loads a router's ports just before the node expands, so the children are in place when
        /// it opens.
        /// </summary>
        private void trLstObj_BeforeExpand(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
        {
            OnExpandTreeListNode(e.Node);
        }

        private void OnExpandTreeListNode(TreeListNode tln)
        {
            // Only a node whose single child is the "Loading" placeholder is queried. Once the
            // placeholder has been replaced, later expansions skip the database.
            if (tln.Nodes.Count == 1 && tln.Nodes[0].GetDisplayText(0).Equals("Loading"))
            {
                // The router tag fills the router_id filter, while the port join key is built from
                // that router's real IP (from its label), so the two can differ. Both values have
                // single quotes doubled before being placed inside the quoted SQL literals.
                string strSql = string.Format("select distinct a.netflow_input_port,decode(b.user_label,null,'Port('||netflow_input_port||')',b.user_label) as user_label" +
                    " from netFlow_router_resource a,conf_ne_port b where a.router_id='{0}' and '$SUBNET=-1$ROUTER='||'{1}'||'$PORT='||a.netflow_input_port = b.id(+) order by a.netflow_input_port",
                    tln.Tag.ToString().Replace("'", "''"), realRouterIPs[tln.Tag.ToString()].Replace("'", "''"));
                // Query as in InitRouterPort, but the join key uses the router's IP from
                // realRouterIPs, found by the node's tag.
                DataTable dt = _dbAgent.ExeQuery(strSql);
                // Removes the placeholder. If the query returns no rows, the router is left with
                // no children.
                tln.Nodes.Clear();
                TreeListNode node;
                for (int j = 0; j < dt.Rows.Count; ++j)
                {
                    // Each port becomes a child node showing its label in column 0, with its port
                    // number as text in the Tag.
                    node = trLstObj.AppendNode(new object[]{dt.Rows[j]["user_label"].ToString()}, tln);
                    node.Tag = dt.Rows[j]["netflow_input_port"].ToString();
                }
            }
        }

        private void trLstObj_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // e.Node is null when no node is focused, for example while the tree is being cleared,
            // so no hint is shown then.
            if (e.Node != null)
            {
                toolTipCtrl.ShowHint(e.Node.GetDisplayText(0));
            }
        }

        /// <summary>
        /// Closes the popup and leaves the current selection unchanged.
        /// </summary>
        private void popBtnCancle_Click(object sender, EventArgs e)
        {
            this.popupContainerEdit.ClosePopup();
        }

        /// <summary>
        /// Confirms the focused tree node as the selection.
        /// </summary>
        private void popBtnOK_Click(object sender, EventArgs e)
        {
            OnSelectedNode();
        }

        /// <summary>
        /// Stores the focused node as the current analysis target and closes the popup.
        /// </summary>
        private void OnSelectedNode()
        {
            // With no focused node a message is shown and the popup stays open.
            if (trLstObj.FocusedNode == null)
            {
                ShowInfo("请先选中一个分组或者对象！");
            }
            else
            {
                // Only the object tab writes a selection. On other tabs the popup just closes
                // below.
                if (tbRes.SelectedTabPage == tpObj)
                {
                    // The entry starts from the node's display text and its Tag as text.
                    NetFlowAnalyzerEntry nfEntry = new NetFlowAnalyzerEntry();
                    nfEntry.Text = trLstObj.FocusedNode.GetDisplayText(0);
                    nfEntry.Value = trLstObj.FocusedNode.Tag.ToString();
                    // A root node is a router and a child node is a port. Port selections also
                    // carry the parent router's tag in ParentValue, and the port combo is enabled
                    // only for ports.
                    // The node of the three-argument constructor already carries its port entry.
                    if (trLstObj.FocusedNode.Tag is NetFlowAnalyzerEntry)
                        nfEntry = (NetFlowAnalyzerEntry)trLstObj.FocusedNode.Tag;
                    else if (trLstObj.FocusedNode.ParentNode == null)
                    {
                        nfEntry.Type = NetFlowAnalyzerType.Router;
                        comboBoxPort.Enabled = false;
                    }
                    else
                    {
                        nfEntry.Type = NetFlowAnalyzerType.Port;
                        comboBoxPort.Enabled = true;
                        nfEntry.ParentValue = trLstObj.FocusedNode.ParentNode.Tag.ToString();
                    }
                    // The popup shows the chosen label, and its Tag holds the entry that later
                    // queries read.
                    popupContainerEdit.Text = nfEntry.Text;
                    popupContainerEdit.Tag = nfEntry;
                }
                // Reached from either tab, so confirming always closes the popup.
                this.popupContainerEdit.ClosePopup();
            }
        }
    }
}
