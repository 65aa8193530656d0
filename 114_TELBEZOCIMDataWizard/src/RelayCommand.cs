/*
 * Wraps a delegate as a WPF ICommand that reports progress on a shared ViewModelBase before
 * running, then runs the delegate either on the calling thread or through Task.Run. Both paths
 * show any exception through Common.ShowException, with the command name, and clear the progress
 * in a finally block. CanExecuteChanged is forwarded to CommandManager.RequerySuggested, so
 * CanExecute is re-evaluated on WPF's requery cycle.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace TELBEZO.CIM.DataWizard
{
    internal class RelayCommand : ICommand
    {
        string _commandName = string.Empty;

        readonly Action<object> _executeAction;
        readonly Predicate<object> _canExecuteAction;

        ViewModelBase _viewModelBase;

        bool _useWizardStepControlsLock;
        bool _executingSynchronously;


        public RelayCommand(ViewModelBase viewModelBase, string name, bool wizardStepControlsLock, bool executingSynchronously, Action<object> execute) :
            this(viewModelBase, name, wizardStepControlsLock, executingSynchronously, execute, null)
        { }

        public RelayCommand(ViewModelBase viewModelBase, string name, bool wizardStepControlsLock, bool executingSynchronously, Action<object> execute, Predicate<object> canExecute)
        {
            // A null execute delegate fails here at construction rather than at first use.
            _executeAction = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecuteAction = canExecute;
            _commandName = name;
            _useWizardStepControlsLock = wizardStepControlsLock;
            _executingSynchronously = executingSynchronously;
            _viewModelBase = viewModelBase;
        }

        #region ICommand Members

        public bool CanExecute(object parameter)
        {
            // With no predicate, the command is always enabled.
            return _canExecuteAction == null ? true : _canExecuteAction(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            this.Execute(parameter, _executingSynchronously);
        }
        #endregion // ICommand Members

        internal void Execute(object parameter, bool excecuteAsynchronously)
        {
            // Progress is reported and Ready is cleared before the busy check, so both happen even
            // when the method returns early below.
            _viewModelBase.ReportProgress(-1, _commandName, "Running ...", !excecuteAsynchronously, _useWizardStepControlsLock);
            _viewModelBase.Ready = false;

            // Returns without running the action when Common.IsInExecutionState rejects the view
            // model's busy state.
            if (!Common.IsInExecutionState(_viewModelBase.m_isBusy)) { return; }
            if (excecuteAsynchronously)
            {
                RunOnNewThread(parameter);
            }
            else
            {
                excecuteSynchronously(parameter);
            }
        }

        void excecuteSynchronously(object parameter)
        {
            try
            {
                _executeAction(parameter);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, string.Format(Products.Localization.Strings.OperationFailed, _commandName), null);
            }
            finally
            {
                _viewModelBase.ClearProgress();
            }
        }

        async Task RunOnNewThread(object parameter)
        {
            try
            {
                // Task.Run moves the action to a thread-pool thread. Awaiting it lets the catch
                // below receive its exception, and lets the finally clear progress only after the
                // action finishes.
                await Task.Run(() => _executeAction(parameter));
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, string.Format(Products.Localization.Strings.OperationFailed, _commandName), null);
            }
            finally
            {
                _viewModelBase.ClearProgress();
            }
        }
    }
}
