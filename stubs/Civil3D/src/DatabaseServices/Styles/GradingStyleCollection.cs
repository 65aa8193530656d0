// Stand-in for Autodesk.Civil.DatabaseServices.Styles.GradingStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class GradingStyleCollection : StyleCollectionOf<GradingStyle> { }
}
