/*
 * Writes earthwork sets and their regions to the first worksheet of an Excel workbook with
 * SpreadsheetGear, then opens the saved file. ExportToExcel picks the visible data columns in
 * display order, sizes the sheet with CalculateRowAndColumnCount, and passes that size to
 * WriteToExcel, which opens or creates the workbook and saves it as OpenXML.
 * ManageExcelSheetDataForHeadersAndRows clears the sheet and fills it from the top: an optional
 * title, optional headers, then per set one set row, its region rows and a blank row, and optional
 * totals. GetDisplayUnit adds a unit suffix to header text. The sheet layout must follow the same
 * row rules as the counting step, because that count sets the alignment range.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using SpreadsheetGear;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.EarthworkProcessor
{
    internal partial class EarthworkProcessor : AddinHelper
    {
        /// <summary>
        /// Returns a suffix with a leading space, such as " (m³)", to append to a header. It finds
        /// the first configured column whose SourcePlobName matches, then tries its Unit text as an
        /// area unit, then a volume unit, then a distance unit. It returns an empty string when no
        /// column matches or no enum case fits.
        /// </summary>
        private static string GetDisplayUnit(string propertyName)
        {
            try
            {
                var formatting = UserSettings.Current.EarthworkProcessorSettings.ExcelOrTableExportSettings.DataColumns
                                             .Where(x => x.SourcePlobName == propertyName)
                                             .Select(x => x.NumericFieldFormattings).FirstOrDefault();
                // A missing column or one without numeric formatting gives no suffix.
                if (formatting != null)
                {
                    try
                    {
                        // The parse ignores case, so "squaremeter" also matches. When the name is
                        // not an AreaUnit, Enum.Parse throws, the empty catch swallows it, and the
                        // volume check runs next.
                        switch ((AreaUnit)Enum.Parse(typeof(AreaUnit), formatting.Unit, true))
                        {
                            case AreaUnit.SquareMeter:
                                return " (m²)";
                            case AreaUnit.SquareFoot:
                                return " (ft²)";
                            case AreaUnit.Acre:
                                return " (ac)";
                            case AreaUnit.Hectare:
                                return " (ha)";
                            case AreaUnit.SquareKilometer:
                                return " (km²)";
                            case AreaUnit.SquareMile:
                                return " (mi²)";
                            case AreaUnit.SquareYard:
                                return " (yd²)";
                        }
                    }
                    catch { }

                    // This is reached when the unit is not an area unit, or when it parsed to an
                    // area value that the switch above has no case for.
                    try
                    {
                        switch ((Enums.VolumeUnit)Enum.Parse(typeof(Enums.VolumeUnit), formatting.Unit, true))
                        {
                            case Enums.VolumeUnit.CubicMeter:
                                return " (m³)";
                            case Enums.VolumeUnit.CubicFoot:
                                return " (ft³)";
                            case Enums.VolumeUnit.CubicYard:
                                return " (yd³)";
                        }
                    }
                    catch { }

                    // Distance units come last, so a unit name that parses in an earlier enum
                    // never reaches this check.
                    try
                    {
                        switch ((DistanceUnit)Enum.Parse(typeof(DistanceUnit), formatting.Unit, true))
                        {
                            case DistanceUnit.Meter:
                                return " (m)";
                            case DistanceUnit.Kilometer:
                                return " (km)";
                            case DistanceUnit.Decimeter:
                                return " (dm)";
                            case DistanceUnit.Millimeter:
                                return " (mm)";
                            case DistanceUnit.Foot:
                                return " (ft)";
                            case DistanceUnit.Inch:
                                return " (in)";
                            case DistanceUnit.Yard:
                                return " (yd)";
                            case DistanceUnit.Mile:
                                return " (mi)";
                        }
                    }
                    catch { }
                }
            }
            catch
            {
                // Any failure while reading the settings gives a header with no unit.
                return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns true only when there was something to write and the workbook saved without
        /// error. On success the file is opened, and existing content on the first sheet is
        /// overwritten.
        /// </summary>
        internal static bool ExportToExcel(List<EarthworkSetWrapper> earthworkSets, string path)
        {

            var ProgressEventArgs = new ProgressEventArgs(true, false);

            var exportSettings = UserSettings.Current.EarthworkProcessorSettings.ExcelOrTableExportSettings;
            // Only columns flagged visible are exported, and they are sorted by display order, so
            // list position equals sheet column index.
            List<DataColumn> dataColumnsToDisplay = exportSettings.DataColumns
                                                                  .Where(y => y.IsVisibleInTableExcelOrCsv == true)
                                                                  .OrderBy(x => x.DisplayOrderInTableExcelOrCsv).ToList();
            int totalrows, totalcolumns;
            CalculateRowAndColumnCount(earthworkSets, exportSettings, dataColumnsToDisplay, out totalrows, out totalcolumns);

            // The product is zero when no column is visible or no rows were counted, for example
            // when the count step caught an exception and left both values at 0. Nothing is
            // written in that case.
            if (totalrows * totalcolumns > 0)
            {
                AddinHelper.StartProgress(ProgressEventArgs, "Saving data in Excel", "Any existing data in the file will be overwritten", -1);

                if (WriteToExcel(earthworkSets, path, exportSettings, dataColumnsToDisplay, totalrows, totalcolumns))
                {
                    //Open the file once it has been saved/updated
                    System.Diagnostics.Process.Start(path);
                    return true;
                } 
            }
            return false;
        }

        /// <summary>
        /// Counts title and header rows, then adds Regions.Count + 2 for each set: one set row, one
        /// row per region and one blank separator. Example: title and headers on, two sets with 3
        /// and 1 regions, totals on gives 1 + 1 + 5 + 3 + 1 = 11 rows. With totals off it gives 10,
        /// because the last blank row is dropped.
        /// </summary>
        private static void CalculateRowAndColumnCount(List<EarthworkSetWrapper> earthworkSets, ExcelOrTableExportSettings exportSettings, List<DataColumn> dataColumnsToDisplay, out int totalrows, out int totalcolumns)
        {
            totalrows = totalcolumns = 0;
            try
            {
                if (exportSettings.IncludeTitle)
                {
                    totalrows += 1;
                }
                if (exportSettings.IncludeHeaders)
                {
                    totalrows += 1;
                }
                foreach (var item in earthworkSets)
                {
                    totalrows = totalrows + item.Regions.Count + 2;
                }
                if (exportSettings.DisplayTotal)
                {
                    totalrows = totalrows + 1; //for total of all regions
                }
                else
                {
                    // With an empty set list and no title, headers or totals, this makes the row
                    // count -1. The product check in ExportToExcel then stops the export.
                    totalrows = totalrows - 1; //no blank row is needed after the last set when there is no total
                }
                totalcolumns = dataColumnsToDisplay.Count();
            }
            catch (Exception ex)
            {
                // On failure the outputs keep whatever values they had reached, and totalcolumns
                // stays 0 unless the last step ran, so the export is skipped.
                Common.HandleException(ex);
            }
        }

        /// <summary>
        /// Opens the file at path if it exists, so its other worksheets are kept, or creates a new
        /// workbook. It fills the first worksheet and saves to the same path as OpenXML. It returns
        /// false if filling or saving throws.
        /// </summary>
        private static bool WriteToExcel(List<EarthworkSetWrapper> earthworkSets, string path, ExcelOrTableExportSettings exportSettings, List<DataColumn> dataColumnsToDisplay, int totalrows, int totalcolumns)
        {
            var returnResult = false;
            // All workbooks are opened through this set so that the finally block can close them,
            // whether or not the save succeeded.
            IWorkbookSet set = Factory.GetWorkbookSet();
            try
            {

                IWorkbook workbook;
                if (File.Exists(path))
                {
                    workbook = set.Workbooks.Open(path);

                }
                else
                {
                    workbook = set.Workbooks.Add();
                }

                // Only the first worksheet is rewritten. Any other sheets in an existing file are
                // saved back without change.
                IWorksheet activeSheet = workbook.Worksheets[0];
                ManageExcelSheetDataForHeadersAndRows(earthworkSets, activeSheet, exportSettings, dataColumnsToDisplay, totalrows, totalcolumns);

                try
                {
                    // A save error, such as the file being open in another program, is shown to
                    // the user and leaves the result false.
                    workbook.SaveAs(path, FileFormat.OpenXMLWorkbook);
                    returnResult = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Unable To Save File", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception e)
            {
                // This catch also gets exceptions from the sheet-filling step, such as a
                // Capitalization setting that does not parse, so those also lead to false.
                Common.HandleException(e, "using (Microsoft.Office.Interop.Excel.Application Excel = new Microsoft.Office.Interop.Excel.Application())");
            }
            finally
            {
                set.Workbooks.Close();
            }
            return returnResult;
        }

        /// <summary>
        /// Writes the sheet from row 0 down, using rowIndex as the cursor. Each block advances the
        /// cursor in the same order that CalculateRowAndColumnCount counts rows. A value is written
        /// only when the column's source name maps to a field and the value found is not null.
        /// Other cells stay blank.
        /// </summary>
        private static void ManageExcelSheetDataForHeadersAndRows(List<EarthworkSetWrapper> earthworkSets, IWorksheet activeSheet, ExcelOrTableExportSettings settings, List<DataColumn> dataColumnsToDisplay, int totalrows, int totalcolumns)
        {

            // Merged cells from a previous export, such as a title row, are unmerged before the
            // clear, so that new values land in single cells.
            if (activeSheet.UsedRange.CellCount > 1)
            {
                activeSheet.UsedRange.UnMerge();
            }

            activeSheet.Cells.ClearFormats();
            activeSheet.Cells.ClearContents();

            // Enum.Parse throws when the setting is not a Capitalization name, and that ends the
            // whole fill.
            Capitalization capitalization = (Capitalization)Enum.Parse(typeof(Capitalization), settings.Capitalization, true);
            int rowIndex = 0;
            int columnCount = totalcolumns;
            // Left-aligns the block from row 0 to row totalrows and across every exported column.
            // The centred title set below overrides this for its own cell.
            activeSheet.Cells[rowIndex, 0, totalrows, columnCount - 1].HorizontalAlignment = HAlign.Left;

            // The title spans all exported columns, so with one column the merge covers a single
            // cell.
            if (settings.IncludeTitle)
            {
                //Merge horizontal cells and place title
                activeSheet.Cells[rowIndex, 0, rowIndex, columnCount - 1].Merge();
                activeSheet.Cells[rowIndex, 0].Value = settings.Title.ToCapitalization(capitalization);
                activeSheet.Cells[rowIndex, 0, rowIndex, columnCount - 1].Font.Bold = true;
                activeSheet.Cells[rowIndex, 0].HorizontalAlignment = HAlign.Center;
                // The title font is made two points larger than the sheet's default size.
                activeSheet.Cells[rowIndex, 0].Font.Size = activeSheet.Cells[rowIndex, 0].Font.Size + 2;
                rowIndex++;
            }

            //Create list of headers to display on spreadsheet
            var spreadsheetDisplayedColumns = new List<string>(dataColumnsToDisplay.Select(z => z.DisplayName));

            // Headers are the columns' display names in display order. Units are added only when
            // IncludeUnits is set and a source name can be found for that display name.
            if (settings.IncludeHeaders)
            {
                activeSheet.Cells[rowIndex, 0, rowIndex, columnCount - 1].Font.Bold = true;

                for (int i = 0; i < columnCount; i++)
                {
                    if (settings.IncludeUnits)
                    {
                        // Searches GPLFBLEDILAGMKBFIFIEJPHPLMLDHCHLHNCA for an entry whose value
                        // equals the display name, ignoring case, and takes its key as the name
                        // passed to GetDisplayUnit. When nothing matches, FirstOrDefault returns a
                        // default pair whose Key is null.
                        var unit = GPLFBLEDILAGMKBFIFIEJPHPLMLDHCHLHNCA.Where(x => x.Value.Equals(spreadsheetDisplayedColumns[i], StringComparison.OrdinalIgnoreCase)).FirstOrDefault().Key;
                        // A null result falls back to the same lookup in
                        // FIDDGJEKIOMNCAGKHFPLMKDPKFCOHACAIIEM.
                        if (unit == null)
                        {
                            unit = FIDDGJEKIOMNCAGKHFPLMKDPKFCOHACAIIEM.Where(x => x.Value.Equals(spreadsheetDisplayedColumns[i], StringComparison.OrdinalIgnoreCase)).FirstOrDefault().Key;
                        }

                        if (unit != null)
                        {
                            activeSheet.Cells[rowIndex, i].Value = (spreadsheetDisplayedColumns[i] + GetDisplayUnit(unit)).ToCapitalization(capitalization);
                        }
                        else
                        {
                            activeSheet.Cells[rowIndex, i].Value = (spreadsheetDisplayedColumns[i]).ToCapitalization(capitalization);
                        }
                    }
                    else
                    {
                        activeSheet.Cells[rowIndex, i].Value = (spreadsheetDisplayedColumns[i]).ToCapitalization(capitalization);
                    }
                }
                rowIndex++;
            }

            // Each set takes one row of set-level values, then one row per region, then a blank
            // row. This matches the Regions.Count + 2 used in the row count.
            foreach (EarthworkSetWrapper ds in earthworkSets)
            {
                for (int i = 0; i < columnCount; i++)
                {
                    // The column is found again by display name. If two visible columns share a
                    // display name, both positions get the first column's source and formatting.
                    var column = dataColumnsToDisplay.FirstOrDefault(x => x.DisplayName == spreadsheetDisplayedColumns[i]);
                    // Set rows read fields only through GPLFBLEDILAGMKBFIFIEJPHPLMLDHCHLHNCA. A
                    // column whose source name is not a key there leaves its cell empty in set
                    // rows.
                    var fieldName = GPLFBLEDILAGMKBFIFIEJPHPLMLDHCHLHNCA.FirstOrDefault(x => x.Key == column.SourcePlobName).Value;
                    if (fieldName != null)
                    {
                        var foundValue = GetValue(ds, column, fieldName).ToCapitalization(capitalization);
                        if (foundValue != null)
                        {
                            activeSheet.Cells[rowIndex, i].Value = foundValue;
                            string numberFormat;
                            // The number format is applied only when GetNumberFormatForColumn
                            // reports one for this column and value. Otherwise the cell keeps the
                            // sheet's default format.
                            if (GetNumberFormatForColumn(column.NumericFieldFormattings, foundValue, out numberFormat))
                            {
                                activeSheet.Cells[rowIndex, i].NumberFormat = numberFormat;
                            }

                        }
                    }
                }
                // Moves past the set row, so the regions start directly below it.
                rowIndex++;

                //Write Each Region
                foreach (RegionWrapper region in ds.Regions)
                {
                    for (int i = 0; i < columnCount; i++)
                    {
                        var column = dataColumnsToDisplay.FirstOrDefault(x => x.DisplayName == spreadsheetDisplayedColumns[i]);
                        // Region rows use FIDDGJEKIOMNCAGKHFPLMKDPKFCOHACAIIEM instead, so the
                        // same column can be filled in region rows and empty in set rows, or the
                        // other way round.
                        var fieldName = FIDDGJEKIOMNCAGKHFPLMKDPKFCOHACAIIEM.FirstOrDefault(x => x.Key == column.SourcePlobName).Value;
                        // The two identifier fields are skipped, so their columns stay blank in
                        // region rows even when they are mapped.
                        if (fieldName != null && !fieldName.Equals("UniqueRegionIdentifier")
                            && !fieldName.Equals("kUniqueIDPropertyName"))
                        {
                            var foundValue = GetValue(region, ds, column, fieldName).ToCapitalization(capitalization);
                            if (foundValue != null)
                            {
                                activeSheet.Cells[rowIndex, i].Value = foundValue;
                                string numberFormat;
                                if (GetNumberFormatForColumn(column.NumericFieldFormattings, foundValue, out numberFormat))
                                {
                                    activeSheet.Cells[rowIndex, i].NumberFormat = numberFormat;
                                }
                            }
                        }
                    }
                    rowIndex++;
                }
                // Leaves the blank separator row after each set. After the last set, this is the
                // row that the count drops when totals are off.
                rowIndex++;
            }

            //Write Totals
            if (settings.DisplayTotal)
            {
                // The totals row is bold across all exported columns. Its cells are found by
                // display name in MDPHGGFILOLKDIMOOIJHPIJGBDGOKBDLKFDJ, not by source name.
                activeSheet.Cells[rowIndex, 0, rowIndex, columnCount - 1].Font.Bold = true;
                for (int i = 0; i < columnCount; i++)
                {
                    var column = dataColumnsToDisplay.FirstOrDefault(x => x.DisplayName == spreadsheetDisplayedColumns[i]);
                    var fieldName = MDPHGGFILOLKDIMOOIJHPIJGBDGOKBDLKFDJ.FirstOrDefault(x => x.Key == column.DisplayName).Value;
                    if (fieldName != null)
                    {
                        // Each total adds up the DissolvedRegions values of every set. Example:
                        // areas of 120.5 and 80 give 200.5 before FormattedString formats it.
                        // Columns whose mapped name is not one of these cases stay blank.
                        switch (fieldName)
                        {
                            case "DissolvedRegions Name":
                                activeSheet.Cells[rowIndex, i].Value = "Dissolved".ToCapitalization(capitalization);
                                break;
                            case "DissolvedRegions Area":
                                activeSheet.Cells[rowIndex, i].Value = FormattedString(earthworkSets.Sum(earthworkSetwrapper => earthworkSetwrapper.DissolvedRegions.RegionArea), column.NumericFieldFormattings);
                                break;
                            case "DissolvedRegions Perimeter":
                                // If the perimeter sum or its formatting throws, the cell is left
                                // empty and the other totals are still written.
                                try
                                {
                                    var perimeterValue = FormattedString(earthworkSets.Sum(earthworkSetwrapper => earthworkSetwrapper.DissolvedRegions.RegionPerimeter), column.NumericFieldFormattings);
                                    activeSheet.Cells[rowIndex, i].Value = perimeterValue;
                                    string numberFormat;
                                    if (GetNumberFormatForColumn(column.NumericFieldFormattings, perimeterValue, out numberFormat))
                                    {
                                        activeSheet.Cells[rowIndex, i].NumberFormat = numberFormat;
                                    }
                                }
                                catch { }
                                break;
                            case "DissolvedRegions CutVolume":
                                activeSheet.Cells[rowIndex, i].Value = FormattedString(earthworkSets.Sum(earthworkSetwrapper => earthworkSetwrapper.DissolvedRegions.CutVolume), column.NumericFieldFormattings);
                                break;
                            case "DissolvedRegions FillVolume":
                                activeSheet.Cells[rowIndex, i].Value = FormattedString(earthworkSets.Sum(earthworkSetwrapper => earthworkSetwrapper.DissolvedRegions.FillVolume), column.NumericFieldFormattings);
                                break;
                            case "DissolvedRegions TotalVolume":
                                // The summed total volume is nullable, so .Value is read before
                                // formatting.
                                activeSheet.Cells[rowIndex, i].Value = FormattedString(earthworkSets.Sum(earthworkSetwrapper => earthworkSetwrapper.DissolvedRegions.TotalVolume).Value, column.NumericFieldFormattings);
                                break;
                        }
                    }
                }
            }
            // Columns are sized to their content first. The loop then adds half a unit of width to
            // each used column as padding.
            activeSheet.UsedRange.EntireColumn.AutoFit();

            //Add a half width to each column for padding issues.
            for (int i = 0; i < activeSheet.UsedRange.Columns.ColumnCount; i++)
            {
                activeSheet.UsedRange.Columns[0, i].EntireColumn.ColumnWidth = activeSheet.UsedRange.Columns[0, i].EntireColumn.ColumnWidth + .5;
            }
        }
    }
}
