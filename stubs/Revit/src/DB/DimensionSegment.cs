// Stand-in for Revit's Autodesk.Revit.DB.DimensionSegment: one span of a dimension: its value and texts.
namespace Autodesk.Revit.DB
{
    public class DimensionSegment
    {
        public double? Value { get; set; }
        public string ValueOverride { get; set; } = string.Empty;
        public string Above { get; set; } = string.Empty;
        public string Below { get; set; } = string.Empty;
        public string Prefix { get; set; } = string.Empty;
        public string Suffix { get; set; } = string.Empty;
    }
}
