using TELBEZO.Wpf.Shared.Handles;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    /// <summary>
    /// The constructor 012's view model lacks (written from its members and its window).
    /// </summary>
    internal partial class SaveTemplateChangesViewModel
    {
        public SaveTemplateChangesViewModel(ViewModelMain viewModelMain)
            : base(Commands.CivilAddIn, "Save Template Changes", new Win32WinFormWrapper(MainWindow.Instance))
        {
            _viewModelMain = viewModelMain;
            SaveAndProceedCommand = new RelayCommand(SelectTemplateLocation);
            DontSaveAndProceedCommand = new RelayCommand(ProceedWithoutSaving);
        }
    }
}
