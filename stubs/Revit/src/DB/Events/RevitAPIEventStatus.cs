// Stand-in for Revit's Autodesk.Revit.DB.Events.RevitAPIEventStatus: how an event's operation ended.
namespace Autodesk.Revit.DB.Events
{
    public enum RevitAPIEventStatus
    {
        Failed = -1, Succeeded = 0, Cancelled = 1
    }
}
