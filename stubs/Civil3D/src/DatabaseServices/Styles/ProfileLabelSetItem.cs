// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetItem: a label of a profile label set.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ProfileLabelSetItem : BaseLabelSetItem
    {
    }
}
