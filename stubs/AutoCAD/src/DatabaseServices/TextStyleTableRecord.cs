// Stand-in for Autodesk.AutoCAD.DatabaseServices.TextStyleTableRecord.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TextStyleTableRecord : SymbolTableRecord
    {
    }
}
