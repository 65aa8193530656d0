// Stand-in for Revit's Autodesk.Revit.DB.FilterElement: the base of view filters.
namespace Autodesk.Revit.DB
{
    public class FilterElement : Element
    {
    }
}
