// Performance monitor (FunIndex 7, FrmPerfMonitor): indicators, history/compare chart with baselines, live chart and
// its refresh thread, data table, chart type/sort/panels, image export; on rows of its own (ids T16...).
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dundas.Charting.WinControl;
using ObvarelCommonSupport;
using ObvarelCommonSupport.ResRelation;
using TelvaTor;
using Xunit;

namespace TelvaTor.Tests
{
    public class PerfMonitorTests : IDisposable
    {
        /// <summary>
        /// Template run once per name in Tables by Cleanup; the LIKE 'T16%' filter removes only
        /// rows whose obj_id starts with this class's T16 prefix.
        /// </summary>
        const string Clean = "DELETE FROM {0} WHERE obj_id LIKE 'T16%'";
        static readonly string[] Tables = { "perf_router", "perf_router_real", "perf_conf_active_threshold_fun", "perf_task_info" };
        FrmPerfMonitor form;

        public PerfMonitorTests()
        {
            // Cleanup runs before seeding as well, so rows left by an earlier run that stopped
            // part-way do not duplicate the inserts below and skew the point counts.
            Cleanup();
            Host.Exec("INSERT INTO conf_ne_router VALUES ('T16R1', 'T16路由器A', '10.16.0.1')");
            Host.Exec("INSERT INTO conf_ne_router VALUES ('T16R2', 'T16路由器B', '10.16.0.2')");
            Host.Exec("INSERT INTO conf_ne_router VALUES ('T16R3', 'T16路由器C', '10.16.0.3')");
            // Five history rows per router at 80, 60, 40, 20 and 5 minutes ago, all inside the
            // three-hour window Open picks; integer division gives T16R1 at n=80 cpu 20+20=40 and
            // mem 40+10=50, and at n=5 cpu 21 and mem 40.
            foreach (int n in new[] { 80, 60, 40, 20, 5 })
            {
                Host.Exec("INSERT INTO perf_router VALUES ('T16R1', sysdate - interval :p0 minute, NULL, :p1, :p2)", n, 20 + n / 4, 40 + n / 8);
                Host.Exec("INSERT INTO perf_router VALUES ('T16R2', sysdate - interval :p0 minute, NULL, :p1, :p2)", n, 50 - n / 4, 30 + n / 8);
            }
            // Three live rows for each of T16R1 and T16R2 at 15, 10 and 5 minutes ago, with cpu
            // 30+n and mem 45-n, so n=15 gives 45 and 30; the live chart is expected to hold these
            // three points.
            foreach (int n in new[] { 15, 10, 5 })
                Host.Exec("INSERT INTO perf_router_real SELECT id, sysdate - interval :p0 minute, :p1, :p2 FROM conf_ne_router WHERE id IN ('T16R1','T16R2')", n, 30 + n, 45 - n);
            // Yesterday's baselines (plotted one day later) for both objects, 4 points each.
            foreach (int h in new[] { 1, 2, 3, 4 })
                Host.Exec("INSERT INTO perf_conf_active_threshold_fun SELECT '0101', id, 'cpu_usage', 60, 10, curdate() - interval 1 day + interval :p0 hour FROM conf_ne_router WHERE id IN ('T16R1','T16R2')", h);
            // Task 16001 is removed by its number in Cleanup, because its id does not carry the
            // T16 prefix the LIKE filter matches.
            Host.Exec("INSERT INTO perf_task (task_id, task_name, collect_mode, period, period_unit, resid, istemplet, isvalid) VALUES (16001, 'T16任务', 'SNMP', 5, '分钟', '0101', '1', 0)");
            // Links the task to T16R1 only; T16R2 and T16R3 get no task row.
            Host.Exec("INSERT INTO perf_task_info VALUES (16001, 'T16R1', '0101')");
            // Cleared so each assertion on LastText sees only a message raised during this test.
            ObvarelMessageBox.LastText = null;
        }

