// Stand-in for Autodesk.Civil.DatabaseServices.Styles.MatchLineStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class MatchLineStyleCollection : StyleCollectionOf<MatchLineStyle> { }
}
