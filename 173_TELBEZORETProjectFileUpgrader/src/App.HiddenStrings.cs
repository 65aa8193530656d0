using TELBEZO.Util.EncryptionTools;

using Autodesk.Revit.UI;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    /// <summary>
    /// Implements the Revit add-in interface IExternalApplication
    /// </summary>
    public class App : IExternalApplication
    {
        /// <summary>
        /// To support Application accessible by AddInRevitCommandHandler class which is not part of Revit API context.
        /// Is a reference to itself.
        /// </summary>
        internal static App ThisApplication;

        /// To support main singleton form accessible by AddInRevitCommandHandler class which is not part of Revit API context.
        private MainForm MainForm;
        /// To support a reference to the main Revit window.
        internal static TELBEZO.Util.CommonDialogs.RevitWindowHandle RevitWindow = null;
        /// To support a Revit External Event Handler as a safe way to run code in Revit API context outside the scope of a Revit command.
        private AddInRevitCommandHandler AddInCommandHandler;


        // When Revit is shut down, the OnShutdown event is processed.
        public Result OnShutdown(UIControlledApplication application)
        {

            // Detach the handler from the form first so an event still queued by Revit finds no
            // form and returns.
            if (AddInCommandHandler != null)
            {
                AddInCommandHandler.ParentForm = null;
                AddInCommandHandler = null;
            }

            // Skipped when the user already closed the form, since a disposed form cannot be
            // closed again.
            if (MainForm != null && !MainForm.IsDisposed)
            {
                MainForm.Close();
                MainForm.Dispose();
                MainForm = null;
            }

            return Result.Succeeded;
        }   // method OnShutdown

        // When Revit starts up, the OnStartup event is processed.
        public Result OnStartup(UIControlledApplication application)
        {
            MainForm = null;
            // Command reaches the single App instance through this static to show the modeless
            // form.
            ThisApplication = this;
            return Result.Succeeded;
        }   // method OnStartup

        /// <summary>
        /// Shows the main form modeless over the Revit window, creating it together with its external event handler
        /// when no open form exists.
        /// </summary>
        /// 
        internal void ActivateMainForm(UIApplication e)
        {
            // Only one modeless form exists at a time; calling again while it is open does
            // nothing.
            if (MainForm == null || MainForm.IsDisposed)
            {
                // A new handler to handle request posting by the dialog
                MainForm = new MainForm();
                MainForm.Text = Common.GetIntegratedSuiteName();

                AddInCommandHandler = new AddInRevitCommandHandler();
                AddInCommandHandler.ParentForm = MainForm;

                // External Event for the dialog to use (to post requests)
                var revitEventHandler = ExternalEvent.Create(AddInCommandHandler);
                MainForm.RevitEventHandler = revitEventHandler;

                // The window handle is created once and shared with the modal path in Command.
                if (RevitWindow == null)
                {
                    RevitWindow = new TELBEZO.Util.CommonDialogs.RevitWindowHandle(e);
                }

                // Show returns at once, so the form must post requests through the external event
                // rather than call the Revit API directly.
                MainForm.Show(RevitWindow);      //Revit 2020
            }
        }   // method ActivateMainForm

    }   // Class App
}   // Namespace TELBEZO.RET.ProjectFileUpgrader
