// Performance collection tasks: the manager (FunIndex 11, FrmPerfCollectTask + FrmTaskSetting) and the helpers other
// components call (19-25), on rows of its own (tasks 13001.., names and objects T13...).
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using ObvarelCommonSupport;
using TelvaTor.PerfCollectTask;
using Xunit;

namespace TelvaTor.Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so the constructor seeds the T13 rows before
    /// each test and Dispose removes them afterwards; tests therefore never see one another's
    /// tasks.
    /// </summary>
    public class CollectTaskTests : IDisposable
    {
        /// <summary>
        /// The manager window that Open creates; Dispose closes it only when a test opened it and
        /// it is still alive.
        /// </summary>
        FrmPerfCollectTask form;

        public CollectTaskTests()
        {
            // Cleanup runs first as well, so rows left by a run that stopped before Dispose cannot
            // add to the counts and names the tests check.
            Cleanup();
            // Two routers: T13R1 is collected by task 13001, while T13R2 belongs to no task and
            // serves as the object that tests add.
            Host.Exec("INSERT INTO conf_ne_router VALUES ('T13R1', 'T13路由1', '10.13.1.1'), ('T13R2', 'T13路由2', '10.13.1.2')");
            // A port of T13R1 with resource type 0102; no task names it directly, so only the
            // by-type task 13002 reaches it.
            Host.Exec("INSERT INTO conf_ne_port (id, user_label, port_index, element_id) VALUES ('T13P1', 'T13端口1', 1, 'T13R1')");
            // The collection server IP that the seeded tasks carry and that the dialogs type into
            // cboServerIP.
            Host.Exec("INSERT INTO conf_pc_server VALUES ('10.13.0.1', '1')");
            // 13001 by object (T13R1), enabled; 13002 by type (ports), disabled.
            Host.Exec("INSERT INTO perf_task VALUES (13001, 'T13按对象', 'SNMP', '161', 5, '分钟', NULL, '1', 0, '10.13.0.1'),"
                + " (13002, 'T13按类型', 'Telnet', '23', 1, '小时', '0102', '0', 1, '10.13.0.1')");
            // Only the by-object task gets an info row (task, object, type). The by-type task
            // keeps its type 0102 in perf_task's own resid column, which is NULL for 13001. Here
            // isvalid 0 is the enabled state: 13001 (0) shows image 1 and the enabled text, and
            // 13002 (1) shows image 0.
            Host.Exec("INSERT INTO perf_task_info VALUES (13001, 'T13R1', '0101')");
            // The message box helper keeps its last text statically, so it is cleared here and
            // each check on LastText sees only this test's message.
            ObvarelMessageBox.LastText = null;
            // Installs the WinForms synchronization context so that work the plug-in finishes on a
            // worker can be posted back to this thread, where the DoEvents loops in Open, Pick and
            // WaitFor run it.
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        public void Dispose()
        {
            // AutoAnswer is static and some tests set it to No, so it goes back to OK before the
            // next test.
            ObvarelMessageBox.AutoAnswer = DialogResult.OK;
            // The form is closed before Cleanup deletes the rows it shows.
            if (form != null && !form.IsDisposed) { form.Close(); form.Dispose(); }
            Cleanup();
        }

        static void Cleanup()
        {
            // Deletes the child rows first. Tasks added by tests get ids from the application, not
            // from the 13xxx range, so their info rows are found through the task name. That
            // subquery only works while the perf_task rows still exist.
            Host.Exec("DELETE FROM perf_task_info WHERE obj_id LIKE 'T13%' OR task_id IN (SELECT task_id FROM perf_task WHERE task_name LIKE 'T13%')");
            Host.Exec("DELETE FROM perf_task WHERE task_name LIKE 'T13%'");
            Host.Exec("DELETE FROM conf_ne_router WHERE id LIKE 'T13%'");
            Host.Exec("DELETE FROM conf_ne_port WHERE id LIKE 'T13%'");
            // Servers have no T13 name, so they are matched by their 10.13. prefix.
            Host.Exec("DELETE FROM conf_pc_server WHERE ip LIKE '10.13.%'");
        }

        /// <summary>
        /// Reads a control field of a form or dialog by name, private fields included, through
        /// Host.Field.
        /// </summary>
        static T F<T>(object owner, string name) { return Host.Field<T>(owner, name); }

        /// <summary>
        /// Returns the first column of the first row as text, with the values bound to :p0, :p1 and
        /// so on. A query that returns no row throws instead of returning a value.
        /// </summary>
        static string Cell(string sql, params object[] values) { return Host.Query(sql, values).Rows[0][0].ToString(); }

        // ---- the manager window (11) ----

        void Open()
        {
            // FunIndex 11 with a null argument returns the manager window.
            form = (FrmPerfCollectTask)Host.Call(11, null);
            form.Show();
            // Lets the load and show handlers run so lstTask is filled before Item looks into it.
            Application.DoEvents();
        }

        /// <summary>
        /// Finds a list entry by the text of the ComboBoxItem it holds and returns null when there
        /// is none; the delete test relies on that null.
        /// </summary>
        ImageListBoxItem Item(string name)
        {
            ImageListBoxControl lst = F<ImageListBoxControl>(form, "lstTask");
            for (int i = 0; i < lst.ItemCount; i++)
                if (((ComboBoxItem)lst.Items[i].Value).Text == name) return lst.Items[i];
            return null;
        }

        void Pick(string name)
        {
            // Setting SelectedItem raises the form's selection handling, which fills the detail
            // fields and tvwDevice; DoEvents runs whatever that queues.
            F<ImageListBoxControl>(form, "lstTask").SelectedItem = Item(name);
            Application.DoEvents();
        }

        /// <summary>
        /// PerformClick raises the bar item's ItemClick just as a user click would.
        /// </summary>
        void Click(string button) { F<DevExpress.XtraBars.BarItem>(form, button).PerformClick(); }

        static string[] Texts(TreeNodeCollection nodes) { return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray(); }

        [Fact]
        public void Case11_ListsTasksWithStateAndShowsTheSelectedOne()
        {
            Open();
            // Image index 1 marks the enabled task (isvalid 0) and index 0 the disabled one.
            Assert.Equal(1, Item("T13按对象").ImageIndex);
            Assert.Equal(0, Item("T13按类型").ImageIndex);

            Pick("T13按对象");
            Assert.Equal("按对象采集", F<TextEdit>(form, "tbTemplate").Text);
            Assert.Equal("已启用", F<TextEdit>(form, "tbAvailable").Text);
            Assert.Equal("禁用", F<DevExpress.XtraBars.BarItem>(form, "barBtnAvailable").Caption);
            TreeView devices = F<TreeView>(form, "tvwDevice");
            // A by-object task shows one type node with the task's objects as its children: here
            // router T13R1 from the info row.
            Assert.Equal(new[] { "路由器" }, Texts(devices.Nodes));
            Assert.Equal(new[] { "T13路由1" }, Texts(devices.Nodes[0].Nodes));

            Pick("T13按类型");
            Assert.Equal("未启用", F<TextEdit>(form, "tbAvailable").Text);
            Assert.Equal("1小时", F<TextEdit>(form, "tbPeriod").Text);
            Assert.Equal("10.13.0.1", F<TextEdit>(form, "tbCollectServerIP").Text);
            // A by-type task shows only the type node for its resid 0102, with no object children
            // checked.
            Assert.Equal(new[] { "端口" }, Texts(devices.Nodes));
        }

        [Fact]
        public void Case11_AddByObjectSavesTheCheckedObjectsDisabledAndSelectsTheTask()
        {
            Open();
            // Registered before the click because the dialog is modal: Click does not return until
            // the dialog closes, and the timer's tick runs inside the dialog's message loop.
            Host.OnDialog<FrmTaskSetting>(d =>
            {
                F<TextEdit>(d, "tbTaskName").Text = "T13新增";
                F<ComboBoxEdit>(d, "cboServerIP").Text = "10.13.0.1";
                // Index 1 is the by-object mode; it is stored as istemplet '1'.
                F<RadioGroup>(d, "radioTemplate").SelectedIndex = 1;
                // In tvwObj, type nodes carry the resid as Tag and object nodes carry the object
                // id.
                TreeNode routers = F<TreeView>(d, "tvwObj").Nodes.Cast<TreeNode>().First(n => (string)n.Tag == "0101");
                routers.Expand();
                routers.Nodes.Cast<TreeNode>().First(n => (string)n.Tag == "T13R2").Checked = true;
                F<SimpleButton>(d, "btnOk").PerformClick();
            });
            Click("barBtnAdd");

            // The new task's id comes from the application, so it is looked up by name.
            string id = Cell("SELECT task_id FROM perf_task WHERE task_name = 'T13新增'");
            // "1|1" means by object and isvalid 1, so a new task is saved disabled.
            Assert.Equal("1|1", Cell("SELECT concat(istemplet, '|', isvalid) FROM perf_task WHERE task_id = :p0", id));
            // The checked router is stored with its type, for example T13R2 under 0101.
            Assert.Equal("T13R2|0101", Cell("SELECT concat(obj_id, '|', resid) FROM perf_task_info WHERE task_id = :p0", id));
            Assert.Equal("T13新增", F<TextEdit>(form, "tbName").Text);
            Assert.Equal(0, Item("T13新增").ImageIndex);
            // The new task is selected, so the device tree lists only its object.
            Assert.Equal(new[] { "T13路由2" }, Texts(F<TreeView>(form, "tvwDevice").Nodes[0].Nodes));
        }

        [Fact]
        public void Case11_ModifyByTypeShowsTheStoredTypeAndUpdatesTheSameTask()
        {
            Open();
            Pick("T13按类型");
            string shownType = null;
            Host.OnDialog<FrmTaskSetting>(d =>
            {
                // Reads the mode index and the type value that the dialog shows before anything in
                // it is changed.
                shownType = F<RadioGroup>(d, "radioTemplate").SelectedIndex + "|" + ((ComboBoxItem)F<ComboBoxEdit>(d, "cbbResid").SelectedItem).Value;
                F<ComboBoxEdit>(d, "cbbPeriodUnit").Text = "天";
                F<ComboBoxEdit>(d, "cbbPeriod").Text = "2";
                F<SimpleButton>(d, "btnOk").PerformClick();
            });
            Click("barBtnModify");

            // "0|0102" means the by-type mode with the port type, taken from row 13002.
            Assert.Equal("0|0102", shownType);
            // Name, type, mode and valid flag are unchanged while period and unit are updated, and
            // they stay on task 13002, so modify does not insert a second row.
            Assert.Equal("T13按类型|2|天|0102|0|1", Cell("SELECT concat_ws('|', task_name, period, period_unit, resid, istemplet, isvalid) FROM perf_task WHERE task_id = 13002"));
            // The period field joins the number and the unit: 2 with 天 gives "2天", just as the
            // seeded 1 with 小时 gave "1小时".
            Assert.Equal("2天", F<TextEdit>(form, "tbPeriod").Text);
        }

        [Fact]
        public void Case11_DeleteAsksFirst()
        {
            Open();
            Pick("T13按对象");
            // With AutoAnswer set to No, the confirmation returns No without showing, and the task
            // must survive.
            ObvarelMessageBox.AutoAnswer = DialogResult.No;
            Click("barBtnDel");
            Assert.Equal("1", Cell("SELECT count(*) FROM perf_task WHERE task_id = 13001"));

            ObvarelMessageBox.AutoAnswer = DialogResult.OK;
            Click("barBtnDel");
            // The info rows go together with the task.
            Assert.Equal("0", Cell("SELECT count(*) FROM perf_task_info WHERE task_id = 13001"));
            Assert.Equal("0", Cell("SELECT count(*) FROM perf_task WHERE task_id = 13001"));
            Assert.Null(Item("T13按对象"));
        }

        [Fact]
        public void Case11_EnableIsRefusedWhileAnEnabledTaskCollectsTheSameObject()
        {
            // A second, disabled task (isvalid 1) on the same object T13R1 as the enabled 13001.
            Host.Exec("INSERT INTO perf_task VALUES (13003, 'T13同对象', 'SNMP', '161', 5, '分钟', NULL, '1', 1, '10.13.0.1')");
            Host.Exec("INSERT INTO perf_task_info VALUES (13003, 'T13R1', '0101')");
            Open();
            Pick("T13同对象");
            Click("barBtnAvailable");
            // Enabling 13003 is refused, and the message names the enabled task that already
            // collects T13R1.
            Assert.Contains("T13按对象", ObvarelMessageBox.LastText);
            Assert.Equal("1", Cell("SELECT isvalid FROM perf_task WHERE task_id = 13003"));

            Pick("T13按对象");
            Click("barBtnAvailable");
            // Clicking on the enabled 13001 toggles it to disabled (isvalid 1, image 0), which
            // removes the conflict.
            Assert.Equal("1", Cell("SELECT isvalid FROM perf_task WHERE task_id = 13001"));
            Assert.Equal(0, Item("T13按对象").ImageIndex);

            Pick("T13同对象");
            Click("barBtnAvailable");
            // With no enabled task left on T13R1, 13003 can now be enabled: isvalid becomes 0 and
            // its image becomes 1.
            Assert.Equal("0", Cell("SELECT isvalid FROM perf_task WHERE task_id = 13003"));
            Assert.Equal(1, Item("T13同对象").ImageIndex);
            Assert.Equal("已启用", F<TextEdit>(form, "tbAvailable").Text);
        }

        // ---- the helpers other components call (19-25) ----

        /// <summary>Case 19 into a fresh node; waits for the worker to fill it.</summary>
        static TreeNode Tasks(string resId, string objId)
        {
            // Starts with a placeholder child, the way a host node looks before it is filled.
            TreeNode node = new TreeNode("性能采集任务");
            node.Nodes.Add("loading");
            new TreeView().Nodes.Add(node);
            // FunIndex 19 takes the resource type, the object id and the node to fill.
            Host.Call(19, new object[] { resId, objId, node });
            // The node is done when the placeholder is gone and either no child is left or the
            // first child carries an entry as its Tag; the placeholder has no Tag. WaitFor pumps
            // messages so the worker's result can be applied.
            Assert.True(Host.WaitFor(() => node.Nodes.Count == 0 || node.Nodes[0].Tag != null));
            return node;
        }

        static PerfCollectTaskEntry Entry(string resId, string objId, string name)
        {
            // Single throws when the task is missing from the node or appears twice.
            return Tasks(resId, objId).Nodes.Cast<TreeNode>().Select(n => (PerfCollectTaskEntry)n.Tag).Single(e => e.TaskName == name);
        }

        [Fact]
        public void Case19_LoadsTheTasksOfTheObjectIntoTheNode()
        {
            // The database may hold other tasks, so only T13 children are checked.
            TreeNode router = Tasks("0101", "T13R1");
            TreeNode mine = router.Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith("T13"));
            Assert.Equal("T13按对象", mine.Text);
            Assert.Equal(1, mine.ImageIndex);

            // T13P1 has no info row, yet it gets the by-type task 13002 through its type 0102.
            TreeNode port = Tasks("0102", "T13P1");
            mine = port.Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith("T13"));
            Assert.Equal("T13按类型", mine.Text);
            Assert.Equal(0, mine.ImageIndex);

            // T13R2 is in no T13 info row, and no T13 task collects type 0101 by type, so it gets
            // none of them.
            Assert.DoesNotContain(Tasks("0101", "T13R2").Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("T13"));
        }

        [Fact]
        public void Case20_AddReturnsTrueWhenSavedAndFalseWhenCancelled()
        {
            Host.OnDialog<FrmTaskSetting>(d => F<SimpleButton>(d, "btnCancel").PerformClick());
            // Cancelling the dialog makes FunIndex 20 return false.
            Assert.Equal(false, Host.Call(20, ""));

            Host.OnDialog<FrmTaskSetting>(d =>
            {
                F<TextEdit>(d, "tbTaskName").Text = "T13按类型新增";
                F<ComboBoxEdit>(d, "cboServerIP").Text = "10.13.0.1";
                ComboBoxEdit types = F<ComboBoxEdit>(d, "cbbResid");
                // Picks the router type by the item's Value rather than by its caption.
                types.SelectedItem = types.Properties.Items.Cast<ComboBoxItem>().First(i => i.Value == "0101");
                F<SimpleButton>(d, "btnOk").PerformClick();
            });
            Assert.Equal(true, Host.Call(20, ""));
            // Period and unit were left untouched, so their defaults 1 and 分钟 are saved, along
            // with type 0101, by-type mode 0 and disabled 1.
            Assert.Equal("0101|0|1|1|分钟", Cell("SELECT concat_ws('|', resid, istemplet, isvalid, period, period_unit) FROM perf_task WHERE task_name = 'T13按类型新增'"));
        }

        [Fact]
        public void Case20_ARepeatedNameIsRefusedAndTheDialogStaysOpen()
        {
            bool stillOpen = false;
            Host.OnDialog<FrmTaskSetting>(d =>
            {
                // This name is already taken by task 13002.
                F<TextEdit>(d, "tbTaskName").Text = "T13按类型";
                F<ComboBoxEdit>(d, "cboServerIP").Text = "10.13.0.1";
                ComboBoxEdit types = F<ComboBoxEdit>(d, "cbbResid");
                types.SelectedItem = types.Properties.Items.Cast<ComboBoxItem>().First(i => i.Value == "0101");
                F<SimpleButton>(d, "btnOk").PerformClick();
                // Read right after OK: a refused save leaves the dialog shown, so Cancel is still
                // needed to close it and let the call return.
                stillOpen = d.Visible;
                F<SimpleButton>(d, "btnCancel").PerformClick();
            });
            Assert.Equal(false, Host.Call(20, ""));
            Assert.True(stillOpen);
            Assert.Equal("任务名称重复，请更改！", ObvarelMessageBox.LastText);
            // The name still belongs to exactly one task.
            Assert.Equal("1", Cell("SELECT count(*) FROM perf_task WHERE task_name = 'T13按类型'"));
        }

        [Fact]
        public void Case21_EditShowsTheObjectsAndSavesTheNewOnesNested()
        {
            PerfCollectTaskEntry entry = Entry("0101", "T13R1", "T13按对象");
            Host.OnDialog<FrmTaskSetting>(d => F<SimpleButton>(d, "btnCancel").PerformClick());
            // Cancel returns false and changes nothing.
            Assert.Equal(false, Host.Call(21, entry));

            bool shownChecked = false;
            int shownMode = -1;
            Host.OnDialog<FrmTaskSetting>(d =>
            {
                shownMode = F<RadioGroup>(d, "radioTemplate").SelectedIndex;
                TreeNode routers = F<TreeView>(d, "tvwObj").Nodes.Cast<TreeNode>().First(n => (string)n.Tag == "0101");
                routers.Expand();
                // The dialog opens with the task's existing object already checked.
                shownChecked = routers.Nodes.Cast<TreeNode>().Single(n => (string)n.Tag == "T13R1").Checked;
                routers.Nodes.Cast<TreeNode>().First(n => (string)n.Tag == "T13R2").Checked = true;
                F<SimpleButton>(d, "btnOk").PerformClick();
            });
            Assert.Equal(true, Host.Call(21, entry));

            Assert.Equal(1, shownMode);
            Assert.True(shownChecked);
            // Both objects are now stored for 13001, ordered so the text is fixed.
            Assert.Equal("T13R1,T13R2", Cell("SELECT group_concat(obj_id ORDER BY obj_id) FROM perf_task_info WHERE task_id = 13001"));
            // The entry passed in is updated in memory as well, not only the database.
            Assert.True(entry.Contains("0101", "T13R2"));
            Assert.Equal("按对象采集", entry.IsTemplate);
        }

        [Fact]
        public void Case22_DeleteAsksThenDeletes()
        {
            PerfCollectTaskEntry entry = Entry("0101", "T13R1", "T13按对象");
            ObvarelMessageBox.AutoAnswer = DialogResult.No;
            // Answering No returns false and keeps the task.
            Assert.Equal(false, Host.Call(22, entry));
            Assert.Equal("1", Cell("SELECT count(*) FROM perf_task WHERE task_id = 13001"));

            ObvarelMessageBox.AutoAnswer = DialogResult.OK;
            // Answering OK returns true and removes both the task and its info rows.
            Assert.Equal(true, Host.Call(22, entry));
            Assert.Equal("0", Cell("SELECT count(*) FROM perf_task_info WHERE task_id = 13001"));
            Assert.Equal("0", Cell("SELECT count(*) FROM perf_task WHERE task_id = 13001"));
        }

        [Fact]
        public void Case23_EnableIsRefusedWhileAnEnabledTaskCollectsTheSameType()
        {
            // An enabled (isvalid 0) by-type task on the same type 0102 as the disabled 13002.
            Host.Exec("INSERT INTO perf_task VALUES (13004, 'T13同类型', 'SNMP', '161', 10, '分钟', '0102', '0', 0, '10.13.0.1')");
            PerfCollectTaskEntry entry = Entry("0102", "T13P1", "T13按类型");
            // The second argument 0 asks for the enabled state. A refused request returns null
            // rather than false and names the conflicting task.
            Assert.Null(Host.Call(23, new object[] { entry, 0 }));
            Assert.Contains("T13同类型", ObvarelMessageBox.LastText);
            Assert.Equal("1", Cell("SELECT isvalid FROM perf_task WHERE task_id = 13002"));

            PerfCollectTaskEntry other = Entry("0102", "T13P1", "T13同类型");
            // The argument 1 disables 13004, which returns true and stores isvalid 1.
            Assert.Equal(true, Host.Call(23, new object[] { other, 1 }));
            Assert.Equal("1", Cell("SELECT isvalid FROM perf_task WHERE task_id = 13004"));
            // A task deleted in the meantime can't be disabled.
            Host.Exec("DELETE FROM perf_task WHERE task_id = 13004");
            // The row is gone, so the change reports false.
            Assert.Equal(false, Host.Call(23, new object[] { other, 1 }));
            // With 13004 no longer in the way, 13002 can be enabled.
            Assert.Equal(true, Host.Call(23, new object[] { entry, 0 }));
            Assert.Equal("0", Cell("SELECT isvalid FROM perf_task WHERE task_id = 13002"));
            // The entry's IsAvailable text follows the change as well.
            Assert.Equal("启用", entry.IsAvailable);
        }

        [Fact]
        public void Case23_AnEnabledTaskGivesTheMonitorItsPeriod()
        {
            // Task 13002 keeps its unit 小时, so the expected 120 is the period 2 times 60.
            Host.Exec("UPDATE perf_task SET period = 2 WHERE task_id = 13002");
            // The task is enabled first, so an enabled by-type task exists for 0102.
            Host.Call(23, new object[] { Entry("0102", "T13P1", "T13按类型"), 0 });
            MonitorParamCollection monitor = new MonitorParamCollection();
            // The monitor is set up for type 0102 and the port T13P1 that the task reaches by
            // type.
            monitor.SetResid("0102");
            monitor.AddObject("T13P1", "T13端口1");
            Assert.Equal(120, monitor.GetCollectCircle());
        }

        [Fact]
        public void Case24_TheTreeListGetsTheTaskAndTheGivenDevice()
        {
            using (TreeList list = new TreeList())
            {
                // FunIndex 24 takes the tree list, the entry and a device id. It fills five top
                // rows: name, server IP, period text, mode text, and a blank fifth row that
                // carries the collected items as children.
                Assert.Equal(true, Host.Call(24, new object[] { list, Entry("0101", "T13R1", "T13按对象"), "T13R1" }));
                Assert.Equal(new[] { "T13按对象", "10.13.0.1", "5分钟", "按对象采集", "" },
                    Enumerable.Range(0, 5).Select(i => list.Nodes[i].GetDisplayText(1)).ToArray());
                // For a by-object task, the fifth row's child is the name of the given device.
                Assert.Equal("T13路由1", list.Nodes[4].Nodes[0].GetDisplayText(0));
            }
            using (TreeList list = new TreeList())
            {
                Host.Call(24, new object[] { list, Entry("0102", "T13P1", "T13按类型"), "T13P1" });
                // For a by-type task, the child is the type name instead of the device.
                Assert.Equal("端口", list.Nodes[4].Nodes[0].GetDisplayText(0));
            }
        }

        [Fact]
        public void Case25_GivesTheTaskId()
        {
            // FunIndex 25 returns the task id as a string.
            Assert.Equal("13002", Host.Call(25, new object[] { Entry("0102", "T13P1", "T13按类型") }));
        }
    }
}
