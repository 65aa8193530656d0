// Stand-in for Autodesk.Civil.DatabaseServices.Styles.GroupPlotStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class GroupPlotStyleCollection : StyleCollectionOf<GroupPlotStyle> { }
}
