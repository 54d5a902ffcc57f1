/*
 * Wraps MetarMessageBox with one fixed caption. The error, warning and information variants each
 * show a single OK button and differ only in icon.
 */
namespace NetFlowWhite.NetFlowWhite
{
    class ClsShowMessage
    {
        public static void ShowErrorMsg(string msg)
        {
            MetarCommonSupport.MetarMessageBox.Show(msg, "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        public static void ShowFailureMsg(string msg)
        {
            MetarCommonSupport.MetarMessageBox.Show(msg, "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        public static void ShowSuccessMsg(string msg)
        {
            MetarCommonSupport.MetarMessageBox.Show(msg, "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns true only when OK is clicked; Cancel or closing the box gives false.
        /// </summary>
        public static bool ShowQuestionMsg(string msg)
        {
            if (MetarCommonSupport.MetarMessageBox.Show(msg, "提示信息", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            return false;
        }
        
    }
}
