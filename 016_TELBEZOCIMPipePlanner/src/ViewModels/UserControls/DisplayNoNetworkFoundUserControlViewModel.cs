using TELBEZO.C3D.Shared.ViewModels;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    /// <summary>
    /// View model holding the message shown when no pipe network is found.
    /// </summary>
    internal class DisplayNoNetworkFoundUserControlViewModel : CivilViewModelBase
    {
        public string DisplayMessage { get; set; }
    }
}
