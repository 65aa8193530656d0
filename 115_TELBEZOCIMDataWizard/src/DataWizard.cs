/*
 * Collects the objects selected by each object-type filter in the wizard settings and exports them
 * as an AutoCAD table in the current space, as the first worksheet of a SpreadsheetGear workbook
 * saved in OpenXML format, or both. Export first checks with DoObjectsExist that there is at least
 * one column and one row. It then runs InsertTable and/or WriteToSpreadsheet, and opens the saved
 * file only when saving succeeded. InsertTable and UpdateTable size and fill the table inside a
 * locked document and a transaction. After that commits, FormatInsertedTable reopens the table by
 * its id to fit the column widths and row heights. On the sheet side, WriteDataToSheet writes the
 * title, header, summary and object rows, with PopulateDataRow handling each object row, and
 * reports progress as a percentage of the computed row count.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using TELBEZO.AutoCAD.Postings;
using TELBEZO.AutoCAD.Postings.Enums;
using TELBEZO.AutoCAD.Source;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.AutoCAD.Storage.Classification;
using TELBEZO.AutoCAD.Storage.Enums;
using TELBEZO.AutoCAD.Storage.Models;
using TELBEZO.CIM.DataWizard.Enums;
using TELBEZO.CIM.Shared;
using TELBEZO.Wpf.Shared;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// The <see cref="DataWizard"/> class helps users gather information on objects
    /// in the drawing and exports it to an Excel spreadsheet based on user-defined settings.
    /// </summary>
    internal partial class DataWizard : ProgressReporter
    {
        #region Constants

        internal const string None = "<None>";
        #endregion

        #region Variables and Properties

        /// <summary>
        /// Static, so every caller in the process shares the same bag.
        /// </summary>
        internal static StorageBag myStorageBag;
        #endregion

        #region Shared Methods

        /// <summary>
        /// Determines whether there is anything to export with the given settings.
        /// </summary>
        /// <param name="wizardSettings">The object containing all user settings.</param>
        /// <returns>True if at least one column and one displayed object or group exist.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DoObjectsExist(DataWizardSettings wizardSettings)
        {
            // The count includes the objects column, so it is taken off when that column is not
            // exported. For example, 1 displayed column with IncludeObjectsColumn false gives 0,
            // so the method returns false.
            int columnCount = wizardSettings.SortedDisplayedColumns.Count;
            if (!wizardSettings.IncludeObjectsColumn)
            {
                columnCount--;
            }

            if (columnCount <= 0)
            {
                return false;
            }

            // Filters hidden with None are ignored. A summary filter counts only if it has an info
            // group, even when it also has the Objects flag. Any other filter counts if it has a
            // displayed object, and the first filter that qualifies ends the search.
            foreach (var filter in wizardSettings
                                     .ObjectTypeFilters
                                     .Where((ft) => ft.DisplayStatus != ObjectDisplayStatus.None))
            {
                if (filter.DisplayStatus.HasFlag(ObjectDisplayStatus.Summary))
                {
                    if (filter.DisplayedObjectInfoGroups.Count > 0)
                    {
                        return true;
                    }
                }
                else if (filter.DisplayedObjects.Any())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Exports the displayed objects and their properties to an inserted table and/or to an
        /// Excel spreadsheet.
        /// </summary>
        /// <param name="wizardSettings">The object containing all user settings.</param>
        /// <param name="insertionPoint">The insertion point of the table.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Export(DataWizardSettings wizardSettings, Point3d insertionPoint)
        {
            // A single args instance is reused for both export steps.
            ProgressEventArgs progressArgs = new ProgressEventArgs(true, false);

            bool hasObjectsToExport = DoObjectsExist(wizardSettings);
            if (hasObjectsToExport)
            {
                if (wizardSettings.ExportTable)
                {
                    RaiseProgressEvent(
                        progressArgs,
                        Properties.Resources.DataWizard_TaskProgressConfiguration_InsertingTable,
                        Properties.Resources.DataWizard_TaskProgressConfiguration_InsertingTableDescription,
                        -1);
                    // The table and the spreadsheet are independent choices; when both are set,
                    // the table is inserted first.
                    InsertTable(wizardSettings, insertionPoint);
                }

                if (wizardSettings.ExportSpreadsheet)
                {
                    RaiseProgressEvent(
                        progressArgs,
                        Properties.Resources.DataWizard_TaskProgressConfiguration_CreateSpreadsheet,
                        Properties.Resources.DataWizard_TaskProgressConfiguration_InsertingTableDescription,
                        -1);
                    // The file is only opened after a successful save. The path is handed to
                    // Process.Start, so the program registered for that file type opens it.
                    if (WriteToSpreadsheet(wizardSettings))
                    {
                        Process.Start(wizardSettings.SpreadsheetFilePath);
                    }
                }
            }
            else
            {
                // With no columns or rows to export, nothing is inserted or written; the user only
                // sees this message.
                Common.DisplayMessage(
                    Properties.Resources.ActiveObjectType_ObjectSelectionDialog_NoObjects,
                    true);
            }
        }
        /// <summary>
        /// Inserts the table.
        /// </summary>
        /// <param name="wizardSettings">The data wizard settings.</param>
        /// <param name="insertionPoint">The insertion point.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InsertTable(DataWizardSettings wizardSettings, Point3d insertionPoint)
        {
            // The lock covers both the creating transaction and the later formatting, so both
            // changes run under one lock.
            using (GetActiveDocument().LockDocument())
            {
                ObjectId tableObjId;
                using (Transaction trans =
	                GetActiveDocument()
	                   .TransactionManager
	                   .StartTransaction())
                {
                    // The active space, model or paper, is opened for write and passed to
                    // SetTableFormatting together with the new table.
                    using (var btr = (BlockTableRecord)trans
	                    .GetObject(GetActiveDocument()
		                               .Database
		                               .CurrentSpaceId,
		                               OpenMode
			                               .ForWrite))
                    {
                        using (var tempTable = new Table())
                        {
                            // The final false asks for the table's size; the spreadsheet path
                            // calls this with true.
                            CalculateTableSize(wizardSettings, out int rows, out int cols, false);
                            tempTable.TableStyle = GetTableStyles()[wizardSettings.TableStyle];
                            // Inserting at index 0 pushes the table's existing column and row to
                            // the end, where the next two calls delete them. For example, cols = 4
                            // makes new columns 0 to 3, and the old column now at index 4 is
                            // removed.
                            tempTable.InsertColumns(0, 5, cols);
                            tempTable.InsertRows(0, 1, rows);
                            tempTable.DeleteColumns(cols, 1);
                            tempTable.DeleteRows(rows, 1);

                            SetTableFormatting(trans, btr, tempTable);

                            // The final true sets this call apart from UpdateTable, which passes
                            // false and reuses the existing table's position.
                            InitializeTable(trans, wizardSettings, insertionPoint, tempTable, true);

                            // The table is put on the drawing's current layer, read here by name.
                            using (LayerTableRecord ltr = trans.GetObject(
                                GetActiveDocument().Database.Clayer,
                                OpenMode.ForRead) as LayerTableRecord)
                            {
                                tempTable.Layer = ltr.Name;
                            }
                            // The id is kept because the Table wrapper is disposed at the end of
                            // this block, and formatting reopens the table in a later transaction.
                            tableObjId = tempTable.Id;
                        }
                    }
                    trans.Commit();
                }

                // This runs after the commit, so the formatting transaction opens the committed
                // table by its id.
                FormatInsertedTable(wizardSettings, tableObjId);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FormatInsertedTable(DataWizardSettings settings, ObjectId newTableObjId)
        {
            // Widths and heights are set first; the screen update and regen then redraw the table
            // with its new size.
            AutoFitTableColumns(newTableObjId, settings);
            GetActiveDocument().Editor.UpdateScreen();
            GetActiveDocument().Editor.Regen();
        }
        /// <summary>
        /// Sets each cell's horizontal margin and alignment to a different value and then back, so
        /// the final values equal the starting ones but every property is still assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetTextAlignment(ObjectId tableObjId)
        {
            using (Transaction trans = GetActiveDocument().TransactionManager.StartTransaction())
            {
                using (var table = trans.GetObject(
                    tableObjId,
                    OpenMode.ForWrite) as Table)
                {
                    foreach (var cell in table.Cells.Cast<CellReference>().Select(cr => table.GetCellAt(cr.Row, cr.Column)))
                    {
                        var horizontalMargin = cell.Borders.Horizontal.Margin;
                        cell.Borders.Horizontal.Margin = double.MaxValue;
                        cell.Borders.Horizontal.Margin = horizontalMargin;
                        var alignment = cell.Alignment;
                        // The temporary alignment is TopCenter only when the current one is
                        // BottomCenter, so it always differs from the value restored next.
                        cell.Alignment = alignment == CellAlignment.BottomCenter
                            ? CellAlignment.TopCenter
                            : CellAlignment.BottomCenter;
                        cell.Alignment = alignment;
                    }
                }

                trans.Commit();
            }
        }
        /// <summary>
        /// Each column starts at the settings' minimum width and grows to fit its widest non-blank
        /// cell text, measured with a throwaway DBText.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AutoFitTableColumns(ObjectId tableObjId, DataWizardSettings wizardSettings)
        {
            using (Transaction trans = GetActiveDocument().TransactionManager.StartTransaction())
            {
                using (var table = trans.GetObject(
                    tableObjId,
                    OpenMode.ForWrite) as Table)
                {
                    foreach (var col in table.Columns)
                    {
                        // The column is never made narrower than this minimum, even when all its
                        // cells are empty.
                        var newWidth = wizardSettings.GetMinimumColumnWidth();
                        foreach (var cell in col.Cast<CellReference>()
                                                        .Select(cr => table.GetCellAt(cr.Row, cr.Column))
                                                        .Where(c => !string.IsNullOrEmpty(c.TextString)))
                        {
                            var text = cell.TextString;
                            // The Where clause already drops null and empty text; this also skips
                            // text that is only whitespace.
                            if (string.IsNullOrWhiteSpace(text))
                            {
                                continue;
                            }

                            // The DBText is never added to the drawing; it exists only to measure
                            // the trimmed text.
                            using (var db = new DBText())
                            {
                                db.TextString = text.Trim();
                                db.Normal = Vector3d.ZAxis;
                                db.Position = Point3d.Origin;
                                db.Justify = AttachmentPoint.MiddleLeft;
                                // The style falls back from the cell, to the column, to the
                                // table's TableStyle id, whichever is first non-null.
                                db.TextStyleId = cell.TextStyleId ?? col.TextStyleId ?? table.TableStyle;
                                // The cell's text height is used when it has one; otherwise the
                                // DBText keeps its default height.
                                db.Height = cell.TextHeight ?? db.Height;

                                // If one of the text strings can't be turned into a bounding box, just skip it
                                if (db.Bounds != null)
                                {
                                    // The text sits at the origin, so the X of its bounds' max
                                    // point is taken as the text width. The left and right margins
                                    // are added, or nothing if the margin is null. For example, 10
                                    // + 2 × 0.5 = 11, and after the buffer 11.11, which replaces a
                                    // minimum of 8.
                                    var xExtent = db.Bounds.Value.MaxPoint.X + ((2 * cell.Borders.Horizontal.Margin) ?? 0);
                                    xExtent *= 1.01; // Add a small buffer
                                    if (xExtent > newWidth)
                                    {
                                        newWidth = xExtent;
                                    }
                                }
                            }
                        }
                        col.Width = newWidth;
                    }

                    // Every row gets the same height from the settings, whatever its content.
                    foreach (var row in table.Rows)
                    {
                        row.Height = wizardSettings.GetRowHeight();
                    }
                }

                trans.Commit();
            }
        }

        /// <summary>
        /// Writes the objects and their properties to the given spreadsheet.
        /// </summary>
        /// <param name="wizardSettings">The object containing all user settings.</param>
        /// <returns>True if the spreadsheet was saved.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool WriteToSpreadsheet(DataWizardSettings wizardSettings)
        {
            bool writtenToSpreadsheet = false;

            // The workbook set is closed in the finally block whether writing succeeds or fails.
            var workbookSet = Factory.GetWorkbookSet();

            try
            {
                IWorkbook workbook;

                // If the file exists, open it so we can remove existing contents.
                // If the file doesn't exist, create a new one.
                if (File.Exists(wizardSettings.SpreadsheetFilePath))
                {
                    // An existing file is opened and reused. Only its first worksheet is rewritten
                    // here; any other sheets are saved back unchanged.
                    workbook = workbookSet.Workbooks.Open(wizardSettings.SpreadsheetFilePath);
                }
                else
                {
                    workbook = workbookSet.Workbooks.Add();
                }

                IWorksheet worksheet = workbook.Worksheets[0];
                WriteDataToSheet(wizardSettings, worksheet);

                try
                {
                    // Saves as an OpenXML workbook, overwriting the path that was opened or
                    // creating the file.
                    workbook.SaveAs(wizardSettings.SpreadsheetFilePath, FileFormat.OpenXMLWorkbook);
                    writtenToSpreadsheet = true;
                }
                catch (Exception e)
                {
                    // A save failure is shown to the user and leaves the result false, so Export
                    // does not try to open the file.
                    MessageBox.Show(
                        e.Message,
                        Properties.Resources.DataWizard_WriteToSpreadsheet_SpreadsheetNotSaved,
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                }
            }
            catch (Exception e)
            {
                // Failures while opening the file or writing the sheet go to the add-in's
                // exception handler, and the method returns false.
                Commands.GetAddIn().ExceptionHandler.Show(e, Properties.Resources.DataWizard_WriteToSpreadsheet_Error, null);
            }
            finally
            {
                workbookSet.Workbooks.Close();
            }

            return writtenToSpreadsheet;
        }

        /// <summary>
        /// Refreshes an existing table with the current settings.
        /// </summary>
        /// <param name="wizardSettings">The object containing all user settings.</param>
        /// <param name="tableObjId">The id of the table to update.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateTable(DataWizardSettings wizardSettings, ObjectId tableObjId)
        {
            // The size is worked out before the lock and used only to check that the table would
            // not be empty.
            CalculateTableSize(wizardSettings, out int rows, out int cols, false);
            using (GetActiveDocument().LockDocument())
            {
                bool tableUpdated = false;
                using (Transaction trans = GetActiveDocument().TransactionManager.StartTransaction())
                {
                    // A source that is set but no longer valid in this database stops the update
                    // before the emptiness check.
                    if (wizardSettings.SourceSettings.HasSource() &&
                        !wizardSettings.SourceSettings.IsSourceValid(trans, GetActiveDocument().Database))
                    {
                        Common.DisplayMessage(
                            Properties.Resources.DataWizard_UpdateTable_InvalidSource,
                            true);
                    }
                    else if (rows * cols == 0)
                    {
                        Common.DisplayMessage(
                            Properties.Resources.ActiveObjectType_ObjectSelectionDialog_NoObjects,
                            true);
                    }
                    else
                    {
                        using (var table = trans.GetObject(
                            tableObjId,
                            OpenMode.ForWrite) as Table)
                        {
                            table.TableStyle = GetTableStyles()[wizardSettings.TableStyle];
                            // The table is rebuilt in place at its current position, with false
                            // where InsertTable passes true.
                            InitializeTable(trans, wizardSettings, table.Position, table, false);
                            tableUpdated = true;
                        }
                    }
                    // The commit runs in every branch; in the message branches nothing was
                    // changed.
                    trans.Commit();
                }

                if (tableUpdated)
                {
                    // Formatting only runs when the table was actually rebuilt.
                    FormatInsertedTable(wizardSettings, tableObjId);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteDataToSheet(DataWizardSettings settings, IWorksheet worksheet)
        {
            ProgressEventArgs progressArgs = new ProgressEventArgs(true, false);

            // The true flag asks for the spreadsheet's size rather than the table's.
            CalculateTableSize(settings, out int totalRows, out int totalCols, true);

            var actualColCount = totalCols;

            List<string> displayedColumns =
	            new List<string>(
		            settings
		               .SortedDisplayedColumns);

            // The objects column is taken out of both the list and the column count, so later
            // writes cover one fewer column.
            if (displayedColumns.Contains(Common.ObjectColumn_ColumnId))
            {
                displayedColumns.Remove(Common.ObjectColumn_ColumnId);
                actualColCount--;
            }
            if (!settings
	                .IncludeObjectsColumn)
            {
                displayedColumns.Remove(Common
	                                        .PropertyData_DisplayColumn);
            }

            // If the worksheet has existing data, clear all formatting and contents
            if (worksheet.UsedRange.CellCount > 1)
            {
                // Make sure all cells are unmerged
                worksheet.UsedRange.UnMerge();
            }
            // Both the computed block and then the whole sheet are cleared of contents, and
            // formats are cleared too, so no old values or styling remain.
            worksheet.Cells[0, 0, totalRows - 1, actualColCount - 1].ClearContents();
            worksheet.Cells.ClearFormats();
            worksheet.Cells.ClearContents();

            int currentRow = 0;
            bool titleRowFirstObjectType = true;
            bool filterIsSummary;
            foreach (var filter in settings
                                              .ObjectTypeFilters
                                              .Where((ft) => ft.DisplayStatus != ObjectDisplayStatus.None))
            {
                // A filter is written only if it has at least one info group. This applies in
                // object mode as well as summary mode.
                var infoGroups = filter.DisplayedObjectInfoGroups.ToList();
                if (infoGroups.Count > 0)
                {
                    // If we should include column titles, write the title for this Object Type
                    if (settings
	                        .IncludeTitleRow)
                    {
                        // Without minimizing, the title is merged across all exported columns.
                        // When minimizing, columns may be deleted later, so the title stays in the
                        // first cell.
                        if (!settings
	                             .MinimizeColumns)
                        {
                            // Make sure the object name gets a row to itself
                            worksheet.Cells[currentRow, 0, currentRow, actualColCount - 1]
	                                 .Merge();
                        }

                        worksheet.Cells[currentRow, 0].Value = StringExtensions.ApplyCasing(filter.Name, settings.Capitalization);
                        worksheet.Cells[currentRow, 0].Font.Bold = true;
                        worksheet.Cells[currentRow, 0].HorizontalAlignment = HAlign.Center;
                        worksheet.Cells[currentRow, 0].Font.Size += 2;
                        currentRow++;
                    }

                    // The row under the title is the top of the range removed when columns are
                    // minimized, so the title row itself is never shifted.
                    int rowContainingTitles = currentRow;

                    // If we want to include a header row and columns are minimized,
                    // or this is the first object type,
                    // create a header row for each property or custom column
                    if (settings
	                        .IncludeHeaderRow &&
                        (settings
	                          .MinimizeColumns | titleRowFirstObjectType))
                    {
                        for (int i = 0; i < actualColCount; i++)
                        {
                            worksheet.Cells[currentRow, i].Value = StringExtensions.ApplyCasing(displayedColumns[i], settings.Capitalization);
                            worksheet.Cells[currentRow, i].Font.Bold = true;
                        }
                        currentRow++;
                    }

                    // Initialize a list of booleans; when minimizing columns,
                    // this will help us know which columns to remove
                    var emptyColumns = Enumerable.Repeat(false, actualColCount).ToList();

                    // Summary filters write one row per info group, and objects under a group only
                    // when the Objects flag is set too. Other filters write one row per displayed
                    // object.
                    filterIsSummary = filter
                                            .DisplayStatus
                                            .HasFlag(ObjectDisplayStatus.Summary);
                    if (filterIsSummary)
                    {
                        foreach (var infoGroup in infoGroups)
                        {
                            for (int col = 0; col < actualColCount; col++)
                            {
                                var displayedColumn = displayedColumns[col];

                                string value;

							    if (string.Equals(displayedColumn, Common.PropertyData_DisplayColumn))
							    {
								    value = StringExtensions.ApplyCasing(infoGroup.Name, settings.Capitalization);
							    }
							    else if (string.Equals(displayedColumn, Common.ObjectColumn_ColumnId))
							    {
								    // The objects column is always left blank on the sheet.
								    value = null;
							    }
							    else
							    {
								    value = StringExtensions.ApplyCasing(
									    infoGroup.GetPropertyDataValue(displayedColumn, PropertyDataType.Any),
									    settings.Capitalization);
							    }

                                worksheet.Cells[currentRow, col].Value = value;

                                emptyColumns[col] = emptyColumns[col]
                                    || !String.IsNullOrWhiteSpace(value);
                            }
                            currentRow++;
                            // The percentage uses integer division; for example, row 5 of 20
                            // reports 25.
                            RaiseProgressEvent(
                                progressArgs,
                                Properties.Resources.DataWizard_WriteDataToSheet_ExportingObjectData,
                                Properties.Resources.DataWizard_WriteDataToSheet_ExportingData,
                                (currentRow * 100) / totalRows);


                            if (filter.DisplayStatus.HasFlag(ObjectDisplayStatus.Objects))
                            {
                                foreach (DBObjectInfo objInfo in infoGroup.DisplayedObjects)
                                {
                                    // The summary flag makes the description column show the
                                    // group's custom description instead of the object's own
                                    // value.
                                    PopulateDataRow(settings, worksheet, actualColCount, displayedColumns, currentRow, emptyColumns, objInfo, summary: true);
                                    currentRow++;
                                    RaiseProgressEvent(
                                        progressArgs,
                                        Properties.Resources.DataWizard_WriteDataToSheet_ExportingObjectData,
                                        Properties.Resources.DataWizard_WriteDataToSheet_ExportingData,
                                        (currentRow * 100) / totalRows);
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (DBObjectInfo objInfo in filter.DisplayedObjects)
                        {
                            // In this non-summary branch the description column shows the
                            // object's own value.
                            PopulateDataRow(settings, worksheet, actualColCount, displayedColumns, currentRow, emptyColumns, objInfo);
                            currentRow++;
                            RaiseProgressEvent(
                                progressArgs,
                                Properties.Resources.DataWizard_WriteDataToSheet_ExportingObjectData,
                                Properties.Resources.DataWizard_WriteDataToSheet_ExportingData,
                                (currentRow * 100) / totalRows);
                        }
                    }
                    // Go back and delete any columns not being used. We have to wait to see which ones get used
                    // to make these deletions.
                    if (settings.MinimizeColumns)
                    {
                        // Columns are deleted from right to left, so deleting column j does not
                        // shift columns that are still to be checked. Only this filter's rows are
                        // shifted.
                        for (int j = actualColCount - 1; j > -1; j--)
                        {
                            if (!emptyColumns[j])
                            {
                                worksheet.Cells[rowContainingTitles, j, currentRow, j].Delete(DeleteShiftDirection.Left);
                            }
                        }
                    }

                    // Any later filter written without minimizing gets no header row of its own.
                    titleRowFirstObjectType = false;
                }
                RaiseProgressEvent(
                    progressArgs,
                    Properties.Resources.DataWizard_WriteDataToSheet_ExportingObjectData,
                    Properties.Resources.DataWizard_WriteDataToSheet_ExportingData,
                    (currentRow * 100) / totalRows);
            }

            // Only the exported columns are auto-fitted; this runs once after all filters are
            // written.
            for (int i = 0; i < actualColCount; i++)
            {
                worksheet.Cells[0, i].EntireColumn.AutoFit();
            }
        }

        /// <summary>
        /// Writes one object's values into a sheet row across the exported columns and marks each
        /// column that receives a non-blank value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PopulateDataRow(DataWizardSettings settings, IWorksheet worksheet, int actualColCount, List<string> displayedColumns, int currentRow, List<bool> emptyColumns, DBObjectInfo objInfo, bool summary = false)
        {
            for (int i = 0; i < actualColCount; i++)
            {
                var displayedColumn = displayedColumns[i];

                string value;

				if (string.Equals(displayedColumn, Common.PropertyData_DisplayColumn))
				{
					value = StringExtensions.ApplyCasing(objInfo.Name, settings.Capitalization);
				}
				else if (string.Equals(displayedColumn, Common.ObjectColumn_ColumnId))
				{
					value = null;
				}
				else if (string.Equals(displayedColumn, Common.PropertyData_DescriptionField) && summary)
				{
					// This is the only value written without casing applied.
					value = objInfo.InfoGroup.AdditionalData.CustomDescription;
				}
				else
				{
					value = StringExtensions.ApplyCasing(
						objInfo.GetPropertyDataValue(displayedColumn, PropertyDataType.Any),
						settings.Capitalization);
				}

				worksheet.Cells[currentRow, i].Value = value;

				// The OR keeps a column marked once any earlier row filled it, so a later blank
				// row cannot unmark it.
				emptyColumns[i] = emptyColumns[i]
					|| !string.IsNullOrWhiteSpace(value);
			}
        }
        #endregion
    }
}
