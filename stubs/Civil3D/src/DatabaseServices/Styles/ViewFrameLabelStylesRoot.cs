// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ViewFrameLabelStylesRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class ViewFrameLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection LabelStyles => Collection<LabelStyleCollection>();
    }
}
