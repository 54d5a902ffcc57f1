/*
 * Builds a router tree from the database and, for the chosen router, shows its traffic by
 * destination port and by destination IP as a pie chart, a colour legend and a paged grid.
 * InitRouters fills the tree and focuses the first router, which starts the first load.
 * InitViewApp and InitViewDstIP load records into their analyzer objects, store the byte total,
 * set up the pager, then draw the chart and legend before filling the first grid page. The page
 * event handlers update the shared page number and size fields and redraw only the grid from the
 * already loaded table. Legend image i+1 has the same colour as chart point i.
 */
namespace TelvaTor
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Dundas.Charting.WinControl;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Helpers;
    using DevExpress.XtraBars.ViewInfo;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using ObvarelCommonSupport;

    /// <summary>
    /// 流量监控界面
    /// </summary>
    public partial class NetFlowDisplay : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 初始化tree
        /// </summary>
        private void InitRouters()
        {
            // Routers are first named through the IP-to-port mapping table. If that join returns
            // no rows, the fallback query below is used instead.
            string sql = "select distinct a.router_id,b.obj_user_label as user_label from netFlow_router_resource a,view_global_obj b," +
                "conf_ne_ip2port c where c.ip = a.router_id and c.element_id = b.obj_id(+)";
            System.Data.DataTable dataTable = _dbAgent.ExeQuery(sql);
            if (dataTable.Rows.Count != 0)
            {
                ShowRouters(dataTable);
                return;
            }
            // Fallback join: the router id is matched directly against the object's ip column. The
            // Oracle outer join marker (+) keeps routers with no matching object; they get an
            // empty label and the generated name.
            sql = "select distinct a.router_id,b.obj_user_label as user_label from netFlow_router_resource a,view_global_obj b where a.router_id = b.ip(+)";
            dataTable = _dbAgent.ExeQuery(sql);
            ShowRouters(dataTable);
        }

        /// <summary>
        /// 显示到树控件
        /// </summary>
        /// <param name="dt">路由器信息DataTable</param>
        private void ShowRouters(System.Data.DataTable dt)
        {
            string strRouterID = "";
            string strRouter = "";
            // Clearing first means that a second call rebuilds the tree instead of adding
            // duplicate router nodes.
            trLstObj.Nodes.Clear();

            TreeListNode parentNode;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                strRouterID = dt.Rows[i]["router_id"].ToString();
                // This starts as the router id and is overwritten by an address taken from the
                // label when one is present; it is kept per router id for expanding that node.
                strRealRouterIP = strRouterID;
                // A NULL label comes back as DBNull, which is not null but whose ToString is
                // empty, so it also takes the else branch.
                if (dt.Rows[i]["user_label"] != null && dt.Rows[i]["user_label"].ToString() != "")
                {
                    strRouter = dt.Rows[i]["user_label"].ToString();
                    // The address is the text between the last "(" and the last ")". For example,
                    // "R1(abc)" gives p1 = 2, p2 = 6 and len = 4, so Substring(3, 3) yields "abc".
                    // With no parentheses, both are -1 and len is 0, so the router id is kept.
                    int p1 = strRouter.LastIndexOf("(");
                    int p2 = strRouter.LastIndexOf(")");
                    int len = p2 - p1;
                    if (len != 0)
                    {
                        strRealRouterIP = strRouter.Substring(p1 + 1, len - 1);
                    }
                }
                else
                    strRouter = "路由器-" + strRouterID;
                // Keyed by the router id stored in the node's Tag, so the address can be found
                // again from a tree node.
                realRouterIPs[strRouterID] = strRealRouterIP;
                // Each router is a root node whose Tag holds its router id. The "Loading" child
                // gives the node an expand button before any real children exist.
                parentNode = trLstObj.AppendNode(new object[] { strRouter }, null);
                parentNode.Tag = strRouterID;
                trLstObj.AppendNode(new object[] { "Loading" }, parentNode);
            }
            // Focusing the first node and running the selection handling loads a router's data at
            // once, without a user click. On an empty table nothing is focused.
            if (trLstObj.Nodes.Count != 0)
            {
                trLstObj.SetFocusedNode(trLstObj.Nodes[0]);
                OnSelectedNode();
            }
        }

        /// <summary>
        /// 根据colorIndex得到颜色
        /// </summary>
        /// <param name="colorIndex">颜色索引</param>
        /// <returns>系统颜色</returns>
        private System.Drawing.Color GetPointColor(int colorIndex)
        {
            // Indices 0 to 10 give 11 distinct colours: up to ten chart slices plus the "Others"
            // slice at index 10. Any other index falls back to white.
            switch (colorIndex)
            {
                case 0:
                    return Color.Red;
                case 1:
                    return Color.DarkSalmon;
                case 2:
                    return Color.Yellow;
                case 3:
                    return Color.Green;
                case 4:
                    return Color.Cyan;
                case 5:
                    return Color.Blue;
                case 6:
                    return Color.Fuchsia;
                case 7:
                    return Color.DarkMagenta;
                case 8:
                    return Color.DarkCyan;
                case 9:
                    return Color.DarkKhaki;
                case 10:
                    return Color.LightSkyBlue;
                default:
                    return Color.FromArgb(255, 255, 255);
            }
        }

        /// <summary>
        /// 根据数据的不同初始化DevImageList
        /// </summary>
        /// <param name="sum">记录行数</param>
        private void ImageListInit(int sum)
        {
            // 1. 向ImageList内添加图象
            int i;
            // The old bitmaps are disposed before Clear so that rebuilding the list on every load
            // does not keep their GDI resources alive.
            for (i = 0; i < imageCollection1.Images.Count; i++)
                imageCollection1.Images[i].Dispose();
            imageCollection1.Images.Clear();
            // Twelve slots: slot 0 is the "全部" legend entry and slots 1 to 11 are chart points 0
            // to 10. Callers cap sum at 11, so the fill loop stays within these slots.
            for (i = 0; i < 12; i++)
            {
                Bitmap bitmap = new Bitmap(48, 16);
                imageCollection1.Images.Add(bitmap);
            }

            // 2. 为ImageList内的图象填充颜色
            Graphics g = Graphics.FromImage(imageCollection1.Images[0]);
            Brush brush = new SolidBrush(SystemColors.Window);
            g.FillRectangle(brush, 0, 0, imageCollection1.Images[0].Width,
                imageCollection1.Images[0].Height);
            // Image i gets colour i-1, the same colour GetPointColor gives chart point i-1, whose
            // legend entry uses image i. For example, sum = 3 paints images 1 to 3 red, dark
            // salmon and yellow, and images 4 to 11 stay as blank new bitmaps.
            for (i = 1; i < (sum + 1); ++i)
            {
                g = Graphics.FromImage(imageCollection1.Images[i]);
                brush = new SolidBrush(this.GetPointColor(i - 1));
                g.FillRectangle(brush, 0, 0, imageCollection1.Images[i].Width,
                    imageCollection1.Images[i].Height);
            }
        }

        /// <summary>
        /// 应用程序分析初始化
        /// </summary>
        private void InitViewApp()
        {
            // 如果没有选择路由器，则直接退出
            if (this.selectedRouterID == "")
            {
                return;
            }
            // The grid is emptied before anything else, so an early return leaves no rows from the
            // previously selected router.
            this.gridCtrAPP.DataSource = null;
            Int64 totalBytes;
            int count;
            string tableName;
            // The port table is chosen from the start time and router. If none is found, the
            // method returns with the grid empty and the chart and total label unchanged.
            if (!NetFlowAnalyzerModel.Instance.GetTableName(NetFlowTableName.Port, this._curStartTime, this.selectedRouterID, out tableName))
            {
                return;
            }

            // GetRecords must run first: GetTotalBytes and GetDataTable below, and later
            // RefreshAppListView, read the records it loads into this analyzer.
            _NetflowAnalyzerApp.GetRecords(tableName, this._condition);
            // When GetTotalBytes reports false, the total label and pager are still set from its
            // out values, but the chart, legend and grid are not rebuilt.
            if (!_NetflowAnalyzerApp.GetTotalBytes(out count, out totalBytes))
            {
                _totalbytesApp = totalBytes;
                // Bytes are shown in KB with four decimals; for example, 1536 bytes gives
                // "1.5000KB".
                double totalByte1 = Convert.ToDouble(_totalbytesApp) / 1024;
                lblAppTotal.Text = "总流量：" + totalByte1.ToString("F4") + "KB";
                // Page size 10 here must match _currentPageSizeApp, which is set below.
                UCPagesApp.Initialize(count, 10);
                return;
            }
            _totalbytesApp = totalBytes;
            double totalByte2 = Convert.ToDouble(_totalbytesApp) / 1024;
            lblAppTotal.Text = "总流量：" + totalByte2.ToString("F4") + "KB";
            UCPagesApp.Initialize(count, 10);

            // The chart is drawn from the whole table, not from the current grid page.
            System.Data.DataTable dataTableApp = _NetflowAnalyzerApp.GetDataTable();
            this.ChartAppInit(dataTableApp);

            // 数据有多少填充多少，最多填充11个数据
            if (dataTableApp.Rows.Count > 11)
                this.ImageListInit(11);
            else
                this.ImageListInit(dataTableApp.Rows.Count);

            // 3. 如果绑定记录数大于0，则得到应用程序分析内容
            this._currentPageNumApp = UCPagesApp.CurrentPage;
            // RefreshAppListView computes its start row from this size and from the page number
            // read just above, so both must be set before it runs.
            this._currentPageSizeApp = 10;
            // 如果当前的排序字段为空，则给其设置缺省的排序字段
            if (this._curAppOrder == null || this._curAppOrder == "")
                this._curAppOrder = "in_bytes";

            // Grid rows are built only when there are records; otherwise the grid stays unbound.
            if (count > 0)
            {
                this.RefreshAppListView(this._curAppOrder, this._curAppSortFlag);
                return;
            }
            this.gridCtrAPP.DataSource = null;
        }

        /// <summary>
        /// 翻页已发生改变
        /// </summary>
        private void _ucPageApp_CurrentPageChange(object sender, UCPageEventArgs e)
        {
            // 1. 为当前页号赋值
            this._currentPageNumApp = e.CurrPage;
            // 2. 刷新应用程序分析列表
            RefreshAppListView(this._curAppOrder, this._curAppSortFlag);
        }

        /// <summary>
        ///页大小已发生改变
        /// </summary>
        private void _ucPageApp_PageSizeChange(object sender, UCPageEventArgs e)
        {
            // 1. 为当前页大小赋值
            this._currentPageSizeApp = e.PageSize;
            // 2. 为当前页号赋值
            this._currentPageNumApp = e.CurrPage;
            // 3. 刷新应用程序分析列表
            RefreshAppListView(this._curAppOrder, this._curAppSortFlag);
        }

        /// <summary>
        /// 初始化报表
        /// </summary>
        /// <param name="dtApp">应用程序分析记录集</param>
        private void ChartAppInit(System.Data.DataTable dtApp)
        {
            // 1. 清空ImageList记录
            chartApp.Series["Default"].Points.Clear();
            // Chart points and legend entries are rebuilt from scratch, so repeated loads do not
            // add to the previous ones.
            imageListBoxApp.Items.Clear();

            chartApp.Series["Default"].Enabled = true;
            // With no rows the series is disabled, so no empty pie is drawn.
            if (dtApp.Rows.Count == 0)
            {
                chartApp.Series["Default"].Enabled = false;
                return;
            }
            chartApp.Series["Default"].Enabled = true;
            float rangesum = (float)0;

            // The first legend entry uses image 0, the background-coloured swatch.
            imageListBoxApp.Items.Add("全部", 0);

            // With 10 rows or fewer, each row becomes one point. Point i uses colour i and legend
            // image i+1, which ImageListInit painted with the same colour.
            if (dtApp.Rows.Count <= 10)
            {
                for (int i = 0; i < dtApp.Rows.Count; ++i)
                {
                    float range = (float)0;
                    Int64 ibytes = Convert.ToInt64(dtApp.Rows[i]["in_bytes"]);
                    if (_totalbytesApp != 0)
                        range = ((float)ibytes * (float)100) / ((float)_totalbytesApp);
                    chartApp.Series["Default"].Points.AddXY(dtApp.Rows[i]["dst_port"],
                        System.Convert.ToDouble(range));
                    // 999 stands in for a missing protocol value before it is turned into a name.
                    int iprotocol = 999;
                    if (dtApp.Rows[i]["protocol"] != System.DBNull.Value)
                        iprotocol = System.Convert.ToInt32(dtApp.Rows[i]["protocol"]);
                    string strProtocolName = this.ProtocolToName(iprotocol);
                    // A row with port 0 is labelled with the protocol name alone; otherwise the
                    // label is "protocol:port".
                    if (System.Convert.ToInt32(dtApp.Rows[i]["dst_port"]) != 0)
                        chartApp.Series["Default"].Points[i].Label = strProtocolName + ":" + dtApp.Rows[i]["dst_port"].ToString();
                    else
                        chartApp.Series["Default"].Points[i].Label = strProtocolName;
                    chartApp.Series["Default"].Points[i].Color = this.GetPointColor(i);
                    // The hover tooltip shows the percentage, and the label tooltip shows the port
                    // number.
                    chartApp.Series["Default"].Points[i].ToolTip = range.ToString() + "%";
                    chartApp.Series["Default"].Points[i].LabelToolTip = dtApp.Rows[i]["dst_port"].ToString();
                    imageListBoxApp.Items.Add(chartApp.Series["Default"].Points[i].Label, i + 1);
                }
            }

            // 按百分比排序前10条，把其余的排为第11条，格式为其他
            else
            {
                // 按百分比取前10条数据在报表中添加点
                for (int i = 0; i < 10; ++i)
                {
                    // The first ten rows in table order become individual slices, built the same
                    // way as in the short-table branch.
                    float range = (float)0;
                    Int64 ibytes = System.Convert.ToInt64(dtApp.Rows[i]["in_bytes"]);
                    // totalBytes为所有数据流总个数
                    if (_totalbytesApp != 0)
                        range = ((float)ibytes * 100) / ((float)_totalbytesApp);
                    chartApp.Series["Default"].Points.AddXY(dtApp.Rows[i]["dst_port"],
                        Convert.ToDouble(range));
                    int iprotocol = 999;
                    if (dtApp.Rows[i]["protocol"] != System.DBNull.Value)
                        iprotocol = System.Convert.ToInt32(dtApp.Rows[i]["protocol"]);
                    string strProtocolName = ProtocolToName(iprotocol);
                    if (System.Convert.ToInt32(dtApp.Rows[i]["dst_port"]) != 0)
                        chartApp.Series["Default"].Points[i].Label = strProtocolName + ":" + dtApp.Rows[i]["dst_port"].ToString();
                    else
                        chartApp.Series["Default"].Points[i].Label = strProtocolName;
                    chartApp.Series["Default"].Points[i].Color = GetPointColor(i);
                    chartApp.Series["Default"].Points[i].ToolTip = range.ToString() + "%";
                    chartApp.Series["Default"].Points[i].LabelToolTip = dtApp.Rows[i]["dst_port"].ToString();
                    imageListBoxApp.Items.Add(chartApp.Series["Default"].Points[i].Label, i + 1);
                }

                // 把10条之后的数据合计后在报表中添加一个点
                for (int i = 10; i < dtApp.Rows.Count; ++i)
                {
                    Int64 ibytes = System.Convert.ToInt64(dtApp.Rows[i]["in_bytes"]);
                    // totalBytes为所有数据流总个数
                    if (_totalbytesApp != 0)
                        rangesum += ((float)ibytes * 100) / ((float)_totalbytesApp);
                }

                // The combined slice is always point 10. It uses colour index 10 and legend image
                // 11, the last slot ImageListInit fills when given 11.
                chartApp.Series["Default"].Points.AddXY("Others", System.Convert.ToDouble(rangesum));
                chartApp.Series["Default"].Points[10].Color = GetPointColor(10);
                chartApp.Series["Default"].Points[10].Label = "其它";
                chartApp.Series["Default"].Points[10].ToolTip = rangesum.ToString() + "%";
                chartApp.Series["Default"].Points[10].LabelToolTip = "其它";
                imageListBoxApp.Items.Add("其它", 11);
            }
            // The series is bound to the "Default" chart area by name.
            chartApp.Series["Default"].ChartArea = chartApp.ChartAreas["Default"].Name;
        }

        /// <summary>
        /// 刷新应用程序分析列表
        /// </summary>
        /// <param name="order_name">排序的字段名称</param>
        /// <param name="order">排序的方式(升序，降序)</param>
        private void RefreshAppListView(string order_name, System.Windows.Forms.SortOrder order)
        {
            // 如果没有选择路由器，则直接退出
            if (this.selectedRouterID == "")
            {
                // Without a selected router, the grid is left as it is.
                return;
            }
            // 1. 清空之前的记录
            this.gridCtrAPP.DataSource = null;
            // 2. 清空记录集
            this.altAPP.Clear();

            // 3. 初始化参数
            int startIndex = (this._currentPageNumApp - 1) * this._currentPageSizeApp;
            if (startIndex < 0)
            {
                startIndex = 0;
            }

            // 4. 初始化DevExpress.XtraGrid.GridControl的内容
            System.Data.DataTable dataTableApp = _NetflowAnalyzerApp.GetDataTable();
            double inKBytes;
            // The loop covers at most one page. The break at its end stops it at the last row, so
            // the final page can be shorter than the page size.
            for (int i = startIndex; i < startIndex + this._currentPageSizeApp; ++i)
            {
                float percent = 0;
                // Same percentage formula as the chart, against the total stored by InitViewApp.
                Int64 ibytes = Convert.ToInt64(dataTableApp.Rows[i]["in_bytes"]);
                // totalBytes为所有数据流总个数
                if (_totalbytesApp != 0)
                    percent = ((float)ibytes * 100) / ((float)_totalbytesApp);
                int iport = System.Convert.ToInt32(dataTableApp.Rows[i]["dst_port"]);
                int iProtocol = 999;
                if (dataTableApp.Rows[i]["protocol"] != System.DBNull.Value)
                    iProtocol = System.Convert.ToInt32(dataTableApp.Rows[i]["protocol"]);
                // The port is turned into a service name through the fixed table in PortToName;
                // unlisted ports give "OTHER".
                string strAppName = this.PortToName(iport);
                string strProtocol = this.ProtocolToName(iProtocol);
                // Bytes are converted to KB for the grid, but the percentage above uses the raw
                // byte count.
                inKBytes = System.Convert.ToDouble(dataTableApp.Rows[i]["in_bytes"]) / 1024;	//流量单位为KBytes
                NetFlowAppEntry NetFlowApp = new NetFlowAppEntry();
                NetFlowApp.AppName = strAppName;
                NetFlowApp.DstPort = System.Convert.ToInt32(dataTableApp.Rows[i]["dst_port"]);
                NetFlowApp.Protocol = strProtocol;
                NetFlowApp.InBytes = inKBytes;
                NetFlowApp.Range = percent;
                NetFlowApp.ProtocolValue = iProtocol;
                altAPP.Add(NetFlowApp);
                // With 25 rows, page 3 of size 10 covers rows 20 to 24, and the loop breaks after
                // row 24 with five entries.
                if (dataTableApp.Rows.Count <= (i + 1))
                    break;
            }
            // The grid is bound only after the list is complete, since it was unbound at the
            // start.
            gridCtrAPP.DataSource = altAPP;
        }

        /// <summary>
        /// 将端口转化为应用名称
        /// </summary>
        /// <param name="port">端口</param>
        /// <returns>应用名称</returns>
        private string PortToName(long port)
        {
            #region 将端口转化为应用名称
            // Only the listed port numbers have names; any other port, including 0, maps to
            // "OTHER". Some ports share a name: 2 and 3, and also 83 and 85.
            switch (port)
            {
                case 1:
                    return "TCPMUX";
                case 2:
                    return "COMPRESSNET";
                case 3:
                    return "COMPRESSNET";
                case 5:
                    return "RJE";
                case 7:
                    return "ECHO";
                case 11:
                    return "SYSTAT";
                case 13:
                    return "DAYTIME";
                case 15:
                    return "NETSTAT";
                case 17:
                    return "QUOTE";
                case 18:
                    return "MSP";
                case 19:
                    return "CHARGEN";
                case 20:
                    return "FTP-DATA";
                case 21:
                    return "FTP";
                case 22:
                    return "SSH";
                case 23:
                    return "TELNET";
                case 25:
                    return "SMTP";
                case 29:
                    return "MSG-ICP";
                case 31:
                    return "MSG-AUTH";
                case 33:
                    return "DSP";
                case 37:
                    return "TIME";
                case 38:
                    return "RAP";
                case 39:
                    return "RLP";
                case 41:
                    return "GRAPHICS";
                case 42:
                    return "NAMESERV";
                case 43:
                    return "WHOIS";
                case 46:
                    return "MPM-SND";
                case 47:
                    return "NI-FTP";
                case 48:
                    return "AUDITD";
                case 53:
                    return "DOMAIN";
                case 58:
                    return "XNS-MAIL";
                case 61:
                    return "NI-MAIL";
                case 67:
                    return "BOOTPS";
                case 68:
                    return "BOOTPC";
                case 69:
                    return "TFTP";
                case 72:
                    return "NETRJS-2";
                case 80:
                    return "HTTP";
                case 81:
                    return "HOSTS2-NS";
                case 82:
                    return "XFER";
                case 83:
                case 85:
                    return "MIT-ML-DEV";
                case 88:
                    return "KERBEROS";
                case 92:
                    return "NPP";
                case 102:
                    return "ISO-TSAP";
                case 110:
                    return "POP3";
                case 111:
                    return "RPC";
                case 116:
                    return "ANSANOTIFY";
                case 123:
                    return "NTP";
                case 135:
                    return "EPMAP";
                case 137:
                    return "NETBIOS-NS";
                case 138:
                    return "NETBISO-DGM";
                case 139:
                    return "NETBIOS-SSN";
                case 161:
                    return "SNMP";
                case 165:
                    return "XNS-COURIER";
                case 166:
                    return "S-NET";
                case 173:
                    return "XYPLEX-MUX";
                case 177:
                    return "XDMCP";
                case 178:
                    return "NEXTSTEP";
                case 185:
                    return "REMOTE-KIS";
                case 188:
                    return "MUMPS";
                case 196:
                    return "DN6-SMM-RED";
                case 200:
                    return "SRC";
                case 221:
                    return "FLN-SPX";
                case 223:
                    return "CDC";
                case 243:
                    return "SUR-MEAS";
                case 248:
                    return "BHFHS";
                case 321:
                    return "PIP";
                case 387:
                    return "AURP";
                case 394:
                    return "EMBL-NDT";
                case 397:
                    return "MPTN";
                case 405:
                    return "NCLD";
                case 411:
                    return "RMT";
                case 412:
                    return "SYNOPTICS-TRAP";
                case 433:
                    return "NNSP";
                case 434:
                    return "MobileIP-Agent";
                case 443:
                    return "HTTPS";
                case 444:
                    return "SNPP";
                case 445:
                    return "MICROSOFT-CS";
                case 446:
                    return "DDM-RDB";
                case 447:
                    return "DDM-RFM";
                case 448:
                    return "DDM-SSL";
                case 453:
                    return "CREATIVESERVER";
                case 455:
                    return "CREATIVEPARTNR";
                case 471:
                    return "MONDEX";
                case 475:
                    return "TCPNETHASPSRV";
                case 492:
                    return "TICF-1";
                case 497:
                    return "DANTZ";
                case 500:
                    return "ISAKMP";
                case 512:
                    return "EXEC";
                case 513:
                    return "LOGIN";
                case 538:
                    return "GBOMAP";
                case 554:
                    return "RTSP";
                case 563:
                    return "NNTPS";
                case 769:
                    return "VID";
                case 771:
                    return "RTIP";
                case 773:
                    return "SUBMIT";
                case 774:
                    return "RPASSWRD";
                case 900:
                    return "OMGINITIALREFS";
                case 995:
                    return "POP3S";
                case 1000:
                    return "CADLOCK";
                default:
                    return "OTHER";
            }
            #endregion
        }

        /// <summary>
        /// 目的IP分析初始化
        /// </summary>
        private void InitViewDstIP()
        {
            // 如果没有选择路由器，则直接退出
            if (this.selectedRouterID == "")
            {
                return;
            }

            // Same flow as InitViewApp, using the IP table, the destination analyzer and its own
            // total, pager and grid.
            gridCtrDST.DataSource = null;
            string tableName;
            // If no IP table is found for this start time and router, the method returns with the
            // grid empty and the rest of the view unchanged.
            if (!NetFlowAnalyzerModel.Instance.GetTableName(NetFlowTableName.IP, this._curStartTime, this.selectedRouterID, out tableName))
            {
                return;
            }

            // The records must be loaded before the totals and table are read, here and later in
            // RefreshDstListView.
            _NetflowAnalyzerDst.GetRecords(tableName, this._condition);
            long totalBytes;
            int count;
            // As in the port view, a false result updates only the label and pager and skips the
            // chart and grid.
            if (!_NetflowAnalyzerDst.GetTotalBytes(out count, out totalBytes))
            {
                _totalbytesDst = totalBytes;
                double totalByte1 = Convert.ToDouble(_totalbytesDst) / 1024;
                lblDestTotal.Text = "总流量：" + totalByte1.ToString("F4") + "KB";
                UCPagesDst.Initialize(count, 10);
                return;
            }
            _totalbytesDst = totalBytes;
            double totalByte2 = Convert.ToDouble(_totalbytesDst) / 1024;
            lblDestTotal.Text = "总流量：" + totalByte2.ToString("F4") + "KB";
            // Page size 10 here must match _currentPageSizeDst, which is set below.
            UCPagesDst.Initialize(count, 10);

            // The destination chart is built from the full table before the legend images are
            // painted.
            System.Data.DataTable dataTableDst = _NetflowAnalyzerDst.GetDataTable();
            ChartDstInit(dataTableDst);

            // ImageListInit fills the same image collection that the port view uses. The palette
            // is the same, so only the number of painted swatches depends on which view loaded
            // last.
            if (dataTableDst.Rows.Count > 11)
                ImageListInit(11);
            else
                ImageListInit(dataTableDst.Rows.Count);
            // Page number and size are set before the refresh call, which uses them to pick rows.
            this._currentPageNumDst = UCPagesDst.CurrentPage;
            this._currentPageSizeDst = 10;

            //如果当前的排序字段为空，则给其设置缺省的排序字段
            if (this._curDstOrder == null || this._curDstOrder == "")
                this._curDstOrder = "in_bytes";

            // Grid rows are built only when records exist.
            if (count > 0)
            {
                this.RefreshDstListView(this._curDstOrder, this._curDstSortFlag);
                return;
            }

            this.gridCtrDST.DataSource = null;
        }

        /// <summary>
        ///当前页翻页已发生改变
        /// </summary>
        private void _ucPageDst_CurrentPageChange(object sender, UCPageEventArgs e)
        {
            // Only the grid is redrawn on a page change; the chart and total stay as they were
            // loaded.
            this._currentPageNumDst = e.CurrPage;
            RefreshDstListView(_curDstOrder, _curDstSortFlag);
        }

        /// <summary>
        ///页大小已发生改变
        /// </summary>
        private void _ucPageDst_PageSizeChange(object sender, UCPageEventArgs e)
        {
            // The page number is also taken from the event, because a new page size can change
            // which page the pager shows.
            this._currentPageSizeDst = e.PageSize;
            this._currentPageNumDst = e.CurrPage;
            RefreshDstListView(_curDstOrder, _curDstSortFlag);
        }
    }
}
