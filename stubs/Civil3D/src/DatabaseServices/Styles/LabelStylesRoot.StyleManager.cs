// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStylesRoot (members StyleManager calls): the grading, fabric
// edge and corridor label styles.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesRoot
    {
        public LabelStyleCollection GradingLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection FabricEdgeLabelStyles => Collection<LabelStyleCollection>();
        public CorridorLabelStylesRoot CorridorLabelStyles => Root<CorridorLabelStylesRoot>();
    }
}
