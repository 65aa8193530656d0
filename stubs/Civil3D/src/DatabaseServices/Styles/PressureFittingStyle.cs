// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PressureFittingStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PressureFittingStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel() => GetDisplayStyle("Model");
        public DisplayStyle GetDisplayStylePlan() => GetDisplayStyle("Plan");
        public DisplayStyle GetDisplayStyleProfile() => GetDisplayStyle("Profile");
        public DisplayStyle GetDisplayStyleSection(PressureFittingDisplayStyleSectionType type) => GetDisplayStyle("Section." + type);
    }
}
