/*
 * Moves pipe-network and pressure-network part data between DataTables and Excel workbooks through
 * SpreadsheetGear. For export, the two SaveIntoExcel overloads pick or create the target sheets
 * and anchor cells and order the property columns for each sheet. They then call AddHeader and
 * AddRowCells, which take values from a middle-grid DataTable keyed by part ID and write them
 * through FillCell. For import, GetDataIntoDataTableFromExcel finds the row holding an ID header
 * and builds a table of recognised attribute columns, checking catchment columns with
 * IsValidCatchmentFound, while GetDataTable turns a given range into a typed table. GetSheetNames,
 * GetDataIntoDataTableFromExcel and both SaveIntoExcel overloads catch every exception and return
 * null or false; the last three show the message first.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using TELBEZO.Wpf.Shared;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Collections.Generic;
using SpreadsheetGear.Data;
using SpreadsheetGear.Advanced.Cells;
using TELBEZO.CIM.PipePlanner.Enums;


namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Holds only static helpers, and none of the shown code touches instance state, so callers use
    /// the type name directly.
    /// </summary>
    internal class ExcelOperations : ProgressReporter
    {
        /// <summary>
        /// Returns the names of the worksheets in the workbook at path, in workbook order. A
        /// missing file or any failure while opening gives null rather than an empty list, so
        /// callers must check for null.
        /// </summary>
        internal static List<string> GetSheetNames(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    // The whole workbook is opened just to read sheet names, so the cost grows
                    // with the file size.
                    var book = SpreadsheetGear.Factory.GetWorkbook(path);
                    return (from SpreadsheetGear.IWorksheet x in book.Worksheets select x.Name).ToList();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Opens the workbook at path and converts the named sheet into an import table through
        /// GetDataTableForImport. A missing sheet gives an information message and null. Any
        /// exception, such as an unreadable file, gives an error message with its text and null.
        /// </summary>
        internal static DataTable GetDataIntoDataTableFromExcel(string path, string sheetName)
        {
            try
            {
                SpreadsheetGear.IWorksheet workbookSheet = SpreadsheetGear.Factory.GetWorkbook(path).Worksheets[sheetName];
                // A sheet name that finds no sheet is handled here rather than by the catch below,
                // so the user sees a plain message instead of an exception text.
                if (workbookSheet != null)
                {
                    return GetDataTableForImport(workbookSheet);
                }
                else
                {
                    MessageHandler.ShowMessage("Selected sheet not exists", MessageBoxIcon.Information);
                    return null;
                }

            }
            catch (Exception es)
            {
                MessageHandler.ShowMessage(es.Message, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Exports gravity-network parts to a workbook at path and returns true on success. With
        /// isSplitSheet, pipes and structures go to separate sheets, each with its own filtered
        /// property list. Without it, every part goes to one combined sheet with all properties.
        /// isWriteExisting writes into named sheets of an existing file, starting at the given cell
        /// addresses; otherwise fresh sheets are added. An exception shows its message and returns
        /// false before SaveAs runs, so the file is left untouched.
        /// </summary>
        internal static bool SaveIntoExcel(string path, bool isIncludeHeader, List<PipeNetworkPart> lstPartsAdded, List<PropertyItem> lstPropertiesAdded, Dictionary<WorkbookSheet, List<string>> dictPropertiesAddedToSheets,
            List<CustomCellValue> customCellValues, bool isSplitSheet, string pipeSheetName, string structSheetName,
            bool isWriteExisting, string cellAddressPipe, string cellAddressStructure,
            DataTable dtMiddleGrid)
        {
            try
            {
                SpreadsheetGear.IWorkbook workbook = null;
                SpreadsheetGear.IWorksheet worksheetPipe = null;
                SpreadsheetGear.IWorksheet worksheetStructure = null;

                // These zero defaults are the start cell for sheets that this method creates, so
                // new sheets begin at A1.
                int rowIndexPipe = 0;
                int rowIndexStructure = 0;
                int colIndexPipe = 0;
                int colIndexStructure = 0;

                // An existing file is loaded and rewritten by SaveAs below; otherwise a new
                // workbook is created in memory.
                if (File.Exists(path))
                {
                    workbook = SpreadsheetGear.Factory.GetWorkbook(path);
                    if (isWriteExisting)
                    {
                        if (isSplitSheet)
                        {
                            // The zero-based Row and Column of each anchor address become the
                            // start of that block. For example, B3 gives row 2 and column 1, so
                            // the ID column lands in column B and the header or first row in row
                            // 3.
                            worksheetPipe = workbook.Worksheets[pipeSheetName];
                            worksheetStructure = workbook.Worksheets[structSheetName];
                            rowIndexPipe = worksheetPipe.Cells[cellAddressPipe].Row;
                            colIndexPipe = worksheetPipe.Cells[cellAddressPipe].Column;
                            rowIndexStructure = worksheetStructure.Cells[cellAddressStructure].Row;
                            colIndexStructure = worksheetStructure.Cells[cellAddressStructure].Column;
                        }
                        else
                        {
                            // In combined mode the single output sheet is looked up by
                            // structSheetName and anchored at cellAddressStructure. A freshly
                            // added sheet takes the structure role, anchored at cellAddressPipe,
                            // and is deleted before saving.
                            worksheetPipe = workbook.Worksheets[structSheetName];
                            worksheetStructure = workbook.Worksheets.Add();
                            rowIndexPipe = worksheetPipe.Cells[cellAddressStructure].Row;
                            colIndexPipe = worksheetPipe.Cells[cellAddressStructure].Column;
                            rowIndexStructure = worksheetStructure.Cells[cellAddressPipe].Row;
                            colIndexStructure = worksheetStructure.Cells[cellAddressPipe].Column;
                        }
                    }
                    else
                    {
                        // Without isWriteExisting, sheets are added to the loaded file, and
                        // existing sheets keep their contents.
                        worksheetPipe = workbook.Worksheets.Add();
                        worksheetStructure = workbook.Worksheets.Add();
                        // GetName adds a time suffix when a sheet with the plain name already
                        // exists, so adding sheets does not clash with the workbook's own sheets.
                        worksheetPipe.Name = GetName(workbook, isSplitSheet ? "Pipe" : "All");
                        worksheetStructure.Name = GetName(workbook, "Structures");
                    }
                }
                else
                {
                    // The new workbook's first sheet is used as is, and one copy of it supplies
                    // the second sheet.
                    workbook = SpreadsheetGear.Factory.GetWorkbook();
                    worksheetPipe = workbook.Worksheets[0];
                    worksheetStructure = (SpreadsheetGear.IWorksheet)worksheetPipe.CopyAfter(worksheetPipe);
                    worksheetPipe.Name = GetName(workbook, isSplitSheet ? "Pipe" : "All");
                    worksheetStructure.Name = GetName(workbook, "Structures");
                }

                #region Properties

                // Properties typed Both appear in both lists, so such a column is written on the
                // pipe sheet and on the structure sheet.
                List<PropertyItem> lstPipeProperties = (from p in lstPropertiesAdded where (p.Type == NetworkType.Both || p.Type == NetworkType.Pipe) select p).ToList();
                List<PropertyItem> lstStructureProperties = (from p in lstPropertiesAdded where (p.Type == NetworkType.Both || p.Type == NetworkType.Structure) select p).ToList();

                if (dictPropertiesAddedToSheets.Keys.Contains(WorkbookSheet.Pipe))
                {
                    // Sorts by the position of the uppercased DisplayName in the sheet's saved
                    // column list. Names missing from that list get index -1 and, because OrderBy
                    // is stable, come first in their original order. For example, with a saved
                    // list of LENGTH, SLOPE, the properties Slope, Material, Length come out as
                    // Material, Length, Slope.
                    lstPipeProperties = lstPipeProperties.OrderBy(p => dictPropertiesAddedToSheets[WorkbookSheet.Pipe].IndexOf(p.DisplayName.ToUpper())).ToList();
                }

                if (dictPropertiesAddedToSheets.Keys.Contains(WorkbookSheet.Structure))
                {
                    lstStructureProperties = lstStructureProperties.OrderBy(p => dictPropertiesAddedToSheets[WorkbookSheet.Structure].IndexOf(p.DisplayName.ToUpper())).ToList();
                }
                #endregion

                // The anchor rows are saved before the header offset is added. They mark where the
                // header sits and are passed to AddRowCells as startRow minus one, the row it
                // reads for existing custom-column headers.
                int structUsedRow = rowIndexStructure;
                int pipeUsedRow = rowIndexPipe;

                // On new sheets the header is written before the data. On existing sheets it is
                // written after the rows, because AddRowCells compares the current header cells
                // with custom property names and must still see the sheet's old header text.
                if (isIncludeHeader && !isWriteExisting)
                {
                    AddHeader(rowIndexPipe, colIndexPipe, worksheetPipe, isSplitSheet ? lstPipeProperties : lstPropertiesAdded);
                    AddHeader(rowIndexStructure, colIndexStructure, worksheetStructure, lstStructureProperties);
                }
                if (isIncludeHeader)
                {
                    // Data starts one row below the anchor whenever a header is wanted, including
                    // in an existing sheet, where the header is rewritten later.
                    rowIndexPipe = rowIndexPipe + 1;
                    rowIndexStructure = rowIndexStructure + 1;
                }
                if (isSplitSheet)
                {
                    // Parts are filtered by type the same way as their properties, and the row
                    // index moves down one row per part. With an anchor at row 2 and a header,
                    // three pipes fill rows 3, 4 and 5.
                    List<PipeNetworkPart> pipeParts = (from p in lstPartsAdded where (p.Type == NetworkType.Both || p.Type == NetworkType.Pipe) select p).ToList();
                    for (int i = 0; i < pipeParts.Count(); i++)
                    {
                        AddRowCells(pipeUsedRow + 1, rowIndexPipe, colIndexPipe, worksheetPipe, pipeParts[i], lstPipeProperties, dtMiddleGrid, customCellValues);
                        rowIndexPipe++;
                    }

                    List<PipeNetworkPart> structureParts = (from p in lstPartsAdded where (p.Type == NetworkType.Both || p.Type == NetworkType.Structure) select p).ToList();
                    for (int i = 0; i < structureParts.Count(); i++)
                    {
                        AddRowCells(structUsedRow + 1, rowIndexStructure, colIndexStructure, worksheetStructure, structureParts[i], lstStructureProperties, dtMiddleGrid, customCellValues);
                        rowIndexStructure++;
                    }
                }
                else
                {
                    // In combined mode every part, of any type, goes on one sheet with the full
                    // property list in the order it was given; the saved sheet order is not
                    // applied here.
                    for (int i = 0; i < lstPartsAdded.Count(); i++)
                    {
                        AddRowCells(pipeUsedRow + 1, rowIndexPipe, colIndexPipe, worksheetPipe, lstPartsAdded[i], lstPropertiesAdded, dtMiddleGrid, customCellValues);
                        rowIndexPipe++;
                    }
                }

                // The header at the anchor row is rewritten only after all data rows, once
                // AddRowCells has made its comparisons against the old header text.
                if (isIncludeHeader & isWriteExisting)
                {
                    AddHeader(pipeUsedRow, colIndexPipe, worksheetPipe, isSplitSheet ? lstPipeProperties : lstPropertiesAdded);
                    AddHeader(structUsedRow, colIndexStructure, worksheetStructure, lstStructureProperties);
                }

                worksheetPipe.Cells[worksheetPipe.UsedRange.Address].WrapText = false; //Preventing new lines if existing cells have new line
                // Column widths are fitted after every value is written, so they match the final
                // content of the used range.
                worksheetPipe.Cells[worksheetPipe.UsedRange.Address].Columns.AutoFit();
                worksheetStructure.Cells[worksheetStructure.UsedRange.Address].WrapText = false;
                worksheetStructure.Cells[worksheetStructure.UsedRange.Address].Columns.AutoFit();

                // The pressure export writes a different text into the same hidden cell, so DD1
                // tells the two kinds of export apart.
                worksheetPipe.Cells["DD1"].Value = "PipeNetwork"; //For internal use
                worksheetPipe.Cells["DD:DD"].Columns.Hidden = true;
                worksheetStructure.Cells["DD1"].Value = "PipeNetwork"; //For internal use
                worksheetStructure.Cells["DD:DD"].Columns.Hidden = true;

                // In combined mode the structure sheet is only a placeholder and is removed before
                // the save, leaving the combined sheet alone.
                if (!isSplitSheet) worksheetStructure.Delete();
                // SaveAs writes the OpenXML workbook format whatever the extension of path,
                // replacing any file already there.
                workbook.SaveAs(path, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
                return true;
            }
            catch (Exception es)
            {
                MessageHandler.ShowMessage(es.Message, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Exports pressure-network parts in the same steps as the gravity-network overload. In
        /// split mode pipes, fittings and appurtenances each get their own sheet and property list.
        /// In combined mode they share one sheet. Failures are shown, logged through the add-in's
        /// file logger, and reported as false.
        /// </summary>
        internal static bool SaveIntoExcel(string path, bool isIncludeHeader, List<PressureNetworkPart> pressureNetworkParts, List<PropertyItem> propertyItems, Dictionary<PressureNetworkWorkSheet, List<string>> dictPropertiesAddedToSheets,
            List<CustomCellValue> customCellValues, bool isSplitSheet, string pipeSheetName, string fittingSheetName, string appurtenanceSheetName,
            bool isWriteExisting, string cellAddressPipe, string cellAddressFitting, string cellAddressAppurtenance,
            DataTable dtMiddleGrid)
        {
            try
            {
                SpreadsheetGear.IWorkbook workbook = null;
                SpreadsheetGear.IWorksheet worksheetPipe = null;
                SpreadsheetGear.IWorksheet worksheetFitting = null;
                SpreadsheetGear.IWorksheet worksheetAppurtenance = null;

                int rowIndexPipe = 0;
                int rowIndexFitting = 0;
                int rowIndexAppurtenance = 0;
                int colIndexPipe = 0;
                int colIndexFitting = 0;
                int colIndexAppurtenance = 0;

                // The choice of sheets and anchors follows the gravity-network overload, extended
                // to a third sheet.
                if (File.Exists(path))
                {
                    workbook = SpreadsheetGear.Factory.GetWorkbook(path);
                    if (isWriteExisting)
                    {
                        if (isSplitSheet)
                        {
                            worksheetPipe = workbook.Worksheets[pipeSheetName];
                            worksheetFitting = workbook.Worksheets[fittingSheetName];
                            worksheetAppurtenance = workbook.Worksheets[appurtenanceSheetName];
                            rowIndexPipe = worksheetPipe.Cells[cellAddressPipe].Row;
                            colIndexPipe = worksheetPipe.Cells[cellAddressPipe].Column;
                            rowIndexFitting = worksheetFitting.Cells[cellAddressFitting].Row;
                            colIndexFitting = worksheetFitting.Cells[cellAddressFitting].Column;
                            rowIndexAppurtenance = worksheetAppurtenance.Cells[cellAddressAppurtenance].Row;
                            colIndexAppurtenance = worksheetAppurtenance.Cells[cellAddressAppurtenance].Column;
                        }
                        else
                        {
                            // In combined mode the output sheet is found by fittingSheetName and
                            // anchored at cellAddressFitting. The two added sheets stand in for
                            // fittings and appurtenances and are deleted before saving.
                            worksheetPipe = workbook.Worksheets[fittingSheetName];
                            worksheetFitting = workbook.Worksheets.Add();
                            worksheetAppurtenance = workbook.Worksheets.Add();
                            rowIndexPipe = worksheetPipe.Cells[cellAddressFitting].Row;
                            colIndexPipe = worksheetPipe.Cells[cellAddressFitting].Column;
                            rowIndexFitting = worksheetFitting.Cells[cellAddressPipe].Row;
                            colIndexFitting = worksheetFitting.Cells[cellAddressPipe].Column;
                            rowIndexAppurtenance = worksheetAppurtenance.Cells[cellAddressFitting].Row;
                            colIndexAppurtenance = worksheetAppurtenance.Cells[cellAddressFitting].Column;
                        }
                    }
                    else
                    {
                        worksheetPipe = workbook.Worksheets.Add();
                        worksheetFitting = workbook.Worksheets.Add();
                        worksheetAppurtenance = workbook.Worksheets.Add();
                        worksheetPipe.Name = GetName(workbook, isSplitSheet ? "Pipe" : "All");
                        worksheetFitting.Name = GetName(workbook, "Fitting");
                        worksheetAppurtenance.Name = GetName(workbook, "Appurtenance");
                    }
                }
                else
                {
                    workbook = SpreadsheetGear.Factory.GetWorkbook();
                    worksheetPipe = workbook.Worksheets[0];
                    // Copies of the new workbook's first sheet supply the fitting sheet and,
                    // placed after it, the appurtenance sheet.
                    worksheetFitting = (SpreadsheetGear.IWorksheet)worksheetPipe.CopyAfter(worksheetPipe);
                    worksheetAppurtenance = (SpreadsheetGear.IWorksheet)worksheetPipe.CopyAfter(worksheetFitting);
                    worksheetPipe.Name = GetName(workbook, isSplitSheet ? "Pipe" : "All");
                    worksheetFitting.Name = GetName(workbook, "Fitting");
                    worksheetAppurtenance.Name = GetName(workbook, "Appurtenance");
                }

                #region Properties

                // Properties typed Both go into all three lists, while the pressure-specific types
                // go to one list each.
                List<PropertyItem> lstPipeProperties = (from p in propertyItems where (p.Type == NetworkType.Both || p.Type == NetworkType.PressurePipe) select p).ToList();
                List<PropertyItem> lstFittingProperties = (from p in propertyItems where (p.Type == NetworkType.Both || p.Type == NetworkType.PressureFitting) select p).ToList();
                List<PropertyItem> lstAppurtenanceProperties = (from p in propertyItems where (p.Type == NetworkType.Both || p.Type == NetworkType.PressureAppurtenance) select p).ToList();

                if (dictPropertiesAddedToSheets.Keys.Contains(PressureNetworkWorkSheet.PressurePipe))
                {
                    // As in the gravity export, names absent from the saved list sort first and
                    // keep their relative order.
                    lstPipeProperties = lstPipeProperties.OrderBy(p => dictPropertiesAddedToSheets[PressureNetworkWorkSheet.PressurePipe].IndexOf(p.DisplayName.ToUpper())).ToList();
                }

                if (dictPropertiesAddedToSheets.Keys.Contains(PressureNetworkWorkSheet.PressureFitting))
                {
                    lstFittingProperties = lstFittingProperties.OrderBy(p => dictPropertiesAddedToSheets[PressureNetworkWorkSheet.PressureFitting].IndexOf(p.DisplayName.ToUpper())).ToList();
                }
                if (dictPropertiesAddedToSheets.Keys.Contains(PressureNetworkWorkSheet.PressureAppurtenance))
                {
                    lstAppurtenanceProperties = lstAppurtenanceProperties.OrderBy(p => dictPropertiesAddedToSheets[PressureNetworkWorkSheet.PressureAppurtenance].IndexOf(p.DisplayName.ToUpper())).ToList();
                }
                #endregion

                // The anchor rows are kept for the later header rewrite and as the row AddRowCells
                // reads for existing custom headers.
                int appurtenanceUsedRow = rowIndexAppurtenance;
                int fittingUsedRow = rowIndexFitting;
                int pipeUsedRow = rowIndexPipe;

                // The header is written first only on new sheets. On existing sheets it is written
                // after the data, so that AddRowCells still sees the old header text.
                if (isIncludeHeader && !isWriteExisting)
                {
                    AddHeader(rowIndexPipe, colIndexPipe, worksheetPipe, isSplitSheet ? lstPipeProperties : propertyItems);
                    AddHeader(rowIndexAppurtenance, rowIndexAppurtenance, worksheetAppurtenance, isSplitSheet ? lstAppurtenanceProperties : propertyItems);
                    AddHeader(rowIndexFitting, colIndexFitting, worksheetFitting, lstFittingProperties);
                }
                if (isIncludeHeader)
                {
                    rowIndexPipe = rowIndexPipe + 1;
                    rowIndexFitting = rowIndexFitting + 1;
                    rowIndexAppurtenance = rowIndexAppurtenance + 1;
                }
                if (isSplitSheet)
                {
                    // Each of the three loops filters the parts by its own type and moves its own
                    // row index down one row per part.
                    List<PressureNetworkPart> pipeParts = (from p in pressureNetworkParts where (p.Type == NetworkType.Both || p.Type == NetworkType.PressurePipe) select p).ToList();
                    for (int i = 0; i < pipeParts.Count(); i++)
                    {
                        AddRowCells(pipeUsedRow + 1, rowIndexPipe, colIndexPipe, worksheetPipe, pipeParts[i], lstPipeProperties, dtMiddleGrid, customCellValues);
                        rowIndexPipe++;
                    }

                    List<PressureNetworkPart> fittingParts = (from p in pressureNetworkParts where (p.Type == NetworkType.Both || p.Type == NetworkType.PressureFitting) select p).ToList();
                    for (int i = 0; i < fittingParts.Count(); i++)
                    {
                        AddRowCells(fittingUsedRow + 1, rowIndexFitting, colIndexFitting, worksheetFitting, fittingParts[i], lstFittingProperties, dtMiddleGrid, customCellValues);
                        rowIndexFitting++;
                    }

                    List<PressureNetworkPart> appurtenanceParts = (from p in pressureNetworkParts where (p.Type == NetworkType.Both || p.Type == NetworkType.PressureAppurtenance) select p).ToList();
                    for (int i = 0; i < appurtenanceParts.Count(); i++)
                    {
                        AddRowCells(appurtenanceUsedRow + 1, rowIndexAppurtenance, colIndexAppurtenance, worksheetAppurtenance, appurtenanceParts[i], lstAppurtenanceProperties, dtMiddleGrid, customCellValues);
                        rowIndexAppurtenance++;
                    }
                }
                else
                {
                    // In combined mode all parts are written to the output sheet and again to the
                    // placeholder appurtenance sheet. That sheet is deleted before the save, so
                    // only the first set reaches the file.
                    for (int i = 0; i < pressureNetworkParts.Count(); i++)
                    {
                        AddRowCells(pipeUsedRow + 1, rowIndexPipe, colIndexPipe, worksheetPipe, pressureNetworkParts[i], propertyItems, dtMiddleGrid, customCellValues);
                        rowIndexPipe++;
                    }
                    for (int i = 0; i < pressureNetworkParts.Count(); i++)
                    {
                        AddRowCells(appurtenanceUsedRow + 1, rowIndexAppurtenance, colIndexAppurtenance, worksheetAppurtenance, pressureNetworkParts[i], propertyItems, dtMiddleGrid, customCellValues);
                        rowIndexAppurtenance++;
                    }
                }

                // The header is rewritten at the anchor rows only after all rows are in place.
                if (isIncludeHeader & isWriteExisting)
                {
                    AddHeader(pipeUsedRow, colIndexPipe, worksheetPipe, isSplitSheet ? lstPipeProperties : propertyItems);
                    AddHeader(fittingUsedRow, colIndexFitting, worksheetFitting, lstFittingProperties);
                    AddHeader(appurtenanceUsedRow, colIndexAppurtenance, worksheetAppurtenance, isSplitSheet ? lstAppurtenanceProperties : propertyItems);
                }

                worksheetPipe.Cells[worksheetPipe.UsedRange.Address].WrapText = false; //Preventing new lines if existing cells have new line
                worksheetPipe.Cells[worksheetPipe.UsedRange.Address].Columns.AutoFit();
                worksheetFitting.Cells[worksheetFitting.UsedRange.Address].WrapText = false;
                worksheetFitting.Cells[worksheetFitting.UsedRange.Address].Columns.AutoFit();
                worksheetAppurtenance.Cells[worksheetAppurtenance.UsedRange.Address].WrapText = false;
                worksheetAppurtenance.Cells[worksheetAppurtenance.UsedRange.Address].Columns.AutoFit();

                // This text marks the sheets as a pressure-network export and differs from the
                // gravity-network marker.
                worksheetPipe.Cells["DD1"].Value = "PressureNetwork"; //For internal use
                worksheetPipe.Cells["DD:DD"].Columns.Hidden = true;
                worksheetFitting.Cells["DD1"].Value = "PressureNetwork"; //For internal use
                worksheetFitting.Cells["DD:DD"].Columns.Hidden = true;
                worksheetAppurtenance.Cells["DD1"].Value = "PressureNetwork"; //For internal use
                worksheetAppurtenance.Cells["DD:DD"].Columns.Hidden = true;

                // Both placeholder sheets are removed in combined mode, so the saved file keeps
                // only the combined sheet.
                if (!isSplitSheet)
                {
                    worksheetFitting.Delete();
                    worksheetAppurtenance.Delete();
                }
                workbook.SaveAs(path, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
                return true;
            }
            catch (Exception es)
            {
                MessageHandler.ShowMessage(es.Message, MessageBoxIcon.Error);
                ((AddIn)Commands.CivilAddIn).FileLogger.LogException(es);
                return false;
            }

        }
        /// <summary>
        /// Returns name unchanged when no sheet already has it. Otherwise it appends the current
        /// time in the pattern below, so an existing Pipe sheet makes the new one Pipe followed by
        /// that time text. The comparison is an exact string match.
        /// </summary>
        private static string GetName(SpreadsheetGear.IWorkbook workbook, string name)
        {
            if ((from SpreadsheetGear.IWorksheet x in workbook.Worksheets where x.Name == name select x).Count() > 0)
            {
                return name + DateTime.Now.ToString("yyyy-MM-dd HHmmsss");
            }
            else return name;
        }
        /// <summary>
        /// Writes a value with the shared styling: bold 10-point text for header cells and regular
        /// 9-point text for data cells.
        /// </summary>
        private static void FillCell(SpreadsheetGear.IRange cell, object value, bool isHeader)
        {
            cell.Font.Bold = isHeader;
            cell.Font.Size = isHeader ? 10 : 9;
            cell.Value = value;
        }
        /// <summary>
        /// Writes ID at the start cell and each property's cleaned display name to its right, in
        /// list order, so property k lands at column startCol + k + 1.
        /// </summary>
        private static void AddHeader(int stratRow, int startCol, SpreadsheetGear.IWorksheet destinationSheet, List<PropertyItem> lstProperties)
        {
            FillCell(destinationSheet.Cells[stratRow, startCol], "ID", true);
            for (int col = 0; col < lstProperties.Count; col++)
            {
                string fieldName = lstProperties[col].DisplayName;
                // A name whose last newline comes directly before its last bracket, such as
                // Length\n[m], loses all its newlines and becomes Length[m]. Any other multi-line
                // name has its newlines replaced by spaces, so Start\nOffset becomes Start Offset.
                var lastIndex = fieldName.LastIndexOf("\n");
                if (lastIndex != -1)
                {
                    var checkIndex = fieldName.LastIndexOf("[");
                    if (checkIndex != -1 && checkIndex == lastIndex + 1)
                    {
                        fieldName = fieldName.Replace("\n", "");
                    }
                    else
                    {

                        fieldName = fieldName.Replace("\n", " ");
                    }
                }

                // For groups whose name contains Rules or Catchment, the result is built again
                // from the original DisplayName with the newlines simply removed, overriding the
                // choice made above.
                var group = lstProperties[col].Group.Name.ToString();
                if (group.Contains("Rules") || group.Contains("Catchment"))
                {
                    fieldName = lstProperties[col].DisplayName.Replace("\n", "");
                }

                FillCell(destinationSheet.Cells[stratRow, startCol + (col + 1)],
                         fieldName, true);
            }
        }
        /// <summary>
        /// Finds the part's row by its primary key and returns the value in the column named
        /// propertyName. The table must have a primary key, since Rows.Find throws without one. A
        /// part with no row gives null. An unknown column name throws, and the catch in
        /// SaveIntoExcel turns that into an error message.
        /// </summary>
        private static object GetCellValueFromDataTable(DataTable dtMiddleGrid, long partId, string propertyName)
        {
            DataRow dataRow = dtMiddleGrid.Rows.Find(partId);
            if (dataRow == null)
            {
                return null;
            }
            else
            {
                return dataRow[propertyName];
            }
        }

        /// <summary>
        /// Writes one part as a row: its ID at (usedRow, startCol) and one cell per property to the
        /// right, each value taken from dtMiddleGrid by part ID and display name. startRow - 1 is
        /// the row read for existing header text when deciding whether to leave a custom column
        /// alone. Cells with non-blank values also get a validation list from
        /// Common.AddValidationList.
        /// </summary>
        private static void AddRowCells(int startRow, int usedRow, int startCol, SpreadsheetGear.IWorksheet excelWorkSheet, PipeNetworkPart part, List<PropertyItem> properties, DataTable dtMiddleGrid, List<CustomCellValue> customCellValues)
        {
            FillCell(excelWorkSheet.Cells[usedRow, startCol], part.NetworkPartId.ToString(), false);
            bool IsCopyCustomData = false;
            // For a custom part with no entry in customCellValues, the method compares the ID cell
            // just written with the part's ID. On a match it returns, so the part's attribute
            // cells keep what the sheet already held.
            if (part.IsCustomPart)
            {
                if (customCellValues.Any(c => c.RowId == part.NetworkPartId))
                {
                }
                else
                {
                    if (excelWorkSheet.Cells[usedRow, startCol].Value?.ToString() == part.NetworkPartId.ToString())
                        return;
                    IsCopyCustomData = true;
                }
            }
            IsCopyCustomData = false;
            //fill attribute data
            for (int col = 0; col < properties.Count; col++)
            {
                // A custom property with no entry in customCellValues is skipped when the cell in
                // its column at row startRow - 1 already shows the property's DisplayName, which
                // leaves the existing cell unchanged. Otherwise its cell is written empty instead
                // of taking a grid value.
                if (properties[col].IsCustomProperty)
                {
                    if (customCellValues.Any(c => c.ColumnName == properties[col].Name))
                    {
                    }
                    else
                    {
                        if (excelWorkSheet.Cells[startRow - 1, startCol + (col + 1)].Value?.ToString() == properties[col].DisplayName)
                            continue;
                        IsCopyCustomData = true;
                    }
                }
                // data stays null for a custom column that is being blanked. A null from the
                // lookup also means no validation list is added.
                var data = null as object;
                if (!IsCopyCustomData)
                {
                    data = GetCellValueFromDataTable(dtMiddleGrid, part.NetworkPartId, properties[col].DisplayName);
                }
                FillCell(excelWorkSheet.Cells[usedRow, startCol + (col + 1)],
                  data, false);

                // Validation lists are attached only to cells that received a value, so empty
                // cells stay free of them.
                if (!string.IsNullOrWhiteSpace(data?.ToString()))
                {
                    Common.AddValidationList(
                    excelWorkSheet.Cells[usedRow, startCol + (col + 1)],
                    properties[col]);
                }
                // The flag is reset for each column, so blanking one custom column does not blank
                // the next.
                IsCopyCustomData = false;
            }
        }
        /// <summary>
        /// The same steps as the gravity-network overload, applied to a pressure-network part and
        /// its properties.
        /// </summary>
        private static void AddRowCells(int startRow, int usedRow, int startCol, SpreadsheetGear.IWorksheet excelWorkSheet, PressureNetworkPart part, List<PropertyItem> properties, DataTable dtMiddleGrid, List<CustomCellValue> customCellValues)
        {
            FillCell(excelWorkSheet.Cells[usedRow, startCol], part.NetworkPartId.ToString(), false);
            bool IsCopyCustomData = false;
            if (part.IsCustomPart)
            {
                if (customCellValues.Any(c => c.RowId == part.NetworkPartId))
                {
                }
                else
                {
                    if (excelWorkSheet.Cells[usedRow, startCol].Value?.ToString() == part.NetworkPartId.ToString())
                        return;
                    IsCopyCustomData = true;
                }
            }
            IsCopyCustomData = false;
            //fill attribute data
            for (int col = 0; col < properties.Count; col++)
            {
                if (properties[col].IsCustomProperty)
                {
                    if (customCellValues.Any(c => c.ColumnName == properties[col].Name))
                    {
                    }
                    else
                    {
                        if (excelWorkSheet.Cells[startRow - 1, startCol + (col + 1)].Value?.ToString() == properties[col].DisplayName)
                            continue;
                        IsCopyCustomData = true;
                    }
                }
                var data = null as object;
                if (!IsCopyCustomData)
                {
                    data = GetCellValueFromDataTable(dtMiddleGrid, part.NetworkPartId, properties[col].DisplayName);
                }
                FillCell(excelWorkSheet.Cells[usedRow, startCol + (col + 1)],
                  data, false);

                if (!string.IsNullOrWhiteSpace(data?.ToString()))
                {
                    Common.AddValidationList(
                    excelWorkSheet.Cells[usedRow, startCol + (col + 1)],
                    properties[col]);
                }
                IsCopyCustomData = false;
            }
        }
        /// <summary>
        /// Builds an import table from the sheet. The first used row that contains a cell reading
        /// id, in any case, is the header. Only an ID column and columns whose cleaned name matches
        /// a known part attribute are created. Each later row with a non-empty ID becomes a data
        /// row.
        /// </summary>
        private static DataTable GetDataTableForImport(SpreadsheetGear.IWorksheet worksheet)
        {
            DataTable dt = new DataTable();
            // The names of the known part attributes decide which header columns are kept.
            List<PartAttribute> partAttributesList = (new PartAttribute()).GetAttributes().ToList();
            int startDataRowIndex = -1;
            bool isIDFound = false;
            for (int irow = worksheet.UsedRange.Row; irow < (worksheet.UsedRange.Row + worksheet.UsedRange.RowCount); irow++)
            {
                for (int icol = worksheet.UsedRange.Column; icol < (worksheet.UsedRange.Column + worksheet.UsedRange.ColumnCount); icol++)
                {
                    var coldata = worksheet.Cells[irow, icol].Value;
                    // The scan stops at the first row that holds an id cell. A sheet without one
                    // gives an empty table with no columns.
                    if (coldata != null && coldata.ToString().ToLower().ToString() == "id")
                    {
                        isIDFound = true;
                        break;
                    }
                }
                if (isIDFound)
                {
                    startDataRowIndex = irow + 1;
                    for (int icol = worksheet.UsedRange.Column; icol < (worksheet.UsedRange.Column + worksheet.UsedRange.ColumnCount); icol++)
                    {
                        var coldata = worksheet.Cells[irow, icol].Value;
                        if (coldata != null)
                        {
                            // Column names are normalised: rule words are removed, the first part
                            // from GetMeaningFulColumnInfo is uppercased, and the second part is
                            // appended after a space, with trailing space trimmed.
                            string strColumnName = coldata.ToString().RemoveRuleWord(); //rule updation

                            var meaningfulColInfo = strColumnName.GetMeaningFulColumnInfo();
                            strColumnName = (meaningfulColInfo.Item1.ToUpper() + " " + meaningfulColInfo.Item2).TrimEnd();
                            // Attribute names are compared with " - " turned into a single space
                            // and uppercased, against only the first part of the header. Two
                            // headers that normalise to the same name create just one column.
                            if (strColumnName.ToLower() == "id" || partAttributesList.Any(a => a.Name.Replace(" - ", " ").ToUpper().Equals(meaningfulColInfo.Item1.ToUpper())))
                            {
                                if (!dt.Columns.Contains(strColumnName))
                                    dt.Columns.Add(strColumnName);
                            }
                        }
                    }
                    break;
                }
            }
            if (startDataRowIndex > 0)
            {
                // Rows are read from just below the header, for as many rows as the used range
                // holds. Rows past the data come back empty and are dropped by the ID check below.
                for (int irow = startDataRowIndex; irow < (startDataRowIndex + worksheet.UsedRange.RowCount); irow++)
                {
                    var dr = dt.NewRow();
                    for (int icol = worksheet.UsedRange.Column; icol < (worksheet.UsedRange.Column + worksheet.UsedRange.ColumnCount); icol++)
                    {
                        // Each cell is matched to a table column by its raw header text in upper
                        // case, not by the normalised name built above, so a value is stored only
                        // where the two agree.
                        var coldata = worksheet.Cells[startDataRowIndex - 1, icol].Value;
                        if (coldata != null)
                        {
                            string columnName = coldata.ToString().ToUpper();
                            // Catchment columns are not created in the header pass. One is added
                            // only when the current row's part and the column pass
                            // IsValidCatchmentFound. dr["ID"] must already be filled, so the ID
                            // column has to lie to the left. Rows added earlier get the column's
                            // default value in a newly added column.
                            if (columnName.Contains("(CATCHMENT)"))
                            {
                                if (!IsValidCatchmentFound(columnName, Convert.ToString(dr["ID"])))
                                    continue;
                                if (!dt.Columns.Contains(columnName))
                                    dt.Columns.Add(columnName.ToUpper());
                            }
                            if (dt.Columns.Contains(columnName))
                                dr[columnName.ToUpper()] = worksheet.Cells[irow, icol].Value;
                        }
                    }
                    // An unset dr["ID"] holds DBNull rather than null, so it is the empty text
                    // check that drops rows without an ID.
                    if (dr["ID"] != null && !string.IsNullOrEmpty(dr["ID"].ToString()))
                        dt.Rows.Add(dr);

                }
            }
            // AcceptChanges marks every added row as Unchanged, so later change tracking starts
            // from the imported state.
            dt.AcceptChanges();
            return dt;
        }
        /// <summary>
        /// Accepts a catchment column for a row only when the row's ID parses to a part in
        /// Common.CMPParts and some structure attribute outside the Pipe_In, Pipe_Out and
        /// Calculated_Fields groups matches the header. An ID that fails to parse is looked up as
        /// 0.
        /// </summary>
        private static bool IsValidCatchmentFound(string property, string id)
        {
            long possibleId = 0;
            long.TryParse(id, out possibleId);
            if (Common.CMPParts.Where(x => x.NetworkPartId == possibleId).FirstOrDefault() == null)
            {
                return false;
            }
            var meaningfulColInfo = property.GetMeaningFulColumnInfo();
            // An attribute matches in one of two ways. Its uppercased DisplayName can equal the
            // header with the pipe, structure and rule words removed. Or it can belong to the
            // Catchment group and have a Name that, without newlines, uppercased and trimmed,
            // equals the first part of the header's column info.
            if (Common.CMPartAttributes.Where(x => x.AttributeGroup != AttributeGroup.Pipe_In && x.AttributeGroup != AttributeGroup.Pipe_Out && x.AttributeGroup != AttributeGroup.Calculated_Fields
            && x.NetworkType == NetworkType.Structure && (x.DisplayName.ToUpper().Equals(property.RemovePipeWord().RemoveStructureWord().Trim().RemoveRuleWord()) || x.AttributeGroup.Equals(AttributeGroup.Catchment) && x.Name.Replace("\n", "").ToUpper().Trim().Equals(meaningfulColInfo.Item1))).FirstOrDefault() == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts a worksheet range to a DataTable, following the NoColumnHeaders, NoColumnTypes
        /// and AllText flags. A column's type comes from a part attribute with the same name when
        /// there is one, and otherwise from a sample cell in the column. When
        /// propertyItemsAddedToWorkbook is given, it replaces the full attribute list as the source
        /// of names and types. Hidden rows are left out.
        /// </summary>
        internal static DataTable GetDataTable(SpreadsheetGear.IRange range, List<PropertyItem> propertyItemsAddedToWorkbook, SpreadsheetGear.Data.GetDataFlags flags)
        {

            SpreadsheetGear.IWorksheet worksheet = range.Worksheet;
            SpreadsheetGear.IRange cells = worksheet.Cells;
            // The IValues view reads each cell's raw value with its type, which the typing and
            // value loops switch on.
            SpreadsheetGear.Advanced.Cells.IValues values = (SpreadsheetGear.Advanced.Cells.IValues)worksheet;
            List<PartAttribute> partAttributesList = (new PartAttribute()).GetAttributes().ToList();
            if (propertyItemsAddedToWorkbook != null)
            {
                partAttributesList = new List<PartAttribute>();
                propertyItemsAddedToWorkbook.ForEach(p => { partAttributesList.Add(new PartAttribute() { Id = p.Id, Name = p.Name, DataType = p.DataType }); });
            }
            DataTable ret = new DataTable();

            int row = range.Row;
            int col = range.Column;
            int rows = range.RowCount;
            int cols = range.ColumnCount;

            // row2 and col2 are inclusive bounds. For example, the range A1:C10 gives rows 0 to 9
            // and columns 0 to 2.
            int row2 = row + rows - 1;
            int col2 = col + cols - 1;

            // Create columns first
            int curRow = row;
            if ((flags & SpreadsheetGear.Data.GetDataFlags.NoColumnHeaders) != 0)
            {
                // Fixed column names (Column1, Column2...)
                for (int pcol = col; pcol <= col2; pcol++)
                {

                    // Columns are named by their position in the range, so the third column of the
                    // range becomes Column3.
                    string tmpColumnName = "Column" + (pcol - col + 1).ToString();
                    tmpColumnName = GetColumnName(ret, tmpColumnName);
                    ret.Columns.Add(tmpColumnName);
                }
            }
            else
            {
                // Header row given by the range
                for (int pcol = col; pcol <= col2; pcol++)
                {
                    // Header names are the displayed text of the first range row, and
                    // GetColumnName makes repeated names distinct.
                    string tmpColumnName = cells[curRow, pcol].Text;
                    tmpColumnName = GetColumnName(ret, tmpColumnName);
                    ret.Columns.Add(tmpColumnName);
                }

                // Skipping the header row here means the typing and value loops below start at the
                // first data row.
                curRow++; // Data starts after the header row
            }

            // Types are set only when typing is allowed and at least one data row exists.
            // Otherwise the columns keep the DataColumn default type of string.
            if ((flags & SpreadsheetGear.Data.GetDataFlags.NoColumnTypes) == 0 && curRow <= row2)
            {
                // Determine column types
                for (int pcol = col; pcol <= col2; pcol++)
                {
                    // Columns were added in range order, so the offset from col indexes the
                    // matching DataColumn.
                    DataColumn dataCol = ret.Columns[pcol - col];
                    if ((flags & SpreadsheetGear.Data.GetDataFlags.AllText) != 0)
                    {
                        // TEXT only
                        dataCol.DataType = typeof(string);
                    }
                    else
                    {
                        // Find cell type / value
                        SpreadsheetGear.Advanced.Cells.IValue value = GetValue(values, row2, pcol);

                        // The sample value comes from GetValue. A column with no value in the span
                        // it scans keeps the string type.
                        if (value != null)
                        {
                            // A part attribute whose Name equals the column name decides the type.
                            // Integer attributes are stored as double, and unlisted attribute
                            // types leave the column as string.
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
                                // Without a matching attribute, the sample cell's value type picks
                                // the column type. Error cells give a string column, which fits
                                // the error text that the value loop writes for them.
                                switch (value.Type)
                                {
                                    case SpreadsheetGear.Advanced.Cells.ValueType.Number:
                                        dataCol.DataType = typeof(double);
                                        break;

                                    case SpreadsheetGear.Advanced.Cells.ValueType.Text:
                                    case SpreadsheetGear.Advanced.Cells.ValueType.Error:
                                        dataCol.DataType = typeof(string);
                                        break;

                                    case SpreadsheetGear.Advanced.Cells.ValueType.Logical:
                                        dataCol.DataType = typeof(bool);
                                        break;
                                }
                            }

                        }
                    }
                }
            }

            // Add row data
            if ((flags & SpreadsheetGear.Data.GetDataFlags.AllText) != 0)
            {
                // TEXT only
                int colCount = cols;
                // One array is reused for every row. DataRowCollection.Add copies its values into
                // a new row, so later rows do not change earlier ones.
                string[] values2 = new string[colCount];

                for (; curRow <= row2; curRow++)
                {
                    // Whether a row is hidden is read from its cell in column 0, so a hidden sheet
                    // row is skipped whatever columns the range covers.
                    if (!cells[curRow, 0].Rows.Hidden)
                    {
                        int pcol;
                        string value;

                        for (pcol = col; pcol <= col2; pcol++)
                        {
                            // AllText mode stores each cell's formatted display text rather than
                            // its raw value.
                            value = cells[curRow, pcol].Text;
                            values2[pcol - col] = value;
                        }

                        ret.Rows.Add(values2);
                    }
                }
            }
            else
            {
                // This array is reused across rows in the same way, its values copied by each
                // Rows.Add.
                object[] values2 = new object[cols];
                // Value only
                for (; curRow <= row2; curRow++)
                {
                    if (!cells[curRow, 0].Rows.Hidden)
                    {
                        for (int pcol = col; pcol <= col2; pcol++)
                        {
                            // Each raw value becomes its natural .NET type, and empty cells stay
                            // null. The values must convert to the column types chosen above, or
                            // Rows.Add throws.
                            SpreadsheetGear.Advanced.Cells.IValue value = values[curRow, pcol];
                            object valObj = null;

                            if (value != null)
                            {
                                switch (value.Type)
                                {
                                    case SpreadsheetGear.Advanced.Cells.ValueType.Number:
                                        valObj = value.Number;
                                        break;

                                    case SpreadsheetGear.Advanced.Cells.ValueType.Text:
                                        valObj = value.Text;
                                        break;

                                    case SpreadsheetGear.Advanced.Cells.ValueType.Logical:
                                        valObj = value.Logical;
                                        break;

                                    case SpreadsheetGear.Advanced.Cells.ValueType.Error:
                                        // Error cells become text built from the error's name,
                                        // uppercased and placed between # and !.
                                        valObj = "#" + value.Error.ToString().ToUpper() + "!";
                                        break;
                                }
                            }

                            values2[pcol - col] = valObj;
                        }
                        ret.Rows.Add(values2);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the first non-null value in column col from row 1 through row2, or null if that
        /// whole span is empty. The scan starts at sheet row 1, whatever the range's own first row
        /// is.
        /// </summary>
        private static SpreadsheetGear.Advanced.Cells.IValue GetValue(SpreadsheetGear.Advanced.Cells.IValues values, int row2, int col)
        {
            for (int row = 1; row <= row2; row++)
            {
                if (values[row, col] != null)
                {
                    return values[row, col];
                }
            }

            return null;
        }

        /// <summary>
        /// A name equal to an existing trimmed column name gets the match count appended. For
        /// example, a second "Name" becomes "Name1". The count grows until the name is free in the
        /// table, which compares names without regard to case.
        /// </summary>
        private static string GetColumnName(DataTable dataTable, string columnName)
        {
            List<string> tmpColNames = new List<string>();
            foreach (DataColumn dcToken in dataTable.Columns)
            {
                tmpColNames.Add(dcToken.ColumnName.Trim());
            }
            // Counts trimmed names equal to the new one. For example, with Name and Name1 already
            // present, a new Name counts one match, finds Name1 taken, and returns Name2.
            int count = tmpColNames.Where(x => x == columnName).Count();
            if (count > 0 || dataTable.Columns.Contains(columnName))
            {
                if (count == 0) count = 1;
                while (dataTable.Columns.Contains(columnName + count.ToString())) count++;
                return columnName + count.ToString();
            }
            return columnName;
        }
    }
}
