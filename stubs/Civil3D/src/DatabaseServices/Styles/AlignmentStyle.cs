// Stand-in for Autodesk.Civil.DatabaseServices.Styles.AlignmentStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class AlignmentStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel(AlignmentDisplayStyleType type) => GetDisplayStyle("Model." + type);
        public DisplayStyle GetDisplayStylePlan(AlignmentDisplayStyleType type) => GetDisplayStyle("Plan." + type);
        public DisplayStyle GetDisplayStyleSection() => GetDisplayStyle("Section");
    }
}
