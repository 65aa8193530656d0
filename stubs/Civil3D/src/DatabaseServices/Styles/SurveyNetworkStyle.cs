// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SurveyNetworkStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SurveyNetworkStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel(SurveyNetworkDisplayStyleType type) => GetDisplayStyle("Model." + type);
        public DisplayStyle GetDisplayStylePlan(SurveyNetworkDisplayStyleType type) => GetDisplayStyle("Plan." + type);
    }
}
