/*
 * Moves data between Excel workbooks, read and written with SpreadsheetGear, and DataTables of
 * pipe network part attributes. On import, GetWorksheetAsDataTable opens a workbook and passes the
 * named sheet to ReadAttributeWorksheet. That method finds the header row by its part-name cell,
 * keeps columns that match known part attributes, and adds one row per part that has a name.
 * WorksheetToDataTable instead converts a sheet's whole used range through RangeToDataTable, which
 * types each column from a property's data type or from its first value. On export,
 * ExportToWorkbook picks or creates the target sheets, writes headers with AddRowHeaders and one
 * row per part with AddItem, then saves the workbook. Failures are shown through MessageHandler
 * and returned as null or false.
 */
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Wpf.Shared;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using SpreadsheetGear.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using IWorkbook = SpreadsheetGear.IWorkbook;
using IWorksheet = SpreadsheetGear.IWorksheet;
using ValueType = SpreadsheetGear.Advanced.Cells.ValueType;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    partial class ExcelOperations : ProgressReporter
    {
        /// <summary>
        /// Prefix for the generated column names RangeToDataTable uses when the range has no header
        /// row, giving "Column1", "Column2" and so on from the first used column.
        /// </summary>
        private const string ColumnNamePrefix = "Column";

        /// <summary>
        /// Returns a list of worksheets of the available workbook 
        /// </summary>
        /// <param name="filePath">Workbook path</param>
        /// <returns>List of worksheet names, otherwise null</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<string> GetWorksheetNames(string filePath)
        {
            // Any failure while opening or reading the workbook, such as a locked or
            // non-spreadsheet file, is swallowed and returns null, the same result as a missing
            // file.
            try
            {
                if (File.Exists(filePath))
                {
                    // The workbook is opened only to read the sheet names and is not kept; the
                    // names follow the order of the workbook's sheet collection.
                    return SpreadsheetGear.Factory.GetWorkbook(filePath).Worksheets.Cast<IWorksheet>().Select(x => x.Name).ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
            // Reached only when the path does not exist, so callers cannot tell a missing file
            // from an unreadable one.
            return null;
        }

        /// <summary>
        /// Returns a worksheet from a workbook in the form of a data table; each column represents a column of the worksheet
        /// </summary>
        /// <param name="filePath">Path of the workbook</param>
        /// <param name="sheetName">Name of the sheet to be read</param>
        /// <returns>Worksheet as a data table if worksheet was found, otherwise returns null</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Data.DataTable GetWorksheetAsDataTable(string filePath, string sheetName)
        {
            try 
            {
                // The sheet is looked up by name; a lookup that finds no sheet leads to the
                // message and null result below.
                IWorksheet worksheet = SpreadsheetGear.Factory.GetWorkbook(filePath).Worksheets[sheetName];
                if (worksheet != null)
                {
                    // Goes through ReadAttributeWorksheet rather than RangeToDataTable, so only
                    // the part-name column and attribute columns end up in the table.
                    return ReadAttributeWorksheet(worksheet);
                }
                else
                {
                    MessageHandler.ShowMessage(Statement.œUnspecifiedError, System.Windows.Forms.MessageBoxIcon.Information);
                    return null;
                }
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(ex.Message, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Converts <see cref="SpreadsheetGear.IWorksheet"/> to a <see cref="DataTable"/>
        /// </summary>
        /// <param name="worksheet"><see cref="SpreadsheetGear.IWorksheet"/> element to be processed</param>
        /// <param name="properties">List of properties on columns</param>
        /// <returns>The converted <see cref="DataTable"/></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Data.DataTable WorksheetToDataTable(SpreadsheetGear.IWorksheet worksheet, List<PropertyItem> properties)
        {
            try
            {
                if (worksheet != null)
                {
                    // GetDataFlags.None makes RangeToDataTable take the first row of the used
                    // range as headers, type the columns and read typed cell values rather than
                    // display text.
                    return RangeToDataTable(worksheet.UsedRange, properties, GetDataFlags.None);
                }
                else
                {
                    MessageHandler.ShowMessage(Statement.œUnspecifiedError, System.Windows.Forms.MessageBoxIcon.Information);
                    return null;
                }
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(ex.Message, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Adds a collection of <see cref="PipeNetworkPart"/> elements to an Excel workbook
        /// </summary>
        /// <param name="path">Workbook path</param>
        /// <param name="saveFile">True if the file is to be saved after changes are made</param>
        /// <param name="list">Source list of <see cref="PipeNetworkPart"/> elements</param>
        /// <param name="properties">List of properties for columns</param>
        /// <param name="propertiesAddedToSheets">Column order of the properties per sheet</param>
        /// <param name="customCellValues">Cells with custom values</param>
        /// <param name="isPipe">If the data is for pipe parts</param>
        /// <returns>True if successful, otherwise false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ExportToWorkbook(string path, bool saveFile, List<PipeNetworkPart> list, List<PropertyItem> properties, Dictionary<WorkbookSheet, List<string>> propertiesAddedToSheets, List<CustomCellValue> customCellValues, bool isPipe, string pipeSheetname, string structureSheetname,bool isAppend, string startPipeColumn, string startStructureColumn, DataTable partAttributesValueList)
        {
            // Local alias of the caller's dictionary; it is only read, for the column order of
            // each sheet.
            Dictionary<WorkbookSheet, List<string>> dictPropertiesAddedToSheets = propertiesAddedToSheets;
            try
            {
                IWorkbook book = null;
                IWorksheet pipeWorkSheet = null, structureWorkSheet = null;
                // Positions are zero-based SpreadsheetGear row and column indices; they stay zero
                // for new sheets, so those sheets start at A1, and are taken from the given cell
                // addresses only when appending.
                int pipeColumnStarting = 0, structureColumnStarting = 0, pipeRowStarting = 0, structureRowStarting = 0;

                if (File.Exists(path))
                {
                    book = SpreadsheetGear.Factory.GetWorkbook(path);
                    // Appending writes into existing sheets found by name; the start parameters
                    // are cell addresses, so an address of "B3" gives row index 2 and column index
                    // 1.
                    if (isAppend)
                    {
                        if (isPipe)
                        {
                            pipeWorkSheet = book.Worksheets[pipeSheetname];
                            structureWorkSheet = book.Worksheets[structureSheetname];
                            pipeRowStarting = pipeWorkSheet.Cells[startPipeColumn].Row;
                            pipeColumnStarting = pipeWorkSheet.Cells[startPipeColumn].Column;
                            structureRowStarting = structureWorkSheet.Cells[startStructureColumn].Row;
                            structureColumnStarting = structureWorkSheet.Cells[startStructureColumn].Column;
                        }
                        else
                        {
                            // For a structure-only export the structure sheet becomes the primary
                            // target, and an added scratch sheet fills the second slot; that
                            // scratch sheet is deleted again before saving.
                            pipeWorkSheet = book.Worksheets[structureSheetname];
                            structureWorkSheet = book.Worksheets.Add(); // Pages will be added at the end
                            pipeRowStarting = pipeWorkSheet.Cells[startStructureColumn].Row;
                            pipeColumnStarting = pipeWorkSheet.Cells[startStructureColumn].Column;
                            structureRowStarting = structureWorkSheet.Cells[startPipeColumn].Row;
                            structureColumnStarting = structureWorkSheet.Cells[startPipeColumn].Column;
                        }
                    }
                    else
                    {
                        // Fresh sheets are appended to the existing workbook; GetName adds a time
                        // suffix when the wanted name is already taken.
                        pipeWorkSheet = book.Worksheets.Add(); // Pages will be added at the end
                        structureWorkSheet = book.Worksheets.Add(); // Pages will be added at the end
                        pipeWorkSheet.Name = GetName(book, isPipe ? Statement.œPipeParts : Statement.œStructures);
                        structureWorkSheet.Name = GetName(book, Statement.œCadasures);
                    }
                }
                else
                {
                    // A new workbook's first sheet is reused as the primary sheet and the second
                    // sheet is made as a copy placed after it.
                    book = SpreadsheetGear.Factory.GetWorkbook();
                    pipeWorkSheet = book.Worksheets[0];
                    structureWorkSheet = (IWorksheet)pipeWorkSheet.CopyAfter(pipeWorkSheet);
                    pipeWorkSheet.Name = GetName(book, isPipe ? Statement.œPipeParts : Statement.œStructures);
                    structureWorkSheet.Name = GetName(book, Statement.œCadasures);
                }

                // Properties of type Both belong to both sheets, so they appear as columns in the
                // pipe sheet and in the structure sheet.
                List<PropertyItem> pipeProperties = properties.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.Pipe).ToList();
                List<PropertyItem> structureProperties = properties.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.Structure).ToList();

                if (dictPropertiesAddedToSheets.Keys.Contains(WorkbookSheet.Pipe))
                {
                    // Sorts by position in the saved column order, comparing upper-case display
                    // names. Names not in the list get -1 and come first, and the stable sort
                    // keeps their order: with a saved list of DEPTH then SLOPE, properties Slope,
                    // Name, Depth become Name, Depth, Slope.
                    pipeProperties = pipeProperties.OrderBy(p => dictPropertiesAddedToSheets[WorkbookSheet.Pipe].IndexOf(p.DisplayName.ToUpper())).ToList();
                }
                if (dictPropertiesAddedToSheets.Keys.Contains(WorkbookSheet.Structure))
                {
                    structureProperties = structureProperties.OrderBy(p => dictPropertiesAddedToSheets[WorkbookSheet.Structure].IndexOf(p.DisplayName.ToUpper())).ToList();
                }

                // Keeps the header row positions before the counters below move on; AddItem uses
                // them to find the header cells, and the append branch rewrites headers there.
                int pipeStructureRowNumberStart = structureRowStarting, pipeRowNumberStart = pipeRowStarting;
                // New sheets get their headers before the data; when appending, headers are
                // written only after the rows, at the original start row.
                if (saveFile && !isAppend)
                {
                    // For a structure-only export the primary sheet takes the full, unfiltered and
                    // unsorted property list as its columns.
                    AddRowHeaders(pipeRowStarting, pipeColumnStarting, pipeWorkSheet, isPipe ? pipeProperties : properties);
                    AddRowHeaders(structureRowStarting, structureColumnStarting, structureWorkSheet, structureProperties);
                }

                // Data starts one row below the header only when saveFile is set; otherwise no
                // header is written and the first part goes on the start row. saveFile affects
                // only headers and this offset, and the workbook is saved at the end either way.
                if (saveFile)
                {
                    pipeRowStarting++;
                    structureRowStarting++;
                }

                if (isPipe)
                {
                    List<PipeNetworkPart> pipes = list.Where(n => n.Type == NetworkType.Both || n.Type == NetworkType.Pipe).ToList();
                    for (int rowId = 0; rowId < pipes.Count; rowId++)
                    {
                        // Passes the header row plus one as rowNumber, so AddItem reads headers at
                        // rowNumber - 1. With a start address of A1 the header is row 0 and parts
                        // fill rows 1, 2 and so on.
                        AddItem(pipeRowNumberStart + 1, pipeRowStarting, pipeColumnStarting, pipeWorkSheet, pipes[rowId], pipeProperties, partAttributesValueList, customCellValues);
                        pipeRowStarting++;
                    }
                    // Structures come from the same list and are written to the second sheet with
                    // their own row counter, so a part of type Both gets a row on each sheet.
                    List<PipeNetworkPart> structures = list.Where(n => n.Type == NetworkType.Both || n.Type == NetworkType.Structure).ToList();
                    for (int rowId = 0; rowId < structures.Count; rowId++)
                    {
                        AddItem(pipeStructureRowNumberStart + 1, structureRowStarting, structureColumnStarting, structureWorkSheet, structures[rowId], structureProperties, partAttributesValueList, customCellValues);
                        structureRowStarting++;
                    }
                }
                else
                {
                    // Every part in the list is written, whatever its Type, using the full
                    // property list.
                    for (int rowId = 0; rowId < list.Count; rowId++)
                    {
                        AddItem(pipeRowNumberStart + 1, pipeRowStarting, pipeColumnStarting, pipeWorkSheet, list[rowId], properties, partAttributesValueList, customCellValues);
                        pipeRowStarting++;
                    }
                }
                // Runs after AddItem, so AddItem's custom-property check compares against the
                // header text that was already in the sheet before these headers overwrite it.
                if (saveFile && isAppend)
                {
                    AddRowHeaders(pipeRowNumberStart, pipeColumnStarting, pipeWorkSheet, isPipe ? pipeProperties : properties);
                    AddRowHeaders(pipeStructureRowNumberStart, structureColumnStarting, structureWorkSheet, structureProperties);
                }

                // Wrapping is turned off and the columns are autofitted over each sheet's whole
                // used range, which also covers cells that were there before the export.
                pipeWorkSheet.Cells[pipeWorkSheet.UsedRange.Address].WrapText = false;
                pipeWorkSheet.Cells[pipeWorkSheet.UsedRange.Address].Columns.AutoFit();
                structureWorkSheet.Cells[structureWorkSheet.UsedRange.Address].WrapText = false;
                structureWorkSheet.Cells[structureWorkSheet.UsedRange.Address].Columns.AutoFit();
                if (!isPipe)
                {
                    // Removes the scratch sheet of a structure-only export, or in a new workbook
                    // the copied second sheet, so only the structure data sheet is added to the
                    // file.
                    structureWorkSheet.Delete();
                }

                // Always saved in the OpenXML workbook format to the same path, whatever the
                // file's extension.
                book.SaveAs(path, FileFormat.OpenXMLWorkbook);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a missing sheet name while appending, is shown to the
                // user, and the workbook is not saved.
                MessageHandler.ShowMessage(ex.Message, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetName(SpreadsheetGear.IWorkbook workbook, string name)
        {
            // The name comparison is an exact, case-sensitive match against every existing sheet
            // name.
            if (workbook.Worksheets.Cast<IWorksheet>().Where(x => x.Name == name).Count() > 0)
            {
                // On a clash a 14-digit local timestamp is appended; the result is not checked
                // against the sheet names again.
                return name + DateTime.Now.ToString("yyyyMMddHHmmss");
            }
            return name;
        }

        /// <summary>
        /// Inserts a label on the specified cell
        /// </summary>
        /// <param name="range">The Excel range to insert to</param>
        /// <param name="content">Text to be entered</param>
        /// <param name="bold">If the header is to be bold</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void SetValue(IRange range, object content, bool bold)
        {
            // Header cells are bold at size 10 and data cells plain at size 9; the value is
            // assigned last, after the formatting.
            range.Font.Bold = bold;
            range.Font.Size = bold ? 10 : 9;
            range.Value = content;
        }

        /// <summary>
        /// Inserts property names of part as columns for each data row
        /// </summary>
        /// <param name="rowNumber">Start of row number</param>
        /// <param name="colNumber">Start of column number</param>
        /// <param name="workSheet">Selected worksheet</param>
        /// <param name="properties">List of part properties</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddRowHeaders(int rowNumber, int colNumber, IWorksheet workSheet, List<PropertyItem> properties)
        {
            // The cell at the start position holds the default name header, and property headers
            // fill the cells to its right, property i at column colNumber + i + 1.
            SetValue(workSheet.Cells[rowNumber, colNumber], Statement.œDefaultNameHeader, true);
            // Loops through list and add it to respective column
            for (int i = 0; i < properties.Count; i++)
            {
                string property = properties[i].DisplayName;
                // Display names containing the notation are rewritten: when the delimiter's last
                // occurrence starts one character after the notation's last occurrence starts, the
                // notation is removed, otherwise it is replaced with the whitespace statement.
                int lastIndexOf = property.LastIndexOf(Statement.œEachNotationUpperStr);
                if (lastIndexOf != -1)
                {
                    int pndIndex = property.LastIndexOf(ParameterModel.œPndDelimiter);
                    if (pndIndex != -1 && pndIndex == lastIndexOf + 1)
                    {
                        property = property.Replace(Statement.œEachNotationUpperStr, string.Empty);
                    }
                    else
                    {
                        property = property.Replace(Statement.œEachNotationUpperStr, Statement.œWhitespace);
                    }
                }

                // For groups whose name contains "Pipe" or "Structure" (case-sensitive), the
                // header is rebuilt from the original display name with the notation removed,
                // replacing the result computed above.
                string strGroup = properties[i].Group.Name.ToString();
                if (strGroup.Contains("Pipe") || strGroup.Contains("Structure"))
                {
                    property = properties[i].DisplayName.Replace(Statement.œEachNotationUpperStr, string.Empty);
                }

                SetValue(workSheet.Cells[rowNumber, colNumber + (i + 1)], property, true);
            }
        }

        /// <summary>
        /// Accesses the value of the specified column on the specified row from the <see cref="SpreadsheetGear.IWorksheet"/> represented by the <see cref="DataTable"/>
        /// </summary>
        /// <param name="dataTable"><see cref="DataTable"/> to be accessed</param>
        /// <param name="rowId">Row id of <see cref="DataColumn"/></param>
        /// <param name="colName">Column name of the <see cref="DataColumn"/></param>
        /// <returns>Value specified, otherwise null</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetFromDataTable(DataTable dataTable, long rowId, string colName)
        {
            // Rows.Find searches the table's primary key, so the table needs one whose values can
            // match the part id; otherwise DataTable throws.
            var row = dataTable.Rows.Find(rowId);

            if (row != null)
            {
                // The column must exist in the table, or the DataRow indexer throws; AddItem
                // passes the property's display name here.
                return row[colName];
            }

            return null;
        }

        /// <summary>
        /// This function is used to add a list of properties based on Excel 
        /// </summary>
        /// <param name="rowNumber">Start of row number in worksheet</param>
        /// <param name="rowCounter">Row number of part in worksheet</param>
        /// <param name="colNumber">Start of column number in worksheet</param>
        /// <param name="worksheet">Worksheet to be accessed</param>
        /// <param name="part">Part to be processed</param>
        /// <param name="properties">List of properties of part</param>
        /// <param name="attributeValue">Data table imported from a worksheet</param>
        /// <param name="customCellValues">Cells with custom values</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddItem(int rowNumber, int rowCounter, int colNumber, IWorksheet worksheet, PipeNetworkPart part, List<PropertyItem> properties, DataTable attributeValue, List<CustomCellValue> customCellValues)
        {
            // The first cell of the row always receives the part id as text, even when the rest of
            // the row is later left as it is.
            SetValue(worksheet.Cells[rowCounter, colNumber], part.PipeNetworkPartId.ToString(), false);
            bool isCustom = false;

            // For a custom part with no entry in customCellValues, the method stops after the id
            // cell when that cell's text equals the id, leaving the part's property cells
            // untouched.
            if (part.IsCustomPart && !customCellValues.Any(c => c.RowId == part.PipeNetworkPartId))
            {
                if (worksheet.Cells[rowCounter, colNumber].Value?.ToString() == part.PipeNetworkPartId.ToString())
                {
                    return; // Don't update
                }
                isCustom = true;
            }
            isCustom = false;
            // Each property fills the column one to the right of the id cell, in the order of the
            // properties list, which ExportToWorkbook has already sorted.
            for (int col = 0; col < properties.Count; col++)
            {
                // A custom property with no matching custom cell value is left as it is when the
                // header cell above the first data row already shows its display name; in any
                // other case the cell is written empty.
                if (properties[col].IsCustomProperty && !customCellValues.Any(c => c.ColumnName == properties[col].Name))
                {
                    if (worksheet.Cells[rowNumber - 1, colNumber + (col + 1)].Value?.ToString() == properties[col].DisplayName)
                    {
                        continue;
                    }
                    else
                        isCustom = true;
                }
                object value = null;
                if (!isCustom)
                {
                    // Values are looked up by part id and display name, so the attribute table
                    // must have its primary key on the part id and a column for every exported
                    // display name.
                    value = GetFromDataTable(attributeValue, part.PipeNetworkPartId, properties[col].DisplayName);
                }
                SetValue(worksheet.Cells[rowCounter, colNumber + (col + 1)], value, false);
                // Reset on every column so a cleared custom property does not blank the columns
                // after it.
                isCustom = false;
            }
        }

        /// <summary>
        /// Reads the part attribute columns of a <see cref="SpreadsheetGear.IWorksheet"/> into a <see cref="DataTable"/>
        /// </summary>
        /// <param name="worksheet"><see cref="SpreadsheetGear.IWorksheet"/> to be read</param>
        /// <returns>The part attribute values, one row per part</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataTable ReadAttributeWorksheet(IWorksheet worksheet)
        {
            // The table starts without columns; they are added while reading the header row and,
            // for part-type columns, while reading the data rows.
            DataTable attributeValueList = new DataTable();
            // The known part attributes decide which header cells become columns.
            List<PartAttribute> partAttributesList = new PartAttribute().GetAttributes().ToList();
            int headerRow = -1;
            bool isPartName = false;
            // Scans the used range row by row for the first cell whose lower-case text equals the
            // part-name column name; that row is taken as the header row.
            for (int r = worksheet.UsedRange.Row; r < worksheet.UsedRange.Row + worksheet.UsedRange.RowCount; r++)
            {
                for (int c = worksheet.UsedRange.Column; c < worksheet.UsedRange.Column + worksheet.UsedRange.ColumnCount; c++)
                {
                    object cell = worksheet.Cells[r, c].Value;
                    if (cell != null && cell.ToString().ToLower() == ParameterModel.PartNameColumn)
                    {
                        isPartName = true;
                        break;
                    }
                }
                // headerRow holds the index of the first data row, one below the header, so the
                // data pass reads headers at headerRow - 1; it stays -1 when no header is found,
                // and then an empty table is returned.
                if (isPartName)
                {
                    // Column header
                    headerRow = r + 1;
                    for (int c = worksheet.UsedRange.Column; c < worksheet.UsedRange.Column + worksheet.UsedRange.ColumnCount; c++)
                    {
                        object cell = worksheet.Cells[r, c].Value;
                        if (cell != null)
                        {
                            // Rule words are removed and GetColumnInfo splits the header in two;
                            // the column name is rebuilt from the upper-cased first part and the
                            // second part, with trailing white space trimmed.
                            string excelColumn = cell.ToString().RemoveRuleWord();
                            var columnInfo = Common.GetColumnInfo(excelColumn);
                            excelColumn = (columnInfo.Item1.ToUpper() + Statement.œWhitespace + columnInfo.Item2).TrimEnd();

                            // Save the excel column into attribute value list
                            if (excelColumn.ToLower() == ParameterModel.PartNameColumn || partAttributesList.Any(a => a.Name.Replace(Statement.œEachStr, Statement.œWhitespace).ToUpper().Equals(columnInfo.Item1.ToUpper())))
                            {
                                // A header that maps to an existing name, compared without regard
                                // to case as DataTable does, is not added a second time.
                                if (!attributeValueList.Columns.Contains(excelColumn))
                                {
                                    attributeValueList.Columns.Add(excelColumn);
                                }
                            }
                        }
                    }
                    // Only the first matching header row is used; any later one is read as data.
                    break;
                }
            }

            // Add data if header row exists
            if (headerRow > 0)
            {
                // Reads RowCount rows from the first data row, which can run past the end of the
                // used range; those rows come back blank and are dropped by the name check below.
                for (int r = headerRow; r < headerRow + worksheet.UsedRange.RowCount; r++)
                {
                    DataRow dr = attributeValueList.NewRow();
                    for (int c = worksheet.UsedRange.Column; c < worksheet.UsedRange.Column + worksheet.UsedRange.ColumnCount; c++)
                    {
                        // The raw header text, upper-cased, is the key here, without the rule-word
                        // removal and rebuilding used for the column names.
                        object col = worksheet.Cells[headerRow - 1, c].Value;
                        if (col != null)
                        {
                            string excelColumn = col.ToString().ToUpper();
                            // Part-type columns are accepted per row only when IsValidPartColumn
                            // approves them for this row's part. The part name is read from the
                            // row being built, so the name column must lie to the left of these
                            // columns to be filled in time.
                            if (excelColumn.Contains(ParameterModel.PartTypeColumn))
                            {
                                if (!IsValidPartColumn(excelColumn, Convert.ToString(dr[Statement.œDefaultNameHeader])))
                                {
                                    continue;
                                }
                                if (!attributeValueList.Columns.Contains(excelColumn))
                                {
                                    attributeValueList.Columns.Add(excelColumn.ToUpper());
                                }
                            }
                            if (attributeValueList.Columns.Contains(excelColumn))
                            { 
                                // Stores the raw cell value, so numbers, text and booleans keep
                                // whatever type the cell holds.
                                dr[excelColumn.ToUpper()] = worksheet.Cells[r, c].Value;
                            }
                        }
                    }
                    // Rows without a part name, including the blank rows past the used range, are
                    // not added; the table must have a default name header column, or the indexer
                    // throws.
                    if (dr[Statement.œDefaultNameHeader] != null && !string.IsNullOrEmpty(dr[Statement.œDefaultNameHeader].ToString()))
                    {
                        attributeValueList.Rows.Add(dr);
                    }
                }
            }
            // Marks every row as unchanged.
            attributeValueList.AcceptChanges();
            return attributeValueList;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsValidPartColumn(string property, string partName)
        {

            var possibleId = 0L;
            // A part name that is not a number parses to 0 and is then looked up as id 0.
            long.TryParse(partName, out possibleId);
            // The row's part must exist among the loaded pipe network parts, or none of its
            // part-type columns are accepted.
            var networkParts = Common.PipeNetworkParts.Where(x => x.PipeNetworkPartId == possibleId);
            if (networkParts.FirstOrDefault() == null)
            {
                return false;
            }
            else
            {
                var colInfo = Common.GetColumnInfo(property);
                // The column must match a structure attribute outside the Pipe_In, Pipe_Out and
                // Calculated_Fields groups: either by display name, after pipe, structure and rule
                // words are removed, or, for Catchment attributes, by name without the notation
                // against the column's first part.
                var partAttributes = Common.PartAttributes.Where(x => x.AttributeGroup != AttributeGroup.Pipe_In &&
                                                x.AttributeGroup != AttributeGroup.Pipe_Out
                                                && x.AttributeGroup != AttributeGroup.Calculated_Fields
                                                && x.NetworkType == NetworkType.Structure
                                                && (x.DisplayName.ToUpper().Equals(property.RemovePipeWord().RemoveStructureWord().Trim().RemoveRuleWord())
                                                || (x.AttributeGroup.Equals(AttributeGroup.Catchment) && x.Name.Replace(Statement.œEachNotationUpperStr, string.Empty).ToUpper().Trim().Equals(colInfo.Item1))));

                if (partAttributes == null || partAttributes.FirstOrDefault() == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Converts <see cref="SpreadsheetGear.IRange"/> to a <see cref="DataTable"/>
        /// </summary>
        /// <param name="usedRange"><see cref="SpreadsheetGear.IRange"/> to be converted</param>
        /// <param name="properties">List of properties on columns</param>
        /// <param name="dataFlags">Value type flags of <see cref="SpreadsheetGear.Data.GetDataFlags"/></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataTable RangeToDataTable(IRange usedRange, List<PropertyItem> properties, GetDataFlags dataFlags)
        {
            // Data is read through the worksheet's IValues interface, which gives raw cell values
            // with their type, while the IRange cells give header and display text.
            IWorksheet worksheet = usedRange.Worksheet;
            IRange cells = worksheet.Cells;
            IValues values = (IValues)worksheet;
            List<PartAttribute> partAttributesList = new PartAttribute().GetAttributes().ToList();
            // When properties are given they replace the full attribute list, so only their names
            // and data types can type the columns.
            if (properties != null)
            {
                partAttributesList = new List<PartAttribute>();
                properties.ForEach(p => partAttributesList.Add(new PartAttribute() { Id = p.Id, Name = p.Name, DataType = p.DataType }));
            }

            DataTable returnTable = new DataTable();

            // Determine the area used in the worksheet (single range, not multiple areas, so no parsing)
            int firstRow = usedRange.Row;
            // The used range is one rectangle, and lastRow and lastCol are inclusive: a range
            // starting at row 0 with 5 rows ends at lastRow 4.
            int firstCol = usedRange.Column;
            int noOfRows = usedRange.RowCount;
            int noOfCols = usedRange.ColumnCount;
            int lastRow = firstRow + noOfRows - 1;
            int lastCol = firstCol + noOfCols - 1;

            int row = firstRow;

            // Without header rows, columns are named Column1 up to ColumnN and the first row is
            // read as data.
            if ((dataFlags & GetDataFlags.NoColumnHeaders) != 0)
            {
                // Numbered column names
                for (int col = firstCol; col <= lastCol; col++)
                {
                    string columnName = ColumnNamePrefix + (col - firstCol + 1).ToString();
                    columnName = GetUniqueColumnName(returnTable, columnName);
                    returnTable.Columns.Add(columnName);
                }
            }
            else
            {
                // col header
                for (int col = firstCol; col <= lastCol; col++)
                {
                    // The header cell's display text becomes the column name, and row then moves
                    // one down so data starts below the header.
                    string columnName = cells[row, col].Text;
                    // Ensure the column names are unique
                    columnName = GetUniqueColumnName(returnTable, columnName);
                    returnTable.Columns.Add(columnName);
                }
                row++;
            }

            // Set the data type for each column
            if ((dataFlags & GetDataFlags.NoColumnTypes) == 0 && row <= lastRow)
            {
                // Columns are typed only when there is at least one data row and NoColumnTypes is
                // not set; DataTable's default type for a column is string.
                for (int col = firstCol; col <= lastCol; col++)
                {
                    DataColumn dataCol = returnTable.Columns[col - firstCol];

                    // With FormattedText every value is read as display text, so every column is
                    // typed string.
                    if ((dataFlags & GetDataFlags.FormattedText) != 0)
                    {
                        dataCol.DataType = typeof(string);
                    }
                    else
                    {
                        // Get the first cell in the column with a value - some columns might be all blank (or a different type), so we need to check
                        IValue dataval = GetFirstValueInColumn(values, lastRow, col);

                        // A column whose cells are all blank keeps the default string type.
                        if (dataval != null)
                        {
                            // A property whose name equals the header text decides the type;
                            // integer attributes are stored as double, because cell numbers are
                            // read as doubles.
                            PartAttribute partAttribute = partAttributesList.Where(p => p.Name == dataCol.ColumnName).FirstOrDefault();
                            if (partAttribute != null)
                            {
                                switch (partAttribute.DataType)
                                {
                                    case AttributeDataType.StringAttribute:
                                        dataCol.DataType = typeof(string);
                                        break;
                                    case AttributeDataType.DoubleAttribute:
                                    case AttributeDataType.IntegerAttribute:
                                        dataCol.DataType = typeof(double);
                                        break;
                                    case AttributeDataType.BooleanAttribute:
                                        dataCol.DataType = typeof(bool);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // Without a matching property, the first value's cell type
                                // decides; errors become string columns because error values are
                                // stored as text.
                                switch (dataval.Type)
                                {
                                    case ValueType.Number:
                                        dataCol.DataType = typeof(double);
                                        break;
                                    case ValueType.Text:
                                        dataCol.DataType = typeof(string);
                                        break;
                                    case ValueType.Logical:
                                        dataCol.DataType = typeof(bool);
                                        break;
                                    case ValueType.Error:
                                        dataCol.DataType = typeof(string);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }

            // The display-text pass reads each cell's Text, as shown in Excel, rather than its raw
            // value.
            if ((dataFlags & GetDataFlags.FormattedText) != 0)
            {
                // Read the data as text
                string[] colValues = new string[noOfCols];
                // A row is skipped when the row of its column-A cell is hidden, so hidden rows
                // produce no DataRow.
                while (row <= lastRow)
                {
                    // Ignore hidden rows
                    if (!cells[row, 0].Rows.Hidden)
                    {
                        for (int col = firstCol; col <= lastCol; col++)
                        {
                            string value = cells[row, col].Text;
                            colValues[col - firstCol] = value;
                        }
                        // The array is reused for every row; Rows.Add copies its values into the
                        // new row.
                        returnTable.Rows.Add(colValues);
                    }
                    row++;
                }
            }
            else
            {
                // Read as typed values
                object[] colValues = new object[noOfCols];

                while (row <= lastRow)
                {
                    // Ignore hidden rows
                    if (!cells[row, 0].Rows.Hidden)
                    {
                        for (int col = firstCol; col <= lastCol; col++)
                        {
                            // Blank cells have no IValue and give null, which Rows.Add stores as
                            // an empty value.
                            IValue value = values[row, col];
                            object val = null;
                            if (value != null)
                            {
                                switch (value.Type)
                                {
                                    case ValueType.Number:
                                        val = value.Number;
                                        break;
                                    case ValueType.Text:
                                        val = value.Text;
                                        break;
                                    case ValueType.Logical:
                                        val = value.Logical;
                                        break;
                                    case ValueType.Error:
                                        // Errors are written as text built from the error's name,
                                        // so an error value named Ref becomes "#REF!".
                                        val = "#" + value.Error.ToString().ToUpper() + "!";
                                        break;
                                    default:
                                        break;
                                }
                            }
                            colValues[col - firstCol] = val;
                        }
                        // A value the column's type cannot take, such as text in a double column,
                        // makes Rows.Add throw; WorksheetToDataTable catches and shows that.
                        returnTable.Rows.Add(colValues);
                    }
                    row++;
                }
            }

            return returnTable;
        }

        // Returns first available value in a column (used for determining column type)
        // Checks the rows from the top down to the nominated row until a value is found
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static IValue GetFirstValueInColumn(IValues curWSValues, int lastRowInBlock, int c)
        {
            // The scan starts at row 1 whatever the range's first row is, so row 0 is never looked
            // at, and it stops at the range's last row.
            for (int firstRow = 1; firstRow <= lastRowInBlock; firstRow++)
            {
                if (curWSValues[firstRow, c] != null) { return curWSValues[firstRow, c]; }
            }
            return null;
        }

        // Returns a unique column header name
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetUniqueColumnName(DataTable table, string columnName)
        {
            // Existing names are compared after trimming, so a header with extra spaces still
            // counts toward the suffix of a name without them.
            List<String> columnNames = new List<string>();
            foreach (DataColumn DataColumn in table.Columns)
            {
                columnNames.Add(DataColumn.ColumnName.Trim());
            }

            // Append the number of existing columns with the same name
            int count = columnNames.Where(n => n == columnName).Count();
            if (count > 0 || table.Columns.Contains(columnName))
            {
                // The suffix starts at the count of exact matches and grows until the table, which
                // compares names without regard to case, holds no such name. A second "Depth"
                // becomes "Depth1", a third "Depth2".
                if (count == 0) count = 1;
                while (table.Columns.Contains(columnName + count)) count++;
                return (columnName + count);
            }

            // Returned unchanged when no existing column has the same name in any letter case.
            return columnName;
        }
    }
}
