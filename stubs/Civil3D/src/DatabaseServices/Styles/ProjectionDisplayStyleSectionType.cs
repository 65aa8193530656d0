// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProjectionDisplayStyleSectionType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum ProjectionDisplayStyleSectionType
    {
        Default = 0
    }
}
