// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PressurePipeStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PressurePipeStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel() => GetDisplayStyle("Model");
        public DisplayStyle GetDisplayStylePlan(PressurePipeDisplayStylePlanType type) => GetDisplayStyle("Plan." + type);
        public DisplayStyle GetDisplayStyleProfile(PressurePipeDisplayStyleProfileType type) => GetDisplayStyle("Profile." + type);
        public DisplayStyle GetDisplayStyleSection(PressurePipeDisplayStyleSectionType type) => GetDisplayStyle("Section." + type);
    }
}
