// Static thresholds (Threshold, Threshold_Add, Threshold_Update, ResThresholdSet) and the dynamic threshold window
// (ThresholdMng), on a resource type of their own ('T15', routers whose id starts with T15, through dic_resinfo.conditionstr).
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TelvaTor.ActiveThreshold;
using Xunit;

namespace TelvaTor.Tests
{
    /// <summary>
    /// Drives the static threshold form Threshold, its add, update and type dialogs, and the
    /// dynamic-threshold window ThresholdMng against resource type 'T15'. The constructor registers
    /// T15 in the dictionary tables with two indicators, two routers and one CPU threshold for
    /// T15R1. It then clears the ShareData singleton so the next read sees T15. Dispose disposes
    /// open Threshold and ThresholdMng windows, runs the same Clean list and clears the cache
    /// again. Modal dialogs are driven by WithDialog, whose timer is armed before the click that
    /// opens them; results are checked against the tables and the forms' fields.
    /// </summary>
    public class ThresholdTests : IDisposable
    {
        /// <summary>
        /// Every statement is keyed on T15; the active-threshold delete uses LIKE 'T15%' so the
        /// T15B row inserted by one test is removed too.
        /// </summary>
        static readonly string[] Clean = {
            "delete from dic_resrelation where noderesid='T15'", "delete from dic_resinfo where resid='T15'",
            "delete from dic_resdictionary where resid='T15'", "delete from dic_resperfindex where resid='T15'",
            "delete from conf_ne_router where id like 'T15%'", "delete from perf_router where obj_id like 'T15%'",
            "delete from perf_conf_threshold where resid='T15' or obj_id like 'T15%'", "delete from perf_conf_active_threshold where resid like 'T15%' or obj_id like 'T15%'",
            "delete from perf_conf_active_threshold_fun where resid='T15'" };

        public ThresholdTests()
        {
            // Cleaning before inserting removes rows a crashed run left behind, which would
            // otherwise be duplicated.
            foreach (string s in Clean) Host.Exec(s);
            Host.Exec("insert into dic_resrelation values ('NMS_perf_tree','T15','T15设备',99,'1',null,null)");
            // The condition (quotes doubled inside the SQL literal) limits type T15 to the two
            // test routers, with user_label as their display name.
            Host.Exec("insert into dic_resinfo values ('T15','T15设备','conf_ne_router','user_label','id like ''T15%''')");
            Host.Exec("insert into dic_resdictionary values ('T15','id','Y')");
            // Two perf_router indicators, in order 1 and 2; the list views show caption and unit
            // as 'CPU利用率(%)'.
            Host.Exec("insert into dic_resperfindex values ('T15','cpu_usage','cpu_usage','CPU利用率','%','num','perf_router',1,1)");
            Host.Exec("insert into dic_resperfindex values ('T15','mem_usage','mem_usage','内存利用率','%','num','perf_router',1,2)");
            Host.Exec("insert into conf_ne_router values ('T15R1','T15路由甲','10.15.0.1')");
            Host.Exec("insert into conf_ne_router values ('T15R2','T15路由乙','10.15.0.2')");
            // A T15R1 CPU threshold of 90/80/70/60 with tend_up 1, shown as '值越大告警越严重'.
            Host.Exec("insert into perf_conf_threshold values ('T15','T15R1','cpu_usage','90','80','70','60',1)");
            // Reset after the inserts so the reloaded dictionary includes T15.
            ResetCache();
        }

        public void Dispose()
        {
            // ToList takes a copy first, because disposing forms changes Application.OpenForms
            // during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is Threshold || f is ThresholdMng).ToList()) f.Dispose();
            foreach (string s in Clean) Host.Exec(s);
            // Reset again so later test classes do not see the deleted type.
            ResetCache();
        }

