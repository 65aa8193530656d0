// Stand-in for Autodesk.Civil.DatabaseServices.Styles.AssemblyStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class AssemblyStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel(AssemblyDisplayStyleType type) => GetDisplayStyle("Model." + type);
        public DisplayStyle GetDisplayStylePlan(AssemblyDisplayStyleType type) => GetDisplayStyle("Plan." + type);
    }
}
