/*
 * Manages performance collection tasks in a window that lists every task, shows the selected one's
 * details and edits them from a toolbar. Init loads all tasks into lstTask; each list entry holds
 * a ComboBoxItem whose Tag is the PerfCollectTaskEntry, and every toolbar action reads the
 * selected entry back from that Tag. Selecting a task fills the read-only boxes and the device
 * tree. Add and modify open FrmTaskSetting, then rebuild the list and reselect by task ID. The
 * enable button's caption doubles as the selected task's state and decides what StartStop does.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelvaTor.PerfGather;
using ObvarelCommonSupport;
using ObvarelSSSoapService.DbGather;

using Obvarel.PerformanceGather;

namespace TelvaTor.PerfCollectTask
{
    public partial class FrmPerfCollectTask : DevExpress.XtraEditors.XtraForm 
    {
        /// <summary>
        /// Module name passed to the shared confirm and result message helpers on delete and on
        /// start or stop.
        /// </summary>
        string strModelName = "性能采集任务";
        /// <summary>
        /// Graphics for the form, created once in the constructor, handed to the tooltip helper on
        /// each mouse-up and disposed in Dispose.
        /// </summary>
        System.Drawing.Graphics g;
        private DevExpress.XtraBars.BarManager bmCollectTask;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private IContainer components = null;
        private DevExpress.XtraBars.BarLargeButtonItem barBtnAdd;
        private DevExpress.XtraBars.BarLargeButtonItem barBtnModify;
        private DevExpress.XtraBars.BarLargeButtonItem barBtnDel;
        private DevExpress.XtraBars.BarLargeButtonItem barBtnRefresh;
        private DevExpress.XtraBars.BarLargeButtonItem barBtnExit;
        private DevExpress.XtraEditors.GroupControl grpTaskList;
        private ImageList imLstToolBar;
        private DevExpress.XtraEditors.ImageListBoxControl lstTask;
        private DevExpress.XtraEditors.GroupControl grpTaskInfo;
        private DevExpress.XtraEditors.TextEdit tbCollectMode;
        private DevExpress.XtraEditors.LabelControl lbCollectMode;
        private DevExpress.XtraEditors.TextEdit tbAvailable;
        private DevExpress.XtraEditors.LabelControl lbAvailable;
        private DevExpress.XtraEditors.TextEdit tbName;
        private DevExpress.XtraEditors.LabelControl lbName;
        private DevExpress.XtraEditors.TextEdit tbTemplate;
        private DevExpress.XtraEditors.LabelControl lbTemplate;
        private DevExpress.XtraEditors.LabelControl lbDevice;
        private System.Windows.Forms.TreeView tvwDevice;
        private DevExpress.XtraBars.BarLargeButtonItem barBtnAvailable;
        private DevExpress.XtraEditors.LabelControl lbPeriod;
        private DevExpress.XtraEditors.TextEdit tbPeriod;
        private ImageList imageList1;
        private DevExpress.Utils.ToolTipController toolTipController;
        
        /// <summary>
        /// Passed unchanged into every FrmTaskSetting this form opens, so a caller must set it
        /// before the user adds or modifies a task.
        /// </summary>
        public  string versionMode = string.Empty;

        private DevExpress.XtraEditors.TextEdit tbCollectServerIP;
        private DevExpress.XtraEditors.LabelControl lblCollectServerIP;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmPerfCollectTask()
        {
            InitializeComponent();
            // Each read-only detail box gets an empty context menu in place of its default one.
            tbAvailable.ContextMenu = new ContextMenu();
            tbCollectMode.ContextMenu = new ContextMenu();
            tbCollectServerIP.ContextMenu = new ContextMenu();
            tbName.ContextMenu = new ContextMenu();
            tbPeriod.ContextMenu = new ContextMenu();
            tbTemplate.ContextMenu = new ContextMenu();
            // Created before Init so it exists for the lifetime of the form, ahead of any mouse-up
            // on the list.
            g = this.CreateGraphics();
            Init();
        }

        // Init()
        //  在任务列表中显示所有性能采集任务
        private void Init()
        {
            // Any exception ends the load quietly, leaving whatever items were already added.
            try
            {
                // Clearing the list and the details first means a reload never keeps stale entries
                // or a detail pane for a task that is gone.
                lstTask.Items.Clear();
                ClearDetailInfo();

                //显示性能采集任务
                PerfCollectTask perfCollectTask = new PerfCollectTask();
                Hashtable htPerfColletTaskList = new Hashtable();
                // Items are added only when the call reports success; on failure the list stays
                // empty.
                if (perfCollectTask.GetAllTaskList(ref htPerfColletTaskList))
                {
                    // Hashtable order is not defined, so the list order can differ from one load
                    // to the next.
                    foreach (DictionaryEntry de in htPerfColletTaskList)
                    {
                        PerfCollectTaskEntry iTaskValue = de.Value as PerfCollectTaskEntry;
                        ObvarelCommonSupport.ComboBoxItem item = new ObvarelCommonSupport.ComboBoxItem();
                        item.Text = iTaskValue.GetTaskName();                        
                        item.Tag = iTaskValue;
                        // The second argument is the image index in imageList1: 1 for the green
                        // icon, 0 for the grey one.
                        lstTask.Items.Add(item, isAvail(iTaskValue.IsAvailable));
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Maps a task's enabled text to a list image index: "启用" gives 1 (green); "禁用" or any
        /// other text, including an empty one, gives 0 (grey).
        /// </summary>
        private int isAvail(string avail)
        {
            switch (avail)
            {
                case "启用":
                    return 1;
                case "禁用":
                    return 0;
                default :
                    return 0;
            }
        }

        // 清空显示信息
        private void ClearDetailInfo()
        {
            tbName.Text = "";
            tbAvailable.Text = "";
            tbCollectMode.Text = "";
            tbTemplate.Text = "";
            tbPeriod.Text = "";
            tbCollectServerIP.Text = "";

            // Resets the toggle button to offer enabling with image 6, so an empty selection never
            // shows the disable state.
            barBtnAvailable.Caption = "启用";
            barBtnAvailable.LargeImageIndex = 6;

            tvwDevice.Nodes.Clear();
        }

        // 显示当前选中的任务信息
        private void DisplayTaskInfo(PerfCollectTaskEntry perfCollectTaskEntry)
        {
            tbName.Text = perfCollectTaskEntry.GetTaskName();
            tbAvailable.Text = perfCollectTaskEntry.IsAvailable;
            tbCollectMode.Text = perfCollectTaskEntry.CollectMode;
            tbTemplate.Text = perfCollectTaskEntry.IsTemplate;
            tbAvailable.Text = perfCollectTaskEntry.IsAvailable;
            // Both parts are joined as text; a period of 5 with unit "min" shows "5min".
            tbPeriod.Text = perfCollectTaskEntry.Period + perfCollectTaskEntry.PeriodUnit;

            tbCollectServerIP.Text = perfCollectTaskEntry.ServerIP; //采集服务器IP
            // Rewrites tbAvailable to "已启用" or "未启用" and sets the toggle button to match the
            // stored status.
            SetAvailableStatus(tbAvailable.Text);
            //动态添加子节点
            AddTreeNode(perfCollectTaskEntry);
            tvwDevice.ExpandAll();
        }

        // 选中性能采集任务列表中的任务
        private void lstTask_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Multi-selection or a cleared selection leaves the current details as they are.
            if (lstTask.SelectedIndices.Count != 1)
            {
                return;
            }
            ClearDetailInfo();

            ComboBoxItem item1 = (lstTask.SelectedItem as DevExpress.XtraEditors.Controls.ImageListBoxItem).Value as ComboBoxItem;
            PerfCollectTaskEntry perfCollectTaskEntry = new PerfCollectTaskEntry();
            perfCollectTaskEntry = item1.Tag as PerfCollectTaskEntry;

            //填充任务中的设备、端口
            if (perfCollectTaskEntry.IsTemplate == "按对象采集")
            {
                perfCollectTaskEntry.GetAllCollectObj();
            }
            DisplayTaskInfo(perfCollectTaskEntry);
        }

        #region 工具条
        private void FrmPerfCollectTask_Load(object sender, EventArgs e)
        {
            ClsCommonFun.InitIcon(this);
        }

        /// <summary>
        /// Takes the task's current status. For "启用" the button offers disabling with image 5
        /// ("禁用.png"); for any other value it offers enabling with image 6 ("启用.png"). StartStop
        /// later reads this caption to choose its branch.
        /// </summary>
        private void SetAvailableStatus(string strAvailable)
        {
            if (strAvailable == "启用")
            {
                barBtnAvailable.Caption = "禁用";
                barBtnAvailable.LargeImageIndex = 5;
                tbAvailable.Text = "已启用";
            }
            else
            {
                barBtnAvailable.Caption = "启用";
                barBtnAvailable.LargeImageIndex = 6;
                tbAvailable.Text = "未启用";
            }
        }

        /// <summary>
        /// 动态添加子节点
        /// </summary>
        /// <param name="perfCollectTaskEntry"></param>
        private void AddTreeNode(PerfCollectTaskEntry perfCollectTaskEntry)
        {
            try
            {
                // Per-object tasks build a two-level tree: one node per resource, keyed by
                // resource ID, holding one child per collect object. Other tasks show a single
                // node with the resource name.
                if (perfCollectTaskEntry.IsTemplate == "按对象采集")
                {
                    TreeNode iNode;
                    string iChildNodeText;
                    Hashtable htCollectObjInfo;
                    foreach (DictionaryEntry de in perfCollectTaskEntry.Objects)
                    {
                        iNode = new TreeNode();
                        // The Objects key is a resource ID; its display name is looked up through
                        // the entry.
                        iChildNodeText = perfCollectTaskEntry.GetNameByResID(Convert.ToString(de.Key));
                        iNode.Text = iChildNodeText;
                        //注意，二层遍历
                        htCollectObjInfo = de.Value as Hashtable;
                        PerfCollectObjEntry iCollectObjInfo;
                        foreach (DictionaryEntry o in htCollectObjInfo)
                        {
                            iCollectObjInfo = o.Value as PerfCollectObjEntry;
                            iNode.Nodes.Add(iCollectObjInfo.UserLabel);
                        }
                        tvwDevice.Nodes.Add(iNode);
                    }
                }
                else
                {
                    tvwDevice.Nodes.Add(perfCollectTaskEntry.ResName);
                }
            }
            catch (Exception ex)
            {
                // A failure here only writes to the debug output, so the tree may be partly
                // filled.
                System.Diagnostics.Debug.Write(ex.ToString());
            }
        }

        /// <summary>
        /// 显示错误信息
        /// </summary>
        private void ShowErrorMsg(string strMsg)
        {
            ObvarelMessageBox.Show(strMsg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 显示信息
        /// </summary>
        private void ShowInfoMsg(string strMsg)
        {
            ObvarelMessageBox.Show(strMsg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns the user's Yes or No choice.
        /// </summary>
        private DialogResult ShowQuesTionMsg(string strMsg)
        {
            return ObvarelMessageBox.Show(strMsg, "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        // 添加性能采集任务
        private void barBtnAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The add path uses the constructor without an entry, which the modify path passes
                // in.
                FrmTaskSetting frm = new FrmTaskSetting(this.versionMode);
                frm.Text = "添加性能采集任务";

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    Init();
                    // Init rebuilt every list item, so the new task is found again by its ID
                    // instead of by an old item reference.
                    SelectTask(frm.TaskSerial);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        //退出
        private void barBtnExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        //修改
        private void barBtnModify_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Modify, delete and start or stop each require exactly one selected task.
            if (lstTask.SelectedIndices.Count != 1)
            {
                ShowErrorMsg("请先选中一个任务！");
                return;
            }

            ComboBoxItem item1 = (lstTask.SelectedItem as DevExpress.XtraEditors.Controls.ImageListBoxItem).Value as ComboBoxItem;
            PerfCollectTaskEntry perfCollectTaskEntry = item1.Tag as PerfCollectTaskEntry;
            FrmTaskSetting frm = new FrmTaskSetting(perfCollectTaskEntry,this.versionMode);
            frm.Text = "修改性能采集任务";

            if (frm.ShowDialog() == DialogResult.OK)
            {
                Init();
                SelectTask(frm.TaskSerial);
            }
        }

        //删除任务
        private void barBtnDel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (lstTask.SelectedIndices.Count != 1)
            {
                ShowErrorMsg("请先选中一个任务！");
                return;
            }

            ComboBoxItem item1 = (lstTask.SelectedItem as DevExpress.XtraEditors.Controls.ImageListBoxItem).Value as ComboBoxItem;
            PerfCollectTaskEntry perfCollectTaskEntry = item1.Tag as PerfCollectTaskEntry;
            string strTask = item1.Text;

            //删除任务时，需进行二次确认
            if (!ClsShowSuggestMessage.ShowIsDeleteMessage(strModelName, strTask))
            {
                return;
            }

            if (!perfCollectTaskEntry.DelTask())
            {
                ClsShowSuggestMessage.ShowDeleteMessage(strModelName,strTask, false);
                return;
            }
            else
            {
                ClearDetailInfo();
                // On success only the selected item is removed locally, without reloading the list
                // from the source.
                lstTask.Items.RemoveAt(lstTask.SelectedIndex);
                ClsShowSuggestMessage.ShowDeleteMessage(strModelName, strTask, true);
            }
        }

        private void barBtnRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Init();
        }

        private void barBtnAvailable_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            StartStop();
        }

        /// <summary>
        /// 启动停止线程状态
        /// </summary>
        private void StartStop()
        {
            if (lstTask.SelectedIndices.Count != 1)
            {
                ShowErrorMsg("请先选中一个任务！");
                return;
            }

            ComboBoxItem item1 = (lstTask.SelectedItem as DevExpress.XtraEditors.Controls.ImageListBoxItem).Value as ComboBoxItem;
            PerfCollectTaskEntry perfCollectTaskEntry = item1.Tag as PerfCollectTaskEntry;
            string strTaskID = perfCollectTaskEntry.TaskID;

            // A caption of "启用" means the selected task is currently disabled, so this branch
            // enables it; any other caption disables it.
            if (barBtnAvailable.Caption == "启用")
            {
                //启动任务，需要检查该任务中对象是否与已经启用的任务中的对象重复
                string strConflictTask;
                // A result of 1 means no conflict. 0 means another enabled task already collects
                // one of these objects, named in strConflictTask. -1 means the check itself
                // failed, so it returns without a message.
                int iCheckResult = perfCollectTaskEntry.CheckAvilable(out strConflictTask);
                if (iCheckResult != 1)
                {
                    if (iCheckResult == 0)
                    {
                        ShowErrorMsg("当前任务的采集对象与任务 " + strConflictTask + " 的采集对象重复！\n 如果要启用该任务请先停用 " + strConflictTask + " 。");
                        return;
                    }
                    if (iCheckResult == -1)
                    {
                        //查询时出错
                        return;
                    }
                }

                // When enabling succeeds, the list icon turns green (index 1) and the button flips
                // to offer disabling. When enabling fails, nothing changes and no message is
                // shown.
                if (perfCollectTaskEntry.SetAvilable(strTaskID, true))
                {
                    (lstTask.SelectedItem as DevExpress.XtraEditors.Controls.ImageListBoxItem).ImageIndex = 1;
                    SetAvailableStatus("启用");
                    ClsShowSuggestMessage.ShowStartOrStopMessage(strModelName, lstTask.SelectedItem.ToString(), true, true);
                }
            }
            else
            {
                //停止任务
                if (perfCollectTaskEntry.SetAvilable(strTaskID, false))
                {
                    (lstTask.SelectedItem as DevExpress.XtraEditors.Controls.ImageListBoxItem).ImageIndex = 0;
                    // Passing a status other than "启用" makes the button offer enabling again and
                    // the box show "未启用".
                    SetAvailableStatus("禁用");
                    ClsShowSuggestMessage.ShowStartOrStopMessage(strModelName, lstTask.SelectedItem.ToString(), true, false);
                }
                else
                {
                    ClsShowSuggestMessage.ShowStartOrStopMessage(strModelName, lstTask.SelectedItem.ToString(), false, false);
                }
            }
        }
        #endregion

        // 将指定的任务ID的位置，定位到listbox的选中行指定为该行
        private void SelectTask(string taskID)
        {
            // Linear scan by TaskID; if no item matches, the current selection is left unchanged.
            for(int i=0;i<lstTask.Items.Count;i++)
            {
                PerfCollectTaskEntry entry = (((lstTask.Items[i] as DevExpress.XtraEditors.Controls.ImageListBoxItem).Value) as ComboBoxItem).Tag as PerfCollectTaskEntry;
                if(entry.TaskID==taskID)
                {
                    lstTask.SelectedItem = lstTask.Items[i];
                    break;
                }
            }
        }

        private void lstTask_MouseUp(object sender, MouseEventArgs e)
        {
            // The shared helper draws the list's tooltip using the stored Graphics; the leave
            // handlers below hide it again.
            ClsCommonFun.ShowToolTip(lstTask, toolTipController, 0, g);
        }

        private void lstTask_Leave(object sender, EventArgs e)
        {
            toolTipController.HideHint();
        }

        private void tvwDevice_Leave(object sender, EventArgs e)
        {
            toolTipController.HideHint();
        }

        /// <summary>
        /// Runs on every repaint of the list, so modify, delete and enable stay disabled whenever
        /// the list has no items, for example after deleting the last task.
        /// </summary>
        private void lstTask_Paint(object sender, PaintEventArgs e)
        {
            if (lstTask.ItemCount > 0)
            {
                barBtnModify.Enabled = true;
                barBtnDel.Enabled = true;
                barBtnAvailable.Enabled = true;
            }
            else
            {
                barBtnModify.Enabled = false;
                barBtnDel.Enabled = false;
                barBtnAvailable.Enabled = false;
            }
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The Graphics from the constructor is released on every Dispose call, before the
            // designer components.
            g.Dispose();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPerfCollectTask));
            this.bmCollectTask = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barBtnAdd = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barBtnModify = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barBtnDel = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barBtnRefresh = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barBtnAvailable = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barBtnExit = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imLstToolBar = new System.Windows.Forms.ImageList(this.components);
            this.grpTaskList = new DevExpress.XtraEditors.GroupControl();
            this.lstTask = new DevExpress.XtraEditors.ImageListBoxControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.grpTaskInfo = new DevExpress.XtraEditors.GroupControl();
            this.tbCollectServerIP = new DevExpress.XtraEditors.TextEdit();
            this.lblCollectServerIP = new DevExpress.XtraEditors.LabelControl();
            this.tbPeriod = new DevExpress.XtraEditors.TextEdit();
            this.lbPeriod = new DevExpress.XtraEditors.LabelControl();
            this.tvwDevice = new System.Windows.Forms.TreeView();
            this.lbDevice = new DevExpress.XtraEditors.LabelControl();
            this.tbTemplate = new DevExpress.XtraEditors.TextEdit();
            this.lbTemplate = new DevExpress.XtraEditors.LabelControl();
            this.tbCollectMode = new DevExpress.XtraEditors.TextEdit();
            this.lbCollectMode = new DevExpress.XtraEditors.LabelControl();
            this.tbAvailable = new DevExpress.XtraEditors.TextEdit();
            this.lbAvailable = new DevExpress.XtraEditors.LabelControl();
            this.tbName = new DevExpress.XtraEditors.TextEdit();
            this.lbName = new DevExpress.XtraEditors.LabelControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bmCollectTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTaskList)).BeginInit();
            this.grpTaskList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTaskInfo)).BeginInit();
            this.grpTaskInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCollectServerIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCollectMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAvailable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // bmCollectTask
            // 
            this.bmCollectTask.AllowCustomization = false;
            this.bmCollectTask.AllowQuickCustomization = false;
            this.bmCollectTask.AllowShowToolbarsPopup = false;
            this.bmCollectTask.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.bmCollectTask.DockControls.Add(this.barDockControlTop);
            this.bmCollectTask.DockControls.Add(this.barDockControlBottom);
            this.bmCollectTask.DockControls.Add(this.barDockControlLeft);
            this.bmCollectTask.DockControls.Add(this.barDockControlRight);
            this.bmCollectTask.Form = this;
            this.bmCollectTask.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnAdd,
            this.barBtnModify,
            this.barBtnDel,
            this.barBtnRefresh,
            this.barBtnExit,
            this.barBtnAvailable});
            this.bmCollectTask.LargeImages = this.imLstToolBar;
            this.bmCollectTask.MaxItemId = 8;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Left;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnModify),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRefresh, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAvailable, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExit, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 2";
            // 
            // barBtnAdd
            // 
            this.barBtnAdd.Caption = "添加";
            this.barBtnAdd.Id = 0;
            this.barBtnAdd.LargeImageIndex = 0;
            this.barBtnAdd.Name = "barBtnAdd";
            this.barBtnAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAdd_ItemClick);
            // 
            // barBtnModify
            // 
            this.barBtnModify.Caption = "修改";
            this.barBtnModify.Id = 1;
            this.barBtnModify.LargeImageIndex = 1;
            this.barBtnModify.Name = "barBtnModify";
            this.barBtnModify.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnModify_ItemClick);
            // 
            // barBtnDel
            // 
            this.barBtnDel.Caption = "删除";
            this.barBtnDel.Id = 2;
            this.barBtnDel.LargeImageIndex = 2;
            this.barBtnDel.Name = "barBtnDel";
            this.barBtnDel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDel_ItemClick);
            // 
            // barBtnRefresh
            // 
            this.barBtnRefresh.Caption = "刷新";
            this.barBtnRefresh.Id = 3;
            this.barBtnRefresh.LargeImageIndex = 3;
            this.barBtnRefresh.Name = "barBtnRefresh";
            this.barBtnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRefresh_ItemClick);
            // 
            // barBtnAvailable
            // 
            this.barBtnAvailable.Caption = "启用";
            this.barBtnAvailable.Id = 6;
            this.barBtnAvailable.LargeImageIndex = 6;
            this.barBtnAvailable.Name = "barBtnAvailable";
            this.barBtnAvailable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAvailable_ItemClick);
            // 
            // barBtnExit
            // 
            this.barBtnExit.Caption = "退出";
            this.barBtnExit.Id = 4;
            this.barBtnExit.LargeImageIndex = 4;
            this.barBtnExit.Name = "barBtnExit";
            this.barBtnExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnExit_ItemClick);
            // 
            // barDockControlTop
            // 
            this.toolTipController.SetSuperTip(this.barDockControlTop, null);
            // 
            // barDockControlBottom
            // 
            this.toolTipController.SetSuperTip(this.barDockControlBottom, null);
            // 
            // barDockControlLeft
            // 
            this.toolTipController.SetSuperTip(this.barDockControlLeft, null);
            // 
            // barDockControlRight
            // 
            this.toolTipController.SetSuperTip(this.barDockControlRight, null);
            // 
            // imLstToolBar
            // 
            this.imLstToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imLstToolBar.ImageStream")));
            this.imLstToolBar.TransparentColor = System.Drawing.Color.Transparent;
            this.imLstToolBar.Images.SetKeyName(0, "添加.png");
            this.imLstToolBar.Images.SetKeyName(1, "修改.png");
            this.imLstToolBar.Images.SetKeyName(2, "删除.png");
            this.imLstToolBar.Images.SetKeyName(3, "刷新.png");
            this.imLstToolBar.Images.SetKeyName(4, "退出.png");
            this.imLstToolBar.Images.SetKeyName(5, "禁用.png");
            this.imLstToolBar.Images.SetKeyName(6, "启用.png");
            // 
            // grpTaskList
            // 
            this.grpTaskList.Controls.Add(this.lstTask);
            this.grpTaskList.Dock = System.Windows.Forms.DockStyle.Left;
            this.grpTaskList.Location = new System.Drawing.Point(0, 41);
            this.grpTaskList.Name = "grpTaskList";
            this.grpTaskList.Size = new System.Drawing.Size(200, 390);
            this.toolTipController.SetSuperTip(this.grpTaskList, null);
            this.grpTaskList.TabIndex = 4;
            this.grpTaskList.Text = "性能采集任务列表";
            // 
            // lstTask
            // 
            this.lstTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstTask.ImageList = this.imageList1;
            this.lstTask.Location = new System.Drawing.Point(2, 21);
            this.lstTask.Name = "lstTask";
            this.lstTask.Size = new System.Drawing.Size(196, 367);
            this.lstTask.TabIndex = 0;
            this.lstTask.Leave += new System.EventHandler(this.lstTask_Leave);
            this.lstTask.Paint += new System.Windows.Forms.PaintEventHandler(this.lstTask_Paint);
            this.lstTask.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstTask_MouseUp);
            this.lstTask.SelectedIndexChanged += new System.EventHandler(this.lstTask_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "灰.gif");
            this.imageList1.Images.SetKeyName(1, "绿.gif");
            // 
            // grpTaskInfo
            // 
            this.grpTaskInfo.Controls.Add(this.tbCollectServerIP);
            this.grpTaskInfo.Controls.Add(this.lblCollectServerIP);
            this.grpTaskInfo.Controls.Add(this.tbPeriod);
            this.grpTaskInfo.Controls.Add(this.lbPeriod);
            this.grpTaskInfo.Controls.Add(this.tvwDevice);
            this.grpTaskInfo.Controls.Add(this.lbDevice);
            this.grpTaskInfo.Controls.Add(this.tbTemplate);
            this.grpTaskInfo.Controls.Add(this.lbTemplate);
            this.grpTaskInfo.Controls.Add(this.tbCollectMode);
            this.grpTaskInfo.Controls.Add(this.lbCollectMode);
            this.grpTaskInfo.Controls.Add(this.tbAvailable);
            this.grpTaskInfo.Controls.Add(this.lbAvailable);
            this.grpTaskInfo.Controls.Add(this.tbName);
            this.grpTaskInfo.Controls.Add(this.lbName);
            this.grpTaskInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTaskInfo.Location = new System.Drawing.Point(200, 41);
            this.grpTaskInfo.Name = "grpTaskInfo";
            this.grpTaskInfo.Size = new System.Drawing.Size(436, 390);
            this.toolTipController.SetSuperTip(this.grpTaskInfo, null);
            this.grpTaskInfo.TabIndex = 5;
            this.grpTaskInfo.Text = "详细信息";
            // 
            // tbCollectServerIP
            // 
            this.tbCollectServerIP.Location = new System.Drawing.Point(310, 31);
            this.tbCollectServerIP.Name = "tbCollectServerIP";
            this.tbCollectServerIP.Properties.ReadOnly = true;
            this.tbCollectServerIP.Size = new System.Drawing.Size(114, 21);
            this.tbCollectServerIP.TabIndex = 14;
            // 
            // lblCollectServerIP
            // 
            this.lblCollectServerIP.Location = new System.Drawing.Point(223, 34);
            this.lblCollectServerIP.Name = "lblCollectServerIP";
            this.lblCollectServerIP.Size = new System.Drawing.Size(75, 14);
            this.lblCollectServerIP.TabIndex = 13;
            this.lblCollectServerIP.Text = "采集服务器IP:";
            // 
            // tbPeriod
            // 
            this.tbPeriod.Location = new System.Drawing.Point(310, 64);
            this.tbPeriod.Name = "tbPeriod";
            this.tbPeriod.Properties.ReadOnly = true;
            this.tbPeriod.Size = new System.Drawing.Size(114, 21);
            this.tbPeriod.TabIndex = 12;
            // 
            // lbPeriod
            // 
            this.lbPeriod.Location = new System.Drawing.Point(223, 67);
            this.lbPeriod.Name = "lbPeriod";
            this.lbPeriod.Size = new System.Drawing.Size(52, 14);
            this.lbPeriod.TabIndex = 11;
            this.lbPeriod.Text = "采集周期:";
            // 
            // tvwDevice
            // 
            this.tvwDevice.Location = new System.Drawing.Point(86, 138);
            this.tvwDevice.Name = "tvwDevice";
            this.tvwDevice.Size = new System.Drawing.Size(338, 240);
            this.toolTipController.SetSuperTip(this.tvwDevice, null);
            this.tvwDevice.TabIndex = 10;
            this.tvwDevice.Leave += new System.EventHandler(this.tvwDevice_Leave);
            // 
            // lbDevice
            // 
            this.lbDevice.Location = new System.Drawing.Point(18, 138);
            this.lbDevice.Name = "lbDevice";
            this.lbDevice.Size = new System.Drawing.Size(52, 14);
            this.lbDevice.TabIndex = 9;
            this.lbDevice.Text = "关联设备:";
            // 
            // tbTemplate
            // 
            this.tbTemplate.Location = new System.Drawing.Point(86, 98);
            this.tbTemplate.Name = "tbTemplate";
            this.tbTemplate.Properties.ReadOnly = true;
            this.tbTemplate.Size = new System.Drawing.Size(116, 21);
            this.tbTemplate.TabIndex = 7;
            // 
            // lbTemplate
            // 
            this.lbTemplate.Location = new System.Drawing.Point(18, 101);
            this.lbTemplate.Name = "lbTemplate";
            this.lbTemplate.Size = new System.Drawing.Size(52, 14);
            this.lbTemplate.TabIndex = 6;
            this.lbTemplate.Text = "采集类型:";
            // 
            // tbCollectMode
            // 
            this.tbCollectMode.Location = new System.Drawing.Point(86, 64);
            this.tbCollectMode.Name = "tbCollectMode";
            this.tbCollectMode.Properties.ReadOnly = true;
            this.tbCollectMode.Size = new System.Drawing.Size(116, 21);
            this.tbCollectMode.TabIndex = 5;
            // 
            // lbCollectMode
            // 
            this.lbCollectMode.Location = new System.Drawing.Point(18, 67);
            this.lbCollectMode.Name = "lbCollectMode";
            this.lbCollectMode.Size = new System.Drawing.Size(52, 14);
            this.lbCollectMode.TabIndex = 4;
            this.lbCollectMode.Text = "采集方式:";
            // 
            // tbAvailable
            // 
            this.tbAvailable.Location = new System.Drawing.Point(310, 98);
            this.tbAvailable.Name = "tbAvailable";
            this.tbAvailable.Properties.ReadOnly = true;
            this.tbAvailable.Size = new System.Drawing.Size(114, 21);
            this.tbAvailable.TabIndex = 3;
            // 
            // lbAvailable
            // 
            this.lbAvailable.Location = new System.Drawing.Point(223, 101);
            this.lbAvailable.Name = "lbAvailable";
            this.lbAvailable.Size = new System.Drawing.Size(52, 14);
            this.lbAvailable.TabIndex = 2;
            this.lbAvailable.Text = "任务状态:";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(86, 31);
            this.tbName.Name = "tbName";
            this.tbName.Properties.ReadOnly = true;
            this.tbName.Size = new System.Drawing.Size(116, 21);
            this.tbName.TabIndex = 1;
            // 
            // lbName
            // 
            this.lbName.Location = new System.Drawing.Point(18, 34);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(52, 14);
            this.lbName.TabIndex = 0;
            this.lbName.Text = "任务名称:";
            // 
            // FrmPerfCollectTask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 431);
            this.Controls.Add(this.grpTaskInfo);
            this.Controls.Add(this.grpTaskList);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmPerfCollectTask";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.toolTipController.SetSuperTip(this, null);
            this.Text = "性能采集任务管理";
            this.Load += new System.EventHandler(this.FrmPerfCollectTask_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bmCollectTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTaskList)).EndInit();
            this.grpTaskList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTaskInfo)).EndInit();
            this.grpTaskInfo.ResumeLayout(false);
            this.grpTaskInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCollectServerIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCollectMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAvailable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
