// Stand-in for Revit's Autodesk.Revit.DB.FailuresAccessor: removing a warning and the elements it names.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class FailuresAccessor
    {
        public void DeleteWarning(FailureMessageAccessor failure) => messages.Remove(failure);

        public void DeleteElements(IList<ElementId> idsToDelete)
        {
            foreach (ElementId id in idsToDelete) Document.Delete(id);
        }
    }
}
