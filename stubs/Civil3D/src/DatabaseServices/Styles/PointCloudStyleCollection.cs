// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PointCloudStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PointCloudStyleCollection : StyleCollectionOf<PointCloudStyle> { }
}
