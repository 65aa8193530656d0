// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SurveyFigureProfileDisplayType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum SurveyFigureProfileDisplayType
    {
        CrossingMarkers = 0
    }
}
