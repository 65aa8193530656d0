// Stand-in for Autodesk.Civil.DatabaseServices.Styles.InterferenceStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class InterferenceStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel(InterferenceDisplayStyleType type) => GetDisplayStyle("Model." + type);
        public DisplayStyle GetDisplayStylePlan(InterferenceDisplayStyleType type) => GetDisplayStyle("Plan." + type);
        public DisplayStyle GetDisplayStyleSection(InterferenceDisplayStyleType type) => GetDisplayStyle("Section." + type);
    }
}
