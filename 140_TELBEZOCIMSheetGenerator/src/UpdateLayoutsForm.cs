/*
 * A Windows Forms wizard dialog for updating layouts in one AutoCAD drawing, bound to the Document
 * passed to its constructor. Construction builds the designer controls, hides the settings menu
 * when Common reports Civil 3D, validates the license and throws if it fails, then starts usage
 * tracking. EnableControls switches the form between a busy state with a wait cursor and an
 * interactive state, and on re-enable it recomputes which dependent controls may be used from the
 * current radio buttons and check boxes. LoadUserSettings reads the UserSettings singleton, feeds
 * the drawing's database-aware general settings into the form, and restores the saved window
 * position and size.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.EditorInput;
    using TELBEZO.Analytics.Client;
    using TELBEZO.Analytics.Shared;
    using TELBEZO.Authentication.Shared;
    using TELBEZO.Client.Shared;
    using TELBEZO.CommonDialogs;
    using TELBEZO.CommonDialogs.Forms;
    using TELBEZO.Licensing.Client;
    using TELBEZO.Products.Data;
    using TELBEZO.Util.CommonDialogs;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml.XPath;

    internal partial class UpdateLayoutsForm : Form, ISheetGeneratorForm
    {
        /// <summary>
        /// Filled by reference in the constructor's license validation call; it starts null and is
        /// only assigned there.
        /// </summary>
        private LicenseManager _licenseManager = null;

        private List<AutoCADLayout> _updatedLayouts = new List<AutoCADLayout>();
        /// <summary>
        /// Backing field for Document; LoadUserSettings reads Document.Database, so this must be
        /// set before settings are loaded.
        /// </summary>
        private Document _document = null;

        private System.ComponentModel.IContainer components;
        public ToolStrip toolStrip;
        private ToolStripDropDownButton tsddbFile;
        private ToolStripMenuItem tsmiNew;
        private ToolStripMenuItem tsmiOpen;
        private ToolStripMenuItem tsmiSave;
        private ToolStripSeparator tssFile1;
        private ToolStripMenuItem tsmiSaveAs;
        private ToolStripSeparator tssFile2;
        private ToolStripMenuItem tsmiExit;
        private ToolStripButton tsbNew;
        private ToolStripButton tsbOpen;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbSaveAs;
        private ToolStripSeparator tssSeparator1;
        private ToolStripButton tsbBack;
        private ToolStripButton tsbNext;
        private ToolStripButton tsbFinish;
        private ToolStripSeparator tssSeparator2;
        private ToolStripButton tsbHelp;
        public StatusStrip statusStrip;
        private ToolStripMenuItem tsmiHelp;
        private ToolStripMenuItem tsmiHelpContents;
        private ToolStripMenuItem tsmiTutorials;
        private ToolStripMenuItem tsmiCheckForUpdates;
        private ToolStripMenuItem tsmiLicense;
        private ToolStripSeparator tssHelp1;
        private ToolStripMenuItem tsmiAbout;
        private ToolStripButton tsbRun;
        private ToolStripMenuItem tsmiTools;
        private ToolStripSeparator tssSeparator3;
        private ToolStripButton tsbPreview;
        private ToolStripSeparator tssSeparator4;
        private ToolStripMenuItem tsdbSettings;
        private ToolStripMenuItem tsmiOptions;
        private ToolStripMenuItem tsmiResetSettings;
        private WizardControl wizardControl;
        private TabPage tabLayouts;
        private TabPage tabTitleBlocks;
        private Button btnCancel;
        private Button btnBack;
        private Button btnNext;
        private GroupBox grpLayoutTemplate;
        private Label lblTemplateFile;
        private ComboBox cboTemplateFile;
        private Button btnBrowseTemplateFile;
        private Label lblTemplateLayout;
        private Button btnRefreshTemplateLayouts;
        private ComboBox cboTemplateLayout;
        private ComboBox cboPageSetup;
        private Label lblPageSetup;
        private Label lblPlotStyle;
        private Button btnBrowsePageSetup;
        private ComboBox cboPlotStyle;
        private Label lblViewportStyle;
        private ComboBox cboViewportStyle;
        private GroupBox grpUpdateTags;
        private Label lblTags1;
        private Label lblTags2;
        private Button btnSelectFrontTitleBlock;
        private GroupBox grpUpdateBlocks;
        private Label lblBlocks1;
        private Label lblBlocks2;
        private Button btnSelectBlocks;
        private GroupBox grpDataSource;
        private RadioButton rbTagsThisDrawing;
        private RadioButton rbBlocksExcelFile;
        private RadioButton rbTagsExcelFile;
        private RadioButton rbBlocksPropertiesFile;
        private RadioButton rbThisDrawing;
        private Button btnSelectDataFile;
        private Label lblDataSource;
        private Label lblFrontTitleBlock;
        private Label lblBackTitleBlock;
        private Label lblLayoutsGrid;
        private DataGridView dgvLayouts;
        private CheckBox cbUseTitleBlockInAnotherLayout;
        private ComboBox cboSourceFrontTitleBlock;
        private Button btnSelectSourceFrontTitleBlock;
        private ComboBox cboFrontTitleBlock;
        private Button btnSelectFrontTitleBlockAttributes;
        private Button btnSelectBackTitleBlock;
        private ComboBox cboBackTitleBlock;
        private Button btnSelectSourceBackTitleBlock;
        private ComboBox cboSourceBackTitleBlock;
        private DataGridViewTextBoxColumn colLayoutName;
        private DataGridViewCheckBoxColumn colUpdate;
        private DataGridViewComboBoxColumn colFrontTitleBlock;
        private DataGridViewComboBoxColumn colBackTitleBlock;
        private DataGridViewComboBoxColumn colPageSetup;
        private Button btnSelectAll;
        private Button btnSelectNone;
        private ToolStripButton tsbSettings;
        private ToolStripMenuItem tsmiSendFeedback;
        private Button btnSelectFile;
        private Label lblSelectedFile;
        private TextBox txtLayoutPrefix;
        private Button btnClearFile;
        private Label lblLayoutPrefix;
        private ToolStripProgressBar tspbProgress;
        private TabPage tabMultiLayout;
        private CheckBox cbMultiLayoutSingleDrawingFiles;
        private Panel gbMultiLayoutSingleDrawingFile;
        private ComboBox cboFileNameFormat;
        private Label lblFileNameFormat;
        private ComboBox cboFileLayoutOrder;
        private Button btnBrowseOutputFolder;
        private Label lblFileLayoutOrder;
        private ComboBox cboFileGrouping;
        private ComboBox cboFileSorting;
        private Label lblFileGrouping;
        private Label lblFileSorting;
        private ComboBox cboOutputFormat;
        private TextBox txtOutputFolder;
        private ListBox lstFiles;
        private Label lblOutputFolder;
        private Label lblFiles;
        private CheckBox cbMultiLayoutSingleDrawingFolders;
        private Panel gbMultiLayoutSingleDrawingFolder;
        private SplitContainer splitFolders;
        private CheckedListBox clbSourceFolders;
        private Label lblSourceFolders;
        private Button btnSourceFoldersSelectAll;
        private Button btnSourceFoldersSelectNone;
        private CheckedListBox clbTargetFolders;
        private Label lblTargetFolders;
        private Button btnTargetFoldersSelectAll;
        private Button btnTargetFoldersSelectNone;
        private TextBox txtFolderFilter;
        private Label lblFolderFilter;
        private Label lblFolderNote;
        private CheckBox cbIncludeSubfolders;
        private CheckBox cbOverwriteExisting;
        private Label lblViewportLayer;
        private Button btnRefreshViewportLayers;
        private ComboBox cboViewportLayer;
        private Button btnViewportOptions;
        private Label lblViewportOptions;
        private ToolStripButton tsbUpdateLayouts;
        private GroupBox grpNotes;
        private TextBox txtNotes;

        public Document Document
        {
            get { return _document; }
            set { _document = value; }
        }

        /// <summary>
        /// The full path is kept in the label's Tag while the label text shows only the file name,
        /// so the getter returns null until a valid path has been set.
        /// </summary>
        private string SelectedFilePath
        {
            get { return lblSelectedFile.Tag as string; }
            set
            {
                // Paths that do not exist, including null or empty, are ignored rather than
                // clearing the selection, so the previous file stays selected.
                if (File.Exists(value))
                {
                    lblSelectedFile.Text = Path.GetFileName(value);
                    lblSelectedFile.Tag = value;
                }
            }
        }

        #region Constructors

        /// <summary>
        /// The license check runs after InitializeComponent, so a failed check throws from a fully
        /// built but never shown form, and the caller must handle the exception.
        /// </summary>
        internal UpdateLayoutsForm(Document document)
        {
            InitializeComponent();

            // Assigned first so anything later that reads Document sees the drawing passed in.
            this.Document = document;

            // The settings drop-down is shown only when Common.Civil3DAvailable returns false.
            if (Common.Civil3DAvailable())
            {
                tsdbSettings.Visible = false;
            }
            else
            {
                tsdbSettings.Visible = true;
            }

            // Starts false so that, unless the validation call sets it to true, construction stops
            // with an exception.
            bool isKeyValid = false;
            Common.ValidateKeyActivationOn64Bit(ref _licenseManager, ref isKeyValid, null);
            if (!isKeyValid)
            {
                throw new Exception("The license is not valid.");
            }

            // Reached only when the license passed, so usage tracking is never initialized for an
            // unlicensed form.
            Common.InitializeUsageTracking();
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Passing false disables the form and shows a wait cursor during long work; passing true
        /// restores the default cursor and reapplies the rules that keep some controls off.
        /// </summary>
        public void EnableControls(bool enable)
        {
            // Cursor failures are swallowed so they never block enabling or disabling the
            // controls.
            try
            {
                if (enable == false)
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }
                Cursor.Show();
            }
            catch { }

            // Only the form's direct children are toggled; each is wrapped separately so one
            // failing control does not stop the rest.
            foreach (Control control in this.Controls)
            {
                try { control.Enabled = enable; }
                catch { }
            }

            if (enable)
            {
                // re-enable the stuff that should remain off, were modified when the TAB was changed.
                grpUpdateBlocks.Enabled = (rbBlocksPropertiesFile.Checked || rbBlocksExcelFile.Checked || rbThisDrawing.Checked);
                // For example, with only rbBlocksPropertiesFile checked the blocks group is
                // enabled and the tags group is disabled, while rbThisDrawing enables both groups.
                grpUpdateTags.Enabled = (rbTagsExcelFile.Checked || rbTagsThisDrawing.Checked || rbThisDrawing.Checked);

                // When the title blocks come from another layout, the form's own title block
                // pickers are locked so only the source choices apply.
                bool ownTitleBlocks = !cbUseTitleBlockInAnotherLayout.Checked;
                btnSelectFrontTitleBlock.Enabled = ownTitleBlocks;
                cboFrontTitleBlock.Enabled = ownTitleBlocks;
                cboBackTitleBlock.Enabled = ownTitleBlocks;
                btnSelectFrontTitleBlockAttributes.Enabled = ownTitleBlocks;
                btnSelectBackTitleBlock.Enabled = ownTitleBlocks;

                if (!ownTitleBlocks)
                {
                    // Mirrors the source layout's title block names into the locked combo boxes so
                    // they show the blocks that will actually be used.
                    cboFrontTitleBlock.Text = cboSourceFrontTitleBlock.Text;
                    cboBackTitleBlock.Text = cboSourceBackTitleBlock.Text;
                }

                // Each multi-layout panel is usable only while its check box is ticked.
                gbMultiLayoutSingleDrawingFile.Enabled = cbMultiLayoutSingleDrawingFiles.Checked;
                gbMultiLayoutSingleDrawingFolder.Enabled = cbMultiLayoutSingleDrawingFolders.Checked;
            }
        }

        /// <summary>
        /// Any failure here, including a null Document, is swallowed, leaving whatever values had
        /// been applied before the error.
        /// </summary>
        private void LoadUserSettings()
        {
            try
            {
                UserSettings settings = UserSettings.GetInstance();
                // The general settings are first passed through SheetGenerator.GetGeneralSettings
                // with the drawing's database, then applied together with the update-layouts
                // settings.
                LoadFormSettings(SheetGenerator.GetGeneralSettings(Document.Database, settings.GeneralSettings), settings.UpdateLayoutsSettings);

                if (settings.RememberLastUpdateLayoutsFormWindowSizeAndPosition)
                {
                    Point position = settings.UpdateLayoutsFormWindowPosition;
                    Size size = settings.UpdateLayoutsFormWindowSize;

                    // Only checked on a single-monitor system, and only horizontally. With a
                    // working width of 1920, a saved X of 2500 counts as off-screen; X = -100 with
                    // width 800 does not, because its right edge at 700 is still visible.
                    bool offScreen = Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null
                        && (position.X > Screen.PrimaryScreen.WorkingArea.Width || position.X + size.Width < 0);

                    if (offScreen)
                    {
                        // An off-screen saved position is replaced by a fixed location, and the
                        // saved size is not applied.
                        Location = new Point(200, 200);
                    }
                    else
                    {
                        // A zero point is treated as never saved, so the current location is kept
                        // instead of moving the window to the corner.
                        if (position.X != 0 || position.Y != 0)
                        {
                            Location = position;
                        }
                        // Likewise a zero size means nothing was saved, so the designer size
                        // remains.
                        if (size.Width != 0 || size.Height != 0)
                        {
                            Size = size;
                        }
                    }
                }
                else
                {
                    // When remembering is turned off the window always opens at the same fixed
                    // location with its default size.
                    Location = new Point(200, 200);
                }
            }
            catch { }
        }
        #endregion Methods
    }
}
