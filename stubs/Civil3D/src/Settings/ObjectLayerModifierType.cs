// Stand-in for Autodesk.Civil.Settings.ObjectLayerModifierType.
namespace Autodesk.Civil.Settings
{
    public enum ObjectLayerModifierType
    {
        None = 0,
        Prefix = 1,
        Suffix = 2
    }
}
