// Stand-in for Autodesk.AutoCAD.DatabaseServices.RadialDimension.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("DIMENSION")]
    public partial class RadialDimension : Dimension
    {
    }
}
