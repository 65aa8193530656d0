// Stand-in for Autodesk.Civil.DatabaseServices.Styles.MassHaulLineStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class MassHaulLineStyleCollection : StyleCollectionOf<MassHaulLineStyle> { }
}
