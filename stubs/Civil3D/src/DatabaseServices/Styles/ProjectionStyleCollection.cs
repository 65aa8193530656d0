// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProjectionStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ProjectionStyleCollection : StyleCollectionOf<ProjectionStyle> { }
}
