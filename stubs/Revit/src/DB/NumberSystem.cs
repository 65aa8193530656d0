// Stand-in for Revit's Autodesk.Revit.DB.NumberSystem: a number system element.
namespace Autodesk.Revit.DB
{
    public class NumberSystem : Element
    {
    }
}
