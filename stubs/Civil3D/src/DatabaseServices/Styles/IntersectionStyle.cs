// Stand-in for Autodesk.Civil.DatabaseServices.Styles.IntersectionStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class IntersectionStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel() => GetDisplayStyle("Model");
        public DisplayStyle GetDisplayStylePlan() => GetDisplayStyle("Plan");
    }
}
