/*
 * A form that, for one router, lists traffic per physical port and charts the in/out split of a
 * chosen port, reading all data through the supplied database agent. Clicking the show button runs
 * Init, which asks for each distinct incoming port index and has Caculate total that port's
 * incoming and outgoing bytes over all records and add a list row. Selecting a row passes its port
 * number to DrawChart, which totals again within the start and end times from the two pickers and
 * replaces the chart. Both pickers are kept between midnight thirty days ago and now.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using Dundas.Charting.WinControl;
using DevExpress.XtraBars;
using ObvarelCommonSupport;
using ObvarelCommonSupport.Controls;

namespace TelvaTor
{
	/// <summary>
	/// RouterPortsInfos 的摘要说明。
	/// </summary>
	public class RouterPortsInfos : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.SplitterControl splitter1;
		private DevExpress.XtraEditors.PanelControl panel2;
		private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.LabelControl labelStartTime;
        private DevExpress.XtraEditors.LabelControl label3;
		private DevExpress.XtraEditors.SplitterControl splitter2;
        private ObvarelDateTimePicker dateTimePStart;
        private ObvarelDateTimePicker dateTimePEnd;
		private DevExpress.XtraEditors.PanelControl panelChart;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ColumnHeader columnHeaderPort;
		private System.Windows.Forms.ColumnHeader columnHeaderIn;
		private System.Windows.Forms.ColumnHeader columnHeaderOut;
		private DevExpress.XtraEditors.PanelControl panelListView;
		private DevExpress.XtraEditors.PanelControl panelChartCol;
		private System.Windows.Forms.ColumnHeader columnHeaderInPercent;
		private System.Windows.Forms.ColumnHeader columnHeaderOutPercent;
		private DevExpress.XtraEditors.SplitterControl splitter3;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Router whose ports are listed; Init and Caculate filter on it, DrawChart does not.
		/// </summary>
		private string _router_id;
		private UCPages _ucPage = null;
		/// <summary>
		/// Page number and page size last reported by the pager events; RefreshListView derives the
		/// rows of the page from them.
		/// </summary>
		private int _currentPageNum = 0;
		private int _currentPageSize = 0;
		private ObvarelCommonSupport.IDBAgent _dbAgent = null;
		private DevExpress.XtraBars.BarManager bmport;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarLargeButtonItem barBtnShow;
		private DevExpress.XtraBars.BarLargeButtonItem barBtnExit;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private ListView listViewPort;
		/// <summary>
		/// Creates the pager on first use and wires both of its events to handlers that refresh the
		/// list.
		/// </summary>
		private UCPages UCPages
		{
			get
			{
				if(_ucPage == null)
				{
					_ucPage = new UCPages();
					_ucPage.CurrentPageChange += new UCPageEventHander(_ucPage_CurrentPageChange);
					_ucPage.PageSizeChange +=new UCPageEventHander(_ucPage_PageSizeChange);
				}
				return _ucPage;
			}
		}
		/// <summary>
		/// Rows that RefreshListView pages through; it reads the router_id, ifin, next_hop,
		/// in_bytes and percent columns.
		/// </summary>
		DataTable _data = null;
		public RouterPortsInfos(string router_id, ObvarelCommonSupport.IDBAgent dbAgent, string start_time, string end_time)
		{
			_router_id = router_id;
			_dbAgent = dbAgent;
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134))); 
			dateTimePStart.Text = start_time;
			dateTimePEnd.Text = end_time;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( RouterPortsInfos ) );
			this.imageList1 = new System.Windows.Forms.ImageList( this.components );
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.panel2 = new DevExpress.XtraEditors.PanelControl();
			this.panel3 = new DevExpress.XtraEditors.PanelControl();
			this.dateTimePEnd = new ObvarelCommonSupport.Controls.ObvarelDateTimePicker();
			this.label3 = new DevExpress.XtraEditors.LabelControl();
			this.dateTimePStart = new ObvarelCommonSupport.Controls.ObvarelDateTimePicker();
			this.labelStartTime = new DevExpress.XtraEditors.LabelControl();
			this.splitter2 = new DevExpress.XtraEditors.SplitterControl();
			this.panelChart = new DevExpress.XtraEditors.PanelControl();
			this.panelChartCol = new DevExpress.XtraEditors.PanelControl();
			this.splitter3 = new DevExpress.XtraEditors.SplitterControl();
			this.panelListView = new DevExpress.XtraEditors.PanelControl();
			this.listViewPort = new System.Windows.Forms.ListView();
			this.columnHeaderPort = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderIn = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderOut = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderInPercent = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderOutPercent = new System.Windows.Forms.ColumnHeader();
			this.splitter1 = new DevExpress.XtraEditors.SplitterControl();
			this.bmport = new DevExpress.XtraBars.BarManager( this.components );
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barBtnShow = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barBtnExit = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			( ( System.ComponentModel.ISupportInitialize )( this.panel1 ) ).BeginInit();
			this.panel1.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.panel2 ) ).BeginInit();
			this.panel2.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.panel3 ) ).BeginInit();
			this.panel3.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.panelChart ) ).BeginInit();
			this.panelChart.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.panelChartCol ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.panelListView ) ).BeginInit();
			this.panelListView.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.bmport ) ).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ( ( System.Windows.Forms.ImageListStreamer )( resources.GetObject( "imageList1.ImageStream" ) ) );
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName( 0, "" );
			this.imageList1.Images.SetKeyName( 1, "" );
			// 
			// panel1
			// 
			this.panel1.Controls.Add( this.panel2 );
			this.panel1.Controls.Add( this.splitter1 );
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point( 0, 41 );
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size( 622, 601 );
			this.panel1.TabIndex = 1;
			// 
			// panel2
			// 
			this.panel2.Controls.Add( this.panel3 );
			this.panel2.Controls.Add( this.splitter2 );
			this.panel2.Controls.Add( this.panelChart );
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point( 8, 2 );
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size( 612, 597 );
			this.panel2.TabIndex = 2;
			// 
			// panel3
			// 
			this.panel3.Controls.Add( this.dateTimePEnd );
			this.panel3.Controls.Add( this.label3 );
			this.panel3.Controls.Add( this.dateTimePStart );
			this.panel3.Controls.Add( this.labelStartTime );
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point( 2, 2 );
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size( 608, 30 );
			this.panel3.TabIndex = 0;
			// 
			// dateTimePEnd
			// 
			this.dateTimePEnd.Location = new System.Drawing.Point( 405, 4 );
			this.dateTimePEnd.Name = "dateTimePEnd";
			this.dateTimePEnd.Size = new System.Drawing.Size( 150, 21 );
			this.dateTimePEnd.TabIndex = 10;
			this.dateTimePEnd.TextChanged += new System.EventHandler( this.dateTimePEnd_ValueChanged );
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point( 311, 9 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 84, 14 );
			this.label3.TabIndex = 9;
			this.label3.Text = "记录结束时间：";
			// 
			// dateTimePStart
			// 
			this.dateTimePStart.Location = new System.Drawing.Point( 130, 5 );
			this.dateTimePStart.Name = "dateTimePStart";
			this.dateTimePStart.Size = new System.Drawing.Size( 150, 21 );
			this.dateTimePStart.TabIndex = 8;
			this.dateTimePStart.TextChanged += new System.EventHandler( this.dateTimePStart_ValueChanged );
			// 
			// labelStartTime
			// 
			this.labelStartTime.Location = new System.Drawing.Point( 40, 9 );
			this.labelStartTime.Name = "labelStartTime";
			this.labelStartTime.Size = new System.Drawing.Size( 84, 14 );
			this.labelStartTime.TabIndex = 7;
			this.labelStartTime.Text = "记录开始时间：";
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter2.Location = new System.Drawing.Point( 2, 32 );
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size( 608, 6 );
			this.splitter2.TabIndex = 2;
			this.splitter2.TabStop = false;
			// 
			// panelChart
			// 
			this.panelChart.Controls.Add( this.panelChartCol );
			this.panelChart.Controls.Add( this.splitter3 );
			this.panelChart.Controls.Add( this.panelListView );
			this.panelChart.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelChart.Location = new System.Drawing.Point( 2, 38 );
			this.panelChart.Name = "panelChart";
			this.panelChart.Size = new System.Drawing.Size( 608, 557 );
			this.panelChart.TabIndex = 1;
			// 
			// panelChartCol
			// 
			this.panelChartCol.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelChartCol.Location = new System.Drawing.Point( 2, 303 );
			this.panelChartCol.Name = "panelChartCol";
			this.panelChartCol.Size = new System.Drawing.Size( 604, 252 );
			this.panelChartCol.TabIndex = 2;
			// 
			// splitter3
			// 
			this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter3.Location = new System.Drawing.Point( 2, 297 );
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size( 604, 6 );
			this.splitter3.TabIndex = 3;
			this.splitter3.TabStop = false;
			// 
			// panelListView
			// 
			this.panelListView.Controls.Add( this.listViewPort );
			this.panelListView.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelListView.Location = new System.Drawing.Point( 2, 2 );
			this.panelListView.Name = "panelListView";
			this.panelListView.Size = new System.Drawing.Size( 604, 295 );
			this.panelListView.TabIndex = 1;
			// 
			// listViewPort
			// 
			this.listViewPort.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderPort,
            this.columnHeaderIn,
            this.columnHeaderOut,
            this.columnHeaderInPercent,
            this.columnHeaderOutPercent} );
			this.listViewPort.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewPort.FullRowSelect = true;
			this.listViewPort.GridLines = true;
			this.listViewPort.Location = new System.Drawing.Point( 2, 2 );
			this.listViewPort.Name = "listViewPort";
			this.listViewPort.Size = new System.Drawing.Size( 600, 291 );
			this.listViewPort.TabIndex = 0;
			this.listViewPort.UseCompatibleStateImageBehavior = false;
			this.listViewPort.View = System.Windows.Forms.View.Details;
			this.listViewPort.SelectedIndexChanged += new System.EventHandler( this.listViewPort_SelectedIndexChanged );
			// 
			// columnHeaderPort
			// 
			this.columnHeaderPort.Text = "物理端口索引";
			this.columnHeaderPort.Width = 113;
			// 
			// columnHeaderIn
			// 
			this.columnHeaderIn.Text = "流入流量(bytes)";
			this.columnHeaderIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderIn.Width = 116;
			// 
			// columnHeaderOut
			// 
			this.columnHeaderOut.Text = "流出流量(bytes)";
			this.columnHeaderOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderOut.Width = 125;
			// 
			// columnHeaderInPercent
			// 
			this.columnHeaderInPercent.Text = "流入百分比（%）";
			this.columnHeaderInPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderInPercent.Width = 120;
			// 
			// columnHeaderOutPercent
			// 
			this.columnHeaderOutPercent.Text = "流出百分比（%）";
			this.columnHeaderOutPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderOutPercent.Width = 120;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point( 2, 2 );
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size( 6, 597 );
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// bmport
			// 
			this.bmport.AllowCustomization = false;
			this.bmport.AllowQuickCustomization = false;
			this.bmport.AllowShowToolbarsPopup = false;
			this.bmport.Bars.AddRange( new DevExpress.XtraBars.Bar[] {
            this.bar1} );
			this.bmport.DockControls.Add( this.barDockControlTop );
			this.bmport.DockControls.Add( this.barDockControlBottom );
			this.bmport.DockControls.Add( this.barDockControlLeft );
			this.bmport.DockControls.Add( this.barDockControlRight );
			this.bmport.Form = this;
			this.bmport.Items.AddRange( new DevExpress.XtraBars.BarItem[] {
            this.barBtnShow,
            this.barBtnExit} );
			this.bmport.LargeImages = this.imageList1;
			this.bmport.MaxItemId = 2;
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 2";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo( this.barBtnShow ),
            new DevExpress.XtraBars.LinkPersistInfo( this.barBtnExit, true )} );
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Main";
			// 
			// barBtnShow
			// 
			this.barBtnShow.Caption = "显示所有端口信息";
			this.barBtnShow.Id = 0;
			this.barBtnShow.LargeImageIndex = 1;
			this.barBtnShow.Name = "barBtnShow";
			this.barBtnShow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.barBtnShow_ItemClick );
			// 
			// barBtnExit
			// 
			this.barBtnExit.Caption = "退出";
			this.barBtnExit.Id = 1;
			this.barBtnExit.LargeImageIndex = 0;
			this.barBtnExit.Name = "barBtnExit";
			this.barBtnExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.barBtnExit_ItemClick );
			// 
			// RouterPortsInfos
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 6, 15 );
			this.ClientSize = new System.Drawing.Size( 622, 642 );
			this.Controls.Add( this.panel1 );
			this.Controls.Add( this.barDockControlLeft );
			this.Controls.Add( this.barDockControlRight );
			this.Controls.Add( this.barDockControlBottom );
			this.Controls.Add( this.barDockControlTop );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "RouterPortsInfos";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "端口流量分析";
			this.Load += new System.EventHandler( this.RouterPortsInfos_Load );
			( ( System.ComponentModel.ISupportInitialize )( this.panel1 ) ).EndInit();
			this.panel1.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.panel2 ) ).EndInit();
			this.panel2.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.panel3 ) ).EndInit();
			this.panel3.ResumeLayout( false );
			this.panel3.PerformLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.panelChart ) ).EndInit();
			this.panelChart.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.panelChartCol ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.panelListView ) ).EndInit();
			this.panelListView.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.bmport ) ).EndInit();
			this.ResumeLayout( false );

		}
		#endregion

		/// <summary>
		/// Doubles each single quote so the value stays inside one quoted SQL literal, e.g. O'Brien
		/// becomes O''Brien; null is returned as null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		
		private void Init()
		{
			// Each distinct incoming interface index recorded for this router becomes one
			// candidate row.
			string sqlcom = "SELECT DISTINCT ifin FROM view_netflow_compressbyifindex where router_id = '" + EscapeSql(_router_id) + "'";
			DataTable data = _dbAgent.ExeQuery(sqlcom);
			// The list is cleared only when ports were found, so an empty or failed query leaves
			// the previous rows in place.
			if(data != null && data.Rows.Count > 0)
			{
				listViewPort.Items.Clear();
				for(int i=0;i<data.Rows.Count;i++)
				{
					// Convert.ToInt32 below throws if the value is not a whole number.
					string port = data.Rows[i]["ifin"].ToString();
					// The row position is passed as index; Caculate writes its subitems to the
					// item it adds.
					Caculate(Convert.ToInt32(port),i);
				}
			}
		}

		/// <summary>
		/// Totals one port's traffic over every record of the router and appends a list row only
		/// when that total is above zero.
		/// </summary>
		private void Caculate(int port,int index)
		{
			string sqlcom = "";
			int i = 0;
			sqlcom = "";
			sqlcom += "SELECT in_bytes,start_time ";
			sqlcom += "FROM view_netflow_compressbyifindex ";
			sqlcom += "WHERE ifin = :port AND router_id = :router_id";
			// Incoming traffic is the sum of in_bytes over records whose ifin is this port.
			DataTable inRows = _dbAgent.ExeQuery(sqlcom, new string[] { "port", "router_id" }, new object[] { port, _router_id });
			long totalBytes = 0;
			float in_percent = 0;
			float out_percent = 0;
			long in_bytes = 0;
			long out_bytes = 0;
			if(inRows != null && inRows.Rows.Count > 0)
			{
				for(i = 0;i <inRows.Rows.Count;i++)
				{
					in_bytes += Convert.ToInt64(inRows.Rows[i]["in_bytes"]);
				}
				totalBytes += in_bytes;
			}
			string sqlcom1 = "";
			// Outgoing traffic is also summed from the in_bytes column, taken from records whose
			// ifout is this port.
			sqlcom1 = "SELECT in_bytes FROM view_netflow_compressbyifindex where router_id = :router_id AND ifout = :port";
			DataTable outRows = _dbAgent.ExeQuery(sqlcom1, new string[] { "router_id", "port" }, new object[] { _router_id, port });
			if(outRows != null && outRows.Rows.Count > 0)
			{
				for(i = 0;i < outRows.Rows.Count;i++)
				{
					out_bytes += Convert.ToInt64(outRows.Rows[i]["in_bytes"]);
				}
				totalBytes += out_bytes;
			}
			if(totalBytes > 0)
			{
				// The division is done on long values before the result becomes a float, so
				// fractions are dropped: in 1, out 2 gives total 3 and 100/3 = 33 and 200/3 = 66.
				in_percent = (in_bytes * 100)/totalBytes;
				out_percent = (out_bytes * 100)/totalBytes;
				// The index argument is replaced by the position of the item just added, so the
				// subitems always go to the new row.
				index = this.listViewPort.Items.Add(port.ToString()).Index;
				this.listViewPort.Items[index].SubItems.Add(in_bytes.ToString());
				this.listViewPort.Items[index].SubItems.Add(out_bytes.ToString());
				this.listViewPort.Items[index].SubItems.Add(in_percent.ToString());
				// With port, in bytes and out bytes present, index 2 is the outgoing-bytes cell;
				// index 3 below is the incoming-percentage cell.
				this.listViewPort.Items[index].SubItems[2].BackColor = System.Drawing.Color.Red;
				this.listViewPort.Items[index].SubItems.Add(out_percent.ToString());
				this.listViewPort.Items[index].SubItems[3].BackColor = System.Drawing.Color.Green;
			}
		}

		/// <summary>
		/// Repeats Caculate's totals for one port inside the picker time range and shows them as a
		/// two-bar chart in panelChartCol.
		/// </summary>
		private void DrawChart(int port)
		{
			// The old chart is removed first; if the new total is zero the panel stays empty.
			ClsCommonFun.ClearSubControls(panelChartCol);
			string sqlcom = "";
			int i = 0;
			sqlcom = "";
			sqlcom += "SELECT in_bytes,start_time " +
				"FROM view_netflow_compressbyifindex " +
				"where ifin = '" + port + "'";
			// The picker text is embedded in to_date with the pattern yyyy-MM-dd hh24:mi:ss, so
			// the text has to be in that form.
			sqlcom += " AND start_time >= to_date('" + EscapeSql(dateTimePStart.Text) + "','yyyy-MM-dd hh24:mi:ss')";
			sqlcom += " AND end_time <= to_date('" + EscapeSql(dateTimePEnd.Text) + "','yyyy-MM-dd hh24:mi:ss')";
			DataTable inRows = _dbAgent.ExeQuery(sqlcom);
			long totalBytes = 0;
			float in_percent = 0;
			float out_percent = 0;
			long in_bytes = 0;
			long out_bytes = 0;
			if(inRows != null && inRows.Rows.Count > 0)
			{
				for(i = 0;i <inRows.Rows.Count;i++)
				{
					in_bytes += Convert.ToInt64(inRows.Rows[i]["in_bytes"]);
				}
				totalBytes += in_bytes;
			}

			string sqlcom1 = "";
			sqlcom1 = "SELECT in_bytes FROM view_netflow_compressbyifindex where ifout = '" + port + "'";
			sqlcom1 += " AND start_time >= to_date('" + EscapeSql(dateTimePStart.Text) + "','yyyy-MM-dd hh24:mi:ss')";
			sqlcom1 += " AND end_time <= to_date('" + EscapeSql(dateTimePEnd.Text) + "','yyyy-MM-dd hh24:mi:ss')";
			DataTable outRows = _dbAgent.ExeQuery(sqlcom1);
			if(outRows != null && outRows.Rows.Count > 0)
			{
				for(i = 0;i < outRows.Rows.Count;i++)
				{
					out_bytes += Convert.ToInt64(outRows.Rows[i]["in_bytes"]);
				}
				totalBytes += out_bytes;
			}
			if(totalBytes > 0)
			{
				in_percent = (in_bytes * 100)/totalBytes;
				out_percent = (out_bytes * 100)/totalBytes;
				// A one-row table carries the two percentages; each becomes one point of its own
				// series under the same port label.
				DataTable chartData = new DataTable();
				chartData.Columns.Add("port");//端口
				chartData.Columns.Add("流入流量百分比");
				chartData.Columns.Add("流出流量百分比");
				DataRow newRow = chartData.NewRow();
				newRow["port"] = "端口 : " + port.ToString();
				newRow["流入流量百分比"] = in_percent;
				newRow["流出流量百分比"] = out_percent;
				chartData.Rows.Add(newRow);
				Dundas.Charting.WinControl.Chart chart = new Dundas.Charting.WinControl.Chart();
				chart.BeginInit();
				chart.BackColor = System.Drawing.Color.FromArgb(206,239,255);
				ChartArea chartArea = chart.ChartAreas.Add("dundasChartArea");
				chart.Legends[0].Enabled = false;
				chartArea.AxisX.Title = "(端口)";
				chartArea.AxisY.Title = "流量百分比";
				Series inSeries = chart.Series.Add("InPercent");
				Series outSeries = chart.Series.Add("OutPercent");
			
				foreach(DataRow dr in chartData.Rows)
				{
					try
					{
						// If a value cannot be converted to double, both points get NaN so the
						// port label still shows on the axis.
						inSeries.Points.AddXY(dr["port"],new object[] {Convert.ToDouble(dr["流入流量百分比"])});
						outSeries.Points.AddXY(dr["port"],new object[] {Convert.ToDouble(dr["流出流量百分比"])});
					}
					catch
					{
						inSeries.Points.AddXY(dr["port"],new object[] {double.NaN});
						outSeries.Points.AddXY(dr["port"],new object[] {double.NaN});
					}
				}
				inSeries.ChartArea = "dundasChartArea";
				outSeries.ChartArea = "dundasChartArea";
				// An interval of 1 puts a tick and label on every category.
				chartArea.AxisX.IntervalOffset = 1;
				chartArea.AxisX.Interval = 1;
				chart.Legends[0].Enabled = false;
				chart.EndInit();
				chart.Dock = DockStyle.Fill;
				this.panelChartCol.Controls.Add(chart);
			}
		}

		/// <summary>
		/// Fires on both selection and deselection; only a selection draws. The item text is the
		/// port number written by Caculate.
		/// </summary>
		private void listViewPort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listViewPort.SelectedItems.Count != 0)
			{
				int port = Convert.ToInt32(listViewPort.SelectedItems[0].Text);
				DrawChart(port);
			}
		}
        
		#region 用户控件的UC翻页接口
		private void _ucPage_CurrentPageChange(object sender, UCPageEventArgs e)
		{
			_currentPageNum = e.CurrPage;
			RefreshListView();
		}

		private void _ucPage_PageSizeChange(object sender, UCPageEventArgs e)
		{
			_currentPageSize = e.PageSize;
			_currentPageNum = e.CurrPage;
			RefreshListView();
		}

		private void RefreshListView()
		{
			listViewPort.Items.Clear();
			// Page numbers start at 1. With 25 rows and page size 10, page 2 shows rows 10 to 19
			// and page 3 cuts endCount to 5, showing rows 20 to 24.
			int startCount = (_currentPageNum-1)*_currentPageSize;
			int endCount = _currentPageSize;
			if(_data.Rows.Count - startCount < endCount)
				endCount = _data.Rows.Count - startCount;
			for(int i =startCount+endCount,j=startCount;j<i;j++)
			{
				listViewPort.Items.Add(_data.Rows[j]["router_id"].ToString());
				// Items were cleared above, so the item index is the row's offset within the page.
				int index = j-startCount;
				listViewPort.Items[index].SubItems.Add(_data.Rows[j]["ifin"].ToString());
				listViewPort.Items[index].SubItems.Add(_data.Rows[j]["next_hop"].ToString());
				listViewPort.Items[index].SubItems.Add(_data.Rows[j]["in_bytes"].ToString());
				listViewPort.Items[index].SubItems.Add(_data.Rows[j]["percent"].ToString());
			}
		}
		#endregion

		private void RouterPortsInfos_Load(object sender, System.EventArgs e)
		{
			ClsCommonFun.InitIcon(this);
		}

		private void dateTimePStart_ValueChanged(object sender, System.EventArgs e)
		{
			// Clamps the start time into the window from GetMinDate to the current time.
			if(dateTimePStart.Value < GetMinDate())
			{
				dateTimePStart.Value = GetMinDate();
			}
			if(dateTimePStart.Value > DateTime.Now)
			{
				dateTimePStart.Value = DateTime.Now;
			}
		}

		/// <summary>
		/// Midnight at the start of the day thirty days back, e.g. at 14:30 on the 31st of a month
		/// it gives 00:00:00 on the 1st.
		/// </summary>
		private DateTime GetMinDate()
		{
			DateTime minDate = DateTime.Now;
			minDate = minDate.AddDays(-30);
			minDate = new DateTime(minDate.Year,minDate.Month,minDate.Day,0,0,0,0);
			return minDate;
		}

		private void dateTimePEnd_ValueChanged(object sender, System.EventArgs e)
		{
			// Same clamping as for the start time; the order of start and end is not checked.
			if(dateTimePEnd.Value < GetMinDate())
			{
				dateTimePEnd.Value = GetMinDate();
			}
			if(dateTimePEnd.Value > DateTime.Now)
			{
				dateTimePEnd.Value = DateTime.Now;
			}
		}

		private void barBtnShow_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			Init();
		}

		private void barBtnExit_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			// Disposing the form closes it.
			this.Dispose();
		}
	}
}
