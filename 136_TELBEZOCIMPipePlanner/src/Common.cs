/*
 * Static helpers and shared state for the pipe planner's spreadsheet editing: file dialogs for
 * templates, SpreadsheetGear formatting of header and data cells, WPF DataGrid cell styling,
 * sorting of pipe or structure tables, and name checks before edits are accepted. Header
 * formatting runs through SplitHeaderColumnUnit, which only accepts unit tags found in the shared
 * Units list. DataTableToPipeNetworkParts builds per-network part lists with
 * PopulatePipeNetworkParts, rejects names repeated inside a network or clashing with parts outside
 * the workbook, and shows any problems through DisplayDuplicatesReport. The static fields at the
 * end hold the current document, sheet names and part lists for the rest of the add-in.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Wpf.Shared.Handles;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using static TELBEZO.CIM.PipePlanner.PipePlannerEditWindow;

namespace TELBEZO.CIM.PipePlanner
{
    internal static partial class Common
    {
        #region Public and Internal Methods

        internal static string GetAnalyticsProductName()
        {
            return Resources.GetString(Resources._43131);
        }

        internal static string GetAnalyticsFeatureName()
        {
            return Resources.GetString(Resources._44665);
        }

        internal static string GetAnalyticsCategoryName()
        {
            return Encoding.AnalyticsCategoryName;
        }

        /// <summary>
        /// Joins the template folder from user settings with a file name from resources; the file
        /// is not checked for existence.
        /// </summary>
        internal static string GetDefaultTemplateFilePath()
        {
            return Path.Combine(UserSettings.Default.TemplatePath, Resources.GetString(Resources._44581));
        }

        internal static string GetAnalyticsLicenseTypeName()
        {
            return Resources.GetString(Resources._43142);
        }

        /// <summary>
        /// Returns an empty string when the user cancels, so callers must test for empty before
        /// opening the file.
        /// </summary>
        internal static string DisplayImportTemplateDialog()
        {
            string fileName = string.Empty;

            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = UserSettings.Default.TemplatePath;
                openFileDialog.DefaultExt = Resources.GetString(Resources._44734);
                openFileDialog.Filter = Resources.GetString(Resources._44735);
                // RestoreDirectory puts the process working directory back after the dialog
                // closes, so relative paths elsewhere keep resolving as before.
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = openFileDialog.FileName;
                }
            }

            return fileName;
        }

        /// <summary>
        /// The xlsType argument feeds both the default extension (prepended) and the filter
        /// (appended), so one value sets both; cancelling returns an empty string.
        /// </summary>
        internal static string DisplayExportTemplateDialog(string xlsType)
        {
            string fileName = string.Empty;

            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.InitialDirectory = UserSettings.Default.TemplatePath;
                saveFileDialog.DefaultExt = xlsType + Resources.GetString(Resources._44736);
                saveFileDialog.Filter = Resources.GetString(Resources._44722) + xlsType;
                saveFileDialog.RestoreDirectory = true;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = saveFileDialog.FileName;
                }
            }

            return fileName;
        }

        /// <summary>
        /// Reads row 0 from column 0 for as many columns as the used range spans; an empty header
        /// cell adds null, so list positions stay aligned with column indexes.
        /// </summary>
        internal static List<string> GetHeaderColumnNames(IWorksheet activeWorksheet)
        {
            List<string> headerNames = new List<string>();

            for (int column = 0; column < activeWorksheet.UsedRange.ColumnCount; column++)
            {
                headerNames.Add(activeWorksheet.Cells[0, column].Value?.ToString());
            }

            return headerNames;
        }

        /// <summary>
        ///     Special characters cannot be accepted or matched in Code property.
        /// </summary>
        /// <param name="value">Code to be checked.</param>
        /// <returns>False if code contains special characters.</returns>
        internal static bool SpecialCharacterCheck(string value)
        {
            // Regex.IsMatch throws ArgumentNullException for a null value, so callers must pass a
            // string.
            return !SpecialCharsPattern.IsMatch(value);
        }

        /// <summary>
        /// Normal weight (400) at size 12, with the foreground parsed from Encoding.MainCellColor
        /// on each call.
        /// </summary>
        internal static void SetMainCellColor(System.Windows.Controls.DataGridCell cell)
        {
            cell.Foreground = GetMainCellBrush();
            cell.FontSize = 12;
            cell.FontWeight = System.Windows.FontWeight.FromOpenTypeWeight(400);
        }

        /// <summary>
        /// Same as the main cell style but with bold weight (700) and the brush from
        /// Encoding.MainBoldCellColor.
        /// </summary>
        internal static void SetMainBoldCellColor(System.Windows.Controls.DataGridCell cell)
        {
            cell.Foreground = GetMainBoldCellBrush();
            cell.FontSize = 12;
            cell.FontWeight = System.Windows.FontWeight.FromOpenTypeWeight(700);
        }

        /// <summary>
        /// Only disables the cell so it takes no input; colour is left as it was.
        /// </summary>
        internal static void SetDisabledColor(System.Windows.Controls.DataGridCell cell)
        {
            cell.IsEnabled = false;
        }

        /// <summary>
        /// BrushConverter.ConvertFromString throws if the colour string cannot be parsed, so
        /// Encoding.MainCellColor must hold a valid colour text.
        /// </summary>
        private static Brush GetMainCellBrush()
        {
            BrushConverter brushConverter = new BrushConverter();
            return (Brush) brushConverter.ConvertFromString(Encoding.MainCellColor);
        }

        private static Brush GetMainBoldCellBrush()
        {
            BrushConverter brushConverter = new BrushConverter();
            return (Brush) brushConverter.ConvertFromString(Encoding.MainBoldCellColor);
        }

        /// <summary>
        /// Red (204, 0, 0) marks cells whose value failed validation.
        /// </summary>
        internal static System.Windows.Media.Color GetInvalidCellColor()
        {
            return System.Windows.Media.Color.FromRgb(204, 0, 0);
        }

        internal static System.Windows.Media.Color GetReadOnlyCellColor()
        {
            // The same grey (232, 232, 232) as read-only cells in the spreadsheet, so the grid and
            // the worksheet look alike.
            return System.Windows.Media.Color.FromRgb(232, 232, 232);
        }

        internal static void SetHeaderRowCells(IWorksheet activeWorksheet)
        {
            activeWorksheet.WindowInfo.DisplayHeadings = false;
            activeWorksheet.WindowInfo.DisplayGridlines = false;
            // Cell (1, 0) is selected before freezing panes so the freeze splits just below row 0,
            // keeping the header visible while scrolling.
            activeWorksheet.Cells[1, 0].Select();
            activeWorksheet.WindowInfo.FreezePanes = true;
            // Every cell gets width 15 and height 18 first; the header row is then raised to 25,
            // so this order must stay.
            IRange range1 = activeWorksheet.Cells;
            range1.ColumnWidth = 15;
            range1.RowHeight = 18;

            IRange range2 = activeWorksheet.Cells[0, 0];
            range2.EntireRow.RowHeight = 25;
        }

        /// <summary>
        /// The formula is written before styling because SetHeaderColumnProperties reads the cell's
        /// value to split off the unit.
        /// </summary>
        internal static void SetFirstWorksheetHeaderRowCells(IWorksheet activeWorksheet)
        {
            SetHeaderRowCells(activeWorksheet);
            activeWorksheet.Cells[Encoding.FirstHeaderCell].Formula = Encoding.FirstHeaderFormula;
            SetHeaderColumnProperties(activeWorksheet.Cells[Encoding.FirstHeaderCell]);
        }

        internal static void SetHeaderColumnProperties(IRange cell)
        {
            cell.Interior.Color = SpreadsheetGear.Color.FromArgb(245, 246, 248);
            cell.Borders.Color = SpreadsheetGear.Color.FromArgb(10, 10, 10);
            cell.Borders.Weight = BorderWeight.Hairline;
            cell.Font.Bold = true;
            cell.Font.Size = 9;

            // The cell must already hold a value; Value is dereferenced without a null test.
            string headerString = cell.Value.ToString();
            string[] lines = headerString.Split('\n');
            cell.HorizontalAlignment = HAlign.Center;

            // There is no second line, then center vertically
            if (lines.Length == 1)
            {
                cell.VerticalAlignment = VAlign.Center;
            }
            else
            {
                cell.VerticalAlignment = VAlign.Top;
            }

            Tuple<string, string> attribue = Common.SplitHeaderColumnUnit(headerString);
            // The name part is upper-cased and joined to the unit with
            // Encoding.HeaderUnitSeparator; TrimEnd strips trailing whitespace, which matters when
            // no known unit was found and Item2 is empty.
            cell.Value = (attribue.Item1.ToUpper() + Encoding.HeaderUnitSeparator + attribue.Item2).TrimEnd();
            // Locking only takes effect once sheet protection is enabled.
            cell.Locked = true;
        }

        /// <summary>
        /// Borders and background are applied before the value, so even empty cells get the
        /// read-only or non-editable colour. An empty value clears the cell and returns early,
        /// skipping the centring at the end.
        /// </summary>
        internal static void SetSpreatsheetCellProperties(IRange cell, PropertyItem item, string value, bool isEditable = true)
        {
            SetCellBackgroundColor(cell, item.IsReadOnly, isEditable);
            if (string.IsNullOrEmpty(value))
            {
                cell.Value = null;
                return;
            }

            // Is a custom property column
            else if (item.IsCustomProperty)
            {
                try
                {
                    // Formula handling runs if either the cell already has a formula or the
                    // incoming text looks like one.
                    if (cell.HasFormula || value.IsFormula())
                    {
                        // handle formulas differently
                        if (value.Substring(0, 1) == Encoding.FormulaPrefix)
                        {
                            // Handle formula functions using formula and not value
                            if (value.IsFormulaFunction())
                            {
                                // A formula function is wrapped in a rounding formula: with
                                // precision 2 and text prefix + "A1*3", the result is
                                // RoundFormulaStart + "A1*3" + RoundFormulaSeparator + "2" +
                                // RoundFormulaEnd, so displayed values follow the drawing
                                // precision.
                                cell.Formula = Encoding.RoundFormulaStart + value.Substring(1) + Encoding.RoundFormulaSeparator + Extensions.GetPrecisionCount().ToString() + Encoding.RoundFormulaEnd;
                            }
                            else
                            {
                                cell.Formula = value;
                            }
                        }
                        else if (value.IsNumeric())
                        {
                            // A plain number written into a formula cell gets the same rounding
                            // wrapper, using the number itself as the argument.
                            cell.Formula = Encoding.RoundFormulaStart + value + Encoding.RoundFormulaSeparator + Extensions.GetPrecisionCount().ToString() + Encoding.RoundFormulaEnd;
                        }
                        else
                        {
                            cell.Formula = cell.Formula;
                        }
                    }
                    else
                    {
                        // Text that is not a formula, in a cell without one, is stored as a
                        // literal value.
                        cell.Value = value;
                    }
                }
                catch
                {
                    // There was a problem with the imported excel cell formula or value
                }
            }

            else if (item.DataType == AttributeDataType.DoubleAttribute ||
                     item.DataType == AttributeDataType.IntegerAttribute)
            {
                // Numeric columns get the shared number format; text that does not parse becomes 0
                // rather than leaving the cell blank.
                cell.NumberFormat = Encoding.NumberFormat;

                if (!double.TryParse(value, out double num))
                {
                    num = 0;
                }

                // With the period digit-grouping setting, the formatted text is parsed back so the
                // cell holds a real number; if that parse fails the cell keeps whatever value it
                // had. Other settings store the formatted text as a string.
                if (UserSettings.Default.DigitalGroup == Digitgroup.Period.ToString())
                {
                    if (double.TryParse(num.GetFormattedValue(), out double number))
                    {
                        cell.Value = number;
                    }
                }
                else
                {
                    cell.Value = num.GetFormattedValue();
                }
            }
            else
            {
                // Must be a string
                cell.Value = value;
            }

            // Only reached for non-empty values, because empty ones return above.
            cell.HorizontalAlignment = HAlign.Center;
        }

        /// <summary>
        /// Non-editable cells get red, which takes precedence over the grey used for read-only
        /// columns; all other cells are white. Every cell gets a hairline border.
        /// </summary>
        internal static void SetCellBackgroundColor(IRange cell, bool isReadOnlyColumn, bool isEditable = true)
        {
            cell.Borders.Color = SpreadsheetGear.Color.FromArgb(10, 10, 10);
            cell.Borders.Weight = BorderWeight.Hairline;

            if (!isEditable)
            {
                cell.Interior.Color = SpreadsheetGear.Color.FromArgb(255, 0, 0);
            }
            else if (isReadOnlyColumn)
            {
                cell.Interior.Color = SpreadsheetGear.Color.FromArgb(232, 232, 232);
            }
            else
            {
                cell.Interior.Color = SpreadsheetGear.Color.FromArgb(255, 255, 255);
            }
        }

        /// <summary>
        ///     Apply sorting to pipe data.
        /// </summary>
        /// <param name="pipeOrStructureSourceTable">Either pipe or structure data table.</param>
        /// <param name="sortByProperty">Sorting attribute.</param>
        /// <param name="sortByPropertyDataType">The sorting attribute data type.</param>
        /// <param name="sortOrder">Sorting order.</param>
        /// <returns>A DataView object containing sorted data</returns>
        internal static DataView SortByDataType(DataTable pipeOrStructureSourceTable, string sortByProperty,
            AttributeDataType sortByPropertyDataType, Enums.SortOrder sortOrder)
        {
            // Descending order is obtained by swapping the rows passed to CompareRow, which
            // inverts every comparison while the same comparer logic is reused.
            DataView sortedData = sortOrder == Enums.SortOrder.Asc
                ? pipeOrStructureSourceTable.ApplySort(
                    (r1, r2) => CompareRow(r1, r2, sortByProperty, sortByPropertyDataType), sortByProperty,
                    sortByPropertyDataType, sortOrder)
                : pipeOrStructureSourceTable.ApplySort(
                    (r1, r2) => CompareRow(r2, r1, sortByProperty, sortByPropertyDataType), sortByProperty,
                    sortByPropertyDataType, sortOrder);

            return sortedData;
        }

        /// <summary>
        /// String columns compare with string.CompareTo, which is culture-sensitive; other types
        /// compare as doubles, so "10" sorts after "9" rather than before it.
        /// </summary>
        internal static int CompareRow(DataRow targetDataRow, DataRow sourceDataRow, string sortByProperty,
            AttributeDataType sortByPropertyDataType)
        {
            try
            {
                if (sortByPropertyDataType == AttributeDataType.StringAttribute)
                {
                    return ((string) targetDataRow[sortByProperty]).CompareTo(sourceDataRow[sortByProperty]);
                }

                double number = Convert.ToDouble(targetDataRow[sortByProperty]);
                return number.CompareTo(Convert.ToDouble(sourceDataRow[sortByProperty]));
            }
            catch
            {
                // dirty work around when datatype is set to integer, compare as a string 
                return ((string) targetDataRow[sortByProperty]).CompareTo(sourceDataRow[sortByProperty]);
            }
        }

        /// <summary>
        /// Returns true only when no name is repeated inside a network and no edited name collides
        /// with a part left out of the workbook; otherwise a report is shown and false is returned.
        /// </summary>
        internal static bool DataTableToPipeNetworkParts(DataTable pipeOrStructureSourceTable,
            List<PipeNetworkPart> partsAddedToWorkbook, List<PipeNetworkPart> PipeNetworkPartsAll)
        {
            // Both maps come from the same table; PopulatePipeNetworkParts keeps only rows whose
            // workbook part has the requested type.
            Dictionary<long, List<PipeNetworkPart>> pipeModels =
                PopulatePipeNetworkParts(NetworkType.Pipe, pipeOrStructureSourceTable, partsAddedToWorkbook);
            Dictionary<long, List<PipeNetworkPart>> structureModels =
                PopulatePipeNetworkParts(NetworkType.Structure, pipeOrStructureSourceTable, partsAddedToWorkbook);

            List<string> duplicatePipeNames = new List<string>();
            List<string> duplicateStructureNames = new List<string>();
            // Duplicates are found per network, so the same pipe name in two different networks is
            // allowed; a name repeated in several networks appears once per network in the report.
            foreach (List<PipeNetworkPart> pipeModel in pipeModels.Values)
            {
                List<string> duplicatePipes = pipeModel.GroupBy(pipe => pipe.Name).Where(g => g.Count() > 1)
                    .Select(pipe => pipe.Key).ToList();
                if (duplicatePipes.Count > 0)
                {
                    duplicatePipes.ForEach(p => duplicatePipeNames.Add(p));
                }
            }

            foreach (List<PipeNetworkPart> structureModel in structureModels.Values)
            {
                List<string> duplicateStructures = structureModel.GroupBy(structure => structure.Name)
                    .Where(g => g.Count() > 1).Select(structure => structure.Key).ToList();
                if (duplicateStructures.Count > 0)
                {
                    duplicateStructures.ForEach(s => duplicateStructureNames.Add(s));
                }
            }

            // some duplicates were found, cannot proceed with import
            if (duplicatePipeNames.Count() > 0 || duplicateStructureNames.Count() > 0)
            {
                DisplayDuplicatesReport(duplicatePipeNames, duplicateStructureNames);
                return false;
            }

            // make sure that no names clash with parts that are not in the workbook
            List<PipeNetworkPart> pipesAddedFromAllNetworks = new List<PipeNetworkPart>();
            foreach (List<PipeNetworkPart> pipeNetworkParts in pipeModels.Values)
            {
                pipeNetworkParts.ForEach((p) => pipesAddedFromAllNetworks.Add(p));
            }

            // A name clashes when some part in PipeNetworkPartsAll has that name, the same type
            // and network, and is not in the workbook. For example, renaming a pipe to "P-5" while
            // an unlisted pipe "P-5" exists in that network is reported.
            List<string> pipesAdded = pipesAddedFromAllNetworks
                .Where(pipe => PipeNetworkPartsAll.Any(p =>
                    p.Name == pipe.Name && p.Type == pipe.Type &&
                    p.PipeNetworks.PipeNetworkId == pipe.PipeNetworks.PipeNetworkId &&
                    !partsAddedToWorkbook.Any(part => part.PipeNetworkPartId == p.PipeNetworkPartId))).Select(p => p.Name)
                .ToList();

            List<PipeNetworkPart> structuresAddedFromAllNetworks = new List<PipeNetworkPart>();
            foreach (List<PipeNetworkPart> pipeNetworkParts in structureModels.Values)
            {
                pipeNetworkParts.ForEach((p) => structuresAddedFromAllNetworks.Add(p));
            }

            List<string> structuresAdded = structuresAddedFromAllNetworks
                .Where(structure => PipeNetworkPartsAll.Any(part =>
                    part.Name == structure.Name && part.Type == structure.Type &&
                    part.PipeNetworks.PipeNetworkId == structure.PipeNetworks.PipeNetworkId &&
                    !partsAddedToWorkbook.Any(p => p.PipeNetworkPartId == part.PipeNetworkPartId))).Select(p => p.Name)
                .ToList();
            // Clashes reuse the duplicates report, pipes and structures in their own columns.
            if (pipesAdded.Count() > 0 || structuresAdded.Count() > 0)
            {
                DisplayDuplicatesReport(pipesAdded, structuresAdded);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Groups rows by PipeNetworkId of their workbook part. Rows are skipped when the part id
        /// does not parse as a long, when the id is not among partsAddedToWorkbook, when the part
        /// type differs, or when the table has no name column.
        /// </summary>
        private static Dictionary<long, List<PipeNetworkPart>> PopulatePipeNetworkParts(NetworkType networkType,
            DataTable pipeOrStructureSourceTable, List<PipeNetworkPart> partsAddedToWorkbook)
        {
            Dictionary<long, List<PipeNetworkPart>> pipeModels = new Dictionary<long, List<PipeNetworkPart>>();
            foreach (DataRow dataRow in pipeOrStructureSourceTable.Rows)
            {
                if (dataRow[Resources.GetString(Resources._43515)] != null &&
                    long.TryParse(dataRow[Resources.GetString(Resources._43515)].ToString(), out long partId))
                {
                    PipeNetworkPart foundPart =
                        partsAddedToWorkbook.FirstOrDefault(p => p.PipeNetworkPartId == partId);

                    if (foundPart != null)
                    {
                        if (pipeOrStructureSourceTable.Columns.Contains(Resources.GetString(Resources._43112)) &&
                            dataRow[Resources.GetString(Resources._43112)] != null && foundPart.Type == networkType)
                        {
                            if (!pipeModels.ContainsKey(foundPart.PipeNetworks.PipeNetworkId))
                            {
                                pipeModels.Add(foundPart.PipeNetworks.PipeNetworkId, new List<PipeNetworkPart>());
                            }

                            // A new PipeNetworkPart carries only the id, the edited name from the
                            // row, the network id and the type, so the workbook's part objects are
                            // not changed by the check.
                            pipeModels[foundPart.PipeNetworks.PipeNetworkId].Add(new PipeNetworkPart()
                            {
                                PipeNetworkPartId = foundPart.PipeNetworkPartId,
                                    Name = dataRow[Resources.GetString(Resources._43112)].ToString(),
                                    PipeNetworks = new PipeNetwork()
                                    {
                                        PipeNetworkId = foundPart.PipeNetworks.PipeNetworkId
                                    },
                                    Type = foundPart.Type
                            });
                        }
                    }
                }
            }

            return pipeModels;
        }

        private static void DisplayDuplicatesReport(IEnumerable<string> duplicatePipeNames,
            IEnumerable<string> duplicateStructureNames)
        {
            // Columns are added only for lists with entries, and the row count is the larger of
            // the two counts. With 3 pipe names and 1 structure name, 3 rows are created and the
            // structure column is filled only in row 0.
            long duplicateCount = duplicatePipeNames.Count();
            long duplicateCount2 = duplicateStructureNames.Count();
            if (duplicateCount > 0 || duplicateCount2 > 0)
            {
                DataTable report = new DataTable(Resources.GetString(Resources._44404));

                if (duplicateCount2 > 0)
                {
                    report.Columns.Add(Resources.GetString(Resources._44405));
                }

                if (duplicateCount > 0)
                {
                    report.Columns.Add(Resources.GetString(Resources._44406));
                }

                for (int i = 0; i < Math.Max(duplicateCount, duplicateCount2); i++)
                {
                    report.Rows.Add();
                }

                int count = 0;
                foreach (string duplicate in duplicatePipeNames)
                {
                    // Each list fills its own column from row 0 downward, independent of the other
                    // list.
                    report.Rows[count++][Resources.GetString(Resources._44406)] = duplicate;
                }

                count = 0;
                foreach (string duplicate in duplicateStructureNames)
                {
                    report.Rows[count++][Resources.GetString(Resources._44405)] = duplicate;
                }

                DataTableReportForm dataTableReportForm =
                    new DataTableReportForm(((TELBEZO.Wpf.Shared.AddIn) Commands.GetModelConfigData()).Environment.ApplicationDisplayName,
                        Resources.GetString(Resources._44473), report);
                // The report is owned by the edit window if one exists, else by the import window,
                // else shown without an owner.
                Win32WinFormWrapper wrapper = PipePlannerEditWindow.GetInstance() != null
                    ? new Win32WinFormWrapper(PipePlannerEditWindow.GetInstance())
                    : PipePlannerImportWindow.GetInstance() != null
                        ? new Win32WinFormWrapper(PipePlannerImportWindow.GetInstance())
                        : null;
                if (wrapper != null)
                {
                    dataTableReportForm.ShowDialog(wrapper);
                }
                else
                {
                    dataTableReportForm.ShowDialog();
                }
            }
        }

        internal static void IterateOverDocuments()
        {
        }

        /// <summary>
        ///     Extracts units stored in tags
        /// </summary>
        /// <param name="headerString"></param>
        /// <returns>Tuple containing the column header and its units</returns>
        internal static Tuple<string, string> SplitHeaderColumnUnit(string headerString)
        {
            string unitStr = string.Empty;
            int tagIndex = headerString.LastIndexOf(Resources.GetString(Resources._44388));

            // tag exists in this string
            if (tagIndex != -1)
            {
                unitStr = headerString.Substring(tagIndex).ToLower();

                // Check to make sure it's a real unit
                if (Units.Any(u => u.Equals(unitStr)))
                {
                    headerString = headerString.Remove(tagIndex).TrimEnd();
                }
                else
                {
                    unitStr = string.Empty; // Unknown unit type
                }
            }

            return new Tuple<string, string>(headerString, unitStr);
        }

        #endregion

        #region Internal Fields

        /// <summary>
        /// Built once when the class is first used, from a pattern held in resources.
        /// </summary>
        internal static readonly Regex SpecialCharsPattern = new Regex(Resources.GetString(Resources._40994));

        #endregion

        #region Internal and Private Static Fields

        /// <summary>
        /// Shared by the static helpers; starts null until assigned.
        /// </summary>
        internal static Document AcadDocument;

        internal static CivilDocument CivilDocument;

        internal static string DefaultSheetName = Encoding.DefaultSheetName;

        /// <summary>
        /// Starts empty until a sheet is chosen.
        /// </summary>
        internal static string CurrentSheetName = string.Empty;

        internal static Digitgroup DigitGroup;

        internal static List<PipeNetworkPart> PipeNetworkParts;

        internal static List<PartAttribute> PartAttributes;

        /// <summary>
        /// Copies Encoding.DefaultPropertyNames, so changes to this list leave the source
        /// untouched.
        /// </summary>
        internal static List<string> DefaultPropertyNames = new List<string>(Encoding.DefaultPropertyNames);

        /// <summary>
        /// SplitHeaderColumnUnit compares lower-cased tag text against these entries with exact
        /// equality, so only lower-case entries can match.
        /// </summary>
        internal static List<string> Units = new List<string>(Encoding.Units);

        #endregion
    }
}
