/*
 * Fills the form's destination-IP, source-IP, session and key-application tabs, each with a Dundas
 * chart, a DevExpress image list box used as a legend, and a paged grid. For the IP and session
 * tabs, an analyzer object loads records for the selected router and time. The tab's total byte
 * count goes into a per-tab field, and the chart and grid show each row's in_bytes as a percentage
 * of that total. Charts give the first ten analyzer rows their own slice and merge the rest into
 * one Others slice. Grids show one page of rows, starting at a position derived from the page
 * number and page size that the pager events keep up to date. The key-application tab reads
 * configured IPs, expands them into one row per IP in a cached DataTable, fills in byte sums from
 * one grouped query, and pages that table after sorting it.
 */
#region System
using System;
using System.Collections;
using System.Drawing;
using System.Data;
#endregion

#region Thirdparty
using Dundas.Charting.WinControl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ObvarelCommonSupport;
using System.Collections.Generic;
#endregion

namespace TelvaTor
{
    /// <summary>
    /// Summary description for NetFlowDisplay.
    /// </summary>
    public partial class NetFlowDisplay : XtraForm
    {

        /// <summary>
        /// 目的IP页面显示的图表数据初始化
        /// </summary>
        /// <param name="dtDst"></param>
        private void ChartDstInit(DataTable dtDst)
        {
            // Clears the points and the legend so a repeated call rebuilds them rather than
            // appending. The series is re-enabled here because an earlier call with an empty table
            // leaves it disabled.
            chartDst.Series["Default"].Points.Clear();
            imageListBoxDst.Items.Clear();
            chartDst.Series["Default"].Enabled = true;//初始置为可用
            // With no rows the series stays disabled and the legend stays completely empty,
            // without even the "全部" entry.
            if (dtDst.Rows.Count == 0)
            {
                chartDst.Series["Default"].Enabled = false;
                return;
            }

            // Sums the percentage of every row past the tenth; it is only used when the table has
            // more than ten rows.
            float rangeOthers = 0;

            // Legend entry 0 is the "全部" item with image 0, so each IP entry below uses image
            // rcount + 1, one ahead of its chart point index.
            this.imageListBoxDst.Items.Add("全部", 0);

            int rcount;
            float range;
            long InBytes;
            // Up to ten rows each get their own slice. Beyond ten, rows 0–9 get slices and every
            // later row is folded into a single eleventh point.
            if (dtDst.Rows.Count <= 10)
            {
                for (rcount = 0; rcount < dtDst.Rows.Count; rcount++)
                {
                    range = 0;
                    InBytes = Convert.ToInt64(dtDst.Rows[rcount]["in_bytes"]);
                    // Skipping a zero total leaves range at 0. Dividing a float by zero would give
                    // Infinity or NaN in the tooltip. Example: in_bytes 2048 with a total of 8192
                    // gives 2048 * 100 / 8192 = 25.
                    if (_totalbytesDst != 0)
                        range = InBytes * 100f / _totalbytesDst;
                    // The point is addressed as Points[rcount] right after AddXY. This only holds
                    // because the series was cleared above, so the new point's index equals
                    // rcount.
                    chartDst.Series["Default"].Points.AddXY(ip_convert_2to10(dtDst.Rows[rcount]["dst_ip"].ToString()), System.Convert.ToDouble(range));
                    chartDst.Series["Default"].Points[rcount].Label = ip_convert_2to10(dtDst.Rows[rcount]["dst_ip"].ToString());
                    // float.ToString uses the default format, so a share such as one third shows
                    // as a long fraction rather than a rounded value.
                    chartDst.Series["Default"].Points[rcount].ToolTip = range.ToString() + "%";
                    chartDst.Series["Default"].Points[rcount].LabelToolTip = ip_convert_2to10(dtDst.Rows[rcount]["dst_ip"].ToString());
                    chartDst.Series["Default"].Points[rcount].Color = GetPointColor(rcount);

                    this.imageListBoxDst.Items.Add(ip_convert_2to10(dtDst.Rows[rcount]["dst_ip"].ToString()), rcount + 1);
                }
            }
            else
            {
                // Only the first ten rows of the analyzer table get their own slice. Which IPs
                // those are depends on the order in which the table was filled.
                for (rcount = 0; rcount < 10; rcount++)
                {
                    range = 0;
                    InBytes = Convert.ToInt64(dtDst.Rows[rcount]["in_bytes"]);
                    if (_totalbytesDst != 0)
                        range = InBytes * 100f / _totalbytesDst;
                    chartDst.Series["Default"].Points.AddXY(ip_convert_2to10(dtDst.Rows[rcount]["dst_ip"].ToString()), System.Convert.ToDouble(range));
                    chartDst.Series["Default"].Points[rcount].Label = ip_convert_2to10(dtDst.Rows[rcount]["dst_ip"].ToString());
                    chartDst.Series["Default"].Points[rcount].ToolTip = range.ToString() + "%";
                    chartDst.Series["Default"].Points[rcount].LabelToolTip = ip_convert_2to10(dtDst.Rows[rcount]["dst_ip"].ToString());
                    chartDst.Series["Default"].Points[rcount].Color = GetPointColor(rcount);
                    this.imageListBoxDst.Items.Add(ip_convert_2to10(dtDst.Rows[rcount]["dst_ip"].ToString()), rcount + 1);


                }

                // Example: if rows 10 and 11 carry 5% and 3% of the total, rangeOthers becomes 8
                // and the Others slice shows 8%.
                for (rcount = 10; rcount < dtDst.Rows.Count; rcount++)
                {
                    InBytes = Convert.ToInt64(dtDst.Rows[rcount]["in_bytes"]);
                    if (_totalbytesDst != 0)
                        rangeOthers += InBytes * 100f / _totalbytesDst;


                }
                // The combined point is always index 10 because exactly ten points were added
                // before it. Its X value is "Others" while its label and legend text are "其它".
                chartDst.Series["Default"].Points.AddXY("Others", System.Convert.ToDouble(rangeOthers));
                chartDst.Series["Default"].Points[10].Color = GetPointColor(10);
                chartDst.Series["Default"].Points[10].Label = "其它";
                chartDst.Series["Default"].Points[10].ToolTip = rangeOthers.ToString() + "%";
                chartDst.Series["Default"].Points[10].LabelToolTip = "其它";
                // Image 11 follows the images 1–10 used by the ten IP entries.
                this.imageListBoxDst.Items.Add("其它", 11);

            }

            // Attaches the series to the chart area named "Default" after all points are in place.
            chartDst.Series["Default"].ChartArea = chartDst.ChartAreas["Default"].Name;
        }

