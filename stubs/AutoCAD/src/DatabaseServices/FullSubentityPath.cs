// Stand-in for Autodesk.AutoCAD.DatabaseServices.FullSubentityPath: the chain of objects from the outermost block
// reference to a nested entity, and the part of it meant.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct FullSubentityPath
    {
        private readonly ObjectId[] _ids;

        public FullSubentityPath(ObjectId[] objectIds, SubentityId subentId) { _ids = objectIds; SubentId = subentId; }

        public SubentityId SubentId { get; }
        public ObjectId[] GetObjectIds() => _ids;
    }
}
