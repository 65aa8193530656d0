// Stand-in for Autodesk.AutoCAD.EditorInput.PromptNestedEntityOptions: a pick of an entity inside blocks, made by the
// user or at a given point.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptNestedEntityOptions : PromptOptions
    {
        public PromptNestedEntityOptions(string message) : base(message) { }

        public Point3d NonInteractivePickPoint { get; set; }
        public bool UseNonInteractivePickPoint { get; set; }
    }
}
