/*
 * Dialog for adding or editing the performance alarm threshold of a collected object type: the
 * user picks an object type, an indicator and an alarm tendency, then enters up to four level
 * values. The constructors fill the type and tendency lists and fix the mode in isAddThreshold. In
 * edit mode they preselect the record and load its stored values through ThresholdModel. Picking a
 * type refills the indicator list through cbObjType_SelectedIndexChanged. On load the form queries
 * the active-threshold table to show whether a dynamic threshold exists; OK validates, builds a
 * PerfThreshold and adds or modifies it, and the link opens ThresholdMng for dynamic setup.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using ObvarelCommonSupport;
using System.Data;
using DevExpress.XtraEditors;
using System.ComponentModel;

using ObvarelParaMng;


namespace TelvaTor
{
	public class ResThresholdSet : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Supplies list filling plus the numeric, ordering and continuity checks that
        /// CheckDataValid relies on.
        /// </summary>
        CommonClass common_cl = new CommonClass();      //公共类
        /// <summary>
        /// Reads, adds and modifies type-level threshold records.
        /// </summary>
        ThresholdModel thresholdModel = new ThresholdModel();
        /// <summary>
        /// True in add mode; decides whether the selectors are enabled, which model call OK makes,
        /// and whether Load queries the database.
        /// </summary>
        private bool isAddThreshold;
        private DevExpress.XtraEditors.GroupControl groupBox2;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private System.Windows.Forms.GroupBox groupBox4;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.LabelControl label13;
        private DevExpress.XtraEditors.LabelControl label14;
        private DevExpress.XtraEditors.LabelControl label16;
        private DevExpress.XtraEditors.LabelControl label18;
        private DevExpress.XtraEditors.LabelControl label17;
        private DevExpress.XtraEditors.TextEdit tbValue1;
        private DevExpress.XtraEditors.TextEdit tbValue4;
        private DevExpress.XtraEditors.TextEdit tbValue2;
        private DevExpress.XtraEditors.TextEdit tbValue3;
        private DevExpress.XtraEditors.ComboBoxEdit cbObjType;
        private DevExpress.XtraEditors.ComboBoxEdit cbTendup;
        private DevExpress.XtraEditors.ComboBoxEdit cbParaName;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox5;
 
        /// <summary>
        /// Used only by Load to query the active-threshold table.
        /// </summary>
        ObvarelCommonSupport.IDBAgent oraAgent = ObvarelCommonSupport.ClsDBAccess.CreateDBAgent();

        private RadioButton rbtNo;
        private RadioButton rbtHave;
        private LabelControl labelControl1;
        private LinkLabel lkBtnConfig;
        /// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// 添加门限
        /// </summary>
        public ResThresholdSet()
        {
            InitializeComponent();
            InitcbObjType();
            InitcbTendup();
            this.Text = "添加门限记录";
            isAddThreshold = true;
            // The designer disables the indicator and tendency boxes, so add mode enables them
            // here.
            cbObjType.Enabled = isAddThreshold;
            cbParaName.Enabled = isAddThreshold;
            cbTendup.Enabled = isAddThreshold;
        }
        /// <summary>
        /// 添加门限
        /// </summary>
        /// <param name="resid"></param>
        public ResThresholdSet(string resid)
        {
            InitializeComponent();
            //禁止右键菜单：仅仅是禁止右键菜单的作用，没有实际作用！！！
            cbObjType.ContextMenu = new ContextMenu();
            cbParaName.ContextMenu = new ContextMenu();
            cbTendup.ContextMenu = new ContextMenu();
            tbValue1.ContextMenu = new ContextMenu();
            tbValue2.ContextMenu = new ContextMenu();
            tbValue3.ContextMenu = new ContextMenu();
            tbValue4.ContextMenu = new ContextMenu(); 
            // The lists must be filled before SetComboBoxSelectItem can find resid in them.
            InitcbObjType();
            InitcbTendup();
            SetComboBoxSelectItem(cbObjType, resid);

            this.Text = "添加门限记录";
            isAddThreshold = true;
            cbObjType.Enabled = isAddThreshold;
            cbParaName.Enabled = isAddThreshold;
            cbTendup.Enabled = isAddThreshold;
        }

		/// <summary>
		/// 修改或添加门限
		/// </summary>
		/// <param name="resid"></param>
		/// <param name="paraName"></param>
		/// <param name="isAdd"></param>
		public ResThresholdSet(string resid,string paraName,bool isAdd )
		{

			InitializeComponent();
			//禁止右键菜单：仅仅是禁止右键菜单的作用，没有实际作用！！！
			cbObjType.ContextMenu = new ContextMenu();
			cbParaName.ContextMenu = new ContextMenu();
			cbTendup.ContextMenu = new ContextMenu();
			tbValue1.ContextMenu = new ContextMenu();
			tbValue2.ContextMenu = new ContextMenu();
			tbValue3.ContextMenu = new ContextMenu();
			tbValue4.ContextMenu = new ContextMenu(); 
            

      
			InitcbObjType();
			InitcbTendup();
			isAddThreshold = isAdd;
			// The title and button caption follow the mode; in edit mode the three selectors are
			// disabled, so the record's type, indicator and tendency cannot change.
			if( isAdd ){
				this.Text = "添加门限记录";
				btOK.Text = "添加";
			}else{
				this.Text = "修改门限记录";
				btOK.Text = "修改";				
			}
			cbObjType.Enabled = isAddThreshold;
			cbParaName.Enabled = isAddThreshold;
			cbTendup.Enabled = isAddThreshold;

			//取得当前对象类型,并显示
			SetComboBoxSelectItem( cbObjType,resid );
            // Called directly so that cbParaName holds the chosen type's indicators before
            // paraName is searched for on the next line; the handler ignores its arguments, so
            // nulls are fine.
            cbObjType_SelectedIndexChanged(null,null);
			SetComboBoxSelectItem( cbParaName,paraName );

            //取得当前对象类型下指定名称的门限值信息
            if (!isAdd) {
                // If no stored record is found, the value boxes stay empty.
                PerfThreshold pt = thresholdModel.GetObjTypePerfThreshold(resid, paraName);
                if (pt != null) {
                    // The index is set straight from TendUp, while ControlToPerfThreshold reads
                    // TendUp back from the item's Value, so the two agree only while
                    // InitPerfTendup lists items whose Value equals their position.
                    cbTendup.SelectedIndex = pt.TendUp;
                    // A stored text of "null" in any case, such as "NULL", is shown as an empty
                    // box.
                    tbValue1.Text = pt.Value1.ToLower().Equals("null")?"":pt.Value1;
                    tbValue2.Text = pt.Value2.ToLower().Equals("null")?"":pt.Value2;
                    tbValue3.Text = pt.Value3.ToLower().Equals("null") ? "" : pt.Value3;
                    tbValue4.Text = pt.Value4.ToLower().Equals("null") ? "" : pt.Value4;
                }
            }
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
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.rbtNo = new System.Windows.Forms.RadioButton();
            this.rbtHave = new System.Windows.Forms.RadioButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cbTendup = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbParaName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbObjType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.label13 = new DevExpress.XtraEditors.LabelControl();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.label14 = new DevExpress.XtraEditors.LabelControl();
            this.label16 = new DevExpress.XtraEditors.LabelControl();
            this.label18 = new DevExpress.XtraEditors.LabelControl();
            this.label17 = new DevExpress.XtraEditors.LabelControl();
            this.tbValue1 = new DevExpress.XtraEditors.TextEdit();
            this.tbValue4 = new DevExpress.XtraEditors.TextEdit();
            this.tbValue2 = new DevExpress.XtraEditors.TextEdit();
            this.tbValue3 = new DevExpress.XtraEditors.TextEdit();
            this.lkBtnConfig = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTendup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbParaName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbObjType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue3.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox2.Controls.Add(this.lkBtnConfig);
            this.groupBox2.Controls.Add(this.rbtNo);
            this.groupBox2.Controls.Add(this.rbtHave);
            this.groupBox2.Controls.Add(this.labelControl1);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.groupBox9);
            this.groupBox2.Controls.Add(this.groupBox8);
            this.groupBox2.Controls.Add(this.groupBox7);
            this.groupBox2.Controls.Add(this.groupBox6);
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.cbTendup);
            this.groupBox2.Controls.Add(this.cbParaName);
            this.groupBox2.Controls.Add(this.cbObjType);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.btCancel);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.btOK);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.tbValue1);
            this.groupBox2.Controls.Add(this.tbValue4);
            this.groupBox2.Controls.Add(this.tbValue2);
            this.groupBox2.Controls.Add(this.tbValue3);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(316, 392);
            this.groupBox2.TabIndex = 68;
            // 
            // rbtNo
            // 
            this.rbtNo.AutoSize = true;
            this.rbtNo.Enabled = false;
            this.rbtNo.Location = new System.Drawing.Point(165, 120);
            this.rbtNo.Name = "rbtNo";
            this.rbtNo.Size = new System.Drawing.Size(61, 18);
            this.rbtNo.TabIndex = 236;
            this.rbtNo.TabStop = true;
            this.rbtNo.Text = "未设置";
            this.rbtNo.UseVisualStyleBackColor = true;
            // 
            // rbtHave
            // 
            this.rbtHave.AutoSize = true;
            this.rbtHave.Enabled = false;
            this.rbtHave.Location = new System.Drawing.Point(106, 119);
            this.rbtHave.Name = "rbtHave";
            this.rbtHave.Size = new System.Drawing.Size(61, 18);
            this.rbtHave.TabIndex = 235;
            this.rbtHave.TabStop = true;
            this.rbtHave.Text = "已设置";
            this.rbtHave.UseVisualStyleBackColor = true;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(17, 119);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 233;
            this.labelControl1.Text = "动态门限状态：";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(3, 144);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(309, 5);
            this.groupBox3.TabIndex = 232;
            this.groupBox3.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(5, 346);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(310, 5);
            this.groupBox1.TabIndex = 231;
            this.groupBox1.TabStop = false;
            // 
            // groupBox9
            // 
            this.groupBox9.Location = new System.Drawing.Point(25, 302);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(136, 5);
            this.groupBox9.TabIndex = 230;
            this.groupBox9.TabStop = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Location = new System.Drawing.Point(25, 268);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(136, 5);
            this.groupBox8.TabIndex = 223;
            this.groupBox8.TabStop = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Location = new System.Drawing.Point(25, 336);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(136, 5);
            this.groupBox7.TabIndex = 222;
            this.groupBox7.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(25, 234);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(136, 5);
            this.groupBox6.TabIndex = 222;
            this.groupBox6.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new System.Drawing.Point(25, 170);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(136, 5);
            this.groupBox5.TabIndex = 222;
            this.groupBox5.TabStop = false;
            // 
            // cbTendup
            // 
            this.cbTendup.Enabled = false;
            this.cbTendup.Location = new System.Drawing.Point(104, 83);
            this.cbTendup.Name = "cbTendup";
            this.cbTendup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbTendup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbTendup.Size = new System.Drawing.Size(197, 21);
            this.cbTendup.TabIndex = 3;
            // 
            // cbParaName
            // 
            this.cbParaName.Enabled = false;
            this.cbParaName.Location = new System.Drawing.Point(104, 49);
            this.cbParaName.Name = "cbParaName";
            this.cbParaName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbParaName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbParaName.Size = new System.Drawing.Size(197, 21);
            this.cbParaName.TabIndex = 2;
            // 
            // cbObjType
            // 
            this.cbObjType.Location = new System.Drawing.Point(104, 15);
            this.cbObjType.Name = "cbObjType";
            this.cbObjType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbObjType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbObjType.Size = new System.Drawing.Size(197, 21);
            this.cbObjType.TabIndex = 1;
            this.cbObjType.SelectedIndexChanged += new System.EventHandler(this.cbObjType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "采集对象类型：";
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(25, 203);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(136, 5);
            this.groupBox4.TabIndex = 221;
            this.groupBox4.TabStop = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "性能指标名称：";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(70, 155);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 14);
            this.label8.TabIndex = 220;
            this.label8.Text = "告警级别";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(15, 85);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 14);
            this.label7.TabIndex = 57;
            this.label7.Text = "告警趋势：";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(205, 155);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 14);
            this.label9.TabIndex = 219;
            this.label9.Text = "门限取值";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(238, 360);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(63, 26);
            this.btCancel.TabIndex = 9;
            this.btCancel.Text = "取 消";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // label13
            // 
            this.label13.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.label13.Appearance.Options.UseBackColor = true;
            this.label13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label13.Location = new System.Drawing.Point(25, 311);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(93, 22);
            this.label13.TabIndex = 218;
            this.label13.Text = "     正常区域";
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(166, 360);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(63, 26);
            this.btOK.TabIndex = 8;
            this.btOK.Text = "添 加";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // label14
            // 
            this.label14.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label14.Appearance.Options.UseBackColor = true;
            this.label14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label14.Location = new System.Drawing.Point(25, 180);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(93, 22);
            this.label14.TabIndex = 210;
            this.label14.Text = "   严重告警区域";
            // 
            // label16
            // 
            this.label16.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(0)))));
            this.label16.Appearance.Options.UseBackColor = true;
            this.label16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label16.Location = new System.Drawing.Point(25, 211);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(93, 22);
            this.label16.TabIndex = 217;
            this.label16.Text = "   主要告警区域";
            // 
            // label18
            // 
            this.label18.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.label18.Appearance.Options.UseBackColor = true;
            this.label18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label18.Location = new System.Drawing.Point(25, 242);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(93, 22);
            this.label18.TabIndex = 213;
            this.label18.Text = "   次要告警区域";
            // 
            // label17
            // 
            this.label17.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.label17.Appearance.Options.UseBackColor = true;
            this.label17.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label17.Location = new System.Drawing.Point(25, 276);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(93, 22);
            this.label17.TabIndex = 214;
            this.label17.Text = "   提示告警区域";
            // 
            // tbValue1
            // 
            this.tbValue1.Location = new System.Drawing.Point(161, 197);
            this.tbValue1.Name = "tbValue1";
            this.tbValue1.Size = new System.Drawing.Size(134, 21);
            this.tbValue1.TabIndex = 4;
            // 
            // tbValue4
            // 
            this.tbValue4.Location = new System.Drawing.Point(161, 295);
            this.tbValue4.Name = "tbValue4";
            this.tbValue4.Size = new System.Drawing.Size(134, 21);
            this.tbValue4.TabIndex = 7;
            // 
            // tbValue2
            // 
            this.tbValue2.Location = new System.Drawing.Point(161, 228);
            this.tbValue2.Name = "tbValue2";
            this.tbValue2.Size = new System.Drawing.Size(134, 21);
            this.tbValue2.TabIndex = 5;
            // 
            // tbValue3
            // 
            this.tbValue3.Location = new System.Drawing.Point(161, 260);
            this.tbValue3.Name = "tbValue3";
            this.tbValue3.Size = new System.Drawing.Size(134, 21);
            this.tbValue3.TabIndex = 6;
            // 
            // lkBtnConfig
            // 
            this.lkBtnConfig.AutoSize = true;
            this.lkBtnConfig.Location = new System.Drawing.Point(227, 121);
            this.lkBtnConfig.Name = "lkBtnConfig";
            this.lkBtnConfig.Size = new System.Drawing.Size(31, 14);
            this.lkBtnConfig.TabIndex = 243;
            this.lkBtnConfig.TabStop = true;
            this.lkBtnConfig.Text = "设置";
            this.lkBtnConfig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkBtnConfig_LinkClicked);
            // 
            // ResThresholdSet
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(316, 392);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResThresholdSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "性能门限设置";
            this.Load += new System.EventHandler(this.ResThresholdSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTendup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbParaName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbObjType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue3.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private void ResThresholdSet_Load(object sender, EventArgs e)
        { 
            ClsCommonFun.InitIcon(this);
            if (!isAddThreshold)
            {
                // Edit mode relies on both combo boxes having a selection, which the edit
                // constructor sets only when resid and paraName match listed items; otherwise the
                // cast yields null and reading Value throws.
                string strObjType = ((ObvarelCommonSupport.ComboBoxItem)(this.cbObjType.SelectedItem)).Value;
                string strParaName = ((ObvarelCommonSupport.ComboBoxItem)(this.cbParaName.SelectedItem)).Value;

                // Looks for a type-level row (obj_id is null) for this type and indicator; values
                // pass through EscapeSqlValue, so a quote inside them, as in a'b becoming a''b,
                // stays inside the literal.
                String sql = "select * from perf_conf_active_threshold where RESID='" + EscapeSqlValue(strObjType) + "' and obj_id is null AND para_name = '" + EscapeSqlValue(strParaName) + "'";
                DataTable oracleDataTable1 = oraAgent.ExeQuery(sql);
                // Any matching row counts as set; the radio buttons are disabled in the designer
                // and only display this status, which lkBtnConfig reads to choose insert or
                // update.
                if (oracleDataTable1.Rows.Count > 0)
                {
                    rbtHave.Checked = true;
                }
                else
                {
                    rbtNo.Checked = true;
                }
            }
            else
            {
                // A record not yet added has no stored row, so add mode shows "not set" without
                // querying.
                rbtNo.Checked = true;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubling each single quote is the SQL string-literal escape; null passes through
            // unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 初始化combobox
        /// <summary>
        /// 采集对象
        /// </summary>
        private void InitcbObjType()
        {
            cbObjType.Properties.Items.Clear();

            string strWhere = string.Format("treeid='{0}_perf_tree' ", ClsCommonVar.SystemCode);
            // Only rows of this system's performance tree are listed, ordered by nodeserial then
            // noderesid; each item shows nodelabel and carries noderesid as its Value, which later
            // becomes PerfThreshold.Resid.
            DataRow [] drs = ShareData.Instance.DtDicResRelation.Select(strWhere, "nodeserial asc,noderesid asc");
            for (int i = 0; i < drs.Length;i++ )
            {
                ObvarelCommonSupport.ComboBoxItem cb = new ObvarelCommonSupport.ComboBoxItem();
                cb.Text = drs[i]["nodelabel"].ToString();
                cb.Value = drs[i]["noderesid"].ToString();
                cbObjType.Properties.Items.Add(cb);
            }
        }
        /// <summary>
        /// 性能指标
        /// </summary>
        private void InitcbParaName()
        {
            // With no type selected, the indicator list is emptied instead of being filled for a
            // previous type.
            if (this.cbObjType.SelectedItem != null)
            {
                common_cl.InitPerfParaCombo(((ObvarelCommonSupport.ComboBoxItem)(this.cbObjType.SelectedItem)).Value, cbParaName);
            }
            else
            {
                cbParaName.Properties.Items.Clear();
            }
        }

        /// <summary>
        /// 门限趋势
        /// </summary>
        private void InitcbTendup()
        {

            // The items' Value holds the tendency code that ControlToPerfThreshold converts to an
            // int.
            common_cl.InitPerfTendup(cbTendup);
        }

        #endregion

        private void btCancel_Click(object sender, System.EventArgs e)
        {
            // btCancel also carries DialogResult.Cancel and is the form's CancelButton, so Escape
            // closes the form too.
            this.Close();
        }



        private void btOK_Click(object sender, System.EventArgs e)
        {
            // Nothing is saved unless every check passes; CheckDataValid shows its own warnings.
            if (CheckDataValid())
            {
                PerfThreshold pt = ControlToPerfThreshold();
                bool result;
                // Add or modify follows the mode fixed in the constructor, not whether a record
                // already exists.
                if (isAddThreshold)
                {
                    result = thresholdModel.AddObjTypeThreshold(pt);
                }
                else
                {
                    result = thresholdModel.ModifyObjTypeThreshold(pt);
                }

                // On failure the form stays open with the input kept; on success DialogResult OK
                // closes it when shown with ShowDialog, and a confirmation matching the mode is
                // shown.
                if (result) 
                {
                    this.DialogResult = DialogResult.OK;
                    if (isAddThreshold)
                    {
                        ClsShowSuggestMessage.ShowAddMessage("性能门限", "", true);
                    }
                    else
                    {
                        ClsShowSuggestMessage.ShowModifyMessage("性能门限", "", true);
                    }
                   
                }
            }
        }


        /// <summary>
        /// 检查字段合法性
        /// </summary>
        /// <returns></returns>
        private bool CheckDataValid()
        {
            // Checks run in a fixed order and stop at the first failure, so the user sees one
            // warning at a time: the three selections, at least one value, numeric format, zero,
            // ordering, then continuity.
            if (this.cbObjType.SelectedIndex < 0)
            {
                ObvarelCommonSupport.ObvarelMessageBox.Show("请选择采集对象类型！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (this.cbParaName.SelectedIndex < 0)
            {
                ObvarelCommonSupport.ObvarelMessageBox.Show("请选性能指标名称！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (this.cbTendup.SelectedIndex < 0)
            {
                ObvarelCommonSupport.ObvarelMessageBox.Show("请选择告警趋势！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // At least one of the four level boxes must be filled; the others may stay blank.
            if (this.tbValue1.Text == "" && this.tbValue2.Text == "" && this.tbValue3.Text == "" && this.tbValue4.Text == "")
            {
                ObvarelCommonSupport.ObvarelMessageBox.Show("请输入性能门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (!common_cl.check(this.tbValue1.Text, this.tbValue2.Text, this.tbValue3.Text, this.tbValue4.Text))
            {
                ObvarelCommonSupport.ObvarelMessageBox.Show("性能门限值应为数字格式！请检查输入值是否为数字，或检查选择的输入法模式是否为半角模式。",
                    "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Only the exact text "0" is rejected here, so "0.0" or "00" gets past this check if
            // check accepted it as a number.
            if (this.tbValue1.Text == "0" || this.tbValue2.Text == "0" || this.tbValue3.Text == "0" || this.tbValue4.Text == "0")
            {
                ObvarelCommonSupport.ObvarelMessageBox.Show("“0”门限值无效！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            //检查门限值是否合法
            if (this.cbTendup.SelectedItem.ToString() == "值越大告警越严重")
            {
                // Ordering is checked only for the two tendencies whose display text matches, and
                // any other tendency skips it; a false result is detected through its lowercase
                // text and rejects the input without a message shown here.
                if (common_cl.Alarm_Large(this.tbValue1.Text, this.tbValue2.Text, this.tbValue3.Text, this.tbValue4.Text).ToString().ToLower() == "false")
                    return false;
            }
            if (this.cbTendup.SelectedItem.ToString() == "值越小告警越严重")
            {
                if (common_cl.Alarm_Small(this.tbValue1.Text, this.tbValue2.Text, this.tbValue3.Text, this.tbValue4.Text).ToString().ToLower() == "false")
                    return false;
            }

            //检查是否都连续填写
            ArrayList al = new ArrayList();
            // The values are added in level order, 1 to 4, so checkAlarmValue sees them in that
            // sequence; a false result produces the warning that values must be filled
            // consecutively.
            al.Add(this.tbValue1.Text);
            al.Add(this.tbValue2.Text);
            al.Add(this.tbValue3.Text);
            al.Add(this.tbValue4.Text);
            if (!common_cl.checkAlarmValue(al))
            {
                ObvarelCommonSupport.ObvarelMessageBox.Show("门限值必须连续填写！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;


        }


        private PerfThreshold ControlToPerfThreshold()
        {
            PerfThreshold pt = new PerfThreshold();
            // Each value starts as "" and takes the box text only when that text is non-empty, so
            // no value is null and blank levels are sent as empty strings.
            pt.Value1 = "";
            pt.Value2 = "";
            pt.Value3 = "";
            pt.Value4 = "";
            if (tbValue1.Text != "")
                pt.Value1 = tbValue1.Text;
            if (tbValue2.Text != "")
                pt.Value2 = tbValue2.Text;
            if (tbValue3.Text != "")
                pt.Value3 = tbValue3.Text;
            if (tbValue4.Text != "")
                pt.Value4 = tbValue4.Text;

            // Resid and ParaName come from the item Values, not the displayed texts;
            // CheckDataValid has already made sure all three combo boxes have a selection.
            pt.Resid = ((ObvarelCommonSupport.ComboBoxItem)(this.cbObjType.SelectedItem)).Value;
            pt.ParaName = ((ObvarelCommonSupport.ComboBoxItem)(this.cbParaName.SelectedItem)).Value;

            // Convert.ToInt32 throws if the tendency item's Value is not integer text.
            pt.TendUp = Convert.ToInt32(((ObvarelCommonSupport.ComboBoxItem)(this.cbTendup.SelectedItem)).Value);

            return pt;
        }

        private void cbObjType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Clearing on a negative index keeps indicators of a previously selected type out of
            // the list.
            if (this.cbObjType.SelectedIndex < 0)
            {
                cbParaName.Properties.Items.Clear();
            }
            else
            { 
                InitcbParaName();
            }
        }



        /// <summary>
        /// Searches the items in order by Value, selects the first match and returns true. With no
        /// match it leaves the selection unchanged and returns false, and the constructors ignore
        /// that result.
        /// </summary>
        private bool SetComboBoxSelectItem(DevExpress.XtraEditors.ComboBoxEdit cb, string value)
        {
            for (int i = 0; i < cb.Properties.Items.Count; i++)
            {
                if ((cb.Properties.Items[i] as ObvarelCommonSupport.ComboBoxItem).Value == value)
                {
                    cb.SelectedIndex = i;
                    return true;
                }
            }
            return false;

        }

        private void chkStatus_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        private void lkBtnConfig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dynamic-threshold window needs a chosen indicator; without one, only a warning
            // is shown.
            if (cbParaName.Text == "")
            {
                ObvarelCommonSupport.ObvarelMessageBox.Show("请选择性能指标！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
               
                if (cbParaName.Text != "")
                {
                    String resID = ((ObvarelCommonSupport.ComboBoxItem)(this.cbObjType.SelectedItem)).Value;//资源类型
                    String paraEname = ((ObvarelCommonSupport.ComboBoxItem)(this.cbParaName.SelectedItem)).Value;//性能指标名称

                    TelvaTor.ActiveThreshold.ThresholdMng thMing = new TelvaTor.ActiveThreshold.ThresholdMng();
                    TelvaTor.ActiveThreshold.ActivePerfThreshold activePerf = new TelvaTor.ActiveThreshold.ActivePerfThreshold();
                    activePerf.ResID = resID;
                    activePerf.ResName = ((ObvarelCommonSupport.ComboBoxItem)(this.cbObjType.SelectedItem)).Text;
                    // ObjID null makes this a type-level setting, matching the obj_id is null
                    // filter in Load.
                    activePerf.ObjID = null;
                    activePerf.ParaEnName = paraEname;
                    activePerf.ParaChName = ((ObvarelCommonSupport.ComboBoxItem)(cbParaName.SelectedItem)).Text;
                    // Update is the default; when Load found no row (rbtNo checked), the window is
                    // told to insert instead.
                    activePerf.IsInsertOrUpdate = 'U';
                    if (rbtNo.Checked)
                    { 
                        activePerf.IsInsertOrUpdate = 'I';
                    }
                    thMing.ActivePerfThreshold = activePerf;

                    // The busy message is cleared right after Show returns, so it covers only the
                    // loading of the window.
                    TelvaTor.ActiveThreshold.ThresholdMng.waitBusy("正在加载数据，请稍候......");//开启线程显示动画
                    thMing.Show();
                    TelvaTor.ActiveThreshold.ThresholdMng.waitBusy("");//关闭线程显示动画
                }
            } 
        }
	}
}
