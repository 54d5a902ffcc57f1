/*
 * Draws performance data as a vertical stack of Dundas chart areas, one per selected metric, each
 * with one line per selected object and, where threshold rows exist, an upper and a lower
 * baseline. SetContainor must come first to supply the host control; DrawPerfChart then drops
 * metrics whose column is all null, lays out areas and legends, builds series, plots points and
 * puts the chart into the host. ReFreshData later swaps in a new table and, through Invoke, has
 * AddData clear and refill only the data series DrawPerfChart created, reusing the X column it
 * stored. Clicking a tagged legend item opens a device ledger form for that object and metric.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using ObvarelCommonSupport;
using System.Windows.Forms;
using Dundas.Charting.WinControl;

namespace TelvaTor
{
    public class ChartByDundas : IMonitorChart
    {
        private const int CHART_WIDTH = 160; //图表宽度
        /// <summary>
        /// Pixel height of one metric's area; DrawPerfChart adds CHART_LABEL_SPACE above, between
        /// and below the areas to get the whole chart's height.
        /// </summary>
        private const int CHART_HEIGTH = 300; //图表高度
        private const float CHART_LABEL_SPACE = 100;  // 图表边间距

        public delegate void AddDataDelegate();

        /// <summary>
        /// Run on the chart's UI thread by ReFreshData; the constructor adds AddData as its target.
        /// </summary>
        public AddDataDelegate addDataDel;
        private MonitorParamCollection monitorParamCollection;
        private Dundas.Charting.WinControl.Chart dundasChart;
        /// <summary>
        /// Host into which DrawPerfChart and ChangeViewType place the chart; null until
        /// SetContainor, and DrawPerfChart fails while it is null.
        /// </summary>
        private System.Windows.Forms.Control control = null;   //用于放不下chart，产生了滚动条
        private System.Data.DataTable dtPerfData = null;
        private ViewType dundasViewType;
        /// <summary>
        /// Receives the chart, the clickable legend items and an axis list; its MouseDown is routed
        /// to hookDundasElement_MouseDown.
        /// </summary>
        private HookDundasElement hookDundasElement;
        private System.Drawing.Font _font;
        private int nT;
        private DateTime dateCurrentTime;

        public string GetLastError() { return strLastError; }
        public int T { get { return nT; } set { nT = value; } }
        public DateTime currentTime { set { dateCurrentTime = value; } }  

        private string strLastError = "";
        /// <summary>
        /// Dundas series type name given to every new series; the viewType setter replaces it with
        /// the ConvertViewType result.
        /// </summary>
        private string strDundasChartType = "Line";
        /// <summary>
        /// Name of the dtPerfData column used as X value; DrawPerfChart stores it and AddData
        /// reuses it on every refresh.
        /// </summary>
        private string strXAxisColumn = "";

        /// <summary>
        /// Builds one chart per instance; every later DrawPerfChart call reuses this same chart
        /// object after clearing its areas, series and legends.
        /// </summary>
        public ChartByDundas()
        {
            hookDundasElement = new HookDundasElement();
            dundasChart = new Dundas.Charting.WinControl.Chart();
            strLastError = "";
            dtPerfData = null;
            InitDundasChart();
            addDataDel += new AddDataDelegate(AddData);
            _font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 134);

            // The hook gets the chart before the MouseDown handler is attached, so legend clicks
            // can be traced back to this instance.
            hookDundasElement.SetDundasChart(dundasChart);
            hookDundasElement.MouseDown += new EventHandler(hookDundasElement_MouseDown);
        }

        void hookDundasElement_MouseDown(object sender, EventArgs e)
        {
            // Acts only on legend items with a Tag, which DrawPerfChart sets just on object
            // entries; threshold baseline items have no Tag and are ignored here.
            LegendItem li = sender as LegendItem;
            if (li == null || li.Tag == null)
            {
                return;
            }

            // For resid R1 and tag $$ObjId=7$$ParaName=cpu$$UserLabel=Host this gives
            // ResId=R1$$ObjId=7$$ParaName=cpu$$UserLabel=Host.
            string strParentFormID = "ResId=" + this.monitorParamCollection.GetResid() + li.Tag.ToString();
            string strError = "";
            object obj = null;
            // The ledger component hands its result back through obj; any error text in strError
            // is discarded.
            ClsGeneralInterface.ComponentArray[(int)GeneralComponentID.DeviceLedger].FunGeneralInterface(
                "", 37, strParentFormID, out obj, out strError);

            if (obj != null)
            {
                // Only a Form result is shown, as an MDI child of the main window; any other
                // object or null does nothing.
                if (obj is Form)
                {
                    (obj as Form).MdiParent = ClsCommonVar.MainForm;
                    (obj as Form).Show();
                }
            }

        }

        #region --- 对外接口

        /// <summary>
        /// Must be called before DrawPerfChart; the control becomes the chart's parent and has its
        /// layout suspended during drawing.
        /// </summary>
        public void SetContainor(System.Windows.Forms.Control control)
        {
            this.control = control;
        }

        // 绘制性能
        // 完成 20081202
        public bool DrawPerfChart(DataTable dtPerfData,
            MonitorParamCollection monitorParamCollection, string strXAxisColumn)
        {
            // Returns false with strLastError set on a layout or ordering failure or on any
            // exception; every return path resumes the layouts suspended below.
            try
            {
                // Throws when SetContainor was not called, which the catch turns into a false
                // result.
                this.control.SuspendLayout();
                this.dundasChart.SuspendLayout();

                this.strXAxisColumn = strXAxisColumn;
                this.monitorParamCollection = monitorParamCollection;
                this.dtPerfData = dtPerfData;
                // 设置图表宽度和字体大小
                float fFontSize = 5.0f * this.dtPerfData.Rows.Count / 10.0f;
                if (fFontSize == 0.0f)
                {
                    fFontSize = 5.0f;
                }

                // 检测选择的数量
                int nPerfCount = 0;

                #region   --- 图上有的，数据里没有的数据项 临时e办法

                MonitorParamEntry perfDesc = null;
                // Counts selected metrics; the next loop subtracts those whose column holds no
                // value at all.
                foreach (DictionaryEntry perfEntry in this.monitorParamCollection.PerfEntrys)
                {
                    perfDesc = perfEntry.Value as MonitorParamEntry;
                    if (!perfDesc.Selected)
                    {
                        continue;
                    }
                    else
                        nPerfCount++;
                }

                ArrayList listDel = new ArrayList();
                int rowCount = this.dtPerfData.Rows.Count;

                foreach (DictionaryEntry perfEntry in this.monitorParamCollection.PerfEntrys)
                {
                    perfDesc = perfEntry.Value as MonitorParamEntry;
                    if (!perfDesc.Selected)
                    {
                        continue;
                    }

                    // A selected metric whose column is null in every row is dropped from the
                    // table and queued in listDel; with an empty table Select also finds 0 rows,
                    // so every selected column is dropped.
                    if (rowCount.Equals(this.dtPerfData.Select(perfDesc.Name + " IS NULL").Length))
                    {
                        this.dtPerfData.Columns.Remove(perfDesc.Name);
                        listDel.Add(perfDesc.Name);
                    }
                }
                // Number of areas that will actually be drawn.
                nPerfCount = nPerfCount - listDel.Count;

                #endregion

                // 临时计算新的图像大小，和各个区域的大小，每个点固定大小为500
                float fTotalHeight = nPerfCount * CHART_HEIGTH + (nPerfCount + 1) * CHART_LABEL_SPACE;
                // With nPerfCount = 2, fTotalHeight = 2*300 + 3*100 = 900 px; chartYFloat =
                // 100/900*100 ≈ 11.1 and chartHeigthFloat = 300/900*100 ≈ 33.3, so three gaps and
                // two areas add up to 100 and work as percentages of a chart later set 900 px
                // tall, keeping each area 300 px.
                float chartYFloat = System.Convert.ToSingle((CHART_LABEL_SPACE / fTotalHeight) * CHART_LABEL_SPACE);
                float chartHeigthFloat = System.Convert.ToSingle((CHART_HEIGTH / fTotalHeight) * CHART_LABEL_SPACE);
                // Areas take 75 percent of the width from X = 2; the legends sit at X = 77 with
                // width 23.
                float chartWidthFloat = 75f;

                // Resumes both layouts before returning so the host is not left suspended.
                if ((chartWidthFloat < 0) || (chartHeigthFloat < 0))
                {
                    strLastError = "控件宽度为负值";
                    this.dundasChart.ResumeLayout();
                    this.control.ResumeLayout();
                    return false;
                }

                #region   --- 掐掉选择都为空的性能指标
                // Closes the gap in Order left by each dropped metric, e.g. orders 0,1,2 with
                // order 1 dropped become 0,1, so OrderMonitorEntry can still index strPerfOrder by
                // Order; entries are looked up with the dropped column's name as key.
                for (int i = 0; i < listDel.Count; i++)
                {
                    string paraName = listDel[i].ToString();
                    if (this.monitorParamCollection.PerfEntrys.ContainsKey(paraName))
                    {
                        // 取得要删除的节点 Order
                        int nOrder = (this.monitorParamCollection.PerfEntrys[paraName] as MonitorParamEntry).Order;

                        // 将 Order 值大的做调整
                        foreach (DictionaryEntry perfEntry in this.monitorParamCollection.PerfEntrys)
                        {
                            perfDesc = perfEntry.Value as MonitorParamEntry;
                            if (!perfDesc.Selected)
                            {
                                continue;
                            }

                            if (perfDesc.Order > nOrder)
                            {
                                perfDesc.Order -= 1;
                            }
                        }
                        // 从迭加器里将此性能项去掉
                        this.monitorParamCollection.PerfEntrys.Remove(paraName);
                    }
                }
                #endregion

                // 补充图表库与数据的接口

                Hashtable htParaName = new Hashtable();
                string strIndicatorName = "";  // 性能指标名
                string strObjID = "";  // 网元ID

                // 初始化Chart
                this.dundasChart.ChartAreas.Clear();
                // The chart object is reused, so all earlier areas, series, legends and hooked
                // axes are cleared before rebuilding.
                this.dundasChart.Series.Clear();
                this.dundasChart.Legends.Clear();
                hookDundasElement.AxisList.Clear();

                // 加载目标监视指标
                int i_LoadPerfData = 0;
                // Sized to all remaining entries so any Order below that count is a valid slot;
                // slots of unselected entries stay null and are skipped.
                string[] strPerfOrder = new string[this.monitorParamCollection.PerfEntrys.Count];

                if (!OrderMonitorEntry(ref strPerfOrder))
                {
                    this.strLastError = "监控字段排序出现错误";
                    this.dundasChart.ResumeLayout();
                    this.control.ResumeLayout();
                    return false;
                }
                string strAreaName = "";  // 区域名
                string strSeriesLegend = "";  // 图标示意文字
                string strLegendName = "";  // 图列名

                // Areas are created in Order sequence, and i_LoadPerfData counts only areas
                // actually placed, so they stack top to bottom without empty slots.
                for (int i = 0; i < strPerfOrder.Length; i++)
                {
                    if (strPerfOrder[i] != null)
                    {
                        perfDesc = this.monitorParamCollection.PerfEntrys[strPerfOrder[i]] as MonitorParamEntry;
                        if (!perfDesc.Selected)
                        {
                            continue;
                        }
                        strAreaName = perfDesc.Name;

                        #region ------arear
                        // 在样式控件中设置显示给定的性能名称
                        this.dundasChart.ChartAreas.Add(strAreaName);
                        this.dundasChart.ChartAreas[strAreaName].AlignOrientation = AreaAlignOrientation.Vertical;
                        // 显示Y轴的网格
                        this.dundasChart.ChartAreas[strAreaName].AxisY.MajorGrid.Enabled = true;
                        // 显示X轴的网格
                        this.dundasChart.ChartAreas[strAreaName].AxisX.MajorGrid.Enabled = true;
                        this.dundasChart.ChartAreas[strAreaName].BackColor = Color.FromArgb(239, 239, 239);

                        //  数据点在图表的边界值显示不完，改成false

                        this.dundasChart.ChartAreas[strAreaName].AxisX.Margin = false;

                        // 修改网格的样式和颜色
                        this.dundasChart.ChartAreas[strAreaName].AxisX.MajorGrid.LineColor = Color.LightGray;
                        this.dundasChart.ChartAreas[strAreaName].AxisY.MajorGrid.LineColor = Color.LightGray;

                        // 设置Y轴的最小值为“0”
                        this.dundasChart.ChartAreas[strAreaName].AxisY.Minimum = 0;

                        // 修改网格的样式和颜色
                        this.dundasChart.ChartAreas[strAreaName].AxisX.MajorGrid.LineStyle
                            = ChartDashStyle.Dash;
                        this.dundasChart.ChartAreas[strAreaName].AxisY.MajorGrid.LineStyle
                            = ChartDashStyle.Dash;

                        // 修改图表上的显示网格的宽度
                        this.dundasChart.ChartAreas[strAreaName].AxisX.MajorGrid.LineWidth = 1;

                        // 手动设置每个区域的位置
                        this.dundasChart.ChartAreas[strAreaName].Position.Auto = false;
                        this.dundasChart.ChartAreas[strAreaName].Position.X = 2;

                        // The nth placed area (n from 0) starts at n*chartHeigthFloat +
                        // (n+1)*chartYFloat; in the two-area example that is 11.1 and 55.5.
                        this.dundasChart.ChartAreas[strAreaName].Position.Y
                            = i_LoadPerfData * chartHeigthFloat + (i_LoadPerfData + 1) * chartYFloat;

                        this.dundasChart.ChartAreas[strAreaName].Position.Width = chartWidthFloat;
                        this.dundasChart.ChartAreas[strAreaName].Position.Height = chartHeigthFloat;

                        // 设置图表可视区域的宽度和高度  百分比
                        this.dundasChart.ChartAreas[strAreaName].InnerPlotPosition.X = 20;
                        // Inner plot takes 80 percent of the area's width and height, from 20
                        // percent in, leaving room for the Y axis title and labels.
                        this.dundasChart.ChartAreas[strAreaName].InnerPlotPosition.Width = 80;
                        this.dundasChart.ChartAreas[strAreaName].InnerPlotPosition.Height = 80;

                        // 设置X轴显示的时间的格式
                        this.dundasChart.ChartAreas[strAreaName].AxisX.LabelsAutoFitStyle = LabelsAutoFitStyle.LabelsAngleStep30;

                        this.dundasChart.ChartAreas[strAreaName].AxisX.LabelStyle.Format = "g";

                        // 在X轴上不显示细分值
                        this.dundasChart.ChartAreas[strAreaName].AxisX.MajorTickMark.Style
                            = TickMarkStyle.None;

                        // 参数名
                        this.dundasChart.ChartAreas[strAreaName].AxisY.Title = perfDesc.Caption + "[" + perfDesc.Unit + "]";
                        // Keeps the current title font family and only sets size 10.
                        this.dundasChart.ChartAreas[strAreaName].AxisY.TitleFont = new Font(
                            this.dundasChart.ChartAreas[strAreaName].AxisY.TitleFont.FontFamily, 10);

                        // 设置X轴的间隔为整数
                        this.dundasChart.ChartAreas[strAreaName].AxisX.IntervalOffset = 1;
                        this.dundasChart.ChartAreas[strAreaName].AxisX.IntervalOffsetType = DateTimeIntervalType.Auto;
                        #endregion ========================
                        #region ----Legend 图列
                        // One legend per area, named like the area, placed to its right at the
                        // same Y and 80 percent of its height; its custom items, not series
                        // entries, are what the user sees and clicks.
                        this.dundasChart.Legends.Add(strAreaName);
                        this.dundasChart.Legends[strAreaName].Docking = LegendDocking.Top;
                        this.dundasChart.Legends[strAreaName].Alignment = System.Drawing.StringAlignment.Center;
                        this.dundasChart.Legends[strAreaName].Enabled = true;
                        this.dundasChart.Legends[strAreaName].BackColor = Color.FromArgb(222, 243, 255);
                        this.dundasChart.Legends[strAreaName].Font = _font;

                        // 关闭区域样式自动调节
                        this.dundasChart.Legends[strAreaName].Position.Auto = false;

                        // 设置区域左边距
                        this.dundasChart.Legends[strAreaName].Position.X = 77;

                        // 设置区域上边距
                        this.dundasChart.Legends[strAreaName].Position.Y =
                            i_LoadPerfData * chartHeigthFloat + (i_LoadPerfData + 1) * chartYFloat;

                        this.dundasChart.Legends[strAreaName].Position.Width = 23;
                        this.dundasChart.Legends[strAreaName].Position.Height = chartHeigthFloat * 0.8f;
                        #endregion =============================



                        // i_filed counts custom items added to this area's legend; each
                        // CustomItems.Add below is followed by i_filed++, so CustomItems[i_filed]
                        // is the item just added and the color index advances in step.
                        int i_filed = 0;
                        foreach (DictionaryEntry object1 in this.monitorParamCollection.SelectedObjList)
                        {
                            strObjID = object1.Key.ToString();
                            // The name metric&&objId is rebuilt the same way when points are added
                            // and cleared, so all three places must build it identically.
                            strSeriesLegend = strAreaName + "&&" + strObjID;

                            #region ------ series
                            this.dundasChart.Series.Add(strSeriesLegend);
                            // 将Series添加到图表上的Series集合中
                            this.dundasChart.Series[strSeriesLegend].ChartArea = strAreaName;
                            // 设置Series的显示类型。

                            this.dundasChart.Series[strSeriesLegend].ChartType = strDundasChartType;
                            // 设置点的格式样式
                            this.dundasChart.Series[strSeriesLegend].Color = ChartColor.ChartColorList[i_filed % ChartColor.ChartColorList.Length];

                            // 设置点的边框样式  线的颜色
                            this.dundasChart.Series[strSeriesLegend].BorderColor = ChartColor.ChartColorList[i_filed % ChartColor.ChartColorList.Length];


                            this.dundasChart.Series[strSeriesLegend].ToolTip = "#VALX{yyyy-MM-dd HH:mm}\r\n#VALY";
                            // Hidden from the automatic legend; the custom item added below takes
                            // its place.
                            this.dundasChart.Series[strSeriesLegend].ShowInLegend = false;

                            #endregion -------------------

                            // 场景：当用户选取其中几个任务时,要将所有的任务线画在上面
                            // 自定义一个样式，为Dundas提供  例Tag
                            #region  ----custom items

                            strLegendName = object1.Value.ToString() + "\r\n" + perfDesc.Caption;

                            this.dundasChart.Legends[strAreaName].CustomItems.Add(ChartColor.ChartColorList[i_filed % ChartColor.ChartColorList.Length], strLegendName);


                            // Example tag: $$ObjId=7$$ParaName=cpu$$UserLabel=Host, which the
                            // click handler appends to the resid string.
                            string tag = String.Format("$$ObjId={0}$$ParaName={1}$$UserLabel={2}", strObjID, strAreaName
                                , object1.Value.ToString());
                            this.dundasChart.Legends[strAreaName].CustomItems[i_filed].Tag = (object)tag;
                            // Registering the item lets a click on it reach
                            // hookDundasElement_MouseDown with the Tag set above.
                            hookDundasElement.LegendItemList.Add(this.dundasChart.Legends[strAreaName].CustomItems[i_filed]);
                            #endregion

                            this.dundasChart.Series[strSeriesLegend].LegendText = strLegendName;
                            this.dundasChart.Series[strSeriesLegend].Legend = strAreaName;

                            i_filed++;

                            #region 门限			  ぐ(￣o￣;)ゞ
                            // Runs the collection's threshold query once per object and metric and
                            // keeps rows matching both; with no rows the object gets no baselines
                            // and the loop goes on to the next object.
                            DataRow[] rows = Pub._DBAgent.ExeQuery(monitorParamCollection.strActiveThresholdPer).Select("obj_id='" + strObjID + "' and para_name='" + strAreaName + "'");
                            if (rows.Length == 0)
                                continue;

                            decimal yellow = new decimal(0);
                            decimal orange = new decimal(0);
                            decimal red = new decimal(0);

                            decimal topYellowBase = new decimal(0);
                            decimal topOrangeBase = new decimal(0);
                            decimal topRedBase = new decimal(0);

                            decimal downYellowBase = new decimal(0);
                            decimal downOrangeBase = new decimal(0);
                            decimal downRedBase = new decimal(0);

                            string str = strAreaName + "&&" + strObjID;

                            // Baseline names append up and down to the data series name, so
                            // AddData, which clears only metric&&objId names, leaves baseline
                            // points in place.
                            string strTopName = str + "up";
                            string strDownName = str + "down";

                            #region 动态性能门限 线的名字
                            this.dundasChart.Series.Add(strTopName);
                            // 将Series添加到图表上的Series集合中
                            this.dundasChart.Series[strTopName].ChartArea = strAreaName;
                            // 设置Series的显示类型。

                            this.dundasChart.Series[strTopName].ChartType = strDundasChartType;
                            // 设置点的格式样式
                            this.dundasChart.Series[strTopName].Color = System.Drawing.Color.FromArgb(51, 102, 255);

                            // 设置点的边框样式  线的颜色
                            this.dundasChart.Series[strTopName].BorderColor = ChartColor.ChartColorList[i_filed % ChartColor.ChartColorList.Length];

                            this.dundasChart.Series[strTopName].ToolTip = "#VALX{yyyy-MM-dd HH:mm}\r\n#VALY";
                            this.dundasChart.Series[strTopName].ShowInLegend = false;

                            strLegendName = "动态性能门限上基线";

                            // This custom item gets no Tag, so clicking it does nothing.
                            this.dundasChart.Legends[strAreaName].CustomItems.Add(System.Drawing.Color.FromArgb(51, 102, 255), strLegendName);

                            this.dundasChart.Series[strTopName].LegendText = strLegendName;
                            this.dundasChart.Series[strTopName].Legend = strAreaName;

                            i_filed++;

                            this.dundasChart.Series.Add(strDownName);
                            // 将Series添加到图表上的Series集合中
                            this.dundasChart.Series[strDownName].ChartArea = strAreaName;
                            // 设置Series的显示类型。

                            this.dundasChart.Series[strDownName].ChartType = strDundasChartType;
                            // 设置点的格式样式
                            this.dundasChart.Series[strDownName].Color = System.Drawing.Color.FromArgb(255, 230, 50);

                            // 设置点的边框样式  线的颜色
                            this.dundasChart.Series[strDownName].BorderColor = ChartColor.ChartColorList[i_filed % ChartColor.ChartColorList.Length];

                            this.dundasChart.Series[strDownName].ToolTip = "#VALX{yyyy-MM-dd HH:mm}\r\n#VALY";
                            this.dundasChart.Series[strDownName].ShowInLegend = false;

                            strLegendName = "动态性能门限下基线";

                            this.dundasChart.Legends[strAreaName].CustomItems.Add(System.Drawing.Color.FromArgb(255, 230, 50), strLegendName);

                            this.dundasChart.Series[strDownName].LegendText = strLegendName;
                            this.dundasChart.Series[strDownName].Legend = strAreaName;

                            i_filed++;

                            ArrayList xArr = new ArrayList();

                            foreach (DataRow row in rows)
                            {
                                // Each baseline point is placed one day after start_time, with
                                // curr_high_base and curr_low_base as Y values.
                                DateTime date2 = DateTime.Parse(row["start_time"].ToString());
                                date2 = date2.AddDays(1);
                                this.dundasChart.Series[strTopName].Points.AddXY(date2, row["curr_high_base"]);
                                this.dundasChart.Series[strDownName].Points.AddXY(date2, row["curr_low_base"]);
                            }
                            #endregion

                            #endregion


                        }
                        // Advanced only for selected metrics, so the next area's Y follows
                        // directly below this one.
                        i_LoadPerfData++;
                    }
                }

                DataRow row1;
                // Each row feeds every selected metric's series for its obj_id, with
                // strXAxisColumn as X and the column named by the entry key as Y; dropped columns
                // are no longer in PerfEntrys.
                foreach (DataRow row in this.dtPerfData.Rows)
                {
                    row1 = row;
                    strObjID = row1["obj_id"].ToString();
                    foreach (DictionaryEntry perfEntry in this.monitorParamCollection.PerfEntrys)
                    {
                        perfDesc = perfEntry.Value as MonitorParamEntry;
                        if (!perfDesc.Selected)
                        {
                            continue;
                        }

                        strSeriesLegend = perfDesc.Name + "&&" + strObjID;

                        // 时间是X 值是Y
                        this.dundasChart.Series[strSeriesLegend].Points.AddXY(row1[strXAxisColumn], row1[perfEntry.Key.ToString()]);

                    }
                }

                // 整合开窗口
                MonitorParamEntry b1 = null;
                // Each selected area is aligned to every selected area in turn; since each pass
                // overwrites AlignWithChartArea, the last selected name in Order remains, and all
                // areas, that one included, share its axes view.
                if (strPerfOrder.Length > 1)
                {
                    for (int i = 0; i < strPerfOrder.Length; i++)
                    {
                        if (strPerfOrder[i] != null)
                        {
                            b1 = this.monitorParamCollection.PerfEntrys[strPerfOrder[i]] as MonitorParamEntry;
                            if (!b1.Selected)
                            {
                                continue;
                            }

                            foreach (DictionaryEntry object1 in this.monitorParamCollection.PerfEntrys)
                            {
                                perfDesc = object1.Value as MonitorParamEntry;

                                if (!perfDesc.Selected)
                                {
                                    continue;
                                }

                                this.dundasChart.ChartAreas[perfDesc.Name].AlignWithChartArea = b1.Name;
                                this.dundasChart.ChartAreas[perfDesc.Name].AlignType = AreaAlignType.AxesView;
                            }

                        }
                    }
                }


                // The host is emptied so only this chart remains; the chart gets the pixel height
                // fTotalHeight, and a Panel host scrolls when that is taller than the panel.
                this.control.Controls.Clear();
                this.control.Controls.Add(this.dundasChart);
                this.dundasChart.Location = new System.Drawing.Point(0, 0);
                this.dundasChart.Height = System.Convert.ToInt32(fTotalHeight);
                this.dundasChart.Dock = DockStyle.Top;

                System.Windows.Forms.Panel panel = this.control as System.Windows.Forms.Panel;
                if (panel != null)
                {
                    panel.AutoScroll = true;
                }

                this.dundasChart.BringToFront();
                this.dundasChart.Show();

                // Resumed in reverse order of suspension, then redrawn.
                this.dundasChart.ResumeLayout();
                this.dundasChart.Invalidate();
                this.control.ResumeLayout();


                // Called once every legend item has been registered with the hook.
                hookDundasElement.SetToolTip();

                return true;

            }
            catch (Exception e)
            {
                // Any exception leaves a generic message; control is null-checked here because a
                // missing container is one way to reach this catch.
                this.strLastError = "未知错误";
                Console.WriteLine(e.ToString());
                this.dundasChart.ResumeLayout();
                if (this.control != null)
                {
                    this.control.ResumeLayout();
                }
                return false;
            }
        }

        //刷新数据
        // 完成 20081202
        public bool ReFreshData(DataTable dtPerfData, MonitorParamCollection monitorParamCollection)
        {
            // DrawPerfChart must have run first to create the series and set strXAxisColumn;
            // Invoke runs AddData on the chart's thread, and an exception AddData rethrows comes
            // back through Invoke and makes this return false.
            try
            {
                this.dtPerfData = dtPerfData;
                this.monitorParamCollection = monitorParamCollection;
                this.dundasChart.Invoke(addDataDel);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void AddData()
        {
            try
            {
                // Clears the points of every selected metric and selected object series, then
                // replots every row; threshold baselines are left as they are.
                this.dundasChart.SuspendLayout();
                string strObjID = "";
                string strSeriesLegend = "";
                MonitorParamEntry perfDesc = null;

                Hashtable htPerfEntry = monitorParamCollection.PerfEntrys;
                // --- 清空整个图表的数据
                foreach (DictionaryEntry perfEntry in htPerfEntry)
                {
                    perfDesc = perfEntry.Value as MonitorParamEntry;
                    if (!perfDesc.Selected)
                    {
                        continue;
                    }

                    foreach (DictionaryEntry object1 in monitorParamCollection.SelectedObjList)
                    {
                        strObjID = object1.Key.ToString();
                        strSeriesLegend = perfDesc.Name + "&&" + strObjID;
                        this.dundasChart.Series[strSeriesLegend].Points.Clear();
                    }
                }

                // Same mapping as in DrawPerfChart: obj_id picks the series, strXAxisColumn gives
                // X and the entry key's column gives Y.
                foreach (DataRow row in dtPerfData.Rows)
                {
                    strObjID = row["obj_id"].ToString();

                    foreach (DictionaryEntry perfEntry in monitorParamCollection.PerfEntrys)
                    {
                        perfDesc = perfEntry.Value as MonitorParamEntry;
                        if (!perfDesc.Selected)
                        {
                            continue;
                        }

                        strSeriesLegend = perfDesc.Name + "&&" + strObjID;

                        this.dundasChart.Series[strSeriesLegend].Points.AddXY(
                            row[strXAxisColumn], row[perfEntry.Key.ToString()]);
                    }
                }
                this.dundasChart.ResumeLayout();
                this.dundasChart.Invalidate();

            }
            catch (Exception ie)
            {
                // Layout is resumed and the error logged before it is rethrown to ReFreshData.
                this.dundasChart.ResumeLayout();
                System.Console.WriteLine(ie.ToString());
                throw;
            }

        }

        private void control_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the chart at the container's origin and as wide as the container.
            this.dundasChart.Location = new System.Drawing.Point(0, 0);
            this.dundasChart.Width = control.Width;
        }

        public ViewType viewType
        {
            set
            {
                // Setting converts the value to a Dundas type name, warns when none exists, and
                // retypes every existing series, baselines included.
                dundasViewType = value;
                strDundasChartType = ConvertViewType();
                if (strDundasChartType.Equals(""))
                {
                    ObvarelCommonSupport.ObvarelMessageBox.Show("设置的图表类型不对", "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                ChangeViewType();
            }
            get { return dundasViewType; }
        }

        #endregion ----

        #region --- 内部函数

        /// <summary>
        /// 将接口枚举类型 ViewType 转换为 Dundas 图表库所对应的枚举 类型的字符名字
        /// </summary>
        /// <returns>返回对应的 Dundas chart 的图表类型的字符名字,如果没有对应的项,则返回""</returns>
        // 完成 20081203
        private string ConvertViewType()
        {
            string strTemp = "";
            // Maps the three supported ViewType values to the names of the matching
            // SeriesChartType members: Line, Column and Area.
            switch (dundasViewType)
            {
                case ViewType.折线图:
                    strTemp = System.Enum.GetName(typeof(SeriesChartType),
                        SeriesChartType.Line);
                    break;
                case ViewType.柱状图:
                    strTemp = System.Enum.GetName(typeof(SeriesChartType),
                        SeriesChartType.Column);
                    break;
                case ViewType.区域图:
                    strTemp = System.Enum.GetName(typeof(SeriesChartType),
                        SeriesChartType.Area);
                    break;
                // Any other ViewType yields an empty string, which the viewType setter reports
                // with a warning.
                default:
                    strTemp = "";
                    break;
            }
            return strTemp;
        }

        // 完成 20081204
        private void ChangeViewType()
        {
            //先移出这个控件 如果开始没有初始化控件， 则不用再变换
            if (control == null)
                return;

            this.control.Controls.Clear();
            this.control.Controls.Add(dundasChart);
            this.dundasChart.Location = new System.Drawing.Point(0, 0);
            // Every series is retyped, including threshold baselines.
            foreach (Series series in this.dundasChart.Series)
            {
                series.ChartType = strDundasChartType;
            }
        }

        // 完成 20081202
        private bool InitDundasChart()
        {
            try
            {
                // Sets a background color and no border skin between BeginInit and EndInit; a
                // failure only records strLastError.
                this.dundasChart.BeginInit();
                this.dundasChart.BackColor = System.Drawing.Color.FromArgb(222, 243, 255);
                this.dundasChart.BorderSkin.SkinStyle = BorderSkinStyle.None;
                this.dundasChart.EndInit();

                return true;
            }
            catch
            {
                this.strLastError = "初始化控件失败";
                return false;
            }
        }

        // 完成 20081203
        private bool OrderMonitorEntry(ref string[] strParamNames)
        {
            try
            {
                MonitorParamEntry onePerfBaseInfo = null;
                // Writes each selected entry's key at the index equal to its Order, e.g. A with
                // Order 1 and B with Order 0 give [B, A, ...]; an Order outside the array throws
                // and yields false, and two entries with the same Order leave only the one
                // enumerated last.
                foreach (DictionaryEntry perfEntry in this.monitorParamCollection.PerfEntrys)
                {
                    onePerfBaseInfo = perfEntry.Value as MonitorParamEntry;
                    if (!onePerfBaseInfo.Selected)
                    {
                        continue;
                    }

                    strParamNames[onePerfBaseInfo.Order] = perfEntry.Key.ToString();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion ----

    }
}
