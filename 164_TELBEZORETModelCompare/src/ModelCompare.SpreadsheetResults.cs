/*
 * Turns model-comparison results into a formatted worksheet, and filters dashboard family and
 * instance tables by category, view and level. WriteResultsToSpreadsheet lays the sheet out top to
 * bottom with a running row index. It writes a title and settings block, family summary counts,
 * the configuration diffs, then each remapped comparison node with its nested children, using the
 * formatting helpers at the end of the class. Progress is reported through OnProgressChanged at
 * fixed steps and then per model, and a cancel request returns at once, leaving the sheet partly
 * filled. The instance filters combine the level, view and category tests with AND, and an empty
 * filter list switches its test off.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Revit.DashboardData;
using SpreadsheetGear;
using SpreadsheetGear.Drawing;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Color = SpreadsheetGear.Drawing.Color;
namespace TELBEZO.RET.ModelCompare
{
    internal partial class ModelCompare
    {
        /// <summary>
        /// Builds a new table of copies of the project family rows whose CategoryID matches a
        /// data.Category row whose ID is in filterCategories. Each category's ID is read from the
        /// row version picked by GetVersionToUse, so a category can match through a version other
        /// than the current one. An empty filterCategories yields an empty table, and categories
        /// absent from data.Category never contribute rows.
        /// </summary>
        private DashboardDS.ProjectFamilyDataTable FilterProjectFamilies(DashboardDS data, DashboardDS.ProjectFamilyDataTable projectFamilies, List<BuiltInCategory> filterCategories)
        {
            if (projectFamilies == null) throw new ArgumentNullException(nameof(projectFamilies));
            if (filterCategories == null) throw new ArgumentNullException(nameof(filterCategories));

            var filteredData = new DashboardDS.ProjectFamilyDataTable();
            foreach (var cat in data.Category)
            {
                var versionToUse = GetVersionToUse(cat);
                var id = (int)cat[data.Category.IDColumn, versionToUse];
                if (filterCategories.Contains((BuiltInCategory)id))
                {
                    // The select expression has the form columnname=ID, for example CategoryID=42.
                    // The state mask also admits deleted and modified rows, and ImportRow copies
                    // each row with its RowState, so the result still shows which rows were added,
                    // changed or deleted.
                    foreach (var rowToAdd in (DashboardDS.ProjectFamilyRow[])projectFamilies.Select(projectFamilies.CategoryIDColumn.ColumnName + "=" + id.ToString(), string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent))
                    {
                        filteredData.ImportRow(rowToAdd);
                    }
                }
            }
            return filteredData;
        }
        /// <summary>
        /// Overload for enum categories: it converts each BuiltInCategory to its integer value and
        /// delegates to the int-ID overload, which holds all the filtering logic.
        /// </summary>
        private DashboardDS.ProjectFamilyInstanceDataTable FilterProjectFamilyInstances(DashboardDS data, DashboardDS.ProjectFamilyInstanceDataTable projectFamilyInstances, List<BuiltInCategory> filterCategories, List<string> filterViews, List<string> filterLevels, bool applyCatFilterExclude, bool applyViewFilterExclude, bool applyLevelFilterExclude)
        {
            if (projectFamilyInstances == null) throw new ArgumentNullException(nameof(projectFamilyInstances));
            if (filterCategories == null) throw new ArgumentNullException(nameof(filterCategories));
            if (filterViews == null) throw new ArgumentNullException(nameof(filterViews));
            if (filterLevels == null) throw new ArgumentNullException(nameof(filterLevels));
            var catIds = new List<int>();
            foreach (var filterCategory in filterCategories)
            {
                catIds.Add((int)filterCategory);
            }
            return FilterProjectFamilyInstances(data, projectFamilyInstances, catIds, filterViews, filterLevels, applyCatFilterExclude, applyViewFilterExclude, applyLevelFilterExclude);
        }
        /// <summary>
        /// Keeps an instance only if it passes every active test, checked in the order level, view,
        /// category; once one test fails, the later tests are skipped. A test is active only when
        /// its list is non-empty, and its exclude flag turns the list from an allow-list into a
        /// block-list.
        /// </summary>
        private DashboardDS.ProjectFamilyInstanceDataTable FilterProjectFamilyInstances(DashboardDS data, DashboardDS.ProjectFamilyInstanceDataTable projectFamilyInstances, List<int> filterCategoryIDs, List<string> filterViews, List<string> filterLevels, bool applyCatFilterExclude, bool applyViewFilterExclude, bool applyLevelFilterExclude)
        {
            if (projectFamilyInstances == null) throw new ArgumentNullException(nameof(projectFamilyInstances));
            if (filterCategoryIDs == null) throw new ArgumentNullException(nameof(filterCategoryIDs));
            if (filterViews == null) throw new ArgumentNullException(nameof(filterViews));
            if (filterLevels == null) throw new ArgumentNullException(nameof(filterLevels));
            // Empty lists disable their test, so passing three empty lists returns copies of every
            // row.
            var applyCatFilter = filterCategoryIDs.Count > 0;
            var applyViewFilter = filterViews.Count > 0;
            var applyLevelFilter = filterLevels.Count > 0;
            var filteredData = new DashboardDS.ProjectFamilyInstanceDataTable();
            foreach (var instance in projectFamilyInstances)
            {
                var keep = true;

                // Resolves the instance's level name, view name and category ID from related
                // tables in data before any test runs.
                GetInstanceLevelAndViewAndCategoryIDFromInstanceRow(data, instance, out var levelName, out var viewName, out var levelElevationString, out var categoryID);

                if (applyLevelFilter)
                {
                    // && binds tighter than ||, so this reads (include mode and level not listed)
                    // or (exclude mode and level listed). Example with filterLevels = ["L1"]: in
                    // include mode an instance on "L2" is dropped; in exclude mode an instance on
                    // "L1" is dropped.
                    if (!applyLevelFilterExclude && !filterLevels.Contains(levelName) || applyLevelFilterExclude && filterLevels.Contains(levelName))
                    {
                        keep = false;
                    }
                }
                if (keep && applyViewFilter)
                {
                    // Same include/exclude rule, applied to the view name.
                    if (!applyViewFilterExclude && !filterViews.Contains(viewName) || applyViewFilterExclude && filterViews.Contains(viewName))
                    {
                        keep = false;
                    }
                }
                if (keep && applyCatFilter)
                {
                    // Same rule, applied to the category ID compared as an int against the filter
                    // IDs.
                    if (!applyCatFilterExclude && !filterCategoryIDs.Contains(categoryID) || applyCatFilterExclude && filterCategoryIDs.Contains(categoryID))
                    {
                        keep = false;
                    }
                }
                if (keep)
                {
                    // ImportRow copies the row into the new table, so the source table is left as
                    // it was.
                    filteredData.ImportRow(instance);
                }
            }
            return filteredData;
        }       
        /// <summary>
        /// Fills ws in one pass, keeping the next free row in cellIndex and moving it by fixed gaps
        /// between sections. The summary counts come from the unremapped comparisonDiffsListTree,
        /// while the detailed listing uses the nodes RemapNodes returns for the compare and filter
        /// flags. Writing stops when the next model would pass row 1048576, and a warning dialog is
        /// then shown.
        /// </summary>
        internal void WriteResultsToSpreadsheet(IWorksheet ws, string fileNameLeft, string fileNameRight, List<ComparisonNode> configPageDiffNodes, List<ComparisonNode> comparisonDiffsListTree, bool compareCategories, bool compareFamilies, bool compareTypes, bool filterInstancesOnView, bool filterInstancesOnLevel, bool filterInstancesOnCategory)
        {
            if (ws == null) throw new ArgumentNullException(nameof(ws));
            if (configPageDiffNodes == null) throw new ArgumentNullException(nameof(configPageDiffNodes));
            if (comparisonDiffsListTree == null) throw new ArgumentNullException(nameof(comparisonDiffsListTree));
            var remappedNodes = RemapNodes(comparisonDiffsListTree, compareCategories, compareFamilies, compareTypes, filterInstancesOnView, filterInstancesOnLevel, filterInstancesOnCategory);

            var progressArgs = new ProgressEventArgs();
            progressArgs.SetText(StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Formatting_Spreadsheet);
            progressArgs.SetPercentDone(10);
            // Cancel is seeded from ProgressCancelRequested and read after OnProgressChanged; if
            // it is set, the method returns before any cell is written.
            progressArgs.Cancel = ProgressCancelRequested;
            OnProgressChanged(progressArgs);

            if (progressArgs.Cancel)
            {
                return;
            }

            var cellIndex = 0;

            // Column widths are set through range strings held in StringTable, giving the fixed
            // grid that the helpers later address by column index.
            ws.Cells.Font.Size = 10;
            ws.Cells[StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_A1_].ColumnWidth = 1;
            ws.Cells[StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_B1_].ColumnWidth = 3;
            ws.Cells[StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_C1_].ColumnWidth = 20;
            ws.Cells[StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_EpAeA1_].ColumnWidth = 28;
            ws.Cells[StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_FpBpFpBpEpAeA1_].ColumnWidth = 2;
            ws.Cells[StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_GpFpBpFpBpEpAeA1_].ColumnWidth = 22;
            ws.Cells[StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_HpGpFpBpFpBpEpAeA1_].ColumnWidth = 6;

            // Row trace: the title goes on row 1, then cellIndex jumps to 3, and rows 3 to 7 hold
            // the file names, the current date and time, and the two settings lines.
            cellIndex++;
            FormatWorksheetFillRowWithCell(ws, cellIndex, StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Model_Comparison_Results, string.Empty, 12.5);
            cellIndex += 2;
            FormatWorksheetFillRowWithCell(ws, cellIndex, StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Model_File_A, fileNameLeft, 11);
            FormatWorksheetFillRowWithCell(ws, cellIndex + 1, StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Model_File_B, fileNameRight, 11);
            FormatWorksheetFillRowWithCell(ws, cellIndex + 2, StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Analysis_Date, DateTime.Now, 11);

            // Each enabled flag appends its StringTable fragment; with no flags set, the value
            // cell gets an empty string.
            var filterSetting = string.Empty;
            if (compareCategories) filterSetting += StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE__or_;
            if (compareFamilies) filterSetting += StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE__or_2;
            if (compareTypes) filterSetting += StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE__or_3;
            FormatWorksheetFillRowWithCell(ws, cellIndex + 3, StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Comparison_Comps_, filterSetting, 11);

            filterSetting = string.Empty;
            // The instance filter flags append the same three fragments as the compare flags, in
            // the same order.
            if (filterInstancesOnView) filterSetting += StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE__or_;
            if (filterInstancesOnLevel) filterSetting += StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE__or_2;
            if (filterInstancesOnCategory) filterSetting += StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE__or_3;
            FormatWorksheetFillRowWithCell(ws, cellIndex + 4, StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Families_Types_Properties, filterSetting, 11);

            // Passes the header block, rows 3 to 7 across columns 4 to 7, to
            // MergeAndColorCellRanges with black.
            MergeAndColorCellRanges(ws, cellIndex, 4, cellIndex + 4, 7, true, false, false, (Color)System.Drawing.Color.Black);

            // Skips one blank row, so the summary counts start on row 9.
            cellIndex += 6;

            ComparisonNode officialProjectFamilies = null;
            var theRest = new List<ComparisonNode>();

            // Splits the top-level nodes: the one whose Title equals the given StringTable string
            // feeds the first set of counts, and all others are pooled into the second set. If
            // several nodes match, the last one wins.
            foreach (var child in comparisonDiffsListTree)
            {
                if (child.Title.Equals(StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_EpEpEpEpEpEpEpBpEpEpFpFpBpAeAeAeAeFpFpAe))
                {
                    officialProjectFamilies = child;
                }
                else
                {
                    theRest.Add(child);
                }
            }
            var totalFamilyA = 0;
            var identicalFamilyA = 0;
            var nonIdenticalFamilyA = 0;
            // Counts grandchildren, since each category node's children are the counted items. An
            // item is identical on MATCH_SYMBOL and non-identical on MISMATCH_SYMBOL, LESS_SYMBOL
            // or GREATER_SYMBOL; any other result counts toward the not-present figure.
            if (officialProjectFamilies != null)
            {
                foreach (var category in officialProjectFamilies.Nodes)
                {
                    totalFamilyA += category.Nodes.Count;
                    foreach (var model in category.Nodes)
                    {
                        if (model.ComparisonResult.Equals(MATCH_SYMBOL))
                        {
                            identicalFamilyA++;
                        }
                        else if (model.ComparisonResult.Equals(MISMATCH_SYMBOL) || model.ComparisonResult.Equals(LESS_SYMBOL) || model.ComparisonResult.Equals(GREATER_SYMBOL))
                        {
                            nonIdenticalFamilyA++;
                        }
                    }
                }
            }
            FormatWorksheetFillRowWithCell(ws, cellIndex, StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Total_Family_Types, totalFamilyA, 11);
            FormatWorksheetFillRowWithCell(ws, cellIndex + 1, StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_IDENTICAL_Families, identicalFamilyA, 10);
            FormatWorksheetFillRowWithCell(ws, cellIndex + 2, StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_NON_IDENTICAL_Families, nonIdenticalFamilyA, 10);
            // Not present is derived by subtraction: for example, total 50, identical 30 and
            // non-identical 12 give 8.
            FormatWorksheetFillRowWithCell(ws, cellIndex + 3, StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_NOT_PRESENT_Families, totalFamilyA - identicalFamilyA - nonIdenticalFamilyA, 10);

            var totalFamilyB = 0;
            var identicalFamilyB = 0;
            var nonIdenticalFamilyB = 0;
            // Same counting over every remaining top-level node, summed together; an empty list
            // leaves all three counts at zero.
            foreach (var organizationNode in theRest)
            {
                foreach (var category in organizationNode.Nodes)
                {
                    totalFamilyB += category.Nodes.Count;
                    foreach (var model in category.Nodes)
                    {
                        if (model.ComparisonResult.Equals(MATCH_SYMBOL))
                        {
                            identicalFamilyB++;
                        }
                        else if (model.ComparisonResult.Equals(MISMATCH_SYMBOL) || model.ComparisonResult.Equals(LESS_SYMBOL) || model.ComparisonResult.Equals(GREATER_SYMBOL))
                        {
                            nonIdenticalFamilyB++;
                        }
                    }
                }
            }
            FormatWorksheetFillRowWithCell(ws, cellIndex + 4, StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Total_Families, totalFamilyB, 11);
            FormatWorksheetFillRowWithCell(ws, cellIndex + 5, StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_IDENTICAL_Families, identicalFamilyB, 10);
            FormatWorksheetFillRowWithCell(ws, cellIndex + 6, StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_NON_IDENTICAL_Families, nonIdenticalFamilyB, 10);
            FormatWorksheetFillRowWithCell(ws, cellIndex + 7, StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_NOT_PRESENT_Families, totalFamilyB - identicalFamilyB - nonIdenticalFamilyB, 10);

            MergeAndColorCellRanges(ws, cellIndex, 4, cellIndex + 7, 7, true, false, false, (Color)System.Drawing.Color.Black);

            // Rows 9 to 16 hold the counts, and the configuration heading goes on row 18.
            cellIndex += 9;

            progressArgs.SetPercentDone(15);
            progressArgs.Cancel = ProgressCancelRequested;
            OnProgressChanged(progressArgs);

            if (progressArgs.Cancel)
            {
                return;
            }

            MergeAndColorCellWithText(ws, cellIndex, StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Configuration_Comparison, 12, true);
            // The header row with both file names is row 20, and diffs start on the next row, so
            // subCellIndex begins at 1. With three diffs, rows 21 to 23 are written and cellIndex
            // ends at 24.
            cellIndex += 2;
            AddRowWithTwoValuesWithHighlightToWorksheet(ws, cellIndex, fileNameLeft, fileNameRight, 10.5, (Color)System.Drawing.Color.Gray);
            var subCellIndex = 1;
            foreach (var diff in configPageDiffNodes)
            {
                // Configuration diffs use the node Title as the label text, at indent 0 on a light
                // gray fill.
                DrawComparisonDiffsItemToWorksheetNoIdentifier(ws, cellIndex + subCellIndex++, 0, diff.Title, diff.LeftValue, diff.ComparisonResult, diff.RightValue, 10, true, (Color)System.Drawing.Color.LightGray);
            }
            MergeAndColorCellRanges(ws, cellIndex, 1, cellIndex + subCellIndex - 1, 8, true, true, true, (Color)System.Drawing.Color.Gray);
            cellIndex += subCellIndex;
            progressArgs.SetPercentDone(20);
            progressArgs.Cancel = ProgressCancelRequested;
            OnProgressChanged(progressArgs);

            if (progressArgs.Cancel)
            {
                return;
            }

            // totalCount is the number of model rows the detail loop will process and is the
            // denominator for progress. When it is zero the model loop never runs, so the division
            // is never reached.
            var totalCount = 0;
            var currentCount = 0;
            foreach (var node in remappedNodes)
            {
                foreach (var child in node.Nodes)
                {
                    totalCount += child.Nodes.Count;
                }
            }

            // outOfCells records that a model was skipped because it would not fit, so both
            // enclosing loops stop.
            var outOfCells = false;
            foreach (var node in remappedNodes)
            {
                // Each top-level node gets a heading after a blank row, and each category gets a
                // subheading after another blank row, with one blank row before its items.
                cellIndex += 2;
                MergeAndColorCellWithText(ws, cellIndex, node.Title, 12, true);
                cellIndex++;
                foreach (var category in node.Nodes)
                {
                    cellIndex++;
                    MergeAndColorCellWithText(ws, cellIndex, category.Title, 10.5, false);
                    cellIndex += 2;
                    subCellIndex = 0;
                    foreach (var model in category.Nodes)
                    {
                        // A model takes one row, plus one per child and one per grandchild. For
                        // example, two children with three parameters each need 1 + 2 + 6 = 9
                        // rows. The check runs before writing, so a model is never split across
                        // the limit.
                        var rowsNeeded = 1 + model.Nodes.Count + model.Nodes.Sum(h => h.Nodes.Count);
                        if (cellIndex + subCellIndex + rowsNeeded > 1048576)
                        {
                            outOfCells = true;
                            break;
                        }
                        // The three levels are written at indent 0, 1 and 2 with falling font
                        // sizes; only the model row uses its Identifier rather than its Title.
                        DrawComparisonDiffsItemToWorksheetNoIdentifier(ws, cellIndex + subCellIndex++, 0, model.Identifier, model.LeftValue, model.ComparisonResult, model.RightValue, 10, true, (Color)System.Drawing.Color.LightGray);
                        foreach (var href in model.Nodes)
                        {
                            DrawComparisonDiffsItemToWorksheetNoIdentifier(ws, cellIndex + subCellIndex++, 1, href.Title, href.LeftValue, href.ComparisonResult, href.RightValue, 9.5, true, (Color)System.Drawing.Color.White);
                            foreach (var params0 in href.Nodes)
                            {
                                DrawComparisonDiffsItemToWorksheetNoIdentifier(ws, cellIndex + subCellIndex++, 2, params0.Title, params0.LeftValue, params0.ComparisonResult, params0.RightValue, 9.0, false, (Color)System.Drawing.Color.White);
                            }
                        }
                        currentCount++;
                        // Progress runs from 20 to 100 in integer steps: with totalCount 40 and
                        // currentCount 10, 20 + 800 / 40 gives 40.
                        progressArgs.SetPercentDone(20 + (currentCount * 80 / totalCount));
                        progressArgs.Cancel = ProgressCancelRequested;
                        OnProgressChanged(progressArgs);

                        if (progressArgs.Cancel)
                        {
                            return;
                        }
                        // Also stops once the rows already used pass the limit.
                        if (cellIndex + subCellIndex > 1048576)
                        {
                            break;
                        }
                    }
                    // Passes the category's item block to MergeAndColorCellRanges twice, once for
                    // columns 4 to 8 and once for columns 1 to 3, before cellIndex moves past it.
                    MergeAndColorCellRanges(ws, cellIndex, 4, cellIndex + subCellIndex - 1, 8, true, true, true, (Color)System.Drawing.Color.Gray);
                    MergeAndColorCellRanges(ws, cellIndex, 1, cellIndex + subCellIndex - 1, 3, true, true, false, (Color)System.Drawing.Color.Gray);
                    cellIndex += subCellIndex;
                    if (cellIndex > 1048576 || outOfCells)
                    {
                        break;
                    }
                }
                // On overflow the user is warned with a dialog whose expanded text is formatted
                // with the row limit, and the outer loop ends; sections already written stay in
                // the sheet.
                if (cellIndex > 1048576 || outOfCells)
                {
                    var taskDialog = new TaskDialog(StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Out_Of_Cells)
                    {
                        MainInstruction = StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_RaEpAeFpFpAeFpFpBpEpAepCpAeBpCpAeA_mCpC1C_nmnC1,
                        MainIcon = TaskDialogIcon.TaskDialogIconWarning,
                        MainContent = StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_RaFpAeAeBmAeFpFpAeFpFpBpEpAepCpBpCpAeAamCpC1CnmmAnC1C_maFpFpFpGpC1naEpAemCpC1COpBpAeFpBpEpFpAeAenFpnAeAeFpFpBpAenaCpG_nmaBpCpA4_ama_na__naDpomeFpCpqpBpAena_mmomCqpomeltpAeBpBpAenAacpBpkpBpBpCpAeA_ma_nna1C1aDpomeFpBpAenaDpomeFpAemEpEpAemCpkprpltpAeBpBpAenBpApvpBpBpCpAeA_mmo_nC1amepomeBpAeCpomeFpCpoqpBpAen,
                        ExpandedContent = string.Format(StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_g__Open_filter_settings_qpomeFpDpBpwFpFpAelelCpFpFpBpEpAeFp_mmomCqpomeFpCpoqpBpAengrgCpomiFpoqBpAelelCpFpFpBpEpAeFp_mmomCqpomeFpCpoqpBpAenBr_g_, 1048576),
                        FooterText = StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_KEDLFPELDHPGDEMHHIJAIBANAMJOIKNHJIIFBICEKHOPCBKCDJJBNOFGFFLKMCCEGECDKFEMBJJBJDHGLLPDFNILMJGDOGGGOHEJKCOKCCEJEJFGFGMFCOJDKNAMEPLJOOJNJNDDCCFBPDAHFNDNEADNPFLJBILOLPAMNKKEEJAPNGFDDOBPHIKOEBBOHKLCPDHFIIAHODHBFCCJCIHJJDEEIICKB
                    };
                    taskDialog.Show();
                    break;
                }
            }

            // Resets horizontal alignment over everything written so far, before completion is
            // reported.
            ws.UsedRange.HorizontalAlignment = HAlign.General;

            // The final report carries no cancel check because nothing is left to write.
            progressArgs.SetPercentDone(100);
            progressArgs.SetText(StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_Spreadsheet_populated);
            OnProgressChanged(progressArgs);
        }       
        /// <summary>
        /// Writes a label/value pair: a bold label in column 4, the value in the merged cell
        /// spanning columns 5 to 7, and one font size over all four. value is stored as given, so
        /// strings, counts and DateTime values keep their type in the cell.
        /// </summary>
        private void FormatWorksheetFillRowWithCell(IWorksheet ws, int rowIndex, string label, object value, double fontSize)
        {
            if (ws == null) throw new ArgumentNullException(nameof(ws));

            ws.Cells[rowIndex, 4].Value = label;
            ws.Cells[rowIndex, 4].Font.Bold = true;
            ws.Cells[rowIndex, 5, rowIndex, 7].Merge();
            ws.Cells[rowIndex, 5].Value = value;
            ws.Cells[rowIndex, 4, rowIndex, 7].Font.Size = fontSize;
        }
        /// <summary>
        /// Writes a section heading into one cell merged across columns 1 to 8, uppercased and
        /// bold, with an optional double bottom border. text must not be null, because ToUpper is
        /// called on it.
        /// </summary>
        private void MergeAndColorCellWithText(IWorksheet ws, int cellIndex, string text, double fontSize, bool addBars)
        {
            if (ws == null) throw new ArgumentNullException(nameof(ws));

            ws.Cells[cellIndex, 1, cellIndex, 8].Merge();
            if (addBars)
            {
                ws.Cells[cellIndex, 1, cellIndex, 8].Borders[BordersIndex.EdgeBottom].LineStyle = SpreadsheetGear.LineStyle.Double;
            }
            ws.Cells[cellIndex, 1].Value = text.ToUpper();
            ws.Cells[cellIndex, 1].Font.Size = fontSize;
            ws.Cells[cellIndex, 1].Font.Bold = true;
        }
        /// <summary>
        /// Writes a column-header row: a StringTable label in merged columns 1 to 4, leftValue in
        /// column 5 and rightValue in merged columns 7 and 8, all bold on highlightColor. The cast
        /// converts the color to the SpreadsheetGear color type that the cell interior expects.
        /// </summary>
        private void AddRowWithTwoValuesWithHighlightToWorksheet(IWorksheet ws, int cellIndex, string leftValue, string rightValue, double fontSize, Color highlightColor)
        {
            if (ws == null) throw new ArgumentNullException(nameof(ws));

            ws.Cells[cellIndex, 1, cellIndex, 4].Merge();
            ws.Cells[cellIndex, 7, cellIndex, 8].Merge();
            ws.Cells[cellIndex, 1, cellIndex, 8].Font.Bold = true;
            ws.Cells[cellIndex, 1, cellIndex, 8].Interior.Color = (SpreadsheetGear.Color)highlightColor;
            ws.Cells[cellIndex, 1, cellIndex, 8].Font.Size = fontSize;
            ws.Cells[cellIndex, 1].Value = StringTable.ModelCompare_BUCCJFBECMEJGKINHJLPAAIDGLNGOFOCLMIE_File;
            ws.Cells[cellIndex, 5].Value = leftValue;
            ws.Cells[cellIndex, 7].Value = rightValue;
        }
    }
}
