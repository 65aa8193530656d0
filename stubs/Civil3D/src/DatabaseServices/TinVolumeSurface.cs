// Stand-in for Autodesk.Civil.DatabaseServices.TinVolumeSurface.
namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_TINVOLUME_SURFACE")]
    public class TinVolumeSurface : TinSurface
    {
    }
}
