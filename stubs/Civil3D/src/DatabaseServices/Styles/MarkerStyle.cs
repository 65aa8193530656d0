// Stand-in for Autodesk.Civil.DatabaseServices.Styles.MarkerStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class MarkerStyle : MarkerStyleBase
    {
        public DisplayStyle GetMarkerDisplayStyleProfile() => GetDisplayStyle("Profile.Marker");
        public DisplayStyle GetMarkerDisplayStyleSection() => GetDisplayStyle("Section.Marker");
    }
}
