// Stand-in for Autodesk.AutoCAD.DatabaseServices.Row.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Row
    {
    }
}
