// Stand-in for Autodesk.AutoCAD.EditorInput.PromptNestedEntityResult: the entity picked and the block references it
// was picked through (the innermost first).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptNestedEntityResult : PromptEntityResult
    {
        private readonly ObjectId[] _containers;

        internal PromptNestedEntityResult(PromptStatus status, ObjectId id, ObjectId[] containers, Point3d picked) : base(status, id)
        {
            _containers = containers ?? new ObjectId[0];
            PickedPoint = picked;
        }

        public ObjectId[] GetContainers() => (ObjectId[])_containers.Clone();
    }
}
