// Live performance view (FunIndex 8, FrmPerfDynamicView with PerfDynamicView), UCPerfDynamicView and Gauguchart,
// on rows of their own (ids T19...).
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dundas.Charting.WinControl;
using Dundas.Gauges.WinControl;
using ObvarelCommonSupport;
using TelvaTor;
using Xunit;

namespace TelvaTor.Tests
{
    /// <summary>
    /// Tests the live performance views against routers T19R1 and T19R2. The constructor first
    /// clears, then inserts history in perf_router, one live reading in perf_router_real, and task
    /// 19001 binding both routers to type '0101'. Dispose closes any window kept in the form field
    /// and deletes the same rows. FrmPerfDynamicView is opened through function 8 and an object
    /// picked in its tree. UCPerfDynamicView is hosted in a plain form, and Gauguchart is fed
    /// DataTables queried from the inserted rows. Refresh intervals are shortened so WaitFor sees
    /// new points within its 10-second limit.
    /// </summary>
    public class PerfDynamicViewTests : IDisposable
    {
        /// <summary>
        /// Holds whichever window the test opened, so Dispose can close it even after a failed
        /// assertion.
        /// </summary>
        Form form;

        public PerfDynamicViewTests()
        {
            // Cleanup also runs before the inserts, removing T19 rows a previous aborted run left
            // behind that would otherwise be duplicated.
            Cleanup();
            Host.Exec("INSERT INTO conf_ne_router VALUES ('T19R1', 'T19实时路由', '10.19.0.1')");
            Host.Exec("INSERT INTO conf_ne_router VALUES ('T19R2', 'T19新路由', '10.19.0.2')");
            // History rows 40, 30, 20, 10 and 2 minutes old. Integer division gives cpu 20+n/2 and
            // the next column 60-n/4: n=2 gives 21 and 60, n=10 gives 25 and 58, n=40 gives 40 and
            // 50.
            foreach (int n in new[] { 40, 30, 20, 10, 2 })
                Host.Exec("INSERT INTO perf_router VALUES ('T19R1', sysdate - interval :p0 minute, NULL, :p1, :p2)", n, 20 + n / 2, 60 - n / 4);
            // T19R2 gets only two history rows, cpu 40 and 32 (30+n), for the few-rows case.
            foreach (int n in new[] { 10, 2 })
                Host.Exec("INSERT INTO perf_router VALUES ('T19R2', sysdate - interval :p0 minute, NULL, :p1, 50)", n, 30 + n);
            // A single live reading for T19R1, stamped now.
            Host.Exec("INSERT INTO perf_router_real VALUES ('T19R1', sysdate, 42, 57)");
            // The task and its two perf_task_info rows bind both routers to type '0101', the type
            // passed to SetMonitorObject below.
            Host.Exec("INSERT INTO perf_task (task_id, task_name, collect_mode, period, period_unit, resid, istemplet, isvalid) VALUES (19001, 'T19任务', 'SNMP', 1, '分钟', '0101', '1', 0)");
            Host.Exec("INSERT INTO perf_task_info VALUES (19001, 'T19R1', '0101')");
            Host.Exec("INSERT INTO perf_task_info VALUES (19001, 'T19R2', '0101')");
            // Reset so that each test's null check sees only messages raised during that test.
            ObvarelMessageBox.LastText = null;
        }

        public void Dispose()
        {
            // The form is closed before it is disposed, so its closing handling runs.
            if (form != null && !form.IsDisposed) { form.Close(); form.Dispose(); }
            Cleanup();
        }

        static void Cleanup()
        {
            // Removes every T19 row from the four per-object tables, then the routers and the
            // task.
            foreach (string t in new[] { "perf_router", "perf_router_real", "perf_task_info", "perf_conf_threshold" })
                Host.Exec("DELETE FROM " + t + " WHERE obj_id LIKE 'T19%'");
            Host.Exec("DELETE FROM conf_ne_router WHERE id LIKE 'T19%'");
            Host.Exec("DELETE FROM perf_task WHERE task_id = 19001");
        }

