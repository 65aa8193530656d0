// Stand-in for Autodesk.Civil.DatabaseServices.Styles.InterferenceStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class InterferenceStyleCollection : StyleCollectionOf<InterferenceStyle> { }
}
