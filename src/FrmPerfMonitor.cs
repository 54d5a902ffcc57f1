/*
 * Shows performance indicators of monitored objects as a chart and a data grid over a chosen time
 * range, plus a live chart that a background thread refreshes. The left tree adds its children
 * only when a node is first expanded. Selecting one element, or checking two to five elements of
 * one resource type in compare mode, loads that type's indicators into the checked list; these
 * indicator sets are cached per resource type. Drawing validates the input, rebuilds
 * monitorParamCollection from the chosen objects and checked indicators, then queries history and
 * real-time tables and passes them to the chart and grid controls. A completed draw starts or
 * resumes the refresh thread, which re-queries real-time data through the same
 * monitorParamCollection that each new draw rebuilds; Dispose resumes that thread if needed and
 * aborts it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ObvarelCommonSupport;
using ObvarelCommonSupport.Controls;
using ObvarelCommonSupport.ResRelation;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace TelvaTor
{
	/// <summary>
	/// 性能趋势分析
	/// </summary>
	public class FrmPerfMonitor : DevExpress.XtraEditors.XtraForm
	{
        //组装SQL错误信息
        string strLastError = "";
        /// <summary>
        /// Database agent used only by GetPeriod; the drawing and refresh code query through
        /// Pub._DBAgent instead.
        /// </summary>
        IDBAgent ora_agent = ClsDBAccess.CreateDBAgent();
        //刷新时间间隔
        private int    nReFreshInterval = 1000 * 60;

        /// <summary>
        /// Chart for the historical data, hosted in panelhischart; its viewType follows the
        /// chart-type combo.
        /// </summary>
        private IMonitorChart montiorChart;
        /// <summary>
        /// Chart for the real-time data, hosted in panelRealChart; the refresh thread feeds it
        /// through ReFreshData and sets its currentTime.
        /// </summary>
        private IMonitorChart monitorRealChart;
        private UCTableData ucTableData;
        /// <summary>
        /// Kept so comboIsCompare_SelectedIndexChanged can detach the AfterCheck handler while it
        /// unchecks nodes, and attach it again afterwards.
        /// </summary>
        TreeViewEventHandler eventAfterChecked;
        /// <summary>
        /// Created in the constructor, started by the first draw that reaches the end of
        /// bTChart_Click, and resumed if needed and aborted in Dispose.
        /// </summary>
        private Thread addDataRunner;
        /// <summary>
        /// Graphics made once from the form and passed to the tooltip helper on every MouseUp;
        /// released in Dispose.
        /// </summary>
        Graphics g;
        ResRelationClass resRelationClass;


        /// <summary>
        /// Parameter set used for drawing. bTChart_Click clears and refills it on each draw, and
        /// the refresh thread reads it to build its real-time query.
        /// </summary>
        private MonitorParamCollection monitorParamCollection;
        //缓存已经创建过的性能指标参数类
        private MonitorParamCollection _monitorParaColl;
        /// <summary>
        /// Indicator collections keyed by resource type ID, filled by AddPerMonter so each type's
        /// indicators are loaded with FillPerfEntry once.
        /// </summary>
        private Hashtable _paramColls;
        public ArrayList al_viewsource = new ArrayList();
        private string viewsource;

        //分析对象ID
        private string resid;

        //分析对象对应的节点类型ID
        private string nodeid;

        private ImageList imageListTool;
        private DevExpress.XtraEditors.PanelControl panelLeft;
        private DevExpress.XtraEditors.PanelControl panelRight;
      
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelChart;
   
        private DevExpress.XtraEditors.PanelControl panelRealChart;
   
        private DevExpress.XtraEditors.PanelControl panelHistoryChart;
   
        private DevExpress.XtraEditors.PictureEdit pictureBox1;
   
        private DevExpress.XtraEditors.PictureEdit pictureBoxLeft;
   
        private DevExpress.XtraEditors.PanelControl panelTime;
   
        private ObvarelCommonSupport.Controls.ObvarelDateTimePicker startdateEdit;
   
        private DevExpress.XtraEditors.LabelControl label3;
        private System.Windows.Forms.TreeView tvPerfTree;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageChart;
        private DevExpress.XtraTab.XtraTabPage tabPageTable;
        private DevExpress.XtraEditors.PanelControl panelhischart;
        private DevExpress.XtraEditors.PanelControl panelTabel;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxChartType;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.ComboBoxEdit comboIsCompare;
        private System.Windows.Forms.Timer timer1;
        //支持的图表类型
        private ViewType chartType = ViewType.折线图;
        ArrayList al_char = new ArrayList();
        /*图片说明，记录开始时间，结束时间，对象名，性能指标名*/
        private string picDescription = "";
        /// <summary>
        /// Tree nodes checked in compare mode, appended together with al_obj_id and al_obj_name.
        /// </summary>
        ArrayList alTreeNode = new ArrayList();
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxMonitor;
        private DevExpress.XtraEditors.PanelControl panelSort;
        private DevExpress.XtraEditors.SimpleButton buttonArc;
        private DevExpress.XtraEditors.SimpleButton buttonDesc;
        private DevExpress.XtraEditors.SimpleButton bTChart;
        private DevExpress.XtraEditors.PanelControl panelPerfIndexAndBt;
        /// <summary>
        /// Names of the objects checked in compare mode, kept index-aligned with al_obj_id so
        /// FillMonitorParams can pair each ID with its name.
        /// </summary>
        private System.Collections.ArrayList al_obj_name = new ArrayList();
        private System.Collections.ArrayList al_obj_id = new ArrayList();
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.SimpleButton btnNone;
        private DevExpress.XtraEditors.SimpleButton btnAll;
        private DevExpress.XtraEditors.LabelControl label2;
        private System.Windows.Forms.Label labelMonitorObj;
        private ImageList imgPortStatus;
        private ToolTipController toolTipController;
        private IContainer components;
        private ObvarelCommonSupport.Controls.ObvarelDateTimePicker enddateEdit;
        private DevExpress.XtraBars.BarManager barManagerHis;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barBtnExportHisChart;
        private DevExpress.XtraBars.PopupMenu popupMenuHis;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;

        private DevExpress.XtraBars.BarLargeButtonItem barBtnExportRealChart;
        private DevExpress.XtraBars.BarManager barManagerReal;
        private DevExpress.XtraBars.PopupMenu popupMenuReal;
        private ArrayList myListBoxItemListReal = new ArrayList();
        private ArrayList myCompareOfficeChartList = new ArrayList();
        private ArrayList mySingleOfficeChartList = new ArrayList();
        private ArrayList al_obj_name_real = new ArrayList();
        private ArrayList al_obj_id_real = new ArrayList();

		/// <summary>
		/// Builds the controls, has ResRelationClass build the relationship tree into tvPerfTree,
		/// sets the default time range and chart settings, creates both chart objects and the grid,
		/// and prepares the refresh thread without starting it.
		/// </summary>
		public FrmPerfMonitor()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            //去掉DateTimePicker自带菜单
            startdateEdit.ContextMenu = new ContextMenu();
            enddateEdit.ContextMenu = new ContextMenu();
            comboBoxChartType.ContextMenu = new ContextMenu();
            comboIsCompare.ContextMenu = new ContextMenu();
            // Kept for the form's lifetime and disposed in Dispose.
            g = this.CreateGraphics();
            resRelationClass = new ResRelationClass();
            // The tree type is set before CreateRelatoinTree so the tree is built for it.
            resRelationClass.SetResTreeType(ResTreeTypeEnum.业务关系);
            resRelationClass.CreateRelatoinTree(tvPerfTree);
            DateTime dtNow = DateTime.Now;
            // The range defaults to today from midnight to now; opened at 14:30, the start is
            // 00:00:00.001 today and the end is 14:30.
            startdateEdit.Value = dtNow.Date.AddMilliseconds(1);
            enddateEdit.Value = dtNow;
            // Children are created only when a node is expanded, by treeView_AfterExpand.
            tvPerfTree.AfterExpand += new TreeViewEventHandler(treeView_AfterExpand);
            // An empty resid means no resource type is chosen yet; FillMonitorParams refuses to
            // draw in that state.
            resid = ""; 
            comboBoxChartType.SelectedIndex = 0;
            comboIsCompare.SelectedIndex = 0;
            monitorParamCollection = new MonitorParamCollection();
            _paramColls = new Hashtable();
            montiorChart = new ChartByDundas();
            monitorRealChart = new ChartRealTimeByDundas();

            // The grid is created once and reused: bTChart_Click clears panelTabel and adds this
            // same instance back after each successful history draw.
            ucTableData = new UCTableData();
            ucTableData.Dock = DockStyle.Fill;
            panelTabel.Controls.Add(ucTableData);

            // Not started here. bTChart_Click starts it only at the end of a draw, so no refresh
            // query runs before monitorParamCollection has been filled.
            ThreadStart ThreadMethod = new ThreadStart(AddDataThreadLoop);
            addDataRunner = new Thread(ThreadMethod);
            addDataRunner.Name = "性能数据刷新线程";
		}

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            // The thread handling sits inside the try, so a failure while resuming or aborting is
            // only logged and the container and base disposal below still run.
            try
            {
                g.Dispose();
                //图片线程终止
                if (addDataRunner != null && ((addDataRunner.ThreadState & ThreadState.Suspended) == ThreadState.Suspended || Convert.ToInt32(addDataRunner.ThreadState) == 68) || (addDataRunner.ThreadState & ThreadState.SuspendRequested) == ThreadState.SuspendRequested)
                    {
                        // A suspended thread is resumed, with a short pause, before Abort is
                        // called on it.
                        addDataRunner.Resume();
                        System.Threading.Thread.Sleep(50);
                    }
                    addDataRunner.Abort();
                    System.Threading.Thread.Sleep(50);
                    addDataRunner = null;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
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
        /// Fills a node's children the first time it expands. Each node that can have children
        /// carries one blank placeholder TreeNode so the expand button shows. On the first expand
        /// the placeholder is cleared, real children are built from the node's entry, and IsLoaded
        /// is set so later expands return at once. Group, resource-type and element nodes are
        /// handled; other node kinds are ignored.
        /// </summary>
        private void treeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }
            if (e.Node as TreeNodeGroup != null)
            {
                TreeNodeGroup tnGroup = e.Node as TreeNodeGroup;
                if (tnGroup.IsLoaded)
                {
                    return;
                }
                TreeNodeResType tnResType = null;

                tnGroup.Nodes.Clear();
                // A group with a single resource type skips the type level and puts its elements
                // directly under the group. With two or more types, each type becomes a node with
                // its own placeholder, and its elements load when that node expands.
                if (tnGroup.ResGroupEntry.ResTypeList.Count == 1)
                {
                    ResTypeEntry resTypeEntry=tnGroup.ResGroupEntry.ResTypeList[0] as ResTypeEntry;
                    TreeNodeElement tnElement = null;
                    foreach (ElementPerfEntry elePerf in resTypeEntry.ElementList)
                    {
                    
                        tnElement = new TreeNodeElement(elePerf.ElementName);
                        // Disabled elements are drawn in gray but are still added and can be
                        // selected.
                        tnElement.ForeColor = elePerf.IsEnable ? Color.Black : Color.Gray;
                        tnElement.ElementEntry = elePerf ;
                        // An element gets a placeholder only when its resource type has sub-types,
                        // so leaf elements show no expand button.
                        if (elePerf.ResTypeEntry.SubResTypeEntryList.Count > 0)
                        {
                            tnElement.Nodes.Add(new TreeNode());
                        }
                        tnGroup.Nodes.Add(tnElement);

                    }
                }
                else
                {
                    foreach (ResTypeEntry resTypeEntry in tnGroup.ResGroupEntry.ResTypeList)
                    {
                        tnResType = new TreeNodeResType(resTypeEntry.ResName);
                        tnResType.ResTypeEntry = resTypeEntry;
                        tnResType.Nodes.Add(new TreeNode());
                        tnGroup.Nodes.Add(tnResType);
                    }
                }
                tnGroup.IsLoaded = true;
            }
            else if (e.Node as TreeNodeResType != null)
            {
                TreeNodeResType tnResType =
                    e.Node as TreeNodeResType;
                TreeNodeElement tnElement = null;
                if (tnResType.IsLoaded)
                {
                    return;
                }
                tnResType.Nodes.Clear();
                // Same element building as the single-type group case above, for a type node that
                // is expanded for the first time.
                foreach (ElementPerfEntry elePerf in tnResType.ResTypeEntry.ElementList)
                {
                    tnElement = new TreeNodeElement(elePerf.ElementName);
                    tnElement.ElementEntry = elePerf ;
                    tnElement.ForeColor = elePerf.IsEnable ? Color.Black : Color.Gray;
                    if (elePerf.ResTypeEntry.SubResTypeEntryList.Count > 0)
                    {
                        tnElement.Nodes.Add(new TreeNode());
                    }
                    tnResType.Nodes.Add(tnElement);

                }
                tnResType.IsLoaded = true;
            }
            else if (e.Node as TreeNodeElement!=null )
            {
                TreeNodeElement tnElement = e.Node as TreeNodeElement;
                TreeNodeElement tnSubElement = null;
                if (tnElement.IsLoaded)
                {
                    return;
                }
                tnElement.Nodes.Clear();
                // Sub-elements come from the element's SubElementList; each again gets a
                // placeholder when its own type has sub-types, so nesting can go deeper.
                foreach (ElementPerfEntry elePerf in tnElement.ElementEntry.SubElementList)
                {
                    tnSubElement = new TreeNodeElement(elePerf.ElementName);
                    tnSubElement.ElementEntry = elePerf;
                    tnSubElement.ForeColor = elePerf.IsEnable ? Color.Black : Color.Gray;
                    if (elePerf.ResTypeEntry.SubResTypeEntryList.Count > 0)
                    {
                        tnSubElement.Nodes.Add(new TreeNode());
                    }
                    tnElement.Nodes.Add(tnSubElement);

                }
                tnElement.IsLoaded = true;

            }
        }

        private void InitImageList()
        {

            imageListTool.Images.Clear();
            AddIconToImageList("性能数据比较.ico");
            AddIconToImageList("TB_Exit.ico");
            AddIconToImageList("下拉向上.gif");
            AddIconToImageList("下拉向下.gif");

        }

        /// <summary>
        /// Returns the index of the icon just added. When the file is missing nothing is added and
        /// the result is Images.Count; with two images loaded, a found icon returns 2 and a missing
        /// one also returns 2.
        /// </summary>
        private int AddIconToImageList(string iconName)
        {
            string iconPath = Application.StartupPath + "\\Icon\\" + iconName;
            if (File.Exists(iconPath))
            {
                Icon icon = new Icon(iconPath);
                imageListTool.Images.Add(icon);

                return imageListTool.Images.Count - 1;
            }
            else return imageListTool.Images.Count;
        }
        /// <summary>
        /// 设计器支持所需的方法，请不要修改其内容
        /// </summary>
        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPerfMonitor));
            this.imageListTool = new System.Windows.Forms.ImageList(this.components);
            this.panelLeft = new DevExpress.XtraEditors.PanelControl();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.tvPerfTree = new System.Windows.Forms.TreeView();
            this.panelPerfIndexAndBt = new DevExpress.XtraEditors.PanelControl();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.checkedListBoxMonitor = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.panelSort = new DevExpress.XtraEditors.PanelControl();
            this.btnNone = new DevExpress.XtraEditors.SimpleButton();
            this.buttonArc = new DevExpress.XtraEditors.SimpleButton();
            this.btnAll = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDesc = new DevExpress.XtraEditors.SimpleButton();
            this.bTChart = new DevExpress.XtraEditors.SimpleButton();
            this.panelTime = new DevExpress.XtraEditors.PanelControl();
            this.startdateEdit = new ObvarelCommonSupport.Controls.ObvarelDateTimePicker();
            this.enddateEdit = new ObvarelCommonSupport.Controls.ObvarelDateTimePicker();
            this.comboIsCompare = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxChartType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBoxLeft = new DevExpress.XtraEditors.PictureEdit();
            this.imgPortStatus = new System.Windows.Forms.ImageList(this.components);
            this.panelRight = new DevExpress.XtraEditors.PanelControl();
            this.panelChart = new DevExpress.XtraEditors.PanelControl();
            this.panelHistoryChart = new DevExpress.XtraEditors.PanelControl();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageChart = new DevExpress.XtraTab.XtraTabPage();
            this.panelhischart = new DevExpress.XtraEditors.PanelControl();
            this.tabPageTable = new DevExpress.XtraTab.XtraTabPage();
            this.panelTabel = new DevExpress.XtraEditors.PanelControl();
            this.pictureBox1 = new DevExpress.XtraEditors.PictureEdit();
            this.panelRealChart = new DevExpress.XtraEditors.PanelControl();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.labelMonitorObj = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barManagerHis = new DevExpress.XtraBars.BarManager(this.components);
            this.barBtnExportHisChart = new DevExpress.XtraBars.BarLargeButtonItem();
            this.popupMenuHis = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManagerReal = new DevExpress.XtraBars.BarManager(this.components);
            this.barBtnExportRealChart = new DevExpress.XtraBars.BarLargeButtonItem();
            this.popupMenuReal = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPerfIndexAndBt)).BeginInit();
            this.panelPerfIndexAndBt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxMonitor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSort)).BeginInit();
            this.panelSort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTime)).BeginInit();
            this.panelTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboIsCompare.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxChartType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRight)).BeginInit();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelChart)).BeginInit();
            this.panelChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelHistoryChart)).BeginInit();
            this.panelHistoryChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelhischart)).BeginInit();
            this.tabPageTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRealChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerHis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuHis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerReal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReal)).BeginInit();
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
            this.panelLeft.Size = new System.Drawing.Size(230, 445);
            this.toolTipController.SetSuperTip(this.panelLeft, null);
            this.panelLeft.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tvPerfTree);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(2, 130);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(226, 145);
            this.toolTipController.SetSuperTip(this.panel2, null);
            this.panel2.TabIndex = 4;
            // 
            // tvPerfTree
            // 
            this.tvPerfTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvPerfTree.HideSelection = false;
            this.tvPerfTree.Location = new System.Drawing.Point(2, 2);
            this.tvPerfTree.Name = "tvPerfTree";
            this.tvPerfTree.Size = new System.Drawing.Size(222, 141);
            this.toolTipController.SetSuperTip(this.tvPerfTree, null);
            this.tvPerfTree.TabIndex = 0;
            this.tvPerfTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // panelPerfIndexAndBt
            // 
            this.panelPerfIndexAndBt.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(250)), ((System.Byte)(255)));
            this.panelPerfIndexAndBt.Appearance.Options.UseBackColor = true;
            this.panelPerfIndexAndBt.Controls.Add(this.panel3);
            this.panelPerfIndexAndBt.Controls.Add(this.panelSort);
            this.panelPerfIndexAndBt.Controls.Add(this.bTChart);
            this.panelPerfIndexAndBt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPerfIndexAndBt.Location = new System.Drawing.Point(2, 275);
            this.panelPerfIndexAndBt.Name = "panelPerfIndexAndBt";
            this.panelPerfIndexAndBt.Size = new System.Drawing.Size(226, 168);
            this.toolTipController.SetSuperTip(this.panelPerfIndexAndBt, null);
            this.panelPerfIndexAndBt.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.checkedListBoxMonitor);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(2, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(222, 113);
            this.toolTipController.SetSuperTip(this.panel3, null);
            this.panel3.TabIndex = 4;
            // 
            // checkedListBoxMonitor
            // 
            this.checkedListBoxMonitor.CheckOnClick = true;
            this.checkedListBoxMonitor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxMonitor.Location = new System.Drawing.Point(2, 2);
            this.checkedListBoxMonitor.Name = "checkedListBoxMonitor";
            this.checkedListBoxMonitor.Size = new System.Drawing.Size(218, 109);
            this.checkedListBoxMonitor.TabIndex = 3;
            this.checkedListBoxMonitor.Leave += new System.EventHandler(this.checkedListBoxMonitor_Leave);
            this.checkedListBoxMonitor.SelectedIndexChanged += new System.EventHandler(this.checkedListBoxMonitor_SelectedIndexChanged);
            // 
            // panelSort
            // 
            this.panelSort.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(250)), ((System.Byte)(255)));
            this.panelSort.Appearance.Options.UseBackColor = true;
            this.panelSort.Controls.Add(this.btnNone);
            this.panelSort.Controls.Add(this.buttonArc);
            this.panelSort.Controls.Add(this.btnAll);
            this.panelSort.Controls.Add(this.buttonDesc);
            this.panelSort.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSort.Location = new System.Drawing.Point(2, 115);
            this.panelSort.Name = "panelSort";
            this.panelSort.Size = new System.Drawing.Size(222, 30);
            this.toolTipController.SetSuperTip(this.panelSort, null);
            this.panelSort.TabIndex = 0;
            // 
            // btnNone
            // 
            this.btnNone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.btnNone.Location = new System.Drawing.Point(167, 5);
            this.btnNone.Name = "btnNone";
            this.btnNone.Size = new System.Drawing.Size(50, 21);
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
            // bTChart
            // 
            this.bTChart.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bTChart.Location = new System.Drawing.Point(2, 145);
            this.bTChart.Name = "bTChart";
            this.bTChart.Size = new System.Drawing.Size(222, 21);
            this.bTChart.TabIndex = 0;
            this.bTChart.Text = "绘制";
            this.bTChart.Click += new System.EventHandler(this.bTChart_Click);
            // 
            // panelTime
            // 
            this.panelTime.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelTime.Controls.Add(this.startdateEdit);
            this.panelTime.Controls.Add(this.enddateEdit);
            this.panelTime.Controls.Add(this.comboIsCompare);
            this.panelTime.Controls.Add(this.label4);
            this.panelTime.Controls.Add(this.label1);
            this.panelTime.Controls.Add(this.comboBoxChartType);
            this.panelTime.Controls.Add(this.label3);
            this.panelTime.Controls.Add(this.label2);
            this.panelTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTime.Location = new System.Drawing.Point(2, 2);
            this.panelTime.Name = "panelTime";
            this.panelTime.Size = new System.Drawing.Size(226, 128);
            this.toolTipController.SetSuperTip(this.panelTime, null);
            this.panelTime.TabIndex = 1;
            // 
            // startdateEdit
            // 
            this.startdateEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.startdateEdit.Location = new System.Drawing.Point(60, 15);
            this.startdateEdit.Name = "startdateEdit";
            this.startdateEdit.Size = new System.Drawing.Size(158, 21);
            this.toolTipController.SetSuperTip(this.startdateEdit, null);
            this.startdateEdit.TabIndex = 12;
            this.startdateEdit.Value = new System.DateTime(2007, 12, 28, 10, 3, 39, 390);
            // 
            // enddateEdit
            // 
            this.enddateEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.enddateEdit.Location = new System.Drawing.Point(60, 42);
            this.enddateEdit.Name = "enddateEdit";
            this.enddateEdit.Size = new System.Drawing.Size(158, 21);
            this.toolTipController.SetSuperTip(this.enddateEdit, null);
            this.enddateEdit.TabIndex = 11;
            this.enddateEdit.Value = new System.DateTime(2007, 12, 28, 10, 3, 39, 390);
            this.enddateEdit.ValueChanged += new System.EventHandler(this.dtpEndTime_ValueChanged);
            // 
            // comboIsCompare
            // 
            this.comboIsCompare.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.comboIsCompare.Location = new System.Drawing.Point(60, 98);
            this.comboIsCompare.Name = "comboIsCompare";
            this.comboIsCompare.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																										   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboIsCompare.Properties.Items.AddRange(new object[] {
																		   "否",
																		   "是"});
            this.comboIsCompare.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboIsCompare.Size = new System.Drawing.Size(158, 21);
            this.comboIsCompare.TabIndex = 7;
            this.comboIsCompare.SelectedIndexChanged += new System.EventHandler(this.comboIsCompare_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(7, 101);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 14);
            this.label4.TabIndex = 6;
            this.label4.Text = "性能比较";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "显示方式";
            // 
            // comboBoxChartType
            // 
            this.comboBoxChartType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxChartType.Location = new System.Drawing.Point(60, 71);
            this.comboBoxChartType.Name = "comboBoxChartType";
            this.comboBoxChartType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxChartType.Properties.Items.AddRange(new object[] {
																			  "折线图",
																			  "柱状图",
																			  "区域图"});
            this.comboBoxChartType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxChartType.Size = new System.Drawing.Size(158, 21);
            this.comboBoxChartType.TabIndex = 4;
            this.comboBoxChartType.SelectedIndexChanged += new System.EventHandler(this.comboBoxChartType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(7, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 14);
            this.label3.TabIndex = 3;
            this.label3.Text = "结束时间";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(7, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "开始时间";
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxLeft.EditValue = ((object)(resources.GetObject("pictureBoxLeft.EditValue")));
            this.pictureBoxLeft.Location = new System.Drawing.Point(230, 0);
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
            // panelRight
            // 
            this.panelRight.Controls.Add(this.panelChart);
            this.panelRight.Controls.Add(this.panel1);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(238, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(434, 445);
            this.toolTipController.SetSuperTip(this.panelRight, null);
            this.panelRight.TabIndex = 2;
            // 
            // panelChart
            // 
            this.panelChart.Controls.Add(this.panelHistoryChart);
            this.panelChart.Controls.Add(this.panelRealChart);
            this.panelChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChart.Location = new System.Drawing.Point(2, 24);
            this.panelChart.Name = "panelChart";
            this.panelChart.Size = new System.Drawing.Size(430, 419);
            this.toolTipController.SetSuperTip(this.panelChart, null);
            this.panelChart.TabIndex = 1;
            // 
            // panelHistoryChart
            // 
            this.panelHistoryChart.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelHistoryChart.Controls.Add(this.tabControl1);
            this.panelHistoryChart.Controls.Add(this.pictureBox1);
            this.panelHistoryChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHistoryChart.Location = new System.Drawing.Point(2, 136);
            this.panelHistoryChart.Name = "panelHistoryChart";
            this.panelHistoryChart.Size = new System.Drawing.Size(426, 281);
            this.toolTipController.SetSuperTip(this.panelHistoryChart, null);
            this.panelHistoryChart.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(2, 10);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageChart;
            this.tabControl1.Size = new System.Drawing.Size(422, 269);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
																						this.tabPageChart,
																						this.tabPageTable});
            // 
            // tabPageChart
            // 
            this.tabPageChart.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(250)), ((System.Byte)(255)));
            this.tabPageChart.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageChart.Controls.Add(this.panelhischart);
            this.tabPageChart.Name = "tabPageChart";
            this.tabPageChart.Size = new System.Drawing.Size(413, 237);
            this.tabPageChart.Text = "性能分析图";
            // 
            // panelhischart
            // 
            this.panelhischart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelhischart.Location = new System.Drawing.Point(0, 0);
            this.panelhischart.Name = "panelhischart";
            this.panelhischart.Size = new System.Drawing.Size(413, 237);
            this.toolTipController.SetSuperTip(this.panelhischart, null);
            this.panelhischart.TabIndex = 0;
            // 
            // tabPageTable
            // 
            this.tabPageTable.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(250)), ((System.Byte)(255)));
            this.tabPageTable.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageTable.Controls.Add(this.panelTabel);
            this.tabPageTable.Name = "tabPageTable";
            this.tabPageTable.Size = new System.Drawing.Size(413, 237);
            this.tabPageTable.Text = "性能分析数据";
            // 
            // panelTabel
            // 
            this.panelTabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabel.Location = new System.Drawing.Point(0, 0);
            this.panelTabel.Name = "panelTabel";
            this.panelTabel.Size = new System.Drawing.Size(413, 237);
            this.toolTipController.SetSuperTip(this.panelTabel, null);
            this.panelTabel.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.EditValue = ((object)(resources.GetObject("pictureBox1.EditValue")));
            this.pictureBox1.Location = new System.Drawing.Point(2, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureBox1.Properties.ReadOnly = true;
            this.pictureBox1.Properties.ShowMenu = false;
            this.pictureBox1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureBox1.Size = new System.Drawing.Size(422, 8);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // panelRealChart
            // 
            this.panelRealChart.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelRealChart.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRealChart.Location = new System.Drawing.Point(2, 2);
            this.panelRealChart.Name = "panelRealChart";
            this.panelRealChart.Size = new System.Drawing.Size(426, 134);
            this.toolTipController.SetSuperTip(this.panelRealChart, null);
            this.panelRealChart.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelMonitorObj);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(430, 22);
            this.toolTipController.SetSuperTip(this.panel1, null);
            this.panel1.TabIndex = 0;
            // 
            // labelMonitorObj
            // 
            this.labelMonitorObj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMonitorObj.Location = new System.Drawing.Point(2, 2);
            this.labelMonitorObj.Name = "labelMonitorObj";
            this.labelMonitorObj.Size = new System.Drawing.Size(426, 18);
            this.toolTipController.SetSuperTip(this.labelMonitorObj, null);
            this.labelMonitorObj.TabIndex = 0;
            this.labelMonitorObj.Text = "性能指标实时分析数据";
            this.labelMonitorObj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // barDockControls
            // 
            this.toolTipController.SetSuperTip(this.barDockControlTop, null);
            this.toolTipController.SetSuperTip(this.barDockControlBottom, null);
            this.toolTipController.SetSuperTip(this.barDockControlLeft, null);
            this.toolTipController.SetSuperTip(this.barDockControlRight, null);
            this.toolTipController.SetSuperTip(this.barDockControl1, null);
            this.toolTipController.SetSuperTip(this.barDockControl2, null);
            this.toolTipController.SetSuperTip(this.barDockControl3, null);
            this.toolTipController.SetSuperTip(this.barDockControl4, null);
            // 
            // barManagerHis
            // 
            this.barManagerHis.AllowCustomization = false;
            this.barManagerHis.AllowQuickCustomization = false;
            this.barManagerHis.AllowShowToolbarsPopup = false;
            this.barManagerHis.DockControls.Add(this.barDockControlTop);
            this.barManagerHis.DockControls.Add(this.barDockControlBottom);
            this.barManagerHis.DockControls.Add(this.barDockControlLeft);
            this.barManagerHis.DockControls.Add(this.barDockControlRight);
            this.barManagerHis.Form = this;
            this.barManagerHis.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																					this.barBtnExportHisChart});
            this.barManagerHis.MaxItemId = 2;
            // 
            // barBtnExportHisChart
            // 
            this.barBtnExportHisChart.Caption = "导出图片";
            this.barBtnExportHisChart.Id = 0;
            this.barBtnExportHisChart.Name = "barBtnExportHisChart";
            this.barBtnExportHisChart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnExportHisChart_ItemClick);
            // 
            // popupMenuHis
            // 
            this.popupMenuHis.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									  new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExportHisChart)});
            this.popupMenuHis.Manager = this.barManagerHis;
            this.popupMenuHis.Name = "popupMenuHis";
            // 
            // barManagerReal
            // 
            this.barManagerReal.AllowCustomization = false;
            this.barManagerReal.AllowQuickCustomization = false;
            this.barManagerReal.AllowShowToolbarsPopup = false;
            this.barManagerReal.DockControls.Add(this.barDockControlTop);
            this.barManagerReal.DockControls.Add(this.barDockControlBottom);
            this.barManagerReal.DockControls.Add(this.barDockControlLeft);
            this.barManagerReal.DockControls.Add(this.barDockControlRight);
            this.barManagerReal.Form = this;
            this.barManagerReal.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																					 this.barBtnExportRealChart});
            this.barManagerReal.MaxItemId = 0;
            // 
            // barBtnExportRealChart
            // 
            this.barBtnExportRealChart.Caption = "导出图片";
            this.barBtnExportRealChart.Id = 1;
            this.barBtnExportRealChart.Name = "barBtnExportRealChart";
            this.barBtnExportRealChart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnExportRealChart_ItemClick);
            // 
            // popupMenuReal
            // 
            this.popupMenuReal.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									   new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExportRealChart)});
            this.popupMenuReal.Manager = this.barManagerReal;
            this.popupMenuReal.Name = "popupMenuReal";
            // 
            // FrmPerfMonitor
            // 
            this.ClientSize = new System.Drawing.Size(672, 445);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.pictureBoxLeft);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FrmPerfMonitor";
            this.toolTipController.SetSuperTip(this, null);
            this.Text = "性能趋势分析";
            this.Load += new System.EventHandler(this.FrmPerfMonitor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            this.panelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPerfIndexAndBt)).EndInit();
            this.panelPerfIndexAndBt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxMonitor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSort)).EndInit();
            this.panelSort.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTime)).EndInit();
            this.panelTime.ResumeLayout(false);
            this.panelTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboIsCompare.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxChartType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRight)).EndInit();
            this.panelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelChart)).EndInit();
            this.panelChart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelHistoryChart)).EndInit();
            this.panelHistoryChart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageChart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelhischart)).EndInit();
            this.tabPageTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRealChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManagerHis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuHis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerReal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReal)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        #region 事件处理
        /// <summary>
        /// 窗体加载时，注册性能指标列表及树的事件
        /// </summary>
        private void FrmPerfMonitor_Load(object sender, EventArgs e)
        {
            // MouseUp and AfterCheck are wired here, not in InitializeComponent. The AfterCheck
            // delegate is stored so comboIsCompare_SelectedIndexChanged can remove it and add it
            // again.
            checkedListBoxMonitor.MouseUp += new MouseEventHandler(this.checkedListBoxMonitor_MouseUp);
            eventAfterChecked = new TreeViewEventHandler(this.treeView1_AfterCheck);
            tvPerfTree.AfterCheck += eventAfterChecked;
            panelLeft.Refresh();
        }

        private void checkedListBoxMonitor_MouseUp(object sender, MouseEventArgs e)
        {
            // Delegates to ClsCommonFun.ShowToolTip with the list, the tooltip controller and the
            // form's cached Graphics; the Leave handler hides the hint again.
            ClsCommonFun.ShowToolTip(checkedListBoxMonitor, toolTipController, 0, g);
        }

        /// <summary>
        /// 控制实时性能窗口的显示、隐藏以及图片的加载
        /// </summary>
        private void pictureBox1_Click(object sender, System.EventArgs e)
        {
            string iconPath = "";
            // Hides or shows the real-time chart together with its caption panel1, and reloads the
            // strip's arrow image from the Icon folder next to the executable so it points the
            // matching way.
            if (panelRealChart.Visible)
            {
                panelRealChart.Visible = false;
                panel1.Visible = false;
                iconPath = Application.StartupPath + "/Icon/下拉向下.gif";
                pictureBox1.Image = Image.FromFile(iconPath);
            }
            else
            {
                panelRealChart.Visible = true;
                panel1.Visible = true;
                iconPath = Application.StartupPath + "/Icon/下拉向上.gif";
                pictureBox1.Image = Image.FromFile(iconPath);
            }
        }

        /// <summary>
        /// 隐藏、显示左边树形菜单
        /// </summary>
        private void pictureBoxLeft_Click(object sender, EventArgs e)
        {
            string iconPath = "";
            // Same toggle for the whole left panel with the tree and indicator list; the chart
            // area fills the freed width through its Fill dock.
            if (panelLeft.Visible == true)
            {
                panelLeft.Visible = false;
                iconPath = Application.StartupPath + "/Icon/向右拉动.gif";
                pictureBoxLeft.Image = Image.FromFile(iconPath);
            }
            else
            {
                panelLeft.Visible = true;
                iconPath = Application.StartupPath + "/Icon/向左拉动.gif";
                pictureBoxLeft.Image = Image.FromFile(iconPath);
            }
        }
        #endregion

        /// <summary>
        /// 绘制Chart之前检查用户输入
        /// </summary>
        /// <returns></returns>
        private bool CheckInput()
        {
            // Checks run in order and the first failure wins; its text is left in strLastError for
            // bTChart_Click to show.
            if (DateTime.Compare(startdateEdit.Value, enddateEdit.Value) > 0)
            {
                strLastError = "开始时间应小于结束时间！";
                return false;
            }
            // TimeSpan.Days counts whole days only, so a span of 7 days 23 hours still passes and
            // a span of 8 days is rejected.
            if ((enddateEdit.Value - startdateEdit.Value).Days > 7)
            {
                strLastError = "时间跨度不能大于7天！";
                return false;
            }
            // CheckBoxes is on only in compare mode, set by comboIsCompare; there at least two
            // checked objects are needed.
            if (tvPerfTree.CheckBoxes)
            {
                if (al_obj_id.Count <= 1)
                {
                    strLastError = "请选择对比对象，至少选择两个对象！";
                    return false;
                }
                if (checkedListBoxMonitor.CheckedItems.Count == 0)
                {
                    strLastError = "请选择性能指标！";
                    return false;
                }
            }
            else
            {
                // Root nodes, which have no parent, are rejected; FillMonitorParams also requires
                // the selection to be an element node.
                if (tvPerfTree.SelectedNode == null || tvPerfTree.SelectedNode.Parent == null)
                {
                    strLastError = "请选择需要分析的对象！";
                    return false;
                }
                if (checkedListBoxMonitor.CheckedItems.Count == 0)
                {
                    strLastError = "请选择性能指标！";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 绘制Chart之前设置MonitorParamCollection对象，用于取得绘制Chart的SQL语句
        /// </summary>
        /// <returns></returns>
        private bool FillMonitorParams()
        {
            // Any exception in here is reported only as an unknown error; its details go to the
            // console.
            try
            {
                if (resid.Equals(""))
                {
                    strLastError = "请选择分析对象！";
                    return false;
                }
                // The drawing collection is rebuilt from scratch for the current resid: previous
                // entries and objects are cleared and the indicators are loaded again.
                monitorParamCollection.ClearAllMonitorParamEntry();
                monitorParamCollection.CleaarAllObject();
                monitorParamCollection.SetResid(resid);
                monitorParamCollection.FillPerfEntry();
                int count;
                // Compare mode adds every checked object, pairing al_obj_id and al_obj_name by
                // index; single mode adds only the selected element.
                if (tvPerfTree.CheckBoxes)
                {
                    count = 0;
                    for (; count < al_obj_id.Count; count++)
                    {
                        monitorParamCollection.AddObject(al_obj_id[count].ToString(), al_obj_name[count].ToString());
                    }
                }
                else
                {
                    TreeNodeElement tnElement = tvPerfTree.SelectedNode as TreeNodeElement;
                    if (tnElement == null)
                    {
                        strLastError = "请选择分析对象！";
                        return false;
                    }
                    string elementID = tnElement.ElementEntry.ElementID;
                    monitorParamCollection.AddObject(elementID, tnElement.ElementEntry.ElementName);
                }
                int count1 = checkedListBoxMonitor.Items.Count;
                ListBoxItem item1;
                MonitorParamEntry param=null;
                // Each indicator's Order becomes its current row index, 0 for the top row, so up
                // and down moves carry into the drawing. Only checked rows are marked Selected. A
                // row whose name has no entry in PerfEntrys leaves param null and ends in the
                // catch below.
                for (count = 0; count < count1; count++)
                {
                    item1 = checkedListBoxMonitor.Items[count].Value as ListBoxItem;
                    param =monitorParamCollection.PerfEntrys[item1.Name] as MonitorParamEntry;
                    param.Order = count;
                    if (checkedListBoxMonitor.GetItemChecked(count))
                    {
                        param.Selected = true;
                    }
                }

                return true;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.ToString());
                strLastError = "未知错误！";
                return false;
            }
        }

        /// <summary>
        /// 绘制Chart图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bTChart_Click(object sender, EventArgs e)
        {
            // Draw order: validate, fill parameters, build the history SQL, replace the history
            // panel, query, reject data that is all empty, draw the history chart and grid, then
            // the same for real-time data, then start or resume the refresh thread. Each early
            // return still passes through finally to reset the cursor, but skips attaching the
            // popup menus at the end.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (!CheckInput())
                {
                    ObvarelMessageBox.Show(strLastError, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    if (!FillMonitorParams())
                    {
                        ObvarelMessageBox.Show(strLastError, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The tree path is kept for SetPicDescription to stamp onto exported images;
                    // in compare mode it is whatever node is selected, if any.
                    picDescription = tvPerfTree.SelectedNode != null ? tvPerfTree.SelectedNode.FullPath : "";
                    string sql = "";
                    // When the collection reports no error text, the failure returns without a
                    // message.
                    if (!monitorParamCollection.GetPerfSearchSql(ref sql, startdateEdit.Value, enddateEdit.Value))
                    {
                        if(monitorParamCollection.GetLastError() != "")	ObvarelMessageBox.Show(monitorParamCollection.GetLastError(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The history panel is disposed and replaced by a new one, not just cleared,
                    // and the real-time panel and grid host are emptied, so nothing from the
                    // previous draw stays on screen.
                    panelhischart.Controls.Clear();
                    panelhischart.Dispose();
                    panelhischart = new PanelControl();
                    tabPageChart.Controls.Add(panelhischart);
                    panelhischart.Dock = DockStyle.Fill;
                    panelRealChart.Controls.Clear();
                    panelTabel.Controls.Clear();
                    
                    montiorChart.SetContainor(panelhischart);
                    DataTable dtHisData = Pub._DBAgent.ExeQuery(sql);
                    //检查性能数据是否为空
                    int selectNum = 0;
                    MonitorParamEntry perfEntry=null;
                    ArrayList nullNameList = new ArrayList();
                    int hisRowCount = dtHisData.Rows.Count;
                    // Counts the selected indicators and those whose column is null in every row.
                    // With 3 selected and 1 column all null, selectNum is 3 - 1 = 2 and the chart
                    // is drawn. With zero rows every Select returns 0, which equals the row count,
                    // so all selected indicators count as empty.
                    foreach (DictionaryEntry item in monitorParamCollection.PerfEntrys)
                    {
                        perfEntry = item.Value as MonitorParamEntry;
                        if (!perfEntry.Selected)
                        {
                            continue;
                        }
                        else
                        {
                            selectNum++;
                            if (hisRowCount.Equals(dtHisData.Select(perfEntry.Name + " IS NULL").Length))
                            {
                                nullNameList.Add(perfEntry.Name);
                            }
                        }
                    }
                    //根据选择的性能指标减去值为空的数量来判断DUNDAS控件中显示的数据是否都为空
                    selectNum = selectNum - nullNameList.Count;
                    if (dtHisData.Rows.Count == 0 || selectNum ==0)
                    {
                        ObvarelMessageBox.Show("该对象未采集到数据！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // A fresh empty panel replaces the one just given to the chart, so no
                        // partial chart stays visible.
                        panelhischart.Controls.Clear();
                        panelhischart.Dispose();
                        panelhischart = new PanelControl();
                        tabPageChart.Controls.Add(panelhischart);
                        panelhischart.Dock = DockStyle.Fill;
                        return;
                    }
                    if (!montiorChart.DrawPerfChart(dtHisData, monitorParamCollection, "start_time"))
                    {
                        ObvarelMessageBox.Show("绘制历史视图出现错误！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    // The grid is added back because panelTabel was cleared above; it is bound to
                    // the same collection the chart used.
                    panelTabel.Controls.Add(ucTableData);
                    ucTableData.BindParamCollection(monitorParamCollection);
                    if (!ucTableData.BindData(dtHisData))
                    {
                        ObvarelMessageBox.Show(ucTableData.GetLastError(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    ucTableData.ResizeCols();

                    // The database's current time, not the local clock, anchors the real-time
                    // chart; T takes the collection period from GetCollectCircle.
                    sql = "SELECT sysdate as currentTime FROM DUAL";
                    DataTable dt=Pub._DBAgent.ExeQuery(sql);


                    monitorRealChart.currentTime = Convert.ToDateTime(dt.Rows[0]["currentTime"]);
                    monitorRealChart.T = monitorParamCollection.GetCollectCircle();

                    sql = "";
                    if (!monitorParamCollection.GetRealPerfSearchSql(ref sql))
                    {
                        ObvarelMessageBox.Show(monitorParamCollection.GetLastError(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // An empty real-time SQL skips the real-time chart, but the refresh thread is
                    // still started or resumed below.
                    if (sql != "")
                    {
                        monitorRealChart.SetContainor(panelRealChart);
                        DataTable dtRealData = Pub._DBAgent.ExeQuery(sql);
                        selectNum = 0;
                        perfEntry = null;
                        nullNameList = new ArrayList();
                        hisRowCount = dtRealData.Rows.Count;
                        foreach (DictionaryEntry item in monitorParamCollection.PerfEntrys)
                        {
                            perfEntry = item.Value as MonitorParamEntry;
                            if (!perfEntry.Selected)
                            {
                                continue;
                            }
                            else
                            {
                                selectNum++;
                                if (hisRowCount.Equals(dtRealData.Select(perfEntry.Name + " IS NULL").Length))
                                {
                                    nullNameList.Add(perfEntry.Name);
                                }
                            }
                        }

                        selectNum = selectNum - nullNameList.Count;
                        // Empty real-time data returns before the thread check below, so this draw
                        // neither starts nor resumes the refresh thread.
                        if (dtRealData.Rows.Count == 0 || selectNum==0) return;
                        if (!monitorRealChart.DrawPerfChart(dtRealData, monitorParamCollection, "start_time"))
                        {
                            ObvarelMessageBox.Show("绘制实时视图出现错误！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                    }
                    // The first completed draw starts the thread; later draws resume it when its
                    // state includes Background or Suspended.
                    if ((addDataRunner.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) != 0)
                    {
                        addDataRunner.Start();
                    }
                    else if ((addDataRunner.ThreadState & (ThreadState.Background | ThreadState.Suspended)) != 0)
                    {
                        addDataRunner.Resume();
                    }
                }
            }
            catch (Exception ex)
            {
                ObvarelMessageBox.Show("绘制分析视图出现错误！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Console.WriteLine(ex.ToString());
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            // Reached only when the try ran to its end. The export menus attach to the first child
            // of each chart panel, so they appear only once a chart control exists, which is what
            // the export handlers' Controls[0] expects.
            if (panelhischart.Controls.Count > 0)
            {
                barManagerHis.SetPopupContextMenu(panelhischart.Controls[0], popupMenuHis);
            }
            if (panelRealChart.Controls.Count > 0)
            {
                barManagerReal.SetPopupContextMenu(panelRealChart.Controls[0], popupMenuReal);
            }
        }

        /// <summary>
        /// treeView1的NodeCheckedChanged事件，当树的结点被选中时，触发此事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Compare-mode selection. Only element nodes may be checked, and checked ones are
            // appended to al_obj_id, al_obj_name and alTreeNode. The first checked object sets
            // resid to its resource type. A sixth object, or one of another type, is rolled back
            // with a warning, and the second object fills the indicator list if it is empty.
            TreeNode tn = e.Node;
            TreeNodeElement tnElement = tn as TreeNodeElement;
            if (tnElement == null)
            {
            
                if (tn.Checked == true)
                {
                    ObvarelMessageBox.Show("请选择该节点下的对象！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Setting Checked raises AfterCheck again for this node; it is not an element,
                    // so that second pass only returns.
                    tn.Checked = false;
                }
                return;
			}
            string resTypeId = tnElement.ElementEntry.ResTypeEntry.ResID; 
            string objId = tnElement.ElementEntry.ElementID;
            string objName = tnElement.ElementEntry.ElementName;
           
            if (tn.Checked == true)
            {
                al_obj_id.Add(objId);
                al_obj_name.Add(objName);
                alTreeNode.Add(tn);
                
				if (al_obj_id.Count == 1)
                {

                    resid = resTypeId;
                }
                if (al_obj_id.Count > 5)
                {
                    ObvarelMessageBox.Show("比较对象的数量上限为5个！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    al_obj_id.Remove(objId);
                    al_obj_name.Remove(objName);
                    alTreeNode.Remove(tn);
                    // Unchecking raises AfterCheck again, so the unchecked branch below also runs
                    // for this node after the lists have been rolled back here.
                    tn.Checked = false;
                    return;
                }
                if (al_obj_id.Count > 1)
                {
                    if (resid != resTypeId)
                    {
                        ObvarelMessageBox.Show("请选择同一类别的分析对象进行性能比较！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        al_obj_id.Remove(objId);
                        al_obj_name.Remove(objName);
                        alTreeNode.Remove(tn);
                        tn.Checked = false;
                        return;
                    }
                }
                if (al_obj_id.Count >= 2 && checkedListBoxMonitor.Items.Count == 0)
                {
                    // The indicators come from the type of the object just checked, which equals
                    // resid after the type check above.
                    AddPerMonter(resTypeId );
                }
                
               
            }
            else
            {
                al_obj_id.Remove(objId);
                al_obj_name.Remove(objName);
                // Going back to one object or none empties the indicator list; checking a second
                // object fills it again through the branch above.
                if (al_obj_id.Count <= 1)
                {
                    checkedListBoxMonitor.Items.Clear();
                }
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Single mode only. A non-element selection clears the list and resid. An element
            // reloads the list only when its type differs from resid or the list is empty, so
            // moving between elements of one type keeps the user's order and checks.
            if(!tvPerfTree.CheckBoxes )
            {
                TreeNodeElement tnElement = tvPerfTree.SelectedNode as TreeNodeElement ;
                if (tnElement == null)
                {
                    checkedListBoxMonitor.Items.Clear();
                    resid = "";
                }
                else if(resid != tnElement.ElementEntry.ResTypeEntry.ResID || checkedListBoxMonitor.Items.Count == 0)
                {
                    resid = tnElement.ElementEntry.ResTypeEntry.ResID;
                    checkedListBoxMonitor.Items.Clear();
                    AddPerMonter(resid);
                }
            }
        }

        #region 根据结点取得周期采集
        /// <summary>
        /// 根据结点取得周期采集
        /// </summary>
        /// <param name="tn"></param>
        /// <returns></returns>
        private string GetPeriod(TreeNode tn)
        {
            
            
            // A second-level node uses its own Tag and a deeper node its parent's Tag, taking the
            // text from "$SUBNET" up to, but not including, the last single quote; a Tag of
            // "id='$SUBNETx'" gives "$SUBNETx". A root node leaves necode empty.
            string necode = "";
            if (tn.Parent != null)
            {
                if (tn.Parent.Parent == null)
                {
                    necode = tn.Tag.ToString().Substring(tn.Tag.ToString().IndexOf("$SUBNET"), tn.Tag.ToString().LastIndexOf("'") - tn.Tag.ToString().IndexOf("$SUBNET"));
                }
                else
                {
                    necode = tn.Parent.Tag.ToString().Substring(tn.Parent.Tag.ToString().IndexOf("$SUBNET"), tn.Parent.Tag.ToString().LastIndexOf("'") - tn.Parent.Tag.ToString().IndexOf("$SUBNET"));
                }
            }
            // Single quotes in the code are doubled before it goes into the SQL literal.
            string sql = string.Format("SELECT period FROM perf_conf_collect_mission WHERE ne_id='{0}'",necode.Replace("'", "''"));
            DataTable dt = ora_agent.ExeQuery(sql);
            // Returns the period of the first matching row, or "5" when the query finds none.
            if (dt.Rows.Count > 0) return dt.Rows[0]["period"].ToString();
            else return "5";
        }
        #endregion

        #region 向CheckListBox中增加性能指标
        /// <summary>
        /// 向CheckListBox中增加性能指标
        /// </summary>
        /// <param name="resid"></param>
        private void AddPerMonter(string resid)
        {
            // A cached collection has each entry's Order reset to OriOrder, the order last saved
            // by the up and down buttons. Otherwise the type is loaded and cached; a failed load
            // shows its error and returns before the list is touched.
            if (_paramColls.ContainsKey(resid))
            {
                _monitorParaColl = (MonitorParamCollection)_paramColls[resid];
                IDictionaryEnumerator et = _monitorParaColl.PerfEntrys.GetEnumerator();
                while (et.MoveNext())
                {
                    MonitorParamEntry pe = et.Value as MonitorParamEntry;
                    pe.Order = pe.OriOrder;
                }
            }
            else
            {
                _monitorParaColl = new MonitorParamCollection();
                _monitorParaColl.SetResid(resid);
                if (!_monitorParaColl.FillPerfEntry())
                {
                    ObvarelMessageBox.Show(_monitorParaColl.GetLastError(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                _paramColls.Add(resid, _monitorParaColl);
            }
            // Records the cached collection's table name.
            viewsource = _monitorParaColl.TableName;

            ListBoxItem item = null;
            MonitorParamEntry param;
            Hashtable hs = _monitorParaColl.PerfEntrys;
            checkedListBoxMonitor.Items.Clear();
            
            // Rows are added by Order, counting from 1: pass count rescans the whole table for the
            // entry whose Order is count + 1. Orders 2, 1, 3 stored in any hash order give the
            // rows for 1, 2, 3; an entry whose Order is outside 1..Count gets no row.
            IDictionaryEnumerator enu = hs.GetEnumerator();
            for (int count = 0; count < hs.Count; count++)
            {
                enu.Reset();
                while(enu.MoveNext())
                {
                    param = enu.Value as MonitorParamEntry;
                    if (param.Order == count + 1)
                    {
                        item = new ListBoxItem();
                        item.Name = param.Name;
                        item.Caption = param.Caption;
                        checkedListBoxMonitor.Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem(item));
                        break;
                    }
                }
            }
        }
        #endregion

        private void buttonArc_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Moves the selected indicator up one row; the top row or no selection (-1) does
                // nothing. The two rows swap values and check states, the selection follows, and
                // in _monitorParaColl the moved entry's Order and OriOrder drop by 1 while the
                // entry above rises by 1, so AddPerMonter rebuilds the list in this order later.
                int itemIndex = checkedListBoxMonitor.SelectedIndex;
                if (itemIndex > 0)
                {
                    ListBoxItem lbItem = (checkedListBoxMonitor.Items[itemIndex] as DevExpress.XtraEditors.Controls.CheckedListBoxItem).Value as ListBoxItem;
                    ListBoxItem lbItemUp = (checkedListBoxMonitor.Items[itemIndex - 1] as DevExpress.XtraEditors.Controls.CheckedListBoxItem).Value as ListBoxItem;
                    CheckState m_checkTypeUp = checkedListBoxMonitor.GetItemCheckState(itemIndex - 1);
                    (checkedListBoxMonitor.Items[itemIndex - 1] as DevExpress.XtraEditors.Controls.CheckedListBoxItem).Value = lbItem;
                    checkedListBoxMonitor.SetItemCheckState(itemIndex - 1, checkedListBoxMonitor.GetItemCheckState(itemIndex));
                    (checkedListBoxMonitor.Items[itemIndex] as DevExpress.XtraEditors.Controls.CheckedListBoxItem).Value = lbItemUp;
                    checkedListBoxMonitor.SetItemCheckState(itemIndex, m_checkTypeUp);
                    checkedListBoxMonitor.SelectedIndex = itemIndex - 1;
                    (_monitorParaColl.PerfEntrys[lbItem.Name] as MonitorParamEntry).Order -= 1;
                    (_monitorParaColl.PerfEntrys[lbItemUp.Name] as MonitorParamEntry).Order += 1;
                    (_monitorParaColl.PerfEntrys[lbItem.Name] as MonitorParamEntry).OriOrder -= 1;
                    (_monitorParaColl.PerfEntrys[lbItemUp.Name] as MonitorParamEntry).OriOrder += 1;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a row name missing from _monitorParaColl, is only logged.
                Console.WriteLine(ex.Message);
            }

            
        }
       

        private void buttonDesc_Click(object sender, System.EventArgs e)
        {
            // Mirror of buttonArc_Click: moves the selected row down one place, and the last row
            // or no selection does nothing. Unlike buttonArc_Click, this one has no try around it.
            int itemIndex = checkedListBoxMonitor.SelectedIndex;
            if (itemIndex >= 0 && itemIndex<checkedListBoxMonitor.Items.Count-1)
            {
                ListBoxItem lbItem = (checkedListBoxMonitor.Items[itemIndex] as DevExpress.XtraEditors.Controls.CheckedListBoxItem).Value as ListBoxItem;
                ListBoxItem lbItemDown = (checkedListBoxMonitor.Items[itemIndex+1] as DevExpress.XtraEditors.Controls.CheckedListBoxItem).Value as ListBoxItem;
                CheckState m_checkTypeDown = checkedListBoxMonitor.GetItemCheckState(itemIndex + 1);
                (checkedListBoxMonitor.Items[itemIndex+1] as DevExpress.XtraEditors.Controls.CheckedListBoxItem).Value = lbItem;
                checkedListBoxMonitor.SetItemCheckState(itemIndex + 1, checkedListBoxMonitor.GetItemCheckState(itemIndex));
                (checkedListBoxMonitor.Items[itemIndex] as DevExpress.XtraEditors.Controls.CheckedListBoxItem).Value = lbItemDown;
                checkedListBoxMonitor.SetItemCheckState(itemIndex, m_checkTypeDown);
                
                checkedListBoxMonitor.SelectedIndex = itemIndex + 1;
                (_monitorParaColl.PerfEntrys[lbItem.Name] as MonitorParamEntry).Order += 1;
                (_monitorParaColl.PerfEntrys[lbItemDown.Name] as MonitorParamEntry).Order -= 1;
                (_monitorParaColl.PerfEntrys[lbItem.Name] as MonitorParamEntry).OriOrder += 1;
                (_monitorParaColl.PerfEntrys[lbItemDown.Name] as MonitorParamEntry).OriOrder -= 1;

            }

        }
      
        private void comboBoxChartType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only the three texts listed in the combo are matched; any other text leaves
            // chartType as it was. The type goes to the history chart object only, not to the
            // real-time chart.
            switch (comboBoxChartType.SelectedItem.ToString())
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
            if (montiorChart != null)
            {
                montiorChart.viewType = chartType;
            }
        }

        private void comboIsCompare_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The handler is detached so unchecking nodes below skips the compare-mode logic and
            // its messages. Either choice resets resid, the indicator list and the checked
            // objects; "是" turns checkboxes on, and any other choice unchecks nodes on the first
            // three tree levels. Errors are swallowed, and the handler is attached again after the
            // try.
            tvPerfTree.AfterCheck -= eventAfterChecked;
            try
            {
                resid = "";
                checkedListBoxMonitor.Items.Clear();
                al_obj_id.Clear();
                al_obj_name.Clear();
                labelMonitorObj.Text = "性能指标实时分析数据";
                if (comboIsCompare.SelectedItem.ToString() == "是")
                {
                    tvPerfTree.CheckBoxes = true;

                }
                else
                {
                    //清空监控列表
                    tvPerfTree.CheckBoxes = false;
                    foreach (TreeNode tnGroup in tvPerfTree.Nodes)
                    {
                        if (tnGroup.Checked == true)
                            tnGroup.Checked = false;
                    }
                    // Second level: children of each root node.
                    for (int i = 0; i < tvPerfTree.Nodes.Count; i++)
                    {
                        foreach (TreeNode tnResType in tvPerfTree.Nodes[i].Nodes)
                        {

                            if (tnResType.Checked == true)
                                tnResType.Checked = false;

                        }
                    }

                    // Third level: grandchildren of each root node; deeper nodes are not visited.
                    for (int i = 0; i < tvPerfTree.Nodes.Count; i++)
                    {
                        for (int j = 0; j < tvPerfTree.Nodes[i].Nodes.Count; j++)
                        {

                            foreach (TreeNode tnElement in tvPerfTree.Nodes[i].Nodes[j].Nodes)
                            {
                                if (tnElement.Checked == true)
                                    tnElement.Checked = false;

                            }
                        }
                    }


                }
            }
            catch
            {
            }
            tvPerfTree.AfterCheck += eventAfterChecked;
        }


        #region 线程执行方法
        /// <summary>
        /// 刷新实时性能数据
        /// </summary>
        private void AddDataThreadLoop()
        {
            string sql;
            try{
                // Runs until aborted. Each pass sleeps nReFreshInterval first, so the first
                // refresh comes a minute after start. It then reads the database time and the
                // real-time SQL from monitorParamCollection and passes the result to
                // monitorRealChart.ReFreshData. An empty SQL skips the pass, and errors in a pass
                // are logged while the loop goes on.
                while (true)
                {
                    try
                    {
                        Thread.Sleep(this.nReFreshInterval);
                        Console.WriteLine("刷新实时性能数据....");
                        sql = "";
                        sql="SELECT sysdate as currentTime FROM DUAL";
                        DataTable dtTime = Pub._DBAgent.ExeQuery(sql);
                        monitorRealChart.currentTime = Convert.ToDateTime(dtTime.Rows[0]["currentTime"]);
                        //查询实时数据
                        sql = "";
                        if (!monitorParamCollection.GetRealPerfSearchSql(ref sql))
                        {
                            Console.WriteLine(monitorParamCollection.GetLastError());
                            continue;
                        }
                        if (sql.Equals(""))
                        {
                            continue;
                        }
                        DataTable dtReal=Pub._DBAgent.ExeQuery(sql);
                        monitorRealChart.ReFreshData(dtReal, monitorParamCollection);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("刷新实时性能数据异常信息");
                        Console.WriteLine(ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // The ThreadAbortException from Dispose's Abort is raised again by the runtime at
                // the end of the inner catch, so it arrives here and the thread ends after
                // logging.
                Console.WriteLine("刷新实时性能数据异常信息");
                Console.WriteLine(ex.ToString());
            }

        }
        #endregion

        /// <summary>
        /// 窗体关闭时释放资源
        /// </summary>
        private void FrmPerfMonitor_Closed(object sender, System.EventArgs e)
        {
            // Going through Dispose also resumes if needed and aborts the refresh thread.
            Dispose(true);
        }


        #region 得到对时间范围查询的最小日期
        /// <summary>
        /// 得到对时间范围查询的最小日期 
        /// </summary>
        /// <returns></returns>
        private DateTime GetMinDate()
        {
            // The result is midnight at the start of the day 30 days before today.
            DateTime today = DateTime.Now;
            today = today.AddDays(-30);

            return new DateTime(today.Year, today.Month, today.Day, 0, 0, 0, 0);
        }
        #endregion


        private void dtpEndTime_ValueChanged(object sender, System.EventArgs e)
        {
            // Keeps the end time between GetMinDate and now. Setting Value raises ValueChanged
            // again; that second call finds the value in range and changes nothing.
            if (enddateEdit.Value < GetMinDate())
            {
                enddateEdit.Value = GetMinDate();
            }
            if (enddateEdit.Value > DateTime.Now)
            {
                enddateEdit.Value = DateTime.Now;
            }
        }

        /// <summary>
        /// 全选按钮的点击
        /// </summary>
        private void btnAll_Click(object sender, System.EventArgs e)
        {
            ChangeItemCheckState(true);
        }

        /// <summary>
        /// 全不选按钮的点击
        /// </summary>
        private void btnNone_Click(object sender, System.EventArgs e)
        {
            ChangeItemCheckState(false);
        }

        /// <summary>
        /// 根据是否选中改变checkedListBoxMonitor中的item选中状态
        /// </summary>
        /// <param name="isCheck"></param>
        private void ChangeItemCheckState(bool isCheck)
        {
            // Shared by the select-all and reset buttons; each row's check state is set in turn.
            for (int i = 0; i < checkedListBoxMonitor.Items.Count; i++)
            {
                checkedListBoxMonitor.SetItemChecked(i, isCheck);
            }
        }

        private void checkedListBoxMonitor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        
        }

        private void checkedListBoxMonitor_Leave(object sender, System.EventArgs e)
        {
            // Hides the hint that the MouseUp handler showed.
            this.toolTipController.HideHint();
        }

        #region 图片处理功能
        /// <summary>
        /// 导出历史性能比较图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barBtnExportHisChart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Controls[0] is the chart control the history chart put into panelhischart; this menu
            // is attached only when such a child exists.
            ExportChart(panelhischart.Controls[0], "性能历史分析数据图");
        }

        /// <summary>
        /// 导出实时性能比较图
        /// </summary>
        private void barBtnExportRealChart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same for the real-time panel, whose menu is also attached only when a chart control
            // is present.
            ExportChart(panelRealChart.Controls[0], "性能实时分析数据图");
        }

        /// <summary>
        /// 将图片描述信息写入图片
        /// </summary>
        /// <param name="filePath">图片的路径</param>
        protected void SetPicDescription(string filePath)
        {
            // A missing file does nothing. The tree path is split on backslash, the TreeView's
            // default path separator in FullPath, and its first two parts go into the text:
            // "A\B\C" gives type A and name B. With fewer than two parts the text is empty but the
            // file is still rewritten.
            if (File.Exists(filePath))
            {
                string message = "";
                string[] strArray = picDescription.Split('\\');
                if (strArray.Length >= 2)
                {
                    message = "设备类型：" + strArray[0] + "   备注名称：" + strArray[1];
                }
                // The image is built from an in-memory copy of the bytes, so no file handle stays
                // open and the file can be deleted and saved again under the same name.
                byte[] bytes = File.ReadAllBytes(filePath);
                MemoryStream stream = new MemoryStream(bytes);
                Image image = Image.FromStream(stream);
                Graphics g = Graphics.FromImage(image);
                // Text is drawn in 9-point 宋体 at pixel (230, 30) of the image.
                g.DrawString(message, new Font("宋体", 9), System.Drawing.Brushes.Black, new PointF(230, 30));
                File.Delete(filePath);
                image.Save(filePath);
            }
        }

        /// <summary>
        /// 导出图片
        /// </summary>
        /// <param name="con"></param>
        /// <param name="strName"></param>
        private void ExportChart(Control con, string strName)
        {
            // Renders the control into a bitmap of its own size before the save dialog opens. Only
            // names ending in .jpg or .bmp are saved, with the format picked by extension; any
            // other name shows an error. Cancelling returns without any message. On success the
            // message is shown first, and then the tree path is stamped onto the saved file.
            string errorMessage = "";
            string sFileName = "";
            try
            {
                SaveFileDialog myDlgSaveReport = new SaveFileDialog();
                myDlgSaveReport.DefaultExt = ".jpg";
                myDlgSaveReport.FileName = strName + ".jpg";
                myDlgSaveReport.Filter = "JPEG文件(*.jpg)|*.jpg|BMP文件(*.bmp)|*.bmp";
                myDlgSaveReport.Title = strName;
                Bitmap bitmap = new Bitmap(con.Width, con.Height);
                Rectangle rec = new Rectangle();
                rec.X = 0;
                rec.Y = 0;
                rec.Width = con.Width;
                rec.Height = con.Height;
                con.DrawToBitmap(bitmap, rec);
                if (myDlgSaveReport.ShowDialog() == DialogResult.OK)
                {
                    string fname = myDlgSaveReport.FileName;
                    sFileName = myDlgSaveReport.FileName;
                    if (myDlgSaveReport.FileName.ToLower().EndsWith(".bmp") ||
                        myDlgSaveReport.FileName.ToLower().EndsWith(".jpg"))
                    {
                        // A name ending in .bmp is saved as BMP; any other accepted name, that is
                        // .jpg, as JPEG.
                        bitmap.Save(sFileName, sFileName.ToLower().EndsWith(".bmp") ? System.Drawing.Imaging.ImageFormat.Bmp : System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    else
                    {
                        errorMessage = "文件格式错误！";
                    }
                }
                else
                {
                    return;
                }
                myDlgSaveReport.Dispose();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ObvarelMessageBox.Show("导出失败！失败原因：" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // errorMessage is set only by the unsupported-extension branch above; exceptions have
            // already shown their own message and returned.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                ObvarelMessageBox.Show("导出失败！失败原因：" + errorMessage, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                ObvarelMessageBox.Show("导出成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                SetPicDescription(sFileName);
            }
        }
        #endregion
    }
}
