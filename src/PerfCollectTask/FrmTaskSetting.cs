/*
 * Edits a performance collection task in a dialog, either starting from a new PerfCollectTaskEntry
 * or loading an existing one into the controls. A task is scoped either by one device type chosen
 * in cbbResid or by individual objects checked in tvwObj. The type nodes in tvwObj carry a single
 * " " placeholder child until their real objects are loaded from the entry on first expand or
 * check. The topology tree tvTopoNetNode can also drive tvwObj: checking a network node looks up
 * its equipment and mirrors that check onto matching object nodes. On OK, Save runs CheckInput,
 * copies the controls into the shared entry, fills its Objects table from the checked children and
 * calls SaveTask.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ObvarelCommonSupport;
using ObvarelCommonSupport.NodeTree;

using TelvaTor.Common;
using ObvarelCommonSupport.Performance;

namespace TelvaTor.PerfCollectTask
{
    /// <summary>
    /// 性能采集任务编辑、【一级菜单：性能管理】|【二级菜单：性能采集任务】|【操作：【添加】【编辑性能采集任务】】
    /// 【合表性能采集任务】
    /// </summary>
    public class FrmTaskSetting : DevExpress.XtraEditors.XtraForm
    {
        #region Control
        #region Designer
        private DevExpress.XtraEditors.GroupControl grpTaskBaseInfo;
        private DevExpress.XtraEditors.TextEdit tbTaskName;
        private DevExpress.XtraEditors.LabelControl lbName;
        private DevExpress.XtraEditors.LabelControl lbCollectMode;
        private DevExpress.XtraEditors.ComboBoxEdit cbbCollectMode;
        private DevExpress.XtraEditors.ComboBoxEdit cbbPeriodUnit;
        private DevExpress.XtraEditors.ComboBoxEdit cbbPeriod;
        private DevExpress.XtraEditors.LabelControl lbCollectPeriod;
        private DevExpress.XtraEditors.LabelControl lbTemplate;
        private DevExpress.XtraEditors.RadioGroup radioTemplate;
        private DevExpress.XtraEditors.LabelControl lbResID;
        private DevExpress.XtraEditors.ComboBoxEdit cbbResid;
        private System.Windows.Forms.TreeView tvwObj;
        private DevExpress.XtraEditors.GroupControl grpObj;
        private DevExpress.XtraEditors.LabelControl lbObj;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.ComboBoxEdit cboServerIP;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.TreeView tvTopoNetNode;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtPort;  //采集端口;
        private DevExpress.XtraEditors.LabelControl lblPort; //标签：采集端口;
        #endregion
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Consts
        /// <summary>
        /// Init compares the entry's IsTemplate with this text; an equal value opens the task in
        /// object mode (radio index 1), and any other value opens it in type mode.
        /// </summary>
        private const string TextTemplate = "按对象采集";
        #endregion;

        #region Fields
        /// <summary>
        /// The add constructor creates an empty entry and the edit constructor stores the one
        /// passed in; Init reads from this entry and Save writes into it.
        /// </summary>
        private PerfCollectTaskEntry perfCollectTaskEntry; // 性能采集任务实体类
        /// <summary>
        /// Module name passed to the add and modify result messages shown by Save.
        /// </summary>
        private string strModelName = "性能采集任务"; // 模块名称

        /// <summary>
        /// 网元节点树。
        /// </summary>
        private TopoNetNode topoNetNode = null;
        /// <summary>
        /// 网元节点树选中事件处理器。
        /// </summary>
        private TreeViewEventHandler afterTreeNodeChecked;
        private string versionMode;
        #endregion

        #region Properties

        #region TaskSerial
        /// <summary>
        /// 取得性能采集任务Id。
        /// </summary>
        public string TaskSerial
        {
            // Save treats an empty TaskID as a new task, and only then checks the name for
            // duplicates.
            get { return this.perfCollectTaskEntry.TaskID; }
        }
        #endregion

        #endregion

        #region Class Construct and destruct
        /// <summary>
        /// 构造函数。
        /// </summary>
        public FrmTaskSetting(string versionMode)
        {
            this.InitializeComponent();

            // 删除所有文本框的右键菜单
            this.tbTaskName.ContextMenu = new ContextMenu();
            this.cbbCollectMode.ContextMenu = new ContextMenu();
            this.cbbPeriod.ContextMenu = new ContextMenu();
            this.cbbPeriodUnit.ContextMenu = new ContextMenu();
            this.cbbResid.ContextMenu = new ContextMenu();

            this.perfCollectTaskEntry = new PerfCollectTaskEntry();
            this.topoNetNode = new TopoNetNode(12);
            // Kept in a field so OnTopoTreeNodeChecked can detach and reattach this same delegate
            // while it changes check states itself.
            this.afterTreeNodeChecked = new TreeViewEventHandler(this.OnTopoTreeNodeChecked);
            this.tvTopoNetNode.AfterCheck += afterTreeNodeChecked;
            // Type mode is the default; when this changes the index,
            // radioTemplate_SelectedIndexChanged runs InitResCom and fills the device type list.
            this.radioTemplate.SelectedIndex = 0;
            // This port matches the SNMP mode preselected in the designer; after that,
            // cbbCollectMode_SelectedIndexChanged keeps the port in step with the mode.
            this.txtPort.Text = "161";
            this.versionMode = versionMode;
            this.cboServerIP.ContextMenu = new ContextMenu();
            this.txtPort.ContextMenu = new ContextMenu();
            // Fills the server IP list and turns cboServerIP into an editor the user can also type
            // into.
            InitServerIP();
        }

        /// <summary>
        /// 任务修改构造函数。
        /// </summary>
        /// <param name="_PerfCollectTaskEntry">性能采集任务实体类</param>
        public FrmTaskSetting(PerfCollectTaskEntry _PerfCollectTaskEntry, string versionMode)
        {
            InitializeComponent();
            this.versionMode = versionMode;

            // 删除所有文本框的右键菜单
            this.tbTaskName.ContextMenu = new ContextMenu();
            this.cbbCollectMode.ContextMenu = new ContextMenu();
            this.cbbPeriod.ContextMenu = new ContextMenu();
            this.cbbPeriodUnit.ContextMenu = new ContextMenu();
            this.cbbResid.ContextMenu = new ContextMenu();
            this.cboServerIP.ContextMenu = new ContextMenu();

            // The task being edited; Init reads every saved field from it.
            this.perfCollectTaskEntry = _PerfCollectTaskEntry;
            this.topoNetNode = new TopoNetNode();
            this.afterTreeNodeChecked = new TreeViewEventHandler(this.OnTopoTreeNodeChecked);
            this.tvTopoNetNode.AfterCheck += afterTreeNodeChecked;
            // InitServerIP runs first, so Init sets the saved ServerIP on a loaded, typeable combo
            // box even when the address is not in the list.
            this.InitServerIP();
            // Init also changes the title to the edit caption, and Save later searches that title
            // to pick its result message.
            this.Init();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// 设计器支持所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpTaskBaseInfo = new DevExpress.XtraEditors.GroupControl();
            this.cboServerIP = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cbbResid = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbResID = new DevExpress.XtraEditors.LabelControl();
            this.radioTemplate = new DevExpress.XtraEditors.RadioGroup();
            this.lbTemplate = new DevExpress.XtraEditors.LabelControl();
            this.cbbPeriodUnit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbbPeriod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbCollectPeriod = new DevExpress.XtraEditors.LabelControl();
            this.cbbCollectMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbCollectMode = new DevExpress.XtraEditors.LabelControl();
            this.tbTaskName = new DevExpress.XtraEditors.TextEdit();
            this.lbName = new DevExpress.XtraEditors.LabelControl();
            this.txtPort = new DevExpress.XtraEditors.TextEdit();
            this.lblPort = new DevExpress.XtraEditors.LabelControl();
            this.tvwObj = new System.Windows.Forms.TreeView();
            this.grpObj = new DevExpress.XtraEditors.GroupControl();
            this.lbObj = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tvTopoNetNode = new System.Windows.Forms.TreeView();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpTaskBaseInfo)).BeginInit();
            this.grpTaskBaseInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboServerIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbResid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPeriodUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbCollectMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTaskName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpObj)).BeginInit();
            this.grpObj.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpTaskBaseInfo
            // 
            this.grpTaskBaseInfo.Controls.Add(this.cboServerIP);
            this.grpTaskBaseInfo.Controls.Add(this.labelControl1);
            this.grpTaskBaseInfo.Controls.Add(this.cbbResid);
            this.grpTaskBaseInfo.Controls.Add(this.lbResID);
            this.grpTaskBaseInfo.Controls.Add(this.radioTemplate);
            this.grpTaskBaseInfo.Controls.Add(this.lbTemplate);
            this.grpTaskBaseInfo.Controls.Add(this.cbbPeriodUnit);
            this.grpTaskBaseInfo.Controls.Add(this.cbbPeriod);
            this.grpTaskBaseInfo.Controls.Add(this.lbCollectPeriod);
            this.grpTaskBaseInfo.Controls.Add(this.cbbCollectMode);
            this.grpTaskBaseInfo.Controls.Add(this.lbCollectMode);
            this.grpTaskBaseInfo.Controls.Add(this.tbTaskName);
            this.grpTaskBaseInfo.Controls.Add(this.lbName);
            this.grpTaskBaseInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpTaskBaseInfo.Location = new System.Drawing.Point(0, 0);
            this.grpTaskBaseInfo.Name = "grpTaskBaseInfo";
            this.grpTaskBaseInfo.Size = new System.Drawing.Size(554, 127);
            this.grpTaskBaseInfo.TabIndex = 0;
            this.grpTaskBaseInfo.Text = "采集任务信息";
            // 
            // cboServerIP
            // 
            this.cboServerIP.Location = new System.Drawing.Point(363, 35);
            this.cboServerIP.Name = "cboServerIP";
            this.cboServerIP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboServerIP.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboServerIP.Size = new System.Drawing.Size(180, 21);
            this.cboServerIP.TabIndex = 10;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(280, 38);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(75, 14);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "采集服务器IP:";
            // 
            // cbbResid
            // 
            this.cbbResid.Location = new System.Drawing.Point(363, 98);
            this.cbbResid.Name = "cbbResid";
            this.cbbResid.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbResid.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbbResid.Size = new System.Drawing.Size(180, 21);
            this.cbbResid.TabIndex = 10;
            // 
            // lbResID
            // 
            this.lbResID.Location = new System.Drawing.Point(280, 100);
            this.lbResID.Name = "lbResID";
            this.lbResID.Size = new System.Drawing.Size(52, 14);
            this.lbResID.TabIndex = 9;
            this.lbResID.Text = "设备类型:";
            // 
            // radioTemplate
            // 
            this.radioTemplate.Location = new System.Drawing.Point(70, 96);
            this.radioTemplate.Name = "radioTemplate";
            this.radioTemplate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioTemplate.Properties.Columns = 2;
            this.radioTemplate.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                        0,
                        0,
                        0,
                        0}), "按类型采集"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                        1,
                        0,
                        0,
                        0}), "按对象采集")});
            this.radioTemplate.Size = new System.Drawing.Size(180, 23);
            this.radioTemplate.TabIndex = 8;
            this.radioTemplate.SelectedIndexChanged += new System.EventHandler(this.radioTemplate_SelectedIndexChanged);
            // 
            // lbTemplate
            // 
            this.lbTemplate.Location = new System.Drawing.Point(10, 100);
            this.lbTemplate.Name = "lbTemplate";
            this.lbTemplate.Size = new System.Drawing.Size(52, 14);
            this.lbTemplate.TabIndex = 7;
            this.lbTemplate.Text = "任务类型:";
            // 
            // cbbPeriodUnit
            // 
            this.cbbPeriodUnit.EditValue = "分钟";
            this.cbbPeriodUnit.Location = new System.Drawing.Point(458, 64);
            this.cbbPeriodUnit.Name = "cbbPeriodUnit";
            this.cbbPeriodUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbPeriodUnit.Properties.Items.AddRange(new object[] {
            "分钟",
            "小时",
            "天"});
            this.cbbPeriodUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbbPeriodUnit.Size = new System.Drawing.Size(85, 21);
            this.cbbPeriodUnit.TabIndex = 6;
            this.cbbPeriodUnit.SelectedIndexChanged += new System.EventHandler(this.cbbPeriodUnit_SelectedIndexChanged);
            // 
            // cbbPeriod
            // 
            this.cbbPeriod.EditValue = "1";
            this.cbbPeriod.Location = new System.Drawing.Point(363, 64);
            this.cbbPeriod.Name = "cbbPeriod";
            this.cbbPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbPeriod.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "10",
            "15",
            "20",
            "30"});
            this.cbbPeriod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbbPeriod.Size = new System.Drawing.Size(85, 21);
            this.cbbPeriod.TabIndex = 5;
            // 
            // lbCollectPeriod
            // 
            this.lbCollectPeriod.Location = new System.Drawing.Point(280, 67);
            this.lbCollectPeriod.Name = "lbCollectPeriod";
            this.lbCollectPeriod.Size = new System.Drawing.Size(52, 14);
            this.lbCollectPeriod.TabIndex = 4;
            this.lbCollectPeriod.Text = "采集周期:";
            // 
            // cbbCollectMode
            // 
            this.cbbCollectMode.EditValue = "SNMP";
            this.cbbCollectMode.Location = new System.Drawing.Point(70, 64);
            this.cbbCollectMode.Name = "cbbCollectMode";
            this.cbbCollectMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbCollectMode.Properties.Items.AddRange(new object[] {
            "SNMP",
            "Agent",
            "Telnet",
            "JMX",
            "SQL",
            "Http",
            "Log",
            "Domina"});
            this.cbbCollectMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbbCollectMode.Size = new System.Drawing.Size(180, 21);
            this.cbbCollectMode.TabIndex = 3;
            this.cbbCollectMode.SelectedIndexChanged += new System.EventHandler(this.cbbCollectMode_SelectedIndexChanged);
            // 
            // lbCollectMode
            // 
            this.lbCollectMode.Location = new System.Drawing.Point(10, 67);
            this.lbCollectMode.Name = "lbCollectMode";
            this.lbCollectMode.Size = new System.Drawing.Size(52, 14);
            this.lbCollectMode.TabIndex = 2;
            this.lbCollectMode.Text = "采集方式:";
            // 
            // tbTaskName
            // 
            this.tbTaskName.Location = new System.Drawing.Point(70, 35);
            this.tbTaskName.Name = "tbTaskName";
            this.tbTaskName.Size = new System.Drawing.Size(180, 21);
            this.tbTaskName.TabIndex = 1;
            // 
            // lbName
            // 
            this.lbName.Location = new System.Drawing.Point(10, 38);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(52, 14);
            this.lbName.TabIndex = 0;
            this.lbName.Text = "任务名称:";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(111, 414);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(180, 21);
            this.txtPort.TabIndex = 12;
            this.txtPort.Visible = false;
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(28, 417);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(84, 14);
            this.lblPort.TabIndex = 11;
            this.lblPort.Text = "采集端口：隐藏";
            this.lblPort.Visible = false;
            // 
            // tvwObj
            // 
            this.tvwObj.Location = new System.Drawing.Point(7, 24);
            this.tvwObj.Name = "tvwObj";
            this.tvwObj.Size = new System.Drawing.Size(535, 233);
            this.tvwObj.TabIndex = 13;
            this.tvwObj.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwObj_AfterCheck);
            this.tvwObj.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvwObj_BeforeCheck);
            this.tvwObj.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvwObj_BeforeExpand);
            // 
            // grpObj
            // 
            this.grpObj.Controls.Add(this.lbObj);
            this.grpObj.Controls.Add(this.tvwObj);
            this.grpObj.Location = new System.Drawing.Point(3, 127);
            this.grpObj.Name = "grpObj";
            this.grpObj.Size = new System.Drawing.Size(548, 262);
            this.grpObj.TabIndex = 1;
            // 
            // lbObj
            // 
            this.lbObj.Location = new System.Drawing.Point(9, 4);
            this.lbObj.Name = "lbObj";
            this.lbObj.Size = new System.Drawing.Size(52, 14);
            this.lbObj.TabIndex = 14;
            this.lbObj.Text = "关联设备:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(111, 394);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(40, 14);
            this.labelControl2.TabIndex = 16;
            this.labelControl2.Text = "节点树:";
            this.labelControl2.Visible = false;
            // 
            // tvTopoNetNode
            // 
            this.tvTopoNetNode.CheckBoxes = true;
            this.tvTopoNetNode.Location = new System.Drawing.Point(111, 414);
            this.tvTopoNetNode.Name = "tvTopoNetNode";
            this.tvTopoNetNode.Size = new System.Drawing.Size(170, 233);
            this.tvTopoNetNode.TabIndex = 15;
            this.tvTopoNetNode.Visible = false;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(386, 397);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(467, 397);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // FrmTaskSetting
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(554, 427);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.tvTopoNetNode);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpObj);
            this.Controls.Add(this.grpTaskBaseInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTaskSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加性能采集任务";
            this.Load += new System.EventHandler(this.FrmTaskSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grpTaskBaseInfo)).EndInit();
            this.grpTaskBaseInfo.ResumeLayout(false);
            this.grpTaskBaseInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboServerIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbResid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPeriodUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbCollectMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTaskName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpObj)).EndInit();
            this.grpObj.ResumeLayout(false);
            this.grpObj.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Class Member Methods

        /// <summary>
        /// 初始化<see cref="FrmTaskSetting"/>。
        /// </summary>
        private void Init()
        {
            // Save looks for "添加" or "修改" in this title to decide which result message to show, so
            // the constructor path decides the message.
            this.Text = "修改性能采集任务";
            this.tbTaskName.Text = perfCollectTaskEntry.GetTaskName();
            this.cbbCollectMode.Text = perfCollectTaskEntry.CollectMode;
            // The port is set after the mode, so the saved port overwrites any port that
            // cbbCollectMode_SelectedIndexChanged set for that mode.
            this.txtPort.Text = perfCollectTaskEntry.CollectPort;
            this.cbbPeriodUnit.Text = perfCollectTaskEntry.PeriodUnit;
            // Likewise the period comes after its unit, because a unit change rebuilds the period
            // list and selects its first entry.
            this.cbbPeriod.Text = perfCollectTaskEntry.Period;
            this.cboServerIP.Text = this.perfCollectTaskEntry.ServerIP;
            
            if (this.perfCollectTaskEntry.IsTemplate == TextTemplate)
            {
                // In object mode the type nodes are built first, and each one then receives its
                // saved objects as checked children.
                this.radioTemplate.SelectedIndex = 1;
                this.InitObjTree();

                Hashtable ht;
                string resID;
                int checkCount;
                ComboBoxItem[] items;
                TreeNode node;
                PerfCollectObjEntry pcObjects;

                // Each type node's Tag holds a resource type id, and Objects keyed by that id
                // gives a Hashtable of PerfCollectObjEntry values saved for that type.
                foreach (TreeNode parent in this.tvwObj.Nodes)
                {
                    ht = new Hashtable();

                    //设置实体中的PerfCollectObjEntry
                    ht = perfCollectTaskEntry.Objects[parent.Tag as String] as Hashtable;
                    resID = parent.Tag as string;
                    // checkCount counts the saved objects added here; below it is compared with
                    // items, the full object list for this type.
                    checkCount = 0;//用于检查该节点是否应被选中,0，不选中，否则选中。

                    //用于检查该节点是否应被全部选中。
                    items = this.perfCollectTaskEntry.GetObjByResID(resID);

                    //给父树添加子树，并选中父子树
                    if (ht != null && ht.Count != 0)
                    {
                        // The " " placeholder is put back as the first child, so the first expand
                        // or check still goes through tvwObj_BeforeExpand or tvwObj_BeforeCheck.
                        // Those handlers reload the full list and mark the saved objects again
                        // through Contains.
                        parent.Nodes.Clear();

                        //为父节点实现~"+"功能。
                        parent.Nodes.Add(" ");

                        foreach (DictionaryEntry de in ht)
                        {
                            node = new TreeNode();
                            pcObjects = de.Value as PerfCollectObjEntry;
                            node.Text = pcObjects.UserLabel;
                            node.Tag = pcObjects.ObjID;
                            // Saved objects show as checked until that reload. The placeholder has
                            // no Tag, so Save skips it.
                            node.Checked = true;
                            parent.Nodes.Add(node);
                            checkCount++;
                        }
                    }

                    //若所有的子节点被选中，则选中父节点；
                    if (items.Length == checkCount && items.Length > 0)
                    {
                        // The type node is checked only when every object of the type was saved. A
                        // type with 5 objects and 5 saved is checked; with 3 saved it stays
                        // unchecked; a type with no objects is never checked.
                        parent.Checked = true;
                    }
                }
            }
            else
            {
                this.radioTemplate.SelectedIndex = 0;
                // InitResCom fills the type list only if it is empty. The loop then selects the
                // item whose Value equals the saved ResID; with no match nothing is selected, and
                // CheckInput then rejects the empty type.
                this.InitResCom();

                foreach (ComboBoxItem item in this.cbbResid.Properties.Items)
                {
                    if (item.Value == this.perfCollectTaskEntry.ResID)
                    {
                        this.cbbResid.SelectedItem = item;
                    }
                }
            }
        }

        /// <summary>
        /// 初始服务器IP地址
        /// </summary>
        private void InitServerIP()
        {
            // Clearing first keeps repeated calls from adding duplicate entries.
            this.cboServerIP.Properties.Items.Clear();
            PerfCollectTask pct = new PerfCollectTask();
            DataTable IPList = pct.GetSeverIP();
            ComboBoxItem item;
            for (int i = 0; i < IPList.Rows.Count; i++)
            {
                item = new ComboBoxItem();
                // Each row's IP column is used as both the display text and the value.
                item.Text = IPList.Rows[i]["IP"].ToString();
                item.Value = IPList.Rows[i]["IP"].ToString();
                this.cboServerIP.Properties.Items.Add(item);
            }
            // The designer makes this combo list-only; switching it to Standard lets an address be
            // typed in, and CheckInput then validates it with IsIPv4.
            this.cboServerIP.Properties.TextEditStyle = TextEditStyles.Standard;
        }
        /// <summary>
        /// 初始化设备类型下拉列表
        /// </summary>
        private void InitResCom()
        {
            ComboBoxItem[] items = this.perfCollectTaskEntry.GetCurSysResID();

            //清空树节点
            this.tvwObj.Nodes.Clear();
            // Type mode: the object tree is emptied and greyed out, and cbbResid becomes the
            // active choice.
            SetObjSelectEnabled(false);

            //加载下拉菜但无需改变
            cbbResid.Enabled = true;
            // Items are added only the first time, so switching the task type back and forth keeps
            // one copy of each type and the current selection.
            if (cbbResid.Properties.Items.Count > 0) return;

            for (int i = 0; i < items.Length; i++)
            {
                this.cbbResid.Properties.Items.Add(items[i]);
            }
        }
        /// <summary>
        /// 设置采集对象选择是否可用。
        /// </summary>
        /// <param name="enabled">是否可用。</param>
        private void SetObjSelectEnabled(bool enabled)
        {
            // Both trees are switched together; when disabled they get a grey background so the
            // inactive mode is visible.
            this.tvwObj.Enabled = enabled;
            this.tvTopoNetNode.Enabled = enabled;

            if (!enabled)
            {
                this.tvwObj.BackColor = Color.FromArgb(230, 230, 230);
                this.tvTopoNetNode.BackColor = Color.FromArgb(230, 230, 230);
            }
            else
            {
                this.tvwObj.BackColor = SystemColors.Window;
                this.tvTopoNetNode.BackColor = SystemColors.Window;
            }

            this.tvwObj.Refresh();
            this.tvTopoNetNode.Refresh();
        }

        /// <summary>
        /// 初始树节点，加入类型节点。
        /// </summary>
        private void InitObjTree()
        {
            ComboBoxItem[] items = this.perfCollectTaskEntry.GetCurSysResID();

            //清空树节点
            this.tvwObj.Nodes.Clear();
            // Object mode is the inverse of InitResCom: the device type combo is disabled and the
            // trees are enabled.
            this.cbbResid.Enabled = false;
            this.SetObjSelectEnabled(true);
            
            //选中
            this.tvwObj.CheckBoxes = true;

            //加入所有对象
            for (int i = 0; i < items.Length; i++)
            {
                TreeNode node = new TreeNode();
                node.Text = items[i].Text;
                node.Tag = items[i].Value;
                // A lone " " child marks a type whose objects are not loaded yet;
                // tvwObj_BeforeExpand and tvwObj_BeforeCheck test for it and replace it with the
                // real objects.
                node.Nodes.Add(" "); //为了显示"+"按钮
                this.tvwObj.Nodes.Add(node);
            }

            // Expanding and then collapsing leaves every type node collapsed, with its expand
            // button shown.
            this.tvwObj.ExpandAll();
            this.tvwObj.CollapseAll(); //展开再收回，为了得到所有的"+"按钮。
        }
        #endregion

        #region Event handling
        /// <summary>
        /// 采集周期单位改变
        /// </summary>
        private void cbbPeriodUnit_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Each unit has its own list of allowed periods, and the list is rebuilt from scratch
            // on every change.
            this.cbbPeriod.Properties.Items.Clear();

            string unit = this.cbbPeriodUnit.Text;

            if (unit != null)
            {
                switch (unit)
                {
                    case "分钟":
                        this.cbbPeriod.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "10", "15", "20", "30" });
                        break;
                    case "小时":
                        this.cbbPeriod.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "6", "8", "12" });
                        break;
                    case "天":
                        this.cbbPeriod.Properties.Items.AddRange(new object[] { "1", "2", "3", "5", "10", "15", "30" });
                        break;
                }
            }

            // The first period of the new list is selected, so switching to 小时 leaves "1" selected
            // and the previous period value is lost.
            this.cbbPeriod.SelectedIndex = 0;
        }
        /// <summary>
        /// 任务类型改变
        /// </summary>
        private void radioTemplate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 means by type and 1 means by object. Both paths clear tvwObj, so any unsaved
            // checks in the object tree are dropped on every switch.
            if (this.radioTemplate.SelectedIndex == 0)
            {
                this.InitResCom();
            }
            else
            {
                this.InitObjTree();
            }
        }

        /// <summary>
        /// 得到所有子节点
        /// </summary>
        private void tvwObj_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // Children load only while the node has none or just the placeholder, so later expands
            // keep the checks the user has made.
            if (e.Node.Nodes.Count == 0 || e.Node.Nodes[0].Text == " ")
            {
                int checkCount = 0;

                //用于将父节点选中
                e.Node.Nodes.Clear();
                string resId = e.Node.Tag as string;
                // GetObjByResID returns every object of this type, and each one becomes a child. A
                // child is checked if the entry already holds it under this type.
                ComboBoxItem[] items = this.perfCollectTaskEntry.GetObjByResID(resId);
                
                for (int i = 0; i < items.Length; i++)
                {
                    //检查子节点是否在perfCollectTaskEntry中。
                    TreeNode child = new TreeNode();
                    child.Text = items[i].Text;
                    child.Tag = items[i].Value;
                    if (this.perfCollectTaskEntry.Contains(resId, items[i].Value))
                    {
                        child.Checked = true;
                        checkCount++;
                    }

                    e.Node.Nodes.Add(child);
                }

                // The type node ends checked when at least one child is checked. Setting Checked
                // in code raises AfterCheck with an action other than ByMouse, so
                // tvwObj_AfterCheck does not push this state back down to the children.
                if (checkCount == 0)
                {
                    e.Node.Checked = false;
                }
                else
                {
                    e.Node.Checked = true;
                }
            }
        }

        /// <summary>
        /// 保存采集任务
        /// </summary>
        private void Save()
        {
            try
            {
                // The entry is left untouched unless every input check passes.
                if (this.CheckInput())
                {
                    // Only a new task, one with an empty TaskID, is checked for a duplicate name.
                    // A false result from CheckRepeat on the formatted name means the name is
                    // taken, and saving stops.
                    if (this.perfCollectTaskEntry.TaskID == "")
                    {
                        if (!this.perfCollectTaskEntry.CheckRepeat(this.perfCollectTaskEntry.GetTaskName(this.tbTaskName.Text.Trim())))
                        {
                            this.ShowErrorMsg("任务名称重复，请更改！");
                            return;
                        }
                    }

                    this.perfCollectTaskEntry.Clear();
                    this.perfCollectTaskEntry.SetTaskName(this.tbTaskName.Text.Trim());
                    this.perfCollectTaskEntry.CollectMode = this.cbbCollectMode.Text;
                    this.perfCollectTaskEntry.CollectPort = this.txtPort.Text;
                    this.perfCollectTaskEntry.Period = this.cbbPeriod.Text;
                    this.perfCollectTaskEntry.PeriodUnit = this.cbbPeriodUnit.Text;
                    // IsTemplate is stored as the radio index text: "0" for by type or "1" for by
                    // object.
                    this.perfCollectTaskEntry.IsTemplate = Convert.ToString(this.radioTemplate.SelectedIndex);
                    this.perfCollectTaskEntry.ServerIP = cboServerIP.Text;

                    // Type mode stores the chosen type id. Object mode blanks ResID and stores the
                    // checked objects instead.
                    if (this.radioTemplate.SelectedIndex == 0)
                    {
                        ComboBoxItem item = this.cbbResid.SelectedItem as ComboBoxItem;
                        this.perfCollectTaskEntry.ResID = item.Value;
                    }
                    else
                    {
                        this.perfCollectTaskEntry.ResID = "";

                        PerfCollectObjEntry pcObejct;

                        //处理perfCollectTaskEntry
                        foreach (TreeNode parent in this.tvwObj.Nodes)
                        {
                            foreach (TreeNode child in parent.Nodes)
                            {
                                if (child.Checked && child.Tag != null)
                                {
                                    pcObejct = new PerfCollectObjEntry();

                                    pcObejct.ObjID = child.Tag as string;
                                    pcObejct.ResID = parent.Tag as string;

                                    if (!this.perfCollectTaskEntry.Objects.Contains(pcObejct.ObjID))
                                    {
                                        this.perfCollectTaskEntry.Objects.Add(pcObejct.ObjID, pcObejct);
                                    }
                                }
                            }
                        }
                    }

                    //保存
                    if (this.perfCollectTaskEntry.SaveTask())
                    {
                        // OK tells the caller of ShowDialog that the task was saved; the success
                        // message is chosen from the title set by the constructor path.
                        this.DialogResult = DialogResult.OK;

                        if (this.Text.IndexOf("添加") >= 0)
                        {

                            ClsShowSuggestMessage.ShowAddMessage(strModelName, this.tbTaskName.Text, true);
                        }
                        if (this.Text.IndexOf("修改") >= 0)
                        {

                            ClsShowSuggestMessage.ShowModifyMessage(strModelName, this.tbTaskName.Text, true);
                        }

                        this.Close();
                    }
                    else
                    {
                        // When SaveTask fails, the matching failure message is shown and the form
                        // stays open.
                        if (this.Text.IndexOf("添加") >= 0)
                        {

                            ClsShowSuggestMessage.ShowAddMessage(strModelName, this.tbTaskName.Text, false);
                        }
                        if (this.Text.IndexOf("修改") >= 0)
                        {

                            ClsShowSuggestMessage.ShowModifyMessage(strModelName, this.tbTaskName.Text, false);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // An exception in validation or saving is only written to the debug output, and
                // the form stays open.
                Debug.Write(error.ToString());
            }
        }

        #region CheckInput
        /// <summary>
        /// 校验输入
        /// </summary>
        private bool CheckInput()
        {
            // The checks run in order and stop at the first failure, showing one message: task
            // name, period, server IP present, IPv4 format, task type, then the port for SNMP or
            // Telnet.
            if (this.tbTaskName.Text.Trim() == "")
            {
                this.ShowErrorMsg("任务名称不能为空！");

                return false;
            }
            else if (this.cbbPeriod.Text.Trim() == "")
            {
                this.ShowErrorMsg("上传周期不能为空！");

                return false;
            }
            else if (cboServerIP.Text.Trim().Equals(""))
            {
                this.ShowErrorMsg("采集服务器IP不能为空！");
                return false;
            }
            else if (!RalvitorRegex.IsIPv4(this.cboServerIP.Text.Trim()))
            {
                this.ShowErrorMsg("采集服务器IP地址不合法！");
                return false;
            }
            else if (this.radioTemplate.SelectedIndex == -1)
            {
                this.ShowErrorMsg("请选择任务类型！");

                return false;
            }
            else if ((this.cbbCollectMode.SelectedItem).ToString() == "SNMP" || (this.cbbCollectMode.SelectedItem).ToString() == "Telnet")
            {
                // Only SNMP and Telnet need a port, which matches
                // cbbCollectMode_SelectedIndexChanged emptying and disabling the port box for
                // every other mode.
                if (string.IsNullOrEmpty(this.txtPort.Text))
                {
                    this.ShowErrorMsg("采集端口不能为空！");
                    return false;
                }
            }

            // Reached once the chain above passes: type mode needs a device type, and object mode
            // needs at least one checked object.
            if (this.radioTemplate.SelectedIndex == 0)
            {
                if (this.cbbResid.Text == "")
                {
                    this.ShowErrorMsg("设备类型不能为空！");
                    return false;
                }
            }
            else
            {
                if (this.TreeNodeSelected() == false)
                {
                    this.ShowErrorMsg("请选择关联网元！");

                    return false;
                }
            }

            // The period must also pass IsNotNagtive; the offered lists hold only values from 1 to
            // 30.
            if (!RalvitorRegex.IsNotNagtive(this.cbbPeriod.Text))
            {
                this.ShowErrorMsg("上传周期必须为正整数！");

                return false;
            }

            return true;
        }

        /// <summary>
        /// 确定按钮，保存采集任务
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // btnOk is also the form's AcceptButton, so pressing Enter reaches Save the same way.
            this.Save();
        }

        private void ShowErrorMsg(string strMsg)
        {
            // Every validation and duplicate-name message goes through this one exclamation box.
            ObvarelMessageBox.Show(strMsg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// 判断是否选择了关联设备
        /// </summary>
        /// <returns></returns>
        private bool TreeNodeSelected()
        {
            // A checked type node alone does not count. Checking it by mouse first runs
            // tvwObj_BeforeCheck to load its children, and tvwObj_AfterCheck then copies the check
            // onto them.
            foreach (TreeNode parent in this.tvwObj.Nodes)
            {
                foreach (TreeNode child in parent.Nodes)
                {
                    if (child.Checked) return true;
                }
            }

            return false;
        }

        #endregion
        #endregion;

        #region Event Handling
        /// <summary>
        /// 加载窗口。
        /// </summary>
        private void FrmTaskSetting_Load(object sender, EventArgs e)
        {
            // Builds the topology tree when the form loads, then expands each top-level node so
            // its children are loaded.
            ClsCommonFun.InitIcon(this);

            this.topoNetNode.CreateTopoNetNode(this.tvTopoNetNode);

            foreach (TreeNode tnNode in this.tvTopoNetNode.Nodes)
            {
                // 加载顶级设备子节点。
                tnNode.Expand();
            }
        }

        /// <summary>
        /// 树节点之间联动(没有查询子节点之前搜索)
        /// </summary>
        private void tvwObj_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Level 0 holds type nodes and level 1 holds object nodes. Only mouse-driven checks
            // are propagated, so the check changes made in code here and elsewhere do not start
            // further cascades.
            switch (e.Node.Level)
            {
                case 0:
                    if (e.Action == TreeViewAction.ByMouse)
                    {
                        foreach (object o in e.Node.Nodes)
                        {
                            TreeNode tn = (TreeNode)o;
                            // Checking a type by mouse copies its state to every loaded child; by
                            // this point tvwObj_BeforeCheck has already replaced the placeholder.
                            tn.Checked = e.Node.Checked;
                        }
                    }
                    break;
                case 1:
                    if (e.Action == TreeViewAction.ByMouse)
                    {
                        //只选中有选中子节点的父节点三态:true,false,null
                        bool isNullParent = true;

                        foreach (object o in e.Node.Parent.Nodes)
                        {
                            TreeNode tn = (TreeNode)o;
                            if (tn.Checked)
                            {
                                isNullParent = false;
                                break;
                            }
                        }

                        // The parent stays checked while any sibling is checked. Unchecking one of
                        // three checked objects leaves the type checked; unchecking the last one
                        // clears it.
                        e.Node.Parent.Checked = !isNullParent;
                    }
                    break;
            }
        }

        /// <summary>
        /// 得到子节点之前创建
        /// </summary>
        private void tvwObj_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // Runs before the check takes effect, so tvwObj_AfterCheck copies the state onto real
            // objects rather than the placeholder. Unlike tvwObj_BeforeExpand, it does not set the
            // parent's own state.
            if (e.Node.Nodes.Count == 0 || e.Node.Nodes[0].Text == " ")
            {
                //清除子节点
                e.Node.Nodes.Clear();
                string resId = e.Node.Tag as string;

                //添加子节点
                ComboBoxItem[] items = this.perfCollectTaskEntry.GetObjByResID(resId);
                for (int i = 0; i < items.Length; i++)
                {
                    TreeNode child = new TreeNode();
                    child.Text = items[i].Text;
                    child.Tag = items[i].Value;
                    if (this.perfCollectTaskEntry.Contains(resId, items[i].Value))
                    {
                        child.Checked = true;
                    }

                    e.Node.Nodes.Add(child);
                }
            }
        }

        /// <summary>
        /// 节点选中事件。
        /// </summary>
        /// <param name="sender">节点树。</param>
        /// <param name="e">树节点事件参数。</param>
        private void OnTopoTreeNodeChecked(object sender, TreeViewEventArgs e)
        {
            // Detaching stops the Checked changes below from re-entering this handler once per
            // descendant; the handler is attached again after the finally block.
            this.tvTopoNetNode.AfterCheck -= afterTreeNodeChecked;

            try
            {
                // All descendants follow the clicked node recursively.
                this.OnSetTreeNodeCheckStatus(e.Node.Nodes, e.Node.Checked);

                // 选中的节点是网元节点时，处理设备的选中状态。
                TopoNetTreeNode node = e.Node as TopoNetTreeNode;
                if (node != null)
                {
                    // Only TopoNetTreeNode nodes carry a network node id, and their equipment list
                    // is mirrored onto tvwObj.
                    DataTable dtEquips = this.perfCollectTaskEntry.GetEquipsByNodeId(node.TopoNetNodeEntry.NodeId);
                    this.SetEquipsCheckedStatus(dtEquips, e.Node.Checked);
                }
            }
            catch
            {
            }
            finally
            {
                // Runs even when the equipment lookup throws, so the parent's state is recomputed
                // from its children; otherwise the exception is swallowed.
                this.CheckedNodeWhereChildrenNodesChecked(e.Node);
            }

            this.tvTopoNetNode.AfterCheck += afterTreeNodeChecked;
        }

        /// <summary>
        /// 设置节点及其子节点的选中状态。
        /// </summary>
        /// <param name="tnNodes">树节点集合。</param>
        /// <param name="isChecked">是否选中。</param>
        private void OnSetTreeNodeCheckStatus(TreeNodeCollection tnNodes, bool isChecked)
        {
            foreach (TreeNode tn in tnNodes)
            {
                tn.Checked = isChecked;

                if (tn.Nodes.Count > 0)
                {
                    this.OnSetTreeNodeCheckStatus(tn.Nodes, isChecked);
                }
            }
        }

        /// <summary>
        /// 设置设备树选中状态。
        /// </summary>
        /// <param name="dtEquips">设备表。</param>
        /// <param name="isChecked">是否选中。</param>
        private void SetEquipsCheckedStatus(DataTable dtEquips, bool isChecked)
        {
            string strTemp = "";
            string strObjId;
            TreeNode tnParent = null;

            foreach (DataRow dr in dtEquips.Rows)
            {
                // The type node lookup is repeated only when obj_class differs from the previous
                // row, so rows grouped by class need one search per group.
                if (!strTemp.Equals(dr["obj_class"].ToString()))
                {
                    strTemp = dr["obj_class"].ToString();

                    foreach (TreeNode tn in this.tvwObj.Nodes)
                    {
                        if (strTemp.Equals(tn.Tag.ToString()))
                        {
                            tnParent = tn;
                        }
                    }
                }

                // Rows that come before any matching type node is found are skipped.
                if (tnParent == null)
                {
                    continue;
                }

                // An object is matched by obj_id against the child Tags; only children already
                // loaded in tvwObj can be matched.
                strObjId = dr["obj_id"].ToString();

                foreach (TreeNode tn in tnParent.Nodes)
                {
                    if (tn.Tag.Equals(strObjId))
                    {
                        tn.Checked = isChecked;
                        break;
                    }
                }
            }

            // 改变父节点的选中状态。
            foreach (TreeNode tnSub in this.tvwObj.Nodes)
            {
                // Afterwards each type node is checked if at least one child is checked, the same
                // rule tvwObj_AfterCheck applies to mouse clicks.
                int iTemp = 0;

                foreach (TreeNode tn in tnSub.Nodes)
                {
                    if (tn.Checked) iTemp++;
                }

                if (iTemp == 0)
                {
                    tnSub.Checked = false;
                }
                else
                {
                    tnSub.Checked = true;
                }
            }
        }

        /// <summary>
        /// 选中当前节点，并选中其父节点，其父节点的兄弟节点为选中状态。
        /// </summary>
        /// <param name="node">当前树节点。</param>
        private void CheckedNodeWhereChildrenNodesChecked(TreeNode node)
        {
            if (node != null && node.Parent != null)
            {
                TreeNode tn = node.Parent;
                TreeNode subNode = tn.FirstNode;
                // value goes up for a checked child and down for an unchecked one, so it equals
                // the child count only when all are checked. Three children all checked give 3 and
                // the parent is checked; two of three give 1 and the parent is cleared.
                int value = 0;

                while (subNode != null)
                {
                    if (subNode.Checked)
                    {
                        value++;
                    }
                    else
                    {
                        value--;
                    }

                    subNode = subNode.NextNode;
                }

                if (value == tn.Nodes.Count)
                {
                    tn.Checked = true;
                }
                else
                {
                    tn.Checked = false;
                }
            }
        }

        /// <summary>
        /// 采集方式选择改变,采集端口改变
        /// </summary>
        private void cbbCollectMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selected item the port box is left as it is.
            if (this.cbbCollectMode.SelectedItem != null)
            {
                this.txtPort.Enabled = true;

                if ((this.cbbCollectMode.SelectedItem).ToString() == "SNMP")
                {
                    this.txtPort.Text = "161";
                }
                else if ((this.cbbCollectMode.SelectedItem).ToString() == "Telnet")
                {
                    this.txtPort.Text = "23";
                }
                else
                {
                    // Other modes take no port: the box is emptied and disabled, and CheckInput
                    // does not ask for a port.
                    this.txtPort.Text = "";
                    this.txtPort.Enabled = false;
                }
            }
        }
        #endregion
    }
}
