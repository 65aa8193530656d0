/*
 * Turns the visible cells of a SpreadsheetGear range into one or more Revit schedule views or
 * drafting views, and keeps a ScheduleXLView record of the views it produced. The range is first
 * copied into an in-memory Spreadsheet of TableRow and TableCell objects, with any sheet images
 * attached. The rows are then typed, styled and bordered, and split into column bands and vertical
 * chunks; each band-and-chunk pair becomes one view. All Revit changes run inside one
 * TransactionGroup. That work creates or reuses views, deletes surplus views, and moves sheet
 * placements when the view type changes. Progress is reported through the ProgressFormChanged
 * event from 10 to 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using TELBEZO.Util;
using TELBEZO.Analytics.Shared;
using RevitSF = SpreadsheetGear.Shapes;
using RevitSSGLib = SpreadsheetGear;
using Schema = Autodesk.Revit.DB.ExtensibleStorage.Schema;

namespace TELBEZO.RET.ScheduleXL
{
    #region ScheduleXL Class

    //----------------------------------------------------------------------
    // ScheduleXL Class
    //----------------------------------------------------------------------
    partial class ScheduleXL
    {
        #region Fields

        // Event
        public event ProgressEventHandler ProgressFormChanged;

        /// <summary>
        /// Shape-data schema loaded once by the constructor and handed to RevitTextNote to look up
        /// the default text note type.
        /// </summary>
        private Schema revitDataSchema;

        /// <summary>
        /// Static, so every ScheduleXL instance shares one copy of these names, identifiers,
        /// separators and measures.
        /// </summary>
        internal static string sDataSchemaName;
        internal static Guid DataSchemaGuid;
        internal static string sDataFieldName;
        internal static string sVendorId;
        internal static string sViewParameterName;
        internal static string sViewDataFieldName;
        private static Guid ShapeDataSchemaGuid;
        private static Guid ViewDataSchemaGuid;
        private static char cListSeparator;
        private static char cValueSeparator;
        private static int nDataVersion;
        internal static string sDefaultTextNoteTypeName;
        internal static string sDefaultLineStyleName;
        internal static string sDefaultFontName;
        internal static string sDefaultViewName;
        internal static double dPointsPerFoot;
        internal static double dPixelsPerFoot;
        internal static double dMinimumRowHeight;
        internal static double dMinimumColumnWidth;
        internal static double dDefaultTextSize;
        internal static double dDefaultLineWeight;
        internal static double dCellMargin;
        internal static double dTolerance;
        private static char[] cTrimCharacters;

        #endregion


        #region Public Methods

        // Constructor
        internal ScheduleXL()
        {
            // Loaded here so CreateSchedulesFromSpreadsheet can rely on the schema without
            // fetching it again for each call.
            revitDataSchema = ScheduleXLElementData.GetScheduleXLShapeDataSchema();
        }

        // Creates Revit Schedules from an Excel file.
        internal ScheduleXLView CreateSchedulesFromSpreadsheet(Document doc, ScheduleXLView scheduleView,
            ViewType eViewType, SpreadsheetGear.IRange spreadsheetRange, SpreadsheetSegmentProperties spreadsheetSegmentProperties,
            GraphicsOptions Settings, string name, bool bSetActiveView, bool bSilenceErrors)
        {
            // Line styles are fetched once and passed to every TableCell and transfer call, so
            // each cell can map its borders to an existing style.
            List<RevitLineStyle> revitLineStyles = RevitLineStyle.GetAllRevitLineStyles(doc);

            List<SheetImage> revitSheetImages = new List<SheetImage>();
            // Every image found on the worksheet is gathered up front; the cell loop below
            // attaches each one to the cell at its top-left anchor.
            revitSheetImages = GetRevitSheetImages(spreadsheetRange, spreadsheetRange.Worksheet.Name);

            double dInset, dBottomInset;
            // dInset and dBottomInset are subtracted from the image offsets below, so images are
            // placed relative to the table's own edges.
            GetInsets(spreadsheetRange, out dInset, out dBottomInset);

            Spreadsheet revitSpreadsheet = new Spreadsheet();

            // Despite its name, this is the running total, in decimal feet, of the heights of the
            // visible rows already processed. It becomes the vertical origin for images in the
            // current row.
            double dFirstColumnWidth = 0.0;

            for (int i = 0; i < spreadsheetRange.RowCount; ++i)
            {
                // Hidden rows are tested through their first cell and skipped entirely. They add
                // no TableRow and no height, and images anchored in them are never attached.
                if (spreadsheetRange[i, 0].EntireRow.Hidden == false)
                {
                    // Despite its name, this is the running width, in feet, of the visible columns
                    // to the left of the current cell. It is reset for each row.
                    double dHeightOfRowFromColumnWidths = 0.0;

                    // Rows are built as Undefined; their final Title, Header or Data type is
                    // assigned later from the user's row numbers.
                    TableRow revitTableRow = new TableRow(revitSpreadsheet, -1, RowType.Undefined);

                    for (int j = 0; j < spreadsheetRange.ColumnCount; ++j)
                    {
                        // Hidden columns are tested through the first row of the range, so a
                        // column is dropped from every row at once.
                        if (spreadsheetRange[0, j].EntireColumn.Hidden == false)
                        {
                            TableCell revitTableCell = new TableCell(revitTableRow, spreadsheetRange[i, j],
                                revitLineStyles, Settings.ApplyConditionalFormatting, Settings.AutoCorrectHeightInTextWrappedCells);

                            // i and j are indices into the full range, hidden rows and columns
                            // included, and they are matched against the image's top-left anchor
                            // cell.
                            foreach (SheetImage revitSheetImage in revitSheetImages.Where(o => o.MinimumRange.Row == i && o.MinimumRange.Column == j))
                            {
                                // Example: an image whose bottom edge is at 2.5 ft, below visible
                                // rows totalling 2.0 ft, with a 0.1 ft bottom inset, gets a
                                // vertical offset of 0.4 ft.
                                revitSheetImage.VerticalOffset = revitSheetImage.MaximumRange.Bottom - dFirstColumnWidth - dBottomInset;
                                revitSheetImage.HorizontalOffset = revitSheetImage.MaximumRange.Right - dHeightOfRowFromColumnWidths - dInset;
                                revitTableCell.SheetImages.Add(revitSheetImage);
                            }

                            // Width is read from the first row of the range, because every row
                            // shares the same column widths.
                            dHeightOfRowFromColumnWidths += SSGLibUnitToDecimalFeet(spreadsheetRange[0, j].Width);
                        }
                    }

                    dFirstColumnWidth += SSGLibUnitToDecimalFeet(spreadsheetRange[i, 0].Height);
                }
            }

            // These counts cover visible rows and columns only, so all later row numbers and
            // column bands refer to the filtered table.
            int nRowsPerSheet = revitSpreadsheet.GetRowCount();
            int nColumnsPerSheet = revitSpreadsheet.GetColumnCount();

            List<int> titleRows = new List<int>();
            List<int> headerRows = new List<int>();
            // The parse error text is not checked. An unparseable list just yields whatever rows
            // GetSortedRowIntegers returns.
            string sRowParseError;

            if (Settings.UseSpreadsheetRowsForTitleText)
            {
                titleRows = GraphicsOptions.GetSortedRowIntegers(Settings.TitleRowNumbers, out sRowParseError);
            }
            if (Settings.UseSpreadsheetRowsForColumnHeaderText)
            {
                headerRows = GraphicsOptions.GetSortedRowIntegers(Settings.HeaderRowNumbers, out sRowParseError);
            }

            int nMaxColumnsPerTable = 0;
            int nMaxRowsPerColumn = 0;
            double dMaxTableHeight = 0;

            // int.Parse runs before the try block, so a non-numeric column or row limit throws out
            // of this method with no rollback or progress message.
            if (Settings.MultipleTables)
            {
                if (!string.IsNullOrEmpty(Settings.ColumnsPerTable)) nMaxColumnsPerTable = int.Parse(Settings.ColumnsPerTable);
                if (!string.IsNullOrEmpty(Settings.RowsPerColumn)) nMaxRowsPerColumn = int.Parse(Settings.RowsPerColumn);
                if (!string.IsNullOrEmpty(Settings.MaxTableHeight)) dMaxTableHeight = GetMaxTableHeight(Settings);
            }

            // Determine the number of reports to be created taking into account embedded Title and Header Text
            int nReportsToCreate = 1;

            if (nMaxColumnsPerTable > 0)
            {
                // This is a ceiling division. Example: 10 columns at 4 per table gives 10/4 = 2,
                // and the remainder of 2 adds one more, so 3 column bands.
                nReportsToCreate = nColumnsPerSheet / nMaxColumnsPerTable;
                if (nColumnsPerSheet % nMaxColumnsPerTable > 0) nReportsToCreate++;
            }

            int nDataRows = nRowsPerSheet;

            // Only distinct row numbers inside 1..nRowsPerSheet are counted, so duplicates and
            // out-of-range entries do not shrink the data row count.
            if (Settings.UseSpreadsheetRowsForColumnHeaderText) nDataRows -= (headerRows.Distinct().Count(r => r >= 1 && r <= nRowsPerSheet));
            // Rows listed as both title and header were already removed as headers. Example: 20
            // rows, headers {1,2}, titles {1,3} gives 20 − 2 − 1 = 17 data rows.
            if (Settings.UseSpreadsheetRowsForTitleText) nDataRows -= (titleRows.Distinct().Count(r => r >= 1 && r <= nRowsPerSheet && !headerRows.Contains(r)));

            for (int i = 0; i < nRowsPerSheet; i++)
            {
                revitSpreadsheet.GetRow(i).Type = RowType.Data;
                
                // The user's row numbers are 1-based, hence i + 1. Title is assigned last, so a
                // row listed in both lists ends up as Title.
                if (headerRows.Contains(i + 1)) revitSpreadsheet.GetRow(i).Type = RowType.Header;
                if (titleRows.Contains(i + 1)) revitSpreadsheet.GetRow(i).Type = RowType.Title;
            }

            // Add a TableRow for the custom title on top and adjust the column widths customized within reason
            if (Settings.UseCustomTitleText && !string.IsNullOrWhiteSpace(Settings.TitleText))
            {
                // The custom title row is created at index 0 with its own row type, separate from
                // any title rows taken from the spreadsheet.
                TableRow revitTableRow = new TableRow(revitSpreadsheet, 0, RowType.CustomTitle);

                double dTableWidth = 0.0;

                for (int i = 0; i < nColumnsPerSheet; ++i)
                {
                    // Each column receives a cell holding the whole title text, and the column
                    // count is passed along with it.
                    TableCell revitTableCell = new TableCell(revitTableRow, Settings.TitleText, nColumnsPerSheet);

                    dTableWidth += (revitSpreadsheet.GetRow(0).GetColumn(i).Width);
                }

                // The width reported by the title row's first cell is compared with the summed
                // column widths to see how far the title overflows the table.
                double dWidth = revitTableRow.GetColumn(0).GetWidth();
                // Any excess is spread evenly and never made negative. Example: a 3.0 ft title
                // over a 2.4 ft table with 4 columns adds 0.15 ft per column.
                double dNudge = Math.Max(0.0, (dWidth - dTableWidth) / nColumnsPerSheet);

                for (int i = 0; i < nColumnsPerSheet; ++i)
                {
                    // Only the title row's columns are set here, each to the matching width in
                    // GetRow(0) plus the nudge.
                    revitTableRow.GetColumn(i).Width = revitSpreadsheet.GetRow(0).GetColumn(i).Width + dNudge;
                }
            }

            // Create a RevitTextNote for these calculation
            RevitTextNote revitTextNoteSettings = new RevitTextNote(doc, revitDataSchema);

            foreach (TableRow revitTableRow in revitSpreadsheet.GetRows())
            {
                foreach (TableCell revitTableCell in revitTableRow.GetCells())
                {
                    // Styling depends on the row type, so it must run after the types were
                    // assigned above.
                    SetTableCellStyle(revitTableCell, revitTextNoteSettings.GetDefaultTextNoteTypeID(), revitTableRow.Type, Settings);
                }
            }

            // Borders are applied after styling and before the rows are split into chunks, so
            // every chunk inherits them.
            ApplyBoundariesToTableCells(Settings, revitSpreadsheet);

            // Only data rows take part in the vertical split; title and header rows are handled
            // through the top, middle and bottom lists.
            List<TableRow> allRows = revitSpreadsheet.GetDataRows().ToList();

            List<int> RowCounts = new List<int>();

            // Rows are split into vertical chunks only when a row limit or a height limit is set.
            // Otherwise one chunk holds every data row.
            if (nMaxRowsPerColumn > 0 || dMaxTableHeight > 0)
            {
                double HeightForTitles = GetHeightForTitles(Settings, nColumnsPerSheet, dMaxTableHeight, revitSpreadsheet);

                // This is the height left for data rows in each chunk once the title rows' height
                // is taken from the maximum table height.
                double dRemaningTableHeight = dMaxTableHeight - HeightForTitles;

                int Index = 0;
                int nRow = 0;

                // Greedy split: each chunk starts with one row and grows while rows remain, the
                // row cap is not reached, and one more row still fits the height. Example: 10 data
                // rows with a cap of 4 gives chunks of 4, 4 and 2.
                while (nRow < nDataRows)
                {
                    // Every chunk holds at least one row, even when that single row alone is
                    // taller than the remaining height, so the loop always advances.
                    RowCounts.Add(1);

                    // Only the first element of the array from GetHeightOfRows is compared. The
                    // check measures the rows from nRow through one past the current count.
                    while (nRow + RowCounts[Index] < nDataRows &&
                        (nMaxRowsPerColumn == 0 || RowCounts[Index] < nMaxRowsPerColumn) &&
                        (dMaxTableHeight == 0 || GetHeightOfRows(allRows, nRow, 0, RowCounts[Index] + 1, nColumnsPerSheet, Settings)[0] < dRemaningTableHeight))
                    {
                        RowCounts[Index]++;
                    }

                    nRow += RowCounts[Index];
                    Index++;
                }
            }
            else
            {
                // When no limit is set there is exactly one chunk, even if nDataRows is zero.
                RowCounts.Add(nDataRows);
            }


            int numVerticalTables = RowCounts.Count;

            // There is one view per column band per vertical chunk. Example: 3 bands and 2 chunks
            // make 6 views.
            int numViews = numVerticalTables * nReportsToCreate;

            // The three lists are copied with ToList before ClearTopRows runs, so PrepareTableRows
            // and the transfer calls still see the top rows after the spreadsheet drops them.
            List<TableRow> bottomRows = revitSpreadsheet.GetBottomRows().ToList();
            List<TableRow> middleRows = revitSpreadsheet.GetMiddleRows().ToList();
            List<TableRow> topRows = revitSpreadsheet.GetTopRows().ToList();

            revitSpreadsheet.ClearTopRows();

            PrepareTableRows(nColumnsPerSheet, RowCounts, bottomRows, middleRows, topRows, allRows);


            // View Creation
            ScheduleXLView newScheduleView = scheduleView;

            string originalViewName = name;
            ViewType originalViewType = eViewType;
            List<ScheduleXLRevitViewData> originalRevitViewDatas = new List<ScheduleXLRevitViewData>();

            // A null scheduleView means this is a new table; otherwise the existing record is
            // reused, and its views are updated or replaced.
            if (newScheduleView == null)
            {
                newScheduleView = new ScheduleXLView(name, spreadsheetRange.Worksheet.Workbook.FullName, spreadsheetSegmentProperties,
                                                Settings, eViewType, DateTime.UtcNow, UserSettings.GetValues().AutoUpdateByDefault, TableStatus.UpToDate);
            }
            else
            {
                // The previous name and type are kept so SetViewCustomProperties can compare them
                // with the new values after the views are built.
                originalViewName = newScheduleView.Name;

                originalViewType = (ViewType)newScheduleView.ViewType;

                // The old views are kept only when the view type changes, because those views
                // cannot be reused and must be deleted later.
                if (originalViewType != eViewType) originalRevitViewDatas = newScheduleView.Views;

                if (originalViewType != eViewType) newScheduleView.ReleaseCrossReferences();

                newScheduleView.Name = name;
                newScheduleView.IsOldDraftingView = false;
                newScheduleView.ViewType = (int)eViewType;
                newScheduleView.FilePath = spreadsheetRange.Worksheet.Workbook.FullName;
                newScheduleView.SpreadsheetSegmentProperties = spreadsheetSegmentProperties;
                newScheduleView.SetLastUpdateTime(DateTime.UtcNow);
                newScheduleView.TableStatus = TableStatus.UpToDate;
                // A clone is stored so later edits to Settings do not alter the saved options.
                newScheduleView.GraphicsOptions = Settings.CloneGraphicsOptions();
            }

            // The record is saved before any transaction starts.
            SaveRevitData(newScheduleView, doc);

            ProgressEventArgs progressEventArgs = new ProgressEventArgs();
            OnProgressFormChanged(progressEventArgs, TELBEZO.RET.ScheduleXL.Properties.Resources.CreatingViews, 10);

            TransactionGroup transGroup = null;

            // The flag is set for the view work and cleared after the try/catch, on both the
            // success path and the exception path.
            App.CalledFromRibbon = true;

            try
            {
                // Grouping lets the view transaction, the reactivation transaction and the cleanup
                // be assimilated into one undoable operation.
                using (transGroup = new TransactionGroup(doc))
                {
                    if (transGroup.Start(TELBEZO.RET.ScheduleXL.Properties.Resources.CreateSchedules) == TransactionStatus.Started)
                    {
                        // This records that the user's active view was among those due for
                        // deletion. A view that is showing is not deleted inline; it is left for
                        // the reactivation step.
                        bool bDeletedActiveView = false;
                        UIDocument uidoc = Common.GetUIDocument();

                        using (Transaction trans = new Transaction(doc))
                        {
                            if (trans.Start(TELBEZO.RET.ScheduleXL.Properties.Resources.CreateViews) == TransactionStatus.Started)
                            {
                                for (int j = 0; j < nReportsToCreate; j++)
                                {
                                    // A limit of zero means one band holds every column. Otherwise
                                    // the last band takes what remains. Example: 10 columns at 4
                                    // per band gives widths 4, 4 and 2 at start columns 0, 4 and
                                    // 8.
                                    int numColumns = nMaxColumnsPerTable;

                                    if (numColumns == 0)
                                    {
                                        numColumns = revitSpreadsheet.GetColumnCount();
                                    }
                                    else if (j == nReportsToCreate - 1)
                                    {
                                        numColumns = revitSpreadsheet.GetColumnCount() - j * nMaxColumnsPerTable;
                                    }

                                    int startColumn = j * nMaxColumnsPerTable;
                                    int rowIndex = 0;

                                    for (int i = 0; i < numVerticalTables; i++)
                                    {
                                        int numRows = RowCounts[i];

                                        // Views are numbered band-major. Example: with 2 chunks,
                                        // band 1 chunk 0 gets index 2 and ordinal 3.
                                        int viewIndex = j * numVerticalTables + i;
                                        int viewOrdinal = viewIndex + 1;

                                        string viewName = GetViewName(newScheduleView.Name, Settings,
                                                        viewOrdinal, numViews);

                                        if (eViewType == ViewType.Schedule)
                                        {
                                            // The view index is passed so the view at this
                                            // position in newScheduleView can be matched. The
                                            // transfer then copies numRows data rows starting at
                                            // rowIndex and numColumns columns starting at
                                            // startColumn.
                                            ViewSchedule newSchedule = CreateNewRevitSchedule(doc, newScheduleView,
                                                                        viewIndex, viewName);

                                            TransferSpreadsheetToRevitCells(newSchedule, Settings, revitLineStyles, bottomRows, middleRows, topRows,
                                                                            allRows, numColumns, startColumn, numRows, rowIndex);
                                        }
                                        else if (eViewType == ViewType.DraftingView)
                                        {
                                            ViewDrafting newDrafting = CreateNewRevitDraftingView(doc, newScheduleView,
                                                                        viewIndex, viewName);
                                            TransferSpreadsheetToDrafting(newDrafting, Settings, revitLineStyles, bottomRows, middleRows, topRows,
                                                                            allRows, numColumns, startColumn, numRows, rowIndex);
                                        }

                                        // The integer arithmetic multiplies before dividing.
                                        // Example: view 3 of 6 reports 10 + 270/6 = 55.
                                        OnProgressFormChanged(progressEventArgs, progressEventArgs.GetInfo(), 10 + 90 * viewOrdinal / numViews);

                                        // rowIndex restarts at 0 for each column band, so each
                                        // band walks the same vertical chunks.
                                        rowIndex += numRows;
                                    }
                                }

                                // Views left over from an earlier, larger build are removed from
                                // the end of the list backwards, so the indices stay valid while
                                // entries are removed.
                                if (newScheduleView.GetViewCount() > numViews)
                                {
                                    for (int i = newScheduleView.GetViewCount() - 1; i >= numViews; i--)
                                    {
                                        // The active view is only flagged and not deleted here,
                                        // though its entry is still removed from the record.
                                        if (null != uidoc && uidoc.ActiveView.Id.IntegerValue == newScheduleView.Views[i].Id)
                                        {
                                            bDeletedActiveView = true;
                                        }
                                        else
                                        {
                                            doc.Delete(newScheduleView.Views[i].GetElementId());
                                        }
                                        newScheduleView.RemoveViewAt(i);
                                    }
                                }

                                // On a type change, each sheet placement of an old view is rebuilt
                                // for the new view at the same index, if one exists. The old
                                // placement is then deleted.
                                if (originalViewType != eViewType)
                                {
                                    if (originalViewType == ViewType.DraftingView)
                                    {
                                        FilteredElementCollector viewPortCol = new FilteredElementCollector(doc);
                                        viewPortCol.OfCategory(BuiltInCategory.OST_Viewports);
                                        viewPortCol.OfClass(typeof(Viewport)).WhereElementIsNotElementType();

                                        foreach (Viewport viewPort in viewPortCol.Cast<Viewport>().ToList())
                                        {
                                            for (int i = 0; i < originalRevitViewDatas.Count; i++)
                                            {
                                                ElementId elementId = originalRevitViewDatas[i].GetElementId();

                                                if (viewPort.ViewId.Equals(elementId))
                                                {
                                                    if (i < numViews)
                                                    {
                                                        // Recreate on Sheet in new view
                                                        Outline outline = viewPort.GetBoxOutline();

                                                        // The new schedule instance is placed at the old
                                                        // viewport's upper-left corner, using the outline's
                                                        // minimum X and maximum Y.
                                                        XYZ point = new XYZ(outline.MinimumPoint.X, outline.MaximumPoint.Y, outline.MinimumPoint.X);

                                                        ScheduleSheetInstance.Create(doc, viewPort.SheetId, newScheduleView.Views[i].GetElementId(), point);
                                                    }

                                                    // The old placement is deleted even when no new view
                                                    // exists at that index, so surplus placements
                                                    // disappear.
                                                    doc.Delete(viewPort.Id);

                                                    // Each placement matches at most one old view, so
                                                    // the search stops at the first match.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else if (originalViewType == ViewType.Schedule)
                                    {
                                        FilteredElementCollector viewPortCol = new FilteredElementCollector(doc);
                                        viewPortCol.OfClass(typeof(ScheduleSheetInstance));
                                        viewPortCol.WhereElementIsNotElementType();

                                        foreach (ScheduleSheetInstance scheduleSheetInstance in viewPortCol.Cast<ScheduleSheetInstance>().ToList())
                                        {
                                            for (int i = 0; i < originalRevitViewDatas.Count; i++)
                                            {
                                                ElementId elementId = originalRevitViewDatas[i].GetElementId();

                                                if (scheduleSheetInstance.ScheduleId.Equals(elementId))
                                                {
                                                    if (i < numViews)
                                                    {
                                                        // Recreate on Sheet in new view
                                                        Viewport viewPort = Viewport.Create(doc, scheduleSheetInstance.OwnerViewId, newScheduleView.Views[i].GetElementId(), scheduleSheetInstance.Point);

                                                        // Move to match the offsets set by the original schedule
                                                        Outline outline = viewPort.GetBoxOutline();

                                                        // Viewport.Create centres the viewport on the given
                                                        // point. Moving it by the centre minus its
                                                        // upper-left corner puts that corner on the schedule
                                                        // instance's point instead.
                                                        XYZ offset = outline.MaximumPoint.Add(outline.MinimumPoint).Divide(2.0).
                                                            Subtract(new XYZ(outline.MinimumPoint.X, outline.MaximumPoint.Y, outline.MinimumPoint.X));

                                                        ElementTransformUtils.MoveElement(doc, viewPort.Id, offset);
                                                    }

                                                    doc.Delete((scheduleSheetInstance as Element).Id);

                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    // After their placements are moved, the old views themselves
                                    // are deleted, again sparing the active view, which is only
                                    // flagged.
                                    foreach (ScheduleXLRevitViewData viewData in originalRevitViewDatas)
                                    {
                                        if (null != uidoc && uidoc.ActiveView.Id.IntegerValue == viewData.Id)
                                        {
                                            bDeletedActiveView = true;
                                        }
                                        else
                                        {
                                            doc.Delete(viewData.GetElementId());
                                        }
                                    }
                                }

                                // The views must be committed before the custom properties are set
                                // and before any reactivation or cleanup transaction begins.
                                trans.Commit();
                            }
                        }

                        // Receives the pre-update type and name so it can act on what changed.
                        SetViewCustomProperties(doc, newScheduleView, (int)originalViewType, originalViewName);

                        if (bDeletedActiveView)
                        {
                            // When no id comes back, the reactivation transaction is skipped.
                            ElementId elementId = GetFirstSheetOrViewId(uidoc);
                            if (null != elementId)
                            {
                                using (Transaction trans = new Transaction(doc))
                                {
                                    if (trans.Start(TELBEZO.RET.ScheduleXL.Properties.Resources.Reactivate) == TransactionStatus.Started)
                                    {
                                        // The id returned by GetFirstSheetOrViewId is deleted in
                                        // its own transaction within the group.
                                        doc.Delete(elementId);
                                        trans.Commit();
                                    }
                                }
                            }
                        }

                        // Runs after all deletions so that elements no longer in use can be found.
                        CleanupUnusedElements(doc);

                        // Optional reallocation of the ActiveView
                        if (bSetActiveView && null != uidoc && null != newScheduleView && newScheduleView.GetViewCount() > 0)
                        {
                            // The first view in the record is activated only on request and only
                            // when at least one view exists.
                            uidoc.ActiveView = doc.GetElement(newScheduleView.Views.First().GetElementId()) as View;
                        }

                        // Send custom progress message
                        OnProgressFormChanged(progressEventArgs, string.Format(TELBEZO.RET.ScheduleXL.Properties.Resources.ConstructingViews, numViews), 100);

                        // Finally commit the transaction
                        transGroup.Assimilate();
                    }
                    else
                    {
                        // A group that fails to start creates nothing and returns null, leaving
                        // progress at its current value with a cancel message.
                        TaskDialog.Show(TELBEZO.RET.ScheduleXL.Properties.Resources.Failure, Common.sUnspecifiedFailureMessage);

                        OnProgressFormChanged(progressEventArgs, TELBEZO.RET.ScheduleXL.Properties.Resources.Cancel, progressEventArgs.GetValue());

                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // The group is rolled back only if it started. Errors from the rollback are
                    // swallowed so the original exception can still be reported.
                    if (null != transGroup && transGroup.HasStarted())
                    {
                        transGroup.RollBack();
                    }
                }
                catch { }

                // Ditch the new instance
                newScheduleView = null;

                // Handle unexpected exceptions.
                if (!bSilenceErrors)
                {
                    // Errors are reported unless the caller asked for silence. Either way the
                    // method returns null because newScheduleView was cleared.
                    Common.RevitExceptionHandling(ex, TELBEZO.RET.ScheduleXL.Properties.Resources.TellUsIfYouSeeThisError, null);
                }
                // Reuses the current progress value so the bar does not jump when the operation is
                // cancelled.
                OnProgressFormChanged(progressEventArgs, TELBEZO.RET.ScheduleXL.Properties.Resources.Cancel, progressEventArgs.GetValue());
            }

            App.CalledFromRibbon = false;

            // The result is null on failure, or the new or updated record on success.
            return (newScheduleView);
        }

        #endregion


        #region Protected Methods

        // Spreadsheet progress, allow for continued progress by making the dialog.
        protected virtual void OnProgressFormChanged(ProgressEventArgs e, string progressInfo, int progressValue)
        {
            // One ProgressEventArgs instance is reused across all calls, so handlers always see
            // its latest info and value. This is also why GetInfo in the view loop repeats the
            // previous message.
            e.SetInfo(progressInfo);
            e.SetValue(progressValue);
            // The event is raised only when a handler is attached; the values are still stored on
            // the args either way.
            if (ProgressFormChanged != null)
            {
                ProgressFormChanged(this, e);
            }
        }

        #endregion

    };

    #endregion

}
