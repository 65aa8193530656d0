// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelSetStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class LabelSetStyleCollection : StyleCollectionOf<LabelSetStyle> { }
}
