// Stand-in for Autodesk.Civil.Settings.SettingsPipeNetwork: the pipe network settings (their station format).
namespace Autodesk.Civil.Settings
{
    public partial class SettingsPipeNetwork
    {
        public SettingsStation Station { get; } = new SettingsStation();
    }
}
