/*
 * Form for viewing and maintaining performance alarm thresholds, either per collected object
 * (first tab) or per object type (second tab). Clicking a tree node runs SQL against
 * perf_conf_threshold (fixed values) and perf_conf_active_threshold (dynamic settings), joined to
 * dic_resperfindex. It fills the list with fixed rows first, appends the dynamic rows that have no
 * fixed counterpart, then selects the first row so SelectedIndexChanged fills the read-only detail
 * boxes. The selected tab decides whether list item tags hold PerfThresholdInfo or PerfThreshold,
 * and the add, modify, delete and selection handlers branch on it. Type-level thresholds can also
 * be exported to XML and imported back.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace TelvaTor
{
    /// <summary>
    /// Threshold 的摘要说明。
    /// </summary>
    public class Threshold : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared helper that builds and lazily expands both trees; the object tree is filled in
        /// the constructor and again by refresh, the type tree on first switch to its tab.
        /// </summary>
        private CommonClass commonClass;
        public DataTable dt;
        public int index;
        private ImageList imageList1;
        private IContainer components;
        /// <summary>
        /// Database agent created when the form is constructed; it runs the count checks, the
        /// deletes and the dynamic-threshold queries, while the fixed-threshold list queries and
        /// the XML import/export go through Pub._DBAgent instead.
        /// </summary>
        private ObvarelCommonSupport.IDBAgent oraAgent = ObvarelCommonSupport.ClsDBAccess.CreateDBAgent();
        /// <summary>
        /// Model used on the type tab to read type-level fixed thresholds (one resid, or one resid
        /// plus parameter) and to delete a batch of them.
        /// </summary>
        private ThresholdModel thresholdModel = new ThresholdModel();
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SplitterControl splitter1;
        private ImageList imageList2;
        private DevExpress.XtraEditors.PanelControl panelRight;
        private DevExpress.XtraEditors.GroupControl GBInformation;
        private System.Windows.Forms.ListView lvThresholdInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private DevExpress.XtraEditors.PanelControl panel2;
        private TreeView treeViewObj;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tbPgObj;
        private DevExpress.XtraTab.XtraTabPage tbPgRes;
        private TreeView treeViewRes;
        private DevExpress.XtraBars.BarManager bmThreshould;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem barBtnAdd;
        private DevExpress.XtraBars.BarLargeButtonItem barBtnModify;
        private DevExpress.XtraBars.BarLargeButtonItem barBtnDel;
        private DevExpress.XtraBars.BarLargeButtonItem barBtnRefresh;
        private DevExpress.XtraBars.BarLargeButtonItem barBtnExit;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barBtnIn;
        private DevExpress.XtraBars.BarLargeButtonItem barBtnOut;
        private ImageList imageListLvHeight;
        /// <summary>
        /// Object-tree node last clicked on; set to null when a click is a right click or misses
        /// every node, and by refresh, and reassigned after an add has located the new object.
        /// </summary>
        private TreeNode tn = null;
        private DevExpress.XtraEditors.GroupControl groupBox2;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox5;
        private DevExpress.XtraEditors.TextEdit tbValue1;
        private DevExpress.XtraEditors.TextEdit tbValue2;
        private DevExpress.XtraEditors.TextEdit tbValue3;
        private DevExpress.XtraEditors.TextEdit tbValue4;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.LabelControl label13;
        private DevExpress.XtraEditors.LabelControl label14;
        private DevExpress.XtraEditors.LabelControl label16;
        private DevExpress.XtraEditors.LabelControl label17;
        private DevExpress.XtraEditors.LabelControl label18;
        private DevExpress.XtraEditors.TextEdit tbTrend;
        private DevExpress.XtraEditors.MemoEdit tbParamName;
        private DevExpress.XtraEditors.MemoEdit tbObj;
        private DevExpress.XtraEditors.TextEdit tbSort;
        private DevExpress.XtraEditors.LabelControl label12;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.SplitterControl splitter2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.RadioButton rbtNo;
        private System.Windows.Forms.RadioButton rbtHave;
        private System.Windows.Forms.LinkLabel lkBtnConfig;
        private DevExpress.XtraBars.BarLargeButtonItem barLbtnDataConfig;
        private System.Windows.Forms.ColumnHeader columnHeader3;

        /// <summary>
        /// Builds the controls, then loads the object tree at once; the type tree is built only
        /// when its tab is first opened, so the constructor does no work for it.
        /// </summary>
        public Threshold()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // Assigning a new, empty ContextMenu gives each of these editors and tab pages a
            // right-click menu with no entries in place of any default menu.
            tbObj.ContextMenu = new ContextMenu();
            tbParamName.ContextMenu = new ContextMenu();
            tbPgObj.ContextMenu = new ContextMenu();
            tbPgRes.ContextMenu = new ContextMenu();
            tbSort.ContextMenu = new ContextMenu();
            tbTrend.ContextMenu = new ContextMenu();
            tbValue1.ContextMenu = new ContextMenu();
            tbValue2.ContextMenu = new ContextMenu();
            tbValue3.ContextMenu = new ContextMenu();
            tbValue4.ContextMenu = new ContextMenu();
            commonClass = new CommonClass();
            // Fills treeViewObj now so the first tab, which is the selected page after
            // InitializeComponent, has nodes when the form opens.
            commonClass.InitTreeview(treeViewObj);

        }
        /// <summary>
        /// Runs the same setup as the parameterless constructor: controls, empty context menus and
        /// the object tree.
        /// </summary>
        public Threshold(string parentid, string objid, string objName)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            tbObj.ContextMenu = new ContextMenu();
            tbParamName.ContextMenu = new ContextMenu();
            tbPgObj.ContextMenu = new ContextMenu();
            tbPgRes.ContextMenu = new ContextMenu();
            tbSort.ContextMenu = new ContextMenu();
            tbTrend.ContextMenu = new ContextMenu();
            tbValue1.ContextMenu = new ContextMenu();
            tbValue2.ContextMenu = new ContextMenu();
            tbValue3.ContextMenu = new ContextMenu();
            tbValue4.ContextMenu = new ContextMenu();
            commonClass = new CommonClass();
            commonClass.InitTreeview(treeViewObj);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components in the designer container (image lists and the bar manager) are released
            // only on an explicit Dispose, not from the finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Threshold));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tbPgObj = new DevExpress.XtraTab.XtraTabPage();
            this.treeViewObj = new System.Windows.Forms.TreeView();
            this.tbPgRes = new DevExpress.XtraTab.XtraTabPage();
            this.treeViewRes = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new DevExpress.XtraEditors.SplitterControl();
            this.panelRight = new DevExpress.XtraEditors.PanelControl();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.lkBtnConfig = new System.Windows.Forms.LinkLabel();
            this.rbtNo = new System.Windows.Forms.RadioButton();
            this.rbtHave = new System.Windows.Forms.RadioButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tbValue1 = new DevExpress.XtraEditors.TextEdit();
            this.tbValue2 = new DevExpress.XtraEditors.TextEdit();
            this.tbValue3 = new DevExpress.XtraEditors.TextEdit();
            this.tbValue4 = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.label13 = new DevExpress.XtraEditors.LabelControl();
            this.label14 = new DevExpress.XtraEditors.LabelControl();
            this.label16 = new DevExpress.XtraEditors.LabelControl();
            this.label17 = new DevExpress.XtraEditors.LabelControl();
            this.label18 = new DevExpress.XtraEditors.LabelControl();
            this.tbTrend = new DevExpress.XtraEditors.TextEdit();
            this.tbParamName = new DevExpress.XtraEditors.MemoEdit();
            this.tbObj = new DevExpress.XtraEditors.MemoEdit();
            this.tbSort = new DevExpress.XtraEditors.TextEdit();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.splitter2 = new DevExpress.XtraEditors.SplitterControl();
            this.GBInformation = new DevExpress.XtraEditors.GroupControl();
            this.lvThresholdInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.imageListLvHeight = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.bmThreshould = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barBtnAdd = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barBtnModify = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barBtnDel = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barBtnIn = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barBtnOut = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barBtnRefresh = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLbtnDataConfig = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barBtnExit = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tbPgObj.SuspendLayout();
            this.tbPgRes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelRight)).BeginInit();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTrend.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbParamName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbObj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GBInformation)).BeginInit();
            this.GBInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bmThreshould)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "添加.png");
            this.imageList1.Images.SetKeyName(1, "修改.png");
            this.imageList1.Images.SetKeyName(2, "删除.png");
            this.imageList1.Images.SetKeyName(3, "刷新.png");
            this.imageList1.Images.SetKeyName(4, "导入.png");
            this.imageList1.Images.SetKeyName(5, "导出.png");
            this.imageList1.Images.SetKeyName(6, "退出.png");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(216, 522);
            this.panel1.TabIndex = 7;
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(2, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tbPgObj;
            this.tabControl1.Size = new System.Drawing.Size(212, 518);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tbPgObj,
            this.tbPgRes});
            this.tabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tbPgObj
            // 
            this.tbPgObj.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(250)), ((System.Byte)(255)));
            this.tbPgObj.Appearance.PageClient.Options.UseBackColor = true;
            this.tbPgObj.Controls.Add(this.treeViewObj);
            this.tbPgObj.Name = "tbPgObj";
            this.tbPgObj.Size = new System.Drawing.Size(203, 486);
            this.tbPgObj.Text = "按对象设置";
            // 
            // treeViewObj
            // 
            this.treeViewObj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewObj.Location = new System.Drawing.Point(0, 0);
            this.treeViewObj.Name = "treeViewObj";
            this.treeViewObj.Size = new System.Drawing.Size(203, 486);
            this.treeViewObj.TabIndex = 0;
            this.treeViewObj.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeViewObj_AfterExpand);
            this.treeViewObj.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewObj_MouseDown);
            // 
            // tbPgRes
            // 
            this.tbPgRes.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(250)), ((System.Byte)(255)));
            this.tbPgRes.Appearance.PageClient.Options.UseBackColor = true;
            this.tbPgRes.Controls.Add(this.treeViewRes);
            this.tbPgRes.Name = "tbPgRes";
            this.tbPgRes.Size = new System.Drawing.Size(203, 486);
            this.tbPgRes.Text = "按类型设置";
            // 
            // treeViewRes
            // 
            this.treeViewRes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewRes.Location = new System.Drawing.Point(0, 0);
            this.treeViewRes.Name = "treeViewRes";
            this.treeViewRes.Size = new System.Drawing.Size(203, 486);
            this.treeViewRes.TabIndex = 0;
            this.treeViewRes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewRes_AfterSelect);
            this.treeViewRes.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeViewRes_AfterExpand);
            this.treeViewRes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewRes_MouseDown);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.imageList2.Images.SetKeyName(3, "");
            this.imageList2.Images.SetKeyName(4, "");
            this.imageList2.Images.SetKeyName(5, "");
            this.imageList2.Images.SetKeyName(6, "");
            this.imageList2.Images.SetKeyName(7, "");
            this.imageList2.Images.SetKeyName(8, "");
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(216, 41);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(6, 522);
            this.splitter1.TabIndex = 8;
            this.splitter1.TabStop = false;
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.groupBox2);
            this.panelRight.Controls.Add(this.splitter2);
            this.panelRight.Controls.Add(this.GBInformation);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(2, 2);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(550, 518);
            this.panelRight.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lkBtnConfig);
            this.groupBox2.Controls.Add(this.rbtNo);
            this.groupBox2.Controls.Add(this.rbtHave);
            this.groupBox2.Controls.Add(this.labelControl1);
            this.groupBox2.Controls.Add(this.groupBox9);
            this.groupBox2.Controls.Add(this.groupBox8);
            this.groupBox2.Controls.Add(this.groupBox7);
            this.groupBox2.Controls.Add(this.groupBox6);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.tbValue1);
            this.groupBox2.Controls.Add(this.tbValue2);
            this.groupBox2.Controls.Add(this.tbValue3);
            this.groupBox2.Controls.Add(this.tbValue4);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.tbTrend);
            this.groupBox2.Controls.Add(this.tbParamName);
            this.groupBox2.Controls.Add(this.tbObj);
            this.groupBox2.Controls.Add(this.tbSort);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.panel3);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(2, 250);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(546, 266);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.Text = "门限信息";
            // 
            // lkBtnConfig
            // 
            this.lkBtnConfig.AutoSize = true;
            this.lkBtnConfig.Location = new System.Drawing.Point(224, 26);
            this.lkBtnConfig.Name = "lkBtnConfig";
            this.lkBtnConfig.Size = new System.Drawing.Size(31, 14);
            this.lkBtnConfig.TabIndex = 240;
            this.lkBtnConfig.TabStop = true;
            this.lkBtnConfig.Text = "设置";
            this.lkBtnConfig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkBtnConfig_LinkClicked);
            // 
            // rbtNo
            // 
            this.rbtNo.AutoSize = true;
            this.rbtNo.Enabled = false;
            this.rbtNo.Location = new System.Drawing.Point(162, 24);
            this.rbtNo.Name = "rbtNo";
            this.rbtNo.Size = new System.Drawing.Size(61, 18);
            this.rbtNo.TabIndex = 239;
            this.rbtNo.TabStop = true;
            this.rbtNo.Text = "未设置";
            this.rbtNo.UseVisualStyleBackColor = true;
            // 
            // rbtHave
            // 
            this.rbtHave.AutoSize = true;
            this.rbtHave.Enabled = false;
            this.rbtHave.Location = new System.Drawing.Point(103, 23);
            this.rbtHave.Name = "rbtHave";
            this.rbtHave.Size = new System.Drawing.Size(61, 18);
            this.rbtHave.TabIndex = 238;
            this.rbtHave.TabStop = true;
            this.rbtHave.Text = "已设置";
            this.rbtHave.UseVisualStyleBackColor = true;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 25);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 235;
            this.labelControl1.Text = "动态门限设置：";
            // 
            // groupBox9
            // 
            this.groupBox9.Location = new System.Drawing.Point(252, 225);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(136, 5);
            this.groupBox9.TabIndex = 234;
            this.groupBox9.TabStop = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Location = new System.Drawing.Point(252, 192);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(136, 5);
            this.groupBox8.TabIndex = 233;
            this.groupBox8.TabStop = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Location = new System.Drawing.Point(252, 158);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(136, 5);
            this.groupBox7.TabIndex = 232;
            this.groupBox7.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(252, 126);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(136, 5);
            this.groupBox6.TabIndex = 223;
            this.groupBox6.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(252, 93);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(136, 5);
            this.groupBox3.TabIndex = 223;
            this.groupBox3.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new System.Drawing.Point(252, 59);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(136, 5);
            this.groupBox5.TabIndex = 231;
            this.groupBox5.TabStop = false;
            // 
            // tbValue1
            // 
            this.tbValue1.Location = new System.Drawing.Point(388, 87);
            this.tbValue1.Name = "tbValue1";
            this.tbValue1.Properties.ReadOnly = true;
            this.tbValue1.Size = new System.Drawing.Size(134, 21);
            this.tbValue1.TabIndex = 230;
            // 
            // tbValue2
            // 
            this.tbValue2.Location = new System.Drawing.Point(388, 119);
            this.tbValue2.Name = "tbValue2";
            this.tbValue2.Properties.ReadOnly = true;
            this.tbValue2.Size = new System.Drawing.Size(134, 21);
            this.tbValue2.TabIndex = 229;
            // 
            // tbValue3
            // 
            this.tbValue3.Location = new System.Drawing.Point(388, 151);
            this.tbValue3.Name = "tbValue3";
            this.tbValue3.Properties.ReadOnly = true;
            this.tbValue3.Size = new System.Drawing.Size(134, 21);
            this.tbValue3.TabIndex = 228;
            // 
            // tbValue4
            // 
            this.tbValue4.Location = new System.Drawing.Point(388, 184);
            this.tbValue4.Name = "tbValue4";
            this.tbValue4.Properties.ReadOnly = true;
            this.tbValue4.Size = new System.Drawing.Size(134, 21);
            this.tbValue4.TabIndex = 227;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(297, 45);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 14);
            this.label8.TabIndex = 220;
            this.label8.Text = "告警级别";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(432, 45);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 14);
            this.label9.TabIndex = 219;
            this.label9.Text = "门限取值";
            // 
            // label13
            // 
            this.label13.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(0)));
            this.label13.Appearance.Options.UseBackColor = true;
            this.label13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label13.Location = new System.Drawing.Point(252, 201);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(93, 22);
            this.label13.TabIndex = 218;
            this.label13.Text = "     正常区域";
            // 
            // label14
            // 
            this.label14.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.label14.Appearance.Options.UseBackColor = true;
            this.label14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label14.Location = new System.Drawing.Point(252, 68);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(93, 22);
            this.label14.TabIndex = 210;
            this.label14.Text = "   严重告警区域";
            // 
            // label16
            // 
            this.label16.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(165)), ((System.Byte)(0)));
            this.label16.Appearance.Options.UseBackColor = true;
            this.label16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label16.Location = new System.Drawing.Point(252, 102);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(93, 22);
            this.label16.TabIndex = 217;
            this.label16.Text = "   主要告警区域";
            // 
            // label17
            // 
            this.label17.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(102)), ((System.Byte)(255)));
            this.label17.Appearance.Options.UseBackColor = true;
            this.label17.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label17.Location = new System.Drawing.Point(252, 168);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(93, 22);
            this.label17.TabIndex = 214;
            this.label17.Text = "   提示告警区域";
            // 
            // label18
            // 
            this.label18.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(0)));
            this.label18.Appearance.Options.UseBackColor = true;
            this.label18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label18.Location = new System.Drawing.Point(252, 134);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(93, 22);
            this.label18.TabIndex = 213;
            this.label18.Text = "   次要告警区域";
            // 
            // tbTrend
            // 
            this.tbTrend.Location = new System.Drawing.Point(103, 211);
            this.tbTrend.Name = "tbTrend";
            this.tbTrend.Properties.ReadOnly = true;
            this.tbTrend.Size = new System.Drawing.Size(124, 21);
            this.tbTrend.TabIndex = 112;
            // 
            // tbParamName
            // 
            this.tbParamName.Location = new System.Drawing.Point(103, 148);
            this.tbParamName.Name = "tbParamName";
            this.tbParamName.Properties.ReadOnly = true;
            this.tbParamName.Size = new System.Drawing.Size(124, 50);
            this.tbParamName.TabIndex = 111;
            // 
            // tbObj
            // 
            this.tbObj.Location = new System.Drawing.Point(103, 84);
            this.tbObj.Name = "tbObj";
            this.tbObj.Properties.ReadOnly = true;
            this.tbObj.Size = new System.Drawing.Size(124, 51);
            this.tbObj.TabIndex = 110;
            // 
            // tbSort
            // 
            this.tbSort.Location = new System.Drawing.Point(103, 50);
            this.tbSort.Name = "tbSort";
            this.tbSort.Properties.ReadOnly = true;
            this.tbSort.Size = new System.Drawing.Size(124, 21);
            this.tbSort.TabIndex = 109;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(13, 84);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 14);
            this.label12.TabIndex = 90;
            this.label12.Text = "采集对象：";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 14);
            this.label1.TabIndex = 87;
            this.label1.Text = "采集对象类型：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(13, 148);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 14);
            this.label2.TabIndex = 88;
            this.label2.Text = "性能指标名称：";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(13, 211);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 14);
            this.label7.TabIndex = 89;
            this.label7.Text = "告警趋势：";
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(240, 86);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1, 107);
            this.panel3.TabIndex = 0;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(2, 244);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(546, 6);
            this.splitter2.TabIndex = 5;
            this.splitter2.TabStop = false;
            // 
            // GBInformation
            // 
            this.GBInformation.Controls.Add(this.lvThresholdInfo);
            this.GBInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.GBInformation.Location = new System.Drawing.Point(2, 2);
            this.GBInformation.Name = "GBInformation";
            this.GBInformation.Size = new System.Drawing.Size(546, 242);
            this.GBInformation.TabIndex = 0;
            this.GBInformation.Text = "基本设置";
            // 
            // lvThresholdInfo
            // 
            this.lvThresholdInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvThresholdInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvThresholdInfo.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lvThresholdInfo.FullRowSelect = true;
            this.lvThresholdInfo.GridLines = true;
            this.lvThresholdInfo.HideSelection = false;
            this.lvThresholdInfo.Location = new System.Drawing.Point(2, 21);
            this.lvThresholdInfo.MultiSelect = false;
            this.lvThresholdInfo.Name = "lvThresholdInfo";
            this.lvThresholdInfo.Size = new System.Drawing.Size(542, 219);
            this.lvThresholdInfo.SmallImageList = this.imageListLvHeight;
            this.lvThresholdInfo.TabIndex = 0;
            this.lvThresholdInfo.UseCompatibleStateImageBehavior = false;
            this.lvThresholdInfo.View = System.Windows.Forms.View.Details;
            this.lvThresholdInfo.SelectedIndexChanged += new System.EventHandler(this.lvThresholdInfo_SelectedIndexChanged);
            this.lvThresholdInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvThresholdInfo_KeyDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "采集对象";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "性能指标名";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 230;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "告警趋势";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader3.Width = 150;
            // 
            // imageListLvHeight
            // 
            this.imageListLvHeight.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListLvHeight.ImageSize = new System.Drawing.Size(1, 16);
            this.imageListLvHeight.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panelRight);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(222, 41);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(554, 522);
            this.panel2.TabIndex = 9;
            // 
            // bmThreshould
            // 
            this.bmThreshould.AllowCustomization = false;
            this.bmThreshould.AllowQuickCustomization = false;
            this.bmThreshould.AllowShowToolbarsPopup = false;
            this.bmThreshould.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.bmThreshould.DockControls.Add(this.barDockControlTop);
            this.bmThreshould.DockControls.Add(this.barDockControlBottom);
            this.bmThreshould.DockControls.Add(this.barDockControlLeft);
            this.bmThreshould.DockControls.Add(this.barDockControlRight);
            this.bmThreshould.Form = this;
            this.bmThreshould.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnAdd,
            this.barBtnModify,
            this.barBtnDel,
            this.barBtnRefresh,
            this.barBtnExit,
            this.barBtnIn,
            this.barBtnOut,
            this.barLbtnDataConfig});
            this.bmThreshould.LargeImages = this.imageList1;
            this.bmThreshould.MaxItemId = 11;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnModify),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnIn, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnOut),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRefresh, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barLbtnDataConfig, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExit, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Main";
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
            // barBtnIn
            // 
            this.barBtnIn.Caption = "导入";
            this.barBtnIn.Enabled = false;
            this.barBtnIn.Id = 5;
            this.barBtnIn.LargeImageIndex = 5;
            this.barBtnIn.Name = "barBtnIn";
            this.barBtnIn.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            this.barBtnIn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnIn_ItemClick);
            // 
            // barBtnOut
            // 
            this.barBtnOut.Caption = "导出";
            this.barBtnOut.Enabled = false;
            this.barBtnOut.Id = 6;
            this.barBtnOut.LargeImageIndex = 5;
            this.barBtnOut.Name = "barBtnOut";
            this.barBtnOut.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            this.barBtnOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnOut_ItemClick);
            // 
            // barBtnRefresh
            // 
            this.barBtnRefresh.Caption = "刷新";
            this.barBtnRefresh.Id = 3;
            this.barBtnRefresh.LargeImageIndex = 3;
            this.barBtnRefresh.Name = "barBtnRefresh";
            this.barBtnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRefresh_ItemClick);
            // 
            // barLbtnDataConfig
            // 
            this.barLbtnDataConfig.Caption = "日期设置";
            this.barLbtnDataConfig.Id = 10;
            this.barLbtnDataConfig.LargeImageIndex = 1;
            this.barLbtnDataConfig.Name = "barLbtnDataConfig";
            this.barLbtnDataConfig.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLbtnDataConfig_ItemClick);
            // 
            // barBtnExit
            // 
            this.barBtnExit.Caption = "退出";
            this.barBtnExit.Id = 4;
            this.barBtnExit.LargeImageIndex = 6;
            this.barBtnExit.Name = "barBtnExit";
            this.barBtnExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnExit_ItemClick);
            // 
            // Threshold
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(776, 563);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Threshold";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "性能门限管理";
            this.Load += new System.EventHandler(this.Threshold_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tbPgObj.ResumeLayout(false);
            this.tbPgRes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelRight)).EndInit();
            this.panelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTrend.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbParamName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbObj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GBInformation)).EndInit();
            this.GBInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bmThreshould)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubles every single quote so the value stays inside a quoted SQL literal: O'Neil
            // becomes O''Neil. Null passes through as null, which string concatenation then turns
            // into nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 校验数值，非法或为空时返回null
        /// </summary>
        private static string SqlNumber(string value)
        {
            double number;
            // Accepts only text that parses under the invariant culture with NumberStyles.Float,
            // so a dot decimal or exponent works but a thousands or comma separator such as 1,5
            // does not; NaN and Infinity parse but are refused by the two checks after TryParse.
            if (value != null
                && double.TryParse(value.Trim(), System.Globalization.NumberStyles.Float,
                    System.Globalization.CultureInfo.InvariantCulture, out number)
                && !double.IsNaN(number) && !double.IsInfinity(number))
            {
                // Returns the trimmed original text rather than a reformatted number, so " 12.5 "
                // is emitted as 12.5 and 1e3 stays 1e3 in the SQL.
                return value.Trim();
            }
            // Everything else, including null, empty, abc or 1,5, becomes the SQL keyword null;
            // callers concatenate the result without quotes, so both forms fit straight into a
            // VALUES list.
            return "null";
        }

        /// <summary>
        /// 判断门限是否已设置
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns></returns>
        private bool HasThreshold(string objectId)
        {
            // Counts fixed-threshold rows for this object across every type and parameter; the
            // single cell of the result is compared as text with "0", so any non-zero count
            // returns true.
            string sql = "select count(*) from perf_conf_threshold where obj_id='" + SqlEscape(objectId) + "'";
            DataTable dt = oraAgent.ExeQuery(sql);
            if (dt.Rows[0][0].ToString() != "0")
            {
                return true;
            }
            return false;
        }

        private void Threshold_Load(object sender, System.EventArgs e)
        {
            // Applies the shared application icon to the form once it loads.
            ObvarelCommonSupport.ClsCommonFun.InitIcon(this);
        }

        /// <summary>
        /// Deletes the selected list rows. On the object tab each row removes both its fixed and
        /// dynamic records and is logged; on the type tab the whole selection goes to the model and
        /// the list is reloaded from the tree.
        /// </summary>
        private void DeletePerfInfo()
        {
            // Nothing selected: warn and stop before any confirmation dialog or database work.
            if (lvThresholdInfo.SelectedItems.Count <= 0)
            {
                ObvarelCommonSupport.ObvarelMessageBox.Show("请先选择要删除的门限任务！",
                    "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            DialogResult myDialogResult = ObvarelCommonSupport.ObvarelMessageBox.Show(
                "确定要删除选定的门限任务吗？", "提示信息", MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question);
            // OKCancel can return only these two results here, so Cancel leaves and the next test
            // always passes.
            if (myDialogResult == DialogResult.Cancel) return;

            if (myDialogResult == DialogResult.OK)
            {
                // Object tab: list tags are PerfThresholdInfo, so deletes are keyed by object id
                // and parameter name, covering every resid stored for that pair.
                if (tabControl1.SelectedTabPage == tbPgObj)//按对象设置
                {
                    //删除选择的门限信息
                    ArrayList delIndex = new ArrayList();
                    PerfThresholdInfo pti = null;
                    for (int i = 0; i < lvThresholdInfo.SelectedItems.Count; i++)
                    {
                        // Both the fixed row and the dynamic row for the same object and parameter
                        // are deleted, so a parameter that had only a dynamic setting still counts
                        // as deleted.
                        pti = (PerfThresholdInfo)lvThresholdInfo.SelectedItems[i].Tag;
                        string strSQL = "delete from perf_conf_threshold where obj_id = '"
                            + SqlEscape(pti.ObjectID) + "' AND para_name = '" + SqlEscape(pti.ParaEnName) + "'";
                        int staticRowsDeleted = oraAgent.ExeNonQuery(strSQL);
                        string strSQL1 = "delete from PERF_CONF_ACTIVE_THRESHOLD where obj_id = '"
                            + SqlEscape(pti.ObjectID) + "' AND para_name = '" + SqlEscape(pti.ParaEnName) + "'";
                        int activeRowsDeleted = oraAgent.ExeNonQuery(strSQL1);
                        // Success means at least one row went from either table; the log entry
                        // ends with "1" on success and "0" when both deletes touched nothing, and
                        // only successful rows are queued for removal from the list.
                        if ((staticRowsDeleted + activeRowsDeleted) > 0)
                        {
                            ObvarelCommonSupport.ClsCommonFun.AddOperationLog(
                                ObvarelCommonSupport.ClsCommonVar.GlobalCurrentUser,
                                "3", "对象性能门限管理", "删除" + pti.ObjectName + "的性能门限值", "1");
                            if (treeViewObj.SelectedNode.Parent == null && pti.TendUpName != "")
                            {
                                ChangeNodeForeColor(pti.ObjectID);
                            }
                            // Positions are recorded now and items removed only after the loop,
                            // because removing inside it would shift SelectedItems while it is
                            // being indexed.
                            delIndex.Add(lvThresholdInfo.SelectedItems[i].Index);
                            //对象信息全部删除完毕后，颜色设置为黑色
                            if (lvThresholdInfo.Items.Count == 0)
                                treeViewObj.SelectedNode.ForeColor = Color.Black;
                        }
                        else
                        {
                            ObvarelCommonSupport.ClsCommonFun.AddOperationLog(
                                ObvarelCommonSupport.ClsCommonVar.GlobalCurrentUser,
                                "3", "对象性能门限管理", "删除对象的性能门限值", "0");
                        }
                    }
                    Clear();
                    // Indexes were collected in ascending order, and each earlier removal shifts
                    // later items down by one, hence the minus i: with items 2 and 5 selected,
                    // item 2 goes first and then item 4, which is the original item 5.
                    for (int i = 0; i < delIndex.Count; i++)
                    {
                        if (i == 0)
                            lvThresholdInfo.Items[Convert.ToInt32(delIndex[i])].Remove();
                        else
                            lvThresholdInfo.Items[Convert.ToInt32(delIndex[i]) - i].Remove();
                    }
                    // Keeps a row selected so the detail panel shows something; when the list is
                    // empty the tree node goes back to black, meaning no thresholds remain.
                    if (lvThresholdInfo.Items.Count > 0)
                        lvThresholdInfo.Items[0].Selected = true;
                    else
                        treeViewObj.SelectedNode.ForeColor = Color.Black;
                }
                else
                {
                    // 按资源类型设置
                    PerfThreshold[] deleItems = new PerfThreshold[lvThresholdInfo.SelectedItems.Count];
                    // Type tab: tags are PerfThreshold, built either by the model or by
                    // ShowObjTypeActivePerfThresholList.
                    for (int i = 0; i < lvThresholdInfo.SelectedItems.Count; i++)
                    {
                        deleItems[i] = lvThresholdInfo.SelectedItems[i].Tag as PerfThreshold;
                    }
                    this.thresholdModel.DeleteObjTypeThreshold(deleItems);
                    // The after-select handler ignores its arguments and reads
                    // treeViewRes.SelectedNode, so nulls are enough to reload the list for the
                    // current node.
                    this.treeViewRes_AfterSelect(null, null);
                    if (lvThresholdInfo.Items.Count == 0)
                        treeViewRes.SelectedNode.ForeColor = Color.Black;

                    // A node without child nodes is removed from the type tree after its
                    // thresholds are deleted.
                    if (treeViewRes.SelectedNode.Nodes.Count <= 0)
                    {
                        treeViewRes.SelectedNode.Remove();
                    }
                }
            }
        }
        
        /// <summary>
        /// 改变treeview节点颜色
        /// </summary>
        /// <param name="objectId"></param>
        private void  ChangeNodeForeColor(string objectId)
        {
            // Works on the children of the selected object node: the child whose id matches is
            // turned black once HasThreshold finds no fixed rows left for it. Root nodes return at
            // once.
            if (treeViewObj.SelectedNode.Parent == null)
            {
                return;
            }
            foreach (TreeNode tn in treeViewObj.SelectedNode.Nodes)
            {
                if (((ObjectNode)tn.Tag).ObjectId == objectId)
                {
                    //判断该对象是否还存在门限，若没有则颜色变黑
                    if (HasThreshold(objectId) == false)
                    {
                        tn.ForeColor = Color.Black;
                    }
                }
            }
        }

        /// <summary>
        /// Blanks the eight read-only detail boxes; the list and the two dynamic-threshold radio
        /// buttons are left as they are.
        /// </summary>
        private void Clear()
        {
            tbSort.Text = "";
            tbObj.Text = "";
            tbParamName.Text = "";
            tbTrend.Text = "";
            tbValue1.Text ="";
            tbValue2.Text = "";
            tbValue3.Text = "";
            tbValue4.Text = "";
        }

        private string GetTendupName(string tend_up_id)
        {
            // Maps the stored trend flag to display text: "0" means a smaller value is more
            // severe, "1" a larger value; any other value, including empty, gives empty text.
            if (tend_up_id == "0")
                return "值越小告警越严重";
            else if (tend_up_id == "1")
                return "值越大告警越严重";
            else
                return "";
        }

        private string GetPhyenfield(string resid)
        {
            // Looks up the key column of a resource type; returns the first matching
            // physicalenfield, or "" when the dictionary has no key row for that resid.
            string sql = string.Format("SELECT physicalenfield FROM dic_resdictionary WHERE resid='{0}' AND iskey='Y'", SqlEscape(resid));
            DataTable dt = oraAgent.ExeQuery(sql);
            if (dt.Rows.Count > 0)
                return dt.Rows[0]["physicalenfield"].ToString();
            return "";
        }

        private void BindListview(int rownum, PerfThresholdInfo perfInfo)
        {
            // The item already carries the object name as its first column; this appends parameter
            // name and trend as columns two and three, matching the three headers, and keeps the
            // full record in Tag for later selection and deletion.
            lvThresholdInfo.Items[rownum].SubItems.Add(perfInfo.ParaChName);
            lvThresholdInfo.Items[rownum].SubItems.Add(perfInfo.TendUpName);

            lvThresholdInfo.Items[rownum].Tag = perfInfo;
        }

        private void treeViewObj_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Blanks the detail boxes on every mouse press, before deciding whether a node was
            // hit.
            Clear();
            // Only a non-right click on a node loads thresholds; a right click or a click on empty
            // space forgets the last node instead.
            if (e.Button != MouseButtons.Right && treeViewObj.GetNodeAt(e.X, e.Y) != null)
            {
                //获取对应treenode
                if (tn == null)
                    tn = new TreeNode();
                tn = treeViewObj.GetNodeAt(e.X, e.Y);
                ObjectNode selectedInfo = (ObjectNode)tn.Tag;
                // A root node stands for a whole object type, so its resid is queried with an
                // empty object id, which lists every object of that type that has thresholds.
                if (tn.Parent == null)
                {
                    GetThreshold(selectedInfo.Resid, "", tn);
                    GetActiveThreshold(selectedInfo.Resid, "");

                }
                else if (tn.Parent != null && tn.Nodes.Count != 0)
                {
                    Hashtable htPerfChild = new Hashtable();
                    // A single child may be the placeholder that lazy expansion uses, so the
                    // children are cleared and reloaded before being read.
                    if (tn.Nodes.Count < 2)
                    {
                        tn.Nodes.Clear();
                        this.commonClass.GetLastLevelNode(tn);
                    }
                    //获取父节点的id和resid，添加到hashtable中
                    htPerfChild.Add(selectedInfo.ObjectId, selectedInfo.Resid);

                    // Children are added only when more than one exists after the reload;
                    // otherwise only the clicked node itself is queried.
                    if (tn.Nodes.Count > 1)
                    {
                        for (int i = 0; i < tn.Nodes.Count; i++)
                        {
                            selectedInfo = (ObjectNode)tn.Nodes[i].Tag;
                            string resid = selectedInfo.Resid;
                            string objId = selectedInfo.ObjectId;
                            // Hashtable.Add throws on a duplicate key, so an object id already
                            // present, such as the parent's own, is skipped.
                            if (!htPerfChild.ContainsKey(objId))
                                htPerfChild.Add(objId, resid);
                        }

                    }
                    
                    // Order matters: GetChildThreshold clears the list and adds fixed rows, then
                    // GetChildActiveThreshold appends dynamic rows that have no fixed counterpart.
                    GetChildThreshold(htPerfChild, tn);
                    GetChildActiveThreshold(htPerfChild, tn);

                }
                else
                {
                    // A leaf, or an inner node with no children, is queried for its own object id
                    // only.
                    GetThreshold(selectedInfo.Resid, selectedInfo.ObjectId, tn);
                    GetActiveThreshold(selectedInfo.Resid, selectedInfo.ObjectId);
                    
                }
            }
            else
            {
                tn = null;
            }
        }

        /// <summary>
        /// Public reload used after other forms change data. On the object tab it repeats the
        /// mouse-down logic for the currently selected node; on the type tab it rebuilds through
        /// refresh and reassigns the remembered node.
        /// </summary>
        public void FlushTree()
        {
            TreeNode tmpNode = null;
            if (tabControl1.SelectedTabPage == tbPgObj)//按对象设置
            {
                if(treeViewObj.SelectedNode != null)
                {
                    Clear();
                    tmpNode = treeViewObj.SelectedNode;

                    ObjectNode selectedInfo = (ObjectNode)tmpNode.Tag;
                    if (tmpNode.Parent == null)
                    {
                        GetThreshold(selectedInfo.Resid, "", tmpNode);
                        GetActiveThreshold(selectedInfo.Resid, "");

                    }
                    else if (tmpNode.Parent != null && tmpNode.Nodes.Count != 0)
                    {
                        Hashtable htPerfChild = new Hashtable();
                        if (tmpNode.Nodes.Count < 2)
                        {
                            tmpNode.Nodes.Clear();
                            this.commonClass.GetLastLevelNode(tmpNode);
                        }
                        //获取父节点的id和resid，添加到hashtable中
                        htPerfChild.Add(selectedInfo.ObjectId, selectedInfo.Resid);

                        if (tmpNode.Nodes.Count > 1)
                        {
                            for (int i = 0; i < tmpNode.Nodes.Count; i++)
                            {
                                selectedInfo = (ObjectNode)tmpNode.Nodes[i].Tag;
                                string resid = selectedInfo.Resid;
                                string objId = selectedInfo.ObjectId;
                                if (!htPerfChild.ContainsKey(objId))
                                    htPerfChild.Add(objId, resid);
                            }

                        }

                        GetChildThreshold(htPerfChild, tmpNode);
                        GetChildActiveThreshold(htPerfChild, tmpNode);

                    }
                    else
                    {
                        GetThreshold(selectedInfo.Resid, selectedInfo.ObjectId, tmpNode);
                        GetActiveThreshold(selectedInfo.Resid, selectedInfo.ObjectId);

                    }
                } else
                    tmpNode = null;
            }
            else if (tabControl1.SelectedTabPage == tbPgRes)//按类型设置
            {
                if (treeViewRes.SelectedNode != null)
                {
                    tmpNode = treeViewRes.SelectedNode;

                    // refresh clears treeViewRes and switches to the first tab, so the node
                    // reassigned afterwards belongs to the cleared tree.
                    refresh();

                    treeViewRes.SelectedNode = tmpNode;
                }
            }
            
        }
        /// <summary>
        /// Resets the form: empty detail boxes, first tab, empty type tree and list, rebuilt object
        /// tree and no remembered node.
        /// </summary>
        private void refresh()
        {
            try
            {
                Clear();
                // Switching to the first tab raises SelectedPageChanged when the tab actually
                // changes, which also resets the list column header.
                tabControl1.SelectedTabPageIndex = 0;

                // Clearing the type tree makes tabControl1_SelectedIndexChanged rebuild it the
                // next time the type tab is opened.
                treeViewRes.Nodes.Clear();

                lvThresholdInfo.Items.Clear();
                commonClass.InitTreeview(treeViewObj);
                tn = null;
            }
            catch (Exception e) 
            {
                // Any failure during the reset is written to the console and otherwise ignored.
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// 显示所有性能门限指标
        /// </summary>
        /// <param name="_resid"></param>
        /// <param name="_objecId"></param>
        /// <param name="tn"></param>
        private void GetThreshold(string _resid, string _objecId, TreeNode tn)
        {
            lvThresholdInfo.Items.Clear();
            DataTable dt = null;
            string sql = "";
            string objpath = "";
            string objname = "";
            // Joins fixed thresholds to the performance dictionary on resid and parameter name,
            // limited to int and num parameters, and ordered by object id so rows of one object
            // stay together.
            sql = "SELECT a.resid,a.obj_id,a.para_name,b.chfield,b.perfdimension,a.value1,a.value2,";
            sql += "a.value3,a.value4,a.tend_up from perf_conf_threshold a,dic_resperfindex b WHERE";
            sql += " a.resid='" + SqlEscape(_resid) + "' and b.resid='" + SqlEscape(_resid) + "' and b.enfield=a.para_name";
            sql += " and b.datatype in ('int','num')";   //门限显示只涉及到数值型
            if (_objecId != "")
                sql += " and a.obj_id = '" + SqlEscape(_objecId) + "'";//添加门限对象id
            else
                sql += " and a.obj_id is not null";//不显示对象门限id为空的

            sql += " order by a.obj_id";
            dt = Pub._DBAgent.ExeQuery(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ObjectNode selectedInfo = (ObjectNode)tn.Tag;
                if (tn.Parent != null && tn.Nodes.Count == 0)
                {
                    // For a leaf under a parent the displayed name is prefixed with the parent's
                    // text: a parent "A" and object name "B" give "A\B". objpath is never reset
                    // inside the loop, but the test gives the same answer for every row.
                    objpath = tn.Parent.Text + "\\";
                }
                PerfThresholdInfo perfInfo = new PerfThresholdInfo();
                perfInfo.ObjectID = dt.Rows[i]["obj_id"].ToString();
                objname = ObvarelCommonSupport.ShareData.Instance.GetObjNameById(perfInfo.ObjectID);
                perfInfo.ObjectName = objpath + objname;
                perfInfo.ParaEnName = dt.Rows[i]["para_name"].ToString();
                // The parameter caption combines the dictionary name and its unit, for example a
                // name with dimension "%" becomes name(%).
                perfInfo.ParaChName = dt.Rows[i]["chfield"].ToString()
                    + "(" + dt.Rows[i]["perfdimension"].ToString() + ")";
                perfInfo.Resid = dt.Rows[i]["resid"].ToString();
                perfInfo.TendupId = dt.Rows[i]["tend_up"].ToString();
                perfInfo.TendUpName = GetTendupName(perfInfo.TendupId);
                perfInfo.Value1 = dt.Rows[i]["value1"].ToString();
                perfInfo.Value2 = dt.Rows[i]["value2"].ToString();
                perfInfo.Value3 = dt.Rows[i]["value3"].ToString();
                perfInfo.Value4 = dt.Rows[i]["value4"].ToString();
                lvThresholdInfo.Items.Add(perfInfo.ObjectName);
                BindListview(lvThresholdInfo.Items.Count - 1, perfInfo);
            }
            // Selecting the first row raises SelectedIndexChanged, which fills the detail boxes.
            if (lvThresholdInfo.Items.Count > 0)
            {
                lvThresholdInfo.Items[0].Selected = true;
            }

        }

        /// <summary>
        /// Clears the list, then adds fixed thresholds for each object id in the table, each
        /// queried with its own resid so children of another type are found too.
        /// </summary>
        private void GetChildThreshold(Hashtable perfChildInfo, TreeNode tn)
        {
            lvThresholdInfo.Items.Clear();
            // Hashtable key order is not defined, so the groups of rows for the node and its
            // children can appear in any order.
            foreach (string objid in perfChildInfo.Keys)
            {
                string ObjId = objid;
                string Resid = perfChildInfo[objid].ToString();
                DataTable dt = null;
                string sql = "";
                string objpath = "";
                string objname = "";
                sql = "SELECT a.resid,a.obj_id,a.para_name,b.chfield,b.perfdimension,a.value1,a.value2,";
                sql += "a.value3,a.value4,a.tend_up from perf_conf_threshold a,dic_resperfindex b WHERE";
                sql += " a.resid='" + SqlEscape(Resid) + "' and b.resid='" + SqlEscape(Resid) + "' and b.enfield=a.para_name";
                sql += " and b.datatype in ('int','num')";   //门限显示只涉及到数值型
                if (ObjId != "")
                    sql += " and a.obj_id = '" + SqlEscape(ObjId) + "'";//添加门限对象id
                else
                    sql += " and a.obj_id is not null";//不显示对象门限id为空的

                sql += " order by a.obj_id";
                dt = Pub._DBAgent.ExeQuery(sql);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ObjectNode selectedInfo = (ObjectNode)tn.Tag;
                    // Rows of an object whose type differs from the clicked node's type get the
                    // clicked node's text as a path prefix.
                    if (selectedInfo.Resid != Resid)
                    {
                        objpath = tn.Text + "\\";
                    }
                    PerfThresholdInfo perfInfo = new PerfThresholdInfo();
                    perfInfo.ObjectID = dt.Rows[i]["obj_id"].ToString();
                    objname = ObvarelCommonSupport.ShareData.Instance.GetObjNameById(perfInfo.ObjectID);
                    perfInfo.ObjectName = objpath + objname;
                    perfInfo.ParaEnName = dt.Rows[i]["para_name"].ToString();
                    perfInfo.ParaChName = dt.Rows[i]["chfield"].ToString()
                        + "(" + dt.Rows[i]["perfdimension"].ToString() + ")";
                    perfInfo.Resid = dt.Rows[i]["resid"].ToString();
                    perfInfo.TendupId = dt.Rows[i]["tend_up"].ToString();
                    perfInfo.TendUpName = GetTendupName(perfInfo.TendupId);
                    perfInfo.Value1 = dt.Rows[i]["value1"].ToString();
                    perfInfo.Value2 = dt.Rows[i]["value2"].ToString();
                    perfInfo.Value3 = dt.Rows[i]["value3"].ToString();
                    perfInfo.Value4 = dt.Rows[i]["value4"].ToString();
                    lvThresholdInfo.Items.Add(perfInfo.ObjectName);
                    BindListview(lvThresholdInfo.Items.Count - 1, perfInfo);
                }
                if (lvThresholdInfo.Items.Count > 0)
                {
                    lvThresholdInfo.Items[0].Selected = true;
                }
            }
        }
        
        /// <summary>
        /// Appends, without clearing, the dynamic thresholds of each object id in the table; it is
        /// meant to run after GetChildThreshold.
        /// </summary>
        private void GetChildActiveThreshold(Hashtable perfChildInfo, TreeNode tn)
        {
            foreach (string objid in perfChildInfo.Keys)
            {
                string ObjId = objid;
                string Resid = perfChildInfo[objid].ToString();
                DataTable dt = null;
                string sql = "";
                string objpath = "";
                string objname = "";
                sql = "SELECT a.resid,a.obj_id,a.para_name,b.chfield,b.perfdimension from perf_conf_active_threshold a,dic_resperfindex b WHERE";
                sql += " a.resid='" + SqlEscape(Resid) + "' and b.resid='" + SqlEscape(Resid) + "' and b.enfield=a.para_name";
                sql += " and b.datatype in ('int','num')";   //门限显示只涉及到数值型
                if (ObjId != "")
                    sql += " and a.obj_id = '" + SqlEscape(ObjId) + "'";//添加门限对象id
                else
                    sql += " and a.obj_id is not null";//不显示对象门限id为空的

                sql += " order by a.obj_id";
                dt = Pub._DBAgent.ExeQuery(sql);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ObjectNode selectedInfo = (ObjectNode)tn.Tag;
                    if (selectedInfo.Resid != Resid)
                    {
                        objpath = tn.Text + "\\";
                    }
                    PerfThresholdInfo perfInfo = new PerfThresholdInfo();
                    perfInfo.ObjectID = dt.Rows[i]["obj_id"].ToString();
                    objname = ObvarelCommonSupport.ShareData.Instance.GetObjNameById(perfInfo.ObjectID);
                    perfInfo.ObjectName = objpath + objname;
                    perfInfo.ParaEnName = dt.Rows[i]["para_name"].ToString();
                    perfInfo.ParaChName = dt.Rows[i]["chfield"].ToString()
                        + "(" + dt.Rows[i]["perfdimension"].ToString() + ")";
                    perfInfo.Resid = dt.Rows[i]["resid"].ToString();
                    // A dynamic row is skipped when a fixed row exists for the same resid, object
                    // and parameter, so each pair is listed once, with the fixed record taking
                    // precedence. Rows with an empty key field are not checked and always listed.
                    if (perfInfo.ObjectID != "" && perfInfo.ParaEnName != "" && perfInfo.Resid != "")
                    {
                        string str = "select count(*) from PERF_CONF_THRESHOLD t where t.resid='" + SqlEscape(perfInfo.Resid)
                            + "' and t.obj_id='" + SqlEscape(perfInfo.ObjectID) + "' and t.para_name='" + SqlEscape(perfInfo.ParaEnName) + "'";
                        if (oraAgent.ExeQuery(str).Rows[0][0].ToString() != "0")
                            continue;

                    }
                    lvThresholdInfo.Items.Add(perfInfo.ObjectName);
                    BindListview(lvThresholdInfo.Items.Count - 1, perfInfo);
                }
                if (lvThresholdInfo.Items.Count > 0)
                {
                    lvThresholdInfo.Items[0].Selected = true;
                }
            }
        }
        
        /// <summary>
        /// Appends dynamic thresholds for one type, either all objects (empty objid) or one object;
        /// rows that already have a fixed threshold are skipped, as in GetChildActiveThreshold.
        /// </summary>
        private void GetActiveThreshold(string resid, string objid)
        {
            string sql = null;
            string objpath = "";
            string objname = "";
            if (objid == "")
            {
                sql = "select distinct t.resid,t.obj_id,t.para_name,b.chfield,b.perfdimension,null,null,null,null,null " +
                "from perf_conf_active_threshold t,dic_resperfindex b where t.para_name=b.enfield and t.resid=b.resid and t.obj_id is not null and t.resid='"
                + SqlEscape(resid) + "' order by t.obj_id";
            }
            else
            {
                sql = "select distinct t.resid,t.obj_id,t.para_name,b.chfield,b.perfdimension,null,null,null,null,null " +
                    "from perf_conf_active_threshold t,dic_resperfindex b where t.para_name=b.enfield and t.resid=b.resid and t.obj_id='"
                    + SqlEscape(objid) + "' and t.resid='" + SqlEscape(resid) + "' order by t.obj_id";
            }
            DataTable dt = oraAgent.ExeQuery(sql);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                TreeNode selectedInfo = treeViewObj.SelectedNode;
                if (selectedInfo != null)
                {
                    // Unlike GetThreshold, the path prefix here depends on
                    // treeViewObj.SelectedNode and is used only when that node has a grandparent.
                    if (treeViewObj.SelectedNode.Parent != null && treeViewObj.SelectedNode.Parent.Parent != null)
                        objpath = treeViewObj.SelectedNode.Parent.Text + "\\";
                }
                PerfThresholdInfo perfInfo = new PerfThresholdInfo();
                perfInfo.ObjectID = dt.Rows[i]["obj_id"].ToString();
                objname = ObvarelCommonSupport.ShareData.Instance.GetObjNameById(perfInfo.ObjectID);
                perfInfo.ObjectName = objpath + objname;
                perfInfo.ParaEnName = dt.Rows[i]["para_name"].ToString();
                perfInfo.ParaChName = dt.Rows[i]["chfield"].ToString()
                    + "(" + dt.Rows[i]["perfdimension"].ToString() + ")";
                perfInfo.Resid = dt.Rows[i]["resid"].ToString();
                // The query selects five literal nulls as placeholders and they are read back
                // through the column name "null" for the trend and the four values, none of which
                // the dynamic table stores.
                perfInfo.TendupId = dt.Rows[i]["null"].ToString();
                perfInfo.TendUpName = GetTendupName(perfInfo.TendupId);
                perfInfo.Value1 = dt.Rows[i]["null"].ToString();
                perfInfo.Value2 = dt.Rows[i]["null"].ToString();
                perfInfo.Value3 = dt.Rows[i]["null"].ToString();
                perfInfo.Value4 = dt.Rows[i]["null"].ToString();
                if (perfInfo.ObjectID != "" && perfInfo.ParaEnName != "" && perfInfo.Resid != "")
                {
                    string str = "select count(*) from PERF_CONF_THRESHOLD t where t.resid='" + SqlEscape(perfInfo.Resid)
                        + "' and t.obj_id='" + SqlEscape(perfInfo.ObjectID) + "' and t.para_name='" + SqlEscape(perfInfo.ParaEnName) + "'";
                    if (oraAgent.ExeQuery(str).Rows[0][0].ToString() != "0")
                        continue;
                }
                lvThresholdInfo.Items.Add(perfInfo.ObjectName);
                BindListview(lvThresholdInfo.Items.Count - 1, perfInfo);
            }
            if (lvThresholdInfo.Items.Count > 0)
            {
                lvThresholdInfo.Items[0].Selected = true;
            }
        }

        private void lvThresholdInfo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lvThresholdInfo.SelectedItems.Count > 0)
            {
                // Both radio buttons are cleared first so that exactly one is set again by the
                // dynamic-threshold lookup below.
                rbtHave.Checked = rbtNo.Checked = false;
                //按对象查看性能门限
                if (tabControl1.SelectedTabPage == tbPgObj)
                {
                    PerfThresholdInfo perfInfo = (PerfThresholdInfo)lvThresholdInfo.SelectedItems[0].Tag;

                    // The type caption comes from the shared resource relation table, matched on
                    // noderesid; when no row matches, tbSort keeps the blank left by earlier
                    // clears.
                    DataRow[] drs = ObvarelCommonSupport.ShareData.Instance.DtDicResRelation.Select
                        ("noderesid='" + perfInfo.Resid + "'");
                    if (drs.Length > 0)
                        tbSort.Text = drs[0]["nodelabel"].ToString();
                    tbObj.Text = perfInfo.ObjectName;
                    tbParamName.Text = perfInfo.ParaChName;
                    tbTrend.Text = perfInfo.TendUpName;
                    // Values are shown blank when the stored text is "null" in any letter case, as
                    // written by import and by SqlNumber.
                    tbValue1.Text = perfInfo.Value1.ToLower().Equals("null") ? "" : perfInfo.Value1;
                    tbValue2.Text = perfInfo.Value2.ToLower().Equals("null") ? "" : perfInfo.Value2;
                    tbValue3.Text = perfInfo.Value3.ToLower().Equals("null") ? "" : perfInfo.Value3;
                    tbValue4.Text = perfInfo.Value4.ToLower().Equals("null") ? "" : perfInfo.Value4;
                    if (perfInfo == null) return;
                    // A dynamic setting exists when perf_conf_active_threshold has a row for this
                    // object and parameter; the answer drives the two read-only radio buttons and,
                    // later, the insert or update mode of the setting dialog.
                    string sql = "select * from perf_conf_active_threshold where obj_id ='" + SqlEscape(perfInfo.ObjectID)
                        + "' AND para_name = '" + SqlEscape(perfInfo.ParaEnName) + "'";
                    DataTable dt = oraAgent.ExeQuery(sql);
                    if (dt.Rows.Count > 0)
                    {
                        rbtHave.Checked = true;
                    }
                    else
                    {
                        rbtNo.Checked = true;
                    }
                }//按资源类型展示性能门限
                else if (tabControl1.SelectedTabPage == tbPgRes)
                {
                    if (lvThresholdInfo.SelectedItems != null && lvThresholdInfo.SelectedItems[0].Tag != null)
                    {
                        PerfThreshold pt = (PerfThreshold)lvThresholdInfo.SelectedItems[0].Tag;
                        ShowObjTypePerfThreshold(pt);
                        // Type-level dynamic settings are the rows with no object id for this
                        // resid and parameter.
                        string sql = "select * from perf_conf_active_threshold where obj_id is null AND para_name = '" + SqlEscape(pt.ParaName)
                            + "' and resid='" + SqlEscape(pt.Resid) + "'";
                        DataTable dt = oraAgent.ExeQuery(sql);
                        if (dt.Rows.Count > 0)
                        {
                            rbtHave.Checked = true;
                        }
                        else
                        {
                            rbtNo.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search for the node whose object id is given. A match is coloured blue and
        /// selected, its parent and grandparent expanded, and every sibling with fixed thresholds
        /// coloured blue. Nodes with a null Tag, the lazy-load placeholders, are neither tested nor
        /// searched.
        /// </summary>
        private void GetSameIdNode(TreeNode treeNode, string id)
        {
            foreach (TreeNode tn in treeNode.Nodes)
            {
                if (tn.Tag != null)
                {
                    ObjectNode tInfo = (ObjectNode)tn.Tag;
                    if (tInfo.ObjectId == id)
                    {
                        tn.ForeColor = Color.Blue;
                        treeViewObj.SelectedNode = tn;
                        if (tn.Parent != null)
                        {
                            tn.Parent.Expand();
                            if (tn.Parent.Parent != null)
                                tn.Parent.Parent.Expand();
                            foreach (TreeNode ctn in tn.Parent.Nodes)
                            {
                                if (HasThreshold(((ObjectNode)ctn.Tag).ObjectId) == true)
                                    ctn.ForeColor = Color.Blue;
                            }
                        }
                        // return ends only this level; callers keep scanning their remaining
                        // siblings, so a later match elsewhere in the tree would take the
                        // selection.
                        return;
                    }
                    GetSameIdNode(tn, id);
                }
            }
        }

        private void treeViewObj_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // A single child with a null Tag marks a node that has not been loaded yet; it is
            // replaced by real children, collection objects under a root and last-level objects
            // below that.
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                e.Node.Nodes.Clear();
                if (e.Node.Parent == null)
                {
                    //只有在选中树的根结点时，才能按网元树结点展开
                    this.commonClass.GetCollectionObj(e.Node);
                }
                else
                {
                    this.commonClass.GetLastLevelNode(e.Node);
                }
            }
        }

        private void treeViewRes_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Only root type nodes are lazy-loaded here; their children are the performance
            // parameters of that type.
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null && e.Node.Parent == null)
            {
                e.Node.Nodes.Clear();
                this.commonClass.GetNodeResPerfIndex(e.Node);
            }
        }

        /// <summary>
        /// Runs on every page change: blanks details and list, renames the first column for the new
        /// tab and enables import/export only on the type tab.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.Clear();
            lvThresholdInfo.Items.Clear();
            if (tabControl1.SelectedTabPage == tbPgObj)//按对象设置
            {
                lvThresholdInfo.Columns[0].Text = "采集对象";
                barBtnIn.Enabled = false;
                barBtnOut.Enabled = false;
            }
            else if (tabControl1.SelectedTabPage == tbPgRes)//按类型设置
            {
                // The type tree is built only on the first visit and after refresh has cleared it.
                if (this.treeViewRes.Nodes.Count == 0)
                {
                    commonClass.InitObjTypeTree(treeViewRes);
                }
                lvThresholdInfo.Columns[0].Text = "采集对象类型";
                barBtnIn.Enabled = true;
                barBtnOut.Enabled = true;
            }
        }
        /// <summary>
        /// Reads the tree's own selection, which is why other methods call it with null arguments
        /// to reload. A root lists every type-level threshold of the resid; a child lists just its
        /// parameter; fixed rows first, then dynamic ones are appended.
        /// </summary>
        private void treeViewRes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeViewRes.SelectedNode != null && treeViewRes.SelectedNode.Tag != null)
            {
                ObjectNode obj = (ObjectNode)treeViewRes.SelectedNode.Tag;
                if (treeViewRes.SelectedNode.Parent == null)
                {
                    this.ShowObjTypePerfThresholdList(obj.Resid);
                    this.ShowObjTypeActivePerfThresholList(obj.Resid, "");
                }
                else
                {
                    this.ShowObjTypePerfThresholdList(obj.Resid, obj.ParaEnfield);
                    this.ShowObjTypeActivePerfThresholList(obj.Resid, obj.ParaEnfield);
                }
            }
        }
        /// <summary>
        /// Clears and lists every fixed type-level threshold of the resid, one row per parameter,
        /// all with the type name in the first column.
        /// </summary>
        private void ShowObjTypePerfThresholdList(string resid)
        {
            PerfThreshold[] thresholdList = this.thresholdModel.GetObjTypePerfThreshold(resid);
            this.Clear();
            lvThresholdInfo.Items.Clear();
            string resName = CommonClass.GetResName(resid);
            for (int i = 0; i < thresholdList.Length; i++)
            {
                ListViewItem lvItem = new ListViewItem(resName);
                lvItem.SubItems.Add(thresholdList[i].ParaName_CN);
                // Trend 0 means smaller is more severe and any other value shows larger is more
                // severe; unlike GetTendupName there is no empty case.
                if (thresholdList[i].TendUp == 0)
                    lvItem.SubItems.Add("值越小告警越严重");
                else
                    lvItem.SubItems.Add("值越大告警越严重");
                lvItem.Tag = thresholdList[i];
                lvThresholdInfo.Items.Add(lvItem);
            }
        }
        /// <summary>
        /// Single-parameter form: the model returns one record or null, and null leaves the list
        /// empty.
        /// </summary>
        private void ShowObjTypePerfThresholdList(string resid, string paraName)
        {
            //性能门限设置时已做过判断，限定了界面上只显示性能指标的门限设置，数字类型的
            PerfThreshold pt = this.thresholdModel.GetObjTypePerfThreshold(resid, paraName);

            this.Clear();
            lvThresholdInfo.Items.Clear();
            if (pt != null)
            {
                string resName = CommonClass.GetResName(resid);
                ListViewItem lvItem = new ListViewItem(resName);
                lvItem.SubItems.Add(pt.ParaName_CN);
                if (pt.TendUp == 0)
                    lvItem.SubItems.Add("值越小告警越严重");
                else
                    lvItem.SubItems.Add("值越大告警越严重");
                lvItem.Tag = pt;
                lvThresholdInfo.Items.Add(lvItem);
            }
        }

        private void ShowObjTypeActivePerfThresholList(string resid, string paraName)
        {
            string strSQL = null;
            if (paraName != "")
            {
                // Dynamic type-level rows have a null obj_id; this query matches para_name against
                // physicalenfield, whereas the object-tab queries use enfield.
                strSQL = string.Format(
                    "select perf_conf_active_threshold.resid,obj_id,para_name,null,null,null,null,null,dic_resperfindex.chfield "
                    + ",perfdimension "
                    + "from perf_conf_active_threshold,dic_resperfindex where perf_conf_active_threshold.resid =dic_resperfindex.resid and perf_conf_active_threshold.para_name =dic_resperfindex.physicalenfield and perf_conf_active_threshold.resid = '{0}' and para_name = '{1}' and obj_id is null ",
                    SqlEscape(resid), SqlEscape(paraName));
            }
            else
            {
                strSQL = string.Format(
                    "select perf_conf_active_threshold.resid,obj_id,para_name,null,null,null,null,null,dic_resperfindex.chfield"
                    + ",perfdimension "
                    + "from perf_conf_active_threshold,dic_resperfindex where perf_conf_active_threshold.resid =dic_resperfindex.resid and perf_conf_active_threshold.para_name =dic_resperfindex.physicalenfield and perf_conf_active_threshold.resid = '{0}'  and obj_id is null ",
                    SqlEscape(resid));
            }
            DataTable dt = oraAgent.ExeQuery(strSQL);
            PerfThreshold[] thresholdList = new PerfThreshold[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                thresholdList[i] = new PerfThreshold();
                thresholdList[i].ObjId = dt.Rows[i]["obj_id"].ToString();
                thresholdList[i].Resid = dt.Rows[i]["resid"].ToString();
                thresholdList[i].ParaName = dt.Rows[i]["para_name"].ToString();
                thresholdList[i].ParaName_CN = dt.Rows[i]["chfield"].ToString()
                    + "(" + dt.Rows[i]["perfdimension"].ToString() + ")";
                thresholdList[i].Value1 = dt.Rows[i]["null"].ToString();
                thresholdList[i].Value2 = dt.Rows[i]["null"].ToString();
                thresholdList[i].Value3 = dt.Rows[i]["null"].ToString();
                thresholdList[i].Value4 = dt.Rows[i]["null"].ToString();
                // TendUp is set to 99, which is neither 0 nor 1, and the list's trend column is
                // left blank for these rows.
                thresholdList[i].TendUp = 99;
            }
            string resName = CommonClass.GetResName(resid);
            for (int i = 0; i < thresholdList.Length; i++)
            {
                ListViewItem lvItem = new ListViewItem(resName);
                lvItem.SubItems.Add(thresholdList[i].ParaName_CN);
                lvItem.SubItems.Add("");
                lvItem.Tag = thresholdList[i];
                // A parameter that also has a fixed type-level threshold is skipped, so it appears
                // once, from the fixed list already shown; continue skips the Add but not the item
                // creation.
                if (thresholdList[i].ParaName != "" && thresholdList[i].Resid != "")
                {
                    string str = "select count(*) from PERF_CONF_THRESHOLD t where t.resid='" + SqlEscape(thresholdList[i].Resid)
                        + "' and t.obj_id is null and t.para_name='" + SqlEscape(thresholdList[i].ParaName) + "'";
                    if (oraAgent.ExeQuery(str).Rows[0][0].ToString() != "0")
                        continue;
                }
                lvThresholdInfo.Items.Add(lvItem);

            }

        }

        /// <summary>
        /// Fills the detail boxes from a type-level record; the object box stays empty because
        /// type-level thresholds have no object.
        /// </summary>
        private void ShowObjTypePerfThreshold(PerfThreshold pt)
        {
            this.Clear();
            tbSort.Text = CommonClass.GetResName(pt.Resid);
            tbObj.Text = "";
            tbParamName.Text = pt.ParaName_CN;
            if (pt.TendUp == 0)
                tbTrend.Text = "值越小告警越严重";
            else
                tbTrend.Text = "值越大告警越严重";
            tbValue1.Text = pt.Value1;
            tbValue2.Text = pt.Value2;
            tbValue3.Text = pt.Value3;
            tbValue4.Text = pt.Value4;
        }

        /// <summary>
        /// 按类型设置中鼠标按下时选中对应节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewRes_MouseDown(object sender, MouseEventArgs e)
        {
            // The selection is set to null and then to the node under the pointer, so assigning
            // that node is a change even when it was already selected; a click on empty space
            // leaves nothing selected and empties details and list.
            treeViewRes.SelectedNode = null;
            TreeNode tn = treeViewRes.GetNodeAt(e.X, e.Y);
            treeViewRes.SelectedNode = tn;
            if (tn == null)
            {
                Clear();
                lvThresholdInfo.Items.Clear();
            }
        }
        #region 快捷键 ctrl+A 全选事件
        /// <summary>
        /// Ctrl+A sets Selected on each item in turn; the list is configured with MultiSelect off.
        /// </summary>
        private void lvThresholdInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                for (int i = 0; i < lvThresholdInfo.Items.Count; i++)
                {
                    lvThresholdInfo.Items[i].Selected = true;
                }
            }
        }
        #endregion

        #region  添加,修改,删除,刷新,退出
        /// <summary>
        /// Opens the add dialog for the current tab, then restores a row selection: the previous
        /// position when nothing is selected after the dialog and that position still exists,
        /// otherwise the first row.
        /// </summary>
        private void barBtnAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int selectedListViewItemIndex = -1;
            if (lvThresholdInfo.SelectedItems != null && lvThresholdInfo.SelectedIndices.Count > 0)
            {
                selectedListViewItemIndex = lvThresholdInfo.SelectedIndices[0];
                lvThresholdInfo.Items[0].Selected = false;
            }
            if (tabControl1.SelectedTabPage == tbPgObj)
            {
                Threshold_Add addThreshold = null;
                if (treeViewObj.SelectedNode != null)
                {
                    ObjectNode selectedInfo = (ObjectNode)treeViewObj.SelectedNode.Tag;
                    // The object constructor overload depends on depth: a root passes only its
                    // resid, a first-level node its id, name and resid, and deeper nodes also the
                    // parent object's name.
                    if (treeViewObj.SelectedNode.Parent == null)
                    {
                        //选定设备 : 按对象设置对此进行特殊处理主要是增加设备按钮的处理
                        addThreshold = new Threshold_Add(selectedInfo.Resid);
                    }
                    else if (treeViewObj.SelectedNode.Parent.Parent == null)
                    {
                        // 选定最下一层（因为网元名称不能重复所以作此处理）
                        addThreshold = new Threshold_Add(selectedInfo.ObjectId, selectedInfo.ObjectName, "",
                            selectedInfo.Resid);
                    }
                    else//更下层节点，带上父节点名称
                    {
                        string osName = ((ObjectNode)treeViewObj.SelectedNode.Parent.Tag).ObjectName;
                        addThreshold = new Threshold_Add(selectedInfo.ObjectId, selectedInfo.ObjectName, osName, selectedInfo.Resid);
                    }
                }
                else
                {
                    addThreshold = new Threshold_Add();
                }
                addThreshold.frmThreshod = this;
                // The dialog is modal, so the callback runs and updates the list before ShowDialog
                // returns and the selection is restored.
                addThreshold.addOnClick += new BtnClick(thresholdAdd_addOnClick);
                addThreshold.ShowDialog();
            }
            else
            {
                // Type tab: no selection opens an empty set dialog, a root preselects its resid, a
                // parameter node preselects resid and parameter; OK reloads the list from the
                // tree.
                ResThresholdSet resThreshold;
                if (treeViewRes.SelectedNode == null)
                    resThreshold = new ResThresholdSet();
                else if (treeViewRes.SelectedNode.Parent == null)
                    resThreshold = new ResThresholdSet(((ObjectNode)treeViewRes.SelectedNode.Tag).Resid);
                else
                    resThreshold = new ResThresholdSet(((ObjectNode)treeViewRes.SelectedNode.Tag).Resid,
                           ((ObjectNode)treeViewRes.SelectedNode.Tag).ParaEnfield, true);
                if (resThreshold.ShowDialog() == DialogResult.OK)
                {
                    this.treeViewRes_AfterSelect(null, null);
                }
            }
            // A selection made by the callback or the reload is kept; otherwise the old position,
            // when still within the list, is reselected.
            if ((lvThresholdInfo.SelectedItems == null || lvThresholdInfo.SelectedIndices.Count <= 0)
                && selectedListViewItemIndex != -1)
            {
                //选择性能门限列表的下面一个
                if (selectedListViewItemIndex < lvThresholdInfo.Items.Count)
                {
                    lvThresholdInfo.Items[selectedListViewItemIndex].Selected = true;
                }
            }
            else
            {
                //选择列表的第一个
                if (lvThresholdInfo.Items.Count > 0)
                {
                    lvThresholdInfo.Items[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Callback from the add dialog. With no tree selection it only finds and shows the added
        /// row in the current list; otherwise it relocates the new object in the tree, reloads its
        /// fixed thresholds and shows the added row.
        /// </summary>
        void thresholdAdd_addOnClick(PerfThresholdInfo perfInfo)
        {
            if (perfInfo == null)
                return;
            if (treeViewObj.SelectedNode == null)
            {
                for (int i = 0; i < lvThresholdInfo.Items.Count; i++)
                {
                    PerfThresholdInfo pti = (PerfThresholdInfo)lvThresholdInfo.Items[i].Tag;
                    if (pti.ObjectID == perfInfo.ObjectID && pti.ParaEnName == perfInfo.ParaEnName)
                    {
                        lvThresholdInfo.Items[i].Selected = true;
                        DataRow[] drs = ObvarelCommonSupport.ShareData.Instance.DtDicResRelation.Select
                            ("noderesid='" + pti.Resid + "'");
                        if (drs.Length > 0)
                            tbSort.Text = drs[0]["nodelabel"].ToString();
                        tbParamName.Text = pti.ParaChName;
                        tbTrend.Text = pti.TendUpName;
                        tbObj.Text = pti.ObjectName;
                        tbValue1.Text = "";
                        tbValue2.Text = "";
                        tbValue3.Text = "";
                        tbValue4.Text = "";
                        // Values are shown only when present and not the literal "null"; this test
                        // is case-sensitive, unlike the one in SelectedIndexChanged.
                        if (!string.IsNullOrEmpty(pti.Value1) && pti.Value1 != "null")
                            tbValue1.Text = pti.Value1;
                        if (!string.IsNullOrEmpty(pti.Value2) && pti.Value2 != "null")
                            tbValue2.Text = pti.Value2;
                        if (!string.IsNullOrEmpty(pti.Value3) && pti.Value3 != "null")
                            tbValue3.Text = pti.Value3;
                        if (!string.IsNullOrEmpty(pti.Value4) && pti.Value4 != "null")
                            tbValue4.Text = pti.Value4;
                    }
                }
            }
            else
            {
                // The top node is collapsed first and GetSameIdNode then expands only the branch
                // holding the new object.
                treeViewObj.TopNode.Collapse();
                string newId = perfInfo.ObjectID;
                foreach (TreeNode ctn in treeViewObj.Nodes)
                {
                    GetSameIdNode(ctn, newId);
                }
                // GetSameIdNode has selected the matching node, so its tag decides the reload: a
                // root lists every object of its type, any other node only itself.
                ObjectNode selectedInfo = (ObjectNode)treeViewObj.SelectedNode.Tag;
                tn = treeViewObj.SelectedNode;
                if (tn.Parent == null)
                {
                    GetThreshold(selectedInfo.Resid, "", tn);
                }
                else
                {
                    GetThreshold(selectedInfo.Resid, selectedInfo.ObjectId, tn);
                }
                for (int i = 0; i < lvThresholdInfo.Items.Count; i++)
                {
                    PerfThresholdInfo pti = (PerfThresholdInfo)lvThresholdInfo.Items[i].Tag;
                    if (pti.ObjectID == perfInfo.ObjectID && pti.ParaEnName == perfInfo.ParaEnName)
                    {
                        lvThresholdInfo.Items[i].Selected = true;
                        DataRow[] drs = ObvarelCommonSupport.ShareData.Instance.DtDicResRelation.Select
                            ("noderesid='" + pti.Resid + "'");
                        if (drs.Length > 0)
                            tbSort.Text = drs[0]["nodelabel"].ToString();
                        tbParamName.Text = pti.ParaChName;
                        tbTrend.Text = pti.TendUpName;
                        tbObj.Text = pti.ObjectName;
                        tbValue1.Text = "";
                        tbValue2.Text = "";
                        tbValue3.Text = "";
                        tbValue4.Text = "";
                        if (!string.IsNullOrEmpty(pti.Value1) && pti.Value1 != "null")
                            tbValue1.Text = pti.Value1;
                        if (!string.IsNullOrEmpty(pti.Value2) && pti.Value2 != "null")
                            tbValue2.Text = pti.Value2;
                        if (!string.IsNullOrEmpty(pti.Value3) && pti.Value3 != "null")
                            tbValue3.Text = pti.Value3;
                        if (!string.IsNullOrEmpty(pti.Value4) && pti.Value4 != "null")
                            tbValue4.Text = pti.Value4;
                    }
                }
            }
        }
        /// <summary>
        /// Opens the modify dialog for the first selected row and restores the tab that was active
        /// before the dialog.
        /// </summary>
        private void barBtnModify_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)//修改
        {
            XtraTabPage tabPage = tabControl1.SelectedTabPage;
            if (lvThresholdInfo.SelectedItems.Count > 0)
            {
                if (tabControl1.SelectedTabPage == tbPgObj)
                {
                    PerfThresholdInfo pti = (PerfThresholdInfo)lvThresholdInfo.SelectedItems[0].Tag;
                    Threshold_Update thresholdUpdate = new Threshold_Update(pti);
                    thresholdUpdate.updateOnClick += new BtnClick(ThresholdUpdate_updateOnClick);
                    thresholdUpdate.frmThreshod = this;
                    thresholdUpdate.ShowDialog();
                }
                else
                {
                    PerfThreshold pt = lvThresholdInfo.SelectedItems[0].Tag as PerfThreshold;
                    ResThresholdSet resThreshold = new ResThresholdSet(pt.Resid, pt.ParaName, false);
                    if (resThreshold.ShowDialog() == DialogResult.OK)
                    {
                        this.treeViewRes_AfterSelect(null,null);
                    }
                }
            }
            else
            {
                ObvarelCommonSupport.ObvarelMessageBox.Show("请先选择要修改的记录！",
                    "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            tabControl1.SelectedTabPage = tabPage;
        }
        /// <summary>
        /// Callback from the modify dialog: the selected item's Tag is replaced by the updated
        /// record, and the trend and value boxes are rewritten, showing "null" values as blank.
        /// </summary>
        void ThresholdUpdate_updateOnClick(PerfThresholdInfo perfInfo)
        {
            lvThresholdInfo.SelectedItems[0].Tag = perfInfo;
            tbTrend.Text = perfInfo.TendUpName;
            tbValue1.Text = "";
            tbValue2.Text = "";
            tbValue3.Text = "";
            tbValue4.Text = "";
            if (perfInfo.Value1 != "null")
                tbValue1.Text = perfInfo.Value1;
            if (perfInfo.Value2 != "null")
                tbValue2.Text = perfInfo.Value2;
            if (perfInfo.Value3 != "null")
                tbValue3.Text = perfInfo.Value3;
            if (perfInfo.Value4 != "null")
                tbValue4.Text = perfInfo.Value4;
        }//删除
        private void barBtnDel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.DeletePerfInfo();
        }//刷新
        private void barBtnRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //刷新后保持当前选中的页签
            XtraTabPage tabPageTemp = tabControl1.SelectedTabPage;
            refresh();
            // refresh always switches to the first tab, so the remembered tab is set again;
            // switching back to the type tab rebuilds its tree.
            tabControl1.SelectedTabPage = tabPageTemp;
        }
        /// <summary>
        /// Public reload: remembers the selected node of the active tree, runs refresh, then
        /// assigns that node as the selection again. Nothing happens when the active tree has no
        /// selection.
        /// </summary>
        public void ReflushTree()
        {
            XtraTabPage tabPage = this.tabControl1.SelectedTabPage;
            TreeNode tmpNode;
            if (tabPage == this.tbPgObj)
            {
                if (this.treeViewObj.SelectedNode != null)
                {
                    tmpNode = this.treeViewObj.SelectedNode;
                    this.refresh();
                    this.treeViewObj.SelectedNode = tmpNode;
                }
            }
            else if (tabPage == this.tbPgRes)
            {
                if (this.treeViewRes.SelectedNode != null)
                {
                    tmpNode = this.treeViewRes.SelectedNode;
                    this.refresh();
                    this.treeViewRes.SelectedNode = tmpNode;
                }
            }            
        }

        private void barBtnExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)//退出
        {
            // Close is followed by an explicit Dispose, so the form object cannot be shown again.
            this.Close();
            this.Dispose();
        }
        #endregion

        #region 操作性能门限策略
        /// <summary>
        /// 策略导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barBtnIn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Imports type-level thresholds from an XML file written by SaveToFile; each entry
            // replaces the type-level row for its resid and parameter.
            ArrayList controlInfoArr = new ArrayList();
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = Application.StartupPath + @"\性能门限策略";
            openFileDialog.Filter = "XML Files (*.xml)|*.xml";
            openFileDialog.RestoreDirectory = true;
            openFileDialog.CheckFileExists = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filePath = openFileDialog.FileName;
                if (ReadFromFile(filePath, ref controlInfoArr))
                {
                    PerfThresholdInfo pti;
                    string sql = "";
                    try
                    {
                        for (int i = 0; i < controlInfoArr.Count; i++)
                        {
                            pti = (PerfThresholdInfo)controlInfoArr[i];
                            // Removing the existing type-level row first makes the insert act as
                            // an upsert keyed on resid, parameter and null obj_id.
                            sql = "delete from perf_conf_threshold where resid='" + SqlEscape(pti.Resid) + 
                                "' and obj_id is null and para_name='" + SqlEscape(pti.ParaEnName) + "'";
                            Pub._DBAgent.ExeNonQuery(sql);
                            // Empty values become the text "null"; SqlNumber would turn an empty
                            // value into SQL null as well, so either form yields a NULL column.
                            if (pti.Value1 == "")
                                pti.Value1 = "null";
                            if (pti.Value2 == "")
                                pti.Value2 = "null";
                            if (pti.Value3 == "")
                                pti.Value3 = "null";
                            if (pti.Value4 == "")
                                pti.Value4 = "null";
                            sql = "insert into perf_conf_threshold (resid,para_name,value1,value2,";
                            sql += "value3,value4,tend_up) values('" + SqlEscape(pti.Resid) + "','"
                                + SqlEscape(pti.ParaEnName) + "'";
                            // Values and trend are emitted unquoted through SqlNumber; an entry
                            // with Value1 "80", Value2 "" and trend "1" produces ..., 80, null,
                            // ..., 1).
                            sql += "," + SqlNumber(pti.Value1) + "," + SqlNumber(pti.Value2) + "," + SqlNumber(pti.Value3) + "," + SqlNumber(pti.Value4) + ","
                                + SqlNumber(pti.TendupId) + ")";
                            Pub._DBAgent.ExeNonQuery(sql);
                        }
                        ObvarelCommonSupport.ObvarelMessageBox.Show("性能门限策略导入成功！",
                            "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The loop stops at the first exception and shows the failure message;
                        // nothing here undoes statements that already ran. Success rebuilds the
                        // form through refresh.
                        refresh();
                    }
                    catch
                    {
                        ObvarelCommonSupport.ObvarelMessageBox.Show("性能门限策略导入失败！",
                            "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    ObvarelCommonSupport.ObvarelMessageBox.Show("性能门限策略导入失败！",
                        "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 策略导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barBtnOut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Exports type-level fixed thresholds (obj_id null) to XML: for the selected type node
            // only, or, with no selection, for every performance type of the current system whose
            // resid starts with 01.
            ArrayList arrList = new ArrayList();
            string sql = "";
            DataTable dt = null;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = ".xml";
            // The proposed name carries a timestamp with seconds, for example a name ending
            // 20240101093000.xml, so repeated exports do not collide.
            saveFileDialog.FileName = "性能门限策略" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml";
            saveFileDialog.Filter = "XML File|*.xml";
            saveFileDialog.Title = "导出性能门限策略";
            saveFileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath + @"\性能门限策略";

            // FileName was just given a non-empty default, so this check passes and the dialog is
            // always shown.
            if (saveFileDialog.FileName != "")
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        if (treeViewRes.SelectedNode != null)
                        {
                            sql = "SELECT resid,para_name,value1,value2,value3,value4,tend_up FROM perf_conf_threshold where resid='";
                            // The resid is taken from the selected node's Tag converted to text.
                            sql += SqlEscape(treeViewRes.SelectedNode.Tag.ToString()) + "' and obj_id is null";
                            dt = Pub._DBAgent.ExeQuery(sql);
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                PerfThresholdInfo perfInfo = new PerfThresholdInfo();
                                perfInfo.Resid = dt.Rows[i]["resid"].ToString();
                                perfInfo.ParaEnName = dt.Rows[i]["para_name"].ToString();
                                perfInfo.Value1 = dt.Rows[i]["value1"].ToString();
                                perfInfo.Value2 = dt.Rows[i]["value2"].ToString();
                                perfInfo.Value3 = dt.Rows[i]["value3"].ToString();
                                perfInfo.Value4 = dt.Rows[i]["value4"].ToString();
                                perfInfo.TendupId = dt.Rows[i]["tend_up"].ToString();
                                arrList.Add(perfInfo);
                            }
                        }
                        else
                        {
                            // The filter runs against the cached DtDicSysIncRes table, not the
                            // database, and returns rows sorted by resid.
                            string filter = string.Format(
                                "system_code = '{0}' and isperfmence = 'Y' "
                                + " and resid like '01%'",
                                ObvarelCommonSupport.ClsCommonVar.SystemCode );
                            DataRow[] rowResArr = ObvarelCommonSupport.ShareData.Instance.DtDicSysIncRes.Select(filter, "resid asc");
                            for (int i = 0; i < rowResArr.Length; i++)
                            {
                                sql = "SELECT resid,para_name,value1,value2,value3,value4,tend_up FROM perf_conf_threshold";
                                sql += " where resid='" + SqlEscape(rowResArr[i]["resid"].ToString()) + "' and obj_id is null";
                                dt = Pub._DBAgent.ExeQuery(sql);
                                for (int j = 0; j < dt.Rows.Count; j++)
                                {
                                    PerfThresholdInfo perfInfo = new PerfThresholdInfo();
                                    perfInfo.Resid = dt.Rows[j]["resid"].ToString();
                                    perfInfo.ParaEnName = dt.Rows[j]["para_name"].ToString();
                                    perfInfo.Value1 = dt.Rows[j]["value1"].ToString();
                                    perfInfo.Value2 = dt.Rows[j]["value2"].ToString();
                                    perfInfo.Value3 = dt.Rows[j]["value3"].ToString();
                                    perfInfo.Value4 = dt.Rows[j]["value4"].ToString();
                                    perfInfo.TendupId = dt.Rows[j]["tend_up"].ToString();
                                    arrList.Add(perfInfo);
                                }
                            }
                        }

                        string FilePath = saveFileDialog.FileName;
                        if (SaveToFile(FilePath, arrList))
                            ObvarelCommonSupport.ObvarelMessageBox.Show("性能门限策略导出成功！",
                                "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            ObvarelCommonSupport.ObvarelMessageBox.Show("性能门限策略导出失败！",
                                "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch
                    {
                        ObvarelCommonSupport.ObvarelMessageBox.Show("性能门限策略导出失败！",
                            "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Writes an XML document consisting only of an empty PerfThreshold root element; write
        /// errors are swallowed after closing the writer.
        /// </summary>
        private void CreateTemplate(string strFileName)
        {
            System.IO.StreamWriter sw = null;
            try
            {	//建立流文件
                sw = new System.IO.StreamWriter(strFileName);

                sw.WriteLine("<" + "PerfThreshold" + ">"); //顶层
                sw.WriteLine("</" + "PerfThreshold" + ">"); //顶层

                sw.Flush(); sw.Close();

            }
            catch
            {	//异常
                if (sw != null)
                {
                    sw.Close(); sw.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds the export file by writing the empty template, loading it, appending one
        /// PerfThresholdEntry per record and saving over the same path. Returns false and writes
        /// the exception to the console on any failure.
        /// </summary>
        public bool SaveToFile(string FilePath, System.Collections.ArrayList controlInfoArr)
        {
            string strFileName = FilePath;
            try
            {	//控件信息			
                //构建初始xml文件
                CreateTemplate(strFileName);

                //Load此xml文件
                System.Xml.XmlDocument dom = new System.Xml.XmlDocument();
                dom.Load(strFileName);
                //找到信息节点顶层
                System.Xml.XmlNode pTopNode = dom.SelectSingleNode("PerfThreshold");
                // RemoveAll on the freshly created root leaves it without children or attributes
                // before entries are added.
                pTopNode.RemoveAll();
                int count = 0;
                count = controlInfoArr.Count;
                for (int i = 0; i < count; i++)
                {
                    PerfThresholdInfo controlInfo = (PerfThresholdInfo)controlInfoArr[i];
                    //新建信息节点
                    System.Xml.XmlElement TableNode = dom.CreateElement("PerfThresholdEntry");
                
                    // The child order Resid, ParaName, Value1 to Value4, TendUp must stay fixed:
                    // ReadFromFile reads the inferred columns by position 0 to 6.
                    System.Xml.XmlElement label = dom.CreateElement("Resid");
                    label.InnerText = controlInfo.Resid;
                    TableNode.AppendChild(label);
                    System.Xml.XmlElement paraName = dom.CreateElement("ParaName");
                    paraName.InnerText = controlInfo.ParaEnName;
                    TableNode.AppendChild(paraName);
                    System.Xml.XmlElement valueNode = dom.CreateElement("Value1");
                    valueNode.InnerText = controlInfo.Value1;
                    TableNode.AppendChild(valueNode);
                    System.Xml.XmlElement value2 = dom.CreateElement("Value2");
                    value2.InnerText = controlInfo.Value2;
                    TableNode.AppendChild(value2);
                    System.Xml.XmlElement value3 = dom.CreateElement("Value3");
                    value3.InnerText = controlInfo.Value3;
                    TableNode.AppendChild(value3);
                    System.Xml.XmlElement value4 = dom.CreateElement("Value4");
                    value4.InnerText = controlInfo.Value4;
                    TableNode.AppendChild(value4);
                    System.Xml.XmlElement tendUp = dom.CreateElement("TendUp");
                    tendUp.InnerText = controlInfo.TendupId;
                    TableNode.AppendChild(tendUp);
                    //保存到顶层
                    pTopNode.AppendChild(TableNode);
                }
                // 写入
                dom.Save(strFileName);
            }
            catch (Exception exception)
            {
                System.Console.WriteLine(exception.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads an exported file back into PerfThresholdInfo records appended to the caller's
        /// list; returns false when parsing fails or the first inferred table is not
        /// PerfThresholdEntry.
        /// </summary>
        public bool ReadFromFile(string FilePath, ref System.Collections.ArrayList controlInfoArr)
        {
            try
            {
                PerfThresholdInfo controlInfo;
                System.Data.DataSet DataSet1 = new System. Data.DataSet();
                //读取文件（禁止DTD及外部实体）
                System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                // DTDs are refused and no resolver is set, so the reader loads no external
                // entities or documents while parsing.
                settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(FilePath, settings))
                {
                    DataSet1.ReadXml(reader);
                }
                // ReadXml infers tables from the element structure; when no table is inferred at
                // all, Tables[0] throws and the catch returns false.
                if (DataSet1.Tables[0].TableName != "PerfThresholdEntry")
                {
                    return false;
                }
                DataTable table = DataSet1.Tables[0];
                int count = table.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    controlInfo = new PerfThresholdInfo();
                    // Columns are read by position, relying on the element order written by
                    // SaveToFile.
                    controlInfo.Resid = table.Rows[i][0].ToString();                    
                    controlInfo.ParaEnName = table.Rows[i][1].ToString();                    
                    controlInfo.Value1 = table.Rows[i][2].ToString();
                    controlInfo.Value2 = table.Rows[i][3].ToString();
                    controlInfo.Value3 = table.Rows[i][4].ToString();
                    controlInfo.Value4 = table.Rows[i][5].ToString();                   
                    controlInfo.TendupId = table.Rows[i][6].ToString();
                    controlInfoArr.Add(controlInfo);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Opens the dynamic-threshold setting window for the selected row, at object level on the
        /// first tab or type level on the second. rbtNo being checked means no dynamic row exists
        /// yet, so the window is told to insert ('I') rather than update ('U').
        /// </summary>
        private void lkBtnConfig_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            PerfThresholdInfo pti = null;
            PerfThreshold pt = null;
            if (lvThresholdInfo.SelectedItems.Count > 0)
            {
                if (tabControl1.SelectedTabPage == tbPgObj)
                {
                    pti = (PerfThresholdInfo)lvThresholdInfo.SelectedItems[0].Tag;
                    // On the object tab the window opens only when type, object and parameter
                    // boxes are filled, which SelectedIndexChanged does for the selected row.
                    if (tbSort.Text != null && tbSort.Text != "" && tbObj.Text != "" && tbParamName.Text != "")
                    {
                        DataRow[] drs = ObvarelCommonSupport.ShareData.Instance.DtDicResRelation.Select
                            ("noderesid='" + pti.Resid + "'");
                        ActiveThreshold.ThresholdMng thresholdMng = new ActiveThreshold.ThresholdMng();
                        ActiveThreshold.ActivePerfThreshold activePerfThreshold = new ActiveThreshold.ActivePerfThreshold();
                        activePerfThreshold.ResID = pti.Resid;
                        if (drs.Length > 0)
                            activePerfThreshold.ResName = drs[0]["nodelabel"].ToString();
                        activePerfThreshold.ObjID = pti.ObjectID;
                        activePerfThreshold.ParaEnName = pti.ParaEnName;
                        activePerfThreshold.ParaChName = pti.ParaChName;
                        activePerfThreshold.IsInsertOrUpdate = 'U';
                        if (rbtNo.Checked)
                        {
                            activePerfThreshold.IsInsertOrUpdate = 'I';
                        }
                        thresholdMng.ActivePerfThreshold = activePerfThreshold;
                        // The busy indicator is shown before Show and cleared after it; Show is
                        // modeless, so the indicator covers only opening the window.
                        ActiveThreshold.ThresholdMng.waitBusy("正在加载数据，请稍候......");
                        thresholdMng.frmThreshod = this;
                        thresholdMng.Show();
                        ActiveThreshold.ThresholdMng.waitBusy("");
                    }
                }
                else if (tabControl1.SelectedTabPage == tbPgRes)
                {
                    pt = (PerfThreshold)lvThresholdInfo.SelectedItems[0].Tag;
                    string resId = pt.Resid;
                    string enField = pt.ParaName;
                    ActiveThreshold.ThresholdMng thresholdMng = new ActiveThreshold.ThresholdMng();
                    ActiveThreshold.ActivePerfThreshold activePerfThreshold = new ActiveThreshold.ActivePerfThreshold();
                    activePerfThreshold.ResID = resId;
                    activePerfThreshold.ResName = CommonClass.GetResName(resId);
                    // A null object id makes the setting type-level; frmThreshod is not assigned
                    // in this branch.
                    activePerfThreshold.ObjID = null;
                    activePerfThreshold.ParaEnName = enField;
                    activePerfThreshold.ParaChName = pt.ParaName_CN;
                    activePerfThreshold.IsInsertOrUpdate = 'U';
                    if (rbtNo.Checked)
                    {
                        activePerfThreshold.IsInsertOrUpdate = 'I';
                    }
                    thresholdMng.ActivePerfThreshold = activePerfThreshold;
                    ActiveThreshold.ThresholdMng.waitBusy("正在加载数据，请稍候......");
                    thresholdMng.Show();
                    ActiveThreshold.ThresholdMng.waitBusy("");
                }
            }
        }

        private void barLbtnDataConfig_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the date configuration window modelessly.
            ActiveThreshold.frmDataConfig frm = new ActiveThreshold.frmDataConfig();
            frm.Show();
        }

        /// <summary>
        /// Public entry point that selects an object in the object tree and, when a KPI is given,
        /// switches to the type tab and selects that parameter node under the same resid.
        /// </summary>
        public void LocateNode(string resId, string objId, string perfKpi)
        {
            ObjectNode selectedInfo = null;
            foreach (TreeNode tn in treeViewObj.Nodes)
            {
                selectedInfo = tn.Tag as ObjectNode;
                if (selectedInfo != null)
                {
                    if (selectedInfo.Resid == resId)
                    {
                        // Expanding runs the lazy load in treeViewObj_AfterExpand;
                        // GetCollectionObj is then called on the node directly as well before the
                        // children are searched.
                        tn.Expand();
                        commonClass.GetCollectionObj(tn);
                        foreach (TreeNode ctn in tn.Nodes)
                        {
                            selectedInfo = ctn.Tag as ObjectNode;
                            if (selectedInfo != null)
                            {
                                if (selectedInfo.ObjectId == objId)
                                {
                                    treeViewObj.SelectedNode = ctn;
                                    ctn.Expand();
                                    ctn.TreeView.Focus();
                                }
                            }
                        }
                    }
                }
            }
            // Setting the type tab raises the page-change handler, which builds treeViewRes if it
            // is empty, so its roots exist for the search below; the parameter node is matched
            // through its ObjectId.
            if (perfKpi != null && perfKpi.Trim() != "")
            {
                tabControl1.SelectedTabPage = tbPgRes;
                foreach (TreeNode tn in treeViewRes.Nodes)
                {
                    selectedInfo = tn.Tag as ObjectNode;
                    if (selectedInfo != null)
                    {
                        if (selectedInfo.Resid == resId)
                        {
                            tn.Expand();
                            commonClass.GetNodeResPerfIndex(tn);
                            foreach (TreeNode ctn in tn.Nodes)
                            {
                                selectedInfo = ctn.Tag as ObjectNode;
                                if (selectedInfo != null)
                                {
                                    if (selectedInfo.ObjectId == perfKpi)
                                    {
                                        treeViewRes.SelectedNode = ctn;
                                        ctn.Expand();
                                        ctn.TreeView.Focus();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
