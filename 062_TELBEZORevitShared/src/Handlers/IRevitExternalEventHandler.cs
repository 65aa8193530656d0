using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Revit.Shared.Commands;
using Document = Autodesk.Revit.DB.Document;
using UIApplication = Autodesk.Revit.UI.UIApplication;
using UIDocument = Autodesk.Revit.UI.UIDocument;

namespace TELBEZO.Revit.Shared.Handlers
{
    /// <summary>
    /// Represents a common interface for the known
    /// implementations of the `IExternalEventHandler`
    /// Revit API type. A common interface simplifies
    /// usage of these handlers and their related commands
    /// that call and leverage them to do work.
    /// </summary>
    public interface IRevitExternalEventHandler : IExternalEventHandler
    {
        /// <summary>
        /// Configures and sets the command to process, using any relations
        /// it has with the ViewModel and/or UI.
        /// </summary>
        /// <param name="command">The command.</param>
        void SetNextCommandToProcess(RevitRelayCommandBase command);
    }
}
