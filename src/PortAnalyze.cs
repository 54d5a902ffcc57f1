/*
 * Shows a paged grid of the source ports that sent traffic to one destination port within a time
 * window on a chosen router. The constructor first runs a count-and-total query. That count sizes
 * the pager, and the total becomes the divisor for each row's percentage. Each page is fetched
 * with a paged query, both at load and whenever the pager's page or size changes. Its rows are
 * turned into NetFlowSrcPortEntry items carrying names, megabytes and share, and these are rebound
 * to the grid.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using MetarCommonSupport;


namespace TelvaTor
{
	/// <summary>
	/// PortAnalyze 的摘要说明。
	/// </summary>
	public class PortAnalyze : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Destination port that every query filters on. Single quotes are doubled before it goes
		/// into SQL.
		/// </summary>
		private string dstPort;
		private int _currentPageNumApp;	
		private int _currentPageSizeApp;
		/// <summary>
		/// Sort column and direction kept across page changes. BindListView defaults the column to
		/// in_bytes.
		/// </summary>
		private string _curAppOrder;
		private SortOrder _curAppSortFlag = SortOrder.Descending;
		/// <summary>
		/// Byte total over all groups, used as the divisor for each row's percentage. It stays 0
		/// when the summed total is null, and rows then show 0%.
		/// </summary>
		private long _totalbytesApp = 0;
		/// <summary>
		/// Raw SQL fragment placed between the dst_port test and GROUP BY, so it must be empty or
		/// begin with a connective such as AND.
		/// </summary>
		private string _Time;
        private string endTime;
		private ArrayList _altSrcPort;
		/// <summary>
		/// Created on first use. The grid is bound to this same instance, which each refresh clears
		/// and refills.
		/// </summary>
		private ArrayList altSrcPort
		{
			get
			{
				if (_altSrcPort == null)
				{
					_altSrcPort = new ArrayList();
				}
				return _altSrcPort;
			}
		}
        private DateTime _currentTime;
        private string selectedRouterID;
		private UCPages UCPagesApp;
		private DevExpress.XtraGrid.GridControl gridCtrAPP;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewAPP;
		private DevExpress.XtraGrid.Columns.GridColumn gridColAPPAPPName;
		private DevExpress.XtraGrid.Columns.GridColumn gridColSrcPort;
		private DevExpress.XtraGrid.Columns.GridColumn gridColDstPort;
		private DevExpress.XtraGrid.Columns.GridColumn gridColProtocol;
		private DevExpress.XtraGrid.Columns.GridColumn gridColAppInBytes;
		private DevExpress.XtraGrid.Columns.GridColumn gridColAPPRange;
		private System.ComponentModel.IContainer components = null;

		public PortAnalyze(string dstPort,string _time,DateTime datetime,string strRouterIP)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			this.dstPort = dstPort;
			_Time = _time;
			_currentTime = datetime;
            selectedRouterID = strRouterIP;
			// The count must come first, since both the pager and the percentages depend on it.
			int totalcount = GetSrcPortInfo();
			BindListView(totalcount);

		}

		private void PortAnalyze_Load(object sender, System.EventArgs e)
		{
			ClsCommonFun.InitIcon(this);
		}

		/// <returns>项目总数目</returns>
		private int GetSrcPortInfo()
		{
			// Returns the number of source port and protocol groups, or 0 when no table exists for
			// this time and router.
			string TableName = "";
            if (!NetFlowAnalyzerModel.Instance.GetTableName(NetFlowTableName.Port, _currentTime, selectedRouterID, out TableName))
			{
				return 0;
			}
			string strSql=String.Format( "select count(*) as row_count,sum(in_bytes) as in_bytes from (select src_port,sum(in_bytes) as in_bytes from {0} where dst_port='" + (dstPort ?? "").Replace("'", "''") + "' " + _Time + " group by src_port,protocol)",TableName);

			// The outer aggregate has no GROUP BY, so it always yields exactly one row, even when
			// nothing matches.
			DataTable dt=Pub._DBAgent.ExeQuery(strSql);
			if (Convert.ToInt32(dt.Rows[0]["row_count"])>0)
			{
				if(! (dt.Rows[0]["in_bytes"] is DBNull))
				{
					this._totalbytesApp= Convert.ToInt64(dt.Rows[0]["in_bytes"]);
				}
				return Convert.ToInt32(dt.Rows[0]["row_count"]);
			}
			else
				return 0;		
		}
		private void BindListView( int _count)
		{
			// Page size is fixed at 20 here. The pager can change it later through PageSizeChange.
			this.UCPagesApp.Initialize(_count, 20);
			this._currentPageNumApp = this.UCPagesApp.CurrentPage;
			this._currentPageSizeApp = 20;
	
			if (this._curAppOrder == null || this._curAppOrder == "")
				this._curAppOrder = "in_bytes";

			// With no groups, the grid is left empty.
			if (_count > 0)
			{
				this.RefreshAppListView(this._curAppOrder,
					this._curAppSortFlag);
			}
		}
	
		//刷新App
		private void RefreshAppListView(string order_name, SortOrder order)
		{
			string TableName = "";
            if (!NetFlowAnalyzerModel.Instance.GetTableName(NetFlowTableName.IP_Port, _currentTime, selectedRouterID, out TableName))
			{
                return;
			}
			// Unbinding first makes the grid re-read the list, because an ArrayList raises no
			// change notifications.
			this.gridCtrAPP.DataSource = null;
			this.altSrcPort.Clear();
			// Example: page 3 with size 20 skips 40 rows. Page 0 would give -20, which is clamped
			// to 0.
			int minRecord = (this._currentPageNumApp - 1) * this._currentPageSizeApp;
			if (minRecord < 0)
			{
				minRecord = 0;
			}
			string strSql=String.Format("select src_port,dst_port,protocol,sum(in_bytes) as in_bytes,min(start_time) as start_time  from {0} "
                + "where dst_port='" + (dstPort ?? "").Replace("'", "''") + "' " + _Time + " group by dst_port,protocol,src_port ORDER BY " + order_name,TableName);
			// order_name goes straight into ORDER BY, so it must name a column of the select list.
			// Without desc, the database sorts ascending.
			if (order == SortOrder.Descending) strSql += " desc ";
			DataSet ds = Pub._DBAgent.ExeQuery(strSql, minRecord, this._currentPageSizeApp, "Query");
			DataTable dt = ds.Tables["Query"];
			
			
			for (int i = 0; i <dt.Rows.Count;  i++)
			{
				float range=0;
				long In_bytes= Convert.ToInt64(dt.Rows[i]["in_bytes"]);
				// Example: 250 of 1000 total bytes gives 25. A zero total leaves the share at 0
				// rather than dividing by zero.
				if (this._totalbytesApp!=0)
					range=(float)In_bytes*100/this._totalbytesApp;
				   
				int dst_port=Convert.ToInt32(dt.Rows[i]["dst_port"]);
				// 999 matches no ProtocolToName case, so a null protocol shows as UNKNOWN.
				int protocol=999;
				if (!(dt.Rows[i]["protocol"]==DBNull.Value))
					protocol=Convert.ToInt32(dt.Rows[i]["protocol"]);
				string app = PortToName(dst_port);
				string protocol2=ProtocolToName(protocol);

				// 1e6*1.048576 equals 1048576, so this gives mebibytes: 2097152 bytes shows as
				// 2.0.
				double srcbytes=Convert.ToDouble(dt.Rows[i]["in_bytes"])/(1e6*1.048576);
				
				NetFlowSrcPortEntry altsrcPortlist=new NetFlowSrcPortEntry();
				
				
				altsrcPortlist.AppName=app;
				altsrcPortlist.SrcPort=Convert.ToInt32(dt.Rows[i]["src_port"]);
				altsrcPortlist.DstPort=Convert.ToInt32(dt.Rows[i]["dst_port"]);
				altsrcPortlist.Protocol=protocol2;
				altsrcPortlist.InBytes=srcbytes;
				altsrcPortlist.Range=range;
				altSrcPort.Add(altsrcPortlist);
				
			}
			this .gridCtrAPP.DataSource = altSrcPort;
		
		}
		/// <summary>
		/// Maps well-known port numbers to service names. Any port not listed shows OTHER.
		/// </summary>
		private string PortToName(long port)
		{
			switch(port)
			{
				case 1:return "TCPMUX";
				case 5:return "RJE";
				case 7:return "ECHO";
				case 11:return "systat";
				case 13:return "DAYTIME";
				case 15:return "NETSTAT";
				case 17:return "QUOTE";
				case 18:return "MSP";
				case 19:return "CHARGEN";
				case 20:return "FTP-DATA";
				case 21:return "FTP";
				case 22:return "SSH";
				case 23:return "telnet";
				case 25:return "SMTP";
				case 28:return "MSG-ICP";
				case 30:return "MSG-AUTH";
				case 32:return "DSP";
				case 36:return "TIME";
				case 37:return "RAP";
				case 39:return "RLP";
				case 40:return "GRAPHICS";
				case 42:return "NAMESERV";
				case 43:return "WHOIS";
				case 47:return "NI-FTP";
				case 48:return "AUDITD";
				case 53:return "DOMAIN";
				case 61:return "NI-MAIL";
				case 67:return "BOOTPS";
				case 68:return "BOOTPC";
				case 69:return "TFTP";
				case 80:return "HTTP";
				case 88:return "KERBEROS";
				case 110:return "POP3";
				case 111:return "RPC";
				case 123:return "NTP";
				case 135:return "EPMAP";
				case 137:return "NETBIOS-NS";
				case 138:return "NETBISO-DGM";
				case 139:return "NETBIOS-SSN";
				case 188:return "MUMPS";
				case 221:return "FLN-SPX";
				case 223:return "CDC";
				default:return "OTHER";
			}		
		}

		/// <summary>
		/// Maps IP protocol numbers to names. Anything else, including the 999 null marker, gives
		/// UNKNOWN.
		/// </summary>
		private string ProtocolToName(int pro)
		{
			switch(pro)
			{
				case 0:return "HOPOPT";
				case 1:return "ICMP";
				case 2:return "IGMP";
				case 6:return "TCP";
				case 17:return "UDP";
				default :return "UNKNOWN";
			}
		}
		/// <summary>
		/// Refetches the chosen page with the current sort. The count and total are not recomputed.
		/// </summary>
		private void UCPagesApp_CurrentPageChange(object sender, UCPageEventArgs e)
		{			
			this._currentPageNumApp = e.CurrPage;
			this.RefreshAppListView(this._curAppOrder,
				this._curAppSortFlag);
		}

		private void UCPagesApp_PageSizeChange(object sender, UCPageEventArgs e)
		{
			// Both size and page are taken from the event before the refetch, so the offset uses
			// the new pair.
			this._currentPageSizeApp = e.PageSize;
			this._currentPageNumApp = e.CurrPage;
			RefreshAppListView(this._curAppOrder,
				this._curAppSortFlag);
		}
		private void listViewApp_SelectedIndexChanged(object sender, EventArgs e)
		{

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
			this.UCPagesApp = new UCPages();
			this.gridCtrAPP = new DevExpress.XtraGrid.GridControl();
			this.gridViewAPP = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColAPPAPPName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColSrcPort = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColDstPort = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColProtocol = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColAppInBytes = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColAPPRange = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.gridCtrAPP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewAPP)).BeginInit();
			this.SuspendLayout();
			// 
			// UCPagesApp
			// 
			this.UCPagesApp.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.UCPagesApp.Appearance.Options.UseFont = true;
			this.UCPagesApp.Dock = System.Windows.Forms.DockStyle.Top;
			this.UCPagesApp.Location = new System.Drawing.Point(0, 0);
			this.UCPagesApp.Name = "UCPagesApp";
			this.UCPagesApp.Size = new System.Drawing.Size(711, 24);
			this.UCPagesApp.TabIndex = 5;
			this.UCPagesApp.CurrentPageChange += new MetarCommonSupport.UCPageEventHander(this.UCPagesApp_CurrentPageChange);
			this.UCPagesApp.PageSizeChange += new MetarCommonSupport.UCPageEventHander(this.UCPagesApp_PageSizeChange);
			// 
			// gridCtrAPP
			// 
			this.gridCtrAPP.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// gridCtrAPP.EmbeddedNavigator
			// 
			this.gridCtrAPP.EmbeddedNavigator.Name = "";
			this.gridCtrAPP.Location = new System.Drawing.Point(0, 24);
			this.gridCtrAPP.MainView = this.gridViewAPP;
			this.gridCtrAPP.Name = "gridCtrAPP";
			this.gridCtrAPP.Size = new System.Drawing.Size(711, 344);
			this.gridCtrAPP.TabIndex = 10;
			this.gridCtrAPP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAPP});
			// 
			// gridViewAPP
			// 
			this.gridViewAPP.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.gridViewAPP.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColAPPAPPName,
            this.gridColSrcPort,
            this.gridColDstPort,
            this.gridColProtocol,
            this.gridColAppInBytes,
            this.gridColAPPRange});
			this.gridViewAPP.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridViewAPP.GridControl = this.gridCtrAPP;
			this.gridViewAPP.Name = "gridViewAPP";
			this.gridViewAPP.OptionsBehavior.Editable = false;
			this.gridViewAPP.OptionsCustomization.AllowColumnMoving = false;
			this.gridViewAPP.OptionsCustomization.AllowFilter = false;
			this.gridViewAPP.OptionsMenu.EnableColumnMenu = false;
			this.gridViewAPP.OptionsMenu.EnableFooterMenu = false;
			this.gridViewAPP.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridViewAPP.OptionsView.ShowGroupPanel = false;
			// 
			// gridColAPPAPPName
			// 
			this.gridColAPPAPPName.Caption = "应用协议名称";
			this.gridColAPPAPPName.FieldName = "AppName";
			this.gridColAPPAPPName.Name = "gridColAPPAPPName";
			this.gridColAPPAPPName.OptionsColumn.AllowEdit = false;
			this.gridColAPPAPPName.OptionsFilter.AllowAutoFilter = false;
			this.gridColAPPAPPName.OptionsFilter.AllowFilter = false;
			this.gridColAPPAPPName.Visible = true;
			this.gridColAPPAPPName.VisibleIndex = 0;
			// 
			// gridColSrcPort
			// 
			this.gridColSrcPort.AppearanceCell.Options.UseTextOptions = true;
			this.gridColSrcPort.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.gridColSrcPort.Caption = "源端口";
			this.gridColSrcPort.FieldName = "SrcPort";
			this.gridColSrcPort.Name = "gridColSrcPort";
			this.gridColSrcPort.OptionsColumn.AllowEdit = false;
			this.gridColSrcPort.OptionsFilter.AllowAutoFilter = false;
			this.gridColSrcPort.OptionsFilter.AllowFilter = false;
			this.gridColSrcPort.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
			this.gridColSrcPort.Visible = true;
			this.gridColSrcPort.VisibleIndex = 1;
			// 
			// gridColDstPort
			// 
			this.gridColDstPort.AppearanceCell.Options.UseTextOptions = true;
			this.gridColDstPort.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.gridColDstPort.Caption = "目的端口";
			this.gridColDstPort.FieldName = "DstPort";
			this.gridColDstPort.Name = "gridColDstPort";
			this.gridColDstPort.OptionsColumn.AllowEdit = false;
			this.gridColDstPort.OptionsFilter.AllowAutoFilter = false;
			this.gridColDstPort.OptionsFilter.AllowFilter = false;
			this.gridColDstPort.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
			this.gridColDstPort.Visible = true;
			this.gridColDstPort.VisibleIndex = 2;
			// 
			// gridColProtocol
			// 
			this.gridColProtocol.Caption = "传输协议";
			this.gridColProtocol.FieldName = "Protocol";
			this.gridColProtocol.Name = "gridColProtocol";
			this.gridColProtocol.OptionsColumn.AllowEdit = false;
			this.gridColProtocol.OptionsFilter.AllowAutoFilter = false;
			this.gridColProtocol.OptionsFilter.AllowFilter = false;
			this.gridColProtocol.Visible = true;
			this.gridColProtocol.VisibleIndex = 3;
			// 
			// gridColAppInBytes
			// 
			this.gridColAppInBytes.AppearanceCell.Options.UseTextOptions = true;
			this.gridColAppInBytes.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.gridColAppInBytes.Caption = "流量(MB)";
			this.gridColAppInBytes.FieldName = "InBytes";
			this.gridColAppInBytes.Name = "gridColAppInBytes";
			this.gridColAppInBytes.OptionsColumn.AllowEdit = false;
			this.gridColAppInBytes.OptionsFilter.AllowAutoFilter = false;
			this.gridColAppInBytes.OptionsFilter.AllowFilter = false;
			this.gridColAppInBytes.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
			this.gridColAppInBytes.Visible = true;
			this.gridColAppInBytes.VisibleIndex = 4;
			// 
			// gridColAPPRange
			// 
			this.gridColAPPRange.AppearanceCell.Options.UseTextOptions = true;
			this.gridColAPPRange.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.gridColAPPRange.Caption = "流量总百分比(%)";
			this.gridColAPPRange.FieldName = "Range";
			this.gridColAPPRange.Name = "gridColAPPRange";
			this.gridColAPPRange.OptionsColumn.AllowEdit = false;
			this.gridColAPPRange.OptionsFilter.AllowAutoFilter = false;
			this.gridColAPPRange.OptionsFilter.AllowFilter = false;
			this.gridColAPPRange.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
			this.gridColAPPRange.Visible = true;
			this.gridColAPPRange.VisibleIndex = 5;
			// 
			// PortAnalyze
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(711, 368);
			this.Controls.Add(this.gridCtrAPP);
			this.Controls.Add(this.UCPagesApp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "PortAnalyze";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "源端口分析";
			this.Load += new System.EventHandler(this.PortAnalyze_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridCtrAPP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewAPP)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
