// Written from its callers (TELBEZO.Util.ScheduledTaskTools' ctlEditScheduledTask): a dialog around SelectFilesControl
// in which the user searches a folder for files and picks the ones to use; OK gives the picked files.
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TELBEZO.Util.CommonDialogs
{
    public class SelectFilesForm : Form
    {
        private readonly SelectFilesControl selectFilesControl = new SelectFilesControl();

        /// <summary>
        /// Checks the key and initializes the control with the search pattern and folder (see SelectFilesControl.Initialize);
        /// a title, if given, replaces the default one.
        /// </summary>
        public SelectFilesForm(string authorizationKey, string fileSearchPattern, string defaultParentFolder, bool defaultSearchInSubfolders,
            bool searchNow, string applicationDisplayName = null, Assembly applicationAssembly = null, string revitVersionNumber = null,
            string revitVersionBuild = null, string revitLanguage = null, string title = null)
        {
            Text = string.IsNullOrWhiteSpace(title) ? "Select Files" : title;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(760, 420);
            selectFilesControl.Location = new Point(6, 6);
            selectFilesControl.Size = new Size(748, 375);
            selectFilesControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            var okButton = new Button { Text = "OK", Size = new Size(75, 23), Location = new Point(598, 389), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.OK };
            var cancelButton = new Button { Text = "Cancel", Size = new Size(75, 23), Location = new Point(679, 389), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { selectFilesControl, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            selectFilesControl.Initialize(authorizationKey, fileSearchPattern, defaultParentFolder, defaultSearchInSubfolders, searchNow,
                applicationDisplayName, applicationAssembly, revitVersionNumber, revitVersionBuild, revitLanguage);
        }

        public string LastParentFolder => selectFilesControl.LastParentFolder;

        public bool LastSearchInSubfolders => selectFilesControl.chkSearchSubfolders.Checked;

        public bool FolderBrowserShowsSavedUNCPaths
        {
            get => selectFilesControl.FolderBrowserShowsSavedUNCPaths;
            set => selectFilesControl.FolderBrowserShowsSavedUNCPaths = value;
        }

        public List<string> GetSelectedFiles() => selectFilesControl.GetSelectedFiles();

        public void SetSelectedFiles(List<string> selectedFileNames) => selectFilesControl.SetSelectedFiles(selectedFileNames);
    }
}
