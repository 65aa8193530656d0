// Stand-in for Autodesk.Civil.DatabaseServices.Styles.HorizontalGeometryBandStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class HorizontalGeometryBandStyleCollection : StyleCollectionOf<HorizontalGeometryBandStyle> { }
}
