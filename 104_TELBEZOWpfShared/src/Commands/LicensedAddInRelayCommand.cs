using System;
using TELBEZO.Wpf.Shared.ViewModels;

namespace TELBEZO.Wpf.Shared.Commands
{
	/// <summary>
	/// Command of a licensed add-in view model (written from its callers): like AddInRelayCommand, and it runs its
	/// action only while the licensed view model still reports a valid license.
	/// </summary>
	public class LicensedAddInRelayCommand : RelayCommandBase
	{
		public LicensedAddInRelayCommand(
			Action<object> execute,
			IAddInViewModelBase viewModel,
			Predicate<object> canExecutePredicate,
			ILicensedAddInViewModelBase licensedAddInViewModelBase,
			string description = "executing the command",
			bool cancellable = false,
			bool canRunInAnotherThread = false) : base(execute, canExecutePredicate, viewModel, description,
				viewModel?.ExceptionHandler, viewModel?.FileLogger, viewModel?.WindowHandle,
				licensedAddInViewModelBase, cancellable, canRunInAnotherThread)
		{
		}
	}
}
