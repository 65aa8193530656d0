// Stand-in for Revit's Autodesk.Revit.DB.ScheduleFieldType: what a schedule field shows.
namespace Autodesk.Revit.DB
{
    public enum ScheduleFieldType
    {
        Instance = 0,
        ElementType = 1,
        Count = 2,
        ViewBased = 3,
        Formula = 4,
        Percentage = 5
    }
}
