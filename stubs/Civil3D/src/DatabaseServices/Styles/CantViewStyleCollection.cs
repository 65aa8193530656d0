// Stand-in for Autodesk.Civil.DatabaseServices.Styles.CantViewStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class CantViewStyleCollection : StyleCollectionOf<CantViewStyle> { }
}
