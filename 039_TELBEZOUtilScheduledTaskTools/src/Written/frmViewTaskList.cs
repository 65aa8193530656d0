// Written from its callers (PlotterAndExporter, ModelCompare): lists the scheduled-task files of a folder; Edit and
// Delete hand the chosen file's path (as the sender) to the caller's handlers.
namespace TELBEZO.Util.ScheduledTaskTools
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public class frmViewTaskList : Form
    {
        private readonly ListBox tasks = new ListBox { Dock = DockStyle.Fill };
        private readonly string taskFolder;

        public frmViewTaskList(string taskFolder, EventHandler editTask, EventHandler deleteTask, bool showAllTasks = false)
        {
            this.taskFolder = taskFolder;
            Text = "Scheduled Tasks";
            Size = new Size(520, 380);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button close = new Button { Text = "Close", DialogResult = DialogResult.OK };
            Button delete = new Button { Text = "Delete" };
            Button edit = new Button { Text = "Edit" };
            edit.Click += (s, e) => { if (tasks.SelectedItem != null) editTask?.Invoke(Path.Combine(taskFolder, (string)tasks.SelectedItem), EventArgs.Empty); };
            delete.Click += (s, e) => { if (tasks.SelectedItem != null) { deleteTask?.Invoke(Path.Combine(taskFolder, (string)tasks.SelectedItem), EventArgs.Empty); Reload(); } };
            buttons.Controls.AddRange(new Control[] { close, delete, edit });
            Controls.Add(tasks);
            Controls.Add(buttons);
            Reload();
        }

        private void Reload()
        {
            tasks.Items.Clear();
            if (Directory.Exists(taskFolder)) tasks.Items.AddRange(Directory.GetFiles(taskFolder).Select(Path.GetFileName).OrderBy(n => n).Cast<object>().ToArray());
        }
    }
}
