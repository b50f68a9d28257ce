// Stand-in for the host (not the real host): the host's message box, a Windows Forms message box.
using System.Windows.Forms;

namespace Sellezo.MelvaRio.Gui.Utils
{
    public static class MelvaRioMessageBox
    {
        public static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, Application.ProductName, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
