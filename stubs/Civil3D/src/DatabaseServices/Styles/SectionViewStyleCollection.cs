// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionViewStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SectionViewStyleCollection : StyleCollectionOf<SectionViewStyle> { }
}
