// Stand-in for Revit's Autodesk.Revit.UI.Events.TaskDialogShowingEventArgs: a task dialog Revit is about to show, with its message.
namespace Autodesk.Revit.UI.Events
{
    public class TaskDialogShowingEventArgs : DialogBoxShowingEventArgs
    {
        public TaskDialogShowingEventArgs(string dialogId, string message) : base(dialogId) { Message = message; }

        public string Message { get; }
    }
}
