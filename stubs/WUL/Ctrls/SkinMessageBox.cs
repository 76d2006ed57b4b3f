// Stand-in for WUL.Ctrls.SkinMessageBox: a modal message box, shown as a standard WinForms MessageBox.
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public static class SkinMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (owner == null)
            {
                return MessageBox.Show(text, caption, buttons, icon);
            }
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult ShowError(IWin32Window owner, string text)
        {
            return Show(owner, text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
