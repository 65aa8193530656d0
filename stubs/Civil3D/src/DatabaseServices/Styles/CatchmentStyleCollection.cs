// Stand-in for Autodesk.Civil.DatabaseServices.Styles.CatchmentStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class CatchmentStyleCollection : StyleCollectionOf<CatchmentStyle> { }
}
