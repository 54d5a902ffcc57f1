/*
 * Draws scrolling performance charts inside a host container, with one vertically stacked chart
 * area per selected metric and one series per selected object in each area. DrawPerfChart builds
 * the areas, titles and series from a data table. It then seeds a three-point interpolator for
 * each metric from the table's last rows. ReFreshData is then called repeatedly: it appends either
 * a newer database row or a value interpolated nInsertStep seconds ahead, trims the table to a
 * TIME_LEN-minute window and has AddData redraw on the chart's thread. HookDundasElement
 * highlights registered axes under the mouse and reports clicks, which open a detail form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObvarelCommonSupport;

namespace TelvaTor
{
    /// <summary>
    /// Keeps the chart, the table it plots and the per-metric interpolation state between calls.
    /// DrawPerfChart must run before ReFreshData, because ReFreshData reads the interpolators, the
    /// X-axis column name and the series that DrawPerfChart creates. SetContainor must run before
    /// DrawPerfChart.
    /// </summary>
    internal class PerfDynamicView : IMonitorChart
    {
        #region 成员变量
        /// <summary>
        /// Width of the visible time window in minutes. ReFreshData sets the window start to the
        /// newest time minus 60 minutes, and AddData uses both ends as the X-axis bounds.
        /// </summary>
        public const int TIME_LEN = 60;
        public const int TIME_STEP = 5;

        //Dundas图形属性参数变量
        private const int CHART_WIDTH = 160;			//图形宽度
        /// <summary>
        /// Relative height of one chart area. Together with CHART_LABEL_SPACE it gives totalHeight
        /// in DrawPerfChart, which also becomes the chart's pixel height.
        /// </summary>
        private const int CHART_HEIGTH = 300;
        /// <summary>
        /// Besides serving as the gap between areas, this 100 scales the fractions in DrawPerfChart
        /// into percentages of the chart.
        /// </summary>
        private const float CHART_LABEL_SPACE = 100f;	//纵轴标签间距

        //当前图形数据
        private double m_x1;
        /// <summary>
        /// m_ListY1, m_ListY2 and m_ListY3 hold the last three values for each metric key, from
        /// oldest to newest. Each database row accepted by ReFreshData shifts them down by one.
        /// </summary>
        private Hashtable m_ListY1;// 体系数据
        private double m_x2;
        private Hashtable m_ListY2;// 体系数据
        private double m_x3;
        private Hashtable m_ListY3;// 体系数据
        /// <summary>
        /// Holds, for each metric key, the BinaryInsert fitted through those three values. It
        /// supplies the synthesized values between database rows.
        /// </summary>
        private Hashtable m_BinaryInsert;
        /// <summary>
        /// Object id stamped on synthesized rows, taken from the last row of the table given to
        /// DrawPerfChart.
        /// </summary>
        private string m_strObjId;
        private int nMaxCount;
        private int nCurrentT;
        /// <summary>
        /// Set at the end of DrawPerfChart to the first row's start_time.
        /// </summary>
        private DateTime tStart;

        /// <summary>
        /// Seconds between synthesized rows. It is also the spacing assumed between the three
        /// fitted points when a database row arrives.
        /// </summary>
        private double nInsertStep = 15; // s
        private int nGetStep = 4;		 //刷新几次插入一次
        private int nInsertCounter = 0;
        /// <summary>
        /// Counts ReFreshData calls since a database row was last accepted; the query runs only
        /// once this count exceeds nGetStep.
        /// </summary>
        private int nGetCounter = 0;

        private MonitorParamCollection monitorParamCollection;//系统参数集合
        /// <summary>
        /// This is the caller's table itself, not a copy. DrawPerfChart removes all-null metric
        /// columns from it, and ReFreshData adds and trims rows in it.
        /// </summary>
        private DataTable dtPerfData;//图形数据集
        /// <summary>
        /// Query text for the latest data. DrawPerfChart refetches it, and GetUpdatedRow fetches it
        /// while it is empty.
        /// </summary>
        private string strSqlReal;

        /// <summary>
        /// Column read for every point's X value and, for database rows, for the newest time.
        /// </summary>
        private string strXAxisColumn;

        //显示所需属性
        private ViewType m_viewType;//图形显示类型枚举
        /// <summary>
        /// Set through T and read by DrawPerfChart to compute nMaxCount.
        /// </summary>
        private int nT = 0;//统一的时间参数

        private DateTime m_currentTime = DateTime.Now;//当前时间--依赖统一时间变化
        /// <summary>
        /// Time of the newest row, whether real or synthesized. Starting at MinValue lets
        /// GetUpdatedRow accept any row before DrawPerfChart has set it.
        /// </summary>
        private DateTime m_lastTime = DateTime.MinValue;
        /// <summary>
        /// Left edge of the plotted window, TIME_LEN minutes before m_lastTime; ReFreshData sets it
        /// and AddData uses it as the X-axis minimum.
        /// </summary>
        private DateTime m_startTime;
        private DateTime m_insertTime;

        /// <summary>
        /// Chart type name given to each series DrawPerfChart creates; the viewType setter changes
        /// it and applies it to the existing series.
        /// </summary>
        private string strDundasChartType = "Line";//图形类型，转换成图形类型

        /// <summary>
        /// Text returned by GetLastError. It is set when DrawPerfChart rejects the layout or the
        /// ordering, or when chart initialisation fails.
        /// </summary>
        private string strLastError = "";

        /// <summary>
        /// Watches the chart's mouse events; its MouseDown event is forwarded to
        /// hookDundasElement_MouseDown.
        /// </summary>
        private HookDundasElement hookDundasElement;

        #region 实时插入数据


        public delegate void AddDataDelegate();

        /// <summary>
        /// Bound to AddData in the constructor, so that ReFreshData can run it through Invoke on
        /// the thread that owns the chart.
        /// </summary>
        public AddDataDelegate addDataDel;

        private Dundas.Charting.WinControl.Chart dundasChart;//dundas图形显示控件

        #region 用于更新固定值区域的一些属性

        private Font _font = new Font("宋体", (float)9, FontStyle.Regular, GraphicsUnit.Point, (byte)(134));


        #endregion

        #endregion

        /// <summary>
        /// Host that receives the chart, set by SetContainor. DrawPerfChart and ChangeViewType
        /// replace all of its child controls with the chart.
        /// </summary>
        private Control control;//容器控件

        #endregion

        #region 构造函数
        /// <summary>
        /// 性能数据展示
        /// </summary>
        public PerfDynamicView()
        {
            m_strObjId = "";
            m_x1 = 0;
            m_x2 = 0;
            m_x3 = 0;
            m_ListY1 = new Hashtable();
            m_ListY2 = new Hashtable();
            m_ListY3 = new Hashtable();
            m_BinaryInsert = new Hashtable();
            // The chart is created and styled before the hook below attaches its mouse handlers to
            // it.
            dundasChart = new Dundas.Charting.WinControl.Chart();
            InitDundasChart();

            monitorParamCollection = null;

            dtPerfData = null;

            strSqlReal = "";

            strDundasChartType = "Line";
            nT = 0;
            m_currentTime = System.DateTime.Now;
            m_lastTime = System.DateTime.MinValue;
            

            addDataDel = new AddDataDelegate(AddData);

            _font = new Font("宋体", (float)9, FontStyle.Regular, GraphicsUnit.Point, (byte)(134));

            hookDundasElement = new HookDundasElement();
            hookDundasElement.SetDundasChart(dundasChart);
            // Clicks on a registered axis or legend item reach hookDundasElement_MouseDown, which
            // may open a detail form.
            hookDundasElement.MouseDown += new EventHandler(hookDundasElement_MouseDown);
        }

        #region 各种客户端事件响应
        /// <summary>
        /// 响应客户端打开具体性能信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hookDundasElement_MouseDown(object sender, EventArgs e)
        {
            // sender is either the clicked legend item or the tag string of a registered axis. For
            // an axis, the parameter therefore reads
            // ResId=<resid>$$ObjId=...$$ParaName=...$$UserLabel=.... monitorParamCollection must
            // already be set by DrawPerfChart.
            string strParam = "ResId=" + monitorParamCollection.GetResid() + sender.ToString();
            string strMessage = "";
            object oForm = null;
            ClsGeneralInterface.ComponentArray[(int)GeneralComponentID.DeviceLedger].FunGeneralInterface("", 37, strParam, out oForm, out strMessage);
            // Only a returned Form is shown, as a child of the main MDI window; a null or any
            // other result is ignored.
            if (oForm != null)
            {
                if (oForm is Form)
                {
                    (oForm as Form).MdiParent = ObvarelCommonSupport.ClsCommonVar.MainForm;
                    (oForm as Form).Show();
                }
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// 得到实时数据
        /// </summary>
        /// <returns></returns>
        public DataRow GetUpdatedRow()
        {
            // The query text is fetched only when none is cached, so it is read here if
            // DrawPerfChart has not yet run.
            if (strSqlReal.Equals(""))
            {
                monitorParamCollection.GetRealPerfSearchSql(ref strSqlReal);
            }
            DataTable dtTemp = Pub._DBAgent.ExeQuery(strSqlReal);


            DateTime dt = DateTime.MinValue;


            // Returns the first row in result order whose start_time is later than m_lastTime, and
            // moves m_lastTime to it; any later rows in the same result wait for the next call.
            // Because synthesized rows also advance m_lastTime, a database row is taken only if it
            // is newer than the last synthesized time.
            foreach (DataRow dr in dtTemp.Rows)
            {
                dt = Convert.ToDateTime(dr["start_time"]);
                if (DateTime.Compare(dt, m_lastTime) > 0)
                {
                    m_lastTime = dt;
                    return dr;
                }
            }

            // Returns null when the result is empty or holds nothing newer; ReFreshData then
            // synthesizes a row instead.
            return null;
        }

        #region 接口成员
        /// <summary>
        /// Rebuilds the whole chart from dtPerfData for the selected metrics and objects, and
        /// primes the refresh state. It returns false, with strLastError set, on a layout or
        /// ordering problem. Any exception, including one from a container that was never set,
        /// leads to the catch block and a false return.
        /// </summary>
        public bool DrawPerfChart(DataTable dtPerfData, MonitorParamCollection monitorParamCollection, string strXAxisColumn)
        {
            try
            {
                strSqlReal = "";
                monitorParamCollection.GetRealPerfSearchSql(ref strSqlReal);

                // Suspending both layouts batches the many area and series changes; every return
                // path resumes them.
                control.SuspendLayout();
                dundasChart.SuspendLayout();

                this.strXAxisColumn = strXAxisColumn;
                this.monitorParamCollection = monitorParamCollection;
                this.dtPerfData = dtPerfData;

                // Example: T = 2 gives 2 * 60 / 15 = 8.
                nMaxCount = Convert.ToInt32(nT * TIME_LEN / nInsertStep);

                int nChartFieldCount = 0;
                MonitorParamEntry monitorEntry = null;

                // Counts the selected metrics, which sets how many chart areas share the height.
                foreach (object objTemp in this.monitorParamCollection.PerfEntrys)
                {
                    DictionaryEntry entryPro = (DictionaryEntry)objTemp;
                    monitorEntry = entryPro.Value as MonitorParamEntry;
                    if (monitorEntry.Selected == false)
                        continue;
                    nChartFieldCount++;
                }

                // Example with two selected metrics: totalHeight = 2 * 300 + 3 * 100 = 900. The
                // gap is then 100 / 900 * 100 = 11.11 percent of the chart, and each area is 300 /
                // 900 * 100 = 33.33 percent.
                float totalHeight = nChartFieldCount * CHART_HEIGTH + (nChartFieldCount + 1) * CHART_LABEL_SPACE;

                float fChartFieldLabelYSpace = Convert.ToSingle(CHART_LABEL_SPACE / totalHeight * CHART_LABEL_SPACE);

                float fChartFieldHeight = Convert.ToSingle(CHART_HEIGTH / totalHeight * CHART_LABEL_SPACE);

                float fDefChartFieldWidth = 90f;

                if (fDefChartFieldWidth < 0 || fChartFieldHeight < 0)
                {
                    strLastError = "控件宽度为负值";
                    dundasChart.ResumeLayout();
                    control.ResumeLayout();
                    return false;
                }


                #region 清除数据集C列 或 监控指标集 中的非数值数据
                // A selected metric whose column is null in every row is dropped from the table.
                // The names are gathered here and removed from PerfEntrys after the loop, because
                // a Hashtable cannot change while it is being enumerated. With an empty table,
                // both the null count and the row count are 0, so every selected column is
                // dropped.
                ArrayList arrTemp = new ArrayList();
                int nTotalRowsCount = this.dtPerfData.Rows.Count;
                foreach (object objTemp in this.monitorParamCollection.PerfEntrys)
                {
                    DictionaryEntry entryPro = (DictionaryEntry)objTemp;
                    monitorEntry = entryPro.Value as MonitorParamEntry;
                    if (monitorEntry.Selected == false)
                        continue;


                    // The filter uses monitorEntry.Name as the column name, while later steps read
                    // columns by the entry's key, so the two are expected to match.
                    if (nTotalRowsCount.Equals(this.dtPerfData.Select(monitorEntry.Name + " IS NULL").Length))
                    {
                        this.dtPerfData.Columns.Remove(monitorEntry.Name);
                        arrTemp.Add(monitorEntry.Name);
                    }
                }

                for (int i = 0; i < arrTemp.Count; i++)
                {
                    string strColumnName = arrTemp[i].ToString();
                    if (this.monitorParamCollection.PerfEntrys.ContainsKey(strColumnName))
                    {
                        // Orders above the removed one drop by one so that no gap is left. For
                        // example, with orders 1, 2 and 3, removing 2 turns 3 into 2.
                        int nOrder = ((MonitorParamEntry)this.monitorParamCollection.PerfEntrys[strColumnName]).Order;
                        foreach (object objTemp in this.monitorParamCollection.PerfEntrys)
                        {
                            DictionaryEntry entryPro = (DictionaryEntry)objTemp;
                            monitorEntry = entryPro.Value as MonitorParamEntry;
                            if (monitorEntry.Selected == false)
                                continue;
                            if (monitorEntry.Order > nOrder)
                            {
                                monitorEntry.Order--;
                            }
                        }
                        this.monitorParamCollection.PerfEntrys.Remove(strColumnName);
                    }
                }

                #endregion


                #region 1 设置图形的区域数量--图形绘制区数量由图形编码区数确定
                string strObjId = "";
                string strChartFieldCode = "";
                // Clearing all areas, series, legends and titles makes each call rebuild the chart
                // from scratch.
                dundasChart.ChartAreas.Clear();
                dundasChart.Series.Clear();
                dundasChart.Legends.Clear();
                dundasChart.Titles.Clear();
                #endregion

                int nChartFieldCounter = 0;

                #region 监控指标排序
                // The array is sized by the entry count after removals. OrderMonitorEntry places
                // each selected key at its Order index and leaves null slots, which the loop below
                // skips.
                string[] strParamNames = new string[this.monitorParamCollection.PerfEntrys.Count];
                if (OrderMonitorEntry(ref strParamNames) == false)
                {
                    strLastError = "监控字段排序出现错误";
                    dundasChart.ResumeLayout();
                    control.ResumeLayout();
                    return false;
                }
                #endregion

                #region 根据监控指标排序 --- 图形排序
                strChartFieldCode = "";
                strObjId = "";
                // AxisList is rebuilt together with the areas, so the hook holds only the axes of
                // the areas about to be created.
                hookDundasElement.AxisList.Clear();


                for (int i = 0; i < strParamNames.Length; i++)
                {
                    if (strParamNames[i] == null)
                        continue;
                    monitorEntry = this.monitorParamCollection.PerfEntrys[strParamNames[i]] as MonitorParamEntry;
                    if (monitorEntry.Selected == false)
                        continue;
                    strChartFieldCode = monitorEntry.Name;


                    #region 设置效果
                    // The area, its title and the series prefix all use the metric name, and
                    // AddData and ReFreshData look them up by it.
                    dundasChart.ChartAreas.Add(strChartFieldCode);//添加一个图形绘制区
                    dundasChart.ChartAreas[strChartFieldCode].AlignOrientation = Dundas.Charting.WinControl.AreaAlignOrientation.Vertical;
                    dundasChart.ChartAreas[strChartFieldCode].AxisY.MajorGrid.Enabled = true;
                    dundasChart.ChartAreas[strChartFieldCode].AxisX.MajorGrid.Enabled = true;
                    dundasChart.ChartAreas[strChartFieldCode].BackColor = Color.FromArgb(239, 239, 239);
                    dundasChart.ChartAreas[strChartFieldCode].AxisX.Margin = false;
                    dundasChart.ChartAreas[strChartFieldCode].AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
                    dundasChart.ChartAreas[strChartFieldCode].AxisY.MajorGrid.LineColor = Color.LightGray;
                    dundasChart.ChartAreas[strChartFieldCode].AxisY.Minimum = 0;
                    dundasChart.ChartAreas[strChartFieldCode].AxisX.TitleAlignment = StringAlignment.Far;
                    dundasChart.ChartAreas[strChartFieldCode].AxisX.MajorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dot;
                    dundasChart.ChartAreas[strChartFieldCode].AxisY.MajorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dot;
                    dundasChart.ChartAreas[strChartFieldCode].AxisX.MajorGrid.LineWidth = 1;

                    // Positions are percentages of the chart. In the two-metric example, area 0
                    // sits at Y = 11.11 and area 1 at Y = 33.33 + 2 * 11.11 = 55.56, each 33.33
                    // high and 90 wide, leaving a gap above every area and below the last one.
                    dundasChart.ChartAreas[strChartFieldCode].Position.X = 2;
                    dundasChart.ChartAreas[strChartFieldCode].Position.Y = nChartFieldCounter * fChartFieldHeight + (nChartFieldCounter + 1) * fChartFieldLabelYSpace;//设置占用的父绘图块比例和位置--相父控件的偏移量
                    dundasChart.ChartAreas[strChartFieldCode].Position.Width = fDefChartFieldWidth;
                    dundasChart.ChartAreas[strChartFieldCode].Position.Height = fChartFieldHeight;

                    // The inner plot starts 20 percent into the area, which leaves the left side
                    // for the Y-axis title and labels.
                    dundasChart.ChartAreas[strChartFieldCode].InnerPlotPosition.X = 20;
                    dundasChart.ChartAreas[strChartFieldCode].InnerPlotPosition.Width = 80;
                    dundasChart.ChartAreas[strChartFieldCode].InnerPlotPosition.Height = 80;
                    dundasChart.ChartAreas[strChartFieldCode].AxisX.LabelsAutoFitStyle = Dundas.Charting.WinControl.LabelsAutoFitStyle.LabelsAngleStep90;
                    dundasChart.ChartAreas[strChartFieldCode].AxisX.LabelStyle.Format = "g";
                    dundasChart.ChartAreas[strChartFieldCode].AxisX.MajorTickMark.Style = Dundas.Charting.WinControl.TickMarkStyle.None;
                    dundasChart.ChartAreas[strChartFieldCode].AxisY.Title = monitorEntry.Caption + "["+monitorEntry.Unit+"]";




                    // Gridlines and labels are placed every 5 minutes with a 5-minute offset; the
                    // X values are times, as the tooltip format below also expects.
                    dundasChart.ChartAreas[strChartFieldCode].AxisX.Interval = 5;
                    dundasChart.ChartAreas[strChartFieldCode].AxisX.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Minutes;
                    dundasChart.ChartAreas[strChartFieldCode].AxisX.IntervalOffset = 5;
                    dundasChart.ChartAreas[strChartFieldCode].AxisX.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Minutes;

                    #endregion

                    #region 设置显示标签区
                    // Adds one title per area, named like the area; AddData writes the metric's
                    // newest value into it on every refresh. The title sits at the area's Y
                    // position but starts at X = 90, beside the plot.
                    dundasChart.Titles.Add("").Name = strChartFieldCode;
                    dundasChart.Titles[strChartFieldCode].Docking = Dundas.Charting.WinControl.Docking.Top;
                    dundasChart.Titles[strChartFieldCode].Position.X = fDefChartFieldWidth;//--标签区没有偏移量
                    dundasChart.Titles[strChartFieldCode].Position.Y = nChartFieldCounter * fChartFieldHeight + (nChartFieldCounter + 1) * fChartFieldLabelYSpace;
                    #endregion

                    #region  2 为该绘制区设置绘图线条 => 设置图形区数据集
                    int nCounter = 0;
                    // Adds one series per selected object, named metric&&objectId. Colour follows
                    // the object's position in SelectedObjList, so an object keeps the same colour
                    // in every area.
                    foreach (DictionaryEntry e in this.monitorParamCollection.SelectedObjList)
                    {
                        strObjId = e.Key.ToString();
                        string strTemp = strChartFieldCode + "&&" + strObjId;

                        #region 设置图形线条属性
                        dundasChart.Series.Add(strTemp);
                        dundasChart.Series[strTemp].ChartArea = strChartFieldCode;
                        dundasChart.Series[strTemp].ChartType = strDundasChartType;
                        dundasChart.Series[strTemp].Color = ChartColor.ChartColorList[nCounter];
                        dundasChart.Series[strTemp].BorderColor = ChartColor.ChartColorList[nCounter];
                        dundasChart.Series[strTemp].ToolTip = "#VALX{yyyy-MM-dd HH:mm}\r\n#VALY";
                        // Each object adds an entry for the same Y axis. One click on that axis
                        // therefore raises the hook's MouseDown once per object, each time with
                        // that object's tag.
                        string strTag = string.Format("$$ObjId={0}$$ParaName={1}$$UserLabel={2}", strObjId, strChartFieldCode, monitorEntry.Caption);
                        DundasAxisEntry axisEntry = new DundasAxisEntry(dundasChart.ChartAreas[strChartFieldCode].AxisY, strTag);
                        hookDundasElement.AxisList.Add(axisEntry);
                        #endregion

                        nCounter++;
                    }
                    #endregion

                    nChartFieldCounter++;

                } //循环监控字段集合					                            

                #region  3 根据绘图区绘制集合添加图形线条
                // Each row feeds the series of its own object for every selected metric, so the
                // row's obj_id is expected to name a series created above.
                foreach (DataRow dr in this.dtPerfData.Rows)
                {
                    strObjId = dr["obj_id"].ToString();

                    foreach (object objTemp in this.monitorParamCollection.PerfEntrys)
                    {
                        DictionaryEntry entryPro = (DictionaryEntry)objTemp;
                        monitorEntry = entryPro.Value as MonitorParamEntry;
                        if (monitorEntry.Selected == false)
                            continue;
                        string strTemp1 = monitorEntry.Name + "&&" + strObjId;
                        dundasChart.Series[strTemp1].Points.AddXY(dr[this.strXAxisColumn], new object[] { dr[entryPro.Key.ToString()] });
                    }
                }
                #endregion


                #region 4 设置图形绘制区的布局关系(对齐关系)
                // Interpolation takes the last three rows; with fewer, the first row stands in for
                // the missing ones (BinaryInsert then holds the last value).
                if (this.dtPerfData.Rows.Count > 0)
                {
                    // The last row fixes m_lastTime, the object id used for synthesized rows, and
                    // the third interpolation point.
                    m_lastTime = Convert.ToDateTime(this.dtPerfData.Rows[this.dtPerfData.Rows.Count - 1]["start_time"]);
                    m_insertTime = m_lastTime;
                    m_strObjId = this.dtPerfData.Rows[this.dtPerfData.Rows.Count - 1]["obj_id"].ToString();

                    int nRowCount = this.dtPerfData.Rows.Count;

                    m_ListY1.Clear();
                    m_ListY2.Clear();
                    m_ListY3.Clear();
                    m_BinaryInsert.Clear();

                    foreach (object objTemp in this.monitorParamCollection.PerfEntrys)
                    {
                        DictionaryEntry entryPro = (DictionaryEntry)objTemp;
                        monitorEntry = entryPro.Value as MonitorParamEntry;
                        if (monitorEntry.Selected == false)
                            continue;


                        BinaryInsert binInsert = new BinaryInsert();

                        // Example with rows r0 to r4: the fit uses r2, r3 and r4. With two rows it
                        // uses r0, r0 and r1; with one row it uses r0 three times.
                        double val1 = Convert.ToDouble(dtPerfData.Rows[Math.Max(nRowCount - 3, 0)][entryPro.Key.ToString()]);
                        double x1 = Convert.ToDateTime(dtPerfData.Rows[Math.Max(nRowCount - 3, 0)][this.strXAxisColumn]).ToOADate();
                        m_ListY1.Add(entryPro.Key, val1);


                        double val2 = Convert.ToDouble(dtPerfData.Rows[Math.Max(nRowCount - 2, 0)][entryPro.Key.ToString()]);
                        double x2 = Convert.ToDateTime(dtPerfData.Rows[Math.Max(nRowCount - 2, 0)][this.strXAxisColumn]).ToOADate();
                        m_ListY2.Add(entryPro.Key, val2);

                        double val3 = Convert.ToDouble(dtPerfData.Rows[nRowCount - 1][entryPro.Key.ToString()]);
                        double x3 = Convert.ToDateTime(dtPerfData.Rows[nRowCount - 1][this.strXAxisColumn]).ToOADate();
                        m_ListY3.Add(entryPro.Key, val3);

                        // X values are OLE Automation dates, that is, days as a double, which is
                        // the same scale ReFreshData passes to GetValue.
                        binInsert.SetValues(x1, val1, x2,val2, x3, val3);

                        m_BinaryInsert.Add(entryPro.Key, binInsert);
                    }
                    // The interval is set on the class itself, so every BinaryInsert instance
                    // shares it.
                    BinaryInsert.nT = nInsertStep;
                }
                #endregion

                #region
                MonitorParamEntry firstEntry = null;
                // Runs when the ordering array has more than one slot. Each pass points every
                // selected area at the current entry, so after the loop all areas align with the
                // last selected entry in order.
                if (strParamNames.Length > 1)
                {
                    for (int i = 0; i < strParamNames.Length; i++)
                    {
                        if (strParamNames[i] == null)
                            continue;
                        firstEntry = this.monitorParamCollection.PerfEntrys[strParamNames[i]] as MonitorParamEntry;
                        if (firstEntry.Selected == false)
                            continue;
                        foreach (object objTemp in this.monitorParamCollection.PerfEntrys)
                        {
                            DictionaryEntry entryPro = (DictionaryEntry)objTemp;
                            monitorEntry = entryPro.Value as MonitorParamEntry;
                            if (monitorEntry.Selected == false)
                                continue;
                            dundasChart.ChartAreas[monitorEntry.Name].AlignWithChartArea = firstEntry.Name;
                            dundasChart.ChartAreas[monitorEntry.Name].AlignType = Dundas.Charting.WinControl.AreaAlignType.All;
                        }
                    }
                }

                #endregion
                #endregion


                #region 图形界面刷新

                // The chart replaces whatever the container held. Its height is totalHeight in
                // pixels, 900 in the two-metric example, and a Panel host scrolls when the chart
                // is taller than the panel.
                control.Controls.Clear();
                control.Controls.Add(dundasChart);
                dundasChart.Location = new System.Drawing.Point(0, 0);
                dundasChart.Height = Convert.ToInt32(totalHeight);
                dundasChart.Dock = DockStyle.Top;
                System.Windows.Forms.Panel panel = control as System.Windows.Forms.Panel;
                if (panel != null)
                {
                    panel.AutoScroll = true;
                }

                dundasChart.BringToFront();
                dundasChart.Show();
                dundasChart.ResumeLayout();
                dundasChart.Invalidate();
                control.ResumeLayout();
                #endregion

                // Runs after the axes have titles, because it copies each registered axis title
                // into that axis's tooltip.
                hookDundasElement.SetToolTip();

                // Throws on an empty table, so an empty table ends in the catch block and a false
                // return.
                tStart = Convert.ToDateTime(this.dtPerfData.Rows[0]["start_time"]);

                return true;
            }
            catch (Exception ex)
            {
                // Layout is resumed here as well; control is null when SetContainor was never
                // called.
                System.Diagnostics.Debug.WriteLine(ex.ToString());
                dundasChart.ResumeLayout();
                if (control != null)
                {
                    control.ResumeLayout();
                }
                return false;
            }

        }

        /// <summary>
        /// Adds one row per call and redraws. The parameters replace the stored table and
        /// collection, while the chart, series and interpolators from DrawPerfChart are reused.
        /// Returns false when anything throws, including a failure inside AddData.
        /// </summary>
        public bool ReFreshData(DataTable dtPerfData, MonitorParamCollection monitorParamCollection)
        {
            try
            {
                this.dtPerfData = dtPerfData;

                DataRow drUp = null;
                nGetCounter++;
                // With nGetStep = 4, calls one to four synthesize rows and the fifth call queries
                // the database. The counter resets only when a newer row is found, so after a miss
                // every call queries until a row arrives.
                if (nGetCounter > nGetStep)
                {
                    drUp = GetUpdatedRow();
                    if (drUp != null)
                    {
                        nGetCounter = 0;
                    }
                }

                DataRow drSave = this.dtPerfData.NewRow();

                if (drUp == null)
                { 
                    // Synthesized path: the time moves on by 15 seconds and each selected metric
                    // gets its fitted value at that time. For example, a last time of 10:00:00
                    // gives a row at 10:00:15.
                    m_lastTime = m_lastTime.AddSeconds(nInsertStep);
                    double x = m_lastTime.ToOADate();

                    MonitorParamEntry monitorEntry = null;
                    foreach (object objTemp in this.monitorParamCollection.PerfEntrys)
                    {
                        DictionaryEntry entryPro = (DictionaryEntry)objTemp;
                        monitorEntry = entryPro.Value as MonitorParamEntry;
                        if (monitorEntry.Selected == false)
                            continue;

                        // Reads the interpolator by metric key. A selected metric that
                        // DrawPerfChart did not prime has no interpolator, which makes the call
                        // throw and return false.
                        BinaryInsert binInsert = m_BinaryInsert[entryPro.Key] as BinaryInsert;
                        drSave[entryPro.Key.ToString()] = binInsert.GetValue(x);
                    }

                    // Only the metrics, the X-axis column and obj_id are set. start_time, which
                    // GetUpdatedRow and the trimming step below read, is filled only when it is
                    // the X-axis column.
                    drSave[this.strXAxisColumn] = m_lastTime;
                    drSave["obj_id"] = m_strObjId;

                }
                else
                {
                    // Database path: the row is copied column by column by name, so the query
                    // result needs every column the table has.
                    m_lastTime = Convert.ToDateTime(drUp[this.strXAxisColumn]);

                    foreach (DataColumn dc in this.dtPerfData.Columns)
                    {
                        drSave[dc.ColumnName] = drUp[dc.ColumnName];
                    }

                    MonitorParamEntry monitorEntry = null;
                    foreach (object objTemp in this.monitorParamCollection.PerfEntrys)
                    {
                        DictionaryEntry entryPro = (DictionaryEntry)objTemp;
                        monitorEntry = entryPro.Value as MonitorParamEntry;
                        if (monitorEntry.Selected == false)
                            continue;

                        // The three stored values shift down, dropping the oldest. The fit is then
                        // redone through them at the new time and at 15 and 30 seconds before it,
                        // whatever the actual gaps between rows were. Example: values 4, 6 and 8
                        // with a new value of 10 become 6, 8 and 10 at t-30s, t-15s and t.
                        m_ListY1[entryPro.Key] = m_ListY2[entryPro.Key];
                        m_ListY2[entryPro.Key] = m_ListY3[entryPro.Key];
                        m_ListY3[entryPro.Key] = drUp[entryPro.Key.ToString()];

                        BinaryInsert binInsert = m_BinaryInsert[entryPro.Key] as BinaryInsert;
                        binInsert.SetValues(
                             m_lastTime.AddSeconds(-2 * nInsertStep).ToOADate(), Convert.ToDouble(m_ListY1[entryPro.Key]),
                             m_lastTime.AddSeconds(-1 * nInsertStep).ToOADate(), Convert.ToDouble(m_ListY2[entryPro.Key]),
                             m_lastTime.ToOADate(), Convert.ToDouble(m_ListY3[entryPro.Key])
                             );
                    }
                }
                this.dtPerfData.Rows.Add(drSave);

                // Example: a newest time of 10:00 sets the window start to 09:00, and if row 1 is
                // at or before 09:00, row 0 is removed. At most one row is dropped per call, and
                // nothing is removed while the table has two rows or fewer.
                m_startTime = m_lastTime.AddMinutes(-1 * TIME_LEN);
                if (this.dtPerfData.Rows.Count > 2)
                {
                    DateTime dt = Convert.ToDateTime(this.dtPerfData.Rows[1]["start_time"]);
                    if (m_startTime >= dt)
                    {
                        this.dtPerfData.Rows.RemoveAt(0);
                    }
                }

                // Marks the added row as unchanged, so the table carries no pending row states.
                this.dtPerfData.AcceptChanges();

                // The incoming collection is stored only now, after the row was built with the
                // previous one, so it first takes effect in the redraw.
                this.monitorParamCollection = monitorParamCollection;
                // Invoke runs AddData synchronously on the thread that created the chart, so this
                // method can be called from another thread; the chart's window handle must already
                // exist.
                dundasChart.Invoke(addDataDel);

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 其他接口函数
        /// <summary>
        /// 设置父控件
        /// </summary>
        /// <param name="control"></param>
        public void SetContainor(Control control)
        {
            this.control = control;
        }


        public ViewType viewType
        {
            get
            {
                return m_viewType;
            }

            set
            {
                // An unmapped value gives an empty type string. A warning box is shown, and
                // ChangeViewType still applies that string to the series.
                m_viewType = value;
                strDundasChartType = ConvertViewType();
                if (strDundasChartType.Equals(""))
                {
                    ObvarelCommonSupport.ObvarelMessageBox.Show("设置的图表类型不对", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                ChangeViewType();
            }
        }

        public int T
        {
            get
            {
                return nT;
            }
            set
            {
                nT = value;
            }
        }

        public DateTime currentTime
        {
            set
            {
                m_currentTime = value;
            }
        }


        #endregion

        #region 图形类型改变
        /// <summary>
        /// Maps the three supported view types to the chart type names Line, Column and Area; any
        /// other value gives an empty string.
        /// </summary>
        private String ConvertViewType()
        {
            String strType = "";

            switch (m_viewType)
            {

                case ViewType.折线图:
                    {
                        strType = "Line";
                        break;
                    }
                case ViewType.柱状图:
                    {
                        strType = "Column";
                        break;
                    }

                case ViewType.区域图:
                    {
                        strType = "Area";
                        break;
                    }

                default:
                    {
                        strType = "";
                        break;
                    }
            }

            return strType;
        }

        private void ChangeViewType()
        {
            // Before SetContainor, only the stored type string changes, and DrawPerfChart applies
            // it to the new series later.
            if (this.control == null)
                return;

            // Re-adding the chart removes any other controls from the container.
            control.Controls.Clear();
            control.Controls.Add(dundasChart);
            dundasChart.Location = new System.Drawing.Point(0, 0);

            foreach (Dundas.Charting.WinControl.Series s in this.dundasChart.Series)
            {
                s.ChartType = strDundasChartType;
            }
        }
        #endregion

        #region 按字段顺序排列监控指标并返回结果集
        /// <summary>
        /// 根据监控指标显示顺序字段排序指标 已选指标顺序从1开始 ，为0的表示未定义 排除掉
        /// </summary>
        /// <returns></returns>
        private bool OrderMonitorEntry(ref string[] strParamNames)
        {
            try
            {
                MonitorParamEntry monitor = null;
                // Each selected key goes into the slot given by its Order. Example: three entries
                // with A at Order 1 and B at Order 2 give [null, A, B]. A repeated Order keeps the
                // key enumerated last, and an Order outside the array makes the indexer throw,
                // giving false.
                foreach (DictionaryEntry entryPro in monitorParamCollection.PerfEntrys)
                {
                    monitor = entryPro.Value as MonitorParamEntry;
                    if (monitor.Selected == false)
                        continue;
                    strParamNames[monitor.Order] = entryPro.Key.ToString();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 错误代码处理函数
        /// <summary>
        /// 返回最后一条错误信息
        /// </summary>
        /// <returns></returns>
        public string GetLastError()
        {
            return strLastError;
        }
        #endregion

        #region 实时添加数据
        /// <summary>
        /// Runs on the UI thread through addDataDel. It moves both axis bounds to the current
        /// window, clears every series, writes each metric's latest value into its title, and
        /// reloads all points from dtPerfData. Exceptions are logged and passed on, so ReFreshData
        /// returns false.
        /// </summary>
        private void AddData()
        {
            try
            {
                dundasChart.SuspendLayout();
                string strObjId = "";
                string strChartFieldCode = "";
                MonitorParamEntry monitorEntry = null;
                Hashtable hTableFieldEntrys = monitorParamCollection.PerfEntrys;
                // The last row is the one ReFreshData has just added, so the titles show the
                // newest values.
                DataRow drFresh = dtPerfData.Rows[dtPerfData.Rows.Count - 1];
                //遍历监控参数指标集合
                foreach (object objTemp in hTableFieldEntrys)
                {
                    DictionaryEntry entryPro = (DictionaryEntry)objTemp;
                    monitorEntry = entryPro.Value as MonitorParamEntry;
                    if (monitorEntry.Selected == false)
                        continue;

                    #region 更新时间流逝 更新固定值区域
                    // Both bounds were set by ReFreshData before it invoked this method, so the
                    // axis spans exactly TIME_LEN minutes.
                    dundasChart.ChartAreas[monitorEntry.Name].AxisX.Maximum = m_lastTime.ToOADate();
                    dundasChart.ChartAreas[monitorEntry.Name].AxisX.Minimum = m_startTime.ToOADate();
                    #endregion

                    foreach (DictionaryEntry e in monitorParamCollection.SelectedObjList)
                    {
                        strObjId = e.Key.ToString();
                        strChartFieldCode = monitorEntry.Name + "&&" + strObjId;
                        // Every series is emptied and refilled from the whole table, so points
                        // from trimmed rows disappear. The title line below shows the newest value
                        // with four decimals, for example 12.5 as 12.5000.
                        dundasChart.Series[strChartFieldCode].Points.Clear();
                        //改变标签的值


                        dundasChart.Titles[entryPro.Key.ToString()].Text = Convert.ToDouble(drFresh[entryPro.Key.ToString()]).ToString("f4");
                    }
                }

                foreach (DataRow dr in dtPerfData.Rows)
                {
                    strObjId = dr["obj_id"].ToString();

                    foreach (object objTemp in monitorParamCollection.PerfEntrys)
                    {
                        DictionaryEntry entryPro = (DictionaryEntry)objTemp;
                        monitorEntry = entryPro.Value as MonitorParamEntry;
                        if (monitorEntry.Selected == false)
                            continue;
                        string strTempName = monitorEntry.Name + "&&" + strObjId;
                        dundasChart.Series[strTempName].Points.AddXY(dr[strXAxisColumn], new object[] { dr[entryPro.Key.ToString()] });
                    }
                }
                dundasChart.ResumeLayout();
                dundasChart.Invalidate();
            }
            catch (Exception ex)
            { 
                // Layout is resumed before rethrowing, so the chart is not left suspended when the
                // exception travels back through Invoke.
                dundasChart.ResumeLayout();
                Console.WriteLine(ex.ToString());
                throw;
            }
        }
        #endregion

        #region 图形初始化操作
        private bool InitDundasChart()
        {
            try
            {
                // BeginInit and EndInit bracket the property changes. A failure only records the
                // error text, and the constructor does not check the result.
                this.dundasChart.BeginInit();
                dundasChart.BackColor = System.Drawing.Color.FromArgb(222, 243, 255);
                dundasChart.BorderSkin.SkinStyle = Dundas.Charting.WinControl.BorderSkinStyle.None;			
                this.dundasChart.EndInit();
                return true;
            }
            catch
            {
                strLastError = "初始化控件失败";
                return false;
            }
        }
        #endregion
    }

    #region HookDundasElement
    /// <summary>
    /// Adds hover highlighting and click reporting to a chart for the axes in AxisList and the
    /// legend items in LegendItemList. Callers fill those lists, and SetDundasChart attaches the
    /// mouse handlers.
    /// </summary>
    public class HookDundasElement
    {
        private Dundas.Charting.WinControl.Chart m_dundasChart;

        private List<Dundas.Charting.WinControl.LegendItem> m_legendItemList;
        private List<DundasAxisEntry> m_axisList;
        /// <summary>
        /// Raised with sender set either to the clicked legend item or to the tag string of each
        /// matching registered axis; the event arguments are always empty.
        /// </summary>
        public event EventHandler MouseDown;

        public List<Dundas.Charting.WinControl.LegendItem> LegendItemList
        {
            get
            {
                return m_legendItemList;
            }
            set
            {
                m_legendItemList = value;
            }
        }
        public List<DundasAxisEntry> AxisList
        {
            get
            {
                return m_axisList;
            }
            set
            {
                m_axisList = value;
            }
        }


        public HookDundasElement()
        {
            m_dundasChart = null;
            m_legendItemList = new List<Dundas.Charting.WinControl.LegendItem>();
            m_axisList = new List<DundasAxisEntry>();
        }

        public void SetDundasChart(Dundas.Charting.WinControl.Chart dundasChart)
        {
            // Each call adds another pair of handlers, so calling it twice for the same chart
            // doubles every event.
            m_dundasChart = dundasChart;
            m_dundasChart.MouseDown += new MouseEventHandler(m_dundasChart_MouseDown);
            m_dundasChart.MouseMove += new MouseEventHandler(m_dundasChart_MouseMove);
        }

        /// <summary>
        /// Copies titles and names into tooltips, so it must run after the axes have their titles,
        /// and again if those titles change.
        /// </summary>
        public void SetToolTip()
        {
            foreach (DundasAxisEntry entry in m_axisList)
            {
                entry.Axis.ToolTip = entry.Axis.Title;
            }
            foreach (Dundas.Charting.WinControl.LegendItem item in m_legendItemList)
            {
                item.ToolTip = item.Name;
            }
        }


        /// <summary>
        /// Clears the highlight from every registered legend item; MouseMove calls it before
        /// highlighting the item under the cursor.
        /// </summary>
        private void ReSetLegendItemStyle()
        {
            foreach (Dundas.Charting.WinControl.LegendItem item in m_legendItemList)
            {
                item.Separator = Dundas.Charting.WinControl.LegendSeparatorType.None;
                item.SeparatorColor = Color.Black;
            }
        }


        private void SetSelLegendItemStyle(Dundas.Charting.WinControl.LegendItem selLegendItem)
        {
            
            selLegendItem.Separator = Dundas.Charting.WinControl.LegendSeparatorType.Line;
            selLegendItem.SeparatorColor = Color.Blue;
        }

        private bool IsLegendItemHooked(Dundas.Charting.WinControl.LegendItem selLegendItem)
        {
            bool result = false;
            foreach (Dundas.Charting.WinControl.LegendItem item in m_legendItemList)
            {
                if (item.Equals(selLegendItem))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }



        /// <summary>
        /// Restores regular black titles on every registered axis, creating a new font for each
        /// axis on every call.
        /// </summary>
        private void ReSetAxisStyle()
        {
            foreach (DundasAxisEntry entry in m_axisList)
            {
                entry.Axis.TitleFont = new Font("宋体", (float)9, FontStyle.Regular);
                entry.Axis.TitleColor = Color.Black;
            }
        }
        /// <summary>
        /// An underlined blue title marks the axis under the cursor as clickable.
        /// </summary>
        private void SetSelAxisStyle(Dundas.Charting.WinControl.Axis selAxis)
        {
            selAxis.TitleFont = new Font("宋体", (float)9, FontStyle.Underline);
            selAxis.TitleColor = Color.Blue;
            selAxis.ToolTip = selAxis.Title;
        }

        /// <summary>
        /// Compares the given axis with each registered axis using Equals. Several entries may
        /// share one axis, and the first match returns true.
        /// </summary>
        private bool IsAxisHooked(Dundas.Charting.WinControl.Axis selAxis)
        {
            bool result = false;
            foreach (DundasAxisEntry entry in m_axisList)
            {
                if (entry.Axis.Equals(selAxis))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        private void m_dundasChart_MouseDown(object sender, MouseEventArgs e)
        {
            // Skips the hit test entirely when nothing is subscribed.
            if (MouseDown == null)
                return;

            Dundas.Charting.WinControl.HitTestResult hit = m_dundasChart.HitTest(e.X, e.Y);
            if (hit != null)
            {
                if (hit.Object != null)
                {
                    if (hit.Object is Dundas.Charting.WinControl.LegendItem)
                    {
                        MouseDown((hit.Object as Dundas.Charting.WinControl.LegendItem), EventArgs.Empty);
                    }
                    else if (hit.Object is Dundas.Charting.WinControl.Axis)
                    {
                        Dundas.Charting.WinControl.Axis axis = hit.Object as Dundas.Charting.WinControl.Axis;
                        // There is no break, so every entry on this axis raises the event; the
                        // per-object entries from DrawPerfChart each fire once.
                        foreach (DundasAxisEntry entry in m_axisList)
                        {
                            if(entry.Axis.Equals(axis))
                            {
                                MouseDown(entry.Tag, EventArgs.Empty);
                            }
                        }
                    }
                }
            }
        }
        private void m_dundasChart_MouseMove(object sender, MouseEventArgs e)
        {
            
            Dundas.Charting.WinControl.HitTestResult hit = m_dundasChart.HitTest(e.X, e.Y);
            // Any hit first clears every highlight, then highlights the hovered element only if it
            // is registered.
            if (hit != null && hit.Object != null)
            {
                ReSetLegendItemStyle();
                ReSetAxisStyle();
                if (hit.Object is Dundas.Charting.WinControl.LegendItem)
                {
                    Dundas.Charting.WinControl.LegendItem item = ((Dundas.Charting.WinControl.LegendItem)hit.Object);
                    // An unregistered legend item or axis leaves the cursor as it was.
                    if (IsLegendItemHooked(item))
                    {
                        SetSelLegendItemStyle(item);
                        this.m_dundasChart.Cursor = Cursors.Hand;
                    }
                    
                }
                else if (hit.Object is Dundas.Charting.WinControl.Axis)
                {

                    Dundas.Charting.WinControl.Axis axis = ((Dundas.Charting.WinControl.Axis)hit.Object);
                    if (IsAxisHooked(axis))
                    {
                        SetSelAxisStyle(axis);
                        this.m_dundasChart.Cursor = Cursors.Hand;
                    }
                        
                }
                else
                {
                    this.m_dundasChart.Cursor = Cursors.Arrow;
                }

            }
            else
            {
                ReSetLegendItemStyle();
                ReSetAxisStyle();
                this.m_dundasChart.Cursor = Cursors.Arrow;
            }
            
        }
    }

    #endregion

    #region DundasAxisEntry

    /// <summary>
    /// Pairs an axis with the tag string that HookDundasElement passes as sender when that axis is
    /// clicked. The tag is fixed at construction, while the axis can be replaced.
    /// </summary>
    public class DundasAxisEntry
    {
        private Dundas.Charting.WinControl.Axis axis;
        private string strTag;
        public Dundas.Charting.WinControl.Axis Axis
        {
            get
            {
                return axis;
            }
            set
            {
                axis = value;
            }
        }
        public string Tag
        {
            get
            {
                return strTag;
            }
        }

        public DundasAxisEntry(Dundas.Charting.WinControl.Axis axis, string strTag)
        {
            this.axis = axis;
            this.strTag = strTag;
        }
    }
    #endregion
}
