using TELBEZO.Wpf.Shared.Handles;

namespace TELBEZO.CIM.LabelGenie.ViewModels.UserControls
{
    /// <summary>
    /// The label panel's constructor (the file holds none; written from ViewModelMain, its caller).
    /// </summary>
    partial class LabelPanelViewModel
    {
        public LabelPanelViewModel(ViewModelMain ownerVM)
            : base(Commands.CivilAddIn, "Label Panel", new Win32WinFormWrapper(MainWindow.Instance))
        {
            this.ownerVM = ownerVM;
        }
    }
}
