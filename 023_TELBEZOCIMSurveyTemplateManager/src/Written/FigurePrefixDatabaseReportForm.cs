using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using TELBEZO.CIM.SurveyTemplateManager.Classes;

namespace TELBEZO.CIM.SurveyTemplateManager.Forms
{
    /// <summary>
    /// Review form for a figure prefix database import or edit, the counterpart of DescriptionKeySetReportForm:
    /// new, changed, deleted, unchanged and duplicate prefixes in their own groups. Cell colours: red for a value
    /// that is not valid or not in the drawing, green for a change against the drawing, blue for a new prefix.
    /// </summary>
    public class FigurePrefixDatabaseReportForm : Form
    {
        internal string FigurePrefixDatabaseName;
        internal string FigurePrefixDatabaseFilePath;
        internal DataTable FigurePrefixDatabaseTable;
        internal bool IncludeFigureStyles;
        private TELBEZO.Licensing.Client2.LicenseManager m_LicenseManager = null;

        internal UltraGrid ultraGridNewPrefixes, ultraGridChangedPrefixes, ultraGridDeletedPrefixes, ultraGridUnchangedPrefixes, ultraGridDuplicatePrefixes;
        private UltraExpandableGroupBox groupNew, groupChanged, groupDeleted, groupUnchanged, groupDuplicate;

        public FigurePrefixDatabaseReportForm(string figurePrefixDatabaseName, string filePath, DataTable newFigurePrefixes = null)
        {
            InitializeComponent();

            FigurePrefixDatabaseName = figurePrefixDatabaseName;
            FigurePrefixDatabaseFilePath = filePath;
            FigurePrefixDatabaseTable = newFigurePrefixes;

            bool validLicense = false;
            Common.InitializeLicensing(ref m_LicenseManager, ref validLicense);
            if (!validLicense)
            {
                throw new Exception("License not found");
            }

            Common.StartSession();
        }

        /// <summary>
        /// Fills the groups: each table given goes to its grid and its title shows the row count; changed rows are
        /// checked against the drawing's prefixes (existingFigurePrefixes).
        /// </summary>
        internal void InitializeUltraGrid(bool includeNewStyles, DataTable newFigurePrefixes,
            DataTable duplicateFigurePrefixes = null, DataTable modifiedFigurePrefixes = null,
            DataTable deletedFigurePrefixes = null, DataTable unchangedFigurePrefixes = null,
            DataTable existingFigurePrefixes = null)
        {
            IncludeFigureStyles = includeNewStyles;

            Fill(groupNew, ultraGridNewPrefixes, "New Figure Prefixes", newFigurePrefixes);
            VerifyFigurePrefixTable(ultraGridNewPrefixes);
            Fill(groupChanged, ultraGridChangedPrefixes, "Changed Figure Prefixes", modifiedFigurePrefixes);
            if (modifiedFigurePrefixes != null) VerifyFigurePrefixTable(ultraGridChangedPrefixes, existingFigurePrefixes);
            Fill(groupDeleted, ultraGridDeletedPrefixes, "Deleted Figure Prefixes", deletedFigurePrefixes);
            Fill(groupUnchanged, ultraGridUnchangedPrefixes, "Unchanged Figure Prefixes", unchangedFigurePrefixes);
            Fill(groupDuplicate, ultraGridDuplicatePrefixes, "Duplicate Figure Prefixes",
                duplicateFigurePrefixes != null && duplicateFigurePrefixes.Rows.Count > 0 ? duplicateFigurePrefixes : null);

            FigurePrefixDatabaseTable = newFigurePrefixes;

            foreach (var grid in new[] { ultraGridNewPrefixes, ultraGridChangedPrefixes, ultraGridDeletedPrefixes, ultraGridUnchangedPrefixes, ultraGridDuplicatePrefixes })
                grid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
        }

        private static void Fill(UltraExpandableGroupBox group, UltraGrid grid, string title, DataTable table)
        {
            grid.DataSource = table;
            int count = table == null ? 0 : table.Rows.Count;
            group.Text = string.Format("{0}: {1}", title, count);
            if (count > 0)
            {
                foreach (UltraGridCell cell in grid.Rows[0].Cells)
                {
                    if (cell.Column.Header.VisiblePosition < Common.ColumnCaptionsFigurePrefixDatabase.Count)
                        cell.Column.Header.Caption = Common.ColumnCaptionsFigurePrefixDatabase[cell.Column.Header.VisiblePosition];
                }
            }
            group.Expanded = count > 0;
        }

