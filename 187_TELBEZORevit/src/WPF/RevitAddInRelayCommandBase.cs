/*
 * Implements a WPF ICommand whose work either runs at once on the thread pool or is handed to the
 * view model to be processed later. Execute validates the environment, stores the parameter, and
 * then calls ProcessCommand directly or passes itself to SetNextCommandToProcess. ProcessCommand
 * shows an indeterminate progress state, clears Ready, checks the license when the view model
 * carries one, and runs the delegate synchronously or on the thread pool. Both run paths report
 * exceptions through ShowException and call FinishProgress in a finally block.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using TELBEZO.RET.AppLicensing;

namespace TELBEZO.Revit.WPF
{
    public abstract class RevitAddInRelayCommandBase : ICommand
    {
        #region Private declarations

        private string m_CommandName;
        private readonly Action<object> m_execute;
        private readonly Predicate<object> m_canExecute;
        private RevitAddInBareViewModelBase m_ViewModel;
        private bool m_Canceallable = false;
        /// <summary>
        /// Chooses the path in both Execute and ProcessCommand: run now on the thread pool, or
        /// defer through the view model and run on the calling thread.
        /// </summary>
        private bool m_CanRunInAnotherThread;
        /// <summary>
        /// Kept between Execute and ProcessCommand because the deferred path calls ProcessCommand
        /// without arguments.
        /// </summary>
        private object m_parameter;

        #endregion

        public RevitAddInRelayCommandBase(
            RevitAddInBareViewModelBase viewModel,
            Action<object> execute
            )
            : this(viewModel, string.Empty, false, false, execute, null)
        {
        }

        public RevitAddInRelayCommandBase(
            RevitAddInBareViewModelBase viewModel,
            string commandName,
            bool cancellable,
            bool canRunInAnotherThread,
            Action<object> execute
            )
            : this(viewModel, commandName, cancellable, canRunInAnotherThread, execute, null)
        {
        }

        public RevitAddInRelayCommandBase(
            RevitAddInBareViewModelBase viewModel,
            string commandName,
            bool cancellable,
            bool canRunInAnotherThread,
            Action<object> execute,
            Predicate<object> canExecute
            )
        {
            // A null execute delegate fails at construction; a null canExecute means the command
            // is always enabled.
            m_execute = execute ?? throw new ArgumentNullException("execute");
            m_canExecute = canExecute;
            m_CommandName = commandName;
            m_Canceallable = cancellable;
            m_CanRunInAnotherThread = canRunInAnotherThread;
            m_ViewModel = viewModel;
        }

        public bool CanExecute(object parameter)
        {
            return m_canExecute == null ? true : m_canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            // CommandManager raises RequerySuggested on input and focus changes, so bound controls
            // re-query CanExecute without this class raising anything itself.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
        public void Execute(object parameter)
        {
            // Runs first, so an exception here leaves the stored parameter and the progress state
            // untouched.
            ValidateEnvironment();
            m_parameter = parameter;
            if (m_CanRunInAnotherThread)
            {
                ProcessCommand();
            }
            else
            {
                m_ViewModel.SetNextCommandToProcess(this);
            }
        }

        public void ProcessCommand()
        {
            // forceUIUpdate is true on the synchronous path so the indeterminate bar is drawn
            // before the blocking work, and the cancel button shows only for cancellable commands.
            m_ViewModel.UpdateProgressState(
                -1,
                "Password Utility out-of-sync",
                "Validating command...", !m_CanRunInAnotherThread, this.m_Canceallable);
            m_ViewModel.Ready = false;
            // The license is checked only when the view model derives from
            // RevitAddInViewModelBase; an invalid license ends the command here without running
            // the delegate.
            if (m_ViewModel is RevitAddInViewModelBase revitAddInViewModelBase &&
                !IsLicenseStillValid(revitAddInViewModelBase.m_LicenseManager))
            {
                return;
            }

            // RunTaskAsync is not awaited, so ProcessCommand returns once the work is queued, and
            // that method's own try and finally handle errors and completion.
            if (m_CanRunInAnotherThread)
                RunTaskAsync(m_parameter);
            else
                RunTask(m_parameter);
        }

        protected abstract void ValidateEnvironment();

        protected abstract void ShowException(
            Exception ex,
            string message, Window owner);

        private void RunTask(object e)
        {
            try
            {
                this.m_execute(e);
            }
            catch (Exception innerException)
            {
                // The message is the command name followed by " failed", for example "Export
                // failed" for a command named "Export".
                this.ShowException(innerException,
                    string.Format("{0} failed", this.m_CommandName), null);
            }
            finally
            {
                m_ViewModel.FinishProgress();
            }
        }

        private async Task RunTaskAsync(object parameter)
        {
            try
            {
                // The await resumes on the captured synchronization context when one exists, so
                // catch and finally run back on the UI thread when the command started there.
                await Task.Run(() => m_execute(parameter));
            }
            catch (Exception ex)
            {
                ShowException(ex, string.Format("{0} failed", m_CommandName), null);
            }
            finally
            {
                m_ViewModel.FinishProgress();
            }
        }

        protected abstract bool IsLicenseStillValid(LicenseManager licenseManager);
    }
}
