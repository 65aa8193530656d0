// Stand-in for Revit's Autodesk.Revit.DB.LinePattern: a line pattern's name and its dash, space and dot segments.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class LinePattern
    {
        public string Name { get; set; } = string.Empty;

        public List<LinePatternSegment> Segments { get; set; } = new List<LinePatternSegment>();

        public IList<LinePatternSegment> GetSegments() => new List<LinePatternSegment>(Segments);
    }
}