        /// <summary>
        /// 目的IP分页信息变更
        /// </summary>
        /// <param name="order"></param>
        private void RefreshDstListView(string order_name, SortOrder order)
        {
            // Without a selected router there is nothing to page, and the grid keeps its current
            // contents.
            if (selectedRouterID == "")
                return;
            //表格和图表

            this.gridCtrDST.DataSource = null;
            // The grid is unbound and the shared list emptied before rebuilding. Re-assigning
            // DataSource at the end then binds the rebuilt list.
            altDst.Clear();
            // Example: page 3 with page size 10 starts at row 20 and covers rows 20–29. A page
            // number of 0 or less would give a negative start, so it is clamped to 0.
            int start = (_currentPageNumDst - 1) * _currentPageSizeDst;
            if (start < 0)
            {
                start = 0;
            }
            // Rows come from the table the analyzer already holds. Paging does not query again, so
            // it relies on an earlier GetRecords call.
            DataTable dt = _NetflowAnalyzerDst.GetDataTable();
            double InBytes;
            for (int i = start; i < start + _currentPageSizeDst; i++)
            {

                float range = 0;
                long InBytesA = Convert.ToInt64(dt.Rows[i]["in_bytes"]);
                if (_totalbytesDst != 0)
                    range = InBytesA * 100f / _totalbytesDst;

                string dst_ip = ip_convert_2to10(dt.Rows[i]["dst_ip"].ToString());
                // The grid shows kilobytes, while the percentage above is computed from the raw
                // byte count.
                InBytes = Convert.ToDouble(dt.Rows[i]["in_bytes"]) / 1024.0000;

                NetFlowDstEntry v = new NetFlowDstEntry();

                v.DstIP = dst_ip;

                v.InBytes = InBytes;
                v.Range = range;
                altDst.Add(v);

                // Stops after the table's last row, so the final page may hold fewer than
                // _currentPageSizeDst entries.
                if (dt.Rows.Count <= i + 1)
                {
                    break;
                }
            }
            this.gridCtrDST.DataSource = altDst;
        }

        #region 定义源IP的图表和列表

