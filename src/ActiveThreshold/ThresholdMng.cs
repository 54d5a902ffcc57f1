/*
 * Lets a user set the eight alert tolerances of one performance indicator (severe, major, minor
 * and info, above and below) for one object, for several comma-separated objects, or for a general
 * row whose obj_id is null when ObjID is empty. Tolerances are kept either as percentages (FMODE
 * 0, the _PER columns) or as absolute values (FMODE 1), and the two radio buttons switch between
 * these column sets. On load the object list is filled, then ShowHistoryData copies the stored
 * perf_conf_active_threshold row into the spin edits. The compute button runs ComputeUpDownValue,
 * which takes a mean ± 3 standard deviation band over roughly the last month and writes
 * five-minute high and low baselines, dated yesterday, into perf_conf_active_threshold_fun;
 * ShowImgs reads them back and draws them with each non-zero percentage applied. Every step reads
 * the ActivePerfThreshold property, and its IsInsertOrUpdate value 'I' or 'U' picks the insert or
 * update path, so it must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using MetarCommonSupport;
using DevExpress.Data;
using System.Data.OracleClient;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;

namespace TelvaTor.ActiveThreshold
{
    public partial class ThresholdMng : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Static, so one wait dialog slot is shared by every instance of this form; waitBusy fills
        /// it on a non-empty title and closes it on an empty one.
        /// </summary>
        private static DevExpress.Utils.WaitDialogForm waitDialog = null;
        /// <summary>
        /// Query and non-query helper for this form; every SQL string built below goes through it,
        /// apart from Compute and GetDTExecuteSQL, which open their own OracleConnection.
        /// </summary>
        IDBAgent oraAgent = ClsDBAccess.CreateDBAgent();
        /// <summary>
        /// Module name passed to ClsShowSuggestMessage when add and modify results are reported.
        /// </summary>
        string strModelName = "性能门限";
        /// <summary>
        /// sbtnConfirm_Click calls FlushTree on it after the per-object save loop, so the caller
        /// has to assign it before that path runs.
        /// </summary>
        public Threshold frmThreshod = null;//传父页面过来
        /// <summary>
        /// Written only by Compute: empty when the stored procedure's output parameter is empty,
        /// otherwise that output with a failure prefix in front.
        /// </summary>
        string flags = null;

        public ThresholdMng()
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// Backing field that every query and save in this form reads; Load uses it without a null
        /// check.
        /// </summary>
        ActivePerfThreshold _ActivePerfThreshold;
        /// <summary>
        /// Must be assigned before the form loads, because ThresholdMng_Load reads ResName, ObjID
        /// and IsInsertOrUpdate from it directly.
        /// </summary>
        public ActivePerfThreshold ActivePerfThreshold
        {
            get { return _ActivePerfThreshold; }
            set { _ActivePerfThreshold = value; }
        }

        /// <summary>
        /// Doubles each single quote so the value can be placed inside a single-quoted SQL literal,
        /// e.g. a'b becomes a''b; null stays null, and string concatenation then inserts nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 展示历史数据
        /// <summary>
        /// Loads the stored tolerance row into the eight spin edits and sets the mode radio and the
        /// percent labels from the row's FMODE; when no row matches, it zeroes all eight edits.
        /// </summary>
        void ShowHistoryData()
        {
            int mode = 99;//用来判断是模式0还是模式1 
            String sql = null;

            // No threshold attached means there is nothing to look up, so the edits keep their
            // current values.
            if (_ActivePerfThreshold == null) return;

            #region 查询
            // A non-empty ObjID selects per-object rows, keyed by obj_id, para_name and resid.
            if (_ActivePerfThreshold.ObjID != null && _ActivePerfThreshold.ObjID != "")
            {
                sql = "select * from perf_conf_active_threshold where obj_id ='" + EscapeSql(_ActivePerfThreshold.ObjID) + "' AND para_name = '" + EscapeSql(_ActivePerfThreshold.ParaEnName)
                    + "' and resid='" + EscapeSql(_ActivePerfThreshold.ResID) + "'";
                // With several comma-separated ids, the whole string would match no single obj_id,
                // so the id currently selected in the list is used; the list must therefore be
                // bound and have a selection first.
                if (_ActivePerfThreshold.ObjID.Split(',').Length > 1)
                {
                    sql = "select * from perf_conf_active_threshold where obj_id ='" + EscapeSql(txtOjb.SelectedValue.ToString())
                        + "' AND para_name = '" + EscapeSql(_ActivePerfThreshold.ParaEnName) + "' and resid='" + EscapeSql(_ActivePerfThreshold.ResID) + "'";
                }
            }
            else
            {
                // Empty ObjID means the general configuration, stored with obj_id null.
                sql = "select * from perf_conf_active_threshold where obj_id is null AND para_name = '" + EscapeSql(_ActivePerfThreshold.ParaEnName) + "' and resid='" + EscapeSql(_ActivePerfThreshold.ResID) + "'";
            }

            DataTable dt = oraAgent.ExeQuery(sql);

            #endregion
            if (dt.Rows.Count > 0) //如果数据库中有值则展示出来
            {
                // FMODE 0 is the percentage mode: radioButton2 is checked and the eight
                // percent-sign labels are shown.
                if (dt.Rows[0]["FMODE"].ToString() == "0")
                {
                    this.radioButton2.Checked = true;
                    mode = 0;
                    labelControl7.Visible = true;
                    labelControl8.Visible = true;
                    labelControl9.Visible = true;
                    labelControl10.Visible = true;
                    labelControl11.Visible = true;
                    labelControl12.Visible = true;
                    labelControl13.Visible = true;
                    labelControl14.Visible = true;
                }
                else if (dt.Rows[0][3].ToString() == "1")
                {
                    // Reached when the fourth column, read by position, holds 1. Checking
                    // radioButton1 unchecks radioButton2 in the same group box, which raises
                    // radioButton2_CheckedChanged and reloads the absolute columns from the
                    // database a second time.
                    this.radioButton1.Checked = true;
                    mode = 1;
                    labelControl7.Visible = false;
                    labelControl8.Visible = false;
                    labelControl9.Visible = false;
                    labelControl10.Visible = false;
                    labelControl11.Visible = false;
                    labelControl12.Visible = false;
                    labelControl13.Visible = false;
                    labelControl14.Visible = false;
                }

                // mode stays 99 when FMODE is neither 0 nor 1; that case takes the else branch and
                // loads the absolute columns without changing the radio buttons.
                if (mode == 0) //判断是模式0还是模式1 
                {
                    // Each row overwrites the same edits, so with several matching rows the last
                    // one returned wins.
                    foreach (DataRow row in dt.Rows)
                    {
                        this.UpTopEdit.Text = row["HIGH_SEVERITY_PER"].ToString();
                        this.UpMainEdit.Text = row["HIGH_PRIMARY_PER"].ToString();
                        this.UpSubMainEdit.Text = row["HIGH_MINOR_PER"].ToString();
                        this.UpTipEdit.Text = row["HIGH_INFO_PER"].ToString();
                        this.DownTopEdit.Text = row["LOW_SEVERITY_PER"].ToString();
                        this.DownMainEdit.Text = row["LOW_PRIMARY_PER"].ToString();
                        this.DownSubMainEdit.Text = row["LOW_MINOR_PER"].ToString();
                        this.DownTipEdit.Text = row["LOW_INFO_PER"].ToString();
                    }
                }
                else
                    foreach (DataRow row in dt.Rows)
                    {
                        this.UpTopEdit.Text = row["HIGH_SEVERITY"].ToString();
                        this.UpMainEdit.Text = row["HIGH_PRIMARY"].ToString();
                        this.UpSubMainEdit.Text = row["HIGH_MINOR"].ToString();
                        this.UpTipEdit.Text = row["HIGH_INFO"].ToString();
                        this.DownTopEdit.Text = row["LOW_SEVERITY"].ToString();
                        this.DownMainEdit.Text = row["LOW_PRIMARY"].ToString();
                        this.DownSubMainEdit.Text = row["LOW_MINOR"].ToString();
                        this.DownTipEdit.Text = row["LOW_INFO"].ToString();
                    }

            }
            else //如果数据库中没有值则置为0
            {
                // No stored row: all eight edits are reset to 0, which ShowImgs treats as having
                // no tolerance line.
                this.UpTopEdit.Value = new decimal(0);
                this.UpMainEdit.Value = new decimal(0);
                this.UpSubMainEdit.Value = new decimal(0);
                this.UpTipEdit.Value = new decimal(0);
                this.DownTopEdit.Value = new decimal(0);
                this.DownMainEdit.Value = new decimal(0);
                this.DownSubMainEdit.Value = new decimal(0);
                this.DownTipEdit.Value = new decimal(0);
            }
        }

        /// <summary>
        /// 当模式更改的时候，对应展示该模式数据
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            // Runs whenever radioButton2 is checked or unchecked, and clicking radioButton1
            // unchecks it, so this covers both directions. Unlike ShowHistoryData it takes the
            // mode from the radio state, not from FMODE, so switching shows the stored values of
            // the other column set of the same row.
            int mode = 99;//用来判断是模式0还是模式1 
            String sql = null;

            // Returns without touching the edits or labels when no threshold is attached.
            if (_ActivePerfThreshold == null) return;

            #region 查询
            // Same three-way row selection as ShowHistoryData: single object, selected object of
            // several, or the general row with a null obj_id.
            if (_ActivePerfThreshold.ObjID != null && _ActivePerfThreshold.ObjID != "")
            {
                sql = "select * from perf_conf_active_threshold where obj_id ='" + EscapeSql(_ActivePerfThreshold.ObjID) + "' AND para_name = '" + EscapeSql(_ActivePerfThreshold.ParaEnName)
                    + "' and resid='" + EscapeSql(_ActivePerfThreshold.ResID) + "'";
                if (_ActivePerfThreshold.ObjID.Split(',').Length > 1)
                {
                    sql = "select * from perf_conf_active_threshold where obj_id ='" + EscapeSql(txtOjb.SelectedValue.ToString()) + "' AND para_name = '" + EscapeSql(_ActivePerfThreshold.ParaEnName) + "' and resid='" + EscapeSql(_ActivePerfThreshold.ResID) + "'";
                }
            }
            else
            {
                sql = "select * from perf_conf_active_threshold where obj_id is null AND para_name = '" + EscapeSql(_ActivePerfThreshold.ParaEnName) + "' and resid='" + EscapeSql(_ActivePerfThreshold.ResID) + "'";
            }

            DataTable dt = oraAgent.ExeQuery(sql);
            #endregion

            // Percentage mode shows the percent-sign labels; absolute mode hides them.
            if (radioButton2.Checked)
            {
                mode = 0;
                labelControl7.Visible = true;
                labelControl8.Visible = true;
                labelControl9.Visible = true;
                labelControl10.Visible = true;
                labelControl11.Visible = true;
                labelControl12.Visible = true;
                labelControl13.Visible = true;
                labelControl14.Visible = true;
            }
            else
            {
                mode = 1;
                labelControl7.Visible = false;
                labelControl8.Visible = false;
                labelControl9.Visible = false;
                labelControl10.Visible = false;
                labelControl11.Visible = false;
                labelControl12.Visible = false;
                labelControl13.Visible = false;
                labelControl14.Visible = false;
            }
            // When a row exists, the column set of the chosen mode is copied in, and the last row
            // wins if there are several.
            if (dt.Rows.Count > 0) //如果数据库中有值则展示出来
            {
                if (mode == 0) //判断是模式0还是模式1 
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        this.UpTopEdit.Text = row["HIGH_SEVERITY_PER"].ToString();
                        this.UpMainEdit.Text = row["HIGH_PRIMARY_PER"].ToString();
                        this.UpSubMainEdit.Text = row["HIGH_MINOR_PER"].ToString();
                        this.UpTipEdit.Text = row["HIGH_INFO_PER"].ToString();
                        this.DownTopEdit.Text = row["LOW_SEVERITY_PER"].ToString();
                        this.DownMainEdit.Text = row["LOW_PRIMARY_PER"].ToString();
                        this.DownSubMainEdit.Text = row["LOW_MINOR_PER"].ToString();
                        this.DownTipEdit.Text = row["LOW_INFO_PER"].ToString();
                    }
                }
                else
                    foreach (DataRow row in dt.Rows)
                    {
                        this.UpTopEdit.Text = row["HIGH_SEVERITY"].ToString();
                        this.UpMainEdit.Text = row["HIGH_PRIMARY"].ToString();
                        this.UpSubMainEdit.Text = row["HIGH_MINOR"].ToString();
                        this.UpTipEdit.Text = row["HIGH_INFO"].ToString();
                        this.DownTopEdit.Text = row["LOW_SEVERITY"].ToString();
                        this.DownMainEdit.Text = row["LOW_PRIMARY"].ToString();
                        this.DownSubMainEdit.Text = row["LOW_MINOR"].ToString();
                        this.DownTipEdit.Text = row["LOW_INFO"].ToString();
                    }

            }
            else //如果数据库中没有值则置为0
            {
                // Nothing stored for this key, so both modes show zeros.
                this.UpTopEdit.Value = new decimal(0);
                this.UpMainEdit.Value = new decimal(0);
                this.UpSubMainEdit.Value = new decimal(0);
                this.UpTipEdit.Value = new decimal(0);
                this.DownTopEdit.Value = new decimal(0);
                this.DownMainEdit.Value = new decimal(0);
                this.DownSubMainEdit.Value = new decimal(0);
                this.DownTipEdit.Value = new decimal(0);
            }
        }
        #endregion

        /// <summary>
        /// Fills the header fields and object list, loads stored tolerances, then charts
        /// yesterday's baselines. In insert mode the compute button is enabled and the chart is
        /// drawn only when baseline rows already exist; in update mode the button stays off and
        /// ShowImgs always runs.
        /// </summary>
        private void ThresholdMng_Load(object sender, EventArgs e)
        {
            // Sets the form icon through the shared helper before anything else is filled in.
            ClsCommonFun.InitIcon(this);

            // Throws NullReferenceException if ActivePerfThreshold was not assigned before Show.
            txtObjType.Text = _ActivePerfThreshold.ResName;

            //展示对象下拉框
            #region 显示对象及对应数据
            if (!string.IsNullOrEmpty(_ActivePerfThreshold.ObjID))
            {
                // ObjID may hold one id or several ids joined by commas; every piece becomes one
                // list entry.
                string[] objs = _ActivePerfThreshold.ObjID.Split(',');
                txtOjb.Items.Clear();
                if (objs.Length == 1)
                {
                    // A single object is added as a plain display-name item with no data source;
                    // later code checks Items.Count == 1 and then uses ObjID itself, not
                    // SelectedValue.
                    txtOjb.Items.Add(MetarCommonSupport.ShareData.Instance.GetObjNameById(_ActivePerfThreshold.ObjID));
                }
                else if (objs.Length > 1)
                {
                    // Several objects are bound as an objid/objname table, so SelectedValue yields
                    // the id and the display shows the name.
                    DataTable dt1 = new DataTable();
                    dt1.Columns.Add("objid");
                    dt1.Columns.Add("objname");
                    foreach (string obj in objs)
                    {
                        DataRow row = dt1.NewRow();
                        row[0] = obj;
                        row[1] = MetarCommonSupport.ShareData.Instance.GetObjNameById(obj);
                        dt1.Rows.Add(row);
                    }
                    if (dt1.Rows.Count > 0)
                    {
                        txtOjb.DataSource = dt1;
                        txtOjb.DisplayMember = "objname";
                        txtOjb.ValueMember = "objid";
                    }
                }
            }
            else
            {
                if (_ActivePerfThreshold.ObjID == null || _ActivePerfThreshold.ObjID == "")
                {
                    // With no object given, the list shows every object of this resource type
                    // taken from its view source.
                    ShowObjs();
                    // Brings this form back to the front after the list is filled.
                    this.Activate();
                }
            }
            #endregion

            // The list is filled before ShowHistoryData runs on the next line, because for several
            // objects that method reads txtOjb.SelectedValue.
            txtStandardName.Text = _ActivePerfThreshold.ParaChName;

            //展示历史数据
            ShowHistoryData();

            // An empty list gives no object to chart, so loading stops here with the history
            // values already shown.
            if (txtOjb.Items.Count == 0) return;
            // Only the upper baseline series is cleared here; ShowImgs adds points without
            // clearing any series.
            chartControl2.Series[0].Points.Clear();
            //展示计算的结果图
            if (_ActivePerfThreshold.IsInsertOrUpdate == 'I')
            {
                // Insert mode allows computing the baselines; yesterday's rows are looked up first
                // so the chart is drawn only when data exists.
                this.sbtnCompute.Enabled = true;
                string sql = null;
                // Read before the branch, but the value is only used for the multi-object query;
                // the single-item case queries by ObjID.
                string objId = txtOjb.SelectedValue.ToString();
                if (txtOjb.Items.Count == 1)
                {
                    // Yesterday's baseline rows for the single object, in time order; the compute
                    // step writes rows under yesterday's date.
                    sql = "select curr_high_base,CURR_LOW_BASE,to_char(start_time,'yyyy-MM-dd HH24:MI:SS') start_time from perf_conf_active_threshold_fun t where t.resid='"
                            + EscapeSql(_ActivePerfThreshold.ResID) + "' and t.obj_id='" + EscapeSql(_ActivePerfThreshold.ObjID) + "' and t.para_name='" + EscapeSql(_ActivePerfThreshold.ParaEnName)
                            + "' and to_char(start_time,'yyyy-MM-dd')='" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "' order by start_time";
                }
                else if (((System.Data.DataTable)txtOjb.DataSource).Rows.Count > 0)
                {
                    // Same query for the object selected in the bound list.
                    sql = "select curr_high_base,CURR_LOW_BASE,to_char(start_time,'yyyy-MM-dd HH24:MI:SS') start_time from perf_conf_active_threshold_fun t where t.resid='"
                        + EscapeSql(_ActivePerfThreshold.ResID) + "' and t.obj_id='" + EscapeSql(objId) + "' and t.para_name='" + EscapeSql(_ActivePerfThreshold.ParaEnName)
                        + "' and to_char(start_time,'yyyy-MM-dd')='" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "' order by start_time";
                }
                DataTable dt = oraAgent.ExeQuery(sql);
                // ShowImgs runs the same query again and draws the result; this check only avoids
                // calling it when there are no rows.
                if (dt.Rows.Count != 0)
                {
                    ShowImgs();
                }
            }
            else if (_ActivePerfThreshold.IsInsertOrUpdate == 'U')
            {
                // Update mode cannot compute again; ShowImgs either draws the stored baselines or
                // shows the no-data title.
                this.sbtnCompute.Enabled = false;
                ShowImgs();
            }
        }
        /// <summary>
        /// Draws each stored percentage of one object as a flat line across the 0 to 24 hour axis
        /// on series 2 to 9. It draws only in percentage mode; in absolute mode it queries and
        /// draws nothing.
        /// </summary>
        private void ShowConfigValue(string objid)
        {
            string sql = "select * from perf_conf_active_threshold t where t.resid='" + EscapeSql(_ActivePerfThreshold.ResID)
               + "' and t.obj_id='" + EscapeSql(objid) + "' and t.para_name='" + EscapeSql(_ActivePerfThreshold.ParaEnName) + "'";
            DataTable dt = oraAgent.ExeQuery(sql);
            // Series 2 to 5 take the upper values in order severe, major, minor, info; series 6 to
            // 9 take the lower ones in the same order.
            if (this.radioButton2.Checked)
            {
                foreach (DataRow drow in dt.Rows)
                {
                    ShowImages(drow["HIGH_SEVERITY_PER"].ToString(), 2);
                    ShowImages(drow["HIGH_PRIMARY_PER"].ToString(), 3);
                    ShowImages(drow["HIGH_MINOR_PER"].ToString(), 4);
                    ShowImages(drow["HIGH_INFO_PER"].ToString(), 5);
                    ShowImages(drow["LOW_SEVERITY_PER"].ToString(), 6);
                    ShowImages(drow["LOW_PRIMARY_PER"].ToString(), 7);
                    ShowImages(drow["LOW_MINOR_PER"].ToString(), 8);
                    ShowImages(drow["LOW_INFO_PER"].ToString(), 9);
                }
            }

        }
        /// <summary>
        /// Plots yesterday's baselines of the current object on series 0 and 1, and on series 2 to
        /// 9 each non-zero tolerance applied to them as a percentage. It only adds points, so
        /// callers clear the series they need first.
        /// </summary>
        private void ShowImgs()
        {
            string sql = null;

            double highBase, lowBase, upperBand, lowerBand;
            // Throws if no list item is selected, because the value is read before checking which
            // query applies.
            string objId = txtOjb.SelectedValue.ToString();
            // One item means the list was filled from a single ObjID, so that id is used as is;
            // otherwise the bound table's selected id is used.
            if (txtOjb.Items.Count == 1)
            {
                sql = "select curr_high_base,CURR_LOW_BASE,to_char(start_time,'yyyy-MM-dd HH24:MI:SS') start_time from perf_conf_active_threshold_fun t where t.resid='"
                            + EscapeSql(_ActivePerfThreshold.ResID) + "' and t.obj_id='" + EscapeSql(_ActivePerfThreshold.ObjID) + "' and t.para_name='" + EscapeSql(_ActivePerfThreshold.ParaEnName)
                            + "' and to_char(start_time,'yyyy-MM-dd')='" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "' order by start_time";
            }
            else if (((System.Data.DataTable)txtOjb.DataSource).Rows.Count > 0)
            {
                sql = "select curr_high_base,CURR_LOW_BASE,to_char(start_time,'yyyy-MM-dd HH24:MI:SS') start_time from perf_conf_active_threshold_fun t where t.resid='"
                + EscapeSql(_ActivePerfThreshold.ResID) + "' and t.obj_id='" + EscapeSql(objId) + "' and t.para_name='" + EscapeSql(_ActivePerfThreshold.ParaEnName)
                + "' and to_char(start_time,'yyyy-MM-dd')='" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "' order by start_time";
            }
            DataTable dt = oraAgent.ExeQuery(sql);
            if (dt.Rows.Count != 0)
            {
                // Hides any earlier no-data title before drawing.
                chartControl2.Titles[0].Visible = false;
                chartControl2.Titles[0].Text = null;
                #region chart
                // Tolerance lines are drawn without point markers; the two baseline series keep
                // their view settings.
                for (int j = 2; j < 10; j++)
                {
                    Series s = chartControl2.Series[j];
                    LineSeriesView lsv = (LineSeriesView)s.View;
                    lsv.LineMarkerOptions.Visible = false;
                }

                // Takes every 11th row to thin the curve: with the 287 rows a full computed day
                // leaves under yesterday's date, rows 0, 11, …, 286 give 27 points.
                for (int i = 0; i <= dt.Rows.Count - 1; i = i + 11)
                {
                    // Column 2 is start_time formatted as yyyy-MM-dd HH24:MI:SS by the query, so
                    // it parses back to a full timestamp.
                    DateTime d = DateTime.Parse(dt.Rows[i][2].ToString());
                    // X is the time of day in hours, e.g. 13:30 becomes 13.5, so all points fall
                    // on a 0 to 24 axis whatever the date.
                    double X = d.Hour + (d.Minute * 1.0 / 60);
                    // Columns 0 and 1 are curr_high_base and CURR_LOW_BASE, in the order of the
                    // select list.
                    highBase = System.Convert.ToDouble(dt.Rows[i][0].ToString());
                    lowBase = System.Convert.ToDouble(dt.Rows[i][1].ToString());
                    SeriesPoint sp1 = new SeriesPoint(X, new double[] { highBase });
                    chartControl2.Series[0].Points.Add(sp1);
                    SeriesPoint sp2 = new SeriesPoint(X, new double[] { lowBase });
                    chartControl2.Series[1].Points.Add(sp2);

                    // A zero edit means no tolerance at that level, so its series gets no point.
                    if (this.UpTopEdit.Value != new decimal(0))
                    {
                        // Upper line is the high baseline raised by the percentage, e.g. 20 % on a
                        // high base of 50 gives 60. The formula is the same whichever mode the
                        // radio buttons show.
                        upperBand = (1 + System.Convert.ToDouble(this.UpTopEdit.Value) / 100) * highBase;
                        ShowUpDownPer(X, upperBand, 2);
                    }
                    if (this.UpMainEdit.Value != new decimal(0))
                    {
                        upperBand = (1 + System.Convert.ToDouble(this.UpMainEdit.Value) / 100) * highBase;
                        ShowUpDownPer(X, upperBand, 3);
                    }
                    if (this.UpSubMainEdit.Value != new decimal(0))
                    {
                        upperBand = (1 + System.Convert.ToDouble(this.UpSubMainEdit.Value) / 100) * highBase;
                        ShowUpDownPer(X, upperBand, 4);
                    }
                    if (this.UpTipEdit.Value != new decimal(0))
                    {
                        upperBand = (1 + System.Convert.ToDouble(this.UpTipEdit.Value) / 100) * highBase;
                        ShowUpDownPer(X, upperBand, 5);
                    }
                    if (this.DownTopEdit.Value != new decimal(0))
                    {
                        // Lower line is the low baseline lowered by the percentage, e.g. 10 % on a
                        // low base of 30 gives 27.
                        lowerBand = (1 - System.Convert.ToDouble(this.DownTopEdit.Value) / 100) * lowBase;
                        ShowUpDownPer(X, lowerBand, 6);
                    }
                    if (this.DownMainEdit.Value != new decimal(0))
                    {
                        lowerBand = (1 - System.Convert.ToDouble(this.DownMainEdit.Value) / 100) * lowBase;
                        ShowUpDownPer(X, lowerBand, 7);
                    }
                    if (this.DownSubMainEdit.Value != new decimal(0))
                    {
                        lowerBand = (1 - System.Convert.ToDouble(this.DownSubMainEdit.Value) / 100) * lowBase;
                        ShowUpDownPer(X, lowerBand, 8);
                    }
                    if (this.DownTipEdit.Value != new decimal(0))
                    {
                        lowerBand = (1 - System.Convert.ToDouble(this.DownTipEdit.Value) / 100) * lowBase;
                        ShowUpDownPer(X, lowerBand, 9);
                    }
                }
                #endregion
            }
            else
            {
                // No rows: insert mode stays silent because the compute button can still produce
                // data, while update mode puts a no-data message in the chart title.
                if (_ActivePerfThreshold.IsInsertOrUpdate == 'I')
                {
                    chartControl2.Titles[0].Visible = false;
                }
                else if (_ActivePerfThreshold.IsInsertOrUpdate == 'U')
                {
                    chartControl2.Titles[0].Visible = true;
                    chartControl2.Titles[0].Text = "该指标未采集到任何数据!";
                }
            }


        }
        /// <summary>
        /// Adds a horizontal line for one value on series m, made of two points at X = 0 and X =
        /// 24.
        /// </summary>
        private void ShowImages(string values, int m)
        {
            if (values == "0")
                return;
            // The step of 24 means the loop runs exactly for i = 0 and i = 24.
            for (int i = 0; i < 25; i = i + 24)
            {
                SeriesPoint sp = new SeriesPoint(System.Convert.ToDouble(i), new double[] { System.Convert.ToDouble(values) });

                chartControl2.Series[m].Points.Add(sp);
                Series s = chartControl2.Series[m];
                LineSeriesView lsv = (LineSeriesView)s.View;
                lsv.LineMarkerOptions.Visible = false;
            }
        }

        /// <summary>
        /// Adds one point to series m with no zero check; ShowImgs filters out zero tolerances
        /// before calling it.
        /// </summary>
        private void ShowUpDownPer(double X, double values, int m)
        {
            SeriesPoint sp = new SeriesPoint(X, new double[] { values });
            chartControl2.Series[m].Points.Add(sp);
        }

        /// <summary>
        /// DateTime-axis overload that skips a value of exactly 0.
        /// </summary>
        private void ShowUpDownPer(DateTime X, double values, int m)
        {
            if (values == 0)
                return;
            SeriesPoint sp = new SeriesPoint(X, new double[] { values });
            chartControl2.Series[m].Points.Add(sp);
        }

        /// <summary>
        ///此方法停用
        /// 调用计算存储过程（判断当前是否正在计算）
        /// </summary>
        private void Compute()
        {
            // Calls the ComputeUpAndDownValue stored procedure for the current resource, object
            // and indicator on its own connection, and stores the procedure's output text in
            // flags.
            OracleConnection conn = new OracleConnection(ClsDBAccess.DefaultConStr);
            try
            {
                conn.Open();

                System.Data.OracleClient.OracleCommand cmd = new System.Data.OracleClient.OracleCommand("ComputeUpAndDownValue", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // 参数定义
                System.Data.OracleClient.OracleParameter[] param = { 
                  new System.Data.OracleClient.OracleParameter("resourceid", _ActivePerfThreshold.ResID),
                  new System.Data.OracleClient.OracleParameter("objid",  _ActivePerfThreshold.ObjID),
                  new System.Data.OracleClient.OracleParameter("paraname",  _ActivePerfThreshold.ParaEnName),
                  new System.Data.OracleClient.OracleParameter("flag", OracleType.VarChar,255)
                };

                param[0].Direction = ParameterDirection.Input;
                param[1].Direction = ParameterDirection.Input;
                param[2].Direction = ParameterDirection.Input;
                // The fourth parameter is an output string of up to 255 characters that the
                // procedure fills.
                param[3].Direction = ParameterDirection.Output;

                for (int i = 0; i < param.Length; i++)
                {
                    cmd.Parameters.Add(param[i]);
                }
                cmd.ExecuteNonQuery();

                // A DBNull output turns into an empty string here, which counts as success.
                flags = param[3].Value.ToString();

                if (flags.Length > 0)
                {
                    flags = "存储过程调用失败！" + flags;

                }
            }
            catch (Exception ex)
            {
                // Rethrown as a plain Exception carrying only the message, so the original
                // exception type is not passed on.
                throw new Exception(ex.Message);
            }
            finally
            {
                // The connection is closed whether the call succeeded or threw.
                conn.Close();
            }
        }

        /// <summary>
        /// 计算
        /// </summary>
        private void sbtnCompute_Click(object sender, EventArgs e)
        {
            // Refuses to compute when the selected object already has baseline rows dated
            // yesterday; otherwise computes and draws the selected object, and with several
            // objects then computes all the others behind a wait dialog.
            try
            {
                // Single object: the guard counts yesterday's rows for ObjID itself.
                if (txtOjb.Items.Count == 1)
                {
                    string sqlstr = "select count(*) from perf_conf_active_threshold_fun t where t.resid='" + EscapeSql(_ActivePerfThreshold.ResID) + "' and t.obj_id='"
                       + EscapeSql(_ActivePerfThreshold.ObjID) + "' and t.para_name='" + EscapeSql(_ActivePerfThreshold.ParaEnName) + "' and to_char(t.start_time,'yyyy-MM-dd')='"
                       + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "'";
                    // Count of existing rows; any value above 0 stops the click so the same day is
                    // not written twice.
                    int brs = int.Parse(oraAgent.ExeQuery(sqlstr).Rows[0][0].ToString());
                    if (brs > 0)
                    {
                        MetarCommonSupport.MetarMessageBox.Show(this.txtOjb.SelectedItem.ToString() + "的性能指标(" + _ActivePerfThreshold.ParaChName + ")当日已经计算，不能重复计算！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else if (((System.Data.DataTable)txtOjb.DataSource).Rows.Count > 1)
                {
                    // Several objects: the guard covers only the selected id.
                    string objId = txtOjb.SelectedValue.ToString();
                    string sqlstr = "select count(*) from perf_conf_active_threshold_fun t where t.resid='" + EscapeSql(_ActivePerfThreshold.ResID) + "' and t.obj_id='"
                        + EscapeSql(objId) + "' and t.para_name='" + EscapeSql(_ActivePerfThreshold.ParaEnName) + "' and to_char(t.start_time,'yyyy-MM-dd')='"
                        + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "'";
                    int brs = int.Parse(oraAgent.ExeQuery(sqlstr).Rows[0][0].ToString());
                    if (brs > 0)
                    {
                        MetarCommonSupport.MetarMessageBox.Show(this.txtOjb.SelectedItem.ToString() + "的性能指标(" + _ActivePerfThreshold.ParaChName + ")当日已经计算，不能重复计算！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                //此处获取执行结果，并展示上下基线
                Application.DoEvents();//计算上下线可能需要点时间，等一下
                // The wait dialog opens only after Application.DoEvents has let pending UI work
                // finish.
                if (txtOjb.Items.Count == 1)
                {
                    // waitBusy with text opens the dialog and waitBusy with an empty string closes
                    // it, so the calls come in pairs around each compute.
                    waitBusy("正在计算上下基线，请稍候...");
                    ComputeUpDownValue(_ActivePerfThreshold.ResID, _ActivePerfThreshold.ObjID, _ActivePerfThreshold.ParaEnName);
                    waitBusy("");
                    // Brings the form back to the front after the dialog closes, before the chart
                    // is drawn.
                    this.Activate();
                    ShowImgs();
                }
                else if (((System.Data.DataTable)txtOjb.DataSource).Rows.Count > 1)
                {
                    waitBusy("正在计算上下基线，请稍候...");
                    // The selected object is computed and drawn first, so the user sees its chart
                    // before the others are processed.
                    string objId = txtOjb.SelectedValue.ToString();
                    ComputeUpDownValue(_ActivePerfThreshold.ResID, objId, _ActivePerfThreshold.ParaEnName);
                    waitBusy("");
                    ShowImgs();
                    // A second wait dialog covers the remaining objects, which are computed but
                    // not drawn.
                    waitBusy("正在计算其它对象上下基线，请稍候...");
                    DataTable dt = (System.Data.DataTable)txtOjb.DataSource;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Skips the object already computed above. The yesterday check covered
                        // only that object; the others are computed without it.
                        if (objId == dt.Rows[i][0].ToString())
                        {
                            continue;
                        }
                        ComputeUpDownValue(_ActivePerfThreshold.ResID, dt.Rows[i][0].ToString(), _ActivePerfThreshold.ParaEnName);
                    }
                    waitBusy("");
                }
            }
            catch (Exception ex)
            {
                // Errors from the queries or the computation are rethrown with their message only.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Runs a query on its own connection opened with the default connection string and fills a
        /// new DataTable with the result, without going through oraAgent.
        /// </summary>
        private DataTable GetDTExecuteSQL(string strsql)
        {
            OracleConnection cn = new OracleConnection(ClsDBAccess.DefaultConStr);
            cn.Open();
            OracleDataAdapter da = new OracleDataAdapter(strsql, cn);
            DataTable ds = new DataTable();
            da.Fill(ds);
            return ds;
        }
        /// <summary>
        /// Computes yesterday's baselines for one object and indicator in three stages: a mean ± 3
        /// standard deviation band over the last 30 days plus any excluded days, then a list of
        /// days that had in-band values, then for each of the 288 five-minute slots the highest and
        /// lowest in-band value across those days, inserted as one row per slot.
        /// </summary>
        private void ComputeUpDownValue(string resid, string objid, string paraname)
        {
            string sql;
            string querySql;
            int month, day;
            // Number of excluded days found in the last 30; each one pushes the start of the data
            // window back by one day.
            int emptyDate = 0;
            decimal low;
            decimal high;
            DataTable dtDate;
            StringBuilder dateStr = new StringBuilder();
            IList<DateTime> dlst = new List<DateTime>();
            try
            {
                // Maps the resource and indicator to the measurement table and column to read;
                // both are then put into the SQL text directly.
                string sql1 = "select distinct t.tablename, t.enfield from dic_resperfindex t where resid = '" + EscapeSql(resid) + "' and enfield = '" + EscapeSql(paraname) + "'";
                DataTable dt1 = oraAgent.ExeQuery(sql1);
                // Without a mapping there is nothing to read, so the method returns without
                // writing any row.
                if (dt1.Rows.Count == 0)
                    return;
                string tablename = dt1.Rows[0][0].ToString();
                string pname = dt1.Rows[0][1].ToString();

                #region 获取最近31天中空值日期
                // Checks each of the 30 days before today, from i = 1 (yesterday) to i = 30,
                // against the month/day config table of days to exclude.
                for (int i = 1; i < 31; i++)
                {
                    month = DateTime.Today.AddDays(-i).Month;
                    day = DateTime.Today.AddDays(-i).Day;
                    // The config table stores only month and day, so the same calendar day matches
                    // in every year.
                    sql = "select  count(*)  from perf_conf_acitve_date_config where vmonth=" + month + " and vday=" + day + "";
                    dtDate = oraAgent.ExeQuery(sql);
                    if (dtDate.Rows[0][0].ToString() != "0")
                    {
                        // Only the month and day are stored in the config table, so the year has
                        // to be rebuilt here. For December it is the year of the day looked at.
                        // For other months it is the current year. For example, on 5 January, 28
                        // December becomes last year's date, and on 17 December, 16 December
                        // stays in this year.
                        if (month == 12)
                        {
                            dateStr.Append((DateTime.Today.AddDays(-i).Year).ToString() + "-" + month.ToString().PadLeft(2, '0') + "-" + day.ToString().PadLeft(2, '0'));
                        }
                        else
                        {
                            dateStr.Append((DateTime.Today.AddDays(0).Year).ToString() + "-" + month.ToString().PadLeft(2, '0') + "-" + day.ToString().PadLeft(2, '0'));
                        }
                        dateStr.Append(",");
                        emptyDate = emptyDate + 1;
                    }
                }

                // Turns the excluded dates into and to_char(start_time,'yyyy-MM-dd')<>'…' clauses,
                // which are appended to all three queries below.
                sql = "";
                // The trailing comma leaves an empty last element, which the loop skips.
                String[] date = dateStr.ToString().Split(',');
                // With no excluded dates the joined string is empty, Split gives one empty
                // element, and the clause stays empty.
                if (date[0].ToString() != "")
                {
                    foreach (string str in date)
                    {
                        if (str != "")//去除时间末尾空字符串
                            sql = sql + " and to_char(start_time,'yyyy-MM-dd')<>'" + str + "'";
                    }
                }

                // This sets the normal band to mean ± 3 standard deviations, rounded to 3 places,
                // over the whole window. For example, a mean of 50 and a stddev of 4 give low 38
                // and high 62.
                querySql = "Select round(avg(" + pname + ")-3*stddev(" + pname + "),3),round(avg(" + pname + ")+3*stddev(" + pname + "),3) from " + tablename + " where obj_id='" + EscapeSql(objid) + "' and start_time>=to_date('" + DateTime.Today.AddDays(-30 - emptyDate).ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd HH24:MI:SS') and stop_time<=to_date('" + DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd HH24:MI:SS')" + sql;
                // Result is one row holding the rounded low and high of the band, taken over the
                // window from today minus (30 + excluded days) up to today at midnight, e.g. 3
                // excluded days start the window 33 days back.
                dtDate = oraAgent.ExeQuery(querySql);
                // Empty text here means the window had no data, so no baselines are written.
                if (dtDate.Rows[0][0].ToString() == "" || dtDate.Rows[0][1].ToString() == "")
                    return;
                // Both bounds are strict: only values strictly between low and high count below.
                low = ((dtDate.Rows[0][0] == null) ? 0 : decimal.Parse(dtDate.Rows[0][0].ToString()));//下界
                high = ((dtDate.Rows[0][1] == null) ? 0 : decimal.Parse(dtDate.Rows[0][1].ToString()));//上界
                #endregion

                //获取过去每天所有正常值所处的日期,并存入到List<DateTime>中去
                querySql = "select distinct to_char(start_time,'yyyy-MM-dd') as start_time from " + tablename + " where obj_id='" + EscapeSql(objid) + "' and " + pname + ">" + low
                                        + " and " + pname + "<" + high
                                        + " and start_time>=to_date('" + DateTime.Today.AddDays(-30 - emptyDate).ToString("yyyy-MM-dd HH:mm:ss") +
                                        "','yyyy-MM-dd HH24:MI:SS') and stop_time<=to_date('" + DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd HH24:MI:SS')" + sql + " order by start_time";
                // Distinct dates, in time order, on which at least one in-band value was reported.
                dtDate = oraAgent.ExeQuery(querySql);
                foreach (DataRow row in dtDate.Rows)
                {
                    // Each date parses to midnight of that day, the base for the five-minute slot
                    // offsets below.
                    dlst.Add(DateTime.Parse(row[0].ToString()));
                }

                //获取每次汇报数据（去掉异常日期的数据）
                querySql = "select obj_id,start_time,stop_time," + pname + " from " + tablename + " where obj_id='" + EscapeSql(objid) + "' and " + pname + ">" + low
                                        + " and " + pname + "<" + high
                                        + " and start_time>=to_date('" + DateTime.Today.AddDays(-30 - emptyDate).ToString("yyyy-MM-dd HH:mm:ss") +
                                        "','yyyy-MM-dd HH24:MI:SS') and stop_time<=to_date('" + DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd HH24:MI:SS')" + sql + " order by start_time";
                // All in-band reports in the window; column 3 holds the measured value the slot
                // loop reads.
                dtDate = oraAgent.ExeQuery(querySql);
                int ln = 0;
                // lstpim collects one slot's candidate values across all days; lstpim1 is a
                // scratch list for a day that has several reports in the same slot.
                List<decimal> lstpim = new List<decimal>();
                List<decimal> lstpim1 = new List<decimal>();
                // i runs from 1 to 288, one pass per five-minute slot of a day (24 × 60 / 5 =
                // 288); slot i covers minutes 5(i−1) to 5i after midnight.
                for (int i = 1; i < (24 * 60) / 5 + 1; i++)
                {
                    for (int j = 0; j < dlst.Count; j++)
                    {
                        // Selects that day's reports lying wholly inside the slot, i.e. starting
                        // at or after its start and stopping at or before its end.
                        sql = "start_time>='" + dlst[j].AddMinutes(5 * (i - 1))
                                          + "' and stop_time<='" + dlst[j].AddMinutes(5 * i) + "'";
                        DataRow[] rows = dtDate.Select(sql);
                        ln = rows.Length;
                        // A day with no report in this slot is filled in from its neighbours, but
                        // only when that day has reports both later and earlier.
                        if (ln == 0)
                        {
                            // Reports after the slot, up to 23:59:59 of the same day.
                            DataRow[] rows3 = dtDate.Select("start_time>='" + dlst[j].AddMinutes(5 * i)
                                         + "' and stop_time<='" + dlst[j].AddDays(1).AddSeconds(-1) + "'");
                            decimal num3 = rows3.Length;
                            if (num3 == 0)
                            {
                                continue;
                            }
                            // Reports from midnight up to the slot start, newest first, so the
                            // first row is the report closest before the gap.
                            DataRow[] rows2 = dtDate.Select("start_time>='" + dlst[j]//当日异常数据时段
                                          + "' and stop_time<='" + dlst[j].AddMinutes(5 * (i - 1)) + "'", "start_time desc");
                            decimal num2 = rows2.Length;
                            if (num2 == 0)
                            {
                                continue;
                            }
                            // The gap value is the mean of one later and one earlier report, e.g.
                            // 40 and 50 give 45.
                            num3 = decimal.Parse((rows3[0][3].ToString()));
                            num2 = decimal.Parse((rows2[0][3].ToString()));
                            decimal num1 = (num3 + num2) / 2;
                            lstpim.Add(num1);
                        }
                        else if (ln == 1)
                        {
                            // Exactly one report: its value is the day's value for this slot.
                            decimal num1 = decimal.Parse((rows[0][3].ToString()));
                            lstpim.Add(num1);
                        }
                        else if (ln > 1)
                        {
                            // Several reports in the slot: only the smallest and the largest are
                            // kept, so the spread across days is preserved.
                            foreach (DataRow row in rows)
                            {
                                lstpim1.Add(decimal.Parse(row[3].ToString()));
                            }
                            lstpim1.Sort();
                            lstpim.Add(lstpim1[0]);
                            lstpim.Add(lstpim1[lstpim1.Count - 1]);
                            lstpim1.Clear();
                        }
                    }
                    // After sorting, the last element is the highest candidate across all days and
                    // the first the lowest.
                    lstpim.Sort();
                    // A slot with no candidates on any day gets no row.
                    if (lstpim.Count == 0)
                    {
                        continue;
                    }
                    // E.g. candidates 42, 45 and 47 from three days give a high of 47 and a low of
                    // 42.
                    decimal h = lstpim[lstpim.Count - 1];
                    decimal l = lstpim[0];
                    //插入到表中
                    String insertsql = "insert into perf_conf_active_threshold_fun values ('" + EscapeSql(resid) + "', '" + EscapeSql(objid) + "', '" + EscapeSql(paraname) + "'," + h + ",  " + l + ", to_date('" + DateTime.Today.AddDays(-1).AddMinutes(i * 5).ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd HH24:MI:SS'))";
                    // The row is stamped yesterday plus i × 5 minutes, so slot 1 is 00:05
                    // yesterday and slot 288 falls on today at 00:00; only slots 1 to 287 carry
                    // yesterday's date, which ShowImgs and the duplicate check look for.
                    oraAgent.ExeNonQuery(insertsql);

                    // Both lists are emptied so the next slot starts without values from this one.
                    lstpim1.Clear();
                    lstpim.Clear();
                }
            }
            catch (Exception cue)
            {
                // Errors are rethrown with their message only; rows already inserted for earlier
                // slots stay in the table.
                throw new Exception(cue.Message);
            }
        }

        private void sbtnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 点击确认相应事件
        /// <summary>
        /// Saves the tolerances. A null or empty ObjID means the general configuration, which
        /// UIOperation handles. Otherwise each comma-separated object is handled in turn. On
        /// insert, an object gets a new row, or an existing row has its mode columns and FMODE
        /// replaced. On update, UpdateModeZero or UpdateModeOne is called.
        /// </summary>
        private void sbtnConfirm_Click(object sender, EventArgs e)
        {
            // Shared by all objects in the loop; holds the select and then the insert text for the
            // current object.
            String sql = null;
            // Counts objects whose insert or insert-path update changed a row; the success box at
            // the end needs this to equal the object count.
            int liH = 0;//用来计数的
            // Stays 99 if neither radio is checked, which sends the save to the absolute-value
            // branches.
            int mode = 99;//用来判断是模式0还是模式1            

            try
            {
                //创建配置
                if (string.IsNullOrEmpty(_ActivePerfThreshold.ObjID))
                {
                    UIOperation();
                    return;
                }
                // One pass per comma-separated id; e.g. ObjID a,b,c saves three rows.
                string[] objlist = _ActivePerfThreshold.ObjID.Split(',');
                string objStr = null;
                for (int i = 0; i < objlist.Length; i++) //针对多对象
                {
                    // Spaces around each id are removed before it is used in SQL.
                    objStr = objlist[i].Trim();

                    if (this.radioButton2.Checked)
                    {
                        mode = 0;
                    }
                    else if (this.radioButton1.Checked)
                    {
                        mode = 1;
                    }


                    // The existence check matches obj_id and para_name only, not resid.
                    sql = "select * from perf_conf_active_threshold where obj_id ='" + EscapeSql(objStr) + "' AND para_name = '" + EscapeSql(_ActivePerfThreshold.ParaEnName) + "'";

                    DataTable dt = oraAgent.ExeQuery(sql);

                    //如果是insert
                    if (_ActivePerfThreshold.IsInsertOrUpdate == 'I')
                    {
                        #region num为0时是按百分比来配置
                        // Percentage mode writes only the _PER columns and FMODE 0; the absolute
                        // columns of an existing row are left as they are.
                        if (mode == 0)
                        {
                            if (dt.Rows.Count == 0)
                            {
                                // Column order pairs UpTop, UpMain, UpSubMain, UpTip with severe,
                                // major, minor, info above, then DownTip, DownSubMain, DownMain,
                                // DownTop with info, minor, major, severe below.
                                sql = "insert into perf_conf_active_threshold (resid,obj_id,para_name,FMODE,HIGH_SEVERITY_PER,HIGH_PRIMARY_PER,HIGH_MINOR_PER,HIGH_INFO_PER,LOW_INFO_PER,LOW_MINOR_PER,LOW_PRIMARY_PER,LOW_SEVERITY_PER)"
                                      + " VALUES ('"
                                       + EscapeSql(_ActivePerfThreshold.ResID) + "','" + EscapeSql(objStr) + "','" + EscapeSql(_ActivePerfThreshold.ParaEnName) + "','0','" + UpTopEdit.Value + "','" + UpMainEdit.Value + "','"
                                       + UpSubMainEdit.Value + "','" + UpTipEdit.Value + "','" + DownTipEdit.Value + "','" + DownSubMainEdit.Value + "','" + DownMainEdit.Value + "','" + DownTopEdit.Value + "')";

                                if (oraAgent.ExeNonQuery(sql) > 0)
                                {
                                    liH++;
                                }
                            }
                            else
                            {
                                // A row already exists in insert mode, so its percentage columns
                                // are replaced and FMODE is set to 0; a success is counted and
                                // logged.
                                string strSql = "update perf_conf_active_threshold set HIGH_SEVERITY_PER ='{0}', HIGH_PRIMARY_PER='{1}', HIGH_MINOR_PER = '{2}', HIGH_INFO_PER = '{3}',LOW_INFO_PER='{4}',LOW_MINOR_PER='{5}',LOW_PRIMARY_PER='{6}',LOW_SEVERITY_PER='{7}',FMODE=0 where obj_id = '{8}' and para_name = '{9}'";
                                string tempSql = string.Format(strSql, UpTopEdit.Value, UpMainEdit.Value, UpSubMainEdit.Value, UpTipEdit.Value, DownTipEdit.Value, DownSubMainEdit.Value, DownMainEdit.Value, DownTopEdit.Value, EscapeSql(objStr), EscapeSql(_ActivePerfThreshold.ParaEnName));
                                if (oraAgent.ExeNonQuery(tempSql) > 0)
                                {
                                    liH++;
                                    // Only the update branch writes an operation log; a fresh
                                    // insert only counts toward liH.
                                    ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "4", "对象性能门限管理", "增加" + IdHelp.IdToDescription(objStr) + "的性能门限值", "1");
                                }
                                else
                                {
                                    ClsShowSuggestMessage.ShowAddMessage(strModelName, "", false);
                                    ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "4", "对象性能门限管理", "增加对象的性能门限值", "0");
                                }
                            }
                        }
                        #endregion
                        #region num为1时是按绝对值来配置
                        else
                        {
                            if (dt.Rows.Count == 0)
                            {
                                sql = "insert into perf_conf_active_threshold (resid,obj_id,para_name,FMODE,HIGH_SEVERITY,HIGH_PRIMARY,HIGH_MINOR,HIGH_INFO,LOW_INFO,LOW_MINOR,LOW_PRIMARY,LOW_SEVERITY)"
                                    + " VALUES ('"
                                     + EscapeSql(_ActivePerfThreshold.ResID) + "','" + EscapeSql(objStr) + "','" + EscapeSql(_ActivePerfThreshold.ParaEnName) + "','1','" + UpTopEdit.Value + "','" + UpMainEdit.Value + "','"
                                     + UpSubMainEdit.Value + "','" + UpTipEdit.Value + "','" + DownTipEdit.Value + "','" + DownSubMainEdit.Value + "','" + DownMainEdit.Value + "','" + DownTopEdit.Value + "')";

                                if (oraAgent.ExeNonQuery(sql) > 0)
                                {
                                    liH++;
                                }
                            }
                            else
                            {
                                string strSql = "update perf_conf_active_threshold set HIGH_SEVERITY ='{0}', HIGH_PRIMARY='{1}', HIGH_MINOR = '{2}', HIGH_INFO = '{3}',LOW_INFO='{4}',LOW_MINOR='{5}',LOW_PRIMARY='{6}',LOW_SEVERITY='{7}',FMODE=1 where obj_id = '{8}' and para_name = '{9}'";
                                string tempSql = string.Format(strSql, UpTopEdit.Value, UpMainEdit.Value, UpSubMainEdit.Value, UpTipEdit.Value, DownTipEdit.Value, DownSubMainEdit.Value, DownMainEdit.Value, DownTopEdit.Value, EscapeSql(objStr), EscapeSql(_ActivePerfThreshold.ParaEnName));
                                if (oraAgent.ExeNonQuery(tempSql) > 0)
                                {
                                    liH++;
                                    ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "4", "对象性能门限管理", "增加" + IdHelp.IdToDescription(objStr) + "的性能门限值", "1");
                                }
                                else
                                {
                                    ClsShowSuggestMessage.ShowAddMessage(strModelName, "", false);
                                    ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "4", "对象性能门限管理", "增加对象的性能门限值", "0");
                                }
                            }
                        }
                        #endregion
                    }
                    //如果是更新
                    else if (_ActivePerfThreshold.IsInsertOrUpdate == 'U')
                    {
                        // Update mode hands each object to the mode's update method, which shows
                        // its own message per object and leaves liH at 0.
                        if (mode == 0)
                        {
                            UpdateModeZero(objStr);
                            
                        }
                        else
                        {
                            
                            UpdateModeOne(objStr);
                        }
                    }
                }
                // Shown only when every object was written on the insert path; in update mode liH
                // stays 0, so this box never appears there.
                if (liH == objlist.Length)
                    MetarCommonSupport.MetarMessageBox.Show("动态门限容忍值设置成功！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Refreshes the parent's tree; the general-configuration path returns before this
                // line.
                frmThreshod.FlushTree();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 修改方式1
        /// </summary>
        /// <param name="objpar"></param>
        private void UpdateModeOne(string objpar)
        {
            // Writes the absolute columns and FMODE 1 for one object, or for the general row when
            // objpar is empty, then logs and reports the outcome.
            string sql = null;
            // An empty id targets the general row, which is keyed by resid because obj_id is null
            // there.
            if (objpar == "")
            {
                string strSql = "update perf_conf_active_threshold set HIGH_SEVERITY ='{0}', HIGH_PRIMARY='{1}', HIGH_MINOR = '{2}', HIGH_INFO = '{3}',LOW_INFO='{4}',LOW_MINOR='{5}',LOW_PRIMARY='{6}',LOW_SEVERITY='{7}',FMODE=1 where obj_id is null and para_name = '{8}' and RESID='{9}'";
                string tempSql = string.Format(strSql, UpTopEdit.Value, UpMainEdit.Value, UpSubMainEdit.Value, UpTipEdit.Value, DownTipEdit.Value, DownSubMainEdit.Value, DownMainEdit.Value, DownTopEdit.Value, EscapeSql(_ActivePerfThreshold.ParaEnName), EscapeSql(_ActivePerfThreshold.ResID));
                sql = tempSql;
            }
            else
            {
                string strSql = "update perf_conf_active_threshold set HIGH_SEVERITY ='{0}', HIGH_PRIMARY='{1}', HIGH_MINOR = '{2}', HIGH_INFO = '{3}',LOW_INFO='{4}',LOW_MINOR='{5}',LOW_PRIMARY='{6}',LOW_SEVERITY='{7}',FMODE=1 where obj_id = '{8}' and para_name = '{9}'";
                string tempSql = string.Format(strSql, UpTopEdit.Value, UpMainEdit.Value, UpSubMainEdit.Value, UpTipEdit.Value, DownTipEdit.Value, DownSubMainEdit.Value, DownMainEdit.Value, DownTopEdit.Value, EscapeSql(objpar), EscapeSql(_ActivePerfThreshold.ParaEnName));
                sql = tempSql;
            }

            // Zero affected rows counts as a failure and is reported and logged with status 0.
            if (oraAgent.ExeNonQuery(sql) > 0)
            {
                ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "4", "对象性能门限管理", "修改" + IdHelp.IdToDescription(objpar) + "的性能门限值", "1");
                ClsShowSuggestMessage.ShowModifyMessage(strModelName, "", true);
            }
            else
            {
                ClsShowSuggestMessage.ShowModifyMessage(strModelName, "", false);
                ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "4", "对象性能门限管理", "修改对象的性能门限值", "0");
            }

        }
        /// <summary>
        /// 修改方式0
        /// </summary>
        /// <param name="objpar"></param>
        private void UpdateModeZero(string objpar)
        {
            // Same as UpdateModeOne but for the percentage columns and FMODE 0.
            string sql = null;
            // Empty id targets the general row with a null obj_id, matched by para_name and RESID.
            if (objpar == "")
            {
                string strSql = "update perf_conf_active_threshold set HIGH_SEVERITY_PER ='{0}', HIGH_PRIMARY_PER='{1}', HIGH_MINOR_PER = '{2}', HIGH_INFO_PER = '{3}',LOW_INFO_PER='{4}',LOW_MINOR_PER='{5}',LOW_PRIMARY_PER='{6}',LOW_SEVERITY_PER='{7}',FMODE=0 where obj_id is null and para_name = '{8}' and RESID='{9}'";
                string tempSql = string.Format(strSql, UpTopEdit.Value, UpMainEdit.Value, UpSubMainEdit.Value, UpTipEdit.Value, DownTipEdit.Value, DownSubMainEdit.Value, DownMainEdit.Value, DownTopEdit.Value, EscapeSql(_ActivePerfThreshold.ParaEnName), EscapeSql(_ActivePerfThreshold.ResID));
                sql = tempSql;
            }
            else
            {
                string strSql = "update perf_conf_active_threshold set HIGH_SEVERITY_PER ='{0}', HIGH_PRIMARY_PER='{1}', HIGH_MINOR_PER = '{2}', HIGH_INFO_PER = '{3}',LOW_INFO_PER='{4}',LOW_MINOR_PER='{5}',LOW_PRIMARY_PER='{6}',LOW_SEVERITY_PER='{7}',FMODE=0 where obj_id = '{8}' and para_name = '{9}'";
                string tempSql = string.Format(strSql, UpTopEdit.Value, UpMainEdit.Value, UpSubMainEdit.Value, UpTipEdit.Value, DownTipEdit.Value, DownSubMainEdit.Value, DownMainEdit.Value, DownTopEdit.Value, EscapeSql(objpar), EscapeSql(_ActivePerfThreshold.ParaEnName));
                sql = tempSql;
            }

            // Success and failure are both reported to the user for each call, so saving several
            // objects shows several messages.
            if (oraAgent.ExeNonQuery(sql) > 0)
            {
                ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "4", "对象性能门限管理", "修改" + IdHelp.IdToDescription(objpar) + "的性能门限值", "1");
                ClsShowSuggestMessage.ShowModifyMessage(strModelName, "", true);
            }
            else
            {
                ClsShowSuggestMessage.ShowModifyMessage(strModelName, "", false);
                ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "4", "对象性能门限管理", "修改对象的性能门限值", "0");
            }

        }

      
        #endregion

        #region 针对一般化的动态门限配置
        /// <summary>
        /// Saves the general configuration of the indicator, the row with a null obj_id, keyed by
        /// para_name and RESID: it inserts or overwrites in insert mode and delegates to the update
        /// methods in update mode.
        /// </summary>
        void UIOperation()
        {
            String sql = null;
            int liH = 0;//用来计数的
            int mode = 99;//用来判断是模式0还是模式1            
            try
            {
                // Always null or empty here, since sbtnConfirm_Click only calls this method in
                // that case.
                string objStr = _ActivePerfThreshold.ObjID;
                // As in sbtnConfirm_Click, mode 99 (no radio checked) falls through to the
                // absolute branch.
                if (this.radioButton2.Checked)
                {
                    mode = 0;
                }
                else if (this.radioButton1.Checked)
                {
                    mode = 1;
                }
                // Looks for an existing general row of this resource and indicator.
                sql = "select * from perf_conf_active_threshold where obj_id  is null AND para_name = '" + EscapeSql(_ActivePerfThreshold.ParaEnName) + "' and RESID='" + EscapeSql(_ActivePerfThreshold.ResID) + "'";

                DataTable dt = oraAgent.ExeQuery(sql);

                //如果是insert
                if (_ActivePerfThreshold.IsInsertOrUpdate == 'I')
                {
                    #region num为0时是按百分比来配置
                    if (mode == 0)
                    {
                        if (dt.Rows.Count == 0)
                        {
                            // obj_id is not in the column list, so the new row keeps a null
                            // obj_id, which is what the lookups above expect.
                            sql = "insert into perf_conf_active_threshold (resid,para_name,FMODE,HIGH_SEVERITY_PER,HIGH_PRIMARY_PER,HIGH_MINOR_PER,HIGH_INFO_PER,LOW_INFO_PER,LOW_MINOR_PER,LOW_PRIMARY_PER,LOW_SEVERITY_PER)"
                                  + " VALUES ('"
                                   + EscapeSql(_ActivePerfThreshold.ResID) + "','" + EscapeSql(_ActivePerfThreshold.ParaEnName) + "','0','" + UpTopEdit.Value + "','" + UpMainEdit.Value + "','"
                                   + UpSubMainEdit.Value + "','" + UpTipEdit.Value + "','" + DownTipEdit.Value + "','" + DownSubMainEdit.Value + "','" + DownMainEdit.Value + "','" + DownTopEdit.Value + "')";

                            if (oraAgent.ExeNonQuery(sql) > 0)
                            {
                                liH++;
                                // liH starts at 0 and is raised once, so this test holds whenever
                                // the insert succeeds.
                                if (liH == 1)
                                {
                                    MetarCommonSupport.MetarMessageBox.Show("相对容忍值设置成功！");
                                }
                            }
                        }
                        else
                        {
                            // An existing general row is switched to FMODE 0 and gets new
                            // percentages; its absolute columns stay unchanged.
                            string strSql = "update perf_conf_active_threshold set FMODE=0,HIGH_SEVERITY_PER ='{0}', HIGH_PRIMARY_PER='{1}', HIGH_MINOR_PER = '{2}', HIGH_INFO_PER = '{3}',LOW_INFO_PER='{4}',LOW_MINOR_PER='{5}',LOW_PRIMARY_PER='{6}',LOW_SEVERITY_PER='{7}' where obj_id is null and para_name = '{8}' and RESID='{9}'";
                            string tempSql = string.Format(strSql, UpTopEdit.Value, UpMainEdit.Value, UpSubMainEdit.Value, UpTipEdit.Value, DownTipEdit.Value, DownSubMainEdit.Value, DownMainEdit.Value, DownTopEdit.Value, EscapeSql(_ActivePerfThreshold.ParaEnName), EscapeSql(_ActivePerfThreshold.ResID));
                            if (oraAgent.ExeNonQuery(tempSql) > 0)
                            {
                                ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "4", "对象性能门限管理", "增加" + IdHelp.IdToDescription("") + "的性能门限值", "1");
                                ClsShowSuggestMessage.ShowAddMessage(strModelName, "", true);
                            }
                            else
                            {
                                ClsShowSuggestMessage.ShowAddMessage(strModelName, "", false);
                                ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "4", "对象性能门限管理", "增加对象的性能门限值", "0");
                            }
                        }
                    }
                    #endregion
                    #region num为1时是按绝对值来配置
                    else
                    {
                        if (dt.Rows.Count == 0)
                        {
                            sql = "insert into perf_conf_active_threshold (resid,para_name,FMODE,HIGH_SEVERITY,HIGH_PRIMARY,HIGH_MINOR,HIGH_INFO,LOW_INFO,LOW_MINOR,LOW_PRIMARY,LOW_SEVERITY)"
                                + " VALUES ('"
                                 + EscapeSql(_ActivePerfThreshold.ResID) + "','" + EscapeSql(_ActivePerfThreshold.ParaEnName) + "','1','" + UpTopEdit.Value + "','" + UpMainEdit.Value + "','"
                                 + UpSubMainEdit.Value + "','" + UpTipEdit.Value + "','" + DownTipEdit.Value + "','" + DownSubMainEdit.Value + "','" + DownMainEdit.Value + "','" + DownTopEdit.Value + "')";

                            if (oraAgent.ExeNonQuery(sql) > 0)
                            {
                                liH++;
                                if (liH == 1)
                                {
                                    MetarCommonSupport.MetarMessageBox.Show("绝对容忍值设置成功！");
                                }
                            }
                        }
                        else
                        {
                            string strSql = "update perf_conf_active_threshold set FMODE=1,HIGH_SEVERITY ='{0}', HIGH_PRIMARY='{1}', HIGH_MINOR = '{2}', HIGH_INFO = '{3}',LOW_INFO='{4}',LOW_MINOR='{5}',LOW_PRIMARY='{6}',LOW_SEVERITY='{7}' where obj_id is null and para_name = '{8}' and RESID='{9}'";
                            string tempSql = string.Format(strSql, UpTopEdit.Value, UpMainEdit.Value, UpSubMainEdit.Value, UpTipEdit.Value, DownTipEdit.Value, DownSubMainEdit.Value, DownMainEdit.Value, DownTopEdit.Value, EscapeSql(_ActivePerfThreshold.ParaEnName), EscapeSql(_ActivePerfThreshold.ResID));
                            if (oraAgent.ExeNonQuery(tempSql) > 0)
                            {
                                ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "4", "对象性能门限管理", "增加" + IdHelp.IdToDescription("") + "的性能门限值", "1");
                                ClsShowSuggestMessage.ShowAddMessage(strModelName, "", true);
                            }
                            else
                            {
                                ClsShowSuggestMessage.ShowAddMessage(strModelName, "", false);
                                ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "4", "对象性能门限管理", "增加对象的性能门限值", "0");
                            }
                        }
                    }
                    #endregion
                }
                //如果是更新
                else if (_ActivePerfThreshold.IsInsertOrUpdate == 'U')
                {
                    if (mode == 0)
                    {
                        // Sets ObjID on the shared threshold object to empty so the update method
                        // takes its general-row branch; the caller's object keeps that empty value
                        // afterwards.
                        _ActivePerfThreshold.ObjID = "";
                        UpdateModeZero(_ActivePerfThreshold.ObjID);
                    }
                    else
                    {
                        _ActivePerfThreshold.ObjID = "";
                        UpdateModeOne(_ActivePerfThreshold.ObjID);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// Fills the object list with every object of the current resource type. The view table and
        /// filter come from dic_resinfo, and nothing is bound unless exactly one dic_resinfo row
        /// and at least one object exist.
        /// </summary>
        private void ShowObjs()
        {
            string resname = _ActivePerfThreshold.ResName;
            string sql = "select t.viewsource,t.conditionstr from dic_resinfo t where t.resid='" + EscapeSql(_ActivePerfThreshold.ResID) + "'";
            DataTable dts = oraAgent.ExeQuery(sql);
            // Zero or several config rows for the resource leave the list unchanged.
            if (dts.Rows.Count == 1)
            {
                string tableName = dts.Rows[0][0].ToString();
                string condition = dts.Rows[0][1].ToString();
                // The table name and the optional condition from the config row are put into the
                // SQL text as they are.
                string strsql = "select distinct ID from " + tableName + "";
                if (condition != "") strsql = strsql + " where " + condition + "";
                DataTable dt1 = oraAgent.ExeQuery(strsql);
                DataTable dt = new DataTable();
                dt.Columns.Add("objid");
                dt.Columns.Add("objname");
                IList<string> objids = new List<string>();
                foreach (DataRow drow in dt1.Rows)
                {
                    DataRow row = dt.NewRow();
                    row[0] = drow["ID"].ToString();
                    string objname;
                    // The two listed resource names are looked up through the port query in
                    // GetObjNameByObjID; all other types use the shared name cache.
                    if (resname != "交换机端口" && resname != "路由器端口")
                    {
                        objname = MetarCommonSupport.ShareData.Instance.GetObjNameById(row[0].ToString());
                    }
                    else
                    {
                        objname = GetObjNameByObjID(row[0].ToString());
                    }
                    row[1] = objname;

                    dt.Rows.Add(row);
                }


                // An empty result leaves the list unbound, so Load's Items.Count check then stops
                // before charting.
                if (dt.Rows.Count > 0)
                {
                    txtOjb.DataSource = dt;
                    txtOjb.DisplayMember = "objname";
                    txtOjb.ValueMember = "objid";
                }
            }
        }
        /// <summary>
        /// Returns a display name for an id: first as a port, then a fixed text for one special
        /// subnet id, then the global object label, and finally the id itself when none of these
        /// matches.
        /// </summary>
        String GetObjNameByObjID(string objId)
        {
            string s="";
            //根据objId查找对象名称
            string sqlStr = "select c.user_label || '(' || c.port_index || ')[' ||v.obj_user_label ||']'  objname from conf_ne_port c,view_global_ne v where v.obj_id=c.element_id and c.id = '" + EscapeSql(objId) + "'";

            // For a port the name is built as label(index)[element label], e.g. label GE1, index 3
            // and element SW-A give GE1(3)[SW-A].
            DataTable dt = oraAgent.ExeQuery(sqlStr);

            if (dt.Rows.Count > 0)
            {
                s = dt.Rows[0]["objname"].ToString();
            }
            else if(objId == "$SUBNET=-1")
            {
                // The port query runs first, so this fixed text is used only when the special id
                // is not also a port.
                s = "无";
            }
            else
            {

                //根据objId查找对象名称
                string sqlStr2 = "select obj_user_label from view_global_obj where obj_id = '" + EscapeSql(objId) + "'";

                // Falls back to the label in view_global_obj for ids that are not ports.
                DataTable dt2 = oraAgent.ExeQuery(sqlStr2);

                if (dt2.Rows.Count > 0)
                {
                    try
                    {
                        s = dt2.Rows[0]["obj_user_label"].ToString();
                    }
                    catch (Exception ex)
                    {

                        System.Console.WriteLine(ex.Message);
                        // If reading the label throws, the message goes to the console and the id
                        // itself is shown.
                        s = objId;
                    
                    }

                }
                else
                {
                    // An unknown id is shown as the raw id.
                    s = objId;
                }


            }

            return s;

             
        }

        /// <summary>
        ///等待状态
        /// </summary>
        /// <param objType="string"></param>
        public static void waitBusy(String title)
        {
            // A non-empty title creates and shows a new wait dialog in the static field; an empty
            // title closes the current one. An empty call before any non-empty one finds the field
            // null and throws, and a second non-empty call replaces the field, leaving only the
            // newer dialog reachable.
            if (title != "")
            {
                waitDialog = new DevExpress.Utils.WaitDialogForm(null, title);
                waitDialog.Show();
            }
            else
            {
                // Disposes and then closes the dialog; the field still refers to it until the next
                // non-empty call.
                waitDialog.Dispose();
                waitDialog.Close();
            }

        }

        private void chartControl1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ShowImgs reads the list and draws the chart, so it runs here on the form's thread.
        /// </summary>
        private void txtOjb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing selected (index -1) leaves the chart as it is.
            if (txtOjb.SelectedIndex == -1) return;

            // All ten series are cleared first because ShowImgs only adds points; without this the
            // previous object's lines would stay mixed in.
            for (int i = 0; i < 10; i++)
            {
                chartControl2.Series[i].Points.Clear();
            }
            ShowImgs();
        }

    }
}
