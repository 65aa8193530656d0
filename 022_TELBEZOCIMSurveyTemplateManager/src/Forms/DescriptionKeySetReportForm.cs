/*
 * Shows a description key set report as five read-only grids (new, modified, deleted, unchanged
 * and excluded keys), each inside an expandable group whose caption carries its row count. The
 * constructor checks the license and throws when update rights are missing, so the form is only
 * ever built for users allowed to change the set. A caller then passes the tables to LoadData,
 * which binds the grids, sets captions and expansion, and remembers whether the set is new. Exit
 * and confirm both talk to the rest of the program through the shared Common.CurrentUserCommand
 * value. Confirming hands four of the bound tables to
 * DescriptionKeySetFunctions.ApplyDescriptionKeys.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace TELBEZO.CIM.SurveyTemplateManager.Forms
{
    public partial class DescriptionKeySetReportForm : Form
    {

        #region " Fields "

        /// <summary>
        /// Passed by reference to Common.CheckLicense in the constructor, so that call can fill it
        /// in.
        /// </summary>
        private TELBEZO.Licensing.Client2.LicenseManager licenseManager = null;
        /// <summary>
        /// Used to build the confirm message and passed as the set to update when changes are
        /// applied.
        /// </summary>
        internal string DescriptionKeySetName;
        internal string FilePath;
        /// <summary>
        /// Holds the same table object that LoadData binds to KeySetGrid, not a copy, so edits to
        /// one show in the other.
        /// </summary>
        internal System.Data.DataTable CurrentDescriptionKeys;
        /// <summary>
        /// Set by LoadData and passed unchanged to ApplyDescriptionKeys when the user confirms.
        /// </summary>
        internal bool IsNewSet;
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource dataSource;
        private Infragistics.Win.Misc.UltraExpandableGroupBox NewKeysGroup;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel NewKeysGroupPanel;
        private Infragistics.Win.UltraWinEditors.UltraControlContainerEditor EditorContainer;
        private Infragistics.Win.Misc.UltraGridBagLayoutManager layoutManager;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ModifiedKeysGroup;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ModifiedKeysGroupPanel;
        private Infragistics.Win.UltraWinGrid.UltraGrid ModifiedKeysGrid;
        private System.Windows.Forms.Button FirstActionButton;
        private System.Windows.Forms.Button SecondActionButton;
        private System.Windows.Forms.Button ThirdActionButton;
        private System.Windows.Forms.Button FourthActionButton;
        private Infragistics.Win.Misc.UltraGroupBox TopGroupBox;
        private Infragistics.Win.Misc.UltraExpandableGroupBox DeletedKeysGroup;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel DeletedKeysGroupPanel;
        private Infragistics.Win.Misc.UltraExpandableGroupBox UnchangedKeysGroup;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel UnchangedKeysGroupPanel;
        private Infragistics.Win.Misc.UltraPanel ActionPanel;
        private Infragistics.Win.UltraWinGrid.UltraGrid MissingKeysGrid;
        internal Infragistics.Win.UltraWinGrid.UltraGrid KeySetGrid;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ExcludedKeysGroup;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ExcludedKeysGroupPanel;
        private Infragistics.Win.UltraWinGrid.UltraGrid ExcludedKeysGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid DeletedKeysGrid;
        public System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton DropDownButton;
        private System.Windows.Forms.ToolStripSeparator FirstSeparator;
        private System.Windows.Forms.ToolStripSeparator SecondSeparator;
        private System.Windows.Forms.ToolStripMenuItem FirstMenuItem;
        private System.Windows.Forms.ToolStripSeparator ThirdSeparator;
        private System.Windows.Forms.ToolStripMenuItem SecondMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ThirdMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FourthMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FifthMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SixthMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RestrictedMenuItem;
        private System.Windows.Forms.ToolStripSeparator FourthSeparator;
        private System.Windows.Forms.ToolStripMenuItem SeventhMenuItem;
        private System.Windows.Forms.ToolStripSeparator FifthSeparator;
        private System.Windows.Forms.ToolStripButton FirstToolButton;
        private System.Windows.Forms.ToolStripButton SecondToolButton;
        private System.Windows.Forms.ToolStripButton ThirdToolButton;
        private System.Windows.Forms.Panel ToolPanel;
        private System.Windows.Forms.Label FirstLabel;
        private System.Windows.Forms.Label SecondLabel;
        private System.Windows.Forms.Label ThirdLabel;
        private System.Windows.Forms.Button FifthActionButton;
        private System.Windows.Forms.Button SixthActionButton;
        private System.Windows.Forms.Button SeventhActionButton;

        #endregion
        #region " Constructor "
        
        /// <summary>
        /// The key tables given here are not bound to any grid; only LoadData fills the grids.
        /// </summary>
        public DescriptionKeySetReportForm(string descriptionKeySetName, string filePath, System.Data.DataTable newDescriptionKeys = null, System.Data.DataTable modifiedDescriptionKeys = null, System.Data.DataTable deletedDescriptionKeys = null, System.Data.DataTable unchangedDescriptionKeys = null)
        {
            //
            // This call is required by the Windows Form Designer.
            //
            InitializeComponent();

            //
            // Save description key set name
            //
            this.DescriptionKeySetName = descriptionKeySetName;
            // InitializeComponent has to run before this point, because the menu item whose
            // visibility is set next is created there.
            this.FilePath = filePath;

            //
            // Hide the restricted menu item for the free product
            //
            if (Common.IsProductFree())
                this.RestrictedMenuItem.Visible = false;
            else
                this.RestrictedMenuItem.Visible = true;

            //
            // Check the license to determine what updates you have the rights to perform.
            //
            bool bAllowFormOperationUpdate = false;
            // The flag starts false, so it stays false and the constructor throws unless
            // CheckLicense sets it to true.
            Common.CheckLicense(ref licenseManager, ref bAllowFormOperationUpdate, null);

            //
            // If you do not have rights to update the Description Key Set, show an error and exit.
            //
            if (bAllowFormOperationUpdate == false)
                throw (new Exception(Properties.Resources.TabletPCErrorNotSurveyAdministratorMessage));

            //
            // Start the analytics session.
            //
            Common.StartAnalyticsSession();
        }
       
        #endregion
        #region " Setters "

        /// <summary>
        /// Only expands groups and never collapses them. Each grid is paired with its group as
        /// LoadData pairs them, so MissingKeysGrid drives UnchangedKeysGroup.
        /// </summary>
        internal void ExpandGroupsWithRows()
        {
            // A count of one or more is needed before a group opens; an empty grid leaves its
            // group as it was.
            if (KeySetGrid.Rows.Count >= 1)
                NewKeysGroup.Expanded = true;

            if (MissingKeysGrid.Rows.Count >= 1)
                UnchangedKeysGroup.Expanded = true;

            if (ModifiedKeysGrid.Rows.Count >= 1)
                ModifiedKeysGroup.Expanded = true;

            if (DeletedKeysGrid.Rows.Count >= 1)
                DeletedKeysGroup.Expanded = true;

            if (ExcludedKeysGrid.Rows.Count >= 1)
                ExcludedKeysGroup.Expanded = true;
        }

        /// <summary>
        /// newDescriptionKeys must not be null, since its row count is read straight away; every
        /// other table may be null. Each caption is formatted with the row count of its own table,
        /// or zero when that table is missing.
        /// </summary>
        internal void LoadData(bool isNewSet, DataTable newDescriptionKeys, DataTable excludedDescriptionKeys=null, DataTable modifiedDescriptionKeys=null, DataTable deletedDescriptionKeys=null, DataTable unchangeddDescriptionKeys=null, DataTable originalDescriptionKeys=null)
        {
            // Save new set status
            this.IsNewSet = isNewSet;

            // Update Construction Results grid caption
            string captionResults = string.Format(Properties.Resources.LabelDescriptionKeySetConstructionResults, newDescriptionKeys.Rows.Count);
            // For example, a new-keys table with 12 rows puts 12 into the construction results
            // caption.
            this.NewKeysGroup.Text = captionResults;

            // Load Out Results into Grid
            this.KeySetGrid.DataSource = newDescriptionKeys;
            // The new-keys grid gets no original keys to compare against, unlike the modified grid
            // further down.
            ColorizeReportRows(KeySetGrid, null);

            // Expand construct results only if there is something to display
            if (newDescriptionKeys.Rows.Count > 0)
            {
                // Captions are only applied when at least one row exists, because
                // ApplyColumnCaptions reads the first row.
                ApplyColumnCaptions(KeySetGrid);
                NewKeysGroup.Expanded = true;
            }
            else
                   NewKeysGroup.Expanded = false;

            // One counter is reused for every caption below. Each branch sets it again before it
            // is formatted, so no count carries over from the grid before.
            int modifiedRowCount = 0;

            // Update Modified Description Key grid caption
            if (modifiedDescriptionKeys != null)
            {
                ModifiedKeysGrid.DataSource = modifiedDescriptionKeys;
                // The modified grid is the only one colorized against the original keys.
                ColorizeReportRows(ModifiedKeysGrid, originalDescriptionKeys);

                // Set grid visible
                if (modifiedDescriptionKeys.Rows.Count > 0)
                {
                    ApplyColumnCaptions(ModifiedKeysGrid);
                    ModifiedKeysGroup.Expanded = true;
                }

                // A non-null but empty modified table still shows zero in the caption, yet leaves
                // the group's expanded state as it was.
                modifiedRowCount = modifiedDescriptionKeys.Rows.Count;
            }
            else
                ModifiedKeysGroup.Expanded = false;

            string captionModified = string.Format(Properties.Resources.LabelDescriptionKeySetReportModified, modifiedRowCount);
            this.ModifiedKeysGroup.Text = captionModified;

            // Update Deleted Description Key grid caption
            if (deletedDescriptionKeys != null)
            {
                DeletedKeysGrid.DataSource = deletedDescriptionKeys;

                // Set visible
                if (deletedDescriptionKeys.Rows.Count > 0)
                {
                    ApplyColumnCaptions(DeletedKeysGrid);
                    DeletedKeysGroup.Expanded = true;
                }

                // The deleted group is collapsed outright when its table is empty. The modified
                // and unchanged groups are left alone in that case.
                modifiedRowCount = deletedDescriptionKeys.Rows.Count;
                if (modifiedRowCount == 0)
                    DeletedKeysGroup.Expanded = false;
            }
            else
            {
                DeletedKeysGroup.Expanded = false;
                modifiedRowCount = 0;
            }

            string captionDeleted = string.Format(Properties.Resources.LabelDescriptionKeySetReportDeleted, modifiedRowCount);
            this.DeletedKeysGroup.Text = captionDeleted;
          

            // Update Unchanged Description Key grid caption
            if (unchangeddDescriptionKeys != null)
            {
                // The unchanged keys go into MissingKeysGrid, which sits in UnchangedKeysGroup.
                MissingKeysGrid.DataSource = unchangeddDescriptionKeys;

                // Set visible
                if (unchangeddDescriptionKeys.Rows.Count > 0)
                {
                    ApplyColumnCaptions(MissingKeysGrid);
                    UnchangedKeysGroup.Expanded = true;
                }

                modifiedRowCount = unchangeddDescriptionKeys.Rows.Count;
            }
            else
            {
                UnchangedKeysGroup.Expanded = false;
                modifiedRowCount = 0;
            }

            string unchangedDeleted = string.Format(Properties.Resources.LabelDescriptionKeySetReportUnchanged, modifiedRowCount);
            this.UnchangedKeysGroup.Text = unchangedDeleted;

            // Update Excluded Description Key grid caption
            if (excludedDescriptionKeys != null && excludedDescriptionKeys.Rows.Count > 0)
            {
                // Excluded keys are bound only when the table has rows. For example, a 3-row table
                // expands the group and puts 3 in its caption.
                ExcludedKeysGrid.DataSource = excludedDescriptionKeys;
                ApplyColumnCaptions(ExcludedKeysGrid);
                modifiedRowCount = excludedDescriptionKeys.Rows.Count;
                ExcludedKeysGroup.Expanded = true;
            }
            else
            {
                // An empty or missing excluded table clears any earlier binding, so rows from a
                // previous load cannot linger in this grid.
                ExcludedKeysGroup.Expanded = false;
                ExcludedKeysGrid.DataSource = null;
                modifiedRowCount = 0;
            }

            string captionExcluded = string.Format(Properties.Resources.LabelDescriptionKeySetReportExcluded, modifiedRowCount);
            this.ExcludedKeysGroup.Text = captionExcluded;

            // The table is stored after all grids are bound, so it refers to the same table
            // KeySetGrid now shows.
            this.CurrentDescriptionKeys = newDescriptionKeys;

            // All five grids are made read-only, so what the user sees and later confirms is
            // exactly the loaded data.
            this.KeySetGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ModifiedKeysGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.DeletedKeysGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.MissingKeysGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ExcludedKeysGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;

        }
        #endregion
        #region " Helpers "

        /// <summary>
        /// The caller must make sure the grid has at least one row, because Rows[0] is read.
        /// Walking that row's cells reaches each column once. A column at visible position 2, for
        /// example, gets SecondaryDescriptionKeys[2] as its header.
        /// </summary>
        private void ApplyColumnCaptions(Infragistics.Win.UltraWinGrid.UltraGrid grid)
        {
            // Loop true each Column to set the Correct Header text
            foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in grid.Rows[0].Cells)
                cell.Column.Header.Caption = Common.SecondaryDescriptionKeys[cell.Column.Header.VisiblePosition];
        }

        #endregion
        #region " Events "
     
        /// <summary>
        /// Any exception from setting the command or closing is shown in an error dialog owned by
        /// this form, not thrown on.
        /// </summary>
        private void OnExitClicked(object sender, EventArgs e)
        {
            try
            {

                // The command is set before Close so that code reading Common.CurrentUserCommand
                // after the form shuts sees an exit rather than a confirm.
                Common.CurrentUserCommand = TELBEZO.CIM.SurveyTemplateManager.Classes.UserCommand.ExitDescriptionKeySet;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Properties.Resources.TELBEZO_EXCEPTION_ExitLineStyleSet, this);
            }
        }

        private void OnSummaryClicked(object sender, EventArgs e)
        {
            try
            {
                // The confirm message is built from the key set name given to the constructor.
                string messageExitSubject = string.Format(Properties.Resources.MessageExitDescriptionKeySetConfirm, DescriptionKeySetName);

                // Show summary results in Summary/Exit Form
                DescriptionKeySetSummaryForm form = new DescriptionKeySetSummaryForm(messageExitSubject, this.KeySetGrid.Rows.Count, this.ModifiedKeysGrid.Rows.Count, this.DeletedKeysGrid.Rows.Count, this.MissingKeysGrid.Rows.Count);
                form.Text = Properties.Resources.LabelDescriptionKeySetUpload;
                // The summary dialog gets the row counts of four grids; the excluded grid is not
                // counted. ShowDialog blocks until it closes, so the check below sees whatever
                // command is current at that time.
                form.ShowDialog();

                // Changes are applied only when the shared command equals
                // ConfirmDescriptionKeySetChanges. Any other value leaves this form open with
                // nothing applied. The grids' data sources are cast back to DataTable, so a grid
                // that was never bound passes null.
                if (Common.CurrentUserCommand == TELBEZO.CIM.SurveyTemplateManager.Classes.UserCommand.ConfirmDescriptionKeySetChanges)
                {
                    // Apply the description key changes for this description key set
                    Classes.DescriptionKeySetFunctions.ApplyDescriptionKeys(DescriptionKeySetName, IsNewSet, KeySetGrid.DataSource as System.Data.DataTable, ModifiedKeysGrid.DataSource as System.Data.DataTable, DeletedKeysGrid.DataSource as System.Data.DataTable, MissingKeysGrid.DataSource as System.Data.DataTable);

                    // We are done, close the form
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // A failure while applying is reported here and the form stays open, because Close
                // is only reached after ApplyDescriptionKeys returns.
                Common.ShowErrorDialog(ex, Properties.Resources.TELBEZO_EXCEPTION_ConfirmDescriptionKeySet, this);
            }
        }
   
        #endregion
    }
}
