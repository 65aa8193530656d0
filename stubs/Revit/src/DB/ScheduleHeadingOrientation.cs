// Stand-in for Revit's Autodesk.Revit.DB.ScheduleHeadingOrientation: how a schedule column heading is written.
namespace Autodesk.Revit.DB
{
    public enum ScheduleHeadingOrientation
    {
        Horizontal,
        Vertical
    }
}
