// Stand-in for Autodesk.AutoCAD.DatabaseServices.BlockTable.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class BlockTable : SymbolTable
    {
    }
}
