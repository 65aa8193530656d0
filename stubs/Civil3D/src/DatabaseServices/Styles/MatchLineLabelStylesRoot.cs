// Stand-in for Autodesk.Civil.DatabaseServices.Styles.MatchLineLabelStylesRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class MatchLineLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection LeftLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection RightLabelStyles => Collection<LabelStyleCollection>();
    }
}
