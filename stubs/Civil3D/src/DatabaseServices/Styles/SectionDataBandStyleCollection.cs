// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionDataBandStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SectionDataBandStyleCollection : StyleCollectionOf<SectionDataBandStyle> { }
}
