// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProjectionStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ProjectionStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleProfile(ProjectionDisplayStyleProfileType type) => GetDisplayStyle("Profile." + type);
        public DisplayStyle GetDisplayStyleSection(ProjectionDisplayStyleSectionType type) => GetDisplayStyle("Section." + type);
    }
}
