// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionLabelStylesRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class SectionLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection CorridorPointLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection GradeBreakLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection MajorOffsetLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection MinorOffsetLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection SegmentLabelStyles => Collection<LabelStyleCollection>();
    }
}
