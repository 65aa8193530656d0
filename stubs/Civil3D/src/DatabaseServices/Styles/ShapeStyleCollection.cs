// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ShapeStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ShapeStyleCollection : StyleCollectionOf<ShapeStyle> { }
}