        public void Dispose()
        {
            // The form is closed and disposed before its rows are deleted;
            // LiveChart_RefreshThreadAddsNewRowsAndStopsOnClose checks that closing ends the
            // refresh thread.
            if (form != null && !form.IsDisposed) { form.Close(); form.Dispose(); }
            Cleanup();
        }

        static void Cleanup()
        {
            foreach (string t in Tables) Host.Exec(string.Format(Clean, t));
            Host.Exec("DELETE FROM conf_ne_router WHERE id LIKE 'T16%'");
            Host.Exec("DELETE FROM perf_task WHERE task_id = 16001");
        }

        /// <summary>
        /// Reads a non-public field of the open form by name through Host.Field.
        /// </summary>
        T F<T>(string name) { return Host.Field<T>(form, name); }

        /// <summary>Opens the form as the host does, shown, with the last three hours chosen.</summary>
        void Open()
        {
            // Index 7 is the host's function number for this monitor; the returned form is cast
            // and kept in the form field for Dispose.
            form = (FrmPerfMonitor)Host.Call(7, null);
            form.Show();
            // Waits until the window handle exists, because the handlers invoked next act on a
            // live form.
            Host.WaitFor(() => form.IsHandleCreated);
            // A start three hours back covers the oldest seeded history row at 80 minutes.
            F<DateTimePicker>("startdateEdit").Value = DateTime.Now.AddHours(-3);
            F<DateTimePicker>("enddateEdit").Value = DateTime.Now;
        }

        /// <summary>
        /// Walks only one level below each top node, expanding each group before reading its
        /// children, and throws when no element carries the id, so a missing seed fails loudly.
        /// </summary>
        TreeNodeElement Node(string objId)
        {
            foreach (TreeNode g in F<TreeView>("tvPerfTree").Nodes)
            {
                g.Expand();
                foreach (TreeNode n in g.Nodes)
                {
                    TreeNodeElement e = n as TreeNodeElement;
                    if (e != null && e.ElementEntry.ElementID == objId) return e;
                }
            }
            throw new Exception("no tree node " + objId);
        }

        /// <summary>
        /// Runs the draw button's click handler directly instead of clicking it.
        /// </summary>
        void Draw() { Host.Invoke(form, "bTChart_Click", null, EventArgs.Empty); }

        /// <summary>
        /// The history chart is taken as the first child of panelhischart; after a draw that is
        /// rejected the panel is empty and this index would throw.
        /// </summary>
        Chart HisChart() { return (Chart)F<Control>("panelhischart").Controls[0]; }
        /// <summary>
        /// The live chart sits in the dundasChart field of the monitorRealChart object, not
        /// directly on the form.
        /// </summary>
        Chart RealChart() { return Host.Field<Chart>(F<object>("monitorRealChart"), "dundasChart"); }

        /// <summary>Selects one object and all its indicators, then draws.</summary>
        void DrawSingle(string objId)
        {
            F<TreeView>("tvPerfTree").SelectedNode = Node(objId);
            Host.Invoke(form, "btnAll_Click", null, EventArgs.Empty);
            Draw();
        }

        [Fact]
        public void OneObject_DrawsHistoryWithBaselineTableAndLiveChart()
        {
            Open();
            F<TreeView>("tvPerfTree").SelectedNode = Node("T16R1");
            CheckedListBoxControl list = F<CheckedListBoxControl>("checkedListBoxMonitor");
            // For T16R1 the indicator list holds exactly cpu_usage then mem_usage, in that order.
            Assert.Equal(new[] { "cpu_usage", "mem_usage" }, Enumerable.Range(0, list.Items.Count).Select(i => ((ListBoxItem)list.Items[i].Value).Name));
            Host.Invoke(form, "btnAll_Click", null, EventArgs.Empty);
            Draw();

            Assert.Null(ObvarelMessageBox.LastText);
            Chart his = HisChart();
            Assert.Equal(new[] { "cpu_usage", "mem_usage" }, his.ChartAreas.Select(a => a.Name));
            // Series are keyed indicator&&object; the five points match the five seeded history
            // rows.
            Assert.Equal(5, his.Series["cpu_usage&&T16R1"].Points.Count);
            Assert.Equal(4, his.Series["cpu_usage&&T16R1up"].Points.Count);
            // The first low baseline row was stored yesterday at 01:00 and is plotted one day
            // later, so its X equals today at 01:00 as an OLE date, compared to six decimal
            // places.
            Assert.Equal(DateTime.Today.AddHours(1).ToOADate(), his.Series["cpu_usage&&T16R1down"].Points[0].XValue, 6);
            // Three live points, one per perf_router_real row of T16R1.
            Assert.Equal(3, RealChart().Series["mem_usage&&T16R1"].Points.Count);

            DataGridView grid = F<UCTableData>("ucTableData").Controls.OfType<DataGridView>().First();
            // Five grid rows for the five history rows; the obj_id cell holds the router name
            // rather than its id.
            Assert.Equal(5, grid.Rows.Count);
            Assert.Equal("T16路由器A", grid.Rows[0].Cells["obj_id"].Value);
            Assert.Equal("CPU利用率[%]", grid.Columns["cpu_usage"].HeaderText);
        }

