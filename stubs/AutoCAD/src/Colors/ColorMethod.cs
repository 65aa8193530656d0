// Stand-in for Autodesk.AutoCAD.Colors.ColorMethod.
namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod
    {
        ByLayer = 192,
        ByBlock = 193,
        ByColor = 194,
        ByAci = 195,
        Foreground = 197,
        None = 200
    }
}
