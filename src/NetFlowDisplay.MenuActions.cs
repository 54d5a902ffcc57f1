/*
 * Handles the network-flow form's analysis button and context menus. OnAnalyzerDraw checks the
 * entry chosen in the popup and the time window. It records the router or port selection, builds
 * _condition, clears the _isInit flags and then invokes tabControl1_SelectedIndexChanged directly.
 * Menu handlers branch on tabControl1.SelectedTabPageIndex: tab 2 reads altSrc, tab 3 altDst and
 * tab 4 the session list. They map the grid's focused row to a list index and send that row's IP
 * or switch id to the DeviceLedger component through ClsGeneralInterface. That component answers
 * either with a form, which is shown modally, or with an error string, which is shown in a message
 * box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
using ObvarelCommonSupport;
using ObvarelCommonSupport.Controls;
using TelvaTor.AppSessionAnalyzer;
namespace TelvaTor
{
    public partial class NetFlowDisplay : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds one row of display text; every field, including the port count and the byte value,
        /// is kept as a string.
        /// </summary>
        public struct listitem
        {
            public string department;   //所属部门
            public string system_name;  //设备或者应用名称
 
            public string ip;            //IP或者端口集合
            public string port;          //端口数
            public string bytes;        //流量值
        }

        /// <summary>
        /// Orders ListViewItems by one sub-item column, whose text is parsed as a 64-bit integer,
        /// so rows sort in descending numeric order.
        /// </summary>
        private class ListViewItemComparer : IComparer
        {
            /// <summary>
            /// Index into SubItems, fixed by the constructor; every item compared must have at
            /// least col+1 sub-items.
            /// </summary>
            private int col;

            public ListViewItemComparer(int num)
            {
                col = num;
            }
            public int Compare(object x, object y)
            {
                // Text that is not a whole number makes Convert.ToInt64 throw. Example: x "1024",
                // y "512" gives 512.CompareTo(1024) = -1, so x sorts ahead of y.
                long resultx = Convert.ToInt64(((ListViewItem)x).SubItems[col].Text.ToString());
                long resulty = Convert.ToInt64(((ListViewItem)y).SubItems[col].Text.ToString());
                // Larger values sort first: a negative value when x is larger, zero when equal and
                // a positive value when smaller.
                return resulty.CompareTo(resultx);
            }
        }

        /// <summary>
        /// Validates the selection and the time window, then resets the query state from the
        /// current controls.
        /// </summary>
        private void OnAnalyzerDraw()
        {
            // Only a NetFlowAnalyzerEntry stored in the popup's Tag is accepted; a null Tag or
            // another type stops here with a prompt.
            NetFlowAnalyzerEntry entry = popupContainerEdit.Tag as NetFlowAnalyzerEntry;
            if (entry == null)
            {
                ShowInfo("请选中一个流量分析对象！");
                return;
            }
            // The limit tests only the Days and Hours components, so 08:00–16:45 (Hours 8) passes
            // but 08:00–17:00 (Hours 9) is rejected. The order check runs before the limit check.
            TimeSpan ts = enddateEdit.Value - startdateEdit.Value;
            if (DateTime.Compare(startdateEdit.Value, enddateEdit.Value) > 0)
            {
                ShowInfo("开始时间应小于结束时间！");
                return;
            }
            else if (ts.Days > 0 || ts.Hours > 8)
            {
                ShowInfo("时间相隔不能大于8小时！");
                return;
            }
            // Catches windows that cross midnight but are short enough to pass the limit. For
            // example, 22:00 to 02:00 gives Days 0 and Hours 4, yet the dates differ.
            if (startdateEdit.Value.Date != enddateEdit.Value.Date)
            {
                ShowInfo("开始日期和结束日期必须相同！");
                return;
            }

            Cursor = Cursors.WaitCursor;
            ClearChart();
            popupContainerEdit.Text = entry.Text;
            // A Router entry's Value is the router id. A Port entry keeps the router id in
            // ParentValue and the port index in Value. Other types leave selectedRouterID and
            // isRouter as they were.
            switch (entry.Type)
            {
                case NetFlowAnalyzerType.Router:
                    selectedRouterID = entry.Value;
                    isRouter = true;
                    break;
                case NetFlowAnalyzerType.Port:
                    selectedRouterID = entry.ParentValue;
                    selectedPortIndex = entry.Value;
                    isRouter = false;
                    break;
            }
            _curStartTime = startdateEdit.Value;
            _curEndTime = enddateEdit.Value;
            // Reads the item InitComboBox added at the selected index, so its Value is
            // "input_port", "output_port" or "", which GetCondition receives as its last argument.
            ComboBoxItem cbi = comboBoxPort.Properties.Items[comboBoxPort.SelectedIndex] as ComboBoxItem;
            _condition = NetFlowAnalyzerModel.Instance.GetCondition(entry, _curStartTime, _curEndTime, cbi.Value.ToString());
            // All five flags are cleared before the tab handler is called with null sender and
            // arguments.
            _isInitApp = false;
            _isInitDst = false;
            _isInitSrc = false;
            _isInitSess = false;
            _isInitSpApp = false;
            tabControl1_SelectedIndexChanged(null, null);
            Cursor = Cursors.Default;
        }

        public void ShowInfo(String strMsg)
        {
            ObvarelMessageBox.Show(strMsg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void NetFlowDisplay_FormClosing(object sender, FormClosingEventArgs e)
        {
            _NetflowAnalyzerApp.Dispose();
            _NetflowAnalyzerDst.Dispose();
            _NetflowAnalyzerSess.Dispose();
            _NetflowAnalyzerSrc.Dispose();
        }

        /// <summary>
        /// Acts only on tab 2 (source ranking) or tab 3 (destination ranking).
        /// GetDataSourceRowIndex turns the view's focused row handle into the index of the backing
        /// list.
        /// </summary>
        private void pmBtnIPInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            switch (tabControl1.SelectedTabPageIndex)
            {
                case 2: //流量源IP排行
                    NetFlowSrcEntry srcEntry = altSrc[gridViewSrc.GetDataSourceRowIndex(gridViewSrc.FocusedRowHandle)] as NetFlowSrcEntry;
                    OnShowIPInfo(srcEntry.SrcIP);
                    break;
                case 3: //流量目的IP排行
                    NetFlowDstEntry dstEntry = altDst[gridViewDst.GetDataSourceRowIndex(gridViewDst.FocusedRowHandle)] as NetFlowDstEntry;
                    OnShowIPInfo(dstEntry.DstIP);
                    break;
            }
                
        }
        /// <summary>
        /// Sends the IP to the DeviceLedger GetIPJiLu function, expecting an XtraForm back in
        /// objRet. strErr is not read, and a null or non-form result only shows a not-found
        /// message.
        /// </summary>
        private void OnShowIPInfo(string strIP)
        {
            string strIp = strIP;
            string strErr = "";
            object objRet = null;
            ClsGeneralInterface.ComponentArray[(int)GeneralComponentID.DeviceLedger].FunGeneralInterface("", (int)GeneralFunctionType.GetIPJiLu, strIp, out objRet, out strErr);
            XtraForm form = objRet as XtraForm;
            if (form == null)
            {
                ObvarelMessageBox.Show("未查询到IP信息！");
                return;
            }
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog();
        }

        /// <summary>
        /// Tab 4 only: looks up the focused session row and shows IP information for its source
        /// address.
        /// </summary>
        private void pmBtnSrcIPInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (tabControl1.SelectedTabPageIndex == 4)
            {
                NetFlowSessEntry entry = altSess[gridViewSess.GetDataSourceRowIndex(gridViewSess.FocusedRowHandle)] as NetFlowSessEntry;
                OnShowIPInfo(entry.SrcIP);
            }
        }

        /// <summary>
        /// Tab 4 only: same as the source variant, but uses the session's destination address.
        /// </summary>
        private void pmBtnDstIPInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if(tabControl1.SelectedTabPageIndex == 4)
            {
                NetFlowSessEntry entry = altSess[gridViewSess.GetDataSourceRowIndex(gridViewSess.FocusedRowHandle)] as NetFlowSessEntry;
                OnShowIPInfo(entry.DstIP);
            }
        }

        /// <summary>
        /// Tab 4 only: opens the device record for the session's source switch id.
        /// </summary>
        private void pmBtnSrcIPDevice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (tabControl1.SelectedTabPageIndex == 4)
            {
                NetFlowSessEntry entry = altSess[gridViewSess.GetDataSourceRowIndex(gridViewSess.FocusedRowHandle)] as NetFlowSessEntry;
                OnShowDevice(entry.SrcSwitch);
            }
        }

        private void pmBtnDstIPDevice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if(tabControl1.SelectedTabPageIndex == 4)
            {
                NetFlowSessEntry entry = altSess[gridViewSess.GetDataSourceRowIndex(gridViewSess.FocusedRowHandle)] as NetFlowSessEntry;
                OnShowDevice(entry.DstSwitch);
            }
        }

        /// <summary>
        /// Wraps the id in the request string with a "$$" separator, e.g. id "S5" gives
        /// "RESID=0102012001$$id:S5". The result is shown only when it is an XtraForm.
        /// </summary>
        private void OnShowDevice(String strId)
        {
            string strInput = string.Format("RESID=0102012001$$id:{0}", strId);
            object objOut;
            string strErr;
            ClsGeneralInterface.ComponentArray[(int)GeneralComponentID.DeviceLedger].FunGeneralInterface("",
                                    (int)GeneralFunctionType.GetJWLYActiveProperty, strInput, out objOut, out strErr);
            XtraForm form = objOut as XtraForm;
            if (form == null)
            {
                ObvarelMessageBox.Show("未查询到该IP关联的设备信息！");
                return;
            }
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog();
        }

        /// <summary>
        /// Same tab mapping as pmBtnIPInfo_ItemClick, but passes the row's Switch value to
        /// OnShowDevice.
        /// </summary>
        private void pmBtnDeviceProperty_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            switch (tabControl1.SelectedTabPageIndex)
            {
                case 2: //流量源IP排行
                    NetFlowSrcEntry srcEntry = altSrc[gridViewSrc.GetDataSourceRowIndex(gridViewSrc.FocusedRowHandle)] as NetFlowSrcEntry;
                    OnShowDevice(srcEntry.Switch);
                    break;
                case 3: //流量目的IP排行
                    NetFlowDstEntry dstEntry = altDst[gridViewDst.GetDataSourceRowIndex(gridViewDst.FocusedRowHandle)] as NetFlowDstEntry;
                    OnShowDevice(dstEntry.Switch);
                    break;
            }
                
        }

        /// <summary>
        /// newPortStatus is 1 from the up handlers and 2 from the down handlers. IsSrcOrDst matters
        /// only on tab 4, where "Src" picks the source IP and any other value, including "" and
        /// "Dst", picks the destination.
        /// </summary>
        private void ChangePortStatus(Int32 newPortStatus, String IsSrcOrDst)
        {
            try
            {
                // On any tab other than 2, 3 or 4, serverIp stays empty and the request is still sent
                // with an empty ServerId.
                string serverIp = "";
                switch (tabControl1.SelectedTabPageIndex)
                {
                    case 2: //流量源IP排行
                        NetFlowSrcEntry srcEntry = altSrc[gridViewSrc.GetDataSourceRowIndex(gridViewSrc.FocusedRowHandle)] as NetFlowSrcEntry;
                        serverIp = srcEntry.SrcIP;
                        break;
                    case 3: //流量目的IP排行
                        NetFlowDstEntry dstEntry = altDst[gridViewDst.GetDataSourceRowIndex(gridViewDst.FocusedRowHandle)] as NetFlowDstEntry;
                        serverIp = dstEntry.DstIP;
                        break;
                    case 4:
                        if (IsSrcOrDst == "Src")
                        {
                            NetFlowSessEntry entry = _altSess[gridViewSess.GetDataSourceRowIndex(gridViewSess.FocusedRowHandle)] as NetFlowSessEntry;
                            serverIp = entry.SrcIP;
                        }
                        else
                        {
                            NetFlowSessEntry entry = _altSess[gridViewSess.GetDataSourceRowIndex(gridViewSess.FocusedRowHandle)] as NetFlowSessEntry;
                            serverIp = entry.DstIP;
                        }
                        break;
                }
                string paras = string.Format("ServerId={0}$$NewPortStatus={1}", serverIp, newPortStatus);

                object objOut;
                string strErr = "";
                ClsGeneralInterface.ComponentArray[(int)GeneralComponentID.DeviceLedger].FunGeneralInterface("",
                                                                    (int)GeneralFunctionType.ChangeJWDKState, paras, out objOut, out strErr);
                // A non-empty error text from the component is shown as an error. Any exception
                // raised in the try block shows the fixed failure message instead.
                if (strErr != null && strErr != "")
                {
                    ObvarelMessageBox.Show(strErr, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            {
                ObvarelMessageBox.Show("端口开启失败！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Empty IsSrcOrDst: on tabs 2 and 3 the row's own IP is used, and on tab 4 the destination
        /// IP is used.
        /// </summary>
        private void pmBtnPortUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ChangePortStatus(1, "");
        }

        /// <summary>
        /// Same as the up handler but requests status 2.
        /// </summary>
        private void pmBtnPortDown_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ChangePortStatus(2, "");
        }

        private void pmBtnPortUpSrc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ChangePortStatus(1, "Src");
        }

        private void pmBtnPortDownSrc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ChangePortStatus(2, "Src");
        }

        private void pmBtnPortUpDst_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ChangePortStatus(1, "Dst");
        }

        private void pmBtnPortDownDst_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ChangePortStatus(2, "Dst");
        }

        /// <summary>
        /// Opens application management through DeviceLedger with null input. The returned object
        /// is ignored; only a non-empty error message is shown.
        /// </summary>
        private void btnAppMng_Click(object sender, EventArgs e)
        {
            object outa;
            string errMsg1;
            IFunGeneralInterface m_GeneralInterface1 = ClsGeneralInterface.ComponentArray[(int)GeneralComponentID.DeviceLedger];
            m_GeneralInterface1.FunGeneralInterface("", (int)GeneralFunctionType.OpenApplicationManagement, null, out outa, out errMsg1);
            if (!String.IsNullOrEmpty(errMsg1)) ObvarelMessageBox.Show(errMsg1, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The item order matters because OnAnalyzerDraw reads Items[SelectedIndex]. Selecting
        /// index 0 here ensures that lookup has a valid item.
        /// </summary>
        private void InitComboBox()
        {
            ComboBoxItem item = new ComboBoxItem();
            item.Text = "输入";
            item.Value = "input_port";
            comboBoxPort.Properties.Items.Add(item);
            item = new ComboBoxItem();
            item.Text = "输出";
            item.Value = "output_port";
            comboBoxPort.Properties.Items.Add(item);
            item = new ComboBoxItem();
            item.Text = "输入/输出";
            item.Value = "";
            comboBoxPort.Properties.Items.Add(item);
            comboBoxPort.SelectedIndex = 0;
        }

        private void comboBoxPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxItem item = null;
            switch (comboBoxPort.SelectedIndex)
            {
                case 0:
                    item = comboBoxPort.Properties.Items[comboBoxPort.SelectedIndex] as ComboBoxItem;
                    break;
                case 1:
                    item = comboBoxPort.Properties.Items[comboBoxPort.SelectedIndex] as ComboBoxItem;
                    break;
                default:
                    item = comboBoxPort.Properties.Items[comboBoxPort.SelectedIndex] as ComboBoxItem;
                    break;
            }
        }
    }
}
