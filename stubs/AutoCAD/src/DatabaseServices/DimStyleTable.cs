// Stand-in for Autodesk.AutoCAD.DatabaseServices.DimStyleTable: the drawing's dimension styles.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DimStyleTable : SymbolTable
    {
    }
}
