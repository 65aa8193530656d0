// Stand-in for Autodesk.Civil.DatabaseServices.Styles.CantViewStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class CantViewStyle : StyleBase
    {
        public DisplayStyle GetDisplayStylePlan(CantViewDisplayStyleType type) => GetDisplayStyle("Plan." + type);
    }
}
