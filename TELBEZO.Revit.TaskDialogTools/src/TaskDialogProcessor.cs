using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace TELBEZO.Revit.TaskDialogTools
{
    /// <summary>
    /// While monitoring, answers the dialogs Revit shows with the button of the first action that matches them;
    /// with logging on, each dialog seen is written to the log file.
    /// </summary>
    public class TaskDialogProcessor : IDisposable
    {
        private readonly string processorName;
        private readonly UIApplication uiApplication;
        private readonly string logFileName;
        private readonly bool writeLog;
        private readonly List<TaskDialogAction> actions;
        private bool monitoring;

        public TaskDialogProcessor(string processorName, Document document, Application application, UIApplication uiApplication, string logFileName, bool writeLog, List<TaskDialogAction> actions)
            : this(processorName, document, application, logFileName, writeLog, actions)
        {
            this.uiApplication = uiApplication;
        }

        public TaskDialogProcessor(string processorName, Document document, Application application, string logFileName, bool writeLog, List<TaskDialogAction> actions)
        {
            this.processorName = processorName;
            this.logFileName = logFileName;
            this.writeLog = writeLog;
            this.actions = actions ?? new List<TaskDialogAction>();
        }

        /// <summary>A processor that only logs and answers the dialogs it is handed (no application to monitor).</summary>
        public TaskDialogProcessor(string processorName, Document document, string logFileName, bool writeLog, List<TaskDialogAction> actions)
            : this(processorName, document, null, logFileName, writeLog, actions)
        {
        }

        public bool IsMonitoring { get { return monitoring; } }

        /// <summary>
        /// Answers one Revit dialog by the actions (the first whose dialog id or text matches), logging it when asked;
        /// invalid is set when no action answered it.
        /// </summary>
        public void ProcessRevitDialog(DialogBoxShowingEventArgs args, bool log, ref bool invalid)
        {
            bool saved = writeLogOverride;
            writeLogOverride = log;
            try { invalid = !Answer(args); }
            finally { writeLogOverride = saved; }
        }

        private bool writeLogOverride = true;

        public void StartMonitoring()
        {
            if (monitoring) return;
            if (uiApplication != null) uiApplication.DialogBoxShowing += OnDialogBoxShowing;
            monitoring = true;
        }

        public void StopMonitoring()
        {
            if (!monitoring) return;
            if (uiApplication != null) uiApplication.DialogBoxShowing -= OnDialogBoxShowing;
            monitoring = false;
        }

        public void Dispose()
        {
            StopMonitoring();
        }

        private void OnDialogBoxShowing(object sender, DialogBoxShowingEventArgs args)
        {
            Answer(args);
        }

        private bool Answer(DialogBoxShowingEventArgs args)
        {
            string message = (args as TaskDialogShowingEventArgs)?.Message ?? string.Empty;
            TaskDialogResult result = TaskDialogResult.None;
            foreach (TaskDialogAction action in actions)
            {
                bool matches = (!string.IsNullOrEmpty(action.DialogId) && string.Equals(action.DialogId, args.DialogId, StringComparison.OrdinalIgnoreCase))
                    || (!string.IsNullOrEmpty(action.MessageText) && message.IndexOf(action.MessageText, StringComparison.OrdinalIgnoreCase) >= 0);
                if (matches && Enum.TryParse(action.Button, true, out result) && result != TaskDialogResult.None)
                {
                    args.OverrideResult((int)result);
                    break;
                }
                result = TaskDialogResult.None;
            }
            if (writeLog && writeLogOverride && !string.IsNullOrWhiteSpace(logFileName))
            {
                File.AppendAllText(logFileName, string.Format("{0}\t{1}\t{2}\t{3}\t{4}{5}", DateTime.Now.ToString("s"), processorName, args.DialogId, message, result == TaskDialogResult.None ? "left to the user" : result.ToString(), Environment.NewLine));
            }
            return result != TaskDialogResult.None;
        }
    }
}
