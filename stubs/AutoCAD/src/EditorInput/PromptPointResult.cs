// Stand-in for Autodesk.AutoCAD.EditorInput.PromptPointResult: the point a prompt was answered with.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, Point3d value) : base(status, null) { Value = value; }

        public Point3d Value { get; }
    }
}
