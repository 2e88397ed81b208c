using System.Windows.Forms;

namespace GARDENIA.UI
{
    /// <summary>
    /// The program's message box, shown modal over owner (which may be null).
    /// </summary>
    public static class gtMessageBox
    {
        public static DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