        /// <summary>
        /// Columns: 0 name, 1 breakline, 2 lot line (Yes/No), 3 layer, 4 style, 5 site. A style the drawing lacks is red
        /// unless new styles are to be created; a layer the drawing lacks is created on import, so it is not an error.
        /// </summary>
        internal void VerifyFigurePrefixTable(UltraGrid grid, DataTable existingFigurePrefixes = null)
        {
            var styleList = DrawingDetails.GetAllSurveyFigureStyles();

            foreach (UltraGridRow row in grid.Rows)
            {
                DataRow existingRow = existingFigurePrefixes?.Rows.Cast<DataRow>()
                    .FirstOrDefault(r => r[0].ToString().Equals(row.Cells[0].Text));

                DescriptionKeySetReportForm.ValidateCheckedStatus(row.Cells[1].Text, row, 1, existingRow);
                DescriptionKeySetReportForm.ValidateCheckedStatus(row.Cells[2].Text, row, 2, existingRow);

                if (existingRow != null && !existingRow[3].ToString().Equals(row.Cells[3].Text))
                {
                    row.Cells[3].Appearance.ForeColor = Color.Green;
                }

                if (!styleList.Contains(row.Cells[4].Text) && !IncludeFigureStyles)
                {
                    row.Cells[4].Appearance.ForeColor = Color.Red;
                }
                else if (existingRow != null && !existingRow[4].ToString().Equals(row.Cells[4].Text))
                {
                    row.Cells[4].Appearance.ForeColor = Color.Green;
                }

                if (existingRow != null && !existingRow[5].ToString().Equals(row.Cells[5].Text))
                {
                    row.Cells[5].Appearance.ForeColor = Color.Green;
                }

                if (existingFigurePrefixes == null)
                {
                    row.Cells[0].Appearance.ForeColor = Color.Blue;
                }
            }
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            try
            {
                var title = string.Format("Create/Edit Figure Prefix Database {0}", FigurePrefixDatabaseName);
                var summaryForm = new DescriptionKeySetSummaryForm(title, ultraGridNewPrefixes.Rows.Count,
                    ultraGridChangedPrefixes.Rows.Count, ultraGridDeletedPrefixes.Rows.Count, ultraGridUnchangedPrefixes.Rows.Count)
                {
                    Text = "Create/Edit Figure Prefix Database"
                };
                summaryForm.ShowDialog();
                if (Common.SelectedCommand == UserCommand.ConfirmDescriptionKeySetChanges)
                {
                    FigurePrefixDatabaseFunctions.CreateNewFigurePrefixDatabase(FigurePrefixDatabaseName, IncludeFigureStyles,
                        ultraGridNewPrefixes.DataSource as DataTable, ultraGridChangedPrefixes.DataSource as DataTable,
                        ultraGridDeletedPrefixes.DataSource as DataTable, ultraGridUnchangedPrefixes.DataSource as DataTable);
                    Close();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Executing Figure Prefix Database Creation/Modification", this);
            }
        }

        private void btnReload_Click(object sender, EventArgs e)
        {
            try
            {
                var table = SpreadsheetFunctions.ImportSpreadsheet(FigurePrefixDatabaseFilePath);
                if (table.Columns.Count < Common.ColumnCaptionsFigurePrefixDatabase.Count)
                {
                    var msg = string.Format("The file {0} is not per the Figure Prefix Database format.", FigurePrefixDatabaseFilePath);
                    MessageBox.Show(msg, "Figure Prefix Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (Common.SelectedCommand == UserCommand.ModifyDescriptionKeySet)
                {
                    Commands.AnalyzeExistingFigurePrefixDatabaseAndUpdateGrid(Commands.GetFigureStylesCheckedStatus(),
                        Commands.GetFPDSyncCheckedStatus(), Commands.GetFPDAddCheckedStatus(), this,
                        Commands.GetSelectedFigurePrefixDatabaseName(), FigurePrefixDatabaseFilePath);
                }
                else
                {
                    ultraGridNewPrefixes.DataSource = null;
                    Commands.AnalyzeNewFigurePrefixDatabase(Commands.GetFigureStylesCheckedStatus(), this, FigurePrefixDatabaseFilePath);
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Reloading spreadsheet", this);
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Common.SelectedCommand = UserCommand.ImportDescriptionKeySet;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Common.SelectedCommand = UserCommand.ExitDescriptionKeySet;
            Close();
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            Common.EndSession();
            if (m_LicenseManager != null)
            {
                m_LicenseManager.Dispose();
                m_LicenseManager = null;
            }
        }

        private void InitializeComponent()
        {
            var panel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            UltraExpandableGroupBox Group(out UltraGrid grid)
            {
                grid = new UltraGrid { Dock = DockStyle.Fill };
                var group = new UltraExpandableGroupBox { Dock = DockStyle.Top, ExpandedSize = new Size(845, 220) };
                group.Controls.Add(grid);
                return group;
            }
            groupNew = Group(out ultraGridNewPrefixes);
            groupChanged = Group(out ultraGridChangedPrefixes);
            groupDeleted = Group(out ultraGridDeletedPrefixes);
            groupUnchanged = Group(out ultraGridUnchangedPrefixes);
            groupDuplicate = Group(out ultraGridDuplicatePrefixes);
            // Docked to the top in reverse order, so New comes first and Duplicate last.
            panel.Controls.AddRange(new Control[] { groupDuplicate, groupUnchanged, groupDeleted, groupChanged, groupNew });

            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 34 };
            foreach (var (text, handler) in new (string, EventHandler)[] { ("Execute", btnExecute_Click), ("Cancel", btnCancel_Click), ("Back", btnBack_Click), ("Reload", btnReload_Click) })
            {
                var button = new Button { Text = text, Dock = DockStyle.Right, Width = 90 };
                button.Click += handler;
                buttons.Controls.Add(button);
            }

            Controls.Add(panel);
            Controls.Add(buttons);
            Text = "Figure Prefix Database Report";
            Size = new Size(880, 700);
            StartPosition = FormStartPosition.CenterScreen;
            FormClosed += Form_FormClosed;
        }
    }
}
