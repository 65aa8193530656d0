// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SuperelevationViewStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SuperelevationViewStyleCollection : StyleCollectionOf<SuperelevationViewStyle> { }
}
