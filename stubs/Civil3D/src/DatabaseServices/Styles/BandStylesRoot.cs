// Stand-in for Autodesk.Civil.DatabaseServices.Styles.BandStylesRoot: the band style collections of profile and section views.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class BandStylesRoot : StylesRootBase
    {
        public HorizontalGeometryBandStyleCollection ProfileViewHorizontalGeometryBandStyles => Collection<HorizontalGeometryBandStyleCollection>();
        public PipeNetworkBandStyleCollection ProfileViewPipeNetworkBandStyles => Collection<PipeNetworkBandStyleCollection>();
        public ProfileDataBandStyleCollection ProfileViewProfileDataBandStyles => Collection<ProfileDataBandStyleCollection>();
        public SectionalDataBandStyleCollection ProfileViewSectionalDataBandStyles => Collection<SectionalDataBandStyleCollection>();
        public SuperelevationDataBandStyleCollection ProfileViewSuperElevationBandStyles => Collection<SuperelevationDataBandStyleCollection>();
        public VerticalGeometryBandStyleCollection ProfileViewVerticalGeometryBandStyles => Collection<VerticalGeometryBandStyleCollection>();
        public PressureNetworkBandStyleCollection GetProfileViewPressureNetworkBandStyles() => Collection<PressureNetworkBandStyleCollection>("ProfileViewPressureNetworkBandStyles");
        public SectionDataBandStyleCollection SectionViewSectionDataBandStyles => Collection<SectionDataBandStyleCollection>();
        public SectionSegmentBandStyleCollection SectionViewSegmentsBandStyles => Collection<SectionSegmentBandStyleCollection>();
    }
}
