// Stand-in for Autodesk.Civil.DatabaseServices.Structure.

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_STRUCTURE")]
    public partial class Structure : Part
    {

    }
}
