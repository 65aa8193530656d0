// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SurfaceLabelStylesRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class SurfaceLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection ContourLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection SlopeLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection SpotElevationLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection WatershedLabelStyles => Collection<LabelStyleCollection>();
    }
}