        /// <summary>
        /// Src IP页面的初始化
        /// </summary>
        private void InitViewSrcIP()
        {
            // Source-IP tab setup: it loads records, sets the total label and pager, then rebuilds
            // the chart, legend and first grid page.
            if (selectedRouterID == "")
                return;
            this.gridCtrSrcIP.DataSource = null;

            string tabname;
            // The table name depends on the IP table kind, the current start time and the router.
            // If it cannot be resolved the method returns with the grid already unbound and the
            // label, pager and chart untouched.
            if (!NetFlowAnalyzerModel.Instance.GetTableName(NetFlowTableName.IP, this._curStartTime, selectedRouterID, out tabname))
                return;

            // Loads the matching records into the analyzer. GetTotalBytes and GetDataTable below
            // read from this load.
            this._NetflowAnalyzerSrc.GetRecords(tabname, _condition);


            //搜索符合条件的记录的总记录数
            int totalnum;//搜索到的总记录数

            long totalbytes;
            // When GetTotalBytes returns false, only the total label and pager are refreshed. The
            // chart, legend and grid are not rebuilt in that branch.
            bool retSrc = this._NetflowAnalyzerSrc.GetTotalBytes(out totalnum, out totalbytes);
            if (!retSrc)
            {
                this._totalbytesSrc = totalbytes;
                double inbytes;
                inbytes = Convert.ToDouble(_totalbytesSrc) / 1024;
                // Bytes are shown as kilobytes with four decimals, e.g. 1536 bytes becomes
                // "总流量：1.5000KB".
                this.lblSourceTotal.Text = "总流量：" + inbytes.ToString("F4") + "KB";

                // Resets the pager to page size 10 for totalnum records.
                this.UCPagesSrc.Initialize(totalnum, 10);
            }
            else
            {
                this._totalbytesSrc = totalbytes;

                double inbytes;
                inbytes = Convert.ToDouble(_totalbytesSrc) / 1024;
                this.lblSourceTotal.Text = "总流量：" + inbytes.ToString("F4") + "KB";

                this.UCPagesSrc.Initialize(totalnum, 10);
                //Sql语句初始化完成
                DataTable dt = _NetflowAnalyzerSrc.GetDataTable();

                // _totalbytesSrc must be stored before this call, because ChartSrcInit divides
                // each row's bytes by it.
                ChartSrcInit(dt);
                // The count passed on is capped at 11 rows.
                if (dt.Rows.Count > 11)
                    ImageListInit(11);
                else
                    ImageListInit(dt.Rows.Count);
                // The page number is read back from the pager after Initialize. The size is forced
                // to 10 to match it, so a size picked earlier reverts when the tab is reloaded.
                _currentPageNumSrc = this.UCPagesSrc.CurrentPage;
                _currentPageSizeSrc = 10;
                // Defaults the remembered order column to in_bytes when none has been set yet.
                if (_curSrcOrder == null || _curSrcOrder == "") _curSrcOrder = "in_bytes";
                // With no matching records the grid is left unbound instead of calling
                // RefreshSrcListView.
                if (totalnum > 0)
                {

                    RefreshSrcListView(this._curSrcOrder, this._curSrcSortFlag);
                }
                else
                {
                    this.gridCtrSrcIP.DataSource = null;
                }
            }
        }

        /// <summary>
        /// 源IP分页信息变更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _ucPageSrc_CurrentPageChange(object sender, ObvarelCommonSupport.UCPageEventArgs e)
        {
            // Only the page number changes; the page size chosen earlier is kept for the refresh.
            this._currentPageNumSrc = e.CurrPage;

            this.RefreshSrcListView(this._curSrcOrder, this._curSrcSortFlag);
        }

        private void _ucPageSrc_PageSizeChange(object sender, ObvarelCommonSupport.UCPageEventArgs e)
        {
            // A size change also carries the pager's current page, and both values feed the
            // start-row calculation in RefreshSrcListView.
            this._currentPageSizeSrc = e.PageSize;
            this._currentPageNumSrc = e.CurrPage;

            this.RefreshSrcListView(this._curSrcOrder, this._curSrcSortFlag);
        }

        #region 图表相关操作
        /// <summary>
        /// 源IP页面显示的图表数据初始化
        /// </summary>
        /// <param name="dtSrc"></param>
        private void ChartSrcInit(DataTable dtSrc)
        {
            // Same layout as the destination chart but keyed on src_ip and _totalbytesSrc. An
            // empty table returns with the series left enabled and the legend empty.
            chartSrc.Series["Default"].Points.Clear();
            imageListBoxSrc.Items.Clear();
            chartSrc.Series["Default"].Enabled = true;//初始置为可用
            // No rows means no points and no legend entries are added.
            if (dtSrc.Rows.Count == 0)
            {
                return;
            }

            float rangeOthers = 0;

            this.imageListBoxSrc.Items.Add("全部", 0);

            int rcount;
            float range;
            long InBytes;
            if (dtSrc.Rows.Count <= 10)
            {
                for (rcount = 0; rcount < dtSrc.Rows.Count; rcount++)
                {
                    range = 0;
                    InBytes = Convert.ToInt64(dtSrc.Rows[rcount]["in_bytes"]);
                    // The share of the source total, e.g. 512 of 2048 bytes gives 25.
                    if (_totalbytesSrc != 0)
                        range = InBytes * 100f / _totalbytesSrc;
                    // As in the destination chart, Points[rcount] matches the point just added
                    // because the series was cleared first.
                    chartSrc.Series["Default"].Points.AddXY(ip_convert_2to10(dtSrc.Rows[rcount]["src_ip"].ToString()), System.Convert.ToDouble(range));
                    chartSrc.Series["Default"].Points[rcount].Label = ip_convert_2to10(dtSrc.Rows[rcount]["src_ip"].ToString());
                    chartSrc.Series["Default"].Points[rcount].ToolTip = range.ToString() + "%";
                    chartSrc.Series["Default"].Points[rcount].LabelToolTip = ip_convert_2to10(dtSrc.Rows[rcount]["src_ip"].ToString());
                    chartSrc.Series["Default"].Points[rcount].Color = GetPointColor(rcount);

                    this.imageListBoxSrc.Items.Add(ip_convert_2to10(dtSrc.Rows[rcount]["src_ip"].ToString()), rcount + 1);

                }
            }
            else
            {
                for (rcount = 0; rcount < 10; rcount++)
                {
                    range = 0;
                    InBytes = Convert.ToInt64(dtSrc.Rows[rcount]["in_bytes"]);
                    if (_totalbytesSrc != 0)
                        range = InBytes * 100f / _totalbytesSrc;
                    chartSrc.Series["Default"].Points.AddXY(ip_convert_2to10(dtSrc.Rows[rcount]["src_ip"].ToString()), System.Convert.ToDouble(range));
                    chartSrc.Series["Default"].Points[rcount].Label = ip_convert_2to10(dtSrc.Rows[rcount]["src_ip"].ToString());
                    chartSrc.Series["Default"].Points[rcount].ToolTip = range.ToString() + "%";
                    chartSrc.Series["Default"].Points[rcount].LabelToolTip = ip_convert_2to10(dtSrc.Rows[rcount]["src_ip"].ToString());
                    chartSrc.Series["Default"].Points[rcount].Color = GetPointColor(rcount);

                    this.imageListBoxSrc.Items.Add(ip_convert_2to10(dtSrc.Rows[rcount]["src_ip"].ToString()), rcount + 1);

                }
                // Rows from index 10 onward are summed into one percentage for the "其它" slice.
                for (rcount = 10; rcount < dtSrc.Rows.Count; rcount++)
                {
                    InBytes = Convert.ToInt64(dtSrc.Rows[rcount]["in_bytes"]);
                    if (_totalbytesSrc != 0)
                        rangeOthers += InBytes * 100f / _totalbytesSrc;
                }
                // Index 10 is the eleventh point, added after the ten individual source IPs.
                chartSrc.Series["Default"].Points.AddXY("Others", System.Convert.ToDouble(rangeOthers));
                chartSrc.Series["Default"].Points[10].Color = GetPointColor(10);

                chartSrc.Series["Default"].Points[10].Label = "其它";
                chartSrc.Series["Default"].Points[10].ToolTip = rangeOthers.ToString() + "%";
                chartSrc.Series["Default"].Points[10].LabelToolTip = "其它";
                this.imageListBoxSrc.Items.Add("其它", 11);


            }

            chartSrc.Series["Default"].ChartArea = chartSrc.ChartAreas["Default"].Name;
        }

