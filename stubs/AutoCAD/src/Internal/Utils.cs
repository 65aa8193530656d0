// Stand-in for Autodesk.AutoCAD.Internal.Utils: the host has no drawing window to focus.
namespace Autodesk.AutoCAD.Internal
{
    public static partial class Utils
    {
        public static void SetFocusToDwgView() { }
    }
}