        /// <summary>
        /// Unlike Host.Field, this writes a non-public instance field; a missing field shows up as
        /// a null reference rather than an assertion message.
        /// </summary>
        static void SetField(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, value);
        }

        /// <summary>The live chart of the form or control: its PerfDynamicView's Dundas chart.</summary>
        static Chart ChartOf(object owner)
        {
            // Two reflection steps: first the owner's montiorChart object, then that object's
            // dundasChart field.
            return Host.Field<Chart>(Host.Field<object>(owner, "montiorChart"), "dundasChart");
        }

        /// <summary>Opens FunIndex 8 and picks the object named <paramref name="objName"/> in the tree.</summary>
        FrmPerfDynamicView OpenView(string objName)
        {
            // Stored in form before Show, so Dispose closes the window even if the tree lookups
            // below throw.
            FrmPerfDynamicView view = (FrmPerfDynamicView)Host.Call(8, null);
            form = view;
            view.Show();
            TreeView tree = Host.Field<TreeView>(view, "tvPerfTree");
            // First throws if the group or the object is missing, so a failed insert shows up
            // here; the group is expanded before its child is selected.
            TreeNode group = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "路由器");
            group.Expand();
            tree.SelectedNode = group.Nodes.Cast<TreeNode>().First(n => n.Text == objName);
            return view;
        }

        [Fact]
        public void LiveView_DrawsHistory_RefreshesLive_AndStops()
        {
            FrmPerfDynamicView view = OpenView("T19实时路由");
            CheckedListBoxControl list = Host.Field<CheckedListBoxControl>(view, "checkedListBoxMonitor");
            Assert.Equal(new[] { "CPU利用率", "内存利用率" }, list.Items.Cast<object>().Select(i => i.ToString()).ToArray());
            // Selecting index 1 (memory) and clicking buttonArc is expected to move memory ahead
            // of CPU, which is why the chart areas come out memory first.
            list.SelectedIndex = 1;
            Host.Invoke(view, "buttonArc_Click", null, EventArgs.Empty);
            // btnAll checks every indicator, so each one gets its own chart area.
            Host.Invoke(view, "btnAll_Click", null, EventArgs.Empty);
            // A small refresh interval is set before the start, so the refresh thread adds points
            // well within WaitFor's limit.
            SetField(view, "nReFreshInterval", 200);
            Host.Invoke(view, "bTChart_Click", null, EventArgs.Empty);
            Assert.Null(ObvarelMessageBox.LastText);

            // One area per indicator in list order (memory first now), the 5 history rows of the last hour.
            Chart chart = ChartOf(view);
            Assert.Equal(new[] { "mem_usage", "cpu_usage" }, chart.ChartAreas.Cast<ChartArea>().Select(a => a.Name).ToArray());
            // Five history rows of T19R1; series names join the indicator and the object id with
            // '&&'.
            Assert.Equal(5, chart.Series["cpu_usage&&T19R1"].Points.Count);
            Assert.Equal("实时监视: [T19实时路由]", Host.Field<GroupControl>(view, "grbPerfDynamicView").Text);

            // The refresh thread appends interpolated points and writes the newest value in each title.
            Assert.True(Host.WaitFor(() => chart.Series["cpu_usage&&T19R1"].Points.Count >= 7 && chart.Titles["cpu_usage"].Text != ""));

            // Clicking an indicator's axis asks the device-ledger component (function 37), which returns no form.
            chart.DrawToBitmap(new Bitmap(chart.Width, chart.Height), new Rectangle(0, 0, chart.Width, chart.Height));
            // The chart is drawn to a bitmap first so it has been laid out and the axis HitBounds
            // field holds real coordinates; the click then lands at the centre of the CPU axis.
            RectangleF axis = Host.Field<RectangleF>(chart.ChartAreas["cpu_usage"].AxisY, "HitBounds");
            // Comparing the MDI child count before and after shows that the axis click opened no
            // window.
            int children = ClsCommonVar.MainForm.MdiChildren.Length;
            // OnMouseDown is protected, so it is called by reflection.
            Host.Invoke(chart, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, (int)(axis.X + axis.Width / 2), (int)(axis.Y + axis.Height / 2), 0));
            Assert.Equal(children, ClsCommonVar.MainForm.MdiChildren.Length);

            Host.Invoke(view, "btnStopView_Click", null, EventArgs.Empty);
            // Once monitoring stops, the start button and the object tree are expected to be
            // usable again.
            Assert.True(Host.Field<SimpleButton>(view, "bTChart").Enabled);
            Assert.True(Host.Field<TreeView>(view, "tvPerfTree").Enabled);

            // The panel toggle hides the left panel and shows the arrow from the Icon folder.
            Host.Invoke(view, "pictureBoxLeft_Click", null, EventArgs.Empty);
            Assert.False(Host.Field<Control>(view, "panelLeft").Visible);
            Assert.NotNull(Host.Field<PictureEdit>(view, "pictureBoxLeft").Image);
        }

        /// <summary>Mend MainView.cs:484: with 3 or fewer history rows no interpolator was seeded, every refresh failed.</summary>
        [Fact]
        public void LiveView_WithTwoHistoryRows_StillRefreshes()
        {
            // T19新路由 is T19R2, which has only two history rows.
            FrmPerfDynamicView view = OpenView("T19新路由");
            Host.Invoke(view, "btnAll_Click", null, EventArgs.Empty);
            Host.Invoke(view, "bTChart_Click", null, EventArgs.Empty);
            Assert.Null(ObvarelMessageBox.LastText);
            IMonitorChart chart = Host.Field<IMonitorChart>(view, "montiorChart");
            // ReFreshData is called directly with the view's own data table and parameter
            // collection instead of waiting for the thread. The title must then show 32, T19R2's
            // newest cpu value (30+2), with four decimals.
            Assert.True(chart.ReFreshData(Host.Field<DataTable>(view, "dtPerfData"), Host.Field<MonitorParamCollection>(view, "monitorParamCollection")));
            Assert.Equal("32.0000", ChartOf(view).Titles["cpu_usage"].Text);
        }

        [Fact]
        public void UCPerfDynamicView_ListsOrdersAndMonitorsAnObject()
        {
            // The control fills a 1000x700 form, giving the chart room to lay out.
            UCPerfDynamicView uc = new UCPerfDynamicView { Dock = DockStyle.Fill };
            form = new Form { Width = 1000, Height = 700 };
            form.Controls.Add(uc);
            form.Show();
            // Type '0101' and object T19R1; the name box is expected to show that router's label.
            uc.SetMonitorObject("0101", "T19R1");
            Assert.Equal("T19实时路由", Host.Field<TextEdit>(uc, "txtEquipName").Text);
            CheckedListBoxControl list = Host.Field<CheckedListBoxControl>(uc, "chkParamList");
            Assert.Equal(2, list.Items.Count);
            // The two values are captured so the reorder checks do not depend on which indicator
            // is listed first.
            string first = list.Items[0].Value.ToString(), second = list.Items[1].Value.ToString();

            list.SelectedIndex = 0;
            // Moving item 0 down swaps the two items; moving up then restores the original order.
            Host.Invoke(uc, "btnMoveDown_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { second, first }, list.Items.Cast<object>().Select(i => i.ToString()).ToArray());
            Host.Invoke(uc, "btnMoveUp_Click", null, EventArgs.Empty);
            Assert.Equal(first, list.Items[0].ToString());
            Host.Invoke(uc, "btnSelAll_Click", null, EventArgs.Empty);
            // Select all, uncheck item 0, then invert: item 0 ends checked and item 1 unchecked,
            // so only one indicator is monitored, hence one chart area below.
            list.SetItemChecked(0, false);
            Host.Invoke(uc, "btnReversse_Click", null, EventArgs.Empty);
            Assert.True(list.GetItemChecked(0) && !list.GetItemChecked(1));
            // Chart-type index 1 is expected to produce a Column series.
            Host.Field<ComboBoxEdit>(uc, "comChartType").SelectedIndex = 1;

            Host.Invoke(uc, "btnStartMonitor_Click", null, EventArgs.Empty);
            Assert.Null(ObvarelMessageBox.LastText);
            Chart chart = ChartOf(uc);
            Assert.Equal(1, chart.ChartAreas.Count);
            Series series = chart.Series.Cast<Series>().Single();
            Assert.Equal("Column", series.ChartType);
            // Five points, one per T19R1 history row of the single checked indicator.
            Assert.Equal(5, series.Points.Count);

            Timer timer = Host.Field<Timer>(uc, "refreshTimer");
            // Shortening the timer brings the next refresh within WaitFor's limit.
            timer.Interval = 100;
            Assert.True(Host.WaitFor(() => series.Points.Count > 5 && chart.Titles[0].Text != ""));
            // simpleButton2 is expected to stop the refresh timer.
            Host.Invoke(uc, "simpleButton2_Click", null, EventArgs.Empty);
            Assert.False(timer.Enabled);
        }

        /// <summary>
        /// The gauge container is a private field of Gauguchart.
        /// </summary>
        static GaugeContainer Gauge(Gauguchart g) { return Host.Field<GaugeContainer>(g, "gaugeContainer1"); }

        static MonitorParamEntry Cpu()
        {
            // Name matches the perf_router column; caption and unit together make the label
            // 'CPU利用率(%)'.
            return new MonitorParamEntry { Name = "cpu_usage", Caption = "CPU利用率", Unit = "%" };
        }

        [Fact]
        public void Gauguchart_ShowsReadingsWithThresholdBands()
        {
            // Thresholds 90/80/70/60 with tend_up 1, the rising trend in the threshold tests.
            Host.Exec("INSERT INTO perf_conf_threshold VALUES ('0101', 'T19R1', 'cpu_usage', '90', '80', '70', '60', 1)");
            // The last 15 minutes hold only the n=10 and n=2 rows, cpu 25 then 21 by start_time:
            // the two pointer values expected below.
            DataTable dt = Host.Query("SELECT start_time, cpu_usage FROM perf_router WHERE obj_id = 'T19R1' AND start_time > sysdate - interval 15 minute ORDER BY start_time");
            DataTable limit = Host.Query("SELECT * FROM perf_conf_threshold WHERE obj_id = 'T19R1' AND para_name = 'cpu_usage'");
            Gauguchart g = new Gauguchart();
            Assert.NotNull(g.getChart(dt, limit, Cpu()));
            CircularGauge dial = Gauge(g).CircularGauges["Default"];
            Assert.Equal("CPU利用率(%)", Gauge(g).Labels["indexName"].Text);
            Assert.Equal(new[] { 25.0, 21.0 }, dial.Pointers.Cast<CircularPointer>().Select(p => p.Value).ToArray());
            Assert.Equal(108.0, dial.Scales["Default"].Maximum, 6);
            // Four thresholds give five bands, expected in this order.
            Assert.Equal(new[] { "cRgreen", "cRpink", "cRyellow", "cRorange", "cRRed" }, dial.Ranges.Cast<CircularRange>().Select(r => r.Name).ToArray());
            g.Dispose();
            // Mend Gauguchart.cs:458: without limits the scale ended at the first reading, below a later larger one.
            g = new Gauguchart();
            // Ordered by cpu_usage so the larger reading, 25, comes last; with an empty threshold
            // table the scale maximum is expected to be 50.
            g.getChart(Host.Query("SELECT start_time, cpu_usage FROM perf_router WHERE obj_id = 'T19R1' AND start_time > sysdate - interval 15 minute ORDER BY cpu_usage"), NoLimit(), Cpu());
            Assert.Equal(50.0, Gauge(g).CircularGauges["Default"].Scales["Default"].Maximum, 6);
            g.Dispose();
        }

        /// <summary>
        /// Matches no row, which yields an empty table that still has the threshold columns.
        /// </summary>
        static DataTable NoLimit() { return Host.Query("SELECT * FROM perf_conf_threshold WHERE obj_id = 'none'"); }

        /// <summary>Mend Gauguchart.cs:150: the wide bands read all four thresholds, a missing one threw.</summary>
        [Fact]
        public void Gauguchart_FallingMeasureWithMissingThreshold_DrawsItsBands()
        {
            // A falling trend (0) with only two thresholds, 10 and 20, and the other two NULL;
            // three bands are expected.
            Host.Exec("INSERT INTO perf_conf_threshold VALUES ('0101', 'T19R1', 'cpu_usage', '10', '20', NULL, NULL, 0)");
            // All five T19R1 history rows, cpu 40 down to 21.
            DataTable dt = Host.Query("SELECT start_time, cpu_usage FROM perf_router WHERE obj_id = 'T19R1' ORDER BY start_time");
            DataTable limit = Host.Query("SELECT * FROM perf_conf_threshold WHERE obj_id = 'T19R1' AND para_name = 'cpu_usage'");
            Gauguchart g = new Gauguchart();
            g.getChart(dt, limit, Cpu());
            Assert.Equal(new[] { "cRgreen", "cRorange", "cRRed" }, Gauge(g).CircularGauges["Default"].Ranges.Cast<CircularRange>().Select(r => r.Name).ToArray());
            g.Dispose();
        }

        /// <summary>Mend Gauguchart.cs:540: the needles were coloured one short, so the last object's label stood apart.</summary>
        [Fact]
        public void Gauguchart_ComparesObjectsOnOneDial()
        {
            Host.Exec("INSERT INTO perf_conf_threshold VALUES ('0101', 'T19R1', 'cpu_usage', '90', '80', '70', '60', 1)");
            // The last five minutes hold one row per router (n=2): cpu 32 for T19R2 and 21 for
            // T19R1, largest first.
            DataTable dt = Host.Query("SELECT obj_id, cpu_usage FROM perf_router WHERE start_time > sysdate - interval 5 minute ORDER BY cpu_usage DESC");
            DataTable limit = Host.Query("SELECT * FROM perf_conf_threshold WHERE obj_id = 'T19R1' AND para_name = 'cpu_usage'");
            Gauguchart g = new Gauguchart();
            // The Hashtable maps each object's row filter to the label shown for that object.
            g.getCompareChart(dt, limit, Cpu(), new System.Collections.Hashtable { { "obj_id = 'T19R1'", "T19实时路由" }, { "obj_id = 'T19R2'", "T19新路由" } });
            CircularGauge dial = Gauge(g).CircularGauges["Default"];
            // The pointer values are sorted before comparing, since their order follows the row
            // order.
            Assert.Equal(new[] { 21.0, 32.0 }, dial.Pointers.Cast<CircularPointer>().Select(p => p.Value).OrderBy(v => v).ToArray());
            // Labels '0' and '1' are expected 12 units apart vertically, at 25 and 37.
            Assert.Equal(new[] { 25f, 37f }, new[] { "0", "1" }.Select(n => Gauge(g).Labels[n].Location.Y).ToArray());
            // Five distinct band names from the four thresholds.
            Assert.Equal(5, dial.Ranges.Cast<CircularRange>().Select(r => r.Name).Distinct().Count());
            g.Dispose();
            // Mend Gauguchart.cs:511: without limits the scale ended at row 0's value, below the other objects'.
            g = new Gauguchart();
            // Ascending this time, so row 0 holds 21 and the expected maximum of 32 is the other
            // object's value.
            g.getCompareChart(Host.Query("SELECT obj_id, cpu_usage FROM perf_router WHERE start_time > sysdate - interval 5 minute ORDER BY cpu_usage"), NoLimit(), Cpu(),
                new System.Collections.Hashtable { { "obj_id = 'T19R1'", "T19实时路由" }, { "obj_id = 'T19R2'", "T19新路由" } });
            Assert.Equal(32.0, Gauge(g).CircularGauges["Default"].Scales["Default"].Maximum, 6);
            g.Dispose();
        }
    }
}
