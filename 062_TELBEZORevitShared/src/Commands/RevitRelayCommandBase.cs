/*
 * Runs a command in two passes: a UI call queues the command with the external event handler, and
 * Revit's callback calls Execute again, which then reaches the real work.
 */
using TELBEZO.Revit.Shared.Handlers;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.ViewModels;

namespace TELBEZO.Revit.Shared.Commands
{
    public abstract partial class RevitRelayCommandBase : RelayCommandBase
    {
        private readonly IRevitExternalEventHandler _revitExternalEventHandler;
        private bool _isInvokedByRevit;
        private readonly bool _isModeless;
        private readonly IAddInViewModelBase _viewModel;

        public bool IsInvokedByRevit
        {
            get => _isInvokedByRevit;
            // Only code in this assembly sets the flag, such as the external event handler just
            // before it re-invokes Execute.
            internal set => _isInvokedByRevit = value;
        }

        /// <summary>
        /// If false this is a Revit modal command
        /// </summary>
        protected bool IsModeless => _isModeless;

        protected IAddInViewModelBase ViewModel => _viewModel;

        public override void Execute(object parameter)
        {
            // Storing the parameter lets the deferred second pass run with the same value that the
            // first UI call received.
            Parameter = parameter;
            // This update runs on both passes, once when the command is queued and once when Revit
            // invokes it.
            ViewModel?.UpdateProgressState(-1, "Waiting for Revit...", "Please wait", false, true);
            if (IsModeless && !IsInvokedByRevit)
            {
                _revitExternalEventHandler.SetNextCommandToProcess(this);
            }
            else
            {
                // The flag is cleared before the base call, so the next UI call on this command
                // queues it again instead of running it directly.
                IsInvokedByRevit = false;
                base.Execute(parameter);
            }
        }
    }
}
