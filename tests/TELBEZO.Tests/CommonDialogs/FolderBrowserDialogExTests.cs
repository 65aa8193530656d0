using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;
using Xunit;

namespace TELBEZO.Tests.CommonDialogs
{
    [Collection("WinForms")]
    public class FolderBrowserDialogExTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "utils_fbd_" + Guid.NewGuid().ToString("N"));

        public FolderBrowserDialogExTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "Projects", "Tower"));
            Directory.CreateDirectory(Path.Combine(_dir, "Exports"));
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>Runs the action on the dialog's form once it is open (the dialog's own form is private).</summary>
        private static DialogResult ShowAndDrive(FolderBrowserDialogEx dialog, Action<Form> drive)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Controls.Find("tvFolders", true).Length > 0);
                if (form != null)
                {
                    timer.Stop();
                    drive(form);
                }
            };
            timer.Start();
            try
            {
                return dialog.ShowDialog();
            }
            finally
            {
                timer.Dispose();
            }
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void OpensAtTheGivenFolderAndReturnsTheFolderPicked()
        {
            string tower = Path.Combine(_dir, "Projects", "Tower");
            FolderBrowserDialogEx dialog = new FolderBrowserDialogEx { SelectedPath = tower, Description = "Snapshot filter library folder" };
            string shownAt = null;

            DialogResult result = ShowAndDrive(dialog, form =>
            {
                TreeView tree = Find<TreeView>(form, "tvFolders");
                shownAt = (string)tree.SelectedNode.Tag;
                TreeNode projects = tree.SelectedNode.Parent;
                TreeNode exports = projects.Parent.Nodes.Cast<TreeNode>().Single(n => n.Text == "Exports");
                tree.SelectedNode = exports;
                Find<Button>(form, "btnOK").PerformClick();
            });

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(tower, shownAt);
            Assert.Equal(Path.Combine(_dir, "Exports"), dialog.SelectedPath);
        }

        [Fact]
        public void AFolderThatDoesNotExistCannotBeChosenAndCancelKeepsThePath()
        {
            FolderBrowserDialogEx dialog = new FolderBrowserDialogEx { SelectedPath = _dir };
            bool okEnabledForMissing = true;

            DialogResult result = ShowAndDrive(dialog, form =>
            {
                Find<TextBox>(form, "txtPath").Text = Path.Combine(_dir, "Missing");
                okEnabledForMissing = Find<Button>(form, "btnOK").Enabled;
                Find<Button>(form, "btnCancel").PerformClick();
            });

            Assert.Equal(DialogResult.Cancel, result);
            Assert.False(okEnabledForMissing);
            Assert.Equal(_dir, dialog.SelectedPath);
        }
    }
}