        [Fact]
        public void CompareTwoObjectsEachWithBaselines_DrawsBoth()
        {
            Open();
            // Index 1 turns on compare mode, where the checked tree nodes pick the objects.
            F<ComboBoxEdit>("comboIsCompare").SelectedIndex = 1;
            Node("T16R1").Checked = true;
            Node("T16R2").Checked = true;
            Host.Invoke(form, "btnAll_Click", null, EventArgs.Empty);
            Draw();

            // Five colours, and the counter also counts each object's two baselines.
            Assert.Null(ObvarelMessageBox.LastText);
            Chart his = HisChart();
            Assert.Equal(5, his.Series["cpu_usage&&T16R2"].Points.Count);
            Assert.Equal(4, his.Series["cpu_usage&&T16R2up"].Points.Count);
            // Two objects, each with its own line plus up and down baselines, give 2 × 3 = 6
            // legend items.
            Assert.Equal(6, his.Legends["cpu_usage"].CustomItems.Count);
            Assert.NotEqual(his.Series["cpu_usage&&T16R1"].Color, his.Series["cpu_usage&&T16R2"].Color);
        }

        [Fact]
        public void LiveChart_RefreshThreadAddsNewRowsAndStopsOnClose()
        {
            Open();
            // The refresh interval is private, so it is set through reflection to 200 before
            // drawing.
            typeof(FrmPerfMonitor).GetField("nReFreshInterval", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, 200);
            DrawSingle("T16R1");
            Thread runner = F<Thread>("addDataRunner");
            // Drawing must have started the refresh thread.
            Assert.True((runner.ThreadState & ThreadState.Unstarted) == 0);

            // A new live row with cpu 95 arrives after the draw; the thread has to add it as the
            // fourth point.
            Host.Exec("INSERT INTO perf_router_real VALUES ('T16R1', sysdate, 95, 5)");
            Assert.True(Host.WaitFor(() => RealChart().Series["cpu_usage&&T16R1"].Points.Count == 4));
            Assert.Equal(95, RealChart().Series["cpu_usage&&T16R1"].Points[3].YValue);

            // Closing the form must end the refresh thread, which is awaited here.
            form.Close();
            Assert.True(Host.WaitFor(() => !runner.IsAlive));
        }

        [Fact]
        public void ChartTypeAndIndicatorOrder_FollowTheControls()
        {
            Open();
            DrawSingle("T16R1");
            // The series type is checked without a redraw, so changing the combo restyles the
            // existing chart.
            F<ComboBoxEdit>("comboBoxChartType").SelectedIndex = 1;
            Assert.All(HisChart().Series, s => Assert.Equal("Column", s.ChartType));

            CheckedListBoxControl list = F<CheckedListBoxControl>("checkedListBoxMonitor");
            // mem_usage at index 1 is moved up by buttonArc, then all items are unchecked and only
            // index 0, now mem_usage, is checked again.
            list.SelectedIndex = 1;
            Host.Invoke(form, "buttonArc_Click", null, EventArgs.Empty);
            Host.Invoke(form, "btnNone_Click", null, EventArgs.Empty);
            list.SetItemChecked(0, true);
            Draw();
            Assert.Equal(new[] { "mem_usage" }, HisChart().ChartAreas.Select(a => a.Name));
            Assert.Equal("mem_usage", ((ListBoxItem)list.Items[0].Value).Name);
        }

