// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SuperelevationDataDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum SuperelevationDataDisplayStyleType
    {
        Default = 0
    }
}
