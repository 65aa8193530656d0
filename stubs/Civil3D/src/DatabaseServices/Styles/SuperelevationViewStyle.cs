// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SuperelevationViewStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SuperelevationViewStyle : StyleBase
    {
        public DisplayStyle GetDisplayStylePlan(SuperElevationViewDisplayStyleType type) => GetDisplayStyle("Plan." + type);
    }
}
