// Stand-in for Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class AlignmentLabelSetStyleCollection : StyleCollectionOf<AlignmentLabelSetStyle> { }
}
