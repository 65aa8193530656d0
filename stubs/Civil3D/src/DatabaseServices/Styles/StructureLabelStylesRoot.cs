// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StructureLabelStylesRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class StructureLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection LabelStyles => Collection<LabelStyleCollection>();
    }
}
