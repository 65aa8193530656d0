/*
 * Exposes a depth-range settings view model through a getter-only property backed by a readonly
 * field, so it is set only during construction.
 */
using TELBEZO.C3D.Shared.ViewModels;
namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class OptionWindowViewModel : CivilViewModelBase
    {
        public CustomPipeDepthSettingsViewModel CustomPipeDepthSettingsViewModel
        {
            get
            {
                return _customPipeDepthSettingsViewModel;
            }
        }
        private readonly CustomPipeDepthSettingsViewModel _customPipeDepthSettingsViewModel;
    }
}
