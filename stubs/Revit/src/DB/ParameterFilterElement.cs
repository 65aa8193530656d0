// Stand-in for Revit's Autodesk.Revit.DB.ParameterFilterElement: a view filter made of parameter rules.
namespace Autodesk.Revit.DB
{
    public class ParameterFilterElement : FilterElement
    {
    }
}
