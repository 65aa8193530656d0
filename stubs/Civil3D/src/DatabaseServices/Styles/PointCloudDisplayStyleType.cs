// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PointCloudDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum PointCloudDisplayStyleType
    {
        Default = 0
    }
}
