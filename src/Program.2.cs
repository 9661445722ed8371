/*
 * Starts the Windows Forms application with visual styles enabled and runs MainForm on a
 * single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace FrameEditorTool
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
