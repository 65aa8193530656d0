using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using SpreadsheetGear;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// ScheduleXL's pieces come from several builds and name one another's members differently: ScheduleXL.cs (the
    /// creation of the views) and the forms call under plain names what the other pieces (ScheduleXL.TableGeometry,
    /// .DraftingShapes, .CellFormatting, .ViewUpdates, .ViewStorage, .Helpers and .ViewData) hold under other or
    /// obfuscated names. Those calls are joined here, and the constants and unit conversions no piece holds are
    /// written. Units: Revit lengths in feet; a cell's font size is kept in feet; workbook sizes in points (72 an inch);
    /// screen sizes in pixels (96 an inch).
    /// </summary>
    internal partial class ScheduleXL
    {
        // Sizes and margins of the drawn table.
        /// <summary>A new schedule row's height and column's width (1/4 inch).</summary>
        private const double DefaultCellSize = 0.25 / 12.0;
        /// <summary>Where text sits in a cell's height and width when aligned to its middle or centre.</summary>
        private const double VerticalTextFactor = 0.5;
        private const double HorizontalTextFactor = 0.5;
        /// <summary>A schedule cell's text width against the width measured on screen.</summary>
        private const double MeasuredTextWidthFactor = 1.0;
        internal const double HeaderMargin = 0.05;
        internal const double VerticalMargin = 0.1;
        internal const double TextWidthFactor = 1.0;
        internal const double TextHeightFactor = 1.0;
        internal const double FreeBottommostLinePercentage = 0.1;
        internal const double PixelSpoolingMinimumThreshold = 2.0;
        internal const double TextNote_RevitWordWrapWidthMargin = 0.05;
        /// <summary>What Revit adds to a note's width for its word wrap (1/64 inch).</summary>
        internal const double TextNote_RevitWordWrapNudgeOffsetWidth = 1.0 / 64.0 / 12.0;
        /// <summary>The tab size of the text note types the tables make (1/2 inch).</summary>
        internal const double FNTabSize = 0.5 / 12.0;
        /// <summary>TEXT_USE_BOX of the text note types the tables make: no leader box.</summary>
        internal const int IPT_REVIT_TEXT_USE_BOX_DEFAULT = 0;
        /// <summary>The border style name that keeps each cell's own border line style.</summary>
        internal const string InheritBorderStyleName = "<Inherit>";
        /// <summary>What joins a view's name and its section number, and what ends a numbered copy's name.</summary>
        internal const string SectionNumberSeparator = " - ";
        private const string CopyNumberSeparator = " #";

        // Storage: the schemas and fields of the older storage forms, the current one and its version.
        private static readonly Guid StorageSchemaGuid = new Guid("6f1d2a0e-4b8c-4f4e-9d6b-2a1f0c3e5b71");
        private static readonly Guid StorageFieldGuid = new Guid("0c9e7b52-3d1a-4a86-8f2e-5b6d4c1a9e03");
        private static readonly Guid LegacySchemaGuid = new Guid("a83f6c19-7e25-4d0b-b1c4-96e2f5d8a7b4");
        private static readonly Guid ManagedContentSchemaGuid = new Guid("5e2b8d47-c619-4f3a-a05d-3c7f1e9b2d68");
        private const string VersionFieldName = "Version";
        private const string ViewsFieldName = "Views";
        private const int StorageVersion = 3;
        private const char EntrySeparator = '\n';
        private const char ValueSeparator = '|';
        /// <summary>The parameter marking a drafting view made by the older drafting method.</summary>
        private const BuiltInParameter OleIndicatorParameter = BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS;

        internal const string SpreadsheetFileFilter = "Workbooks (*.xlsx;*.xlsm;*.xltx;*.xltm;*.xls)|*.xlsx;*.xlsm;*.xltx;*.xltm;*.xls|CSV files (*.csv)|*.csv|All files (*.*)|*.*";
        internal const string ScheduleXLFileOpenDialogFilter = SpreadsheetFileFilter;

        // Units.
        internal static double PointsToFeet(double points) => points / 72.0 / 12.0;
        internal static double SPointsToFeet(double pixels) => pixels / 96.0 / 12.0;
        internal static double PixelsToFeet(double pixels) => pixels / 96.0 / 12.0;
        internal static double PointsToScreen(double points) => points * 96.0 / 72.0;
        internal static double ScreenToPoints(double pixels) => pixels * 72.0 / 96.0;
        internal static double ToCellFontSize(double feet) => feet;
        internal static double NoteSizeToCellFontSize(double feet) => feet;
        internal static double AcadToCustomSize(double feet) => feet;
        internal static double ConvertToRevitBimScale(double widthScale) => widthScale;
        private static double SSGLibUnitToDecimalFeet(double points) => PointsToFeet(points);
        internal static double ExamplePanelInPixels(double dimension, string unit) => ConvertToFeet(dimension, unit);
        private static double GetMaxTableHeight(GraphicsOptions go) => ConvertToFeet(go);

        internal static bool IsRowOrColumnWidthInvalid(string text) => !double.TryParse(text, out double value) || value <= 0;
        internal static bool IsWorksheetNameInvalid(string name) => string.IsNullOrWhiteSpace(name) || DoesStringContainInvalidCharacters(name);
        internal static string TransformViewName(string name, string prefix, string suffix) => GetOLEViewName(name, prefix ?? string.Empty, suffix ?? string.Empty);

        // The views the document links: one reading under each name the callers use.
        internal static List<ScheduleXLView> GetSpreadsheetTables(Document doc, bool updateTableStatus) => GetScheduleXLViews(doc, updateTableStatus);
        internal static List<ScheduleXLView> GetAllScheduleXLViewsFromDocument(Document doc, bool updateTableStatus) => GetScheduleXLViews(doc, updateTableStatus);
        internal static List<ScheduleXLView> GetAllLocalScheduleXLViews(Document doc, bool updateTableStatus) => GetScheduleXLViews(doc, updateTableStatus);
        internal static List<ScheduleXLView> Instances(Document doc, bool updateTableStatus) => GetScheduleXLViews(doc, updateTableStatus);

        private static void GetAllScheduleXLLinkedViews(Document doc, out int version, out List<ScheduleXLView> views) => LoadOLEViewsSchema(doc, out version, out views);
        private static List<ScheduleXLView> GetAllScheduleXLLinkedViews(Document doc, bool updateTableStatus) => GetScheduleXLViews(doc, updateTableStatus);

        private static List<ScheduleXLView> SaveLinkedViews(Document doc, bool commit, int version, List<ScheduleXLView> views)
        {
            SaveScheduleXLViews(doc, views, commit);
            return views;
        }

        /// <summary>The changed records are written with the legacy storage cleared.</summary>
        private static void ChanagesMade(Document doc, List<ScheduleXLView> views, bool commit) => SaveScheduleXLViews(doc, views, commit);

        internal static bool IsDuplicateViewName(string name)
        {
            Document doc = Common.ActiveDoc(false);
            return doc != null && GetScheduleXLViews(doc, false).Any(v => string.Equals(v.Name, name, StringComparison.InvariantCultureIgnoreCase));
        }

        internal static bool ValidateViewNameChange(Document doc, string newName, string oldName, ViewType viewType, ViewType setViewType, string prefix, string suffix) =>
            CheckCommercialOrAcademicLimitReached(doc, newName, oldName, viewType, setViewType, prefix, suffix);

        internal static bool IsOkayToCreateView(Document doc, string newName, string oldName, ViewType viewType, ViewType setViewType, string prefix, string suffix) =>
            CheckCommercialOrAcademicLimitReached(doc, newName, oldName, viewType, setViewType, prefix, suffix);

        // The jobs: the form's commands.
        internal static void PerformUpdateViewsToStorage(Document doc, HashSet<int> viewIds) => DocumentChanged_DoNotAllowModificationsOnTables(doc, viewIds);
        internal static void ProcessBatchOperations(Document doc) => UpdateAllViews(doc);
        internal static ProcessResult UpdateSpreadsheetsToRevit(Document doc, List<ScheduleXLView> views) => UpdateViews(doc, views);
        internal static void RenameView(Document doc, ScheduleXLView view, string newName) => RenameScheduleXLViewSet(doc, view, newName);
        internal static bool ChangeFilePath(Document doc, Dictionary<ScheduleXLView, string> replacements) => UpdateTableSourcePath(doc, replacements);
        internal static bool ChangeFilePath(Document doc, string currentPath, string newPath) => UpdateTableSourcePath(doc, currentPath, newPath);
        internal static bool ValidateWorkbook(IRange range, GraphicsOptions options, bool showDialog) => AllowCustomAdjustSizingChecks(range, options, showDialog);

        internal static ProcessResult ProcessSegments(Document doc, IWorkbook workbook, List<SpreadsheetSegmentProperties> segments, ViewType viewType,
            GraphicsOptions options, string name, bool segmentsNameTheViews, ScheduleXLView view) =>
            ImportSegments(doc, workbook, segments, viewType, options, name, segmentsNameTheViews, view);

        /// <summary>Writes the given views' records (their grid settings) over the stored ones.</summary>
        internal static void ApplyChangesToRevitViews(Document doc, List<ScheduleXLView> views, bool commit)
        {
            List<ScheduleXLView> stored = GetScheduleXLViews(doc, false);
            foreach (ScheduleXLView view in views)
            {
                int at = stored.FindIndex(s => s.MatchesNameAndType(view.Name, view.ViewType));
                if (at >= 0) stored[at] = view;
            }
            SaveScheduleXLViews(doc, stored, commit);
        }

        /// <summary>Deletes the views' Revit views and drops their records.</summary>
        internal static void RemoveSpreadsheetTables(Document doc, List<ScheduleXLView> views)
        {
            using (TransactionGroup group = new TransactionGroup(doc, "Remove ScheduleXL Views"))
            {
                group.Start();
                using (Transaction t = new Transaction(doc, "Remove ScheduleXL Views"))
                {
                    t.Start();
                    foreach (ScheduleXLRevitViewData data in views.SelectMany(v => v.Views))
                    {
                        if (doc.GetElement(data.GetElementId()) != null) doc.Delete(data.GetElementId());
                    }
                    t.Commit();
                }
                SaveScheduleXLViews(doc, GetScheduleXLViews(doc, false).Where(s => !views.Any(v => v.MatchesNameAndType(s.Name, s.ViewType))).ToList(), true);
                group.Assimilate();
            }
        }

        // Storage of one view's record, before and after its views are made.
        private static void SaveRevitData(ScheduleXLView view, Document doc) => StoreScheduleXLViewSets(doc, view, view.ViewType, view.Name);
        private static void SetViewCustomProperties(Document doc, ScheduleXLView view, int originalViewType, string originalName) =>
            StoreScheduleXLViewSets(doc, view, originalViewType, originalName);

        private static List<View> GetDocDrafts(Document doc) => GetOLEDrafts(doc).Cast<View>().ToList();
        private static string GetScheduleXLViewName(string name, GraphicsOptions go, int index, int count) => GetSectionTitle(name, go, index, count);
        private static void RenameScheduleXLView(View view, string name) => SetViewName(view, name);
        private static void SetMetaData(View view, string name) => SetViewName(view, name);
        private static string GetViewName(string name, GraphicsOptions go, int index, int count) => GetSectionTitle(name, go, index, count);
        private static ElementId GetViewFamilyTypeId(Document doc, ViewFamily family) => GetViewFamilyType(doc, family);
        private static ElementId GetFirstSheetOrViewId(UIDocument uidoc) => OnOpenTemporaryView(uidoc);
        private static ElementId ReleaseActiveView(UIDocument uidoc) => OnOpenTemporaryView(uidoc);
        private static void CleanupUnusedElements(Document doc) => DeleteUnusedViewTypes(doc);
        private static string GetTempFileForImage(SheetImage image, out bool isTemporary) => SaveImageFile(image, out isTemporary);

        // The creation of the views (ScheduleXL.cs) under the names the pieces give the steps.
        internal ScheduleXLView CreateView(Document doc, ScheduleXLView view, ViewType viewType, IRange range, SpreadsheetSegmentProperties segment,
            GraphicsOptions options, string name, bool setActiveView, bool silenceErrors) =>
            CreateSchedulesFromSpreadsheet(doc, view, viewType, range, segment, options, name, setActiveView, silenceErrors);

        private List<SheetImage> GetRevitSheetImages(IRange range, string name) => GetSheetImages(range, name);
        private void GetInsets(IRange range, out double inset, out double bottomInset) => GetRangeOffset(range, out inset, out bottomInset);
        private static void ApplyBoundariesToTableCells(GraphicsOptions options, Spreadsheet spreadsheet) => PrepareMergedCells(options, spreadsheet);
        private static double GetHeightForTitles(GraphicsOptions options, int columnCount, double maxHeight, Spreadsheet spreadsheet) =>
            GetHeaderHeight(options, columnCount, maxHeight, spreadsheet);
        private static double[] GetHeightOfRows(List<TableRow> rows, int firstRow, int firstColumn, int rowCount, int columnCount, GraphicsOptions options) =>
            GetTableSize(rows, firstRow, firstColumn, rowCount, columnCount, options);
        private static void PrepareTableRows(int columnCount, List<int> rowCounts, List<TableRow> customTitleRows, List<TableRow> titleRows, List<TableRow> headerRows, List<TableRow> dataRows) =>
            ShareBorders(columnCount, rowCounts, customTitleRows, titleRows, headerRows, dataRows);
        private ViewSchedule CreateNewRevitSchedule(Document doc, ScheduleXLView view, int index, string name) => GetOrCreateSchedule(doc, view, index, name);
        private ViewDrafting CreateNewRevitDraftingView(Document doc, ScheduleXLView view, int index, string name) => GetDraftingView(doc, view, index, name);

        private void TransferSpreadsheetToRevitCells(ViewSchedule schedule, GraphicsOptions options, List<RevitLineStyle> lineStyles, List<TableRow> customTitleRows,
            List<TableRow> titleRows, List<TableRow> headerRows, List<TableRow> dataRows, int columnCount, int columnOffset, int dataRowCount, int dataRowStart) =>
            FillScheduleHeader(schedule, options, lineStyles, customTitleRows, titleRows, headerRows, dataRows, columnCount, columnOffset, dataRowCount, dataRowStart);

        private void TransferSpreadsheetToDrafting(ViewDrafting view, GraphicsOptions options, List<RevitLineStyle> lineStyles, List<TableRow> customTitleRows,
            List<TableRow> titleRows, List<TableRow> headerRows, List<TableRow> dataRows, int columnCount, int columnOffset, int dataRowCount, int dataRowStart) =>
            CreateShapes(view, options, lineStyles, customTitleRows, titleRows, headerRows, dataRows, columnCount, columnOffset, dataRowCount, dataRowStart);

        /// <summary>
        /// A cell's text style: the cell's own format, unless the options override the row's text with a text note type
        /// of the active document (looked up by name) or a font of their own.
        /// </summary>
        private void SetTableCellStyle(TableCell cell, ElementId defaultTextNoteTypeId, RowType rowType, GraphicsOptions options)
        {
            if (textNoteTypes == null) textNoteTypes = RevitTextNote.GetTextNoteTypes(Common.DocumentFromApp(false));
            ApplyTextOverrides(cell, textNoteTypes, rowType, options);
        }

        private List<RevitTextNoteType> textNoteTypes;

        private void ClearView(View view) => ClearViewContents(view);
        private void CreateLine(View view, XYZ start, double dx, double dy, double dz, ElementId lineStyleId) => DrawLine(view, start, dx, dy, dz, lineStyleId);
        private static void GetCellSizes(List<TableRow> rows, int firstRow, int firstColumn, int rowCount, int columnCount, GraphicsOptions options,
            out double[] rowHeights, out double[] columnWidths) =>
            CalculateCellSizes(rows, firstRow, firstColumn, rowCount, columnCount, options, out rowHeights, out columnWidths);
        private static void ApplyRowStyles(List<TableRow> rows, RowType rowType, GraphicsOptions options, int firstRow, int firstColumn, int rowCount, int columnCount,
            List<RevitLineStyle> lineStyles, bool isFirstBlock) =>
            SetBorderStyles(rows, rowType, options, firstRow, firstColumn, rowCount, columnCount, lineStyles, isFirstBlock);
        private static double GetNormalRowHeight(List<TableRow> rows, double[] rowHeights, int row, int column, double y, int rowOffset, int columnOffset) =>
            GetTextY(rows, rowHeights, row, column, y, rowOffset, columnOffset);
        private static double GetColumnWidth(List<TableRow> rows, double[] columnWidths, int row, int column, double x, int rowOffset, int columnOffset) =>
            GetTextX(rows, columnWidths, row, column, x, rowOffset, columnOffset);

        /// <summary>Before a view is drawn again, its cells count as not yet written.</summary>
        private static void ResetTextCreated(TableRow row) => row.Cells.ForEach(c => c.SetTextCreated(false));

        private sealed partial class ScheduleFieldFilter
        {
            public ViewSchedule viewSchedule;
        }
    }
}
