// Stand-in for Autodesk.AutoCAD.DatabaseServices.LayerTable.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class LayerTable : SymbolTable
    {
    }
}
