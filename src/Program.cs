using System;
using System.Windows.Forms;

namespace PlanetsAndOrbs
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Must run before any window is created. STAThread is required for the colour and file
            // dialogs, and Run blocks until the form closes.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
