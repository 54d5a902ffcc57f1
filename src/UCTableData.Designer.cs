namespace TelvaTor
{
    public partial class UCTableData : System.Windows.Forms.UserControl
    {
        private System.Drawing.Graphics g;//绘图对象，计算文字长度
        private ObvarelCommonSupport.CellNoteManager cellManager;//提示管理器

        protected override void Dispose(bool disposing)
        {
            g.Dispose();
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器相关代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。 
        /// </summary> 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTableData));
            this.labTitle = new DevExpress.XtraEditors.LabelControl();
            this.C1PerfData = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.C1PerfData)).BeginInit();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labTitle.Location = new System.Drawing.Point(0, 0);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(0, 14);
            this.labTitle.TabIndex = 0;
            // 
            // C1PerfData
            // 
            this.C1PerfData.AllowEditing = false;
            this.C1PerfData.ColumnInfo = "10,1,0,0,0,85,Columns:";
            this.C1PerfData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.C1PerfData.Location = new System.Drawing.Point(0, 14);
            this.C1PerfData.Name = "C1PerfData";
            this.C1PerfData.Rows.DefaultSize = 17;
            this.C1PerfData.Size = new System.Drawing.Size(656, 498);
            this.C1PerfData.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("C1PerfData.Styles"));
            this.toolTipController.SetSuperTip(this.C1PerfData, null);
            this.C1PerfData.TabIndex = 1;
            // 
            // UCTableData
            // 
            this.Controls.Add(this.C1PerfData);
            this.Controls.Add(this.labTitle);
            this.Name = "UCTableData";
            this.Size = new System.Drawing.Size(656, 512);
            this.toolTipController.SetSuperTip(this, null);
            ((System.ComponentModel.ISupportInitialize)(this.C1PerfData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labTitle;
        private C1.Win.C1FlexGrid.C1FlexGrid C1PerfData;
        private System.ComponentModel.IContainer components;
        private DevExpress.Utils.ToolTipController toolTipController;
    }
}
