// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PressureNetworkDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum PressureNetworkDisplayStyleType
    {
        Default = 0
    }
}
