// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PressureAppurtenanceDisplayStyleSectionType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum PressureAppurtenanceDisplayStyleSectionType
    {
        Default = 0
    }
}
