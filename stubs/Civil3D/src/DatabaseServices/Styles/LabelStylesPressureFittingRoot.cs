// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStylesPressureFittingRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesPressureFittingRoot : StylesRootBase
    {
        public LabelStyleCollection LabelStyles => Collection<LabelStyleCollection>();
    }
}
