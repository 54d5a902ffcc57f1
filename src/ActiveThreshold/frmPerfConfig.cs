// The plug-in's dialog for one indicator's dynamic-threshold tolerance (perf_conf_active_threshold), written from its callers.
using System;
using System.Data;
using System.Windows.Forms;
using MetarCommonSupport;
using DevExpress.XtraEditors;

namespace TelvaTor.ActiveThreshold
{
    /// <summary>
    /// 性能阈值告警编辑添加界面：the tolerance mode (FMODE 0 相对/百分比, 1 绝对) and the eight HIGH_/LOW_ values of the row
    /// resid + OBJ_ID (upper case) + para_name taken from perf when the form loads; inserts the row when there is none.
    /// </summary>
    public class frmPerfConfig : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The object and indicator to edit; set (or filled) by the caller before the form is shown.
        /// </summary>
        public PerfThresholdInfo perf = new PerfThresholdInfo();

        /// <summary>
        /// Base column names, upper limits from severe to info, then lower limits from info to
        /// severe. Index i pairs with Edits[i], and the mode suffix is appended on every read and
        /// write.
        /// </summary>
        private static readonly string[] Columns = { "HIGH_SEVERITY", "HIGH_PRIMARY", "HIGH_MINOR", "HIGH_INFO", "LOW_INFO", "LOW_MINOR", "LOW_PRIMARY", "LOW_SEVERITY" };
        private IDBAgent oraAgent = ClsDBAccess.CreateDBAgent();
        private string strModelName = "性能门限";
        /// <summary>
        /// Set in Load; null means Confirm inserts, otherwise it updates.
        /// </summary>
        private DataRow row = null; // 已保存的容忍值，没有时为 null

        public frmPerfConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The spin edits in the order of Columns.
        /// </summary>
        private SpinEdit[] Edits
        {
            // A new array on each call, in Columns order; reordering it would store values in the
            // wrong columns.
            get { return new SpinEdit[] { UpTopEdit, UpMainEdit, UpSubMainEdit, UpTipEdit, DownTipEdit, DownSubMainEdit, DownMainEdit, DownTopEdit }; }
        }

        private string[] KeyNames
        {
            get { return new string[] { "resid", "obj_id", "para_name" }; }
        }

        private string[] KeyValues
        {
            // Upper-casing obj_id makes the lookup and the save use the same key, so "r1" is
            // stored and found as "R1".
            get { return new string[] { perf.Resid, perf.ObjectID.ToUpper(), perf.ParaEnName }; }
        }

        private void frmPerfConfig_Load(object sender, EventArgs e)
        {
            ClsCommonFun.InitIcon(this);
            txtObject.Text = perf.ObjectName;
            txtPara.Text = perf.ParaChName;
            // Only the first matching row is used.
            DataTable dt = oraAgent.ExeQuery("select * from perf_conf_active_threshold where resid = :resid and obj_id = :obj_id and para_name = :para_name", KeyNames, KeyValues);
            row = dt.Rows.Count > 0 ? dt.Rows[0] : null;
            // FMODE "1" selects 绝对 (radioButton1); a missing row or any other value selects 相对.
            // The buttons share one group box, so they exclude each other.
            radioButton1.Checked = row != null && row["FMODE"].ToString() == "1";
            radioButton2.Checked = !radioButton1.Checked;
            ShowValues();
        }

        /// <summary>
        /// Each mode shows its own stored columns: _PER for 相对容忍值, no suffix for 绝对容忍值.
        /// </summary>
        private void ShowValues()
        {
            // Relative mode reads HIGH_SEVERITY_PER and so on, absolute mode reads HIGH_SEVERITY;
            // with no saved row, every edit is blank.
            string suffix = radioButton2.Checked ? "_PER" : "";
            for (int i = 0; i < Columns.Length; i++)
                Edits[i].Text = row == null ? "" : row[Columns[i] + suffix].ToString();
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Switching mode fires the event on both buttons; only the newly checked one reloads,
            // once. Edits not yet saved are replaced by the stored values.
            if (((RadioButton)sender).Checked) ShowValues();
        }

