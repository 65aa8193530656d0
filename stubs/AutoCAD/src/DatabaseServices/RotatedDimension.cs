// Stand-in for Autodesk.AutoCAD.DatabaseServices.RotatedDimension.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("DIMENSION")]
    public class RotatedDimension : Dimension
    {
    }
}
