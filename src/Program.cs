/*
 * Starts the editor: turns on visual styles, creates the shared motion-capture manager in Global
 * before any form needs it, then runs MainForm's message loop on this STA thread.
 */
using System;
using System.Windows.Forms;

namespace FrameEditorTool
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Global.moCapManager = new MoCapManager();

            Application.Run(new MainForm());
        }
    }
}
