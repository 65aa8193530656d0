// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProjectionDisplayStyleProfileType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum ProjectionDisplayStyleProfileType
    {
        Default = 0
    }
}
