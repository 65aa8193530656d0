// Written from its caller (ctlTaskListView): the window around ctlEditScheduledTask that creates (task null) or edits
// a scheduled task of the calling application. OK checks the task, shows what the check found, and saves the task
// unless a hard error was found.
namespace TELBEZO.Util.ScheduledTaskTools
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using TELBEZO.Util.LoggingTools;

    internal class frmEditScheduledTask : Form
    {
        private readonly Microsoft.Win32.TaskScheduler.Task task;
        private readonly ctlEditScheduledTask editor = new ctlEditScheduledTask();

        public frmEditScheduledTask(string authorizationKey, CallingAppSettingsDS callingAppSettingsDS, Microsoft.Win32.TaskScheduler.Task task,
            SchedulerDefaultSettingsDS.SettingsRow settingsRow, bool showBIM360Options)
        {
            Common.ValidateExpectedValue(authorizationKey);
            this.task = task;
            Text = task == null ? "New Scheduled Task" : "Edit Scheduled Task";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(editor.MinimumSize.Width + 12, editor.MinimumSize.Height + 47);
            MinimumSize = Size;
            editor.Location = new Point(6, 6);
            editor.Size = editor.MinimumSize;
            editor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            var okButton = new Button { Name = "OkButton", Text = "OK", Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var cancelButton = new Button { Text = "Cancel", Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            cancelButton.Location = new Point(ClientSize.Width - 81, ClientSize.Height - 31);
            okButton.Location = new Point(cancelButton.Left - 81, cancelButton.Top);
            okButton.Click += OnOkButtonClick;
            Controls.AddRange(new Control[] { editor, okButton, cancelButton });
            CancelButton = cancelButton;
            editor.SetExtraButtonVisible(showBIM360Options);
            editor.LoadTask(authorizationKey, callingAppSettingsDS, task, settingsRow);
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            EventLoggingDS events = editor.ValidateTask();
            if (events.Event.Count > 0)
            {
                var eventsForm = new frmErrorsOrWarnings(events, Text, "The scheduled task has these problems:", false, true, false, true, null);
                if (eventsForm.ShowDialog(this) == DialogResult.Cancel || events.GetEventCount(SeverityLevel.HardError) > 0)
                {
                    return;
                }
            }
            try
            {
                editor.SaveTask(task);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "Trouble saving scheduled task!", this);
            }
        }
    }
}
