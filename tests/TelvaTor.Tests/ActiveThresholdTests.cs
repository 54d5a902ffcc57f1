// Jobs of the dynamic (baseline) thresholds: FunIndex 2 (ActiveThresholdFrm and its dialogs) and FunIndex 18 (frmPerfConfig).
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using ObvarelCommonSupport;
using TelvaTor.ActiveThreshold;
using Xunit;

namespace TelvaTor.Tests
{
    /// <summary>
    /// Tests for the dynamic-threshold forms, run against a live database; every row they create
    /// carries an id or obj_id starting with T14, so the deletes in Dispose can find them by
    /// prefix.
    /// </summary>
    public class ActiveThresholdTests : IDisposable
    {
        static readonly DateTime Today = DateTime.Today;
        static readonly DateTime Yesterday = DateTime.Today.AddDays(-1);

        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts from this seed: router
        /// T14R1 with one port T14P1, and a disabled (valid 0) cpu_usage threshold row whose
        /// severity percentages are 20 on both the high and the low side.
        /// </summary>
        public ActiveThresholdTests()
        {
            // Clears T14 rows that a test stopped part-way may have left behind, so the inserts
            // below do not meet leftovers.
            Dispose();
            Host.Exec("insert into conf_ne_router values ('T14R1','T14路由器一','10.14.0.1')");
            Host.Exec("insert into conf_ne_port values ('T14P1','T14端口一',1,'T14R1')");
            Host.Exec("insert into perf_conf_active_threshold (resid,obj_id,para_name,fmode,high_severity_per,high_primary_per,high_minor_per,high_info_per," +
                "low_info_per,low_minor_per,low_primary_per,low_severity_per,valid) values ('0101','T14R1','cpu_usage',0,20,15,10,5,5,10,15,20,0)");
        }

        public void Dispose()
        {
            // The date-config table is not cleaned here; tests that add a day remove it
            // themselves.
            Host.Exec("delete from conf_ne_router where id like 'T14%'");
            Host.Exec("delete from conf_ne_port where id like 'T14%'");
            foreach (string t in new[] { "perf_conf_active_threshold", "perf_conf_active_threshold_fun", "perf_conf_active_threshold_hld", "perf_active_threshold_common" })
                Host.Exec("delete from " + t + " where obj_id like 'T14%'");
        }

        /// <summary>Opens FunIndex 2, expands 路由器 and clicks the object node; then focuses the indicator's row.</summary>
        static ActiveThresholdFrm Open(string para)
        {
            // FunIndex 2 returns the threshold form; it is shown and its messages pumped so the
            // tree has real node bounds before the click below.
            ActiveThresholdFrm f = (ActiveThresholdFrm)Host.Call(2, null);
            f.Show();
            Application.DoEvents();
            // The TreeList is assigned to a TreeView variable, so in this build it derives from
            // TreeView, and the nodes can be walked as TreeNodes.
            TreeView tree = Host.Field<DevExpress.XtraTreeList.TreeList>(f, "treeList1");
            TreeNode type = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "路由器");
            type.Expand();
            TreeNode obj = type.Nodes.Cast<TreeNode>().First(n => n.Text.StartsWith("T14路由器一"));
            obj.EnsureVisible();
            Rectangle b = obj.Bounds;
            // The click lands 5 pixels in from the left edge and halfway down the node, so the
            // form's hit test finds the object node and loads its indicators.
            Host.Invoke(f, "treeList1_MouseDown", tree, new MouseEventArgs(MouseButtons.Left, 1, b.X + 5, b.Y + b.Height / 2, 0));
            IList rows = Host.Field<BindingSource>(f, "perfThresholdInfoBindingSource").List;
            int i = rows.Cast<PerfThresholdInfo>().ToList().FindIndex(p => p.ParaEnName == para);
            // Focusing the row selects the indicator that the buttons (compute, config, charts)
            // then work on.
            Host.Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridView1").FocusedRowHandle = i;
            return f;
        }

