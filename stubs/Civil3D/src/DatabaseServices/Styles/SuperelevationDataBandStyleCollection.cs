// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SuperelevationDataBandStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SuperelevationDataBandStyleCollection : StyleCollectionOf<SuperelevationDataBandStyle> { }
}
