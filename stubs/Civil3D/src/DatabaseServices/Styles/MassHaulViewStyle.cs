// Stand-in for Autodesk.Civil.DatabaseServices.Styles.MassHaulViewStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class MassHaulViewStyle : StyleBase
    {
        public DisplayStyle GetDisplayStylePlan(MassHaulViewDisplayStyleType type) => GetDisplayStyle("Plan." + type);
    }
}
