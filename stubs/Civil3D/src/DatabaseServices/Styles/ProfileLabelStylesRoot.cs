// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileLabelStylesRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class ProfileLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection CurveLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection GradeBreakLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection HorizontalGeometryPointLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection LineLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection MajorStationLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection MinorStationLabelStyles => Collection<LabelStyleCollection>();
    }
}
