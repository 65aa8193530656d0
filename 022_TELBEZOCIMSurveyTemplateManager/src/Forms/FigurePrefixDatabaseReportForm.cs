/*
 * Shows several description-key tables for a figure prefix database in collapsible grids and lets
 * the user either commit them or leave. The constructor throws unless the license check succeeds.
 * The caller then passes the tables to SetDatatables, which binds each grid, writes each group
 * heading with its row count, colours cells through ColorChangedCells and renames columns through
 * ApplyColumnCaptions. Saving opens a summary dialog. If the shared Common.CurrentUserCommand
 * reads ConfirmDescriptionKeySetChanges afterwards, the tables of four grids go to
 * FigurePrefixDatabaseFunctions.ImportFigurePrefixes. Both the exit and save handlers report back
 * to the caller through Common.CurrentUserCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.CIM.SurveyTemplateManager.Classes;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

namespace TELBEZO.CIM.SurveyTemplateManager.Forms
{
    public partial class FigurePrefixDatabaseReportForm : Form
    {
        /// <summary>
        /// Filled by Common.CheckLicense through its ref parameter in the constructor.
        /// </summary>
        private TELBEZO.Licensing.Client2.LicenseManager license;

        /// <summary>
        /// Used in the save dialog title and passed to ImportFigurePrefixes as the database to
        /// import into.
        /// </summary>
        internal string DatabaseName;

        internal string FilePath;

        /// <summary>
        /// Set at the end of SetDatatables to the same summary DataTable that MainGrid is bound to.
        /// </summary>
        internal DataTable CurrentDescriptionKeys;

        /// <summary>
        /// Copied from SetDatatables' themeDb argument and passed unchanged to ImportFigurePrefixes
        /// on save.
        /// </summary>
        internal bool IsEditable;

        private IContainer components;

        private UltraDataSource KeyDataSource;

        private UltraExpandableGroupBox MainGroup;

        private UltraExpandableGroupBoxPanel MainPanel;

        private UltraControlContainerEditor EditorContainer;

        private UltraGridBagLayoutManager GridLayout;

        private UltraExpandableGroupBox ModifiedGroup;

        private UltraExpandableGroupBoxPanel ModifiedPanel;

        private UltraGrid ModifiedGrid;

        private Button FirstButton;

        private Button SecondButton;

        private Button ThirdButton;

        private Button FourthButton;

        private UltraGroupBox HeaderGroup;

        private UltraExpandableGroupBox DeletedGroup;

        private UltraExpandableGroupBoxPanel DeletedPanel;

        private UltraExpandableGroupBox UnchangedGroup;

        private UltraExpandableGroupBoxPanel UnchangedPanel;

        private UltraPanel FooterPanel;

        /// <summary>
        /// SetDatatables binds this grid to its unchangedDescriptionKeysDt argument, and
        /// OnSaveClicked passes its table as the fifth argument of ImportFigurePrefixes.
        /// </summary>
        private UltraGrid DeletedGrid;

        /// <summary>
        /// SetDatatables binds this grid to its deletedDescriptionKeysDt argument, and
        /// OnSaveClicked passes its table as the last argument of ImportFigurePrefixes.
        /// </summary>
        private UltraGrid UnchangedGrid;

        internal UltraGrid MainGrid;

        private UltraExpandableGroupBox NewGroup;

        private UltraExpandableGroupBoxPanel NewPanel;

        /// <summary>
        /// The only grid that SetDatatables does not make read-only, and its table is neither
        /// counted in the summary dialog nor passed to the import.
        /// </summary>
        private UltraGrid NewGrid;

        public ToolStrip toolStrip1;

        private ToolStripDropDownButton DropDownButton;

        private ToolStripSeparator FirstSeparator;

        private ToolStripSeparator SecondSeparator;

        private ToolStripMenuItem ToolMenuItem1;

        private ToolStripSeparator ThirdSeparator;

        private ToolStripMenuItem ToolMenuItem2;

        private ToolStripMenuItem ToolMenuItem3;

        private ToolStripMenuItem ToolMenuItem4;

        private ToolStripMenuItem ToolMenuItem5;

        private ToolStripMenuItem ToolMenuItem6;

        private ToolStripMenuItem OptionalMenuItem;

        private ToolStripSeparator FourthSeparator;

        private ToolStripMenuItem ToolMenuItem7;

        private ToolStripSeparator FifthSeparator;

        private ToolStripButton ToolButton1;

        private ToolStripButton ToolButton2;

        private ToolStripButton ToolButton3;

        private Panel InfoPanel;

        private Label StatusLabel1;

        private Label StatusLabel2;

        private Label StatusLabel3;

        private Button FifthButton;

        private Button SixthButton;

        private Button SeventhButton;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FigurePrefixDatabaseReportForm(string figurePrefixDatabaseName, string filePath, DataTable newDescriptionKeys = null, DataTable modifiedDescriptionKeys = null, DataTable deletedDescriptionKeys = null, DataTable unchangedDescriptionKeys = null)
        {
            license = null;
            components = null;
            InitializeComponent();
            DatabaseName = figurePrefixDatabaseName;
            FilePath = filePath;
            // The optional menu item is visible only when Common.IsProductFree returns false.
            if (Common.IsProductFree())
            {
                OptionalMenuItem.Visible = false;
            }
            else
            {
                OptionalMenuItem.Visible = true;
            }
            bool fileLicensedTo = false;
            // CheckLicense fills both license and fileLicensedTo. A false result throws, so no
            // form is returned and the analytics session below starts only after a successful
            // check.
            Common.CheckLicense(ref license, ref fileLicensedTo, null);
            if (!fileLicensedTo)
            {
                throw new Exception(StringResources.StringLookup.GetString(4734));
            }
            Common.StartAnalyticsSession();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetDatatables(bool themeDb, DataTable summaryDataTable, DataTable newDescriptionKeyDt = null, DataTable modifiedDescriptionKeysDt = null, DataTable unchangedDescriptionKeysDt = null, DataTable deletedDescriptionKeysDt = null, DataTable deletedDescriptionKeyLayers = null)
        {
            IsEditable = themeDb;
            string text = string.Format(StringResources.StringLookup.GetString(13444), summaryDataTable.Rows.Count);
            MainGroup.Text = text;
            MainGrid.DataSource = summaryDataTable;
            // Called without a comparison table, so summary cells can turn red for unknown values
            // and the first cell turns blue, but none turn green.
            ColorChangedCells(MainGrid);
            // ApplyColumnCaptions reads Rows[0], so captions are applied only when the table has
            // at least one row.
            if (summaryDataTable.Rows.Count > 0)
            {
                ApplyColumnCaptions(MainGrid);
                MainGroup.Expanded = true;
            }
            else
            {
                MainGroup.Expanded = false;
            }
            // One counter serves every heading. It is reset to 0 for a null table so a heading
            // never shows the previous group's count.
            int rowCount = 0;
            if (modifiedDescriptionKeysDt != null)
            {
                ModifiedGrid.DataSource = modifiedDescriptionKeysDt;
                // Rows in deletedDescriptionKeyLayers with the same integer key act as the
                // reference: modified values that differ from them turn green.
                ColorChangedCells(ModifiedGrid, deletedDescriptionKeyLayers);
                if (modifiedDescriptionKeysDt.Rows.Count > 0)
                {
                    ApplyColumnCaptions(ModifiedGrid);
                    ModifiedGroup.Expanded = true;
                }
                else
                {
                    ModifiedGroup.Expanded = false;
                }
                rowCount = modifiedDescriptionKeysDt.Rows.Count;
            }
            else
            {
                ModifiedGroup.Expanded = false;
            }
            text = string.Format(StringResources.StringLookup.GetString(13476), rowCount);
            ModifiedGroup.Text = text;
            if (unchangedDescriptionKeysDt != null)
            {
                // The table passed as unchangedDescriptionKeysDt feeds DeletedGrid and the heading
                // built from string 13516.
                DeletedGrid.DataSource = unchangedDescriptionKeysDt;
                if (unchangedDescriptionKeysDt.Rows.Count > 0)
                {
                    ApplyColumnCaptions(DeletedGrid);
                    DeletedGroup.Expanded = true;
                }
                else
                {
                    DeletedGroup.Expanded = false;
                }
                rowCount = unchangedDescriptionKeysDt.Rows.Count;
            }
            else
            {
                DeletedGroup.Expanded = false;
                rowCount = 0;
            }
            text = string.Format(StringResources.StringLookup.GetString(13516), rowCount);
            DeletedGroup.Text = text;
            if (deletedDescriptionKeysDt != null)
            {
                // The table passed as deletedDescriptionKeysDt feeds UnchangedGrid and the heading
                // built from string 13556.
                UnchangedGrid.DataSource = deletedDescriptionKeysDt;
                if (deletedDescriptionKeysDt.Rows.Count > 0)
                {
                    ApplyColumnCaptions(UnchangedGrid);
                    UnchangedGroup.Expanded = true;
                }
                else
                {
                    UnchangedGroup.Expanded = false;
                }
                rowCount = deletedDescriptionKeysDt.Rows.Count;
            }
            else
            {
                UnchangedGroup.Expanded = false;
                rowCount = 0;
            }
            text = string.Format(StringResources.StringLookup.GetString(13556), rowCount);
            UnchangedGroup.Text = text;
            if (newDescriptionKeyDt != null && newDescriptionKeyDt.Rows.Count > 0)
            {
                NewGrid.DataSource = newDescriptionKeyDt;
                ApplyColumnCaptions(NewGrid);
                rowCount = newDescriptionKeyDt.Rows.Count;
                NewGroup.Expanded = true;
            }
            else
            {
                NewGroup.Expanded = false;
                // Unlike the three grids above, a null or empty table here also clears the grid's
                // binding.
                NewGrid.DataSource = null;
                rowCount = 0;
            }
            text = string.Format(StringResources.StringLookup.GetString(13600), rowCount);
            NewGroup.Text = text;
            CurrentDescriptionKeys = summaryDataTable;
            // Only these four grids are made read-only; NewGrid keeps whatever update setting it
            // already had.
            MainGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            ModifiedGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            DeletedGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            UnchangedGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ExpandNonEmptyGroups()
        {
            // Only expands groups with rows and never collapses one, so groups already open stay
            // open.
            if (MainGrid.Rows.Count >= 1)
            {
                MainGroup.Expanded = true;
            }
            if (UnchangedGrid.Rows.Count >= 1)
            {
                UnchangedGroup.Expanded = true;
            }
            if (ModifiedGrid.Rows.Count >= 1)
            {
                ModifiedGroup.Expanded = true;
            }
            if (DeletedGrid.Rows.Count >= 1)
            {
                DeletedGroup.Expanded = true;
            }
            if (NewGrid.Rows.Count >= 1)
            {
                NewGroup.Expanded = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyColumnCaptions(UltraGrid grid)
        {
            // Needs at least one row, or Rows[0] throws. Each caption comes from the column's
            // visible position, so a column shown third gets Common.PrimaryDescriptionKeys[2].
            foreach (UltraGridCell cell in grid.Rows[0].Cells)
            {
                cell.Column.Header.Caption = Common.PrimaryDescriptionKeys[cell.Column.Header.VisiblePosition];
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExitClicked(object sender, EventArgs e)
        {
            try
            {
                // The command is set before Close so the caller can read why the form closed.
                Common.CurrentUserCommand = UserCommand.ExitDescriptionKeySet;
                Close();
            }
            catch (Exception exception)
            {
                Common.ShowErrorDialog(exception, StringResources.StringLookup.GetString(16762), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSaveClicked(object sender, EventArgs e)
        {
            try
            {
                string strReportTitle = string.Format(StringResources.StringLookup.GetString(16850), DatabaseName);
                // The dialog receives the row counts of the summary, modified, deleted and
                // unchanged grids; NewGrid is not counted.
                DescriptionKeySetSummaryForm descriptionKeySetSummaryForm = new DescriptionKeySetSummaryForm(strReportTitle, MainGrid.Rows.Count, ModifiedGrid.Rows.Count, DeletedGrid.Rows.Count, UnchangedGrid.Rows.Count)
                {
                    Text = StringResources.StringLookup.GetString(12276)
                };
                descriptionKeySetSummaryForm.ShowDialog();
                // The outcome is read from the shared Common.CurrentUserCommand, not from
                // ShowDialog's return value. Without confirmation the form stays open and nothing
                // is imported.
                if (Common.CurrentUserCommand == UserCommand.ConfirmDescriptionKeySetChanges)
                {
                    // The argument order follows the grids: Main, Modified, Deleted, Unchanged.
                    // The as casts yield null for any grid not bound to a DataTable.
                    FigurePrefixDatabaseFunctions.ImportFigurePrefixes(DatabaseName, IsEditable, MainGrid.DataSource as DataTable, ModifiedGrid.DataSource as DataTable, DeletedGrid.DataSource as DataTable, UnchangedGrid.DataSource as DataTable);
                    Close();
                }
            }
            catch (Exception exception)
            {
                Common.ShowErrorDialog(exception, StringResources.StringLookup.GetString(16930), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ColorChangedCells(UltraGrid grid, DataTable dt = null)
        {
            // The drawing's style, site and layer names are fetched once per call and reused for
            // every row.
            List<string> figureStyleNames = DrawingDetails.GetSurveyFigureStyleNames();
            List<string> siteNames = DrawingDetails.GetSiteNames();
            List<string> layerNames = DrawingDetails.GetLayerNames();
            foreach (UltraGridRow row in grid.Rows)
            {
                DataRow currentDataRow = null;
                if (dt != null)
                {
                    // Rows are matched by the integer in column 0. Convert.ToInt32 throws on
                    // non-numeric text, and when no row matches FirstOrDefault gives null, so that
                    // row gets no green marks.
                    currentDataRow = dt.Rows.Cast<DataRow>().Where((DataRow r) => Convert.ToInt32(r[0]) == Convert.ToInt32(row.Cells[0].Text)).FirstOrDefault();
                }
                // Columns 1 and 2 must equal one of two resource strings, ignoring case. Red takes
                // precedence, so a cell that fails this test is never checked for green.
                if (!row.Cells[1].Text.Equals(StringResources.StringLookup.GetString(4476), StringComparison.CurrentCultureIgnoreCase) && !row.Cells[1].Text.Equals(StringResources.StringLookup.GetString(4486), StringComparison.CurrentCultureIgnoreCase))
                {
                    row.Cells[1].Appearance.ForeColor = Color.Red;
                }
                else if (currentDataRow != null && !currentDataRow[1].ToString().Equals(row.Cells[1].Text))
                {
                    // The green check is case-sensitive, unlike the red check. If the reference
                    // row holds "abc" and the cell holds "ABC", the cell passes the red test but
                    // turns green.
                    row.Cells[1].Appearance.ForeColor = Color.Green;
                }
                if (!row.Cells[2].Text.Equals(StringResources.StringLookup.GetString(4476), StringComparison.CurrentCultureIgnoreCase) && !row.Cells[2].Text.Equals(StringResources.StringLookup.GetString(4486), StringComparison.CurrentCultureIgnoreCase))
                {
                    row.Cells[2].Appearance.ForeColor = Color.Red;
                }
                else if (currentDataRow != null && !currentDataRow[2].ToString().Equals(row.Cells[2].Text))
                {
                    row.Cells[2].Appearance.ForeColor = Color.Green;
                }
                // Column 3 must name a drawing layer, ignoring case. For example, "topo" matches a
                // layer "TOPO" and is not red, yet if the reference row holds "TOPO" the cell
                // turns green.
                if (!layerNames.Contains(row.Cells[3].Text, StringComparer.OrdinalIgnoreCase))
                {
                    row.Cells[3].Appearance.ForeColor = Color.Red;
                }
                else if (currentDataRow != null && !currentDataRow[3].ToString().Equals(row.Cells[3].Text))
                {
                    row.Cells[3].Appearance.ForeColor = Color.Green;
                }
                // Column 4 must be one of the drawing's survey figure style names.
                if (!figureStyleNames.Contains(row.Cells[4].Text, StringComparer.OrdinalIgnoreCase))
                {
                    row.Cells[4].Appearance.ForeColor = Color.Red;
                }
                else if (currentDataRow != null && !currentDataRow[4].ToString().Equals(row.Cells[4].Text))
                {
                    row.Cells[4].Appearance.ForeColor = Color.Green;
                }
                // Column 5 must be one of the drawing's site names.
                if (!siteNames.Contains(row.Cells[5].Text, StringComparer.OrdinalIgnoreCase))
                {
                    row.Cells[5].Appearance.ForeColor = Color.Red;
                }
                else if (currentDataRow != null && !currentDataRow[5].ToString().Equals(row.Cells[5].Text))
                {
                    row.Cells[5].Appearance.ForeColor = Color.Green;
                }
                // Without a comparison table, as for the summary grid, every row's key cell is
                // marked blue.
                if (dt == null)
                {
                    row.Cells[0].Appearance.ForeColor = Color.Blue;
                }
            }
        }
    }
}
