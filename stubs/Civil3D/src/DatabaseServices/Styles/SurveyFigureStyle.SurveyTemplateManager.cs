// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SurveyFigureStyle: a figure style with a display style per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class SurveyFigureStyle : StyleBase
    {
        public DisplayStyle GetDisplayStylePlan(SurveyFigureDisplayType type) => GetDisplayStyle("Plan." + type);
        public DisplayStyle GetDisplayStyleModel(SurveyFigureDisplayType type) => GetDisplayStyle("Model." + type);
        public DisplayStyle GetDisplayStyleProfile(SurveyFigureProfileDisplayType type) => GetDisplayStyle("Profile." + type);
        public DisplayStyle GetDisplayStyleSection(SurveyFigureSectionDisplayType type) => GetDisplayStyle("Section." + type);
    }
}
