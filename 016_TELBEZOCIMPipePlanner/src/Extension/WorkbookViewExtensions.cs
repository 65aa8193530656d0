/*
 * Extension helpers over SpreadsheetGear worksheets and views that read and tidy a sheet laid out
 * with property names in header row 0 and part ids in column 0 from row 1 down. Most view helpers
 * take the view's lock with GetLock and release it in finally, or use WithLock, so worksheet
 * access happens while the view is locked. RemoveUnwantedColumns, GetExcelData and GetColumnHeader
 * do not lock themselves. Two helpers classify a sheet by a marker cell, and returned row indexes
 * are 0-based worksheet rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.CIM.PipePlanner.Classes;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Extension
{
    internal static class WorkbookViewExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSelectedSheetTrafos(this IWorksheet selectedSheet)
        {
            if (selectedSheet != null)
            {
                // Reads a marker cell at a fixed address. A null sheet or a blank marker counts as
                // true, so only a non-blank marker that differs from the expected text gives
                // false. Equals is object equality, so a numeric marker never matches the string.
                var sheetType = selectedSheet.Cells[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15006)].Value;
                if (sheetType != null && !string.IsNullOrWhiteSpace(sheetType.ToString()))
                    return sheetType.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15016));
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSelectedSheetDrainPoint(this IWorksheet selectedSheet)
        {
            if (selectedSheet != null)
            {
                // Uses the same marker cell as IsSelectedSheetTrafos, compared with a different
                // expected text. The null and blank cases again return true, so both checks can be
                // true for the same sheet.
                var sheetType = selectedSheet.Cells[fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15006)].Value;
                if (sheetType != null && !string.IsNullOrWhiteSpace(sheetType.ToString()))
                    return sheetType.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15042));
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<int> ReadNetworkPartIdsInExcel(this WorkbookView workbookView)
        {
            var lstNetworkPartIds = new List<int>();
            if (workbookView != null)
            {
                try
                {
                    workbookView.GetLock();
                    // Row 0 is the header, so ids are read from rows 1 through RowCount - 1 of
                    // column 0. Convert.ToInt32 turns an empty cell into 0 and throws on
                    // non-numeric text, which leaves the method after the lock is released.
                    for (var rowIndex = 1;
                        rowIndex < workbookView.ActiveWorksheet.UsedRange.RowCount;
                        rowIndex++)
                        lstNetworkPartIds.Add(
                            Convert.ToInt32(workbookView.ActiveWorksheet.Cells[rowIndex, 0].Value));
                }
                finally
                {
                    workbookView.ReleaseLock();
                }
            }

            return lstNetworkPartIds;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSheetHaveRecords(this WorkbookView workbookView)
        {
            var isHaveRecords = false;
            if (workbookView != null)
            {
                try
                {
                    workbookView.GetLock();
                    // More than one used row means at least one data row sits below the header.
                    isHaveRecords = workbookView.ActiveWorksheet.UsedRange.RowCount > 1;
                }
                finally
                {
                    workbookView.ReleaseLock();
                }
            }

            return isHaveRecords;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSheetHaveData(this WorkbookView workbookView, bool isReady)
        {
            var isHaveData = false;
            try
            {
                workbookView.GetLock();
                // Data exists only when the caller passes isReady and the used range is non-empty;
                // any exception is swallowed and reported as false.
                if (isReady && workbookView.ActiveWorksheet.UsedRange.ColumnCount > 0 &&
                    workbookView.ActiveWorksheet.UsedRange.RowCount > 0)
                    isHaveData = true;
            }
            catch
            {
            }
            finally
            {
                workbookView.ReleaseLock();
            }

            return isHaveData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsRowSelected(this IRange range, int rowCount, bool includeHeader = true)
        {
            // The && terms bind before ||. With includeHeader, rows 0 and 1 are rejected, so Row 2
            // passes. Without it, row 0 and any range reaching the last row fail: Row 5 with
            // RowCount 5 against rowCount 10 gives 10 >= 10 and returns false.
            if (range == null || range.Row == 0 || includeHeader && range.Row <= 1 ||
                !includeHeader && range.Row + range.RowCount >= rowCount)
                return false;

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndEditCell(this WorkbookView workbookView)
        {
            if (workbookView != null)
            {
                // GetLock sits outside the try, so ReleaseLock runs only when the lock was taken;
                // errors from EndEdit are ignored.
                workbookView.GetLock();
                try
                {
                    workbookView.EndEdit();
                }
                catch
                {
                }
                finally
                {
                    workbookView.ReleaseLock();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveUnwantedColumns(this WorkbookView workbookView,
            List<PropertyItem> lstProperties, bool isForExportData = false)
        {
            // Column 0 is never examined. In export mode every column from 1 on with a non-empty
            // header is deleted. Otherwise a column survives only when some property's DisplayName
            // equals its header after RemoveWhiteSpace on both.
            if (workbookView.ActiveWorksheet.UsedRange.ColumnCount > 1)
                for (var colIndex = 1; colIndex <= workbookView.ActiveWorksheet.UsedRange.ColumnCount; colIndex++)
                {
                    var value = Convert.ToString(workbookView.ActiveWorksheet.Cells[0, colIndex].Value);
                    if (!string.IsNullOrEmpty(value))
                        if (isForExportData)
                        {
                            workbookView.ActiveWorksheet.Cells[0, colIndex].EntireColumn.Delete();
                            // Deleting shifts the next column into colIndex, so stepping back
                            // re-examines it; the bound is reread on each pass because ColumnCount
                            // shrinks.
                            colIndex--;
                        }
                        else if (lstProperties.Where(x =>
                                     x.DisplayName.RemoveWhiteSpace() == value.RemoveWhiteSpace()).Count() == 0)
                        {
                            workbookView.ActiveWorksheet.Cells[0, colIndex].EntireColumn.Delete();
                            colIndex--;
                        }
                }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRowIndex(this WorkbookView workbookView, long partId)
        {
            // Row 0 is the header and never a match, so 0 means the part id was not found. For
            // example, id 42 in column 0 of row 3 returns 3, and only the first match counts.
            var rowIndex = 0;
            try
            {
                workbookView.GetLock();
                for (var i = 1; i < workbookView.ActiveWorksheet.UsedRange.RowCount; i++)
                    if (long.TryParse(Convert.ToString(workbookView.ActiveWorksheet.Cells[i, 0].Value),
                            out var prtId) &&
                        partId == prtId)
                    {
                        rowIndex = i;
                        break;
                    }
            }
            finally
            {
                workbookView.ReleaseLock();
            }

            return rowIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<long> ReadPartIdsInExcel(this WorkbookView workbookView)
        {
            var lstPartIdsInExcel = new List<long>();
            try
            {
                workbookView.GetLock();
                for (var i = 1; i < workbookView.ActiveWorksheet.UsedRange.RowCount; i++)
                {
                    var value = workbookView.ActiveWorksheet.Cells[i, 0].Value;
                    // Unlike ReadNetworkPartIdsInExcel, empty or non-numeric cells are skipped
                    // instead of becoming 0 or throwing.
                    if (value != null && long.TryParse(value.ToString(), out var parsedValue))
                        lstPartIdsInExcel.Add(parsedValue);
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }

            return lstPartIdsInExcel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<string> GetListOfPropertiesAddedInExcel(this WorkbookView workbookView)
        {
            var lstPropertiesAdded = new List<string>();
            try
            {
                // Headers from column 1 to ColumnCount - 1 are lowercased for case-insensitive
                // comparisons; any exception is swallowed, returning whatever was gathered so far.
                workbookView.WithLock(() =>
                {
                    for (var i = 1; i < workbookView.ActiveWorksheet.UsedRange.ColumnCount; i++)
                    {
                        var value = workbookView.ActiveWorksheet.Cells[0, i].Value;
                        if (value != null) lstPropertiesAdded.Add(value.ToString().ToLower());
                    }
                });
            }
            catch
            {
                // ignored
            }

            return lstPropertiesAdded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<PropertyItem>
            GetPropertiesAddedInSheet(this WorkbookView workbookView, List<PropertyItem> appProperties)
        {
            var lstPropertiesAdded = new List<PropertyItem>();
            try
            {
                workbookView.GetLock();
                for (var i = 1; i < workbookView.ActiveWorksheet.UsedRange.ColumnCount; i++)
                {
                    var value = workbookView.ActiveWorksheet.Cells[0, i].Value;
                    if (value != null)
                    {
                        // Only headers that GetPropertyItem resolves to one of appProperties are
                        // kept, in sheet column order.
                        var pItem = appProperties.GetPropertyItem(value.ToString());
                        if (pItem != null) lstPropertiesAdded.Add(pItem);
                    }
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }

            return lstPropertiesAdded;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataTable GetExcelData(this WorkbookView workbookView, List<PropertyItem> lstAttrProperies)
        {
            try
            {
                var currentSheet = workbookView.ActiveWorksheet;
                // Builds the table from the whole used range through ExcelOperations. A missing
                // active sheet or any exception shows a message and returns null, so callers must
                // handle null.
                if (currentSheet != null) return ExcelOperations.GetDataTableForCopy(currentSheet.UsedRange, lstAttrProperies);
                TELBEZO.CIM.PipePlanner.Classes.MessageHandler.ShowMessage(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15076),
                    MessageBoxIcon.Asterisk);
                return null;
            }
            catch (Exception ex)
            {
                TELBEZO.CIM.PipePlanner.Classes.MessageHandler.ShowMessage(ex.Message, MessageBoxIcon.Error);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PropertyItem GetColumnHeader(this IRange selectedRange, WorkbookView workbookView, List<PropertyItem> lstAppProperties)
        {
            if (selectedRange != null)
            {
                string columnName = string.Empty;
                // A selection in row 0 is itself the header; otherwise the header is read from row
                // 0 of the selected column. A null header, or a null or empty property list, gives
                // null.
                if (selectedRange.Row == 0)
                    columnName = selectedRange.Value?.ToString();
                else
                {
                    var colValue = workbookView.ActiveWorksheet.Cells.Range[0, selectedRange.Column].Value;
                    columnName = colValue?.ToString();
                }

                if (columnName != null && lstAppProperties != null && lstAppProperties.Count > 0)
                    return lstAppProperties.GetPropertyItem(columnName);
            }

            return null;
        }


    }
}
