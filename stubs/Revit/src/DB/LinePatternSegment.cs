// Stand-in for Revit's Autodesk.Revit.DB.LinePatternSegment: one segment of a line pattern (its kind and length in feet).
namespace Autodesk.Revit.DB
{
    public class LinePatternSegment
    {
        public LinePatternSegmentType Type { get; set; }

        public double Length { get; set; }
    }
}
