// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PipeStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PipeStyleCollection : StyleCollectionOf<PipeStyle> { }
}
