// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PressureFittingStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PressureFittingStyleCollection : StyleCollectionOf<PressureFittingStyle> { }
}
