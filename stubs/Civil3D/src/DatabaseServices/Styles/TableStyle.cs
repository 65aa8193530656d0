// Stand-in for Autodesk.Civil.DatabaseServices.Styles.TableStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class TableStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleModel(TableDisplayStyleType type) => GetDisplayStyle("Model." + type);
        public DisplayStyle GetDisplayStylePlan(TableDisplayStyleType type) => GetDisplayStyle("Plan." + type);
    }
}
