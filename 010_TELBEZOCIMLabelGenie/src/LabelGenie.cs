/*
 * Holds the command plumbing for the add-in's WPF views. LicenseControlledViewModelBase loads a
 * license manager in its constructor and fails construction without one. LicensedRelayCommand
 * re-checks that license on each Execute and runs its delegate inline or on a thread-pool task,
 * reporting failures through Common.ShowException. RelayCommand does the same inline, without
 * licensing. Both commands tie CanExecuteChanged to CommandManager.RequerySuggested. LabelGenie's
 * MainMethod only shows the parameter it received.
 */
#region -> Using
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
# endregion

namespace TELBEZO.CIM.LabelGenie {
    internal class LabelGenie : TELBEZO.Util.ProgressReporter {
        #region Main Method

        /// <summary>
        /// Shows a message box quoting the parameter and does nothing else.
        /// </summary>
        internal static void MainMethod(object parameter) {
            MessageBox.Show(string.Format("We received the main command with parameter value of '{0}'", parameter));
        }
        #endregion
    }
    #region

    /// <summary>
    /// Construction throws when Common.InitializeLicensing reports failure, so any view model
    /// derived from it exists only with a license manager filled in.
    /// </summary>
    internal class LicenseControlledViewModelBase : ViewModelBase {
        /// <summary>
        /// Set by reference during construction and read by LicensedRelayCommand before every run.
        /// </summary>
        internal TELBEZO.RET.AppLicensing.LicenseManager m_LicenseManager;
        internal LicenseControlledViewModelBase() {
            bool bSuccess = false;
            Common.InitializeLicensing(ref m_LicenseManager, ref bSuccess);
            if (!bSuccess) {
                throw new Exception("License not found");
            }
        }
    }

    /// <summary>
    /// Execution is gated on the owning view model's license still being valid; a failed check
    /// returns without running or reporting anything.
    /// </summary>
    internal class LicensedRelayCommand : System.Windows.Input.ICommand {
        #region Fields

        readonly string _CommandName;
        readonly Action<object> _Execute;
        readonly Predicate<object> _CanExecute;
        /// <summary>
        /// Default for Execute(object); the internal overload can override it per call.
        /// </summary>
        readonly bool _CanRunInAnotherThread;
        readonly LicenseControlledViewModelBase _ViewModel;

        #endregion // Fields

        #region Constructors

        public LicensedRelayCommand(LicenseControlledViewModelBase viewModel, string commandName, bool canRunInAnotherThread, Action<object> execute)
            : this(viewModel, commandName, canRunInAnotherThread, execute, null) {
        }

        /// <summary>
        /// Only execute is required; a null canExecute makes CanExecute always return true.
        /// </summary>
        public LicensedRelayCommand(LicenseControlledViewModelBase viewModel, string commandName, bool canRunInAnotherThread, Action<object> execute, Predicate<object> canExecute) {
            if (execute == null)
                throw new ArgumentNullException("execute");

            _Execute = execute;
            _CanExecute = canExecute;
            _CommandName = commandName;
            _CanRunInAnotherThread = canRunInAnotherThread;
            _ViewModel = viewModel;
        }

        /// <summary>
        /// Shorthand that always runs on the calling thread unless the internal Execute overload
        /// asks otherwise.
        /// </summary>
        public LicensedRelayCommand(LicenseControlledViewModelBase viewModel, string commandName, Action<object> execute, Predicate<object> canExecute = null)
            : this(viewModel, commandName, false, execute, canExecute) {
        }
#endregion // Constructors

#region ICommand Members

        [DebuggerStepThrough]
        public bool CanExecute(object parameter) {
            return _CanExecute == null || _CanExecute(parameter);
        }

        /// <summary>
        /// Subscribing through CommandManager.RequerySuggested lets WPF re-query CanExecute on its
        /// own input events, with no manual raise needed.
        /// </summary>
        public event EventHandler CanExecuteChanged {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// This is our standard execute method and allows us to specify a boolean indicating
        /// if the command may be run in a separate thread.
        /// if you don't use it, we'll default to the _CanRunInAnotherThread value
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter) {
            Execute(parameter, _CanRunInAnotherThread);
        }

        /// <summary>
        /// The license check comes first, so an expired license silently skips the delegate.
        /// </summary>
        internal void Execute(object parameter, bool multiThreaded) {
            if (!Common.LicenseIsStillValid(_ViewModel.m_LicenseManager)) return;

            try {
                // When run with Task.Run, exceptions stay inside the task and never reach the
                // catch below, so a continuation shows background failures on the caller's context.
                if (multiThreaded) {
                    // Uses the caller's UI context for the failure report when one exists,
                    // otherwise the default scheduler. In this branch the method returns before
                    // the delegate finishes.
                    TaskScheduler reportScheduler = SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default;
                    Task.Run(() => { _Execute?.Invoke(parameter); }).ContinueWith(
                        t => Common.ShowException(t.Exception.GetBaseException(), String.Format("processing command {0}", _CommandName)),
                        CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, reportScheduler);
                }
                else{
                    _Execute(parameter);
                }
            }
            catch (Exception ex) {
                Common.ShowException(ex, String.Format("processing command {0}", _CommandName));
            }
        }
        #endregion // ICommand Members
    }

    /// <summary>
    /// Plain command: runs its delegate inline, with no license check, and shows any exception
    /// instead of letting it propagate.
    /// </summary>
    internal class RelayCommand : ICommand {
        #region Fields

        readonly Action<object> _Execute;
        readonly Predicate<object> _CanExecute;

        #endregion // Fields

        #region Constructors

        public RelayCommand(Action<object> execute)
            : this(execute, null) {
        }

        /// <summary>
        /// A null canExecute means the command can always execute.
        /// </summary>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute) {
            if (execute == null)
                throw new ArgumentNullException("execute");

            _Execute = execute;
            _CanExecute = canExecute;
        }
#endregion // Constructors

#region ICommand Members

        [DebuggerStepThrough]
        public bool CanExecute(object parameter) {
            return _CanExecute == null || _CanExecute(parameter);
        }

        public event EventHandler CanExecuteChanged {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter) {
            try {
                _Execute(parameter);
            }
            catch (Exception ex) {
                Common.ShowException(ex, "processing command");
            }
        }
#endregion // ICommand Members
    }


    #endregion
}
