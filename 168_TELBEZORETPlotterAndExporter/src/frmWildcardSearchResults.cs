/*
 * Lists project views in a read-only grid, one row per non-deleted view: name, view type, title,
 * discipline, the sheet numbers it is placed on, and a CAD sheet name portion parameter value. A
 * flag picks one of two layouts. The layout hides either the last column or the discipline column
 * and sets the window title and summary text to match. When the form is first shown, sorting is
 * turned off on every column, so rows keep the order of the input list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class frmWildcardSearchResults : Form
    {
        // Dispose container components
        private IContainer components;

        // DataGridView for results
        private DataGridView dataGridViewResults;

        // Close button
        private Button buttonClose;

        // Label for summary
        private Label labelSummary;

        // Columns for DataGridView
        private DataGridViewTextBoxColumn columnName;
        /// <summary>
        /// The AddRange order in InitializeComponent fixes the column order that each row's values
        /// must follow.
        /// </summary>
        private DataGridViewTextBoxColumn columnViewType;
        private DataGridViewTextBoxColumn columnTitle;
        private DataGridViewTextBoxColumn columnDisciplineMaybe;
        private DataGridViewTextBoxColumn columnSheetNumber;
        private DataGridViewTextBoxColumn columnCadSheetNamePortion;

        // Show dialog based on list of views
        public frmWildcardSearchResults(List<DashboardDS.ProjectViewRow> projectViews, bool showEntireSheetNamesInsteadOfPortion, string searchText, Document document)
        {
            // Must run first, because the code below reads the grid's columns and formats the
            // summary label template.
            InitializeComponent();

            if (projectViews == null)
            {
                // With a null list the grid stays empty, and the window keeps its default title
                // and the unformatted summary text.
                return;
            }

            IList<Element> allSheets = null;
            // Selection colours copy the normal colours, so selected cells look no different.
            dataGridViewResults.DefaultCellStyle.SelectionBackColor = dataGridViewResults.DefaultCellStyle.BackColor;
            dataGridViewResults.DefaultCellStyle.SelectionForeColor = dataGridViewResults.DefaultCellStyle.ForeColor;

            // Only this branch loads sheets; in the other branch allSheets stays null when passed
            // to the sheet-number lookup.
            if (!showEntireSheetNamesInsteadOfPortion)
            {
                // Hide CAD sheet name portion column
                dataGridViewResults.Columns[dataGridViewResults.ColumnCount - 1].Visible = false;

                this.Text = "Search Results for " + searchText;
                // Fills the {0} slot, giving e.g. "There are Views results below, ...".
                labelSummary.Text = string.Format(labelSummary.Text, "Views");

                // All sheets are loaded once and reused for every row's sheet-number lookup.
                allSheets = RevisionUtils.GetAllViewSheetsForDocument(document);
            }
            else
            {
                // Hide discipline column
                DataGridViewColumn col = dataGridViewResults.Columns["Discipline"];
                // The column is found by its Name "Discipline"; if no column has that name,
                // nothing is hidden.
                if (col != null)
                {
                    col.Visible = false;
                }

                this.Text = "CAD Sheet Names (Portion) for Search Text \"" + searchText;
                labelSummary.Text = string.Format(labelSummary.Text, "CAD Sheet Names (Entire)");
            }

            foreach (DashboardDS.ProjectViewRow projectViewRow in projectViews)
            {
                // Skips deleted rows, whose current field values can't be read from a DataRow.
                if (projectViewRow.RowState != DataRowState.Deleted)
                {
                    // Values are added in column order, because Rows.Add fills cells by position.
                    List<string> rowValues = new List<string>();

                    // Name
                    rowValues.Add(projectViewRow.Name);

                    // View Type
                    rowValues.Add(projectViewRow.ViewTypeRow.DisplayName);

                    // Title
                    if (projectViewRow.IsTitleNull())
                    {
                        rowValues.Add(string.Empty);
                    }
                    else
                    {
                        rowValues.Add(projectViewRow.Title);
                    }

                    // Discipline
                    if (projectViewRow.IsViewDisciplineIDNull())
                    {
                        rowValues.Add(string.Empty);
                    }
                    else
                    {
                        // Reached only when a discipline ID is set, so the related row can be
                        // followed.
                        rowValues.Add(projectViewRow.ViewDisciplineRow.DisplayName);
                    }

                    // Sheet Number
                    IList<int> sheetNumbers = ProjectViewRowUtils.GetSheetNumberListForView(
                        projectViewRow, document, allSheets);

                    System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

                    foreach (int sheetNumber in sheetNumbers)
                    {
                        stringBuilder.Append(sheetNumber + ", ");
                    }

                    // For sheets 3 and 12 the builder holds "3, 12, ", which trims to "3, 12";
                    // with no sheets the cell is empty.
                    string sheetNumberString = stringBuilder.ToString().TrimEnd(',', ' ');

                    rowValues.Add(sheetNumberString);

                    // Current CAD Sheet Name Portion
                    DashboardDS.ProjectFamilyInstanceParameterValueRow familyInstParamValueRow = DashboardDSFunctions.GetProjectFamilyInstanceParameterValueRow(projectViewRow, (BuiltInParameter)(-1007401));

                    // When no matching parameter value row exists for this view, the cell is left
                    // empty.
                    if (familyInstParamValueRow == null)
                    {
                        rowValues.Add(string.Empty);
                    }
                    else
                    {
                        rowValues.Add(familyInstParamValueRow.ValueAsString);
                    }

                    // Add row to DataGridView
                    dataGridViewResults.Rows.Add(rowValues.ToArray());
                }
            }
        }

        // Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Close button clicked
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            // Closes without setting a DialogResult; the dialog only displays results.
            this.Close();
        }

        // Prevent sorting
        private void FrmWildcardSearchResults_Shown(object sender, EventArgs e)
        {
            // Runs on Shown, after the columns exist and the rows have been added.
            foreach (DataGridViewColumn column in dataGridViewResults.Columns)
            {
                // An exception on one column is swallowed, so the rest are still made not
                // sortable.
                try
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                catch
                {
                }
            }
        }

        // Initialize components utility
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWildcardSearchResults));

            // dataGridViewResults controls
            dataGridViewResults = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)dataGridViewResults).BeginInit();
            this.SuspendLayout();

            dataGridViewResults.AllowUserToAddRows = false;
            dataGridViewResults.AllowUserToDeleteRows = false;
            dataGridViewResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewResults.Location = new Point(5, 35);
            dataGridViewResults.Name = "dataGridViewResults";
            dataGridViewResults.ReadOnly = true;
            dataGridViewResults.RowHeadersVisible = false;
            dataGridViewResults.Size = new Size(835, 189);
            dataGridViewResults.TabIndex = 0;

            // Columns
            columnName = new DataGridViewTextBoxColumn
            {
                HeaderText = "Name",
                Name = "DataGridViewTextBoxColumnName",
                ReadOnly = true,
                Width = 250
            };

            columnViewType = new DataGridViewTextBoxColumn
            {
                HeaderText = "View Type",
                Name = "DataGridViewTextBoxColumnViewType",
                ReadOnly = true,
                Width = 150
            };

            columnTitle = new DataGridViewTextBoxColumn
            {
                HeaderText = "Title",
                Name = "Title",
                ReadOnly = true,
                Width = 300
            };

            columnDisciplineMaybe = new DataGridViewTextBoxColumn
            {
                HeaderText = "Discipline",
                Name = "Discipline",
                ReadOnly = true
            };

            columnSheetNumber = new DataGridViewTextBoxColumn
            {
                HeaderText = "Sheet Number",
                Name = "Sheet Number",
                ReadOnly = true
            };

            columnCadSheetNamePortion = new DataGridViewTextBoxColumn
            {
                HeaderText = "Current CAD Sheet Name (Portion)",
                Name = "DataGridViewTextBoxColumnCurrentCADSheetNamePortion",
                ReadOnly = true
            };

            // Add columns to dataGridViewResults
            dataGridViewResults.Columns.AddRange(new DataGridViewColumn[] {
                columnName,
                columnViewType,
                columnTitle,
                columnDisciplineMaybe,
                columnSheetNumber,
                columnCadSheetNamePortion
            });

            // Button controls
            buttonClose = new Button
            {
                Anchor = AnchorStyles.Bottom,
                Location = new Point(386, 230),
                Name = "buttonClose",
                Size = new Size(75, 23),
                TabIndex = 1,
                Text = "OK",
                UseVisualStyleBackColor = true
            };

            buttonClose.Click += new EventHandler(ButtonClose_Click);

            // Label controls
            labelSummary = new Label
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(5, 8),
                Name = "dataGridViewResultsSummaryLabel",
                Size = new Size(835, 23),
                TabIndex = 2,
                Text = @"There are {0} results below, which you can export to excel via the ""Export Data"" button below."
            };

            // Form properties
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(845, 260);
            this.Controls.Add(labelSummary);
            this.Controls.Add(buttonClose);
            this.Controls.Add(dataGridViewResults);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(861, 299);
            this.Name = "frmWildcardSearchResults";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Search Results";
            this.Shown += new EventHandler(FrmWildcardSearchResults_Shown);

            ((System.ComponentModel.ISupportInitialize)dataGridViewResults).EndInit();
            this.ResumeLayout(false);
        }
    }
}
