// Stand-in for Autodesk.AutoCAD.Colors.TransparencyMethod.
namespace Autodesk.AutoCAD.Colors
{
    public enum TransparencyMethod
    {
        ByLayer = 0,
        ByBlock = 1,
        ByAlpha = 2
    }
}
