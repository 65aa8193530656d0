// Stand-in for Autodesk.Civil.DatabaseServices.Styles.DisplayStyle: its linetype scale and lineweight.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class DisplayStyle
    {
        public double LinetypeScale { get; set; } = 1;
        public LineWeight Lineweight { get; set; } = LineWeight.ByLayer;
    }
}
