/*
 * Shows live performance charts for one monitored object. The user expands a tree of resource
 * types and elements, which loads its children the first time each node is opened. Selecting an
 * element fills the checked list with that resource type's indicators, and each type's indicator
 * collection is cached so its order can be changed and kept. The start button reads server time,
 * queries the last hour plus one collect cycle of data and draws it into a fresh scroll panel. A
 * single background thread then redraws every 15 seconds, and stopping the view suspends that
 * thread rather than ending it.
 */
using System;
using System.Collections;
using System.Data;
using DevExpress.XtraEditors;
using MetarCommonSupport;
using MetarCommonSupport.ResRelation;
using MetarCommonSupport.Supports;
using System.Threading;
using DevExpress.XtraCharts;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using System.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

namespace TelvaTor
{
    public class FrmPerfDynamicView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Message set by CheckInput and FillMonitorParams when they return false; bTChart_Click
        /// shows it to the user.
        /// </summary>
        private String strLastError = "";
        private IDBAgent ora_agent = ClsDBAccess.CreateDBAgent();
        /// <summary>
        /// Pause in milliseconds between refreshes in AddDataThreadLoop; 15000 gives one refresh
        /// every 15 seconds.
        /// </summary>
        private int nReFreshInterval = 15000;
        private ArrayList al_obj_name = new ArrayList();
        private ArrayList al_obj_id = new ArrayList();
        private ViewType chartType = ViewType.折线图;
        private ArrayList al_char = new ArrayList();
        private ArrayList alTreeNode = new ArrayList();
        private ArrayList myListBoxItemListReal = new ArrayList();
        private ArrayList al_obj_name_real = new ArrayList();
        private ArrayList al_obj_id_real = new ArrayList();
        /// <summary>
        /// One chart drawer for the life of the form, shared by the UI thread, which draws the
        /// initial chart, and by the refresh thread, which adds data to it.
        /// </summary>
        private IMonitorChart montiorChart = null;
        /// <summary>
        /// Result of the initial query in bTChart_Click, handed to ReFreshData on every refresh
        /// cycle.
        /// </summary>
        private DataTable dtPerfData = null;
        private ResRelationClass resRelationClass = null;
        /// <summary>
        /// Created in the constructor but started only by the first successful start-monitor click;
        /// later stops and starts suspend and resume this same thread.
        /// </summary>
        private Thread addDataRunner = null;
        /// <summary>
        /// Parameters of the running view, cleared and refilled by FillMonitorParams on each start;
        /// the refresh thread reads it too.
        /// </summary>
        private MonitorParamCollection monitorParamCollection = null;
        /// <summary>
        /// Collection behind the indicators now listed, whose Order and OriOrder the up and down
        /// buttons change.
        /// </summary>
        private MonitorParamCollection _monitorParaColl = null;
        /// <summary>
        /// Cache of indicator collections keyed by resource type ID, so list order edits survive
        /// switching between types.
        /// </summary>
        private Hashtable _paramColls = null;
        private string viewsource;
        /// <summary>
        /// An empty string means no element is selected, and FillMonitorParams refuses to start in
        /// that case.
        /// </summary>
        private string resid;//监控对象类型ID
        private string nodeid;
        private System.Windows.Forms.ImageList imageListTool;
        private DevExpress.XtraEditors.PanelControl panelLeft;
        private DevExpress.XtraEditors.PictureEdit pictureBoxLeft;
        private DevExpress.XtraEditors.PanelControl panelTime;
        private System.Windows.Forms.TreeView tvPerfTree;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxChartType;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxMonitor;
        private DevExpress.XtraEditors.PanelControl panelSort;
        private DevExpress.XtraEditors.SimpleButton buttonArc;
        private DevExpress.XtraEditors.SimpleButton buttonDesc;
        private DevExpress.XtraEditors.SimpleButton bTChart;
        private DevExpress.XtraEditors.PanelControl panelPerfIndexAndBt;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.SimpleButton btnNone;
        private DevExpress.XtraEditors.SimpleButton btnAll;
        private DevExpress.XtraEditors.GroupControl grbPerfDynamicView;
        private DevExpress.XtraEditors.XtraScrollableControl panDynamicView;
        private DevExpress.XtraEditors.PanelControl panAction;
        private DevExpress.XtraEditors.SimpleButton btnStopView;
        private System.Windows.Forms.ImageList imgPortStatus;
        private DevExpress.Utils.ToolTipController toolTipController;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created once from the form and handed to the tooltip helper on every mouse-up; released
        /// in Dispose.
        /// </summary>
        private Graphics g;
        public FrmPerfDynamicView()
        {
            InitializeComponent();
            // An empty context menu replaces the default one, so right-clicking the chart type box
            // shows no edit commands.
            this.comboBoxChartType.ContextMenu = new ContextMenu();
            g = this.CreateGraphics();
            resRelationClass = new ResRelationClass();
            resRelationClass.SetResTreeType(ResTreeTypeEnum.MONITOR_TYPE);
            // Builds the top level of the resource tree; deeper levels come from
            // treeView_AfterExpand.
            resRelationClass.CreateRelatoinTree(this.tvPerfTree);
            this.tvPerfTree.AfterExpand += new TreeViewEventHandler(this.treeView_AfterExpand);
            resid = "";
            // If this fires the change handler, montiorChart is still null here, so only chartType
            // is set.
            comboBoxChartType.SelectedIndex = 0;
            monitorParamCollection = new MonitorParamCollection();
            _paramColls = new Hashtable();
            montiorChart = new PerfDynamicView();
            ThreadStart setRunner = new ThreadStart(AddDataThreadLoop);
            // The thread is not started here; bTChart_Click starts it after the first chart has
            // been drawn.
            addDataRunner = new Thread(setRunner);
            addDataRunner.Name = "性能数据动态查看刷新线程";
        }

