/*
 * Connects relay commands to Revit's external event mechanism. SetNextCommandToProcess stores a
 * command and raises the event. Revit then calls Execute, which takes the stored command, marks it
 * as invoked by Revit and runs it again with the parameter it kept.
 */
using Autodesk.Revit.UI;
using TELBEZO.Revit.Shared.Commands;
using TELBEZO.Wpf.Shared;
using System;

namespace TELBEZO.Revit.Shared.Handlers
{
    public class RevitExternalEventHandler : IRevitExternalEventHandler, IExternalEventHandler
    {
        private readonly AddInEnvironment _addInEnvironment;
        private readonly ExternalEvent _externalEvent;
        private readonly RevitCommandHandler _revitCommandHandler;

        public RevitExternalEventHandler(RevitCommandHandler revitCommandHandler, AddInEnvironment addInEnvironment)
        {
            _addInEnvironment = addInEnvironment ?? throw new ArgumentNullException(nameof(addInEnvironment));
            _revitCommandHandler = revitCommandHandler ?? throw new ArgumentNullException(nameof(revitCommandHandler));
            // The event is created with this instance as its handler, so raising it makes Revit
            // call this Execute.
            _externalEvent = ExternalEvent.Create(this);
        }

        public void Execute(UIApplication uiapp)
        {
            var command = _revitCommandHandler.TakeNextCommandToProcess();
            // Setting the flag makes the command's Execute go down the direct-run path instead of
            // queuing itself again.
            command.IsInvokedByRevit = true;
            command.Execute(command.Parameter);
        }

        public string GetName()
        {
            // Revit uses this name to identify the external event handler.
            return _addInEnvironment.ApplicationDisplayName;
        }

        public void SetNextCommandToProcess(RevitRelayCommandBase command)
        {
            _revitCommandHandler.SetNextCommandToProcess(command);
            _externalEvent.Raise();
        }
    }
}
