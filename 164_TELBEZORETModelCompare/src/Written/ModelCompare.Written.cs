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
        private ParallelOptions INFLCLGDKHCDNPAJFEOBCIJJNAIICDIJNAKB => parallelOptions;
        private System.Drawing.Color[] IIFBPJIJBOJECEDJIHDIGNNHOCNGAFJHNNHH => rowColors;

        // Row versions: a deleted row is read through its original values.
        private DataRowVersion GetRowVersion(DataRow row) => GetValidDataRowVersion(row);
        private DataRowVersion SelectPreferredVersion(DataRow row) => GetValidDataRowVersion(row);
        private DataRowVersion GetVersionToUse(DataRow row) => GetValidDataRowVersion(row);
        private DataRowVersion HMMMCODEHDHAFGBGJMEAGFDPBKNIKCKEBGGC(DataRow row) => GetValidDataRowVersion(row);

        // Rows removed with their children.
        private void RemoveRows(DataRow[] rows) => DeleteChildRowsIteratively(rows);
        private void AJBIJKOOOFJLEBOFMEOPPGCONHKJOIKPODNN(DataRow row) => DeleteChildRowsIteratively(row);
        private void OHGJFEKEBEGOKNLHKOEJMJNFANCIODBPDFBM(DashboardDS dataSet, DashboardDSFilter filter) => FilterDashboardData(dataSet, filter);

        // Filters of two snapshots combined.
        private List<T> CombineLists<T>(List<T> first, List<T> second) => MergeLists(first, second);
        private string CombineValues(string first, string second) => MergeValue(first, second);
        private int? CombineValues(int? first, int? second) => MergeValue(first, second);

        // Comparison results.
        private string CHEJDGHHGNIHAELFMIPHEIBNNBBCFDNOMNLE(string left, string right, bool isNumeric) => GetCompareCellData(left, right, isNumeric);
        private string CHEJDGHHGNIHAELFMIPHEIBNNBBCFDNOMNLE(string left, string right, string newDelta, string oldDelta, bool isNumeric) => GetCompareCellData(left, right, newDelta, oldDelta, isNumeric);
        private string CompareValues(string left, string right, bool ignoreCase) =>
            string.Equals(left, right, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) ? NODBEBOJOPGAOJIMAEKOINHJBFPNFHAKDKJB : DBFNEKPNGMGAFBMFKLNBKPLLDGPMOBLCFHKE;
        private string CompareValues(DateTime left, DateTime right) => GetDateCompareCellData(right, left);
        private string EvaluateNodeValues(ComparisonNode node) => GetCompareCellData(node.LeftValue, node.RightValue, false);

        // Nodes.
        private ComparisonNode NGBFLOLICMOKJAEKBODABHJAFCFIBBEKLPPA(DashboardDS dataSet, DashboardDS.ProjectFamilyTypeRow row) => GetComparisonNode(dataSet, row);
        private ComparisonNode NGBFLOLICMOKJAEKBODABHJAFCFIBBEKLPPA(DashboardDS dataSet, DashboardDS.ProjectFamilyInstanceRow row) => CreateComparisonNode(dataSet, row);
        private ComparisonNode HBJIHCABNKFFKAAGKBEBJJDOEFBHNIBBKBLB(DashboardDS.ProjectFamilyInstanceDataTable table, DashboardDS.ProjectFamilyInstanceRow row) => CreateComparisonNode((DashboardDS)table.DataSet, row);
        private ComparisonNode NewComparisonNode(DashboardDS dataSet, DashboardDS.ProjectGroupInstanceRow row) => GetComparisonNode(dataSet, row);
        private ComparisonNode NewComparisonNode(DashboardDS dataSet, DashboardDS.ProjectScheduleDefinitionRow row) => CreateComparisonNode(dataSet, row);
        private ComparisonNode ServiceNextGroupNode(ComparisonNode parent, string title) => GetOrAddChildNode(parent, title);
        private ComparisonNode FindNodeParameterGroup(ComparisonNode parent, string title) => GetOrAddChildNode(parent, title);
        private ComparisonNode AddComparisonNodeIfNonExistant(List<ComparisonNode> nodes, string title) => GetOrAddChildNode(nodes, title);
        private string AddPreface(string preface, string text) => string.IsNullOrEmpty(preface) ? text : preface + ": " + text;

        // Progress.
        private void OnProgressChanged(ProgressEventArgs e) => OnProgress(e);
        private void MGFNEIFIOEGOPNNADDCDMAPINCJHMDEFNAIB(ProgressEventArgs e) => OnProgress(e);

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
