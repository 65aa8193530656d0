// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StructureStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class StructureStyleCollection : StyleCollectionOf<StructureStyle> { }
}
