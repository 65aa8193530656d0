using System;
using TELBEZO.Wpf.Shared.ViewModels;

namespace TELBEZO.Wpf.Shared.Commands
{
	/// <summary>
	/// Command of an add-in view model: reports failures through the view model's exception handler
	/// and logger, and, for a licensed view model, runs only while its license is still valid.
	/// </summary>
	public class AddInRelayCommand : RelayCommandBase
	{
		public AddInRelayCommand(
			Action<object> execute,
			Predicate<object> canExecutePredicate = null,
			IAddInViewModelBase viewModel = null,
			string description = "executing the command",
			bool cancellable = false,
			bool canRunInAnotherThread = false) : base(execute, canExecutePredicate, viewModel, description,
				viewModel?.ExceptionHandler, viewModel?.FileLogger, viewModel?.WindowHandle,
				viewModel as ILicensedAddInViewModelBase, cancellable, canRunInAnotherThread)
		{
		}
	}
}
