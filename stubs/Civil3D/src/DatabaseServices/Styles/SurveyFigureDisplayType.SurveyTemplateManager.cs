// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SurveyFigureDisplayType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum SurveyFigureDisplayType
    {
        Line = 0,
        LineSegmentMidpoints = 1,
        LineSegmentEndpoints = 2,
        LineSegmentMarkers = 3
    }
}
