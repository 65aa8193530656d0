// Stand-in for Autodesk.Civil.DatabaseServices.Styles.MarkerStyleBase: a marker style's plan and model display styles.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract class MarkerStyleBase : StyleBase
    {
        public DisplayStyle GetMarkerDisplayStyleModel() => GetDisplayStyle("Model.Marker");
        public DisplayStyle GetMarkerDisplayStylePlan() => GetDisplayStyle("Plan.Marker");
    }
}
