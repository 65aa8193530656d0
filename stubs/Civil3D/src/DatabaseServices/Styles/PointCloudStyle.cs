// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PointCloudStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PointCloudStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel(PointCloudDisplayStyleType type) => GetDisplayStyle("Model." + type);
        public DisplayStyle GetDisplayStylePlan(PointCloudDisplayStyleType type) => GetDisplayStyle("Plan." + type);
    }
}