        #endregion


        /// <summary>
        /// 源IP分页信息变更
        /// </summary>
        /// <param name="order"></param>
        private void RefreshSrcListView(string order_name, SortOrder order)
        {
            if (selectedRouterID == "")
                return;
            this.gridCtrSrcIP.DataSource = null;
            altSrc.Clear();

            // Start row for the page, e.g. page 2 with size 20 starts at row 20. It is clamped to
            // 0 for page numbers below 1.
            int start = (_currentPageNumSrc - 1) * _currentPageSizeSrc;
            if (start < 0)
            {
                start = 0;
            }

            // end holds the page size; the loop bound below uses _currentPageSizeSrc directly.
            int end = this._currentPageSizeSrc;
            DataTable dt = _NetflowAnalyzerSrc.GetDataTable();
            double InBytes;

            for (int i = start; i < start + _currentPageSizeSrc; i++)
            {
                float range = 0;
                long InBytesA = Convert.ToInt64(dt.Rows[i]["in_bytes"]);
                if (_totalbytesSrc != 0)
                    range = InBytesA * 100f / _totalbytesSrc;

                // The raw src_ip value is converted with ip_convert_2to10 before it is shown in
                // the grid.
                string src_ip = dt.Rows[i]["src_ip"].ToString();
                string src_ip_10 = ip_convert_2to10(src_ip);
                InBytes = System.Convert.ToDouble(dt.Rows[i]["in_bytes"]) / 1024.0000;

                NetFlowSrcEntry v = new NetFlowSrcEntry();

                v.SrcIP = src_ip_10;
                v.InBytes = InBytes;
                v.Range = range;
                altSrc.Add(v);

                // Breaks once the table's last row has been added, so a short last page does not
                // read past the table.
                if (dt.Rows.Count <= i + 1)
                {
                    break;
                }
            }
            this.gridCtrSrcIP.DataSource = altSrc;

        }

        #endregion

        #region 定义会话的图表和列表

