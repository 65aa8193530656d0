/*
 * Lists the checked rows of a Revit document's 3D view data in an Infragistics grid. For each
 * checked row it takes the workset whose id is in that row and finds the 3D view whose name is
 * built from the prefix box, the workset name and the suffix box. It then passes the view and the
 * workset to ViewFunctions.SetWorksetVisibility. Initialize binds the grid only for workshared
 * documents; otherwise every child control is hidden and a centred notice is shown. The host must
 * call UpdateProgressBar before the create button is pressed, because both the click handler and
 * Create3DViews use that progress bar. Each row's failure is collected into an error table and
 * reported with the success count, and the IsInitialized flag keeps the filter events idle during
 * setup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Autodesk.Revit.DB;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// Tab panel for the worksets step; its layout is recomputed on every Resize, and grid
    /// filtering follows the toolbar combo box and text box.
    /// </summary>
    public class WorksetsControl : UserControl, IBaseTabPanel
    {
        #region "Private Fields"

        /// <summary>
        /// Column positions in grid band 0, which depend on the column order of the bound _3DView
        /// table: the check box, the numeric workset id and the workset name used for filtering.
        /// </summary>
        private const int Worksets_Column_Checks = 0;
        private const int Worksets_Column_ID = 1;
        private const int Worksets_Column_Name = 2;

        /// <summary>
        /// True only while Initialize fills the operator combo box and binds the grid, so the
        /// filter handlers do nothing during that time.
        /// </summary>
        private bool IsInitialized;
        /// <summary>
        /// Supplied by the host through UpdateProgressBar; it stays null until then, and creating
        /// views before that call would fail on its first use.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar progressBar;

        #endregion "Private Fields"

        #region "Constructor(s)"

        /// <summary> 
        /// Constructor
        /// </summary>
        public WorksetsControl()
        {

            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Runs after InitializeComponent because it reads the designer-created controls; at
            // this point the grid is unbound, so the column auto-resize inside it is skipped.
            EvenlyAdjustControlSizes();
        }

        #endregion "Constructor(s)"


        #region "Public Methods"
        /// <summary>
        /// Initializes the current tab panel control.
        /// </summary>
        /// <param name="viewCreatorDS">The current view creator data model.</param>
        /// <param name="projectDocument">The current Revit document.</param>
        public void Initialize(ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            if (viewCreatorDS == null) { throw new ArgumentNullException(nameof(viewCreatorDS)); }
            if (projectDocument == null) { throw new ArgumentNullException(nameof(projectDocument)); }

            // For a non-workshared document the method returns here, so the combo box is never
            // filled and the grid is never bound.
            if (!projectDocument.IsWorkshared)
            {
                ShowUserControlHasNoContent();
                return;
            }

            try
            {
                // Raised before the combo box is filled so that any selection-change event raised
                // by filling it skips filtering. It is reset in finally, so an exception here
                // still leaves filtering enabled.
                IsInitialized = true;
                ComboBoxFunctions.AddEnumValues(comparisonOperatorsComboBox.ComboBox);
                RefreshInformation(viewCreatorDS, projectDocument);
            }
            finally
            {
                IsInitialized = false;
            }
            // Layout is recomputed once the grid has columns, so column 0 can now be auto-sized.
            EvenlyAdjustControlSizes();
        }

        /// <summary>
        /// Updates the progress bar on the main form. 
        /// </summary>
        /// <param name="tsProgressBar">The progress bar to update.</param>
        public void UpdateProgressBar(ToolStripProgressBar tsProgressBar)
        {
            if (tsProgressBar == null) { throw new ArgumentNullException(nameof(tsProgressBar)); }
            // Only the reference is kept; the host owns the progress bar and this control shows,
            // hides and advances it during creation.
            progressBar = tsProgressBar;
        }
        #endregion

        #region "Private Methods"

        /// <summary>
        /// Displays a message to the user that no data exists to show.
        /// </summary>
        private void ShowUserControlHasNoContent()
        {
            // Every direct child is hidden, including the toolbar, grid, button and title panel;
            // the notice label is then the only visible one.
            foreach (System.Windows.Forms.Control control in Controls)
            {
                control.Visible = false;
            }
            lblNotAWorkshareProject.Visible = true;
        }

        /// <summary>
        /// Binds the grid of this tab panel to the 3D view data. 
        /// </summary>
        /// <param name="viewCreatorDS">The current view creator data model.</param>
        /// <param name="projectDocument">The current Revit document.</param>
        private void RefreshInformation(ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            if (viewCreatorDS == null) { throw new ArgumentNullException(nameof(viewCreatorDS)); }
            if (projectDocument == null) { throw new ArgumentNullException(nameof(projectDocument)); }

            // Rebinds to the table object each time, so the rows shown are whatever the data
            // model's _3DView table holds at this point.
            dataGrid3DViewCreatorWorksets.DataSource = viewCreatorDS._3DView;
            dataGrid3DViewCreatorWorksets.DataBind();

            UltraGridBand ugBand = dataGrid3DViewCreatorWorksets.DisplayLayout.Bands[0];
            // Column 0 is the check-box column; its header text is cleared and it is sized to its
            // content.
            ugBand.Columns[0].Header.Caption = string.Empty;
            // The id column is hidden but keeps its cells, so GetWorksetFromGridRow can still read
            // the id from each row.
            ugBand.Columns[Worksets_Column_ID].Hidden = true;
            ugBand.Columns[0].PerformAutoResize();
        }

        /// <summary>
        /// Assigns the checked worksets to their matching 3D views.
        /// </summary>
        /// <param name="projectDocument">The Revit document to modify.</param>
        private void Create3DViews(Document projectDocument)
        {
            if (projectDocument == null) { throw new ArgumentNullException(nameof(projectDocument)); }

            // The maximum is the count of all rows, checked or not, while the bar moves only for
            // each row that succeeds, so it rarely reaches the end.
            progressBar.Maximum = dataGrid3DViewCreatorWorksets.Rows.Count;

            int successfullyAdded = 0;

            // Collects one row per failed grid row (view name, workset name, message), to be shown
            // after the loop.
            ViewCreatorDS._3DViewCreationErrorDataTable errLogTable = new ViewCreatorDS._3DViewCreationErrorDataTable();

            // The separator and the spacing flag come from the saved settings file, read once per
            // run rather than once per row.
            ViewCreatorDS.ViewCreatorSettingsRow settingsRow = SettingsFunctions.LoadCurrentSettingsFile(); 
            string viewNameSeparator = settingsRow.ViewNameSeparator;
            bool addSpace = settingsRow.AddSpaceBeforeAndAfterSeparator;

            foreach (UltraGridRow row in dataGrid3DViewCreatorWorksets.Rows)
            {
                // Only rows whose check cell passes this helper are processed; all other rows are
                // skipped without logging.
                if (UltraGridCellExtensions.IsEditableBooleanCell(row.Cells[Worksets_Column_Checks]))
                {
                    // Declared outside the try so the catch can log whatever name parts were found
                    // before the failure; an empty string means that step was not reached.
                    string viewName = string.Empty;
                    string worksetName = string.Empty;
                    try
                    {
                        Workset workset = GetWorksetFromGridRow(projectDocument, Worksets_Column_ID, row);
                        if (workset != null)
                        {
                            worksetName = workset.Name;

                            viewName = ConstructViewName(titlePrefix.Text, titleSuffix.Text, viewNameSeparator, worksetName, addSpace);
                            // The view is matched by exact constructed name and by the 3D view
                            // type; if no view is found, or the result is not a View3D, view is
                            // null.
                            View3D view = ViewFunctions.GetViewByNameAndType(viewName, ViewType.ThreeD, projectDocument) as View3D;
                            if (view != null)
                            {
                                ViewFunctions.SetWorksetVisibility(view, workset);
                            }
                            else
                            {
                                // Thrown only to be caught a few lines below, so a missing view
                                // becomes one error-log row and the loop moves on to the next grid
                                // row.
                                throw new System.Exception(string.Format("The 3D View with the name {0} could not be found.", viewName));
                            }
                            // Counted only after the visibility call returns without throwing.
                            successfullyAdded++;
                            progressBar.Increment(1);
                        }
                        else
                        {
                            throw new System.Exception("The workset could not be found.");
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Any exception from lookup, naming or the visibility call ends up here,
                        // so one bad row never stops the remaining rows.
                        errLogTable.Add_3DViewCreationErrorRow(viewName, worksetName, ex.Message);
                    }
                }
            }
            // Reports the success count and the error table together once every row has been
            // visited, even when both are empty.
            Common.LogGridView(this, "Creation of 3D view(s) from workset(s) succeeded.", successfullyAdded, errLogTable); 
        }

        /// <summary>
        /// View names that are constructed using this method will follow a set pattern.
        /// </summary>
        /// <param name="prefix">If supplied, this text will be placed before the workset name.</param>
        /// <param name="suffix">If supplied, this text will be placed after the workset name.</param>
        /// <param name="separator">The separator placed between the parts of the name.</param>
        /// <param name="worksetName">The workset name to base the name on.</param>
        /// <param name="addSpace">Whether a space is added before and after the separator.</param>
        /// <returns>The constructed view name.</returns>
        private string ConstructViewName(string prefix, string suffix, string separator, string worksetName, bool addSpace)
        {
            // A blank workset name is rejected; blank prefix or suffix values are simply left out.
            if (string.IsNullOrWhiteSpace(worksetName)) { throw new ArgumentNullException(worksetName); }

            StringBuilder sb = new StringBuilder();

            // Example: prefix "A", suffix "B", separator "-", workset "Walls" gives "A - Walls -
            // B" when addSpace is true and "A-Walls-B" when false. With a blank prefix the result
            // is "Walls - B".
            if (!string.IsNullOrWhiteSpace(prefix))
            {
                sb.Append(prefix);
                if (addSpace)
                {
                    sb.Append(' ' + separator + ' ');
                }
                else
                {
                    sb.Append(separator);
                }
            }

            sb.Append(worksetName);

            // The separator goes before the suffix, mirroring the prefix branch, so it appears
            // only between non-blank parts.
            if (!string.IsNullOrWhiteSpace(suffix))
            {
                if (addSpace)
                {
                    sb.Append(' ' + separator + ' ');
                }
                else
                {
                    sb.Append(separator);
                }
                sb.Append(suffix);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Gets the Worksets assocaited with a particular row in an Ultra grid view.
        /// </summary>
        /// <param name="projectDocument">The Revit document that contains the given workset id.</param>
        /// <param name="columnIndex">The grid column index for the workset.</param>
        /// <param name="row">The grid row used to find the workset.</param>
        /// <returns>The workset, or null if it could not be found.</returns>
        private Workset GetWorksetFromGridRow(Document projectDocument, int columnIndex, UltraGridRow row)
        {
            if (projectDocument == null) { throw new ArgumentNullException(nameof(projectDocument)); }
            if (row == null) { throw new ArgumentNullException(nameof(row)); }

            Workset workset = null;
            UltraGridCell cell = row.Cells[columnIndex];
            int worksetId = -1;
            // The id is parsed from the cell's display text; text that is not an integer leaves
            // workset null, which the caller reports as "The workset could not be found."
            if (int.TryParse(cell.Text, out worksetId))
            {
                workset = WorksetFunctions.GetWorsetById(worksetId, projectDocument);
            }
            return workset;
        }

        /// <summary>
        /// The event called when the create 3D view button is pressed.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="args">The event arguments.</param>
        private void button3DViewCreator_Click(object sender, EventArgs args)
        {
            try
            {
                // The main form's controls are disabled and a wait cursor is shown for the whole
                // run; the finally block undoes both even when creation throws.
                MainForm.GetInstanceReference().SetControlsEnabledStatus(false);

                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                progressBar.Visible = true;
                // Create3DViews handles each row's failure itself, so this catch receives only
                // failures outside the row loop, such as getting the document or loading the
                // settings.
                Create3DViews(Common.GetRevitDocument());
            }
            catch (System.Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Creation of 3D view(s) from workset(s) failed.", this);
            }
            finally
            {
                progressBar.Visible = false;
                Cursor.Current = Cursors.Default;
                Cursor.Show();

                MainForm.GetInstanceReference().SetControlsEnabledStatus(true);
            }
        }

        private void EvenlyAdjustControlSizes()
        {
            try
            {
                // Margin in pixels between controls and the control's edges. Example at the
                // designer size 860x464: title panel height 53 places it at (6, 405). The 150x23
                // button goes to (704, 420), vertically centred on the panel. The grid starts at
                // 0+33+6 = 39 below the toolbar, with height 405-39-6 = 360.
                int space = 6;

                UltraGridBand ugBand = dataGrid3DViewCreatorWorksets.DisplayLayout.Bands[0];
                // Before the grid is bound, band 0 has no columns, so the auto-resize is skipped.
                if (ugBand.Columns.Count > 0)
                {
                    ugBand.Columns[0].PerformAutoResize();
                }

                // The notice label is centred on the client area using integer halves of each
                // size.
                lblNotAWorkshareProject.Location = new System.Drawing.Point(ClientSize.Width / 2 - lblNotAWorkshareProject.Width / 2, ClientSize.Height / 2 - lblNotAWorkshareProject.Height / 2);

                panelTitleContainer.Location = new System.Drawing.Point(space, ClientSize.Height - panelTitleContainer.Height - space);
                // The button is right-aligned with the margin and centred vertically on the title
                // panel, so the panel must be placed first.
                button3DViewCreator.Location = new System.Drawing.Point(ClientSize.Width - button3DViewCreator.Width - space, panelTitleContainer.Top + panelTitleContainer.Height / 2 - button3DViewCreator.Height / 2);

                dataGrid3DViewCreatorWorksets.Location = new System.Drawing.Point(space, panelMainMenu.Top + panelMainMenu.Height + space);
                // The grid fills the space between the toolbar and the title panel, so both must
                // already be positioned.
                dataGrid3DViewCreatorWorksets.Size = new System.Drawing.Size(ClientSize.Width - dataGrid3DViewCreatorWorksets.Left - space, panelTitleContainer.Top - dataGrid3DViewCreatorWorksets.Top - space);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The event called when this control is resized.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="args">The event arguments.</param>
        private void ProjectInformationUserControl_FormResize(object sender, EventArgs args)
        {
            EvenlyAdjustControlSizes();
        }

        private void dataGrid3DViewCreatorWorksets_KeyDown(object sender, KeyEventArgs args)
        {
            try
            {
                // Page-key scrolling is handed to the shared grid helper, and any exception it
                // raises is ignored so key handling never reports an error.
                UltraGridFunctions.HandlePageScrolling(dataGrid3DViewCreatorWorksets, args);
            }
            catch
            {
            }
        }
        #endregion

        #region "Context Menu Control Event Methods"
        /// <summary>
        /// The toolbar "Select" items and the context-menu "Select" items use the same handlers;
        /// both items of that pair call the helper with true and -1.
        /// </summary>
        private void toolStripMenuItemInvertCheckAll_Click(object sender, EventArgs e)
        {
            try
            {
                UltraGridFunctions.CheckAllHiddenOrSorted(dataGrid3DViewCreatorWorksets, true, -1);
            }
            catch (System.Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred while attempting to select / deselect all rows in the grid.", this);
            }
        }

        private void toolStripMenuItemClearCheckAll_Click(object sender, EventArgs e)
        {
            try
            {
                UltraGridFunctions.CheckAllHiddenOrSorted(dataGrid3DViewCreatorWorksets, true, -1);
            }
            catch (System.Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred while attempting to select / deselect all rows in the grid.", this);
            }
        }

        /// <summary>
        /// The toolbar "Invert" items and the context-menu "Invert" items use the same handlers;
        /// both items of that pair call the helper with false and -1.
        /// </summary>
        private void toolStripMenuItemInvertSelected_Click(object sender, EventArgs e)
        {
            try
            {
                UltraGridFunctions.CheckAllHiddenOrSorted(dataGrid3DViewCreatorWorksets, false, -1);
            }
            catch (System.Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred while attempting to select / deselect all rows in the grid.", this);
            }
        }

        private void toolStripMenuItemClearSelected_Click(object sender, EventArgs e)
        {
            try
            {
                UltraGridFunctions.CheckAllHiddenOrSorted(dataGrid3DViewCreatorWorksets, false, -1);
            }
            catch (System.Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred while attempting to select / deselect all rows in the grid.", this);
            }
        }
        #endregion

        #region "Worksets Filter Event Methods"
        private void filterToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A change of operator filters only when the text box is not blank, so choosing an
                // operator with no text leaves the current filter as it is.
                if (!IsInitialized && !string.IsNullOrWhiteSpace(filterToolStripTextBox.Text))
                {
                    ComparisonOperator op = ComboBoxFunctions.GetComparisonOperator(comparisonOperatorsComboBox.ComboBox);
                    UltraGridFunctions.UpdateGridFilters(dataGrid3DViewCreatorWorksets, Worksets_Column_Name, filterToolStripTextBox.Text, op);
                }
            }
            catch (System.Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred while attempting to filter the worksets.", this);
            }
        }

        private void filterTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Unlike the combo-box handler, this runs even for blank text, so clearing the box
                // applies a filter with the empty text on the name column.
                if (!IsInitialized)
                {
                    ComparisonOperator op = ComboBoxFunctions.GetComparisonOperator(comparisonOperatorsComboBox.ComboBox);
                    UltraGridFunctions.UpdateGridFilters(dataGrid3DViewCreatorWorksets, Worksets_Column_Name, filterToolStripTextBox.Text, op);
                }
            }
            catch (System.Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred while attempting to filter the worksets.", this);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Designer-created controls; EvenlyAdjustControlSizes moves the grid, button, title panel
        /// and notice label at run time, so their designer positions apply only until the first
        /// layout pass.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid dataGrid3DViewCreatorWorksets;
        private System.Windows.Forms.Button button3DViewCreator;
        private System.Windows.Forms.Label lblSetAllName;
        private System.Windows.Forms.Label lblSetAllSuffix;
        private System.Windows.Forms.TextBox titlePrefix;
        private System.Windows.Forms.TextBox titleSuffix;
        private System.Windows.Forms.Label lblNotAWorkshareProject;
        private System.Windows.Forms.ToolStrip panelMainMenu;
        private System.Windows.Forms.ToolStripDropDownButton toolStripOptionsDropDown;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCheckAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectAll;
        private System.Windows.Forms.ToolStripDropDownButton selectToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCheckAllSelected;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectAllSelected;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel filterToolStripLabel;
        private System.Windows.Forms.ToolStripComboBox comparisonOperatorsComboBox;
        private System.Windows.Forms.ToolStripTextBox filterToolStripTextBox;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripWorksets;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelect;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInvertCheckAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemClearCheckAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInvert;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInvertSelected;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemClearSelected;
        private System.Windows.Forms.Panel panelTitleContainer;
        private System.Windows.Forms.Label label2;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the progress bar belongs to the host
            // and is not disposed by this control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(WorksetsControl));
            this.dataGrid3DViewCreatorWorksets = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStripWorksets = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemInvertCheckAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemClearCheckAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemInvert = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemInvertSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemClearSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.button3DViewCreator = new System.Windows.Forms.Button();
            this.lblSetAllName = new System.Windows.Forms.Label();
            this.lblSetAllSuffix = new System.Windows.Forms.Label();
            this.titlePrefix = new System.Windows.Forms.TextBox();
            this.titleSuffix = new System.Windows.Forms.TextBox();
            this.lblNotAWorkshareProject = new System.Windows.Forms.Label();
            this.panelMainMenu = new System.Windows.Forms.ToolStrip();
            this.toolStripOptionsDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItemCheckAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.selectToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItemCheckAllSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSelectAllSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.filterToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.comparisonOperatorsComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.filterToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.panelTitleContainer = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid3DViewCreatorWorksets)).BeginInit();
            this.contextMenuStripWorksets.SuspendLayout();
            this.panelMainMenu.SuspendLayout();
            this.panelTitleContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGrid3DViewCreatorWorksets
            // 
            this.dataGrid3DViewCreatorWorksets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGrid3DViewCreatorWorksets.ContextMenuStrip = this.contextMenuStripWorksets;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Appearance = appearance1;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.MaxColScrollRegions = 1;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Override.CellAppearance = appearance8;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Override.RowAppearance = appearance11;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.dataGrid3DViewCreatorWorksets.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.dataGrid3DViewCreatorWorksets.Location = new System.Drawing.Point(6, 38);
            this.dataGrid3DViewCreatorWorksets.Name = "dataGrid3DViewCreatorWorksets";
            this.dataGrid3DViewCreatorWorksets.Size = new System.Drawing.Size(848, 361);
            this.dataGrid3DViewCreatorWorksets.TabIndex = 0;
            this.dataGrid3DViewCreatorWorksets.Text = "dataGrid3DViewCreatorWorksets";
            this.dataGrid3DViewCreatorWorksets.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGrid3DViewCreatorWorksets_KeyDown);
            // 
            // contextMenuStripWorksets
            // 
            this.contextMenuStripWorksets.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSelect,
            this.toolStripMenuItemInvert});
            this.contextMenuStripWorksets.Name = "contextMenuStripLinkedDocs";
            this.contextMenuStripWorksets.Size = new System.Drawing.Size(108, 48);
            // 
            // toolStripMenuItemSelect
            // 
            this.toolStripMenuItemSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemInvertCheckAll,
            this.toolStripMenuItemClearCheckAll});
            this.toolStripMenuItemSelect.Image = ((System.Drawing.Image)(manager.GetObject("toolStripMenuItemSelect.Image")));
            this.toolStripMenuItemSelect.Name = "toolStripMenuItemSelect";
            this.toolStripMenuItemSelect.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItemSelect.Text = "Select";
            // 
            // toolStripMenuItemInvertCheckAll
            // 
            this.toolStripMenuItemInvertCheckAll.Name = "toolStripMenuItemInvertCheckAll";
            this.toolStripMenuItemInvertCheckAll.Size = new System.Drawing.Size(118, 22);
            this.toolStripMenuItemInvertCheckAll.Text = "Invert All";
            this.toolStripMenuItemInvertCheckAll.Click += new System.EventHandler(this.toolStripMenuItemInvertCheckAll_Click);
            // 
            // toolStripMenuItemClearCheckAll
            // 
            this.toolStripMenuItemClearCheckAll.Name = "toolStripMenuItemClearCheckAll";
            this.toolStripMenuItemClearCheckAll.Size = new System.Drawing.Size(118, 22);
            this.toolStripMenuItemClearCheckAll.Text = "Clear All";
            this.toolStripMenuItemClearCheckAll.Click += new System.EventHandler(this.toolStripMenuItemClearCheckAll_Click);
            // 
            // toolStripMenuItemInvert
            // 
            this.toolStripMenuItemInvert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemInvertSelected,
            this.toolStripMenuItemClearSelected});
            this.toolStripMenuItemInvert.Image = ((System.Drawing.Image)(manager.GetObject("toolStripMenuItemInvert.Image")));
            this.toolStripMenuItemInvert.Name = "toolStripMenuItemInvert";
            this.toolStripMenuItemInvert.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItemInvert.Text = "Invert";
            // 
            // toolStripMenuItemInvertSelected
            // 
            this.toolStripMenuItemInvertSelected.Name = "toolStripMenuItemInvertSelected";
            this.toolStripMenuItemInvertSelected.Size = new System.Drawing.Size(118, 22);
            this.toolStripMenuItemInvertSelected.Text = "Invert All";
            this.toolStripMenuItemInvertSelected.Click += new System.EventHandler(this.toolStripMenuItemInvertSelected_Click);
            // 
            // toolStripMenuItemClearSelected
            // 
            this.toolStripMenuItemClearSelected.Name = "toolStripMenuItemClearSelected";
            this.toolStripMenuItemClearSelected.Size = new System.Drawing.Size(118, 22);
            this.toolStripMenuItemClearSelected.Text = "Clear All";
            this.toolStripMenuItemClearSelected.Click += new System.EventHandler(this.toolStripMenuItemClearSelected_Click);
            // 
            // button3DViewCreator
            // 
            this.button3DViewCreator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button3DViewCreator.Location = new System.Drawing.Point(704, 423);
            this.button3DViewCreator.Name = "button3DViewCreator";
            this.button3DViewCreator.Size = new System.Drawing.Size(150, 23);
            this.button3DViewCreator.TabIndex = 5;
            this.button3DViewCreator.Text = "Create Check-Out View(s)";
            this.button3DViewCreator.UseVisualStyleBackColor = true;
            this.button3DViewCreator.Click += new System.EventHandler(this.button3DViewCreator_Click);
            // 
            // lblSetAllName
            // 
            this.lblSetAllName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSetAllName.AutoSize = true;
            this.lblSetAllName.Location = new System.Drawing.Point(14, 29);
            this.lblSetAllName.Name = "lblSetAllName";
            this.lblSetAllName.Size = new System.Drawing.Size(36, 13);
            this.lblSetAllName.TabIndex = 1;
            this.lblSetAllName.Text = "Prefix:";
            // 
            // lblSetAllSuffix
            // 
            this.lblSetAllSuffix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSetAllSuffix.AutoSize = true;
            this.lblSetAllSuffix.Location = new System.Drawing.Point(244, 29);
            this.lblSetAllSuffix.Name = "lblSetAllSuffix";
            this.lblSetAllSuffix.Size = new System.Drawing.Size(36, 13);
            this.lblSetAllSuffix.TabIndex = 3;
            this.lblSetAllSuffix.Text = "Suffix:";
            // 
            // titlePrefix
            // 
            this.titlePrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.titlePrefix.Location = new System.Drawing.Point(58, 26);
            this.titlePrefix.Name = "titlePrefix";
            this.titlePrefix.Size = new System.Drawing.Size(160, 20);
            this.titlePrefix.TabIndex = 2;
            // 
            // titleSuffix
            // 
            this.titleSuffix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.titleSuffix.Location = new System.Drawing.Point(286, 26);
            this.titleSuffix.Name = "titleSuffix";
            this.titleSuffix.Size = new System.Drawing.Size(160, 20);
            this.titleSuffix.TabIndex = 4;
            // 
            // lblNotAWorkshareProject
            // 
            this.lblNotAWorkshareProject.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.lblNotAWorkshareProject.AutoSize = true;
            this.lblNotAWorkshareProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotAWorkshareProject.ForeColor = System.Drawing.Color.DimGray;
            this.lblNotAWorkshareProject.Location = new System.Drawing.Point(287, 196);
            this.lblNotAWorkshareProject.Name = "lblNotAWorkshareProject";
            this.lblNotAWorkshareProject.Size = new System.Drawing.Size(256, 20);
            this.lblNotAWorkshareProject.TabIndex = 9;
            this.lblNotAWorkshareProject.Text = "This document is not in workshare mode.";
            this.lblNotAWorkshareProject.Visible = false;
            // 
            // panelMainMenu
            // 
            this.panelMainMenu.BackColor = System.Drawing.SystemColors.Window;
            this.panelMainMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.panelMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripOptionsDropDown,
            this.selectToolStripDropDownButton,
            this.toolStripSeparator1,
            this.filterToolStripLabel,
            this.comparisonOperatorsComboBox,
            this.filterToolStripTextBox});
            this.panelMainMenu.Location = new System.Drawing.Point(0, 0);
            this.panelMainMenu.Name = "panelMainMenu";
            this.panelMainMenu.Padding = new System.Windows.Forms.Padding(5);
            this.panelMainMenu.Size = new System.Drawing.Size(860, 33);
            this.panelMainMenu.TabIndex = 27;
            this.panelMainMenu.Text = "panelMainMenu";
            // 
            // toolStripOptionsDropDown
            // 
            this.toolStripOptionsDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCheckAll,
            this.toolStripMenuItemSelectAll});
            this.toolStripOptionsDropDown.Image = ((System.Drawing.Image)(manager.GetObject("toolStripOptionsDropDown.Image")));
            this.toolStripOptionsDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripOptionsDropDown.Name = "toolStripOptionsDropDown";
            this.toolStripOptionsDropDown.Size = new System.Drawing.Size(69, 20);
            this.toolStripOptionsDropDown.Text = "Select";
            // 
            // toolStripMenuItemCheckAll
            // 
            this.toolStripMenuItemCheckAll.Name = "toolStripMenuItemCheckAll";
            this.toolStripMenuItemCheckAll.Size = new System.Drawing.Size(118, 22);
            this.toolStripMenuItemCheckAll.Text = "Invert All";
            this.toolStripMenuItemCheckAll.Click += new System.EventHandler(this.toolStripMenuItemInvertCheckAll_Click);
            // 
            // toolStripMenuItemSelectAll
            // 
            this.toolStripMenuItemSelectAll.Name = "toolStripMenuItemSelectAll";
            this.toolStripMenuItemSelectAll.Size = new System.Drawing.Size(118, 22);
            this.toolStripMenuItemSelectAll.Text = "Clear All";
            this.toolStripMenuItemSelectAll.Click += new System.EventHandler(this.toolStripMenuItemClearCheckAll_Click);
            // 
            // selectToolStripDropDownButton
            // 
            this.selectToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCheckAllSelected,
            this.toolStripMenuItemSelectAllSelected});
            this.selectToolStripDropDownButton.Image = ((System.Drawing.Image)(manager.GetObject("selectToolStripDropDownButton.Image")));
            this.selectToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.selectToolStripDropDownButton.Name = "selectToolStripDropDownButton";
            this.selectToolStripDropDownButton.Size = new System.Drawing.Size(63, 20);
            this.selectToolStripDropDownButton.Text = "Invert";
            // 
            // toolStripMenuItemCheckAllSelected
            // 
            this.toolStripMenuItemCheckAllSelected.Name = "toolStripMenuItemCheckAllSelected";
            this.toolStripMenuItemCheckAllSelected.Size = new System.Drawing.Size(118, 22);
            this.toolStripMenuItemCheckAllSelected.Text = "Invert All";
            this.toolStripMenuItemCheckAllSelected.Click += new System.EventHandler(this.toolStripMenuItemInvertSelected_Click);
            // 
            // toolStripMenuItemSelectAllSelected
            // 
            this.toolStripMenuItemSelectAllSelected.Name = "toolStripMenuItemSelectAllSelected";
            this.toolStripMenuItemSelectAllSelected.Size = new System.Drawing.Size(118, 22);
            this.toolStripMenuItemSelectAllSelected.Text = "Clear All";
            this.toolStripMenuItemSelectAllSelected.Click += new System.EventHandler(this.toolStripMenuItemClearSelected_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // filterToolStripLabel
            // 
            this.filterToolStripLabel.Name = "filterToolStripLabel";
            this.filterToolStripLabel.Size = new System.Drawing.Size(88, 20);
            this.filterToolStripLabel.Text = "Filter Workset:";
            // 
            // comparisonOperatorsComboBox
            // 
            this.comparisonOperatorsComboBox.AutoSize = false;
            this.comparisonOperatorsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comparisonOperatorsComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.comparisonOperatorsComboBox.Name = "comparisonOperatorsComboBox";
            this.comparisonOperatorsComboBox.Size = new System.Drawing.Size(105, 23);
            this.comparisonOperatorsComboBox.ToolTipText = "Options for filtering text.";
            this.comparisonOperatorsComboBox.SelectedIndexChanged += new System.EventHandler(this.filterToolStripComboBox_SelectedIndexChanged);
            // 
            // filterToolStripTextBox
            // 
            this.filterToolStripTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.filterToolStripTextBox.Margin = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this.filterToolStripTextBox.Name = "filterToolStripTextBox";
            this.filterToolStripTextBox.Size = new System.Drawing.Size(200, 23);
            this.filterToolStripTextBox.ToolTipText = "Filter worksets based on a given field.";
            this.filterToolStripTextBox.TextChanged += new System.EventHandler(this.filterTextBox_TextChanged);
            // 
            // panelTitleContainer
            // 
            this.panelTitleContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTitleContainer.Controls.Add(this.titleSuffix);
            this.panelTitleContainer.Controls.Add(this.lblSetAllSuffix);
            this.panelTitleContainer.Controls.Add(this.label2);
            this.panelTitleContainer.Controls.Add(this.lblSetAllName);
            this.panelTitleContainer.Controls.Add(this.titlePrefix);
            this.panelTitleContainer.Location = new System.Drawing.Point(6, 405);
            this.panelTitleContainer.Name = "panelTitleContainer";
            this.panelTitleContainer.Size = new System.Drawing.Size(452, 53);
            this.panelTitleContainer.TabIndex = 29;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(127, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "3D View Title Modifiers";
            // 
            // WorksetsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelTitleContainer);
            this.Controls.Add(this.panelMainMenu);
            this.Controls.Add(this.lblNotAWorkshareProject);
            this.Controls.Add(this.button3DViewCreator);
            this.Controls.Add(this.dataGrid3DViewCreatorWorksets);
            this.Name = "WorksetsControl";
            this.Size = new System.Drawing.Size(860, 464);
            this.Resize += new System.EventHandler(this.ProjectInformationUserControl_FormResize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid3DViewCreatorWorksets)).EndInit();
            this.contextMenuStripWorksets.ResumeLayout(false);
            this.panelMainMenu.ResumeLayout(false);
            this.panelMainMenu.PerformLayout();
            this.panelTitleContainer.ResumeLayout(false);
            this.panelTitleContainer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
