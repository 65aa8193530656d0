// Stand-in for Revit's Autodesk.Revit.DB.IndependentTag: a tag placed in a view.
namespace Autodesk.Revit.DB
{
    public class IndependentTag : Element
    {
    }
}
