// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStylesRoot: its point label styles.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesRoot
    {
        public PointLabelStylesRoot PointLabelStyles => Root<PointLabelStylesRoot>();
    }
}
