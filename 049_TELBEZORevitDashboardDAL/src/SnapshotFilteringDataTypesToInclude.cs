/*
 * Lists the kinds of snapshot data that filtering can include; each member has an explicit value,
 * running consecutively from 7 to 18.
 */
namespace TELBEZO.Revit.DashboardDAL
{
    public enum SnapshotFilteringDataTypesToInclude
    {
        LevelData = 7,
        LineData = 8,
        PhaseData = 9,
        ProjectInformation = 10,
        ProjectParameters = 11,
        ScheduleData = 12,
        SlowParameterValues = 13,
        SubcategoryData = 14,
        ViewData = 15,
        WorksetData = 16,
        LinksData = 17,
        WarningsData = 18,
    }
}
