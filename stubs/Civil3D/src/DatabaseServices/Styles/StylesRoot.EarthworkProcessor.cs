// Part of the stand-in for Autodesk.Civil.DatabaseServices.Styles.StylesRoot: the surface styles.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class StylesRoot
    {
        public SurfaceStyleCollection SurfaceStyles => new SurfaceStyleCollection { Db = PointStyles.Db };
    }
}
