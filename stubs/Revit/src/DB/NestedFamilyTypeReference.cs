// Stand-in for Revit's Autodesk.Revit.DB.NestedFamilyTypeReference: a reference to a nested family type.
namespace Autodesk.Revit.DB
{
    public class NestedFamilyTypeReference : Element
    {
    }
}
