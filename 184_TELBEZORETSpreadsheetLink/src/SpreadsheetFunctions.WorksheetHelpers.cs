using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Revit.DashboardData;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Text;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Licensing;
using TELBEZO.Licensing.Client;



namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class SpreadsheetFunctions
    {
        #region Get/Set Spreadsheet Data

        /// <summary>
        /// Sets the value of the specified cell to either "NO" or "YES" depending on what is provided by the boolean.
        /// </summary>
        /// <param name="worksheet">The worksheet to pull data from.</param>
        /// <param name="columnIndex">Column index to pull data from.</param>
        /// <param name="boolean">Boolean to determine either "NO" or "YES" string to insert.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellValue(IWorksheet worksheet, int columnIndex, bool boolean)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            if (columnIndex < 0)
            {
                throw new Exception($"{nameof(columnIndex)} cannot be negative.");
            }

            // The outer lock is held while Unprotect and Protect take the same lock again on this
            // thread.
            worksheet.WorkbookSet.GetLock();
            bool isProtected = true;
            try
            {
                // isProtected records the state on entry so that the finally block re-protects
                // only a sheet that was protected before.
                Unprotect(worksheet, out isProtected);

                string isClientApproved = boolean ? "YES" : "NO";
                // UsedRange indexes are relative to the top-left cell of the used range. Row 1
                // here is the sheet's second row only when the used range starts at A1.
                worksheet.UsedRange[1, columnIndex].Value = isClientApproved;
            }
            finally
            {
                Protect(worksheet, isProtected);
                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Returns the string value of the specified cell.
        /// </summary>
        /// <param name="worksheet">The worksheet to pull data from.</param>
        /// <param name="columnIndex">Column index to pull data from.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetQuantityDescription(IWorksheet worksheet, int columnIndex)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            if (columnIndex < 0)
            {
                throw new IndexOutOfRangeException($"{nameof(columnIndex)} cannot be negatve.");
            }

            string quantityDescription = string.Empty;
            worksheet.WorkbookSet.GetLock();
            try
            {
                // The description comes from the zero-based row 0 of the column, the row above the
                // row 1 markers.
                quantityDescription = worksheet.Cells[0, columnIndex].Text;
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }

            return quantityDescription;
        }

        /// <summary>
        /// Returns true if the cell is/contains "YES", false otherwise.
        /// </summary>
        /// <param name="worksheet">The worksheet to pull data from.</param>
        /// <param name="columnIndex">Column index to pull data from.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsInstanceRow(IWorksheet worksheet, int columnIndex)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            if (columnIndex < 0)
            {
                throw new IndexOutOfRangeException($"{nameof(columnIndex)} cannot be negatve.");
            }

            bool result = false;
            worksheet.WorkbookSet.GetLock();
            try
            {
                // Contains matches "YES" anywhere in the zero-based row 1 header cell and is
                // case-sensitive. A value such as "NOT YES" also counts.
                result = worksheet.Cells[1, columnIndex].Text.Contains("YES");
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }

            return result;
        }

        /// <summary>
        /// Returns true if the cell is/contains "YES", false otherwise.
        /// </summary>
        /// <param name="worksheet">The worksheet to pull data from.</param>
        /// <param name="columnIndex">Column index to pull data from.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAssemblyRow(IWorksheet worksheet, int columnIndex)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            if (columnIndex < 0)
            {
                throw new IndexOutOfRangeException($"{nameof(columnIndex)} cannot be negatve.");
            }

            bool result = false;
            worksheet.WorkbookSet.GetLock();
            try
            {
                // The check is the same as in IsInstanceRow: row 1 of the column, with a
                // case-sensitive Contains on "YES".
                result = worksheet.Cells[1, columnIndex].Text.Contains("YES");
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }

            return result;
        }

        /// <summary>
        /// Returns true if the cell is/contains "IS-REFERENCE", false otherwise.
        /// </summary>
        /// <param name="worksheet">The worksheet to pull data from.</param>
        /// <param name="columnIndex">Column index to pull data from.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsReferenceRow(IWorksheet worksheet, int columnIndex)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            if (columnIndex < 0)
            {
                throw new IndexOutOfRangeException($"{nameof(columnIndex)} cannot be negatve.");
            }

            bool result = false;
            worksheet.WorkbookSet.GetLock();
            try
            {
                // The check is a case-sensitive Contains on "IS-REFERENCE" in row 1 of the column.
                result = worksheet.Cells[1, columnIndex].Text.Contains("IS-REFERENCE");
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }

            return result;
        }

        /// <summary>
        /// Returns true if the cell is/contains "YES", false otherwise.
        /// </summary>
        /// <param name="worksheet">The worksheet to pull data from.</param>
        /// <param name="columnIndex">Column index to pull data from.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsComponentRow(IWorksheet worksheet, int columnIndex)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            if (columnIndex < 0)
            {
                throw new IndexOutOfRangeException($"{nameof(columnIndex)} cannot be negatve.");
            }

            bool result = false;
            worksheet.WorkbookSet.GetLock();
            try
            {
                // The check is the same as in IsInstanceRow: row 1 of the column, with a
                // case-sensitive Contains on "YES".
                result = worksheet.Cells[1, columnIndex].Text.Contains("YES");
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }

            return result;
        }

        /// <summary>
        /// Returns true if the cell in row columnIndex and column 0 contains "YES" false otherwise.
        /// </summary>
        /// <param name="worksheet">The worksheet to pull the data from.</param>
        /// <param name="columnIndex">Column index to pull the data from.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFromOtherFile(IWorksheet worksheet, int columnIndex)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            if (columnIndex < 0)
            {
                throw new IndexOutOfRangeException($"{nameof(columnIndex)} cannot be negatve.");
            }

            bool result = false;
            worksheet.WorkbookSet.GetLock();
            try
            {
                // Unlike the other checks, this one reads row columnIndex in column 0 and
                // upper-cases the text first, so "yes" also matches.
                result = worksheet.Cells[columnIndex, 0].Text.ToUpperInvariant().Contains("YES");
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }

            return result;
        }

        /// <summary>
        /// Returns the OST/BuiltInParameter name in the cell of the columnIndex and row 1.
        /// </summary>
        /// <param name="worksheet">The worksheet to retrieve the data from.</param>
        /// <param name="columnIndex">Column index to retrieve the data from.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetBuiltInParameterName(IWorksheet worksheet, int columnIndex)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            if (columnIndex < 0)
            {
                throw new IndexOutOfRangeException($"{nameof(columnIndex)} cannot be negatve.");
            }

            string result = string.Empty;
            worksheet.WorkbookSet.GetLock();
            try
            {
                // The name is returned as the displayed text of row 1, including any "(OST_...)"
                // or "REF_" prefix written earlier.
                result = worksheet.Cells[1, columnIndex].Text;
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }

            return result;
        }

        /// <summary>
        /// Prefixes the BuiltInParameter and Projects specific items with their neccessary prefix when it is saved to the file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PrefixParameterData(bool isInstanceParameter, int columnIndex, IWorksheet worksheet, BuiltInParameter parameter)
        {
            if (columnIndex < 0)
            {
                throw new IndexOutOfRangeException($"{nameof(columnIndex)} cannot be negatve.");
            }

            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            // The name is read before the sheet is unprotected and before this method takes the
            // lock. GetBuiltInParameterName takes and releases the lock on its own.
            string parameterName = GetBuiltInParameterName(worksheet, columnIndex);
            bool isProtected = false;
            Unprotect(worksheet, out isProtected);
            worksheet.WorkbookSet.GetLock();
            try
            {
                // Names that already carry "OST_" or "REF_" are left alone, so saving twice does
                // not add a second prefix.
                if (!parameterName.Contains("OST_") && !parameterName.Contains("REF_"))
                {
                    // The enum's integer value is written, not its name. For example, a header
                    // "Width" becomes "Width(OST_<integer value of parameter>)".
                    int revitParamEnumASINT = (int)parameter;
                    parameterName = parameterName + string.Format("(OST_{0})", revitParamEnumASINT);
                    CellType dataValidationType = CellType.Invalid;
                    // The cell type follows the parameter kind: Instance for instance parameters
                    // and Type otherwise. Invalid is never written.
                    if (isInstanceParameter)
                    {
                        dataValidationType = CellType.Instance;
                    }
                    else
                    {
                        dataValidationType = CellType.Type;
                    }
                    SetCellValue(worksheet, 1, columnIndex, parameterName, true, dataValidationType, false);
                }
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
                Protect(worksheet, isProtected);
            }
        }

        /// <summary>
        /// Removes the worksheet associated with the category from the workbook.
        /// </summary>
        /// <param name="category">Category whose worksheet is removed.</param>
        /// <param name="workbook">Workbook to remove the worksheet from.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveSheetFromWorkbook(CategoryItem category, IWorkbook workbook)
        {
            if (category == null)
            {
                throw new ArgumentNullException(nameof(category));
            }

            if (workbook == null)
            {
                throw new ArgumentNullException(nameof(workbook));
            }

            workbook.WorkbookSet.GetLock();
            try
            {
                IWorksheet worksheetToDelete = GetAssociatedWorksheet(category, workbook);
                if (worksheetToDelete != null)
                {
                    // A workbook must keep at least one worksheet. When the target is the only
                    // sheet, a blank sheet is added first so that the delete can succeed.
                    if (workbook.Worksheets.Count == 1)
                    {
                        workbook.Worksheets.Add();
                    }

                    worksheetToDelete.Delete();
                }
            }
            finally
            {
                workbook.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Clears the worksheets of the specified workbook, leaving a newly added worksheet in their place.
        /// </summary>
        /// <param name="workbook">Workbook to add the worksheet to.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddWorksheet(IWorkbook workbook)
        {
            if (workbook == null)
            {
                throw new ArgumentNullException(nameof(workbook));
            }

            workbook.WorkbookSet.GetLock();
            try
            {
                // Sheets are deleted while a copy of the collection is being enumerated. Any sheet
                // whose delete throws is skipped, and the exception is discarded.
                foreach (IWorksheet worksheet in workbook.Worksheets.Cast<IWorksheet>().ToList())
                {
                    try
                    {
                        // When only one sheet is left, a new sheet is added before that last one
                        // is deleted, and the method returns. The workbook then holds just the
                        // newly added sheet.
                        if (workbook.Worksheets.Count == 1)
                        {
                            workbook.Worksheets.Add();

                            worksheet.Delete();

                            return;
                        }

                        worksheet.Delete();
                    }
                    catch
                    {

                    }
                }
            }
            finally
            {
                workbook.WorkbookSet.ReleaseLock();
            }
        }
        #endregion

        #region General Spreadsheet Functions

        /// <summary>
        /// Widens the first row of the cells by 15% during workbook generation for ease of use and readability.
        /// </summary>
        /// <param name="worksheet">The worksheet to adjust the cell widths for.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AutoSizeCellWidthByHeaderRow(IWorksheet worksheet)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            worksheet.WorkbookSet.GetLock();
            try
            {
                // The loop runs over UsedRange.ColumnCount starting at column 0, so it assumes the
                // used range starts in column A.
                for (int i = 0; i < worksheet.UsedRange.ColumnCount; i++)
                {
                    // ColumnWidth applies to the whole column, and each call multiplies it again.
                    // For example, a width of 10 becomes 11.5 and then 13.225.
                    worksheet.Cells[1, i].ColumnWidth *= 1.15;
                }
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Removes the edited indicator in the spreadsheet specified.
        /// </summary>
        /// <param name="worksheet">The worksheet to remove the indicator from.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveEditedIndicator(IWorksheet worksheet)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            worksheet.WorkbookSet.GetLock();
            bool isProtected = true;
            try
            {
                Unprotect(worksheet, out isProtected);
                // The edited and key-schedule markers both live in cell B2 (row 1, column 1,
                // zero-based) and share it with the assembly name.
                string assemblyName = worksheet.Cells[1, 1].Text;
                if (assemblyName.Contains("EDITED (NOT UPLOADED)"))
                {
                    // The marker text is removed together with the " - " separator added by
                    // SetUploadRequired.
                    assemblyName = assemblyName.Replace("EDITED (NOT UPLOADED) - ", "").Replace("EDITED (NOT UPLOADED)", "");

                    SetCellValue(worksheet, 1, 1, assemblyName, true, CellType.Reference, false);
                }
            }
            finally
            {
                Protect(worksheet, isProtected);
                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Appends EDITED (NOT UPLOADED) to the worksheet.
        /// </summary>
        /// <param name="worksheet">Worksheet to add the flag to.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUploadRequired(IWorksheet worksheet)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            worksheet.WorkbookSet.GetLock();
            bool isProtected = true;
            try
            {
                Unprotect(worksheet, out isProtected);
                string assemblyName = worksheet.Cells[1, 1].Text;
                // The Contains check makes repeated calls harmless. For example, "Walls" becomes
                // "EDITED (NOT UPLOADED) - Walls" once and is not prefixed again.
                if (!assemblyName.Contains("EDITED (NOT UPLOADED)"))
                {
                    assemblyName = string.Format("{0} - {1}", "EDITED (NOT UPLOADED)", assemblyName);

                    SetCellValue(worksheet, 1, 1, assemblyName, true, CellType.Reference, false);
                }
            }
            finally
            {
                Protect(worksheet, isProtected);
                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Removes the key schedule marker from the worksheet's header cell.
        /// </summary>
        /// <param name="worksheet">Worksheet to remove the marker from.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UnprefixKeyScheduleWorksheetName(IWorksheet worksheet)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            worksheet.WorkbookSet.GetLock();
            bool isProtected = true;
            try
            {
                Unprotect(worksheet, out isProtected);
                string assemblyName = worksheet.Cells[1, 1].Text;
                if (assemblyName.Contains("IS-KEYNAME"))
                {
                    // The marker text is removed together with any " - " separator that was
                    // written after it.
                    assemblyName = assemblyName.Replace("IS-KEYNAME - ", "").Replace("IS-KEYNAME", "");

                    SetCellValue(worksheet, 1, 1, assemblyName, true, CellType.Reference, false);
                }
            }
            finally
            {
                Protect(worksheet, isProtected);
                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Prefixes the key schedule marker to the worksheet's header cell so we can search it on import.
        /// </summary>
        /// <param name="worksheet">Worksheet to add the prefix to.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReprefixKeyScheduleWorksheetName(IWorksheet worksheet)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            // Only sheets that IsEdited reports as edited get the marker. Every other sheet is
            // returned from unchanged, without taking the lock.
            if (!IsEdited(worksheet))
            {
                return;
            }

            // The flag is set when the sheet was unprotected on entry. In that case the finally
            // block skips Protect, so the sheet stays unprotected.
            bool shouldProtectAfter = false;
            worksheet.WorkbookSet.GetLock();
            bool isProtected = true;
            try
            {

                if (!worksheet.ProtectContents)
                {
                    shouldProtectAfter = true;
                }

                Unprotect(worksheet, out isProtected);
                string assemblyName = worksheet.Cells[1, 1].Text;
                // The Contains check keeps a second call from adding a second marker. For example,
                // "Doors" becomes "IS-KEYNAME - Doors" and then stays that way.
                if (!assemblyName.Contains("IS-KEYNAME"))
                {
                    assemblyName = string.Format("{0} - {1}", "IS-KEYNAME", assemblyName);

                    SetCellValue(worksheet, 1, 1, assemblyName, true, CellType.Reference, false);
                }
            }
            finally
            {
                if (!shouldProtectAfter)
                {
                    Protect(worksheet, isProtected);
                }


                worksheet.WorkbookSet.ReleaseLock();
            }
        }
        #endregion

        #region Export-Specific Spreadsheet Functions

        /// <summary>
        /// Prevents users from doing something that may corrupt or ruin the spreadsheet in its current state.
        /// </summary>
        /// <param name="listView">Listview of category items to retrieve the selected category item from.</param>
        /// <returns>False if the user declines to overwrite, true otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContinueBulkExport(ListView listView)
        {
            if (listView == null)
            {
                throw new ArgumentNullException(nameof(listView));
            }

            // The prompt appears only when the setting is on, an item is selected, its sheet
            // exists, and that sheet is both edited and a key schedule. Every other path returns
            // true.
            if (UserSettings.Default.DisplayOverwriteWarningIfWorksheetIsEdited)
            {
                if (listView.SelectedItems.Count > 0 && listView.SelectedItems[0] != null)
                {
                    bool continueExport = true;
                    CategoryItem categoryItem = CategoryItemFunctions.GetCategoryItemFromListView(listView.SelectedItems[0]);
                    IWorksheet categoryWorksheet = GetAssociatedWorksheet(categoryItem, Common.GetRevitSettingsObject().GetMergedSpreadsheetWorkbook());
                    if (categoryWorksheet != null)
                    {
                        if (IsEdited(categoryWorksheet) && IsKeyScheduleWorksheet(categoryWorksheet))
                        {
                            // The format string has no placeholders, so the title is the literal
                            // text and categoryItem.Name is not used in it.
                            TaskDialog taskDialog = new TaskDialog(string.Format("CAUTION - OVERWRITE EXISTING CATEGORY WORKSHEET?", categoryItem.Name))
                            {
                                TitleAutoPrefix = true,
                                MainInstruction = $"Are you sure you want to OVERWRITE the entire existing worksheet for current category {categoryItem.Name}?",
                                MainContent = "The existing worksheet contains data that has been changed versus the original workbook .",
                                CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No,
                                DefaultButton = TaskDialogResult.Yes
                            };
                            if (taskDialog.Show() == TaskDialogResult.No)
                            {
                                continueExport = false;
                            }
                        }
                    }

                    return continueExport;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the first row cell value.
        /// </summary>
        /// <param name="worksheet">Worksheet to retrieve the first row cell value from.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IRange GetFirstRowCell(IWorksheet worksheet, int columnIndex)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            if (columnIndex < 0)
            {
                throw new IndexOutOfRangeException($"{nameof(columnIndex)} cannot be negatve.");
            }

            IRange result = null;
            worksheet.WorkbookSet.GetLock();
            try
            {
                // Range is zero-based, so index 3 is the fourth row of the sheet. The range is
                // returned after the lock is released, so any later read of it needs its own lock.
                result = worksheet.Range[3, columnIndex];
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }

            return result;
        }
        #endregion

        #region Import-Specific Spreadsheet Functions

        /// <summary>
        /// Returns the formula string.
        /// </summary>
        /// <param name="range">Range to extract the formula string from.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetFormulaText(IRange range)
        {
            if (range == null)
            {
                throw new ArgumentNullException(nameof(range));
            }

            string result = string.Empty;
            range.WorkbookSet.GetLock();
            try
            {
                // Formula returns the formula text for formula cells and the entered value for
                // constants.
                result = range.Formula;
            }
            finally
            {
                range.WorkbookSet.ReleaseLock();
            }

            return result;
        }

        /// <summary>
        /// Returns true if the worksheet has the "IS-KEYNAME" keyword, false otherwise.
        /// </summary>
        /// <param name="worksheet">Worksheet to check for the keyword.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsKeyScheduleWorksheet(IWorksheet worksheet)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            bool result = false;
            worksheet.WorkbookSet.GetLock();
            try
            {
                // The key-schedule marker is searched in cell B2, the same cell that holds the
                // edited marker.
                result = worksheet.Cells[1, 1].Text.Contains("IS-KEYNAME");
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }

            return result;
        }

        /// <summary>
        /// Protects the specified worksheet.
        /// </summary>
        /// <param name="worksheet">Worksheet to protect.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Protect(IWorksheet worksheet, bool isProtected)
        {
            // This returns before the null check, so a null worksheet passes silently when
            // isProtected is false.
            if (!isProtected)
            {
                return;
            }

            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            worksheet.WorkbookSet.GetLock();
            try
            {
                // The same password from Common must be used here and in Unprotect, or the sheet
                // can no longer be unprotected by these helpers.
                worksheet.Protect(Common.GetProtectionPassword());
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Unprotects the specified worksheet.
        /// </summary>
        /// <param name="worksheet">Worksheet to unprotect.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Unprotect(IWorksheet worksheet, out bool isProtected)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            worksheet.WorkbookSet.GetLock();
            try
            {
                // The entry state is captured before unprotecting. Callers pass it back to Protect
                // so the sheet ends in the same state it started in.
                isProtected = worksheet.ProtectContents;
                if (worksheet.ProtectContents)
                {
                    worksheet.Unprotect(Common.GetProtectionPassword());
                }
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Renames the worksheet if its name differs from its category item name.
        /// </summary>
        /// <param name="worksheetName">The new name of the worksheet.</param>
        /// <param name="worksheet">The worksheet to rename. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RenameWorksheet(string worksheetName, IWorksheet worksheet)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }

            worksheet.WorkbookSet.GetLock();
            try
            {
                IWorkbook workbook = worksheet.Workbook;
                // Worksheet names are cut to their first 29 characters when longer than 30, and
                // cut further when a " - n" suffix is needed. worksheetName must not be null here,
                // because its Length is read before any check.
                if (worksheetName.Length > 30)
                {
                    worksheetName = worksheetName.Remove(29);
                }

                // The counter adds " - 1", " - 2" and so on until the name is unused. For example,
                // if "Walls" and "Walls - 1" both exist, the result is "Walls - 2".
                int counter = 1;
                while (ContainsWorksheetName(worksheetName, workbook) && !worksheet.Name.Equals(worksheetName, StringComparison.InvariantCulture))
                {
                    // From the second pass on, the suffix added by the previous pass is stripped
                    // at its last " - " before the next number is appended. This keeps the name
                    // from growing into "Walls - 1 - 2".
                    if (counter > 1)
                    {
                        worksheetName = worksheetName.Remove(worksheetName.LastIndexOf(" - ", StringComparison.Ordinal));
                    }
                    string suffix = string.Format(" - {0}", counter);
                    if (worksheetName.Length + suffix.Length > 31)
                    {
                        worksheetName = worksheetName.Remove(31 - suffix.Length);
                    }
                    worksheetName = worksheetName + suffix;
                    counter++;
                }
                worksheet.Name = worksheetName;
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Returns true if the supplied workbook contains the target worksheet.
        /// </summary>
        /// <param name="targetWorksheetName">Target worksheet name.</param>
        /// <param name="workbook">The workbook to search for the worksheet.</param>
        /// <returns>True if it contains the target worksheet name, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsWorksheetName(string targetWorksheetName, IWorkbook workbook)
        {
            // Empty and whitespace-only names are rejected as well as null, all with
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(targetWorksheetName))
            {
                throw new ArgumentNullException(nameof(targetWorksheetName));
            }

            if (workbook == null)
            {
                throw new ArgumentNullException(nameof(workbook));
            }

            foreach (IWorksheet worksheet in workbook.Worksheets)
            {
                // The match is case-sensitive, so "walls" and "Walls" are treated as different
                // names here.
                if (worksheet.Name.Equals(targetWorksheetName, StringComparison.InvariantCulture))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
