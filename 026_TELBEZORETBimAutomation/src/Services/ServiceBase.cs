/*
 * Gives each service the add-in reference it needs and a way to get the active project document or
 * fail. It also provides a dialog handler that services attach around operations that may raise
 * known Revit dialogs.
 */
using System;
using Autodesk.Revit.DB;
using TELBEZO.RET.BIMAutomation.Shared.Exceptions;

namespace TELBEZO.RET.BIMAutomation.Services
{
    public abstract class ServiceBase
    {
        protected readonly TELBEZO.Revit.Shared.RevitAddIn RevitAddIn;

        protected ServiceBase(TELBEZO.Revit.Shared.RevitAddIn revitAddIn)
        {
            // A null add-in is rejected here, so derived services can use RevitAddIn without
            // checks.
            RevitAddIn = revitAddIn ?? throw new ArgumentNullException(nameof(revitAddIn));
        }

        protected Document GetOrThrowActiveDocument()
        {
            // No dialog is shown when nothing is active; the null case becomes the API's not-found
            // exception.
            Document doc = RevitAddIn.RevitEnvironment.GetActiveProjectDocument(showDialogIfNoActiveDocumentFound: false);

            if (doc == null)
            {
                throw new BIMAutomationApiNotFoundException("The active project is not found.");
            }

            return doc;
        }

        protected void SubscribeToApplicationDialogBoxShowingEvent()
        {
            RevitAddIn.RevitEnvironment.UiApplication.DialogBoxShowing += ApplicationOnDialogBoxShowing;
        }

        protected void UnSubscribeToApplicationDialogBoxShowingEvent()
        {
            RevitAddIn.RevitEnvironment.UiApplication.DialogBoxShowing -= ApplicationOnDialogBoxShowing;
        }

        private void ApplicationOnDialogBoxShowing(object sender, Autodesk.Revit.UI.Events.DialogBoxShowingEventArgs e)
        {
            if (e == null) return;

            // Plan view rename confirmations are answered No, the two other listed dialogs are
            // answered Ok, and any other dialog is left to Revit.
            switch (e.DialogId)
            {
                case "TaskDialog_Confirm_Plan_View_Rename":
                    e.OverrideResult((int)Autodesk.Revit.UI.TaskDialogResult.No);
                    break;
                case "Dialog_Revit_Partitions":
                case "Dialog_Revit_PasteSimilarSymbolsPaste":
                    e.OverrideResult((int)Autodesk.Revit.UI.TaskDialogResult.Ok);
                    break;
            }
        }
    }
}
