// Stand-in for Autodesk.AutoCAD.DatabaseServices.Table.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("ACAD_TABLE")]
    public class Table : Entity
    {
    }
}
