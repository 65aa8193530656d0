// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ShapeStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ShapeStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel(ShapeDisplayStyleType type) => GetDisplayStyle("Model." + type);
        public DisplayStyle GetDisplayStylePlan(ShapeDisplayStyleType type) => GetDisplayStyle("Plan." + type);
        public DisplayStyle GetDisplayStyleProfile(ShapeDisplayStyleType type) => GetDisplayStyle("Profile." + type);
        public DisplayStyle GetDisplayStyleSection(ShapeDisplayStyleType type) => GetDisplayStyle("Section." + type);
    }
}
