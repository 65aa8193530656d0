// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStylesRoot: the label style roots of each kind of object.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesRoot
    {
        public LabelStylesAlignmentRoot AlignmentLabelStyles => Root<LabelStylesAlignmentRoot>();
        public CatchmentLabelStylesRoot CatchmentLabelStyles => Root<CatchmentLabelStylesRoot>();
        public IntersectionLabelStylesRoot IntersectionLabelStyles => Root<IntersectionLabelStylesRoot>();
        public MatchLineLabelStylesRoot MatchLineLabelStyles => Root<MatchLineLabelStylesRoot>();
        public ParcelLabelStylesRoot ParcelLabelStyles => Root<ParcelLabelStylesRoot>();
        public PipeLabelStylesRoot PipeLabelStyles => Root<PipeLabelStylesRoot>();
        public ProfileLabelStylesRoot ProfileLabelStyles => Root<ProfileLabelStylesRoot>();
        public ProfileViewLabelStylesRoot ProfileViewLabelStyles => Root<ProfileViewLabelStylesRoot>();
        public ProjectionLabelStylesRoot ProjectionLabelStyles => Root<ProjectionLabelStylesRoot>();
        public SampleLineLabelStylesRoot SampleLineLabelStyles => Root<SampleLineLabelStylesRoot>();
        public SectionLabelStylesRoot SectionLabelStyles => Root<SectionLabelStylesRoot>();
        public SectionViewLabelStylesRoot SectionViewLabelStyles => Root<SectionViewLabelStylesRoot>();
        public StructureLabelStylesRoot StructureLabelStyles => Root<StructureLabelStylesRoot>();
        public SurfaceLabelStylesRoot SurfaceLabelStyles => Root<SurfaceLabelStylesRoot>();
        public ViewFrameLabelStylesRoot ViewFrameLabelStyles => Root<ViewFrameLabelStylesRoot>();
        public LabelStyleCollection GeneralCurveLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection GeneralLineLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection GeneralLinkLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection GeneralMarkerLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection GeneralNoteLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection GeneralShapeLabelStyles => Collection<LabelStyleCollection>();
        public LabelStylesSurveyRoot GetSurveyLabelStyles() => Root<LabelStylesSurveyRoot>("SurveyLabelStyles");
        public LabelStylesPressureNetworkLinkRoot GetPressurePipeLabelStyles() => Root<LabelStylesPressureNetworkLinkRoot>("PressurePipeLabelStyles");
        public LabelStylesPressureFittingRoot GetPressureFittingLabelStyles() => Root<LabelStylesPressureFittingRoot>("PressureFittingLabelStyles");
        public LabelStylesPressureAppurtenanceRoot GetPressureAppurtenanceLabelStyles() => Root<LabelStylesPressureAppurtenanceRoot>("PressureAppurtenanceLabelStyles");
    }
}
