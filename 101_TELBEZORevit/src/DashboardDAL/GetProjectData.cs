using System.Windows.Forms;
using System.Xml.Serialization;

namespace TELBEZO.Revit.DashboardDAL
{
    public delegate void GetProjectDataCompletedEventHandler(object sender, GetProjectDataCompletedEventArgs e);
    public delegate void GetProjectDataProgressEventHandler(object sender, GetProjectDataProgressEventArgs e);

    /// <summary>
    /// Members carry explicit values starting at 7, so code that casts or stores these as integers
    /// relies on them; renumbering or inserting a member changes what existing stored or sent
    /// values mean.
    /// </summary>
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
        // The kinds ModelCompare's filter panels offer besides (views never printed or unused on sheets; elements,
        // materials and the categories of project elements).
        ViewsNeverPrinted = 19,
        ViewsUnusedOnSheets = 20,
        FilterElements = 21,
        FilterMaterials = 22,
        FilterCategoriesForProjectElements = 23
    }
}