        /// <summary>The host's dictionary cache is loaded once; reload it so it holds (or drops) the T15 type.</summary>
        static void ResetCache()
        {
            // Sets the private static instance field to null, so the dictionary is reloaded the
            // next time it is needed.
            typeof(ObvarelCommonSupport.ShareData).GetField("instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
        }

        static Threshold Open()
        {
            Threshold f = new Threshold();
            f.Show();
            return f;
        }

        /// <summary>A click on a tree node: the node is selected and the form's MouseDown handler gets its position.</summary>
        static void Click(Form f, string tree, TreeNode n)
        {
            // The node is selected, then the handler named after the tree field plus '_MouseDown'
            // is called with a point 2 pixels inside the node's left edge and vertically centred.
            TreeView tv = Host.Field<TreeView>(f, tree);
            tv.SelectedNode = n;
            var b = n.Bounds;
            Host.Invoke(f, tree + "_MouseDown", tv, new MouseEventArgs(MouseButtons.Left, 1, b.X + 2, b.Y + b.Height / 2, 0));
        }

        /// <summary>Opens the T15 type node of the object tab and clicks one of its objects.</summary>
        static ListView ClickObject(Threshold f, string objId)
        {
            TreeView tv = Host.Field<TreeView>(f, "treeViewObj");
            // Root nodes carry ObjectNode tags; First throws if T15 did not load, for example when
            // the cache was not reset.
            TreeNode root = tv.Nodes.Cast<TreeNode>().First(n => ((ObjectNode)n.Tag).Resid == "T15");
            // Expanded before the click so the child node has on-screen bounds.
            root.Expand();
            Click(f, "treeViewObj", root.Nodes.Cast<TreeNode>().First(n => ((ObjectNode)n.Tag).ObjectId == objId));
            return Host.Field<ListView>(f, "lvThresholdInfo");
        }

        /// <summary>Runs open(), which shows a modal T; act drives it, and it is closed if still open.</summary>
        static void WithDialog<T>(Action open, Action<T> act) where T : Form
        {
            // Exceptions from act are caught inside the tick and rethrown after open() returns, so
            // a failed assertion surfaces in the test rather than inside the modal message loop.
            Exception err = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T d = Application.OpenForms.OfType<T>().LastOrDefault(x => x.Modal && x.Visible);
                if (d == null) return;
                timer.Stop();
                try { act(d); } catch (Exception e) { err = e; }
                // Closes the dialog if act left it open; otherwise open() would never return.
                if (!d.IsDisposed && d.Visible) d.Close();
            };
            timer.Start();
            // open() blocks while the dialog is modal; the finally block disposes the timer even
            // if no dialog appeared.
            try { open(); } finally { timer.Stop(); timer.Dispose(); }
            // Wrapped with the dialog type's name so the failure shows which dialog it came from.
            if (err != null) throw new Exception("in " + typeof(T).Name, err);
        }

        static void Pick(DevExpress.XtraEditors.ComboBoxEdit cb, string value)
        {
            // An item matches by its text or by a ComboBoxItem's Value; when several items match,
            // the last one wins.
            for (int i = 0; i < cb.Properties.Items.Count; i++)
                if (cb.Properties.Items[i].ToString() == value || (cb.Properties.Items[i] as ObvarelCommonSupport.ComboBoxItem)?.Value == value)
                    cb.SelectedIndex = i;
        }

        static ThresholdMng OpenMng(Threshold f)
        {
            // The link handler is expected to open ThresholdMng without blocking; Last takes the
            // newest instance.
            Host.Invoke(f, "lkBtnConfig_LinkClicked", null, null);
            return Application.OpenForms.OfType<ThresholdMng>().Last();
        }

        /// <summary>
        /// Returns the first cell of the first row as text; it throws when the query returns no
        /// rows.
        /// </summary>
        static string Scalar(string sql) { return Host.Query(sql).Rows[0][0].ToString(); }

