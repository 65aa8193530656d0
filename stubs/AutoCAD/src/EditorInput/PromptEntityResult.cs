// Stand-in for Autodesk.AutoCAD.EditorInput.PromptEntityResult.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, ObjectId id) : base(status, null) { ObjectId = id; }
        internal PromptEntityResult(PromptStatus status, ObjectId id, string keyword) : base(status, keyword) { ObjectId = id; }

        public ObjectId ObjectId { get; }
        public Point3d PickedPoint { get; internal set; }
    }
}
