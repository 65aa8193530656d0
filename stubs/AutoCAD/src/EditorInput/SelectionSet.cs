// Stand-in for Autodesk.AutoCAD.EditorInput.SelectionSet.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public partial class SelectionSet : IEnumerable<SelectedObject>
    {
        private readonly List<ObjectId> _ids;

        internal SelectionSet(IEnumerable<ObjectId> ids) { _ids = ids.ToList(); }

        public int Count => _ids.Count;
        public SelectedObject this[int index] => new SelectedObject(_ids[index]);
        public ObjectId[] GetObjectIds() => _ids.ToArray();

        public IEnumerator<SelectedObject> GetEnumerator() => _ids.Select(id => new SelectedObject(id)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
