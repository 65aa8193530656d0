/*
 * Builds a relay command that requires both a Revit external event handler and a licensed view
 * model. It forwards them, along with the other arguments, to the RevitRelayCommandBase
 * constructor. Execution then follows the base class's Execute, which can queue the command on the
 * handler so that Revit runs it later.
 */
using TELBEZO.Revit.Shared.Handlers;
using TELBEZO.Wpf.Shared.ViewModels;
using System;

namespace TELBEZO.Revit.Shared.Commands
{
    public class RevitLicensedModelessRelayCommand : RevitRelayCommandBase
    {
        public RevitLicensedModelessRelayCommand(Action<object> execute,
                                          IRevitExternalEventHandler revitExternalEventHandler,
                                          ILicensedAddInViewModelBase licensedViewModelBase,
                                          Predicate<object> canExecute = null,
                                          IAddInViewModelBase viewModel = null,
                                          string description = "executing the command",
                                          bool cancellable = false) 
                   : base(execute, canExecute, viewModel, licensedViewModelBase, true, revitExternalEventHandler, description, cancellable, false)
        {
            // These checks run only after the base constructor has already received the arguments,
            // so a null value reaches the base before this exception is thrown.
            if (revitExternalEventHandler == null)
            {
                throw new ArgumentNullException(nameof(revitExternalEventHandler));
            }

            if (licensedViewModelBase == null)
            {
                throw new ArgumentNullException(nameof(licensedViewModelBase));
            }
        }
    }
}
