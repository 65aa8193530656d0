// Stand-in for Autodesk.AutoCAD.DatabaseServices.CellReference.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class CellReference
    {
    }
}
