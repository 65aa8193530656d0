// Stand-in for Autodesk.AutoCAD.EditorInput.Editor: nested picks and crossing windows. A nested pick takes its
// scripted answer as handles, the outermost block reference first and the picked entity last; a crossing window takes
// the model-space entities whose extents touch it.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public partial class Editor
    {
        public PromptNestedEntityResult GetNestedEntity(PromptNestedEntityOptions options)
        {
            var answer = Ask(options.Message);
            if (answer == null) return new PromptNestedEntityResult(PromptStatus.Cancel, ObjectId.Null, null, Point3d.Origin);
            var db = _document.Database;
            var ids = Handles(answer).Where(h => db.Lookup(h) != null).Select(h => db.Lookup(h).ObjectId).ToList();
            if (ids.Count == 0) return new PromptNestedEntityResult(PromptStatus.Error, ObjectId.Null, null, Point3d.Origin);
            var containers = ids.Take(ids.Count - 1).Reverse().ToArray();
            return new PromptNestedEntityResult(PromptStatus.OK, ids.Last(), containers,
                options.UseNonInteractivePickPoint ? options.NonInteractivePickPoint : Point3d.Origin);
        }

        public PromptSelectionResult SelectCrossingWindow(Point3d pt1, Point3d pt2, SelectionFilter filter)
        {
            double minX = System.Math.Min(pt1.X, pt2.X), maxX = System.Math.Max(pt1.X, pt2.X);
            double minY = System.Math.Min(pt1.Y, pt2.Y), maxY = System.Math.Max(pt1.Y, pt2.Y);
            var ids = ModelSpace()
                .Where(e => filter == null || filter.Matches(e))
                .Where(e => e.Bounds is Extents3d b && b.MinPoint.X <= maxX && b.MaxPoint.X >= minX && b.MinPoint.Y <= maxY && b.MaxPoint.Y >= minY)
                .Select(e => e.ObjectId).ToList();
            return ids.Count == 0
                ? new PromptSelectionResult(PromptStatus.Error, null)
                : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ids));
        }
    }
}
