// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionViewLabelStylesRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class SectionViewLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection GradeLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection OffsetElevationLabelStyles => Collection<LabelStyleCollection>();
    }
}
