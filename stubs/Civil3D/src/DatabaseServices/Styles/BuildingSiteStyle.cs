// Stand-in for Autodesk.Civil.DatabaseServices.Styles.BuildingSiteStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class BuildingSiteStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel(BuildingSiteDisplayStyleType type) => GetDisplayStyle("Model." + type);
        public DisplayStyle GetDisplayStylePlan(BuildingSiteDisplayStyleType type) => GetDisplayStyle("Plan." + type);
    }
}
