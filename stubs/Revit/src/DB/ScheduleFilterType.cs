// Stand-in for Revit's Autodesk.Revit.DB.ScheduleFilterType: the tests of schedule filters (the stand-in's).
namespace Autodesk.Revit.DB
{
    public enum ScheduleFilterType
    {
        Equal,
        NotEqual,
        GreaterThan,
        LessThan,
        Contains,
        NotContains,
        GreaterThanOrEqual,
        LessThanOrEqual
    }
}
