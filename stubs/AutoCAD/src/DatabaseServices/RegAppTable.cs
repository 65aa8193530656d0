// Stand-in for Autodesk.AutoCAD.DatabaseServices.RegAppTable.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class RegAppTable : SymbolTable
    {
    }
}
