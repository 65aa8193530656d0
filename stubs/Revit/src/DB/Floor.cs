// Stand-in for Revit's Autodesk.Revit.DB.Floor: a floor slab.
namespace Autodesk.Revit.DB
{
    public class Floor : Element
    {
    }
}
