/*
 * Creates performance threshold records from a small dialog. Picking a collection object type
 * fills the indicator list and the alarm-trend list, and builds a checkable tree of candidate
 * objects. The choose button turns the checked nodes into a comma-separated id list held in
 * selectedNodeId. On add, Check validates the four threshold values. btAdd_Click then looks up
 * perf_conf_threshold for each id and inserts a row where none exists, raising addOnClick with the
 * first inserted record. The link label checks perf_conf_active_threshold for the same selection
 * and opens a dynamic-threshold dialog, while the overloaded constructors preselect the type and,
 * in the four-argument form, the object itself.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data.OracleClient;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using MetarCommonSupport;
using System.Configuration;

namespace TelvaTor
{
    /// <summary>
    /// Threshold_Add 的摘要说明。
    /// </summary>
    public class Threshold_Add : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Raised once after a successful add, with the details of the first row inserted, so a
        /// caller can refresh its list.
        /// </summary>
        public event BtnClick addOnClick;
		/// <summary>
		/// Database agent for every query and insert made by this form; it is created in each
		/// constructor before any list is filled.
		/// </summary>
		private IDBAgent oraAgent = null;
        private CommonClass commonClass;
        /// <summary>
        /// Shared scratch state: selectedNodeResid is the resource id of the chosen object type,
        /// and selectedNodeId is the comma-separated list of chosen object keys (or the single id
        /// passed to the four-argument constructor).
        /// </summary>
        private bool isSelectedNode = true;
        private string selectedNodeId;
        private string selectedNodeResid = "";
        /// <summary>
        /// Collects parent keys of checked second-level nodes, with a trailing comma, each time the
        /// choose button submits a selection.
        /// </summary>
        private string parentId;

        /// <summary>
        /// Last SQL text and query result, reused by the add and link handlers across loop
        /// iterations.
        /// </summary>
        private string strSql;
        private System.Data.DataTable dt;
        private string strModelName = "性能门限";
        /// <summary>
        /// Passed on to the dynamic-threshold dialog opened from the link label.
        /// </summary>
        public Threshold frmThreshod = null;

        #region 设计器生成的代码
        private DevExpress.XtraEditors.GroupControl groupBox2;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTendUp;
        private DevExpress.XtraEditors.ComboBoxEdit cmbPerfIndex;
        private DevExpress.XtraEditors.ComboBoxEdit cmbCollObjectType;
        private DevExpress.XtraEditors.TextEdit txtObjectName;
        private DevExpress.XtraEditors.SimpleButton tBtnChoose;
        private DevExpress.XtraEditors.LabelControl label12;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.SimpleButton btAdd;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.LabelControl label13;
        private DevExpress.XtraEditors.LabelControl label14;
        private DevExpress.XtraEditors.LabelControl label16;
        private DevExpress.XtraEditors.LabelControl label17;
        private DevExpress.XtraEditors.TextEdit tbValue4;
        private DevExpress.XtraEditors.TextEdit tbValue3;
        private DevExpress.XtraEditors.TextEdit tbValue2;
        private DevExpress.XtraEditors.TextEdit tbValue1;
        private DevExpress.XtraEditors.LabelControl label18;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TreeView tvObject;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.LinkLabel lkBtnConfig;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion 

		public Threshold_Add()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            // Empty context menus replace the editors' own right-click menus.
            txtObjectName.ContextMenu = new ContextMenu();
            cmbCollObjectType.ContextMenu = new ContextMenu();
            cmbPerfIndex.ContextMenu = new ContextMenu();
            cmbTendUp.ContextMenu = new ContextMenu();
            this.tbValue1.ContextMenu = new ContextMenu();
            this.tbValue2.ContextMenu = new ContextMenu();
            this.tbValue3.ContextMenu = new ContextMenu();
            this.tbValue4.ContextMenu = new ContextMenu();

            commonClass = new CommonClass();
 
            oraAgent = ClsDBAccess.CreateDBAgent();

            // Fills the type combo only; indicators, trends and the object tree load when a type
            // is selected.
            InitCollObjectType();
		}

        public Threshold_Add(string objectType)
        {
            InitializeComponent();
            txtObjectName.ContextMenu = new ContextMenu();
            cmbCollObjectType.ContextMenu = new ContextMenu();
            cmbPerfIndex.ContextMenu = new ContextMenu();
            cmbTendUp.ContextMenu = new ContextMenu();
            this.tbValue1.ContextMenu = new ContextMenu();
            this.tbValue2.ContextMenu = new ContextMenu();
            this.tbValue3.ContextMenu = new ContextMenu();
            this.tbValue4.ContextMenu = new ContextMenu();

            commonClass = new CommonClass();

           
            oraAgent = ClsDBAccess.CreateDBAgent();
            // Records the type up front so selectedNodeResid is set even if no combo item matches
            // objectType.
            selectedNodeResid = objectType;
            InitCollObjectType();
           
            // Selects the combo item whose Value equals objectType; selecting it runs
            // cmbCollObjectType_SelectedIndexChanged, which loads the indicator, trend and object
            // lists for that type.
            for (int i = 0; i < cmbCollObjectType.Properties.Items.Count;i++ )
            {
                if (((ComboBoxItem)cmbCollObjectType.Properties.Items[i]).Value == objectType) cmbCollObjectType.SelectedItem = cmbCollObjectType.Properties.Items[i];
            }
        }

        public Threshold_Add(string objectId,string objectName,string parentName,string objectType)
        {
            InitializeComponent();
            commonClass = new CommonClass();
            oraAgent = ClsDBAccess.CreateDBAgent();
            InitCollObjectType();
            // Selecting the type here rebuilds the tree and clears txtObjectName and
            // selectedNodeId in the change handler, so the id, the name and the tree check must be
            // applied after this loop.
            for (int i = 0; i < cmbCollObjectType.Properties.Items.Count; i++)
            {
                if (((ComboBoxItem)cmbCollObjectType.Properties.Items[i]).Value == objectType) cmbCollObjectType.SelectedItem = cmbCollObjectType.Properties.Items[i];
            }

           selectedNodeId=objectId;
           selectedNodeResid = objectType;

            // A non-empty parentName means the object sits under a parent node in the tree, so it
            // is shown as "Parent\Child" in the same form tBtnChoose_Click produces and matched at
            // the second tree level.
            if (parentName!="")
            {
                // Cuts the name at its first "(" when one appears after position 0, e.g. "Core(3)"
                // becomes "Core"; a name starting with "(" is left whole.
                if (parentName.IndexOf("(") > 0)
                {
                    parentName = parentName.Remove(parentName.IndexOf("("));
                }

                txtObjectName.Text = parentName + @"\" + objectName;
                BindObjectTree(true);
            }
            else
            {
                
                //去掉括号及后面部分
                if (objectName.IndexOf("(") > 0)
                {
                    objectName = objectName.Remove(objectName.IndexOf("("));
                }
                txtObjectName.Text = objectName;
                // Top-level object: only the first tree level is searched for its key.
                BindObjectTree(false);
            }
        }

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer
			// path.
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
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.lkBtnConfig = new System.Windows.Forms.LinkLabel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tvObject = new System.Windows.Forms.TreeView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.label13 = new DevExpress.XtraEditors.LabelControl();
            this.label14 = new DevExpress.XtraEditors.LabelControl();
            this.label16 = new DevExpress.XtraEditors.LabelControl();
            this.label17 = new DevExpress.XtraEditors.LabelControl();
            this.tbValue4 = new DevExpress.XtraEditors.TextEdit();
            this.tbValue3 = new DevExpress.XtraEditors.TextEdit();
            this.tbValue2 = new DevExpress.XtraEditors.TextEdit();
            this.tbValue1 = new DevExpress.XtraEditors.TextEdit();
            this.label18 = new DevExpress.XtraEditors.LabelControl();
            this.cmbTendUp = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbPerfIndex = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbCollObjectType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtObjectName = new DevExpress.XtraEditors.TextEdit();
            this.tBtnChoose = new DevExpress.XtraEditors.SimpleButton();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btAdd = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTendUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPerfIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCollObjectType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObjectName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox2.Controls.Add(this.labelControl1);
            this.groupBox2.Controls.Add(this.tvObject);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.groupBox9);
            this.groupBox2.Controls.Add(this.groupBox8);
            this.groupBox2.Controls.Add(this.groupBox7);
            this.groupBox2.Controls.Add(this.groupBox6);
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.tbValue4);
            this.groupBox2.Controls.Add(this.tbValue3);
            this.groupBox2.Controls.Add(this.tbValue2);
            this.groupBox2.Controls.Add(this.tbValue1);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.cmbTendUp);
            this.groupBox2.Controls.Add(this.cmbPerfIndex);
            this.groupBox2.Controls.Add(this.cmbCollObjectType);
            this.groupBox2.Controls.Add(this.txtObjectName);
            this.groupBox2.Controls.Add(this.tBtnChoose);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.btCancel);
            this.groupBox2.Controls.Add(this.btAdd);
            this.groupBox2.Controls.Add(this.lkBtnConfig);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(321, 417);
            this.groupBox2.TabIndex = 67;
            // 
            // lkBtnConfig
            // 
            this.lkBtnConfig.AutoSize = true;
            this.lkBtnConfig.Location = new System.Drawing.Point(108, 138);
            this.lkBtnConfig.Name = "lkBtnConfig";
            this.lkBtnConfig.Size = new System.Drawing.Size(31, 14);
            this.lkBtnConfig.TabIndex = 241;
            this.lkBtnConfig.TabStop = true;
            this.lkBtnConfig.Text = "设置";
            this.lkBtnConfig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkBtnConfig_LinkClicked);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(18, 138);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 231;
            this.labelControl1.Text = "动态门限设置：";
            // 
            // tvObject
            // 
            this.tvObject.CheckBoxes = true;
            this.tvObject.Location = new System.Drawing.Point(108, 61);
            this.tvObject.Name = "tvObject";
            this.tvObject.Size = new System.Drawing.Size(157, 161);
            this.tvObject.TabIndex = 211;
            this.tvObject.Visible = false;
            this.tvObject.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvObject_AfterCheck);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(-3, 361);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(312, 5);
            this.groupBox1.TabIndex = 210;
            this.groupBox1.TabStop = false;
            // 
            // groupBox9
            // 
            this.groupBox9.Location = new System.Drawing.Point(18, 350);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(136, 5);
            this.groupBox9.TabIndex = 209;
            this.groupBox9.TabStop = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Location = new System.Drawing.Point(18, 315);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(136, 5);
            this.groupBox8.TabIndex = 208;
            this.groupBox8.TabStop = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Location = new System.Drawing.Point(18, 281);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(136, 5);
            this.groupBox7.TabIndex = 207;
            this.groupBox7.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(18, 249);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(136, 5);
            this.groupBox6.TabIndex = 206;
            this.groupBox6.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new System.Drawing.Point(18, 185);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(136, 5);
            this.groupBox5.TabIndex = 205;
            this.groupBox5.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(18, 217);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(136, 5);
            this.groupBox4.TabIndex = 204;
            this.groupBox4.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(9, 158);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(312, 5);
            this.groupBox3.TabIndex = 203;
            this.groupBox3.TabStop = false;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(63, 169);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 14);
            this.label8.TabIndex = 199;
            this.label8.Text = "告警级别";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(198, 169);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 14);
            this.label9.TabIndex = 198;
            this.label9.Text = "门限取值";
            // 
            // label13
            // 
            this.label13.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.label13.Appearance.Options.UseBackColor = true;
            this.label13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label13.Location = new System.Drawing.Point(18, 325);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(93, 22);
            this.label13.TabIndex = 192;
            this.label13.Text = "     正常区域";
            // 
            // label14
            // 
            this.label14.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label14.Appearance.Options.UseBackColor = true;
            this.label14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label14.Location = new System.Drawing.Point(18, 194);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(93, 22);
            this.label14.TabIndex = 184;
            this.label14.Text = "   严重告警区域";
            // 
            // label16
            // 
            this.label16.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(0)))));
            this.label16.Appearance.Options.UseBackColor = true;
            this.label16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label16.Location = new System.Drawing.Point(18, 226);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(93, 22);
            this.label16.TabIndex = 191;
            this.label16.Text = "   主要告警区域";
            // 
            // label17
            // 
            this.label17.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.label17.Appearance.Options.UseBackColor = true;
            this.label17.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label17.Location = new System.Drawing.Point(18, 290);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(93, 22);
            this.label17.TabIndex = 188;
            this.label17.Text = "   提示告警区域";
            // 
            // tbValue4
            // 
            this.tbValue4.Location = new System.Drawing.Point(154, 309);
            this.tbValue4.Name = "tbValue4";
            this.tbValue4.Size = new System.Drawing.Size(134, 21);
            this.tbValue4.TabIndex = 8;
            // 
            // tbValue3
            // 
            this.tbValue3.Location = new System.Drawing.Point(154, 274);
            this.tbValue3.Name = "tbValue3";
            this.tbValue3.Size = new System.Drawing.Size(134, 21);
            this.tbValue3.TabIndex = 7;
            // 
            // tbValue2
            // 
            this.tbValue2.Location = new System.Drawing.Point(154, 242);
            this.tbValue2.Name = "tbValue2";
            this.tbValue2.Size = new System.Drawing.Size(134, 21);
            this.tbValue2.TabIndex = 6;
            // 
            // tbValue1
            // 
            this.tbValue1.Location = new System.Drawing.Point(154, 211);
            this.tbValue1.Name = "tbValue1";
            this.tbValue1.Size = new System.Drawing.Size(134, 21);
            this.tbValue1.TabIndex = 5;
            // 
            // label18
            // 
            this.label18.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.label18.Appearance.Options.UseBackColor = true;
            this.label18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label18.Location = new System.Drawing.Point(18, 256);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(93, 22);
            this.label18.TabIndex = 187;
            this.label18.Text = "   次要告警区域";
            // 
            // cmbTendUp
            // 
            this.cmbTendUp.Location = new System.Drawing.Point(108, 101);
            this.cmbTendUp.Name = "cmbTendUp";
            this.cmbTendUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTendUp.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbTendUp.Size = new System.Drawing.Size(201, 21);
            this.cmbTendUp.TabIndex = 4;
            // 
            // cmbPerfIndex
            // 
            this.cmbPerfIndex.Location = new System.Drawing.Point(108, 71);
            this.cmbPerfIndex.Name = "cmbPerfIndex";
            this.cmbPerfIndex.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPerfIndex.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbPerfIndex.Size = new System.Drawing.Size(201, 21);
            this.cmbPerfIndex.TabIndex = 3;
            // 
            // cmbCollObjectType
            // 
            this.cmbCollObjectType.Location = new System.Drawing.Point(108, 12);
            this.cmbCollObjectType.Name = "cmbCollObjectType";
            this.cmbCollObjectType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCollObjectType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbCollObjectType.Size = new System.Drawing.Size(201, 21);
            this.cmbCollObjectType.TabIndex = 1;
            this.cmbCollObjectType.SelectedIndexChanged += new System.EventHandler(this.cmbCollObjectType_SelectedIndexChanged);
            // 
            // txtObjectName
            // 
            this.txtObjectName.Location = new System.Drawing.Point(108, 41);
            this.txtObjectName.Name = "txtObjectName";
            this.txtObjectName.Properties.ReadOnly = true;
            this.txtObjectName.Size = new System.Drawing.Size(157, 21);
            this.txtObjectName.TabIndex = 91;
            this.txtObjectName.TabStop = false;
            // 
            // tBtnChoose
            // 
            this.tBtnChoose.Enabled = false;
            this.tBtnChoose.Location = new System.Drawing.Point(265, 40);
            this.tBtnChoose.Name = "tBtnChoose";
            this.tBtnChoose.Size = new System.Drawing.Size(44, 24);
            this.tBtnChoose.TabIndex = 2;
            this.tBtnChoose.Text = "选 择";
            this.tBtnChoose.Click += new System.EventHandler(this.tBtnChoose_Click);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(18, 45);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 14);
            this.label12.TabIndex = 86;
            this.label12.Text = "采集对象：";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "采集对象类型：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(18, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "性能指标名称：";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(18, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 14);
            this.label7.TabIndex = 57;
            this.label7.Text = "告警趋势：";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(240, 374);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(56, 26);
            this.btCancel.TabIndex = 13;
            this.btCancel.Text = "取 消";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btAdd
            // 
            this.btAdd.Location = new System.Drawing.Point(172, 374);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(56, 26);
            this.btAdd.TabIndex = 11;
            this.btAdd.Text = "添 加";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // Threshold_Add
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(321, 417);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Threshold_Add";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加门限记录";
            this.Load += new System.EventHandler(this.Threshold_Add_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTendUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPerfIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCollObjectType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObjectName.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// btCancel also carries DialogResult.Cancel, so a modal caller sees Cancel after the form
        /// closes.
        /// </summary>
        private void btCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Re-checks the object this dialog was opened for. Runs only when the "select all" node
        /// carries no Tag; InitObjectTree removes the root when nothing was found, and then there
        /// is nothing to check.
        /// </summary>
        private void BindObjectTree(bool isChild)
        {
            if (tvObject.Nodes.Count > 0 && tvObject.Nodes[0].Tag == null)
            {
                //绑定节点
                foreach (TreeNode tn in tvObject.Nodes[0].Nodes)
                {
                    // Skips first-level nodes whose key is not a substring of selectedNodeId; in
                    // the child case the parent's key must therefore appear inside the child id.
                    // Setting Checked from code raises AfterCheck with Action Unknown, so no
                    // parent or child propagation happens here, and the method returns after the
                    // first match.
                    if (selectedNodeId.IndexOf(tn.Tag.ToString()) < 0)
                        continue;
                    if (!isChild)
                    {
                        tn.Checked = true;
                        return;
                    }
                    else
                    {
                        foreach (TreeNode ctn in tn.Nodes)
                        {
                            if (ctn.Tag.ToString() == selectedNodeId)
                            {
                                ctn.Checked = true;
                                return;
                            }
                        }

                    }


                }
              
            }
        }

        /// <summary>
        /// 初始化采集对象类型
        /// </summary>
        private void InitCollObjectType()
        {
            // The tree id is the SystemCode app setting plus "_perf_tree", e.g. "ABC" gives
            // "ABC_perf_tree".
            string treeId = System.Configuration.ConfigurationManager.AppSettings["SystemCode"] + "_perf_tree";

            // Only relation rows with a node level become object types, ordered by noderesid; each
            // item keeps its DataRow in Tag so InitObjectTree can read parentfield and parentresid
            // later.
            DataRow[] rows = ShareData.Instance.DtDicResRelation.Select("treeid='" + treeId + "' and nodelevel is not null ", "noderesid asc");
            for (int i = 0; i < rows.Length; i++)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Text = rows[i]["nodelabel"].ToString();
                item.Value = rows[i]["noderesid"].ToString();
                item.Tag = rows[i];
                cmbCollObjectType.Properties.Items.Add(item);
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null yields an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void InitTendup()
        {
            // Cleared first because this runs on every type change.
            cmbTendUp.Properties.Items.Clear();
           
            // Trend names are added as plain strings, and btAdd_Click stores the selected index as
            // tend_up, so the stored number is the position of the name in the rows this query
            // returns.
            strSql= "SELECT tend_up_name FROM perf_conf_threshold_trend";
            DataTable sourceData = oraAgent.ExeQuery(strSql);
            for (int i = 0; i < sourceData.Rows.Count; i++)
            {
                cmbTendUp.Properties.Items.Add(sourceData.Rows[i]["tend_up_name"].ToString());
            }
        }

        private void InitPerfIndex(string resid)
        {
            cmbPerfIndex.Properties.Items.Clear();

            // Indicators for the chosen resource id: chfield is the label, perfdimension an
            // optional unit and enfield the key stored as para_name.
            strSql = "select chfield,perfdimension,enfield FROM dic_resperfindex WHERE resid ='" + EscapeSql(resid) + "'";

            DataTable sourceData = oraAgent.ExeQuery(strSql);
            for (int i = 0; i < sourceData.Rows.Count; i++)
            {
                ComboBoxItem cmbitem = new ComboBoxItem();
                cmbitem.Text = sourceData.Rows[i]["chfield"].ToString();
                if (!(sourceData.Rows[i]["perfdimension"] is DBNull))
                {
                    // A unit is appended in parentheses, e.g. chfield "CPU usage" with
                    // perfdimension "%" shows as "CPU usage(%)"; a DBNull unit leaves the label
                    // bare.
                    cmbitem.Text = cmbitem.Text + "(" +sourceData.Rows[i]["perfdimension"].ToString() + ")";
                }
                cmbitem.Value = sourceData.Rows[i]["enfield"].ToString();
                cmbPerfIndex.Properties.Items.Add(cmbitem);
            }
        }

        private void cmbCollObjectType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The object name is cleared even when the selection becomes empty, so a stale object
            // never stays paired with a new type.
            txtObjectName.Text = "";
            
            if (cmbCollObjectType.SelectedIndex == -1)
            {
                return;
            }

            selectedNodeResid = ((ComboBoxItem)cmbCollObjectType.SelectedItem).Value;
            InitPerfIndex(selectedNodeResid);
            InitTendup();

            // The DataRow stored in the item's Tag by InitCollObjectType describes how objects of
            // this type hang under a parent.
            DataRow topoNodeResRelRow = (cmbCollObjectType.SelectedItem as ComboBoxItem).Tag as DataRow;
            InitObjectTree(selectedNodeResid, topoNodeResRelRow);
            
           

            // Choosing objects is only possible once a type, and so a tree, exists; Clear disables
            // the button again.
            tBtnChoose.Enabled = true;
          
            // Any earlier object selection is dropped because its keys belong to the previous
            // type.
            selectedNodeId = "";
        }

        /// <summary>
        /// 初始化采集对象树
        /// </summary>
        private void InitObjectTree(string resid, DataRow nodeResRelRow)
        {
            // Rebuilds from scratch. The "select all" root is left without a Tag, which is how
            // BindObjectTree tells it apart.
            tvObject.Nodes.Clear();
            TreeNode root = tvObject.Nodes.Add("全选");
            

            DataRow[] dicResInfoRows = ShareData.Instance.DtDicResInfo.Select("resid='" + resid + "'");
            DataRow[] dicKeyRows = ShareData.Instance.DtDicResDictionary.Select("resid='" + resid + "' AND iskey='Y'");


            // The tree gets children only when the type has both a display description and at
            // least one key column; otherwise only the root is added, and it is removed at the
            // end.
            if (dicResInfoRows.Length > 0 && dicKeyRows.Length > 0)
            {
                string sql;
                DataTable dt;

                // An empty parentfield gives a flat tree: one node per distinct key with its
                // display field, ordered by that field, with the key value in Tag.
                if (nodeResRelRow["parentfield"].ToString() == "")
                {
                    //没有父对象字段
                    sql = string.Format("SELECT DISTINCT {0},{1} FROM {2} ", dicKeyRows[0]["physicalenfield"].ToString(), dicResInfoRows[0]["viewfield"].ToString(), dicResInfoRows[0]["viewsource"].ToString());
                    if (dicResInfoRows[0]["conditionstr"].ToString().Trim() != "")
                    {
                        // The condition is appended as the WHERE clause, built from
                        // conditionstr exactly as stored in the dictionary.
                        sql = sql + string.Format(" where ({0})", dicResInfoRows[0]["conditionstr"].ToString());
                    }
                    sql = sql + string.Format(" order by {0}", dicResInfoRows[0]["viewfield"].ToString());
                    dt = oraAgent.ExeQuery(sql);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Column 0 is the key and column 1 the display text, matching the SELECT
                        // order above.
                        root.Nodes.Add(dt.Rows[i][1].ToString());
                        root.Nodes[i].Tag = dt.Rows[i][0];
                    }
                }
                else
                {
                    // Hierarchical case: the parent type's key column and display description come
                    // from the parentresid of the relation row.
                    DataRow[] parentKeyRows = ShareData.Instance.DtDicResDictionary.Select("resid='" + nodeResRelRow["parentresid"].ToString() + "'  AND iskey='Y'");
                    DataRow[] parentDicResInfoRows = ShareData.Instance.DtDicResInfo.Select("resid='" + (nodeResRelRow["parentresid"].ToString()) + "'");
                    if (parentKeyRows.Length > 0 && parentDicResInfoRows.Length > 0)
                    {


                        sql = string.Format("SELECT {0} ,{1} FROM {2} ", parentKeyRows[0]["physicalenfield"].ToString(), parentDicResInfoRows[0]["viewfield"].ToString(), parentDicResInfoRows[0]["viewsource"].ToString());
                        if (parentDicResInfoRows[0]["conditionstr"].ToString().Trim() != "")
                        {
                            sql = sql + string.Format(" where ({0})", parentDicResInfoRows[0]["conditionstr"].ToString());
                        }
                        sql = sql + string.Format(" order by {0} ", parentDicResInfoRows[0]["viewfield"].ToString());
                        DataTable dtParent = oraAgent.ExeQuery(sql);

                        // One child query runs per parent row, matching parentfield to that
                        // parent's key, so a parent list of N rows costs N further queries.
                        for (int i = 0; i < dtParent.Rows.Count; i++)
                        {
                            sql = string.Format("SELECT DISTINCT {0},{1} FROM {2} WHERE {3}='{4}' order by {0}",
                                dicKeyRows[0]["physicalenfield"].ToString(),
                                dicResInfoRows[0]["viewfield"].ToString(),
                                dicResInfoRows[0]["viewsource"].ToString(),
                                nodeResRelRow["parentfield"].ToString(),
                                EscapeSql(dtParent.Rows[i][0].ToString()));
                            DataTable dtChild = oraAgent.ExeQuery(sql);
                            // Parents with no children are left out, so every first-level node in
                            // this branch has at least one child.
                            if (dtChild.Rows.Count > 0)
                            {
                                root.Nodes.Add(dtParent.Rows[i][1].ToString());
                                // Count - 1 addresses the parent just added; parent tags are
                                // stored as strings while child tags keep the raw column value.
                                root.Nodes[root.Nodes.Count - 1].Tag = dtParent.Rows[i][0].ToString();
                            }
                            for (int j = 0; j < dtChild.Rows.Count; j++)
                            {
                                root.Nodes[root.Nodes.Count - 1].Nodes.Add(dtChild.Rows[j][1].ToString());
                                root.Nodes[root.Nodes.Count - 1].Nodes[j].Tag = dtChild.Rows[j][0];
                            }
                        }
                    }
                }
            }
            // An empty tree is cleared completely, root included, so callers test Nodes.Count
            // before reading Nodes[0].
            if (tvObject.Nodes[0].Nodes.Count == 0)
            {
                tvObject.Nodes.Clear();
            }
        }
        
        
        private void tBtnChoose_Click(object sender, System.EventArgs e)
        {
            // The button toggles on its caption: the first click shows the tree, the second hides
            // it and turns the checked nodes into the selection.
            if (this.tBtnChoose.Text == "选 择")
            {
                this.tvObject.Visible = true;
                this.tBtnChoose.Text = "提 交";
            }
            else
            {
                this.tvObject.Visible = false;
                this.tBtnChoose.Text = "选 择";
                // The name and id list are rebuilt from scratch on every submit, so unchecking
                // everything leaves both empty and Check then rejects the add.
                this.txtObjectName.Text = "";
                selectedNodeId = "";
                try
                {
                    if (tvObject.Nodes.Count != 0 && tvObject.Nodes[0].Nodes.Count != 0)
                    {
                        //判断是否是顶层对象如：单系统、全网
                        if (ShareData.Instance.IsTopElement(selectedNodeResid))
                        {
                            // For top-level types only first-level nodes are read; checking A and
                            // B gives the name "A,B," and the ids "keyA,keyB," before the trailing
                            // comma is trimmed.
                            foreach (TreeNode tn in tvObject.Nodes[0].Nodes)
                            {
                                if (tn.Checked)
                                {
                                    txtObjectName.Text = txtObjectName.Text + tn.Text + ",";
                                    selectedNodeId = selectedNodeId + tn.Tag.ToString() + ",";
                                }
                            }
                        }
                        else
                        {
                            // For other types only second-level nodes count, shown as
                            // "Parent\Child"; a checked first-level node adds nothing by itself.
                            foreach (TreeNode tn in tvObject.Nodes[0].Nodes)
                            {
                                foreach (TreeNode tn2 in tn.Nodes)
                                {
                                    if (tn2.Checked)
                                    {
                                        txtObjectName.Text = txtObjectName.Text + tn2.Parent.Text + @"\" + tn2.Text + ",";
                                        selectedNodeId = selectedNodeId + tn2.Tag.ToString() + ",";
                                        parentId = parentId + tn2.Parent.Tag.ToString() + ",";
                                    }
                                }
                            }
                        }

                        // Removes the trailing comma from the name and the id list; both strings
                        // grow together, so testing one is enough.
                        if (selectedNodeId.EndsWith(","))
                        {
                            txtObjectName.Text = txtObjectName.Text.Remove(txtObjectName.Text.Length - 1);
                            selectedNodeId = selectedNodeId.Remove(selectedNodeId.Length - 1);
                        }
                    }
                }
                catch (Exception ee)
                {
                    MetarMessageBox.Show(ee.Message);
                }
            }
        }

        /// <summary>
        /// Resets every input and the tree and disables the choose button until a type is chosen
        /// again.
        /// </summary>
        private void Clear()
        {
            cmbCollObjectType.Text = "";
            cmbPerfIndex.Properties.Items.Clear();
            cmbTendUp.Properties.Items.Clear();
            txtObjectName.Text = "";
            tbValue1.Text = "";
            tbValue2.Text = "";
            tbValue3.Text = "";
            tbValue4.Text = "";
            tvObject.Nodes.Clear();
            tBtnChoose.Enabled = false;
        }

        /// <summary>
        /// Validation runs in a fixed order and stops at the first failure. Each failure shows a
        /// message here, except the trend-specific checks, which just return false.
        /// </summary>
        private bool Check()
        {
            if (txtObjectName.Text == "")
            {
                MetarMessageBox.Show("请选择采集对象！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (cmbPerfIndex.SelectedIndex < 0)
            {
                MetarMessageBox.Show("请选性能指标名称！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (cmbTendUp.SelectedIndex < 0)
            {
                MetarMessageBox.Show("请选择告警趋势！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // At least one of the four values must be entered; empty fields are allowed otherwise.
            if (tbValue1.Text == "" && tbValue2.Text == "" && tbValue3.Text == "" && tbValue4.Text == "")
            {
                MetarMessageBox.Show("请输入性能门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (!commonClass.check(tbValue1.Text, tbValue2.Text, tbValue3.Text, tbValue4.Text))
            {
                MetarMessageBox.Show("性能门限值应为数字格式！请检查输入值是否为数字，或检查选择的输入法模式是否为半角模式。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // Each value may hold at most 28 characters, so a 29-character entry is rejected even
            // if it is numeric.
            if (tbValue1.Text.Length > 28 || tbValue2.Text.Length > 28 || tbValue3.Text.Length > 28 || tbValue4.Text.Length > 28)
            {
                MetarMessageBox.Show("性能门限值的位数太长！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // Rejected only when all four fields are exactly "0"; "0.0" or a mix of zeros and
            // blanks passes this test.
            if (tbValue1.Text == "0" && tbValue2.Text == "0" && tbValue3.Text == "0" && tbValue4.Text == "0")
            {
                MetarMessageBox.Show("“0”门限值无效！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (cmbTendUp.SelectedIndex < 0)
            {
                MetarMessageBox.Show("请选择告警趋势！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            //告警趋势与门限设置的判断
            if (cmbTendUp.SelectedItem.ToString() == "值越大告警越严重")
            {
                if (!commonClass.Alarm_Large(tbValue1.Text, tbValue2.Text, tbValue3.Text, tbValue4.Text)) return false;
            }
            if (cmbTendUp.SelectedItem.ToString() == "值越小告警越严重")
            {
                if (!commonClass.Alarm_Small(tbValue1.Text, tbValue2.Text, tbValue3.Text, tbValue4.Text)) return false;
            }

            // The four values are passed in field order.
            ArrayList arry = new ArrayList();
            arry.Add(tbValue1.Text);
            arry.Add(tbValue2.Text);
            arry.Add(tbValue3.Text);
            arry.Add(tbValue4.Text);
            if (!commonClass.checkAlarmValue(arry))
            {
                MetarMessageBox.Show("门限值必须连续填写！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// For each selected object key, inserts one row into perf_conf_threshold for the chosen
        /// indicator and trend, then logs, notifies and closes according to how many inserts
        /// succeeded.
        /// </summary>
        private void btAdd_Click(object sender, System.EventArgs e)
        {
            if (!Check()) return;
            // Empty fields are stored as empty strings in the insert.
            string value1 = "", value2 = "", value3 = "", value4 = "";
            if (this.tbValue1.Text != "") value1 = this.tbValue1.Text;
            if (this.tbValue2.Text != "") value2 = this.tbValue2.Text;
            if (this.tbValue3.Text != "") value3 = this.tbValue3.Text;
            if (this.tbValue4.Text != "") value4 = this.tbValue4.Text;
            // An empty selectedNodeId would split into one empty key, but Check has already
            // required an object name.
            string[] arry = selectedNodeId.Split(',');
            int iCount = 0;
            string strObjectId,strParaPenName;
            PerfThresholdInfo addThreshold = new PerfThresholdInfo();
            //先检查设备门限是否已经添加
            for (int i = 0; i < arry.Length; i++)
            {
                strObjectId = arry[i];
                strParaPenName = ((ComboBoxItem)cmbPerfIndex.SelectedItem).Value;

                strSql = "select * from perf_conf_threshold where obj_id = '" + EscapeSql(strObjectId) + "' AND para_name = '" + EscapeSql(strParaPenName) + "'";
                dt = oraAgent.ExeQuery(strSql);
                // A row is inserted only when no row exists for this object and indicator; the
                // trend is stored as its list index.
                if (dt.Rows.Count == 0)
                {
                    strSql = "insert into perf_conf_threshold (resid,obj_id,para_name,value1,value2,value3,value4,tend_up) VALUES (";
                    strSql += "'" + EscapeSql(selectedNodeResid) + "', '" + EscapeSql(strObjectId) + "', '" + EscapeSql(strParaPenName) + "',";
                    strSql += "'" + EscapeSql(value1) + "','" + EscapeSql(value2) + "','" + EscapeSql(value3) + "','" + EscapeSql(value4) + "'," + this.cmbTendUp.SelectedIndex + ")";

                    if (oraAgent.ExeNonQuery(strSql) > 0)
                    {
                        iCount++;
                        // Only the first inserted object fills addThreshold, so the event and the
                        // log describe that object alone.
                        if (iCount == 1)
                        {
                            addThreshold.ObjectID = arry[i];
                            addThreshold.ParaEnName = ((ComboBoxItem)cmbPerfIndex.SelectedItem).Value;
                            addThreshold.Resid = selectedNodeResid;
                            addThreshold.ParaChName = cmbPerfIndex.SelectedItem.ToString();
                            addThreshold.TendupId = cmbTendUp.SelectedIndex.ToString();
                            addThreshold.TendUpName = cmbTendUp.SelectedItem.ToString();

                            // The name before the first comma corresponds to the first key in
                            // selectedNodeId.
                            if (txtObjectName.Text.IndexOf(",") > 0) addThreshold.ObjectName = txtObjectName.Text.Substring(0, txtObjectName.Text.IndexOf(","));
                            else addThreshold.ObjectName = txtObjectName.Text;
                            addThreshold.Value1 = value1;
                            addThreshold.Value2 = value2;
                            addThreshold.Value3 = value3;
                            addThreshold.Value4 = value4;
                        }
                    }
                }
                else
                {
                    // An existing row stops the whole loop at once: rows already inserted for
                    // earlier keys stay in the table, and no log entry or event follows.
                    MetarMessageBox.Show("性能指标 " + cmbPerfIndex.SelectedItem.ToString() + " 的门限记录已存在或与现有门限值冲突！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // Every key inserted: log success, raise the event, show the full-success message and
            // close.
            if (iCount == arry.Length)
            {
                ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "2", "对象性能门限管理", "添加" + IdHelp.IdToDescription(addThreshold.ObjectID) + "的性能门限值",  "1");
                if (addOnClick != null) addOnClick(addThreshold);
                ClsShowSuggestMessage.ShowAddMessage(strModelName, "", true);
                this.Close();
                    
            }
            else if (iCount < arry.Length && iCount != 0)
            {
                ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "2", "对象性能门限管理", "添加" + IdHelp.IdToDescription(addThreshold.ObjectID) + "的性能门限值",  "1");
                if (addOnClick != null) addOnClick(addThreshold);
                ClsShowSuggestMessage.ShowAddMessage(strModelName, "", false);
                this.Close();
            }
            else
            {
                // Nothing inserted: a failure entry is logged and the form stays open.
                ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "2", "对象性能门限管理", "添加对象的性能门限值",  "0");

            }
        }

        #region 树形子父节点选择状态改变

        private void tvObject_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            // User actions only; Checked values set from code arrive with Action Unknown and stop
            // here, so the assignments in the helpers below do not trigger further handling.
            if (e.Node.Parent != null && e.Action != TreeViewAction.Unknown)
            {
                //如果父节点下所有子节点都选中，则把父节点也选中
                ChangeParentNodeCheck(node);
            }
            // A node that has children pushes its new state down to all of them.
            if (e.Node.Nodes.Count != 0 && e.Action != TreeViewAction.Unknown)
            {
                //将父节点的所有的子节点启用,与父节点选中状态相同
                ChangeChildCheck(node);
            }
        }

        /// <summary>
        /// Sets the parent checked exactly when all of its children are checked, then repeats one
        /// level up to the root; e.g. 3 children with 2 checked leaves the parent unchecked.
        /// </summary>
        private void ChangeParentNodeCheck(TreeNode tn)
        {
            if (tn.Parent != null)
            {
                int parentChildNodeCount = tn.Parent.Nodes.Count;
                int parentSelectedChildNodeCount = 0;
                for (int i = 0; i < tn.Parent.Nodes.Count; i++)
                {
                    if (tn.Parent.Nodes[i].Checked)
                        parentSelectedChildNodeCount = parentSelectedChildNodeCount + 1;
                }
                if (parentChildNodeCount == parentSelectedChildNodeCount)
                {
                    tn.Parent.Checked = true;
                }
                else
                {
                    if (tn.Parent.Checked)
                        tn.Parent.Checked = false;
                }

                //子节点改变之后对父节点的影响：递归
                ChangeParentNodeCheck(tn.Parent);
            }

        }
        /// <summary>
        /// Copies this node's state to every descendant, depth first.
        /// </summary>
        private void ChangeChildCheck(TreeNode tn)
        {
            if (tn.Nodes.Count != 0)
            {
                for (int i = 0; i < tn.Nodes.Count; i++)
                {
                    tn.Nodes[i].Checked = tn.Checked;
                    if (tn.Nodes[i].Nodes.Count != 0)
                        ChangeChildCheck(tn.Nodes[i]);
                }
            }
        }

        private void tv_AfterCheck(TreeNode tn)
        {
            if (tn.Parent != null)
            {
                // 如果当前父节点下所有子节点全部选中，则父节点选中；否则当前父节点的父节点不选中
                // 背景：从下向上
                string parentID = tn.Parent.Tag.ToString();
                int count = tn.Parent.Nodes.Count;

                int iSelectedCount = 0;
                //循环判断 当前父节点下所有子节点是否全部选中
                for (int i = 0; i < tn.Parent.Nodes.Count; i++)
                {
                    if (tn.Parent.Nodes[i].Checked)
                        iSelectedCount++;
                }
                //取消或勾选父节点
                //如果全部选中，则父节点也选中
                if (count == iSelectedCount)
                {
                    tn.Parent.Checked = true;
                    tv_AfterCheck(tn);
                }
                //否则父节点不选中
                else
                {
                    if (tn.Parent.Checked)
                        tn.Parent.Checked = false;
                }
            }

            else
            {
                //如果该节点是根节点，则选中或不选中其所有子节点
                //背景：从上向下
                for (int i = 0; i < tn.Nodes.Count; i++)
                {
                    tn.Nodes[i].Checked = tn.Checked;
                }

                tv_AfterCheck(tn);
            }

        }
        #endregion

        private void Threshold_Add_Load(object sender, System.EventArgs e)
        {
             ClsCommonFun.InitIcon(this);
        }

        private void chkStatus_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void lkBtnConfig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dynamic-threshold dialog needs a type, an object and an indicator.
            if (cmbCollObjectType.Text == "" || txtObjectName.Text == "" || cmbPerfIndex.Text == "")
            {
                MetarMessageBox.Show("采集对象和指标不能为空,请选择！");
                return;
            }

            string[] arry = selectedNodeId.Split(',');
            bool isHaveData = false;
            string strObjectId = null;
            string strParaPenName;

            // Stops at the first key that already has a dynamic threshold for this indicator; that
            // key is the one named in the message.
            for (int i = 0; i < arry.Length; i++)
            {
                strObjectId = arry[i];
                strParaPenName = ((ComboBoxItem)cmbPerfIndex.SelectedItem).Value;

                strSql = "select * from perf_conf_active_threshold where obj_id = '" + EscapeSql(strObjectId) + "' AND para_name = '" + EscapeSql(strParaPenName) + "'";

                dt = oraAgent.ExeQuery(strSql);
                if (dt.Rows.Count > 0)
                {
                    isHaveData = true;
                    break;
                }
            }

            if (isHaveData)
            {
                MetarMessageBox.Show("采集对象" + strObjectId + "的性能指标'" + cmbPerfIndex.SelectedItem.ToString() + "'的门限记录已存在或与现有门限值冲突，请重新选择！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
                return;
            }

            TelvaTor.ActiveThreshold.ThresholdMng frm = new TelvaTor.ActiveThreshold.ThresholdMng();
            TelvaTor.ActiveThreshold.ActivePerfThreshold thresholdItem = new TelvaTor.ActiveThreshold.ActivePerfThreshold();
            // ObjID receives the whole comma-separated key list, and IsInsertOrUpdate 'I' opens
            // the dialog in insert mode.
            thresholdItem.ResID = selectedNodeResid.Trim();
            thresholdItem.ResName = cmbCollObjectType.SelectedItem.ToString();
            thresholdItem.ObjID = selectedNodeId.Trim();
            thresholdItem.ParaEnName = ((ComboBoxItem)cmbPerfIndex.SelectedItem).Value;
            thresholdItem.ParaChName = cmbPerfIndex.SelectedItem.ToString();
            thresholdItem.IsInsertOrUpdate = 'I';
            frm.ActivePerfThreshold = thresholdItem;
            frm.frmThreshod = frmThreshod;
            // Shown modally, so this form stays blocked until the dynamic-threshold dialog closes.
            frm.ShowDialog();
        }
    }
}
