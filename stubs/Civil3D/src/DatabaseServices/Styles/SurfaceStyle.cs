// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SurfaceStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SurfaceStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel(SurfaceDisplayStyleType type) => GetDisplayStyle("Model." + type);
        public DisplayStyle GetDisplayStylePlan(SurfaceDisplayStyleType type) => GetDisplayStyle("Plan." + type);
        public DisplayStyle GetDisplayStyleSection() => GetDisplayStyle("Section");
    }
}
