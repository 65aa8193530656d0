// Written from its callers (ctlEditScheduledTask): a data file entry of a task given as a folder and a file-name
// pattern (searched in the subfolders too, if chosen) with the name the task tree shows for it.
namespace TELBEZO.Util.ScheduledTaskTools
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using TELBEZO.Util.CommonDialogs;

    internal class frmAddEditDataFileWildcard : Form
    {
        public TextBox FolderPathTextBox = new TextBox { Location = new Point(130, 12), Width = 330 };
        public TextBox FileNamePatternTextBox = new TextBox { Location = new Point(130, 42), Width = 200 };
        public CheckBox IncludeSubfoldersCheckBox = new CheckBox { Location = new Point(130, 70), Width = 250, Text = "Include subfolders" };
        public TextBox OutputPathTextBox = new TextBox { Location = new Point(130, 98), Width = 410 };
        private readonly FolderBrowserDialogEx folderDialog = new FolderBrowserDialogEx();

        public frmAddEditDataFileWildcard(bool isRevitClient, string wildcardFolder, string wildcardText, bool searchSubfolders,
            string displayName, CallingAppSettingsDS.AppSettingRow appSettingRow)
        {
            Text = "Data Files";
            ClientSize = new Size(555, 165);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            var browseButton = new Button { Text = "Browse...", Location = new Point(465, 10), Width = 75 };
            var okButton = new Button { Text = "OK", Location = new Point(384, 130), Width = 75 };
            var cancelButton = new Button { Text = "Cancel", Location = new Point(465, 130), Width = 75, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Folder:", Location = new Point(10, 15), AutoSize = true }, FolderPathTextBox, browseButton,
                new Label { Text = "File name pattern:", Location = new Point(10, 45), AutoSize = true }, FileNamePatternTextBox,
                IncludeSubfoldersCheckBox,
                new Label { Text = "Shown as:", Location = new Point(10, 101), AutoSize = true }, OutputPathTextBox, okButton, cancelButton
            });
            CancelButton = cancelButton;
            FolderPathTextBox.Text = wildcardFolder;
            FileNamePatternTextBox.Text = wildcardText;
            IncludeSubfoldersCheckBox.Checked = searchSubfolders;
            OutputPathTextBox.Text = displayName;
            folderDialog.ShowSavedUNCPaths = appSettingRow.FolderBrowserShowsSavedUNCPaths;
            browseButton.Click += OnBrowseClick;
            okButton.Click += OnOkClick;
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            folderDialog.SelectedPath = FolderPathTextBox.Text;
            if (folderDialog.ShowDialog(this) != DialogResult.Cancel)
            {
                FolderPathTextBox.Text = folderDialog.SelectedPath;
            }
        }

        // Folder and pattern are needed; an empty shown name becomes the folder joined with the pattern.
        private void OnOkClick(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(FolderPathTextBox.Text) || string.IsNullOrWhiteSpace(FileNamePatternTextBox.Text))
            {
                MessageBox.Show(this, "Enter a folder and a file name pattern.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (string.IsNullOrWhiteSpace(OutputPathTextBox.Text))
            {
                OutputPathTextBox.Text = Path.Combine(FolderPathTextBox.Text, FileNamePatternTextBox.Text);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
