// Stand-in for Revit's Autodesk.Revit.DB.ViewSchedule (members ParameterJammer calls): the schedule's definition, as
// written in the document file.
namespace Autodesk.Revit.DB
{
    public partial class ViewSchedule
    {
        public ScheduleDefinition Definition { get; set; } = new ScheduleDefinition();
    }
}
