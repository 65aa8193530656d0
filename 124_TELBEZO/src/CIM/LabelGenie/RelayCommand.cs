/*
 * A plain WPF command around a delegate, with an optional enable predicate and no license check.
 * Any exception the action throws synchronously is caught and reported through
 * Common.LogErrorAndNotifyUser with a generic message, so it does not propagate into the WPF input
 * pipeline.
 */
using System;
using System.Windows.Input;

namespace TELBEZO.CIM.LabelGenie
{
    class RelayCommand : ICommand
    {
        #region Fields

        readonly Action<object> _execute;
        readonly Predicate<object> _canExecute;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Without a predicate, the command is always enabled.
        /// </summary>
        public RelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // Rejecting a null action here means Execute never has to test for it.
            if (execute == null)
                throw new ArgumentNullException("execute");

            _execute = execute;
            _canExecute = canExecute;
        }
        #endregion // Constructors

        #region ICommand Members

        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            return _canExecute == null ? true : _canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            try
            {
                _execute(parameter);
            }
            catch (System.Exception ex)
            {
                Common.LogErrorAndNotifyUser(ex, "An Unknown Error Has Occurred.", null);
            }
        }

        #endregion // ICommand Members
    }
}
