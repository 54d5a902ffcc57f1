/*
 * Draws a row of side-by-side Dundas chart areas, one per selected monitored parameter, each
 * holding one series per selected object, and later refreshes their points in place. A caller
 * first sets the container with SetContainor and the right edge of the time axis through
 * currentTime, then calls DrawPerfChart. DrawPerfChart prunes parameters whose data is entirely
 * null, lays out the areas in Order sequence and fills the first points. ReFreshData then swaps in
 * new data and runs AddData on the chart's UI thread, which slides each time window and refills
 * every series. Series names built from parameter name and object ID are the shared key between
 * these passes.
 */
using System;
using System.Collections.Generic;
using Dundas.Charting.WinControl;
using System.Windows.Forms;
using System.Data;
using ObvarelCommonSupport;
using System.Collections;
using System.Drawing;

namespace TelvaTor
{
    /// <summary>
    /// All state below is shared between the initial draw and later refreshes, so DrawPerfChart
    /// must run before ReFreshData for any area or series to exist.
    /// </summary>
    class ChartRealTimeByDundas : IMonitorChart
    {
        #region 实时图表参数
        /// <summary>
        /// Pixel width given to each chart area; the total chart width is this times the number of
        /// selected parameters, and the zero spacing constants add nothing to it.
        /// </summary>
        private const float CHART_WIDTH = 320f;
        private const float CHART_HEIGTH = 170f;
        private const float CHART_LABEL_SPACE = 0f;
        private const float CHART_CHART_SPACE = 0f;
        /// <summary>
        /// AddData is wrapped in this delegate so ReFreshData can pass it to Control.Invoke, which
        /// runs it on the thread that owns the chart.
        /// </summary>
        public delegate void AddDataDelegate();//添加线程内绘图方法
        public AddDataDelegate addDataDel;//添加数据
        #endregion
        #region 成员变量
        private MonitorParamCollection monitorParamCollection;//监控属性集合
        private Chart dundasChart;//dundas 绘图控件
        private DataTable dtPerfData;//绘图数据
        private string strLastError = "";
        private ViewType dundasViewType;
        /// <summary>
        /// Dundas chart type name given to new series; starts as Column and is replaced through the
        /// viewType setter.
        /// </summary>
        private string strDundasChartType = "Column";//图表样式
        private System.Windows.Forms.Control control;//实时图表容器
        private string strXAxisColumn = "";//x轴数据的列名
        /// <summary>
        /// Minutes per X-axis label interval; the visible time window spans four of these.
        /// </summary>
        private int nT;//时钟间隔
        private DateTime dateCurrentTime;//当前时间
        #endregion
        #region 构造函数
        /// <summary>
        /// Defaults the interval to five minutes, which gives a 20-minute window; no container is
        /// set here, so SetContainor must be called before drawing.
        /// </summary>
        public ChartRealTimeByDundas()
        {
            dundasChart = new Chart();
            nT = 5;
            strLastError = "";
            dtPerfData = null;
            InitDundasChart();
            this.addDataDel = new AddDataDelegate(AddData);
        }
        #endregion
        public string GetLastError()
        {
            return this.strLastError;
        }
        /// <summary>
        /// A new T changes the window width at the next AddData, but the label interval and offset
        /// are only reapplied by DrawPerfChart.
        /// </summary>
        public int T
        {
            get { return nT; }
            set { nT = value; }
        }
        /// <summary>
        /// Write-only right edge of the X axis; both the draw and the refresh read it, so the
        /// caller sets it before each of them.
        /// </summary>
        public DateTime currentTime
        {
            set { dateCurrentTime = value; }
        }
        /// <summary>
        /// 设置绘图区
        /// </summary>
        /// <param name="control"></param>
        public void SetContainor(System.Windows.Forms.Control control)
        {
            // The container's existing contents are replaced by the chart in DrawPerfChart, and a
            // Panel container also gets AutoScroll there.
            this.control = control;
        }
        /// <summary>
        /// 根据图表类型创建实时绘图图表
        /// </summary>
        /// <param name="dtPerfData">绘图数据</param>
        /// <param name="monitorParamCollection">监控参数集合</param>
        /// <param name="strXAxisColumn">X轴数据的列名</param>
        /// <returns>生成图表是否成功</returns>
        public bool DrawPerfChart(DataTable dtPerfData, MonitorParamCollection monitorParamCollection, string strXAxisColumn)
        {
            try
            {
                // Layout is suspended on both controls for the rebuild; every exit path, including
                // the early error returns and the catch, resumes it.
                this.control.SuspendLayout();
                this.dundasChart.SuspendLayout();
                this.strXAxisColumn = strXAxisColumn;

                this.monitorParamCollection = monitorParamCollection;
                this.dtPerfData = dtPerfData;

                // Counts selected parameters to size the chart, one area per selected entry.
                int nSelectedCount = 0;
                MonitorParamEntry monitorParamEntry = null;
                foreach (DictionaryEntry de in this.monitorParamCollection.PerfEntrys)
                {
                    monitorParamEntry = de.Value as MonitorParamEntry;
                    if (!monitorParamEntry.Selected)
                    {
                        continue;
                    }
                    nSelectedCount++;
                }
                // With three selected parameters: chartWidth = 3*320 + 2*0 + 0 = 960 px and
                // chartInnerW = 100*320/960 ≈ 33.3, so each area takes a third of the chart width
                // in percent, placed at X = 0, 33.3 and 66.7.
                float chartWidth = nSelectedCount * CHART_WIDTH + (nSelectedCount - 1) * CHART_CHART_SPACE + CHART_LABEL_SPACE;
                float chartStartX = CHART_LABEL_SPACE / chartWidth;
                float chartSpaceX = CHART_CHART_SPACE / chartWidth;
                float chartInnerW = 100f * CHART_WIDTH / chartWidth;
                float chartInnerH = 80f;
                //定义绘图内部宽度，高度
                if (chartInnerW < 0 || chartInnerH < 0)
                {
                    // Returns false with error text readable through GetLastError when the derived
                    // inner size is negative.
                    strLastError = "控件宽度为负值";
                    this.dundasChart.ResumeLayout();
                    this.control.ResumeLayout();
                    return false;
                }
                // Names to drop are gathered first and removed from PerfEntrys only after the
                // enumeration, since changing a Hashtable while enumerating it throws.
                ArrayList deleteList = new ArrayList();
                //去掉不存在参数数值的情况
                int dataRows = this.dtPerfData.Rows.Count;
                foreach (DictionaryEntry de in this.monitorParamCollection.PerfEntrys)
                {
                    monitorParamEntry = de.Value as MonitorParamEntry;
                    if (!monitorParamEntry.Selected)
                    {
                        continue;
                    }
                    // A selected parameter whose column is null in every row loses its column and
                    // is queued for removal; with an empty table the row count 0 equals the 0
                    // matched rows, so every selected parameter is removed.
                    if (dataRows == this.dtPerfData.Select(monitorParamEntry.Name + " IS NULL").Length)
                    {
                        this.dtPerfData.Columns.Remove(monitorParamEntry.Name);
                        deleteList.Add(monitorParamEntry.Name);
                    }
                }
                string deletePerf = "";
                int deleteOrder = 0;
                for (int i = 0; i < deleteList.Count; i++)
                {
                    deletePerf = deleteList[i].ToString();
                    if (this.monitorParamCollection.PerfEntrys.ContainsKey(deletePerf))
                    {
                        // Orders above the removed one shift down by one so Orders stay dense and
                        // usable as array indexes in OrderMonitorEntry; removing Order 1 from 0,
                        // 1, 2 turns 2 into 1.
                        deleteOrder = ((MonitorParamEntry)this.monitorParamCollection.PerfEntrys[deletePerf]).Order;
                        foreach (DictionaryEntry de in this.monitorParamCollection.PerfEntrys)
                        {
                            monitorParamEntry = de.Value as MonitorParamEntry;
                            if (monitorParamEntry.Order > deleteOrder)
                            {
                                monitorParamEntry.Order--;//重新排序
                            }
                        }
                        this.monitorParamCollection.PerfEntrys.Remove(deletePerf);
                    }
                }

                string strObjectID = "";
                string strSeriesName = "";
                // Areas and series from any earlier draw are dropped so the rebuild starts empty.
                this.dundasChart.ChartAreas.Clear();
                this.dundasChart.Series.Clear();
                int n = 0;
                // Sized to all remaining entries, selected or not; OrderMonitorEntry puts each
                // selected key at its Order and leaves other slots null, which the loop below
                // skips.
                string[] paramNames = new string[this.monitorParamCollection.PerfEntrys.Count];
                if (!OrderMonitorEntry(ref paramNames))//将监控对象进行排序
                {
                    strLastError = "监控字段排序出现错误";
                    this.dundasChart.ResumeLayout();
                    this.control.ResumeLayout();
                    return false;
                }
                string strAreaName = "";
                string strAlignName = "";
                for (int i = 0; i < paramNames.Length; i++)
                {
                    if (paramNames[i] != null)
                    {
                        monitorParamEntry = this.monitorParamCollection.PerfEntrys[paramNames[i]] as MonitorParamEntry;

                        if (!monitorParamEntry.Selected)
                        {
                            continue;
                        }
                        strAreaName = monitorParamEntry.Name;
                        this.dundasChart.ChartAreas.Add(strAreaName);
                        this.dundasChart.ChartAreas[strAreaName].AlignOrientation = AreaAlignOrientation.Horizontal;
                        // The area in slot 0 anchors the others: each later area aligns its inner
                        // plot with it horizontally so the plots line up.
                        if (i == 0)
                        {
                            strAlignName = strAreaName;
                        }
                        else
                        {
                            this.dundasChart.ChartAreas[strAreaName].AlignWithChartArea = strAlignName;
                            this.dundasChart.ChartAreas[strAreaName].AlignType = AreaAlignType.InnerPlotPosition;
                        }
                        this.dundasChart.ChartAreas[strAreaName].BackColor = Color.FromArgb(239, 239, 239);
                        this.dundasChart.ChartAreas[strAreaName].Position.Auto = false;
                        // n counts only areas actually added, so X positions stay contiguous even
                        // when slots are skipped.
                        this.dundasChart.ChartAreas[strAreaName].Position.X = n * (chartInnerW + chartSpaceX) + chartStartX;
                        this.dundasChart.ChartAreas[strAreaName].Position.Y = 5;
                        this.dundasChart.ChartAreas[strAreaName].Position.Width = chartInnerW;
                        this.dundasChart.ChartAreas[strAreaName].Position.Height = chartInnerH;
                        this.dundasChart.ChartAreas[strAreaName].AxisX.Margin = true;
                        this.dundasChart.ChartAreas[strAreaName].AxisY.Margin = true;
                        this.dundasChart.ChartAreas[strAreaName].AxisX.Title = monitorParamEntry.Caption + "[" + monitorParamEntry.Unit + "]";
                        // Axis labels use the short time pattern.
                        this.dundasChart.ChartAreas[strAreaName].AxisX.LabelStyle.Format = "t";
                        this.dundasChart.ChartAreas[strAreaName].AxisX.MajorGrid.LineColor = Color.LightGray;
                        this.dundasChart.ChartAreas[strAreaName].AxisY.MajorGrid.LineColor = Color.LightGray;
                        this.dundasChart.ChartAreas[strAreaName].AxisX.MajorGrid.LineStyle = ChartDashStyle.Dot;
                        this.dundasChart.ChartAreas[strAreaName].AxisY.MajorGrid.LineStyle = ChartDashStyle.Dot;
                        this.dundasChart.ChartAreas[strAreaName].AxisY.MajorTickMark.Style = TickMarkStyle.None;
                        // Labels every nT minutes, offset by nT minutes from the axis start.
                        this.dundasChart.ChartAreas[strAreaName].AxisX.Interval = nT;
                        this.dundasChart.ChartAreas[strAreaName].AxisX.IntervalType = DateTimeIntervalType.Minutes;
                        this.dundasChart.ChartAreas[strAreaName].AxisX.IntervalOffset = nT;
                        this.dundasChart.ChartAreas[strAreaName].AxisX.IntervalOffsetType = DateTimeIntervalType.Minutes;
                        // The window ends at currentTime and starts 4*nT minutes earlier, in OLE
                        // Automation date values; with nT = 5 it spans 20 minutes.
                        this.dundasChart.ChartAreas[strAreaName].AxisX.Maximum = dateCurrentTime.ToOADate();
                        this.dundasChart.ChartAreas[strAreaName].AxisX.Minimum = dateCurrentTime.AddMinutes(-4 * nT).ToOADate();
                        // The color index restarts for each area, so a given object gets the same
                        // color in every area.
                        int nColorIndex = 0;
                        foreach (DictionaryEntry de in this.monitorParamCollection.SelectedObjList)
                        {
                            strObjectID = de.Key.ToString();

                            // Parameter name and object ID joined with && form the series name;
                            // the point-filling loop and AddData rebuild this exact name to find
                            // the series.
                            strSeriesName = strAreaName + "&&" + strObjectID;
                            this.dundasChart.Series.Add(strSeriesName);
                            this.dundasChart.Series[strSeriesName].ChartArea = strAreaName;
                            this.dundasChart.Series[strSeriesName].ChartType = strDundasChartType;
                            this.dundasChart.Series[strSeriesName].Color = ChartColor.ChartColorList[nColorIndex];
                            this.dundasChart.Series[strSeriesName].BorderColor = ChartColor.ChartColorList[nColorIndex++];
                            // Tooltip shows the object's text and the parameter caption; Dundas
                            // replaces #VALY with the point's Y value.
                            this.dundasChart.Series[strSeriesName].ToolTip = de.Value.ToString() + "\r\n" + monitorParamEntry.Caption + ":#VALY";
                        }
                        n++;
                    }
                }
                this.dundasChart.Legends[0].Enabled = false;
                // Each row belongs to the object in its obj_id column and adds one point per
                // selected parameter, X from the X-axis column and Y from that parameter's column.
                foreach (DataRow dr in this.dtPerfData.Rows)
                {
                    strObjectID = dr["obj_id"].ToString();
                    foreach (DictionaryEntry de in this.monitorParamCollection.PerfEntrys)
                    {
                        monitorParamEntry = de.Value as MonitorParamEntry;
                        if (!monitorParamEntry.Selected)
                        {
                            continue;
                        }
                        strSeriesName = monitorParamEntry.Name + "&&" + strObjectID;
                        this.dundasChart.Series[strSeriesName].Points.AddXY(dr[strXAxisColumn], dr[de.Key.ToString()]);
                    }
                }
                // The container ends up holding only the chart, docked left at the computed width;
                // a Panel container scrolls when that width exceeds it.
                this.control.Controls.Clear();
                this.control.Controls.Add(dundasChart);
                this.dundasChart.Location = new System.Drawing.Point(0, 0);
                this.dundasChart.Width = Convert.ToInt32(chartWidth);
                this.dundasChart.Dock = DockStyle.Left;
                Panel panelControl = this.control as Panel;
                if (panelControl != null)
                {
                    panelControl.AutoScroll = true;
                }
                this.dundasChart.BringToFront();
                this.dundasChart.Show();
                this.dundasChart.ResumeLayout();
                this.control.ResumeLayout();

                // Requests a repaint showing the new areas and points.
                dundasChart.Invalidate();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception leaves a generic error text; control is checked for null because
                // an unset container makes the very first call fail and land here.
                strLastError = "未知错误";
                Console.WriteLine(ex.ToString());
                this.dundasChart.ResumeLayout();
                if (this.control != null)
                {
                    this.control.ResumeLayout();
                }
                return false;
            }
        }
        /// <summary>
        /// 刷新绘图数据
        /// </summary>
        /// <param name="dtPerfData">绘图数据</param>
        /// <param name="monitorParamCollection">监控属性集合</param>
        /// <returns>刷新成功标记</returns>
        public bool ReFreshData(DataTable dtPerfData, MonitorParamCollection monitorParamCollection)
        {
            try
            {
                // Fields are set before Invoke because AddData reads them; Invoke blocks until
                // AddData has finished on the chart's thread.
                this.dtPerfData = dtPerfData;
                this.monitorParamCollection = monitorParamCollection;
                dundasChart.Invoke(this.addDataDel);
                return true;
            }
            catch
            {
                // Only failures of Invoke itself, such as a chart with no window handle yet,
                // return false; errors inside AddData are caught there and still give true.
                return false;
            }
        }
        /// <summary>
        /// 在线程内刷新数据
        /// </summary>
        private void AddData()
        {
            try
            {
                // Two passes: first each selected parameter's window is moved and its series
                // emptied, then every row is added back, so each refresh redraws the whole table
                // rather than appending.
                this.dundasChart.SuspendLayout();
                string strObjectID = "";
                string strSeriesname = "";
                MonitorParamEntry monitorParamEntry = null;
                Hashtable perfEntrys = this.monitorParamCollection.PerfEntrys;
                foreach (DictionaryEntry de in perfEntrys)
                {
                    monitorParamEntry = de.Value as MonitorParamEntry;
                    if (!monitorParamEntry.Selected)
                    {
                        continue;
                    }
                    // A parameter or object with no matching area or series is skipped silently,
                    // leaving the others refreshed.
                    try
                    {
                        this.dundasChart.ChartAreas[monitorParamEntry.Name].AxisX.Maximum = dateCurrentTime.ToOADate();
                        this.dundasChart.ChartAreas[monitorParamEntry.Name].AxisX.Minimum = dateCurrentTime.AddMinutes(-4 * nT).ToOADate();
                        foreach (DictionaryEntry de1 in this.monitorParamCollection.SelectedObjList)
                        {
                            strObjectID = de1.Key.ToString();
                            strSeriesname = monitorParamEntry.Name + "&&" + strObjectID;
                            this.dundasChart.Series[strSeriesname].Points.Clear();
                        }
                    }
                    catch
                    {
                    }
                }
                foreach (DataRow dr in this.dtPerfData.Rows)
                {
                    strObjectID = dr["obj_id"].ToString();
                    foreach (DictionaryEntry de in perfEntrys)
                    {
                        // A row whose obj_id has no series for this parameter throws on lookup and
                        // is skipped without affecting the other cells.
                        try
                        {
                            monitorParamEntry = de.Value as MonitorParamEntry;
                            if (!monitorParamEntry.Selected)
                            {
                                continue;
                            }
                            strSeriesname = monitorParamEntry.Name + "&&" + strObjectID;
                            // Null cells are written back into the DataTable as 0, so the caller's
                            // table changes and the point is plotted at zero instead of being left
                            // out.
                            if (dr[de.Key.ToString()] == DBNull.Value)
                            {
                                dr[de.Key.ToString()] = 0;
                            }
                            this.dundasChart.Series[strSeriesname].Points.AddXY(dr[this.strXAxisColumn], dr[de.Key.ToString()]);
                        }
                        catch 
                        {
                        }
                    }
                }
                this.dundasChart.ResumeLayout();
                dundasChart.Invalidate();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());//功能类错误，不需要在界面上另外显示
            }
        }
        /// <summary>
        /// 优化重新大小事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void control_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the chart at the container's top-left and matches its height to the container;
            // width stays as DrawPerfChart set it.
            dundasChart.Location = new System.Drawing.Point(0, 0);
            dundasChart.Height = control.Height;
        }
        /// <summary>
        /// 支持的图表类型 折线图 曲线图 柱状图 区域图
        /// </summary>
        public ViewType viewType
        {
            get
            {
                return dundasViewType;
            }
            set
            {
                // The converted type is applied to existing series at once and used for series
                // made by later draws; an unmapped value shows a warning and its empty string is
                // still passed on.
                dundasViewType = value;
                strDundasChartType = ConvertViewType();
                if (strDundasChartType.Equals(""))
                {
                    ObvarelMessageBox.Show("设置的图表类型不对", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                ChangeViewType();
            }
        }
        /// <summary>
        /// 将数据库中设置的图表类型，转化成Dundas图表的控件常数
        /// </summary>
        /// <returns></returns>
        private string ConvertViewType()
        {
            string strViewType = "";
            // Four ViewType members map to Dundas chart type names; any other value yields an
            // empty string, which the viewType setter reports.
            switch (dundasViewType)
            {
                case ViewType.折线图:
                    strViewType = "Line";
                    break;
                case ViewType.曲线图:
                    strViewType = "Spline";
                    break;
                case ViewType.柱状图:
                    strViewType = "Column";
                    break;
                case ViewType.区域图:
                    strViewType = "Area";
                    break;
                default:
                    strViewType = "";
                    break;
            }
            return strViewType;
        }

        /// <summary>
        /// 改变视图类型
        /// </summary>
        private void ChangeViewType()
        {
            // Only series that already exist are changed here.
            foreach (Series series in dundasChart.Series)
            {
                series.ChartType = strDundasChartType;
            }
        }
        /// <summary>
        /// 初始化Dundas控件
        /// </summary>
        /// <returns></returns>
        private bool InitDundasChart()
        {
            try
            {
                // BeginInit and EndInit bracket the property setup; a failure leaves error text
                // for GetLastError.
                dundasChart.BeginInit();
                dundasChart.BackColor = Color.FromArgb(222, 243, 255);
                dundasChart.BorderSkin.SkinStyle = BorderSkinStyle.None;
                dundasChart.EndInit();
                return true;
            }
            catch
            {
                strLastError = "初始化控件失败";
                return false;
            }
        }

        /// <summary>
        /// 排序监控对象
        /// </summary>
        private bool OrderMonitorEntry(ref string[] strParamNames)
        {
            try
            {
                MonitorParamEntry monitorParamEntry = null;
                foreach (DictionaryEntry de in monitorParamCollection.PerfEntrys)
                {
                    monitorParamEntry = de.Value as MonitorParamEntry;
                    if (!monitorParamEntry.Selected)
                    {
                        continue;
                    }
                    // Each selected key goes to the slot given by its Order; an Order outside the
                    // array throws and is reported as false, and two entries sharing an Order keep
                    // only the one enumerated last.
                    strParamNames[monitorParamEntry.Order] = de.Key.ToString();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
