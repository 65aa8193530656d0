// Stand-in for Autodesk.Civil.DatabaseServices.Styles.TableStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class TableStyleCollection : StyleCollectionOf<TableStyle> { }
}
