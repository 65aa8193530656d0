// Stand-in for Revit's Autodesk.Revit.DB.FilteredElementCollector (members SheetAssistant calls): the elements a view owns.
namespace Autodesk.Revit.DB
{
    public partial class FilteredElementCollector
    {
        public FilteredElementCollector OwnedByView(ElementId viewId) => WherePasses(new PredicateFilter(e => e.OwnerViewId == viewId));
    }
}
