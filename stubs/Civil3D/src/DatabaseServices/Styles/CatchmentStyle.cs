// Stand-in for Autodesk.Civil.DatabaseServices.Styles.CatchmentStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class CatchmentStyle : StyleBase
    {
        public DisplayStyle GetDisplayStylePlan(CatchmentDisplayStylePlanType type) => GetDisplayStyle("Plan." + type);
    }
}
