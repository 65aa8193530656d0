// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SurveyFigureSectionDisplayType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum SurveyFigureSectionDisplayType
    {
        CrossingMarkers = 0
    }
}
