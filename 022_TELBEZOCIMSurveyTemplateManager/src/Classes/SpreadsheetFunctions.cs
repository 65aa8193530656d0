/*
 * Builds SpreadsheetGear workbooks whose first sheet, "Enter Data", is an entry form for survey
 * data, and reads such a sheet back into a DataTable. Each Create method follows the same order:
 * name the sheet, write a bold, filtered header row from one of the Common key lists, optionally
 * insert a DataTable, add dropdown validation, size the columns, freeze the header row, reselect
 * the entry sheet and set its cells to text format. Dropdown contents come from sorted
 * DrawingDetails name lists. Lists too long for an inline list are written to hidden helper
 * sheets.
 */
using TELBEZO.Products.Data;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    class SpreadsheetFunctions
    {
        /// <summary>
        /// Template form for Common.SecondaryDescriptionKeys with headers only. Widths for J
        /// through AF are fixed values here, and this path does not call
        /// AutoFitSheetColumnsWithAdjustment.
        /// </summary>
        internal static IWorkbook CreateTemplateWorkbook()
        {
            var workbook = Factory.GetWorkbook();
            var template = workbook.Worksheets[0];
            template.Name = "Enter Data";
            FormatHeaders(template, Common.SecondaryDescriptionKeys);
            var r = template.Cells["A:A"];
            AddTemplateDataValidation(workbook, template);
            template.Cells["J:J"].ColumnWidth = 10.43;
            template.Cells["K:K"].ColumnWidth = 14.43;
            template.Cells["L:L"].ColumnWidth = 14.43;
            template.Cells["M:M"].ColumnWidth = 14.43;
            template.Cells["N:N"].ColumnWidth = 10;
            template.Cells["O:O"].ColumnWidth = 14.43;
            template.Cells["P:P"].ColumnWidth = 13.86;
            template.Cells["Q:Q"].ColumnWidth = 12.43;
            template.Cells["R:R"].ColumnWidth = 10.29;
            template.Cells["S:S"].ColumnWidth = 13.86;
            template.Cells["T:T"].ColumnWidth = 13.86;
            template.Cells["U:U"].ColumnWidth = 12.29;
            template.Cells["V:V"].ColumnWidth = 13.86;
            template.Cells["W:W"].ColumnWidth = 9.29;
            template.Cells["X:X"].ColumnWidth = 13.86;
            template.Cells["Y:Y"].ColumnWidth = 9.29;
            template.Cells["Z:Z"].ColumnWidth = 13.86;
            template.Cells["AA:AA"].ColumnWidth = 9.29;
            template.Cells["AB:AB"].ColumnWidth = 13.86;
            template.Cells["AC:AC"].ColumnWidth = 9.29;
            template.Cells["AF:AF"].ColumnWidth = 18;

            FreezeHeaderRow(template);
            ((ISheet)workbook.Worksheets["Enter Data"]).Select();
            // "@" is the text number format, so values typed later are kept as entered text. It is
            // applied after Select so that ActiveWorksheet is the entry sheet.
            workbook.ActiveWorksheet.Cells.NumberFormat = "@";
            return workbook;
        }


        private static void FreezeHeaderRow(IWorksheet template)
        {
            // The selection must come first: FreezePanes freezes the rows above the active cell,
            // and zero-based row 1 (A2) leaves just the header row fixed.
            template.Cells[1, 0].Select();
            template.WindowInfo.FreezePanes = true;
        }

        /// <summary>
        /// Same layout as the template workbook, but the drawings table is inserted under column A
        /// and the columns are auto-fitted instead of given fixed widths.
        /// </summary>
        internal static IWorkbook CreateWorkbookFromDataTables(string cpdb, string compressors, DataTable drawings, DataTable utilitiesTemplates
            )
        {
            var workbook = Factory.GetWorkbook();
            var template = workbook.Worksheets[0];
            template.Name = "Enter Data";
            FormatHeaders(template, Common.SecondaryDescriptionKeys);
            var r = template.Cells["A:A"];
            // The table is written before validation and auto-fit, so the auto-fit is measured
            // against the inserted data as well as the headers.
            r.CopyFromDataTable(drawings, SpreadsheetGear.Data.SetDataFlags.InsertCells);
            AutoFitSheetColumnsWithAdjustment(template);
            AddTemplateDataValidation(workbook, template);
            FreezeHeaderRow(template);
            ((ISheet)workbook.Worksheets["Enter Data"]).Select();
            workbook.ActiveWorksheet.Cells.NumberFormat = "@";
            return workbook;
        }


        /// <summary>
        /// Creates a sheet with headers and no data.
        /// </summary>
        internal static IWorkbook CreateValidationWorkbook()
        {
            var workbook = Factory.GetWorkbook();
            var template = workbook.Worksheets[0];
            template.Name = "Enter Data";
            FormatHeaders(template, Common.PrimaryDescriptionKeys);
            AddPipeDataValidation(workbook, template);
            AutoFitSheetColumnsWithAdjustment(template);
            FreezeHeaderRow(template);
            ((ISheet)workbook.Worksheets["Enter Data"]).Select();
            workbook.ActiveWorksheet.Cells.NumberFormat = "@";

            return workbook;
        }

        /// <summary>
        /// Writes one header per cell across row 1, then styles that row and turns it into an
        /// AutoFilter row.
        /// </summary>
        private static void FormatHeaders(IWorksheet template, List<string> headers)
        {
            // This is a zero-based range over row 1 with one cell per header; for example, 21
            // headers span A1:U1.
            IRange firstRow = template.Cells[0, 0, 0, headers.Count - 1];

            // Zip pairs cells with headers in order and stops at the shorter sequence, so each
            // header lands in its own cell.
            var headerCells = firstRow.Cast<IRange>().Zip(headers, (cell, header) => new CellHeaderPair<IRange, string>(cell, header));
            foreach (var t in headerCells)
            {
                // Setting Formula stores the text as typed, so a header beginning with "=" would
                // be evaluated as a formula.
                t.cell.Formula = t.header;
            }

            firstRow.WrapText = true;
            firstRow.Interior.Color = Colors.LightGray;
            firstRow.AutoFilter();
            firstRow.Font.Bold = true;
            firstRow.HorizontalAlignment = HAlign.Center;
        }

        /// <summary>
        /// Gets the data from the first worksheet and returns a DataTable
        /// </summary>
        internal static DataTable ReadDataTableFromWorkbook(string p)
        {
            var workbook = Factory.GetWorkbook(p);
            var sheet = workbook.Worksheets[0];
            var cells = sheet.Cells["A:U"];

            // NoColumnHeaders keeps the sheet's header row as the first data row. FormattedText
            // returns each cell as its displayed text.
            var dataset = workbook.GetDataSet(SpreadsheetGear.Data.GetDataFlags.NoColumnHeaders
                | SpreadsheetGear.Data.GetDataFlags.FormattedText);

            // Row 0 holds the header line, so it is deleted to leave only data rows. A workbook
            // whose first table has no rows would make this index fail.
            dataset.Tables[0].Rows[0].Delete();

            return dataset.Tables[0];
        }

        /// <summary>
        /// Data counterpart of CreateValidationWorkbook: primary-key headers, the rows of dt under
        /// column A, and then the same pipe dropdowns and auto-fit.
        /// </summary>
        internal static IWorkbook CreateDataWorkbook(string filename, DataTable dt)
        {
            var workbook = Factory.GetWorkbook();
            var template = workbook.Worksheets[0];
            template.Name = "Enter Data";
            FormatHeaders(template, Common.PrimaryDescriptionKeys);
            var r = template.Cells["A:A"];
            r.CopyFromDataTable(dt, SpreadsheetGear.Data.SetDataFlags.InsertCells);
            AddPipeDataValidation(workbook, template);
            AutoFitSheetColumnsWithAdjustment(template);
            FreezeHeaderRow(template);
            // The data sheet is reselected, as hidden list sheets may have been added.
            ((ISheet)workbook.Worksheets["Enter Data"]).Select();
            workbook.ActiveWorksheet.Cells.NumberFormat = "@";
            return workbook;
        }

        private static void AutoFitSheetColumnsWithAdjustment(IWorksheet template)
        {
            template.UsedRange.Columns.AutoFit();

            // Each column from A across the used width is widened by half again after auto-fit;
            // for example, a width of 10 becomes 15.
            for (int i = 0; i < template.UsedRange.ColumnCount; i++)
            {
                template.Cells[1, i].ColumnWidth *= 1.5;
            }
        }

        private static void AddPipeDataValidation(IWorkbook workbook, IWorksheet template)
        {
            // L and M draw their lists from the workbook name UTMaterials, and validation is
            // cleared from C and D.
            template.Cells["L:L"].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Default, "=UTMaterials", "");
            template.Cells["C:C"].Validation.Delete();
            template.Cells["M:M"].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Default, "=UTMaterials", "");
            template.Cells["D:D"].Validation.Delete();

            // Layer names go to column index 3 (D) and style names to index 4 (E). "T:T" and "U:U"
            // only feed the name of a hidden list sheet if one is created.
            var drawingPrefixes = DrawingDetails.GetLayerNames().OrderBy(i => i).ToList();

            AddDataValidationDropdown(workbook, template, "T:T", 3, String.Join(", ", drawingPrefixes));



            var drawingSuffixes = DrawingDetails.GetSurveyFigureStyleNames().OrderBy(i => i).ToList();

            AddDataValidationDropdown(workbook, template, "U:U", 4, String.Join(", ", drawingSuffixes));
        }

        /// <summary>
        /// Puts a list dropdown on the whole column at zero-based index v and removes it again from
        /// that column's header cell. The str argument is used only to name a helper sheet.
        /// </summary>
        private static void AddDataValidationDropdown(IWorkbook workbook, IWorksheet template, string str, int v, string joinedValues)
        {

            var columnLetters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            // v picks the column by zero-based index, so it must be 0 to 25; for example v = 3
            // gives "D", a valueString of "D:D" and a drawingSuffixString of "D1".
            var columnLetter = columnLetters[v].ToString();
            var valueString = string.Format("{0}:{1}", columnLetter, columnLetter);

            var drawingSuffixString = string.Format("{0}{1}", columnLetter, 1);

            // Items are split on commas only, so with the ", " separator used by the callers,
            // every item after the first keeps a leading space; for example, "A, B" gives "A" and
            // " B".
            var splitValues = joinedValues.Split(',').ToList();
            // Excel limits a literal list in a validation formula to 255 characters. Longer lists
            // are therefore written to a hidden sheet and referenced as a range.
            if (joinedValues.Length >= 255)
            {
                // The sheet name is str without colons plus the sheet count after adding, plus
                // 100; for example, "T:T" with 3 sheets gives "TT103".
                var UVWorksheet = workbook.Worksheets.Add(); ;
                ((ISheet)UVWorksheet).Name = string.Format("{0}{1}", str.Replace(":", ""), workbook.Worksheets.Count + 100);
                ((ISheet)UVWorksheet).Visible = SheetVisibility.Hidden;
                int i = 0;
                foreach (var s in splitValues)
                {
                    // Each value goes on its own row in column A, starting at A1. After the loop,
                    // i equals the number of values.
                    UVWorksheet.Cells[i++, 0].Value = s;
                }

                // With 40 values on a sheet named TT103, this gives "=TT103!A1:A40".
                string valuesReference = string.Format("={0}!A1:A{1}", ((ISheet)UVWorksheet).Name, i);
                template.Cells[valueString].Validation.Add(ValidationType.List, ValidationAlertStyle.Information,
                    ValidationOperator.Default, valuesReference, "");


                // With ShowError off, entries not in the list are still accepted in this column.
                template.Cells[valueString].Validation.ShowError = false;
                // Row 1 is the header row, so its validation is removed and the header cell
                // carries no dropdown.
                template.Cells[drawingSuffixString].Validation.Delete();
            }
            else
            {
                // Short lists are passed as a comma-separated literal, which list validation
                // splits into items.
                template.Cells[valueString].Validation.Add(ValidationType.List, ValidationAlertStyle.Information,
                    ValidationOperator.Default, joinedValues, "");

                template.Cells[drawingSuffixString].Validation.Delete();
            }



        }

        /// <summary>
        /// SEE: https://documentation.spreadsheetgear.com/net/data-validation.htm
        /// </summary>
        private static void AddTemplateDataValidation(IWorkbook workbook, IWorksheet template)
        {
            // The dropdowns land on B (point styles), C (blocks), D (point label styles) and F
            // (layers), chosen by the index argument rather than by the string.
            var blockNames = DrawingDetails.GetFilteredBlockNames().OrderBy(i => i).ToList();

            AddDataValidationDropdown(workbook, template, "Blocks", 2, String.Join(", ", blockNames));

            var pointStyleNames = DrawingDetails.GetPointStyleNames().OrderBy(i => i).ToList();

            AddDataValidationDropdown(workbook, template, "PointStyles", 1, String.Join(", ", pointStyleNames));

            var pointLabelStyleNames = DrawingDetails.GetPointLabelStyleNames().OrderBy(i => i).ToList();

            AddDataValidationDropdown(workbook, template, "PointLabelStyles", 3, String.Join(", ", pointLabelStyleNames));

            var layerNames = DrawingDetails.GetLayerNames().OrderBy(i => i).ToList();

            AddDataValidationDropdown(workbook, template, "T:T", 5, String.Join(", ", layerNames));

            // Column V gets a date display format and Decimal validation bounded by "2001-01-01"
            // and TODAY().
            template.Range["V:V"].EntireColumn.NumberFormat = "d-mmm-yy";
            template.Range["V:V"].EntireColumn.Validation.Add(ValidationType.Decimal, ValidationAlertStyle.Information, ValidationOperator.Default,
                    "2001-01-01", "= TODAY()");
            template.Range["AA:AA"].EntireColumn.NumberFormat = "d-mmm-yy";
            template.Range["AD:AD"].EntireColumn.NumberFormat = "d-mmm-yy";
            // Lists from the name Materials go on N, S, Y, Z, AA, AC, AG and AJ, and lists from
            // Owner go on O, Q, W and AE. The column after most of them has its validation
            // cleared.
            template.Cells["N:N"].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Default, "=Materials", "");
            // O is cleared here, before its Owner list is added further down. Reversing that order
            // would remove the Owner dropdown from O.
            template.Cells["O:O"].Validation.Delete();
            template.Cells["Z:Z"].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Default, "=Materials", "");
            template.Cells["AI:AI"].Validation.Delete();
            template.Cells["S:S"].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Default, "=Materials", "");
            template.Cells["T:T"].Validation.Delete();
            template.Cells["Y:Y"].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Default, "=Materials", "");
            template.Cells["U:U"].Validation.Delete();

            var owner = "=Owner";
            template.Cells["O:O"].Validation.Add(ValidationType.List, ValidationAlertStyle.Information,
                ValidationOperator.Default, owner, "");
            template.Cells["P:P"].Validation.Delete();
            template.Cells["Q:Q"].Validation.Add(ValidationType.List, ValidationAlertStyle.Information,
                ValidationOperator.Default, owner, "");
            template.Cells["R:R"].Validation.Delete();
            // AA keeps the date format set above but now takes its values from the Materials list.
            template.Cells["AA:AA"].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Default, "=Materials", "");
            template.Cells["AB:AB"].Validation.Delete();
            template.Cells["AC:AC"].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Default, "=Materials", "");
            // AD keeps its date display format with no validation.
            template.Cells["AD:AD"].Validation.Delete();
            template.Cells["W:W"].Validation.Add(ValidationType.List, ValidationAlertStyle.Information,
                ValidationOperator.Default, owner, "");
            template.Cells["X:X"].Validation.Delete();
            template.Cells["AG:AG"].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Default, "=Materials", "");
            template.Cells["AH:AH"].Validation.Delete();
            template.Cells["AJ:AJ"].Validation.Add(ValidationType.List, ValidationAlertStyle.Information, ValidationOperator.Default, "=Materials", "");
            template.Cells["AK:AK"].Validation.Delete();
            template.Cells["AE:AE"].Validation.Add(ValidationType.List, ValidationAlertStyle.Information,
                ValidationOperator.Default, "=Owner", "");
            template.Cells["AF:AF"].Validation.Delete();

        }
    }
}
