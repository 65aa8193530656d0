// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LinkStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class LinkStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel() => GetDisplayStyle("Model");
        public DisplayStyle GetDisplayStylePlan() => GetDisplayStyle("Plan");
        public DisplayStyle GetDisplayStyleSection() => GetDisplayStyle("Section");
        public DisplayStyle GetLinkDisplayStyleModel() => GetDisplayStyle("Model.Link");
        public DisplayStyle GetLinkDisplayStylePlan() => GetDisplayStyle("Plan.Link");
    }
}
