// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStylesPressureNetworkLinkRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesPressureNetworkLinkRoot : StylesRootBase
    {
        public LabelStyleCollection PlanProfileLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection CrossingSectionLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection CrossingProfileLabelStyles => Collection<LabelStyleCollection>();
    }
}
