// Stand-in for Autodesk.AutoCAD.Internal.Utils: moves the keyboard focus to the drawing (no window here).
namespace Autodesk.AutoCAD.Internal
{
    public static class Utils
    {
        public static void SetFocusToDwgView() { }
    }
}
