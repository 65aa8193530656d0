using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Microsoft.Win32.TaskScheduler;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.ScheduledTaskTools;
using Xunit;

namespace TELBEZO.Tests.ScheduledTaskTools
{
    /// <summary>
    /// Editing a new scheduled task in ctlEditScheduledTask: files dropped on the tree, reordered and unchecked, then the
    /// task's action built as SaveTask builds it (Windows' task scheduler, which registers it, can't be had here).
    /// </summary>
    [Collection("WinForms")]
    public class EditScheduledTaskTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "edittask_" + Guid.NewGuid().ToString("N"));
        private readonly Form _form = new Form();
        private readonly ctlEditScheduledTask _ctl = new ctlEditScheduledTask();
        private readonly UltraTree _tree;

        public EditScheduledTaskTests()
        {
            Directory.CreateDirectory(_dir);
            var app = new CallingAppSettingsDS();
            var row = app.AppSetting.NewAppSettingRow();
            row.AppDisplayName = "Model Compare";
            row.AppSettingsFolder = _dir;
            row.ScheduledExecutableFileName = Path.Combine(_dir, "Processor.exe");
            app.AppSetting.AddAppSettingRow(row);
            var config = app.ConfigFileExtension.AddConfigFileExtensionRow("xml", "Settings");
            app.DataFileExtension.AddDataFileExtensionRow(config, "rvt", "Revit project");
            var defaults = new SchedulerDefaultSettingsDS();
            var settings = defaults.Settings.NewSettingsRow();
            settings.SaveLogFilesFolder = _dir;
            defaults.Settings.AddSettingsRow(settings);

            _form.ClientSize = _ctl.Size;
            _form.Controls.Add(_ctl);
            _form.Show();
            _ctl.LoadTask(Common.GetExpectedValue(), app, null, settings);
            _tree = (UltraTree)_ctl.Controls.Find("21530", true).Single();
        }

        public void Dispose()
        {
            _form.Dispose();
            Directory.Delete(_dir, true);
        }

        // Drops the files as the user does: on the given top-level node, or on empty space below the nodes.
        private void Drop(int? onNode, params string[] files)
        {
            Point at = onNode.HasValue ? ((TreeView)_tree).Nodes[onNode.Value].Bounds.Location + new Size(2, 2) : new Point(2, _tree.Height - 4);
            at = _tree.PointToScreen(at);
            var args = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.Copy);
            typeof(ctlEditScheduledTask).GetMethod("OnTreeDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_ctl, new object[] { _tree, args });
        }

        [Fact]
        public void NewTask_FilesDroppedMovedAndUnchecked_AreSavedInTreeOrderForTheTaskAction()
        {
            Assert.True(File.Exists(Path.Combine(_dir, "EditTaskRecentSettings.xml")));
            _ctl.NameTextBox.Text = "Nightly";
            Drop(null, "/p/a.xml", "/p/b.xml");
            Drop(0, "/p/m1.rvt", "/p/m2.rvt");
            UltraTreeNode a = _tree.Nodes[0];
            Assert.Equal(new[] { "/p/m1.rvt", "/p/m2.rvt" }, a.Nodes.Select(n => n.Text));
            Assert.Equal(CheckState.Checked, a.CheckedState);

            a.Nodes[1].Selected = true;
            _ctl.RemoveFileButton.PerformClick();          // moves the selected data file up
            a.Nodes[1].CheckedState = CheckState.Unchecked;  // m1, now second
            Assert.Equal(CheckState.Indeterminate, a.CheckedState);
            // A configuration file without data files can't stay checked (and has no parent to update).
            _tree.Nodes[1].CheckedState = CheckState.Checked;
            Assert.Equal(CheckState.Unchecked, _tree.Nodes[1].CheckedState);
            Assert.Equal(0, _ctl.ValidateTask().Event.Count);

            ExecAction action = _ctl.BuildExecAction();
            Assert.Equal(Path.Combine(_dir, "Processor.exe"), action.Path);
            string id = action.Arguments.Substring("13720".Length + "13726".Length);
            var order = TaskProcessingOrderDS.Load(Path.Combine(_dir, id + "_ConfigFiles"));
            var configs = order.GetSortedConfigFileRows();
            Assert.Equal(new[] { "/p/a.xml:True", "/p/b.xml:False" }, configs.Select(c => c.FullFileName + ":" + c.IncludeInProcessing));
            Assert.Equal(new[] { "/p/m2.rvt:True", "/p/m1.rvt:False" },
                         configs[0].GetSortedDataFileSpecifierRows().Select(d => d.FullDataFileName + ":" + d.IncludeInProcessing));
            Assert.Equal(_dir, configs[0].SaveLogFilesFolder);
            Assert.Single(order.TaskData);

            Trigger trigger = _ctl.BuildTrigger();
            Assert.Equal(DateTime.MaxValue, trigger.EndBoundary);
        }

        [Fact]
        public void WildcardEditedFromItsMenu_RenamesThatWildcard_NotTheSelectedConfigurationFile()
        {
            Drop(null, "/p/a.xml", "/p/b.xml");
            string shown = "Wild";
            using (var timer = new Timer { Interval = 50 })
            {
                // The wildcard dialog is answered as the user does: folder, pattern, the name shown, then OK.
                timer.Tick += (sender, e) =>
                {
                    foreach (var dialog in Application.OpenForms.OfType<frmAddEditDataFileWildcard>().ToList())
                    {
                        dialog.FolderPathTextBox.Text = "/w";
                        dialog.FileNamePatternTextBox.Text = "*.rvt";
                        dialog.OutputPathTextBox.Text = shown;
                        dialog.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                _tree.Nodes[1].Selected = true;
                _ctl.CancelButton.PerformClick();              // adds a wildcard to the selected b.xml
                _tree.Nodes[1].Selected = false;
                _tree.Nodes[0].Selected = true;                // a.xml selected, the wildcard under b.xml right-clicked
                Point at = ((TreeView)_tree).Nodes[1].Nodes[0].Bounds.Location + new Size(2, 2);
                typeof(ctlEditScheduledTask).GetMethod("OnTreeMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(_ctl, new object[] { _tree, new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0) });
                shown = "Wild 2";
                ((ToolStripMenuItem)typeof(ctlEditScheduledTask).GetField("DeleteTriggerMenuItem", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(_ctl)).PerformClick();
            }
            Assert.Equal("/p/a.xml", _tree.Nodes[0].Text);
            Assert.Equal("Wild 2", _tree.Nodes[1].Nodes[0].Text);

            ExecAction action = _ctl.BuildExecAction();
            string id = action.Arguments.Substring("13720".Length + "13726".Length);
            var configs = TaskProcessingOrderDS.Load(Path.Combine(_dir, id + "_ConfigFiles")).GetSortedConfigFileRows();
            Assert.Equal(new[] { "/p/a.xml", "/p/b.xml" }, configs.Select(c => c.FullFileName));
            Assert.Equal("Wild 2", configs[1].GetSortedDataFileSpecifierRows().Single().WildcardDisplayName);
        }

        [Fact]
        public void Validation_RefusesANamelessTask_AndWarnsOfDuplicateDataFiles()
        {
            Drop(null, "/p/a.xml");
            Drop(0, "/p/m1.rvt", "/p/M1.RVT");
            EventLoggingDS events = _ctl.ValidateTask();
            Assert.Equal(1, events.GetEventCount(SeverityLevel.HardError));
            Assert.Contains("M1.RVT", events.Event.Single(e => e.SeverityID == (int)SeverityLevel.Warning).Message);
        }

        [Fact]
        public void TaskList_And_Editor_RefuseAnotherKey()
        {
            using (var list = new ctlTaskListView())
            {
                list.Initialize("key", new CallingAppSettingsDS(), new SchedulerDefaultSettingsDS());
                Assert.StartsWith("Failure: ", list.Controls.Find("labelInEditMode", false).Single().Text);
            }
            Assert.Throws<ArgumentOutOfRangeException>(() => new frmEditScheduledTask("key", new CallingAppSettingsDS(), null, null, false));
        }
    }
}