        [Fact]
        public void ObjectTab_ClickedObjectListsStaticAndDynamicRows()
        {
            // A dynamic-threshold row for mem_usage, which has no static threshold.
            Host.Exec("insert into perf_conf_active_threshold (resid,obj_id,para_name,fmode) values ('T15','T15R1','mem_usage',0)");
            using (Threshold f = Open())
            {
                ListView lv = ClickObject(f, "T15R1");
                // Two rows: the static CPU threshold and the dynamic memory one.
                Assert.Equal(2, lv.Items.Count);
                Assert.Equal(new[] { "T15路由甲", "CPU利用率(%)", "值越大告警越严重" }, lv.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                Assert.Equal("内存利用率(%)", lv.Items[1].SubItems[1].Text);
                // The first row fills the detail boxes, with rbtNo showing it has no dynamic row;
                // selecting the memory row switches to rbtHave.
                Assert.Equal("90", Host.Field<Control>(f, "tbValue1").Text);
                Assert.True(Host.Field<RadioButton>(f, "rbtNo").Checked);
                lv.Items[1].Selected = true;
                Assert.True(Host.Field<RadioButton>(f, "rbtHave").Checked);
            }
        }

        // Also the mend Threshold_Add.cs:768: conditionstr was appended with " and" to a query with no WHERE.
        [Fact]
        public void Add_ObjectThresholdThroughThresholdAdd()
        {
            using (Threshold f = Open())
            {
                ListView lv = ClickObject(f, "T15R2");
                // T15R2 starts with no thresholds.
                Assert.Equal(0, lv.Items.Count);
                WithDialog<Threshold_Add>(() => Host.Invoke(f, "barBtnAdd_ItemClick", null, null), d =>
                {
                    Assert.Equal("T15路由乙", Host.Field<Control>(d, "txtObjectName").Text);
                    Pick(Host.Field<DevExpress.XtraEditors.ComboBoxEdit>(d, "cmbPerfIndex"), "mem_usage");
                    // The rising trend, which the query below expects stored as tend_up 1.
                    Pick(Host.Field<DevExpress.XtraEditors.ComboBoxEdit>(d, "cmbTendUp"), "值越大告警越严重");
                    Host.Field<Control>(d, "tbValue1").Text = "95";
                    Host.Field<Control>(d, "tbValue2").Text = "85";
                    Host.Invoke(d, "btAdd_Click", null, EventArgs.Empty);
                });
                // Value1, value2 and tend_up are joined with '|' in SQL so a single scalar checks
                // all three.
                Assert.Equal("95|85|1", Scalar("select value1||'|'||value2||'|'||tend_up from perf_conf_threshold where obj_id='T15R2' and para_name='mem_usage'"));
                Assert.Equal("内存利用率(%)", lv.Items.Cast<ListViewItem>().Single().SubItems[1].Text);
            }
            // Mend Threshold_Add.cs:611: for a type that lists no objects the dialog could not be created.
            Host.Exec("delete from conf_ne_router where id like 'T15%'");
            // With the T15 routers deleted the type lists no objects, yet the constructor taking
            // object id, name, an empty third argument and type is still expected to fill the name
            // box.
            using (Threshold_Add d = new Threshold_Add("T15R2", "T15路由乙", "", "T15"))
                Assert.Equal("T15路由乙", Host.Field<Control>(d, "txtObjectName").Text);
        }

        [Fact]
        public void Modify_ObjectThresholdThroughThresholdUpdate()
        {
            using (Threshold f = Open())
            {
                ClickObject(f, "T15R1");
                WithDialog<Threshold_Update>(() => Host.Invoke(f, "barBtnModify_ItemClick", null, null), d =>
                {
                    // The update dialog opens showing the stored 90.
                    Assert.Equal("90", Host.Field<Control>(d, "tbValue1").Text);
                    Host.Field<Control>(d, "tbValue1").Text = "95";
                    Host.Invoke(d, "btUpdate_Click", null, EventArgs.Empty);
                });
                Assert.Equal("95", Scalar("select value1 from perf_conf_threshold where obj_id='T15R1' and para_name='cpu_usage'"));
                // The main form's detail box is expected to reflect the saved value.
                Assert.Equal("95", Host.Field<Control>(f, "tbValue1").Text);
            }
        }

        [Fact]
        public void Modify_RejectsLevelsOutOfOrderForTheTrend()
        {
            using (Threshold f = Open())
            {
                ClickObject(f, "T15R1");
                WithDialog<Threshold_Update>(() => Host.Invoke(f, "barBtnModify_ItemClick", null, null), d =>
                {
                    // 75 is below value2 of 80, which breaks the descending order a rising trend
                    // needs (90 > 80 > 70 > 60). The save is therefore refused: the dialog stays
                    // visible, the message is set and the stored value remains 90.
                    Host.Field<Control>(d, "tbValue1").Text = "75";
                    Host.Invoke(d, "btUpdate_Click", null, EventArgs.Empty);
                    Assert.True(d.Visible);
                });
                Assert.Equal("请按照从上到下渐小的顺序填写门限值！", ObvarelCommonSupport.ObvarelMessageBox.LastText);
                Assert.Equal("90", Scalar("select value1 from perf_conf_threshold where obj_id='T15R1' and para_name='cpu_usage'"));
            }
        }

        [Fact]
        public void Delete_ObjectThresholdAndItsDynamicRow()
        {
            // A dynamic row for the same indicator; deleting the static row is expected to remove
            // it as well, checked through the combined count.
            Host.Exec("insert into perf_conf_active_threshold (resid,obj_id,para_name,fmode) values ('T15','T15R1','cpu_usage',0)");
            using (Threshold f = Open())
            {
                ListView lv = ClickObject(f, "T15R1");
                Assert.Equal(1, lv.Items.Count);
                Host.Invoke(f, "barBtnDel_ItemClick", null, null);
                Assert.Equal(0, lv.Items.Count);
                // The T15 counts of both tables are added in one scalar selected from dual.
                Assert.Equal("0", Scalar("select (select count(*) from perf_conf_threshold where resid='T15')+(select count(*) from perf_conf_active_threshold where resid='T15') from dual"));
            }
        }

        [Fact]
        public void TypeTab_AddModifyDeleteTypeThresholdThroughResThresholdSet()
        {
            using (Threshold f = Open())
            {
                // Switches to the type tab before clicking the type tree; the threshold list is
                // shared with the object tab.
                Host.Field<DevExpress.XtraTab.XtraTabControl>(f, "tabControl1").SelectedTabPage = Host.Field<DevExpress.XtraTab.XtraTabPage>(f, "tbPgRes");
                TreeView tv = Host.Field<TreeView>(f, "treeViewRes");
                Click(f, "treeViewRes", tv.Nodes.Cast<TreeNode>().First(n => ((ObjectNode)n.Tag).Resid == "T15"));
                ListView lv = Host.Field<ListView>(f, "lvThresholdInfo");
                Assert.Equal(0, lv.Items.Count);
                WithDialog<ResThresholdSet>(() => Host.Invoke(f, "barBtnAdd_ItemClick", null, null), d =>
                {
                    Pick(Host.Field<DevExpress.XtraEditors.ComboBoxEdit>(d, "cbParaName"), "cpu_usage");
                    // Trend '0' is the falling one, shown as '值越小告警越严重'; 10 then 20 ascend as a
                    // falling trend needs.
                    Pick(Host.Field<DevExpress.XtraEditors.ComboBoxEdit>(d, "cbTendup"), "0");
                    Host.Field<Control>(d, "tbValue1").Text = "10";
                    Host.Field<Control>(d, "tbValue2").Text = "20";
                    Host.Invoke(d, "btOK_Click", null, EventArgs.Empty);
                });
                Assert.Equal(new[] { "T15设备", "CPU利用率(%)", "值越小告警越严重" }, lv.Items.Cast<ListViewItem>().Single().SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                // The row is selected so that modify and delete act on it.
                lv.Items[0].Selected = true;
                WithDialog<ResThresholdSet>(() => Host.Invoke(f, "barBtnModify_ItemClick", null, null), d =>
                {
                    Assert.Equal("20", Host.Field<Control>(d, "tbValue2").Text);
                    Host.Field<Control>(d, "tbValue2").Text = "15";
                    Host.Invoke(d, "btOK_Click", null, EventArgs.Empty);
                });
                // Type thresholds are stored with obj_id NULL.
                Assert.Equal("10|15|0", Scalar("select value1||'|'||value2||'|'||tend_up from perf_conf_threshold where resid='T15' and obj_id is null"));
                lv.Items[0].Selected = true;
                Host.Invoke(f, "barBtnDel_ItemClick", null, null);
                Assert.Equal("0", Scalar("select count(*) from perf_conf_threshold where resid='T15' and obj_id is null"));
            }
        }

        [Fact]
        public void Mng_SavesPercentTolerancesOfObject()
        {
            using (Threshold f = Open())
            {
                ClickObject(f, "T15R1");
                using (ThresholdMng m = OpenMng(f))
                {
                    // txtOjb is a ListBox; its Text is the selected object's label.
                    Assert.Equal("T15路由甲", Host.Field<ListBox>(m, "txtOjb").Text);
                    // radioButton2 is the percent mode, stored as fmode 0; radioButton1 is the
                    // absolute mode, fmode 1, as the queries in these tests show.
                    Host.Field<RadioButton>(m, "radioButton2").Checked = true;
                    Host.Field<NumericUpDown>(m, "UpTopEdit").Value = 20;
                    Host.Field<NumericUpDown>(m, "DownTopEdit").Value = 15;
                    Host.Invoke(m, "sbtnConfirm_Click", null, EventArgs.Empty);
                    Assert.Equal("动态门限容忍值设置成功！", ObvarelCommonSupport.ObvarelMessageBox.LastText);
                }
                // The percents 20 and 15 go to high_severity_per and low_severity_per; round
                // removes any decimals added in storage.
                Assert.Equal("0|20|15", Scalar("select fmode||'|'||round(high_severity_per)||'|'||round(low_severity_per) from perf_conf_active_threshold where obj_id='T15R1' and para_name='cpu_usage' and resid='T15'"));
                // Once the object has a dynamic row, the main form is expected to switch to
                // rbtHave.
                Assert.True(Host.Field<RadioButton>(f, "rbtHave").Checked);
            }
        }

        [Fact]
        public void Mng_UpdateShowsSavedModeSwitchesAndSaves()
        {
            // A saved row in absolute mode (fmode 1) with high_severity 95 and a stored percent of
            // 10.
            Host.Exec("insert into perf_conf_active_threshold (resid,obj_id,para_name,fmode,high_severity,high_severity_per) values ('T15','T15R1','cpu_usage',1,95,10)");
            using (Threshold f = Open())
            {
                ClickObject(f, "T15R1");
                using (ThresholdMng m = OpenMng(f))
                {
                    NumericUpDown up = Host.Field<NumericUpDown>(m, "UpTopEdit");
                    Assert.True(Host.Field<RadioButton>(m, "radioButton1").Checked);
                    // Opening in absolute mode shows 95 in UpTopEdit; switching to percent shows
                    // the stored 10 in the same box.
                    Assert.Equal(95m, up.Value);
                    Host.Field<RadioButton>(m, "radioButton2").Checked = true;
                    Assert.Equal(10m, up.Value);
                    up.Value = 12;
                    Host.Invoke(m, "sbtnConfirm_Click", null, EventArgs.Empty);
                }
                // Saving in percent mode writes 12 to the percent column and leaves the absolute
                // 95 in place.
                Assert.Equal("0|12|95", Scalar("select fmode||'|'||round(high_severity_per)||'|'||round(high_severity) from perf_conf_active_threshold where obj_id='T15R1'"));
            }
        }

        // Mend ThresholdMng.cs:967: an update of several objects used the whole id list as obj_id and saved none.
        [Fact]
        public void Mng_UpdateSavesEachOfSeveralObjects()
        {
            // A multi-row insert; both objects start in absolute mode.
            Host.Exec("insert into perf_conf_active_threshold (resid,obj_id,para_name,fmode) values ('T15','T15R1','cpu_usage',1),('T15','T15R2','cpu_usage',1)");
            using (Threshold f = Open())
            using (ThresholdMng m = new ThresholdMng { frmThreshod = f, ActivePerfThreshold = new ActivePerfThreshold {
                ResID = "T15", ResName = "T15设备", ObjID = "T15R1,T15R2", ParaEnName = "cpu_usage", ParaChName = "CPU利用率", IsInsertOrUpdate = 'U' } })
            {
                // ThresholdMng is built directly with a comma-separated ObjID and update mode 'U';
                // each listed object's row is expected to receive 77.
                m.Show();
                Host.Field<RadioButton>(m, "radioButton1").Checked = true;
                Host.Field<NumericUpDown>(m, "UpMainEdit").Value = 77;
                Host.Invoke(m, "sbtnConfirm_Click", null, EventArgs.Empty);
            }
            // The results are joined as id=value pairs, sorted by obj_id.
            Assert.Equal("T15R1=77 T15R2=77", string.Join(" ", Host.Query("select obj_id, round(high_primary) from perf_conf_active_threshold where resid='T15' order by obj_id")
                .Rows.Cast<DataRow>().Select(r => r[0] + "=" + r[1])));
        }

        /// <summary>
        /// Adds a type threshold (obj_id NULL, value 50, rising) so the type list has a row to
        /// select, then opens ThresholdMng for type T15 from the type tab.
        /// </summary>
        static ThresholdMng OpenTypeMng(Threshold f)
        {
            Host.Exec("insert into perf_conf_threshold (resid,para_name,value1,tend_up) values ('T15','cpu_usage','50',1)");
            Host.Field<DevExpress.XtraTab.XtraTabControl>(f, "tabControl1").SelectedTabPage = Host.Field<DevExpress.XtraTab.XtraTabPage>(f, "tbPgRes");
            TreeView tv = Host.Field<TreeView>(f, "treeViewRes");
            Click(f, "treeViewRes", tv.Nodes.Cast<TreeNode>().First(n => ((ObjectNode)n.Tag).Resid == "T15"));
            Host.Field<ListView>(f, "lvThresholdInfo").Items[0].Selected = true;
            return OpenMng(f);
        }

        [Fact]
        public void Mng_SavesAbsoluteTolerancesOfType()
        {
            using (Threshold f = Open())
            using (ThresholdMng m = OpenTypeMng(f))
            {
                ListBox objs = Host.Field<ListBox>(m, "txtOjb");
                // Opened for a type, the window lists both T15 routers.
                Assert.Equal(2, objs.Items.Count);
                Host.Field<RadioButton>(m, "radioButton1").Checked = true;
                Host.Field<NumericUpDown>(m, "UpMainEdit").Value = 88;
                Host.Invoke(m, "sbtnConfirm_Click", null, EventArgs.Empty);
                // The type tolerance is saved with obj_id NULL.
                Assert.Equal("1|88", Scalar("select fmode||'|'||round(high_primary) from perf_conf_active_threshold where resid='T15' and obj_id is null and para_name='cpu_usage'"));
            }
        }

        // Mends ThresholdMng.cs:997/1029: updating one type's general tolerances overwrote the rows of every type with that
        // metric; ThresholdMng.cs:866: a second save took the emptied object id for an object and failed on the absent
        // parent form; ThresholdMng.cs:268: the form opened on the emptied id listed one blank object instead of all.
        [Fact]
        public void Mng_UpdateOfTypeKeepsOtherTypesRowsAndListsAllObjectsAfter()
        {
            // General rows for T15 and for a second type, T15B, both at 10; saving T15 must leave
            // T15B at 10.
            Host.Exec("insert into perf_conf_active_threshold (resid,obj_id,para_name,fmode,high_primary) values ('T15',null,'cpu_usage',1,10),('T15B',null,'cpu_usage',1,10)");
            using (Threshold f = Open())
            using (ThresholdMng m = OpenTypeMng(f))
            {
                Host.Field<NumericUpDown>(m, "UpMainEdit").Value = 88;
                Host.Invoke(m, "sbtnConfirm_Click", null, EventArgs.Empty);
                Assert.Equal("T15=88 T15B=10", string.Join(" ", Host.Query("select resid, round(high_primary) from perf_conf_active_threshold where obj_id is null and para_name='cpu_usage' and resid like 'T15%' order by resid")
                    .Rows.Cast<DataRow>().Select(r => r[0] + "=" + r[1])));
                // A second save from the same window after the first must also succeed.
                Host.Field<NumericUpDown>(m, "UpMainEdit").Value = 66;
                Host.Invoke(m, "sbtnConfirm_Click", null, EventArgs.Empty);
                Assert.Equal("66", Scalar("select round(high_primary) from perf_conf_active_threshold where obj_id is null and resid='T15'"));
                // A new window built from the same ActivePerfThreshold after the saves must still
                // list both objects.
                using (ThresholdMng again = new ThresholdMng { frmThreshod = f, ActivePerfThreshold = m.ActivePerfThreshold })
                {
                    again.Show();
                    Assert.Equal(2, Host.Field<ListBox>(again, "txtOjb").Items.Count);
                }
            }
        }

        [Fact]
        public void Mng_ComputeWritesAndShowsYesterdaysBaseline()
        {
            // Half-hourly samples on the last three days, alternating 40 and 60.
            for (int d = 1; d <= 3; d++)
                for (int h = 0; h < 48; h++)
                {
                    // 48 half-hour samples for each of the three previous days, alternating 40
                    // (even slots) and 60 (odd slots).
                    DateTime t = DateTime.Today.AddDays(-d).AddMinutes(30 * h);
                    Host.Exec("insert into perf_router (obj_id,start_time,stop_time,cpu_usage) values ('T15R1',:p0,:p1,:p2)",
                        t, t.AddMinutes(5), h % 2 == 0 ? 40 : 60);
                }
            using (Threshold f = Open())
            {
                ClickObject(f, "T15R1");
                using (ThresholdMng m = OpenMng(f))
                {
                    // Compute is expected to write baseline rows to perf_conf_active_threshold_fun
                    // and chart them; the plotted maximum must be 60, the larger sample.
                    Host.Invoke(m, "sbtnCompute_Click", null, EventArgs.Empty);
                    Assert.NotEqual("0", Scalar("select count(*) from perf_conf_active_threshold_fun where resid='T15' and obj_id='T15R1'"));
                    var chart = Host.Field<DevExpress.XtraCharts.ChartControl>(m, "chartControl2");
                    Assert.NotEmpty(chart.Series[0].Points.Cast<DevExpress.XtraCharts.SeriesPoint>());
                    Assert.Equal(60, chart.Series[0].Points.Cast<DevExpress.XtraCharts.SeriesPoint>().Max(p => p.Values[0]));
                }
            }
        }

        // The mend ThresholdMng.cs:1315: choosing the first object again did not redraw its baseline.
        [Fact]
        public void Mng_ChoosingFirstObjectAgainRedrawsItsBaseline()
        {
            DateTime day = DateTime.Today.AddDays(-1);
            // One baseline row per router at 01:00 yesterday, with different values (50/30 and
            // 80/60), so the chart shows which object it is drawing.
            Host.Exec("insert into perf_conf_active_threshold_fun values ('T15','T15R1','cpu_usage',50,30,:p0)", day.AddHours(1));
            Host.Exec("insert into perf_conf_active_threshold_fun values ('T15','T15R2','cpu_usage',80,60,:p0)", day.AddHours(1));
            using (Threshold f = Open())
            using (ThresholdMng m = OpenTypeMng(f))
            {
                ListBox objs = Host.Field<ListBox>(m, "txtOjb");
                var series = Host.Field<DevExpress.XtraCharts.ChartControl>(m, "chartControl2").Series[0];
                // The series is expected to hold exactly one point; Single throws otherwise.
                Func<double> high = () => series.Points.Cast<DevExpress.XtraCharts.SeriesPoint>().Single().Values[0];
                // The second object is selected first, so selecting index 0 afterwards is a real
                // change back.
                objs.SelectedIndex = 1;
                double second = high();
                objs.SelectedIndex = 0;
                Assert.NotEqual(second, high());
                // The plotted value must belong to whichever object index 0 holds: 50 for T15R1,
                // 80 for T15R2.
                Assert.Equal(objs.SelectedValue.ToString() == "T15R1" ? 50 : 80, high());
            }
        }
    }
}
