using System;
using System.Windows.Forms;
using SonarThemeEditor.Forms;

namespace SonarThemeEditor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // These two calls must come before any form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Command-line arguments go to the main form unchanged.
            Application.Run(new SkinEditorForm(args));
        }
    }
}
