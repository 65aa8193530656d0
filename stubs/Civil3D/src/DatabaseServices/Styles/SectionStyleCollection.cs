// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SectionStyleCollection : StyleCollectionOf<SectionStyle> { }
}
