// Stand-in for Revit's Autodesk.Revit.DB.CombinableElement: family geometry that can be joined with others.
namespace Autodesk.Revit.DB
{
    public abstract class CombinableElement : Element
    {
    }
}
