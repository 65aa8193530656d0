// Part of the stand-in for Autodesk.AutoCAD.Internal.Utils (members AutoGrader calls): the host draws nothing, so there
// are no graphics to flush.
namespace Autodesk.AutoCAD.Internal
{
    public static partial class Utils
    {
        public static void FlushGraphics() { }
    }
}
