// Stand-in for Revit's Autodesk.Revit.DB.FilledRegion (members ScheduleXL calls): creating a region of a type in a view
// from its boundary loops, and the line style of its boundary.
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

        /// <summary>The line style of the region's boundary (InvalidElementId: the type's own).</summary>
        public ElementId LineStyleId { get; set; } = ElementId.InvalidElementId;

        public void SetLineStyleId(ElementId lineStyleId)
        {
            Document.CheckModifiable();
            LineStyleId = lineStyleId;
            Document.MarkModified(Id);
        }
    }
}
