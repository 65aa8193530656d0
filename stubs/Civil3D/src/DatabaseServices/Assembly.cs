// Stand-in for Autodesk.Civil.DatabaseServices.Assembly.

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_ASSEMBLY")]
    public partial class Assembly : Entity
    {

    }
}
