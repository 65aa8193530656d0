// Stand-in for Autodesk.AutoCAD.EditorInput.SelectedObject.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public partial class SelectedObject
    {
        internal SelectedObject(ObjectId id) { ObjectId = id; }

        public ObjectId ObjectId { get; }
    }
}
