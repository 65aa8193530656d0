// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionSegmentBandStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SectionSegmentBandStyleCollection : StyleCollectionOf<SectionSegmentBandStyle> { }
}
