// Stand-in for Autodesk.Civil.DatabaseServices.Styles.IntersectionStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class IntersectionStyleCollection : StyleCollectionOf<IntersectionStyle> { }
}
