// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PipeLabelStylesRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class PipeLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection CrossSectionLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection CrossProfileLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection PlanProfileLabelStyles => Collection<LabelStyleCollection>();
    }
}
