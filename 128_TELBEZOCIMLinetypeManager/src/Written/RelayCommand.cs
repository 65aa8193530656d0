using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>
    /// A named command of a view model (written from ViewModelMain's calls): the view model is not ready while the
    /// action runs, on the caller's thread or, when asked, on a worker; a failure is shown under the command's name.
    /// </summary>
    internal class RelayCommand : ICommand
    {
        private readonly ViewModelBase viewModel;
        private readonly string name;
        private readonly bool lockWhileRunning;
        private readonly bool runAsync;
        private readonly Action<object> execute;

        internal RelayCommand(ViewModelBase viewModel, string name, bool lockWhileRunning, bool runAsync, Action<object> execute)
        {
            this.viewModel = viewModel;
            this.name = name;
            this.lockWhileRunning = lockWhileRunning;
            this.runAsync = runAsync;
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>A command that locks the window waits until the view model is ready again.</summary>
        public bool CanExecute(object parameter) => !lockWhileRunning || viewModel.Ready;

        public void Execute(object parameter)
        {
            if (runAsync)
            {
                Task.Run(() => Run(parameter));
            }
            else
            {
                Run(parameter);
            }
        }

        private void Run(object parameter)
        {
            viewModel.Ready = false;
            try
            {
                execute(parameter);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, name, null);
            }
            finally
            {
                viewModel.Ready = true;
            }
        }
    }
}
