// Part of the stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStylesRoot: the root node of the label styles.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesRoot : LabelStylesNode
    {
    }
}
