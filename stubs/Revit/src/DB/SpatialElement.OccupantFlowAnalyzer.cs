// Stand-in for Revit's Autodesk.Revit.DB.SpatialElement (members OccupantFlowAnalyzer calls): its boundary, as loops of
// points written in the document file (the first the outer loop), given as segments of straight lines.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class SpatialElement
    {
        public List<List<XYZ>> BoundaryLoops { get; set; } = new List<List<XYZ>>();

        public bool ShouldSerializeBoundaryLoops() => BoundaryLoops.Count > 0;

        /// <summary>The height of the element's bottom above its level, as written in the document file.</summary>
        public double BaseOffset { get; set; }

        public IList<IList<BoundarySegment>> GetBoundarySegments(SpatialElementBoundaryOptions options)
        {
            List<IList<BoundarySegment>> loops = new List<IList<BoundarySegment>>();
            foreach (List<XYZ> points in BoundaryLoops)
            {
                List<BoundarySegment> loop = new List<BoundarySegment>();
                for (int i = 0; i < points.Count; i++)
                {
                    XYZ a = points[i], b = points[(i + 1) % points.Count];
                    if (a.DistanceTo(b) > 1.0e-9) loop.Add(new BoundarySegment(Line.CreateBound(a, b)));
                }
                loops.Add(loop);
            }
            return loops;
        }
    }

    /// <summary>Stand-in for Revit's Autodesk.Revit.DB.BoundarySegment: one curve of a spatial element's boundary.</summary>
    public class BoundarySegment
    {
        private readonly Curve curve;

        internal BoundarySegment(Curve curve) { this.curve = curve; }

        public ElementId ElementId => ElementId.InvalidElementId;

        public Curve GetCurve() => curve;
    }
}
