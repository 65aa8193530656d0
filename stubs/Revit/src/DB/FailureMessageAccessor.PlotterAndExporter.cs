// Stand-in for Revit's Autodesk.Revit.DB.FailureMessageAccessor: the elements a failure names besides its failing ones.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class FailureMessageAccessor
    {
        public ICollection<ElementId> GetAdditionalElementIds() => new List<ElementId>();
    }
}
