// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ParcelStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class ParcelStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel(ParcelDisplayStyleType type) => GetDisplayStyle("Model." + type);
        public DisplayStyle GetDisplayStylePlan(ParcelDisplayStyleType type) => GetDisplayStyle("Plan." + type);
        public DisplayStyle GetDisplayStyleSection() => GetDisplayStyle("Section");
    }
}
