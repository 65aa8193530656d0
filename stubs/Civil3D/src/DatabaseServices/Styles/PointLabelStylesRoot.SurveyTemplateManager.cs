// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PointLabelStylesRoot.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class PointLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection LabelStyles => Collection<LabelStyleCollection>();
    }
}
