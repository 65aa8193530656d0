// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ViewFrameStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ViewFrameStyleCollection : StyleCollectionOf<ViewFrameStyle> { }
}
