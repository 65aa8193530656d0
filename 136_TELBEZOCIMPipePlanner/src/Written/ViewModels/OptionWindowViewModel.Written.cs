namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    /// <summary>
    /// The options window's start (written: the piece holds none): it makes the depth table's view model.
    /// </summary>
    internal partial class OptionWindowViewModel
    {
        public OptionWindowViewModel() : base(Commands.CivilAddIn, "Options")
        {
            _customPipeDepthSettingsViewModel = new CustomPipeDepthSettingsViewModel();
        }
    }
}
