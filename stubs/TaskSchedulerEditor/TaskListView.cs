// Stands in for Microsoft.Win32.TaskScheduler.TaskListView of the task scheduler editor library: a list of tasks
// (name, state, next run time) on a WinForms ListView, raising TaskSelected when the selection changes.
using System;
using System.Windows.Forms;

namespace Microsoft.Win32.TaskScheduler
{
    public class TaskListView : UserControl
    {
        private readonly ListView listView;
        private TaskCollection tasks;

        public TaskListView()
        {
            listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            listView.Columns.Add("Name", 200);
            listView.Columns.Add("Status", 100);
            listView.Columns.Add("Next Run Time", 150);
            listView.SelectedIndexChanged += (s, e) => TaskSelected?.Invoke(this, new TaskSelectedEventArgs(SelectedIndex >= 0 ? tasks[SelectedIndex] : null));
            listView.MouseDown += (s, e) => OnMouseDown(e);
            listView.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            Controls.Add(listView);
        }

        public event EventHandler<TaskSelectedEventArgs> TaskSelected;

        public TaskCollection Tasks
        {
            get => tasks;
            set
            {
                tasks = value;
                listView.Items.Clear();
                if (tasks == null) return;
                foreach (Task task in tasks)
                {
                    listView.Items.Add(new ListViewItem(new[] { task.Name, task.State.ToString(), task.NextRunTime.ToString() }));
                }
            }
        }

        public int SelectedIndex
        {
            get => listView.SelectedIndices.Count > 0 ? listView.SelectedIndices[0] : -1;
            set
            {
                listView.SelectedIndices.Clear();
                if (value >= 0 && value < listView.Items.Count) listView.SelectedIndices.Add(value);
            }
        }

        public class TaskSelectedEventArgs : EventArgs
        {
            public TaskSelectedEventArgs(Task task) { Task = task; }
            public Task Task { get; }
        }
    }
}
