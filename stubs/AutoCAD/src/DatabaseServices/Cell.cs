// Stand-in for Autodesk.AutoCAD.DatabaseServices.Cell: a table cell and its text style (null: the table's).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Cell
    {
        public string TextString { get; set; } = string.Empty;
        public ObjectId? TextStyleId { get; set; }
    }
}
