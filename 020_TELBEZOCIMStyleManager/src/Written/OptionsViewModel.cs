using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public partial class OptionsViewModel
    {
        /// <summary>The options window's view model (its constructor written): the user's settings, and OK to keep them.</summary>
        public OptionsViewModel() : base(Commands.AddIn, "Options")
        {
            _OkCommand = new AddInRelayCommand(OKClick, viewModel: this);
            UserSettings settings = UserSettings.GetInstance();
            RememberWindowSizeAndPosition = settings.RememberLastWindowSizeAndPosition;
            ShowTypeColumnInRightTable = settings.ShowTypeColumnInRightTable;
            ShowDateModifiedColumnInRightTable = settings.ShowDateModifiedColumnInRightTable;
            ComboBoxSortingSelectedItem = settings.SortCategory;
        }
    }
}
