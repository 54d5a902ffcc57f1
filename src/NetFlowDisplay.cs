/*
 * Sets up a DevExpress form that shows flow figures in five tabbed views: special applications,
 * applications, sessions, sources and destinations. Each view keeps its own page number, page
 * size, byte total, sort flag, order string and lazily built paging control. Both constructors
 * build the controls, set a default query window of the last 30 minutes, obtain a database agent
 * and dock each view's paging control into its panel. The three-argument constructor also
 * preselects one router port as the query object and starts drawing at once. When the form loads,
 * it attaches a shared context menu to four grids and creates one analyzer per view, so the
 * analyzers exist only after the load step.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Dundas.Charting.WinControl;
using ObvarelCommonSupport;
using ObvarelCommonSupport.Controls;
using TelvaTor;

namespace TelvaTor
{
    public partial class NetFlowDisplay : DevExpress.XtraEditors.XtraForm
    {
        #region 控件初始化
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraTab.XtraTabControl  tabControl1;
        private DevExpress.XtraEditors.GroupControl groupBoxApp;
        private DevExpress.XtraEditors.PanelControl panelApp;
        private DevExpress.XtraEditors.GroupControl groupBoxDst;
        private DevExpress.XtraEditors.PanelControl panelDst;
        private DevExpress.XtraEditors.GroupControl groupBoxSrc;
        private DevExpress.XtraEditors.PanelControl panelSrc;
        private DevExpress.XtraEditors.GroupControl groupBoxSess;
        private DevExpress.XtraEditors.PanelControl panelSess;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.PanelControl panelMain;

        private DevExpress.XtraEditors.PanelControl panel4;
        
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SplitterControl splitter2;
        private DevExpress.XtraEditors.SplitterControl splitter3;
        private DevExpress.XtraEditors.SplitterControl splitter4;
        private DevExpress.XtraEditors.SplitterControl splitter5;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelUCPageAPP;
        private DevExpress.XtraEditors.PanelControl panelUCPageSess;
        private DevExpress.XtraEditors.PanelControl panelAppChart;
        private DevExpress.XtraEditors.PanelControl panelDstChart;
        private DevExpress.XtraEditors.PanelControl panelUCPageSrc;
        private DevExpress.XtraEditors.PanelControl panelUCPageDst;
        /// <summary>
        /// Router address passed to the three-argument constructor; it stays empty when the
        /// parameterless constructor is used.
        /// </summary>
        private string routerIp = "";
        private DataTable _dtRouter;
        private DataTable _dtSpAppInfo;

        /// <summary>
        /// Start and end of the time range behind the views; the picker values are separate and set
        /// in the constructors.
        /// </summary>
        DateTime _curStartTime;
        DateTime _curEndTime;
        /// <summary>
        /// Per-view order strings, one for each of the five views; all start empty.
        /// </summary>
        string _curAppOrder = "";
        string _curSrcOrder = "";
        string _curSessOrder = "";
        string _curDstOrder = "";
        string _curSpAppOrder = "";

        /// <summary>
        /// Reassigned to a new empty list in both constructors, so it is empty after construction
        /// whichever one runs.
        /// </summary>
        ArrayList Listitems = new ArrayList();
        /// <summary>
        /// Database access object; both constructors assign it from ClsDBAccess.CreateDBAgent.
        /// </summary>
        IDBAgent _dbAgent;

        /// <summary>
        /// Analyzers for the application, destination and source views; NetFlowDisplay_Load assigns
        /// them, so they are null before the form loads.
        /// </summary>
        INetflowAnalyzer _NetflowAnalyzerApp;
        INetflowAnalyzer _NetflowAnalyzerDst;
        INetflowAnalyzer _NetflowAnalyzerSrc;
        #endregion
        #region UCPages
        /// <summary>
        /// Paging state starts on page 1 with 10 rows per page for every view, and each byte total
        /// starts at 0; the constructors reset the totals to 0 again before docking the paging
        /// controls.
        /// </summary>
        int _currentPageNumApp = 1;
        int _currentPageSizeApp = 10;
        long _totalbytesApp = 0;
        int _currentPageNumDst = 1;
        int _currentPageSizeDst = 10;
        long _totalbytesDst = 0;
        int _currentPageNumSrc = 1;
        int _currentPageSizeSrc = 10;
        long _totalbytesSrc = 0;
        int _currentPageNumSess = 1;
        int _currentPageSizeSess = 10;
        long _totalbytesSess = 0;

        /// <summary>
        /// Paging controls backing the UCPages* properties below; they stay null until a property
        /// getter first runs.
        /// </summary>
        ObvarelCommonSupport.UCPages _ucPageApp;
        ObvarelCommonSupport.UCPages _ucPageDst;
        private DevExpress.XtraEditors.PanelControl panelSrcChart;
        private DevExpress.XtraEditors.PanelControl panelSessChart;
        ObvarelCommonSupport.UCPages _ucPageSrc;
        ObvarelCommonSupport.UCPages _ucPageSess;

        #endregion
        #region property
        /// <summary>
        /// Creates the application paging control on first access and returns the same instance
        /// afterwards. Because the handlers are attached only inside the null branch,
        /// CurrentPageChange and PageSizeChange are wired exactly once however often the property
        /// is read.
        /// </summary>
        private ObvarelCommonSupport.UCPages UCPagesApp
        {
            get
            {
                if (_ucPageApp == null)
                {
                    _ucPageApp = new ObvarelCommonSupport.UCPages();
                    _ucPageApp.CurrentPageChange += new ObvarelCommonSupport.UCPageEventHander(_ucPageApp_CurrentPageChange);
                    _ucPageApp.PageSizeChange += new ObvarelCommonSupport.UCPageEventHander(_ucPageApp_PageSizeChange);
                }

                return _ucPageApp;
            }
        }
        /// <summary>
        /// Creates the destination paging control on first access and attaches its page-change and
        /// page-size handlers once. Later reads return the same control without re-subscribing.
        /// </summary>
        private ObvarelCommonSupport.UCPages UCPagesDst
        {
            get
            {
                if (_ucPageDst == null)
                {
                    _ucPageDst = new ObvarelCommonSupport.UCPages();
                    _ucPageDst.CurrentPageChange += new ObvarelCommonSupport.UCPageEventHander(_ucPageDst_CurrentPageChange);
                    _ucPageDst.PageSizeChange += new ObvarelCommonSupport.UCPageEventHander(_ucPageDst_PageSizeChange);
                }

                return _ucPageDst;
            }
        }
        /// <summary>
        /// Creates the source paging control on first access and attaches its page-change and
        /// page-size handlers once. Later reads return the same control without re-subscribing.
        /// </summary>
        private ObvarelCommonSupport.UCPages UCPagesSrc
        {
            get
            {
                if (_ucPageSrc == null)
                {
                    _ucPageSrc = new ObvarelCommonSupport.UCPages();
                    _ucPageSrc.CurrentPageChange += new ObvarelCommonSupport.UCPageEventHander(_ucPageSrc_CurrentPageChange);
                    _ucPageSrc.PageSizeChange += new ObvarelCommonSupport.UCPageEventHander(_ucPageSrc_PageSizeChange);
                }

                return _ucPageSrc;
            }
        }
        /// <summary>
        /// Creates the session paging control on first access and attaches its page-change and
        /// page-size handlers once. Later reads return the same control without re-subscribing.
        /// </summary>
        private ObvarelCommonSupport.UCPages UCPagesSess
        {
            get
            {
                if (_ucPageSess == null)
                {
                    _ucPageSess = new ObvarelCommonSupport.UCPages();
                    _ucPageSess.CurrentPageChange += new ObvarelCommonSupport.UCPageEventHander(_ucPageSess_CurrentPageChange);
                    _ucPageSess.PageSizeChange += new ObvarelCommonSupport.UCPageEventHander(_ucPageSess_PageSizeChange);
                }

                return _ucPageSess;
            }
        }

        /// <summary>
        /// Paging state for the special-application view starts on page 1 with 10 rows per page,
        /// the same as the other views.
        /// </summary>
        int _currentPageNumSpApp = 1;
        int _currentPageSizeSpApp = 10;

        ObvarelCommonSupport.UCPages _ucPageSpApp;

        /// <summary>
        /// Creates the special-application paging control on first access and attaches its
        /// page-change and page-size handlers once. The constructors dock it into panelControl1.
        /// </summary>
        private ObvarelCommonSupport.UCPages UCPagesSpApp
        {
            get
            {
                if (_ucPageSpApp == null)
                {
                    _ucPageSpApp = new ObvarelCommonSupport.UCPages();
                    _ucPageSpApp.CurrentPageChange += new ObvarelCommonSupport.UCPageEventHander(_ucPageSpApp_CurrentPageChange);
                    _ucPageSpApp.PageSizeChange += new ObvarelCommonSupport.UCPageEventHander(_ucPageSpApp_PageSizeChange);
                }

                return _ucPageSpApp;
            }
        }

        /// <summary>
        /// Returns the application list. The backing field is already an empty list when it is
        /// declared, so a new list is created here only if the field has been set to null.
        /// </summary>
        private ArrayList altAPP
        {
            get
            {
                if (_altAPP == null)
                {
                    _altAPP = new ArrayList();
                }

                return _altAPP;
            }
        }
        /// <summary>
        /// Returns the destination list and recreates it as an empty list if the backing field has
        /// been set to null.
        /// </summary>
        private ArrayList altDst
        {
            get
            {
                if (_altDst == null)
                {
                    _altDst = new ArrayList();
                }

                return _altDst;
            }
        }
        /// <summary>
        /// Returns the session list and recreates it as an empty list if the backing field has been
        /// set to null.
        /// </summary>
        private ArrayList altSess
        {
            get
            {
                if (_altSess == null)
                {
                    _altSess = new ArrayList();
                }

                return _altSess;
            }
        }
        /// <summary>
        /// Returns the special-application list and recreates it as an empty list if the backing
        /// field has been set to null.
        /// </summary>
        private ArrayList altSpApp
        {
            get
            {
                if (_altSpApp == null)
                {
                    _altSpApp = new ArrayList();
                }

                return _altSpApp;
            }
        }
        /// <summary>
        /// Returns the source list and recreates it as an empty list if the backing field has been
        /// set to null.
        /// </summary>
        private ArrayList altSrc
        {
            get
            {
                if (_altSrc == null)
                {
                    _altSrc = new ArrayList();
                }

                return _altSrc;
            }
        }

        #endregion

        private DevExpress.XtraTab.XtraTabPage tabPageApp;
        private DevExpress.XtraTab.XtraTabPage tabPageSession;
        private DevExpress.XtraTab.XtraTabPage tabPageSrc;
        private DevExpress.XtraTab.XtraTabPage tabPageDst;
        private DevExpress.XtraEditors.SimpleButton btnDraw;
        private DevExpress.XtraEditors.LabelControl lblDestTotal;
        private DevExpress.XtraEditors.LabelControl lblSourceTotal;
        private DevExpress.XtraEditors.LabelControl lblSessionTotal;
        private DevExpress.XtraEditors.LabelControl lblAppTotal;
        private ObvarelDateTimePicker startdateEdit;
        private ObvarelDateTimePicker enddateEdit;
        private DevExpress.XtraBars.BarManager bmNetFlow;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu pmOther;
        private DevExpress.XtraBars.BarSubItem barSubItemOther;
        private DevExpress.XtraBars.BarSubItem barSubItemPort;
        private DevExpress.XtraBars.BarButtonItem barBtnOther;
        private DevExpress.XtraBars.BarButtonItem barBtnPort;
        private DevExpress.XtraTab.XtraTabPage tabPageSpApp;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SplitterControl splitterControl2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.ListView listView1;
        private DevExpress.XtraEditors.PanelControl panelSpAppChart;
        private DevExpress.XtraEditors.PanelControl panelAppChartLeft;
        private DevExpress.XtraEditors.PanelControl panelAppRadio;
        private DevExpress.XtraEditors.PanelControl panelSrcChartLeft;
        private DevExpress.XtraEditors.PanelControl panelSrcRadio;
        private DevExpress.XtraEditors.PanelControl panelDstChartLeft;
        private DevExpress.XtraEditors.PanelControl panelDstRadio;
        private DevExpress.XtraEditors.PanelControl panelSessChartLeft;
        private DevExpress.XtraEditors.PanelControl panelSessRadio;
        private DevExpress.XtraEditors.StyleController styleCtrlRadio;
        private Chart chartApp;
        private Chart chartSrc;
        private Chart chartDst;
        private DevExpress.XtraEditors.ImageListBoxControl imageListBoxApp;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.XtraEditors.ImageListBoxControl imageListBoxSrc;
        private DevExpress.XtraEditors.ImageListBoxControl imageListBoxDst;
        private DevExpress.XtraEditors.ImageListBoxControl imageListBoxSess;
        private Chart chartSess;
        private DevExpress.XtraBars.BarButtonItem btnsrcPort;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnSrcPort;
        private DevExpress.XtraGrid.GridControl gridCtrSpAPP;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSpAPP;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSpAppIP;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSpAPPSysName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSpAPPDept;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSpAPPFlow;
        private DevExpress.XtraGrid.GridControl gridCtrSrcIP;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSrc;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSRCSrcIP;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSRCIPAsc;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSRCRange;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSRCInBytes;
        private DevExpress.XtraEditors.PanelControl pnlSrcBytes;
        private DevExpress.XtraEditors.PanelControl pnlAPPBytes;
        private DevExpress.XtraGrid.GridControl gridCtrAPP;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAPP;
        private DevExpress.XtraGrid.Columns.GridColumn gridColAPPAPPName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDstPort;
        private DevExpress.XtraGrid.Columns.GridColumn gridColProtocol;
        private DevExpress.XtraGrid.Columns.GridColumn gridColAPPRange;
        private DevExpress.XtraGrid.Columns.GridColumn gridColAppInBytes;

        private DevExpress.XtraGrid.GridControl gridCtrDST;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDst;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDSPDstIP;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDSTIPAsc;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDSTInBytes;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDSTRange;
        /// <summary>
        /// Backing lists for the alt* properties; each starts as an empty list rather than null.
        /// </summary>
        private ArrayList _altAPP = new ArrayList();
        private DevExpress.XtraEditors.PanelControl pnlDstBytes;
        private ArrayList _altDst = new ArrayList();
        private DevExpress.XtraEditors.PanelControl pnlSessBytes;
        private ArrayList _altSess = new ArrayList();
        private ArrayList _altSpApp = new ArrayList();
        private ArrayList _altSrc = new ArrayList();
        private DevExpress.XtraGrid.GridControl gridCtrSess;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSess;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSessSerial;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSessSrcIP;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSessSrcIPAsc;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSessDstIP;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSessDstIPAsc;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSessInBytes;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSessRange;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEdit;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl;
        private DevExpress.XtraEditors.PanelControl pnlRes;
        private DevExpress.XtraTab.XtraTabControl tbRes;
        private DevExpress.XtraTab.XtraTabPage tpObj;
        private DevExpress.XtraTab.XtraTabPage tpGroup;
        private DevExpress.XtraEditors.SimpleButton popBtnCancle;
        private DevExpress.XtraEditors.SimpleButton popBtnOK;
        private TreeList trLstObj;
        private DevExpress.XtraTreeList.Columns.TreeListColumn trLstObjColObj;
        private DevExpress.XtraEditors.SimpleButton popBtnRefresh;
        private DevExpress.Utils.ToolTipController toolTipCtrl;
        private DevExpress.XtraEditors.PanelControl pnlRight;
        private DevExpress.XtraEditors.PanelControl pnlObj;
        private DevExpress.XtraEditors.PanelControl pnlPopupTop;
        private DevExpress.XtraEditors.PanelControl pnlPopuoBottom;
        private DevExpress.XtraEditors.PanelControl pnlPopupRight;
        private DevExpress.XtraBars.BarButtonItem pmBtnIPInfo;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem pmBtnDeviceProperty;
        private DevExpress.XtraBars.BarButtonItem pmBtnSrcIPInfo;
        private DevExpress.XtraBars.BarButtonItem pmBtnSrcIPDevice;
        private DevExpress.XtraBars.BarButtonItem pmBtnDstIPInfo;
        private DevExpress.XtraBars.BarButtonItem pmBtnDstIPDevice;
        private DevExpress.XtraBars.BarSubItem barSubDeviceAbout;
        private DevExpress.XtraBars.BarButtonItem pmBtnPortUp;
        private DevExpress.XtraBars.BarButtonItem pmBtnPortDown;
        private DevExpress.XtraBars.BarSubItem barSubDeviceAboutSrc;
        private DevExpress.XtraBars.BarButtonItem pmBtnPortUpSrc;
        private DevExpress.XtraBars.BarButtonItem pmBtnPortDownSrc;
        private DevExpress.XtraBars.BarSubItem barSubDeviceAboutDst;
        private DevExpress.XtraBars.BarButtonItem pmBtnPortUpDst;
        private DevExpress.XtraBars.BarButtonItem pmBtnPortDownDst;
        private SimpleButton btnAppMng;
        private ComboBoxEdit comboBoxPort;
        private LabelControl labelControl1;
        #region 构造函数及函数
        /// <summary>
        /// The parameterless constructor sets up an empty form. It loads the router list through
        /// InitRouters and starts with no query object chosen.
        /// </summary>
        public NetFlowDisplay()
        {
            // This must come first, because every control used below is created here; touching
            // them earlier would throw on null.
            InitializeComponent();

            this.InitComboBox();
            // The special-application tab is selected only when the tab control has pages, so an
            // empty tab control is left alone.
            if (this.tabControl1.TabPages.Count > 0)
            {
                this.tabControl1.SelectedTabPage = this.tabPageSpApp;
            }
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            _dbAgent = ClsDBAccess.CreateDBAgent();

            // The default window runs from 30 minutes before now to now. For example, opening at
            // 10:00 gives 09:30 to 10:00.
            startdateEdit.Value = System.DateTime.Now.AddMinutes(-30);
            enddateEdit.Value = System.DateTime.Now;
            Listitems = new ArrayList();

            // Only this constructor calls InitRouters; the three-argument constructor gets its
            // router and port from its caller instead.
            InitRouters();

            // Each paging control fills its host panel. BringToFront puts it at the top of that
            // panel's z-order, so it is laid out and drawn above the panel's other children.
            this.UCPagesSpApp.Dock = DockStyle.Fill;
            this.panelControl1.Controls.Add(this.UCPagesSpApp);
            this.UCPagesSpApp.BringToFront();
            _totalbytesApp = 0;
            this.UCPagesApp.Dock = DockStyle.Fill;
            this.panelUCPageAPP.Controls.Add(this.UCPagesApp);
            this.UCPagesApp.BringToFront();
            _totalbytesDst = 0;
            this.UCPagesDst.Dock = DockStyle.Fill;
            this.panelUCPageDst.Controls.Add(this.UCPagesDst);
            this.UCPagesDst.BringToFront();
            _totalbytesSrc = 0;
            this.UCPagesSrc.Dock = DockStyle.Fill;
            this.panelUCPageSrc.Controls.Add(this.UCPagesSrc);
            this.UCPagesSrc.BringToFront();
            _totalbytesSess = 0;
            this.UCPagesSess.Dock = DockStyle.Fill;
            this.panelUCPageSess.Controls.Add(this.UCPagesSess);
            this.UCPagesSess.BringToFront();
        }
        /// <summary>
        /// Session analyzer; like the other analyzers, it is assigned in NetFlowDisplay_Load.
        /// </summary>
        INetflowAnalyzer _NetflowAnalyzerSess;
        /// <summary>
        /// Opens the form for one router port. routerIp names the router, portIndex names the port
        /// on it, and linkName is the text shown for the port.
        /// </summary>
        public NetFlowDisplay(string routerIp,string portIndex,string linkName)
        {
            InitializeComponent();

            this.InitComboBox();
            if (this.tabControl1.TabPages.Count > 0)
            {
                this.tabControl1.SelectedTabPage = this.tabPageSpApp;
            }

            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            _dbAgent = ClsDBAccess.CreateDBAgent();

            startdateEdit.Value = System.DateTime.Now.AddMinutes(-30);
            enddateEdit.Value = System.DateTime.Now;

            Listitems = new ArrayList();

            // Describes the chosen port as a Port-type entry: its value is the port index, its
            // parent value is the router address and its text is the link name.
            NetFlowAnalyzerEntry portInfo = new NetFlowAnalyzerEntry();
            portInfo.Type = NetFlowAnalyzerType.Port;
            portInfo.Value = portIndex;
            portInfo.ParentValue = routerIp;
            portInfo.Text = linkName;

            TreeNode objectNode = new TreeNode(linkName);
            objectNode.Tag = portIndex;

            // Adds the port as a root node of the object tree. The node's Tag holds the entry, so
            // the selected node carries the full port description.
            TreeListNode treeNodeObj = this.trLstObj.AppendNode(new object[] { portInfo.Text }, null);
            treeNodeObj.Tag = portInfo;

            this.routerIp = routerIp;
            // Presets the popup editor's text and Tag to the same entry, so the query object is
            // already chosen before the user opens the popup.
            this.popupContainerEdit.Text = portInfo.Text;
            this.popupContainerEdit.Tag = portInfo;

            this.UCPagesSpApp.Dock = DockStyle.Fill;
            this.panelControl1.Controls.Add(this.UCPagesSpApp);
            this.UCPagesSpApp.BringToFront();
            _totalbytesApp = 0;
            this.UCPagesApp.Dock = DockStyle.Fill;
            this.panelUCPageAPP.Controls.Add(this.UCPagesApp);
            this.UCPagesApp.BringToFront();
            _totalbytesDst = 0;
            this.UCPagesDst.Dock = DockStyle.Fill;
            this.panelUCPageDst.Controls.Add(this.UCPagesDst);
            this.UCPagesDst.BringToFront();
            _totalbytesSrc = 0;
            this.UCPagesSrc.Dock = DockStyle.Fill;
            this.panelUCPageSrc.Controls.Add(this.UCPagesSrc);
            this.UCPagesSrc.BringToFront();
            _totalbytesSess = 0;
            this.UCPagesSess.Dock = DockStyle.Fill;
            this.panelUCPageSess.Controls.Add(this.UCPagesSess);
            this.UCPagesSess.BringToFront();

            // Draws right away by calling the click handler directly with null sender and args, so
            // that handler must not rely on either argument. This runs during construction, before
            // the setup in NetFlowDisplay_Load has run.
            btnDraw_Click(null, null);
        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the component container only on an explicit dispose, then always calls the
            // base implementation. The empty catch discards any exception from either step, so
            // Dispose never throws out of this method.
            try
            {
                if( disposing )
                {
                    if (components != null) 
                    {
                        components.Dispose();
                    }
                }
                base.Dispose( disposing );
            }
            catch
            {}
        }

        /// <summary>
        /// Query condition text; it starts empty.
        /// </summary>
        private string _condition = "";

        /// <summary>
        /// Every view starts sorted in descending order.
        /// </summary>
        System.Windows.Forms.SortOrder _curAppSortFlag = System.Windows.Forms.SortOrder.Descending;
        System.Windows.Forms.SortOrder _curSrcSortFlag = System.Windows.Forms.SortOrder.Descending;
        System.Windows.Forms.SortOrder _curSessSortFlag = System.Windows.Forms.SortOrder.Descending;
        System.Windows.Forms.SortOrder _curDstSortFlag = System.Windows.Forms.SortOrder.Descending;
        System.Windows.Forms.SortOrder _curSpAppSortFlag = System.Windows.Forms.SortOrder.Descending;

        /// <summary>
        /// Each view starts with its init flag set to true.
        /// </summary>
        bool _isInitApp = true;
        bool _isInitDst = true;
        bool _isInitSrc = true;
        bool _isInitSess = true;
        bool _isInitSpApp = true;

        /// <summary>
        /// Router and port chosen for the query; both start empty, and isRouter starts true.
        /// </summary>
        private string selectedRouterID = "";
        private string selectedPortIndex = "";
        private bool isRouter = true;
        private PictureBox pcbStatus;
        private string strRealRouterIP = "";
        /// <summary>
        /// Maps string keys to string values for router addresses and starts empty.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> realRouterIPs = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Runs when the form loads, after the constructor has finished. It attaches menus and
        /// creates the analyzers that the views use.
        /// </summary>
        private void NetFlowDisplay_Load(object sender, System.EventArgs e)
        {
            ClsCommonFun.InitIcon(this);

            // The same pmOther menu is shared by the application, destination, session and source
            // grids. The special-application grid gets no menu here.
            this.bmNetFlow.SetPopupContextMenu(this.gridCtrAPP, this.pmOther);
            this.bmNetFlow.SetPopupContextMenu(this.gridCtrDST, this.pmOther);
            this.bmNetFlow.SetPopupContextMenu(this.gridCtrSess, this.pmOther);
            this.bmNetFlow.SetPopupContextMenu(this.gridCtrSrcIP, this.pmOther);

            // Creates one analyzer per view, each as its own concrete type behind the shared
            // INetflowAnalyzer interface.
            _NetflowAnalyzerApp = new NetflowAnalyzerApp();
            _NetflowAnalyzerDst = new NetflowAnalyzerDst();
            _NetflowAnalyzerSrc = new NetflowAnalyzerSrc();
            _NetflowAnalyzerSess = new NetflowAnalyzerSess();
        }
    }
}
