// Stand-in for Autodesk.Civil.DatabaseServices.Styles.VerticalGeometryBandStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class VerticalGeometryBandStyleCollection : StyleCollectionOf<VerticalGeometryBandStyle> { }
}
