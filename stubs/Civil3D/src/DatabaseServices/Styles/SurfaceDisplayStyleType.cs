// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum SurfaceDisplayStyleType
    {
        Default = 0
    }
}
