// Stand-in for Autodesk.Civil.DatabaseServices.PressurePipeNetwork: a pressure network (its parts point at it).
namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_PRESSURE_NETWORK")]
    public partial class PressurePipeNetwork : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = string.Empty;
    }
}
