/*
 * Lists resource objects in a tree, shows their numeric performance indicators in a grid, and
 * charts yesterday's dynamic baselines and tolerance lines for the focused indicator. A left click
 * on a tree node loads that node's indicator rows into perfThresholdInfoBindingSource through
 * GetActiveThreshold. A change of grid row, or a compute run, clears the ten designer series and
 * redraws them through ShowImgs. sbtnCompute runs ComputeUpDownValue on a thread-pool delegate and
 * finishes on the UI thread in its callback. barbtnOpen writes the valid flag to
 * perf_conf_active_threshold and mirrors it on the in-memory ObjectNode flags. The field tn, set
 * on mouse down, and CommonHolidyType, set in Load, are shared between these handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MetarCommonSupport;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraCharts;
namespace TelvaTor.ActiveThreshold
{
    public partial class ActiveThresholdFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Created in ActiveThresholdFrm_Load. It fills treeList1 and later loads child nodes on
        /// demand, so handlers that use it must run after Load.
        /// </summary>
        private CommonClass commonClass = null;
        /// <summary>
        /// Node under the last left or middle click, or null after a right click or a click on
        /// empty space. barbtnOpen_ItemClick acts on this node, not on the focused node.
        /// </summary>
        private TreeListNode tn = null;
        /// <summary>
        /// Every query and update in this form goes through this single agent.
        /// </summary>
        private IDBAgent oraAgent = ClsDBAccess.CreateDBAgent();
         /// <summary>
         /// Either "common" or "holidy" once Load has run, and null before. ShowImgs reads the _fun
         /// table only for "common" and reads _hld for any other value.
         /// </summary>
         private string CommonHolidyType = null;
        /// <summary>
        /// Static, so every instance of the form shares one progress window. waitBusy opens it with
        /// a title and closes it with an empty title.
        /// </summary>
        private static FrmProgress frmWait;
        Hashtable LstCache = new Hashtable();
        /// <summary>
        /// Has the same signature as ComputeUpDownValue, so that method can be started with
        /// BeginInvoke and ended in ComputeUpDownValueCallBack.
        /// </summary>
        public delegate bool ComputeUpDownValueDelegate(string resid, string objid, string paraname);
       
        //Constructor
        public ActiveThresholdFrm()
        {
            InitializeComponent();
            // Keeps the legend picture under the chart from taking focus or showing its context
            // menu.
            pictureEdit1.Properties.AllowFocused = false;
            pictureEdit1.Properties.ShowMenu = false;
            ClsCommonFun.InitIcon(this);
        }

        /// <summary>
        /// Opens the tolerance settings dialog for the current grid row. It does this only when a
        /// row is selected and a row exists for it in PERF_CONF_ACTIVE_THRESHOLD; otherwise it
        /// warns and returns.
        /// </summary>
        private void sbtnConfig_Click(object sender, EventArgs e)
        {
            object obj = perfThresholdInfoBindingSource.Current;
            if (obj == null)
            {
                MetarMessageBox.Show("请先选择对象！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            PerfThresholdInfo perf = obj as PerfThresholdInfo;
            // The object id is upper-cased here, as in every other lookup against
            // PERF_CONF_ACTIVE_THRESHOLD in this form (IsExist, ShowImgs, UpdateStateSelf).
            string sql = " select count(*) from PERF_CONF_ACTIVE_THRESHOLD where RESID='" + SqlText(perf.Resid) + "' and OBJ_ID='" + SqlText(perf.ObjectID.ToUpper()) + "' and PARA_NAME='" + SqlText(perf.ParaEnName) + "'";
            // count(*) always returns exactly one row, so Rows[0][0] is present even when nothing
            // matches.
            if (Convert.ToInt16(oraAgent.ExeQuery(sql).Rows[0][0]) == 0)
            {
                MetarMessageBox.Show(perf.ObjectName + "的性能指标 " + perf.ParaChName + " 还没有初始容忍值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            frmPerfConfig perfconfig = new frmPerfConfig();
            // The dialog gets the bound PerfThresholdInfo object itself, not a copy made here.
            perfconfig.perf = perf;
            perfconfig.ShowDialog();
        }

        private void barbtnDataConfig_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Shown modally, so this form stays blocked until the date dialog closes.
            frmDataConfig frmdata = new frmDataConfig();
            frmdata.ShowDialog();
        }

        /// <summary>
        /// Builds the tree, focuses the first root node and loads its indicators. It then decides
        /// whether today counts as a workday or a holiday, which sets the chart's data table for
        /// the rest of the session.
        /// </summary>
        private void ActiveThresholdFrm_Load(object sender, EventArgs e)
        {
            commonClass = new CommonClass();
            // Must run before any code that reads commonClass or treeList1 nodes.
            commonClass.InitTreeview(treeList1);

            //默认选中第一个节点
            if (treeList1.Nodes.Count > 0)
                treeList1.FocusedNode = treeList1.Nodes[0];

            // FocusedNode stays null when the tree is empty. A null Tag marks a placeholder child,
            // which has no ObjectNode to cast.
            if (treeList1.FocusedNode != null && treeList1.FocusedNode.Tag != null)
            {
                ObjectNode node = (ObjectNode)treeList1.FocusedNode.Tag;
                GetActiveThreshold(treeList1.FocusedNode);
            }
            //判否为节假日
            System.Data.DataTable vWorkday = oraAgent.ExeQuery("select count(*) from perf_conf_acitve_date_config t where to_char(t.vday,'yyyy-MM-dd')='" + DateTime.Today.ToString("yyyy-MM-dd") + "'");
            // A row for today in perf_conf_acitve_date_config marks a workday. A count of "0"
            // means today is treated as a holiday, so the chart later reads the _hld table.
            if (vWorkday.Rows[0][0].ToString() == "0")     //节假日
            {
                sbtnHolidyMap.Text = "节假日分析图";
                CommonHolidyType = "holidy";
            }
            else
            {
                sbtnHolidyMap.Text = "工作日分析图";
                CommonHolidyType = "common"; //工作日
            }
        }

        /// <summary>
        /// Draws yesterday's baselines for the current row. The baselines are computed first, on a
        /// worker thread, when none exist yet for that date.
        /// </summary>
        private void sbtnCompute_Click(object sender, EventArgs e)
        {
            object obj = perfThresholdInfoBindingSource.Current;
            if (obj == null)
            {
                return;
            }

            // Series must be emptied here, because ShowImgs only appends points and would
            // otherwise stack them on the previous drawing.
            ClearPoints();
            PerfThresholdInfo perf = obj as PerfThresholdInfo;

            //先判断基线是否已经存在
            string sql = "select count(*) from perf_conf_active_threshold_fun t where t.resid='" + SqlText(perf.Resid) + "' and t.obj_id='" + SqlText(perf.ObjectID) + "' and t.para_name='" + SqlText(perf.ParaEnName) + "' and to_char(t.start_time,'yyyy-MM-dd')='" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "'";
            // Any row in the _fun table for yesterday's date means the baselines were already
            // computed. In that case the chart is redrawn and no new rows are inserted. For
            // example, a count of 48 skips the computation.
            if (int.Parse(oraAgent.ExeQuery(sql).Rows[0][0].ToString()) > 0)
            {
                Cursor = Cursors.WaitCursor;
                ShowImgs();
                Cursor = Cursors.Default;
                return;
            }

            //计算上下基线
            waitBusy("正在计算上下基线，请稍候......");
            // Disabled until ComputeUpDownValueCallBack re-enables it, so a second click cannot
            // start another insert run while one is in flight.
            sbtnCompute.Enabled = false;
            ComputeUpDownValueDelegate ComputeUpDownDelegate = new ComputeUpDownValueDelegate(ComputeUpDownValue);
            AsyncCallback ComputeUpDownCallBack = new AsyncCallback(ComputeUpDownValueCallBack);
            // Delegate BeginInvoke runs ComputeUpDownValue on a thread-pool thread and then calls
            // the callback on that same worker thread. This form of asynchronous delegate call is
            // only available on .NET Framework.
            ComputeUpDownDelegate.BeginInvoke(perf.Resid, perf.ObjectID, perf.ParaEnName,ComputeUpDownCallBack,null);
        }

        /// <summary>
        /// Completion handler for the compute run. It is entered on the worker thread, so all of
        /// its work is wrapped in Invoke.
        /// </summary>
        private void ComputeUpDownValueCallBack(IAsyncResult IAresult)
        {
            // Invoke blocks the worker until the UI thread has run this block; controls and the
            // progress form may only be touched on the UI thread.
            this.Invoke(new MethodInvoker(delegate()
            {
                // The delegate that BeginInvoke was called on is recovered from the AsyncResult,
                // because EndInvoke must be called on that same delegate.
                ComputeUpDownValueDelegate dele = ((System.Runtime.Remoting.Messaging.AsyncResult)IAresult).AsyncDelegate as ComputeUpDownValueDelegate;
                // EndInvoke rethrows any exception from the worker. It is shown here, and the
                // progress form and sbtnCompute are restored as after a successful run.
                try
                {
                    dele.EndInvoke(IAresult);
                }
                catch (Exception ex)
                {
                    MetarMessageBox.Show(ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Closes the progress window opened in sbtnCompute_Click. Each compute run must
                // open it exactly once for this to close the right window.
                waitBusy("");
                Cursor = Cursors.WaitCursor;
                // Redraws from the rows just inserted. The series were already cleared in
                // sbtnCompute_Click.
                ShowImgs();
                sbtnCompute.Enabled = true;
                Cursor = Cursors.Default;
            }));
        }

        private void barbtnExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Triggers ActiveThresholdFrm_FormClosing before the form goes away.
            Close();
        }

        //刷新当前显示区域
        private void GetActiveThreshold(string resid, string objid, System.Windows.Forms.TreeNode SelectNode)
        {
            // Passes the WinForms TreeNode on to GetAllActiveThreshold.
            GetAllActiveThreshold(SelectNode);
        }

        #region 用于获取下级对象的性能指标
        /// <summary>
        /// Rebuilds the grid rows for a tree node. It selects every numeric (int or num) indicator
        /// of every object in the node's resource class, narrows the result to one object when the
        /// node carries an ObjectId, binds the list, then updates the axis unit and redraws the
        /// chart for the first row.
        /// </summary>
        private void GetActiveThreshold(TreeListNode node)
        {
            // Placeholder child nodes carry no Tag, so there is nothing to look up for them.
            if (node == null || node.Tag == null) return;

            ObjectNode curNode = (ObjectNode)node.Tag;
            IList<PerfThresholdInfo> perfInfo = new List<PerfThresholdInfo>();
            if (perfInfo.Count > 0)
            {
                perfInfo.Clear();
            }
            String parent_likename = string.Empty;
            string objectName;
            string sql = null;
            if (node.ParentNode == null)
                sql = @" select t2.obj_id,t2.obj_class,t2.obj_user_label,t1.enfield,t1.chfield from dic_resperfindex t1 inner join view_global_obj t2 on t1.resid=t2.obj_class and t1.datatype in('int','num') where t1.resid='" + SqlText(curNode.Resid) + "'";
            else
                sql = @" select t2.obj_id,t2.obj_class,t2.obj_user_label,t1.enfield,t1.chfield from dic_resperfindex t1 inner join view_global_obj t2 on t1.resid=t2.obj_class and t1.datatype in('int','num') where t1.resid='" + SqlText(curNode.Resid) + "'";
            // Rows come back grouped by object label and then by id, which sets the grid order.
            sql += " order by t2.obj_user_label,t2.obj_id";
            DataTable dt = oraAgent.ExeQuery(sql);
            if (dt.Rows.Count > 0)
            {
                DataRow[] dr;
                // An empty ObjectId marks a class-level node, which keeps every object of the
                // class. Any other value keeps only that object's indicator rows.
                if (!curNode.ObjectId.Equals(""))
                {
                    // DataTable filter expressions also escape a quote by doubling it, so SqlText
                    // suits this filter too.
                    dr = dt.Select(" obj_id='" + SqlText(curNode.ObjectId) + "'", "");
                }
                else
                {
                    dr = dt.Select();
                }

                if (dr.Length > 0)
                {
                    for (int i = 0; i < dr.Length; i++)
                    {
                        // Rows for a leaf node are labelled with the parent's text. For example,
                        // parent "DB" and object label "obj1" give "DB\obj1". Nodes with children,
                        // and root nodes, keep the bare label.
                        if (node.ParentNode != null && node.Nodes.Count == 0)
                        {
                            parent_likename = node.ParentNode.GetDisplayText(0) + "\\";
                        }
                        PerfThresholdInfo perfInfoSelf = new PerfThresholdInfo();
                        perfInfoSelf.ObjectID = dr[i]["obj_id"].ToString();
                        objectName = dr[i]["obj_user_label"].ToString();
                        perfInfoSelf.ObjectName = parent_likename + objectName;
                        perfInfoSelf.ParaEnName = dr[i]["enfield"].ToString();
                        perfInfoSelf.ParaChName = dr[i]["chfield"].ToString();
                        perfInfoSelf.Resid = dr[i]["obj_class"].ToString();
                        // Issues one query per row. TendupId becomes the stored VALID value, or ""
                        // when no config row exists. The grid's format condition colours rows
                        // whose value equals "1".
                        perfInfoSelf.TendupId = IsExist(perfInfoSelf.Resid, perfInfoSelf.ObjectID, perfInfoSelf.ParaEnName);
                        perfInfo.Add(perfInfoSelf);
                    }
                }
            }
            if (perfInfo.Count > 0)
            {
                // Assigning a non-empty list moves Current to its first item, so the chart code
                // below describes the first row.
                perfThresholdInfoBindingSource.DataSource = perfInfo;
            }
            else
            {
                perfThresholdInfoBindingSource.DataSource = new List<PerfThresholdInfo>();
            }
            //选中时重绘图形
            object obj = perfThresholdInfoBindingSource.Current;
            if (obj == null)
            {
                return;
            }
            PerfThresholdInfo perf = obj as PerfThresholdInfo;
            // perfdimension holds the unit of the indicator. A missing row gives an empty unit.
            String SName = "select d.perfdimension from dic_resperfindex d where d.resid='" + SqlText(perf.Resid) + "' and d.enfield='" + SqlText(perf.ParaEnName) + "'";
            DataTable dt_dw = oraAgent.ExeQuery(SName);
            String vname = null;
            if (dt_dw.Rows.Count > 0)
                vname = dt_dw.Rows[0][0].ToString();
            else
                vname = "";
            XYDiagram diagram = chartControl2.Diagram as XYDiagram;
            // For example, a unit of "%" gives the title "门限值(单位:%)". The same unit also switches
            // on the 100 cap in ShowImgs.
            diagram.AxisY.Title.Text = "门限值(单位:" + vname + ")";
            ClearPoints();
            ShowImgs();
        }
        #endregion

        #region 用于更新节点的状态

        /// <summary>
        /// Sets valid to n in perf_conf_active_threshold. An empty objid updates every object row
        /// of the resource class that has an obj_id. Otherwise only the upper-cased objid is
        /// updated, and a non-empty param narrows the update to one indicator. For example, ("R",
        /// "", "", 1) enables every object and indicator of class R.
        /// </summary>
        private void UpdateStateSelf(string resid, string objid, string param, int n, ObjectNode node)
        {
            string sql = null;

            if (objid == "")
            {
                sql = "update perf_conf_active_threshold t set t.valid=" + n + " where  t.obj_id is not null  and t.resid='" + SqlText(resid) + "'";
            }
            else
            {
                sql = "update perf_conf_active_threshold t set t.valid=" + n + " where  t.obj_id='" + SqlText(objid.ToUpper()) + "' and t.resid='" + SqlText(resid) + "'";
            }
            if (param != "")
                sql += " and t.para_name='" + SqlText(param) + "'";
            oraAgent.ExeNonQuery(sql);
        }

        //根节点向下递归刷新状态
        private void UpdateStateChildren(Hashtable perfChildInfo, TreeListNode tn, int n)
        {
            // Each key is an object id and each value is its resource class. Each entry becomes
            // one UPDATE over all indicators of that object. An empty key updates every object of
            // that class instead.
            foreach (string key in perfChildInfo.Keys)
            {
                string id = key.ToUpper();
                string currResid = perfChildInfo[key].ToString();
                string sql = "";
                sql = "update perf_conf_active_threshold t set t.valid=" + n + " where t.resid='" + SqlText(currResid) + "'";
                if (id != "")
                    sql += " and t.obj_id ='" + SqlText(id) + "'";
                else
                    sql += " and t.obj_id is not null";
                oraAgent.ExeNonQuery(sql);
            }
        }
        #endregion

        #region 用于当选中行变化后重画图形

        /// <summary>
        /// Runs whenever the grid focus moves. It updates the axis unit, clears the chart, and
        /// redraws only when the row has a config row.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            object currobj = perfThresholdInfoBindingSource.Current;
            if (currobj == null)
            {
                return;
            }
            PerfThresholdInfo perf = currobj as PerfThresholdInfo;

            //重置图形显示才方向
            String sql = "select d.perfdimension from dic_resperfindex d where d.resid='" + SqlText(perf.Resid) + "' and d.enfield='" + SqlText(perf.ParaEnName) + "'";
            DataTable dt = oraAgent.ExeQuery(sql);
            String vname = null;
            if (dt.Rows.Count > 0)
                vname = dt.Rows[0][0].ToString();
            else
                vname = "";
            XYDiagram diagram = chartControl2.Diagram as XYDiagram;
            diagram.AxisY.Title.Text = "门限值(单位:" + vname + ")";
            // Cleared before the config check, so a row without settings leaves an empty chart.
            ClearPoints();
            //设置基线及图形界面的启用与禁用
            String sStatusss = " select count(*) from PERF_CONF_ACTIVE_THRESHOLD where RESID='" + SqlText(perf.Resid) + "' and OBJ_ID='" + SqlText(perf.ObjectID.ToUpper()) + "' and PARA_NAME='" + SqlText(perf.ParaEnName) + "'";
            // Without a config row the handler stops here. The compute and settings buttons and
            // the toggle caption keep whatever state the previous row left.
            if (Convert.ToInt16(oraAgent.ExeQuery(sStatusss).Rows[0][0]) == 0)
            {
                return;
            }
            sbtnCompute.Enabled = true;
            sbtnConfig.Enabled = true;
            // Only "1" and "0" change the toggle. A TendupId of "" (no config row) leaves the
            // caption as it was.
            if (perf.TendupId == "1")
            {
                barbtnOpen.Caption = "禁用";
                barbtnOpen.LargeImageIndex = 5;
            }
            else if (perf.TendupId == "0")
            {
                barbtnOpen.Caption = "启用";
                barbtnOpen.LargeImageIndex = 6;
            }
            ShowImgs();
        }

        #endregion

        #region 该方法用于动态显示基线以及动态门限值图
        /// <summary>
        /// Appends yesterday's baseline points and tolerance lines for the current row. Series 0
        /// and 1 take the upper and lower baselines, 2 to 5 the upper tolerance levels, and 6 to 9
        /// the lower ones, following the designer order. Callers must clear points first.
        /// </summary>
        private void ShowImgs()
        {
            String sql = null;
            Double highBaseLine = 0.0, lowBaseLine = 0.0, Threshold_num = 0.0;

            //参数合法性判断
            object currentObj = perfThresholdInfoBindingSource.Current;
            if (currentObj == null)
                return;
            PerfThresholdInfo perfInfoObj = currentObj as PerfThresholdInfo;
            if (perfInfoObj == null)
                return;

            string objectid = perfInfoObj.ObjectID;
            // On a workday ("common") yesterday's points come from the _fun table, which is the
            // table ComputeUpDownValue fills and sbtnCompute_Click checks (and frmHolidyMap reads).
            // Otherwise they come from the _hld table.
            if (CommonHolidyType == "common")
            {
                //工作日
                sql = "select curr_high_base,CURR_LOW_BASE,to_char(start_time,'yyyy-MM-dd HH24:MI:SS') start_time from perf_conf_active_threshold_fun t where t.resid='" + SqlText(perfInfoObj.Resid) + "' and t.obj_id='" + SqlText(perfInfoObj.ObjectID) + "' and t.para_name='" + SqlText(perfInfoObj.ParaEnName) + "' and to_char(start_time,'yyyy-MM-dd')='" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "'";
            }
            else
            {
                sql = "select curr_high_base,CURR_LOW_BASE,to_char(start_time,'yyyy-MM-dd HH24:MI:SS') start_time from perf_conf_active_threshold_hld t where t.resid='" + SqlText(perfInfoObj.Resid) + "' and t.obj_id='" + SqlText(perfInfoObj.ObjectID) + "' and t.para_name='" + SqlText(perfInfoObj.ParaEnName) + "' and to_char(start_time,'yyyy-MM-dd')='" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "'";
            };
            System.Data.DataTable dtRst = oraAgent.ExeQuery(sql);
            // With no baseline rows only the message title is shown, and the series stay empty.
            if (dtRst.Rows.Count == 0)
            {
                chartControl2.Titles[0].Visible = true;
                chartControl2.Titles[0].Text = "该指标未采集到任何数据!";
                return;
            }
            chartControl2.Titles[0].Visible = false;
            chartControl2.Titles[0].Text = null;
            //隐藏显示的类型
            for (int index = 2; index < 10; index++)
            {
                // Turns off point markers on the eight tolerance series. The two baseline series
                // keep their markers.
                Series series = chartControl2.Series[index];
                LineSeriesView lineView = (LineSeriesView)series.View;
                lineView.LineMarkerOptions.Visible = false;
            }

            //当前容忍值设置
            sql = "select * from perf_conf_active_threshold t where t.resid='" + SqlText(perfInfoObj.Resid) + "' and t.obj_id='" + SqlText(objectid.ToUpper()) + "' and t.para_name='" + SqlText(perfInfoObj.ParaEnName) + "'";
            // The config lookup upper-cases the object id, while the baseline query above uses
            // ObjectID unchanged.
            DataTable dt = oraAgent.ExeQuery(sql);
            String SName = "select d.perfdimension from dic_resperfindex d where d.resid='" + SqlText(perfInfoObj.Resid) + "' and d.enfield='" + SqlText(perfInfoObj.ParaEnName) + "'";
            DataTable dt_dw = oraAgent.ExeQuery(SName);
            String vname = null;
            if (dt_dw.Rows.Count > 0)
                vname = dt_dw.Rows[0][0].ToString();
            else
                vname = "";
            // Without a config row this returns before the loop below, so nothing is plotted and
            // no message title is shown.
            if (dt.Rows.Count == 0)
            {
                return;
            }
            string highSeverity, highPrimary, highMinor, highInfo, lowSeverity, lowPrimary, lowMinor, lowInfo;
            // An fmode of "0" reads the percentage columns. Any other value reads the absolute
            // columns. A DBNull column becomes "", and the loop then skips that level.
            if (dt.Rows[0]["fmode"].ToString() == "0")
            {
                //基于百分比
                highSeverity = dt.Rows[0]["HIGH_SEVERITY_PER"].ToString();
                highPrimary = dt.Rows[0]["HIGH_PRIMARY_PER"].ToString();
                highMinor = dt.Rows[0]["HIGH_MINOR_PER"].ToString();
                highInfo = dt.Rows[0]["HIGH_INFO_PER"].ToString();
                lowSeverity = dt.Rows[0]["LOW_SEVERITY_PER"].ToString();
                lowPrimary = dt.Rows[0]["LOW_PRIMARY_PER"].ToString();
                lowMinor = dt.Rows[0]["LOW_MINOR_PER"].ToString();
                lowInfo = dt.Rows[0]["LOW_INFO_PER"].ToString();
            }
            else
            {
                //基于绝对值
                highSeverity = dt.Rows[0]["HIGH_SEVERITY"].ToString();
                highPrimary = dt.Rows[0]["HIGH_PRIMARY"].ToString();
                highMinor = dt.Rows[0]["HIGH_MINOR"].ToString();
                highInfo = dt.Rows[0]["HIGH_INFO"].ToString();
                lowSeverity = dt.Rows[0]["LOW_SEVERITY"].ToString();
                lowPrimary = dt.Rows[0]["LOW_PRIMARY"].ToString();
                lowMinor = dt.Rows[0]["LOW_MINOR"].ToString();
                lowInfo = dt.Rows[0]["LOW_INFO"].ToString();
            }

            //获取基线数据并画点。
            int curMonth = DateTime.Today.Month;
            int curYear = DateTime.Today.Year;
            int curDay = DateTime.Today.AddDays(-1).Day;

            // Each baseline row is one half-hour slot of yesterday. Each row adds one point to
            // each series whose level is set.
            for (int j = 0; j <= dtRst.Rows.Count - 1; j++)
            {
                //获取时间节点
                DateTime dt11 = DateTime.Parse(dtRst.Rows[j][2].ToString());
                double time = dt11.Hour;
                DateTime dt12 = DateTime.Parse(dtRst.Rows[j][2].ToString());
                int minutes = dt12.Minute;
                if (minutes == 30)
                {
                    time = time + 0.5;
                }
                //上基线与当前值
                highBaseLine = Convert.ToDouble(dtRst.Rows[j][0].ToString());
                // Percentage indicators are clipped at 100. For example, a high baseline of 112
                // with unit "%" is drawn at 100, and tolerance lines derived from it start from
                // 100.
                if (vname == "%" && highBaseLine > 100)
                {
                    highBaseLine = 100;
                }
                // An empty low baseline is drawn as 0. ComputeUpDownValue stores null in place of
                // negative low baselines.
                lowBaseLine = dtRst.Rows[j][1].ToString() == "" ? 0 : Convert.ToDouble(dtRst.Rows[j][1].ToString());

                SeriesPoint point1 = new SeriesPoint(time, highBaseLine); //highBaseLine
                chartControl2.Series[0].Points.Add(point1);
                SeriesPoint point2 = new SeriesPoint(time, lowBaseLine);
                chartControl2.Series[1].Points.Add(point2);

                if (dt.Rows[0]["fmode"].ToString() == "0")
                {
                    //重要性最高
                    if (highSeverity != "")
                    {
                        // Upper percentage lines scale the high baseline up. For example,
                        // highSeverity "20" with a baseline of 50 gives (1 + 0.2) * 50 = 60.
                        Threshold_num = (1 + Convert.ToDouble(highSeverity) / 100) * highBaseLine;
                        //画图
                        ShowUpDownPer(time, Threshold_num, 2, vname);
                    }
                    if (highPrimary != "")
                    {
                        Threshold_num = (1 + Convert.ToDouble(highPrimary) / 100) * highBaseLine;
                        //画图
                        ShowUpDownPer(time, Threshold_num, 3, vname);
                    }
                    if (highMinor != "")
                    {
                        Threshold_num = (1 + Convert.ToDouble(highMinor) / 100) * highBaseLine;
                        //画图
                        ShowUpDownPer(time, Threshold_num, 4, vname);
                    }
                    if (highInfo != "")
                    {
                        Threshold_num = (1 + Convert.ToDouble(highInfo) / 100) * highBaseLine;
                        //画图
                        ShowUpDownPer(time, Threshold_num, 5, vname);
                    }
                    //下基线
                    if (lowSeverity != "")
                    {
                        // Lower percentage lines scale the low baseline down. For example,
                        // lowSeverity "20" with a baseline of 10 gives (1 - 0.2) * 10 = 8.
                        Threshold_num = (1 - Convert.ToDouble(lowSeverity) / 100) * lowBaseLine;
                        //画图
                        ShowUpDownPer(time, Threshold_num, 6, vname);
                    }
                    if (lowPrimary != "")
                    {
                        Threshold_num = (1 - Convert.ToDouble(lowPrimary) / 100) * lowBaseLine;
                        //画图
                        ShowUpDownPer(time, Threshold_num, 7, vname);
                    }
                    if (lowMinor != "")
                    {
                        Threshold_num = (1 - Convert.ToDouble(lowMinor) / 100) * lowBaseLine;
                        //画图
                        ShowUpDownPer(time, Threshold_num, 8, vname);
                    }
                    if (lowInfo != "")
                    {
                        Threshold_num = (1 - Convert.ToDouble(lowInfo) / 100) * lowBaseLine;
                        //画图
                        ShowUpDownPer(time, Threshold_num, 9, vname);
                    }
                }
                else
                {
                    //重要性最高
                    if (highSeverity != "")
                    {
                        // Absolute mode adds the tolerance to the high baseline. For example, 5 on
                        // a baseline of 50 gives 55.
                        Threshold_num = Convert.ToDouble(highSeverity) + highBaseLine;
                        //画图
                        ShowUpDownPer(time, Threshold_num, 2, vname);
                    }
                    if (highPrimary != "")
                    {
                        Threshold_num = Convert.ToDouble(highPrimary) + highBaseLine;
                        //画图
                        ShowUpDownPer(time, Threshold_num, 3, vname);
                    }
                    if (highMinor != "")
                    {
                        Threshold_num = Convert.ToDouble(highMinor) + highBaseLine;
                        //画图
                        ShowUpDownPer(time, Threshold_num, 4, vname);
                    }
                    if (highInfo != "")
                    {
                        Threshold_num = Convert.ToDouble(highInfo) + highBaseLine;
                        //画图
                        ShowUpDownPer(time, Threshold_num, 5, vname);
                    }
                    //下基线
                    if (lowSeverity != "")
                    {
                        // Absolute mode subtracts the tolerance from the low baseline. For
                        // example, 5 on a baseline of 10 gives 5, and values below zero are
                        // plotted as they are.
                        Threshold_num = lowBaseLine - Convert.ToDouble(lowSeverity);
                        //画图
                        ShowUpDownPer(time, Threshold_num, 6, vname);
                    }
                    if (lowPrimary != "")
                    {
                        Threshold_num = lowBaseLine - Convert.ToDouble(lowPrimary);
                        //画图
                        ShowUpDownPer(time, Threshold_num, 7, vname);
                    }
                    if (lowMinor != "")
                    {
                        Threshold_num = lowBaseLine - Convert.ToDouble(lowMinor);
                        //画图
                        ShowUpDownPer(time, Threshold_num, 8, vname);
                    }
                    if (lowInfo != "")
                    {
                        Threshold_num = lowBaseLine - Convert.ToDouble(lowInfo);
                        //画图
                        ShowUpDownPer(time, Threshold_num, 9, vname);
                    }
                }
            }
            // Hides the "no data" title again once points have been drawn.
            chartControl2.Titles[0].Visible = false;
        }
        #endregion

        #region 用于清空所有图表值
        /// <summary>
        /// 清空所有图表坐标点的值
        /// </summary>
        private void ClearPoints()
        {
            // Covers series 0 to 9, the ten series added in the designer; the loop assumes that
            // count.
            for (int i = 0; i < 10; i++)
            {
                if (chartControl2.Series[i].Points.Count > 0)
                    chartControl2.Series[i].Points.Clear();
            }
        }
        #endregion

        #region 用于绘制动态基线图形
        //画基线值
        private void ShowUpDownPer(double X, Double values, int m, string unit)
        {
            // Adds one point to series m, clipping it at 100 when the unit is "%". m must be a
            // designer series index from 0 to 9.
            if (unit == "%" && values > 100)
            {
                values = 100;
            }
            SeriesPoint point = new SeriesPoint(X, values);
            chartControl2.Series[m].Points.Add(point);
        }
        #endregion

        #region 用于计算动态门限值
        //计算上下基线
        private bool ComputeUpDownValue(string resid, string objid, string paraname)
        {
            // Runs on the worker thread started by sbtnCompute_Click. For each of 48 half-hour
            // slots it averages the slot's column in PERF_ACTIVE_THRESHOLD_COMMON and inserts mean
            // ± 3 standard deviations as yesterday's baseline row in the _fun table.
            int dsValue = 0;
            DateTime[] xTime = new DateTime[49];
            for (int i = 1; i < 49; i++)
            {
                dsValue = (i - 1) * 30;
                // Slots 1 to 48 map to yesterday at 00:00, 00:30, and so on. For example, i = 3
                // gives 60 minutes, which is 01:00.
                xTime[i] = DateTime.Today.AddDays(-1).AddMinutes(dsValue);
            }

            string MINUTE = null;
            string sql = null;
            DataTable dt = new DataTable();
            try
            {
                for (int i2 = 1; i2 < 49; i2++)
                {
                    dsValue = (i2 - 1) * 30;
                    MINUTE = "MINUTE_" + dsValue;
                    // Uses column MINUTE_0 through MINUTE_1410, matching the slot times above. For
                    // example, an average of 40 and a standard deviation of 5 give a low of 25 and
                    // a high of 55, rounded to 3 places.
                    sql = "select round(avg(" + MINUTE + ")-3*stddev(" + MINUTE + "),3),round(avg(" + MINUTE + ")+3*stddev(" + MINUTE + "),3) from PERF_ACTIVE_THRESHOLD_COMMON where resid='" + SqlText(resid) + "' and obj_id='" + SqlText(objid) + "' and PARA_NAME='" + SqlText(paraname) + "' and " + MINUTE + " is not null";
                    dt = oraAgent.ExeQuery(sql);
                    // An aggregate query returns one row even with no matching data. That case
                    // shows up as an empty first column, which the next check skips.
                    if (dt.Rows.Count == 0)
                        continue;
                    if (dt.Rows[0][0].ToString() != "")
                    {
                        decimal lowBaseLine = decimal.Parse(dt.Rows[0][0].ToString());
                        decimal highBaseLine = decimal.Parse(dt.Rows[0][1].ToString());
                        // There is no column list, so the values must follow the table's column
                        // order: resid, object, indicator, high, low, start time.
                        sql = @"Insert into perf_conf_active_threshold_fun values  ('" + SqlText(resid) + "','" + SqlText(objid) + "','" + SqlText(paraname) + "'," +
                                   highBaseLine + "," + lowBaseLine + ", TO_DATE('" + xTime[i2].ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-MM-dd HH24:MI:SS'))";
                        oraAgent.ExeNonQuery(sql);
                    }
                }
                // Clears every negative low baseline dated yesterday across the whole table, not
                // just this indicator's rows. ShowImgs later plots those nulls as 0.
                sql = "update perf_conf_active_threshold_fun t set t.curr_low_base=null where to_char(t.start_time,'yyyy-MM-dd')='" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "' and t.curr_low_base<0";
                oraAgent.ExeNonQuery(sql);
            }
            catch (Exception ex)
            {
                // Rethrown as a new exception that carries only the message.
                // ComputeUpDownValueCallBack receives it from EndInvoke and shows it.
                throw new Exception(ex.Message);
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Flips the enable state shown on the button and writes it to the database. The current
        /// caption decides the new value: "启用" sets valid to 1, any other caption sets it to 0. The
        /// caption is switched before any checks run.
        /// </summary>
        private void barbtnOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            int isValid = 0;
            string state = barbtnOpen.Caption;
            int prestate = isValid;
            if (barbtnOpen.Caption == "启用")
            {
                //跟新状态为启用状态
                barbtnOpen.Caption = "禁用";
                barbtnOpen.LargeImageIndex = 5;
                isValid = 1;
            }
            else
            {
                //跟新状态为禁用状态
                barbtnOpen.Caption = "启用";
                barbtnOpen.LargeImageIndex = 6;
                isValid = 0;
            }
            //路径节点为空。
            if (treeList1.FocusedNode == null)
            {
                object currobj = perfThresholdInfoBindingSource.Current;
                if (currobj == null)
                {
                    MetarMessageBox.Show("请先选择对象！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // No row is selected, so the caption and image are put back to their state
                    // before the click.
                    if (state == "启用")
                    {
                        barbtnOpen.Caption = "启用";
                        barbtnOpen.LargeImageIndex = 6;
                    }
                    else
                    {
                        barbtnOpen.Caption = "禁用";
                        barbtnOpen.LargeImageIndex = 5;
                    }
                    isValid = prestate;
                    Cursor = Cursors.Default;
                    return;
                }
                else
                {
                    PerfThresholdInfo perfInfo = currobj as PerfThresholdInfo;
                    UpdateStateSelf(perfInfo.Resid, perfInfo.ObjectID, perfInfo.ParaEnName, isValid, null);
                    // Keeps the bound row in step with the database without reloading the grid.
                    perfInfo.TendupId = isValid.ToString();
                    if (isValid == 0)
                    {
                        MetarMessageBox.Show("性能门限 " + perfInfo.ObjectName + " 的指标 " + perfInfo.ParaChName + " 禁用成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MetarMessageBox.Show("性能门限 " + perfInfo.ObjectName + " 的指标 " + perfInfo.ParaChName + " 启用成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    Cursor = Cursors.Default;
                }
            }
            else
            {
                // tn is null after a right click or a click on empty space, so the tree path does
                // nothing then.
                if (tn == null)
                {
                    Cursor = Cursors.Default;
                    return;
                }

                // A lone child with a null Tag is the not-yet-loaded placeholder. Real children
                // are loaded first so the loops below work on ObjectNodes.
                if (tn.Nodes.Count == 1 && tn.Nodes[0].Tag == null)
                {
                    tn.Nodes.Clear();
                    if (tn.ParentNode == null)
                    {
                        commonClass.GetObjS(treeList1, tn);
                    }
                    else
                    {
                        commonClass.GetSubObjS(treeList1, tn);
                    }
                }
                ObjectNode curNode = (ObjectNode)tn.Tag;
                curNode.IsValid = isValid.ToString();
                string objectName = curNode.ObjectName;
                // Root node: every object row of the class is updated first. Then, for each child,
                // that child and its own children are collected into a table and updated by object
                // id.
                if (tn.ParentNode == null)
                {
                    //根节点，更新State，所有子节点递归
                    UpdateStateSelf(curNode.Resid, "", "", isValid, curNode);
                    foreach (TreeListNode tnNode in tn.Nodes)
                    {
                        ObjectNode cNode = (ObjectNode)tnNode.Tag;
                        Hashtable ht = new Hashtable();
                        //不完整，重新读取节点
                        if (tnNode.Nodes.Count < 2)
                        {
                            tnNode.Nodes.Clear();
                            commonClass.GetSubObjS(treeList1, tnNode);
                        }
                        cNode.IsValid = isValid.ToString();
                        // The table is new for each child, so this first Add cannot hit a
                        // duplicate key. The later Adds are guarded with ContainsKey.
                        ht.Add(cNode.ObjectId, cNode.Resid);
                        if (tnNode.Nodes.Count > 0)
                        {
                            for (int i = 0; i < tnNode.Nodes.Count; i++)
                            {
                                ObjectNode objNode = (ObjectNode)tnNode.Nodes[i].Tag;
                                string resid = objNode.Resid;
                                string objid = objNode.ObjectId;
                                objNode.IsValid = isValid.ToString();
                                if (!ht.ContainsKey(objid))
                                    ht.Add(objid, resid);
                            }
                        }
                        UpdateStateChildren(ht, tnNode, isValid);
                    }
                }
                else if (tn.ParentNode != null && tn.Nodes.Count != 0)
                {
                    //非根节点，更新State，所有子节点递归
                    UpdateStateSelf(curNode.Resid, curNode.ObjectId, "", isValid, curNode);
                    foreach (TreeListNode tnNode in tn.Nodes)
                    {
                        ObjectNode cNode = (ObjectNode)tnNode.Tag;
                        
                        Hashtable ht = new Hashtable();
                        //不完整，重新读取节点
                        if (tnNode.Nodes.Count < 2)
                        {
                            tnNode.Nodes.Clear();
                            commonClass.GetSubObjS(treeList1, tnNode);
                        }
                        cNode.IsValid = isValid.ToString();
                        ht.Add(cNode.ObjectId, cNode.Resid);
                        if (tnNode.Nodes.Count > 0)
                        {
                            for (int i = 0; i < tnNode.Nodes.Count; i++)
                            {
                                ObjectNode objNode = (ObjectNode)tnNode.Nodes[i].Tag;
                                string resid = objNode.Resid;
                                string objid = objNode.ObjectId;
                                objNode.IsValid = isValid.ToString();
                                if (!ht.ContainsKey(objid))
                                    ht.Add(objid, resid);
                            }
                        }
                        UpdateStateChildren(ht, tnNode, isValid);
                    }
                    //影响父节点的状态
                    influenceParentNode(tn, curNode, isValid.ToString());
                }
                else
                {
                    //影响本身状态及父节点
                    UpdateStateSelf(curNode.Resid, curNode.ObjectId, "", isValid, curNode);
                    influenceParentNode(tn, curNode, isValid.ToString());
                }
                if (isValid == 1)
                {
                    MetarMessageBox.Show("性能门限 " + objectName + " 启用成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isValid == 0)
                {
                    MetarMessageBox.Show("性能门限 " + objectName + " 禁用成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                //更新gridview控件容忍状态列的值
                foreach (PerfThresholdInfo info in perfThresholdInfoBindingSource.List)
                {
                    info.TendupId = isValid.ToString();
                }
                gridView1.RefreshData();
                Cursor = Cursors.Default;
            }
        }

        //向上影响递归操作
        private void influenceParentNode(TreeListNode tn, ObjectNode objectNode, string isValid)
        {
            //往上影响节点
            int falseN = 0;
            // Only the ObjectNode flags of the parent and grandparent are changed here. Nothing is
            // written to the database, and the tree picks up the change through
            // treeList1_NodeCellStyle. tn must have a parent.
            int validN = 0;
            foreach (TreeListNode node in tn.ParentNode.Nodes)
            {
                ObjectNode objNode = node.Tag as ObjectNode;
                if (objNode.IsValid == "1")
                    validN++;
                else
                    falseN++;
            }
            ObjectNode parentNode = tn.ParentNode.Tag as ObjectNode;
            // When all siblings agree, the parent takes the new value. When they are mixed, only
            // enabling changes the parent. For example, with three siblings where the clicked node
            // was just disabled and the other two are enabled, validN is 2 and falseN is 1, so the
            // parent is left as it was.
            if (validN == tn.ParentNode.Nodes.Count || falseN == tn.ParentNode.Nodes.Count)
            {
                parentNode.IsValid = isValid;

            }
            else
            {
                if (isValid == "1" && isValid != parentNode.IsValid)
                    parentNode.IsValid = isValid;
            }
            // The walk stops at the grandparent. Levels above it are not adjusted.
            TreeListNode grandTN = tn.ParentNode.ParentNode;
            if (grandTN == null)
                return;
            else
            {
                ObjectNode grandNode = tn.ParentNode.ParentNode.Tag as ObjectNode;
                int grand_validN = 0;
                int grand_falseN = 0;
                foreach (TreeListNode node in grandTN.Nodes)
                {
                    ObjectNode objNode = node.Tag as ObjectNode;
                    if (objNode.IsValid == "1")
                        grand_validN++;
                    else
                        grand_falseN++;
                }
                if (grand_validN == grandTN.Nodes.Count || grand_falseN == grandTN.Nodes.Count)
                {
                    // When all of the grandparent's children agree, it copies the parent's flag
                    // rather than the new value.
                    grandNode.IsValid = parentNode.IsValid;
                }
                else
                {
                    if (isValid == "1" && isValid != grandNode.IsValid)
                        grandNode.IsValid = isValid;
                }
            }
        }

        #region 显示进度条方法

        /// <summary>
        /// A non-empty title opens a new non-modal progress window; an empty title closes and
        /// disposes it. Calls must alternate, and an empty title needs an earlier non-empty call to
        /// have created frmWait.
        /// </summary>
        public void waitBusy(string title)
        {
            if (title != "")
            {
                frmWait = new FrmProgress();
                int currThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
                // DoEvents before and after Show lets the progress window paint before the caller
                // goes on.
                System.Windows.Forms.Application.DoEvents();
                frmWait.Show();
                frmWait.Title = title;
                frmWait.ShowInTaskbar = false;
                System.Windows.Forms.Application.DoEvents();
            }
            else
            {
                //Close form
                frmWait.Close();
                frmWait.Dispose();
            }
        }
        #endregion

        #region 用于刷新树型结构
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
        }
        //获取全部节点
        private void GetAllActiveThreshold(TreeNode node)
        {
            // Does the same job as the TreeListNode overload for a WinForms TreeNode. It takes
            // valid from an Oracle (+) outer join in one query instead of calling IsExist per row,
            // and it binds the list without redrawing the chart.
            if (node == null) return;
            ObjectNode curNode = (ObjectNode)node.Tag;
            IList<PerfThresholdInfo> perfInfo = new List<PerfThresholdInfo>();
            if (perfInfo.Count > 0)
            {
                perfInfo.Clear();
            }
            String parent_likename = string.Empty;
            string objectName;
            string sql = @" select distinct t2.obj_id,t2.obj_class,t2.obj_user_label,t1.enfield,t1.chfield,t1.perfdimension,p.valid from dic_resperfindex t1,view_global_obj t2,perf_conf_active_threshold p " +
                          " where t1.resid='" + SqlText(curNode.Resid) + "'  and  t1.datatype in('int','num') and t1.resid=t2.obj_class and t2.obj_id=p.obj_id(+) and t2.obj_class=p.resid(+) order by t2.obj_class,t2.obj_id, t1.enfield";
            DataTable dt = oraAgent.ExeQuery(sql);
            if (dt.Rows.Count > 0)
            {
                DataRow[] dr;
                if (!curNode.ObjectId.Equals(""))
                {
                    dr = dt.Select(" obj_id='" + SqlText(curNode.ObjectId) + "'", "");
                }
                else
                {
                    dr = dt.Select();
                }
                if (dr.Length > 0)
                {
                    for (int i = 0; i < dr.Length; i++)
                    {
                        // The same parent-label prefixing as in the TreeListNode version, using
                        // TreeNode.Parent.Text.
                        if (node.Parent != null && node.Nodes.Count == 0)
                        {
                            parent_likename = node.Parent.Text.ToString() + "\\";
                        }
                        PerfThresholdInfo perfInfoSelf = new PerfThresholdInfo();
                        perfInfoSelf.ObjectID = dr[i]["obj_id"].ToString();
                        objectName = dr[i]["obj_user_label"].ToString();
                        perfInfoSelf.ObjectName = parent_likename + objectName;
                        perfInfoSelf.ParaEnName = dr[i]["enfield"].ToString();
                        perfInfoSelf.ParaChName = dr[i]["chfield"].ToString();
                        perfInfoSelf.Resid = dr[i]["obj_class"].ToString();
                        perfInfoSelf.TendupId = dr[i]["valid"] == null ? "0" : dr[i]["valid"].ToString();
                        perfInfo.Add(perfInfoSelf);
                    }
                }
            }
            if (perfInfo.Count > 0)
            {
                perfThresholdInfoBindingSource.DataSource = perfInfo;
            }
            else
            {
                perfThresholdInfoBindingSource.DataSource = new List<PerfThresholdInfo>();
            }
        }
        /// <summary>
        /// Returns VALID from the first matching config row, or "" when there is none. The grid and
        /// the toggle caption treat "" as neither enabled nor disabled.
        /// </summary>
        private string IsExist(string resid, string objid, string paraname)
        {
            string sql = "select VALID from perf_conf_active_threshold where resid='" + SqlText(resid) + "' and obj_id='" + SqlText(objid.ToUpper()) + "' and para_name='" + SqlText(paraname) + "'";
            DataTable dt = oraAgent.ExeQuery(sql);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["VALID"].ToString();
            }
            else
            {
                return "";
            }
        }

        //转义字符串常量中的单引号
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL or DataTable
            // literal. For example, a'b becomes a''b. Null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
        #region 以下是树型结构节点相关事件
        private void treeList1_AfterExpand(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // Loads children on demand. A lone child with a null Tag is a placeholder and is
            // replaced by real children: GetObjS for root nodes, GetSubObjS for deeper ones.
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                e.Node.Nodes.Clear();
                if (e.Node.ParentNode == null)
                {
                    commonClass.GetObjS(treeList1, e.Node);
                }
                else
                {
                    commonClass.GetSubObjS(treeList1, e.Node);
                }
            }
        }
        //系绘制
        private void treeList1_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node == null || e.Node.Tag == null) return;
            ObjectNode objectNode = e.Node.Tag as ObjectNode;
            // Enabled nodes are drawn in blue and all others in black. The flags changed by
            // barbtnOpen_ItemClick show up here on the next repaint.
            if (objectNode.IsValid == "1")
                e.Appearance.ForeColor = System.Drawing.Color.Blue;
            else
                e.Appearance.ForeColor = System.Drawing.Color.Black;
        }
        //鼠标按下
        private void treeList1_MouseDown(object sender, MouseEventArgs e)
        {
            // Hit-testing at the mouse point finds the node under the cursor, which may differ
            // from the focused node.
            DevExpress.XtraTreeList.TreeListHitInfo samp = treeList1.CalcHitInfo(new Point(e.X, e.Y));
            tn = samp.Node;
            // A non-right click on a node syncs the toggle caption with the node's flag and
            // reloads the grid. A right click, or a click on empty space, clears tn.
            if (e.Button != MouseButtons.Right && tn != null)
            {
                ObjectNode objectNode = (ObjectNode)tn.Tag;
                if (objectNode.IsValid == "1")
                {
                    barbtnOpen.Caption = "禁用";
                    barbtnOpen.LargeImageIndex = 5;
                }
                else
                {
                    barbtnOpen.Caption = "启用";
                    barbtnOpen.LargeImageIndex = 6;
                }
                GetActiveThreshold(tn);
            }
            else
                tn = null;
        }
        //树型结构treeList1没选中时，取消从前选中的行
        private void treeList1_Leave(object sender, EventArgs e)
        {
            // Clearing focus here is what sends barbtnOpen_ItemClick to the grid-row path.
            treeList1.FocusedNode = null;
        }
        #endregion

        private void sbtnHolidyMap_Click(object sender, EventArgs e)
        {
            // The focused row is saved so it can be restored after the modal dialog closes.
            int row = gridView1.FocusedRowHandle;
            object obj = perfThresholdInfoBindingSource.Current;
            if (obj == null)
            {
                return;
            }
            PerfThresholdInfo perf = obj as PerfThresholdInfo;
            //进入节假日分析图
            frmHolidyMap frm = new frmHolidyMap();
            frm.Tag = perf;
            // Passes the workday or holiday choice made in Load, so the dialog matches the chart's
            // data table.
            frm.CommonHolidyType = CommonHolidyType;
            frm.ShowDialog();
            gridView1.FocusedRowHandle = row;
        }

        private void ActiveThresholdFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Empties the cache when the form closes, whether it was closed by the exit button or
            // otherwise.
            LstCache.Clear();
        }
    }
}
