/*
 * Static wrappers around DevExpress XtraMessageBox that show a modal box with a fixed Chinese
 * caption and a matching icon for info, warning, error and yes/no confirmation.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace DxHelper
{
    public static class MsgBoxHelper
    {
        public static void ShowInfo(string msg)
        {
            XtraMessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowWarning(string msg)
        {
            XtraMessageBox.Show(msg, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowError(string msg)
        {
            XtraMessageBox.Show(msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns true only when the user picks Yes.
        /// </summary>
        public static bool ShowConfirm(string msg)
        {
            var result = XtraMessageBox.Show(msg, "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return result == DialogResult.Yes;
        }
    }
}
