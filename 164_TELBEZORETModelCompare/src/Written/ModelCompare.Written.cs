using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using SpreadsheetGear;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.ModelCompare
{
    // The engine's pieces come from several builds and call one another's members under other names; each name a
    // piece calls and none declares hands on to the member that does the work (written from the callers).
    internal partial class ModelCompare
    {
        private readonly object m_lockObject = new object();
        private readonly object parentsLock = new object();
        private readonly object parameterTabControversies = new object();
        private DashboardDS differences = new DashboardDS();
        private readonly CompareMonitor monitor = new CompareMonitor();

        // Row versions: a deleted row is read through its original values.
        private DataRowVersion GetRowVersion(DataRow row) => GetValidDataRowVersion(row);
        private DataRowVersion SelectPreferredVersion(DataRow row) => GetValidDataRowVersion(row);
        private DataRowVersion GetVersionToUse(DataRow row) => GetValidDataRowVersion(row);

        // Rows removed with their children.
        private void RemoveRows(DataRow[] rows) => DeleteChildRowsIteratively(rows);

        // Filters of two snapshots combined.
        private List<T> CombineLists<T>(List<T> first, List<T> second) => MergeLists(first, second);
        private string CombineValues(string first, string second) => MergeValue(first, second);
        private int? CombineValues(int? first, int? second) => MergeValue(first, second);

        // Comparison results.
        private string CompareValues(string left, string right, bool ignoreCase) =>
            string.Equals(left, right, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) ? MATCH_SYMBOL : MISMATCH_SYMBOL;
        private string CompareValues(DateTime left, DateTime right) => GetDateCompareCellData(right, left);
        private string EvaluateNodeValues(ComparisonNode node) => GetCompareCellData(node.LeftValue, node.RightValue, false);

        // Nodes.
        private ComparisonNode NewComparisonNode(DashboardDS dataSet, DashboardDS.ProjectGroupInstanceRow row) => GetComparisonNode(dataSet, row);
        private ComparisonNode NewComparisonNode(DashboardDS dataSet, DashboardDS.ProjectScheduleDefinitionRow row) => CreateComparisonNode(dataSet, row);
        private ComparisonNode ServiceNextGroupNode(ComparisonNode parent, string title) => GetOrAddChildNode(parent, title);
        private ComparisonNode FindNodeParameterGroup(ComparisonNode parent, string title) => GetOrAddChildNode(parent, title);
        private ComparisonNode AddComparisonNodeIfNonExistant(List<ComparisonNode> nodes, string title) => GetOrAddChildNode(nodes, title);
        private string AddPreface(string preface, string text) => string.IsNullOrEmpty(preface) ? text : preface + ": " + text;

        // Progress.
        private void OnProgressChanged(ProgressEventArgs e) => OnProgress(e);

        // The worksheet.
        private void DrawComparisonDiffsItemToWorksheetNoIdentifier(IWorksheet ws, int row, int level, string text, string left, string symbol, string right, double fontSize, bool bold, SpreadsheetGear.Drawing.Color backColor)
            => WriteComparisonRow(ws, row, level, text, left, symbol, right, fontSize, bold, backColor);
        private void MergeAndColorCellRanges(IWorksheet ws, int firstRow, int firstColumn, int lastRow, int lastColumn, bool outline, bool insideVertical, bool insideHorizontal, SpreadsheetGear.Drawing.Color color)
            => SetRangeBorders(ws, firstRow, firstColumn, lastRow, lastColumn, outline, insideVertical, insideHorizontal, color);

        // Snapshots made comparable: the old data set loses the snapshots the new one holds again, and the projects that
        // no snapshot names.
        private void DeleteSnapshotsFromOldDatabaseExistingInNewDatabase(DashboardDS newSnapshot, DashboardDS oldSnapshot)
        {
            foreach (DashboardDS.ProjectFileSnapshotRow row in oldSnapshot.ProjectFileSnapshot.ToArray())
                if (newSnapshot.ProjectFileSnapshot.Any(n => n.ID == row.ID)) DeleteChildRowsIteratively(row);
        }

        private void DeleteUnknownProjects(DashboardDS newSnapshot, DashboardDS oldSnapshot)
        {
            foreach (DashboardDS.ProjectFileRow row in oldSnapshot.ProjectFile.ToArray())
                if (!oldSnapshot.ProjectFileSnapshot.Any(s => s.RowState != DataRowState.Deleted && s.ProjectFileID == row.ID)) DeleteChildRowsIteratively(row);
        }

        // The engine as MainForm names it.
        internal void AddProgressHandler(ProgressEventHandler handler) => Progress += handler;

        internal bool GetFilesAndFilters(Autodesk.Revit.DB.Document document, out DashboardDS newSnapshot, out DashboardDS oldSnapshot, out bool runningInRevit,
            out List<Autodesk.Revit.DB.BuiltInCategory> familyCategories, out List<Autodesk.Revit.DB.BuiltInCategory> elementCategories, out List<Autodesk.Revit.DB.BuiltInParameterGroup> parameterGroups)
            => TryCreateNewPair(document, out newSnapshot, out oldSnapshot, out runningInRevit, out familyCategories, out elementCategories, out parameterGroups);

        internal Dictionary<string, object> GetFilters(DashboardDS oldSnapshot, DashboardDS newSnapshot, out List<FilterIncompatibility> incompatibilities)
            => new Dictionary<string, object> { { "Filter", BuildCombinedFilter(oldSnapshot, newSnapshot, out incompatibilities) } };

        internal bool CompareModels(DashboardDS newSnapshot, DashboardDS oldSnapshot, out DashboardDS comparison) => CalculateDifferences(newSnapshot, oldSnapshot, out comparison);

        internal List<ComparisonNode> GetGeneralComparisonNodes(DashboardDS comparison, List<Autodesk.Revit.DB.BuiltInCategory> familyCategories, List<Autodesk.Revit.DB.BuiltInCategory> elementCategories)
            => CreateRevitFileTree(comparison, familyCategories, elementCategories);

        internal List<ComparisonNode> GetElementComparisonNodes(DashboardDS comparison, List<Autodesk.Revit.DB.BuiltInCategory> familyCategories, List<Autodesk.Revit.DB.BuiltInCategory> elementCategories)
            => BuildComparisonNodes(comparison, familyCategories, elementCategories);

        internal List<ComparisonNode> GetComparisonData(List<ComparisonNode> elementNodes) => GetParameterNodes(elementNodes);
        internal List<ComparisonNode> createCompModelTree(List<ComparisonNode> elementNodes) => CopyNodes(elementNodes);

        internal List<ComparisonNode> FilterNodes(List<ComparisonNode> nodes, bool added, bool deleted, bool modified) => FilterDifferences(nodes, added, deleted, modified);
        internal List<ComparisonNode> FilterNodes(List<ComparisonNode> nodes, bool addedElements, bool deletedElements, bool modifiedElements, bool addedParameters, bool deletedParameters, bool modifiedParameters)
            => FilterDifferences(nodes, addedElements, deletedElements, modifiedElements, addedParameters, deletedParameters, modifiedParameters);

        /// <summary>The comparison on a worksheet: the two snapshots' files, the general nodes and the element nodes the filters keep.</summary>
        internal void WriteComparisonToWorksheet(IWorksheet ws, DashboardDS source, DashboardDS target, List<ComparisonNode> generalNodes, List<ComparisonNode> elementNodes,
            bool addedElements, bool deletedElements, bool modifiedElements, bool addedParameters, bool deletedParameters, bool modifiedParameters)
        {
            string left = source == null || source.ProjectFileSnapshot.Count == 0 ? string.Empty : System.IO.Path.GetFileName(source.ProjectFileSnapshot[0].FullFileName);
            string right = target == null || target.ProjectFileSnapshot.Count == 0 ? string.Empty : System.IO.Path.GetFileName(target.ProjectFileSnapshot[0].FullFileName);
            List<ComparisonNode> kept = FilterNodes(elementNodes, addedElements, deletedElements, modifiedElements, addedParameters, deletedParameters, modifiedParameters);
            WriteResultsToSpreadsheet(ws, left, right, generalNodes, kept, true, true, true, false, false, false);
        }

        /// <summary>Whether each kind of node is built on several threads, and on how many (one less than the processors).</summary>
        internal class CompareMonitor
        {
            internal CompareSettings Settings { get; } = new CompareSettings();
        }

        internal class CompareSettings
        {
            internal bool EnableScheduleDefinition_MultiThreading = true;
            internal int ScheduleDefinition_MultiThreadingCores = Math.Max(1, Environment.ProcessorCount - 1);
            internal bool EnableGroupInstance_MultiThreading = true;
            internal int GroupInstance_MultiThreadingCores = Math.Max(1, Environment.ProcessorCount - 1);
        }
    }
}
