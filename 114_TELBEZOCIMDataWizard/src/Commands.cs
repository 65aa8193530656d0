using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// AutoCAD creates one instance of this class to call Initialize and Terminate, and the command
    /// methods are instance methods that only forward to the static DoCommand.
    /// </summary>
    public class Commands : IExtensionApplication
    {
        // This is the main command for the Data Wizard.
        [CommandMethod("DATAWIZARD", CommandFlags.Modal)]
        public void DATAWIZARD()
        {
            DoCommand(AddinCommand.MainCommand);
        }

        // This creates a new legend table from a table style in the template.
        [CommandMethod("LEGENDTEMPLATE", CommandFlags.Modal)]
        public void LEGENDTEMPLATE()
        {
            DoCommand(AddinCommand.FromTemplate);
        }

        // This update a legend table or reimports the data from the MPW.
        [CommandMethod("LEGENDUPDATE", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void LEGENDUPDATE()
        {
            DoCommand(AddinCommand.UpdateTable);
        }

        // This will check for errors and then run the command and show error messages.
        private static void DoCommand(AddinCommand addinCommand)
        {
            // The WPF check runs before any add-in code so that a missing component shows a
            // friendly message instead of failing deep inside a window.
            try
            {
                // Check that the WPF assemblies are available. (Necessary for Civil 3D 2016.)
                Common.CheckWPFAssemblies();
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorMsg(
                    ex,
                    "Error loading Data Wizard. Please make sure that all required .NET and/or Windows components are installed. " +
                    "If you continue to have a problem, please contact TELBEZO for assistance.",
                    null
                );
                // Stop here because the command cannot open its windows without the WPF
                // assemblies.
                return;
            }

            try
            {
                // Starts the correct add-in command.
                Common.LaunchWindow(addinCommand);
            }
            catch (System.Exception ex)
            {
                // A plain Windows Forms message box is used here so the error can still be shown
                // even if the failure came from WPF.
                System.Windows.Forms.MessageBox.Show(
                    string.Format("Error while attempting to run the Data Wizard {0}."
                        + "\r\n\r\nReal Estate Toolkit / {1}\r\n{2}", addinCommand, Common.AppName, ex.Message),
                    "Data Wizard Error",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand
                );
            }
        }

        private void OnTerminate()
        {
        }

        // This is required by IExtensionApplication.
        public void Initialize()
        {
        }

        // This is required by IExtensionApplication.
        public void Terminate()
        {
            OnTerminate();
        }

        private string CreateCommandString(string cmd, string args, string append)
        {
            string argsString = args == null ? "" : args;
            // Null args become an empty string, so "CMD" with no args and no append gives "CMD
            // \n"; the trailing newline makes the command line run the command.
            return string.Format("{0} {1} {2}\n", cmd, argsString, append);
        }

        // This is called to start a command on the AutoCAD command-line.
        private void RunCommand(string cmd, string args = null)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            string fullCommand = CreateCommandString(cmd, args, "");
            // The string is queued to run once the current command ends, in the active document;
            // this throws if no document is open.
            doc.SendStringToExecute(fullCommand, true, false, false);
        }
    }
}
