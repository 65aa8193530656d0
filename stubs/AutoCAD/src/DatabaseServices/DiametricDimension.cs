// Stand-in for Autodesk.AutoCAD.DatabaseServices.DiametricDimension.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("DIMENSION")]
    public class DiametricDimension : Dimension
    {
    }
}
