/*
 * Wraps a parameterless action as a WPF command, with an optional predicate that enables or
 * disables it.
 */
using System;
using System.Windows.Input;

namespace TELBEZO.CIM.PointFileConverter
{
	public class RelayCommand : ICommand
    {
		#region Fields
		private readonly Action _execute;
		private readonly Func<bool> _canExecute;
		#endregion
		#region Constructors
		public RelayCommand(Action execute)
            : this(execute, null)
        {
        }
		public RelayCommand(Action execute, Func<bool> canExecute)
        {
            // A null action is refused here, so Execute needs no check.
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }
		#endregion
		#region Methods
		public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled; the parameter is ignored.
            return _canExecute == null || _canExecute();
        }
        public event EventHandler CanExecuteChanged
        {
            // Handlers go to CommandManager.RequerySuggested, so WPF asks CanExecute again when
            // input or focus changes.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
        public void Execute(object parameter)
        {
            _execute();
        }
        #endregion
    }
}
