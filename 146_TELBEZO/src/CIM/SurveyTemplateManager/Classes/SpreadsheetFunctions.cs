/*
 * Builds SpreadsheetGear workbooks for survey and control attribute tables and reads a template
 * workbook back into a DataTable. Each Generate method follows the same path: write the bold,
 * filtered header row from a column list, optionally copy a DataTable below it, add dropdown
 * validations, size columns, freeze the header, then select the base sheet and set the number
 * format on all of its cells. Dropdown lists go through SetValidationList, which may add hidden
 * worksheets to the same workbook. LoadTemplateExcel reverses the export by reading the first
 * sheet and dropping its first row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SpreadsheetGear;
using static TELBEZO.CIM.SurveyTemplateManager.Classes.ReferenceConstants;

namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    class SpreadsheetFunctions
    {
        /// <summary>
        /// Creates an empty survey sheet. With no data for autofit to measure, it sets fixed widths
        /// on each lettered range instead; the ranges not listed keep the default width.
        /// </summary>
        internal static IWorkbook GenerateNewSurveyWorkbook()
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet worksheet = workbook.Worksheets[0];
            worksheet.Name = Strings.BaseAttributeTable;
            FormatWorksheetFromColumnHeaderList(worksheet, Common.SurveyAttributesList);
            
            IRange cells = worksheet.Cells[ExcelTemplate.HeaderRow, 0];
            FormatSurveyHeaders(workbook, worksheet);
            
            worksheet.Cells[Strings.A].ColumnWidth = 10.43;
            worksheet.Cells[Strings.C].ColumnWidth = 14.43;
            worksheet.Cells[Strings.D].ColumnWidth = 14.43;
            worksheet.Cells[Strings.E].ColumnWidth = 14.43;
            worksheet.Cells[Strings.F].ColumnWidth = 10.00;
            worksheet.Cells[Strings.G].ColumnWidth = 14.43;
            worksheet.Cells[Strings.H].ColumnWidth = 13.86;
            worksheet.Cells[Strings.I].ColumnWidth = 12.43;
            worksheet.Cells[Strings.J].ColumnWidth = 10.29;
            worksheet.Cells[Strings.K].ColumnWidth = 13.86;
            worksheet.Cells[Strings.L].ColumnWidth = 13.86;
            worksheet.Cells[Strings.M].ColumnWidth = 12.29;
            worksheet.Cells[Strings.N].ColumnWidth = 13.86;
            worksheet.Cells[Strings.O].ColumnWidth = 9.29;
            worksheet.Cells[Strings.P].ColumnWidth = 13.86;
            worksheet.Cells[Strings.Q].ColumnWidth = 9.29;
            worksheet.Cells[Strings.R].ColumnWidth = 13.86;
            worksheet.Cells[Strings.S].ColumnWidth = 9.29;
            worksheet.Cells[Strings.T].ColumnWidth = 13.86;
            worksheet.Cells[Strings.U].ColumnWidth = 9.29;
            worksheet.Cells[Strings.X].ColumnWidth = 18.00;

            SetSheetFreezePanes(worksheet);

            // Selecting the base sheet here makes ActiveWorksheet on the next line refer to it
            // rather than to any sheet that FormatSurveyHeaders added through SetValidationList.
            workbook.Worksheets[Strings.BaseAttributeTable].Select();

            workbook.ActiveWorksheet.Cells.NumberFormat = ReferenceConstants.Strings.EmptyDateFormat;
            return workbook;
        }

        /// <summary>
        /// Freezes the panes at the cell in the second row, first column (zero-based 1,0), so row
        /// 0, which holds the headers, stays visible while scrolling.
        /// </summary>
        private static void SetSheetFreezePanes(IWorksheet worksheet)
        {
            worksheet.Cells[1, 0].Select();
            worksheet.WindowInfo.FreezePanes = true;

        }

        /// <summary>
        /// Fills the survey sheet from dtSurveyExport instead of leaving it empty; header and
        /// subHeader are not read here.
        /// </summary>
        internal static IWorkbook GenerateNewSurveyWorkbook(string header, string subHeader, DataTable dtSurveyExport, DataTable dtControlsExport)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet worksheet = workbook.Worksheets[0];
            worksheet.Name = Strings.BaseAttributeTable;
            FormatWorksheetFromColumnHeaderList(worksheet, Common.SurveyAttributesList);
            
            IRange cells = worksheet.Cells[ExcelTemplate.HeaderRow,0];
            // NoColumnHeaders copies only the data rows, so the DataTable's own column names never
            // overwrite the header row written from SurveyAttributesList.
            cells.CopyFromDataTable(dtSurveyExport, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);

            // Autofit runs after the data is copied so the widths are measured from the exported
            // values as well as the headers.
            AutofitColumns(worksheet);

            FormatSurveyHeaders(workbook, worksheet);
            SetSheetFreezePanes(worksheet);
            workbook.Worksheets[Strings.BaseAttributeTable].Select();

            workbook.ActiveWorksheet.Cells.NumberFormat = ReferenceConstants.Strings.EmptyDateFormat;

            return workbook;
        }
        /// <summary>
        /// Creates an empty control sheet. Unlike the empty survey sheet, it relies on
        /// AutofitColumns, so widths come from the header text alone.
        /// </summary>
        internal static IWorkbook GenerateNewControlWorkbook()
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet worksheet = workbook.Worksheets[0];

            worksheet.Name = Strings.BaseControlTable;

            FormatWorksheetFromColumnHeaderList(worksheet, Common.ControlAttributesList);

            FormatControlHeaders(workbook, worksheet);
            AutofitColumns(worksheet);
            SetSheetFreezePanes(worksheet);
            workbook.Worksheets[Strings.BaseControlTable].Select();

            workbook.ActiveWorksheet.Cells.NumberFormat = ReferenceConstants.Strings.EmptyDateFormat;

            return workbook;
        }
        /// <summary>
        /// Writes the headers across row 0, one per column, starting at column 0. Zip pairs each
        /// cell with the header at the same position, so three headers fill the first three cells
        /// of row 0. The range then gets wrapping, a grey fill, an AutoFilter, bold text and
        /// centred alignment.
        /// </summary>
        private static void FormatWorksheetFromColumnHeaderList(IWorksheet worksheet, List<string> columnHeaderList)
        {
            IRange columnHeaderRange = worksheet.Cells[0, 0, 0, columnHeaderList.Count - 1];
            foreach (var item in columnHeaderRange.Cast<IRange>().Zip(columnHeaderList, (cell, header) => new { cell, header }))
                item.cell.Formula = item.header;

            columnHeaderRange.WrapText = true;
            columnHeaderRange.Interior.Color = Colors.LightGray;
            columnHeaderRange.AutoFilter();
            columnHeaderRange.Font.Bold = true;
            columnHeaderRange.HorizontalAlignment = HAlign.Center;
        }

        /// <summary>
        /// Reads the first worksheet of the file at excelPath as formatted text, so values come
        /// back as the strings the cells display.
        /// </summary>
        internal static DataTable LoadTemplateExcel(string excelPath)
        {
            IWorkbook workbook = Factory.GetWorkbook(excelPath);
            IWorksheet worksheet = workbook.Worksheets[0];
            IRange cells = worksheet.Cells[ExcelTemplate.HeaderRow, 0];
            // With NoColumnHeaders, the sheet's first row is read as an ordinary data row instead
            // of becoming the column names.
            DataSet ds = workbook.GetDataSet(SpreadsheetGear.Data.GetDataFlags.FormattedText | SpreadsheetGear.Data.GetDataFlags.NoColumnHeaders);
            // Removes the first row read. In workbooks written by this class, that row holds the
            // column headers.
            ds.Tables[0].Rows[0].Delete();
            return ds.Tables[0];
        }

        /// <summary>
        /// Builds a control sheet filled from dtTemplate. The steps match
        /// GenerateNewControlWorkbook, but the data is copied before the headers are formatted, so
        /// autofit also measures the template rows.
        /// </summary>
        internal static IWorkbook GenerateNewTemplateWorkbook(string subHeader, DataTable dtTemplate)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet worksheet = workbook.Worksheets[0];
            worksheet.Name = Strings.BaseControlTable;

            FormatWorksheetFromColumnHeaderList(worksheet, Common.ControlAttributesList);
            IRange cells = worksheet.Cells[ExcelTemplate.HeaderRow,0];
            cells.CopyFromDataTable(dtTemplate, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);

            FormatControlHeaders(workbook, worksheet);

            AutofitColumns(worksheet);

            SetSheetFreezePanes(worksheet);
            workbook.Worksheets[Strings.BaseControlTable].Select();
            workbook.ActiveWorksheet.Cells.NumberFormat = ReferenceConstants.Strings.EmptyDateFormat;


            return workbook;
        }

        /// <summary>
        /// Autofits every used column, then widens each one to one and a half times that width. For
        /// example, a column autofitted to 10 ends at 15. Setting the width through a cell in row 1
        /// changes the whole column.
        /// </summary>
        private static void AutofitColumns(IWorksheet Sheet)
        {
            Sheet.UsedRange.Columns.AutoFit();
            for (int i = 0; i < Sheet.UsedRange.ColumnCount; i++)
                Sheet.Cells[1, i].ColumnWidth *= 1.5;
        }

        /// <summary>
        /// Adds list dropdowns to the control sheet. The ranges named by Strings.C and Strings.D
        /// take the ExcelListTypes list. The columns at indexes 3 and 4 get descriptor lists from
        /// DrawingDetails.
        /// </summary>
        private static void FormatControlHeaders(IWorkbook wb, IWorksheet ws)
        {
            ws.Cells[Strings.C].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, Strings.ExcelListTypes, "");
            // After each list validation is added to a range, the validation on the paired ...1
            // address is removed. This follows the same pattern as SetValidationList, which adds
            // validation to a whole column and then clears it from the row 1 cell.
            ws.Cells[Strings.C1].Validation.Delete();
            ws.Cells[Strings.D].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, Strings.ExcelListTypes, "");
            ws.Cells[Strings.D1].Validation.Delete();
            List<string> outputPointDescriptorLists = DrawingDetails.GetOutputPointDescriptorLists();
            SetValidationList(wb, ws, Strings.OutputPointDescriptors, 3, string.Join(Strings.ExcelListSeperator, outputPointDescriptorLists));
            List<string> outputPointDescriptorRefs = DrawingDetails.GetOutputPointDescriptorReferences();
            SetValidationList(wb, ws, Strings.OutputPointDescriptorsRef, 4, string.Join(Strings.ExcelListSeperator, outputPointDescriptorRefs));
        }

        /// <summary>
        /// Adds dropdowns and formats to the survey sheet. Lists from DrawingDetails go to the
        /// columns at indexes 2, 1, 3 and 5 through SetValidationList. Fixed lists are added
        /// directly to the ranges named by lettered constants.
        /// </summary>
        private static void FormatSurveyHeaders(IWorkbook wb, IWorksheet ws)
        {
            #region Formatting
            List<string> outputPointClasses = DrawingDetails.GetOutputPointClassList();
            SetValidationList(wb, ws, Strings.OutputPointClasses, 2, string.Join(Strings.ExcelListSeperator, outputPointClasses));
            List<string> outputPointStyles = DrawingDetails.GetOutputPointStylesList();
            SetValidationList(wb, ws, Strings.OutputPointStyles, 1, string.Join(Strings.ExcelListSeperator, outputPointStyles));
            List<string> outputPointGroups = DrawingDetails.GetOutputPointGroupsList();
            SetValidationList(wb, ws, Strings.OutputPointGroups, 3, string.Join(Strings.ExcelListSeperator, outputPointGroups));
            List<string> outputPointDescriptorLists = DrawingDetails.GetOutputPointDescriptorLists();
            SetValidationList(wb, ws, Strings.OutputPointDescriptors, 5, string.Join(Strings.ExcelListSeperator, outputPointDescriptorLists));
            // This is to prevent the numerica value from being autocorrected from text to numeric.
            ws.Range[Strings.GPSFixColumn].EntireColumn.NumberFormat = Strings.TextCellFormat;
            // With the Information alert style, a value outside the GPSMinimumNumerical to
            // GPSMaximumNumerical range only raises a notice, and the user can still keep it.
            ws.Range[Strings.GPSFixColumn].EntireColumn.Validation.Add(ValidationType.Decimal, ValidationAlertStyle.Information, ValidationOperator.Between, Strings.GPSMinimumNumerical, Strings.GPSMaximumNumerical);
            ws.Range[Strings.GPSSatellitesColumn].EntireColumn.NumberFormat = Strings.TextCellFormat;
            ws.Range[Strings.GPSPDOPValueColumn].EntireColumn.NumberFormat = Strings.TextCellFormat;

            ws.Cells[Strings.J].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, Strings.ExcelListTypes, "");
            ws.Cells[Strings.J1].Validation.Delete();

            ws.Cells[Strings.K].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, Strings.ExcelListTypes, "");
            ws.Cells[Strings.K1].Validation.Delete();

            ws.Cells[Strings.L].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, Strings.ExcelListTypes, "");
            ws.Cells[Strings.L1].Validation.Delete();

            ws.Cells[Strings.M].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, Strings.ExcelListTypes, "");
            ws.Cells[Strings.M1].Validation.Delete();

            // The same units list is reused for the ranges named H, N and R.
            string unitsList = Strings.MeterFootMilesAttributes;
            ws.Cells[Strings.H].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, unitsList, "");
            ws.Cells[Strings.H1].Validation.Delete();

            ws.Cells[Strings.N].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, unitsList, "");
            ws.Cells[Strings.N1].Validation.Delete();

            ws.Cells[Strings.O].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, Strings.ExcelListTypes, "");
            ws.Cells[Strings.O1].Validation.Delete();

            ws.Cells[Strings.Q].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, Strings.ExcelListTypes, "");
            ws.Cells[Strings.Q1].Validation.Delete();

            ws.Cells[Strings.R].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, unitsList, "");
            ws.Cells[Strings.R1].Validation.Delete();

            ws.Cells[Strings.S].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, Strings.ExcelListTypes, "");
            ws.Cells[Strings.S1].Validation.Delete();

            ws.Cells[Strings.U].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, Strings.ExcelListTypes, "");
            ws.Cells[Strings.U1].Validation.Delete();

            // Column X is the only range here that takes EquipmentClassAttribute as its list.
            ws.Cells[Strings.X].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, Strings.EquipmentClassAttribute, "");
            ws.Cells[Strings.X1].Validation.Delete();
            #endregion
        }

        /// <summary>
        /// Puts a list dropdown on the whole column at columnIndex and then removes it from that
        /// column's row 1 cell. The column letter is the character at position columnIndex in
        /// Strings.ColumnLetters, so index 2 picks its third character.
        /// </summary>
        private static void SetValidationList(IWorkbook wb, IWorksheet ws, string listName, int columnIndex, string listValues)
        {
            string columnLetters = Strings.ColumnLetters;
            string columnLetter = columnLetters[columnIndex].ToString();
            string columnRange = string.Format(Strings.ColumnRangeFormat, columnLetter, columnLetter);
            string headerCell = string.Format(Strings.CellAddressFormat, columnLetter, 1);
            // The values are split on commas only here, and only for the hidden-sheet branch,
            // which writes one value per row.
            List<string> values = listValues.Split(new char[] { ',' }).ToList();
            // Excel limits an inline list source to 255 characters. Longer lists are therefore
            // moved to a hidden sheet, and the dropdown points at that sheet's range instead of
            // holding the text inline.
            if (listValues.Length >= 255)
            {
                IWorksheet listSheet = wb.Worksheets.Add();
                // The sheet count read here already includes the sheet just added. For example, a
                // workbook that starts with one sheet gets the number 102 for its first list sheet
                // and 103 for its second, so each list sheet in the workbook gets a different
                // number.
                listSheet.Name = string.Format(Strings.CellAddressFormat, listName, wb.Worksheets.Count + 100);
                listSheet.Visible = SheetVisibility.Hidden;
                int row = 0;
                foreach (string value in values)
                    listSheet.Cells[row++, 0].Value = value;
                // After the loop, row equals the number of values written, so the reference covers
                // exactly the rows filled from row 0 down.
                string listReference = string.Format(Strings.HiddenListRangeFormat, listSheet.Name, row);
                ws.Cells[columnRange].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, listReference, "");
                // Turning off the error alert lets a cell accept values that are not in the hidden
                // list.
                ws.Cells[columnRange].Validation.ShowError = false;
                ws.Cells[headerCell].Validation.Delete();
            }
            else
            {
                ws.Cells[columnRange].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Between, listValues, "");
                ws.Cells[headerCell].Validation.Delete();
            }
        }
    }
}
