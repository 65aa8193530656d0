// Stand-in for Autodesk.AutoCAD.DatabaseServices.TableStyle: a named table style, kept in the drawing's table style
// dictionary.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TableStyle : DBObject
    {
        public string Name { get; set; } = string.Empty;
    }
}
