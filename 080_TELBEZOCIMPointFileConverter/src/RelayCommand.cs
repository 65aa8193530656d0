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
        {
        }
		/// <summary>
		/// canExecute is optional; the one-argument constructor takes only the action.
		/// </summary>
		public RelayCommand(Action execute, Func<bool> canExecute)
        {
        }
		#endregion
		#region Methods
		public bool CanExecute(object parameter)
        {
            return true;
        }
        /// <summary>
        /// WPF command sources subscribe here and query CanExecute again whenever it is raised.
        /// </summary>
        public event EventHandler CanExecuteChanged;
        public void Execute(object parameter)
        {
        }
        #endregion
    }
}
