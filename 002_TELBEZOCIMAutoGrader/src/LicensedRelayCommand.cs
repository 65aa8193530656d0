/*
 * Wraps a delegate as a WPF command. On execute it puts the owning view model into a busy state
 * and checks the license. It then runs the delegate either on the calling thread or on a
 * thread-pool task. Both paths report exceptions instead of rethrowing them, and both end by
 * calling FinishProgress on the view model. The command relies on that view model's license
 * manager and progress methods.
 */
using CIM.AppLicensingUtils;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// A command whose sole purpose is to 
    /// relay its functionality to other
    /// objects by invoking delegates. The
    /// default return value for the CanExecute
    /// method is 'true'.
    /// </summary>
    internal class LicensedRelayCommand : ICommand
    {
        private string _CommandName;
        private readonly Action<object> _Execute;
        private readonly Predicate<object> _CanExecute;
        private LicenseControlledViewModelBase _ViewModel;
        private bool _Cancellable;
        private bool _CanRunInAnotherThread;

        /// <summary>
        /// Creates a new command that can always execute.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        public LicensedRelayCommand(LicenseControlledViewModelBase viewModel, string commandName, bool cancellable, bool canRunInAnotherThread, Action<object> execute)
            : this(viewModel, commandName, cancellable, canRunInAnotherThread, execute, null)
        {
        }

        /// <summary>
        /// Creates a new command.
        /// </summary>
        /// <param name="canExecute">The execution status logic.</param>
        /// <param name="execute">The execution logic.</param>
        public LicensedRelayCommand(LicenseControlledViewModelBase viewModel, string commandName, bool cancellable, bool canRunInAnotherThread, Action<object> execute, Predicate<object> canExecute)
        {
            // Only execute is required; a null canExecute means the command is always enabled.
            if (execute == null)
                throw new ArgumentNullException("execute");

            _Execute = execute;
            _CanExecute = canExecute;
            _CommandName = commandName;
            _Cancellable = cancellable;
            _CanRunInAnotherThread = canRunInAnotherThread;
            _ViewModel = viewModel;
        }

        public bool CanExecute(object parameter)
        {
            return _CanExecute == null || _CanExecute(parameter);
        }

        /// <summary>
        /// Forwarding to CommandManager.RequerySuggested lets WPF re-check CanExecute on its own
        /// input and focus events, so the command never raises this event itself.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            Execute(parameter, _CanRunInAnotherThread); // use the command setting
        }

        /// <summary>
        /// Progress state and Ready are set before the license check, and FinishProgress is called
        /// only from the two run paths below.
        /// </summary>
        public void Execute(object parameter, bool multiThreaded) // override the command setting
        {
            // update the UI
            _ViewModel.UpdateProgressState(-1, "Preparing...", "Please wait", !multiThreaded, _Cancellable);
            _ViewModel.Ready = false;

            if (Common.LicenseIsStillValid(_ViewModel.m_LicenseManager))
            {
                if (multiThreaded)
                {
                    // The returned task is not awaited, so Execute returns once the work is
                    // queued, and errors are handled inside ExecuteAsync.
                    ExecuteAsync(parameter);
                }
                else
                {
                    ExecuteThread(parameter);
                }
            }
        }

        private void ExecuteThread(object parameter)
        {
            try
            {
                _Execute.Invoke(parameter);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, string.Format("processing command {0}", _CommandName));
            }
            finally
            {
                _ViewModel.FinishProgress();
            }
        }

        private async Task ExecuteAsync(object parameter)
        {
            try
            {
                // The delegate runs on a thread-pool thread. When started from the UI thread, the
                // code after the await, including the finally block, resumes on that thread.
                await Task.Run(() => _Execute.Invoke(parameter));
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, string.Format("processing command {0}", _CommandName));
            }
            finally
            {
                _ViewModel.FinishProgress();
            }
        }
    }
}
