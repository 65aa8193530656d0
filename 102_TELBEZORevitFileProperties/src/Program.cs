/*
 * Checks that the first command-line argument names an existing file with one of four accepted
 * extensions, then opens the main form for it. Each failed check shows an error dialog and
 * returns. Any exception raised during setup or while the form runs is caught and reported the
 * same way. The form receives both the path and its upper-cased extension.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace TELBEZO.Revit.FileProperties
{
    static class Program
    {
        /// <summary>
        /// The values are passed as an int to SetProcessDpiAwareness.
        /// </summary>
        private enum DpiAwareness
        {
            None = 0,
            SystemAware = 1,
            PerMonitorAware = 2
        }

        [DllImport("Shcore.dll", EntryPoint = "SetProcessDpiAwareness")]
        static extern int SetProcessDpiAwareness(int PROCESS_DPI_AWARENESS);

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                if (args.Length == 0)
                {
                    MessageBox.Show("Could not find any Revit files as input arguments", (string)Common.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Only the first argument is used, and any further ones are ignored.
                string path = args[0];
                // Upper-casing makes the check case-insensitive, so "model.rvt" yields ".RVT" and
                // passes.
                string extension = Path.GetExtension(path).ToUpperInvariant();
                if (extension != ".RVT" && extension != ".RFA" && extension != ".RTE" && extension != ".EXT")
                {
                    MessageBox.Show(string.Format("Unsupported file extension: {0}", (object)path), (string)Common.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (!File.Exists(path))
                {
                    MessageBox.Show(string.Format("File does not exist: {0}", (object)path), (string)Common.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Called before the form is created, so the setting applies to its window.
                SetProcessDpiAwareness((int)DpiAwareness.PerMonitorAware);
                Application.Run(new frmMain(path, extension));
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Error: {0}", ex.Message), (string)Common.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
