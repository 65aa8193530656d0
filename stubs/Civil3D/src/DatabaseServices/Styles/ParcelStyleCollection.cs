// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ParcelStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ParcelStyleCollection : StyleCollectionOf<ParcelStyle> { }
}
