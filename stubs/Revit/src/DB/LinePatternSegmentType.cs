// Stand-in for Revit's Autodesk.Revit.DB.LinePatternSegmentType: the kinds of line pattern segments.
namespace Autodesk.Revit.DB
{
    public enum LinePatternSegmentType
    {
        Dash = 0,
        Space = 1,
        Dot = 2
    }
}
