// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SurfaceStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SurfaceStyleCollection : StyleCollectionOf<SurfaceStyle> { }
}
