// Stand-in for Autodesk.Civil.DatabaseServices.Styles.CorridorStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class CorridorStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel(CorridorDisplayStyleType type) => GetDisplayStyle("Model." + type);
        public DisplayStyle GetDisplayStylePlan(CorridorDisplayStyleType type) => GetDisplayStyle("Plan." + type);
    }
}
