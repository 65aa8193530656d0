// Stand-in for Revit's Autodesk.Revit.DB.ScheduleFieldDisplayType: what a schedule field shows in total rows.
namespace Autodesk.Revit.DB
{
    public enum ScheduleFieldDisplayType
    {
        Standard,
        Totals,
        MinMax,
        Max,
        Min
    }
}
