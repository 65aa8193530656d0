// Stand-in for Revit's Autodesk.Revit.DB.GenericForm: a solid or void form of a family.
namespace Autodesk.Revit.DB
{
    public class GenericForm : Element
    {
    }
}