        private void sbtnConfirm_Click(object sender, EventArgs e)
        {
            string suffix = radioButton2.Checked ? "_PER" : "";
            // Twelve binds: the three keys, fmode, then v0..v7 for the eight values.
            string[] names = new string[12];
            string[] values = new string[12];
            KeyNames.CopyTo(names, 0);
            KeyValues.CopyTo(values, 0);
            names[3] = "fmode";
            // "0" for relative and "1" for absolute, the same codes Load reads.
            values[3] = radioButton2.Checked ? "0" : "1";
            string cols = "", binds = "", sets = "";
            for (int i = 0; i < Columns.Length; i++)
            {
                names[4 + i] = "v" + i;
                values[4 + i] = Edits[i].Value.ToString();
                cols += "," + Columns[i] + suffix;
                binds += ",:v" + i;
                // For i = 0 in relative mode this adds ",HIGH_SEVERITY_PER", ",:v0" and
                // ",HIGH_SEVERITY_PER = :v0"; the leading commas follow FMODE in the SQL.
                sets += "," + Columns[i] + suffix + " = :v" + i;
            }
            // Both statements write only the current mode's eight columns; an update changes FMODE
            // and those columns and leaves the other mode's stored values as they were.
            string sql = row == null
                ? "insert into perf_conf_active_threshold (resid,obj_id,para_name,FMODE" + cols + ") values (:resid,:obj_id,:para_name,:fmode" + binds + ")"
                : "update perf_conf_active_threshold set FMODE = :fmode" + sets + " where resid = :resid and obj_id = :obj_id and para_name = :para_name";
            bool ok = oraAgent.ExeNonQuery(sql, names, values) > 0;
            // The log type is "2" for an add and "4" for a change; the result is logged as "1" or
            // "0".
            ClsCommonFun.AddOperationLog(ClsCommonVar.GlobalCurrentUser, row == null ? "2" : "4", "对象性能门限管理", (row == null ? "增加" : "修改") + perf.ObjectName + "的性能门限值", ok ? "1" : "0");
            if (row == null)
                ClsShowSuggestMessage.ShowAddMessage(strModelName, perf.ParaChName, ok);
            else
                ClsShowSuggestMessage.ShowModifyMessage(strModelName, perf.ParaChName, ok);
            // Closes with OK only on success; after a failure the dialog stays open so the user
            // can try again.
            if (ok)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Closes without saving; a modal caller receives Cancel.
        /// </summary>
        private void sbtnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtObject;
        private DevExpress.XtraEditors.TextEdit txtPara;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.SpinEdit UpTopEdit;
        private DevExpress.XtraEditors.SpinEdit UpMainEdit;
        private DevExpress.XtraEditors.SpinEdit UpSubMainEdit;
        private DevExpress.XtraEditors.SpinEdit UpTipEdit;
        private DevExpress.XtraEditors.SpinEdit DownTopEdit;
        private DevExpress.XtraEditors.SpinEdit DownMainEdit;
        private DevExpress.XtraEditors.SpinEdit DownSubMainEdit;
        private DevExpress.XtraEditors.SpinEdit DownTipEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnConfirm;
        private DevExpress.XtraEditors.SimpleButton sbtnCancle;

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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtObject = new DevExpress.XtraEditors.TextEdit();
            this.txtPara = new DevExpress.XtraEditors.TextEdit();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.UpTopEdit = new DevExpress.XtraEditors.SpinEdit();
            this.UpMainEdit = new DevExpress.XtraEditors.SpinEdit();
            this.UpSubMainEdit = new DevExpress.XtraEditors.SpinEdit();
            this.UpTipEdit = new DevExpress.XtraEditors.SpinEdit();
            this.DownTopEdit = new DevExpress.XtraEditors.SpinEdit();
            this.DownMainEdit = new DevExpress.XtraEditors.SpinEdit();
            this.DownSubMainEdit = new DevExpress.XtraEditors.SpinEdit();
            this.DownTipEdit = new DevExpress.XtraEditors.SpinEdit();
            this.sbtnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(15, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "对象名称:";
            // 
            // txtObject
            // 
            this.txtObject.Location = new System.Drawing.Point(90, 12);
            this.txtObject.Name = "txtObject";
            this.txtObject.Properties.ReadOnly = true;
            this.txtObject.Size = new System.Drawing.Size(300, 21);
            this.txtObject.TabIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(15, 42);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "性能指标:";
            // 
            // txtPara
            // 
            this.txtPara.Location = new System.Drawing.Point(90, 39);
            this.txtPara.Name = "txtPara";
            this.txtPara.Properties.ReadOnly = true;
            this.txtPara.Size = new System.Drawing.Size(300, 21);
            this.txtPara.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButton2);
            this.groupBox4.Controls.Add(this.radioButton1);
            this.groupBox4.Location = new System.Drawing.Point(12, 68);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(380, 46);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "容忍值方式";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(20, 20);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Text = "相对容忍值(%)";
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(200, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Text = "绝对容忍值";
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // groupBox1, groupBox2: 严重、主要、次要、提示
            // 
            this.groupBox1.Location = new System.Drawing.Point(12, 120);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(185, 140);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "上限容忍值";
            this.groupBox2.Location = new System.Drawing.Point(207, 120);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(185, 140);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "下限容忍值";
            string[] levels = { "严重:", "主要:", "次要:", "提示:" };
            SpinEdit[] ups = { this.UpTopEdit, this.UpMainEdit, this.UpSubMainEdit, this.UpTipEdit };
            SpinEdit[] downs = { this.DownTopEdit, this.DownMainEdit, this.DownSubMainEdit, this.DownTipEdit };
            for (int i = 0; i < levels.Length; i++)
            {
                AddLevel(this.groupBox1, levels[i], ups[i], i);
                AddLevel(this.groupBox2, levels[i], downs[i], i);
            }
            this.UpTopEdit.Name = "UpTopEdit";
            this.UpMainEdit.Name = "UpMainEdit";
            this.UpSubMainEdit.Name = "UpSubMainEdit";
            this.UpTipEdit.Name = "UpTipEdit";
            this.DownTopEdit.Name = "DownTopEdit";
            this.DownMainEdit.Name = "DownMainEdit";
            this.DownSubMainEdit.Name = "DownSubMainEdit";
            this.DownTipEdit.Name = "DownTipEdit";
            // 
            // sbtnConfirm
            // 
            this.sbtnConfirm.Location = new System.Drawing.Point(226, 272);
            this.sbtnConfirm.Name = "sbtnConfirm";
            this.sbtnConfirm.Size = new System.Drawing.Size(75, 23);
            this.sbtnConfirm.TabIndex = 5;
            this.sbtnConfirm.Text = "确定";
            this.sbtnConfirm.Click += new System.EventHandler(this.sbtnConfirm_Click);
            // 
            // sbtnCancle
            // 
            this.sbtnCancle.Location = new System.Drawing.Point(317, 272);
            this.sbtnCancle.Name = "sbtnCancle";
            this.sbtnCancle.Size = new System.Drawing.Size(75, 23);
            this.sbtnCancle.TabIndex = 6;
            this.sbtnCancle.Text = "取消";
            this.sbtnCancle.Click += new System.EventHandler(this.sbtnCancle_Click);
            // 
            // frmPerfConfig
            // 
            this.AcceptButton = this.sbtnConfirm;
            this.CancelButton = this.sbtnCancle;
            this.ClientSize = new System.Drawing.Size(404, 307);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtObject);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.txtPara);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.sbtnConfirm);
            this.Controls.Add(this.sbtnCancle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPerfConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "动态门限容忍值设置";
            this.Load += new System.EventHandler(this.frmPerfConfig_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One level row of a group: caption on the left, spin edit on the right.
        /// </summary>
        private static void AddLevel(GroupBox group, string caption, SpinEdit edit, int index)
        {
            // Rows are 28 px apart, and each label sits 3 px below its edit so the text lines up:
            // index 2 gives label y 83 and edit y 80. TabIndex = index tabs from top to bottom
            // within each group.
            LabelControl label = new LabelControl();
            label.Location = new System.Drawing.Point(15, 27 + index * 28);
            label.Text = caption;
            edit.Location = new System.Drawing.Point(60, 24 + index * 28);
            edit.Size = new System.Drawing.Size(105, 21);
            edit.TabIndex = index;
            group.Controls.Add(label);
            group.Controls.Add(edit);
        }
        #endregion
    }
}
