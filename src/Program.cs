/*
 * Starts the Windows Forms application in one of two modes. Given a command-line argument, it runs
 * a progress dialog whose controller gets that path; otherwise it runs the main form with its own
 * controller.
 */
using System;
using System.Windows.Forms;
using RFE.Controller;
using RFE.View;

namespace RFE
{
    static class Program
    {
        /// <summary>
        /// Assigned before Application.Run, so form handlers such as MainFrame's Load can already
        /// use it.
        /// </summary>
        public static GuiController Controller;

        [STAThread]
        static void Main(String[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0)
            {
                ProgressDialog dialog = new ProgressDialog();
                Controller = new GuiController(dialog, args[0]);
                Application.Run(dialog);
            }
            else
            {
                MainFrame mainFrame = new MainFrame();
                Controller = new GuiController(mainFrame);
                Application.Run(mainFrame);
            }
        }
    }
}
