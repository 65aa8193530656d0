// Stand-in for Revit's Autodesk.Revit.DB.Structure.StructuralSettings: the document's structural settings element.
namespace Autodesk.Revit.DB.Structure
{
    public class StructuralSettings : Element
    {
    }
}
