// Stand-in for Revit's Autodesk.Revit.DB.Control: a flip control element.
namespace Autodesk.Revit.DB
{
    public class Control : Element
    {
    }
}
