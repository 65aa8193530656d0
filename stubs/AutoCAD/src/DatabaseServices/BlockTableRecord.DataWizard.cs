// Stand-in for Autodesk.AutoCAD.DatabaseServices.BlockTableRecord: the loaded drawing an xref block stands for. The
// stand-in keeps no xref loaded (GetHostDwgXrefGraph reads them when asked), so there is none: callers read the file.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockTableRecord
    {
        public Database GetXrefDatabase(bool includeUnresolved) => null;
    }
}
