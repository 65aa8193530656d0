// Stand-in for Autodesk.Civil.DatabaseServices.Styles.DisplayStyle: colour and linetype of one display component of a style.
using Autodesk.AutoCAD.Colors;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class DisplayStyle
    {
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByLayer, 256);
        public string Linetype { get; set; } = "ByLayer";
        public string Layer { get; set; } = "0";
        public bool Visible { get; set; } = true;
    }
}
