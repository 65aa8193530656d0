// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelSetStylesRoot: the label set styles of alignments and profiles.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class LabelSetStylesRoot : StylesRootBase
    {
        public AlignmentLabelSetStyleCollection AlignmentLabelSetStyles => Collection<AlignmentLabelSetStyleCollection>();
        public ProfileLabelSetStyleCollection ProfileLabelSetStyles => Collection<ProfileLabelSetStyleCollection>();
    }
}
