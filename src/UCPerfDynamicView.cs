/*
 * Lets the user pick performance indicators for one monitored object and draws a live chart of
 * their recent values. SetMonitorObject must run first: it stores the resource type and equipment
 * ids, loads the shared monitorParamCollection and lists its entries in the checked list. Starting
 * monitoring writes the list's order and check states back into that collection, queries a time
 * window of data ending at the database clock and hands it to the chart. Only after a successful
 * draw does the timer start, and each tick passes the stored table and collection to the chart
 * again. Stopping only halts that timer.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data.OracleClient;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Wizard;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid;
using MetarCommonSupport;

namespace TelvaTor
{
	/// <summary>
	/// UCPerfDynamicView 的摘要说明。
	/// </summary>
	public class UCPerfDynamicView : System.Windows.Forms.UserControl
	{
		private DevExpress.XtraEditors.PanelControl panMonitorInfo;
		private DevExpress.XtraEditors.SplitterControl splitterControl1;
		private DevExpress.XtraEditors.GroupControl grbDynamicView;
		private DevExpress.XtraEditors.XtraScrollableControl panDynamicView;
		private DevExpress.XtraEditors.PanelControl panBasicInfo;
		private DevExpress.XtraEditors.PanelControl panAction;
		private DevExpress.XtraEditors.CheckedListBoxControl chkParamList;
		private DevExpress.XtraEditors.TextEdit txtEquipName;
		private DevExpress.XtraEditors.LabelControl labEquipName;
		private DevExpress.XtraEditors.TextEdit txtResType;
		private DevExpress.XtraEditors.LabelControl labResName;
		private DevExpress.XtraEditors.SimpleButton btnReversse;
		private DevExpress.XtraEditors.SimpleButton btnSelAll;
		private DevExpress.XtraEditors.SimpleButton btnMoveDown;
		private DevExpress.XtraEditors.SimpleButton btnMoveUp;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private DevExpress.XtraEditors.SimpleButton btnStartMonitor;
		private string strResId;
		/// <summary>
		/// Empty until SetMonitorObject runs; StartMonitor refuses to proceed while it is still
		/// empty.
		/// </summary>
		private string strEquipId;
		/// <summary>
		/// Shared state: it supplies the list's entries and later receives their order and
		/// selection before each draw and refresh.
		/// </summary>
		private MonitorParamCollection monitorParamCollection;
		private DevExpress.XtraEditors.PanelControl panChartType;
		private DevExpress.XtraEditors.LabelControl labChartType;
		private DevExpress.XtraEditors.ComboBoxEdit comChartType;
		private DevExpress.Utils.ToolTipController toolTipController;
		/// <summary>
		/// Created once in the constructor, passed to the tooltip helper on every mouse-up, and
		/// disposed in Dispose.
		/// </summary>
		private System.Drawing.Graphics g;
		private IMonitorChart montiorChart = new PerfDynamicView();
		/// <summary>
		/// Stays null until StartMonitor's query runs; the timer is started only after that, so
		/// ticks never see the initial null.
		/// </summary>
		private System.Data.DataTable dtPerfData = null;
		private Timer refreshTimer;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public UCPerfDynamicView()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			// Each of these three controls gets an empty context menu of its own.
			this.txtEquipName.ContextMenu = new ContextMenu();
			this.txtResType.ContextMenu = new ContextMenu();
			this.chkParamList.ContextMenu = new ContextMenu();
			this.g = this.CreateGraphics();
			this.monitorParamCollection = new MonitorParamCollection();
			this.strEquipId = "";
			this.strResId = "";
			this.comChartType.Properties.Items.AddRange(new object[] { "折线图", "柱状图", "区域图" });
			// Setting the index after InitializeComponent has wired the handler raises
			// comChartType_SelectedIndexChanged, so the chart's view type is set before any
			// monitoring.
			this.comChartType.SelectedIndex = 0;
			// As in FrmPerfDynamicView, the chart is refreshed every 15 s once monitoring starts.
			this.refreshTimer = new Timer(this.components);
			this.refreshTimer.Interval = 15000;
			this.refreshTimer.Tick += delegate { this.montiorChart.ReFreshData(this.dtPerfData, this.monitorParamCollection); };
		}

		/// <summary>
		/// 设置监视对象（资源类型ID、设备ID）并列出该类型的性能指标。
		/// </summary>
		public void SetMonitorObject(string resId, string equipId)
		{
			this.strResId = resId;
			this.strEquipId = equipId;
			this.txtResType.Text = CommonClass.GetResName(resId);
			this.txtEquipName.Text = ShareData.Instance.GetObjNameById(equipId);
			this.InitMonitorParam();
			// Clearing first matters because FillCheckedListBox only appends; a second
			// SetMonitorObject would otherwise duplicate every indicator.
			this.chkParamList.Items.Clear();
			this.FillCheckedListBox(false);
		}
		private void InitMonitorParam()
		{
			this.monitorParamCollection.SetResid(this.strResId);
			this.monitorParamCollection.FillPerfEntry();
			
		}
		private void FillCheckedListBox(bool isChecked)
		{
			foreach(DictionaryEntry de in monitorParamCollection.PerfEntrys)
			{
				// The entry object becomes the item's Value; StartMonitor casts it back to
				// MonitorParamEntry, so the collection must hold that type.
				this.chkParamList.Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem(de.Value));
			
			}
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposed whatever the disposing flag is.
			this.g.Dispose();
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panMonitorInfo = new DevExpress.XtraEditors.PanelControl();
			this.chkParamList = new DevExpress.XtraEditors.CheckedListBoxControl();
			this.panChartType = new DevExpress.XtraEditors.PanelControl();
			this.comChartType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labChartType = new DevExpress.XtraEditors.LabelControl();
			this.panAction = new DevExpress.XtraEditors.PanelControl();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.btnStartMonitor = new DevExpress.XtraEditors.SimpleButton();
			this.btnReversse = new DevExpress.XtraEditors.SimpleButton();
			this.btnSelAll = new DevExpress.XtraEditors.SimpleButton();
			this.btnMoveDown = new DevExpress.XtraEditors.SimpleButton();
			this.btnMoveUp = new DevExpress.XtraEditors.SimpleButton();
			this.panBasicInfo = new DevExpress.XtraEditors.PanelControl();
			this.txtEquipName = new DevExpress.XtraEditors.TextEdit();
			this.labEquipName = new DevExpress.XtraEditors.LabelControl();
			this.txtResType = new DevExpress.XtraEditors.TextEdit();
			this.labResName = new DevExpress.XtraEditors.LabelControl();
			this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
			this.grbDynamicView = new DevExpress.XtraEditors.GroupControl();
			this.panDynamicView = new DevExpress.XtraEditors.XtraScrollableControl();
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			((System.ComponentModel.ISupportInitialize)(this.panMonitorInfo)).BeginInit();
			this.panMonitorInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkParamList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panChartType)).BeginInit();
			this.panChartType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comChartType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panAction)).BeginInit();
			this.panAction.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panBasicInfo)).BeginInit();
			this.panBasicInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtEquipName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtResType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grbDynamicView)).BeginInit();
			this.grbDynamicView.SuspendLayout();
			this.SuspendLayout();
			// 
			// panMonitorInfo
			// 
			this.panMonitorInfo.Controls.Add(this.chkParamList);
			this.panMonitorInfo.Controls.Add(this.panChartType);
			this.panMonitorInfo.Controls.Add(this.panAction);
			this.panMonitorInfo.Controls.Add(this.panBasicInfo);
			this.panMonitorInfo.Dock = System.Windows.Forms.DockStyle.Left;
			this.panMonitorInfo.Location = new System.Drawing.Point(0, 0);
			this.panMonitorInfo.Name = "panMonitorInfo";
			this.panMonitorInfo.Size = new System.Drawing.Size(200, 467);
			this.toolTipController.SetSuperTip(this.panMonitorInfo, null);
			this.panMonitorInfo.TabIndex = 0;
			this.panMonitorInfo.Text = "panelControl1";
			// 
			// chkParamList
			// 
			this.chkParamList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkParamList.Location = new System.Drawing.Point(2, 87);
			this.chkParamList.Name = "chkParamList";
			this.chkParamList.Size = new System.Drawing.Size(196, 314);
			this.chkParamList.TabIndex = 2;
			this.chkParamList.Leave += new System.EventHandler(this.chkParamList_Leave);
			this.chkParamList.SelectedIndexChanged += new System.EventHandler(this.chkParamList_SelectedIndexChanged);
			this.chkParamList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkParamList_MouseUp);
			// 
			// panChartType
			// 
			this.panChartType.Controls.Add(this.comChartType);
			this.panChartType.Controls.Add(this.labChartType);
			this.panChartType.Dock = System.Windows.Forms.DockStyle.Top;
			this.panChartType.Location = new System.Drawing.Point(2, 64);
			this.panChartType.Name = "panChartType";
			this.panChartType.Size = new System.Drawing.Size(196, 23);
			this.toolTipController.SetSuperTip(this.panChartType, null);
			this.panChartType.TabIndex = 3;
			this.panChartType.Text = "panelControl1";
			// 
			// comChartType
			// 
			this.comChartType.Location = new System.Drawing.Point(63, 1);
			this.comChartType.Name = "comChartType";
			this.comChartType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
					new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comChartType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comChartType.Size = new System.Drawing.Size(126, 21);
			this.comChartType.TabIndex = 1;
			this.comChartType.SelectedIndexChanged += new System.EventHandler(this.comChartType_SelectedIndexChanged);
			// 
			// labChartType
			// 
			this.labChartType.Location = new System.Drawing.Point(3, 4);
			this.labChartType.Name = "labChartType";
			this.labChartType.Size = new System.Drawing.Size(48, 14);
			this.labChartType.TabIndex = 0;
			this.labChartType.Text = "显示方式";
			// 
			// panAction
			// 
			this.panAction.Controls.Add(this.simpleButton2);
			this.panAction.Controls.Add(this.btnStartMonitor);
			this.panAction.Controls.Add(this.btnReversse);
			this.panAction.Controls.Add(this.btnSelAll);
			this.panAction.Controls.Add(this.btnMoveDown);
			this.panAction.Controls.Add(this.btnMoveUp);
			this.panAction.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panAction.Location = new System.Drawing.Point(2, 401);
			this.panAction.Name = "panAction";
			this.panAction.Size = new System.Drawing.Size(196, 64);
			this.toolTipController.SetSuperTip(this.panAction, null);
			this.panAction.TabIndex = 1;
			this.panAction.Text = "panelControl1";
			// 
			// simpleButton2
			// 
			this.simpleButton2.Location = new System.Drawing.Point(101, 35);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(88, 23);
			this.simpleButton2.TabIndex = 5;
			this.simpleButton2.Text = "停止监视";
			this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
			// 
			// btnStartMonitor
			// 
			this.btnStartMonitor.Location = new System.Drawing.Point(5, 35);
			this.btnStartMonitor.Name = "btnStartMonitor";
			this.btnStartMonitor.Size = new System.Drawing.Size(88, 23);
			this.btnStartMonitor.TabIndex = 4;
			this.btnStartMonitor.Text = "启动监视";
			this.btnStartMonitor.Click += new System.EventHandler(this.btnStartMonitor_Click);
			// 
			// btnReversse
			// 
			this.btnReversse.Location = new System.Drawing.Point(149, 6);
			this.btnReversse.Name = "btnReversse";
			this.btnReversse.Size = new System.Drawing.Size(40, 23);
			this.btnReversse.TabIndex = 3;
			this.btnReversse.Text = "反选";
			this.btnReversse.Click += new System.EventHandler(this.btnReversse_Click);
			// 
			// btnSelAll
			// 
			this.btnSelAll.Location = new System.Drawing.Point(101, 6);
			this.btnSelAll.Name = "btnSelAll";
			this.btnSelAll.Size = new System.Drawing.Size(40, 23);
			this.btnSelAll.TabIndex = 2;
			this.btnSelAll.Text = "全选";
			this.btnSelAll.Click += new System.EventHandler(this.btnSelAll_Click);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.Location = new System.Drawing.Point(53, 6);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(40, 23);
			this.btnMoveDown.TabIndex = 1;
			this.btnMoveDown.Text = "下移";
			this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.Location = new System.Drawing.Point(5, 5);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(42, 23);
			this.btnMoveUp.TabIndex = 0;
			this.btnMoveUp.Text = "上移";
			this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
			// 
			// panBasicInfo
			// 
			this.panBasicInfo.Controls.Add(this.txtEquipName);
			this.panBasicInfo.Controls.Add(this.labEquipName);
			this.panBasicInfo.Controls.Add(this.txtResType);
			this.panBasicInfo.Controls.Add(this.labResName);
			this.panBasicInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.panBasicInfo.Location = new System.Drawing.Point(2, 2);
			this.panBasicInfo.Name = "panBasicInfo";
			this.panBasicInfo.Size = new System.Drawing.Size(196, 62);
			this.toolTipController.SetSuperTip(this.panBasicInfo, null);
			this.panBasicInfo.TabIndex = 0;
			this.panBasicInfo.Text = "panelControl1";
			// 
			// txtEquipName
			// 
			this.txtEquipName.Location = new System.Drawing.Point(63, 32);
			this.txtEquipName.Name = "txtEquipName";
			this.txtEquipName.Properties.ReadOnly = true;
			this.txtEquipName.Size = new System.Drawing.Size(128, 21);
			this.txtEquipName.TabIndex = 3;
			// 
			// labEquipName
			// 
			this.labEquipName.Location = new System.Drawing.Point(5, 35);
			this.labEquipName.Name = "labEquipName";
			this.labEquipName.Size = new System.Drawing.Size(52, 14);
			this.labEquipName.TabIndex = 2;
			this.labEquipName.Text = "资源名称:";
			// 
			// txtResType
			// 
			this.txtResType.Location = new System.Drawing.Point(63, 5);
			this.txtResType.Name = "txtResType";
			this.txtResType.Properties.ReadOnly = true;
			this.txtResType.Size = new System.Drawing.Size(128, 21);
			this.txtResType.TabIndex = 1;
			// 
			// labResName
			// 
			this.labResName.Location = new System.Drawing.Point(5, 8);
			this.labResName.Name = "labResName";
			this.labResName.Size = new System.Drawing.Size(52, 14);
			this.labResName.TabIndex = 0;
			this.labResName.Text = "资源类型:";
			// 
			// splitterControl1
			// 
			this.splitterControl1.Location = new System.Drawing.Point(200, 0);
			this.splitterControl1.Name = "splitterControl1";
			this.splitterControl1.Size = new System.Drawing.Size(6, 467);
			this.toolTipController.SetSuperTip(this.splitterControl1, null);
			this.splitterControl1.TabIndex = 1;
			this.splitterControl1.TabStop = false;
			// 
			// grbDynamicView
			// 
			this.grbDynamicView.AppearanceCaption.Options.UseTextOptions = true;
			this.grbDynamicView.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.grbDynamicView.Controls.Add(this.panDynamicView);
			this.grbDynamicView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grbDynamicView.Location = new System.Drawing.Point(206, 0);
			this.grbDynamicView.Name = "grbDynamicView";
			this.grbDynamicView.Size = new System.Drawing.Size(464, 467);
			this.toolTipController.SetSuperTip(this.grbDynamicView, null);
			this.grbDynamicView.TabIndex = 2;
			this.grbDynamicView.Text = "性能数据";
			// 
			// panDynamicView
			// 
			this.panDynamicView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panDynamicView.Location = new System.Drawing.Point(2, 21);
			this.panDynamicView.Name = "panDynamicView";
			this.panDynamicView.Size = new System.Drawing.Size(460, 444);
			this.toolTipController.SetSuperTip(this.panDynamicView, null);
			this.panDynamicView.TabIndex = 0;
			// 
			// UCPerfDynamicView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grbDynamicView);
			this.Controls.Add(this.splitterControl1);
			this.Controls.Add(this.panMonitorInfo);
			this.Name = "UCPerfDynamicView";
			this.Size = new System.Drawing.Size(670, 467);
			this.toolTipController.SetSuperTip(this, null);
			((System.ComponentModel.ISupportInitialize)(this.panMonitorInfo)).EndInit();
			this.panMonitorInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkParamList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panChartType)).EndInit();
			this.panChartType.ResumeLayout(false);
			this.panChartType.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comChartType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panAction)).EndInit();
			this.panAction.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panBasicInfo)).EndInit();
			this.panBasicInfo.ResumeLayout(false);
			this.panBasicInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtEquipName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtResType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grbDynamicView)).EndInit();
			this.grbDynamicView.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private void StartMonitor()
		{
			try
			{
				if (this.strEquipId == "" || this.chkParamList.CheckedItems.Count == 0)
				{
					MetarMessageBox.Show("请选择性能指标！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// The collection is reset to exactly one monitored object, the current equipment.
				this.monitorParamCollection.CleaarAllObject();
				this.monitorParamCollection.AddObject(this.strEquipId, this.txtEquipName.Text);
				// The chart follows the list order; entries DrawPerfChart dropped earlier are put back.
				for (int i = 0; i < this.chkParamList.Items.Count; i++)
				{
					MonitorParamEntry param = (MonitorParamEntry)this.chkParamList.Items[i].Value;
					param.Order = i;
					param.Selected = this.chkParamList.GetItemChecked(i);
					// Written back under its Name key, so the collection's entry matches the list
					// position and check state.
					this.monitorParamCollection.PerfEntrys[param.Name] = param;
				}
				this.montiorChart.SetContainor(this.panDynamicView);
				this.montiorChart.T = this.monitorParamCollection.GetCollectCircle();
				// The window is anchored to the database's clock rather than the local machine's.
				DateTime currentTime = Convert.ToDateTime(Pub._DBAgent.ExeQuery("SELECT sysdate as currentTime FROM DUAL").Rows[0]["currentTime"]);
				string strSQL = "";
				// Start is now minus (TIME_LEN + T) minutes; if TIME_LEN were 60 and T were 5, the
				// query would cover the last 65 minutes.
				this.monitorParamCollection.GetPerfSearchSql(ref strSQL, currentTime.AddMinutes(-1 * (PerfDynamicView.TIME_LEN + this.montiorChart.T)), currentTime);
				this.dtPerfData = Pub._DBAgent.ExeQuery(strSQL);
				// Short-circuit: with no rows DrawPerfChart is never called.
				if (this.dtPerfData.Rows.Count == 0 || !this.montiorChart.DrawPerfChart(this.dtPerfData, this.monitorParamCollection, "start_time"))
				{
					MetarMessageBox.Show("该对象未采集到数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				this.refreshTimer.Start();
				this.grbDynamicView.Text = "实时监视: [" + this.txtEquipName.Text + "]";
			}
			catch (Exception n)
			{
				// Any failure, including the sysdate or data query, ends here; the timer is
				// neither started nor stopped.
				MetarMessageBox.Show("绘制监控视图出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				Console.WriteLine(n.ToString());
			}
		}

		/// <summary>
		/// Moves the selected indicator one place (step -1 up, 1 down), with its check state.
		/// </summary>
		private void MoveParam(int step)
		{
			// Example: selection 2 with step -1 gives j = 1, so items 2 and 1 swap values and
			// check states and the selection follows to 1. No selection, or moving the first item
			// up or the last down, returns without change.
			int i = this.chkParamList.SelectedIndex, j = i + step;
			if (i < 0 || j < 0 || j >= this.chkParamList.Items.Count) return;
			object item = this.chkParamList.Items[i].Value;
			CheckState state = this.chkParamList.GetItemCheckState(i);
			this.chkParamList.Items[i].Value = this.chkParamList.Items[j].Value;
			this.chkParamList.SetItemCheckState(i, this.chkParamList.GetItemCheckState(j));
			this.chkParamList.Items[j].Value = item;
			this.chkParamList.SetItemCheckState(j, state);
			this.chkParamList.SelectedIndex = j;
		}

		private void comChartType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The selected item's text is parsed as a ViewType member name and handed to the
			// chart.
			this.montiorChart.viewType = (ViewType)Enum.Parse(typeof(ViewType), this.comChartType.SelectedItem.ToString());
		}

		private void btnMoveUp_Click(object sender, System.EventArgs e)
		{
			this.MoveParam(-1);
		}

		private void btnMoveDown_Click(object sender, System.EventArgs e)
		{
			this.MoveParam(1);
		}

		private void btnSelAll_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < this.chkParamList.Items.Count; i++) this.chkParamList.SetItemChecked(i, true);
		}

		private void btnReversse_Click(object sender, System.EventArgs e)
		{
			// Each item's check is inverted independently.
			for (int i = 0; i < this.chkParamList.Items.Count; i++) this.chkParamList.SetItemChecked(i, !this.chkParamList.GetItemChecked(i));
		}

		private void btnStartMonitor_Click(object sender, System.EventArgs e)
		{
			this.StartMonitor();
		}

		private void simpleButton2_Click(object sender, System.EventArgs e)
		{
			// The chart stays as last drawn; only the periodic refresh ends.
			this.refreshTimer.Stop();
		}

		private void chkParamList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		
		}

		private void chkParamList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
	
		// Uses the Graphics created in the constructor to show a tooltip for the list.
		MetarCommonSupport.ClsCommonFun.ShowToolTip(this.chkParamList, this.toolTipController, 0,this.g);
		}

		private void chkParamList_Leave(object sender, System.EventArgs e)
		{
			// Hides any tooltip left from a mouse-up once focus leaves the list.
			this.toolTipController.HideHint();		
		}

	}
}
