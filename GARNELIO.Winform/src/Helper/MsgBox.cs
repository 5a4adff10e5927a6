/*
 * Wraps MessageBox with a fixed caption and icon for a notice, a warning and a delete question.
 */
using System.Windows.Forms;

namespace GARNELIO.Winform.Helper
{
    /// <summary>
    /// 提示框
    /// </summary>
    public static class MsgBox
    {
        public static void Information(string text)
        {
            MessageBox.Show(text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Warning(string text)
        {
            MessageBox.Show(text, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Asks before deleting: Yes or No.
        /// </summary>
        public static DialogResult Delete(string text)
        {
            // The second button, No, is the default, so pressing Enter does not confirm the
            // delete.
            return MessageBox.Show(text, "删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }
    }
}
