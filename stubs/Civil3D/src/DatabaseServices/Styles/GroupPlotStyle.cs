// Stand-in for Autodesk.Civil.DatabaseServices.Styles.GroupPlotStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class GroupPlotStyle : StyleBase
    {
        public DisplayStyle GetDisplayPlan(GroupPlotDisplayStyleType type) => GetDisplayStyle("Plan." + type);
    }
}
