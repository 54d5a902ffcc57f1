// The plug-in's busy windows (FrmProgress for ActiveThresholdFrm, WaitBusy for WaitForm), written from their callers.
namespace TelvaTor.ActiveThreshold
{
    /// <summary>
    /// 进度提示窗口：a small modeless window with the message (Title) and a running bar.
    /// </summary>
    public class FrmProgress : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The label showing the message that Title reads and writes.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private System.Windows.Forms.ProgressBar progressBar1;

        public FrmProgress()
        {
            InitializeComponent();
        }

        public string Title
        {
            get { return lblTitle.Text; }
            // Refresh repaints the label at once, so a new message appears even while the UI
            // thread is busy and not handling paint messages.
            set { lblTitle.Text = value; lblTitle.Refresh(); }
        }

        /// <summary>
        /// A fixed 320x64 tool window with no control box, kept on top and centred; the Marquee bar
        /// animates without needing a value.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.progressBar1.Location = new System.Drawing.Point(12, 36);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(296, 16);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.ClientSize = new System.Drawing.Size(320, 64);
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请稍候";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// 忙碌提示窗口 (WaitForm).
    /// </summary>
    public class WaitBusy : FrmProgress
    {
        public WaitBusy()
        {
            // The only difference from FrmProgress is this fixed message, set when the window is
            // created.
            Title = "正在处理，请稍候......";
        }
    }
}
