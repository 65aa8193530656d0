// Stand-in for Autodesk.Civil.DatabaseServices.Styles.CatchmentLabelStylesRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class CatchmentLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection AreaLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection FlowSegmentLabelStyles => Collection<LabelStyleCollection>();
    }
}
