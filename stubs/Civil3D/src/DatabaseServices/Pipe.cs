// Stand-in for Autodesk.Civil.DatabaseServices.Pipe.

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_PIPE")]
    public partial class Pipe : Part
    {

    }
}
