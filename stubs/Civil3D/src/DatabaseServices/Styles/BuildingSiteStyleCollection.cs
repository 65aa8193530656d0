// Stand-in for Autodesk.Civil.DatabaseServices.Styles.BuildingSiteStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class BuildingSiteStyleCollection : StyleCollectionOf<BuildingSiteStyle> { }
}
