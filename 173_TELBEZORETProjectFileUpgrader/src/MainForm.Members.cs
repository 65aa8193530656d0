using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    /// <summary>
    /// The main form's constructor (with the licence check), the state and members that MainForm.cs,
    /// MainForm.Designer.cs, App and the external event handler use, and the names MainForm.cs gives the
    /// controls and members of MainForm.Designer.cs; written from those callers.
    /// </summary>
    internal partial class MainForm
    {
        private TELBEZO.Licensing.Client.LicenseManager LicenseManager;

        /// <summary>The analytics session that closing the form ends; this version starts none.</summary>
        private TELBEZO.Analytics.Shared.IAppAnalyticsClient Analytics;

        private readonly AddInRevitCommandInfo revitCmdInfo = new AddInRevitCommandInfo();

        /// <summary>The external event the modeless form raises to run its commands (set by App).</summary>
        internal ExternalEvent RevitEventHandler;

        private List<ProjectFile> projectFiles = new List<ProjectFile>();

        internal MainForm()
        {
            InitializeComponent();

            // The licence check: without a licence the form is not made.
            bool licenseIsOkay = false;
            Common.InitializeLicenseManager(ref LicenseManager, ref licenseIsOkay, this);
            if (!licenseIsOkay)
            {
                throw new Exception("No valid license for this product was found.");
            }
        }

        #region Names MainForm.cs uses for the members and controls above

        private ExternalEvent commandEvent => RevitEventHandler;

        private IDisposable revitEvents
        {
            get { return RevitEventHandler; }
            set { RevitEventHandler = (ExternalEvent)value; }
        }

        private DataGridView m_dataGrid => projectFilesGridView;

        private ToolStripStatusLabel m_progressToolStripStatusLabel => statusLabel;

        private RadioButton rdbBackup => copyToNewLocationRadioButton;

        private RadioButton rdbReplace => upgradeInPlaceRadioButton;

        private TextBox m_outputFileTextBox => targetFolderTextBox;

        private TextBox m_outputFolderTextBox => familyFolderTextBox;

        private CheckBox m_advancedCheckbox => includeFamilySubfoldersCheckBox;

        private ComboBox cmbProducts => worksetConfigurationComboBox;

        private void ThisStartWorkerThread(AddInRevitCommand command) => RunCommand(command);

        #endregion

        /// <summary>Lists the source folder's model files again.</summary>
        private void SearchForFiles(bool refresh)
        {
            if (refresh)
            {
                RunCommand(AddInRevitCommand.GetFiles);
            }
        }

        private void VisitOurWebsite()
        {
            Process.Start(new Uri(Common.GetSupportUrl()).GetLeftPart(UriPartial.Authority));
        }

        /// <summary>
        /// Runs a command in the Revit API context: from RunCommand (modal) or from the external event (modeless);
        /// the form takes input again when it ends.
        /// </summary>
        internal void ExecuteRevitCommand(AddInRevitCommand command)
        {
            try
            {
                switch (command)
                {
                    case AddInRevitCommand.UpgradeFiles:
                        UpgradeSelectedProjects(Common.ExternalCommandDataHack.Application);
                        break;
                    case AddInRevitCommand.GetFiles:
                        RefreshProjectFileList();
                        break;
                }
            }
            finally
            {
                m_progressBar.Visible = false;
                SetControlsEnabled(true);
            }
        }

        /// <summary>While a command runs, only the status strip (with its stop button) takes input.</summary>
        private void SetControlsEnabled(bool enabled)
        {
            mainMenuStrip.Enabled = enabled;
            mainTabControl.Enabled = enabled;
            if (enabled)
            {
                upgradeContext.Visible = false;
            }
        }

        /// <summary>Finds the project file a row of the list shows (its file column holds the ProjectFile).</summary>
        private class ProjectFileRowMatcher
        {
            internal DataRow row;

            internal bool Matches(ProjectFile projectFile) => projectFile.Equals(row[1]);
        }
    }
}
