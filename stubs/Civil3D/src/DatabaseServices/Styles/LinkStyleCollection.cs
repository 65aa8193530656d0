// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LinkStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class LinkStyleCollection : StyleCollectionOf<LinkStyle> { }
}
