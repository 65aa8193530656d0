// Stand-in for Autodesk.AutoCAD.Interop.Common.AcadObject (an object's COM counterpart): carries the
// object's id, which DBObject.FromAcadObject gives back.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadObject
    {
        public AcadObject(ObjectId id) { Id = id; }

        public ObjectId Id { get; }
        public long ObjectID => Id.OldIdPtr;
        public string Handle => Id.Handle.ToString();
    }
}
