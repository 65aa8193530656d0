// Stand-in for Revit's Autodesk.Revit.DB.ScheduleSortOrder: how a schedule is sorted by a field.
namespace Autodesk.Revit.DB
{
    public enum ScheduleSortOrder
    {
        Ascending,
        Descending
    }
}
