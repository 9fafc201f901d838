using System.Drawing;
using System.Windows.Forms;

namespace Mbox2Pst
{
    /// <summary>
    /// A message box kept above the other windows. It may be shown from the worker thread, so it
    /// gets a top-most owner of its own instead of the main form.
    /// </summary>
    public static class TopMostMessageBox
    {
        public static DialogResult Show(string text, string title)
        {
            using (Form owner = new Form())
            {
                owner.TopMost = true;
                owner.ShowInTaskbar = false;
                owner.FormBorderStyle = FormBorderStyle.None;
                owner.StartPosition = FormStartPosition.CenterScreen;
                owner.Size = new Size(1, 1);
                owner.Show();
                return MessageBox.Show(owner, text, title);
            }
        }
    }
}
