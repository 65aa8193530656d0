// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PipeStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PipeStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel() => GetDisplayStyle("Model");
        public DisplayStyle GetDisplayStylePlan(PipeDisplayStylePlanType type) => GetDisplayStyle("Plan." + type);
        public DisplayStyle GetDisplayStyleProfile(PipeDisplayStyleProfileType type) => GetDisplayStyle("Profile." + type);
        public DisplayStyle GetDisplayStyleSection(PipeDisplayStyleSectionType type) => GetDisplayStyle("Section." + type);
    }
}
