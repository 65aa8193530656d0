// Stand-in for Autodesk.Civil.DatabaseServices.Styles.MassHaulViewStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class MassHaulViewStyleCollection : StyleCollectionOf<MassHaulViewStyle> { }
}
