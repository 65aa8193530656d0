// Stand-in for Autodesk.Civil.DatabaseServices.Styles.DisplayStyle: its plot style.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class DisplayStyle
    {
        public string PlotStyle { get; set; } = "ByLayer";
    }
}
