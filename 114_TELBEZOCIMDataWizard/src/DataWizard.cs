/*
 * Exports the wizard's selected object data as an AutoCAD table placed in the current space, as
 * the first worksheet of a saved workbook, or as both. ExportData first confirms that the layout
 * has a nonzero row and column count, then hands off to the table path, the spreadsheet path or
 * both. CreateAcadTable builds and fills a table in one transaction. DrawAcadTable then sizes its
 * columns and rows in a second transaction and regenerates the view. RedrawAcadTable reuses the
 * same fill and sizing steps on an existing table, while WriteToSpreadsheet drives
 * PopulateSpreadsheet and PopulateSpreadsheetRow to write rows filter by filter.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.DataWizard.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;

namespace TELBEZO.CIM.DataWizard
{
    partial class DataWizard : AddinHelper
    {
        internal const string None = "<None>";

        internal static void ExportData(DataWizardSettings dataWizardSettings, Point3d point)
        {
            ProgressEventArgs progressEventArgs = new ProgressEventArgs(true, false);
            // Uses the table-layout counts (false) only as a guard: if either count is zero, the
            // product is zero and nothing is exported. For example, 5 rows and 0 columns give 0,
            // so the NothingToExport message is shown instead.
            RowsAndColumns(dataWizardSettings, out int totalRows, out int totalColumns, false);
            if ((totalRows * totalColumns) > 0)
            {
                if (dataWizardSettings.ExportTable)
                {
                    OnProgressEvent(progressEventArgs, Strings.PreparingTable, Strings.ExportData, -1);
                    CreateAcadTable(dataWizardSettings, point);
                }
                if (dataWizardSettings.ExportSpreadsheet)
                {
                    OnProgressEvent(progressEventArgs, Strings.PreparingSpreadsheet, Strings.ExportData, -1);
                    // The workbook is launched through Process.Start only when WriteToSpreadsheet
                    // reports a successful save. A failed save returns false, so nothing is
                    // opened.
                    if (WriteToSpreadsheet(dataWizardSettings))
                        System.Diagnostics.Process.Start(dataWizardSettings.SpreadsheetFilePath);
                }
            }
            else
            {
                Common.ShowMessage(Strings.NothingToExport, true);
            }
        }

        internal static void CreateAcadTable(DataWizardSettings dataWizardSettings, Point3d point)
        {
            Document curDoc = CurrentDocument;
            // The document is locked for the whole build, including the later sizing pass, so its
            // database can be written even when this is not running inside a command.
            using (curDoc.LockDocument())
            {
                ObjectId tableId;
                using (Transaction tr = curDoc.TransactionManager.StartTransaction())
                {
                    // Opens whichever space is current for write, so the new table lands where the
                    // user is working.
                    using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(curDoc.Database.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord)
                    {
                        using (Table table = new Table())
                        {
                            RowsAndColumns(dataWizardSettings, out int totalRows, out int totalColumns, false);
                            table.TableStyle = GetTableStyles()[dataWizardSettings.TableStyle];
                            // A new table starts with one row and one column. Inserting at index 0
                            // pushes that original column to index totalColumns, where it is
                            // deleted below. For example, totalColumns 3 gives columns 0 to 3, and
                            // deleting index 3 leaves exactly 3.
                            table.InsertColumns(0, 5, totalColumns);
                            table.InsertRows(0, 1, totalRows);
                            //Remove 1 extra columns/row.
                            table.DeleteColumns(totalColumns, 1);
                            table.DeleteRows(totalRows, 1);

                            //Populate table content.
                            AddNewEntityToContainer(tr, btr, table);
                            // Fills the cells at the picked point. The redraw path passes the
                            // table's own position and false instead.
                            UpdateTable(tr, dataWizardSettings, point, table, true);

                            // The table goes on the drawing's current layer rather than the
                            // default layer.
                            using (LayerTableRecord current = tr.GetObject(curDoc.Database.Clayer, OpenMode.ForRead) as LayerTableRecord)
                                table.Layer = current.Name;

                            tableId = table.Id;
                        }
                    }
                    tr.Commit();
                }
                // Sizing runs after the commit, in its own transaction, so it reopens the
                // committed table by id because the Table object here has already been disposed.
                DrawAcadTable(dataWizardSettings, tableId);
            }
        }

        private static void DrawAcadTable(DataWizardSettings dataWizardSettings, ObjectId tableId)
        {
            // Column widths and row heights are set first; the screen update and regen then make
            // the new sizes visible.
            BackgroundDraw(tableId, dataWizardSettings);

            Document doc = CurrentDocument;
            doc.Editor.UpdateScreen();
            doc.Editor.Regen();
        }

        /// <summary>
        /// Sets each cell's margin and alignment to a different value and back to the stored one,
        /// so the table recomputes its layout with no net change to its settings.
        /// </summary>
        private static void FitAndAlignColumnContents(ObjectId tableId)
        {
            using (Transaction tr = CurrentDocument.TransactionManager.StartTransaction())
            using (Table table = tr.GetObject(tableId, OpenMode.ForWrite) as Table)
            {
                foreach (Cell cell in table.Cells.Select(cr => table.Cells[cr.Row, cr.Column]))
                {
                    //toggling table cell margin so the table will be resized to regenerate the table recommended.
                    double? margin = cell.Borders.Horizontal.Margin;
                    cell.Borders.Horizontal.Margin = Double.MaxValue;
                    cell.Borders.Horizontal.Margin = margin;

                    //force update table contents.
                    CellAlignment? align = cell.Alignment;
                    // Always picks an alignment that differs from the current one: BottomCenter
                    // switches to TopCenter and anything else switches to BottomCenter. The next
                    // line restores the original, so the value genuinely changes and then reverts.
                    cell.Alignment = (align == CellAlignment.BottomCenter) ? CellAlignment.TopCenter : CellAlignment.BottomCenter;
                    cell.Alignment = align;
                }
                tr.Commit();
            }
        }

        /// <summary>
        /// Returns true only when SaveAs completes. Failures during opening or population are
        /// reported through Common.ShowException, while a failed save gets its own message box.
        /// </summary>
        internal static bool WriteToSpreadsheet(DataWizardSettings dataWizardSettings)
        {
            bool success = false;
            // The workbook set is closed in the finally block, so whatever workbook was opened or
            // created is released on every path.
            SpreadsheetGear.IWorkbookSet workbookSet = SpreadsheetGear.Factory.GetWorkbookSet();
            try
            {
                SpreadsheetGear.IWorkbook workbook;
                // An existing file is reopened, so only its first worksheet is rewritten and any
                // other sheets are kept. Otherwise a new workbook is created.
                if (File.Exists(dataWizardSettings.SpreadsheetFilePath))
                    workbook = workbookSet.Workbooks.Open(dataWizardSettings.SpreadsheetFilePath);
                else
                    workbook = workbookSet.Workbooks.Add();

                SpreadsheetGear.IWorksheet workSheet = workbook.Worksheets[0];
                PopulateSpreadsheet(dataWizardSettings, workSheet);

                try
                {
                    // Always saves in the Open XML workbook format under the configured path,
                    // whatever extension that path has.
                    workbook.SaveAs(dataWizardSettings.SpreadsheetFilePath, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
                    success = true;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, Strings.ExportToSpreadsheetFailureMessage, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, Strings.ExportToSpreadsheetErrorMessage, null);
            }
            finally
            {
                workbookSet.Workbooks.Close();
            }
            return success;
        }

        internal static void RedrawAcadTable(DataWizardSettings dataWizardSettings, ObjectId tableId)
        {
            // Counts are computed before locking and opening the table; a zero product stops the
            // redraw inside the transaction.
            RowsAndColumns(dataWizardSettings, out int totalRows, out int totalColumns, false);
            using (CurrentDocument.LockDocument())
            {
                bool success = false;
                using (Transaction tr = CurrentDocument.TransactionManager.StartTransaction())
                {
                    // When the source needs a page number and its table and source info cannot be
                    // refreshed, the user sees NoSourceChange and the table is left unchanged.
                    if (dataWizardSettings.SourceSettings.RequiresPageNumber() && !dataWizardSettings.SourceSettings.GetTableAndSourceInfo(tr, CurrentDocument.Database))
                        Common.ShowMessage(Strings.NoSourceChange, true);
                    else if ((totalRows * totalColumns) == 0)
                        Common.ShowMessage(Strings.NothingToExport, true);
                    else
                    {
                        using (Table acadTable = tr.GetObject(tableId, OpenMode.ForWrite) as Table)
                        {
                            acadTable.TableStyle = GetTableStyles()[dataWizardSettings.TableStyle];
                            // Keeps the table's current position, so a redraw refills the table in
                            // place instead of moving it.
                            UpdateTable(tr, dataWizardSettings, acadTable.Position, acadTable, false);
                            success = true;
                        }
                    }
                    // The transaction is committed on every branch, and success alone decides
                    // whether the sizing and regen pass runs.
                    tr.Commit();
                }
                if (success)
                    DrawAcadTable(dataWizardSettings, tableId);
            }
        }

        /// <summary>
        /// Each column gets the width of its widest text, but never less than ColumnWidth_Double,
        /// and every row gets SymbolHeight_Double.
        /// </summary>
        private static void BackgroundDraw(ObjectId tableId, DataWizardSettings dataWizardSettings)
        {
            using (Transaction tr = CurrentDocument.TransactionManager.StartTransaction())
            using (Table table = tr.GetObject(tableId, OpenMode.ForWrite) as Table)
            {
                foreach (Column column in table.Columns)
                {
                    double maxTextWidth = dataWizardSettings.ColumnWidth_Double;
                    // Only cells with a value are measured; blank text is skipped below, so empty
                    // columns stay at the minimum width.
                    foreach (Cell cell in column.Select(cr => table.Cells[cr.Row, cr.Column]).Where(cl => cl.Value != null))
                    {
                        string text = cell.TextString;
                        if (string.IsNullOrWhiteSpace(text)) continue;
                        // A temporary DBText that is never added to the database is used purely to
                        // measure the rendered width of the cell text.
                        using (DBText scaledText = new DBText())
                        {
                            scaledText.TextString = text.Trim();
                            scaledText.Normal = Vector3d.ZAxis;
                            scaledText.Position = Point3d.Origin;
                            // With the text anchored middle-left at the origin, the right edge of
                            // its bounds, MaxPoint.X, serves as its width.
                            scaledText.Justify = AttachmentPoint.MiddleLeft;
                            scaledText.TextStyleId = cell.TextStyleId ?? column.TextStyleId ?? table.TableStyle;
                            // Uses the cell's text height when it has one, otherwise the DBText
                            // default height.
                            scaledText.Height = cell.TextHeight ?? scaledText.Height;
                            if (scaledText.Bounds != null)
                            {
                                Extents3d extent = (Extents3d)scaledText.Bounds;
                                // Adds the horizontal margin for both sides. For example, an
                                // extent of 20 with a margin of 0.5 gives 21, which becomes 21.21
                                // after the 1.01 factor.
                                double textWidth = extent.MaxPoint.X + (2 * (cell.Borders.Horizontal.Margin ?? 0));
                                //Adding extra white space to text width as an insurance to prevent problems with certain font/size combinations. 
                                textWidth *= 1.01;
                                if (textWidth > maxTextWidth) maxTextWidth = textWidth;
                            }
                        }
                    }
                    column.Width = maxTextWidth;
                }
                foreach (Row row in table.Rows)
                    row.Height = dataWizardSettings.SymbolHeight_Double;
                tr.Commit();
            }
        }

        private static void PopulateSpreadsheet(DataWizardSettings dataWizardSettings, SpreadsheetGear.IWorksheet workSheet)
        {
            ProgressEventArgs progressEventArgs = new ProgressEventArgs(true, false);
            // Uses the spreadsheet variant of the counts (true). The rows total is also the
            // denominator for the progress percentages below.
            RowsAndColumns(dataWizardSettings, out int totalRows, out int totalColumns, true);
            int columnCount = totalColumns;
            // Works on a copy, so removing the spacer and objects entries does not change the
            // settings' column list.
            List<string> columns = new List<string>(dataWizardSettings.SortedDisplayedColumns);
            if (columns.Contains(Strings.SpacerColumn))
            {
                columns.Remove(Strings.SpacerColumn);
                columnCount--;
            }
            if (!dataWizardSettings.IncludeObjectsColumn)
                columns.Remove(Strings.ObjectsColumn);

            // Earlier exports merged title rows, so existing merges are undone before the sheet is
            // cleared and rewritten.
            if (workSheet.UsedRange.CellCount > 1)
                workSheet.UsedRange.UnMerge();
            workSheet.Cells[0, 0, totalRows - 1, columnCount - 1].ClearContents();
            workSheet.Cells.ClearFormats();
            workSheet.Cells.ClearContents();

            int rowIndex = 0;
            bool firstGroup = true;
            // Only filters marked WillShow are written, and a filter with no displayed groups adds
            // no rows at all.
            foreach (ObjectTypeFilter filter in dataWizardSettings.ObjectTypeFilters.Where(f => f.WillShow))
            {
                List<DBObjectInfoGroup> groups = filter.DisplayedObjectInfoGroups.ToList();
                if (groups.Count > 0)
                {
                    if (dataWizardSettings.IncludeTitleRow)
                    {
                        // The title is merged across all columns unless MinimizeColumns is set,
                        // since that mode deletes column cells group by group.
                        if (!dataWizardSettings.MinimizeColumns)
                            workSheet.Cells[rowIndex, 0, rowIndex, columnCount - 1].Merge();
                        workSheet.Cells[rowIndex, 0].Value = filter.Name.ToCapitalizedCase(dataWizardSettings.Capitalization);
                        workSheet.Cells[rowIndex, 0].Font.Bold = true;
                        workSheet.Cells[rowIndex, 0].HorizontalAlignment = SpreadsheetGear.HAlign.Center;
                        // The title font is two points larger than the cell's current font size.
                        workSheet.Cells[rowIndex, 0].Font.Size = workSheet.Cells[rowIndex, 0].Font.Size + 2;
                        rowIndex++;
                    }

                    // startRow is the first row after the title, so deleting empty columns later
                    // shifts header and data cells but leaves the title untouched.
                    int startRow = rowIndex;
                    // Headers repeat for every group when columns are minimized, because each
                    // group may end up with a different column set; otherwise only the first group
                    // gets a header. The single | has the same result as || here.
                    if (dataWizardSettings.IncludeHeaderRow && (dataWizardSettings.MinimizeColumns | firstGroup))
                    {
                        for (int i = 0; i < columnCount; i++)
                        {
                            workSheet.Cells[rowIndex, i].Value = columns[i].ToCapitalizedCase(dataWizardSettings.Capitalization);
                            workSheet.Cells[rowIndex, i].Font.Bold = true;
                        }
                        rowIndex++;
                    }

                    // One flag per column records whether any row in this group wrote non-blank
                    // text. PopulateSpreadsheetRow updates the same list.
                    List<bool> hasValues = Enumerable.Repeat(false, columnCount).ToList();
                    // In summary mode, each group gets one row built from its own displayed
                    // properties, with the group name in the objects column.
                    if (filter.DisplayStatus.HasFlag(ObjectDisplayStatus.Summary))
                    {
                        foreach (DBObjectInfoGroup group in groups)
                        {
                            for (int i = 0; i < columnCount; i++)
                            {
                                string columnName = columns[i];
                                string value = string.Empty;
                                if (string.Equals(columnName, Strings.ObjectsColumn))
                                    value = group.Name.ToCapitalizedCase(dataWizardSettings.Capitalization);
                                else if (string.Equals(columnName, Strings.SpacerColumn))
                                    value = null;
                                else
                                    value = group.GetDisplayedStringProperty(columnName, PropertyDataType.Any).ToCapitalizedCase(dataWizardSettings.Capitalization);
                                workSheet.Cells[rowIndex, i].Value = value;
                                hasValues[i] = hasValues[i] || !string.IsNullOrWhiteSpace(value);
                            }
                            rowIndex++;
                            // Progress is an integer percentage; for example, row 25 of 200
                            // reports 12.
                            OnProgressEvent(progressEventArgs, Strings.WritingSpreadsheet, Strings.ExportToSpreadsheet, rowIndex * 100 / totalRows);

                            // When the Objects flag is set as well, each group's objects are
                            // written directly beneath that group's summary row.
                            if (filter.DisplayStatus.HasFlag(ObjectDisplayStatus.Objects))
                            {
                                foreach (DBObjectInfo objectInfo in group.DisplayedObjects)
                                {
                                    PopulateSpreadsheetRow(dataWizardSettings, workSheet, columnCount, columns, rowIndex, hasValues, objectInfo);
                                    rowIndex++;
                                    OnProgressEvent(progressEventArgs, Strings.WritingSpreadsheet, Strings.ExportToSpreadsheet, rowIndex * 100 / totalRows);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without the summary flag, the filter's objects are listed flat, with no
                        // group rows.
                        foreach (DBObjectInfo objectInfo in filter.DisplayedObjects)
                        {
                            PopulateSpreadsheetRow(dataWizardSettings, workSheet, columnCount, columns, rowIndex, hasValues, objectInfo);
                            rowIndex++;
                            OnProgressEvent(progressEventArgs, Strings.WritingSpreadsheet, Strings.ExportToSpreadsheet, rowIndex * 100 / totalRows);
                        }
                    }

                    //Remove the columns of this group that hold no values.
                    if (dataWizardSettings.MinimizeColumns)
                    {
                        // Runs right to left, so a deletion that shifts cells left never moves a
                        // column that has not been checked yet. The range runs from startRow
                        // through rowIndex, which covers this group's header and data rows.
                        for (int i = columnCount - 1; i > -1; i--)
                        {
                            if (!hasValues[i])
                                workSheet.Cells[startRow, i, rowIndex, i].Delete(SpreadsheetGear.DeleteShiftDirection.Left);
                        }
                    }
                    firstGroup = false;
                }
                // Progress is also reported once per filter, including filters that wrote nothing.
                OnProgressEvent(progressEventArgs, Strings.WritingSpreadsheet, Strings.ExportToSpreadsheet, rowIndex * 100 / totalRows);
            }

            // AutoFit is applied to the first columnCount columns once all groups are written.
            for (int i = 0; i < columnCount; i++)
                workSheet.Cells[0, i].EntireColumn.AutoFit();
        }

        /// <summary>
        /// Writes one object's values in the list's column order: its name in the objects column,
        /// an empty cell for the spacer, and its named property otherwise. It then sets the
        /// caller's per-column flags that decide which columns MinimizeColumns deletes.
        /// </summary>
        private static void PopulateSpreadsheetRow(DataWizardSettings dataWizardSettings, SpreadsheetGear.IWorksheet workSheet, int columnCount, List<string> columns, int rowIndex, List<bool> hasValues, DBObjectInfo objectInfo)
        {
            for (int i = 0; i < columnCount; i++)
            {
                string columnName = columns[i];
                string value;
                if (string.Equals(columnName, Strings.ObjectsColumn))
                    value = objectInfo.Name.ToCapitalizedCase(dataWizardSettings.Capitalization);
                else if (string.Equals(columnName, Strings.SpacerColumn))
                    value = null;
                else
                    value = objectInfo.GetAdditionalProperty(columnName, PropertyDataType.Any).ToCapitalizedCase(dataWizardSettings.Capitalization);
                workSheet.Cells[rowIndex, i].Value = value;
                hasValues[i] = hasValues[i] || !string.IsNullOrWhiteSpace(value);
            }
        }
    }
}
