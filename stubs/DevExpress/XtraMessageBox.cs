// DevExpress XtraMessageBox 的替代实现（stand-in）：转交给 System.Windows.Forms.MessageBox。
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // This stub shows the plain WinForms box, unlike DevExpress, which draws its own
            // skinned dialog.
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
