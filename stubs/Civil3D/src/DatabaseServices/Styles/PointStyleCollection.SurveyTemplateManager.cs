// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PointStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class PointStyleCollection : StyleCollectionOf<PointStyle> { }
}
