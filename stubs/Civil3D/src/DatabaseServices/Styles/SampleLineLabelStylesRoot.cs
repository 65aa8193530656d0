// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SampleLineLabelStylesRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class SampleLineLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection LabelStyles => Collection<LabelStyleCollection>();
    }
}
