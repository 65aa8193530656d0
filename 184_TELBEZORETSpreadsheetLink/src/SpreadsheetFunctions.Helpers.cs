/*
 * Helpers that read and shape SpreadsheetGear worksheets. They pull a built-in parameter id
 * written between angle brackets in a cell, read an error code stored in a sheet, and fill a
 * column so that rows with repeated contents point back to the first such row. They also drop
 * empty sheets from a workbook. The two helpers that read sheet state hold the workbook set lock
 * and release it in a finally block, so the lock is freed even when they return early or throw.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;

using SpreadsheetGear;

using TELBEZO;
using TELBEZO.RET.SpreadsheetLink;
#endregion

namespace TELBEZO.RET.SpreadsheetLink {
    internal partial class SpreadsheetFunctions {

        /// <summary>
        /// Parses through the Cell Text to see if it contains BuiltInParameter information.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="IndexOutOfRangeException"></exception>
        internal static BuiltInParameter? GetBuiltInParameter(IWorksheet workSheet, int index) {
            if(workSheet == null) {
                throw new ArgumentNullException("workSheet");
            }
            if(index < 0) {
                throw new IndexOutOfRangeException("Row index is out of range");
            }
            string cellText = GetBuiltInParameterName(workSheet, index);
            BuiltInParameter? builtInParameter;
            builtInParameter = null;
            // Only text holding both brackets is parsed; anything else, including null or blank
            // text, leaves the result null.
            if(!string.IsNullOrWhiteSpace(cellText) && cellText.Contains("<") && cellText.Contains(">")) {
                // The id is the text between the first '<' and the first '>', so "Width <123>"
                // yields "123".
                int startIndex = cellText.IndexOf('<') + 1;
                int endIndex = cellText.IndexOf('>');
                string idText = cellText.Substring(startIndex, endIndex - startIndex);
                int idValue = -1;
                if(int.TryParse(idText, out idValue)) {
                    try {
                        BuiltInParameter parameter = (BuiltInParameter)idValue;
                        // A parsed value of -1 is rejected outright. Any other value must also
                        // pass ParameterFunctions.IsBuiltInParameter, otherwise null is returned.
                        if((int)parameter != -1 && ParameterFunctions.IsBuiltInParameter(parameter)) {
                            builtInParameter = parameter;
                        }
                    }
                    catch {
                    }
                }
            }
            return builtInParameter;
        }

        /// <summary>
        /// Retrieves the Error Message, if present, in a given Worksheet
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="Exception"></exception>
        private static string GetStoredErrorCode(IWorksheet workSheet) {
            if(workSheet == null) {
                throw new ArgumentNullException("workSheet");
            }
            string errorCode = string.Empty;
            workSheet.WorkbookSet.GetLock();
            try {
                // The code is read from row 1, column 0 of the used range. Empty or whitespace
                // text is returned as is, "42" is returned as "42", and text that is not an
                // integer, such as "abc", throws.
                errorCode = workSheet.UsedRange[1, 0].Text;
                int parsedCode = int.MinValue;
                if(!string.IsNullOrWhiteSpace(errorCode) && !int.TryParse(errorCode, out parsedCode)) {
                    throw new Exception(string.Format("The stored error code [{0}] on WorkSheet [{1}] is not a valid value", errorCode, workSheet.Name));
                }
            }
            finally {
                workSheet.WorkbookSet.ReleaseLock();
            }
            return errorCode;
        }

        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="IndexOutOfRangeException"></exception>
        private static void FormatTypeColumn(IWorksheet worksheet, int columnIndex) {
            if(worksheet == null) {
                throw new ArgumentNullException("worksheet");
            }
            if(columnIndex < 0) {
                throw new IndexOutOfRangeException("Row index is out of range");
            }
            Dictionary<string, IRange> firstRanges = new Dictionary<string, IRange>();
            // Rows before index 3 are never touched.
            for (int rowIndex = 3; rowIndex < worksheet.UsedRange.RowCount; rowIndex++) {
                string key = GetCellContents(worksheet, rowIndex);
                IRange range = null;
                string formula = string.Empty;
                bool isDuplicate = false;
                bool isFirst = false;
                // Rows are grouped by the text GetCellContents returns. The first row with a given
                // key records its own cell in this column. Each later row with that key gets a
                // formula pointing at that first cell. For example, if rows 3 and 5 share a key,
                // row 5 receives "=" plus row 3's cell address.
                if(firstRanges.ContainsKey(key)) {
                    range = firstRanges[key];
                    formula = GetReferenceFormula(range);
                    isDuplicate = true;
                }
                else {
                    range = worksheet.UsedRange[rowIndex, columnIndex];
                    firstRanges.Add(key, range);
                    isFirst = true;
                }
                FillCell(worksheet, rowIndex, columnIndex, formula, isDuplicate, CellType.Type, isFirst);
            }
        }

        /// <exception cref="ArgumentNullException"></exception>
        private static void DeleteEmptyWorksheets(IWorkbook workBook) {
            if(workBook == null) {
                throw new ArgumentNullException("workBook");
            }
            // A workbook with only one sheet is left unchanged, even if that sheet is empty.
            if(workBook.Worksheets.Count == 1) {
                return;
            }
            foreach(IWorksheet workSheet in workBook.Worksheets) {
                // The count is checked again on each pass, so at least one sheet always remains.
                if(IsWorksheetEmpty(workSheet) && workBook.Worksheets.Count > 1) {
                    workSheet.Delete();
                }
            }
        }

        /// <exception cref="ArgumentNullException"></exception>
        private static bool IsWorksheetEmpty(IWorksheet workSheet) {
            if(workSheet == null) {
                throw new ArgumentNullException("workSheet");
            }
            workSheet.WorkbookSet.GetLock();
            try {
                // A sheet whose used range is exactly one cell counts as empty, whatever that cell
                // holds.
                if(workSheet.UsedRange.RowCount == 1 && workSheet.UsedRange.ColumnCount == 1) {
                    return true;
                }
            }
            finally {
                workSheet.WorkbookSet.ReleaseLock();
            }
            return false;
        }

        /// <exception cref="ArgumentNullException"></exception>
        private static string GetReferenceFormula(IRange range) {
            if(range == null) {
                throw new ArgumentNullException("range");
            }
            string address = range.Address;
            // The result is "=" followed by the range's address, ready to be written as a cell
            // formula.
            return string.Format("={0}", address);
        }

    }

}
