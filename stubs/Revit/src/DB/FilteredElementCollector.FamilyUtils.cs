// Stand-in for Revit's Autodesk.Revit.DB.FilteredElementCollector (members the family utilities call).
namespace Autodesk.Revit.DB
{
    public partial class FilteredElementCollector
    {
        public FilteredElementIterator GetElementIterator() => new FilteredElementIterator(GetEnumerator());
    }
}
