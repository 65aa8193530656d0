/*
 * Declares handler signatures for progress and completion events of a project-data fetch, and an
 * enum of data kinds a snapshot filter may include.
 */
using System.Windows.Forms;

namespace TELBEZO.Revit.DashboardDAL
{
    public delegate void GetProjectDataProgressEventHandler(object sender, GetProjectDataProgressEventArgs e);

    public delegate void GetProjectDataCompletedEventHandler(object sender, GetProjectDataCompletedEventArgs e);

    public enum SnapshotFilteringDataTypesToInclude
    {
        /// <summary>
        /// Later members count up from 7, so LineData is 8 and WarningsData is 18.
        /// </summary>
        LevelData = 7, 
        LineData, 
        PhaseData, 
        ProjectInformation, 
        ProjectParameters, 
        ScheduleData, 
        SlowParameterValues, 
        SubcategoryData, 
        ViewData, 
        WorksetData, 
        LinksData, 
        WarningsData
    }
}
