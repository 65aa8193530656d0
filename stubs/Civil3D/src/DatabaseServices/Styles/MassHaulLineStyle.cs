// Stand-in for Autodesk.Civil.DatabaseServices.Styles.MassHaulLineStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class MassHaulLineStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleProfile(MassHaulLineDisplayStyleType type) => GetDisplayStyle("Profile." + type);
    }
}
