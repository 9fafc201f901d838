/*
 * Runs the main control form on an STA thread with visual styles, returning when that form closes.
 */
using System;
using System.Windows.Forms;

namespace Mbox2Pst
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMainControl());
        }
    }
}
