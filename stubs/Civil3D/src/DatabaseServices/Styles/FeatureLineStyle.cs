// Stand-in for Autodesk.Civil.DatabaseServices.Styles.FeatureLineStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class FeatureLineStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleProfile(FeatureLineDisplayStyleProfileType type) => GetDisplayStyle("Profile." + type);
        public DisplayStyle GetFeatureLineDisplayStyleModel() => GetDisplayStyle("Model.FeatureLine");
        public DisplayStyle GetFeatureLineDisplayStylePlan() => GetDisplayStyle("Plan.FeatureLine");
        public DisplayStyle GetSectionMarkerDisplayStyleSection() => GetDisplayStyle("Section.SectionMarker");
    }
}
