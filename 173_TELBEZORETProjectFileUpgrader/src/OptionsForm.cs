/*
 * Options dialog for the upgrader that mirrors ten on/off settings of the shared UserSettings
 * object in checkboxes. The constructor copies the stored values into the boxes after
 * InitializeComponent has built them; OK copies the boxes back, saves and closes, and Cancel
 * closes without writing anything. Errors from OK and Cancel are reported through Common.ShowError
 * with this form as owner.
 */
using System;
using System.Windows.Forms;

using TELBEZO.RET.SuiteSettingsDAL;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    internal partial class OptionsForm : Form
    {
        internal OptionsForm() // constructor
        {
            InitializeComponent();

            // Check if they want to remember the last used window size and position
            try
            {
                // Any exception while reading is swallowed, so a box whose value was not read
                // keeps the checked default from InitializeComponent; a failure partway leaves
                // earlier boxes loaded and later ones checked.
                rememberLastFormPositionAndSizeCheckBox.Checked = UserSettings.Instance().RememberLastWindowSizeAndPosition;
                auditModelCheckBox.Checked = UserSettings.Instance().Audit;
                auditFamilyFilesCheckBox.Checked = UserSettings.Instance().AuditFamilyFiles;
                displayConfirmationCheckBox.Checked = UserSettings.Instance().DisplayConfirmation;
                suppressRevitWarningsCheckBox.Checked = UserSettings.Instance().SuppressRevitWarnings;
                displayLogCheckBox.Checked = UserSettings.Instance().ShowLog;
                includeTypeCatalogCheckBox.Checked = UserSettings.Instance().IncludeTypeCatalog;
                deleteBackupFamilyFilesCheckBox.Checked = UserSettings.Instance().DeleteBackupFamilyFiles;
                deleteBackupProjectFilesCheckBox.Checked = UserSettings.Instance().DeleteBackupProjectFiles;
                updatePreviewImagesCheckBox.Checked = UserSettings.Instance().UpdatePreviewImages;
            }
            catch
            {
            }
        } // constructor

        private void okButton_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Each box is copied back under the same setting it was loaded from in the
                // constructor, so the two lists must be kept in step when an option is added.
                UserSettings.Instance().RememberLastWindowSizeAndPosition = rememberLastFormPositionAndSizeCheckBox.Checked;
                UserSettings.Instance().Audit = auditModelCheckBox.Checked;
                UserSettings.Instance().AuditFamilyFiles = auditFamilyFilesCheckBox.Checked;
                UserSettings.Instance().DisplayConfirmation = displayConfirmationCheckBox.Checked;
                UserSettings.Instance().SuppressRevitWarnings = suppressRevitWarningsCheckBox.Checked;
                UserSettings.Instance().ShowLog = displayLogCheckBox.Checked;
                UserSettings.Instance().IncludeTypeCatalog = includeTypeCatalogCheckBox.Checked;
                UserSettings.Instance().DeleteBackupFamilyFiles = deleteBackupFamilyFilesCheckBox.Checked;
                UserSettings.Instance().DeleteBackupProjectFiles = deleteBackupProjectFilesCheckBox.Checked;
                UserSettings.Instance().UpdatePreviewImages = updatePreviewImagesCheckBox.Checked;

                // If a setter or Save throws, the catch shows the error and this.Close below is
                // skipped.
                UserSettings.Instance().Save();

                this.Close();
            }
            catch (Exception ex) // general errors
            {
                Common.ShowError(ex, "Error", this);
            }
        }

        private void cancelButton_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Nothing is written back here, so any checkbox changes made in the dialog are
                // discarded.
                this.Close();
            }
            catch (Exception ex) // general errors
            {
                Common.ShowError(ex, "Error", this);
            }
        }

        protected override void Dispose(bool disposing) // cleanup any resources being used
        {
            // InitializeComponent never assigns components, so it can be null here; the check
            // keeps Dispose from failing before the base class cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
