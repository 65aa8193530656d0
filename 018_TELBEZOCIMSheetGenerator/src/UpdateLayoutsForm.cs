/*
 * A WinForms wizard dialog, tied to one AutoCAD Document, where the user picks a template drawing
 * and sets options for adding layouts to the drawing and dealing with the older ones. The
 * constructor builds the designer controls and stores the document. It then adjusts one Help menu
 * entry for Civil 3D and obtains a license manager, failing construction if that does not succeed.
 * SelectedFilePath keeps the chosen template's full path in the label's Tag while showing only the
 * file name. EnableControls switches the form between busy and ready states and then works out
 * which dependent controls may be used. NewUserSettings loads the saved per-user options and
 * restores the window's last position and size.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Windows;
using TELBEZO.C3D.Shared;
using TELBEZO.Licensing.Client2;
using TELBEZO.Util;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.WinFormTools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Add new layouts from a specified template to a DWG superseding the older layouts
    /// </summary>
    internal partial class UpdateLayoutsForm : Form, ISheetGeneratorForm
    {
        /// <summary>
        /// Filled through a ref argument by Common.TryGetLicenseManager in the constructor; if the
        /// success flag comes back false the constructor throws, so no instance is left with an
        /// unconfirmed license manager.
        /// </summary>
        TELBEZO.Licensing.Client2.LicenseManager _licenseMgr;
        List<AutoCADLayout> _curLayouts;

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripDropDownButton tsddHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmHelpContents;
        private System.Windows.Forms.ToolStripMenuItem tsmHelpTutorials;
        private System.Windows.Forms.ToolStripMenuItem tsmHelpSupport;
        private System.Windows.Forms.ToolStripSeparator tssHelp1;
        private System.Windows.Forms.ToolStripMenuItem tsmCheckForUpdates;
        private System.Windows.Forms.ToolStripSeparator tssHelp2;
        private System.Windows.Forms.ToolStripMenuItem tsmAbout;
        private System.Windows.Forms.ToolStripButton tsbOpenTemplate;
        private System.Windows.Forms.ToolStripButton tsbSaveSettings;
        private System.Windows.Forms.ToolStripButton tsbLoadSettings;
        private System.Windows.Forms.ToolStripButton tsbResetSettings;
        private System.Windows.Forms.ToolStripSeparator tssSettings;
        private System.Windows.Forms.ToolStripButton tsbOptions;
        private System.Windows.Forms.ToolStripButton tsbUserSettings;
        private System.Windows.Forms.ToolStripButton tsbDrawingSettings;
        private System.Windows.Forms.ToolStripSeparator tssTools;
        private System.Windows.Forms.ToolStripButton tsbRefresh;
        public System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmLicense;
        private System.Windows.Forms.ToolStripMenuItem tsmActivate;
        private System.Windows.Forms.ToolStripMenuItem tsmDeactivate;
        private System.Windows.Forms.ToolStripMenuItem tsmLicenseInfo;
        private System.Windows.Forms.ToolStripMenuItem tsmAccount;
        private System.Windows.Forms.ToolStripSeparator tssLicense;
        private System.Windows.Forms.ToolStripMenuItem tsmSignOut;
        private System.Windows.Forms.ToolStripButton tsbHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmWhatsNew;
        private System.Windows.Forms.ToolStripSeparator tssMain;
        private System.Windows.Forms.ToolStripButton tsbFeedback;
        private System.Windows.Forms.ToolStripSeparator tssStampMe;
        private System.Windows.Forms.ToolStripMenuItem tsmUsingStampMeWithAutoCAD;
        private System.Windows.Forms.ToolStripMenuItem tsmLogFile;
        private System.Windows.Forms.ToolStripMenuItem tsmDebugMode;
        private WizardControl wizard;
        private System.Windows.Forms.TabPage tabTemplate;
        private System.Windows.Forms.TabPage tabOptions;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpTemplateSelection;
        private System.Windows.Forms.Label lblTemplateLayout;
        private System.Windows.Forms.ComboBox cboTemplateLayout;
        private System.Windows.Forms.Button btnTemplateLayouts;
        private System.Windows.Forms.Label lblFinalDestination;
        private System.Windows.Forms.Button btnFinalDestinationLayouts;
        private System.Windows.Forms.ComboBox cboFinalDestinationLayout;
        private System.Windows.Forms.ComboBox cboPriorLayout;
        private System.Windows.Forms.Label lblPriorLayout;
        private System.Windows.Forms.Label lblNewLayout;
        private System.Windows.Forms.Button btnPriorLayouts;
        private System.Windows.Forms.ComboBox cboNewLayout;
        private System.Windows.Forms.Label lblExistingLayout;
        private System.Windows.Forms.ComboBox cboExistingLayout;
        private System.Windows.Forms.GroupBox grpNewLayoutDuplicateAction;
        private System.Windows.Forms.Label lblNewLayoutDuplicateAction;
        private System.Windows.Forms.Label lblNewLayoutDuplicateNote;
        private System.Windows.Forms.Button btnCustTemplatePath_NewVsPrior;
        private System.Windows.Forms.GroupBox grpExistLayoutDuplicateAction;
        private System.Windows.Forms.Label lblExistLayoutDuplicateAction;
        private System.Windows.Forms.Label lblExistLayoutDuplicateNote;
        private System.Windows.Forms.Button btnExistLayoutDuplicateHelp;
        private System.Windows.Forms.GroupBox grpDuplicateHandling;
        /// <summary>
        /// The radio buttons from here down decide, in EnableControls, which of the two
        /// duplicate-action group boxes can be used.
        /// </summary>
        private System.Windows.Forms.RadioButton _radDeleteAllDuplicates;
        private System.Windows.Forms.RadioButton _radConditionallyDeleteDuplicates;
        private System.Windows.Forms.RadioButton _radDeleteUnmathchingDuplicate;
        private System.Windows.Forms.RadioButton _radDeleteExisting;
        private System.Windows.Forms.RadioButton _radDeleteConditONLY;
        private System.Windows.Forms.Button btnDuplicateHandlingHelp;
        private System.Windows.Forms.Label lblDeleteAll;
        private System.Windows.Forms.Label lblConditionally;
        private System.Windows.Forms.Label lblUnmatching;
        private System.Windows.Forms.Label lblDeleteExisting;
        private System.Windows.Forms.DataGridView dgvLayouts;
        /// <summary>
        /// When checked, the per-row template and destination controls are disabled and show the
        /// values of _cboLayoutTemplate and _cboFinalDestination; see EnableControls.
        /// </summary>
        private System.Windows.Forms.CheckBox _chkApplyToAllRows;
        private System.Windows.Forms.ComboBox _cboLayoutTemplate;
        private System.Windows.Forms.Button btnLayoutTemplatePath;
        private System.Windows.Forms.ComboBox cboCustTemplate_NewVsPrior;
        private System.Windows.Forms.Button btnCustTemplateLayouts_NewVsPrior;
        private System.Windows.Forms.Button btnCustFinalDestLayouts_NewVsPrior;
        private System.Windows.Forms.ComboBox cboCustFinalDest_NewVsPrior;
        private System.Windows.Forms.Button btnFinalDestinationPath;
        private System.Windows.Forms.ComboBox _cboFinalDestination;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLayoutName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colUpdate;
        private System.Windows.Forms.DataGridViewComboBoxColumn colTemplate;
        private System.Windows.Forms.DataGridViewComboBoxColumn colFinalDestination;
        private System.Windows.Forms.DataGridViewComboBoxColumn colTemplateLayout;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnSelectNone;
        private System.Windows.Forms.ToolStripButton tsbUpdate;
        private System.Windows.Forms.ToolStripMenuItem tsmSettingsFolder;
        private System.Windows.Forms.Button btnBrowseTemplate;
        /// <summary>
        /// Despite its prefix this is a Label: Text holds only the file name and Tag holds the full
        /// path that SelectedFilePath returns.
        /// </summary>
        private System.Windows.Forms.Label txtTemplate;
        private System.Windows.Forms.TextBox txtTemplateFolder;
        private System.Windows.Forms.Button btnOpenTemplateFolder;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.ToolStripProgressBar tspProgress;
        private System.Windows.Forms.TabPage tabTransmit;
        private System.Windows.Forms.CheckBox _chkGetAttachments;
        private System.Windows.Forms.Panel panTransmihAttachments_NewAndPriorLayouts;
        private System.Windows.Forms.ComboBox cboAttachmentType;
        private System.Windows.Forms.Label lblAttachmentType;
        private System.Windows.Forms.ComboBox cboAttachmentFolder;
        private System.Windows.Forms.Button btnAttachmentFolder;
        private System.Windows.Forms.Label lblAttachmentFolder;
        private System.Windows.Forms.ComboBox cboXrefAction;
        private System.Windows.Forms.ComboBox cboImageAction;
        private System.Windows.Forms.Label lblXrefAction;
        private System.Windows.Forms.Label lblImageAction;
        private System.Windows.Forms.ComboBox cboFileNaming;
        private System.Windows.Forms.TextBox txtFileNamePrefix;
        private System.Windows.Forms.ListBox lstAttachments;
        private System.Windows.Forms.Label lblAttachments;
        private System.Windows.Forms.Label lblFileNamePrefix;
        /// <summary>
        /// Gates pnTransmitLayoutPickerSettings through EnableControls.
        /// </summary>
        private System.Windows.Forms.CheckBox _chkEnableLayoutFiltering;
        private System.Windows.Forms.Panel pnTransmitLayoutPickerSettings;
        private System.Windows.Forms.SplitContainer splitLayoutPicker;
        private System.Windows.Forms.CheckedListBox clbNewLayouts;
        private System.Windows.Forms.Label lblNewLayouts;
        private System.Windows.Forms.Button btnCheckAllNew;
        private System.Windows.Forms.Button btnUncheckAllNew;
        private System.Windows.Forms.CheckedListBox clbPriorLayouts;
        private System.Windows.Forms.Label lblPriorLayouts;
        private System.Windows.Forms.Button btnCheckAllPrior;
        private System.Windows.Forms.Button btnUncheckAllPrior;
        private System.Windows.Forms.TextBox txtLayoutFilter;
        private System.Windows.Forms.Label lblLayoutFilter;
        private System.Windows.Forms.Label lblLayoutFilterNote;
        private System.Windows.Forms.CheckBox _chkMatchCase;
        private System.Windows.Forms.CheckBox _chkUseWildcards;
        private System.Windows.Forms.Label lblSortOrder;
        private System.Windows.Forms.Button btnSortOrder;
        private System.Windows.Forms.ComboBox cboSortOrder;
        private System.Windows.Forms.Button btnApplyFilter;
        private System.Windows.Forms.Label lblFilterHelp;
        private System.Windows.Forms.ToolStripButton tsbTransmit;
        private System.Windows.Forms.GroupBox grpNotes;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Set by the constructor; NewUserSettings reads its Database to find the user settings
        /// file, so it must be non-null before that runs.
        /// </summary>
        public Document Document { get; set; }


        /// <summary>
        /// Full path of the chosen template, returned from txtTemplate.Tag; the getter gives null
        /// unless a string was stored there.
        /// </summary>
        string SelectedFilePath
        {
            get
            {
                return txtTemplate.Tag as string;
            }
            set
            {
                // Update is enabled before any check, so it stays enabled when the path does not
                // exist; only the missing-folder case on the first page turns it off.
                btnUpdate.Enabled = true;
                // File.Exists is false for null, empty or missing paths, and then the label and
                // Tag keep their earlier values.
                if (File.Exists(value))
                {
                    txtTemplate.Text = Path.GetFileName(value);
                    txtTemplate.Tag = value;

                    // check to see if the folder containing templates still exist
                    if (!Directory.Exists(Layouts.GetPublicSheetTemplatesFolder(value)))
                    {
                        // folder not found. Let the user know about this
                        System.Windows.MessageBox.Show(Strings.PathNotFoundMultipleTemplatePaths1, Strings.LayoutTemplatesMissing, MessageBoxButton.OK, MessageBoxImage.Information);

                        // Update is disabled only while on the first wizard page; on later pages
                        // the user sees the message but can still run the update.
                        if (wizard.IsFirstWizardPage() == true)
                            btnUpdate.Enabled = false;

                    }
                }
            }
        }


        /// <summary>
        /// Must be given the drawing the layouts belong to; throws when the license manager cannot
        /// be obtained, so callers have to handle a failed construction.
        /// </summary>
        internal UpdateLayoutsForm(Document dwg)
        {
            // Has to run first, because every later step reads or changes designer-created
            // controls such as tsmUsingStampMeWithAutoCAD.
            InitializeComponent();

            this.Document = dwg;


            // using StampMe against c3d doesn't make sense so hide this option
            if (Common.IsCivil3DCUI())
                tsmUsingStampMeWithAutoCAD.Visible = false;
            else
                tsmUsingStampMeWithAutoCAD.Visible = true;

            // Starts false so that only an explicit success report from TryGetLicenseManager lets
            // construction go on.
            bool success = false;
            Common.TryGetLicenseManager(ref _licenseMgr, ref success, null);

            if (!success)
                throw new Exception(Strings.FailedToInitLicMgr);

            // Runs only after licensing succeeded; a throw above skips it.
            Common.SetWizardNavigationImages();
        }


        /// <summary>
        /// Passing false shows the wait cursor and disables the form's top-level controls; passing
        /// true restores them and then works out the dependent enabled states from the current
        /// selections.
        /// </summary>
        public void EnableControls(bool doEnable)
        {
            // Cursor errors are swallowed so that enabling or disabling the controls below always
            // happens.
            try
            {
                if (doEnable == false)
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                else
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                System.Windows.Forms.Cursor.Show();
            }
            catch { }

            // Only direct children of the form are touched, and a failure on one control does not
            // stop the rest; nested controls keep their own Enabled values and are only greyed out
            // through their disabled parents.
            foreach (System.Windows.Forms.Control ctl in this.Controls)
            {
                try
                {
                    ctl.Enabled = doEnable;
                }
                catch { }
            }

            // Re-enabling all top-level controls would otherwise leave dependent groups usable
            // against their gating options, so these states are worked out again from the radio
            // buttons and check boxes.
            if (doEnable)
            {


                // For example, with _radDeleteAllDuplicates checked this group is disabled while
                // the new-layout group below is enabled; with _radDeleteConditONLY checked both
                // groups are enabled.
                grpExistLayoutDuplicateAction.Enabled = _radDeleteExisting.Checked || _radDeleteConditONLY.Checked || _radConditionallyDeleteDuplicates.Checked;
                grpNewLayoutDuplicateAction.Enabled = _radDeleteUnmathchingDuplicate.Checked || _radDeleteConditONLY.Checked || _radDeleteAllDuplicates.Checked;

                // True when settings are chosen per row, which is when the custom template and
                // destination controls should be usable.
                bool eThing = !_chkApplyToAllRows.Checked;
                btnCustTemplatePath_NewVsPrior.Enabled = eThing;
                cboCustTemplate_NewVsPrior.Enabled = eThing;
                cboCustFinalDest_NewVsPrior.Enabled = eThing;
                btnCustTemplateLayouts_NewVsPrior.Enabled = eThing;
                btnCustFinalDestLayouts_NewVsPrior.Enabled = eThing;
                // With apply-to-all on, the disabled per-row combos are filled from the global
                // template and destination combos so they show the values that will be used.
                if (!eThing)
                {
                    cboCustFinalDest_NewVsPrior.Text = _cboFinalDestination.Text;
                    cboCustTemplate_NewVsPrior.Text = _cboLayoutTemplate.Text;
                }

                // The attachment panel is usable only while attachments are requested, and the
                // layout-picker panel only while filtering is on.
                panTransmihAttachments_NewAndPriorLayouts.Enabled = _chkGetAttachments.Checked;

                pnTransmitLayoutPickerSettings.Enabled = _chkEnableLayoutFiltering.Checked;


            }

        }


        /// <summary>
        /// Loads this form's saved settings from the file chosen for the current drawing's
        /// database, then restores the window from the user settings. Any exception is swallowed,
        /// so a failure leaves the window wherever it already was.
        /// </summary>
        private void NewUserSettings()
        {

            // GetUserSettings is called again for each value rather than stored in a local.
            try
            {
                ReadUserSettings(SheetGenerator.GetUserSettingsFilePath(Document.Database, UserSettings.GetUserSettings().GeneralSettings), UserSettings.GetUserSettings().UpdateLayoutsSettings);

                if (UserSettings.GetUserSettings().RememberLastUpdateLayoutsFormWindowSizeAndPosition)
                {
                    // The off-screen check runs only with exactly one monitor; with several
                    // monitors the stored position is used without checking.
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null)
                    {
                        //  make sure the control is positioned within vizible areas, if ourt of view, default to this
                        if (UserSettings.GetUserSettings().UpdateLayoutsFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width || (UserSettings.GetUserSettings().UpdateLayoutsFormWindowPosition.X + UserSettings.GetUserSettings().UpdateLayoutsFormWindowSize.Width < 0))
                        {
                            // For example, with a working-area width of 1920 a stored X of 2500
                            // lands here, and so does X = -900 with a stored width of 800, since
                            // -900 + 800 = -100 is below 0.
                            this.Location = new System.Drawing.Point(200, 200);
                            // Returning here also skips restoring the stored size, so the window
                            // keeps its designer size.
                            return;
                        }
                    }

                    // A stored position of (0,0) is taken as never saved and leaves the current
                    // location unchanged; the size below treats 0 by 0 the same way.
                    if (UserSettings.GetUserSettings().UpdateLayoutsFormWindowPosition.X != 0 || UserSettings.GetUserSettings().UpdateLayoutsFormWindowPosition.Y != 0)
                        this.Location = UserSettings.GetUserSettings().UpdateLayoutsFormWindowPosition;
                    if (UserSettings.GetUserSettings().UpdateLayoutsFormWindowSize.Width != 0 || UserSettings.GetUserSettings().UpdateLayoutsFormWindowSize.Height != 0)
                        this.Size = UserSettings.GetUserSettings().UpdateLayoutsFormWindowSize;
                }
                else
                {
                    // Used when remembering the window is turned off, so the form always opens at
                    // this fixed point.
                    this.Location = new System.Drawing.Point(200, 200);
                }
            }
            catch { }

        }



    }
}