        /// <summary>
        /// Ends the refresh thread before the form's components go away. A suspended thread is
        /// resumed first and given 50 ms, then aborted. Any exception in this teardown is written
        /// to the console, so component and base disposal still run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                this.g.Dispose();
                if ((this.addDataRunner != null) && (((addDataRunner.ThreadState & ThreadState.Suspended) == ThreadState.Suspended) //挂起的线程
                    || Convert.ToInt32(addDataRunner.ThreadState) == 68)
                    || ((addDataRunner.ThreadState & ThreadState.SuspendRequested) == ThreadState.SuspendRequested))
                {
                    addDataRunner.Resume();
                    Thread.Sleep(50);
                }
                addDataRunner.Abort();
                Thread.Sleep(50);
                addDataRunner = null;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.StackTrace);
            }
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lazy loading for the resource tree. A node that may have children gets one empty
        /// placeholder child so it shows an expand arrow. On its first expand the placeholder is
        /// cleared and the real children are built, and IsLoaded stops later expands from
        /// rebuilding it. The three branches cover group, resource type and element nodes.
        /// </summary>
        private void treeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }
            if (e.Node as TreeNodeGroup != null)
            {
                TreeNodeGroup nodeGroup = e.Node as TreeNodeGroup;
                if (nodeGroup.IsLoaded)
                {
                    return;
                }
                TreeNodeResType nodeResType = null;
                nodeGroup.Nodes.Clear();
                // A group holding exactly one resource type skips the type level and lists that
                // type's elements directly under the group; with two or more types, each type
                // becomes its own expandable node.
                if (nodeGroup.ResGroupEntry.ResTypeList.Count == 1)
                {
                    ResTypeEntry resTypeEntry = nodeGroup.ResGroupEntry.ResTypeList[0];
                    TreeNodeElement nodeParam = null;
                    foreach (ElementEntry elementEntry in resTypeEntry.ElementList)
                    {
                        ElementPerfEntry elementPerf = (ElementPerfEntry)elementEntry;
                        nodeParam = new TreeNodeElement(elementPerf.ElementName);
                        // Disabled elements are still listed but drawn in gray.
                        nodeParam.ForeColor = elementPerf.IsEnable ? Color.Black : Color.Gray;
                        nodeParam.ElementEntry = elementPerf;
                        // A placeholder is added only when the element's resource type has sub
                        // types, so leaf elements show no expand arrow.
                        if (elementPerf.ResTypeEntry.SubResTypeEntryList.Count > 0)
                        {
                            nodeParam.Nodes.Add(new TreeNode());
                        }
                        nodeGroup.Nodes.Add(nodeParam);
                    }
                }
                else
                {
                    foreach (ResTypeEntry resTypeEntry in nodeGroup.ResGroupEntry.ResTypeList)
                    {
                        nodeResType = new TreeNodeResType(resTypeEntry.ResName);
                        nodeResType.ResTypeEntry = resTypeEntry;
                        nodeResType.Nodes.Add(new TreeNode());//用于显示
                        nodeGroup.Nodes.Add(nodeResType);
                    }
                }
                nodeGroup.IsLoaded = true;
            }
            else if (e.Node as TreeNodeResType != null)
            {
                TreeNodeResType nodeResType = e.Node as TreeNodeResType;
                TreeNodeElement nodeParam = null;
                if (nodeResType.IsLoaded)
                {
                    return;
                }
                nodeResType.Nodes.Clear();
                foreach (ElementEntry elementEntry in nodeResType.ResTypeEntry.ElementList)
                {
                    ElementPerfEntry elementPerf = (ElementPerfEntry)elementEntry;
                    nodeParam = new TreeNodeElement(elementPerf.ElementName);
                    nodeParam.ElementEntry = elementPerf;
                    nodeParam.ForeColor = elementPerf.IsEnable ? Color.Black : Color.Gray;
                    if (elementPerf.ResTypeEntry.SubResTypeEntryList.Count > 0)
                    {
                        nodeParam.Nodes.Add(new TreeNode());//用于显示
                    }
                    nodeResType.Nodes.Add(nodeParam);
                }
                nodeResType.IsLoaded = true;//资源二级节点已经加载
            }
            else if (e.Node as TreeNodeElement != null)
            {
                TreeNodeElement nodeParam = e.Node as TreeNodeElement;
                TreeNodeElement nodeParamChild = null;
                if (nodeParam.IsLoaded)
                {
                    return;
                }
                nodeParam.Nodes.Clear();
                // Children of an element come from its SubElementList, not from the resource
                // type's element list.
                foreach (ElementEntry elementEntry in nodeParam.ElementEntry.SubElementList)
                {
                    ElementPerfEntry elementPerf = (ElementPerfEntry)elementEntry;
                    nodeParamChild = new TreeNodeElement(elementPerf.ElementName);
                    nodeParamChild.ElementEntry = elementPerf;
                    nodeParamChild.ForeColor = elementPerf.IsEnable ? Color.Black : Color.Gray;
                    if (elementPerf.ResTypeEntry.SubResTypeEntryList.Count > 0)
                    {
                        nodeParamChild.Nodes.Add(new TreeNode());//用于显示
                    }
                    nodeParam.Nodes.Add(nodeParamChild);
                }
                nodeParam.IsLoaded = true;//参数节点已经加载
            }

        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPerfDynamicView));
            this.imageListTool = new System.Windows.Forms.ImageList(this.components);
            this.panelLeft = new DevExpress.XtraEditors.PanelControl();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.tvPerfTree = new System.Windows.Forms.TreeView();
            this.panelPerfIndexAndBt = new DevExpress.XtraEditors.PanelControl();
            this.checkedListBoxMonitor = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.panelSort = new DevExpress.XtraEditors.PanelControl();
            this.btnNone = new DevExpress.XtraEditors.SimpleButton();
            this.buttonArc = new DevExpress.XtraEditors.SimpleButton();
            this.btnAll = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDesc = new DevExpress.XtraEditors.SimpleButton();
            this.panAction = new DevExpress.XtraEditors.PanelControl();
            this.btnStopView = new DevExpress.XtraEditors.SimpleButton();
            this.bTChart = new DevExpress.XtraEditors.SimpleButton();
            this.panelTime = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxChartType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pictureBoxLeft = new DevExpress.XtraEditors.PictureEdit();
            this.imgPortStatus = new System.Windows.Forms.ImageList(this.components);
            this.grbPerfDynamicView = new DevExpress.XtraEditors.GroupControl();
            this.panDynamicView = new DevExpress.XtraEditors.XtraScrollableControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPerfIndexAndBt)).BeginInit();
            this.panelPerfIndexAndBt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxMonitor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSort)).BeginInit();
            this.panelSort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panAction)).BeginInit();
            this.panAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTime)).BeginInit();
            this.panelTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxChartType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbPerfDynamicView)).BeginInit();
            this.grbPerfDynamicView.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListTool
            // 
            this.imageListTool.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTool.ImageStream")));
            this.imageListTool.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTool.Images.SetKeyName(0, "");
            this.imageListTool.Images.SetKeyName(1, "");
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.panel2);
            this.panelLeft.Controls.Add(this.panelPerfIndexAndBt);
            this.panelLeft.Controls.Add(this.panelTime);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(232, 445);
            this.toolTipController.SetSuperTip(this.panelLeft, null);
            this.panelLeft.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tvPerfTree);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(2, 33);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(228, 242);
            this.toolTipController.SetSuperTip(this.panel2, null);
            this.panel2.TabIndex = 4;
            // 
            // tvPerfTree
            // 
            this.tvPerfTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvPerfTree.HideSelection = false;
            this.tvPerfTree.Location = new System.Drawing.Point(2, 2);
            this.tvPerfTree.Name = "tvPerfTree";
            this.tvPerfTree.Size = new System.Drawing.Size(224, 238);
            this.toolTipController.SetSuperTip(this.tvPerfTree, null);
            this.tvPerfTree.TabIndex = 0;
            this.tvPerfTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // panelPerfIndexAndBt
            // 
            this.panelPerfIndexAndBt.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.panelPerfIndexAndBt.Appearance.Options.UseBackColor = true;
            this.panelPerfIndexAndBt.Controls.Add(this.checkedListBoxMonitor);
            this.panelPerfIndexAndBt.Controls.Add(this.panelSort);
            this.panelPerfIndexAndBt.Controls.Add(this.panAction);
            this.panelPerfIndexAndBt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPerfIndexAndBt.Location = new System.Drawing.Point(2, 275);
            this.panelPerfIndexAndBt.Name = "panelPerfIndexAndBt";
            this.panelPerfIndexAndBt.Size = new System.Drawing.Size(228, 168);
            this.toolTipController.SetSuperTip(this.panelPerfIndexAndBt, null);
            this.panelPerfIndexAndBt.TabIndex = 3;
            // 
            // checkedListBoxMonitor
            // 
            this.checkedListBoxMonitor.CheckOnClick = true;
            this.checkedListBoxMonitor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxMonitor.Location = new System.Drawing.Point(2, 2);
            this.checkedListBoxMonitor.Name = "checkedListBoxMonitor";
            this.checkedListBoxMonitor.Size = new System.Drawing.Size(224, 112);
            this.checkedListBoxMonitor.TabIndex = 3;
            this.checkedListBoxMonitor.Leave += new System.EventHandler(this.checkedListBoxMonitor_Leave);
            this.checkedListBoxMonitor.SelectedIndexChanged += new System.EventHandler(this.checkedListBoxMonitor_SelectedIndexChanged);
            this.checkedListBoxMonitor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkedListBoxMonitor_MouseUp);
            // 
            // panelSort
            // 
            this.panelSort.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.panelSort.Appearance.Options.UseBackColor = true;
            this.panelSort.Controls.Add(this.btnNone);
            this.panelSort.Controls.Add(this.buttonArc);
            this.panelSort.Controls.Add(this.btnAll);
            this.panelSort.Controls.Add(this.buttonDesc);
            this.panelSort.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSort.Location = new System.Drawing.Point(2, 114);
            this.panelSort.Name = "panelSort";
            this.panelSort.Size = new System.Drawing.Size(224, 30);
            this.toolTipController.SetSuperTip(this.panelSort, null);
            this.panelSort.TabIndex = 0;
            // 
            // btnNone
            // 
            this.btnNone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNone.Location = new System.Drawing.Point(167, 5);
            this.btnNone.Name = "btnNone";
            this.btnNone.Size = new System.Drawing.Size(52, 21);
            this.btnNone.TabIndex = 4;
            this.btnNone.Text = "重置";
            this.btnNone.Click += new System.EventHandler(this.btnNone_Click);
            // 
            // buttonArc
            // 
            this.buttonArc.Location = new System.Drawing.Point(3, 5);
            this.buttonArc.Name = "buttonArc";
            this.buttonArc.Size = new System.Drawing.Size(55, 21);
            this.buttonArc.TabIndex = 0;
            this.buttonArc.Text = "上升";
            this.buttonArc.Click += new System.EventHandler(this.buttonArc_Click);
            // 
            // btnAll
            // 
            this.btnAll.Location = new System.Drawing.Point(114, 5);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(50, 21);
            this.btnAll.TabIndex = 3;
            this.btnAll.Text = "全选";
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // buttonDesc
            // 
            this.buttonDesc.Location = new System.Drawing.Point(61, 5);
            this.buttonDesc.Name = "buttonDesc";
            this.buttonDesc.Size = new System.Drawing.Size(50, 21);
            this.buttonDesc.TabIndex = 1;
            this.buttonDesc.Text = "下降";
            this.buttonDesc.Click += new System.EventHandler(this.buttonDesc_Click);
            // 
            // panAction
            // 
            this.panAction.Controls.Add(this.btnStopView);
            this.panAction.Controls.Add(this.bTChart);
            this.panAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panAction.Location = new System.Drawing.Point(2, 144);
            this.panAction.Name = "panAction";
            this.panAction.Size = new System.Drawing.Size(224, 22);
            this.toolTipController.SetSuperTip(this.panAction, null);
            this.panAction.TabIndex = 0;
            this.panAction.Text = "panelControl1";
            // 
            // btnStopView
            // 
            this.btnStopView.Enabled = false;
            this.btnStopView.Location = new System.Drawing.Point(112, 0);
            this.btnStopView.Name = "btnStopView";
            this.btnStopView.Size = new System.Drawing.Size(83, 21);
            this.btnStopView.TabIndex = 4;
            this.btnStopView.Text = "停止监视";
            this.btnStopView.Click += new System.EventHandler(this.btnStopView_Click);
            // 
            // bTChart
            // 
            this.bTChart.Location = new System.Drawing.Point(23, 0);
            this.bTChart.Name = "bTChart";
            this.bTChart.Size = new System.Drawing.Size(83, 21);
            this.bTChart.TabIndex = 0;
            this.bTChart.Text = "开始监视";
            this.bTChart.Click += new System.EventHandler(this.bTChart_Click);
            // 
            // panelTime
            // 
            this.panelTime.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelTime.Controls.Add(this.label1);
            this.panelTime.Controls.Add(this.comboBoxChartType);
            this.panelTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTime.Location = new System.Drawing.Point(2, 2);
            this.panelTime.Name = "panelTime";
            this.panelTime.Size = new System.Drawing.Size(228, 31);
            this.toolTipController.SetSuperTip(this.panelTime, null);
            this.panelTime.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "显示方式";
            // 
            // comboBoxChartType
            // 
            this.comboBoxChartType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxChartType.Location = new System.Drawing.Point(61, 5);
            this.comboBoxChartType.Name = "comboBoxChartType";
            this.comboBoxChartType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxChartType.Properties.Items.AddRange(new object[] {
            "折线图",
            "柱状图",
            "区域图"});
            this.comboBoxChartType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxChartType.Size = new System.Drawing.Size(160, 21);
            this.comboBoxChartType.TabIndex = 4;
            this.comboBoxChartType.SelectedIndexChanged += new System.EventHandler(this.comboBoxChartType_SelectedIndexChanged);
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxLeft.EditValue = resources.GetObject("pictureBoxLeft.EditValue");
            this.pictureBoxLeft.Location = new System.Drawing.Point(232, 0);
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureBoxLeft.Properties.ReadOnly = true;
            this.pictureBoxLeft.Properties.ShowMenu = false;
            this.pictureBoxLeft.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureBoxLeft.Size = new System.Drawing.Size(8, 445);
            this.pictureBoxLeft.TabIndex = 0;
            this.pictureBoxLeft.Click += new System.EventHandler(this.pictureBoxLeft_Click);
            // 
            // imgPortStatus
            // 
            this.imgPortStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgPortStatus.ImageStream")));
            this.imgPortStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imgPortStatus.Images.SetKeyName(0, "Empty3.png");
            this.imgPortStatus.Images.SetKeyName(1, "绿3.png");
            this.imgPortStatus.Images.SetKeyName(2, "灰3.png");
            // 
            // grbPerfDynamicView
            // 
            this.grbPerfDynamicView.AppearanceCaption.Options.UseTextOptions = true;
            this.grbPerfDynamicView.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grbPerfDynamicView.Controls.Add(this.panDynamicView);
            this.grbPerfDynamicView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbPerfDynamicView.Location = new System.Drawing.Point(240, 0);
            this.grbPerfDynamicView.Name = "grbPerfDynamicView";
            this.grbPerfDynamicView.Size = new System.Drawing.Size(432, 445);
            this.toolTipController.SetSuperTip(this.grbPerfDynamicView, null);
            this.grbPerfDynamicView.TabIndex = 4;
            this.grbPerfDynamicView.Text = "性能数据";
            // 
            // panDynamicView
            // 
            this.panDynamicView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panDynamicView.Location = new System.Drawing.Point(2, 21);
            this.panDynamicView.Name = "panDynamicView";
            this.panDynamicView.Size = new System.Drawing.Size(428, 422);
            this.toolTipController.SetSuperTip(this.panDynamicView, null);
            this.panDynamicView.TabIndex = 0;
            // 
            // FrmPerfDynamicView
            // 
            this.ClientSize = new System.Drawing.Size(672, 445);
            this.Controls.Add(this.grbPerfDynamicView);
            this.Controls.Add(this.pictureBoxLeft);
            this.Controls.Add(this.panelLeft);
            this.Name = "FrmPerfDynamicView";
            this.toolTipController.SetSuperTip(this, null);
            this.Text = "性能数据动态查看";
            this.Load += new System.EventHandler(this.FrmPerfMonitor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            this.panelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPerfIndexAndBt)).EndInit();
            this.panelPerfIndexAndBt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxMonitor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSort)).EndInit();
            this.panelSort.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panAction)).EndInit();
            this.panAction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTime)).EndInit();
            this.panelTime.ResumeLayout(false);
            this.panelTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxChartType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbPerfDynamicView)).EndInit();
            this.grbPerfDynamicView.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void FrmPerfMonitor_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Needs a selected node that is not a root and at least one checked indicator. Selecting a
        /// top-level node, which has no Parent, fails with the first message.
        /// </summary>
        private Boolean CheckInput()
        {
            if ((this.tvPerfTree.SelectedNode == null) || (this.tvPerfTree.SelectedNode.Parent == null))
            {

                strLastError = "请选择需要监控的对象！";
                return false;
            }
            if (this.checkedListBoxMonitor.CheckedItems.Count == 0)
            {
                strLastError = "请选择性能指标！";
                return false;
            }
            return true;
        }

        //转换参数对象
        private Boolean FillMonitorParams()
        {
            // Rebuilds monitorParamCollection from the current selection: the resource type, the
            // selected element as the single monitored object, and each listed indicator with its
            // list position and checked state. Any exception returns false with a generic message,
            // so the caller only ever sees a bool.
            try
            {
                if (resid.Equals(""))
                {                      //资源类型为空
                    strLastError = "请选择监控对象！";
                    return false;
                }
                this.monitorParamCollection.ClearAllMonitorParamEntry();//清空指标列表
                this.monitorParamCollection.CleaarAllObject();                //清空对象ID数组
                this.monitorParamCollection.SetResid(resid);

                // Loads all indicators of the resource type afresh, so nothing from an earlier run
                // is carried over.
                this.monitorParamCollection.FillPerfEntry();             //获取该资源类型所有的性能指标
                int i = 0;

                //监控对象 比如一个主机 对应要素参数是一个对象element
                TreeNodeElement autoSelectedNode = this.tvPerfTree.SelectedNode as TreeNodeElement;
                // CheckInput accepts any non-root node, but only element nodes carry an element ID
                // to monitor, so group and type nodes are rejected here.
                if (autoSelectedNode == null)
                {
                    strLastError = "请选择监视对象！";
                    return false;
                }
                String elementID = autoSelectedNode.ElementEntry.ElementID;
                this.monitorParamCollection.AddObject(elementID, autoSelectedNode.ElementEntry.ElementName);//监控对象编号和名称                            

                int count = this.checkedListBoxMonitor.Items.Count;

                ListBoxItem li = null;
                MonitorParamEntry Param = null;
                for (i = 0; i < count; i++)
                {
                    // Each list row's Value holds the ListBoxItem built in AddPerMonter, whose
                    // Name is the key into PerfEntrys.
                    li = (ListBoxItem)(this.checkedListBoxMonitor.Items[i] as DevExpress.XtraEditors.Controls.ListBoxItem).Value;
                    // A name missing from PerfEntrys leaves Param null, and the next line then
                    // throws into the catch below.
                    Param = this.monitorParamCollection.PerfEntrys[li.Name] as MonitorParamEntry;
                    // Order is the zero-based row position, so the chart follows the list as the
                    // user arranged it; Selected is set only for checked rows.
                    Param.Order = i;
                    if (this.checkedListBoxMonitor.GetItemChecked(i) == true)
                    {
                        Param.Selected = true;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
                strLastError = "未知错误！";
                return false;
            }
        }


        /// <summary>
        /// Starts monitoring. It validates input, locks the selection controls, fills the
        /// parameters, replaces the drawing panel, queries the last hour of data by server time,
        /// draws it, then starts or resumes the refresh thread.
        /// </summary>
        private void bTChart_Click(object sender, System.EventArgs e)
        {
            //执行监视
            try
            {
                if (!this.CheckInput())
                {
                    MetarMessageBox.Show(this.strLastError, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The controls are locked before FillMonitorParams and the queries run, and the
                // early returns below do not unlock them; the stop button is what enables them
                // again.
                this.tvPerfTree.Enabled = false;
                this.checkedListBoxMonitor.Enabled = false;
                this.bTChart.Enabled = false;
                this.buttonArc.Enabled = false;
                this.buttonDesc.Enabled = false;
                this.btnAll.Enabled = false;
                this.btnNone.Enabled = false;
                this.btnStopView.Enabled = true;
                if (!this.FillMonitorParams())
                {
                    MetarMessageBox.Show(this.strLastError, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The old scroll panel, with any earlier charts, is disposed and a new one is
                // docked in its place before drawing.
                this.panDynamicView.Controls.Clear();
                this.panDynamicView.Dispose();
                this.panDynamicView = new XtraScrollableControl();

                this.grbPerfDynamicView.Controls.Add(this.panDynamicView);
                this.panDynamicView.Dock = DockStyle.Fill;
                this.panDynamicView.Controls.Clear();

                #region------------------初始化图形数据------------------------------

                this.montiorChart.SetContainor(this.panDynamicView);//绘制容器
                this.montiorChart.T = monitorParamCollection.GetCollectCircle();

                String strSQL;
                strSQL = "";
                // The time comes from the database server, so the data window follows the database
                // clock rather than the client's.
                strSQL = "SELECT sysdate as currentTime FROM DUAL";
                DataTable dtTime = Pub._DBAgent.ExeQuery(strSQL);
                DateTime currentTime = Convert.ToDateTime(dtTime.Rows[0]["currentTime"]);

                // The query window starts TIME_LEN (60) + T minutes before the server time and ends
                // at it, so the first chart covers a full hour plus one collect cycle. For example,
                // with T = 5 it covers 65 minutes back.
                if (!monitorParamCollection.GetPerfSearchSql(ref strSQL, currentTime.AddMinutes(-1 * (PerfDynamicView.TIME_LEN + this.montiorChart.T)), currentTime))
                {
                    // A false result with no error text returns with no message.
                    if (monitorParamCollection.GetLastError() != "") MetarMessageBox.Show(monitorParamCollection.GetLastError(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                this.dtPerfData = Pub._DBAgent.ExeQuery(strSQL);
                // With no rows, nothing is drawn and the refresh thread is not started or resumed.
                if (this.dtPerfData.Rows.Count == 0)
                {
                    MetarMessageBox.Show("该对象未采集到数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                #endregion

                #region -------------------初始化图形显示画布------------------------------------
                // The start_time column name is passed along with the data and parameters.
                if (!this.montiorChart.DrawPerfChart(this.dtPerfData, this.monitorParamCollection, "start_time"))
                {
                    MetarMessageBox.Show("绘制历史视图出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion

                #region --------------启动动态视图刷新-------------

                // On the first run the thread is unstarted and is started; after a stop it is
                // normally suspended and is resumed. A thread whose state matches neither test is
                // left as it is.
                if ((this.addDataRunner.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) != 0)
                    this.addDataRunner.Start();
                else if ((this.addDataRunner.ThreadState & (ThreadState.SuspendRequested | ThreadState.Background
                    | ThreadState.WaitSleepJoin | ThreadState.Suspended)) != 0)
                    this.addDataRunner.Resume();
                #endregion
                // The group caption shows the monitored node's text while the view runs.
                this.grbPerfDynamicView.Text = "实时监视: [" + this.tvPerfTree.SelectedNode.Text + "]";
            }
            catch (Exception n)
            {
                MetarMessageBox.Show("绘制监控视图出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.WriteLine(n.ToString());
            }
        }
        /// <summary>
        /// Keeps the indicator list in line with the selected element's resource type. A
        /// non-element node clears the list and resid. The list is rebuilt only when the type
        /// changes or the list is empty, so selecting another element of the same type keeps the
        /// user's checks and order.
        /// </summary>
        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (!this.tvPerfTree.CheckBoxes)
            {
                TreeNodeElement node = this.tvPerfTree.SelectedNode as TreeNodeElement;
                if (node == null)
                {
                    this.checkedListBoxMonitor.Items.Clear();
                    resid = "";
                    return;
                }
                if (resid != node.ElementEntry.ResTypeEntry.ResID || this.checkedListBoxMonitor.Items.Count == 0)
                {
                    resid = node.ElementEntry.ResTypeEntry.ResID;
                    this.checkedListBoxMonitor.Items.Clear();
                    this.AddPerMonter(resid);
                }
            }

        }

        /// <summary>
        /// Fills the checked list for one resource type. A cached collection has each Order reset
        /// to OriOrder, which the sort buttons keep in step with the list. An uncached type is
        /// loaded and cached. A failed load shows its error, leaves the list empty and caches
        /// nothing, so the next selection tries again.
        /// </summary>
        private void AddPerMonter(String resid)
        {
            if (this._paramColls.ContainsKey(resid))
            {
                this._monitorParaColl = (MonitorParamCollection)_paramColls[resid];
                IDictionaryEnumerator _enumerator = this._monitorParaColl.PerfEntrys.GetEnumerator();
                while (_enumerator.MoveNext())
                {
                    MonitorParamEntry entry = _enumerator.Value as MonitorParamEntry;
                    entry.Order = entry.OriOrder;
                }
            }
            else
            {
                this._monitorParaColl = new MonitorParamCollection();
                this._monitorParaColl.SetResid(resid);
                if (!this._monitorParaColl.FillPerfEntry())
                {
                    MetarMessageBox.Show(_monitorParaColl.GetLastError(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                this._paramColls.Add(resid, this._monitorParaColl);
            }
            // viewsource is read from monitorParamCollection, not from the collection just chosen
            // for this type.
            this.viewsource = this.monitorParamCollection.TableName;
            ListBoxItem li = null;
            MonitorParamEntry Param = null;
            Hashtable Perfs = this._monitorParaColl.PerfEntrys;

            IDictionaryEnumerator __enumerator = Perfs.GetEnumerator();
            // Adds rows in ascending Order from 1 to Count. Each pass rescans the hashtable for
            // the entry whose Order is j + 1, because hashtable order is arbitrary. For example,
            // entries with Orders 3, 1, 2 are added as 1, 2, 3. An Order outside 1..Count is never
            // matched, and for a repeated Order only the first entry found is added.
            for (int j = 0; j < Perfs.Count; j++)
            {
                __enumerator.Reset();
                while (__enumerator.MoveNext())
                {
                    Param = __enumerator.Value as MonitorParamEntry;
                    if (Param.Order == j + 1)
                    {
                        li = new ListBoxItem();
                        li.Name = Param.Name;
                        li.Caption = Param.Caption;
                        this.checkedListBoxMonitor.Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem(li));
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Body of the refresh thread. Each cycle sleeps, reads the server time into the chart and
        /// has the chart add data from dtPerfData with monitorParamCollection.
        /// </summary>
        private void AddDataThreadLoop()
        {

            try
            {
                while (true)
                {
                    // The inner catch logs a failed cycle, such as a lost connection, and lets the
                    // loop go on to the next one.
                    try
                    {
                        // Sleeping comes first, so the first refresh happens 15 seconds after
                        // start and the initial picture is the one DrawPerfChart drew.
                        Thread.Sleep(this.nReFreshInterval);
                        Console.WriteLine("刷新实时性能数据....");
                        String sql = "";
                        sql = "SELECT sysdate as currentTime FROM DUAL";
                        DataTable dt = Pub._DBAgent.ExeQuery(sql);
                        this.montiorChart.currentTime = Convert.ToDateTime(dt.Rows[0]["currentTime"]);
                        this.montiorChart.ReFreshData(this.dtPerfData, monitorParamCollection);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("刷新实时性能数据异常信息");
                        Console.WriteLine(e.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("刷新实时性能数据异常信息");
                Console.WriteLine(e.ToString());
            }
        }
        /// <summary>
        /// Moves the selected indicator one row up by swapping the row values and check states with
        /// the row above, and the selection follows the moved row. Index 0 or no selection (-1)
        /// does nothing. For example, index 2 swaps with 1 and the selection becomes 1.
        /// </summary>
        private void buttonArc_Click(object sender, System.EventArgs e)
        {
            int nIndex = this.checkedListBoxMonitor.SelectedIndex;
            if (nIndex > 0)
            {
                ListBoxItem Obj_Item = (this.checkedListBoxMonitor.Items[nIndex] as DevExpress.XtraEditors.Controls.ListBoxItem).Value as ListBoxItem;
                ListBoxItem Obj_Item_Previous = (this.checkedListBoxMonitor.Items[nIndex - 1] as DevExpress.XtraEditors.Controls.ListBoxItem).Value as ListBoxItem;
                CheckState _temp = this.checkedListBoxMonitor.GetItemCheckState(nIndex - 1);
                (this.checkedListBoxMonitor.Items[nIndex - 1] as DevExpress.XtraEditors.Controls.ListBoxItem).Value = Obj_Item;
                this.checkedListBoxMonitor.SetItemCheckState(nIndex - 1, this.checkedListBoxMonitor.GetItemCheckState(nIndex));
                (this.checkedListBoxMonitor.Items[nIndex] as DevExpress.XtraEditors.Controls.ListBoxItem).Value = Obj_Item_Previous;
                this.checkedListBoxMonitor.SetItemCheckState(nIndex, _temp);
                this.checkedListBoxMonitor.SelectedIndex = nIndex - 1;
                (_monitorParaColl.PerfEntrys[Obj_Item.Name] as MonitorParamEntry).Order -= 1;
                (_monitorParaColl.PerfEntrys[Obj_Item_Previous.Name] as MonitorParamEntry).Order += 1;
                (_monitorParaColl.PerfEntrys[Obj_Item.Name] as MonitorParamEntry).OriOrder -= 1;
                (_monitorParaColl.PerfEntrys[Obj_Item_Previous.Name] as MonitorParamEntry).OriOrder += 1;
            }
        }

        /// <summary>
        /// Moves the selected indicator one row down, the mirror of buttonArc_Click. The last row
        /// and no selection do nothing.
        /// </summary>
        private void buttonDesc_Click(object sender, System.EventArgs e)
        {
            int nIndex = this.checkedListBoxMonitor.SelectedIndex;
            if ((nIndex >= 0) && (nIndex < this.checkedListBoxMonitor.Items.Count - 1))
            {
                ListBoxItem Obj_Item = (this.checkedListBoxMonitor.Items[nIndex] as DevExpress.XtraEditors.Controls.ListBoxItem).Value as ListBoxItem;
                ListBoxItem Obj_Item_next = (this.checkedListBoxMonitor.Items[nIndex + 1] as DevExpress.XtraEditors.Controls.ListBoxItem).Value as ListBoxItem;
                CheckState _temp = this.checkedListBoxMonitor.GetItemCheckState(nIndex + 1);
                (this.checkedListBoxMonitor.Items[nIndex + 1] as DevExpress.XtraEditors.Controls.ListBoxItem).Value = Obj_Item;
                this.checkedListBoxMonitor.SetItemCheckState(nIndex + 1, this.checkedListBoxMonitor.GetItemCheckState(nIndex));
                (this.checkedListBoxMonitor.Items[nIndex] as DevExpress.XtraEditors.Controls.ListBoxItem).Value = Obj_Item_next;
                this.checkedListBoxMonitor.SetItemCheckState(nIndex, _temp);
                this.checkedListBoxMonitor.SelectedIndex = nIndex + 1;
                (_monitorParaColl.PerfEntrys[Obj_Item.Name] as MonitorParamEntry).Order += 1;
                (_monitorParaColl.PerfEntrys[Obj_Item_next.Name] as MonitorParamEntry).Order -= 1;
                (_monitorParaColl.PerfEntrys[Obj_Item.Name] as MonitorParamEntry).OriOrder += 1;
                (_monitorParaColl.PerfEntrys[Obj_Item_next.Name] as MonitorParamEntry).OriOrder -= 1;
            }
        }

        /// <summary>
        /// Maps the combo text to a ViewType and passes it to the chart drawer; text matching none
        /// of the three cases leaves chartType unchanged.
        /// </summary>
        private void comboBoxChartType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            String strTemp = this.comboBoxChartType.SelectedItem.ToString();
            switch (strTemp)
            {
                case "折线图":
                    chartType = ViewType.折线图;
                    break;
                case "区域图":
                    chartType = ViewType.区域图;
                    break;
                case "柱状图":
                    chartType = ViewType.柱状图;
                    break;
            }
            if (this.montiorChart != null) this.montiorChart.viewType = chartType;

        }

        private void FrmPerfDynamicView_Closed(object sender, System.EventArgs e)
        {
            this.Dispose(true);
        }

        private void btnAll_Click(object sender, System.EventArgs e)
        {
            this.ChangeItemCheckState(true);
        }

        private void btnNone_Click(object sender, System.EventArgs e)
        {
            this.ChangeItemCheckState(false);
        }
        /// <summary>
        /// Checks or clears every indicator row; used by the select-all and reset buttons.
        /// </summary>
        private void ChangeItemCheckState(Boolean isCheck)
        {
            for (int i = 0; i < this.checkedListBoxMonitor.Items.Count; i++)
            {
                this.checkedListBoxMonitor.SetItemChecked(i, isCheck);
            }
        }

        /// <summary>
        /// Unlocks the selection controls and pauses refreshing. The thread is suspended only while
        /// it is in WaitSleepJoin, that is between cycles; if it is mid-refresh it is not suspended
        /// and its loop continues.
        /// </summary>
        private void btnStopView_Click(object sender, EventArgs e)
        {
            this.tvPerfTree.Enabled = true;
            this.checkedListBoxMonitor.Enabled = true;
            this.bTChart.Enabled = true;
            this.buttonArc.Enabled = true;
            this.buttonDesc.Enabled = true;
            this.btnAll.Enabled = true;
            this.btnNone.Enabled = true;
            this.btnStopView.Enabled = false;
            if ((addDataRunner.ThreadState & ThreadState.WaitSleepJoin) != 0)
                addDataRunner.Suspend();
        }

        private void checkedListBoxMonitor_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Shows a tooltip for the list through the shared helper, using the form's Graphics.
        /// </summary>
        private void checkedListBoxMonitor_MouseUp(object sender, MouseEventArgs e)
        {
            ClsCommonFun.ShowToolTip(this.checkedListBoxMonitor, this.toolTipController, 0, this.g);
        }

        private void checkedListBoxMonitor_Leave(object sender, EventArgs e)
        {
            this.toolTipController.HideHint();
        }

        /// <summary>
        /// Collapses or shows the left panel and swaps the arrow image on the splitter picture.
        /// Image.FromFile throws if the icon file under the startup folder is missing.
        /// </summary>
        private void pictureBoxLeft_Click(object sender, EventArgs e)
        {
            string pic = "";
            if (this.panelLeft.Visible == true)
            {
                this.panelLeft.Visible = false;
                pic = Application.StartupPath + "/Icon/向右拉动.gif";
                pictureBoxLeft.Image = System.Drawing.Image.FromFile(pic);
            }
            else
            {
                this.panelLeft.Visible = true;
                pic = Application.StartupPath + "/Icon/向左拉动.gif";
                pictureBoxLeft.Image = System.Drawing.Image.FromFile(pic);
            }
        }
    }
}
