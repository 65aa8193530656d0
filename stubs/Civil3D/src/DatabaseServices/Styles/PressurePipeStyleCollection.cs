// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PressurePipeStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PressurePipeStyleCollection : StyleCollectionOf<PressurePipeStyle> { }
}