        /// <summary>
        /// Seesion页面的初始化
        /// </summary>
        private void InitViewSession()
        {
            // Session tab setup, following the source-IP sequence but using the session analyzer,
            // label and pager.
            if (selectedRouterID == "")
                return;

            this.gridCtrSess.DataSource = null;
            ArrayList chartData = new ArrayList();

            string tabname;
            // Session records come from the same IP table kind as the source view, for the same
            // start time and router.
            if (!NetFlowAnalyzerModel.Instance.GetTableName(NetFlowTableName.IP, this._curStartTime, selectedRouterID, out tabname))
                return;
            this._NetflowAnalyzerSess.GetRecords(tabname, _condition);

            //搜索符合条件的记录的总记录数
            int totalnum;//搜索到的总记录数

            long totalbytes;
            bool retSess = this._NetflowAnalyzerSess.GetTotalBytes(out totalnum, out totalbytes);
            // When GetTotalBytes returns false, only the total label and pager are refreshed, as
            // in the source view.
            if (!retSess)
            {
                this._totalbytesSess = totalbytes;
                double inbytes;
                inbytes = Convert.ToDouble(_totalbytesSess) / 1024;
                // Same kilobyte formatting as the other tabs, with four decimals.
                this.lblSessionTotal.Text = "总流量：" + inbytes.ToString("F4") + "KB ";

                this.UCPagesSess.Initialize(totalnum, 10);
            }
            else
            {

                this._totalbytesSess = totalbytes;
                double inbytes;
                inbytes = Convert.ToDouble(_totalbytesSess) / 1024;
                this.lblSessionTotal.Text = "总流量：" + inbytes.ToString("F4") + "KB ";

                this.UCPagesSess.Initialize(totalnum, 10);
                //Sql语句初始化完成
                DataTable dt = _NetflowAnalyzerSess.GetDataTable();

                // _totalbytesSess must already hold the new total, because ChartSessInit computes
                // each session's share from it.
                ChartSessInit(dt);
                if (dt.Rows.Count > 11)
                    ImageListInit(11);
                else
                    ImageListInit(dt.Rows.Count);
                // Page number is read from the freshly initialized pager, and the page size is
                // reset to 10 to match it.
                _currentPageNumSess = this.UCPagesSess.CurrentPage;
                _currentPageSizeSess = 10;
                if (_curSessOrder == null || _curSessOrder == "") _curSessOrder = "in_bytes";
                if (totalnum > 0)
                {
                    //Initialize the List view
                    RefreshSessListView(this._curSessOrder, this._curSessSortFlag);
                }
                else
                {
                    this.gridCtrSess.DataSource = null;
                }

            }
        }


        /// <summary>
        /// 会话分页信息变更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _ucPageSess_CurrentPageChange(object sender, ObvarelCommonSupport.UCPageEventArgs e)
        {
            // Keeps the current page size and refreshes the grid for the new page.
            this._currentPageNumSess = e.CurrPage;

            this.RefreshSessListView(this._curSessOrder, this._curSessSortFlag);
        }

        private void _ucPageSess_PageSizeChange(object sender, ObvarelCommonSupport.UCPageEventArgs e)
        {
            // Stores both values from the pager before refreshing, since the start row depends on
            // both.
            this._currentPageSizeSess = e.PageSize;
            this._currentPageNumSess = e.CurrPage;

            this.RefreshSessListView(this._curSessOrder, this._curSessSortFlag);
        }

        #region 图表相关操作

        /// <summary>
        /// Session页面显示的图表数据初始化
        /// </summary>
        /// <param name="dtSess"></param>
        private void ChartSessInit(DataTable dtSess)
        {
            // Session chart: the X value is the source IP alone, while labels and legend entries
            // show the "source-destination" pair.
            chartSess.Series["Default"].Points.Clear();
            imageListBoxSess.Items.Clear();
            chartSess.Series["Default"].Enabled = true;//初始置为可用
            if (dtSess.Rows.Count == 0)
            {
                return;
            }
            float rangeOthers = 0;

            this.imageListBoxSess.Items.Add("全部", 0);

            int rcount;
            float range;
            long InBytes;
            // Up to ten sessions are drawn individually; beyond ten, the first ten are drawn and
            // the rest become one combined slice.
            if (dtSess.Rows.Count <= 10)
            {
                for (rcount = 0; rcount < dtSess.Rows.Count; rcount++)
                {
                    range = 0;
                    InBytes = Convert.ToInt64(dtSess.Rows[rcount]["in_bytes"]);
                    if (_totalbytesSess != 0)
                        range = InBytes * 100f / _totalbytesSess;
                    // Two sessions sharing a source IP get the same X value but keep distinct
                    // labels built from both addresses.
                    chartSess.Series["Default"].Points.AddXY(ip_convert_2to10(dtSess.Rows[rcount]["src_ip"].ToString()), System.Convert.ToDouble(range));
                    chartSess.Series["Default"].Points[rcount].Label = ip_convert_2to10(dtSess.Rows[rcount]["src_ip"].ToString()) + "-" + ip_convert_2to10(dtSess.Rows[rcount]["dst_ip"].ToString());
                    chartSess.Series["Default"].Points[rcount].ToolTip = range.ToString() + "%";
                    chartSess.Series["Default"].Points[rcount].LabelToolTip = ip_convert_2to10(dtSess.Rows[rcount]["src_ip"].ToString()) + "-" + ip_convert_2to10(dtSess.Rows[rcount]["dst_ip"].ToString());
                    chartSess.Series["Default"].Points[rcount].Color = GetPointColor(rcount);

                    this.imageListBoxSess.Items.Add(ip_convert_2to10(dtSess.Rows[rcount]["src_ip"].ToString()) + "-" + ip_convert_2to10(dtSess.Rows[rcount]["dst_ip"].ToString()), rcount + 1);

                }
            }
            else
            {
                for (rcount = 0; rcount < 10; rcount++)
                {
                    range = 0;
                    InBytes = Convert.ToInt64(dtSess.Rows[rcount]["in_bytes"]);
                    if (_totalbytesSess != 0)
                        range = InBytes * 100f / _totalbytesSess;
                    chartSess.Series["Default"].Points.AddXY(ip_convert_2to10(dtSess.Rows[rcount]["src_ip"].ToString()), System.Convert.ToDouble(range));
                    chartSess.Series["Default"].Points[rcount].Label = ip_convert_2to10(dtSess.Rows[rcount]["src_ip"].ToString()) + "-" + ip_convert_2to10(dtSess.Rows[rcount]["dst_ip"].ToString());
                    chartSess.Series["Default"].Points[rcount].ToolTip = range.ToString() + "%";
                    chartSess.Series["Default"].Points[rcount].LabelToolTip = ip_convert_2to10(dtSess.Rows[rcount]["src_ip"].ToString()) + "-" + ip_convert_2to10(dtSess.Rows[rcount]["dst_ip"].ToString());
                    chartSess.Series["Default"].Points[rcount].Color = GetPointColor(rcount);

                    this.imageListBoxSess.Items.Add(ip_convert_2to10(dtSess.Rows[rcount]["src_ip"].ToString()) + "-" + ip_convert_2to10(dtSess.Rows[rcount]["dst_ip"].ToString()), rcount + 1);

                }
                // Sums the share of every session from index 10 onward.
                for (rcount = 10; rcount < dtSess.Rows.Count; rcount++)
                {
                    InBytes = Convert.ToInt64(dtSess.Rows[rcount]["in_bytes"]);
                    if (_totalbytesSess != 0)
                        rangeOthers += InBytes * 100f / _totalbytesSess;
                }
                // The combined point sits at index 10, after exactly ten session points.
                chartSess.Series["Default"].Points.AddXY("Others", System.Convert.ToDouble(rangeOthers));
                chartSess.Series["Default"].Points[10].Color = GetPointColor(10);
                chartSess.Series["Default"].Points[10].ToolTip = rangeOthers.ToString() + "%";
                chartSess.Series["Default"].Points[10].Label = "其它";
                chartSess.Series["Default"].Points[10].LabelToolTip = "其它";
                this.imageListBoxSess.Items.Add("其它", 11);

            }

            chartSess.Series["Default"].ChartArea = chartSess.ChartAreas["Default"].Name;
        }

