// Stand-in for Autodesk.Civil.Settings.SettingsAlignment: the alignment settings, which carry ambient settings of their
// own (PipePlanner reads their area unit).
namespace Autodesk.Civil.Settings
{
    public class SettingsAlignment : SettingsAmbient
    {
    }
}
