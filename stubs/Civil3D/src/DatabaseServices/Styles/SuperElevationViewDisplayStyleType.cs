// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SuperElevationViewDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum SuperElevationViewDisplayStyleType
    {
        Default = 0
    }
}