        #endregion


        /// <summary>
        /// Session分页信息变更
        /// </summary>
        /// <param name="order"></param>
        private void RefreshSessListView(string order_name, SortOrder order)
        {
            if (selectedRouterID == "")
                return;
            //表格和图表

            this.gridCtrSess.DataSource = null;
            altSess.Clear();

            DataTable dt;

            // Start row, e.g. page 3 with size 10 gives (3 - 1) * 10 = 20. It is clamped to 0 for
            // page numbers below 1.
            int start = (_currentPageNumSess - 1) * _currentPageSizeSess;
            if (start < 0)
            {
                start = 0;
            }
            int end = _currentPageSizeSess;
            dt = _NetflowAnalyzerSess.GetDataTable();
            double InBytes;
            for (int i = start; i < start + end; i++)
            {
                //Session序号变更
                int tempi = i;

                float range = 0;
                long InBytesA = Convert.ToInt64(dt.Rows[i]["in_bytes"]);
                if (_totalbytesSess != 0)
                    range = InBytesA * 100f / _totalbytesSess;

                string src_ip = dt.Rows[i]["src_ip"].ToString();
                string dst_ip = dt.Rows[i]["dst_ip"].ToString();

                string src_ip_10 = ip_convert_2to10(src_ip);
                string dst_ip_10 = ip_convert_2to10(dst_ip);

                // The serial number counts across pages from the table position, so the first row
                // of page 3 with size 10 is numbered 21.
                int Serial = i + 1;//序号

                InBytes = System.Convert.ToDouble(dt.Rows[i]["in_bytes"]) / 1024.0000;


                NetFlowSessEntry v = new NetFlowSessEntry();
                v.Serial = Serial.ToString();
                v.SrcIP = src_ip_10;
                v.DstIP = dst_ip_10;
                v.InBytes = InBytes;
                v.Range = range;
                altSess.Add(v);


                // Ends the page at the table's last row.
                if (dt.Rows.Count <= i + 1)
                {
                    break;
                }
            }

            this.gridCtrSess.DataSource = altSess;
        }

        #endregion

        #region 定义重要应用的业绩

        /// <summary>
        /// Maps the configured flag to the flow-table column that gets matched: "0" gives src_ip,
        /// "1" gives dst_ip, and any other value also gives src_ip.
        /// </summary>
        private string ChangeToCn(string _index)
        {
            string enindex = _index;
            switch (enindex)
            {
                case "0":
                    return "src_ip";
                case "1":
                    return "dst_ip";

            }
            return "src_ip";
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. a'b becomes
        /// a''b. A null value becomes an empty string.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            if (value == null)
                return "";
            return value.Replace("'", "''");
        }

