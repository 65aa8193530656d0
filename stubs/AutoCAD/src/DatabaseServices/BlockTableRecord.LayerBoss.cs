// Stand-in for Autodesk.AutoCAD.DatabaseServices.BlockTableRecord: the file an external reference reads.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockTableRecord
    {
        public string PathName { get; set; } = string.Empty;
    }
}
