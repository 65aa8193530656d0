// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PressureAppurtenanceStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PressureAppurtenanceStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel() => GetDisplayStyle("Model");
        public DisplayStyle GetDisplayStylePlan() => GetDisplayStyle("Plan");
        public DisplayStyle GetDisplayStyleProfile() => GetDisplayStyle("Profile");
        public DisplayStyle GetDisplayStyleSection(PressureAppurtenanceDisplayStyleSectionType type) => GetDisplayStyle("Section." + type);
    }
}
