namespace TELBEZO.Revit.TaskDialogTools
{
    /// <summary>
    /// One dialog to answer: the dialog is matched by its id (title) or by a text in its message; the answer is the
    /// button named (a task dialog result such as "Yes", "OK" or "Close").
    /// </summary>
    public class TaskDialogAction
    {
        public TaskDialogAction(string dialogId, string messageText, string button)
        {
            DialogId = dialogId;
            MessageText = messageText;
            Button = button;
        }

        public string DialogId { get; }

        public string MessageText { get; }

        public string Button { get; }
    }
}
