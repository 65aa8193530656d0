/*
 * Fills an AutoCAD Table with earthwork export data and renders the sign of numeric cell text.
 * InsertTable resets the table to the requested size and clears it. It then writes an optional
 * title row and an optional header row. For each earthwork set it writes a subtotal row, one row
 * per region and one blank row, and it can finish with a totals row before it positions the table
 * and commits. Column order follows autoCADDisplayedColumns. Each column name is matched against
 * the key-order maps to decide which field fills that column. FormatNumericValue turns negative
 * values into the sign style chosen for each column.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.EarthworkProcessor.Configs.DataConfig;
using TELBEZO.CIM.EarthworkProcessor.Models;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.GraphicsSystem;
using System.Data;
using Autodesk.AutoCAD.Geometry.Extensions;
using System.Linq;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using System.Drawing.Printing;
using System.Windows.Controls;
using AcRx = Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.EarthworkProcessor
{
    // EarthworkProcessor contains all functionality for building Autocad 2017 Earthwork Processor
    partial class EarthworkProcessor : AddinHelper
    {
        /// <summary>
        /// Fill the data in the table
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="earthworkSetsForExport"></param>
        /// <param name="settings"></param>
        /// <param name="autoCADDisplayedColumns"></param>
        /// <param name="position"></param>
        /// <param name="table"></param>
        /// <param name="numOfRows"></param>
        /// <param name="numOfCol"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void InsertTable(Transaction transaction, List<EarthworkSetWrapper> earthworkSetsForExport, ExcelOrTableExportSettings settings, List<DataColumn> autoCADDisplayedColumns, Point3d position, Table table, int numOfRows, int numOfCol)
        {
            // The same progress object is reused for every UpdateProgress call below.
            ProgressEventArgs prog = new ProgressEventArgs(true, false);
            try
            {
                Database db = CurrentDocument.Database;
                // The nested transaction is committed only after every row has been written; if an
                // exception occurs, it is disposed without a commit.
                using (Transaction tr = transaction.TransactionManager.StartTransaction())
                {
                    //These are the columns that user have chosen to display in Data grid
                    //The order of this list is also the order of the columns.

                    var currentDisplayColumns = new List<string>(autoCADDisplayedColumns.Select(r => r.Name));

                    // Get rid of badly formed grid.
                    table.UnmergeCells(table.Cells);
                    // Cells are unmerged before resizing so the grid comes out as a plain
                    // numOfRows by numOfCol layout. numOfRows must cover the title, header, each
                    // set's subtotal, region and blank rows, and the totals row, or a later
                    // table.Rows[rowIndex] goes out of range.
                    table.SetSize(numOfRows, numOfCol);
                    table.Cells.DeleteContent();
                    table.Cells.ClearStyleOverrides();

                    // Fill in the table
                    foreach (CellReference cellReference in table.Cells)
                    {
                        // After DeleteContent, this loop also strips every remaining content entry
                        // from each cell, one at a time from index 0.
                        var cell = table.Cells[cellReference.Row, cellReference.Column];
                        // Clean out any contents in the table cell
                        while (cell.Contents.Count > 0)
                        {
                            cell.Contents.RemoveAt(0);
                        }
                    }

                    // Content 
                    var capitalizatoin = (Capitalization)Enum.Parse(typeof(Capitalization), settings.Capitalization, true);
                    // rowIndex is the next row to write, and every section below advances it. A
                    // set with 3 regions uses 5 rows: subtotal, 3 regions and the blank row.
                    int rowIndex = 0;
                    // T His first option will write in the title, with offset
                    if (settings.IncludeTitle)
                    {
                        // The title merges the whole first row into one cell, and its text goes
                        // into column 0. A null title becomes an empty string.
                        table.MergeCells(table.Rows[rowIndex]);
                        var cell = table.Cells[rowIndex, 0];
                        cell.Value = settings.Title?.UpdateCapitalization(capitalizatoin) ?? "";
                        cell.Style = GetStyle(StyleId.TitleDescriptionCenter);
                        rowIndex++;
                    }

                    // The header row writes each display name in column order and applies the
                    // chosen capitalization.
                    if (settings.IncludeHeaders)
                    {
                        for (int colIndex = 0; colIndex < numOfCol; colIndex++)
                        {
                            //Sometimes UOM will have slightly different name other than the column key name that characterize the column, 
                            //therefore try the "or others" scenarios.
                            if (settings.IncludeUnits)
                            {
                                // FirstOrDefault on the key/value pairs yields a default pair with
                                // a null Key when no value matches. That null lets the ?? fall
                                // through to the second map and then to the plain-name branch.
                                var key = DefaultKeyOrder.Where((keyValue) => keyValue.Value.Equals(currentDisplayColumns[colIndex])).FirstOrDefault().Key
                                    ?? ShortestKeyOrderOnFirstValueEncounter.Where((keyValue) => keyValue.Value.Equals(currentDisplayColumns[colIndex])).FirstOrDefault().Key;

                                if (key != null)
                                {
                                    // When a key is found, the unit text from GetUOMForCSV is
                                    // appended directly after the column name.
                                    table.Cells[rowIndex, colIndex].Value = (currentDisplayColumns[colIndex] + GetUOMForCSV(key)).UpdateCapitalization(capitalizatoin);
                                }
                                else
                                {
                                    table.Cells[rowIndex, colIndex].Value = currentDisplayColumns[colIndex].UpdateCapitalization(capitalizatoin);
                                }
                            }
                            else
                            {
                                table.Cells[rowIndex, colIndex].Value = currentDisplayColumns[colIndex].UpdateCapitalization(capitalizatoin);
                            }
                        }

                        // The header style is set on the whole row after its cells are filled.
                        table.Rows[rowIndex].Style = GetStyle(StyleId.ColumnHeader);
                        rowIndex++;
                    }

                    foreach (EarthworkSetWrapper earthwork in earthworkSetsForExport)
                    {

                        // This is the first row of each earthwork set: its subtotal row. The loop
                        // runs up to RightColumn inclusive, so every column is visited.
                        Row row1 = table.Rows[rowIndex];
                        row1.Style = GetStyle(StyleId.EarthworkSubtotal);
                        for (int colIndex = 0; colIndex <= row1.RightColumn; colIndex++)
                        {
                            // currentDisplayColumns was built from the same list, so this lookup
                            // finds the first column with that name.
                            var columnName = autoCADDisplayedColumns.FirstOrDefault(c => currentDisplayColumns[colIndex].Equals(c.Name));
                            // The matched pair's Value equals the column name itself. fieldFromCSV
                            // is therefore either the column name or null, which acts as a check
                            // that the column belongs to DefaultKeyOrder.
                            var fieldFromCSV = DefaultKeyOrder.Where(keyValue => keyValue.Value.Equals(columnName.Name)).FirstOrDefault().Value;

                            if (fieldFromCSV != null)
                            {
                                // If the field value comes back null, the cell is left empty.
                                var formatted = GetEarthworkFieldValueFromColumKey(earthwork, columnName, fieldFromCSV, false, true).UpdateCapitalization(capitalizatoin);
                                if (formatted != null)
                                {
                                    table.Cells[rowIndex, colIndex].Value = FormatNumericValue(columnName.NumericFieldFormattings, formatted);
                                }
                            }
                        }

                        rowIndex++;
                        // Progress is integer percent of rows written, for example rowIndex 5 of
                        // 20 rows gives 25.
                        UpdateProgress(prog, "Processing...", "Exporting", rowIndex * 100 / numOfRows);

                        foreach (RegionWrapper region in earthwork.Regions)
                        {
                            // Each region gets its own row under its set's subtotal. Region rows
                            // match columns through ShortestKeyOrderOnFirstValueEncounter instead
                            // of DefaultKeyOrder.
                            Row row2 = table.Rows[rowIndex];
                            row2.Style = GetStyle(StyleId.EarthworkSubtotal);
                            for (int colIndex = 0; colIndex <= row2.RightColumn; colIndex++)
                            {
                                var columnName = autoCADDisplayedColumns.FirstOrDefault(c => currentDisplayColumns[colIndex].Equals(c.Name));
                                var fieldFromCSV = ShortestKeyOrderOnFirstValueEncounter.Where(keyValue => keyValue.Value.Equals(columnName.Name)).FirstOrDefault().Value;
                                // On region rows, the Volume and Unsuitable_Volume columns are
                                // always left blank.
                                if (fieldFromCSV != null && !fieldFromCSV.Equals("Volume") && !fieldFromCSV.Equals("Unsuitable_Volume"))
                                {
                                    var formatted = GetRegionValue(region, earthwork, columnName, fieldFromCSV, false, true).UpdateCapitalization(capitalizatoin);
                                    if (formatted != null)
                                    {
                                        table.Cells[rowIndex, colIndex].Value = FormatNumericValue(columnName.NumericFieldFormattings, formatted);
                                    }
                                }
                            }

                            rowIndex++;
                            UpdateProgress(prog, "Processing...", "Exporting", rowIndex * 100 / numOfRows);
                        }

                        // This extra increment leaves one empty row after each set's regions.
                        rowIndex++;
                        UpdateProgress(prog, "Processing...", "Exporting", rowIndex * 100 / numOfRows);
                    }

                    // The totals row matches columns through KeyOrder, and the switch below
                    // chooses the content per field name.
                    if (settings.DisplayTotal)
                    {
                        Row totalRow = table.Rows[rowIndex];
                        totalRow.Style = GetStyle(StyleId.EarthworkSubtotal);
                        for (int colIndex = 0; colIndex <= totalRow.RightColumn; colIndex++)
                        {
                            var column = autoCADDisplayedColumns.FirstOrDefault(c => currentDisplayColumns[colIndex].Equals(c.Name));
                            var fieldFromCSV = KeyOrder.Where(keyValue => keyValue.Value.Equals(column.Name)).FirstOrDefault().Value;
                            if (fieldFromCSV != null)
                            {
                                Cell cell = table.Cells[rowIndex, colIndex];

                                switch (fieldFromCSV)
                                {
                                    // The BF_Area column carries the "Total" label instead of a
                                    // number.
                                    case "BF_Area":
                                        cell.Value = "Total".UpdateCapitalization(capitalizatoin);
                                        break;
                                    case "Cut":
                                        // Cut, Fill, Unsuitable and Balance each sum one volume
                                        // over all exported sets and wrap it as "▓ value CY".
                                        cell.Value = "▓ " + FormatCutNumericValue(earthworkSetsForExport.Sum(e => e.Volume.totalCutVolume), column.NumericFieldFormattings, false, true) + " CY";
                                        break;
                                    case "Fill":
                                        cell.Value = "▓ " + FormatCutNumericValue(earthworkSetsForExport.Sum(e => e.Volume.totalFillVolume), column.NumericFieldFormattings, false, true) + " CY";
                                        break;
                                    case "Unclassified":
                                        // Only the Unclassified total is also passed through
                                        // FormatNumericValue. Any exception here is swallowed,
                                        // which leaves the cell unset.
                                        try
                                        {
                                            var sum = earthworkSetsForExport.Sum(e => e.Volume.totalUnclassifiedVolume);
                                            var formatted = "▓ " + FormatCutNumericValue(sum, column.NumericFieldFormattings, false, true) + " CY";
                                            cell.Value = FormatNumericValue(column.NumericFieldFormattings, formatted);
                                        }
                                        catch
                                        {
                                        }
                                        break;
                                    case "Unsuitable":
                                        cell.Value = "▓ " + FormatCutNumericValue(earthworkSetsForExport.Sum(e => e.Volume.totalUnsuitableVolume), column.NumericFieldFormattings, false, true) + " CY";
                                        break;
                                    case "Balance":
                                        // totalBalance is nullable, so the summed result is
                                        // unwrapped with .Value before formatting.
                                        cell.Value = "▓ " + FormatCutNumericValue(earthworkSetsForExport.Sum(e => e.Volume.totalBalance).Value, column.NumericFieldFormattings, false, true) + " CY";
                                        break;
                                    default:
                                        // Columns not listed in the switch stay empty in the
                                        // totals row.
                                        break;
                                }
                            }
                        }
                    }

                    // The table is moved to the requested point only after all rows are filled.
                    table.Position = position;
                    tr.Commit();
                }
            }
            catch (Exception error)
            {
                // Any exception from the steps above is handed to Common.ThrowError together with
                // a location message.
                Common.ThrowError(error, "Error in function InsertTable, EarthworkProcessor.EarthworkProcessor.cs", null);
            }
        }

        /// <summary>
        /// A helper function to format number with sign and comma
        /// </summary>
        /// <param name="formatSettings"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string FormatNumericValue(NumericFieldFormattings formatSettings, string value)
        {
            // With no settings or no Sign value, the text is returned unchanged.
            if (formatSettings != null && formatSettings.Sign != null)
            {
                // The sign name is parsed case-insensitively. A name that is not a Sign member
                // makes Enum.Parse throw.
                var sign = (Sign)Enum.Parse(typeof(Sign), formatSettings.Sign, true);
                if (sign.Equals(Sign.UseDrawingSetting))
                {
                    // UseDrawingSetting is replaced by the sign stored in driwingSettingSign.
                    sign = driwingSettingSign;
                }

                // A value counts as negative if a "-" appears anywhere in the text, not only at
                // the start.
                bool isNegative = value.Contains("-");

                switch (sign)
                {
                    // For example, "-12.5" becomes "12.5 Fill" and "12.5" becomes "12.5 Cut".
                    case Sign.SuffixCutFill:
                        var suffix = isNegative ? " Fill" : " Cut";
                        value = value.Replace("-", "") + suffix;
                        break;
                    case Sign.BracketNegative:
                        if (isNegative)
                        {
                            // For example, "-3" becomes "(3)", and positive values pass through
                            // unchanged.
                            value = "(" + value.Replace("-", "") + ")";
                        }

                        break;
                    case Sign.SignAlways:
                        if (!isNegative)
                        {
                            // For example, "4" becomes "+4", and negative values keep their "-".
                            value = "+" + value;
                        }
                        break;
                    // Any other sign option leaves the text as it is.
                    default:
                        break;
                }
            }

            return value;
        }
    }
}
