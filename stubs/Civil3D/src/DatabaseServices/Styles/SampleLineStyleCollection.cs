// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SampleLineStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SampleLineStyleCollection : StyleCollectionOf<SampleLineStyle> { }
}
