// Stand-in for Autodesk.AutoCAD.DatabaseServices.RegAppTableRecord.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class RegAppTableRecord : SymbolTableRecord
    {
    }
}
