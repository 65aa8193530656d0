// Stand-in for Autodesk.AutoCAD.DatabaseServices.DimStyleTableRecord: a dimension style.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DimStyleTableRecord : SymbolTableRecord
    {
    }
}
