/*
 * Wraps a view-model action as a WPF command that runs only while the owning view model's license
 * manager reports a valid license. Execute checks the license again on every call, then runs the
 * action either inline or as a thread-pool task, depending on the isAsync flag chosen for the
 * command. Failures on either path go to Common.LogErrorAndNotifyUser with a message that includes
 * the command name. CanExecute looks only at the optional predicate, so an unlicensed command
 * still appears enabled and simply does nothing when invoked.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace TELBEZO.CIM.LabelGenie
{
    class LicensedRelayCommand : ICommand
    {
        #region Fields
        /// <summary>
        /// Used only to build the error message: a name of "Save" yields "Unable To Perform
        /// Requested 'Save' Command.".
        /// </summary>
        readonly string _name;
        readonly Action<object> _execute;
        readonly Predicate<object> _canExecute;
        readonly bool _isAsync;
        /// <summary>
        /// Kept for its license manager, which is read on every Execute, so it must be non-null by
        /// then; that read happens before the try block.
        /// </summary>
        readonly LicenseControlledViewModelBase _viewModel;

        #endregion
        #region Constructors

        public LicensedRelayCommand(LicenseControlledViewModelBase viewModel, string name, bool isAsync, Action<object> execute) : this(viewModel,name, isAsync, execute, null) { }

        public LicensedRelayCommand(LicenseControlledViewModelBase viewModel, string name, bool isAsync, Action<object> execute, Predicate<object> canExecute)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");

            _execute = execute;
            _canExecute = canExecute;
            _name = name;
            _isAsync = isAsync;
            _viewModel = viewModel;
        }

        /// <summary>
        /// Convenience overload that always runs synchronously.
        /// </summary>
        public LicensedRelayCommand(LicenseControlledViewModelBase viewModel, string name, Action<object> execute, Predicate<object> canExecute = null) : this(viewModel,name, false, execute, canExecute) { }

        #endregion // Constructors

        #region ICommand Members

        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            return _canExecute == null ? true : _canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            // Delegating to RequerySuggested lets WPF re-evaluate CanExecute on its own input and
            // focus changes without the command raising the event itself.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            Execute(parameter, this._isAsync);
        }

        internal void Execute(object parameter, bool async)
        {
            //Check if Valid License
            if (!Common.IsValidLicense(_viewModel._licenseManager))
            {
                //If Not - Exit
                return;
            }

            //Exec Command - Else Throw Error Message
            try
            {
                if (async)
                {
                    // The task is not awaited, so an exception thrown in the background never
                    // reaches the catch below; a continuation reports it on the caller's context.
                    Task.Run(() => this._execute(parameter)).ContinueWith(
                        t => Common.LogErrorAndNotifyUser(t.Exception.GetBaseException(), String.Format("Unable To Perform Requested '{0}' Command.", this._name), null),
                        CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted,
                        SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default);
                }
                else
                {
                    _execute(parameter);
                }
            }
            catch (System.Exception ex)
            {
                Common.LogErrorAndNotifyUser(ex, String.Format("Unable To Perform Requested '{0}' Command.", this._name), null);
            }
        }

        #endregion // ICommand Members
    }
}
