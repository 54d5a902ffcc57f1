/*
 * Edits the four alarm-level threshold values of one performance-threshold record. The constructor
 * fills the read-only description boxes and the four value boxes from the given PerfThresholdInfo.
 * On load, a query on perf_conf_active_threshold selects one of two disabled radio buttons to show
 * whether an active threshold row exists. The update button runs Check, writes the values to
 * perf_conf_threshold by object id and parameter name, logs the operation, stores the values in
 * perfInfo and raises updateOnClick before closing. The link opens ThresholdMng in insert or
 * update mode, chosen by that radio state.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using ObvarelCommonSupport;
using TelvaTor.ActiveThreshold;

namespace TelvaTor
{
    /// <summary>
    /// Description of Threshold_Update.
    /// </summary>
    public class Threshold_Update : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.LabelControl label12;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.TextEdit tbTrend;
        private DevExpress.XtraEditors.TextEdit tbParamName;
        private DevExpress.XtraEditors.TextEdit tbObj;
        private DevExpress.XtraEditors.TextEdit tbSort;
        private DevExpress.XtraEditors.SimpleButton btUpdate;
        private DevExpress.XtraEditors.SimpleButton btCancle;
        /// <summary>
        /// Validation helpers that Check calls for number format, trend ordering and fill order.
        /// </summary>
        private CommonClass commonClass;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.LabelControl label13;
        private DevExpress.XtraEditors.LabelControl label14;
        private DevExpress.XtraEditors.LabelControl label16;
        private DevExpress.XtraEditors.LabelControl label17;
        private DevExpress.XtraEditors.TextEdit tbValue4;
        private DevExpress.XtraEditors.TextEdit tbValue3;
        private DevExpress.XtraEditors.LabelControl label18;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.RadioButton rbtNo;
        private System.Windows.Forms.RadioButton rbtHave;
        private DevExpress.XtraEditors.TextEdit tbValue2;
        private DevExpress.XtraEditors.TextEdit tbValue1;
        private System.Windows.Forms.LinkLabel lkBtnConfig;
        /// <summary>
        /// Record being edited. Its ObjectID and ParaEnName form the key in both SQL statements,
        /// and Resid selects the resource-type label.
        /// </summary>
        private PerfThresholdInfo perfInfo;

        /// <summary>
        /// 数据通讯代理
        /// </summary>
        private IDBAgent oraAgent = ClsDBAccess.CreateDBAgent();
        /// <summary>
        /// Module name passed to the success and failure messages after an update.
        /// </summary>
        private string strModelName = "性能门限";

        /// <summary>
        /// 定义事件修改后的事件触发
        /// </summary>
        public event BtnClick updateOnClick;

        /// <summary>
        /// Not set anywhere in this class; a caller must assign it before the link is clicked, or
        /// ThresholdMng receives null.
        /// </summary>
        public Threshold frmThreshod = null;

        private System.ComponentModel.Container components = null;

        public Threshold_Update(PerfThresholdInfo perfInfo)
        {
            // Must run first, because the lines below use the controls it creates.
            this.InitializeComponent();
            //删除单行编辑框中的上下文菜单
            this.tbObj.ContextMenu = new ContextMenu();
            this.tbParamName.ContextMenu = new ContextMenu();
            this.tbSort.ContextMenu = new ContextMenu();
            this.tbTrend.ContextMenu = new ContextMenu();
            this.tbValue1.ContextMenu = new ContextMenu();
            this.tbValue2.ContextMenu = new ContextMenu();
            this.tbValue3.ContextMenu = new ContextMenu();
            this.tbValue4.ContextMenu = new ContextMenu();
            commonClass = new CommonClass();
            // Kept in a field so Load, the update and the link handlers can read the same record
            // after construction.
            this.perfInfo = perfInfo;
            // Init calls ToLower on Value1 to Value4, so any of them being null throws here.
            Init(perfInfo);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The status radio buttons are disabled, so only Load sets them. The cancel button carries
        /// DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.tbTrend = new DevExpress.XtraEditors.TextEdit();
            this.tbParamName = new DevExpress.XtraEditors.TextEdit();
            this.tbObj = new DevExpress.XtraEditors.TextEdit();
            this.tbSort = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.btUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.btCancle = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label18 = new DevExpress.XtraEditors.LabelControl();
            this.tbValue4 = new DevExpress.XtraEditors.TextEdit();
            this.tbValue3 = new DevExpress.XtraEditors.TextEdit();
            this.tbValue2 = new DevExpress.XtraEditors.TextEdit();
            this.tbValue1 = new DevExpress.XtraEditors.TextEdit();
            this.label14 = new DevExpress.XtraEditors.LabelControl();
            this.label16 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label17 = new DevExpress.XtraEditors.LabelControl();
            this.label13 = new DevExpress.XtraEditors.LabelControl();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.rbtNo = new System.Windows.Forms.RadioButton();
            this.rbtHave = new System.Windows.Forms.RadioButton();
            this.lkBtnConfig = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTrend.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbParamName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbObj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSort.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // groupBox1
            //
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox1.Controls.Add(this.lkBtnConfig);
            this.groupBox1.Controls.Add(this.rbtNo);
            this.groupBox1.Controls.Add(this.rbtHave);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.groupBox9);
            this.groupBox1.Controls.Add(this.groupBox8);
            this.groupBox1.Controls.Add(this.groupBox7);
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.tbValue4);
            this.groupBox1.Controls.Add(this.tbValue3);
            this.groupBox1.Controls.Add(this.tbValue2);
            this.groupBox1.Controls.Add(this.tbValue1);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.btCancle);
            this.groupBox1.Controls.Add(this.btUpdate);
            this.groupBox1.Controls.Add(this.tbTrend);
            this.groupBox1.Controls.Add(this.tbParamName);
            this.groupBox1.Controls.Add(this.tbObj);
            this.groupBox1.Controls.Add(this.tbSort);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(309, 416);
            this.groupBox1.TabIndex = 0;
            // 
            // rbtNo
            // 
            this.rbtNo.AutoSize = true;
            this.rbtNo.Enabled = false;
            this.rbtNo.Location = new System.Drawing.Point(170, 147);
            this.rbtNo.Name = "rbtNo";
            this.rbtNo.Size = new System.Drawing.Size(61, 18);
            this.rbtNo.TabIndex = 232;
            this.rbtNo.TabStop = true;
            this.rbtNo.Text = "未设置";
            this.rbtNo.UseVisualStyleBackColor = true;
            // 
            // rbtHave
            // 
            this.rbtHave.AutoSize = true;
            this.rbtHave.Enabled = false;
            this.rbtHave.Location = new System.Drawing.Point(111, 146);
            this.rbtHave.Name = "rbtHave";
            this.rbtHave.Size = new System.Drawing.Size(61, 18);
            this.rbtHave.TabIndex = 231;
            this.rbtHave.TabStop = true;
            this.rbtHave.Text = "已设置";
            this.rbtHave.UseVisualStyleBackColor = true;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(22, 146);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 229;
            this.labelControl1.Text = "动态门限状态：";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(12, 372);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(297, 5);
            this.groupBox2.TabIndex = 228;
            this.groupBox2.TabStop = false;
            // 
            // groupBox9
            // 
            this.groupBox9.Location = new System.Drawing.Point(22, 361);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(136, 5);
            this.groupBox9.TabIndex = 227;
            this.groupBox9.TabStop = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Location = new System.Drawing.Point(22, 326);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(136, 5);
            this.groupBox8.TabIndex = 226;
            this.groupBox8.TabStop = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Location = new System.Drawing.Point(22, 292);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(136, 5);
            this.groupBox7.TabIndex = 225;
            this.groupBox7.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(22, 260);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(136, 5);
            this.groupBox6.TabIndex = 224;
            this.groupBox6.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(22, 196);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(136, 5);
            this.groupBox3.TabIndex = 223;
            this.groupBox3.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(22, 228);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(136, 5);
            this.groupBox4.TabIndex = 222;
            this.groupBox4.TabStop = false;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(67, 180);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 14);
            this.label8.TabIndex = 221;
            this.label8.Text = "告警级别";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(202, 180);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 14);
            this.label9.TabIndex = 220;
            this.label9.Text = "门限取值";
            // 
            // label13
            // 
            this.label13.Appearance.BackColor = System.Drawing.Color.FromArgb((int)(((byte)(0))), (int)(((byte)(255))), (int)(((byte)(0))));
            this.label13.Appearance.Options.UseBackColor = true;
            this.label13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label13.Location = new System.Drawing.Point(22, 336);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(93, 22);
            this.label13.TabIndex = 219;
            this.label13.Text = "     正常区域";
            // 
            // label14
            // 
            this.label14.Appearance.BackColor = System.Drawing.Color.FromArgb((int)(((byte)(255))), (int)(((byte)(0))), (int)(((byte)(0))));
            this.label14.Appearance.Options.UseBackColor = true;
            this.label14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label14.Location = new System.Drawing.Point(22, 205);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(93, 22);
            this.label14.TabIndex = 211;
            this.label14.Text = "   严重告警区域";
            // 
            // label16
            // 
            this.label16.Appearance.BackColor = System.Drawing.Color.FromArgb((int)(((byte)(255))), (int)(((byte)(165))), (int)(((byte)(0))));
            this.label16.Appearance.Options.UseBackColor = true;
            this.label16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label16.Location = new System.Drawing.Point(22, 237);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(93, 22);
            this.label16.TabIndex = 218;
            this.label16.Text = "   主要告警区域";
            // 
            // label17
            // 
            this.label17.Appearance.BackColor = System.Drawing.Color.FromArgb((int)(((byte)(51))), (int)(((byte)(102))), (int)(((byte)(255))));
            this.label17.Appearance.Options.UseBackColor = true;
            this.label17.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label17.Location = new System.Drawing.Point(22, 301);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(93, 22);
            this.label17.TabIndex = 215;
            this.label17.Text = "   提示告警区域";
            // 
            // tbValue4
            // 
            this.tbValue4.Location = new System.Drawing.Point(158, 320);
            this.tbValue4.Name = "tbValue4";
            this.tbValue4.Size = new System.Drawing.Size(134, 21);
            this.tbValue4.TabIndex = 4;
            // 
            // tbValue3
            // 
            this.tbValue3.Location = new System.Drawing.Point(158, 285);
            this.tbValue3.Name = "tbValue3";
            this.tbValue3.Size = new System.Drawing.Size(134, 21);
            this.tbValue3.TabIndex = 3;
            // 
            // tbValue2
            // 
            this.tbValue2.Location = new System.Drawing.Point(158, 253);
            this.tbValue2.Name = "tbValue2";
            this.tbValue2.Size = new System.Drawing.Size(134, 21);
            this.tbValue2.TabIndex = 2;
            // 
            // tbValue1
            // 
            this.tbValue1.Location = new System.Drawing.Point(158, 222);
            this.tbValue1.Name = "tbValue1";
            this.tbValue1.Size = new System.Drawing.Size(134, 21);
            this.tbValue1.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.Appearance.BackColor = System.Drawing.Color.FromArgb((int)(((byte)(255))), (int)(((byte)(255))), (int)(((byte)(0))));
            this.label18.Appearance.Options.UseBackColor = true;
            this.label18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label18.Location = new System.Drawing.Point(22, 267);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(93, 22);
            this.label18.TabIndex = 214;
            this.label18.Text = "   次要告警区域";
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new System.Drawing.Point(12, 168);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(297, 6);
            this.groupBox5.TabIndex = 169;
            this.groupBox5.TabStop = false;
            // 
            // btCancle
            // 
            this.btCancle.DialogResult = DialogResult.Cancel;
            this.btCancle.Location = new System.Drawing.Point(227, 385);
            this.btCancle.Name = "btCancle";
            this.btCancle.Size = new System.Drawing.Size(67, 24);
            this.btCancle.TabIndex = 167;
            this.btCancle.Text = "取 消";
            this.btCancle.Click += new System.EventHandler(this.btCancle_Click);
            // 
            // btUpdate
            // 
            this.btUpdate.Location = new System.Drawing.Point(150, 385);
            this.btUpdate.Name = "btUpdate";
            this.btUpdate.Size = new System.Drawing.Size(68, 24);
            this.btUpdate.TabIndex = 166;
            this.btUpdate.Text = "修 改";
            this.btUpdate.Click += new System.EventHandler(this.btUpdate_Click);
            // 
            // tbTrend
            // 
            this.tbTrend.Location = new System.Drawing.Point(111, 110);
            this.tbTrend.Name = "tbTrend";
            this.tbTrend.Properties.ReadOnly = true;
            this.tbTrend.Size = new System.Drawing.Size(176, 21);
            this.tbTrend.TabIndex = 147;
            this.tbTrend.TabStop = false;
            // 
            // tbParamName
            // 
            this.tbParamName.Location = new System.Drawing.Point(111, 78);
            this.tbParamName.Name = "tbParamName";
            this.tbParamName.Properties.ReadOnly = true;
            this.tbParamName.Size = new System.Drawing.Size(176, 21);
            this.tbParamName.TabIndex = 146;
            this.tbParamName.TabStop = false;
            // 
            // tbObj
            // 
            this.tbObj.Location = new System.Drawing.Point(111, 46);
            this.tbObj.Name = "tbObj";
            this.tbObj.Properties.ReadOnly = true;
            this.tbObj.Size = new System.Drawing.Size(176, 21);
            this.tbObj.TabIndex = 145;
            this.tbObj.TabStop = false;
            // 
            // tbSort
            // 
            this.tbSort.Location = new System.Drawing.Point(111, 14);
            this.tbSort.Name = "tbSort";
            this.tbSort.Properties.ReadOnly = true;
            this.tbSort.Size = new System.Drawing.Size(176, 21);
            this.tbSort.TabIndex = 144;
            this.tbSort.TabStop = false;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(22, 49);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 14);
            this.label12.TabIndex = 143;
            this.label12.Text = "采集对象：";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(22, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 14);
            this.label1.TabIndex = 122;
            this.label1.Text = "采集对象类型：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(22, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 14);
            this.label2.TabIndex = 123;
            this.label2.Text = "性能指标名称：";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(22, 113);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 14);
            this.label7.TabIndex = 132;
            this.label7.Text = "告警趋势：";
            // 
            // lkBtnConfig
            // 
            this.lkBtnConfig.AutoSize = true;
            this.lkBtnConfig.Location = new System.Drawing.Point(235, 148);
            this.lkBtnConfig.Name = "lkBtnConfig";
            this.lkBtnConfig.Size = new System.Drawing.Size(31, 14);
            this.lkBtnConfig.TabIndex = 242;
            this.lkBtnConfig.TabStop = true;
            this.lkBtnConfig.Text = "设置";
            this.lkBtnConfig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkBtnConfig_LinkClicked);
            // 
            // Threshold_Update
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(309, 416);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Threshold_Update";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改门限记录";
            this.Load += new System.EventHandler(this.Threshold_Update_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbValue1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTrend.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbParamName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbObj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSort.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #region 按钮事件
        private void btCancle_Click(object sender, System.EventArgs e)
        {
            // Closes without writing anything, so edits in the boxes are discarded.
            this.Close();
        }
        /// <summary>
        /// 初始化控件的值
        /// </summary>
        /// <param name="perfInfo">性能门限信息</param>
        private void Init(PerfThresholdInfo perfInfo)
        {
            // Looks up the resource-type label in the shared dictionary table by Resid. If no row
            // matches, tbSort stays empty.
            DataRow[] drs = ShareData.Instance.DtDicResRelation.Select("noderesid='" + perfInfo.Resid+"'");
            if (drs.Length > 0)
                this.tbSort.Text = drs[0]["nodelabel"].ToString();
            this.tbObj.Text = perfInfo.ObjectName;
            this.tbParamName.Text = perfInfo.ParaChName;
            this.tbTrend.Text = perfInfo.TendUpName;
            // A stored "null" in any letter case, e.g. "NULL", is shown as an empty box, so Check
            // treats that level as not filled.
            this.tbValue1.Text = (perfInfo.Value1.ToLower().Equals("null") ? "" : perfInfo.Value1);
            this.tbValue2.Text = (perfInfo.Value2.ToLower().Equals("null") ? "" : perfInfo.Value2);
            this.tbValue3.Text = (perfInfo.Value3.ToLower().Equals("null") ? "" : perfInfo.Value3);
            this.tbValue4.Text = (perfInfo.Value4.ToLower().Equals("null") ? "" : perfInfo.Value4);
        }
        /// <summary>
        /// 检查输入的合法性
        /// </summary>
        /// <returns>检查结果</returns>
        private bool Check()
        {
            // The tests run in order and the first failure returns. Here all four boxes being
            // blank is rejected.
            if ((this.tbValue1.Text == "") && (this.tbValue2.Text == "") && (this.tbValue3.Text == "") && (this.tbValue4.Text == ""))
            {
                ObvarelMessageBox.Show("请输入性能门限值！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            else if (!commonClass.check(this.tbValue1.Text, this.tbValue2.Text, this.tbValue3.Text, this.tbValue4.Text))
            {
                ObvarelMessageBox.Show("性能门限值应为数字格式！请检查输入值是否为数字，或检查选择的输入法模式是否为半角模式。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            else if ((this.tbValue1.Text == "0") && (this.tbValue2.Text == "0") && (this.tbValue3.Text == "0") && (this.tbValue4.Text == "0"))
            {
                // Rejects only the case where all four texts are exactly "0". Inputs such as
                // "0.0", or "0" mixed with blanks, pass this test.
                ObvarelMessageBox.Show("“0”门限值无效！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            else
            {
                // The trend text picks which ordering rule applies. Its result is compared by its
                // lowercase string form against "false". Any other trend text skips both ordering
                // checks, and this method shows no message of its own for them.
                if (this.tbTrend.Text == "值越大告警越严重")
                {
                    if (commonClass.Alarm_Large(this.tbValue1.Text, this.tbValue2.Text, this.tbValue3.Text, this.tbValue4.Text).ToString().ToLower() == "false")
                        return false;
                }
                if (this.tbTrend.Text == "值越小告警越严重")
                {
                    if (commonClass.Alarm_Small(this.tbValue1.Text, this.tbValue2.Text, this.tbValue3.Text, this.tbValue4.Text).ToString().ToLower() == "false")
                        return false;
                }

                // The four texts go in level order, value1 first, so checkAlarmValue can judge
                // whether the filled values are consecutive.
                ArrayList Alarm = new ArrayList();
                Alarm.Add(this.tbValue1.Text);
                Alarm.Add(this.tbValue2.Text);
                Alarm.Add(this.tbValue3.Text);
                Alarm.Add(this.tbValue4.Text);
                if (!commonClass.checkAlarmValue(Alarm))
                {
                    ObvarelMessageBox.Show("门限值必须连续填写！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                else
                    return true;
            }
        }
        private void btUpdate_Click(object sender, System.EventArgs e)
        {
            if (!Check())
                return;
            // A blank box is written as an empty string rather than SQL NULL. Each value ends up
            // equal to its box text.
            string value1 = "";
            string value2 = "";
            string value3 = "";
            string value4 = "";
            if (this.tbValue1.Text != "")
                value1 = this.tbValue1.Text;
            if (this.tbValue2.Text != "")
                value2 = this.tbValue2.Text;
            if (this.tbValue3.Text != "")
                value3 = this.tbValue3.Text;
            if (this.tbValue4.Text != "")
                value4 = this.tbValue4.Text;
            // Every value and key is passed through SqlText before being formatted into the
            // statement. The row is matched on ObjectID together with ParaEnName.
            string sql = string.Format("update perf_conf_threshold set value1 ='{0}', value2='{1}', value3 = '{2}', value4 = '{3}' where obj_id = '{4}' and para_name = '{5}'", SqlText(value1), SqlText(value2), SqlText(value3), SqlText(value4), SqlText(perfInfo.ObjectID), SqlText(perfInfo.ParaEnName));
            // Success means at least one row was affected. If no row matches the key, the failure
            // branch runs.
            if (oraAgent.ExeNonQuery(sql) > 0)
            {
                ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "4", "对象性能门限管理", "修改" + IdHelp.IdToDescription(perfInfo.ObjectID) + "的性能门限值", "1");
                // perfInfo is updated only after the database write succeeds and before the event
                // fires, so subscribers receive the new values.
                perfInfo.Value1 = value1;
                perfInfo.Value2 = value2;
                perfInfo.Value3 = value3;
                perfInfo.Value4 = value4;
                if (updateOnClick != null)
                    updateOnClick(perfInfo);
                ClsShowSuggestMessage.ShowModifyMessage(strModelName, "", true);
                this.Close();
            }
            else
            {
                // On failure the log uses a generic description with status "0", and the dialog
                // stays open for another attempt.
                ClsShowSuggestMessage.ShowModifyMessage(strModelName, "", false);
                ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, "4", "对象性能门限管理", "修改对象的性能门限值", "0");
            }
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the text stays inside a SQL string literal, e.g. a'b
            // becomes a''b. Null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        private void Threshold_Update_Load(object sender, System.EventArgs e)
        {
            //窗口图标
            ObvarelCommonSupport.ClsCommonFun.InitIcon(this);
            // Without a record there is nothing to query, and both radio buttons stay unchecked.
            if (perfInfo == null) return;
            // Only whether any row exists matters; the returned columns are not read.
            string str = "select * from perf_conf_active_threshold where obj_id ='" + SqlText(perfInfo.ObjectID) + "' AND para_name = '" + SqlText(perfInfo.ParaEnName)+"'";
            DataTable dt = oraAgent.ExeQuery(str);
            if (dt.Rows.Count > 0)
            {
                rbtHave.Checked = true;
            }          
            else
            {
                rbtNo.Checked = true;
            }           
        }

        private void chkStatus_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void lkBtnConfig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same dictionary lookup as Init, here used to give the active-threshold form its
            // resource name.
            DataRow[] drs = ShareData.Instance.DtDicResRelation.Select("noderesid='" + perfInfo.Resid + "'");

            ThresholdMng frmAlarmThresholdMng = new TelvaTor.ActiveThreshold.ThresholdMng();
            ActivePerfThreshold perfThreshold = new ActivePerfThreshold();
            perfThreshold.ResID = perfInfo.Resid;
            if (drs.Length > 0)
                perfThreshold.ResName = drs[0]["nodelabel"].ToString();
            perfThreshold.ObjID = perfInfo.ObjectID;
            perfThreshold.ParaEnName = perfInfo.ParaEnName;
            perfThreshold.ParaChName = perfInfo.ParaChName;
            // Defaults to update mode and switches to insert mode 'I' when Load found no active
            // threshold row.
            perfThreshold.IsInsertOrUpdate = 'U';
            if (rbtNo.Checked)
            {
                perfThreshold.IsInsertOrUpdate = 'I';
            }
            frmAlarmThresholdMng.ActivePerfThreshold = perfThreshold;
            frmAlarmThresholdMng.frmThreshod = frmThreshod;
            // The busy message is set before the form is shown and cleared with an empty string
            // afterwards.
            ThresholdMng.waitBusy("正在加载数据，请稍候......");
            frmAlarmThresholdMng.Show();
            ThresholdMng.waitBusy("");
        }
    }
}
