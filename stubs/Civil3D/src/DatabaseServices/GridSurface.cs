// Stand-in for Autodesk.Civil.DatabaseServices.GridSurface.

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_GRID_SURFACE")]
    public partial class GridSurface : Surface
    {

    }
}
