// Stand-in for Autodesk.Civil.SurfaceBoundaryType: a data clip boundary keeps the data added after it inside its outline.
namespace Autodesk.Civil
{
    public enum SurfaceBoundaryType
    {
        DataClip
    }
}
