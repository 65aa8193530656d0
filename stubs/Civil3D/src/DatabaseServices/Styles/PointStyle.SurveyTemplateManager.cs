// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PointStyle: its marker and its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class PointStyle
    {
        public PointMarkerDisplayType MarkerType { get; set; }
        public string MarkerSymbolName { get; set; } = string.Empty;
        public CustomMarkerType CustomMarkerStyle { get; set; }

        public DisplayStyle GetDisplayStylePlan(PointDisplayStyleType type) => GetDisplayStyle("Plan." + type);
        public DisplayStyle GetDisplayStyleModel(PointDisplayStyleType type) => GetDisplayStyle("Model." + type);
        public DisplayStyle GetDisplayStyleProfile() => GetDisplayStyle("Profile");
        public DisplayStyle GetDisplayStyleSection() => GetDisplayStyle("Section");
    }
}
