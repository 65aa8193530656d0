/*
 * Revit external event handler that can be handed the relay command it should process next.
 */
using Autodesk.Revit.UI;
using TELBEZO.Revit.Shared.Commands;

namespace TELBEZO.Revit.Shared.Handlers
{
    public interface IRevitExternalEventHandler : IExternalEventHandler
    {
        void SetNextCommandToProcess(RevitRelayCommandBase command);
    }
}
