// Stand-in for Autodesk.AutoCAD.DatabaseServices.TextStyleTableRecord.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class TextStyleTableRecord : SymbolTableRecord
    {
    }
}
