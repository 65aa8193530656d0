// Stand-in for Autodesk.Civil.DatabaseServices.Styles.MatchLineStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class MatchLineStyle : StyleBase
    {
        public DisplayStyle GetLinesDisplayStylePlan() => GetDisplayStyle("Plan.Lines");
        public DisplayStyle GetMatchLineMaskDisplayStylePlan() => GetDisplayStyle("Plan.MatchLineMask");
    }
}
