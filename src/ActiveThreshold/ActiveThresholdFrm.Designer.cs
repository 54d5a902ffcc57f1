namespace TelvaTor.ActiveThreshold
{
    partial class ActiveThresholdFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActiveThresholdFrm));
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel1 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel2 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel3 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel4 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel5 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel6 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel7 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel8 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel9 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel10 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel11 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel12 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel13 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel14 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel15 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel16 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel17 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel18 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel19 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel20 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel21 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel22 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel23 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel24 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel25 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel26 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel27 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel28 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel29 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel30 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel31 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel32 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel33 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel34 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel35 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel36 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel37 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel38 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel39 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel40 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel41 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel42 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel43 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel44 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel45 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel46 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel47 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.CustomAxisLabel customAxisLabel48 = new DevExpress.XtraCharts.CustomAxisLabel();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView3 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel3 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView4 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel4 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.Series series5 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView5 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel5 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.Series series6 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView6 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel6 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.Series series7 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView7 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel7 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.Series series8 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView8 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel8 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.Series series9 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView9 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel9 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.Series series10 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView10 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel10 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView11 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            this.colTendupId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.perfThresholdInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imLstToolBar = new System.Windows.Forms.ImageList(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barbtnOpen = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barbtnDataConfig = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barbtnExit = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.gcPerf = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitterControl2 = new DevExpress.XtraEditors.SplitterControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.sbtnHolidyMap = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnConfig = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCompute = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chartControl2 = new DevExpress.XtraCharts.ChartControl();
            ((System.ComponentModel.ISupportInitialize)(this.perfThresholdInfoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcPerf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView11)).BeginInit();
            this.SuspendLayout();
            // 
            // colTendupId
            // 
            this.colTendupId.Caption = "TendupId";
            this.colTendupId.FieldName = "TendupId";
            this.colTendupId.Name = "colTendupId";
            // 
            // perfThresholdInfoBindingSource
            // 
            this.perfThresholdInfoBindingSource.DataSource = typeof(PerfThresholdInfo);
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
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 2";
            // 
            // bar3
            // 
            this.bar3.BarName = "Custom 2";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Custom 2";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barbtnOpen,
            this.barbtnDataConfig,
            this.barbtnExit});
            this.barManager1.LargeImages = this.imLstToolBar;
            this.barManager1.MaxItemId = 3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 2";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnDataConfig),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnExit, true)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Custom 2";
            // 
            // barbtnOpen
            // 
            this.barbtnOpen.Caption = "启用";
            this.barbtnOpen.Id = 0;
            this.barbtnOpen.LargeImageIndex = 6;
            this.barbtnOpen.Name = "barbtnOpen";
            this.barbtnOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnOpen_ItemClick);
            // 
            // barbtnDataConfig
            // 
            this.barbtnDataConfig.Caption = "日期设置";
            this.barbtnDataConfig.Id = 1;
            this.barbtnDataConfig.LargeImageIndex = 1;
            this.barbtnDataConfig.Name = "barbtnDataConfig";
            this.barbtnDataConfig.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnDataConfig_ItemClick);
            // 
            // barbtnExit
            // 
            this.barbtnExit.Caption = "退出";
            this.barbtnExit.Id = 2;
            this.barbtnExit.LargeImageIndex = 4;
            this.barbtnExit.Name = "barbtnExit";
            this.barbtnExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnExit_ItemClick);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.treeList1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupControl1.Location = new System.Drawing.Point(0, 41);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(200, 517);
            this.groupControl1.TabIndex = 13;
            this.groupControl1.Text = "资源列表";
            // 
            // treeList1
            // 
            this.treeList1.Appearance.FocusedCell.BackColor = System.Drawing.Color.CornflowerBlue;
            this.treeList1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeList1.Appearance.FocusedRow.BackColor = System.Drawing.Color.CornflowerBlue;
            this.treeList1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeList1.Appearance.SelectedRow.BackColor = System.Drawing.Color.CornflowerBlue;
            this.treeList1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(2, 21);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsMenu.EnableColumnMenu = false;
            this.treeList1.OptionsMenu.EnableFooterMenu = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsView.ShowColumns = false;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.Size = new System.Drawing.Size(196, 494);
            this.treeList1.TabIndex = 4;
            this.treeList1.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.treeList1_NodeCellStyle);
            this.treeList1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseDown);
            this.treeList1.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList1_AfterExpand);
            this.treeList1.Leave += new System.EventHandler(this.treeList1_Leave);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "ObjectName";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new System.Drawing.Point(200, 41);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(6, 517);
            this.splitterControl1.TabIndex = 14;
            this.splitterControl1.TabStop = false;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.gcPerf);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl2.Location = new System.Drawing.Point(206, 41);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(595, 219);
            this.groupControl2.TabIndex = 15;
            this.groupControl2.Text = "性能指标";
            // 
            // gcPerf
            // 
            this.gcPerf.DataSource = this.perfThresholdInfoBindingSource;
            this.gcPerf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcPerf.EmbeddedNavigator.Name = "";
            this.gcPerf.Location = new System.Drawing.Point(2, 21);
            this.gcPerf.MainView = this.gridView1;
            this.gcPerf.Name = "gcPerf";
            this.gcPerf.Size = new System.Drawing.Size(591, 196);
            this.gcPerf.TabIndex = 0;
            this.gcPerf.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(239, 246, 254);
            this.gridView1.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.colTendupId});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.BlueViolet;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.colTendupId;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = "1";
            this.gridView1.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.gridView1.GridControl = this.gcPerf;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsFilter.AllowMRUFilterList = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "采集对象";
            this.gridColumn1.FieldName = "ObjectName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowMove = false;
            this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn1.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn1.OptionsFilter.AllowFilter = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "性能指标名称";
            this.gridColumn2.FieldName = "ParaChName";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowMove = false;
            this.gridColumn2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn2.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn2.OptionsFilter.AllowFilter = false;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // splitterControl2
            // 
            this.splitterControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterControl2.Location = new System.Drawing.Point(206, 260);
            this.splitterControl2.Name = "splitterControl2";
            this.splitterControl2.Size = new System.Drawing.Size(595, 6);
            this.splitterControl2.TabIndex = 16;
            this.splitterControl2.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.sbtnHolidyMap);
            this.panel1.Controls.Add(this.sbtnConfig);
            this.panel1.Controls.Add(this.sbtnCompute);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(206, 526);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(595, 32);
            this.panel1.TabIndex = 112;
            // 
            // sbtnHolidyMap
            // 
            this.sbtnHolidyMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtnHolidyMap.Location = new System.Drawing.Point(307, 6);
            this.sbtnHolidyMap.Name = "sbtnHolidyMap";
            this.sbtnHolidyMap.Size = new System.Drawing.Size(90, 23);
            this.sbtnHolidyMap.TabIndex = 2;
            this.sbtnHolidyMap.Text = "节假日分析图";
            this.sbtnHolidyMap.Click += new System.EventHandler(this.sbtnHolidyMap_Click);
            // 
            // sbtnConfig
            // 
            this.sbtnConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtnConfig.Location = new System.Drawing.Point(501, 6);
            this.sbtnConfig.Name = "sbtnConfig";
            this.sbtnConfig.Size = new System.Drawing.Size(75, 23);
            this.sbtnConfig.TabIndex = 1;
            this.sbtnConfig.Text = "设置";
            this.sbtnConfig.Click += new System.EventHandler(this.sbtnConfig_Click);
            // 
            // sbtnCompute
            // 
            this.sbtnCompute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtnCompute.Location = new System.Drawing.Point(413, 6);
            this.sbtnCompute.Name = "sbtnCompute";
            this.sbtnCompute.Size = new System.Drawing.Size(75, 23);
            this.sbtnCompute.TabIndex = 0;
            this.sbtnCompute.Text = "立即计算";
            this.sbtnCompute.Click += new System.EventHandler(this.sbtnCompute_Click);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.EditValue = resources.GetObject("pictureEdit1.EditValue");
            this.pictureEdit1.Location = new System.Drawing.Point(3, 209);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Size = new System.Drawing.Size(589, 48);
            this.pictureEdit1.TabIndex = 0;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chartControl2);
            this.groupBox5.Controls.Add(this.pictureEdit1);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Location = new System.Drawing.Point(206, 266);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(595, 260);
            this.groupBox5.TabIndex = 113;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "动态门限分析图";
            // 
            // chartControl2
            // 
            this.chartControl2.AppearanceName = "Chameleon";
            this.chartControl2.Border.Visible = false;
            xyDiagram1.AxisX.Title.Text = "时间(单位:小时)";
            xyDiagram1.AxisX.Title.Visible = true;
            customAxisLabel1.AxisValueSerializable = "0";
            customAxisLabel1.Name = "00:00";
            customAxisLabel2.AxisValueSerializable = "0.5";
            customAxisLabel2.Name = "00:30";
            customAxisLabel3.AxisValueSerializable = "1";
            customAxisLabel3.Name = "01:00";
            customAxisLabel4.AxisValueSerializable = "2";
            customAxisLabel4.Name = "02:00";
            customAxisLabel5.AxisValueSerializable = "3";
            customAxisLabel5.Name = "03:00";
            customAxisLabel6.AxisValueSerializable = "4";
            customAxisLabel6.Name = "04:00";
            customAxisLabel7.AxisValueSerializable = "5";
            customAxisLabel7.Name = "05:00";
            customAxisLabel8.AxisValueSerializable = "6";
            customAxisLabel8.Name = "06:00";
            customAxisLabel9.AxisValueSerializable = "7";
            customAxisLabel9.Name = "07:00";
            customAxisLabel10.AxisValueSerializable = "8";
            customAxisLabel10.Name = "08:00";
            customAxisLabel11.AxisValueSerializable = "9";
            customAxisLabel11.Name = "09:00";
            customAxisLabel12.AxisValueSerializable = "10";
            customAxisLabel12.Name = "10:00";
            customAxisLabel13.AxisValueSerializable = "11";
            customAxisLabel13.Name = "11:00";
            customAxisLabel14.AxisValueSerializable = "12";
            customAxisLabel14.Name = "12:00";
            customAxisLabel15.AxisValueSerializable = "13";
            customAxisLabel15.Name = "13:00";
            customAxisLabel16.AxisValueSerializable = "14";
            customAxisLabel16.Name = "14:00";
            customAxisLabel17.AxisValueSerializable = "15";
            customAxisLabel17.Name = "15:00";
            customAxisLabel18.AxisValueSerializable = "16";
            customAxisLabel18.Name = "16:00";
            customAxisLabel19.AxisValueSerializable = "17";
            customAxisLabel19.Name = "17:00";
            customAxisLabel20.AxisValueSerializable = "18";
            customAxisLabel20.Name = "18:00";
            customAxisLabel21.AxisValueSerializable = "19";
            customAxisLabel21.Name = "19:00";
            customAxisLabel22.AxisValueSerializable = "20";
            customAxisLabel22.Name = "20:00";
            customAxisLabel23.AxisValueSerializable = "21";
            customAxisLabel23.Name = "21:00";
            customAxisLabel24.AxisValueSerializable = "22";
            customAxisLabel24.Name = "22:00";
            customAxisLabel25.AxisValueSerializable = "23";
            customAxisLabel25.Name = "23:00";
            customAxisLabel26.AxisValueSerializable = "1.5";
            customAxisLabel26.Name = "01:30";
            customAxisLabel27.AxisValueSerializable = "2.5";
            customAxisLabel27.Name = "02:30";
            customAxisLabel28.AxisValueSerializable = "3.5";
            customAxisLabel28.Name = "03:30";
            customAxisLabel29.AxisValueSerializable = "4.5";
            customAxisLabel29.Name = "04:30";
            customAxisLabel30.AxisValueSerializable = "5.5";
            customAxisLabel30.Name = "05:30";
            customAxisLabel31.AxisValueSerializable = "6.5";
            customAxisLabel31.Name = "06:30";
            customAxisLabel32.AxisValueSerializable = "7.5";
            customAxisLabel32.Name = "07:30";
            customAxisLabel33.AxisValueSerializable = "8.5";
            customAxisLabel33.Name = "08:30";
            customAxisLabel34.AxisValueSerializable = "9.5";
            customAxisLabel34.Name = "09:30";
            customAxisLabel35.AxisValueSerializable = "10.5";
            customAxisLabel35.Name = "10:30";
            customAxisLabel36.AxisValueSerializable = "11.5";
            customAxisLabel36.Name = "11:30";
            customAxisLabel37.AxisValueSerializable = "12.5";
            customAxisLabel37.Name = "12:30";
            customAxisLabel38.AxisValueSerializable = "13.5";
            customAxisLabel38.Name = "13:30";
            customAxisLabel39.AxisValueSerializable = "14.5";
            customAxisLabel39.Name = "14:30";
            customAxisLabel40.AxisValueSerializable = "15.5";
            customAxisLabel40.Name = "15:30";
            customAxisLabel41.AxisValueSerializable = "16.5";
            customAxisLabel41.Name = "16:30";
            customAxisLabel42.AxisValueSerializable = "17.5";
            customAxisLabel42.Name = "17:30";
            customAxisLabel43.AxisValueSerializable = "18.5";
            customAxisLabel43.Name = "18:30";
            customAxisLabel44.AxisValueSerializable = "19.5";
            customAxisLabel44.Name = "19:30";
            customAxisLabel45.AxisValueSerializable = "20.5";
            customAxisLabel45.Name = "20:30";
            customAxisLabel46.AxisValueSerializable = "21.5";
            customAxisLabel46.Name = "21:30";
            customAxisLabel47.AxisValueSerializable = "22.5";
            customAxisLabel47.Name = "22:30";
            customAxisLabel48.AxisValueSerializable = "23.5";
            customAxisLabel48.Name = "23:30";
            xyDiagram1.AxisX.CustomLabels.AddRange(new DevExpress.XtraCharts.CustomAxisLabel[] {
            customAxisLabel1,
            customAxisLabel2,
            customAxisLabel3,
            customAxisLabel4,
            customAxisLabel5,
            customAxisLabel6,
            customAxisLabel7,
            customAxisLabel8,
            customAxisLabel9,
            customAxisLabel10,
            customAxisLabel11,
            customAxisLabel12,
            customAxisLabel13,
            customAxisLabel14,
            customAxisLabel15,
            customAxisLabel16,
            customAxisLabel17,
            customAxisLabel18,
            customAxisLabel19,
            customAxisLabel20,
            customAxisLabel21,
            customAxisLabel22,
            customAxisLabel23,
            customAxisLabel24,
            customAxisLabel25,
            customAxisLabel26,
            customAxisLabel27,
            customAxisLabel28,
            customAxisLabel29,
            customAxisLabel30,
            customAxisLabel31,
            customAxisLabel32,
            customAxisLabel33,
            customAxisLabel34,
            customAxisLabel35,
            customAxisLabel36,
            customAxisLabel37,
            customAxisLabel38,
            customAxisLabel39,
            customAxisLabel40,
            customAxisLabel41,
            customAxisLabel42,
            customAxisLabel43,
            customAxisLabel44,
            customAxisLabel45,
            customAxisLabel46,
            customAxisLabel47,
            customAxisLabel48});
            xyDiagram1.AxisX.Tickmarks.MinorVisible = false;
            xyDiagram1.AxisX.Label.Staggered = true;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = false;
            xyDiagram1.AxisY.Title.Text = "门限值";
            xyDiagram1.AxisY.Title.Visible = true;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            this.chartControl2.Diagram = xyDiagram1;
            this.chartControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl2.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Center;
            this.chartControl2.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.BottomOutside;
            this.chartControl2.Legend.Visible = false;
            this.chartControl2.Legend.SpacingVertical = 0;
            this.chartControl2.Legend.SpacingHorizontal = 0;
            this.chartControl2.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            this.chartControl2.Location = new System.Drawing.Point(3, 18);
            this.chartControl2.Name = "chartControl2";
            series1.Name = "上基线";
            series1.View = lineSeriesView1;
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel1.HiddenSerializableString = "to be serialized";
            pointSeriesLabel1.Visible = false;
            series1.Label = pointSeriesLabel1;
            series1.PointOptionsTypeName = "PointOptions";
            series2.Name = "下基线";
            lineSeriesView2.Color = System.Drawing.Color.FromArgb(255, 230, 50);
            series2.View = lineSeriesView2;
            series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel2.LineColor = System.Drawing.Color.Fuchsia;
            pointSeriesLabel2.HiddenSerializableString = "to be serialized";
            pointSeriesLabel2.Visible = false;
            series2.Label = pointSeriesLabel2;
            series2.PointOptionsTypeName = "PointOptions";
            series3.Name = "上容忍严重";
            lineSeriesView3.Color = System.Drawing.Color.Red;
            series3.View = lineSeriesView3;
            series3.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel3.HiddenSerializableString = "to be serialized";
            pointSeriesLabel3.Visible = false;
            series3.Label = pointSeriesLabel3;
            series3.PointOptionsTypeName = "PointOptions";
            series4.Name = "上容忍主要";
            lineSeriesView4.Color = System.Drawing.Color.Orange;
            series4.View = lineSeriesView4;
            series4.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel4.HiddenSerializableString = "to be serialized";
            pointSeriesLabel4.Visible = false;
            series4.Label = pointSeriesLabel4;
            series4.PointOptionsTypeName = "PointOptions";
            series5.Name = "上容忍次要";
            lineSeriesView5.Color = System.Drawing.Color.Yellow;
            series5.View = lineSeriesView5;
            series5.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel5.HiddenSerializableString = "to be serialized";
            pointSeriesLabel5.Visible = false;
            series5.Label = pointSeriesLabel5;
            series5.PointOptionsTypeName = "PointOptions";
            series6.Name = "上容忍提示";
            lineSeriesView6.Color = System.Drawing.Color.FromArgb(51, 102, 255);
            series6.View = lineSeriesView6;
            series6.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel6.HiddenSerializableString = "to be serialized";
            pointSeriesLabel6.Visible = false;
            series6.Label = pointSeriesLabel6;
            series6.PointOptionsTypeName = "PointOptions";
            series7.Name = "下容忍严重";
            lineSeriesView7.Color = System.Drawing.Color.Red;
            series7.View = lineSeriesView7;
            series7.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel7.HiddenSerializableString = "to be serialized";
            pointSeriesLabel7.Visible = false;
            series7.Label = pointSeriesLabel7;
            series7.PointOptionsTypeName = "PointOptions";
            series8.Name = "下容忍主要";
            lineSeriesView8.Color = System.Drawing.Color.Orange;
            series8.View = lineSeriesView8;
            series8.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel8.HiddenSerializableString = "to be serialized";
            pointSeriesLabel8.Visible = false;
            series8.Label = pointSeriesLabel8;
            series8.PointOptionsTypeName = "PointOptions";
            series9.Name = "下容忍次要";
            lineSeriesView9.Color = System.Drawing.Color.Yellow;
            series9.View = lineSeriesView9;
            series9.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel9.HiddenSerializableString = "to be serialized";
            pointSeriesLabel9.Visible = false;
            series9.Label = pointSeriesLabel9;
            series9.PointOptionsTypeName = "PointOptions";
            series10.Name = "下容忍提示";
            lineSeriesView10.Color = System.Drawing.Color.FromArgb(51, 102, 255);
            series10.View = lineSeriesView10;
            series10.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            pointSeriesLabel10.HiddenSerializableString = "to be serialized";
            pointSeriesLabel10.Visible = false;
            series10.Label = pointSeriesLabel10;
            series10.PointOptionsTypeName = "PointOptions";
            this.chartControl2.Series.AddRange(new DevExpress.XtraCharts.Series[] {
            series1,
            series2,
            series3,
            series4,
            series5,
            series6,
            series7,
            series8,
            series9,
            series10});
            this.chartControl2.SeriesTemplate.View = lineSeriesView11;
            this.chartControl2.SeriesTemplate.PointOptionsTypeName = "PointOptions";
            this.chartControl2.Size = new System.Drawing.Size(589, 191);
            this.chartControl2.TabIndex = 3;
            chartTitle1.Font = new System.Drawing.Font("Tahoma", 14F);
            chartTitle1.Visible = false;
            this.chartControl2.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            // 
            // ActiveThresholdFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 558);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitterControl2);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControl1);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ActiveThresholdFrm";
            this.Text = "性能门限管理";
            this.Load += new System.EventHandler(this.ActiveThresholdFrm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ActiveThresholdFrm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.perfThresholdInfoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcPerf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.BindingSource perfThresholdInfoBindingSource;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.ImageList imLstToolBar;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarLargeButtonItem barbtnOpen;
        private DevExpress.XtraBars.BarLargeButtonItem barbtnDataConfig;
        private DevExpress.XtraBars.BarLargeButtonItem barbtnExit;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraGrid.GridControl gcPerf;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.SplitterControl splitterControl2;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton sbtnConfig;
        private DevExpress.XtraEditors.SimpleButton sbtnCompute;
        private DevExpress.XtraGrid.Columns.GridColumn colTendupId;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraEditors.SimpleButton sbtnHolidyMap;
        private System.Windows.Forms.GroupBox groupBox5;
        private DevExpress.XtraCharts.ChartControl chartControl2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
    }
}
