// End-to-end measurement window (FunIndex 16, shown modally); nothing more of it is known.
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TelvaTor.E2EMeasureAnalysis
{
    /// <summary>
    /// 端到端测量分析
    /// </summary>
    public class FrmE2EMeasure : XtraForm
    {
        /// <summary>
        /// Built entirely in code: a fixed client size with one close button anchored bottom-right,
        /// which keeps its corner when the form is resized.
        /// </summary>
        public FrmE2EMeasure()
        {
            ClientSize = new System.Drawing.Size(390, 265);
            SimpleButton btnClose = new SimpleButton();
            btnClose.Name = "btnClose";
            btnClose.Text = "关闭";
            // The button's DialogResult closes a modal form with Cancel without a click handler;
            // CancelButton makes Esc do the same.
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.SetBounds(300, 228, 75, 25);
            Controls.Add(btnClose);
            CancelButton = btnClose;
            Name = "FrmE2EMeasure";
            Text = "端到端测量分析";
            // Centred over the owner when shown modally.
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
