// Stand-in for Revit's Autodesk.Revit.DB.Events.DocumentOpenedEventArgs (members ScheduleXL calls): how the opening ended.
namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentOpenedEventArgs
    {
        public RevitAPIEventStatus Status { get; set; } = RevitAPIEventStatus.Succeeded;
    }
}
