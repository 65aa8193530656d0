using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using SpreadsheetGear;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// Common's members under the names their callers use (most are other names of Common's own members), and the
    /// cell formats and file dialogs the windows ask it for (written from their callers).
    /// </summary>
    internal static partial class Common
    {
        /// <summary>The drawing the commands work on (the commands set it before any window opens).</summary>
        internal static Document ACADDocument
        {
            get => AcadDocument;
            set => AcadDocument = value;
        }

        /// <summary>The drawing the commands work on; the active drawing while no command has set one.</summary>
        internal static Document ActiveDocument => AcadDocument ?? Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

        /// <summary>The drawing the import writes to.</summary>
        internal static Document USAnalyticsSession => ActiveDocument;

        internal static Database GetCurrentDatabase() => ActiveDocument.Database;

        /// <summary>The parts and attributes loaded from the drawing, under their other names.</summary>
        internal static List<PipeNetworkPart> _parts
        {
            get => PipeNetworkParts;
            set => PipeNetworkParts = value;
        }

        internal static List<PartAttribute> allPipePlannerAttributes
        {
            get => PartAttributes;
            set => PartAttributes = value;
        }

        /// <summary>Part data fields (lower case) that are never edited.</summary>
        internal static readonly List<string> readOnlyAttributes = new List<string> { "part size name", "part family name", "part id", "catalog name" };

        internal const string CALCULATED_FIELD = "Calculated Field";
        internal const string STRUCTURE_NUMBER = "XX_PP_STRUCTURE_NUMBER";

        /// <summary>The name and display name of the profile attribute.</summary>
        internal const string ProfileName = "XX_PP_PROFILE_NAME";

        /// <summary>The decimals of the largest precision (Precision.Default).</summary>
        internal const string MaximumPrecisionDecimals = "00000000";

        /// <summary>The decimals the grid rounds shown numbers to.</summary>
        internal static string RoundingPrecision => Extensions.GetPrecisionCount().ToString(CultureInfo.InvariantCulture);

        /// <summary>The digit grouping before the options window changed it, and the one the workbook writes.</summary>
        internal static Digitgroup PreviousDigitGroup;

        internal static Digitgroup WorkbookSepLabel =>
            Enum.TryParse(UserSettings.Default.DigitalGroup, out Digitgroup group) ? group : Digitgroup.Period;

        /// <summary>The name the sign-in library knows the add-in by: its assembly's full name.</summary>
        internal static string GetAddInTypeName() => Assembly.GetExecutingAssembly().FullName;

        /// <summary>The key of the template files' compression (a hidden string: a stand-in text from its name).</summary>
        internal static string GetCompressionKey() => nameof(GetCompressionKey);

        internal static Tuple<string, string> GetPropertyName(string header) => SplitHeaderColumnUnit(header);

        internal static Tuple<string, string> GetColumnInfo(string header) => SplitHeaderColumnUnit(header);

        internal static ColumnInfo GetHeaderNameAndUserPresistenceColumn(string header)
        {
            var split = SplitHeaderColumnUnit(header);
            return new ColumnInfo { HeaderName = split.Item1, Unit = split.Item2 };
        }

        internal static DataView SortTable(DataTable table, string property, AttributeDataType dataType, Enums.SortOrder order) =>
            SortByDataType(table, property, dataType, order);

        internal static DataView ApplySortOnExcelImport(DataTable table, string property, AttributeDataType dataType, Enums.SortOrder order) =>
            SortByDataType(table, property, dataType, order);

        internal static int CompareDataRows(DataRow first, DataRow second, string property, AttributeDataType dataType) =>
            CompareRow(first, second, property, dataType);

        /// <summary>
        /// False (after showing the report) when the imported names would clash with other parts' names.
        /// </summary>
        internal static bool IsPipePartIDExists(DataTable importValues, List<PipeNetworkPart> partsInWorkbook, List<PipeNetworkPart> allParts) =>
            DataTableToPipeNetworkParts(importValues, partsInWorkbook, allParts);

        internal static string SelectExcelSheet() => DisplayImportTemplateDialog();

        /// <summary>The folder the file dialogs open in.</summary>
        internal static string GetCurrentDialogPath() => DisplayExportTemplateDialog(".xlsx");

        /// <summary>The workbook the export writes by default: the default template beside the templates.</summary>
        internal static string GetExcelFilePath() => Path.ChangeExtension(GetDefaultTemplateFilePath(), ".xlsx");

        /// <summary>Asks where to save a new template; empty when cancelled.</summary>
        internal static string GetNewTemplatePath(string extension) => DisplayExportTemplateDialog(extension);

        /// <summary>True for text that is a number (what the options' number fields accept).</summary>
        internal static bool IsTextAllowed(string text) =>
            !string.IsNullOrEmpty(text) && text.All(c => char.IsDigit(c) || c == '.');

        internal static bool IsValidNumericValue(string value) =>
            string.IsNullOrEmpty(value) || value.IsFormula() || double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out _);

        // The sheet's cells: headers, values and colours.

        internal static void FormatHeaderCell(IRange cell) => SetHeaderColumnProperties(cell);

        internal static void SetHeaderStyle(IRange cell) => SetHeaderColumnProperties(cell);

        /// <summary>Keeps a header cell's text as it is (a text cell, centred and bold).</summary>
        internal static void KeepActualValue(IRange cell)
        {
            cell.NumberFormat = "@";
            cell.Font.Bold = true;
            cell.HorizontalAlignment = HAlign.Center;
        }

        internal static void SetTextFormat(IRange cell) => KeepActualValue(cell);

        /// <summary>A data cell's border and centring.</summary>
        internal static void FormatCell(IRange cell)
        {
            cell.Borders.Color = SpreadsheetGear.Color.FromArgb(10, 10, 10);
            cell.Borders.Weight = BorderWeight.Hairline;
            cell.HorizontalAlignment = HAlign.Center;
        }

        internal static void SetCellStyle(IRange cell, bool isReadOnly, bool isEditable) => SetCellBackgroundColor(cell, isReadOnly, isEditable);

        internal static void FormatDataCell(IRange cell, PropertyItem item, string value, bool isEditable) => SetSpreatsheetCellProperties(cell, item, value, isEditable);

        internal static void SetCellValue(IRange cell, PropertyItem item, string value, bool isEditable) => SetSpreatsheetCellProperties(cell, item, value, isEditable);

        internal static void SetCellValueAndFormat(IRange cell, PropertyItem item, string value) => SetSpreatsheetCellProperties(cell, item, value);

        internal static void WriteCellWithUserValue(IRange cell, PropertyItem item, string value, bool isEditable) => SetSpreatsheetCellProperties(cell, item, value, isEditable);

        /// <summary>An imported value; the cell is marked red when its part is not in the drawing.</summary>
        internal static void AddVaueToWorkBook(IRange cell, PropertyItem item, string value, bool partExists) => SetSpreatsheetCellProperties(cell, item, value, partExists);

        /// <summary>Lays out a worksheet for parts: no headings or gridlines, a frozen header row.</summary>
        internal static void PrepareWorkbook(IWorksheet worksheet) => SetHeaderRowCells(worksheet);

        /// <summary>Shows a worksheet's used cells only: no headings or gridlines.</summary>
        internal static void SetVisibility(IWorksheet worksheet)
        {
            worksheet.WindowInfo.DisplayHeadings = false;
            worksheet.WindowInfo.DisplayGridlines = false;
        }

        internal static System.Windows.Media.Color GetDefaultCellColor() => System.Windows.Media.Color.FromRgb(255, 255, 255);

        /// <summary>Marks a grid cell whose value differs from the drawing's.</summary>
        internal static void HighlightModifiedCell(System.Windows.Controls.DataGridCell cell)
        {
            cell.Background = new System.Windows.Media.SolidColorBrush(GetInvalidCellColor());
            SetMainBoldCellColor(cell);
        }

        /// <summary>Reloads the parts and attributes from the drawing (after an import wrote to it).</summary>
        internal static void RefreshPipePlannerListView()
        {
            if (CivilDocument == null || ActiveDocument == null) return;
            PipeNetworkParts = PipeNetworkUtility.GetAllNetworkParts(CivilDocument, ActiveDocument);
            PartAttributes = AttributeUtility.GetPartAttributes(CivilDocument, ActiveDocument);
        }

        /// <summary>Loads the parts and attributes when they are not loaded yet.</summary>
        internal static void LoadAccessories()
        {
            if (PipeNetworkParts == null || PartAttributes == null) RefreshPipePlannerListView();
        }
    }
}
