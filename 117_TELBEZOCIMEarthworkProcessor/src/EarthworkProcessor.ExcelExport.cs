/*
 * Exports earthwork set data to an Excel workbook using SpreadsheetGear. The internal
 * ExportDataColumnsToExcel takes the included data columns from user settings, sorted by Order,
 * and sizes the sheet with GetRowsAndColumnsInExcelExport. The private overload then opens or
 * creates the workbook, fills its first worksheet, saves it as Open XML, and the entry method
 * opens the saved file. The worksheet gets an optional title, an optional header row, one row per
 * set, one row per region under it, a blank separator after each set and an optional totals row.
 * Cell values are found by matching each column's Field against the keys of FirstLookup (sets),
 * SecondLookup (regions) and ThirdLookup (totals).
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Autodesk.AutoCAD.ApplicationServices;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.Wpf.Shared;
using SpreadsheetGear;

namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// Earthwork Processor
    /// </summary>
    internal partial class EarthworkProcessor : ProgressReporter
    {
        #region Methods

        /// <summary>
        /// Returns the display suffix for a column's unit, or an empty string. It finds the first
        /// configured column whose Field matches, then parses its Unit case-insensitively as an
        /// AreaUnit, then a VolumeUnit, then a DistanceUnit. Enum.Parse throws when the text names
        /// no member, and the empty catch moves on to the next enum. The result is empty when no
        /// column matches, no enum accepts the text, or the parsed member has no case in its
        /// switch.
        /// </summary>
        private static string GetUnitFromDataColumn(string dataColumn)
        {
            try
            {
                var numericFieldFormattings = UserSettings.Default.EarthworkProcessorSettings.ExcelOrTableExportSettings.DataColumns
                    .Where(dc => dc.Field.Equals(dataColumn))
                    .Select(dc => dc.NumericFieldFormattings)
                    .FirstOrDefault();

                // When no configured column has this field, this is null and the method falls
                // through to the empty result.
                if (numericFieldFormattings is object)
                {
                    try
                    {
                        switch ((AreaUnit)Enum.Parse(typeof(AreaUnit), numericFieldFormattings.Unit, true))
                        {
                            case Enums.AreaUnit.SquareMeter: return Strings._sq__m;
                            case Enums.AreaUnit.SquareFoot: return Strings._sq__ft;
                            case Enums.AreaUnit.Acre: return Strings._ac;
                            case Enums.AreaUnit.Hectare: return Strings._ha;
                            case Enums.AreaUnit.SquareKilometer: return Strings._sq__km;
                            case Enums.AreaUnit.SquareMile: return Strings._sq__mi;
                            case Enums.AreaUnit.SquareYard: return Strings._sq__yd;
                            default:
                                break;
                        }
                    }
                    catch { }

                    // Reached only when the text was not an area unit or parsed to an area member
                    // without a case.
                    try
                    {
                        switch ((TELBEZO.CIM.EarthworkProcessor.Enums.VolumeUnit)Enum.Parse(typeof(TELBEZO.CIM.EarthworkProcessor.Enums.VolumeUnit), numericFieldFormattings.Unit, true))
                        {
                            case TELBEZO.CIM.EarthworkProcessor.Enums.VolumeUnit.CubicMeter: return Strings._cu__m;
                            case TELBEZO.CIM.EarthworkProcessor.Enums.VolumeUnit.CubicFoot: return Strings._cu__ft;
                            case TELBEZO.CIM.EarthworkProcessor.Enums.VolumeUnit.CubicYard: return Strings._cu__yd;
                            default:
                                break;
                        }
                    }
                    catch { }


                    try
                    {
                        switch ((DistanceUnit)Enum.Parse(typeof(DistanceUnit), numericFieldFormattings.Unit, true))
                        {
                            case DistanceUnit.Meter: return Strings._m;
                            case DistanceUnit.Kilometer: return Strings._km;
                            case DistanceUnit.Decimeter: return Strings._dm;
                            case DistanceUnit.Millimeter: return Strings._mm;
                            case DistanceUnit.Foot: return Strings._ft;
                            case DistanceUnit.Inch: return Strings._in;
                            case DistanceUnit.Yard: return Strings._yd;
                            case DistanceUnit.Mile: return Strings._mi;
                            default:
                                break;
                        }
                    }
                    catch { }
                }
            }
            catch
            {
                return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Counts the sheet rows the export will write, matching the row advances in
        /// PopulateWorksheetWithEarthworkData. Each set takes its own row, one row per region and a
        /// blank separator, hence +2. The last separator is dropped when no totals row follows.
        /// Example: title and headers on, sets with 3 and 1 regions, totals on gives 1+1+5+3+1 =
        /// 11. If an exception is reported, columns stays 0 unless it was already set, so the
        /// caller skips the export.
        /// </summary>
        private static void GetRowsAndColumnsInExcelExport(List<EarthworkSetWrapper> wrapperList, ExcelOrTableExportSettings excelExportSettings, List<DataColumn> includedColumns, out int rows, out int columns)
        {
            rows = 0;
            columns = 0;

            try
            {
                if (excelExportSettings.IncludeTitle) { rows++; }
                if (excelExportSettings.IncludeHeaders) { rows++; }

                foreach (var wrapper in wrapperList)
                {
                    rows += wrapper.Regions.Count + 2;
                }

                if (excelExportSettings.DisplayTotal) { rows++; }
                else { rows--; }

                columns = includedColumns.Count();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, "A problem occurred while trying to generate an Excel Export", null);
            }
        }

        /// <summary>
        /// Returns true only after the workbook is saved and opened. It returns false when nothing
        /// is to be exported or saving failed.
        /// </summary>
        internal static bool ExportDataColumnsToExcel(List<EarthworkSetWrapper> wrapperList, string path)
        {
            var progressEventArgs = new ProgressEventArgs(true, false);

            var excelOrTableExportSettings = UserSettings.Default.EarthworkProcessorSettings.ExcelOrTableExportSettings;

            var sortedColumns = excelOrTableExportSettings.DataColumns.Where(c => c.Included).OrderBy(c => c.Order).ToList();

            GetRowsAndColumnsInExcelExport(wrapperList, excelOrTableExportSettings, sortedColumns, out var totalRows, out var totalColumns);

            // A product of zero or less means there is nothing to write. That covers no included
            // columns, or rows = -1 when title, headers and totals are off and there are no sets.
            if (totalRows * totalColumns > 0)
            {
                // Reports the export as not started, with -1 as the progress value.
                RaiseProgressEvent(progressEventArgs, Processor.LOCGenerateExcelOrTableExport.LOCNotStarted, Strings.LOCMaxProgressCount, -1);

                if (ExportDataColumnsToExcel(wrapperList, excelOrTableExportSettings, sortedColumns, totalRows, totalColumns, path))
                {
                    // Opens the freshly saved workbook for the user.
                    Process.Start(path);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the data into the first worksheet of the target file and saves it. SaveAs
        /// failures show a message box. Any other failure goes to the add-in's exception handler,
        /// including a bad Capitalization setting thrown from population. Both failure paths return
        /// false.
        /// </summary>
        private static bool ExportDataColumnsToExcel(List<EarthworkSetWrapper> wrapperList, ExcelOrTableExportSettings excelOrTableExportSettings, List<DataColumn> includedColumns, int totalRows, int totalColumns, string excelOutputWorkbookPath)
        {
            var workbookSet = Factory.GetWorkbookSet();

            try
            {
                IWorkbook workbook;
                // An existing file is reopened rather than replaced, so any other worksheets in it
                // are kept and only the first sheet is rewritten.
                if (File.Exists(excelOutputWorkbookPath))
                {
                    workbook = workbookSet.Workbooks.Open(excelOutputWorkbookPath);
                }
                else
                {
                    workbook = workbookSet.Workbooks.Add();
                }

                var worksheet = workbook.Worksheets[0];

                PopulateWorksheetWithEarthworkData(wrapperList, worksheet, excelOrTableExportSettings, includedColumns, totalRows, totalColumns);

                try
                {
                    // Always saves as Open XML, whatever format the reopened file had.
                    workbook.SaveAs(excelOutputWorkbookPath, FileFormat.OpenXMLWorkbook);
                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, TELBEZO.CIM.EarthworkProcessor.Processor.LOCAnItemWithTheSameKeyHasAlreadyBeenAdded, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, TELBEZO.CIM.EarthworkProcessor.Processor.LOCWhileExportingTo, null);
            }
            finally
            {
                // Runs on success and failure alike, closing every workbook in the set so nothing
                // is left open.
                workbookSet.Workbooks.Close();
            }
            return false;
        }

        /// <summary>
        /// Lays out the sheet top to bottom, with `row` as the running zero-based row index. The
        /// row advances here must stay in step with the count from GetRowsAndColumnsInExcelExport.
        /// Column position colIndex follows the sorted order of includedColumns.
        /// </summary>
        private static void PopulateWorksheetWithEarthworkData(List<EarthworkSetWrapper> wrapperList, IWorksheet worksheet, ExcelOrTableExportSettings excelOutputWorkbookSettings, List<DataColumn> includedColumns, int totalRows, int totalColumns)
        {
            // Unmerges before clearing, so a merged title left by an earlier export in a reopened
            // file does not span the new layout.
            if (worksheet.UsedRange.CellCount > 1) { worksheet.UsedRange.UnMerge(); }

            worksheet.Cells.ClearFormats();
            worksheet.Cells.ClearContents();

            // Enum.Parse throws if the setting names no Capitalization member. The exception is
            // not caught here and reaches the caller's handler.
            var capitalization = (Capitalization)Enum.Parse(typeof(Capitalization), excelOutputWorkbookSettings.Capitalization, true);

            var row = 0;
            var lastCol = totalColumns;

            // Left-aligns the whole export area first; the title cell overrides this with centring
            // below.
            worksheet.Cells[row, 0, totalRows, lastCol - 1].HorizontalAlignment = HAlign.Left;

            if (excelOutputWorkbookSettings.IncludeTitle)
            {
                // The title is merged across every included column, set in bold, centred and made
                // two points larger.
                worksheet.Cells[row, 0, row, lastCol - 1].Merge();
                worksheet.Cells[row, 0].Value = excelOutputWorkbookSettings.Title.RemoveReservedCharacters_Capitalize(capitalization);
                worksheet.Cells[row, 0, row, lastCol - 1].Font.Bold = true;
                worksheet.Cells[row, 0].HorizontalAlignment = HAlign.Center;

                worksheet.Cells[row, 0].Font.Size += 2;

                row++;
            }

            // Field names in display order; index colIndex in this list is the sheet column.
            var spreadsheetDisplayedColumns = new List<string>(includedColumns.Select(dc => dc.Field));

            if (excelOutputWorkbookSettings.IncludeHeaders)
            {
                worksheet.Cells[row, 0, row, lastCol - 1].Font.Bold = true;

                for (var colIndex = 0; colIndex < lastCol; colIndex++)
                {
                    if (excelOutputWorkbookSettings.IncludeUnits)
                    {
                        // The lookups yield key/value pairs, and a default pair has a null Key. A
                        // null therefore means the field is not a key in that lookup.
                        var sectionFieldName = FirstLookup.Where(kvp => kvp.Key.Equals(spreadsheetDisplayedColumns[colIndex])).FirstOrDefault().Key;

                        if (sectionFieldName is null)
                        {
                            sectionFieldName = SecondLookup.Where(kvp => kvp.Key.Equals(spreadsheetDisplayedColumns[colIndex])).FirstOrDefault().Key;
                        }

                        // A unit suffix is added only for fields that FirstLookup or SecondLookup
                        // knows. For example, a field configured in square meters gets the
                        // square-meter suffix appended to its name.
                        if (sectionFieldName is object)
                        {
                            worksheet.Cells[row, colIndex].Value = (spreadsheetDisplayedColumns[colIndex] + GetUnitFromDataColumn(sectionFieldName)).RemoveReservedCharacters_Capitalize(capitalization); ;
                        }
                        else
                        {
                            worksheet.Cells[row, colIndex].Value = spreadsheetDisplayedColumns[colIndex].RemoveReservedCharacters_Capitalize(capitalization);
                        }
                    }
                    else
                    {
                        worksheet.Cells[row, colIndex].Value = spreadsheetDisplayedColumns[colIndex].RemoveReservedCharacters_Capitalize(capitalization);
                    }
                }

                row++;
            }

            foreach (var earthworkSetWrapper in wrapperList)
            {
                for (var colIndex = 0; colIndex < lastCol; colIndex++)
                {
                    // When several included columns share a field, the first one's formatting is
                    // used for every occurrence.
                    var dataColumn = includedColumns.FirstOrDefault(dc => dc.Field.Equals(spreadsheetDisplayedColumns[colIndex]));

                    // Only entries with a non-empty value count. That value is the property key
                    // passed to GetPropertyValue. A field without such an entry leaves the set's
                    // cell empty.
                    var sectionPopertyKey = FirstLookup.Where(kvp => !string.IsNullOrEmpty(kvp.Value) && kvp.Key.Equals(dataColumn.Field)).FirstOrDefault().Value;

                    if (sectionPopertyKey is object)
                    {
                        var value = GetPropertyValue(earthworkSetWrapper, dataColumn, sectionPopertyKey, false, false).RemoveReservedCharacters_Capitalize(capitalization);
                        if (value is object)
                        {
                            worksheet.Cells[row, colIndex].Value = value;

                            // FormatNumericCell decides from the column's numeric formatting and
                            // the written text whether a number format applies. Otherwise the cell
                            // keeps the general format.
                            if (FormatNumericCell(dataColumn.NumericFieldFormattings, value, out var formatString))
                            {
                                worksheet.Cells[row, colIndex].NumberFormat = formatString;
                            }
                        }
                    }
                }

                row++;

                foreach (var region in earthworkSetWrapper.Regions)
                {
                    for (var colIndex = 0; colIndex < lastCol; colIndex++)
                    {
                        var dataColumn = includedColumns.FirstOrDefault(dc => dc.Field.Equals(spreadsheetDisplayedColumns[colIndex]));

                        // Region rows use SecondLookup. MassProposed and MassExisting are skipped
                        // for regions, so those cells stay blank on region rows.
                        var regionPopertyKey = SecondLookup.Where(kvp => !string.IsNullOrEmpty(kvp.Value) && kvp.Key.Equals(dataColumn.Field)).FirstOrDefault().Value;
                        if (regionPopertyKey is string regionPopertyKeyValue && !regionPopertyKeyValue.Equals(nameof(Strings.MassProposed)) && !regionPopertyKeyValue.Equals(nameof(Strings.MassExisting)))
                        {
                            var value = GetPropertyValue(region, earthworkSetWrapper, dataColumn, regionPopertyKeyValue, false, false).RemoveReservedCharacters_Capitalize(capitalization);
                            if (value is object)
                            {
                                worksheet.Cells[row, colIndex].Value = value;

                                if (FormatNumericCell(dataColumn.NumericFieldFormattings, value, out var formatString))
                                {
                                    worksheet.Cells[row, colIndex].NumberFormat = formatString;
                                }
                            }
                        }
                    }
                    // Each region takes exactly one row, even when none of its cells were filled.
                    row++;
                }

                // Leaves a blank separator row after each set; this is the second of the +2 rows
                // counted per set.
                row++;
            }

            // The totals row goes where the separator after the last set would have ended, at the
            // final counted row.
            if (excelOutputWorkbookSettings.DisplayTotal)
            {
                worksheet.Cells[row, 0, row, lastCol - 1].Font.Bold = true;

                for (var colIndex = 0; colIndex < lastCol; colIndex++)
                {
                    var dataColumn = includedColumns.FirstOrDefault(dc => dc.Field.Equals(spreadsheetDisplayedColumns[colIndex]));

                    // ThirdLookup maps a column's field to a total key. Fields without a key leave
                    // their total cell blank.
                    var totalPopertyKey = ThirdLookup.Where(kvp => kvp.Key.Equals(dataColumn.Field)).FirstOrDefault().Value;
                    if (totalPopertyKey is object)
                    {
                        // The column mapped to Earthwork carries the "Total" label instead of a
                        // number.
                        if (totalPopertyKey.Equals(nameof(Strings.Earthwork)))
                        {
                            worksheet.Cells[row, colIndex].Value = Strings.Total.RemoveReservedCharacters_Capitalize(capitalization);
                        }
                        else
                        {
                            var addDataTableHeaderValue = false;
                            string value = string.Empty;
                            // Each recognised key sums one wrapper property across all sets and
                            // formats it with the column's numeric settings. Unrecognised keys
                            // leave the cell empty.
                            switch (totalPopertyKey)
                            {
                                case nameof(Strings.ExteriorShpPath): value = FormatNumericValue(wrapperList.Sum(wrapper => wrapper.TotalOffsiteCut), dataColumn.NumericFieldFormattings, false, false); addDataTableHeaderValue = true; break;
                                case nameof(Strings.AllShpPath): value = FormatNumericValue(wrapperList.Sum(wrapper => wrapper.TotalOffsiteFill), dataColumn.NumericFieldFormattings, false, false); addDataTableHeaderValue = true; break;
                                case nameof(Strings.TotalArea):
                                    // If summing or formatting the area throws, the flag stays
                                    // false and the total area cell is left blank.
                                    try
                                    {
                                        value = FormatNumericValue(wrapperList.Sum(wrapper => wrapper.TotalArea), dataColumn.NumericFieldFormattings, false, false); addDataTableHeaderValue = true;
                                    }
                                    catch { }

                                    break;
                                case nameof(Strings.TotalOffsiteCut): value = FormatNumericValue(wrapperList.Sum(wrapper => wrapper.TotalOffsiteCut), dataColumn.NumericFieldFormattings, false, false); addDataTableHeaderValue = true; break;
                                // The nullable Sum skips null values and gives zero when every
                                // value is null, so Value always has a result here.
                                case nameof(Strings.TotalOnsiteCut): value = FormatNumericValue(wrapperList.Sum(wrapper => wrapper.TotalOnsiteCut).Value, dataColumn.NumericFieldFormattings, false, false); addDataTableHeaderValue = true; break;
                                default: break;
                            }

                            if (addDataTableHeaderValue)
                            {
                                worksheet.Cells[row, colIndex].Value = value;

                                if (FormatNumericCell(dataColumn.NumericFieldFormattings, value, out var formatString))
                                {
                                    worksheet.Cells[row, colIndex].NumberFormat = formatString;
                                }
                            }
                        }
                    }
                }
            }

            // After autofitting, each used column is widened by half a width unit, adding a small
            // margin beyond the fitted content.
            worksheet.UsedRange.EntireColumn.AutoFit();

            for (var autoColIndex = 0; autoColIndex < worksheet.UsedRange.Columns.ColumnCount; autoColIndex++)
            {
                worksheet.UsedRange.Columns[0, autoColIndex].EntireColumn.ColumnWidth += 0.5;
            }
        }
        #endregion Methods
    }
}