        static ChartControl Chart(Form f) { return Host.Field<ChartControl>(f, "chartControl2"); }
        /// <summary>
        /// Arguments are hours of the day as doubles: a half-hour slot gives 0.5.
        /// </summary>
        static double[] Args(ChartControl c, int s) { return c.Series[s].Points.Cast<SeriesPoint>().Select(p => Convert.ToDouble(p.Argument)).ToArray(); }
        /// <summary>
        /// Values are rounded to three places so the expected arrays can be written out exactly.
        /// </summary>
        static double[] Ys(ChartControl c, int s) { return c.Series[s].Points.Cast<SeriesPoint>().Select(p => Math.Round(p.Values[0], 3)).ToArray(); }

        [Fact]
        public void TreeLoadsObjectsLazily_GridListsIndicators_EnableWritesValid()
        {
            ActiveThresholdFrm f = Open("cpu_usage");
            try
            {
                TreeView tree = Host.Field<DevExpress.XtraTreeList.TreeList>(f, "treeList1");
                TreeNode router = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "路由器").Nodes.Cast<TreeNode>().First(n => n.Text == "T14路由器一(10.14.0.1)");
                // Child objects load lazily, so until the node is expanded its only child is the
                // placeholder.
                Assert.Equal("loading...", router.Nodes.Cast<TreeNode>().Single().Text);
                PerfThresholdInfo[] rows = Host.Field<BindingSource>(f, "perfThresholdInfoBindingSource").List.Cast<PerfThresholdInfo>().ToArray();
                Assert.Equal(new[] { "CPU利用率", "内存利用率" }, rows.Select(r => r.ParaChName).OrderBy(s => s).ToArray());
                Assert.All(rows, r => Assert.Equal("T14R1", r.ObjectID));
                // The seeded row has fmode 0, and that is what TendupId shows.
                Assert.Equal("0", rows.Single(r => r.ParaEnName == "cpu_usage").TendupId);
                // The buttons under the chart are inside their panel (an auto-sized panel shrank to nothing under Mono).
                Control compute = Host.Field<Control>(f, "sbtnCompute");
                Assert.True(compute.Parent.ClientRectangle.Contains(compute.Bounds), compute.Parent.Size.ToString());

                // The same button is the enable/disable toggle; its caption flips after a
                // successful enable.
                DevExpress.XtraBars.BarButtonItem open = Host.Field<DevExpress.XtraBars.BarButtonItem>(f, "barbtnOpen");
                Assert.Equal("启用", open.Caption);
                Host.Invoke(f, "barbtnOpen_ItemClick", null, null);
                Assert.Equal("1", Host.Query("select valid from perf_conf_active_threshold where obj_id='T14R1'").Rows[0][0].ToString());
                Assert.Contains("启用成功", ObvarelMessageBox.LastText);
                // After enabling, the placeholder is replaced by the router's port.
                Assert.Equal("T14端口一", router.Nodes.Cast<TreeNode>().Single().Text);
                Assert.Equal("禁用", open.Caption);
            }
            finally { f.Close(); }
        }

        [Fact]
        public void ComputeOnWorkday_WritesMeanPlusMinus3SampleSigma_AndDrawsIt()
        {
            // Puts today in the date config; the workday caption checked below shows that the form
            // is in workday mode.
            Host.Exec("insert into perf_conf_acitve_date_config (vmonth, vday) values (:p0, :p1)", DateTime.Today.Month, Today);
            // Two samples for each half-hour slot; 60-minute pairs 10 and 30 give mean 20, sample
            // deviation 14.142, so 20 ± 42.426.
            Host.Exec("insert into perf_active_threshold_common (resid,obj_id,para_name,minute_0,minute_30,minute_60) values ('0101','T14R1','cpu_usage',35,50,10)");
            Host.Exec("insert into perf_active_threshold_common (resid,obj_id,para_name,minute_0,minute_30,minute_60) values ('0101','T14R1','cpu_usage',45,60,30)");
            ActiveThresholdFrm f = Open("cpu_usage");
            try
            {
                Assert.Equal("工作日分析图", Host.Field<Control>(f, "sbtnHolidyMap").Text);
                Host.Invoke(f, "sbtnCompute_Click", null, EventArgs.Empty);
                Control compute = Host.Field<Control>(f, "sbtnCompute");
                // The computation runs off the UI thread, so the test waits until the button is
                // enabled again and the chart has points.
                Assert.True(Host.WaitFor(() => compute.Enabled && Chart(f).Series[0].Points.Count > 0));
                // 35 and 45: mean 40, sample deviation 7.0711 (Oracle's STDDEV), so 40 ± 21.213.
                Assert.Equal("61.213 18.787", string.Join(" ", Host.Query("select curr_high_base, curr_low_base from perf_conf_active_threshold_fun where obj_id='T14R1' and start_time=:p0", Yesterday).Rows[0].ItemArray.Select(v => Convert.ToDouble(v).ToString())));
                // One row for each slot: minute_0, minute_30 and minute_60.
                Assert.Equal(3, Convert.ToInt32(Host.Query("select count(*) from perf_conf_active_threshold_fun where obj_id='T14R1'").Rows[0][0]));
                // The workday chart reads the table the computation wrote; a lower baseline below 0 is stored as null and drawn as 0.
                Assert.Equal(new[] { 0, 0.5, 1 }, Args(Chart(f), 0));
                // Upper baselines: 40+21.213, 55+21.213 (samples 50 and 60) and 20+42.426.
                Assert.Equal(new[] { 61.213, 76.213, 62.426 }, Ys(Chart(f), 0));
                // The 60-minute lower baseline, 20−42.426, is negative and so comes out as 0.
                Assert.Equal(new[] { 18.787, 33.787, 0 }, Ys(Chart(f), 1));
                // Each upper baseline raised by the seeded 20%: 61.213×1.2 = 73.456, 76.213×1.2 =
                // 91.456, 62.426×1.2 = 74.911.
                Assert.Equal(new[] { 73.456, 91.456, 74.911 }, Ys(Chart(f), 2));
            }
            finally
            {
                f.Close();
                // The limit removes at most one row for today, the one this test inserted.
                Host.Exec("delete from perf_conf_acitve_date_config where vday = :p0 limit 1", Today);
            }
        }

        // Mend ActiveThresholdFrm.cs:133: the worker's error went unhandled through Invoke and ended the program.
        [Fact]
        public void Compute_ShowsADatabaseErrorAndGivesTheButtonBack()
        {
            ActiveThresholdFrm f = Open("cpu_usage");
            // The table is renamed only after the form has loaded, so the loading goes through and
            // only the computation's query fails.
            Host.Exec("rename table perf_active_threshold_common to perf_active_threshold_common_off");
            try
            {
                Host.Invoke(f, "sbtnCompute_Click", null, EventArgs.Empty);
                Control compute = Host.Field<Control>(f, "sbtnCompute");
                Assert.True(Host.WaitFor(() => compute.Enabled));
                // The message shown to the user has to name the missing table.
                Assert.Contains("PERF_ACTIVE_THRESHOLD_COMMON", ObvarelMessageBox.LastText.ToUpper());
                // The progress window opened for the computation must be closed on the error path
                // too.
                Assert.Empty(Application.OpenForms.OfType<FrmProgress>());
            }
            finally
            {
                // The table is restored before the form closes, so later tests see it again.
                Host.Exec("rename table perf_active_threshold_common_off to perf_active_threshold_common");
                f.Close();
            }
        }

        // Mend ActiveThresholdFrm.cs:771: an object's only sub-object was left out when its type was enabled.
        [Fact]
        public void EnableOnTheTypeNode_ReachesARoutersOnlyPort()
        {
            // A disabled threshold row for the port, so the enable on the type node has to reach
            // it.
            Host.Exec("insert into perf_conf_active_threshold (resid,obj_id,para_name,fmode,valid) values ('0102','T14P1','cpu_usage',0,0)");
            ActiveThresholdFrm f = (ActiveThresholdFrm)Host.Call(2, null);
            f.Show();
            try
            {
                TreeView tree = Host.Field<DevExpress.XtraTreeList.TreeList>(f, "treeList1");
                Rectangle b = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "路由器").Bounds;
                // The click is on the type node 路由器 itself, not on an object, which makes the
                // enable apply to the whole type.
                Host.Invoke(f, "treeList1_MouseDown", tree, new MouseEventArgs(MouseButtons.Left, 1, b.X + 5, b.Y + b.Height / 2, 0));
                Host.Invoke(f, "barbtnOpen_ItemClick", null, null);
                // Both the router and its only port end up enabled.
                Assert.Equal("T14P1=1 T14R1=1", string.Join(" ", Host.Query("select obj_id, valid from perf_conf_active_threshold where obj_id like 'T14%' order by obj_id")
                    .Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "=" + r[1])));
            }
            finally { f.Close(); }
        }

        [Fact]
        public void HolidyMap_DrawsHalfHourSlotsBetweenTheHours()
        {
            foreach (string t in new[] { "_fun", "_hld" })
            {
                // The same two rows go into both the workday (_fun) and the holiday (_hld) table:
                // upper 50 then 60, lower 30 then 40, half an hour apart.
                Host.Exec("insert into perf_conf_active_threshold" + t + " values ('0101','T14R1','cpu_usage',50,30,:p0)", Yesterday);
                Host.Exec("insert into perf_conf_active_threshold" + t + " values ('0101','T14R1','cpu_usage',60,40,:p0)", Yesterday.AddMinutes(30));
            }
            ActiveThresholdFrm f = Open("cpu_usage");
            try
            {
                double[] args = null, ys = null, band = null;
                string title = null;
                // The dialog is handled when it opens: the test reads its charts and title and
                // then closes it.
                Host.OnDialog<frmHolidyMap>(d => { args = Args(Chart(d), 0); ys = Ys(Chart(d), 0); band = Ys(Chart(d), 6); title = d.Text; d.Close(); });
                Host.Invoke(f, "sbtnHolidyMap_Click", null, EventArgs.Empty);
                Assert.Equal("性能指标<CPU利用率>门限分析图", title);
                Assert.Equal(new[] { 0, 0.5 }, args);
                Assert.Equal(new[] { 50.0, 60 }, ys);
                // Series 6 is the lower baseline lowered by the seeded 20%: 30×0.8 = 24 and 40×0.8
                // = 32.
                Assert.Equal(new[] { 24.0, 32 }, band);
            }
            finally { f.Close(); }
        }

        [Fact]
        public void Config_EditsTheToleranceRow_OnlyWhereOneExists()
        {
            // mem_usage has no threshold row, so the config button only shows a message.
            ActiveThresholdFrm f = Open("mem_usage");
            try
            {
                Host.Invoke(f, "sbtnConfig_Click", null, EventArgs.Empty);
                Assert.Contains("还没有初始容忍值", ObvarelMessageBox.LastText);
                Host.Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridView1").FocusedRowHandle =
                    Host.Field<BindingSource>(f, "perfThresholdInfoBindingSource").List.Cast<PerfThresholdInfo>().ToList().FindIndex(p => p.ParaEnName == "cpu_usage");
                string shown = null;
                Host.OnDialog<frmPerfConfig>(d =>
                {
                    // The dialog shows the seeded row: radioButton2 checked, and 20 for both the
                    // upper and the lower limit.
                    shown = Host.Field<RadioButton>(d, "radioButton2").Checked + " " + (double)Host.Field<SpinEdit>(d, "UpTopEdit").Value + " " + (double)Host.Field<SpinEdit>(d, "DownTopEdit").Value;
                    Host.Field<SpinEdit>(d, "UpTopEdit").Value = 30;
                    Host.Invoke(d, "sbtnConfirm_Click", null, EventArgs.Empty);
                });
                Host.Invoke(f, "sbtnConfig_Click", null, EventArgs.Empty);
                Assert.Equal("True 20 20", shown);
                // Confirming writes the edited upper limit into high_severity_per.
                Assert.Equal(30, Convert.ToDouble(Host.Query("select high_severity_per from perf_conf_active_threshold where obj_id='T14R1'").Rows[0][0]));
            }
            finally { f.Close(); }
        }

        [Fact]
        public void DataConfig_AddsAndDeletesADay()
        {
            const string day = "2099-01-14";
            // Removes a leftover of the fixed day from an earlier run, so the add is counted once.
            Host.Exec("delete from perf_conf_acitve_date_config where vday = to_date(:p0,'yyyy-MM-dd')", day);
            ActiveThresholdFrm f = (ActiveThresholdFrm)Host.Call(2, null);
            try
            {
                string added = null, listed = null, left = null;
                Host.OnDialog<frmDataConfig>(d =>
                {
                    Host.Field<MonthCalendar>(d, "monthCalendar1").SetDate(new DateTime(2099, 1, 14));
                    Host.Invoke(d, "sbtnAdd_Click", null, EventArgs.Empty);
                    // vmonth is filled from the chosen date, so January gives 1.
                    added = Host.Query("select vmonth from perf_conf_acitve_date_config where vday = to_date(:p0,'yyyy-MM-dd')", day).Rows[0][0].ToString();
                    // The new day is selected in the list, written as yyyy-MM-dd.
                    listed = Convert.ToString(Host.Field<ListBox>(d, "lstDays").SelectedItem);
                    Host.Invoke(d, "sbtnDelete_Click", null, EventArgs.Empty);
                    left = Host.Query("select count(*) from perf_conf_acitve_date_config where vday = to_date(:p0,'yyyy-MM-dd')", day).Rows[0][0].ToString();
                    d.Close();
                });
                Host.Invoke(f, "barbtnDataConfig_ItemClick", null, null);
                Assert.Equal("1", added);
                Assert.Equal(day, listed);
                Assert.Equal("0", left);
            }
            finally { f.Dispose(); }
        }

        [Fact]
        public void Fun18_FillsTheConfigFromTheArgument_AndAddsTheRow()
        {
            // An argument with only resid and object, and no indicator, gives no form.
            Assert.Null(Host.Call(18, "0101$$T14R1"));
            // The "$$"-separated argument gives resid, object id and indicator name, which the
            // form turns into the names shown.
            frmPerfConfig f = (frmPerfConfig)Host.Call(18, "0101$$T14R1$$mem_usage");
            try
            {
                f.Show();
                Assert.Equal("T14路由器一", Host.Field<TextEdit>(f, "txtObject").Text);
                Assert.Equal("内存利用率", Host.Field<TextEdit>(f, "txtPara").Text);
                Host.Field<SpinEdit>(f, "UpTopEdit").Value = 25;
                Host.Field<SpinEdit>(f, "DownTopEdit").Value = 5;
                Host.Invoke(f, "sbtnConfirm_Click", null, EventArgs.Empty);
                // Confirming adds an enabled row (valid 1) with fmode 0 and the two limits
                // entered.
                Assert.Equal("0 25 5 1", string.Join(" ", Host.Query("select fmode, high_severity_per, low_severity_per, valid from perf_conf_active_threshold where obj_id='T14R1' and para_name='mem_usage'").Rows[0].ItemArray.Select(v => Convert.ToDouble(v).ToString())));
            }
            finally { f.Dispose(); }
        }
    }
}
