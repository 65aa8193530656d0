using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Infragistics.Win.UltraWinGrid;
using TELBEZO.Licensing.Client;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.ScheduledTaskTools;
using TELBEZO.Revit.ScheduledProcessorData;

namespace TELBEZO.RET.ModelCompare
{
    // The members MainForm's pieces (.SchedulingAndCommands, .ElementSelection, .CompareAndSnapshot,
    // mainform.MenuCommands, .GridAndButtonEvents, .ActivateCompareButtons) call and none declares (written from their
    // callers). The pieces come from several builds: where one piece names a member another holds under another name,
    // the name hands on to it.
    internal partial class MainForm
    {
        private const decimal COMPARISON_VERSION = 1.0M;
        private const string ChangedRootClassName = "Changed";
        private bool isLoading;
        private bool _isLoading;
        private bool _isBinarySerial;
        private string _activeMode = string.Empty;
        private string _partSelection = string.Empty;
        private string _levelSelection = string.Empty;
        private string comparisonKey = string.Empty;
        private List<ComparisonNode> comparisonData = new List<ComparisonNode>();
        private List<ComparisonNode> _modelTree = new List<ComparisonNode>();
        private List<ComparisonNode> selectionComparisonNodes = new List<ComparisonNode>();
        private DashboardDS sourceSnapshot;
        private DashboardDS targetSnapshot;
        private AddInRevitCommandInfo m_runLastCommandInfo;
        private LicenseManager m_licenseInterface { get => licenseManager; set => licenseManager = value; }
        /// <summary>What the licence check before a job is asked about: the form's licence manager.</summary>
        private LicenseManager Authentication => licenseManager;
        private TELBEZO.Analytics.Shared.IAppAnalyticsClient m_session;
        private ToolTip m_toolTipBalloon;
        private object m_ultraToolTipManager;
        private object m_ultraTreeManager;
        private LicensingMenu _licMenu => new LicensingMenu(this);

        internal string LastRanId { get; set; }
        internal string OldSnapshotShortFileName { get; set; }
        internal string NewSnapshotShortFileName { get; set; }

        // One comparison result, under the names the pieces give it.
        internal ComparisonResult ActiveComparisonResult { get => comparisonResult; set => comparisonResult = value; }
        private ComparisonResult ModelComparison => comparisonResult;
        private ComparisonResult MatchTags { get => comparisonResult; set => comparisonResult = value; }
        private System.Drawing.Color[] _levelColors => levelColors;

        // Revit's external event and the command it runs.
        internal ExternalEvent RevitExternalEvent { get => externalEvent; set => externalEvent = value; }
        private ExternalEvent revitCommandEvent => externalEvent;
        internal AddInRevitCommandInfo GetCommandInfo() => commandInfo;
        internal void ExecuteRevitCommand(AddInRevitCommand command) => ExecuteCommand(command);
        private AddInRevitCommandInfo GetRevitCommandHandler() => commandInfo;

        /// <summary>Runs a command: through Revit's external event where the form is modeless, else at once.</summary>
        private void CallCommand(AddInRevitCommand command)
        {
            commandInfo.SetCommand(command);
            m_runLastCommandInfo = commandInfo;
            if (externalEvent != null) externalEvent.Raise();
            else ExecuteCommand(command);
        }

        private void LoadSchedulerSettings(out CallingAppSettingsDS callingAppSettings, out SchedulerDefaultSettingsDS schedulerDefaultSettings)
            => InitializeScheduledSettings(out callingAppSettings, out schedulerDefaultSettings);

        private void SetPendingCommand(AddInRevitCommand command) => CallCommand(command);

        private void ShowLicensingNotification(AddInRevitCommand command) =>
            MessageBox.Show(this, string.Format("{0}: {1}", command, ObfuscatedStrings.Get(33090)), Text);

        // The jobs, as the pieces name them.
        private void NewComparison(Document document) => CompareProjects(document);
        private void TakeSnapshot(Document document) => DoTakeSnapshot(document);

        /// <summary>The comparison's element nodes of the elements selected in Revit.</summary>
        private void UpdateSelection(Document document)
        {
            UIDocument uiDocument = Common.CurrentUIApplication?.ActiveUIDocument;
            HashSet<int> selected = new HashSet<int>(uiDocument == null ? Enumerable.Empty<int>() : uiDocument.Selection.GetElementIds().Select(id => id.IntegerValue));
            selectionComparisonNodes = new List<ComparisonNode>();
            foreach (ComparisonNode node in comparisonResult.ElementComparisonNodes ?? new List<ComparisonNode>())
                CollectSelected(node, selected, selectionComparisonNodes);
        }

        private static void CollectSelected(ComparisonNode node, HashSet<int> selected, List<ComparisonNode> found)
        {
            if (int.TryParse(node.Identifier, out int id) && selected.Contains(id)) found.Add(node);
            foreach (ComparisonNode child in node.Nodes) CollectSelected(child, selected, found);
        }

