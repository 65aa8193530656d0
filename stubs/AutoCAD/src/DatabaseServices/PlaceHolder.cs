// Stand-in for Autodesk.AutoCAD.DatabaseServices.PlaceHolder: an empty object a dictionary entry points at (a plot
// style name's entry).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class PlaceHolder : DBObject
    {
    }
}
