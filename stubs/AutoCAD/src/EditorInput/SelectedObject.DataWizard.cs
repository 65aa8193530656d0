// Stand-in for Autodesk.AutoCAD.EditorInput.SelectedObject: read as the id it selects (as a selection set's items are
// when enumerated as ids).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public partial class SelectedObject
    {
        public static explicit operator ObjectId(SelectedObject selected) => selected.ObjectId;
    }
}
