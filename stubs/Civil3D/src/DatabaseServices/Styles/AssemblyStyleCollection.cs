// Stand-in for Autodesk.Civil.DatabaseServices.Styles.AssemblyStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class AssemblyStyleCollection : StyleCollectionOf<AssemblyStyle> { }
}
