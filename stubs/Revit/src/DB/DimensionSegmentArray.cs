// Stand-in for Revit's Autodesk.Revit.DB.DimensionSegmentArray: the segments of a dimension.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class DimensionSegmentArray : IEnumerable<DimensionSegment>
    {
        private readonly List<DimensionSegment> segments;

        internal DimensionSegmentArray(IEnumerable<DimensionSegment> segments) { this.segments = new List<DimensionSegment>(segments); }

        public int Size => segments.Count;

        public IEnumerator<DimensionSegment> GetEnumerator() => segments.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
