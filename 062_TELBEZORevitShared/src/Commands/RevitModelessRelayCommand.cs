/*
 * Builds a Revit relay command that needs an external event handler but no licensed view model; it
 * passes null in that slot to the base constructor. Execution follows the base class's Execute.
 */
using TELBEZO.Revit.Shared.Handlers;
using TELBEZO.Wpf.Shared.ViewModels;
using System;

namespace TELBEZO.Revit.Shared.Commands
{
    public class RevitModelessRelayCommand : RevitRelayCommandBase
    {
        public RevitModelessRelayCommand(Action<object> execute,
                                         IRevitExternalEventHandler revitExternalEventHandler,
                                         Predicate<object> canExecute = null,
                                         IAddInViewModelBase viewModel = null,
                                         string description = "executing the command",
                                         bool cancellable = false) 
                   : base(execute, canExecute, viewModel, null, true, revitExternalEventHandler, description, cancellable, false)
        {
            // This check runs after the base constructor has already been given the handler, so a
            // null value reaches the base before the throw.
            if (revitExternalEventHandler == null)
            {
                throw new ArgumentNullException(nameof(revitExternalEventHandler));
            }
        }
    }
}
