// Stand-in for Autodesk.Civil.DatabaseServices.Styles.GradingStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class GradingStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel(GradingDisplayStyleType type) => GetDisplayStyle("Model." + type);
        public DisplayStyle GetDisplayStylePlan(GradingDisplayStyleType type) => GetDisplayStyle("Plan." + type);
    }
}
