// Stand-in for Revit's Autodesk.Revit.DB.FailureMessageAccessor (members ProjectProcessor's failure handler calls): the
// elements that failed.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class FailureMessageAccessor
    {
        private readonly List<ElementId> failingElementIds = new List<ElementId>();

        public ICollection<ElementId> GetFailingElementIds() => failingElementIds;
    }
}
