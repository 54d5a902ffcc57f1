/*
 * Draws yesterday's dynamic-threshold curves for one performance metric of one object in a
 * DevExpress chart, reading the data by SQL through an IDBAgent. The caller puts a
 * PerfThresholdInfo in Tag, and may set CommonHolidyType, before the form loads. On Load the form
 * looks up the metric's unit, puts it in the Y-axis title, clears every series and calls ShowImgs.
 * ShowImgs plots the baselines on series 0 and 1 and up to eight tolerance bands on series 2 to 9,
 * sending each band point through ShowUpDownPer, which caps it at 100 when the unit is "%".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObvarelCommonSupport;
using DevExpress.XtraCharts;

namespace TelvaTor.ActiveThreshold
{
    /// <summary>
    /// The form keeps no data of its own besides _unit and the chart's points, so each load
    /// rebuilds the chart from the database.
    /// </summary>
    public class frmHolidyMap : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 构造函数,设置为没有最大化按钮的Form
        /// </summary>
        public frmHolidyMap()
        {
            InitializeComponent();
            ClsCommonFun.InitIcon(this);
            // Set after InitializeComponent, so this outer size replaces the designer's 650×395
            // client size.
            this.Size = new Size(953, 459);
        }

        #region "全局变量"

        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraCharts.ChartControl chartControl2;
        /// <summary>
        /// Designer container that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 获取数据源
        /// </summary>
        private IDBAgent oraAgent = ClsDBAccess.CreateDBAgent();
        /// <summary>
        /// 哪种标识调用这个频闭图
        /// </summary>
        public string CommonHolidyType = null;
        /// <summary>
        /// Unit text read in frmHolidyMap_Load; ShowImgs and ShowUpDownPer compare it with "%", so
        /// it must be set before ShowImgs runs.
        /// </summary>
        private string _unit = string.Empty;
        #endregion

        #region "私有方法"

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles each single quote so values can sit inside quoted SQL literals, e.g. a'b
            // becomes a''b; null becomes an empty literal.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 加载 Charts,for分开执行传入的值
        /// </summary>
        private void ShowImgs()
        {
            // Reused twice: first for yesterday's baseline rows, then for the threshold
            // configuration row.
            string e_sql = null;
            double dblHighBaseline, dblLowBaseline, dblValue;
            double X; //时间(小时)

            // Without a PerfThresholdInfo in Tag nothing is queried and the chart stays empty.
            PerfThresholdInfo curInfo=this.Tag as PerfThresholdInfo;
            if (curInfo == null)
                return;

            this.Text = "性能指标<"+curInfo.ParaChName+">门限分析图";

            string Id = curInfo.ObjectID;


            // Only the exact value "common" reads the _fun table; null or any other value reads
            // the _hld table, and both queries have the same columns.
            if (CommonHolidyType == "common")
            {
                e_sql = "select curr_high_base,CURR_LOW_BASE,to_char(start_time,'yyyy-MM-dd HH24:MI:SS') start_time from perf_conf_active_threshold_fun t where t.resid='" + SqlText(curInfo.Resid) + "' and t.obj_id='" + SqlText(curInfo.ObjectID) + "' and t.para_name='" + SqlText(curInfo.ParaEnName) +
                    "' and to_char(start_time,'yyyy-MM-dd')='" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "'";
            }
            else
            {
                // Both branches keep only rows whose start_time falls on yesterday's calendar
                // date, comparing 'yyyy-MM-dd' strings on both sides.
                e_sql = "select curr_high_base,CURR_LOW_BASE,to_char(start_time,'yyyy-MM-dd HH24:MI:SS') start_time from perf_conf_active_threshold_hld t where t.resid='" + SqlText(curInfo.Resid) + "' and t.obj_id='" + SqlText(curInfo.ObjectID) + "' and t.para_name='" + SqlText(curInfo.ParaEnName) +
                    "' and to_char(start_time,'yyyy-MM-dd')='" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "'";
            }

            DataTable dbSet = oraAgent.ExeQuery(e_sql);

            // With no baseline rows for yesterday the method stops here, and the chart keeps the
            // points ClearPoints left, which is none.
            if (dbSet.Rows.Count != 0)
            {
                chartControl2.Titles[0].Visible=false;
                chartControl2.Titles[0].Text = null;

                // Indices 2 through 9 are the eight band series; the two baseline series at 0 and
                // 1 keep their marker settings.
                for (int i = 2; i < 10; i++)
                {
                    Series S2 = this.chartControl2.Series[i];
                    ((LineSeriesView)S2.View).LineMarkerOptions.Visible = false;
                }


                // Id is curInfo.ObjectID, so this filters on the same object as the baseline
                // query.
                e_sql = "select * from perf_conf_active_threshold t where t.resid='" + SqlText(curInfo.Resid) + "' and t.obj_id='" + SqlText(Id) + "' and t.para_name='" + SqlText(curInfo.ParaEnName) + "'";

                DataTable dbSet_T0 = oraAgent.ExeQuery(e_sql);
                // Returning here comes before the baseline loop, so neither baselines nor bands
                // are drawn when the object has no configuration.
                if (dbSet_T0.Rows.Count == 0)
                    return;
                
                string highSeverity,highPrimary,highMinor,highInfo,lowSeverity,lowPrimary,lowMinor,lowInfo;

                // fmode "0" means the offsets are percentages of the baseline (the *_PER columns);
                // any other value, including empty, reads absolute offsets. Only the first
                // configuration row is used.
                if (dbSet_T0.Rows[0]["fmode"].ToString()=="0")
                {
                    highSeverity = dbSet_T0.Rows[0]["HIGH_SEVERITY_PER"].ToString();
                    highPrimary = dbSet_T0.Rows[0]["HIGH_PRIMARY_PER"].ToString();
                    highMinor = dbSet_T0.Rows[0]["HIGH_MINOR_PER"].ToString();
                    highInfo = dbSet_T0.Rows[0]["HIGH_INFO_PER"].ToString();
                    lowSeverity = dbSet_T0.Rows[0]["LOW_SEVERITY_PER"].ToString();
                    lowPrimary = dbSet_T0.Rows[0]["LOW_PRIMARY_PER"].ToString();
                    lowMinor = dbSet_T0.Rows[0]["LOW_MINOR_PER"].ToString();
                    lowInfo = dbSet_T0.Rows[0]["LOW_INFO_PER"].ToString();
                }
                else
                {
                    highSeverity = dbSet_T0.Rows[0]["HIGH_SEVERITY"].ToString();
                    highPrimary = dbSet_T0.Rows[0]["HIGH_PRIMARY"].ToString();
                    highMinor = dbSet_T0.Rows[0]["HIGH_MINOR"].ToString();
                    highInfo = dbSet_T0.Rows[0]["HIGH_INFO"].ToString();
                    lowSeverity = dbSet_T0.Rows[0]["LOW_SEVERITY"].ToString();
                    lowPrimary = dbSet_T0.Rows[0]["LOW_PRIMARY"].ToString();
                    lowMinor = dbSet_T0.Rows[0]["LOW_MINOR"].ToString();
                    lowInfo = dbSet_T0.Rows[0]["LOW_INFO"].ToString();
                }

                for (int i = 0; i <= dbSet.Rows.Count - 1; i++)
                {
                    // X is the hour with its fraction: a start_time of 13:30 gives 13.5.
                    X = DateTime.Parse(dbSet.Rows[i][2].ToString()).Hour + DateTime.Parse(dbSet.Rows[i][2].ToString()).Minute / 60.0;
                    // An empty cell, which a DBNull column also gives via ToString, counts as a
                    // baseline of 0, so the bands are then computed from 0.
                    dblHighBaseline = dbSet.Rows[i][0].ToString() == "" ? 0:Convert.ToDouble(dbSet.Rows[i][0].ToString());
                    dblLowBaseline = dbSet.Rows[i][1].ToString() == "" ? 0:Convert.ToDouble(dbSet.Rows[i][1].ToString());
                    // Only the upper baseline is capped for "%" units; a stored 120 is drawn as
                    // 100, while the lower baseline is never capped here.
                    if (_unit == "%"&&dblHighBaseline>100)
                    {
                        dblHighBaseline = 100;
                    }
                    // Each row adds one point to series 0 and one to series 1 at the same X, in
                    // the order the rows come back.
                    SeriesPoint pointH = new SeriesPoint(X, new double[] {dblHighBaseline});
                    this.chartControl2.Series[0].Points.Add(pointH);
                    SeriesPoint pointL = new SeriesPoint(X, new double[] { dblLowBaseline });
                    this.chartControl2.Series[1].Points.Add(pointL);
                    
                    // An empty offset skips its band at every X, so that series stays empty
                    // instead of drawing a line at the baseline.
                    if (dbSet_T0.Rows[0]["fmode"].ToString()=="0")
                    {
                        if (highSeverity != "")
                        {
                            // Percentage mode scales the upper baseline, e.g. baseline 80 with highSeverity
                            // = 20 gives (1 + 0.2) × 80 = 96.
                            dblValue = (1 + Convert.ToDouble(highSeverity) / 100) * dblHighBaseline;
                            ShowUpDownPer(X, dblValue, 2);
                        }
                        if (highPrimary != "")
                        {
                            dblValue = (1 + Convert.ToDouble(highPrimary) / 100) * dblHighBaseline;
                            ShowUpDownPer(X, dblValue, 3);
                        }
                        if (highMinor != "")
                        {
                            dblValue = (1 + Convert.ToDouble(highMinor) / 100) * dblHighBaseline;
                            ShowUpDownPer(X, dblValue, 4);
                        }
                        if (highInfo != "")
                        {
                            dblValue = (1 + Convert.ToDouble(highInfo) / 100) * dblHighBaseline;
                            ShowUpDownPer(X, dblValue, 5);
                        }
                        if (lowSeverity != "")
                        {
                            // Lower bands scale the lower baseline down, e.g. lower baseline 50
                            // with lowSeverity = 10 gives (1 − 0.1) × 50 = 45. Nothing floors the result
                            // at 0.
                            dblValue = (1 - Convert.ToDouble(lowSeverity) / 100) * dblLowBaseline;
                            ShowUpDownPer(X, dblValue, 6);
                        }
                        if (lowPrimary != "")
                        {
                            dblValue = (1 - Convert.ToDouble(lowPrimary) / 100) * dblLowBaseline;
                            ShowUpDownPer(X, dblValue, 7);
                        }
                        if (lowMinor != "")
                        {
                            dblValue = (1 - Convert.ToDouble(lowMinor) / 100) * dblLowBaseline;
                            ShowUpDownPer(X, dblValue, 8);
                        }
                        if (lowInfo != "")
                        {
                            dblValue = (1 - Convert.ToDouble(lowInfo) / 100) * dblLowBaseline;
                            ShowUpDownPer(X, dblValue, 9);
                        }
                    }
                    else
                    {
                        if (highSeverity != "")
                        {
                            // Absolute mode adds the offset, e.g. baseline 80 with highSeverity = 5 gives
                            // 85; the lower bands subtract, so 50 − 5 = 45.
                            dblValue = Convert.ToDouble(highSeverity) + dblHighBaseline;
                            // Band results go through ShowUpDownPer and are capped there, not
                            // here.
                            ShowUpDownPer(X, dblValue, 2);
                        }
                        if (highPrimary != "")
                        {
                            dblValue = Convert.ToDouble(highPrimary) + dblHighBaseline;
                            ShowUpDownPer(X, dblValue, 3);
                        }
                        if (highMinor != "")
                        {
                            dblValue = Convert.ToDouble(highMinor) + dblHighBaseline;
                            ShowUpDownPer(X, dblValue, 4);
                        }
                        if (highInfo != "")
                        {
                            dblValue = Convert.ToDouble(highInfo) + dblHighBaseline;
                            ShowUpDownPer(X, dblValue, 5);
                        }
                        if (lowSeverity != "")
                        {
                            dblValue = dblLowBaseline - Convert.ToDouble(lowSeverity);
                            ShowUpDownPer(X, dblValue, 6);
                        }
                        if (lowPrimary != "")
                        {
                            dblValue = dblLowBaseline - Convert.ToDouble(lowPrimary);
                            ShowUpDownPer(X, dblValue, 7);
                        }
                        if (lowMinor != "")
                        {
                            dblValue = dblLowBaseline - Convert.ToDouble(lowMinor);
                            ShowUpDownPer(X, dblValue, 8);
                        }
                        if (lowInfo != "")
                        {
                            dblValue = dblLowBaseline - Convert.ToDouble(lowInfo);
                            ShowUpDownPer(X, dblValue, 9);
                        }
                    }
                }
                chartControl2.Titles[0].Visible = false;
            }
        }

        /// <summary>
        /// 清空上一次加载的结果
        /// </summary>
        private void ClearPoints()
        {

            // Clears all ten series; ShowImgs only appends, so loading again without this would
            // add a second set of points.
            for (int i = 0; i < 10; i++)
            {
                if (chartControl2.Series[i].Points.Count > 0)
                    chartControl2.Series[i].Points.Clear(); //清空点    
            }
        }

        /// <summary>
        /// 对于上下容忍值可用百分比或值,这里统一为百分比对应到图形上
        /// </summary>
        /// <param name="X"></param>
        /// <param name="values"></param>
        /// <param name="m"></param>
        private void ShowUpDownPer(double X, double values, int m)
        {
            // In percentage mode a band above 100 is drawn at 100: baseline 90 with a 20 offset
            // gives 108, and 100 is plotted.
            if (_unit == "%" && values > 100)
            {
                values = 100;
            }
            SeriesPoint point90H = new SeriesPoint(X, new double[] { values });
            // m picks the series: 2 to 5 for the upper bands and 6 to 9 for the lower bands, as
            // ShowImgs passes them.
            this.chartControl2.Series[m].Points.Add(point90H);
        }

        #endregion


        /// <summary>
        /// Form_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmHolidyMap_Load(object sender, EventArgs e)
        {
            // Cleared before the Tag check, so a form without a PerfThresholdInfo still shows an
            // empty chart.
            ClearPoints();
            PerfThresholdInfo curInfo = this.Tag as PerfThresholdInfo;
            if (curInfo == null)
                return;
            string strSql = "select d.perfdimension from dic_resperfindex d where d.resid='"
                + SqlText(curInfo.Resid) + "' and d.enfield='" + SqlText(curInfo.ParaEnName) + "'"; 
            // Reads only the first row of the unit lookup, so the resid and enfield pair is
            // expected to match a row.
            string strUnit = oraAgent.ExeQuery(strSql).Rows[0][0].ToString();
            XYDiagram xyDiagram = ((XYDiagram)(this.chartControl2.Diagram));

            ((Title)(xyDiagram.AxisY.Title)).Text = "门限值(单位:" + strUnit + ")";
            // Set only after the axis title, but it must stay before ShowImgs, since the capping
            // to 100 reads it.
            _unit = strUnit;
            ShowImgs();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 资源清理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// 设计器代码无需要改动的
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHolidyMap));
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel1 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel2 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel3 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel4 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel5 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel6 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel7 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel8 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel9 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel10 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel11 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel12 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel13 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel14 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel15 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel16 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel17 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel18 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel19 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel20 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel21 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel22 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel23 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel24 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel25 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel26 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel27 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel28 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel29 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel30 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel31 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel32 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel33 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel34 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel35 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel36 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel37 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel38 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel39 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel40 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel41 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel42 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel43 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel44 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel45 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel46 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel47 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel48 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel3 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView3 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel4 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView4 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series5 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel5 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView5 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series6 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel6 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView6 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series7 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel7 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView7 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series8 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel8 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView8 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series9 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel9 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView9 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series10 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel10 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView10 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView11 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.chartControl2 = new DevExpress.XtraCharts.ChartControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView11)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.EditValue = ((object)(resources.GetObject("pictureEdit1.EditValue")));
            this.pictureEdit1.Location = new System.Drawing.Point(0, 330);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Size = new System.Drawing.Size(650, 65);
            this.pictureEdit1.TabIndex = 5;
            // 
            // chartControl2
            // 
            this.chartControl2.AppearanceName = "Chameleon";
            this.chartControl2.Border.Visible = false;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Title.Text = "门限值";
            xyDiagram1.AxisY.Title.Visible = true;
            this.chartControl2.Diagram = xyDiagram1;
            this.chartControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl2.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Center;
            this.chartControl2.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.BottomOutside;
            this.chartControl2.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            this.chartControl2.Legend.SpacingHorizontal = 0;
            this.chartControl2.Legend.SpacingVertical = 0;
            this.chartControl2.Legend.Visible = false;
            this.chartControl2.Location = new System.Drawing.Point(0, 0);
            this.chartControl2.Name = "chartControl2";
            this.chartControl2.Series.AddRange(new DevExpress.XtraCharts.Series[] {
        series1,
        series2,
        series3,
        series4,
        series5,
        series6,
        series7,
        series8,
        series9,
        series10});
            this.chartControl2.SeriesTemplate.PointOptionsTypeName = "PointOptions";
            this.chartControl2.SeriesTemplate.View = lineSeriesView11;
            this.chartControl2.Size = new System.Drawing.Size(650, 330);
            this.chartControl2.TabIndex = 6;
            chartTitle1.Font = new System.Drawing.Font("Tahoma", 14F);
            chartTitle1.Visible = false;
            this.chartControl2.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            customAxisLabel1.Name = "00:00";
            customAxisLabel1.AxisValueSerializable = "0";
            customAxisLabel2.Name = "00:30";
            customAxisLabel2.AxisValueSerializable = "0.5";
            customAxisLabel3.Name = "01:00";
            customAxisLabel3.AxisValueSerializable = "1";
            customAxisLabel4.Name = "02:00";
            customAxisLabel4.AxisValueSerializable = "2";
            customAxisLabel5.Name = "03:00";
            customAxisLabel5.AxisValueSerializable = "3";
            customAxisLabel6.Name = "04:00";
            customAxisLabel6.AxisValueSerializable = "4";
            customAxisLabel7.Name = "05:00";
            customAxisLabel7.AxisValueSerializable = "5";
            customAxisLabel8.Name = "06:00";
            customAxisLabel8.AxisValueSerializable = "6";
            customAxisLabel9.Name = "07:00";
            customAxisLabel9.AxisValueSerializable = "7";
            customAxisLabel10.Name = "08:00";
            customAxisLabel10.AxisValueSerializable = "8";
            customAxisLabel11.Name = "09:00";
            customAxisLabel11.AxisValueSerializable = "9";
            customAxisLabel12.Name = "10:00";
            customAxisLabel12.AxisValueSerializable = "10";
            customAxisLabel13.Name = "11:00";
            customAxisLabel13.AxisValueSerializable = "11";
            customAxisLabel14.Name = "12:00";
            customAxisLabel14.AxisValueSerializable = "12";
            customAxisLabel15.Name = "13:00";
            customAxisLabel15.AxisValueSerializable = "13";
            customAxisLabel16.Name = "14:00";
            customAxisLabel16.AxisValueSerializable = "14";
            customAxisLabel17.Name = "15:00";
            customAxisLabel17.AxisValueSerializable = "15";
            customAxisLabel18.Name = "16:00";
            customAxisLabel18.AxisValueSerializable = "16";
            customAxisLabel19.Name = "17:00";
            customAxisLabel19.AxisValueSerializable = "17";
            customAxisLabel20.Name = "18:00";
            customAxisLabel20.AxisValueSerializable = "18";
            customAxisLabel21.Name = "19:00";
            customAxisLabel21.AxisValueSerializable = "19";
            customAxisLabel22.Name = "20:00";
            customAxisLabel22.AxisValueSerializable = "20";
            customAxisLabel23.Name = "21:00";
            customAxisLabel23.AxisValueSerializable = "21";
            customAxisLabel24.Name = "22:00";
            customAxisLabel24.AxisValueSerializable = "22";
            customAxisLabel25.Name = "23:00";
            customAxisLabel25.AxisValueSerializable = "23";
            customAxisLabel26.Name = "01:30";
            customAxisLabel26.AxisValueSerializable = "1.5";
            customAxisLabel27.Name = "02:30";
            customAxisLabel27.AxisValueSerializable = "2.5";
            customAxisLabel28.Name = "03:30";
            customAxisLabel28.AxisValueSerializable = "3.5";
            customAxisLabel29.Name = "04:30";
            customAxisLabel29.AxisValueSerializable = "4.5";
            customAxisLabel30.Name = "05:30";
            customAxisLabel30.AxisValueSerializable = "5.5";
            customAxisLabel31.Name = "06:30";
            customAxisLabel31.AxisValueSerializable = "6.5";
            customAxisLabel32.Name = "07:30";
            customAxisLabel32.AxisValueSerializable = "7.3";
            customAxisLabel33.Name = "08:30";
            customAxisLabel33.AxisValueSerializable = "8.5";
            customAxisLabel34.Name = "09:30";
            customAxisLabel34.AxisValueSerializable = "9.5";
            customAxisLabel35.Name = "10:30";
            customAxisLabel35.AxisValueSerializable = "10.5";
            customAxisLabel36.Name = "11:30";
            customAxisLabel36.AxisValueSerializable = "11.5";
            customAxisLabel37.Name = "12:30";
            customAxisLabel37.AxisValueSerializable = "12.5";
            customAxisLabel38.Name = "13:30";
            customAxisLabel38.AxisValueSerializable = "13.5";
            customAxisLabel39.Name = "14:30";
            customAxisLabel39.AxisValueSerializable = "14.5";
            customAxisLabel40.Name = "15:30";
            customAxisLabel40.AxisValueSerializable = "15.5";
            customAxisLabel41.Name = "16:30";
            customAxisLabel41.AxisValueSerializable = "16.5";
            customAxisLabel42.Name = "17:30";
            customAxisLabel42.AxisValueSerializable = "17.5";
            customAxisLabel43.Name = "18:30";
            customAxisLabel43.AxisValueSerializable = "18.5";
            customAxisLabel44.Name = "19:30";
            customAxisLabel44.AxisValueSerializable = "19.5";
            customAxisLabel45.Name = "20:30";
            customAxisLabel45.AxisValueSerializable = "20.5";
            customAxisLabel46.Name = "21:30";
            customAxisLabel46.AxisValueSerializable = "21.5";
            customAxisLabel47.Name = "22:30";
            customAxisLabel47.AxisValueSerializable = "22.5";
            customAxisLabel48.Name = "23:30";
            customAxisLabel48.AxisValueSerializable = "23.5";
            xyDiagram1.AxisX.CustomLabels.AddRange(new DevExpress.XtraCharts.CustomAxisLabel[] {
            customAxisLabel1,
            customAxisLabel2,
            customAxisLabel3,
            customAxisLabel4,
            customAxisLabel5,
            customAxisLabel6,
            customAxisLabel7,
            customAxisLabel8,
            customAxisLabel9,
            customAxisLabel10,
            customAxisLabel11,
            customAxisLabel12,
            customAxisLabel13,
            customAxisLabel14,
            customAxisLabel15,
            customAxisLabel16,
            customAxisLabel17,
            customAxisLabel18,
            customAxisLabel19,
            customAxisLabel20,
            customAxisLabel21,
            customAxisLabel22,
            customAxisLabel23,
            customAxisLabel24,
            customAxisLabel25,
            customAxisLabel26,
            customAxisLabel27,
            customAxisLabel28,
            customAxisLabel29,
            customAxisLabel30,
            customAxisLabel31,
            customAxisLabel32,
            customAxisLabel33,
            customAxisLabel34,
            customAxisLabel35,
            customAxisLabel36,
            customAxisLabel37,
            customAxisLabel38,
            customAxisLabel39,
            customAxisLabel40,
            customAxisLabel41,
            customAxisLabel42,
            customAxisLabel43,
            customAxisLabel44,
            customAxisLabel45,
            customAxisLabel46,
            customAxisLabel47,
            customAxisLabel48});
            xyDiagram1.AxisX.Label.Staggered = true;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = false;
            xyDiagram1.AxisX.Tickmarks.MinorVisible = false;
            xyDiagram1.AxisX.Title.Text = "时间(单位:小时)";
            xyDiagram1.AxisX.Title.Visible = true;
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series1.Name = "上基线";
            pointSeriesLabel1.HiddenSerializableString = "to be serialized";
            pointSeriesLabel1.Visible = false;
            series1.Label = pointSeriesLabel1;
            series1.PointOptionsTypeName = "PointOptions";
            series1.View = lineSeriesView1;
            series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series2.Name = "下基线";
            pointSeriesLabel2.HiddenSerializableString = "to be serialized";
            pointSeriesLabel2.LineColor = System.Drawing.Color.Fuchsia;
            pointSeriesLabel2.Visible = false;
            series2.Label = pointSeriesLabel2;
            series2.PointOptionsTypeName = "PointOptions";
            series2.View = lineSeriesView2;
            lineSeriesView3.Color = System.Drawing.Color.Red;
            series3.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series3.Name = "上容忍严重";
            pointSeriesLabel3.HiddenSerializableString = "to be serialized";
            pointSeriesLabel3.Visible = false;
            series3.Label = pointSeriesLabel3;
            series3.PointOptionsTypeName = "PointOptions";
            series3.View = lineSeriesView3;
            lineSeriesView4.Color = System.Drawing.Color.Orange;
            series4.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series4.Name = "上容忍主要";
            pointSeriesLabel4.HiddenSerializableString = "to be serialized";
            pointSeriesLabel4.Visible = false;
            series4.Label = pointSeriesLabel4;
            series4.PointOptionsTypeName = "PointOptions";
            series4.View = lineSeriesView4;
            lineSeriesView5.Color = System.Drawing.Color.Yellow;
            series5.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series5.Name = "上容忍次要";
            pointSeriesLabel5.HiddenSerializableString = "to be serialized";
            pointSeriesLabel5.Visible = false;
            series5.Label = pointSeriesLabel5;
            series5.PointOptionsTypeName = "PointOptions";
            series5.View = lineSeriesView5;
            lineSeriesView6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            series6.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series6.Name = "上容忍提示";
            pointSeriesLabel6.HiddenSerializableString = "to be serialized";
            pointSeriesLabel6.Visible = false;
            series6.Label = pointSeriesLabel6;
            series6.PointOptionsTypeName = "PointOptions";
            series6.View = lineSeriesView6;
            lineSeriesView7.Color = System.Drawing.Color.Red;
            series7.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series7.Name = "下容忍严重";
            pointSeriesLabel7.HiddenSerializableString = "to be serialized";
            pointSeriesLabel7.Visible = false;
            series7.Label = pointSeriesLabel7;
            series7.PointOptionsTypeName = "PointOptions";
            series7.View = lineSeriesView7;
            lineSeriesView8.Color = System.Drawing.Color.Orange;
            series8.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series8.Name = "下容忍主要";
            pointSeriesLabel8.HiddenSerializableString = "to be serialized";
            pointSeriesLabel8.Visible = false;
            series8.Label = pointSeriesLabel8;
            series8.PointOptionsTypeName = "PointOptions";
            series8.View = lineSeriesView8;
            lineSeriesView9.Color = System.Drawing.Color.Yellow;
            series9.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series9.Name = "下容忍次要";
            pointSeriesLabel9.HiddenSerializableString = "to be serialized";
            pointSeriesLabel9.Visible = false;
            series9.Label = pointSeriesLabel9;
            series9.PointOptionsTypeName = "PointOptions";
            series9.View = lineSeriesView9;
            lineSeriesView10.Color = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            series10.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series10.Name = "下容忍提示";
            pointSeriesLabel10.HiddenSerializableString = "to be serialized";
            pointSeriesLabel10.Visible = false;
            series10.Label = pointSeriesLabel10;
            series10.PointOptionsTypeName = "PointOptions";
            series10.View = lineSeriesView10;
            // 
            // frmHolidyMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 395);
            this.Controls.Add(this.chartControl2);
            this.Controls.Add(this.pictureEdit1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHolidyMap";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "动态门限分析图";
            this.Load += new System.EventHandler(this.frmHolidyMap_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl2)).EndInit();
            this.ResumeLayout(false);

        }

      
        #endregion


    }
}
