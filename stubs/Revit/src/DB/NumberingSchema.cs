// Stand-in for Revit's Autodesk.Revit.DB.NumberingSchema: a numbering schema element.
namespace Autodesk.Revit.DB
{
    public class NumberingSchema : Element
    {
    }
}
