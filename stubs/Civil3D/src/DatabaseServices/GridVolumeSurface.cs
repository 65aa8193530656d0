// Stand-in for Autodesk.Civil.DatabaseServices.GridVolumeSurface.
namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_GRIDVOLUME_SURFACE")]
    public class GridVolumeSurface : GridSurface
    {
    }
}
