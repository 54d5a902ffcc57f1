/*
 * Builds the per-page traffic views of the net-flow form, converts IPv4 addresses between
 * notations, and turns grid selections into drill-down queries. Paging events refresh the SpApp
 * grid first and then redraw its chart, because the chart reads the grid's rows. Tab pages are
 * filled lazily: the first selection of a tab runs that tab's init once, guarded by a flag. Date
 * pickers are kept within the last 30 days. For the drill-down, the focused row plus the shared
 * router, port and time fields become a SQL condition that is passed to a new
 * FrmNetFlowDislpayByCondition window.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObvarelCommonSupport;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Columns;
using Dundas.Charting.WinControl;
using System.Drawing.Imaging;

namespace TelvaTor
{
	public partial class NetFlowDisplay : DevExpress.XtraEditors.XtraForm
	{
		//显示应用端口图表
		private void DrawSpAppChart()
		{
			// Every call adds a new Chart to this panel at the end, so the panel is emptied first.
			ClsCommonFun.ClearSubControls(this.panelSpAppChart);
			DataTable dt = new DataTable();
			dt.Columns.Add("System_name");
			dt.Columns.Add("Bytes");
			// Walks the grid's rows in their displayed order and maps each one back to its
			// altSpApp item through GetDataSourceRowIndex, so the bars follow the grid's current
			// sort and page.
			for (int i=0;i<this.gridViewSpAPP.RowCount;i++ )
			{
				NetFlowSpAPPEntry entry = altSpApp[this.gridViewSpAPP.GetDataSourceRowIndex(i)] as NetFlowSpAPPEntry;
				DataRow drNew = dt.NewRow();				
				// The row position is prefixed so two entries with the same system name still give
				// distinct X labels, e.g. "0-Web" and "1-Web".
				drNew["System_name"] = i + "-" + entry.SystemName;
				// Only inbound bytes are charted.
				drNew["Bytes"] = entry.InBytes;
				dt.Rows.Add(drNew);
			}
				Dundas.Charting.WinControl.Chart chart = new Chart();
				chart.BeginInit();
				chart.BackColor = Color.FromArgb(((System.Byte)(206)), ((System.Byte)(239)), ((System.Byte)(255)));
				Dundas.Charting.WinControl.ChartArea ca = chart.ChartAreas.Add("dundasChartArea");
				chart.Legends[0].Enabled = false;
				// set axis titles:
				ca.AxisX.Title = "(系统名称)";
				ca.AxisY.Title = "单位:KB";
				Dundas.Charting.WinControl.Series series = chart.Series.Add("dundasSeries");	
				foreach (DataRow dr in dt.Rows)
				{
					// If the stored text does not parse, a NaN point is added instead, so the
					// category keeps its place on the X axis with no value.
					try
					{
						series.Points.AddXY(dr["System_name"], System.Convert.ToDouble(dr["Bytes"]));
					}
					catch
					{
						series.Points.AddXY(dr["System_name"], double.NaN);
					}
				}
				// link series with ChartArea, to be shown in ChartArea
				series.ChartArea = ca.Name;
				// An interval of 1 asks the axis to label every category rather than letting it
				// skip labels when there are many bars.
				ca.AxisX.IntervalOffset = 1;
				ca.AxisX.Interval = 1;
				ca.AxisX.MajorGrid.LineColor = Color.LightGray;
				ca.AxisY.MajorGrid.LineColor = Color.LightGray;
				ca.AxisX.MajorGrid.LineStyle = ChartDashStyle.Dot;
				ca.AxisY.MajorGrid.LineStyle = ChartDashStyle.Dot;		
				chart.Legends[0].Enabled = false;
				// EndInit closes the BeginInit batch only after the area, series, points and
				// styles are all set; docking and adding to the panel come afterwards.
				chart.EndInit();
				chart.Dock = DockStyle.Fill;
				this.panelSpAppChart.Controls.Add(chart);
		}

		/// <summary>
		/// The new page number is stored before the refresh, and the list is refreshed before the
		/// chart, because DrawSpAppChart reads whatever rows the grid shows at that moment.
		/// </summary>
		private void _ucPageSpApp_CurrentPageChange(object sender, UCPageEventArgs e)
		{
			_currentPageNumSpApp = e.CurrPage;
            this.RefreshSpAppListView(_curSpAppOrder, _curSpAppSortFlag);
            this.DrawSpAppChart();
		}
		/// <summary>
		/// A page-size change can also move the current page, so both values from the event are
		/// stored before refreshing the list and then the chart.
		/// </summary>
		private void _ucPageSpApp_PageSizeChange(object sender, UCPageEventArgs e)
		{
			_currentPageSizeSpApp = e.PageSize;
			_currentPageNumSpApp = e.CurrPage;
            this.RefreshSpAppListView(_curSpAppOrder, _curSpAppSortFlag);
            this.DrawSpAppChart();
		}

		/// <summary>
		/// Maps IP protocol numbers to their standard names: 0 HOPOPT, 1 ICMP, 2 IGMP, 6 TCP, 17
		/// UDP. Any other number gives "UNKNOWN".
		/// </summary>
		private string ProtocolToName(int pro)
		{
			switch(pro)
			{
				case 0:
					return "HOPOPT";
				case 1:
					return "ICMP";
				case 2:
					return "IGMP";
				case 6:
					return "TCP";
				case 17:
					return "UDP";
				default:
					return "UNKNOWN";
			}
		}

		/// <summary>
		/// Resolves who owns an address in two stages. If the person/department join returns
		/// exactly one row, the assigned user is used, or the node label when the user is empty.
		/// Otherwise, whether there were zero rows or several, the ip_ascription ranges are
		/// searched. The default label is returned when neither stage yields exactly one row.
		/// </summary>
		private string GetUnitName(string ip)
		{
			string unitname = "未知归属";
			  // The same :ip parameter is bound once by name and used three times: for the exact
			  // match and for both ends of the department range.
			  string sqlSel="SELECT t1.ip_user,t2.user_label,t3.node_id FROM ip_assign_person t1, topo_net_node t2,ip_assign_dept t3 WHERE t1.ipaddress =:ip AND ip_toint(:ip)>=ip_toint(t3.start_ip) AND ip_toint(:ip)<=ip_toint(t3.end_ip) AND t3.node_id = t2.node_id"; 
			DataTable dtUnit = _dbAgent.ExeQuery(sqlSel, new string[]{"ip"}, new string[]{ip});
            // Zero rows and several rows both fall through to the range table below.
            if (dtUnit.Rows.Count == 1)
            {
				string tmpUserName = dtUnit.Rows[0][0].ToString();
				if(!tmpUserName.Equals(""))
				{
					unitname = tmpUserName;
				}
				else
				{
					unitname = dtUnit.Rows[0][1].ToString();
				}
			}
			else
			{
				string[] tmp_ip = ip.Split('.');
				string tmp_ip_begin = tmp_ip[0]+".%";
				string sqlSel1="SELECT ascription FROM ip_ascription WHERE begin_ip like :ip_begin AND begin_ip_int<=:ip AND end_ip_int >= :ip";

				// Names and values pair up by position: ip gets the zero-padded integer form and
				// ip_begin gets the prefix.
				DataTable dtUnit2 = _dbAgent.ExeQuery(sqlSel1, new string[]{"ip","ip_begin"}, new string[]{ip_add_zero(ip),tmp_ip_begin});
				if(dtUnit2.Rows.Count == 1)
				{
					unitname = dtUnit2.Rows[0][0].ToString();
				}
			}

			return unitname;
		}

		private string ip_convert_10to2(string ip)
		{
			string ip_2_string = "";
			int ip_1 = 0;
			int ip_2 = 0;
			int ip_3 = 0;
			int ip_4 = 0;
			string ip1_2 = "";
			string ip2_2 = "";
			string ip3_2 = "";
			string ip4_2 = "";				
			string[] ip_arr = ip.Split(".".ToCharArray());
			if(ip_arr.Length != 4)
				return "";
			ip_1 = System.Convert.ToInt32(ip_arr[0]);
			ip_2 = System.Convert.ToInt32(ip_arr[1]);
			ip_3 = System.Convert.ToInt32(ip_arr[2]);
			ip_4 = System.Convert.ToInt32(ip_arr[3]);
			// Eight passes of mod-2 and divide-by-2 prepend the bits from low to high, which also
			// pads with zeros. An octet above 255 keeps only its low 8 bits, e.g. 256 gives
			// 00000000.
			for(int i = 1;i<=8;i++)
			{
				ip1_2 = ip_1%2+ip1_2;
				ip_1 = ip_1/2;
				ip2_2 = ip_2%2+ip2_2;
				ip_2 = ip_2/2;
				ip3_2 = ip_3%2+ip3_2;
				ip_3 = ip_3/2;
				ip4_2 = ip_4%2+ip4_2;
				ip_4 = ip_4/2;
			}	
			ip_2_string = ip1_2+ip2_2+ip3_2+ip4_2;
			return ip_2_string;
		}

		/// <summary>
		/// Reverses ip_convert_10to2: it reads four 8-character chunks and sums 2^(7-m) for each
		/// nonzero digit. For example "00001010" gives 8+2=10. An empty input returns "", and input
		/// shorter than 32 characters makes Substring throw.
		/// </summary>
		internal static string ip_convert_2to10(string ori_ip)
		{
			string convert_ip = "";
			if(ori_ip != "")
			{
				string sub_ip = "";
				int i_tmp = 0;
				for(int j = 0;j<4;j++)
				{
					int ip_tmp_sum = 0;
					sub_ip = ori_ip.Substring(i_tmp,8);
					i_tmp = i_tmp + 8;
					for(int m = 0;m <8;m++)
					{
						int tmp;
						tmp = System.Convert.ToInt32(sub_ip.Substring(m,1));
						// Any digit above 0 counts as a set bit, so a '2' adds the same value as a
						// '1'.
						if(tmp > 0)
						{
							int mul = 1;
							for(int l = 0; l<7-m;l++)
							{
								mul = 2*mul;
							}
							ip_tmp_sum = ip_tmp_sum + mul;
						}
					}
					convert_ip = convert_ip + ip_tmp_sum.ToString() + ".";
				}

			}
			// Drops the trailing dot added after the fourth octet.
			if(convert_ip.Length > 0)
				convert_ip = convert_ip.Substring(0,convert_ip.Length-1);
			return convert_ip;
		}

		private string ip_add_zero(string ip)
		{
			string[] arr_ip = ip.Split('.');
			long add_zero_ip = System.Convert.ToInt64(arr_ip[0])*1000000000;
			add_zero_ip = add_zero_ip + System.Convert.ToInt64(arr_ip[1])*1000000;
			add_zero_ip = add_zero_ip + System.Convert.ToInt64(arr_ip[2])*1000;
			add_zero_ip = add_zero_ip + System.Convert.ToInt64(arr_ip[3]);
			return add_zero_ip.ToString();
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Runs before the null check, so the popup items are updated even when no page is
            // selected (that index falls to SetPmVisible's default, which hides them all).
            SetPmVisible(this.tabControl1.SelectedTabPageIndex);  

			if (this.tabControl1.SelectedTabPage == null)
				return;
			try
			{
				this.barSubDeviceAbout.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				this.barSubDeviceAboutSrc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				this.barSubDeviceAboutDst.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

				if(this.tabControl1.SelectedTabPage == tabPageApp)
					this.barBtnSrcPort.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				else
					this.barBtnSrcPort.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				
				// Each tab's flag is set before its init runs, so an init that throws is not
				// retried on later selections; the catch below leaves the tab in an empty state
				// instead.
				if (this.tabControl1.SelectedTabPage == tabPageApp && !_isInitApp)
				{
					this.Cursor = Cursors.WaitCursor;
					_isInitApp = true;
					Console.WriteLine("InitViewApp begin : " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					this.chartApp.Show();
					InitViewApp();
					Console.WriteLine("InitViewApp end   : " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					this.Cursor = Cursors.Default;
				}
				else if (this.tabControl1.SelectedTabPage == tabPageDst && !_isInitDst)
				{
					this.Cursor = Cursors.WaitCursor;
					_isInitDst = true;
					Console.WriteLine("InitViewDstIP begin : " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					this.chartDst.Show();
					InitViewDstIP();
					Console.WriteLine("InitViewDstIP end   : " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					this.Cursor = Cursors.Default;
				}
				else if (this.tabControl1.SelectedTabPage == tabPageSession && !_isInitSess)
				{
					this.Cursor = Cursors.WaitCursor;
					_isInitSess = true;
					Console.WriteLine("InitViewSession begin : " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					this.chartSess.Show();
					InitViewSession();
					Console.WriteLine("InitViewSession end   : " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					this.Cursor = Cursors.Default;
				}
				else if (this.tabControl1.SelectedTabPage == tabPageSpApp && !_isInitSpApp)
				{
					this.Cursor = Cursors.WaitCursor;
					_isInitSpApp = true;
					Console.WriteLine("InitViewSPApp begin : " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					InitViewSPApp();
					Console.WriteLine("InitViewSPApp end   : " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					this.Cursor = Cursors.Default;
				}
				else if (this.tabControl1.SelectedTabPage == tabPageSrc && !_isInitSrc)
				{
					this.Cursor = Cursors.WaitCursor;
					_isInitSrc = true;
					Console.WriteLine("InitViewSrcIP begin : " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					this.chartSrc.Show();
					InitViewSrcIP();
					Console.WriteLine("InitViewSrcIP end   : " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					this.Cursor = Cursors.Default;
				}
			}
			catch (Exception ex)
			{
				// Resets only the selected tab: its chart panel is cleared, its total label shows
				// zero where it has one, and its pager is reset to 0 records with a page size of
				// 20.
				Console.WriteLine(ex.Message);
				if (this.tabControl1.SelectedTabPage == tabPageApp)
				{
					ClsCommonFun.ClearSubControls(this.panelAppChart);
					this.lblAppTotal.Text = "总流量：0 KB";
					this.UCPagesApp.Initialize(0,20);
				}
				else if (this.tabControl1.SelectedTabPage == tabPageDst)
				{
					ClsCommonFun.ClearSubControls(this.panelDstChart);
					this.lblDestTotal.Text = "总流量:0 KB";
					this.UCPagesDst.Initialize(0,20);
				}
				else if (this.tabControl1.SelectedTabPage == tabPageSession)
				{
					ClsCommonFun.ClearSubControls(this.panelSessChart);
					this.lblSessionTotal.Text = "总流量:0 KB";
					this.UCPagesSess.Initialize(0,20);
				}
				else if (this.tabControl1.SelectedTabPage == tabPageSpApp)
				{
					ClsCommonFun.ClearSubControls(this.panelSpAppChart);
					this.UCPagesSpApp.Initialize(0,20);
				}
				else if (this.tabControl1.SelectedTabPage == tabPageSrc)
				{
					ClsCommonFun.ClearSubControls(this.panelSrcChart);
					this.lblSourceTotal.Text = "总流量:0 KB";
					this.UCPagesSrc.Initialize(0,20);
				}
			}
			// Restores the cursor on the exception path too, since the branches above reset it
			// only after a successful init.
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Removes the SpApp chart and redraws the other four charts from a DataTable that has no
		/// columns and no rows.
		/// </summary>
		private void ClearChart()
		{
			if(this.panelSpAppChart.Controls.Count > 0)
			{
				panelSpAppChart.Controls.Clear();
			}
			System.Data.DataTable dtEmpty = new DataTable();
			ChartAppInit(dtEmpty);
			ChartDstInit(dtEmpty);
			ChartSessInit(dtEmpty);
			ChartSrcInit(dtEmpty);
		}

        /// <summary>
        /// Picks which popup-menu items are visible from the tab index alone. Indexes 2 and 3 show
        /// device property and single-IP info. Index 4 shows the source and destination device and
        /// info items. Every other index hides all six.
        /// </summary>
        private void SetPmVisible(int iSelectedIndex)
        {
            switch (iSelectedIndex)
            {
                case 4:
                    pmBtnDeviceProperty.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    pmBtnDstIPDevice.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    pmBtnDstIPInfo.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    pmBtnIPInfo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    pmBtnSrcIPDevice.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    pmBtnSrcIPInfo.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    break;
                case 2:
                    pmBtnDeviceProperty.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    pmBtnDstIPDevice.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    pmBtnDstIPInfo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    pmBtnIPInfo.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    pmBtnSrcIPDevice.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    pmBtnSrcIPInfo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    break;
                case 3:
                    pmBtnDeviceProperty.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    pmBtnDstIPDevice.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    pmBtnDstIPInfo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    pmBtnIPInfo.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    pmBtnSrcIPDevice.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    pmBtnSrcIPInfo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    break;
                default:
                    pmBtnDeviceProperty.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    pmBtnDstIPDevice.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    pmBtnDstIPInfo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    pmBtnIPInfo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    pmBtnSrcIPDevice.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    pmBtnSrcIPInfo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    break;
            }
        }

		/// <summary>
		/// Returns local midnight 30 days before now; for example, at 14:00 today the result is
		/// 00:00 thirty days earlier. It is the lower bound for both date pickers.
		/// </summary>
		private DateTime GetMinDate()
		{
			DateTime dtMin = System.DateTime.Now;
			dtMin = dtMin.AddDays(-30);
			dtMin = new DateTime(dtMin.Year,dtMin.Month,dtMin.Day, 0, 0, 0, 0); 
			return dtMin;
		}

		private void dateTPStart_ValueChanged(object sender, EventArgs e)
		{
			// Clamps the start picker into the range from GetMinDate() to now. Assigning Value
			// here raises this handler again, but the new value is already in range, so the second
			// pass changes nothing. Start and end are not checked against each other.
			if (this.startdateEdit.Value < GetMinDate())
			{
				this.startdateEdit.Value = GetMinDate();
			}
            if (this.startdateEdit.Value > System.DateTime.Now)
            {
                this.startdateEdit.Value = System.DateTime.Now;
            }
		}

		private void dateTPEnd_ValueChanged(object sender, EventArgs e)
		{
			// The same clamping as the start picker, applied to the end picker.
			if (this.enddateEdit.Value < GetMinDate())
			{
				this.enddateEdit.Value = GetMinDate();
			}
            if (this.enddateEdit.Value > System.DateTime.Now)
            {
                this.enddateEdit.Value = System.DateTime.Now;
            }
		}

		private void btnDraw_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			OnAnalyzerDraw();
			this.Cursor = Cursors.Default;
		}

		private void barSubItemPort_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		
		}

		/// <summary>
		/// Opens a filtered detail window for the focused row of the App, Src, Dst or Session tab.
		/// It does nothing on the SpApp tab or when no router is selected. The condition always
		/// starts with the router id, then adds the port filter, the current time window, and a
		/// filter for that tab's key.
		/// </summary>
		private void barBtnOther_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(this.tabControl1.SelectedTabPage == tabPageSpApp)
				return;
			if (selectedRouterID == "") 
			{
				return;
			}
			this.Cursor = Cursors.WaitCursor;

			// Single quotes are doubled so the router id can sit inside a quoted SQL literal.
			string routerIdSql = selectedRouterID.Replace("'", "''");
			FrmNetFlowDislpayByCondition form = null;
			
			string sqlCondition = "";
			ArrayList alTmp = new ArrayList();
			// Read once before branching; its Value is used only when the selection is not a
			// router.
			ComboBoxItem item = this.comboBoxPort.Properties.Items[this.comboBoxPort.SelectedIndex] as ComboBoxItem;

			if (this.tabControl1.SelectedTabPage == tabPageApp)
			{
				if(this.gridViewAPP.FocusedRowHandle<0)
				{
					ObvarelMessageBox.Show("请选择需要分析的记录！","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				NetFlowAppEntry entry = altAPP[this.gridViewAPP.GetDataSourceRowIndex(this.gridViewAPP.FocusedRowHandle)] as NetFlowAppEntry;
				string val1 = entry.DstPort.ToString();
				string val4 = entry.ProtocolValue.ToString();

				sqlCondition = "router_id = '" + routerIdSql + "' ";
				// For a port selection, an empty combo value matches the port on either input_port
				// or output_port; otherwise the combo value is used as the column name compared
				// with selectedPortIndex.
				if (!isRouter)
				{
					if (item.Value.ToString() == "")
						sqlCondition += " and (input_port=" + selectedPortIndex + " or output_port=" + selectedPortIndex +")";
					else
						sqlCondition += " and (" + item.Value.ToString() + "=" + selectedPortIndex +")";
				}
				// HH in the .NET format and hh24 in to_date are both 24-hour, so the two format
				// strings agree. Only flows that both start and end inside the window match.
				sqlCondition += " AND start_time >= to_date('" + this._curStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') ";
				sqlCondition += "  AND end_time <= to_date('" + this._curEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') ";
				sqlCondition += " AND dst_port =" + val1;
				// An empty protocol value is matched with IS NULL, because "protocol =" followed
				// by nothing would not be valid SQL.
				if (val4 != "")
					sqlCondition += " AND protocol =" + val4;
				else
					sqlCondition += " AND protocol is NULL";

				alTmp.Add("tabPageApp");
				string strFirstShow = "目的端口:" + val1;
				// The same time clause is passed separately from the full condition, alongside the
				// label text shown in the new window.
				string strSecondShow = " AND start_time >= to_date('" + _curStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') AND end_time <= to_date('" + _curEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') ";		
				form = new FrmNetFlowDislpayByCondition(sqlCondition,alTmp,true,strFirstShow,strSecondShow);
			}
			else if (this.tabControl1.SelectedTabPage == tabPageSrc)
			{
				if (this.gridViewSrc.FocusedRowHandle < 0)
				{
					ObvarelMessageBox.Show("请选择需要分析的记录！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return ;
				}
				NetFlowSrcEntry entry = altSrc[this.gridViewSrc.GetDataSourceRowIndex(this.gridViewSrc.FocusedRowHandle)] as NetFlowSrcEntry;
				string val1 = entry.SrcIP;
				// Addresses are compared in the 32-character binary form produced by
				// ip_convert_10to2, while the label keeps the dotted form.
				val1 = ip_convert_10to2(val1);
				sqlCondition = "router_id = '" + routerIdSql + "' ";
				if (!isRouter)
				{
					if (item.Value.ToString() == "")
						sqlCondition += " and (input_port=" + selectedPortIndex + " or output_port=" + selectedPortIndex +")";
					else
						sqlCondition += " and (" + item.Value.ToString() + "=" + selectedPortIndex +")";
				}
				sqlCondition += " AND start_time >= to_date('" + this._curStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') ";
				sqlCondition += " AND end_time <= to_date('" + this._curEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') ";
				sqlCondition += " AND src_ip ='" + val1 + "'";

				alTmp.Add("tabPageSrc");
                
				string strFirstShow = "源IP地址:" + entry.SrcIP;
				string strSecondShow = " AND start_time >= to_date('" + _curStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') AND end_time <= to_date('" + _curEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') ";	
				form = new FrmNetFlowDislpayByCondition(sqlCondition,alTmp,true,strFirstShow,strSecondShow);
			}
			else if (this.tabControl1.SelectedTabPage == tabPageDst)
			{
				if (this.gridViewDst.FocusedRowHandle < 0)
				{
					ObvarelMessageBox.Show("请选择需要分析的记录！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return ;
				}
				NetFlowDstEntry entry = altDst[this.gridViewDst.GetDataSourceRowIndex(this.gridViewDst.FocusedRowHandle)] as NetFlowDstEntry;
				string val1 = entry.DstIP;
				val1 = ip_convert_10to2(val1);
				sqlCondition = "router_id = '" + routerIdSql + "' ";
				if (!isRouter) 
				{
					if (item.Value.ToString() == "")
						sqlCondition += " and (input_port=" + selectedPortIndex + " or output_port=" + selectedPortIndex +")";
					else
						sqlCondition += " and (" + item.Value.ToString() + "=" + selectedPortIndex +")";
				}
				sqlCondition += " AND start_time >= to_date('" + this._curStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') ";
				sqlCondition += " AND end_time <= to_date('" + this._curEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') ";
				sqlCondition += " AND dst_ip = '" + val1 + "'";

				alTmp.Add("tabPageDst");
				string strFirstShow = "目的IP地址:" + entry.DstIP;
				string strSecondShow = " AND start_time >= to_date('" + _curStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') AND end_time <= to_date('" + _curEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') ";				
				form = new FrmNetFlowDislpayByCondition(sqlCondition,alTmp,true,strFirstShow,strSecondShow);
			}
			else if (this.tabControl1.SelectedTabPage == tabPageSession)
			{
				if (this.gridViewSess.FocusedRowHandle < 0)
				{
					ObvarelMessageBox.Show("请选择需要分析的记录！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return ;
				}
				NetFlowSessEntry entry = altSess[this.gridViewSess.GetDataSourceRowIndex(this.gridViewSess.FocusedRowHandle)] as NetFlowSessEntry;
				string val1 = entry.SrcIP;
				string val2 = entry.DstIP;
				// A session is matched on both ends, so both addresses go through the same binary
				// conversion.
				val1 = ip_convert_10to2(val1);
				val2 = ip_convert_10to2(val2);
				sqlCondition = "router_id = '" + routerIdSql + "' ";
				if (!isRouter)
				{
					if (item.Value.ToString() == "")
						sqlCondition += " and (input_port=" + selectedPortIndex + " or output_port=" + selectedPortIndex +")";
					else
						sqlCondition += " and (" + item.Value.ToString() + "=" + selectedPortIndex +")";
				}
				sqlCondition += " AND start_time >= to_date('" + this._curStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') ";
				sqlCondition += " AND end_time <= to_date('" + this._curEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') ";
				sqlCondition += " AND src_ip = '" + val1 + "'";
				sqlCondition += " AND dst_ip = '" + val2 + "'";

				alTmp.Add("tabPageSession");
				string strFirstShow = "会话:" + entry.SrcIP + " -> " + entry.DstIP;
				string strSecondShow = " AND start_time >= to_date('" + _curStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') AND end_time <= to_date('" + _curEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd hh24:mi:ss') ";
				form = new FrmNetFlowDislpayByCondition(sqlCondition,alTmp,true,strFirstShow,strSecondShow);
			}

			if (form != null)
			{
				// The router id and start time are passed in before Show so the new window has
				// them when it opens.
				form.SetTableNameCondition(selectedRouterID,_curStartTime);
				form.Show();
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// A node whose only child has no Tag is treated as not yet loaded, and expanding it calls
		/// InitRouterPort. Once that child is replaced, later expands skip the call and do not
		/// reload.
		/// </summary>
		private void treeViewRouter_AfterExpand(object sender, TreeViewEventArgs e)
		{
			if ( e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null )
			{
				InitRouterPort(e.Node);
			}
		}
	}
}
