// Stand-in for Revit's Autodesk.Revit.DB.FilledRegion (members ScheduleXL calls): creating a region of a type in a view
// from its boundary loops.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class FilledRegion
    {
        public static FilledRegion Create(Document document, ElementId typeId, ElementId viewId, IList<CurveLoop> boundaries)
        {
            FilledRegion region = new FilledRegion { TypeId = typeId, OwnerViewId = viewId };
            foreach (CurveLoop loop in boundaries) region.BoundaryPoints.Add(loop.Select(c => c.GetEndPoint(0)).ToList());
            return document.Add(region);
        }
    }
}
