// Stand-in for Autodesk.Civil.DatabaseServices.Styles.MarkerStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class MarkerStyleCollection : StyleCollectionOf<MarkerStyle> { }
}
