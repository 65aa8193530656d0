// Stand-in for Autodesk.AutoCAD.DatabaseServices.ColumnsCollection: the columns of a table.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class ColumnsCollection
    {
        public int Count { get; internal set; }
    }
}