        [Fact]
        public void PanelToggles_HideAndShowLiveChartAndTree()
        {
            Open();
            // Each picture box hides its panel; the second click on pictureBoxLeft shows panelLeft
            // again.
            Host.Invoke(form, "pictureBox1_Click", null, EventArgs.Empty);
            Host.Invoke(form, "pictureBoxLeft_Click", null, EventArgs.Empty);
            Assert.False(F<Control>("panelRealChart").Visible);
            Assert.False(F<Control>("panelLeft").Visible);
            Assert.NotNull(F<PictureEdit>("pictureBoxLeft").Image);
            Host.Invoke(form, "pictureBoxLeft_Click", null, EventArgs.Empty);
            Assert.True(F<Control>("panelLeft").Visible);
        }

        [Fact]
        public void ExportHistoryChart_WritesAJpegFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "T16_his_chart.jpg");
            // Deleted first so a file left from an earlier run cannot pass the check.
            File.Delete(path);
            Open();
            DrawSingle("T16R1");
            // In the save dialog, the box whose text ends in .jpg gets the target path before the
            // dialog is accepted; when that box or the accept button is missing, the dialog is
            // cancelled.
            Host.OnDialog<Form>(dlg =>
            {
                ComboBox name = All(dlg).OfType<ComboBox>().FirstOrDefault(c => c.Text.EndsWith(".jpg"));
                if (name == null || dlg.AcceptButton == null) { dlg.DialogResult = DialogResult.Cancel; return; }
                name.Text = path;
                dlg.AcceptButton.PerformClick();
            });
            Host.Invoke(form, "barBtnExportHisChart_ItemClick", null, null);

            Assert.Equal("导出成功！", ObvarelMessageBox.LastText);
            // FF D8 is the JPEG start-of-image marker, so the first two bytes show the file really
            // is a JPEG.
            byte[] head = File.ReadAllBytes(path).Take(2).ToArray();
            File.Delete(path);
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, head);
        }

        /// <summary>
        /// Depth-first recursion that yields each control before its descendants, covering every
        /// nested level of the dialog.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (Control d in All(k)) yield return d;
            }
        }

        [Fact]
        public void EndTime_IsClampedToNow()
        {
            Open();
            DateTimePicker end = F<DateTimePicker>("enddateEdit");
            // An end two days ahead must come back no later than now.
            end.Value = DateTime.Now.AddDays(2);
            Assert.True(end.Value <= DateTime.Now);
        }

        [Fact]
        public void DrawRejectsLongSpanFewCompareObjectsAndNoData()
        {
            Open();
            // T16R3 has no history rows; first a nine-day span is refused by the seven-day rule,
            // then the three-hour span reaches the no-data message and leaves the panel empty.
            F<TreeView>("tvPerfTree").SelectedNode = Node("T16R3");
            Host.Invoke(form, "btnAll_Click", null, EventArgs.Empty);
            F<DateTimePicker>("startdateEdit").Value = DateTime.Now.AddDays(-9);
            Draw();
            Assert.Equal("时间跨度不能大于7天！", ObvarelMessageBox.LastText);

            F<DateTimePicker>("startdateEdit").Value = DateTime.Now.AddHours(-3);
            Draw();
            Assert.Equal("该对象未采集到数据！", ObvarelMessageBox.LastText);
            Assert.Empty(F<Control>("panelhischart").Controls);

            // In compare mode, a single checked object is refused, because at least two are
            // needed.
            F<ComboBoxEdit>("comboIsCompare").SelectedIndex = 1;
            Node("T16R1").Checked = true;
            Draw();
            Assert.Equal("请选择对比对象，至少选择两个对象！", ObvarelMessageBox.LastText);
        }
    }
}
