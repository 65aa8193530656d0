/*
 * Shared static helpers for the pipe planner's spreadsheet editing and drawing lookups. The
 * workbook path runs FormatHeader into FormatWorksheet_Universal and RangeColor for the header
 * row, and FormatWorksheet into ColorCell and SetValidationToCell, then SetValidation, for each
 * data cell. SetValidationToCell reads comma-separated option lists from static fields that other
 * code assigns. Before edits are accepted, CheckForDuplicateNetworkParts rebuilds parts from the
 * workbook's DataTable and shows a report dialog when names clash. The drawing helpers reach the
 * active AutoCAD and Civil 3D documents through Doc and CivilDoc, either inside a transaction the
 * caller passes or inside their own.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;
using System.Text.RegularExpressions;
using System.Data;
using System.Windows.Forms;
using System.Dynamic;

using SpreadsheetGear;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Handles;

namespace TELBEZO.CIM.PipePlanner
{
    internal static class Common
    {
        /// <summary>
        /// The pattern anchors at both ends and needs at least one character, so an empty name
        /// fails. Every character must be a letter, a digit or one of the listed punctuation marks.
        /// </summary>
        internal static readonly Regex RegexNameCheck = new Regex(@"^[\p{L}\p{N}\($&,.'% -]+$");
        internal static string DoubleZeroFormat = "0.00";
        internal static string NaNValue = string.Empty;
        internal static Enums.Digitgroup DigitgroupFormat;
        /// <summary>
        /// These shared part and attribute lists are not assigned in this class, so they stay null
        /// until other code fills them.
        /// </summary>
        internal static List<PipeNetworkPart> AllPipeNetworkParts;
        internal static List<PartAttribute> AllPartAttributes;
        internal static List<PressureNetworkPart> AllPressureNetworkParts;
        internal static List<PressureNetworkPartAttribute> AllPressureNetworkPartAttributes;
        /// <summary>
        /// The coating and lining lists start as null, not empty. SetValidationToCell passes
        /// whatever these fields hold at call time as the list source for id 5 and id 4 cells.
        /// </summary>
        internal static string CutsheetCoating = null;
        internal static string CutsheetLining = null;
        /// <summary>
        /// These comma-separated strings become dropdown list sources through SetValidationToCell
        /// for ids 3, 34 and 64. Assign them before the sheet is formatted, because a cell that
        /// already has validation is skipped later.
        /// </summary>
        internal static string CutsheetMaterials = "";
        internal static string PrecastInventory = "";
        internal static string StrapConcreteFoundationType = "";
        internal static List<string> WorksheetNames = new List<string>(new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" });
        internal static List<string> ColumnLetters = new List<string>() { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        /// <summary>
        /// XlsxDialog combines this extension into its default extension and filter.
        /// BlockNameCollection uses it as the file search suffix.
        /// </summary>
        internal static string FileExtension = PipePlannerResources.Dwg_Ext;
        /// <summary>
        /// BlockNameCollection leaves out any block file name that contains this text.
        /// </summary>
        internal static string BlockNameExcludeText = PipePlannerResources.BackwardSlash;
        /// <summary>
        /// HyperlinkDescription and StrapFileDescription put this entry first in the lists they
        /// build, so callers always get at least one entry.
        /// </summary>
        internal static string UndefinedItem = PipePlannerEditWindow.Undefined;

        #region WrapperFunction
        /// <summary>
        /// Every database helper below goes through this call, so its results depend on whichever
        /// drawing is active at the moment of the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Autodesk.AutoCAD.ApplicationServices.Document Doc()
        { 
            return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument; 
        }

        /// <summary>
        /// This is the Civil 3D counterpart of Doc. Alignment and surface ids come from the active
        /// Civil document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CivilDocument CivilDoc() 
        { 
            return CivilApplication.ActiveDocument;
        }

        #endregion

        #region PublicFunctions
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string DatabaseFileExtension() 
        { 
            return PipePlannerResources.DatabaseFileExtension;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string DlFileExtension() 
        { 
            return PipePlannerResources.DatabaseFileExtension_DataLink;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string AccdbFileExtension() 
        { 
            return PipePlannerResources.DatabaseFileExtension_ACCDB;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string AlternateFileExtension() 
        { 
            return "";
        }

        /// <summary>
        /// Returns the chosen .xlsx path, or an empty string when the user cancels. The dialog
        /// starts in the folder of the given path, or in the template folder when no path is given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BrowseXlsx(string filePath)
        {
            string fileName = string.Empty;
            //Get the file
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                // Path.GetDirectoryName only takes the folder part, so the given file itself does
                // not have to exist.
                if (!string.IsNullOrWhiteSpace(filePath))
                    fileDialog.InitialDirectory = Path.GetDirectoryName(filePath);
                else
                    fileDialog.InitialDirectory = UserSettings.Default.TemplatePath;

                fileDialog.DefaultExt = ".xlsx";
                fileDialog.Filter = "Excel Files|*.xlsx";
                fileDialog.RestoreDirectory = true;

                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    fileName = fileDialog.FileName;
            }
            // RestoreDirectory resets the process working directory after the dialog closes, so
            // relative paths elsewhere are not affected by browsing.
            return fileName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string DefaultQuantityTmpltPath() 
        { 
            return Path.Combine(UserSettings.Default.TemplatePath, "Pipe_Quantities_Template.xlsm");
        }

        /// <summary>
        /// Save dialog counterpart of BrowseXlsx. It always starts in the template folder and
        /// returns an empty string on cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string XlsxDialog()
        {
            string path = string.Empty;
            //Get the file
            using (SaveFileDialog fileDialog = new SaveFileDialog())
            {
                fileDialog.InitialDirectory = UserSettings.Default.TemplatePath;
                fileDialog.DefaultExt = FileExtension + PipePlannerResources.Xlsx_Ext;
                fileDialog.Filter = PipePlannerResources.Xlsx_Filter + FileExtension;
                fileDialog.RestoreDirectory = true;

                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    path = fileDialog.FileName;
            }
            return path;
        }

        /// <summary>
        /// Reads the first row as headers, one entry per used column, starting at column index 0. A
        /// blank header cell gives a null entry, not an empty string, because of the
        /// null-conditional ToString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Collections.Generic.List<string> GetColumnHeadersFromRiderpages(IWorksheet ridersheet)
        { 
            List<string> RiderHeaders = new System.Collections.Generic.List<string>();
            // The loop bound is the used range's column count. A sheet with no used cells yields
            // an empty list.
            for (int i = 0; i < ridersheet.UsedRange.ColumnCount; i++)
            {
                RiderHeaders.Add(ridersheet.Cells[0, i].Value?.ToString());
            }

            return RiderHeaders;
        }

        /// <summary>
        /// Returns true when the name breaks RegexNameCheck, for example when it is empty or
        /// contains a character outside the allowed set. Regex.IsMatch throws on a null name, so
        /// callers must pass a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckIfNameisInvalid(string name)
        {
            return !RegexNameCheck.IsMatch(name);
        }

        /// <summary>
        /// Styles a grid cell with the brush from BrushConverter_ConvertFromString, size 12 and
        /// normal weight 400. The hex colour is the same RGB 204,0,0 that LockedColor returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CommitForegroundCell(System.Windows.Controls.DataGridCell cell)
        {
            cell.Foreground = BrushConverter_ConvertFromString();
            cell.FontSize = 12;
            cell.FontWeight = FontWeight.FromOpenTypeWeight(400);
        }

        /// <summary>
        /// Counterpart of CommitForegroundCell that uses the #E8E8E8 brush (RGB 232,232,232, as
        /// BorderColor returns) and bold weight 700.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ModifyForegroundCell(System.Windows.Controls.DataGridCell cell)
        {
            cell.Foreground = BrushConverter_ConvertFromString_2();
            cell.FontSize = 12;
            cell.FontWeight = FontWeight.FromOpenTypeWeight(700);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnableCell(System.Windows.Controls.DataGridCell cell) 
        { 
            cell.IsEnabled = false; 
        }

        /// <summary>
        /// A new BrushConverter is built on each call, so every cell gets its own brush instance
        /// from the parsed hex string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Brush BrushConverter_ConvertFromString()
        {
            BrushConverter converter = new System.Windows.Media.BrushConverter();
            return (Brush)converter.ConvertFromString("#CC0000");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Brush BrushConverter_ConvertFromString_2()
        {
            BrushConverter converter2 = new System.Windows.Media.BrushConverter();
            return (Brush)converter2.ConvertFromString("#E8E8E8");
        }

        /// <summary>
        /// WPF colour values matching the two hex brushes above, for code that needs a Color rather
        /// than a Brush.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Media.Color LockedColor() 
        { 
            return System.Windows.Media.Color.FromRgb(204, 0, 0); 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Media.Color BorderColor() 
        { 
            return System.Windows.Media.Color.FromRgb(232, 232, 232); 
        }

        /// <summary>
        /// Applies the layout shared by every generated sheet: headings and gridlines are hidden,
        /// the first row is frozen and uniform column and row sizes are set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FormatWorksheet_Universal(IWorksheet ws)
        {
            ws.WindowInfo.DisplayHeadings = false;
            ws.WindowInfo.DisplayGridlines = false;
            // Selecting A2 has to happen before FreezePanes is set, because the panes freeze above
            // the active cell. That is what keeps row 1 fixed while scrolling.
            ws.Cells[1, 0].Select();
            ws.WindowInfo.FreezePanes = true;

            IRange rng                     = ws.Cells;
            rng.ColumnWidth                = 15;
            rng.RowHeight                  = 18;
            // This runs after the sheet-wide height of 18, so only the header row ends up 25 high.
            // Reversing the two lines would reset the header to 18.
            rng[0, 0].EntireRow.RowHeight  = 25;
        }

        /// <summary>
        /// Writes the status label into A1 before RangeColor runs, because RangeColor reads the
        /// cell's value and would fail on an empty cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FormatHeader(IWorksheet ws)
        {
            FormatWorksheet_Universal(ws);
            ws.Cells["A1"].Formula = PipePlannerResources.StatusLbl;
            RangeColor(ws.Cells["A1"]);
        }

        /// <summary>
        /// Styles a header cell and rewrites its text as an uppercased name with a second line
        /// holding the rest, as split by Extensions.findUnit. The range must hold a value, since
        /// rng.Value.ToString() is called without a null check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RangeColor(IRange rng)
        {
            rng.Interior.Color = SpreadsheetGear.Color.FromArgb(245, 246, 248);
            rng.Borders.Color  = SpreadsheetGear.Color.FromArgb(10, 10, 10);
            rng.Borders.Weight = BorderWeight.Thin;
            rng.Font.Bold      = true;
            rng.Font.Size      = 9;

            // Vertical alignment is chosen from the original text, before the rewrite below. Text
            // without a line break is centred, and multi-line text is top-aligned.
            string text = rng.Value.ToString();
            string[] words = text.Split(new char[] { '\n' });
            rng.HorizontalAlignment = HAlign.Center;

            if (words.Length == 1)
                rng.VerticalAlignment = VAlign.Center;
            else
                rng.VerticalAlignment = VAlign.Top;

            Tuple<string, string> res = Extensions.findUnit(text);

            // TrimEnd drops the newline and any trailing spaces when the second part is empty, so
            // a header without a unit stays on one line.
            rng.Value = (res.Item1.ToUpper() + "\n" + res.Item2).TrimEnd();
            rng.Locked = true;
        }

        /// <summary>
        /// Writes one property value into a sheet cell, with colouring, formula handling, numeric
        /// formatting and list validation. Calling it with shaded false paints the cell red through
        /// ColorCell. Otherwise read-only properties get grey and editable ones white.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FormatWorksheet(IRange cell, PropertyItem p, string val, bool shaded = true)
        {
            ColorCell(cell, p.IsReadOnly, (shaded));

            // An empty value clears the cell and returns before the centring and validation steps.
            // Such a cell therefore keeps whatever alignment and validation it already had.
            if (string.IsNullOrEmpty(val))
            {
                cell.Value = null;
                return;
            }

            // Custom properties can hold formulas. A value that starts with the SpreadsheetGear
            // symbol is used as written unless it contains a decimal point in the formula, in
            // which case the table-name suffix is appended. Other formula-like values get the
            // symbol prefixed only if they pass IsValidFormula. Any exception here is swallowed,
            // so a bad value leaves the cell as it was.
            if (p.IsCustomProperty)
            {
                try
                {
                    if (cell.HasFormula || val.IsFormulaOrFormat())
                    {
                        if (val.Substring(0, 1).Equals(PipePlannerResources.SpreadsheetGearSymbol))
                        {
                            if (val.IsContainsFormulaDecimalPoint())
                                cell.Formula = PipePlannerResources.SpreadsheetGearSymbol + val.Substring(1) + PipePlannerResources.CommaAppendString + Extensions.GetTableNameSuffix().ToString() + PipePlannerResources.SpreadsheetGearTableNameAppend;
                            else
                                cell.Formula = val;
                        }
                        else
                        {
                            //Check the Formula is valid
                            if(val.IsValidFormula())
                                cell.Formula = PipePlannerResources.SpreadsheetGearSymbol + val + PipePlannerResources.CommaAppendString + Extensions.GetTableNameSuffix().ToString() + PipePlannerResources.SpreadsheetGearTableNameAppend;
                            else
                                cell.Formula = cell.Formula;
                        }
                    }
                    else
                        cell.Value = val;
                }
                catch
                {
                }
            }
            else
            {
                // Double and integer attributes are written with two decimals. Text that does not
                // parse becomes 0.0, so "abc" shows as 0.00.
                if (p.DataType == AttributeDataType.DoubleAttribute || p.DataType == AttributeDataType.IntegerAttribute)
                {
                    cell.NumberFormat = "0.00";
                    if (!double.TryParse(val, out double d))
                        d = 0.0;

                    // With the Period digit-group setting, the formatted text is parsed back and
                    // stored as a number, and the cell stays blank if that parse fails. With any
                    // other setting, the formatted text itself is stored as a string.
                    if (UserSettings.Default.DigitalGroup == Digitgroup.Period.ToString())
                    {
                        if (double.TryParse(d.ToStringAsNumberWithCommaSeparator(), out double res))
                            cell.Value = res;
                    }
                    else
                        cell.Value = d.ToStringAsNumberWithCommaSeparator();
                }
                else
                {
                    cell.Value = val;
                }
                // Validation is only added when the cell has none. An existing list is therefore
                // not replaced with a newer option string on later calls.
                if (!cell.HasValidation)
                    SetValidationToCell(cell, p);
            }
            cell.HorizontalAlignment = SpreadsheetGear.HAlign.Center;
        }

        /// <summary>
        /// Maps a property id to one of the static option strings. Ids 4 and 5 apply regardless of
        /// name, ids 3, 34 and 64 also require a matching property name, and any other id gets no
        /// list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetValidationToCell(IRange cell, PropertyItem p)
        {
            switch (p.Id)
            {
                case 3:
                    if (p.Name.Equals(PipePlannerResources.MaterialCode))
                        SetValidation(cell, CutsheetMaterials);
                    break;
                case 4:
                    SetValidation(cell, CutsheetLining);
                    break;
                case 5:
                    SetValidation(cell, CutsheetCoating);
                    break;
                case 34:
                    if (p.Name.Equals(PipePlannerResources.TopPrecastInventoryCode))
                        SetValidation(cell, PrecastInventory);
                    break;
                case 64:
                    {
                        if (p.Name.Equals(PipePlannerResources.Strap_Concrete_Foundation_Type))
                            SetValidation(cell, StrapConcreteFoundationType); 
                        break;
                    }
            }
        }

        /// <summary>
        /// Installs a dropdown list validation whose source is the comma-separated string. The
        /// Warning alert style lets the user confirm a value that is not in the list. Failures are
        /// logged through the add-in's file logger and not rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetValidation(IRange cell, string commaSep)
        {
            try
            {
                // The existing rule is deleted first because a cell holds only one validation, and
                // adding over an existing one would fail.
                cell.Validation.Delete();
                cell.Validation.Add(ValidationType.List,
                                    ValidationAlertStyle.Warning,
                                    ValidationOperator.Between,
                                    commaSep,
                                    null
                                    );
            }
            catch (Exception ex)
            {
                Commands.Add_In().FileLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Every cell gets a thin near-black border first. Then the fill is set: red when isVallid
        /// is false, grey (232) when shaded and white otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ColorCell(IRange cell, bool shaded, bool isVallid = true)
        {
            cell.Borders.Color = SpreadsheetGear.Color.FromArgb(10, 10, 10);
            cell.Borders.Weight = SpreadsheetGear.BorderWeight.Thin;

            // The early return means the red fill for an invalid cell wins over the shaded and
            // unshaded choice.
            if (!isVallid)
            {
                cell.Interior.Color = SpreadsheetGear.Color.FromArgb(255, 0, 0);
                return;
            }

            if (shaded)
                cell.Interior.Color = SpreadsheetGear.Color.FromArgb(232, 232, 232);
            else
                cell.Interior.Color = SpreadsheetGear.Color.FromArgb(255, 255, 255);
        }

        /// <summary>
        /// Comparison for sorting DataRows by one column. Non-string types compare numerically, so
        /// "10" sorts after "9", whereas the string comparison would put "10" before "9".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DataTableCompare(DataRow x, DataRow y, string SortColumn, AttributeDataType SortDataType)
        {
            try
            {
                if (SortDataType != AttributeDataType.StringAttribute)
                {
                    double v = System.Convert.ToDouble(x[SortColumn]);
                    return v.CompareTo(System.Convert.ToDouble(y[SortColumn]));
                }
                return ((string)x[SortColumn]).CompareTo((string)y[SortColumn]);
            }
            catch
            {
                return ((string)x[SortColumn]).CompareTo((string)y[SortColumn]);
            }
        }

        /// <summary>
        /// Validates renamed pipes and structures before they are applied. It returns false and
        /// shows a report as soon as one of two checks finds clashes, and returns true when both
        /// pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckForDuplicateNetworkParts(DataTable datatable, List<PipeNetworkPart> partsAddedToWorkbook,
                                                                    List<PipeNetworkPart> PipeNetworkPartsAll)
        {
            // Only workbook rows whose PARTID matches a part in partsAddedToWorkbook are
            // considered. Each is rebuilt with the name typed in the sheet, grouped by network id.
            var partsInfo = GetPipeNetworkPartInsWorkbook(NetworkType.Pipe, datatable, partsAddedToWorkbook);
            var structuresInfo = GetPipeNetworkPartInsWorkbook(NetworkType.Structure, datatable, partsAddedToWorkbook);

            var duplicatePipeNames = new List<string>();
            var duplicateStructureNames = new List<string>();

            // First check: a name used twice for the same part type within one network is a
            // duplicate. For example, rows 101 and 102 of network 7 both named "P-1" report "P-1".
            // The same name in two different networks is allowed.
            foreach (var pipes in partsInfo.Values)
            {
                var names = pipes.GroupBy(pipe => pipe.Name).Where(g => g.Count() > 1).Select(pipe => pipe.Key).ToList();
                if (names.Count > 0)
                {
                    names.ForEach(p => duplicatePipeNames.Add(p));
                }
            }

            foreach (var structures in structuresInfo.Values)
            {
                var names = structures.GroupBy(structure => structure.Name).Where(g => g.Count() > 1).Select(structure => structure.Key)
                    .ToList();
                if (names.Count > 0)
                {
                    names.ForEach(s => duplicateStructureNames.Add(s));

                }
            }

            // The second check runs only when the first finds nothing, so the report shows one
            // kind of clash at a time.
            if (duplicatePipeNames.Count() > 0 || duplicateStructureNames.Count() > 0)
            {
                DisplayDuplicateNetworkPart(duplicatePipeNames, duplicateStructureNames);
                return false;
            }

            // Second check: a workbook name clashes if a part in the full list has the same name,
            // type and network but is not one of the parts being edited. For example, renaming
            // part 101 to "P-5" fails when undisplayed part 200 in network 7 is already "P-5".
            var pipesAddedFromAllNetworks = new List<PipeNetworkPart>();
            foreach (var pipes in partsInfo.Values) pipes.ForEach(p => pipesAddedFromAllNetworks.Add(p));
            var csvPipesAllNetwork =
            (from pipes in pipesAddedFromAllNetworks
                where PipeNetworkPartsAll.Any(pipe =>
                {
                    return pipe.Name == pipes.Name && pipe.Type == pipes.Type &&
                           pipe.NetworkInformation.NetworkId == pipes.NetworkInformation.NetworkId &&
                           !partsAddedToWorkbook.Any(p => p.NetworkPartId == pipe.NetworkPartId);
                })
                select pipes.Name).ToList();

            var structuresAddedFromAllNetworks = new List<PipeNetworkPart>();
            foreach (var structures in structuresInfo.Values) structures.ForEach(p => structuresAddedFromAllNetworks.Add(p));
            var csvStructuresAllNetwork =
            (from structures in structuresAddedFromAllNetworks
                where PipeNetworkPartsAll.Any(structure =>
                {
                    return structure.Name == structures.Name && structure.Type == structures.Type &&
                           structure.NetworkInformation.NetworkId == structures.NetworkInformation.NetworkId &&
                           !partsAddedToWorkbook.Any(p => p.NetworkPartId == structure.NetworkPartId);
                })
                select structures.Name).ToList();

            if (csvPipesAllNetwork.Count() > 0 || csvStructuresAllNetwork.Count() > 0)
            {
                DisplayDuplicateNetworkPart(csvPipesAllNetwork, csvStructuresAllNetwork);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Pressure network version of the same two-stage check, run separately for pressure pipes,
        /// fittings and appurtenances. Clashes are reported with isPressureNetwork set, so the
        /// second report column is headed as fittings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckForDuplicateNetworkParts(DataTable datatable, List<PressureNetworkPart> pressureNetworkPartsAddedToWorkbook, 
                                                                    List<PressureNetworkPart> pressureNetworkPartsAll)
        {

            var pressurePipeInfo = GetPressureNetworkPartInWorkbook(NetworkType.PressurePipe, datatable, pressureNetworkPartsAddedToWorkbook);
            var pressureFittingsInfo = GetPressureNetworkPartInWorkbook(NetworkType.PressureFitting, datatable, pressureNetworkPartsAddedToWorkbook);
            var pressureAppurtenanceInfo = GetPressureNetworkPartInWorkbook(NetworkType.PressureAppurtenance, datatable, pressureNetworkPartsAddedToWorkbook);

            var duplicatePressurePipeNames = new List<string>();
            var duplicatePressureFittingsNames = new List<string>();
            var duplicatePressureAppurtenancesNames = new List<string>();

            foreach (var pressurePipes in pressurePipeInfo.Values)
            {
                var names = pressurePipes.GroupBy(pressurePipe => pressurePipe.Name).Where(g => g.Count() > 1).Select(pressurePipe => pressurePipe.Key).ToList();
                if (names.Count > 0)
                {
                    names.ForEach(p => duplicatePressurePipeNames.Add(p));
                }
            }

            foreach (var pressureFittings in pressureFittingsInfo.Values)
            {
                var names = pressureFittings.GroupBy(pressureFitting => pressureFitting.Name).Where(g => g.Count() > 1).Select(pressureFitting => pressureFitting.Key)
                    .ToList();
                if (names.Count > 0)
                {
                    names.ForEach(f => duplicatePressureFittingsNames.Add(f));

                }
            }

            foreach (var pressureAppurtenances in pressureAppurtenanceInfo.Values)
            {
                var names = pressureAppurtenances.GroupBy(pressureAppurtenance => pressureAppurtenance.Name).Where(g => g.Count() > 1).Select(pressureAppurtenance => pressureAppurtenance.Key)
                    .ToList();
                if (names.Count > 0)
                {
                    names.ForEach(f => duplicatePressureAppurtenancesNames.Add(f));

                }
            }

            // A duplicate in any of the three part types stops validation here, before the
            // cross-check against the full part list.
            if (duplicatePressurePipeNames.Count() > 0 || duplicatePressureFittingsNames.Count() > 0 || duplicatePressureAppurtenancesNames.Count() > 0)
            {
                DisplayDuplicateNetworkPart(duplicatePressurePipeNames, duplicatePressureFittingsNames, duplicatePressureAppurtenancesNames, true);
                return false;
            }

            var pressurePipeAddedFromAllNetworks = new List<PressureNetworkPart>();
            foreach (var pressurePipes in pressurePipeInfo.Values) pressurePipes.ForEach(p => pressurePipeAddedFromAllNetworks.Add(p));
            var csvPressurePipesAllNetwork =
            (from pressurePipes in pressurePipeAddedFromAllNetworks
                where pressureNetworkPartsAll.Any(pressurePipe =>
                {
                    return pressurePipe.Name == pressurePipes.Name && pressurePipe.Type == pressurePipes.Type &&
                           pressurePipe.NetworkInformation.NetworkId == pressurePipes.NetworkInformation.NetworkId &&
                           !pressureNetworkPartsAddedToWorkbook.Any(p => p.NetworkPartId == pressurePipe.NetworkPartId);
                })
                select pressurePipes.Name).ToList();

            var pressureFittingAddedFromAllNetworks = new List<PressureNetworkPart>();
            foreach (var pressureFittings in pressureFittingsInfo.Values) pressureFittings.ForEach(p => pressureFittingAddedFromAllNetworks.Add(p));
            var csvPressureFittingsAllNetwork =
            (from pressureFittings in pressureFittingAddedFromAllNetworks
             where pressureNetworkPartsAll.Any(pressureFitting =>
             {
                 return pressureFitting.Name == pressureFittings.Name && pressureFitting.Type == pressureFittings.Type &&
                        pressureFitting.NetworkInformation.NetworkId == pressureFittings.NetworkInformation.NetworkId &&
                        !pressureNetworkPartsAddedToWorkbook.Any(p => p.NetworkPartId == pressureFitting.NetworkPartId);
             })
             select pressureFittings.Name).ToList();

            var pressureAppurtenanceAddedFromAllNetworks = new List<PressureNetworkPart>();
            foreach (var pressureAppurtenances in pressureAppurtenanceInfo.Values) pressureAppurtenances.ForEach(p => pressureAppurtenanceAddedFromAllNetworks.Add(p));
            var csvPressureAppurtenancesAllNetwork =
            (from pressureAppurtenances in pressureAppurtenanceAddedFromAllNetworks
             where pressureNetworkPartsAll.Any(pressureAppurtenance =>
             {
                 return pressureAppurtenance.Name == pressureAppurtenances.Name && pressureAppurtenance.Type == pressureAppurtenances.Type &&
                        pressureAppurtenance.NetworkInformation.NetworkId == pressureAppurtenances.NetworkInformation.NetworkId &&
                        !pressureNetworkPartsAddedToWorkbook.Any(p => p.NetworkPartId == pressureAppurtenance.NetworkPartId);
             })
             select pressureAppurtenances.Name).ToList();

            // Parts in pressureNetworkPartsAddedToWorkbook are excluded from the clash search, so
            // a part keeping its own current name does not conflict with itself.
            if (csvPressurePipesAllNetwork.Count() > 0 || csvPressureFittingsAllNetwork.Count() > 0 || csvPressureAppurtenancesAllNetwork.Count() > 0)
            {
                DisplayDuplicateNetworkPart(csvPressurePipesAllNetwork, csvPressureFittingsAllNetwork, csvPressureAppurtenancesAllNetwork, true);
                return false;
            }

            return true;

        }

        

        /// <summary>
        /// Builds a map from network id to lightweight part copies holding only id, sheet name,
        /// network id and type. The lookup list's parts are not modified. Each row does a linear
        /// search of the list, so cost grows with rows times parts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dictionary<long, List<PipeNetworkPart>> GetPipeNetworkPartInsWorkbook(NetworkType type,         
                                                                                                    DataTable table, 
                                                                                                    List<PipeNetworkPart> PipeNetworkPartsAll)
        {
            var csvPartsInfo = new Dictionary<long, List<PipeNetworkPart>>();

            foreach (DataRow row in table.Rows)
            {
                if (row["PARTID"] != null)
                {
                    // A PARTID cell that is empty or not a whole number fails TryParse, and the
                    // row is skipped. So is any id with no matching part.
                    if ((long.TryParse(row["PARTID"].ToString(), out var partId)))
                    {
                        var part = PipeNetworkPartsAll.FirstOrDefault(p => p.NetworkPartId == partId);
                        if (part is null) continue;

                        // The row must also have a NAME column and a part of the requested type.
                        // The table must have a PARTID column, since the row indexer throws on a
                        // missing column name.
                        if (table.Columns.Contains("NAME") && row["NAME"] != null && part.Type == type)
                        {
                            if (!csvPartsInfo.ContainsKey(part.NetworkInformation.NetworkId))
                            {
                                csvPartsInfo.Add(part.NetworkInformation.NetworkId, new List<PipeNetworkPart>());
                            }

                            csvPartsInfo[part.NetworkInformation.NetworkId].Add(new PipeNetworkPart
                            {

                                NetworkPartId = part.NetworkPartId,
                                Name = row["NAME"].ToString(),
                                NetworkInformation = new NetworkInfo
                                {
                                    NetworkId = part.NetworkInformation.NetworkId
                                },
                                Type = part.Type
                            });
                        }
                    }
                }
            }
            return csvPartsInfo;
        }

        /// <summary>
        /// Same per-network grouping as GetPipeNetworkPartInsWorkbook, but over pressure parts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dictionary<long, List<PressureNetworkPart>> GetPressureNetworkPartInWorkbook(NetworkType type,
                                                                                                    DataTable table,
                                                                                                    List<PressureNetworkPart> pressurePartsAll)
        {
            var csvPartsInfo = new Dictionary<long, List<PressureNetworkPart>>();

            foreach (DataRow row in table.Rows)
            {
                if (row["PARTID"] != null)
                {
                    if ((long.TryParse(row["PARTID"].ToString(), out var partId)))
                    {
                        var part = pressurePartsAll.FirstOrDefault(p => p.NetworkPartId == partId);
                        if (part is null) continue;

                        if (table.Columns.Contains("NAME") && row["NAME"] != null && part.Type == type)
                        {
                            if (!csvPartsInfo.ContainsKey(part.NetworkInformation.NetworkId))
                            {
                                csvPartsInfo.Add(part.NetworkInformation.NetworkId, new List<PressureNetworkPart>());
                            }

                            csvPartsInfo[part.NetworkInformation.NetworkId].Add(new PressureNetworkPart
                            {

                                NetworkPartId = part.NetworkPartId,
                                Name = row["NAME"].ToString(),
                                NetworkInformation = new NetworkInfo
                                {
                                    NetworkId = part.NetworkInformation.NetworkId
                                },
                                Type = part.Type
                            });
                        }
                    }
                }
            }
            return csvPartsInfo;
        }

        /// <summary>
        /// Shows clashing names in a side-by-side table inside a modal report form. Each list gets
        /// its own column, and only non-empty lists get a column at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DisplayDuplicateNetworkPart(IEnumerable<string> pipeNames, IEnumerable<string> structureNames, IEnumerable<string> pressureAppurtenaceNames = null, bool isPressureNetwork = false)
        {
            int selctPipeNamesCount = pipeNames.Count();
            int selctStructureNamesCount = structureNames.Count();
            int selctPressureAppurtenaceNamesCount = pressureAppurtenaceNames != null ? pressureAppurtenaceNames.Count() : 0;
            if (selctPipeNamesCount > 0 || selctStructureNamesCount > 0 || selctPressureAppurtenaceNamesCount > 0)
            {
                DataTable dt = new DataTable(Enums.Strings.NetworkWarning.ToEnumString());
                string col1Name = PipePlannerResources.PipeDuplicateName;
                string col2Name = PipePlannerResources.StructureDuplicateName;
                string col3Name = PipePlannerResources.PressureAppurtenceDuplicateName;
                // For pressure networks the second list holds fittings, so only its header
                // changes. The third column is used only when a third list is passed.
                if(isPressureNetwork)
                    col2Name = PipePlannerResources.PressureFittingDuplicateName;
                // Columns are added in the order second list, pipes, third list. This sets their
                // left-to-right order in the report.
                if (selctStructureNamesCount > 0)
                    dt.Columns.Add(col2Name);
                if (selctPipeNamesCount > 0)
                    dt.Columns.Add(col1Name);
                if (selctPressureAppurtenaceNamesCount > 0)
                    dt.Columns.Add(col3Name);

                // The row count is the longest list. With 3 pipe names and 1 structure name there
                // are 3 rows, and the structure column is filled only in row 0.
                int maxRows = Math.Max(selctPipeNamesCount, selctStructureNamesCount);
                maxRows = Math.Max(maxRows, selctPressureAppurtenaceNamesCount);
                for (int i = 0; i < maxRows; i++)
                {
                    dt.Rows.Add();
                }

                // Each list is written from row 0 down in its own column. An empty list writes
                // nothing, so its missing column is never indexed.
                int rowCnt = 0;
                foreach (var item in pipeNames)
                {
                    dt.Rows[rowCnt++][col1Name] = item;
                }

                rowCnt = 0;
                foreach (var item in structureNames)
                {
                    dt.Rows[rowCnt++][col2Name] = item;
                }

                rowCnt = 0;
                if (pressureAppurtenaceNames != null)
                {
                    foreach (var item in pressureAppurtenaceNames)
                    {
                        dt.Rows[rowCnt++][col3Name] = item;
                    }
                }
                DataTableReportForm frm = new DataTableReportForm(Commands.Add_In().Environment.ApplicationDisplayName, PipePlannerResources.SameNetworkPartMessage, dt);
                // The report is owned by the edit window if it is open, otherwise by the import
                // window. With neither open, it is shown unowned.
                Win32WinFormWrapper Wrapper = PipePlannerEditWindow.window != null ? new Win32WinFormWrapper(PipePlannerEditWindow.window)
                    : PipePlannerImportWindow.window != null ? new Win32WinFormWrapper(PipePlannerImportWindow.window) : null;

                if (Wrapper != null)
                    frm.ShowDialog(Wrapper);
                else
                    frm.ShowDialog();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ManageInformation()
        {
        }

        /// <summary>
        /// Returns new NetworkInfo objects for the selected networks, copying only name, id and
        /// selection flag. Changes to the result do not reach the bound collection. With nothing
        /// selected, the result is an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<NetworkInfo> SelectedNetworkInfo(ObservableCollection<NetworkInfo> networks)
        {
            var selectedNetworks = new List<NetworkInfo>();

            if (networks.Any(i => i.IsSelected))
            {
                foreach (var i in networks)
                {
                    if (i.IsSelected)
                    {
                        var sNetwork = new NetworkInfo { Name = i.Name, NetworkId = i.NetworkId, IsSelected = i.IsSelected };
                        selectedNetworks.Add(sNetwork);
                    }
                }
            }

            return selectedNetworks;
        }

        /// <summary>
        /// Lists block files in a folder for a dropdown, with the select-block prompt always first.
        /// A missing folder yields just the prompt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ObservableCollection<string> BlockNameCollection(string blockFolder)
        {
            List<string> value = new List<string>() { PipePlannerResources.SelectBlock };

            if (Directory.Exists(blockFolder))
            {
                // Names are file names without extension, and names containing
                // BlockNameExcludeText are dropped.
                value.AddRange(Directory.GetFiles(blockFolder, "*" + FileExtension)
                                        .Select(Path.GetFileNameWithoutExtension)
                                        .Where(x => !string.IsNullOrEmpty(x) && !x.Contains(
                                                                                            BlockNameExcludeText)).ToList());
            }

            return new ObservableCollection<string>(value);
        }

        /// <summary>
        /// Looks up an alignment id by name inside the caller's transaction. An exact name match
        /// with positive Area returns at once. Otherwise the first alignment read whose normalized
        /// name matches is used. The result is ObjectId.Null when nothing matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ObjectId GetAlignmentId(string alignmentName, Transaction transaction)
        {
            ObjectId alignmentId = ObjectId.Null;
            List<Alignment> values = new List<Alignment>();
            foreach (ObjectId obj in Common.CivilDoc().GetAlignmentIds())
            {
                try
                {
                    if (!obj.IsNull)
                    {
                        Alignment value = transaction.GetObject(obj, OpenMode.ForRead) as Alignment;
                        if (value != null)
                        {
                            // An exact-name alignment with zero area is not taken here but is
                            // still added to the fallback list. The normalized comparison below
                            // can therefore return it.
                            if (value.Name.Equals(alignmentName) && value.Area > 0)
                            {
                                alignmentId = obj;
                                break;
                            }
                            values.Add(value);
                        }
                    }

                }
                catch (Exception ex)
                { 
                    Commands.Add_In().FileLogger.LogException(ex);
                }
            }

            // The fallback list holds only the alignments read before the loop ended. Ids that
            // threw were logged and left out.
            if (alignmentId.IsNull && values.Count > 0)
            {
                var firstAlignment = values.FirstOrDefault(s => s.Name.NormalizeName().Equals(alignmentName.NormalizeName()));
                if(firstAlignment != null)
                    alignmentId = firstAlignment.Id;

            }
            return alignmentId;

        }

        /// <summary>
        /// Same exact-then-normalized lookup as GetAlignmentId, but for TIN surfaces and with no
        /// area condition. Other surface types fail the as-cast and are skipped, and exceptions are
        /// swallowed without logging.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ObjectId MatchTinSurface(string name, Transaction transaction)
        {
            ObjectId matchingId = ObjectId.Null;
            List<TinSurface> others = new List<TinSurface>();
            foreach (ObjectId id in Common.CivilDoc().GetSurfaceIds())
            {
                try
                {
                    if (!id.IsNull)
                    {
                        TinSurface s = transaction.GetObject(id, OpenMode.ForRead) as TinSurface;
                        if (s != null)
                        {
                            if (s.Name.Equals(name))
                            {
                                matchingId = id;
                                break;
                            }
                            others.Add(s);
                        }
                    }
                }
                catch
                {
                }
            }
            // An exact match breaks the loop first, so this normalized fallback runs only when no
            // surface had exactly the given name.
            if ((matchingId.IsNull) && (others.Count > 0))
            {
                var firstSurface = others.FirstOrDefault(s => s.Name.NormalizeName().Equals(name.NormalizeName()));
                if (firstSurface != null)
                    matchingId = firstSurface.Id;
            }
            return matchingId;
        }


        /// <summary>
        /// Builds a list of alignment names joined with the Comma resource, with UndefinedItem
        /// first. With no alignments, the result is just UndefinedItem. Erased or invalid ids are
        /// skipped before opening.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string HyperlinkDescription()
        {
            List<string> csvData = new List<string>() { UndefinedItem };

            using (var tr = Doc().Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId i in CivilDoc().GetAlignmentIds())
                {
                    try
                    {
                        // Filtering erased ids here avoids GetObject throwing on them. The catch
                        // below still logs any other failure and moves on to the next id.
                        if (i == ObjectId.Null || i.IsEffectivelyErased || i.IsErased || !i.IsValid)
                            continue;

                        if ((tr.GetObject(i, OpenMode.ForRead) as Alignment) is Alignment alignment)
                        {
                            csvData.Add(alignment.Name);
                        }
                    }
                   catch (Exception ex)
                    {
						Commands.Add_In().FileLogger.LogException(ex);
                    }
                }
                tr.Commit();
            }
            // The read-only transaction was committed above, so nothing in the drawing changes.
            return String.Join(PipePlannerResources.Comma, csvData);
        }

        /// <summary>
        /// TIN surface counterpart of HyperlinkDescription, with the same skip, log and join steps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string StrapFileDescription()
        {
            List<string> csvData = new List<string>() { UndefinedItem };

            using (var tr = Doc().Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId i in CivilDoc().GetSurfaceIds())
                {
                    try
                    {
                        if (i == ObjectId.Null || i.IsEffectivelyErased || i.IsErased || !i.IsValid)
                            continue;

                        if ((tr.GetObject(i, OpenMode.ForRead) as TinSurface) is TinSurface surface)
                        {
                            csvData.Add(surface.Name);
                        }
                    }
                   catch (Exception ex)
                    {
						Commands.Add_In().FileLogger.LogException(ex);
                    }
                }
                tr.Commit();
            }
            return String.Join(PipePlannerResources.Comma, csvData);
        }

        /// <summary>
        /// Overload that opens its own transaction. Disposing it without Commit aborts it, which is
        /// harmless because objects are only read. Unlike the other overload, the fallback compares
        /// names exactly, so it only ever returns a same-named alignment whose Area is not
        /// positive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ObjectId GetAlignmentId(string alignmentName)
        {
            ObjectId alignmentId = ObjectId.Null;
            // The ObjectIds returned stay valid after the transaction ends, but the Alignment
            // objects read inside it should not be used afterwards.
            using (var tr = Doc().Database.TransactionManager.StartTransaction())
            {
                List<Alignment> others = new List<Alignment>();

                foreach (ObjectId i in CivilDoc().GetAlignmentIds())
                {
                    try
                    {
                        if (i == ObjectId.Null) continue;

                        if ((tr.GetObject(i, OpenMode.ForRead) as Alignment) is Alignment alignment)
                        {
                            if (alignment.Name.Equals(alignmentName) && alignment.Area > 0)
                            {
                                alignmentId = i;
                                break;
                            }
                            else
                                others.Add(alignment);
                        }
                    }
                    catch (Exception ex)
                    {
                        Commands.Add_In().FileLogger.LogException(ex);
                    }
                }

                if (alignmentId.IsNull && others.Count > 0)
                {
                    var firstAlignment = others.FirstOrDefault(s => s.Name.Equals(alignmentName));
                    if (firstAlignment != null)
                        alignmentId = firstAlignment.Id;
                }
            }
            return alignmentId;

        }

        /// <summary>
        /// Turns an angle in radians into a hemisphere, degrees, minutes, seconds and meridian
        /// string. For a converted angle of 45.5, the NE case gives dec 44.5, which prints as N44
        /// 30´ followed by 0 seconds and E.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string DegMinToDecimal(double value)
        {
            var degree = (value * 180.0 / Math.PI);
            // Only one wrap is applied. For example, 370 becomes 10 and -30 becomes 330.
            degree = degree > 360 ? degree - 360 : degree < 0 ? 360 + degree : degree;
            // The quadrant letters come from the wrapped angle. Angles from 0 to 180 are N and the
            // rest S, and angles up to 90 or from 270 up are E and the rest W.
            var hemisphere = degree >= 0.0 && degree <= 180.0 ? 'N' : 'S';
            var mericdian = degree <= 90 || degree >= 270 ? 'E' : 'W';
            var dec = 0.0;

            switch (hemisphere.ToString() + mericdian.ToString())
            {
                case "NE":
                    dec = 90 - degree;
                    break;
                case "NW":
                    dec = 270 - degree;
                    break;
                // For SE the raw angle lies in 270..360, so degree - 270 is the offset from south
                // toward east.
                case "SE":
                    dec = degree - 270;
                    break;
                case "SW":
                    dec = degree - 270;
                    break;
            }

            // Floor for positive values and Ceiling for negative ones truncate toward zero, so a
            // negative dec gives a negative degree and minute count. The seconds hold the
            // remaining fraction.
            var deg = dec >= 0 ? Math.Floor(dec) : Math.Ceiling(dec); var min = (dec - deg) * 60;
            min = min >= 0 ? Math.Floor(min) : Math.Ceiling(min);
            var sec = (dec - deg - (min / 60)) * 60 * 60;
            // The number of seconds decimals comes from the user's precision setting and is capped
            // at 15.
            var pFormat = UserSettings.Default.Precision.GetNumberTrailingZeros();
            int pt = pFormat.GetLength() > 15 ? 15 : pFormat.GetLength();

            // The acute accent character marks minutes and the double quote marks seconds.
            return $"{hemisphere}{deg} {min.ToString("00")}" + '\u00B4' + $" {sec.AsDecimalFormat(pt)}" + '\u0022' + $" {mericdian}";
        }

        /// <summary>
        /// Resolves a numeric handle to an ObjectId in the active drawing without creating one. Any
        /// failure, such as a handle not in the database, returns ObjectId.Null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ObjectId GetObjectId(long id)
        {
            try
            {
                var db = Doc().Database;
                var handle = new Handle(id);
                return db.GetObjectId(false, handle, 0);
            }
            catch
            {
                return ObjectId.Null;
            }
        }

        /// <summary>
        /// Opens the object for a handle for reading inside the caller's transaction. Any failure,
        /// including an erased or unknown handle, returns null instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DBObject GetReadEntityFromHandle(long id, Transaction tr)
        {
            try
            {
                var db = Doc().Database;
                var handle = new Handle(id);
                var oid = db.GetObjectId(false, handle, 0);
                return tr.GetObject(oid, OpenMode.ForRead);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Write-mode counterpart of GetReadEntityFromHandle. Changes take effect only if the
        /// caller commits its transaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DBObject GetWriteEntityFromHandle(long id, Transaction tr)
        {
            try
            {
                var db = Doc().Database;
                var handle = new Handle(id);
                var oid = db.GetObjectId(false, handle, 0);
                return tr.GetObject(oid, OpenMode.ForWrite);
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region calc

        /// <summary>
        /// Converts a value from the given unit into the matching base unit for its unit type and
        /// returns the result as text. A blank value or unit is returned unchanged, as is an
        /// unmatched unit type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Convert(string val, string unit, Enums.UnitType unitType)
        {
            if (string.IsNullOrWhiteSpace(unit) || string.IsNullOrWhiteSpace(val))
                return val;

            switch (unitType)
            {
                case Enums.UnitType.Distance:
                    {
                        // The four length-like types share one pattern and differ only in their
                        // base unit. When the unit already is the base, the original string is
                        // returned untouched. Otherwise the parsed number is multiplied by the
                        // factor, so a factor of 2 turns "1.5" into "3".
                        var DWGUnit = PropUnitConverter.GetDWGLengthUnitType(unit.GetUnitValue());
                        if (DWGUnit != PropUnitConverter.BaseLengthUnit)
                        {
                            var res = UnitsConverter.GetConversionFactor(DWGUnit, PropUnitConverter.BaseLengthUnit);
                            // double.ToString uses the current culture, so the decimal separator
                            // in the returned text follows the user's regional settings.
                            val = (val.GetConvertedValue() * res).ToString();
                        }
                        return val;
                    }
                case Enums.UnitType.Dimension:
                    {
                        var DWGUnit = PropUnitConverter.GetDWGLengthUnitType(unit.GetUnitValue());
                        if (DWGUnit != PropUnitConverter.BaseDimensionUnit)
                        {
                            var res = UnitsConverter.GetConversionFactor(DWGUnit, PropUnitConverter.BaseDimensionUnit);
                            val = (val.GetConvertedValue() * res).ToString();
                        }
                        return val;
                    }
                case Enums.UnitType.Elevation:
                    {
                        var DWGUnit = PropUnitConverter.GetDWGLengthUnitType(unit.GetUnitValue());
                        if (DWGUnit != PropUnitConverter.BaseElevationUnit)
                        {
                            var res = UnitsConverter.GetConversionFactor(DWGUnit, PropUnitConverter.BaseElevationUnit);
                            val = (val.GetConvertedValue() * res).ToString();
                        }
                        return val;
                    }
                case Enums.UnitType.Coordinates:
                    {
                        var DWGUnit = PropUnitConverter.GetDWGLengthUnitType(unit.GetUnitValue());
                        if (DWGUnit != PropUnitConverter.BaseLinearUnit)
                        {
                            var res = UnitsConverter.GetConversionFactor(DWGUnit, PropUnitConverter.BaseLinearUnit);
                            val = (val.GetConvertedValue() * res).ToString();
                        }
                        return val;
                    }
                // Angles are converted entirely by PropUnitConverter, which takes the raw value
                // and unit text.
                case Enums.UnitType.Angle:
                    return PropUnitConverter.GetDWGAngleUnitValue(val, unit);
                case Enums.UnitType.Time:
                    {
                        // Time and area take a factor from PropUnitConverter based on the source
                        // unit alone. The target is the fixed base unit compared in the condition.
                        var DWGUnit = PropUnitConverter.GetDWGTimeUnitType(unit.GetUnitValue());
                        if (DWGUnit != PropUnitConverter.BaseTimeUnit)
                        {
                            var res = PropUnitConverter.GetConversionTimeFactor(DWGUnit);
                            val = (val.GetConvertedValue() * res).ToString();
                        }
                        return val;
                    }
                case Enums.UnitType.Area:
                    {
                        var DWGUnit = PropUnitConverter.GetDWGAreaUnitType(unit.GetUnitValue());
                        if (DWGUnit != PropUnitConverter.BaseLinearAreaUnit)
                        {
                            var res = PropUnitConverter.GetConversionAreaFactor(DWGUnit);
                            val = (val.GetConvertedValue() * res).ToString();
                        }
                        return val;
                    }
            }
            return val;
        }
        #endregion
    }
}
