// Stand-in for Autodesk.AutoCAD.DatabaseServices.RowsCollection: the rows of a table.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class RowsCollection
    {
        public int Count { get; internal set; }
    }
}
