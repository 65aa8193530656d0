// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionViewStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SectionViewStyle : StyleBase
    {
        public DisplayStyle GetDisplayStylePlan(SectionViewDisplayStyleType type) => GetDisplayStyle("Plan." + type);
    }
}
