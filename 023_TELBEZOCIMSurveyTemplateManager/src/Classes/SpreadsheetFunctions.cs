/*
 * Builds SpreadsheetGear workbooks for two kinds of sheet, description keys and figure prefixes,
 * either as empty templates or filled from a DataTable, and reads a workbook back into a
 * DataTable. Each export creates a workbook, renames its Sheet1 and writes a formatted header row.
 * It then copies data from A2 where data is given, adds drop-down validation to columns, sizes the
 * columns and freezes the header. Finally it reselects the main sheet and sets its cells to text
 * format. Drop-down lists come from fixed Yes/No or parameter lists and from sorted names returned
 * by DrawingDetails. Long lists are moved to hidden sheets, which is why the main sheet is
 * reselected by name at the end.
 */
using System;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using System.Linq;

namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    internal class SpreadsheetFunctions
    {
        /// <summary>
        /// Builds an empty description key template. With no data to auto-fit, columns A to U get
        /// fixed widths instead.
        /// </summary>
        internal static IWorkbook ExportDKSTemplate()
        {
            IWorkbook newWorkbook = Factory.GetWorkbook();
            IWorksheet worksheet = newWorkbook.Worksheets["Sheet1"];

            worksheet.Name = "Description Keys";

            SpreadsheetSetHeaderRow(worksheet, Common.ColumnCaptionsDescriptionKeySet);

            IRange startcell = worksheet.Cells["A2"];

            AddValidationToDKSWorksheetColumns(newWorkbook, worksheet);

            // A1:U1
            worksheet.Cells["A:A"].ColumnWidth = 10.43;
            worksheet.Cells["B:B"].ColumnWidth = 14.43;
            worksheet.Cells["C:C"].ColumnWidth = 14.43;
            worksheet.Cells["D:D"].ColumnWidth = 14.43;
            worksheet.Cells["E:E"].ColumnWidth = 10.00;
            worksheet.Cells["F:F"].ColumnWidth = 14.43;
            worksheet.Cells["G:G"].ColumnWidth = 13.86;
            worksheet.Cells["H:H"].ColumnWidth = 12.43;
            worksheet.Cells["I:I"].ColumnWidth = 10.29;
            worksheet.Cells["J:J"].ColumnWidth = 13.86;
            worksheet.Cells["K:K"].ColumnWidth = 13.86;
            worksheet.Cells["L:L"].ColumnWidth = 12.29;
            worksheet.Cells["M:M"].ColumnWidth = 13.86;
            worksheet.Cells["N:N"].ColumnWidth = 9.29;
            worksheet.Cells["O:O"].ColumnWidth = 13.86;
            worksheet.Cells["P:P"].ColumnWidth = 9.29;
            worksheet.Cells["Q:Q"].ColumnWidth = 13.86;
            worksheet.Cells["R:R"].ColumnWidth = 9.29;
            worksheet.Cells["S:S"].ColumnWidth = 13.86;
            worksheet.Cells["T:T"].ColumnWidth = 9.29;
            worksheet.Cells["U:U"].ColumnWidth = 18.00;

            SpreadsheetFreezeHeaderRow(worksheet);

            // Selecting by name makes this the active sheet, so the text format on the next line
            // lands here and not on a hidden list sheet added by AddValidation.
            newWorkbook.Worksheets["Description Keys"].Select();
            // The "@" format marks the cells as text, so entries keep their typed form instead of
            // being converted to numbers.
            newWorkbook.ActiveWorksheet.Cells.NumberFormat = "@";
            return newWorkbook;
        }

        /// <summary>
        /// Selecting A2 before turning on freeze panes freezes only what lies above it. Row 1 stays
        /// visible while scrolling, and no columns are frozen.
        /// </summary>
        private static void SpreadsheetFreezeHeaderRow(IWorksheet worksheet)
        {
            worksheet.Cells[1, 0].Select();
            worksheet.WindowInfo.FreezePanes = true;
        }

        /// <summary>
        /// Writes the rows of dataTable below the header. Its columns are copied by position, so
        /// they must be in the same order as the description key captions.
        /// </summary>
        internal static IWorkbook ExportToSpreadSheet(string descriptionKeySetName,
            string path, System.Data.DataTable dataTable,
            System.Data.DataTable dataTableBlockNames)
        {
            IWorkbook newWorkbook = Factory.GetWorkbook();
            IWorksheet worksheet = newWorkbook.Worksheets["Sheet1"];

            worksheet.Name = "Description Keys";

            SpreadsheetSetHeaderRow(worksheet, Common.ColumnCaptionsDescriptionKeySet);

            IRange startcell = worksheet.Cells["A2"];
            // NoColumnHeaders keeps the DataTable's own column names out of the sheet, so the
            // first data row lands in A2, under the captions already written.
            startcell.CopyFromDataTable(dataTable,
                SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);

            // Auto-fit runs after the copy, so the widths reflect the data as well as the header.
            SpreadsheetAutoSizeColumns(worksheet);

            AddValidationToDKSWorksheetColumns(newWorkbook, worksheet);

            SpreadsheetFreezeHeaderRow(worksheet);

            newWorkbook.Worksheets["Description Keys"].Select();
            newWorkbook.ActiveWorksheet.Cells.NumberFormat = "@";

            return newWorkbook;
        }

        /// <summary>
        /// Unlike ExportDKSTemplate, this template takes its column widths from auto-fitting the
        /// header captions alone.
        /// </summary>
        internal static IWorkbook ExportFPDTemplate()
        {
            IWorkbook newWorkbook = Factory.GetWorkbook();
            IWorksheet worksheet = newWorkbook.Worksheets["Sheet1"];

            worksheet.Name = "Figure Prefix Database";

            SpreadsheetSetHeaderRow(worksheet, Common.ColumnCaptionsFigurePrefixDatabase);

            AddValidationToFPDWorksheetColumns(newWorkbook, worksheet);

            SpreadsheetAutoSizeColumns(worksheet);

            SpreadsheetFreezeHeaderRow(worksheet);
            newWorkbook.Worksheets["Figure Prefix Database"].Select();
            newWorkbook.ActiveWorksheet.Cells.NumberFormat = "@";

            return newWorkbook;
        }

        private static void SpreadsheetSetHeaderRow(IWorksheet worksheet, System.Collections.Generic.List<string> columnCaptions)
        {
            // The range is exactly as wide as the caption list; with five captions it is A1:E1.
            // Zip pairs its cells with the captions in order.
            IRange headerRow = worksheet.Cells[0, 0, 0, columnCaptions.Count - 1];

            foreach (var i in headerRow.Cast<IRange>().Zip(columnCaptions,
                (cell, header) => new { cell, header }))
            {
                i.cell.Formula = i.header;
            }

            headerRow.WrapText = true;
            headerRow.Interior.Color = SpreadsheetGear.Colors.LightGray;
            headerRow.AutoFilter();
            headerRow.Font.Bold = true;
            headerRow.HorizontalAlignment = HAlign.Center;
        }

        /// <summary>
        /// Reads the used range of the file's first sheet into a DataSet, taking cells as their
        /// formatted text, and returns the first table.
        /// </summary>
        internal static System.Data.DataTable ImportSpreadsheet(string filePath)
        {
            IWorkbook workBook = Factory.GetWorkbook(filePath);
            IWorksheet worksheet = workBook.Worksheets[0];

            IRange startcell = worksheet.Cells["A2"];
            var impOptions =
                SpreadsheetGear.Data.GetDataFlags.DataTableUsedRange |
                SpreadsheetGear.Data.GetDataFlags.FormattedText;

            System.Data.DataSet ds = workBook.GetDataSet(impOptions);
            // The first row of that table is deleted before returning; a table with no rows makes
            // this index throw.
            ds.Tables[0].Rows[0].Delete();
            return ds.Tables[0];
        }

        /// <summary>
        /// Figure prefix counterpart of ExportToSpreadSheet. Rows are copied by position from A2,
        /// and validation is added before auto-fit.
        /// </summary>
        internal static IWorkbook ExportFPDToSpreadSheet(string path,
            System.Data.DataTable dataTable)
        {
            IWorkbook newWorkbook = Factory.GetWorkbook();
            IWorksheet worksheet = newWorkbook.Worksheets["Sheet1"];

            worksheet.Name = "Figure Prefix Database";

            SpreadsheetSetHeaderRow(worksheet, Common.ColumnCaptionsFigurePrefixDatabase);

            IRange startcell = worksheet.Cells["A2"];
            startcell.CopyFromDataTable(dataTable,
                SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);

            AddValidationToFPDWorksheetColumns(newWorkbook, worksheet);

            SpreadsheetAutoSizeColumns(worksheet);

            SpreadsheetFreezeHeaderRow(worksheet);
            // This sheet is reselected, as validation may have added hidden sheets.
            newWorkbook.Worksheets["Figure Prefix Database"].Select();
            newWorkbook.ActiveWorksheet.Cells.NumberFormat = "@";

            return newWorkbook;
        }

        private static void SpreadsheetAutoSizeColumns(IWorksheet worksheet)
        {
            // Auto-fits every used column, then widens each by half again, so a fitted width of 10
            // becomes 15. Setting the width through a single row-2 cell changes the whole column,
            // and i counts from column A because the header starts at A1.
            worksheet.UsedRange.Columns.AutoFit();
            for (int i = 0; i < worksheet.UsedRange.ColumnCount; i++)
            {
                worksheet.Cells[1, i].ColumnWidth *= 1.5; // Slightly make them bigger
            }
        }

        /// <summary>
        /// Columns B and C take Yes or No, D takes a layer name and E a survey figure style. Each
        /// column's row-1 validation is removed so that the header cell is not constrained.
        /// </summary>
        private static void AddValidationToFPDWorksheetColumns(IWorkbook workBook, IWorksheet worksheet)
        {
            worksheet.Cells["B:B"].Validation.Add(ValidationType.List, ValidationAlertStyle.Stop,
                ValidationOperator.Between, "Yes,No", "");
            worksheet.Cells["B1"].Validation.Delete();

            worksheet.Cells["C:C"].Validation.Add(ValidationType.List, ValidationAlertStyle.Stop,
                ValidationOperator.Between, "Yes,No", "");
            worksheet.Cells["C1"].Validation.Delete();

            var layerNames = DrawingDetails.GetAllLayerNames().OrderBy(i => i).ToList();
            AddValidation(workBook, worksheet, "Layers", 3, string.Join(",", layerNames));

            var surveyFigureStyleNames = DrawingDetails.GetAllSurveyFigureStyles().OrderBy(i => i).ToList();
            AddValidation(workBook, worksheet, "FigureStyles", 4, string.Join(",", surveyFigureStyleNames));
        }

        private static void AddValidationToDKSWorksheetColumns(IWorkbook workBook, IWorksheet worksheet)
        {
            var blockNames = DrawingDetails.GetAllBlockNames().OrderBy(i => i).ToList();
            AddValidation(workBook, worksheet, "BlockNames", 2, string.Join(",", blockNames));

            var pointStyleNames = DrawingDetails.GetAllPointStyleNames().OrderBy(i => i).ToList();
            AddValidation(workBook, worksheet, "PointStyles", 1, string.Join(",", pointStyleNames));

            var pointLabelStyleNames = DrawingDetails.GetAllPointLabelStyleNames().OrderBy(i => i).ToList();
            AddValidation(workBook, worksheet, "PointLabelStyles", 3, string.Join(",", pointLabelStyleNames));

            var layerNames = DrawingDetails.GetAllLayerNames().OrderBy(i => i).ToList();
            AddValidation(workBook, worksheet, "Layers", 5, string.Join(",", layerNames));

            // note validation appears to be ignored when the cell is blank
            worksheet.Range["H2"].EntireColumn.NumberFormat = "#0.00";
            // Column H accepts only decimals from -9999999 to 9999999, and H, O and S show two
            // decimal places. Unlike the list columns, H keeps validation on its header cell too.
            worksheet.Range["H2"].EntireColumn.Validation.Add(SpreadsheetGear.ValidationType.Decimal,
                ValidationAlertStyle.Stop,
                SpreadsheetGear.ValidationOperator.Between, "-9999999", "9999999");
            worksheet.Range["O2"].EntireColumn.NumberFormat = "#0.00";
            worksheet.Range["S2"].EntireColumn.NumberFormat = "#0.00";

            worksheet.Cells["I:I"].Validation.Add(ValidationType.List, ValidationAlertStyle.Stop,
                ValidationOperator.Between, "Yes,No", "");
            worksheet.Cells["I1"].Validation.Delete();

            worksheet.Cells["J:J"].Validation.Add(ValidationType.List, ValidationAlertStyle.Stop,
                ValidationOperator.Between, "Yes,No", "");
            worksheet.Cells["J1"].Validation.Delete();

            worksheet.Cells["K:K"].Validation.Add(ValidationType.List, ValidationAlertStyle.Stop,
                ValidationOperator.Between, "Yes,No", "");
            worksheet.Cells["K1"].Validation.Delete();

            worksheet.Cells["L:L"].Validation.Add(ValidationType.List, ValidationAlertStyle.Stop,
                ValidationOperator.Between, "Yes,No", "");
            worksheet.Cells["L1"].Validation.Delete();

            // Utils.ReplaceString turns a value such as Parameter4 into 4.
            var validationBlock = "Parameter1,Parameter2,Parameter3,Parameter4,"
            + "Parameter5,Parameter6,Parameter7,Parameter8,Parameter9";
            worksheet.Cells["G:G"].Validation.Add(ValidationType.List, ValidationAlertStyle.Stop,
            ValidationOperator.Between, validationBlock, "");
            worksheet.Cells["G1"].Validation.Delete();

            worksheet.Cells["M:M"].Validation.Add(ValidationType.List, ValidationAlertStyle.Stop,
            ValidationOperator.Between, validationBlock, "");
            worksheet.Cells["M1"].Validation.Delete();

            worksheet.Cells["N:N"].Validation.Add(ValidationType.List, ValidationAlertStyle.Stop,
                ValidationOperator.Between, "Yes,No", "");
            worksheet.Cells["N1"].Validation.Delete();

            worksheet.Cells["P:P"].Validation.Add(ValidationType.List, ValidationAlertStyle.Stop,
                ValidationOperator.Between, "Yes,No", "");
            worksheet.Cells["P1"].Validation.Delete();

            worksheet.Cells["Q:Q"].Validation.Add(ValidationType.List, ValidationAlertStyle.Stop,
            ValidationOperator.Between, validationBlock, "");
            worksheet.Cells["Q1"].Validation.Delete();

            worksheet.Cells["R:R"].Validation.Add(ValidationType.List, ValidationAlertStyle.Stop,
                ValidationOperator.Between, "Yes,No", "");
            worksheet.Cells["R1"].Validation.Delete();

            worksheet.Cells["T:T"].Validation.Add(ValidationType.List, ValidationAlertStyle.Stop,
                ValidationOperator.Between, "Yes,No", "");
            worksheet.Cells["T1"].Validation.Delete();

            // These spellings match Utils.RotationDirection, which maps only the exact text
            // Counter Clockwise to counter-clockwise.
            worksheet.Cells["U:U"].Validation.Add(ValidationType.List, ValidationAlertStyle.Stop,
                ValidationOperator.Between, "Clockwise,Counter Clockwise", "");
            worksheet.Cells["U1"].Validation.Delete();
        }

        /// <summary>
        /// Puts a list drop-down on the zero-based column colNum, where 0 is A and 3 is D. Only
        /// columns 0 to 25 can be reached, because the letter comes from a single-character lookup.
        /// </summary>
        private static void AddValidation(IWorkbook workbook, IWorksheet worksheet, string typeName, int colNum, string allTypes)
        {
            string alphabets = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string c = alphabets[colNum].ToString();
            string col = String.Format("{0}:{0}", c); // "A:A"
            string cell = String.Format("{0}{1}", c, 1); // "A1"

            var pointStyleNames = allTypes.Split(new[] { ',' }).ToList();
            // Inline list text is limited to 255 characters in Excel. At that length or more, each
            // name is written down column A of a new hidden sheet, and the validation refers to
            // that range instead.
            if (allTypes.Length >= 255)
            {
                var workSheetPointStyles = workbook.Worksheets.Add();
                // The name adds 100 to the sheet count after the add, so a workbook going from one
                // sheet to two gets Layers102.
                workSheetPointStyles.Name = String.Format("{0}{1}", typeName,
                    (workbook.Worksheets.Count + 100).ToString());
                workSheetPointStyles.Visible = SheetVisibility.Hidden;
                int num = 0;
                foreach (var pointStyle in pointStyleNames)
                {
                    workSheetPointStyles.Cells[num++, 0].Value = pointStyle;
                }
                // With 40 names, num ends at 40 and the formula becomes =Layers102!$A$1:$A$40.
                var validationString = String.Format("={0}!$A$1:$A${1}", workSheetPointStyles.Name, num);
                worksheet.Cells[col].Validation.Add(SpreadsheetGear.ValidationType.List,
                    ValidationAlertStyle.Stop,
                    SpreadsheetGear.ValidationOperator.Between, validationString, "");
                // ShowError is off for sheet-backed lists, so entries outside the list are
                // accepted without the stop alert.
                worksheet.Cells[col].Validation.ShowError = false;
                worksheet.Cells[cell].Validation.Delete();
            }
            else
            {
                worksheet.Cells[col].Validation.Add(SpreadsheetGear.ValidationType.List,
                    ValidationAlertStyle.Stop,
                    SpreadsheetGear.ValidationOperator.Between, allTypes, "");
                worksheet.Cells[cell].Validation.Delete();
            }
        }
    }
}
