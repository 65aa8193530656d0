/*
 * Implements ICommand by running a delegate with logging, a Ready flag on the view model, progress
 * updates, a license check and exception reporting. Execute stores the parameter, clears Ready and
 * logs. Execute_Internal then sets progress, checks the license and runs the action inline or
 * through Task.Run. The finally block restores Ready, finishes progress and logs again.
 * CanExecuteChanged relays to CommandManager.RequerySuggested, so WPF decides when CanExecute is
 * asked again. When the view model is an IAddInViewModelBase, it supplies the handler, logger and
 * window that were left null.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Wpf.Shared.ViewModels;

namespace TELBEZO.Wpf.Shared.Commands
{
	public abstract class RelayCommandBase : ICommand
	{
		public event EventHandler CanExecuteChanged
		{
			add => CommandManager.RequerySuggested += value;
			remove => CommandManager.RequerySuggested -= value;
		}

		protected readonly Action<object> ExecuteAction;
		protected readonly Predicate<object> CanExecutePredicate;
		protected readonly IAddInViewModelBase AddInViewModel;
		private readonly IViewModelBase _viewModel;
		private readonly IExceptionHandler _exceptionHandler;
		private readonly IFileLogger _fileLogger;
		protected string Description;
		private readonly IWin32Window _windowHandle;
		public readonly ILicensedAddInViewModelBase LicensedAddInViewModelBase;
		protected readonly bool Cancellable;
		protected readonly bool CanRunInAnotherThread;

		protected IViewModelBase ViewModel => _viewModel;

		protected IExceptionHandler ExceptionHandler => _exceptionHandler;

		protected IFileLogger FileLogger => _fileLogger;
		
		protected IWin32Window WindowHandle => _windowHandle;

		public object Parameter { get; protected set; }

		protected RelayCommandBase(
			Action<object> execute, 
			Predicate<object> canExecutePredicate = null,
			IViewModelBase viewModel = null,
			string description = "executing the command",
			IExceptionHandler exceptionHandler = null,
			IFileLogger fileLogger = null,
			IWin32Window windowHandle = null,
			ILicensedAddInViewModelBase licensedAddInViewModelBase = null, 
			bool cancellable = false, 
			bool canRunInAnotherThread = false)
		{
			ExecuteAction = execute ?? throw new ArgumentNullException(nameof(execute));
			CanExecutePredicate = canExecutePredicate;
			_viewModel = viewModel;
			_exceptionHandler = exceptionHandler;
			_fileLogger = fileLogger;
			_windowHandle = windowHandle;
			LicensedAddInViewModelBase = licensedAddInViewModelBase;
			Description = description;
			Cancellable = cancellable;
			CanRunInAnotherThread = canRunInAnotherThread;
			
			// Explicit arguments win, and only null ones fall back to the add-in view model's
			// exception handler, logger and window.
			if (viewModel is IAddInViewModelBase addInViewModel)
			{
				AddInViewModel = addInViewModel;

				// by default, use the values from the view model
				_exceptionHandler = exceptionHandler ?? addInViewModel.ExceptionHandler;
				_fileLogger = fileLogger ?? addInViewModel.FileLogger;
				_windowHandle = windowHandle ?? addInViewModel.WindowHandle;
			}
		}

		public bool CanExecute(object parameter)
		{
			// With no predicate, the command is always enabled.
			return CanExecutePredicate?.Invoke(parameter) ?? true;
		}

		public virtual void Execute(object parameter)
		{
			try
			{
				if (ViewModel != null)
					ViewModel.Ready = false;

				Parameter = parameter;

				FileLogger?.LogInfo("Starting " + Description + ".");
				Execute_Internal();
			}
			catch (Exception ex)
			{
				// With a handler, the exception is shown and swallowed. Without one, it propagates
				// to the caller after the finally block has run.
				if (ExceptionHandler != null)
				{
					ExceptionHandler?.Show(ex, Description, WindowHandle);
					return;
				}

				throw;
			}
			finally
			{
				// This runs after success, after failure and after the early license return alike,
				// so Ready is restored and progress finished in each case.
				if (ViewModel != null)
					ViewModel.Ready = true;

				AddInViewModel?.FinishProgress();
				FileLogger?.LogInfo("Finished " + Description + ".");
			}
		}

		private void Execute_Internal()
		{
			// Progress is set before the license check, so it is shown even when the action is
			// then skipped. The finally block in Execute clears it.
			AddInViewModel?.UpdateProgressState(-1, "", "", !CanRunInAnotherThread, Cancellable);

			if (!IsLicenseStillValid())
			{
				AddInViewModel?.FileLogger?.LogWarning("The license is no longer valid. Please wait to finish "+Description+" until you get a new license.");
				return;
			}

			if (CanRunInAnotherThread)
			{
				ExecuteInAnotherThread(Parameter);
				return;
			}

			ExecuteInCurrentThread(Parameter);
		}

		protected virtual bool IsLicenseStillValid()
		{
			return LicensedAddInViewModelBase == null || LicensedAddInViewModelBase.IsLicenseStillValid();
		}

		private async Task ExecuteInAnotherThread(object parameter)
		{
			await Task.Run(() => ExecuteAction(parameter));
		}

		private void ExecuteInCurrentThread(object parameter)
		{
			ExecuteAction(parameter);
		}
	}
}
