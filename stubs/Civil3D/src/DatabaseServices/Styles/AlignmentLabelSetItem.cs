// Stand-in for Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetItem: a label of an alignment label set, with
// its station increment.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class AlignmentLabelSetItem : BaseLabelSetItem
    {
        public double Increment { get; set; }
    }
}