        private void InitViewSPApp()
        {
            // Listitems is emptied at the start of every reload.
            Listitems.Clear();
            //1.先从配置表中把重要应用的IP查出来
            string strSql = "SELECT department,system_name,ip,issrcip FROM netflow_important_app";
            int recNum = 0;
            DataTable dtRecords = Pub._DBAgent.ExeQuery(strSql);
            if (selectedRouterID == "")
                return;
            this.gridCtrSpAPP.DataSource = null;





            // With no configured applications, recNum stays 0 and the pager is initialized with no
            // records.
            if (dtRecords != null && dtRecords.Rows.Count > 0)
            {

                #region 构造重要应用的表并把查询出的记录赋值给_dtSpAppInfo

                // The schema is built once and reused. It copies the query's columns and adds ip_2
                // for the converted address and in_bytes for the summed traffic.
                if (_dtSpAppInfo == null)
                {
                    _dtSpAppInfo = new DataTable();

                    for (int i = 0; i < dtRecords.Columns.Count; i++)
                    {
                        _dtSpAppInfo.Columns.Add(dtRecords.Columns[i].ColumnName, dtRecords.Columns[i].DataType);
                    }
                    _dtSpAppInfo.Columns.Add("ip_2", typeof(string));
                    _dtSpAppInfo.Columns.Add("in_bytes", typeof(long));
                }

                #endregion

                // Rows from the previous load are discarded while the columns are kept.
                _dtSpAppInfo.Rows.Clear();

                #region 把原来的记录行，拆成几条新的记录行

                for (int i = 0; i < dtRecords.Rows.Count; i++)
                {
                    // The ip and issrcip fields are comma lists paired by position. Example: ip
                    // "a,b" with issrcip "0,1" yields a row matching a on src_ip and a row
                    // matching b on dst_ip.
                    string[] ip = dtRecords.Rows[i]["ip"].ToString().Split(',');
                    string[] issrcip = dtRecords.Rows[i]["issrcip"].ToString().Split(',');
                    for (int j = 0; j < ip.Length; j++)
                    {

                        // Each configured address is converted with ip_convert_10to2 and stored as
                        // ip_2. The filters below compare that converted value against the flow
                        // table's columns.
                        string strIP_2 = ip_convert_10to2(ip[j]);
                        DataRow drInsert = _dtSpAppInfo.NewRow();
                        drInsert["department"] = dtRecords.Rows[i]["department"];
                        drInsert["system_name"] = dtRecords.Rows[i]["system_name"];
                        drInsert["ip"] = ip[j];
                        drInsert["ip_2"] = strIP_2;
                        drInsert["issrcip"] = ChangeToCn(issrcip[j]);
                        _dtSpAppInfo.Rows.Add(drInsert);
                    }
                }

                #endregion

                #region 根据IP查询记录表，更新“总字节数”

                string strSqlCondition = "";
                string strSqlFilter = "";
                string strIP = "";
                // Builds one OR term per expanded row, e.g. "src_ip= 'x' or dst_ip= 'y' or ".
                for (int i = 0; i < _dtSpAppInfo.Rows.Count; i++)
                {
                    strIP = _dtSpAppInfo.Rows[i]["issrcip"].ToString();
                    strSqlFilter += string.Format(strIP + "= '{0}'", EscapeSqlValue(_dtSpAppInfo.Rows[i]["ip_2"].ToString()));
                    strSqlFilter += " or ";
                }
                // Removes the trailing "or " left after the last term, leaving one trailing space.
                if (strSqlFilter.Length > 0 && strSqlFilter.EndsWith("or "))
                {
                    strSqlFilter = strSqlFilter.Remove(strSqlFilter.Length - 3, 3);
                }

                strSqlCondition = "";
                string tabname;
                // The byte sums come from the IP_Port table for the same start time and router. If
                // no table name is found the method returns before the pager and grid are
                // refreshed.
                if (!NetFlowAnalyzerModel.Instance.GetTableName(NetFlowTableName.IP_Port, this._curStartTime, selectedRouterID, out tabname))
                    return;

                // Sums in_bytes per protocol and address pair for the selected router. Index {1}
                // is the table name and {0} the escaped router ID.
                strSqlCondition += string.Format("select protocol,sum(in_bytes) as in_bytes ,dst_ip,src_ip FROM {1} WHERE router_id ='{0}'", EscapeSqlValue(selectedRouterID), tabname);
                // For a port selection rather than a whole router, flows entering or leaving that
                // port index are counted.
                if (!isRouter)
                {
                    strSqlCondition += string.Format(" and (input_port='{0}' or output_port='{0}')", EscapeSqlValue(Convert.ToString(selectedPortIndex)));
                }
                strSqlCondition += string.Format(" and ({0})", strSqlFilter);
                // The .NET pattern "yyyy-MM-dd HH:mm:ss" produces the 24-hour text that the SQL
                // format 'yyyy-MM-dd hh24:mi:ss' expects.
                strSqlCondition += string.Format(" and start_time >= to_date('{0}','yyyy-MM-dd hh24:mi:ss')", this._curStartTime.ToString("yyyy-MM-dd HH:mm:ss"));
                strSqlCondition += string.Format(" and end_time <= to_date('{0}','yyyy-MM-dd hh24:mi:ss')", _curEndTime.ToString("yyyy-MM-dd HH:mm:ss"));
                strSqlCondition += " group by dst_ip ,protocol,src_ip ";

                // One query returns all groups for all configured IPs, and each IP's total is then
                // picked out in memory.
                DataTable dt = Pub._DBAgent.ExeQuery(strSqlCondition);

                for (int i = 0; i < _dtSpAppInfo.Rows.Count; i++)
                {
                    try
                    {
                        strSqlFilter = "";
                        // The same column= 'value' term is reused as a DataTable.Select filter on
                        // the grouped result, so it matches every group involving that address in
                        // the chosen column.
                        strSqlFilter += string.Format(" " + _dtSpAppInfo.Rows[i]["issrcip"].ToString() + "= '{0}'", EscapeSqlValue(_dtSpAppInfo.Rows[i]["ip_2"].ToString()));
                        DataRow[] drs = dt.Select(strSqlFilter);//根据IP
                        if (drs.Length > 0)
                        {
                            long intInBytes = 0;
                            for (int j = 0; j < drs.Length; j++)
                            {
                                // Null sums are skipped, so groups without a byte count add
                                // nothing.
                                if (drs[j]["in_bytes"] != DBNull.Value) intInBytes += Convert.ToInt64(drs[j]["in_bytes"]);
                            }
                            _dtSpAppInfo.Rows[i].BeginEdit();
                            _dtSpAppInfo.Rows[i]["in_bytes"] = intInBytes;
                            _dtSpAppInfo.Rows[i].EndEdit();
                        }
                        else
                        {
                            // An address with no matching groups gets 0 bytes.
                            _dtSpAppInfo.Rows[i].BeginEdit();
                            _dtSpAppInfo.Rows[i]["in_bytes"] = 0;
                            _dtSpAppInfo.Rows[i].EndEdit();

                        }

                    }
                    catch (Exception exc)
                    {
                        // A failure on one row is written to the console and the loop moves on,
                        // leaving that row's in_bytes as it was.
                        Console.WriteLine(exc.Message);
                    }
                }
                #endregion
                // The record count is the number of expanded IP rows, not the number of configured
                // applications.
                recNum = _dtSpAppInfo.Rows.Count;
            }
            // Unlike the other tabs, this one initializes the pager and refreshes the grid whether
            // or not any records exist.
            this.UCPagesSpApp.Initialize(recNum, 10);
            //Sql语句初始化完成

            _currentPageNumSpApp = this.UCPagesSpApp.CurrentPage;
            _currentPageSizeSpApp = 10;
            if (_curSpAppOrder == null || _curSpAppOrder == "") _curSpAppOrder = "in_bytes";
            // The grid page is filled before DrawSpAppChart is called.
            RefreshSpAppListView(this._curSpAppOrder, this._curSpAppSortFlag);

            #region 准备重要应用的饼图数据

            DrawSpAppChart();

            #endregion
        }

