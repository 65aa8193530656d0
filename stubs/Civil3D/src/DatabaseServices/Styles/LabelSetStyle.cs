// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelSetStyle: a set of label styles.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelSetStyle : StyleBase
    {
    }
}
