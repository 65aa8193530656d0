// Stand-in for Revit's Autodesk.Revit.DB.ScheduleHorizontalAlignment: how a schedule column is aligned.
namespace Autodesk.Revit.DB
{
    public enum ScheduleHorizontalAlignment
    {
        Left,
        Center,
        Right
    }
}
