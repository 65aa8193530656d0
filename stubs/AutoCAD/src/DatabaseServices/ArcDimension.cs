// Stand-in for Autodesk.AutoCAD.DatabaseServices.ArcDimension.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("DIMENSION")]
    public class ArcDimension : Dimension
    {
    }
}
