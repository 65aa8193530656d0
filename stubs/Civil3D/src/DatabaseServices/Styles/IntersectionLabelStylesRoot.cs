// Stand-in for Autodesk.Civil.DatabaseServices.Styles.IntersectionLabelStylesRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class IntersectionLabelStylesRoot : StylesRootBase
    {
        public LabelStyleCollection LocationLabelStyles => Collection<LabelStyleCollection>();
    }
}