        private void RefreshSelectionDisplay() => RefreshGrids();
        private void RefreshComparison(bool force) { RefreshGrids(); RefreshSpreadsheet(force); }
        private void ProcessGenerateResults() => RefreshComparison(true);
        private void doFinalDisplayEvents(object sender, EventArgs e) => RefreshComparison(true);
        private void cbFilterPanel_CheckedChanged(object sender, EventArgs e) => RefreshGrids();
        private void GetComparisonCategoryValues() => RefreshGrids();

        /// <summary>Starts the window's display: loading from the user settings, or saving them back.</summary>
        private void StartLoadingProcess(bool loading)
        {
            isLoading = _isLoading = loading;
            if (loading) LoadUserSettings();
        }

        private void ResetComparisonDisplay()
        {
            comparisonResult = new ComparisonResult();
            selectionComparisonNodes = new List<ComparisonNode>();
            generalGrid.Tag = elementGrid.Tag = selectionGrid.Tag = spreadsheetView.Tag = null;
        }

        private void SetDisplayInTabs(bool runningInRevit)
        {
            selectionTab.Enabled = runningInRevit;
            cbSelectInRevit.Enabled = cbHighlightInRevit.Enabled = runningInRevit;
        }

        private void InitializeDisplay() => InitializeProgress(100, string.Empty, false);
        private void BindSettingsToGUI(bool load) { if (load) LoadUserSettings(); else SaveUserSettings(); }
        private void SaveSettingsFromGUI() => SaveUserSettings();
        private void HideShowBottomUI() => panBottom.Visible = !panBottom.Visible;

        // Progress and status.
        private void UpdateProgressBar(int percent, string message, bool refreshGui) => InitializeProgress(percent, message, refreshGui);
        private void UpdateStatusBar(int percent, string message, bool refreshGui) => InitializeProgress(percent, message, refreshGui);
        private void UpdateProgress(int percent, string message, bool refreshGui) => InitializeProgress(percent, message, refreshGui);
        private void OnProgress(object sender, ProgressEventArgs e) => Progress_MainForm(sender, e);

        // Grids.
        private UltraGrid GetCurrentGrid() => SelectedGrid();
        private UltraGrid SelectedGrid() =>
            resultsTabControl.SelectedTab == elementsTab ? elementGrid : resultsTabControl.SelectedTab == selectionTab ? selectionGrid : generalGrid;
        private UltraGrid ConfigureGridResultsGrid() => ultraGridResults;

        /// <summary>The nodes as the grid shows them: a table of each node's display values, its children as child rows.</summary>
        private DataSet CreateGridDataSource(List<ComparisonNode> nodes)
        {
            DataSet data = new DataSet("Comparison");
            DataTable table = data.Tables.Add("Nodes");
            foreach (string column in new[] { "ClassName", "ID", "DisplayValue", "Metric_QtyChanged", "Metric_OtherChanges", "ParentKey", "Key" })
                table.Columns.Add(column);
            int key = 0;
            void Add(ComparisonNode node, string parent)
            {
                string own = (key++).ToString();
                List<object> values = node.GetNodeDisplayValueArray().Cast<object>().Take(5).ToList();
                while (values.Count < 5) values.Add(string.Empty);
                values.Add(parent);
                values.Add(own);
                table.Rows.Add(values.ToArray());
                foreach (ComparisonNode child in node.Nodes) Add(child, own);
            }
            foreach (ComparisonNode node in nodes ?? new List<ComparisonNode>()) Add(node, string.Empty);
            return data;
        }

        private void UpdateGridAppearance(bool refresh)
        {
            UltraGrid grid = SelectedGrid();
            if (refresh) grid.Refresh();
        }

        private void SaveWorkbook(string fileName) => SaveSpreadsheet(fileName);

        private void SaveFiltersToFile(string fileName) => Common.GetDefaultFilters().Save(fileName);

        // Help, support and closing.
        private void ShowHelpTopics() => HelpOpenUserGuide();
        private void _help_HandleMouseDoubleClick() => HelpOpenUserGuide();
        private void ActivateModelCompare() => btnManageLicensing_Click(this, EventArgs.Empty);
        private void ReportAnError() => Common.ShowSupportForm(TELBEZO.Util.CommonDialogs.TELBEZOSupportType.Bug, this);
        private void DoCloseCommand() => Close();

        // The scheduler's task list hands the chosen task file (the sender) on: edited in the scheduler editor, or deleted.
        private void OnEditScheduledTask(object sender, EventArgs e) => EditSchedulingConfigCommand();
        private void OnDeleteScheduledTask(object sender, EventArgs e) => System.IO.File.Delete((string)sender);

        /// <summary>The licence menu: changing licences goes to the licence manager the form holds.</summary>
        private class LicensingMenu
        {
            private readonly MainForm form;
            internal LicensingMenu(MainForm form) { this.form = form; }
            internal void ChangeLicensing()
            {
                LicenseManager manager = form.licenseManager;
                bool valid = false;
                Common.CheckLicense(ref manager, ref valid, form);
                form.licenseManager = manager;
            }
        }
    }

    /// <summary>The obfuscator's start-up call its classes make first; nothing is left for it to do here.</summary>
    internal static class RuntimeInitializer
    {
        internal static void Initialize() { }
    }
}
