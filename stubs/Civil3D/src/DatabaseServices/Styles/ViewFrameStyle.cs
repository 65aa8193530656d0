// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ViewFrameStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ViewFrameStyle : StyleBase
    {
        public DisplayStyle GetViewFrameBoundaryDisplayStylePlan() => GetDisplayStyle("Plan.ViewFrameBoundary");
    }
}
