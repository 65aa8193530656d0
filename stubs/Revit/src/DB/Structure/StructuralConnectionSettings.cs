// Stand-in for Revit's Autodesk.Revit.DB.Structure.StructuralConnectionSettings: the document's structural connection settings element.
namespace Autodesk.Revit.DB.Structure
{
    public class StructuralConnectionSettings : Element
    {
    }
}
