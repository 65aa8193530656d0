/*
 * Shows the results of an import in a SpreadsheetGear workbook view and lets the user save them to
 * a file. The constructor builds the controls, then LoadData copies the Error and Change tables of
 * Common.ImportResultDS into worksheets, naming each sheet with its row count and shading its
 * header row. The Save Workbook button picks a file and format, saves the workbook, and offers to
 * open it through a Revit task dialog. The OK button closes the form. Failures go to
 * Common.ErrorReport with this form as owner.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TELBEZO;
using System.IO;


namespace TELBEZO.RET.SpreadsheetLink
{
    internal class FormImportResult : Form
    {
        /// <summary>
        /// Local fields
        /// </summary>
        #region Private Members


        private System.ComponentModel.IContainer components;

        private ImportResultDS ImportResultDS1;
        private Button btnOK;
        private Button btn_SaveWorkbook;
        /// <summary>
        /// Holds the only copy of the shown results; SaveWorkbook saves its ActiveWorkbook, so
        /// whatever LoadData wrote here is what gets written to disk.
        /// </summary>
        private SpreadsheetGear.Windows.Forms.WorkbookView wbView;

        #endregion  // Private Members

        /// <summary>
        /// This constructor simply instantiates the class.
        /// </summary>
        #region Constructor

        internal FormImportResult()
        {
            // required by WinForms
            InitializeComponent();

            // load the data
            LoadData();

        }

        #endregion Constructor


         /// <summary>
        /// Fills the workbook view with the import errors and changes,
        /// one worksheet for each kind of result.
        /// </summary>
        #region LoadData()
        private void LoadData()
        {
             
            // Stays null unless the Error block runs; the Change block tests it to choose between
            // reusing the active sheet and adding a new one.
            SpreadsheetGear.IWorksheet worksheet = null;
            string sheetName = string.Empty;

            // When both tables are empty, no sheet is renamed or filled and the view keeps the
            // workbook it was set up with.
            if (Common.ImportResultDS.Error.Rows.Count > 0)
            {

                worksheet = wbView.ActiveWorksheet;

                // One row gives the name "Error"; three rows give "Error (3)".
                if (Common.ImportResultDS.Error.Rows.Count == 1)
                    sheetName = "Error";
                else
                    sheetName = string.Format("Error ({0})", Common.ImportResultDS.Error.Rows.Count);

                worksheet.Name = sheetName;

                // Writes the table starting at the top-left cell, so the first row of the sheet is
                // the row that ShadeRowCompletely colours.
                worksheet.Cells["A1"].CopyFromDataTable(Common.ImportResultDS.Error, SpreadsheetGear.Data.SetDataFlags.None);

                // Must come after the copy, because the shading loop sizes itself from UsedRange,
                // which only spans the columns once data is written.
                ShadeRowCompletely(worksheet);
                worksheet.UsedRange.Columns.AutoFit();   // Set Column Width

            }

            if (Common.ImportResultDS.Change.Rows.Count > 0)
            {

                if (Common.ImportResultDS.Change.Rows.Count == 1)
                    sheetName = "Change";
                else
                    sheetName = string.Format("Change ({0})", Common.ImportResultDS.Change.Rows.Count);

                // See if a worksheet has been created already
                if (worksheet == null)
                    worksheet = wbView.ActiveWorksheet;                 // Use existing sheet
                else
                {
                    // Create a new worksheet
                    worksheet = wbView.ActiveWorkbook.Worksheets.Add();
                }

                // With errors present, this names a freshly added sheet, for example "Change (2)"
                // for two rows; without errors, it renames the active sheet instead.
                worksheet.Name = sheetName;
                worksheet.Cells["A1"].CopyFromDataTable(Common.ImportResultDS.Change, SpreadsheetGear.Data.SetDataFlags.None);

                ShadeRowCompletely(worksheet);
                worksheet.UsedRange.Columns.AutoFit();   // Set Column Width

            }
        }
        #endregion LoadData()

        #region ShadeRowCompeltely - Sets the Color of the Header Row Cells.
        /// <summary>
        /// Colours row index 0 (the first row) from column index 0 across UsedRange.ColumnCount
        /// columns; a null worksheet is rejected before any cell is touched.
        /// </summary>
        private void ShadeRowCompletely(SpreadsheetGear.IWorksheet worksheet)
        {

            if (worksheet == null)
                throw new ArgumentNullException("worksheet");

            // Go through the columns of the header row
            for (int c = 0; c < worksheet.UsedRange.ColumnCount; c++)
            {
                // Shade out the header cell
                SpreadsheetGear.IRange range = worksheet.Cells[0, c];

                range.Interior.Color = SpreadsheetGear.Colors.DarkSlateGray;
                range.Font.Color = SpreadsheetGear.Colors.White;
            }
        }
        #endregion ShadeRowCompetly


        // Export the results workbook
        #region SaveWorkbook()
        private void SaveWorkbook()
        {
            // The filter has six entries, and FilterIndex is 1-based in the same order, which is
            // what the switch below relies on.
            SaveFileDialog sfd = new SaveFileDialog
            {
                Title = "Create Export File",
                DefaultExt = ".xlsx",
                Filter = "Excel Workbook (*.xlsx)|*.xlsx|Excel 97 - 2003 Workbook(*.xls)|*.xls|Excel 2007 Binary Workbook (*.xlsb)|*.xlsb|Excel 2010 Macro-Enabled Workbook (*.xlsm)|*.xlsm|Excel 97 - 2003 Macro-Enabled Workbook(*.xlsm)|*.xlsm|Comma Separated Values (*.csv)|*.csv"
            };

            DialogResult result = sfd.ShowDialog(this);

            // Get out of here if the user cancels
            if (result != DialogResult.OK) return;

            string filename = sfd.FileName;

            try
            {
                SpreadsheetGear.FileFormat fileFormat = SpreadsheetGear.FileFormat.OpenXMLWorkbook;

                // An index with no case, such as 3, keeps the OpenXMLWorkbook value set just
                // above.
                switch (sfd.FilterIndex)
                {
                    case 1:
                        fileFormat = SpreadsheetGear.FileFormat.OpenXMLWorkbook;                            // xlsx
                        break;
                    case 2:
                        fileFormat = SpreadsheetGear.FileFormat.Excel8;                                     // xls
                        break;
                    case 6:
                        fileFormat = SpreadsheetGear.FileFormat.CSV;                                        // csv
                        break;
                    case 4:
                        fileFormat = SpreadsheetGear.FileFormat.OpenXMLWorkbookMacroEnabled;                // xlsm
                        break;
                    // Indexes 4 and 5 both map to the macro-enabled Open XML format.
                    case 5:
                        fileFormat = SpreadsheetGear.FileFormat.OpenXMLWorkbookMacroEnabled;                // xlsm
                        break;
                }

                // Save the workbook
                wbView.ActiveWorkbook.SaveAs(filename, fileFormat);

                // Ask to open the file
                Autodesk.Revit.UI.TaskDialog td = new Autodesk.Revit.UI.TaskDialog("Open Workbook?")
                {
                    TitleAutoPrefix = true,
                    MainInstruction = "Do you want to open the workbook?",
                    MainContent = string.Format("The file has been saved to '{0}'", filename),
                    CommonButtons = Autodesk.Revit.UI.TaskDialogCommonButtons.Yes | Autodesk.Revit.UI.TaskDialogCommonButtons.No,
                    DefaultButton = Autodesk.Revit.UI.TaskDialogResult.Yes
                };
                // Blocks until the user picks Yes or No.
                Autodesk.Revit.UI.TaskDialogResult tdResult = td.Show();

                // Opens the saved file with the program the shell associates with its extension.
                if (tdResult == Autodesk.Revit.UI.TaskDialogResult.Yes)
                    System.Diagnostics.Process.Start(filename);

            }

            catch (Exception ex)
            {
                // Catches errors from SaveAs, the task dialog and Process.Start, so the handler's
                // own catch only sees failures raised before this try, such as from the save
                // dialog.
                Common.ErrorReport(ex, "Error Saving Workbook", this);
            }

        }
        #endregion SaveWorkbook()


        /// <summary>
        /// We are done. Close the form.
        /// </summary>
        #region OnClick()
        private void OnClick(object sender, EventArgs e)
        {
            try
            {
                Close();
            }

            catch (Exception ex)
            {
                Common.ErrorReport(ex, "Error Closing Form", this);
            }
        }
        #endregion OnClick()


        #region OnclickSaveWorkbook()
        private void OnClickSaveWorkbook(object sender, EventArgs e)
        {

            // Reports errors under the same title as SaveWorkbook's own catch, so the user sees
            // one message whichever catch handles the error.
            try
            {
                 SaveWorkbook();
            }

            catch (Exception ex)
            {
                Common.ErrorReport(ex, "Error Saving Workbook", this);
            }

        }
        #endregion OnclickSaveWorkbook()


        // Properly Dispose of objects.
        #region Dispose()
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not when called with
            // disposing false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose()

        /// <summary>
        /// Runs first in the constructor; LoadData depends on wbView already existing, and this is
        /// where both buttons are wired to OnClick and OnClickSaveWorkbook.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportResult));
            this.btnOK = new System.Windows.Forms.Button();
            this.btn_SaveWorkbook = new System.Windows.Forms.Button();
            this.ImportResultDS1 = new TELBEZO.RET.SpreadsheetLink.ImportResultDS();
            this.wbView = new SpreadsheetGear.Windows.Forms.WorkbookView();
            ((System.ComponentModel.ISupportInitialize)(this.ImportResultDS1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.Location = new System.Drawing.Point(279, 442);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnClick);
            // 
            // btn_SaveWorkbook
            // 
            this.btn_SaveWorkbook.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_SaveWorkbook.Location = new System.Drawing.Point(572, 442);
            this.btn_SaveWorkbook.Name = "btn_SaveWorkbook";
            this.btn_SaveWorkbook.Size = new System.Drawing.Size(97, 23);
            this.btn_SaveWorkbook.TabIndex = 2;
            this.btn_SaveWorkbook.Text = "Save Workbook";
            this.btn_SaveWorkbook.UseVisualStyleBackColor = true;
            this.btn_SaveWorkbook.Click += new System.EventHandler(this.OnClickSaveWorkbook);
            // 
            // ImportResultDS1
            // 
            this.ImportResultDS1.DataSetName = "ImportResultDataSet";
            this.ImportResultDS1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // wbView
            // 
            this.wbView.AllowChartExplorer = false;
            this.wbView.AllowEditCommands = false;
            this.wbView.AllowRangeExplorer = false;
            this.wbView.AllowShapeExplorer = false;
            this.wbView.AllowWorkbookDesigner = false;
            this.wbView.AllowWorkbookExplorer = false;
            this.wbView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wbView.BackgroundCalculation = false;
            this.wbView.FormulaBar = null;
            this.wbView.Location = new System.Drawing.Point(12, 12);
            this.wbView.Name = "wbView";
            this.wbView.Size = new System.Drawing.Size(657, 417);
            this.wbView.TabIndex = 9;
            this.wbView.WorkbookSetState = resources.GetString("wbView.WorkbookSetState");
            // 
            // FormImportResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 474);
            this.Controls.Add(this.wbView);
            this.Controls.Add(this.btn_SaveWorkbook);
            this.Controls.Add(this.btnOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(260, 240);
            this.Name = "FormImportResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Results";
            ((System.ComponentModel.ISupportInitialize)(this.ImportResultDS1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
