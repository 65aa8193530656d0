// Stand-in for Autodesk.AutoCAD.DatabaseServices.LinetypeTable.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class LinetypeTable : SymbolTable
    {
    }
}