        private void RefreshSpAppListView(string order_name, SortOrder order)
        {
            // Does nothing until InitViewSPApp has built the table at least once.
            if (_dtSpAppInfo == null)
                return;
            int start = (_currentPageNumSpApp - 1) * _currentPageSizeSpApp;
            if (start < 0)
            {
                start = 0;
            }
            int end = _currentPageSizeSpApp;
            this.gridCtrSpAPP.DataSource = null;
            altSpApp.Clear();
            string strSort = order_name;
            // Builds a DataTable sort expression, e.g. order_name "in_bytes" with a descending
            // order gives "in_bytes desc ".
            if (order == SortOrder.Ascending)
                strSort += " asc ";
            else
                strSort += " desc ";

            // An empty filter selects every row, returned in the requested sort order. Paging is
            // then applied to that sorted array.
            DataRow[] drSort = _dtSpAppInfo.Select("", strSort);
            double InBytes;
            for (int i = 0; i < end; i++)
            {
                // When the page runs past the last row, the partial list is bound and the method
                // returns early.
                if (start + i >= drSort.Length)
                {
                    this.gridCtrSpAPP.DataSource = altSpApp;
                    return;
                }

                // Bytes are shown as kilobytes, e.g. 3072 bytes becomes 3.0.
                InBytes = Convert.ToDouble(drSort[start + i]["in_bytes"]) / 1024.0000;

                NetFlowSpAPPEntry v = new NetFlowSpAPPEntry();

                v.IP = drSort[start + i]["ip"].ToString();
                v.SystemName = drSort[start + i]["system_name"].ToString();
                v.Dept = drSort[start + i]["department"].ToString();
                v.InBytes = InBytes;

                altSpApp.Add(v);
            }
            // Reached only when the page is completely filled.
            this.gridCtrSpAPP.DataSource = altSpApp;
        }

        #endregion

    }
}
