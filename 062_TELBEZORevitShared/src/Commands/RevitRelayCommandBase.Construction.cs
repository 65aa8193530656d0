using System;
using TELBEZO.Revit.Shared.Handlers;
using TELBEZO.Wpf.Shared.ViewModels;

namespace TELBEZO.Revit.Shared.Commands
{
    public abstract partial class RevitRelayCommandBase
    {
        /// <summary>The form its modal and modeless commands call it in; the rest goes to RelayCommandBase.</summary>
        protected RevitRelayCommandBase(Action<object> execute,
                                        Predicate<object> canExecute,
                                        IAddInViewModelBase viewModel,
                                        ILicensedAddInViewModelBase licensedViewModelBase,
                                        bool isModeless,
                                        IRevitExternalEventHandler revitExternalEventHandler,
                                        string description,
                                        bool cancellable,
                                        bool canRunInAnotherThread)
            : base(execute, canExecute, viewModel, description, licensedAddInViewModelBase: licensedViewModelBase,
                   cancellable: cancellable, canRunInAnotherThread: canRunInAnotherThread)
        {
            _viewModel = viewModel;
            _isModeless = isModeless;
            _revitExternalEventHandler = revitExternalEventHandler;
        }
    }
}
