// Stand-in for Autodesk.AutoCAD.DatabaseServices.Cell.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Cell
    {
    }
}
