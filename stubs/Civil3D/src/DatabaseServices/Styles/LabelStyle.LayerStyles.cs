// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStyle: its label, leader and dragged-state properties.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStyle
    {
        public LabelStyleBase Properties { get; set; } = new LabelStyleBase();
    }
}
