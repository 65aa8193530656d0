// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class ProfileStyle : StyleBase
    {
        public DisplayStyle GetChain3DDisplayStyleModel() => GetDisplayStyle("Model.Chain3D");
        public DisplayStyle GetDisplayStyleProfile(ProfileDisplayStyleProfileType type) => GetDisplayStyle("Profile." + type);
        public DisplayStyle GetProfileMarkerDisplayStyleSection() => GetDisplayStyle("Section.ProfileMarker");
    }
}
