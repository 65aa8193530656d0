/*
 * Shows the result of comparing an imported description key spreadsheet against the drawing in
 * five collapsible read-only grids: new, changed, deleted, unchanged and duplicate codes. The
 * constructor stores the set name and file path, then requires a valid license and starts a
 * session that FormClosed ends. InitializeUltraGrid binds the tables, titles each group box with
 * its row count, and runs VerifyPointDescriptionKeyTable on the new and changed grids. That method
 * colours cells red for errors, green for values that differ from the existing key, and blue for
 * codes that will be created. The buttons report the user's choice through Common.SelectedCommand
 * before closing, and OK hands the bound tables to
 * DescriptionKeySetFunctions.CreateNewDescriptionKeySet.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TELBEZO.CIM.SurveyTemplateManager.Classes;
using TELBEZO.Client.Shared.Data;
using TELBEZO.Client.Shared.Utils;
using TELBEZO.Licensing.Client2;
using TELBEZO.Util.CommonDialogs;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

#endregion

namespace TELBEZO.CIM.SurveyTemplateManager.Forms;

public class DescriptionKeySetReportForm : Form
{
    /// <summary>
    /// Name of the set being created or edited; used in the summary title and passed to
    /// CreateNewDescriptionKeySet.
    /// </summary>
    internal string DescriptionKeySetName;
    /// <summary>
    /// Spreadsheet path that btnReload_Click imports again and hands back to the analysis commands.
    /// </summary>
    internal string DescriptionKeySetFilePath;
    /// <summary>
    /// Set by InitializeUltraGrid to the table of new codes.
    /// </summary>
    internal DataTable DescriptionKeySetTable;
    /// <summary>
    /// Copied from InitializeUltraGrid's includeNewStyles and passed on to
    /// CreateNewDescriptionKeySet when the user confirms.
    /// </summary>
    internal bool IncludePointStyles;
    private UltraDataSource ultraDataSource1;
    private UltraExpandableGroupBox ultraExpandableGroupBoxNewCodes;
    private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
    private UltraControlContainerEditor ultraControlContainerEditor1;
    private UltraGridBagLayoutManager ultraGridBagLayoutManager1;
    private UltraExpandableGroupBox ultraExpandableGroupBoxChangedCodes;
    private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
    private UltraGrid ultraGridChangedCodes;
    private Button btnReload;
    private Button btnBack;
    private Button btnCancel;
    private Button btnExecute;
    private UltraGroupBox ultraGroupBox1;
    private UltraExpandableGroupBox ultraExpandableGroupBoxDeletedCodes;
    private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
    private UltraExpandableGroupBox ultraExpandableGroupBoxUnChangedCodes;
    private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
    private UltraPanel ultraPanel1;
    private UltraGrid ultraGridUnchangedCodes;
    internal UltraGrid ultraGridNewCodes;
    private UltraExpandableGroupBox ultraExpandableGroupBoxDuplicateCodes;
    private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
    private UltraGrid ultraGridDuplicateCodes;
    private UltraGrid ultraGridDeletedCodes;
    public ToolStrip toolStrip1;
    private ToolStripDropDownButton tsBtnMenu;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem tsmiOptions;
    private ToolStripSeparator toolStripMenuItem1;
    private ToolStripMenuItem tsmiHelp;
    private ToolStripMenuItem tsmiVideos;
    private ToolStripMenuItem tsmiAbout;
    private ToolStripMenuItem requestFeatureToolStripMenuItem;
    private ToolStripMenuItem reportBugToolStripMenuItem;
    private ToolStripMenuItem tsmiSuiteLicensing;
    private ToolStripSeparator toolStripSeparator9;
    private ToolStripMenuItem tsmiExit;
    private ToolStripSeparator toolStripSeparator;
    private ToolStripButton tsbHelp;
    private ToolStripButton tsbVideos;
    private ToolStripButton tsbAbout;
    private Panel panel3;
    private Label label_LayerColorInfo;
    private Label label4;
    private Label label5;
    private Button button3;
    private Button button1;
    private Button button2;
    /// <summary>
    /// Filled by Common.InitializeLicensing in the constructor, used by the Suite Licensing menu
    /// item, and disposed and cleared in FormClosed.
    /// </summary>
    private LicenseManager m_LicenseManager = null;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Only the name and path are stored here; grid data arrives later through InitializeUltraGrid.
    /// </summary>
    public DescriptionKeySetReportForm(string descriptionKeySetName, string filePath,
        DataTable newDescriptionKeys = null, DataTable modifiedDescriptionKeys = null,
        DataTable deletedDescriptionKeys = null, DataTable unchangedDescriptionKeys = null)
    {
        InitializeComponent();

        DescriptionKeySetName = descriptionKeySetName;
        DescriptionKeySetFilePath = filePath;

        // hide the suite licensing button if the user doesn't have a license and instead will be using the free version
        if (Common.AmIFree)
        {
            tsmiSuiteLicensing.Visible = false;
        }
        else
        {
            tsmiSuiteLicensing.Visible = true;
        }

        bool validLicense = false;
        // Both arguments are passed by ref, so the manager and the validity flag come back filled
        // in.
        Common.InitializeLicensing(ref m_LicenseManager, ref validLicense);
        if (!validLicense)
        {
            // Throwing here means the form is never returned to the caller, and StartSession below
            // is skipped, so no session is left open.
            throw new Exception("License not found");
        }

        // Paired with Common.EndSession in DescriptionKeySetReportForm_FormClosed.
        Common.StartSession();
    }

    /// <summary>
    /// Run on Load; it only opens group boxes whose grid has at least one row and never collapses
    /// any, so boxes already expanded by InitializeUltraGrid stay open.
    /// </summary>
    internal void ExpandGroupBoxes()
    {
        if (ultraGridNewCodes.Rows.Count >= 1)
        {
            ultraExpandableGroupBoxNewCodes.Expanded = true;
        }

        if (ultraGridUnchangedCodes.Rows.Count >= 1)
        {
            ultraExpandableGroupBoxUnChangedCodes.Expanded = true;
        }

        if (ultraGridChangedCodes.Rows.Count >= 1)
        {
            ultraExpandableGroupBoxChangedCodes.Expanded = true;
        }

        if (ultraGridDeletedCodes.Rows.Count >= 1)
        {
            ultraExpandableGroupBoxDeletedCodes.Expanded = true;
        }

        if (ultraGridDuplicateCodes.Rows.Count >= 1)
        {
            ultraExpandableGroupBoxDuplicateCodes.Expanded = true;
        }
    }

    /// <summary>
    /// newDescriptionKeys is required and is read at once, so null throws. Each other table is
    /// optional. When a table is null, its title shows 0 and its box collapses. The changed,
    /// deleted and unchanged grids keep any table they were bound to earlier, but the duplicate
    /// grid has its DataSource set to null.
    /// </summary>
    internal void InitializeUltraGrid(bool includeNewStyles, DataTable newDescriptionKeys,
        DataTable duplicateDescriptionKeys = null, DataTable modifiedDescriptionKeys = null,
        DataTable deletedDescriptionKeys = null, DataTable unchangedDescriptionKeys = null,
        DataTable existingDescriptionKeys = null)
    {
        IncludePointStyles = includeNewStyles;

        // The title counts rows before any checking. A table with 12 rows gives "New Codes: 12".
        var newCodeTitle = string.Format("New Codes: {0}", newDescriptionKeys.Rows.Count);
        ultraExpandableGroupBoxNewCodes.Text = newCodeTitle;
        ultraGridNewCodes.DataSource = newDescriptionKeys;
        // Called with no existing table, so every code cell in this grid is coloured blue as a
        // code to be created.
        VerifyPointDescriptionKeyTable(ultraGridNewCodes);
        if (newDescriptionKeys.Rows.Count > 0)
        {
            // SetUltragridCaption reads Rows[0], so it is only called when the table has at least
            // one row; an empty grid would fail there.
            SetUltragridCaption(ultraGridNewCodes);
            ultraExpandableGroupBoxNewCodes.Expanded = true;
        }
        else
        {
            ultraExpandableGroupBoxNewCodes.Expanded = false;
        }

        // One counter is reused for every title below and reset in each branch, so each title
        // shows only its own table's count.
        var rowCount = 0;
        if (modifiedDescriptionKeys != null)
        {
            ultraGridChangedCodes.DataSource = modifiedDescriptionKeys;
            // Passing the existing keys lets each changed row be matched by code and its differing
            // cells coloured green.
            VerifyPointDescriptionKeyTable(ultraGridChangedCodes, existingDescriptionKeys);
            if (modifiedDescriptionKeys.Rows.Count > 0)
            {
                SetUltragridCaption(ultraGridChangedCodes);
                ultraExpandableGroupBoxChangedCodes.Expanded = true;
            }

            rowCount = modifiedDescriptionKeys.Rows.Count;
        }
        else
        {
            ultraExpandableGroupBoxChangedCodes.Expanded = false;
        }

        var ModifiedCodeTitle = string.Format("Changed Codes: {0}", rowCount);
        ultraExpandableGroupBoxChangedCodes.Text = ModifiedCodeTitle;
        if (deletedDescriptionKeys != null)
        {
            ultraGridDeletedCodes.DataSource = deletedDescriptionKeys;
            if (deletedDescriptionKeys.Rows.Count > 0)
            {
                SetUltragridCaption(ultraGridDeletedCodes);
                ultraExpandableGroupBoxDeletedCodes.Expanded = true;
            }

            rowCount = deletedDescriptionKeys.Rows.Count;
            // An empty but non-null table still binds to the grid, but its box is collapsed.
            if (rowCount == 0)
            {
                ultraExpandableGroupBoxDeletedCodes.Expanded = false;
            }
        }
        else
        {
            ultraExpandableGroupBoxDeletedCodes.Expanded = false;
            rowCount = 0;
        }

        ModifiedCodeTitle = string.Format("Deleted Codes: {0}", rowCount);
        ultraExpandableGroupBoxDeletedCodes.Text = ModifiedCodeTitle;

        if (unchangedDescriptionKeys != null)
        {
            ultraGridUnchangedCodes.DataSource = unchangedDescriptionKeys;
            if (unchangedDescriptionKeys.Rows.Count > 0)
            {
                SetUltragridCaption(ultraGridUnchangedCodes);
                ultraExpandableGroupBoxUnChangedCodes.Expanded = true;
            }

            rowCount = unchangedDescriptionKeys.Rows.Count;
        }
        else
        {
            ultraExpandableGroupBoxUnChangedCodes.Expanded = false;
            rowCount = 0;
        }

        ModifiedCodeTitle = string.Format("Unchanged Codes: {0}", rowCount);
        ultraExpandableGroupBoxUnChangedCodes.Text = ModifiedCodeTitle;

        // Unlike the other tables, an empty duplicate table is treated the same as null: the grid
        // is unbound and the box collapsed.
        if ((duplicateDescriptionKeys != null) && (duplicateDescriptionKeys.Rows.Count > 0))
        {
            ultraGridDuplicateCodes.DataSource = duplicateDescriptionKeys;
            SetUltragridCaption(ultraGridDuplicateCodes);
            rowCount = duplicateDescriptionKeys.Rows.Count;
            ultraExpandableGroupBoxDuplicateCodes.Expanded = true;
        }
        else
        {
            ultraExpandableGroupBoxDuplicateCodes.Expanded = false;
            ultraGridDuplicateCodes.DataSource = null;
            rowCount = 0;
        }

        ModifiedCodeTitle = string.Format("Duplicate Codes: {0}", rowCount);
        ultraExpandableGroupBoxDuplicateCodes.Text = ModifiedCodeTitle;

        DescriptionKeySetTable = newDescriptionKeys;

        // All five grids become read-only even though the designer sets cell clicks to edit and
        // select text, so users can select but not change values.
        ultraGridNewCodes.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
        ultraGridChangedCodes.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
        ultraGridDeletedCodes.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
        ultraGridUnchangedCodes.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
        ultraGridDuplicateCodes.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
    }

    /// <summary>
    /// Walks the cells of the first row to reach each column once. Each header gets the caption at
    /// its VisiblePosition in Common.ColumnCaptionsDescriptionKeySet, so the column shown first
    /// takes entry 0.
    /// </summary>
    private void SetUltragridCaption(UltraGrid ultraGrid)
    {
        // Set the captions for the new description key set columns
        foreach (UltraGridCell cell in ultraGrid.Rows[0].Cells)
        {
            cell.Column.Header.Caption = Common.ColumnCaptionsDescriptionKeySet[cell.Column.Header.VisiblePosition];
        }
    }

    /// <summary>
    /// The command is set before Close so that code reading Common.SelectedCommand after the form
    /// closes sees an exit rather than the previous command.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        try
        {
            Common.SelectedCommand = UserCommand.ExitDescriptionKeySet;
            Close();
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "Closing Description Key Set Report Form", this);
        }
    }

    /// <summary>
    /// Duplicate codes are not passed to the summary or to the creation call; only new, changed,
    /// deleted and unchanged counts and tables are.
    /// </summary>
    private void btnExecute_Click(object sender, EventArgs e)
    {
        try
        {
            var title = string.Format("Create/Edit Description Key Set {0}", DescriptionKeySetName);
            var summaryForm = new DescriptionKeySetSummaryForm(title, ultraGridNewCodes.Rows.Count,
                ultraGridChangedCodes.Rows.Count, ultraGridDeletedCodes.Rows.Count, ultraGridUnchangedCodes.Rows.Count)
            {
                Text = "Create/Edit Description Key Set"
            };
            summaryForm.ShowDialog();
            // Confirmation is read from the shared Common.SelectedCommand after the modal summary
            // closes, not from its DialogResult. If the user does not confirm, this form stays
            // open.
            if (Common.SelectedCommand == UserCommand.ConfirmDescriptionKeySetChanges)
            {
                // The casts yield null for any grid not bound to a DataTable, such as the changed
                // grid when InitializeUltraGrid got no modified table.
                DescriptionKeySetFunctions.CreateNewDescriptionKeySet(DescriptionKeySetName, IncludePointStyles,
                    ultraGridNewCodes.DataSource as DataTable, ultraGridChangedCodes.DataSource as DataTable,
                    ultraGridDeletedCodes.DataSource as DataTable,
                    ultraGridUnchangedCodes.DataSource as DataTable);
                Close();
            }
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "Executing Description Key set Creation/Modification", this);
        }
    }

    /// <summary>
    /// Cell positions are fixed: 0 code, 1 point style, 2 block, 3 point label style, 5 layer.
    /// Columns 8–11, 13, 15, 17 and 19 must be Yes or No, and 7, 14 and 18 must be numbers. The
    /// other checked columns are only compared for changes. Later colour assignments overwrite
    /// earlier ones in the same cell.
    /// </summary>
    internal void VerifyPointDescriptionKeyTable(UltraGrid grid, DataTable existingDescriptionKeys = null)
    {
        // The drawing's name lists are fetched once per call, not per row.
        var styleList = DrawingDetails.GetAllPointStyleNames();
        var blockList = DrawingDetails.GetAllBlockNames();
        var pointLabelStyleList = DrawingDetails.GetAllPointLabelStyleNames();
        var layerList = DrawingDetails.GetAllLayerNames();

        foreach (UltraGridRow row in grid.Rows)
        {
            DataRow existingRow = null;
            if (existingDescriptionKeys != null)
            {
                // Matches the first existing row whose column 0 text equals the code exactly, case
                // included. This is a linear scan per grid row. With no match, the row gets only
                // error colouring.
                existingRow =
                    existingDescriptionKeys.Rows.Cast<DataRow>()
                        .Where(r => r[0].ToString().Equals(row.Cells[0].Text.ToString()))
                        .FirstOrDefault();
            }

            // The literal text "Null" in any case skips both the existence check and the change
            // check for this column. The same applies to columns 2 and 3.
            if (row.Cells[1].Text.Equals("Null", StringComparison.InvariantCultureIgnoreCase) == false)
            {
                if (styleList.Contains(row.Cells[1].Text) == false)
                {
                    row.Cells[1].Appearance.ForeColor = Color.Red;
                }
                else if (existingRow != null)
                {
                    if (!existingRow[1].ToString().Equals(row.Cells[1].Text))
                    {
                        row.Cells[1].Appearance.ForeColor = Color.Green;
                    }
                }
            }

            if (row.Cells[2].Text.Equals("Null", StringComparison.InvariantCultureIgnoreCase) == false)
            {
                // Block names are compared ignoring case. Point style, label style and layer
                // lookups use Contains with no comparer.
                if (blockList.Contains(row.Cells[2].Text, StringComparer.InvariantCultureIgnoreCase) == false)
                {
                    row.Cells[2].Appearance.ForeColor = Color.Red;
                }
                else if (existingRow != null)
                {
                    if (!existingRow[2].ToString().Equals(row.Cells[2].Text))
                    {
                        row.Cells[2].Appearance.ForeColor = Color.Green;
                    }
                }
            }

            if (row.Cells[3].Text.Equals("Null", StringComparison.InvariantCultureIgnoreCase) == false)
            {
                if (pointLabelStyleList.Contains(row.Cells[3].Text) == false)
                {
                    row.Cells[3].Appearance.ForeColor = Color.Red;
                }
                else if (existingRow != null)
                {
                    if (!existingRow[3].ToString().Equals(row.Cells[3].Text))
                    {
                        row.Cells[3].Appearance.ForeColor = Color.Green;
                    }
                }
            }

            if (existingRow != null)
            {
                if (!existingRow[4].ToString().Equals(row.Cells[4].Text))
                {
                    row.Cells[4].Appearance.ForeColor = Color.Green;
                }
            }

            // The layer has no "Null" exemption, so every row must name a layer found in the
            // drawing or the cell turns red.
            if (layerList.Contains(row.Cells[5].Text) == false)
            {
                row.Cells[5].Appearance.ForeColor = Color.Red;
            }
            else if (existingRow != null)
            {
                if (!existingRow[5].ToString().Equals(row.Cells[5].Text))
                {
                    row.Cells[5].Appearance.ForeColor = Color.Green;
                }
            }

            if (existingRow != null)
            {
                if (!existingRow[6].ToString().Equals(row.Cells[6].Text))
                {
                    row.Cells[6].Appearance.ForeColor = Color.Green;
                }
            }

            if (existingRow != null)
            {
                if (!existingRow[7].ToString().Equals(row.Cells[7].Text))
                {
                    row.Cells[7].Appearance.ForeColor = Color.Green;
                }
            }

            // Empty checkbox cells are rewritten to "No" inside ValidateCheckedStatus before they
            // are checked.
            ValidateCheckedStatus(row.Cells[8].Text, row, 8, existingRow);
            ValidateCheckedStatus(row.Cells[9].Text, row, 9, existingRow);
            ValidateCheckedStatus(row.Cells[10].Text, row, 10, existingRow);
            ValidateCheckedStatus(row.Cells[11].Text, row, 11, existingRow);

            if (existingRow != null)
            {
                if (!existingRow[12].ToString().Equals(row.Cells[12].Text))
                {
                    row.Cells[12].Appearance.ForeColor = Color.Green;
                }
            }

            ValidateCheckedStatus(row.Cells[13].Text, row, 13, existingRow);
            ValidateCheckedStatus(row.Cells[15].Text, row, 15, existingRow);
            ValidateCheckedStatus(row.Cells[17].Text, row, 17, existingRow);
            ValidateCheckedStatus(row.Cells[19].Text, row, 19, existingRow);


            // The parsed number is kept in dummy for the check below, and the same variable is
            // reused for columns 14 and 18.
            double dummy;
            if (double.TryParse(row.Cells[7].Text, out dummy))
            {
                var cogo = Utils.GetCheckedStatus(row.Cells[8].Text);
                var azimuth = Utils.GetCheckedStatus(row.Cells[10].Text);
                var deflection = Utils.GetCheckedStatus(row.Cells[11].Text);
                // Exact comparison with 1: "1" and "1.0" pass. A value of "2" with column 8 Yes
                // and columns 10 and 11 both No turns all four cells red, overriding any green set
                // earlier.
                if (!dummy.Equals(1) && (cogo) && !azimuth && !deflection)
                {
                    row.Cells[7].Appearance.ForeColor = Color.Red;
                    row.Cells[8].Appearance.ForeColor = Color.Red;
                    row.Cells[10].Appearance.ForeColor = Color.Red;
                    row.Cells[11].Appearance.ForeColor = Color.Red;
                }
            }
            else
            {
                // Text that does not parse as a number marks the cell red, whatever the other
                // columns say.
                row.Cells[7].Appearance.ForeColor = Color.Red;
            }

            if (double.TryParse(row.Cells[14].Text, out dummy) == false)
            {
                row.Cells[14].Appearance.ForeColor = Color.Red;
            }
            else if (existingRow != null)
            {
                if (!existingRow[14].ToString().Equals(row.Cells[14].Text))
                {
                    row.Cells[14].Appearance.ForeColor = Color.Green;
                }
            }

            if (existingRow != null)
            {
                if (!existingRow[16].ToString().Equals(row.Cells[16].Text))
                {
                    row.Cells[16].Appearance.ForeColor = Color.Green;
                }
            }

            if (double.TryParse(row.Cells[18].Text, out dummy) == false)
            {
                row.Cells[18].Appearance.ForeColor = Color.Red;
            }
            else if (existingRow != null)
            {
                if (!existingRow[18].ToString().Equals(row.Cells[18].Text))
                {
                    row.Cells[18].Appearance.ForeColor = Color.Green;
                }
            }

            if (existingRow != null)
            {
                if (!existingRow[20].ToString().Equals(row.Cells[20].Text))
                {
                    row.Cells[20].Appearance.ForeColor = Color.Green;
                }
            }

            // Blue matches the legend "Code does not exist; will be created" and is only used when
            // no existing table was supplied.
            if (existingDescriptionKeys == null)
            {
                row.Cells[0].Appearance.ForeColor = Color.Blue;
            }
        }
    }

    /// <summary>
    /// An empty value is written into the cell as "No" and then treated as valid. Any value other
    /// than Yes or No in any case, such as "Y", turns red. A valid value turns green when it
    /// differs from the existing row, and that comparison is case-sensitive, so an existing "Yes"
    /// against "YES" is green.
    /// </summary>
    internal static void ValidateCheckedStatus(string checkedStatus, UltraGridRow row, int column, DataRow existingDataRow = null)
    {
        if (string.IsNullOrEmpty(checkedStatus))
        {
            row.Cells[column].Value = "No";
            checkedStatus = "No";
        }

        if ((checkedStatus.Equals("Yes", StringComparison.InvariantCultureIgnoreCase) == false) &&
            (checkedStatus.Equals("No", StringComparison.InvariantCultureIgnoreCase) == false))
        {
            row.Cells[column].Appearance.ForeColor = Color.Red;
        }
        else
        {
            if (existingDataRow != null)
            {
                if (!existingDataRow[column].ToString().Equals(row.Cells[column].Text))
                {
                    row.Cells[column].Appearance.ForeColor = Color.Green;
                }
            }
        }
    }

    /// <summary>
    /// The re-import is used only to check the column count. More columns than captions pass, fewer
    /// show an error and nothing is reanalysed. The branch on Common.SelectedCommand picks between
    /// reanalysing against the selected existing set and analysing the file as a new set.
    /// </summary>
    private void btnReload_Click(object sender, EventArgs e)
    {
        try
        {
            var descriptionKeyTable = SpreadsheetFunctions.ImportSpreadsheet(DescriptionKeySetFilePath);
            if (descriptionKeyTable.Columns.Count < Common.ColumnCaptionsDescriptionKeySet.Count)
            {
                var msg = string.Format("The file {0} is not per the Description Key Set format",
                    DescriptionKeySetFilePath);
                MessageBox.Show(msg, "Description Key Set", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                switch (Common.SelectedCommand)
                {
                    case UserCommand.ModifyDescriptionKeySet:
                    {
                        Commands.AnalyzeExistingDescriptionKeySetAndUpdateGrid(Commands.GetPointStylesCheckedStatus(),
                            Commands.GetSyncCheckedStatus(), Commands.GetAddCheckedStatus(), this,
                            Commands.GetSelectedDescriptionKeySetName(), DescriptionKeySetFilePath);
                    }
                        break;
                    default:
                    {
                        // The new-codes grid is unbound before the new-set analysis runs again.
                        ultraGridNewCodes.DataSource = null;
                        Commands.AnalyzeNewDescriptionKetSet(Commands.GetPointStylesCheckedStatus(), this,
                            DescriptionKeySetFilePath);
                    }
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "Reloading spreadsheet", this);
        }
    }

    private void btnBack_Click(object sender, EventArgs e)
    {
        try
        {
            Common.SelectedCommand = UserCommand.ImportDescriptionKeySet;
            Close();
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "Back", this);
        }
    }

    /// <summary>
    /// Wired to the new-codes grid's ClickCell. It clears row selection in the other four grids so
    /// only one grid shows a selected row, and ignores any error. The four handlers below do the
    /// same for their own grids.
    /// </summary>
    private void ultraGridDescriptionKetSet_ClickCell(object sender, ClickCellEventArgs e)
    {
        try
        {
            ultraGridUnchangedCodes.Selected.Rows.Clear();
            ultraGridChangedCodes.Selected.Rows.Clear();
            ultraGridDeletedCodes.Selected.Rows.Clear();
            ultraGridDuplicateCodes.Selected.Rows.Clear();
        }
        catch (Exception)
        {
        }
    }

    private void ultraGridChangedCodes_ClickCell(object sender, ClickCellEventArgs e)
    {
        try
        {
            ultraGridUnchangedCodes.Selected.Rows.Clear();
            ultraGridNewCodes.Selected.Rows.Clear();
            ultraGridDeletedCodes.Selected.Rows.Clear();
            ultraGridDuplicateCodes.Selected.Rows.Clear();
        }
        catch (Exception)
        {
        }
    }

    private void ultraGridDeletedCodes_ClickCell(object sender, ClickCellEventArgs e)
    {
        try
        {
            ultraGridDuplicateCodes.Selected.Rows.Clear();
            ultraGridUnchangedCodes.Selected.Rows.Clear();
            ultraGridChangedCodes.Selected.Rows.Clear();
            ultraGridNewCodes.Selected.Rows.Clear();
        }
        catch (Exception)
        {
        }
    }

    private void ultraGridUnchangedCodes_ClickCell(object sender, ClickCellEventArgs e)
    {
        try
        {
            ultraGridNewCodes.Selected.Rows.Clear();
            ultraGridChangedCodes.Selected.Rows.Clear();
            ultraGridDeletedCodes.Selected.Rows.Clear();
            ultraGridDuplicateCodes.Selected.Rows.Clear();
        }
        catch (Exception)
        {
        }
    }

    private void ultraGridDescriptionKetSet_ClickCell(object sender, AfterSelectChangeEventArgs e)
    {
    }

    /// <summary>
    /// Failures while expanding are shown to the user instead of stopping the form from loading.
    /// </summary>
    private void DescriptionKeySetReportForm_Load(object sender, EventArgs e)
    {
        try
        {
            ExpandGroupBoxes();
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "Expanding Group Boxes", this);
        }
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
        try
        {
            Help();
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "Getting help for this application", this);
        }
    }

    private void ultraGridDuplicateCodes_ClickCell(object sender, ClickCellEventArgs e)
    {
        try
        {
            ultraGridNewCodes.Selected.Rows.Clear();
            ultraGridUnchangedCodes.Selected.Rows.Clear();
            ultraGridChangedCodes.Selected.Rows.Clear();
            ultraGridDeletedCodes.Selected.Rows.Clear();
        }
        catch (Exception)
        {
        }
    }

    // Help
    private void Help()
    {
        try
        {
            var helpData = new OpenHelpDocumentationData();
            // The help files are looked up next to the running assembly. The null-forgiving
            // operator only silences the compiler; it does not guard against a null directory.
            helpData.ProductDataFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)!;
            helpData.CurrentToolId = Common.ToolId;
            HelpDocumentationUtils.OpenHelpDocumentation(helpData);
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "showing the help for this application", this);
        }
    }

    /// <summary>
    /// Has no try block of its own; tsbAbout_Click and tsmiAbout_Click catch its exceptions.
    /// </summary>
    private void HelpAbout()
    {
        var buyNowUrl = Common.ProductData.GetBuyNowUrl();
        var downloadUrl = Common.ProductData.GetLatestInstallerDownloadUrl();

        var aboutData = new AboutFormData(Common.GetApplicationDisplayName(), Common.ApplicationDescription, Common.Version, Common.AutoCADVersionBuild, Common.AutoCADLanguage, Assembly.GetExecutingAssembly(), downloadUrl, buyNowUrl, "mailto://featurerequests@vendor.example", "mailto://bugreports@vendor.example", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)!);
        var aboutForm = new AboutForm(aboutData);
        aboutForm.ShowDialog(this);
    }

    /// <summary>
    /// The true argument is passed straight to OptionsForm; its meaning is defined there.
    /// </summary>
    private void ShowOptions()
    {
        try
        {
            var optionsForm = new OptionsForm(true);
            optionsForm.ShowDialog(this);
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "showing the options for this application", this);
        }
    }

    /// <summary>
    /// Like ReportBug below, it delegates to Common.ContactSupport with this form as owner, and
    /// exceptions go to the calling click handler.
    /// </summary>
    private void RequestFeature()
    {
        Common.ContactSupport(TELBEZOSupportType.Feature, this);
    }

    private void ReportBug()
    {
        Common.ContactSupport(TELBEZOSupportType.Bug, this);
    }

    /// <summary>
    /// Shell execution is tried first. Any exception triggers one retry without it, and a second
    /// failure reaches tsbVideos_Click's handler.
    /// </summary>
    private void ShowVideos()
    {
        var url = AboutForm.GetVideosURL(Common.GetApplicationDisplayName());
        var psi = new ProcessStartInfo(url) { UseShellExecute = true };
        try
        {
            Process.Start(psi);
        }
        catch
        {
            // try it again without the shell execute parameter
            psi.UseShellExecute = false;
            Process.Start(psi);
        }
    }

    private void tsbAbout_Click(object sender, EventArgs e)
    {
        try
        {
            HelpAbout();
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "getting information about this application", this);
        }
    }

    private void tsmiAbout_Click(object sender, EventArgs e)
    {
        try
        {
            HelpAbout();
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "getting information about this application", this);
        }
    }

    /// <summary>
    /// Behaves exactly like the Cancel button, reporting ExitDescriptionKeySet to whoever reads
    /// Common.SelectedCommand.
    /// </summary>
    private void tsmiExit_Click(object sender, EventArgs e)
    {
        try
        {
            Common.SelectedCommand = UserCommand.ExitDescriptionKeySet;
            Close();
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "exiting this application", this);
        }
    }

    private void tsbHelp_Click(object sender, EventArgs e)
    {
        try
        {
            Help();
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "getting help for this application", this);
        }
    }

    private void tsmiHelp_Click(object sender, EventArgs e)
    {
        try
        {
            Help();
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "getting help for this application", this);
        }
    }

    private void tsbOptions_Click(object sender, EventArgs e) { try { ShowOptions(); } catch (Exception ex) { Common.ShowException(ex, "accessing the options for this application", this); } }

    private void tsmiOptions_Click(object sender, EventArgs e) { try { ShowOptions(); } catch (Exception ex) { Common.ShowException(ex, "accessing the options for this application", this); } }

    /// <summary>
    /// m_LicenseManager is set from the constructor until FormClosed clears it.
    /// </summary>
    private void tsmiSuiteLicensing_Click(object sender, EventArgs e)
    {
        try
        {
            m_LicenseManager.ChangeLicensing();
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "accessing the suite licensing information", this);
        }
    }

    private void requestFeatureToolStripMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            RequestFeature();
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "requesting a feature", this);
        }
    }

    private void reportBugToolStripMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            ReportBug();
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "reporting a bug", this);
        }
    }

    private void tsbVideos_Click(object sender, EventArgs e)
    {
        try
        {
            ShowVideos();
        }
        catch (Exception ex)
        {
            Common.ShowException(ex, "showing videos", this);
        }
    }

    /// <summary>
    /// Ends the session started in the constructor on every close, whichever button caused it.
    /// </summary>
    private void DescriptionKeySetReportForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        Common.EndSession();

        // needed to stop the timer for checking this floating license for exclusive use
        if (m_LicenseManager != null)
        {
            m_LicenseManager.Dispose();
            // Clearing the field makes a second run of this handler skip the dispose.
            m_LicenseManager = null;
        }
    }

    /// <summary>
    /// Disposes the designer container, which owns ultraDataSource1 and the other components built
    /// with this.components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The five group boxes dock to the top of a scrolling panel in reverse order
    /// of adding, so New, Changed, Unchanged, Deleted and Duplicate appear top to bottom. Collapsed
    /// panels are parked off-screen and hidden. The disabled coloured buttons and labels at the
    /// bottom form a legend: green updated, red error, blue to be created.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand1 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("Band 2");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Column 0");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Column 1");
        Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand2 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("Band 5");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("code");
        Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand3 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("Band 6");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Deleted");
        Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand4 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("Band 7");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("unchanged");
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
        Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DescriptionKeySetReportForm));
        this.ultraDataSource1 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
        this.ultraExpandableGroupBoxNewCodes = new Infragistics.Win.Misc.UltraExpandableGroupBox();
        this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
        this.ultraGridNewCodes = new Infragistics.Win.UltraWinGrid.UltraGrid();
        this.ultraControlContainerEditor1 = new Infragistics.Win.UltraWinEditors.UltraControlContainerEditor(this.components);
        this.ultraGridBagLayoutManager1 = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
        this.ultraExpandableGroupBoxChangedCodes = new Infragistics.Win.Misc.UltraExpandableGroupBox();
        this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
        this.ultraGridChangedCodes = new Infragistics.Win.UltraWinGrid.UltraGrid();
        this.btnExecute = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnBack = new System.Windows.Forms.Button();
        this.btnReload = new System.Windows.Forms.Button();
        this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
        this.panel3 = new System.Windows.Forms.Panel();
        this.label_LayerColorInfo = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.button3 = new System.Windows.Forms.Button();
        this.button1 = new System.Windows.Forms.Button();
        this.button2 = new System.Windows.Forms.Button();
        this.ultraExpandableGroupBoxDeletedCodes = new Infragistics.Win.Misc.UltraExpandableGroupBox();
        this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
        this.ultraGridDeletedCodes = new Infragistics.Win.UltraWinGrid.UltraGrid();
        this.ultraExpandableGroupBoxUnChangedCodes = new Infragistics.Win.Misc.UltraExpandableGroupBox();
        this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
        this.ultraGridUnchangedCodes = new Infragistics.Win.UltraWinGrid.UltraGrid();
        this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
        this.ultraExpandableGroupBoxDuplicateCodes = new Infragistics.Win.Misc.UltraExpandableGroupBox();
        this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
        this.ultraGridDuplicateCodes = new Infragistics.Win.UltraWinGrid.UltraGrid();
        this.toolStrip1 = new System.Windows.Forms.ToolStrip();
        this.tsBtnMenu = new System.Windows.Forms.ToolStripDropDownButton();
        this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.tsmiOptions = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
        this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiVideos = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
        this.requestFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.reportBugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSuiteLicensing = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
        this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.tsbHelp = new System.Windows.Forms.ToolStripButton();
        this.tsbVideos = new System.Windows.Forms.ToolStripButton();
        this.tsbAbout = new System.Windows.Forms.ToolStripButton();
        ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxNewCodes)).BeginInit();
        this.ultraExpandableGroupBoxNewCodes.SuspendLayout();
        this.ultraExpandableGroupBoxPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGridNewCodes)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraControlContainerEditor1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxChangedCodes)).BeginInit();
        this.ultraExpandableGroupBoxChangedCodes.SuspendLayout();
        this.ultraExpandableGroupBoxPanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGridChangedCodes)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
        this.ultraGroupBox1.SuspendLayout();
        this.panel3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxDeletedCodes)).BeginInit();
        this.ultraExpandableGroupBoxDeletedCodes.SuspendLayout();
        this.ultraExpandableGroupBoxPanel4.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGridDeletedCodes)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxUnChangedCodes)).BeginInit();
        this.ultraExpandableGroupBoxUnChangedCodes.SuspendLayout();
        this.ultraExpandableGroupBoxPanel3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGridUnchangedCodes)).BeginInit();
        this.ultraPanel1.ClientArea.SuspendLayout();
        this.ultraPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxDuplicateCodes)).BeginInit();
        this.ultraExpandableGroupBoxDuplicateCodes.SuspendLayout();
        this.ultraExpandableGroupBoxPanel5.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGridDuplicateCodes)).BeginInit();
        this.toolStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // ultraDataSource1
        // 
        ultraDataBand1.Columns.AddRange(new object[] {
        ultraDataColumn1,
        ultraDataColumn2});
        ultraDataBand2.Columns.AddRange(new object[] {
        ultraDataColumn3});
        ultraDataBand3.Columns.AddRange(new object[] {
        ultraDataColumn4});
        ultraDataBand4.Columns.AddRange(new object[] {
        ultraDataColumn5});
        this.ultraDataSource1.Band.ChildBands.AddRange(new object[] {
        ultraDataBand1,
        ultraDataBand2,
        ultraDataBand3,
        ultraDataBand4});
        // 
        // ultraExpandableGroupBoxNewCodes
        // 
        this.ultraExpandableGroupBoxNewCodes.Controls.Add(this.ultraExpandableGroupBoxPanel1);
        this.ultraExpandableGroupBoxNewCodes.Dock = System.Windows.Forms.DockStyle.Top;
        this.ultraExpandableGroupBoxNewCodes.Expanded = false;
        this.ultraExpandableGroupBoxNewCodes.ExpandedSize = new System.Drawing.Size(845, 270);
        this.ultraExpandableGroupBoxNewCodes.Location = new System.Drawing.Point(0, 0);
        this.ultraExpandableGroupBoxNewCodes.Name = "ultraExpandableGroupBoxNewCodes";
        this.ultraExpandableGroupBoxNewCodes.Size = new System.Drawing.Size(845, 24);
        this.ultraExpandableGroupBoxNewCodes.TabIndex = 0;
        this.ultraExpandableGroupBoxNewCodes.Text = "New Codes";
        this.ultraExpandableGroupBoxNewCodes.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
        // 
        // ultraExpandableGroupBoxPanel1
        // 
        this.ultraExpandableGroupBoxPanel1.Controls.Add(this.ultraGridNewCodes);
        this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(-10000, -10000);
        this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
        this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(895, 198);
        this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
        this.ultraExpandableGroupBoxPanel1.Visible = false;
        // 
        // ultraGridNewCodes
        // 
        appearance1.BackColor = System.Drawing.SystemColors.Window;
        appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
        this.ultraGridNewCodes.DisplayLayout.Appearance = appearance1;
        this.ultraGridNewCodes.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        this.ultraGridNewCodes.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
        appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
        appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
        appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
        appearance2.BorderColor = System.Drawing.SystemColors.Window;
        this.ultraGridNewCodes.DisplayLayout.GroupByBox.Appearance = appearance2;
        appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
        this.ultraGridNewCodes.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
        this.ultraGridNewCodes.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        this.ultraGridNewCodes.DisplayLayout.GroupByBox.Hidden = true;
        appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
        appearance4.BackColor2 = System.Drawing.SystemColors.Control;
        appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
        appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
        this.ultraGridNewCodes.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
        this.ultraGridNewCodes.DisplayLayout.MaxColScrollRegions = 1;
        this.ultraGridNewCodes.DisplayLayout.MaxRowScrollRegions = 1;
        this.ultraGridNewCodes.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
        this.ultraGridNewCodes.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
        appearance5.BackColor = System.Drawing.SystemColors.Window;
        this.ultraGridNewCodes.DisplayLayout.Override.CardAreaAppearance = appearance5;
        appearance6.BorderColor = System.Drawing.Color.Silver;
        appearance6.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
        this.ultraGridNewCodes.DisplayLayout.Override.CellAppearance = appearance6;
        this.ultraGridNewCodes.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
        this.ultraGridNewCodes.DisplayLayout.Override.CellPadding = 0;
        appearance7.BackColor = System.Drawing.SystemColors.Control;
        appearance7.BackColor2 = System.Drawing.SystemColors.ControlDark;
        appearance7.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
        appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
        appearance7.BorderColor = System.Drawing.SystemColors.Window;
        this.ultraGridNewCodes.DisplayLayout.Override.GroupByRowAppearance = appearance7;
        appearance8.TextHAlignAsString = "Left";
        this.ultraGridNewCodes.DisplayLayout.Override.HeaderAppearance = appearance8;
        this.ultraGridNewCodes.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
        this.ultraGridNewCodes.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
        appearance9.BackColor = System.Drawing.SystemColors.Window;
        appearance9.BorderColor = System.Drawing.Color.Silver;
        this.ultraGridNewCodes.DisplayLayout.Override.RowAppearance = appearance9;
        this.ultraGridNewCodes.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
        this.ultraGridNewCodes.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
        appearance10.BackColor = System.Drawing.SystemColors.ControlLight;
        this.ultraGridNewCodes.DisplayLayout.Override.TemplateAddRowAppearance = appearance10;
        this.ultraGridNewCodes.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
        this.ultraGridNewCodes.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
        this.ultraGridNewCodes.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
        this.ultraGridNewCodes.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
        this.ultraGridNewCodes.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
        this.ultraGridNewCodes.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ultraGridNewCodes.Location = new System.Drawing.Point(0, 0);
        this.ultraGridNewCodes.Name = "ultraGridNewCodes";
        this.ultraGridNewCodes.Size = new System.Drawing.Size(895, 198);
        this.ultraGridNewCodes.TabIndex = 2;
        this.ultraGridNewCodes.Text = "ultraGridDescriptionKetSet";
        this.ultraGridNewCodes.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGridDescriptionKetSet_ClickCell);
        this.ultraGridNewCodes.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ultraGridDescriptionKetSet_ClickCell);
        // 
        // ultraControlContainerEditor1
        // 
        this.ultraControlContainerEditor1.ContainingControl = this;
        this.ultraControlContainerEditor1.Name = "ultraControlContainerEditor1";
        // 
        // ultraExpandableGroupBoxChangedCodes
        // 
        this.ultraExpandableGroupBoxChangedCodes.Controls.Add(this.ultraExpandableGroupBoxPanel2);
        this.ultraExpandableGroupBoxChangedCodes.Dock = System.Windows.Forms.DockStyle.Top;
        this.ultraExpandableGroupBoxChangedCodes.Expanded = false;
        this.ultraExpandableGroupBoxChangedCodes.ExpandedSize = new System.Drawing.Size(845, 281);
        this.ultraExpandableGroupBoxChangedCodes.Location = new System.Drawing.Point(0, 24);
        this.ultraExpandableGroupBoxChangedCodes.Name = "ultraExpandableGroupBoxChangedCodes";
        this.ultraExpandableGroupBoxChangedCodes.Size = new System.Drawing.Size(845, 24);
        this.ultraExpandableGroupBoxChangedCodes.TabIndex = 1;
        this.ultraExpandableGroupBoxChangedCodes.Text = "Edited Codes";
        this.ultraExpandableGroupBoxChangedCodes.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
        // 
        // ultraExpandableGroupBoxPanel2
        // 
        this.ultraExpandableGroupBoxPanel2.Controls.Add(this.ultraGridChangedCodes);
        this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(-10000, -10000);
        this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
        this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(878, 257);
        this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
        this.ultraExpandableGroupBoxPanel2.Visible = false;
        // 
        // ultraGridChangedCodes
        // 
        appearance11.BackColor = System.Drawing.SystemColors.Window;
        appearance11.BorderColor = System.Drawing.SystemColors.InactiveCaption;
        this.ultraGridChangedCodes.DisplayLayout.Appearance = appearance11;
        this.ultraGridChangedCodes.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        this.ultraGridChangedCodes.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
        appearance12.BackColor = System.Drawing.SystemColors.ActiveBorder;
        appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
        appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
        appearance12.BorderColor = System.Drawing.SystemColors.Window;
        this.ultraGridChangedCodes.DisplayLayout.GroupByBox.Appearance = appearance12;
        appearance13.ForeColor = System.Drawing.SystemColors.GrayText;
        this.ultraGridChangedCodes.DisplayLayout.GroupByBox.BandLabelAppearance = appearance13;
        this.ultraGridChangedCodes.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        this.ultraGridChangedCodes.DisplayLayout.GroupByBox.Hidden = true;
        appearance14.BackColor = System.Drawing.SystemColors.ControlLightLight;
        appearance14.BackColor2 = System.Drawing.SystemColors.Control;
        appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
        appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
        this.ultraGridChangedCodes.DisplayLayout.GroupByBox.PromptAppearance = appearance14;
        this.ultraGridChangedCodes.DisplayLayout.MaxColScrollRegions = 1;
        this.ultraGridChangedCodes.DisplayLayout.MaxRowScrollRegions = 1;
        this.ultraGridChangedCodes.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
        this.ultraGridChangedCodes.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
        appearance15.BackColor = System.Drawing.SystemColors.Window;
        this.ultraGridChangedCodes.DisplayLayout.Override.CardAreaAppearance = appearance15;
        appearance16.BorderColor = System.Drawing.Color.Silver;
        appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
        this.ultraGridChangedCodes.DisplayLayout.Override.CellAppearance = appearance16;
        this.ultraGridChangedCodes.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
        this.ultraGridChangedCodes.DisplayLayout.Override.CellPadding = 0;
        appearance17.BackColor = System.Drawing.SystemColors.Control;
        appearance17.BackColor2 = System.Drawing.SystemColors.ControlDark;
        appearance17.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
        appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
        appearance17.BorderColor = System.Drawing.SystemColors.Window;
        this.ultraGridChangedCodes.DisplayLayout.Override.GroupByRowAppearance = appearance17;
        appearance18.TextHAlignAsString = "Left";
        this.ultraGridChangedCodes.DisplayLayout.Override.HeaderAppearance = appearance18;
        this.ultraGridChangedCodes.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
        this.ultraGridChangedCodes.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
        appearance19.BackColor = System.Drawing.SystemColors.Window;
        appearance19.BorderColor = System.Drawing.Color.Silver;
        this.ultraGridChangedCodes.DisplayLayout.Override.RowAppearance = appearance19;
        this.ultraGridChangedCodes.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
        this.ultraGridChangedCodes.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
        appearance20.BackColor = System.Drawing.SystemColors.ControlLight;
        this.ultraGridChangedCodes.DisplayLayout.Override.TemplateAddRowAppearance = appearance20;
        this.ultraGridChangedCodes.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
        this.ultraGridChangedCodes.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
        this.ultraGridChangedCodes.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
        this.ultraGridChangedCodes.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
        this.ultraGridChangedCodes.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ultraGridChangedCodes.Location = new System.Drawing.Point(0, 0);
        this.ultraGridChangedCodes.Name = "ultraGridChangedCodes";
        this.ultraGridChangedCodes.Size = new System.Drawing.Size(878, 257);
        this.ultraGridChangedCodes.TabIndex = 2;
        this.ultraGridChangedCodes.Text = "ultraGrid2";
        this.ultraGridChangedCodes.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ultraGridChangedCodes_ClickCell);
        // 
        // btnExecute
        // 
        this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnExecute.Location = new System.Drawing.Point(521, 20);
        this.btnExecute.Name = "btnExecute";
        this.btnExecute.Size = new System.Drawing.Size(75, 23);
        this.btnExecute.TabIndex = 2;
        this.btnExecute.Text = "OK";
        this.btnExecute.UseVisualStyleBackColor = true;
        this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(602, 20);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 3;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // btnBack
        // 
        this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnBack.Location = new System.Drawing.Point(683, 20);
        this.btnBack.Name = "btnBack";
        this.btnBack.Size = new System.Drawing.Size(75, 23);
        this.btnBack.TabIndex = 4;
        this.btnBack.Text = "Back";
        this.btnBack.UseVisualStyleBackColor = true;
        this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
        // 
        // btnReload
        // 
        this.btnReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnReload.Location = new System.Drawing.Point(764, 20);
        this.btnReload.Name = "btnReload";
        this.btnReload.Size = new System.Drawing.Size(75, 23);
        this.btnReload.TabIndex = 5;
        this.btnReload.Text = "Reload";
        this.btnReload.UseVisualStyleBackColor = true;
        this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
        // 
        // ultraGroupBox1
        // 
        this.ultraGroupBox1.Controls.Add(this.panel3);
        this.ultraGroupBox1.Controls.Add(this.btnReload);
        this.ultraGroupBox1.Controls.Add(this.btnExecute);
        this.ultraGroupBox1.Controls.Add(this.btnCancel);
        this.ultraGroupBox1.Controls.Add(this.btnBack);
        this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.ultraGroupBox1.Location = new System.Drawing.Point(0, 534);
        this.ultraGroupBox1.Name = "ultraGroupBox1";
        this.ultraGroupBox1.Size = new System.Drawing.Size(845, 49);
        this.ultraGroupBox1.TabIndex = 6;
        // 
        // panel3
        // 
        this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.panel3.Controls.Add(this.label_LayerColorInfo);
        this.panel3.Controls.Add(this.label4);
        this.panel3.Controls.Add(this.label5);
        this.panel3.Controls.Add(this.button3);
        this.panel3.Controls.Add(this.button1);
        this.panel3.Controls.Add(this.button2);
        this.panel3.Location = new System.Drawing.Point(0, 4);
        this.panel3.MaximumSize = new System.Drawing.Size(240, 45);
        this.panel3.MinimumSize = new System.Drawing.Size(240, 45);
        this.panel3.Name = "panel3";
        this.panel3.Size = new System.Drawing.Size(240, 45);
        this.panel3.TabIndex = 17;
        // 
        // label_LayerColorInfo
        // 
        this.label_LayerColorInfo.AutoSize = true;
        this.label_LayerColorInfo.ForeColor = System.Drawing.Color.Blue;
        this.label_LayerColorInfo.Location = new System.Drawing.Point(38, 30);
        this.label_LayerColorInfo.Name = "label_LayerColorInfo";
        this.label_LayerColorInfo.Size = new System.Drawing.Size(174, 13);
        this.label_LayerColorInfo.TabIndex = 17;
        this.label_LayerColorInfo.Text = "Code does not exist; will be created";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.ForeColor = System.Drawing.Color.Red;
        this.label4.Location = new System.Drawing.Point(38, 17);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(29, 13);
        this.label4.TabIndex = 16;
        this.label4.Text = "Error";
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.ForeColor = System.Drawing.Color.Green;
        this.label5.Location = new System.Drawing.Point(38, 4);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(48, 13);
        this.label5.TabIndex = 15;
        this.label5.Text = "Updated";
        // 
        // button3
        // 
        this.button3.BackColor = System.Drawing.Color.Blue;
        this.button3.Enabled = false;
        this.button3.Location = new System.Drawing.Point(3, 29);
        this.button3.Name = "button3";
        this.button3.Size = new System.Drawing.Size(35, 14);
        this.button3.TabIndex = 14;
        this.button3.TabStop = false;
        this.button3.UseVisualStyleBackColor = false;
        // 
        // button1
        // 
        this.button1.BackColor = System.Drawing.Color.Green;
        this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.button1.Enabled = false;
        this.button1.Location = new System.Drawing.Point(3, 3);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(35, 14);
        this.button1.TabIndex = 12;
        this.button1.TabStop = false;
        this.button1.UseVisualStyleBackColor = false;
        // 
        // button2
        // 
        this.button2.BackColor = System.Drawing.Color.Red;
        this.button2.Enabled = false;
        this.button2.Location = new System.Drawing.Point(3, 15);
        this.button2.Name = "button2";
        this.button2.Size = new System.Drawing.Size(35, 14);
        this.button2.TabIndex = 13;
        this.button2.TabStop = false;
        this.button2.UseVisualStyleBackColor = false;
        // 
        // ultraExpandableGroupBoxDeletedCodes
        // 
        this.ultraExpandableGroupBoxDeletedCodes.Controls.Add(this.ultraExpandableGroupBoxPanel4);
        this.ultraExpandableGroupBoxDeletedCodes.Dock = System.Windows.Forms.DockStyle.Top;
        this.ultraExpandableGroupBoxDeletedCodes.Expanded = false;
        this.ultraExpandableGroupBoxDeletedCodes.ExpandedSize = new System.Drawing.Size(845, 300);
        this.ultraExpandableGroupBoxDeletedCodes.Location = new System.Drawing.Point(0, 72);
        this.ultraExpandableGroupBoxDeletedCodes.Name = "ultraExpandableGroupBoxDeletedCodes";
        this.ultraExpandableGroupBoxDeletedCodes.Size = new System.Drawing.Size(845, 24);
        this.ultraExpandableGroupBoxDeletedCodes.TabIndex = 8;
        this.ultraExpandableGroupBoxDeletedCodes.Text = "Deleted Codes";
        this.ultraExpandableGroupBoxDeletedCodes.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
        // 
        // ultraExpandableGroupBoxPanel4
        // 
        this.ultraExpandableGroupBoxPanel4.Controls.Add(this.ultraGridDeletedCodes);
        this.ultraExpandableGroupBoxPanel4.Location = new System.Drawing.Point(-10000, -10000);
        this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
        this.ultraExpandableGroupBoxPanel4.Size = new System.Drawing.Size(878, 512);
        this.ultraExpandableGroupBoxPanel4.TabIndex = 0;
        this.ultraExpandableGroupBoxPanel4.Visible = false;
        // 
        // ultraGridDeletedCodes
        // 
        appearance21.BackColor = System.Drawing.SystemColors.Window;
        appearance21.BorderColor = System.Drawing.SystemColors.InactiveCaption;
        this.ultraGridDeletedCodes.DisplayLayout.Appearance = appearance21;
        this.ultraGridDeletedCodes.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        this.ultraGridDeletedCodes.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
        appearance22.BackColor = System.Drawing.SystemColors.ActiveBorder;
        appearance22.BackColor2 = System.Drawing.SystemColors.ControlDark;
        appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
        appearance22.BorderColor = System.Drawing.SystemColors.Window;
        this.ultraGridDeletedCodes.DisplayLayout.GroupByBox.Appearance = appearance22;
        appearance23.ForeColor = System.Drawing.SystemColors.GrayText;
        this.ultraGridDeletedCodes.DisplayLayout.GroupByBox.BandLabelAppearance = appearance23;
        this.ultraGridDeletedCodes.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        this.ultraGridDeletedCodes.DisplayLayout.GroupByBox.Hidden = true;
        appearance24.BackColor = System.Drawing.SystemColors.ControlLightLight;
        appearance24.BackColor2 = System.Drawing.SystemColors.Control;
        appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
        appearance24.ForeColor = System.Drawing.SystemColors.GrayText;
        this.ultraGridDeletedCodes.DisplayLayout.GroupByBox.PromptAppearance = appearance24;
        this.ultraGridDeletedCodes.DisplayLayout.MaxColScrollRegions = 1;
        this.ultraGridDeletedCodes.DisplayLayout.MaxRowScrollRegions = 1;
        appearance25.BackColor = System.Drawing.SystemColors.Window;
        appearance25.ForeColor = System.Drawing.SystemColors.ControlText;
        this.ultraGridDeletedCodes.DisplayLayout.Override.ActiveCellAppearance = appearance25;
        this.ultraGridDeletedCodes.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
        this.ultraGridDeletedCodes.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
        appearance26.BackColor = System.Drawing.SystemColors.Window;
        this.ultraGridDeletedCodes.DisplayLayout.Override.CardAreaAppearance = appearance26;
        appearance27.BorderColor = System.Drawing.Color.Silver;
        appearance27.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
        this.ultraGridDeletedCodes.DisplayLayout.Override.CellAppearance = appearance27;
        this.ultraGridDeletedCodes.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
        this.ultraGridDeletedCodes.DisplayLayout.Override.CellPadding = 0;
        appearance28.BackColor = System.Drawing.SystemColors.Control;
        appearance28.BackColor2 = System.Drawing.SystemColors.ControlDark;
        appearance28.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
        appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
        appearance28.BorderColor = System.Drawing.SystemColors.Window;
        this.ultraGridDeletedCodes.DisplayLayout.Override.GroupByRowAppearance = appearance28;
        appearance29.TextHAlignAsString = "Left";
        this.ultraGridDeletedCodes.DisplayLayout.Override.HeaderAppearance = appearance29;
        this.ultraGridDeletedCodes.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
        this.ultraGridDeletedCodes.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
        appearance30.BackColor = System.Drawing.SystemColors.Window;
        appearance30.BorderColor = System.Drawing.Color.Silver;
        this.ultraGridDeletedCodes.DisplayLayout.Override.RowAppearance = appearance30;
        this.ultraGridDeletedCodes.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
        this.ultraGridDeletedCodes.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
        appearance31.BackColor = System.Drawing.SystemColors.ControlLight;
        this.ultraGridDeletedCodes.DisplayLayout.Override.TemplateAddRowAppearance = appearance31;
        this.ultraGridDeletedCodes.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
        this.ultraGridDeletedCodes.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
        this.ultraGridDeletedCodes.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
        this.ultraGridDeletedCodes.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
        this.ultraGridDeletedCodes.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ultraGridDeletedCodes.Location = new System.Drawing.Point(0, 0);
        this.ultraGridDeletedCodes.Name = "ultraGridDeletedCodes";
        this.ultraGridDeletedCodes.Size = new System.Drawing.Size(878, 512);
        this.ultraGridDeletedCodes.TabIndex = 5;
        this.ultraGridDeletedCodes.Text = "ultraGrid2";
        this.ultraGridDeletedCodes.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ultraGridDeletedCodes_ClickCell);
        // 
        // ultraExpandableGroupBoxUnChangedCodes
        // 
        this.ultraExpandableGroupBoxUnChangedCodes.Controls.Add(this.ultraExpandableGroupBoxPanel3);
        this.ultraExpandableGroupBoxUnChangedCodes.Dock = System.Windows.Forms.DockStyle.Top;
        this.ultraExpandableGroupBoxUnChangedCodes.Expanded = false;
        this.ultraExpandableGroupBoxUnChangedCodes.ExpandedSize = new System.Drawing.Size(845, 270);
        this.ultraExpandableGroupBoxUnChangedCodes.Location = new System.Drawing.Point(0, 48);
        this.ultraExpandableGroupBoxUnChangedCodes.Name = "ultraExpandableGroupBoxUnChangedCodes";
        this.ultraExpandableGroupBoxUnChangedCodes.Size = new System.Drawing.Size(845, 24);
        this.ultraExpandableGroupBoxUnChangedCodes.TabIndex = 9;
        this.ultraExpandableGroupBoxUnChangedCodes.Text = "Unchanged Codes";
        this.ultraExpandableGroupBoxUnChangedCodes.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
        // 
        // ultraExpandableGroupBoxPanel3
        // 
        this.ultraExpandableGroupBoxPanel3.Controls.Add(this.ultraGridUnchangedCodes);
        this.ultraExpandableGroupBoxPanel3.Location = new System.Drawing.Point(-10000, -10000);
        this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
        this.ultraExpandableGroupBoxPanel3.Size = new System.Drawing.Size(878, 277);
        this.ultraExpandableGroupBoxPanel3.TabIndex = 0;
        this.ultraExpandableGroupBoxPanel3.Visible = false;
        // 
        // ultraGridUnchangedCodes
        // 
        appearance32.BackColor = System.Drawing.SystemColors.Window;
        appearance32.BorderColor = System.Drawing.SystemColors.InactiveCaption;
        this.ultraGridUnchangedCodes.DisplayLayout.Appearance = appearance32;
        this.ultraGridUnchangedCodes.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        this.ultraGridUnchangedCodes.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
        appearance33.BackColor = System.Drawing.SystemColors.ActiveBorder;
        appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
        appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
        appearance33.BorderColor = System.Drawing.SystemColors.Window;
        this.ultraGridUnchangedCodes.DisplayLayout.GroupByBox.Appearance = appearance33;
        appearance34.ForeColor = System.Drawing.SystemColors.GrayText;
        this.ultraGridUnchangedCodes.DisplayLayout.GroupByBox.BandLabelAppearance = appearance34;
        this.ultraGridUnchangedCodes.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        this.ultraGridUnchangedCodes.DisplayLayout.GroupByBox.Hidden = true;
        appearance35.BackColor = System.Drawing.SystemColors.ControlLightLight;
        appearance35.BackColor2 = System.Drawing.SystemColors.Control;
        appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
        appearance35.ForeColor = System.Drawing.SystemColors.GrayText;
        this.ultraGridUnchangedCodes.DisplayLayout.GroupByBox.PromptAppearance = appearance35;
        this.ultraGridUnchangedCodes.DisplayLayout.MaxColScrollRegions = 1;
        this.ultraGridUnchangedCodes.DisplayLayout.MaxRowScrollRegions = 1;
        appearance36.BackColor = System.Drawing.SystemColors.Window;
        appearance36.ForeColor = System.Drawing.SystemColors.ControlText;
        this.ultraGridUnchangedCodes.DisplayLayout.Override.ActiveCellAppearance = appearance36;
        this.ultraGridUnchangedCodes.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
        this.ultraGridUnchangedCodes.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
        appearance37.BackColor = System.Drawing.SystemColors.Window;
        this.ultraGridUnchangedCodes.DisplayLayout.Override.CardAreaAppearance = appearance37;
        appearance38.BorderColor = System.Drawing.Color.Silver;
        appearance38.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
        this.ultraGridUnchangedCodes.DisplayLayout.Override.CellAppearance = appearance38;
        this.ultraGridUnchangedCodes.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
        this.ultraGridUnchangedCodes.DisplayLayout.Override.CellPadding = 0;
        appearance39.BackColor = System.Drawing.SystemColors.Control;
        appearance39.BackColor2 = System.Drawing.SystemColors.ControlDark;
        appearance39.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
        appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
        appearance39.BorderColor = System.Drawing.SystemColors.Window;
        this.ultraGridUnchangedCodes.DisplayLayout.Override.GroupByRowAppearance = appearance39;
        appearance40.TextHAlignAsString = "Left";
        this.ultraGridUnchangedCodes.DisplayLayout.Override.HeaderAppearance = appearance40;
        this.ultraGridUnchangedCodes.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
        this.ultraGridUnchangedCodes.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
        appearance41.BackColor = System.Drawing.SystemColors.Window;
        appearance41.BorderColor = System.Drawing.Color.Silver;
        this.ultraGridUnchangedCodes.DisplayLayout.Override.RowAppearance = appearance41;
        this.ultraGridUnchangedCodes.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
        this.ultraGridUnchangedCodes.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
        appearance42.BackColor = System.Drawing.SystemColors.ControlLight;
        this.ultraGridUnchangedCodes.DisplayLayout.Override.TemplateAddRowAppearance = appearance42;
        this.ultraGridUnchangedCodes.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
        this.ultraGridUnchangedCodes.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
        this.ultraGridUnchangedCodes.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
        this.ultraGridUnchangedCodes.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
        this.ultraGridUnchangedCodes.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ultraGridUnchangedCodes.Location = new System.Drawing.Point(0, 0);
        this.ultraGridUnchangedCodes.Name = "ultraGridUnchangedCodes";
        this.ultraGridUnchangedCodes.Size = new System.Drawing.Size(878, 277);
        this.ultraGridUnchangedCodes.TabIndex = 4;
        this.ultraGridUnchangedCodes.Text = "ultraGrid2";
        this.ultraGridUnchangedCodes.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ultraGridUnchangedCodes_ClickCell);
        // 
        // ultraPanel1
        // 
        this.ultraPanel1.AutoScroll = true;
        // 
        // ultraPanel1.ClientArea
        // 
        this.ultraPanel1.ClientArea.Controls.Add(this.ultraExpandableGroupBoxDuplicateCodes);
        this.ultraPanel1.ClientArea.Controls.Add(this.ultraExpandableGroupBoxDeletedCodes);
        this.ultraPanel1.ClientArea.Controls.Add(this.ultraExpandableGroupBoxUnChangedCodes);
        this.ultraPanel1.ClientArea.Controls.Add(this.ultraExpandableGroupBoxChangedCodes);
        this.ultraPanel1.ClientArea.Controls.Add(this.ultraExpandableGroupBoxNewCodes);
        this.ultraPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ultraPanel1.Location = new System.Drawing.Point(0, 43);
        this.ultraPanel1.Name = "ultraPanel1";
        this.ultraPanel1.Size = new System.Drawing.Size(845, 491);
        this.ultraPanel1.TabIndex = 10;
        // 
        // ultraExpandableGroupBoxDuplicateCodes
        // 
        this.ultraExpandableGroupBoxDuplicateCodes.Controls.Add(this.ultraExpandableGroupBoxPanel5);
        this.ultraExpandableGroupBoxDuplicateCodes.Dock = System.Windows.Forms.DockStyle.Top;
        this.ultraExpandableGroupBoxDuplicateCodes.Expanded = false;
        this.ultraExpandableGroupBoxDuplicateCodes.ExpandedSize = new System.Drawing.Size(845, 220);
        this.ultraExpandableGroupBoxDuplicateCodes.Location = new System.Drawing.Point(0, 96);
        this.ultraExpandableGroupBoxDuplicateCodes.Name = "ultraExpandableGroupBoxDuplicateCodes";
        this.ultraExpandableGroupBoxDuplicateCodes.Size = new System.Drawing.Size(845, 24);
        this.ultraExpandableGroupBoxDuplicateCodes.TabIndex = 10;
        this.ultraExpandableGroupBoxDuplicateCodes.Text = "Duplicate Codes";
        this.ultraExpandableGroupBoxDuplicateCodes.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
        // 
        // ultraExpandableGroupBoxPanel5
        // 
        this.ultraExpandableGroupBoxPanel5.Controls.Add(this.ultraGridDuplicateCodes);
        this.ultraExpandableGroupBoxPanel5.Location = new System.Drawing.Point(-10000, -10000);
        this.ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
        this.ultraExpandableGroupBoxPanel5.Size = new System.Drawing.Size(895, 166);
        this.ultraExpandableGroupBoxPanel5.TabIndex = 0;
        this.ultraExpandableGroupBoxPanel5.Visible = false;
        // 
        // ultraGridDuplicateCodes
        // 
        appearance43.BackColor = System.Drawing.SystemColors.Window;
        appearance43.BorderColor = System.Drawing.SystemColors.InactiveCaption;
        this.ultraGridDuplicateCodes.DisplayLayout.Appearance = appearance43;
        this.ultraGridDuplicateCodes.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        this.ultraGridDuplicateCodes.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
        appearance44.BackColor = System.Drawing.SystemColors.ActiveBorder;
        appearance44.BackColor2 = System.Drawing.SystemColors.ControlDark;
        appearance44.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
        appearance44.BorderColor = System.Drawing.SystemColors.Window;
        this.ultraGridDuplicateCodes.DisplayLayout.GroupByBox.Appearance = appearance44;
        appearance45.ForeColor = System.Drawing.SystemColors.GrayText;
        this.ultraGridDuplicateCodes.DisplayLayout.GroupByBox.BandLabelAppearance = appearance45;
        this.ultraGridDuplicateCodes.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        appearance46.BackColor = System.Drawing.SystemColors.ControlLightLight;
        appearance46.BackColor2 = System.Drawing.SystemColors.Control;
        appearance46.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
        appearance46.ForeColor = System.Drawing.SystemColors.GrayText;
        this.ultraGridDuplicateCodes.DisplayLayout.GroupByBox.PromptAppearance = appearance46;
        this.ultraGridDuplicateCodes.DisplayLayout.MaxColScrollRegions = 1;
        this.ultraGridDuplicateCodes.DisplayLayout.MaxRowScrollRegions = 1;
        this.ultraGridDuplicateCodes.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
        this.ultraGridDuplicateCodes.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
        appearance47.BackColor = System.Drawing.SystemColors.Window;
        this.ultraGridDuplicateCodes.DisplayLayout.Override.CardAreaAppearance = appearance47;
        appearance48.BorderColor = System.Drawing.Color.Silver;
        appearance48.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
        this.ultraGridDuplicateCodes.DisplayLayout.Override.CellAppearance = appearance48;
        this.ultraGridDuplicateCodes.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
        this.ultraGridDuplicateCodes.DisplayLayout.Override.CellPadding = 0;
        appearance49.BackColor = System.Drawing.SystemColors.Control;
        appearance49.BackColor2 = System.Drawing.SystemColors.ControlDark;
        appearance49.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
        appearance49.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
        appearance49.BorderColor = System.Drawing.SystemColors.Window;
        this.ultraGridDuplicateCodes.DisplayLayout.Override.GroupByRowAppearance = appearance49;
        appearance50.TextHAlignAsString = "Left";
        this.ultraGridDuplicateCodes.DisplayLayout.Override.HeaderAppearance = appearance50;
        this.ultraGridDuplicateCodes.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
        this.ultraGridDuplicateCodes.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
        appearance51.BackColor = System.Drawing.SystemColors.Window;
        appearance51.BorderColor = System.Drawing.Color.Silver;
        this.ultraGridDuplicateCodes.DisplayLayout.Override.RowAppearance = appearance51;
        this.ultraGridDuplicateCodes.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
        this.ultraGridDuplicateCodes.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
        appearance52.BackColor = System.Drawing.SystemColors.ControlLight;
        this.ultraGridDuplicateCodes.DisplayLayout.Override.TemplateAddRowAppearance = appearance52;
        this.ultraGridDuplicateCodes.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
        this.ultraGridDuplicateCodes.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
        this.ultraGridDuplicateCodes.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
        this.ultraGridDuplicateCodes.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ultraGridDuplicateCodes.Location = new System.Drawing.Point(0, 0);
        this.ultraGridDuplicateCodes.Name = "ultraGridDuplicateCodes";
        this.ultraGridDuplicateCodes.Size = new System.Drawing.Size(895, 166);
        this.ultraGridDuplicateCodes.TabIndex = 1;
        this.ultraGridDuplicateCodes.Text = "ultraGrid1";
        this.ultraGridDuplicateCodes.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ultraGridDuplicateCodes_ClickCell);
        // 
        // toolStrip1
        // 
        this.toolStrip1.BackColor = System.Drawing.Color.White;
        this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsBtnMenu,
        this.toolStripSeparator,
        this.tsbHelp,
        this.tsbVideos,
        this.tsbAbout});
        this.toolStrip1.Location = new System.Drawing.Point(0, 0);
        this.toolStrip1.Name = "toolStrip1";
        this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
        this.toolStrip1.Size = new System.Drawing.Size(845, 43);
        this.toolStrip1.TabIndex = 13;
        this.toolStrip1.Text = "toolStrip1";
        // 
        // tsBtnMenu
        // 
        this.tsBtnMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.tsBtnMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripSeparator8,
        this.toolStripSeparator3,
        this.tsmiOptions,
        this.toolStripMenuItem1,
        this.tsmiHelp,
        this.tsmiVideos,
        this.tsmiAbout,
        this.requestFeatureToolStripMenuItem,
        this.reportBugToolStripMenuItem,
        this.tsmiSuiteLicensing,
        this.toolStripSeparator9,
        this.tsmiExit});
        this.tsBtnMenu.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnMenu.Image")));
        this.tsBtnMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.tsBtnMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
        this.tsBtnMenu.Name = "tsBtnMenu";
        this.tsBtnMenu.Padding = new System.Windows.Forms.Padding(2);
        this.tsBtnMenu.Size = new System.Drawing.Size(49, 40);
        // 
        // toolStripSeparator8
        // 
        this.toolStripSeparator8.Name = "toolStripSeparator8";
        this.toolStripSeparator8.Size = new System.Drawing.Size(155, 6);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new System.Drawing.Size(155, 6);
        // 
        // tsmiOptions
        // 
        this.tsmiOptions.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOptions.Image")));
        this.tsmiOptions.Name = "tsmiOptions";
        this.tsmiOptions.Size = new System.Drawing.Size(158, 22);
        this.tsmiOptions.Text = "Options";
        this.tsmiOptions.ToolTipText = "Allows customizing the settings used by this add-in.";
        this.tsmiOptions.Click += new System.EventHandler(this.tsmiOptions_Click);
        // 
        // toolStripMenuItem1
        // 
        this.toolStripMenuItem1.Name = "toolStripMenuItem1";
        this.toolStripMenuItem1.Size = new System.Drawing.Size(155, 6);
        // 
        // tsmiHelp
        // 
        this.tsmiHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsmiHelp.Image")));
        this.tsmiHelp.Name = "tsmiHelp";
        this.tsmiHelp.Size = new System.Drawing.Size(158, 22);
        this.tsmiHelp.Text = "Help";
        this.tsmiHelp.ToolTipText = "Displays the user guide for this add-in.";
        this.tsmiHelp.Click += new System.EventHandler(this.tsmiHelp_Click);
        // 
        // tsmiVideos
        // 
        this.tsmiVideos.Image = ((System.Drawing.Image)(resources.GetObject("tsmiVideos.Image")));
        this.tsmiVideos.Name = "tsmiVideos";
        this.tsmiVideos.Size = new System.Drawing.Size(158, 22);
        this.tsmiVideos.Text = "Videos";
        this.tsmiVideos.Click += new System.EventHandler(this.tsmiHelp_Click);
        // 
        // tsmiAbout
        // 
        this.tsmiAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsmiAbout.Image")));
        this.tsmiAbout.Name = "tsmiAbout";
        this.tsmiAbout.Size = new System.Drawing.Size(158, 22);
        this.tsmiAbout.Text = "About";
        this.tsmiAbout.ToolTipText = "About this add-in.";
        this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
        // 
        // requestFeatureToolStripMenuItem
        // 
        this.requestFeatureToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("requestFeatureToolStripMenuItem.Image")));
        this.requestFeatureToolStripMenuItem.Name = "requestFeatureToolStripMenuItem";
        this.requestFeatureToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
        this.requestFeatureToolStripMenuItem.Text = "Request Feature";
        this.requestFeatureToolStripMenuItem.Click += new System.EventHandler(this.requestFeatureToolStripMenuItem_Click);
        // 
        // reportBugToolStripMenuItem
        // 
        this.reportBugToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reportBugToolStripMenuItem.Image")));
        this.reportBugToolStripMenuItem.Name = "reportBugToolStripMenuItem";
        this.reportBugToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
        this.reportBugToolStripMenuItem.Text = "Report Bug";
        this.reportBugToolStripMenuItem.Click += new System.EventHandler(this.reportBugToolStripMenuItem_Click);
        // 
        // tsmiSuiteLicensing
        // 
        this.tsmiSuiteLicensing.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSuiteLicensing.Image")));
        this.tsmiSuiteLicensing.Name = "tsmiSuiteLicensing";
        this.tsmiSuiteLicensing.Size = new System.Drawing.Size(158, 22);
        this.tsmiSuiteLicensing.Text = "Suite Licensing";
        this.tsmiSuiteLicensing.ToolTipText = "View or change the licensing for this suite, including borrowing floating licenses.";
        this.tsmiSuiteLicensing.Click += new System.EventHandler(this.tsmiSuiteLicensing_Click);
        // 
        // toolStripSeparator9
        // 
        this.toolStripSeparator9.Name = "toolStripSeparator9";
        this.toolStripSeparator9.Size = new System.Drawing.Size(155, 6);
        // 
        // tsmiExit
        // 
        this.tsmiExit.Name = "tsmiExit";
        this.tsmiExit.Size = new System.Drawing.Size(158, 22);
        this.tsmiExit.Text = "Exit";
        this.tsmiExit.ToolTipText = "Closes this add-in.";
        this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
        // 
        // toolStripSeparator
        // 
        this.toolStripSeparator.Name = "toolStripSeparator";
        this.toolStripSeparator.Size = new System.Drawing.Size(6, 43);
        // 
        // tsbHelp
        // 
        this.tsbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelp.Image")));
        this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tsbHelp.Name = "tsbHelp";
        this.tsbHelp.Size = new System.Drawing.Size(52, 40);
        this.tsbHelp.Text = "Help";
        this.tsbHelp.ToolTipText = "Displays the user guide for this add-in.";
        this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
        // 
        // tsbVideos
        // 
        this.tsbVideos.Image = ((System.Drawing.Image)(resources.GetObject("tsbVideos.Image")));
        this.tsbVideos.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tsbVideos.Name = "tsbVideos";
        this.tsbVideos.Size = new System.Drawing.Size(62, 40);
        this.tsbVideos.Text = "Videos";
        this.tsbVideos.Click += new System.EventHandler(this.tsbVideos_Click);
        // 
        // tsbAbout
        // 
        this.tsbAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsbAbout.Image")));
        this.tsbAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tsbAbout.Name = "tsbAbout";
        this.tsbAbout.Size = new System.Drawing.Size(60, 40);
        this.tsbAbout.Text = "About";
        this.tsbAbout.ToolTipText = "About this add-in.";
        this.tsbAbout.Click += new System.EventHandler(this.tsbAbout_Click);
        // 
        // DescriptionKeySetReportForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(845, 583);
        this.Controls.Add(this.ultraPanel1);
        this.Controls.Add(this.ultraGroupBox1);
        this.Controls.Add(this.toolStrip1);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "DescriptionKeySetReportForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Create/Edit Description Key Set";
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DescriptionKeySetReportForm_FormClosed);
        this.Load += new System.EventHandler(this.DescriptionKeySetReportForm_Load);
        ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxNewCodes)).EndInit();
        this.ultraExpandableGroupBoxNewCodes.ResumeLayout(false);
        this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ultraGridNewCodes)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraControlContainerEditor1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxChangedCodes)).EndInit();
        this.ultraExpandableGroupBoxChangedCodes.ResumeLayout(false);
        this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ultraGridChangedCodes)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
        this.ultraGroupBox1.ResumeLayout(false);
        this.panel3.ResumeLayout(false);
        this.panel3.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxDeletedCodes)).EndInit();
        this.ultraExpandableGroupBoxDeletedCodes.ResumeLayout(false);
        this.ultraExpandableGroupBoxPanel4.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ultraGridDeletedCodes)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxUnChangedCodes)).EndInit();
        this.ultraExpandableGroupBoxUnChangedCodes.ResumeLayout(false);
        this.ultraExpandableGroupBoxPanel3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ultraGridUnchangedCodes)).EndInit();
        this.ultraPanel1.ClientArea.ResumeLayout(false);
        this.ultraPanel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBoxDuplicateCodes)).EndInit();
        this.ultraExpandableGroupBoxDuplicateCodes.ResumeLayout(false);
        this.ultraExpandableGroupBoxPanel5.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ultraGridDuplicateCodes)).EndInit();
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
