using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    partial class ConfirmationViewModel
    {
        /// <summary>The confirmation prompt's view model (its constructor written): its action and cancel buttons.</summary>
        public ConfirmationViewModel() : base(Commands.AddIn, "Confirmation")
        {
            ActCommand = new AddInRelayCommand(OnClickOk, viewModel: this);
            CNCommand = new AddInRelayCommand(OnClickCancel, viewModel: this);
        }
    }
}
