// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionalDataBandStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SectionalDataBandStyleCollection : StyleCollectionOf<SectionalDataBandStyle> { }
}
