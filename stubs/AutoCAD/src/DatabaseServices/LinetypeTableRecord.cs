// Stand-in for Autodesk.AutoCAD.DatabaseServices.LinetypeTableRecord.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class LinetypeTableRecord : SymbolTableRecord
    {
        public string AsciiDescription { get; set; } = string.Empty;
        public string Comments { get; set; } = string.Empty;
    }
}
