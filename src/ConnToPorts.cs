/*
 * A Windows form that lets the user pick a start and end time, then lists traffic per router port
 * and next hop, one page at a time. The Analyze button calls InitView and then RefreshListView.
 * InitView checks the time range, counts the rows, sums the total bytes into _totalbytes and sets
 * up the pager. RefreshListView then fetches one page of grouped rows and shows each row's share
 * of that total. Pager events update _currentPageNum and _currentPageSize and reload the list. The
 * date pickers keep their values between midnight 30 days ago and the present moment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using MetarCommonSupport;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
namespace TelvaTor
{
	/// <summary>
	/// 查看所有的端口信息（分页）
	/// </summary>
	public class ConnToPorts : DevExpress.XtraEditors.XtraForm
	{
		//*************************控件开始*************************
		private DevExpress.XtraEditors.LabelControl labelStartTime;
		private DevExpress.XtraEditors.LabelControl label3;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SplitterControl splitter1;
		private DevExpress.XtraEditors.PanelControl panelList;
		private DevExpress.XtraEditors.PanelControl panelTime;
		private DevExpress.XtraEditors.PanelControl panelUCPages;

		private DevExpress.XtraEditors.SplitterControl splitter2;
		private DevExpress.XtraEditors.GroupControl groupBox;
		private System.Windows.Forms.ListView listViewPorts;
		private System.Windows.Forms.ColumnHeader colHRouter;
		private System.Windows.Forms.ColumnHeader colHPort;
		private System.Windows.Forms.ColumnHeader colHSubnet;
		private System.Windows.Forms.ColumnHeader colHInBytes;
		private System.Windows.Forms.ColumnHeader colHPercent;
		private MetarCommonSupport.IDBAgent _dbAgent;
		/// <summary>
		/// Created on first use by the UCPages property, which also hooks up its page events.
		/// </summary>
		private UCPages _ucPage=null;		//分页控件
		private int _currentPageNum;		//当前页码
		private int _currentPageSize;		//每页行数
		/// <summary>
		/// Denominator for the percentage column; it is set only by InitView when its first query
		/// returns rows.
		/// </summary>
		private long _totalbytes;			//总流量
		private MetarCommonSupport.Controls.MetarDateTimePicker startdateEdit;
		private MetarCommonSupport.Controls.MetarDateTimePicker enddateEdit;
		private DevExpress.XtraBars.BarManager bmNetFlowPort;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarLargeButtonItem barBtnA;
		private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem3;
		private DevExpress.XtraBars.BarCheckItem barCheckItem1;
		/// <summary>
		/// The handlers wired in InitializeComponent are already attached when the date values are
		/// assigned, so the clamping rules apply to these starting values too.
		/// </summary>
		public ConnToPorts()
		{
			InitializeComponent();
			//设置时间
			DateTime   dt   =   new   DateTime(); 
			dt = System.DateTime.Now;
			enddateEdit.Value = dt;
			long total = dt.Ticks;
			// 3,000,000,000 ticks of 100 ns each is 300 seconds, so the default range is the last
			// five minutes.
			long newTotal = total-3000000000L;
			DateTime newDT = new DateTime(newTotal);
			startdateEdit.Value = newDT;
			//初始化
			_dbAgent = ClsDBAccess.CreateDBAgent();
			_totalbytes =0;
			//设置分页控件
			UCPages.Dock = DockStyle.Bottom;
			this.panelUCPages.Controls.Add(UCPages);

		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnToPorts));
			this.labelStartTime = new DevExpress.XtraEditors.LabelControl();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label3 = new DevExpress.XtraEditors.LabelControl();
			this.panelTime = new DevExpress.XtraEditors.PanelControl();
			this.enddateEdit = new MetarCommonSupport.Controls.MetarDateTimePicker();
			this.startdateEdit = new MetarCommonSupport.Controls.MetarDateTimePicker();
			this.splitter1 = new DevExpress.XtraEditors.SplitterControl();
			this.panelList = new DevExpress.XtraEditors.PanelControl();
			this.groupBox = new DevExpress.XtraEditors.GroupControl();
			this.listViewPorts = new System.Windows.Forms.ListView();
			this.colHRouter = new System.Windows.Forms.ColumnHeader();
			this.colHPort = new System.Windows.Forms.ColumnHeader();
			this.colHSubnet = new System.Windows.Forms.ColumnHeader();
			this.colHInBytes = new System.Windows.Forms.ColumnHeader();
			this.colHPercent = new System.Windows.Forms.ColumnHeader();
			this.splitter2 = new DevExpress.XtraEditors.SplitterControl();
			this.panelUCPages = new DevExpress.XtraEditors.PanelControl();
			this.bmNetFlowPort = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barBtnA = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barLargeButtonItem3 = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
			((System.ComponentModel.ISupportInitialize)(this.panelTime)).BeginInit();
			this.panelTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelList)).BeginInit();
			this.panelList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox)).BeginInit();
			this.groupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelUCPages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bmNetFlowPort)).BeginInit();
			this.SuspendLayout();
			// 
			// labelStartTime
			// 
			this.labelStartTime.Location = new System.Drawing.Point(8, 26);
			this.labelStartTime.Name = "labelStartTime";
			this.labelStartTime.Size = new System.Drawing.Size(84, 14);
			this.labelStartTime.TabIndex = 8;
			this.labelStartTime.Text = "记录开始时间：";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(328, 26);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(84, 14);
			this.label3.TabIndex = 10;
			this.label3.Text = "记录结束时间：";
			// 
			// panelTime
			// 
			this.panelTime.Controls.Add(this.enddateEdit);
			this.panelTime.Controls.Add(this.startdateEdit);
			this.panelTime.Controls.Add(this.labelStartTime);
			this.panelTime.Controls.Add(this.label3);
			this.panelTime.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTime.Location = new System.Drawing.Point(0, 41);
			this.panelTime.Name = "panelTime";
			this.panelTime.Size = new System.Drawing.Size(648, 59);
			this.panelTime.TabIndex = 13;
			// 
			// enddateEdit
			// 
			this.enddateEdit.Location = new System.Drawing.Point(419, 23);
			this.enddateEdit.Name = "enddateEdit";
			this.enddateEdit.Size = new System.Drawing.Size(187, 21);
			this.enddateEdit.TabIndex = 15;
			this.enddateEdit.ValueChanged += new System.EventHandler(this.dateTimeCEnd_ValueChanged);
			// 
			// startdateEdit
			// 
			this.startdateEdit.Location = new System.Drawing.Point(98, 23);
			this.startdateEdit.Name = "startdateEdit";
			this.startdateEdit.Size = new System.Drawing.Size(187, 21);
			this.startdateEdit.TabIndex = 14;
			this.startdateEdit.ValueChanged += new System.EventHandler(this.dateTimeCStart_ValueChanged);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 100);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(648, 6);
			this.splitter1.TabIndex = 14;
			this.splitter1.TabStop = false;
			// 
			// panelList
			// 
			this.panelList.Controls.Add(this.groupBox);
			this.panelList.Controls.Add(this.splitter2);
			this.panelList.Controls.Add(this.panelUCPages);
			this.panelList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelList.Location = new System.Drawing.Point(0, 106);
			this.panelList.Name = "panelList";
			this.panelList.Size = new System.Drawing.Size(648, 547);
			this.panelList.TabIndex = 15;
			// 
			// groupBox
			// 
			this.groupBox.Controls.Add(this.listViewPorts);
			this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox.Location = new System.Drawing.Point(2, 51);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(644, 494);
			this.groupBox.TabIndex = 2;
			this.groupBox.Text = "端口信息统计：";
			// 
			// listViewPorts
			// 
			this.listViewPorts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.colHRouter,
																							this.colHPort,
																							this.colHSubnet,
																							this.colHInBytes,
																							this.colHPercent});
			this.listViewPorts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewPorts.FullRowSelect = true;
			this.listViewPorts.GridLines = true;
			this.listViewPorts.Location = new System.Drawing.Point(2, 21);
			this.listViewPorts.Name = "listViewPorts";
			this.listViewPorts.Size = new System.Drawing.Size(640, 471);
			this.listViewPorts.TabIndex = 0;
			this.listViewPorts.UseCompatibleStateImageBehavior = false;
			this.listViewPorts.View = System.Windows.Forms.View.Details;
			this.listViewPorts.SelectedIndexChanged += new System.EventHandler(this.listViewPorts_SelectedIndexChanged);
			// 
			// colHRouter
			// 
			this.colHRouter.Text = "所属路由器";
			this.colHRouter.Width = 111;
			// 
			// colHPort
			// 
			this.colHPort.Text = "端口物理索引";
			this.colHPort.Width = 121;
			// 
			// colHSubnet
			// 
			this.colHSubnet.Text = "连接子网";
			this.colHSubnet.Width = 113;
			// 
			// colHInBytes
			// 
			this.colHInBytes.Text = "流量统计(bytes)";
			this.colHInBytes.Width = 136;
			// 
			// colHPercent
			// 
			this.colHPercent.Text = "总流量百分比（%）";
			this.colHPercent.Width = 125;
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Location = new System.Drawing.Point(2, 45);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(644, 6);
			this.splitter2.TabIndex = 1;
			this.splitter2.TabStop = false;
			// 
			// panelUCPages
			// 
			this.panelUCPages.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelUCPages.Location = new System.Drawing.Point(2, 2);
			this.panelUCPages.Name = "panelUCPages";
			this.panelUCPages.Size = new System.Drawing.Size(644, 43);
			this.panelUCPages.TabIndex = 0;
			// 
			// bmNetFlowPort
			// 
			this.bmNetFlowPort.AllowCustomization = false;
			this.bmNetFlowPort.AllowQuickCustomization = false;
			this.bmNetFlowPort.AllowShowToolbarsPopup = false;
			this.bmNetFlowPort.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
																			   this.bar1});
			this.bmNetFlowPort.DockControls.Add(this.barDockControlTop);
			this.bmNetFlowPort.DockControls.Add(this.barDockControlBottom);
			this.bmNetFlowPort.DockControls.Add(this.barDockControlLeft);
			this.bmNetFlowPort.DockControls.Add(this.barDockControlRight);
			this.bmNetFlowPort.Form = this;
			this.bmNetFlowPort.Images = this.imageList1;
			this.bmNetFlowPort.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																					this.barButtonItem1,
																					this.barBtnA,
																					this.barLargeButtonItem3,
																					this.barCheckItem1});
			this.bmNetFlowPort.LargeImages = this.imageList1;
			this.bmNetFlowPort.MaxItemId = 8;
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 2";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barBtnA),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem3, true)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "custom2";
			// 
			// barBtnA
			// 
			this.barBtnA.Caption = "分析";
			this.barBtnA.Id = 4;
			this.barBtnA.ImageIndex = 0;
			this.barBtnA.LargeImageIndex = 0;
			this.barBtnA.Name = "barBtnA";
			this.barBtnA.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAnalyze_ItemClick);
			// 
			// barLargeButtonItem3
			// 
			this.barLargeButtonItem3.Caption = "退出";
			this.barLargeButtonItem3.Id = 6;
			this.barLargeButtonItem3.LargeImageIndex = 1;
			this.barLargeButtonItem3.Name = "barLargeButtonItem3";
			this.barLargeButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnExit_ItemClick);
			// 
			// barButtonItem1
			// 
			this.barButtonItem1.Caption = "barButtonItem1";
			this.barButtonItem1.Id = 1;
			this.barButtonItem1.Name = "barButtonItem1";
			// 
			// barCheckItem1
			// 
			this.barCheckItem1.Caption = "barCheckItem1";
			this.barCheckItem1.Id = 7;
			this.barCheckItem1.Name = "barCheckItem1";
			// 
			// ConnToPorts
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(648, 653);
			this.Controls.Add(this.panelList);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panelTime);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "ConnToPorts";
			this.Text = "所有端口信息";
			this.Load += new System.EventHandler(this.ConnToPorts_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelTime)).EndInit();
			this.panelTime.ResumeLayout(false);
			this.panelTime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelList)).EndInit();
			this.panelList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupBox)).EndInit();
			this.groupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelUCPages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bmNetFlowPort)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		//设计图标
		private void ConnToPorts_Load(object sender, System.EventArgs e)
		{
			ClsCommonFun.InitIcon(this);
		}

		#region 分页控件的处理
		//获取分页控件
		private UCPages UCPages
		{
			get
			{
				// Lazy creation means the event handlers are attached only once, however often the
				// property is read.
				if(_ucPage==null)
				{
					_ucPage = new UCPages();

					//注册分页控件的事件
					_ucPage.CurrentPageChange+=new UCPageEventHander(_ucPage_CurrentPageChange);
					_ucPage.PageSizeChange+=new UCPageEventHander(_ucPage_PageSizeChange);
				}
				return _ucPage;
			}
		}
		private void _ucPage_CurrentPageChange(object sender, UCPageEventArgs e)
		{
			_currentPageNum=e.CurrPage;
			RefreshListView();
		}//end of  _ucPage_CurrentPageChange

		private void _ucPage_PageSizeChange(object sender, UCPageEventArgs e)
		{
			//由于改变了页大小,CurrPage置回1
			_currentPageSize = e.PageSize;
			// Both fields must be set before RefreshListView, which derives the row offset from
			// them.
			_currentPageNum=e.CurrPage;
			RefreshListView();
		}
		#endregion

		/**函数*******************************************************
		函数功能描述：初始化视图
		输入参数的含义：	无
		函数功能的详细描述：初始化窗体界面函数
		**************************************************************************/	
		private void InitView()
		{
			TimeSpan time;
			// This difference is computed before the order check, so it may be negative here; the
			// first branch rejects that case.
			time = enddateEdit.Value - startdateEdit.Value;
			if(DateTime.Compare(startdateEdit.Value,enddateEdit.Value)>0)
			{
				MetarCommonSupport.MetarMessageBox.Show("开始时间应小于结束时间！","操作错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return ;
			}
			else
			{
				// Hours is only the hour part of the span, so 8 h 40 min gives Hours == 8 and is
				// accepted, while 9 h 0 min is rejected.
				if(time.Days>0||time.Hours>8)
				{
					MetarCommonSupport.MetarMessageBox.Show("时间相隔不能大于8小时","操作错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				else
				{
					string sql="";
					int i = 0;
					sql = "SELECT DISTINCT router_id, ifin, next_hop FROM view_netflow_compressbynexthop WHERE rownum<1";
					System.Data.DataTable tb = _dbAgent.ExeQuery(sql);
					// If no rows come back, _totalbytes and the pager keep their previous values.
					if(tb!=null&&tb.Rows.Count>0)
					{
						long totalbytes=0;
						i = 0;
						sql = "";
						sql+="SELECT in_bytes FROM view_netflow_compressbynexthop WHERE rownum<1";
						System.Data.DataTable tb2= _dbAgent.ExeQuery(sql);
						for(i=0;i<tb2.Rows.Count;i++)
						{
							totalbytes +=Convert.ToInt64(tb2.Rows[i]["in_bytes"]);
						}
						_totalbytes = totalbytes;
						// The page size 50 is stored again in _currentPageSize, because
						// RefreshListView reads the field rather than the pager.
						UCPages.Initialize(tb.Rows.Count,50);
						_currentPageNum=UCPages.CurrentPage;
						_currentPageSize=50;
					}
				}
			}
		}//InitView

		/**函数*******************************************************
		函数功能描述：显示一页的数据
		输入参数的含义：	无
		函数功能的详细描述：得到请求数据的页，并显示在视图上
		调用本函数的函数清单：刷新数据
		**************************************************************************/
		private void RefreshListView()
		{
			listViewPorts.Items.Clear();
			// The offset is zero-based, so page 3 of size 50 gives startRow 100.
			int startRow = (_currentPageNum-1)*_currentPageSize;
			int len = _currentPageSize;
			int i=0;
			string sql="";
			sql+="SELECT router_id,ifin,next_hop,sum(in_bytes) as in_bytes,min(start_time) as start_time FROM view_netflow_compressbynexthop WHERE rownum<1  group by router_id,ifin,next_hop ";
			// This overload takes a start row, a row count and a table name, and the page is then
			// read back from the table named "Query".
			DataSet devSet = _dbAgent.ExeQuery(sql,startRow,_currentPageSize,"Query");
			DataTable tbDev = devSet.Tables["Query"];
			for(i=0;i<tbDev.Rows.Count;i++)
			{
				// The list was cleared above, so item index j always matches row index i.
				int j=i;
				float per = 0;
				long num= Convert.ToInt64(tbDev.Rows[i]["in_bytes"]);
				// If the total is zero, the percentage stays 0 and no division happens; for
				// example, 250 of 1000 bytes gives 25.
				if(_totalbytes!=0)
					per = num*100f/_totalbytes;
				listViewPorts.Items.Add(tbDev.Rows[i]["router_id"].ToString());
				listViewPorts.Items[j].SubItems.Add(tbDev.Rows[i]["ifin"].ToString());
				//检查nexthop的值
				string ipstr=IPConversion(tbDev.Rows[i]["next_hop"].ToString());
				listViewPorts.Items[j].SubItems.Add(ipstr);
				listViewPorts.Items[j].SubItems.Add(tbDev.Rows[i]["in_bytes"].ToString());
				listViewPorts.Items[j].SubItems.Add(per.ToString()); 
			}
		}//end RefreshListView

		/**函数*******************************************************
		函数功能描述：将压缩过的IP转化为点分格式
		**************************************************************************/
		private string IPConversion(string ori_ip)
		{	
			string ipstr="";
			// An empty input returns an empty string. Any other input needs at least 32
			// characters, or Substring throws, and every one of them must parse as an integer, or
			// Convert throws.
			if(ori_ip!="")
			{
				string str="";
				int k=0;
				for(int ii=0;ii<4;ii++)
				{
					int num=0;
					str = ori_ip.Substring(k, 8);
					k = k+8;
					for(int kk=0;kk<8;kk++)
					{
						// Any digit above zero counts as a set bit with weight 2^(7-kk). So
						// "11000000" gives 128+64 = 192, and "11000000101010000000000100000001"
						// gives 192.168.1.1.
						int szy = Convert.ToInt32(str.Substring(kk,1));
						if(szy>0)
						{
							int doublenum=1;
							for(int i=0;i<7-kk;i++)
								doublenum = doublenum*2;
							num = num+doublenum;
						}
					}//for(int kk=0;kk<8;kk++)
					ipstr = ipstr + num.ToString()+".";
				}//for(int ii=0;ii<4;ii++)
			}//if(ori_ip!="")
			// Removes the trailing dot added after the fourth octet.
			if(ipstr.Length>0)
				ipstr = ipstr.Substring(0,ipstr.Length-1);
			return ipstr;
		}//函数结束

		private void listViewPorts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		//判断对startDataTimePicker的值是否在限制的范围内
		private void dateTimeCStart_ValueChanged(object sender, System.EventArgs e)
		{
			// Clamps the start value into the range from GetMinDate up to the current time.
			if( startdateEdit.Value < GetMinDate() )
			{
				startdateEdit.Value = GetMinDate() ;
			}
			if( startdateEdit.Value > System.DateTime.Now )
			{
				startdateEdit.Value = System.DateTime.Now ;
			}
		}//end dateTimeCStart_ValueChanged

		//进行日期的判断
		DateTime GetMinDate()
		{
			System.DateTime dt=System.DateTime.Now;
			dt=dt.AddDays(-30);
			// The time is cut back to midnight, so the earliest allowed moment is the start of the
			// day 30 days ago.
			dt=new DateTime(dt.Year,dt.Month,dt.Day,0,0,0,0);
			return dt;
		}

		//进行日期的判断
		private void dateTimeCEnd_ValueChanged(object sender, System.EventArgs e)
		{
			if( enddateEdit.Value < GetMinDate() )
			{
				// Unlike the start picker, the low bound here is applied through Text, using the
				// date's default string form.
				enddateEdit.Text = GetMinDate().Date.ToString();
			}
			if( enddateEdit.Value > System.DateTime.Now )
			{
				enddateEdit.Value = System.DateTime.Now ;
			}
		}//end dateTimeCEnd_ValueChanged

		//统计
		private void barBtnAnalyze_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// RefreshListView runs even when InitView returns early after a warning, so it then
			// reuses the last page number and size.
			InitView();
			RefreshListView();

		}

		private void barBtnExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Closes the form by disposing it directly.
			this.Dispose();
		}
	}
}
