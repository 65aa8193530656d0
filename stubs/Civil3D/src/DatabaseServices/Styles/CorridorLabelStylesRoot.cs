// Stand-in for the corridor label styles' root (StyleManager walks them): the label style collections of a corridor's
// assemblies, callouts, feature lines and baseline regions.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class CorridorLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection AssemblyLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection CalloutLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection FeatureLineLabelStyles => Collection<LabelStyleCollection>();
        public LabelStyleCollection BaselineRegionLabelStyles => Collection<LabelStyleCollection>();
    }
}
