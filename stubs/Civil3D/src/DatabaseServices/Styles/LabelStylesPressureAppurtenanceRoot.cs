// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStylesPressureAppurtenanceRoot: its label style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStylesPressureAppurtenanceRoot : StylesRootBase
    {
        public LabelStyleCollection LabelStyles => Collection<LabelStyleCollection>();
    }
}
