// Stand-in for Revit's Autodesk.Revit.DB.ViewSchedule (members the dashboard DAL calls): keynote and key schedules, as written in the document file.
namespace Autodesk.Revit.DB
{
    public partial class ViewSchedule
    {
        public bool IsInternalKeynoteSchedule { get; set; }
        public string KeyScheduleParameterName { get; set; } = string.Empty;
    }
}
