// Stand-in for Autodesk.AutoCAD.DatabaseServices.SymbolTableRecord.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; set; } = string.Empty;
        public bool IsDependent => Name.Contains("|");
        public bool IsResolved => true;
    }
}
