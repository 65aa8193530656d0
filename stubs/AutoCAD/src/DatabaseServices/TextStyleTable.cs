// Stand-in for Autodesk.AutoCAD.DatabaseServices.TextStyleTable.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TextStyleTable : SymbolTable
    {
    }
}
