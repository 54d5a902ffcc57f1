// Designer piece of NetFlowDisplay, rebuilt from what the other six pieces declare and use.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Dundas.Charting.WinControl;

namespace TelvaTor
{
    public partial class NetFlowDisplay
    {
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Creates the controls. Tab pages are added in the order the index-based handlers read:
        /// 0 SpApp, 1 App, 2 Src, 3 Dst, 4 Session.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTipCtrl = new DevExpress.Utils.ToolTipController(this.components);
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.bmNetFlow = new BarManager(this.components);
            this.pmOther = new PopupMenu(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.barBtnOther = new BarButtonItem();
            this.barBtnSrcPort = new BarButtonItem();
            this.barSubItemPort = new BarSubItem();
            this.pmBtnIPInfo = new BarButtonItem();
            this.pmBtnDeviceProperty = new BarButtonItem();
            this.pmBtnSrcIPInfo = new BarButtonItem();
            this.pmBtnSrcIPDevice = new BarButtonItem();
            this.pmBtnDstIPInfo = new BarButtonItem();
            this.pmBtnDstIPDevice = new BarButtonItem();
            this.barSubDeviceAbout = new BarSubItem();
            this.pmBtnPortUp = new BarButtonItem();
            this.pmBtnPortDown = new BarButtonItem();
            this.barSubDeviceAboutSrc = new BarSubItem();
            this.pmBtnPortUpSrc = new BarButtonItem();
            this.pmBtnPortDownSrc = new BarButtonItem();
            this.barSubDeviceAboutDst = new BarSubItem();
            this.pmBtnPortUpDst = new BarButtonItem();
            this.pmBtnPortDownDst = new BarButtonItem();
            this.panelMain = new PanelControl();
            this.label1 = new LabelControl();
            this.label2 = new LabelControl();
            this.label3 = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.popupContainerEdit = new PopupContainerEdit();
            this.startdateEdit = new ObvarelCommonSupport.Controls.ObvarelDateTimePicker();
            this.enddateEdit = new ObvarelCommonSupport.Controls.ObvarelDateTimePicker();
            this.comboBoxPort = new ComboBoxEdit();
            this.btnDraw = new SimpleButton();
            this.popupContainerControl = new PopupContainerControl();
            this.pnlRes = new PanelControl();
            this.tbRes = new XtraTabControl();
            this.tpObj = new XtraTabPage();
            this.tpGroup = new XtraTabPage();
            this.trLstObj = new DevExpress.XtraTreeList.TreeList();
            this.trLstObjColObj = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.pcbStatus = new PictureBox();
            this.popBtnRefresh = new SimpleButton();
            this.popBtnOK = new SimpleButton();
            this.popBtnCancle = new SimpleButton();
            this.tabControl1 = new XtraTabControl();
            this.tabPageSpApp = new XtraTabPage();
            this.tabPageApp = new XtraTabPage();
            this.tabPageSrc = new XtraTabPage();
            this.tabPageDst = new XtraTabPage();
            this.tabPageSession = new XtraTabPage();
            this.panelSpAppChart = new PanelControl();
            this.splitterControl2 = new SplitterControl();
            this.panelControl2 = new PanelControl();
            this.panelControl1 = new PanelControl();
            this.btnAppMng = new SimpleButton();
            this.gridCtrSpAPP = new GridControl();
            this.gridViewSpAPP = new GridView();
            this.gridColSpAppIP = new GridColumn();
            this.gridColSpAPPSysName = new GridColumn();
            this.gridColSpAPPDept = new GridColumn();
            this.gridColSpAPPFlow = new GridColumn();
            this.groupBoxApp = new GroupControl();
            this.panelAppChart = new PanelControl();
            this.chartApp = new Chart();
            this.imageListBoxApp = new ImageListBoxControl();
            this.splitter2 = new SplitterControl();
            this.pnlAPPBytes = new PanelControl();
            this.lblAppTotal = new LabelControl();
            this.panelUCPageAPP = new PanelControl();
            this.gridCtrAPP = new GridControl();
            this.gridViewAPP = new GridView();
            this.gridColAPPAPPName = new GridColumn();
            this.gridColDstPort = new GridColumn();
            this.gridColProtocol = new GridColumn();
            this.gridColAppInBytes = new GridColumn();
            this.gridColAPPRange = new GridColumn();
            this.groupBoxSrc = new GroupControl();
            this.panelSrcChart = new PanelControl();
            this.chartSrc = new Chart();
            this.imageListBoxSrc = new ImageListBoxControl();
            this.splitter3 = new SplitterControl();
            this.pnlSrcBytes = new PanelControl();
            this.lblSourceTotal = new LabelControl();
            this.panelUCPageSrc = new PanelControl();
            this.gridCtrSrcIP = new GridControl();
            this.gridViewSrc = new GridView();
            this.gridColSRCSrcIP = new GridColumn();
            this.gridColSRCIPAsc = new GridColumn();
            this.gridColSRCInBytes = new GridColumn();
            this.gridColSRCRange = new GridColumn();
            this.groupBoxDst = new GroupControl();
            this.panelDstChart = new PanelControl();
            this.chartDst = new Chart();
            this.imageListBoxDst = new ImageListBoxControl();
            this.splitter4 = new SplitterControl();
            this.pnlDstBytes = new PanelControl();
            this.lblDestTotal = new LabelControl();
            this.panelUCPageDst = new PanelControl();
            this.gridCtrDST = new GridControl();
            this.gridViewDst = new GridView();
            this.gridColDSPDstIP = new GridColumn();
            this.gridColDSTIPAsc = new GridColumn();
            this.gridColDSTInBytes = new GridColumn();
            this.gridColDSTRange = new GridColumn();
            this.groupBoxSess = new GroupControl();
            this.panelSessChart = new PanelControl();
            this.chartSess = new Chart();
            this.imageListBoxSess = new ImageListBoxControl();
            this.splitter5 = new SplitterControl();
            this.pnlSessBytes = new PanelControl();
            this.lblSessionTotal = new LabelControl();
            this.panelUCPageSess = new PanelControl();
            this.gridCtrSess = new GridControl();
            this.gridViewSess = new GridView();
            this.gridColSessSerial = new GridColumn();
            this.gridColSessSrcIP = new GridColumn();
            this.gridColSessSrcIPAsc = new GridColumn();
            this.gridColSessDstIP = new GridColumn();
            this.gridColSessDstIPAsc = new GridColumn();
            this.gridColSessInBytes = new GridColumn();
            this.gridColSessRange = new GridColumn();
            this.SuspendLayout();
            // 
            // bmNetFlow / pmOther: the grid context menu
            // 
            this.bmNetFlow.DockControls.Add(this.barDockControlTop);
            this.bmNetFlow.DockControls.Add(this.barDockControlBottom);
            this.bmNetFlow.DockControls.Add(this.barDockControlLeft);
            this.bmNetFlow.DockControls.Add(this.barDockControlRight);
            this.bmNetFlow.Form = this;
            this.bmNetFlow.Items.AddRange(new BarItem[] {
            this.barBtnOther, this.barBtnSrcPort, this.barSubItemPort, this.pmBtnIPInfo, this.pmBtnDeviceProperty,
            this.pmBtnSrcIPInfo, this.pmBtnSrcIPDevice, this.pmBtnDstIPInfo, this.pmBtnDstIPDevice,
            this.barSubDeviceAbout, this.pmBtnPortUp, this.pmBtnPortDown, this.barSubDeviceAboutSrc, this.pmBtnPortUpSrc,
            this.pmBtnPortDownSrc, this.barSubDeviceAboutDst, this.pmBtnPortUpDst, this.pmBtnPortDownDst});
            InitBarItem(this.barBtnOther, "其他分析", this.barBtnOther_ItemClick);
            InitBarItem(this.barBtnSrcPort, "源端口分析", this.barBtnSrcPort_ItemClick);
            InitBarItem(this.barSubItemPort, "端口", this.barSubItemPort_ItemClick);
            InitBarItem(this.pmBtnIPInfo, "IP信息", this.pmBtnIPInfo_ItemClick);
            InitBarItem(this.pmBtnDeviceProperty, "接入设备", this.pmBtnDeviceProperty_ItemClick);
            InitBarItem(this.pmBtnSrcIPInfo, "源IP信息", this.pmBtnSrcIPInfo_ItemClick);
            InitBarItem(this.pmBtnSrcIPDevice, "源IP接入设备", this.pmBtnSrcIPDevice_ItemClick);
            InitBarItem(this.pmBtnDstIPInfo, "目的IP信息", this.pmBtnDstIPInfo_ItemClick);
            InitBarItem(this.pmBtnDstIPDevice, "目的IP接入设备", this.pmBtnDstIPDevice_ItemClick);
            InitBarItem(this.barSubDeviceAbout, "接入端口", null);
            InitBarItem(this.pmBtnPortUp, "开启端口", this.pmBtnPortUp_ItemClick);
            InitBarItem(this.pmBtnPortDown, "关闭端口", this.pmBtnPortDown_ItemClick);
            InitBarItem(this.barSubDeviceAboutSrc, "源IP接入端口", null);
            InitBarItem(this.pmBtnPortUpSrc, "开启端口", this.pmBtnPortUpSrc_ItemClick);
            InitBarItem(this.pmBtnPortDownSrc, "关闭端口", this.pmBtnPortDownSrc_ItemClick);
            InitBarItem(this.barSubDeviceAboutDst, "目的IP接入端口", null);
            InitBarItem(this.pmBtnPortUpDst, "开启端口", this.pmBtnPortUpDst_ItemClick);
            InitBarItem(this.pmBtnPortDownDst, "关闭端口", this.pmBtnPortDownDst_ItemClick);
            this.barSubDeviceAbout.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.pmBtnPortUp), new LinkPersistInfo(this.pmBtnPortDown)});
            this.barSubDeviceAboutSrc.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.pmBtnPortUpSrc), new LinkPersistInfo(this.pmBtnPortDownSrc)});
            this.barSubDeviceAboutDst.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.pmBtnPortUpDst), new LinkPersistInfo(this.pmBtnPortDownDst)});
            this.pmOther.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.barBtnOther), new LinkPersistInfo(this.barBtnSrcPort),
            new LinkPersistInfo(this.pmBtnIPInfo, true), new LinkPersistInfo(this.pmBtnDeviceProperty),
            new LinkPersistInfo(this.pmBtnSrcIPInfo), new LinkPersistInfo(this.pmBtnSrcIPDevice),
            new LinkPersistInfo(this.pmBtnDstIPInfo), new LinkPersistInfo(this.pmBtnDstIPDevice),
            new LinkPersistInfo(this.barSubDeviceAbout, true), new LinkPersistInfo(this.barSubDeviceAboutSrc),
            new LinkPersistInfo(this.barSubDeviceAboutDst)});
            this.pmOther.Manager = this.bmNetFlow;
            this.pmOther.Name = "pmOther";
            this.pmOther.Popup += new System.EventHandler(this.pmOther_Popup);
            // 
            // panelMain: object, time range, direction, draw
            // 
            this.panelMain.Dock = DockStyle.Top;
            this.panelMain.Height = 32;
            Put(this.panelMain, this.label1, 6, 52, "采集点：");
            Put(this.panelMain, this.popupContainerEdit, 60, 180, null);
            Put(this.panelMain, this.label2, 250, 64, "开始时间：");
            Put(this.panelMain, this.startdateEdit, 316, 160, null);
            Put(this.panelMain, this.label3, 486, 64, "结束时间：");
            Put(this.panelMain, this.enddateEdit, 552, 160, null);
            Put(this.panelMain, this.labelControl1, 722, 40, "方向：");
            Put(this.panelMain, this.comboBoxPort, 764, 90, null);
            Put(this.panelMain, this.btnDraw, 866, 80, "分析绘制");
            this.btnDraw.SetBounds(866, 4, 80, 25);
            this.popupContainerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupContainerEdit.Properties.PopupControl = this.popupContainerControl;
            this.popupContainerEdit.Properties.PopupSizeable = false;
            this.popupContainerEdit.Properties.ShowPopupCloseButton = false;
            this.startdateEdit.ValueChanged += new System.EventHandler(this.dateTPStart_ValueChanged);
            this.startdateEdit.ValueChanged += new System.EventHandler(this.startdateEdit_EditValueChanged);
            this.enddateEdit.ValueChanged += new System.EventHandler(this.dateTPEnd_ValueChanged);
            this.comboBoxPort.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxPort.SelectedIndexChanged += new System.EventHandler(this.comboBoxPort_SelectedIndexChanged);
            this.btnDraw.Click += new System.EventHandler(this.btnDraw_Click);
            // 
            // popupContainerControl: the router / port tree shown by popupContainerEdit
            // 
            this.popupContainerControl.Size = new Size(253, 266);
            this.popupContainerControl.Controls.Add(this.pnlRes);
            this.pnlRes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlRes.Dock = DockStyle.Top;
            this.pnlRes.Height = 233;
            this.pnlRes.Controls.Add(this.tbRes);
            this.tbRes.Dock = DockStyle.Fill;
            this.tbRes.TabPages.AddRange(new XtraTabPage[] { this.tpObj, this.tpGroup });
            this.tbRes.SelectedTabPage = this.tpObj;
            this.tpObj.Text = "设备";
            this.tpObj.Controls.Add(this.pcbStatus);
            this.tpObj.Controls.Add(this.trLstObj);
            this.tpGroup.Text = "分组";
            this.tpGroup.PageVisible = false;
            this.pcbStatus.Anchor = AnchorStyles.None;
            this.pcbStatus.Location = new Point(108, 87);
            this.pcbStatus.Size = new Size(20, 20);
            this.pcbStatus.Visible = false;
            this.trLstObj.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.trLstObjColObj });
            this.trLstObj.Dock = DockStyle.Fill;
            this.trLstObj.OptionsView.ShowColumns = false;
            this.trLstObj.OptionsView.ShowIndicator = false;
            this.trLstObj.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.trLstObj_FocusedNodeChanged);
            this.trLstObj.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.trLstObj_BeforeExpand);
            this.trLstObjColObj.FieldName = "UserLabel";
            this.trLstObjColObj.OptionsColumn.AllowEdit = false;
            this.trLstObjColObj.Visible = true;
            this.trLstObjColObj.VisibleIndex = 0;
            this.popBtnRefresh.SetBounds(7, 237, 53, 25);
            this.popBtnRefresh.Text = "刷新";
            this.popBtnRefresh.Click += new System.EventHandler(this.popBtnRefresh_Click);
            this.popBtnOK.SetBounds(134, 237, 53, 25);
            this.popBtnOK.Text = "确定";
            this.popBtnOK.Click += new System.EventHandler(this.popBtnOK_Click);
            this.popBtnCancle.SetBounds(193, 237, 53, 25);
            this.popBtnCancle.Text = "取消";
            this.popBtnCancle.Click += new System.EventHandler(this.popBtnCancle_Click);
            this.popupContainerControl.Controls.Add(this.popBtnRefresh);
            this.popupContainerControl.Controls.Add(this.popBtnOK);
            this.popupContainerControl.Controls.Add(this.popBtnCancle);
            // 
            // tabPageSpApp: important applications (bar chart built at run time in panelSpAppChart)
            // 
            InitGrid(this.gridCtrSpAPP, this.gridViewSpAPP,
                Col(this.gridColSpAppIP, "IP地址", "IP"), Col(this.gridColSpAPPSysName, "系统名称", "SystemName"),
                Col(this.gridColSpAPPDept, "所属部门", "Dept"), Col(this.gridColSpAPPFlow, "流量(KB)", "InBytes"));
            this.panelSpAppChart.Dock = DockStyle.Top;
            this.panelSpAppChart.Height = 260;
            this.splitterControl2.Dock = DockStyle.Top;
            this.btnAppMng.Dock = DockStyle.Left;
            this.btnAppMng.Text = "应用管理";
            this.btnAppMng.Click += new System.EventHandler(this.btnAppMng_Click);
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl2.Dock = DockStyle.Top;
            this.panelControl2.Height = 30;
            this.panelControl2.Controls.Add(this.panelControl1);
            this.panelControl2.Controls.Add(this.btnAppMng);
            this.tabPageSpApp.Text = "重要应用流量";
            this.tabPageSpApp.Controls.Add(this.gridCtrSpAPP);
            this.tabPageSpApp.Controls.Add(this.panelControl2);
            this.tabPageSpApp.Controls.Add(this.splitterControl2);
            this.tabPageSpApp.Controls.Add(this.panelSpAppChart);
            // 
            // tabPageApp, tabPageSrc, tabPageDst, tabPageSession: pie chart + legend list, total + pager, grid
            // 
            InitFlowPage(this.tabPageApp, "应用层TCP/UDP", this.groupBoxApp, this.panelAppChart, this.chartApp, this.imageListBoxApp,
                this.splitter2, this.pnlAPPBytes, this.lblAppTotal, this.panelUCPageAPP, this.gridCtrAPP, this.gridViewAPP,
                Col(this.gridColAPPAPPName, "应用名称", "AppName"), Col(this.gridColDstPort, "目的端口", "DstPort"),
                Col(this.gridColProtocol, "协议", "Protocol"), Col(this.gridColAppInBytes, "流量(KB)", "InBytes"),
                Col(this.gridColAPPRange, "百分比(%)", "Range"));
            InitFlowPage(this.tabPageSrc, "流量源IP排行", this.groupBoxSrc, this.panelSrcChart, this.chartSrc, this.imageListBoxSrc,
                this.splitter3, this.pnlSrcBytes, this.lblSourceTotal, this.panelUCPageSrc, this.gridCtrSrcIP, this.gridViewSrc,
                Col(this.gridColSRCSrcIP, "源IP地址", "SrcIP"), Col(this.gridColSRCIPAsc, "归属", "IPAsc"),
                Col(this.gridColSRCInBytes, "流量(KB)", "InBytes"), Col(this.gridColSRCRange, "百分比(%)", "Range"));
            InitFlowPage(this.tabPageDst, "流量目的IP排行", this.groupBoxDst, this.panelDstChart, this.chartDst, this.imageListBoxDst,
                this.splitter4, this.pnlDstBytes, this.lblDestTotal, this.panelUCPageDst, this.gridCtrDST, this.gridViewDst,
                Col(this.gridColDSPDstIP, "目的IP地址", "DstIP"), Col(this.gridColDSTIPAsc, "归属", "IPAsc"),
                Col(this.gridColDSTInBytes, "流量(KB)", "InBytes"), Col(this.gridColDSTRange, "百分比(%)", "Range"));
            InitFlowPage(this.tabPageSession, "流量会话排行", this.groupBoxSess, this.panelSessChart, this.chartSess, this.imageListBoxSess,
                this.splitter5, this.pnlSessBytes, this.lblSessionTotal, this.panelUCPageSess, this.gridCtrSess, this.gridViewSess,
                Col(this.gridColSessSerial, "序号", "Serial"), Col(this.gridColSessSrcIP, "源IP地址", "SrcIP"),
                Col(this.gridColSessSrcIPAsc, "源IP归属", "SrcIPAsc"), Col(this.gridColSessDstIP, "目的IP地址", "DstIP"),
                Col(this.gridColSessDstIPAsc, "目的IP归属", "DstIPAsc"), Col(this.gridColSessInBytes, "流量(KB)", "InBytes"),
                Col(this.gridColSessRange, "百分比(%)", "Range"));
            this.imageListBoxApp.SelectedIndexChanged += new System.EventHandler(this.imageListBoxApp_SelectedIndexChanged);
            this.imageListBoxSrc.SelectedIndexChanged += new System.EventHandler(this.imageListBoxSrc_SelectedIndexChanged);
            this.imageListBoxDst.SelectedIndexChanged += new System.EventHandler(this.imageListBoxDst_SelectedIndexChanged);
            this.imageListBoxSess.SelectedIndexChanged += new System.EventHandler(this.imageListBoxSess_SelectedIndexChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.TabPages.AddRange(new XtraTabPage[] {
            this.tabPageSpApp, this.tabPageApp, this.tabPageSrc, this.tabPageDst, this.tabPageSession});
            this.tabControl1.SelectedTabPage = this.tabPageSpApp;
            this.tabControl1.SelectedPageChanged += new TabPageChangedEventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // toolTipCtrl
            // 
            this.toolTipCtrl.AutoPopDelay = 2000;
            // 
            // NetFlowDisplay
            // 
            this.ClientSize = new Size(1000, 700);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.popupContainerControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "NetFlowDisplay";
            this.Text = "流量分析";
            this.Load += new System.EventHandler(this.NetFlowDisplay_Load);
            this.FormClosing += new FormClosingEventHandler(this.NetFlowDisplay_FormClosing);
            this.Resize += new System.EventHandler(this.NetFlowDisplay_Resize);
            this.ResumeLayout(false);
        }
        #endregion

        private static void InitBarItem(BarItem item, string caption, ItemClickEventHandler handler)
        {
            item.Caption = caption;
            if (handler != null)
                item.ItemClick += handler;
        }

        private static void Put(Control parent, Control c, int x, int width, string text)
        {
            c.Location = new Point(x, 6);
            c.Width = width;
            if (text != null)
                c.Text = text;
            parent.Controls.Add(c);
        }

        internal static GridColumn Col(GridColumn col, string caption, string field)
        {
            col.Caption = caption;
            col.FieldName = field;
            col.Visible = true;
            return col;
        }

        internal static void InitGrid(GridControl grid, GridView view, params GridColumn[] cols)
        {
            for (int i = 0; i < cols.Length; i++)
                cols[i].VisibleIndex = i;
            view.Columns.AddRange(cols);
            view.GridControl = grid;
            view.OptionsBehavior.Editable = false;
            view.OptionsView.ShowGroupPanel = false;
            grid.MainView = view;
            grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { view });
            grid.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// One analysis page: group box (pie chart "Default" + legend list), splitter, total and pager row, grid.
        /// </summary>
        private void InitFlowPage(XtraTabPage page, string text, GroupControl group, PanelControl chartPanel, Chart chart,
            ImageListBoxControl list, SplitterControl splitter, PanelControl bytesPanel, LabelControl total,
            PanelControl pagerPanel, GridControl grid, GridView view, params GridColumn[] cols)
        {
            InitGrid(grid, view, cols);
            chart.ChartAreas.Add("Default");
            Series series = chart.Series.Add("Default");
            series.ChartType = "Pie";
            series.ChartArea = "Default";
            chart.Legends[0].Enabled = false;
            chart.Dock = DockStyle.Fill;
            chartPanel.Dock = DockStyle.Fill;
            chartPanel.Controls.Add(chart);
            list.Dock = DockStyle.Right;
            list.Width = 220;
            list.ImageList = this.imageCollection1;
            group.Text = text;
            group.Dock = DockStyle.Top;
            group.Height = 260;
            group.Controls.Add(chartPanel);
            group.Controls.Add(list);
            splitter.Dock = DockStyle.Top;
            total.Dock = DockStyle.Left;
            total.Text = "总流量：0 KB";
            pagerPanel.Dock = DockStyle.Fill;
            bytesPanel.Dock = DockStyle.Top;
            bytesPanel.Height = 30;
            bytesPanel.Controls.Add(pagerPanel);
            bytesPanel.Controls.Add(total);
            page.Text = text;
            page.Controls.Add(grid);
            page.Controls.Add(bytesPanel);
            page.Controls.Add(splitter);
            page.Controls.Add(group);
        }
    }
}
