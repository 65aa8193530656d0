// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileViewLabelStylesRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class ProfileViewLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection DepthLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection StationElevationLabelStyles => Collection<LabelStyleCollection>();
    }
}
