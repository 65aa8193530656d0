// Stand-in for Revit's Autodesk.Revit.UI.TaskDialog: a task dialog. With no one at the screen it writes its text to the console and is closed with its default button (or, failing that, its first common button); the answers can be queued in Answers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.UI
{
    public partial class TaskDialog
    {
        public TaskDialog(string title) { Title = title; }

        /// <summary>(Stand-in only) the buttons the user will close the next dialogs with, in order.</summary>
        public static Queue<TaskDialogResult> Answers { get; } = new Queue<TaskDialogResult>();

        /// <summary>(Stand-in only) every dialog shown, as "title: main instruction / content".</summary>
        public static List<string> Shown { get; } = new List<string>();

        public string Title { get; set; }

        public string MainInstruction { get; set; }

        public string MainContent { get; set; }

        public string ExpandedContent { get; set; }

        public string FooterText { get; set; }

        public string VerificationText { get; set; }

        public TaskDialogIcon MainIcon { get; set; }

        public TaskDialogCommonButtons CommonButtons { get; set; } = TaskDialogCommonButtons.Close;

        public TaskDialogResult DefaultButton { get; set; }

        public bool AllowCancellation { get; set; } = true;

        public bool TitleAutoPrefix { get; set; } = true;

        private bool verificationChecked;

        public void AddCommandLink(TaskDialogCommandLinkId id, string mainContent) { }

        public void AddCommandLink(TaskDialogCommandLinkId id, string mainContent, string supportingContent) { }

        public bool WasVerificationChecked() => verificationChecked;

        public TaskDialogResult Show()
        {
            string text = Title + ": " + string.Join(" / ", new[] { MainInstruction, MainContent }.Where(t => !string.IsNullOrEmpty(t)));
            Shown.Add(text);
            Console.WriteLine("[TaskDialog] " + text);
            if (Answers.Count > 0) return Answers.Dequeue();
            if (DefaultButton != TaskDialogResult.None) return DefaultButton;
            foreach (TaskDialogCommonButtons button in new[] { TaskDialogCommonButtons.Ok, TaskDialogCommonButtons.Yes, TaskDialogCommonButtons.No, TaskDialogCommonButtons.Cancel, TaskDialogCommonButtons.Retry, TaskDialogCommonButtons.Close })
            {
                if (CommonButtons.HasFlag(button)) return (TaskDialogResult)Enum.Parse(typeof(TaskDialogResult), button.ToString());
            }
            return TaskDialogResult.Close;
        }

        public static TaskDialogResult Show(string title, string mainInstruction) => new TaskDialog(title) { MainInstruction = mainInstruction }.Show();

        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons) => new TaskDialog(title) { MainInstruction = mainInstruction, CommonButtons = buttons }.Show();

        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons, TaskDialogResult defaultButton) => new TaskDialog(title) { MainInstruction = mainInstruction, CommonButtons = buttons, DefaultButton = defaultButton }.Show();
    }
}
