/*
 * Holds the state of the "Options" window, which creates a single custom pipe depth settings view
 * model and exposes it for binding.
 */
using TELBEZO.C3D.Shared.ViewModels;
namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal class OptionWindowViewModel: CivilViewModelBase
    {
        public CustomPipeDepthSettingsViewModel CustomPipeDepthSettingsViewModel { get; }

        public OptionWindowViewModel() : base(Commands.CivilAddIn, "Options")
        {
            CustomPipeDepthSettingsViewModel = new CustomPipeDepthSettingsViewModel();
        }
    }

}
