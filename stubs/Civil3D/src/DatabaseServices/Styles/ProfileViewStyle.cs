// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileViewStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class ProfileViewStyle : StyleBase
    {
        public DisplayStyle GetDisplayStylePlan(ProfileViewDisplayStyleType type) => GetDisplayStyle("Plan." + type);
    }
}
