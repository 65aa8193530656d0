// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SurfaceStyle.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SurfaceStyle : StyleBase { }
}
