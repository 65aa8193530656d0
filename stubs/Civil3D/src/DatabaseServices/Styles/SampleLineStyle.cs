// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SampleLineStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SampleLineStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel(SampleLineDisplayStyleType type) => GetDisplayStyle("Model." + type);
        public DisplayStyle GetDisplayStylePlan(SampleLineDisplayStyleType type) => GetDisplayStyle("Plan." + type);
    }
}
