// Part of the stand-in for Autodesk.AutoCAD.EditorInput.SelectionSet (members AutoGrader calls): a selection made of
// given objects.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public partial class SelectionSet
    {
        public static SelectionSet FromObjectIds(IEnumerable<ObjectId> ids) => new SelectionSet(ids);
    }
}
