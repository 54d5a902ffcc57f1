// The plug-in's day settings dialog (perf_conf_acitve_date_config), written from its callers.
using System;
using System.Data;
using System.Windows.Forms;
using MetarCommonSupport;

namespace TelvaTor.ActiveThreshold
{
    /// <summary>
    /// 日期设置：the days kept in perf_conf_acitve_date_config (vmonth = month number, vday = the date). A day in the list
    /// is analysed as a working day by ActiveThresholdFrm (工作日分析图); any other day as a holiday.
    /// </summary>
    public class frmDataConfig : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// One agent per form serves the list query, the insert and the delete.
        /// </summary>
        private IDBAgent oraAgent = ClsDBAccess.CreateDBAgent();
        /// <summary>
        /// Module name passed to every ClsShowSuggestMessage prompt.
        /// </summary>
        private string strModelName = "日期设置";

        public frmDataConfig()
        {
            InitializeComponent();
        }

        private void frmDataConfig_Load(object sender, EventArgs e)
        {
            ClsCommonFun.InitIcon(this);
            LoadDays();
        }

        /// <summary>
        /// Rebuilds the list in date order from every row with a non-null vday, each formatted
        /// yyyy-MM-dd so that entries match the strings sbtnAdd_Click builds.
        /// </summary>
        private void LoadDays()
        {
            lstDays.Items.Clear();
            DataTable dt = oraAgent.ExeQuery("select vday from perf_conf_acitve_date_config where vday is not null order by vday");
            foreach (DataRow dr in dt.Rows)
                lstDays.Items.Add(Convert.ToDateTime(dr["vday"]).ToString("yyyy-MM-dd"));
        }

        private void sbtnAdd_Click(object sender, EventArgs e)
        {
            // .Date drops the time part; MaxSelectionCount = 1 limits the calendar to a single
            // day.
            DateTime day = monthCalendar1.SelectionStart.Date;
            string strDay = day.ToString("yyyy-MM-dd");
            // The duplicate check uses the list text, not the table, so it depends on LoadDays and
            // this method using the same format.
            if (lstDays.Items.Contains(strDay))
            {
                MetarMessageBox.Show(strDay + " 已在列表中！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // vmonth is the month number without padding (March gives "3"); vday is bound as the
            // same string the list shows. Success means at least one row was affected.
            bool ok = oraAgent.ExeNonQuery("insert into perf_conf_acitve_date_config (vmonth, vday) values (:vmonth, :vday)",
                new string[] { "vmonth", "vday" }, new string[] { day.Month.ToString(), strDay }) > 0;
            ClsShowSuggestMessage.ShowAddMessage(strModelName, strDay, ok);
            // Reloads from the table and then selects the new day; the match works because both
            // strings use one format.
            LoadDays();
            lstDays.SelectedItem = strDay;
        }

        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (lstDays.SelectedItem == null)
            {
                MetarMessageBox.Show("请先选择日期！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string strDay = lstDays.SelectedItem.ToString();
            // If the user declines the confirmation, nothing is deleted.
            if (!ClsShowSuggestMessage.ShowIsDeleteMessage(strModelName, strDay)) return;
            // Deletes every row whose vday equals the selected string, duplicates included.
            bool ok = oraAgent.ExeNonQuery("delete from perf_conf_acitve_date_config where vday = :vday",
                new string[] { "vday" }, new string[] { strDay }) > 0;
            ClsShowSuggestMessage.ShowDeleteMessage(strModelName, strDay, ok);
            // Reloads whether or not the delete succeeded, so the list always matches the table.
            LoadDays();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MonthCalendar monthCalendar1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.ListBox lstDays;
        private DevExpress.XtraEditors.SimpleButton sbtnAdd;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;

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
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lstDays = new System.Windows.Forms.ListBox();
            this.sbtnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new System.Drawing.Point(12, 30);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "选择日期后点击“添加”，列表中的日期按工作日分析：";
            // 
            // lstDays
            // 
            this.lstDays.Location = new System.Drawing.Point(260, 30);
            this.lstDays.Name = "lstDays";
            this.lstDays.Size = new System.Drawing.Size(140, 160);
            this.lstDays.TabIndex = 1;
            // 
            // sbtnAdd
            // 
            this.sbtnAdd.Location = new System.Drawing.Point(12, 205);
            this.sbtnAdd.Name = "sbtnAdd";
            this.sbtnAdd.Size = new System.Drawing.Size(75, 23);
            this.sbtnAdd.TabIndex = 2;
            this.sbtnAdd.Text = "添加";
            this.sbtnAdd.Click += new System.EventHandler(this.sbtnAdd_Click);
            // 
            // sbtnDelete
            // 
            this.sbtnDelete.Location = new System.Drawing.Point(260, 205);
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Size = new System.Drawing.Size(75, 23);
            this.sbtnDelete.TabIndex = 3;
            this.sbtnDelete.Text = "删除";
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // sbtnClose
            // 
            this.sbtnClose.Location = new System.Drawing.Point(341, 205);
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Size = new System.Drawing.Size(60, 23);
            this.sbtnClose.TabIndex = 4;
            this.sbtnClose.Text = "关闭";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // frmDataConfig
            // 
            this.CancelButton = this.sbtnClose;
            this.ClientSize = new System.Drawing.Size(414, 240);
            this.Controls.Add(this.monthCalendar1);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lstDays);
            this.Controls.Add(this.sbtnAdd);
            this.Controls.Add(this.sbtnDelete);
            this.Controls.Add(this.sbtnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "日期设置";
            this.Load += new System.EventHandler(this.frmDataConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
