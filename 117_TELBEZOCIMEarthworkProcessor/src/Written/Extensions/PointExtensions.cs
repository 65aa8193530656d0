using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// Asking the user for a point (written from its caller).
    /// </summary>
    internal static class PointExtensions
    {
        /// <summary>The point the user picks; false, with the point unchanged, when the user cancels.</summary>
        internal static bool PromptForPoint(this Point3d point, out Point3d picked)
        {
            var result = EarthworkProcessor.Editor.GetPoint("\nSpecify the insertion point: ");
            picked = result.Status == PromptStatus.OK ? result.Value : point;
            return result.Status == PromptStatus.OK;
        }
    }
}
