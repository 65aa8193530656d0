// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StructureStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class StructureStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel() => GetDisplayStyle("Model");
        public DisplayStyle GetDisplayStylePlan(StructureDisplayStylePlanType type) => GetDisplayStyle("Plan." + type);
        public DisplayStyle GetDisplayStyleProfile(StructureDisplayStyleProfileType type) => GetDisplayStyle("Profile." + type);
        public DisplayStyle GetDisplayStyleSection(StructureDisplayStyleSectionType type) => GetDisplayStyle("Section." + type);
    }
}
