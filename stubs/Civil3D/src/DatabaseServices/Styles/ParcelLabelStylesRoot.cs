// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ParcelLabelStylesRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class ParcelLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection AreaLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection CurveLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection LineLabelStyles => Collection<LabelStyleCollection>();
    }
}
