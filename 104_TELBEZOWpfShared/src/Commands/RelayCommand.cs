/*
 * A concrete command that passes its arguments to RelayCommandBase without a licensed view model,
 * so the base license check passes. Cancellable and canRunInAnotherThread are passed by name
 * because the base constructor has a license parameter before them.
 */
using System;
using System.Windows.Forms;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Wpf.Shared.ViewModels;

namespace TELBEZO.Wpf.Shared.Commands
{
	public class RelayCommand : RelayCommandBase
	{
		public RelayCommand(
			Action<object> execute, 
			Predicate<object> canExecutePredicate = null,
			IViewModelBase viewModel = null,
			string description = "executing the command",
			IExceptionHandler exceptionHandler = null,
			IFileLogger fileLogger = null,
			IWin32Window windowHandle = null,
			bool cancellable = false,
			bool canRunInAnotherThread = false) : base(execute, canExecutePredicate, viewModel, description, exceptionHandler, fileLogger, windowHandle, cancellable: cancellable, canRunInAnotherThread: canRunInAnotherThread)
		{
		}
	}
}
