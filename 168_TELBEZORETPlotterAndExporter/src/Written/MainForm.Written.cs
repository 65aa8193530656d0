using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Infragistics.Win.UltraWinTree;
using TELBEZO.RET.PlotterAndExporter.Properties;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.RET.PlotterAndExporterDataDALFile;
using TELBEZO.RET.PlotterAndExporterDataFactory;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.TaskDialogTools;
using TELBEZO.Analytics.Client;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.ScheduledTaskTools;

namespace TELBEZO.RET.PlotterAndExporter
{
    // Fields and members MainForm's pieces use that no piece declares, written from those uses. The pieces name one thing
    // by several names (the obfuscated pieces by theirs, the others by plain ones): each further name stands for the field
    // a piece declares.
    partial class MainForm
    {
        #region One thing under the pieces' other names

        // The views tree also holds the wildcard searches (under myWildcardsNode); the formats tree holds the export formats.
        private UltraTree tvwNavigation => outputFormatsControl;
        // The configuration shown.
        private PlotterAndExporterDS.PlotAndExportConfigRow _plotterAndExporterData => plotAndExportConfigRow;
        private PlotterAndExporterDS.PlotAndExportConfigRow m_PlotAndExportConfigRow => plotAndExportConfigRow;
        private PlotterAndExporterDS.PlotAndExportConfigRow JMSSuite => plotAndExportConfigRow;
        private PlotterAndExporterDS.PlotAndExportConfigRow CurrentPlotAndExportConfigRow => plotAndExportConfigRow;
        // The document's functions, its data file functions and the wildcard search library.
        private RevitDocumentFunctions _revitDocumentFunctions { get { return revitFunctions; } set { revitFunctions = value; } }
        private RevitDocumentFunctions SuiteId => revitFunctions;
        private PlotterAndExporterDataDALFileFunctions _plotterAndExporterDAL { get { return plotterAndExporterDataFunctions; } set { plotterAndExporterDataFunctions = value; } }
        // The file the configuration was read from or saved to (empty for a new one).
        private string _pendingName { get { return configFileName; } set { configFileName = value; } }
        // The date format and the text that replaces characters a file name cannot hold.
        private ComboBox cmbDateFormat => cboDateFormat;
        private ComboBox teShareFilePath => cboDateFormat;
        private TextBox txtBackupFilePath => tbxReplaceInvalidFileCharsWith;
        private AppAnalyticsClient _analyticsClient { get { return analyticsClient as AppAnalyticsClient; } set { analyticsClient = value; } }
        // Set by the constructor: the Load that follows reads the settings and fills the trees.
        private bool _enableApply { get { return wizardStarting; } set { wizardStarting = value; } }

        #endregion

        #region Fields and controls

        private UltraTreeNode mySheetsNode;
        private UltraTreeNode myViewSheetSetsNode;
        // The wildcard searches' groups: sheet searches, searches of any view type; the view type groups follow.
        private UltraTreeNode myWildcardSheetsNode;
        private UltraTreeNode myWildcardViewsNode;
        private List<UltraTreeNode> viewTypeGroupNodes = new List<UltraTreeNode>();
        private UltraTreeNode clickedExportNode;
        private PlotterAndExporterDSFactory LLCKGAHPOJKGLLLEIFFOIOPBEENDDAHHBJDO;
        private string configFileName = string.Empty;
        private bool copyingCheckedViews;
        private bool GCDDDKGIDDHFIOJMNOOHMNOHJIDMHBLLDGKN;
        private bool FMLPNBLPMPLLIOEMHOKEOMBHFJCEHOBCDJIJ;
        private bool m_UpdatingExportObjectList;
        private bool _invalidDataValidation;
        // The scheduled-task list's edit and delete handlers: MainForm holds no task editing, so none is set.
        private EventHandler deleteTaskHandler;
        private EventHandler editTaskHandler;
        private object FirmLocation;
        private int resetSettings;
        private string _configFileFilter;
        private Document _revitDoc;
        private TaskDialogProcessor _instantaneousTaskDialogProcessor;
        private CallingAppSettingsDS _configurationFolder;
        private SchedulerDefaultSettingsDS _configurationFile;

        private CheckBox BGJMMIIGOHJDIMAEMNMEBCKGODJONJKNANEB;
        // Shown while no wildcard search library is loaded, and the others once one is.
        private Label GFGBHKMGLABHNFNAIKMIMGPLPOLAMIOCOEGA;
        private Label AANIMJHLJABGEMJAEODLCNOBGBELBDMCPDNO, CKBLALJBGCJMFAIIEAJMNPPAFOLIGBFKBNML, DDNHLHLFAAJDLMCNDJLJEEJEAKGENAJDBEOC, KLKKICHAGAOODOJKKOGJCOHJPPBHFDBKLLDO,
            MEDNAHPGHGGCBENDDHBFOFPIBINGMHOKMAMA, MMKOJBBBIKMIDBMAMDHFPLKKHEMKKGNPDFEP, OHOAOFAIMDBOBLNFNEAAHOPBIMMPLNKBJOND, OLCACEEPFBLONEDNIEHACCJHCAPPPJPOHJFD;
        // The formats tree's menus: on its background, on a format and on an entry of a format.
        private ContextMenuStrip PAFDFOLKMFJOHPGFLDAMMFEBKHGGOMDJFGMH, JHFLIHHHGJJBICEJPPCGFJDOAHMEGFAAMNNL, CNNIOPMPDGPKOPJKBMEGAAGJIKAJADJPIDEE;
        private ToolStripMenuItem PADKOHNPOKKJCGADGDFFLCNPNHOKLGJPIGME, NIHJLCHPFGDKMMDDCCDOLDEKHDGEAIGGJDII, FAOABDNNEKADPDADJNMLBAIFANFEFKDHGECM, OJHBHCECAADAFILBDBOIBIPJFOFHANJMEOEL,
            FFMONOFIKMCBBAILGHPKIDPCIGKHPOMPCNEG, DMDLDOGOAELGCKCPIGFPDKIMEIBEAEEIPCAI, MAKFFENIKONGELAHCMBKMLCIHIDJDMPDLMEC, DFLNEEGGJKJMAHHDNHOBCEKJGIBHCEHIBOME,
            MNAABJALPACBMAEDBGPEMLCJGLGKGHJEGBLC;
        private ToolStripMenuItem BLBGFMOPAGJAMABPKHCGOKCKFDFNNKPIAPEF, IOBBPJJOLPAIOEFDICCHMGNBCKLBCBIKEMGN, IMFMHNOAPJLCDCIBAMIHODBCBCGONJMKLFKP, PPHKEFLMENNIBJJCPLLPCEHBDNJIMCHDGKFN,
            AIPGBJNEILGAEIOBIOJKBHLEDCAEMMNMJJND, OKEHELBAEFGECDAOPEDBFIDDKPPNKLEPDHJA, NICLGIGHJKAMEACANBOLHNGPHGGNLLEGGHGC, GJCKDLGAHANFPLOIEKIPANFPLHKCNEOMJFJO,
            JOCHNGJHOKPHLDMBKHAKBJLGIJICJJHALAOM, DPMALMCIPPJPLNNJIBNJIMHBJCNMBBDJPHPB, MPCCNPGPAHDMGDGPJBNBCNFNDBODBMCBAGCE;
        private ToolStripMenuItem CKLALDMJOFGILKJEACBDDAPLKLCPAMEEPNBL, EHMDKMCODJHCNGDKEILLJKLDBBBGBAIHHPKL, FDMNDIKDLMELBCOIBMEEDCGIHBCFJAAEMDMC;
        private ComboBox cboDateFormat;
        private TextBox tbxReplaceInvalidFileCharsWith;
        private ToolStripButton btnRunNow, btnRunNowSingleDocument, btnRunNowAllDocuments, btnScheduler;
        private ToolStripSeparator runNowSeparator, runNowAllDocumentsSeparator, schedulerSeparator;
        private Label supportButton;
        private ToolStripMenuItem supportMenuItem;
        private Panel navigationHeaderPanel;
        private UltraTree ultraNavigationTabButtons;
        private UltraTree ultraTreeImportCategories;
        private OpenFileDialog openConfigDialog;
        private SaveFileDialog saveConfigDialog;

        #endregion

        #region The constructor's steps

        /// <summary>A preset's key in use: 1 when a preset node has it, 0 when none has.</summary>
        private int FindNodeByKey(object key)
        {
            return ultraNavigationTabButtons.Nodes.Count(node => node.Key == key.ToString());
        }

        /// <summary>The views tree's fixed nodes: the views (a group per view type offered; the groups are keyed by the view
        /// type's value, which is how the views are put under them), the sheets (keyed by the sheet view type), the sheet
        /// sets, and the wildcard searches (a group for sheet searches, one for searches of any view type and one per view
        /// type, each tagged with its view type, as FindNodeForViewType finds them).</summary>
        private void graphInit()
        {
            DashboardDS dashboard = Common.GetRevitPrintSchedulingDashboardDS();
            myViewsControl.Nodes.Clear();
            viewTypeGroupNodes.Clear();
            myViewsNode = myViewsControl.Nodes.Add("Views", Resources.View);
            mySheetsNode = myViewsControl.Nodes.Add(((int)ViewType.DrawingSheet).ToString(), Resources.Sheets);
            myViewSheetSetsNode = myViewsControl.Nodes.Add("ViewSheetSets", Resources.ViewSheetSets);
            myWildcardsNode = myViewsControl.Nodes.Add("Wildcards", Resources.Wildcard);
            myWildcardSheetsNode = myWildcardsNode.Nodes.Add("Wildcards" + (int)ViewType.DrawingSheet, Resources.Sheets);
            myWildcardSheetsNode.Tag = ViewType.DrawingSheet;
            myWildcardViewsNode = myWildcardsNode.Nodes.Add("Wildcards" + (int)ViewType.Undefined, Resources.View);
            myWildcardViewsNode.Tag = ViewType.Undefined;
            foreach (ViewType viewType in ViewTypeFunctions.ValidViewTypes(true).Where(type => type != ViewType.DrawingSheet))
            {
                DashboardDS.ViewTypeRow viewTypeRow = dashboard.ViewType.FindByViewType(viewType);
                string name = viewTypeRow != null ? viewTypeRow.DisplayName : viewType.ToString();
                UltraTreeNode group = myViewsNode.Nodes.Add(((int)viewType).ToString(), name);
                group.Override.SelectionType = SelectType.Single;
                viewTypeGroupNodes.Add(group);
                myWildcardsNode.Nodes.Add("Wildcards" + (int)viewType, name).Tag = viewType;
            }
        }

        /// <summary>What the configurations are made with (the data set factory) and the first configuration: the product's
        /// defaults, one export setting of each format, with the shared settings' date format and export folder.</summary>
        private void processingInit()
        {
            LLCKGAHPOJKGLLLEIFFOIOPBEENDDAHHBJDO = new PlotterAndExporterDSFactory(Common.GetLicensingManager());
            PlotterAndExporterDS defaults = GetDefaultSettingDS(Common.GetPlotterAndExporterDefaultSettings().DateFormat, PlotterAndExporterDefaultSettings.GetDefaultPlotAndExportFolderLocation());
            defaults.AcceptChanges();
            plotAndExportConfigRow = defaults.PlotAndExportConfig[0];
        }

        /// <summary>The configuration last saved or read (remembered in the user's settings), or empty.</summary>
        private string getLastConfigPath()
        {
            return UserSettings.Default.LastConfigurationFile ?? string.Empty;
        }

        private void loadConfig(bool promptToSaveOriginal, string fileName, bool mergeWithExistingDS, out bool loaded)
        {
            LoadSettingsFromFile(promptToSaveOriginal, fileName, mergeWithExistingDS, out loaded);
        }

        /// <summary>A new configuration: the default configuration file when the shared settings name one, else the
        /// configuration processingInit made.</summary>
        private void newConfig(bool promptToSaveOriginal)
        {
            CreateNewFilter(promptToSaveOriginal);
        }

        #endregion

        #region The trees

        /// <summary>The formats tree from the configuration: a node per export setting (its format's name, its ID as the
        /// tag), then each setting's views as UpdateExportObjectsList puts them.</summary>
        private EventLoggingDS PopulateTreeView(PlotterAndExporterDS.PlotAndExportConfigRow configRow)
        {
            outputFormatsControl.Nodes.Clear();
            if (configRow == null) return new EventLoggingDS();
            List<KeyValuePair<ExportFormat, Guid>> settings = new List<KeyValuePair<ExportFormat, Guid>>();
            settings.AddRange(configRow.GetAllExportPDFSettingRows().Select(row => new KeyValuePair<ExportFormat, Guid>(ExportFormat.PDF, row.ID)));
            settings.AddRange(configRow.GetAllExportPrinterSettingRows().Select(row => new KeyValuePair<ExportFormat, Guid>(ExportFormat.Printer, row.ID)));
            settings.AddRange(configRow.GetAllExportDWGSettingRows().Select(row => new KeyValuePair<ExportFormat, Guid>(ExportFormat.DWG, row.ID)));
            settings.AddRange(configRow.GetAllExportDXFSettingRows().Select(row => new KeyValuePair<ExportFormat, Guid>(ExportFormat.DXF, row.ID)));
            settings.AddRange(configRow.GetAllExportDGNSettingRows().Select(row => new KeyValuePair<ExportFormat, Guid>(ExportFormat.DGN, row.ID)));
            settings.AddRange(configRow.GetAllExportDWFDWFxSettingRows().Select(row => new KeyValuePair<ExportFormat, Guid>(ExportFormat.DWF_DWFx, row.ID)));
            settings.AddRange(configRow.GetAllExportIFCSettingRows().Select(row => new KeyValuePair<ExportFormat, Guid>(ExportFormat.IFC, row.ID)));
            settings.AddRange(configRow.GetAllExportFBXSettingRows().Select(row => new KeyValuePair<ExportFormat, Guid>(ExportFormat.FBX, row.ID)));
            settings.AddRange(configRow.GetAllExportNavisworksSettingRows().Select(row => new KeyValuePair<ExportFormat, Guid>(ExportFormat.Navisworks, row.ID)));
            settings.AddRange(configRow.GetAllExportModelCompareSettingRows().Select(row => new KeyValuePair<ExportFormat, Guid>(ExportFormat.TELBEZO_Model_Compare, row.ID)));
            foreach (KeyValuePair<ExportFormat, Guid> setting in settings)
            {
                UltraTreeNode formatNode = outputFormatsControl.Nodes.Add(setting.Value.ToString(), ExportFormatUtils.GetDisplayName(setting.Key));
                formatNode.Tag = setting.Value;
                formatNode.Override.SelectionType = SelectType.Single;
            }
            return UpdateExportObjectsList(configRow);
        }

        // The data context is the configuration row the tree is built from, which PopulateTreeView is handed: nothing to set.
        private void SetDataContextOfTreeView() { }

        /// <summary>The format a format node's text names (its display name). Text that names no format throws.</summary>
        private ExportFormat ExportFormatFromNodeText(string text)
        {
            ExportFormat? format = ExportFormatUtils.GetExportFormat(text);
            if (!format.HasValue) throw new ArgumentException(string.Format("'{0}' names no export format.", text));
            return format.Value;
        }

        private ExportFormat ExportFormatFromString(string text) { return ExportFormatFromNodeText(text); }
        private ExportFormat GetFormatFromFormatNodeName(string text) { return ExportFormatFromNodeText(text); }
        private ExportFormat ConvertToExportFormat(string text) { return ExportFormatFromNodeText(text); }
        private ExportFormat GetExportFormatFromText(string text) { return ExportFormatFromNodeText(text); }
        private ExportFormat GetPrintSetupNameForTreeNode(string text) { return ExportFormatFromNodeText(text); }
        private ExportFormat ParseExportFormat(string text) { return ExportFormatFromNodeText(text); }
        // A wildcard entry's text in the formats tree before its description (as CreateNodesForPlotAndExportRow names it).
        private const string _PREFIX_WILDCARD_VIEW = "Wildcard: ";

        private void PopulateMyViewsTree() { PopulateViewTree(); }
        private void PopulateWildcardSearches() { ApplyWildcardSearchLibrary(); }
        private void AddWildcardSearchToMyViews(WildcardSearch search, bool selectNode) { AddWildcardNode(search, selectNode); }
        private UltraTreeNode GetViewTypeNode(ViewType viewType) { return FindNodeForViewType(viewType); }

        /// <summary>A copy of a search joins the library (saved) and shows in the tree, selected, as a new one does.</summary>
        private void AddWildcardSearch(WildcardSearch search)
        {
            wildcardSearchLibrary.Wildcards.Add(search);
            wildcardSearchLibrary.Save();
            AddWildcardNode(search, true);
        }

        /// <summary>Whether a node of the views tree is a group (a root or a group of views, sheets, sheet sets or searches)
        /// rather than a view, sheet, sheet set or search; includeTopLevelNode counts the views root itself too.</summary>
        private bool IsValidNode(UltraTreeNode node, bool includeTopLevelNode)
        {
            return node.Parent == null || IsViewsOrSheetsNode(node, includeTopLevelNode) || IsExportSetsNode(node, includeTopLevelNode);
        }

        /// <summary>Checks every view, sheet, sheet set and search of the views tree, or unchecks them all when all are checked.</summary>
        private void checkUncheckAllMenuItem_Click(object sender, EventArgs e)
        {
            List<UltraTreeNode> entries = UltraTreeUtils.GetAllTreeNodes(myViewsControl, true);
            CheckState state = entries.All(node => node.CheckedState == CheckState.Checked) ? CheckState.Unchecked : CheckState.Checked;
            foreach (UltraTreeNode node in entries) node.CheckedState = state;
        }

        /// <summary>Adds the clicked entry of the views tree (or the selection it is part of) to the format selected in the
        /// formats tree, as dropping it there does.</summary>
        private void QuickAddSelectedNode(object sender, MouseEventArgs e)
        {
            UltraTreeNode formatNode = outputFormatsControl.SelectedNodes.Count > 0 ? outputFormatsControl.SelectedNodes[0] : outputFormatsControl.ActiveNode;
            if (selectedTreeNode == null || formatNode == null) return;
            List<UltraTreeNode> nodes = selectedTreeNode.Selected ? myViewsControl.SelectedNodes.ToList() : new List<UltraTreeNode> { selectedTreeNode };
            if (nodes[0].Tag is WildcardSearch) ExtractWildcardSearch(nodes, formatNode, true);
            else ExtractIncludedFormatSettings(nodes, formatNode, true);
        }

        /// <summary>Searches dropped on a format become its wildcard entries.</summary>
        private void ExtractWildcardSearch(IEnumerable<UltraTreeNode> nodes, UltraTreeNode targetNode, bool showErrors)
        {
            if (targetNode != null) CreateNodesForPlotAndExportRow(nodes.ToList(), targetNode, showErrors);
        }

        /// <summary>Views, sheets and sheet sets dropped on a format become its entries; entries dragged from another
        /// format are copied with their settings.</summary>
        private void ExtractIncludedFormatSettings(IEnumerable<UltraTreeNode> nodes, UltraTreeNode targetNode, bool showErrors)
        {
            if (targetNode == null) return;
            List<UltraTreeNode> list = nodes.ToList();
            if (list[0].Control == outputFormatsControl)
            {
                UltraTreeNode format = list[0].Parent ?? list[0];
                AddDraggedExportViewsToExportNode(list, targetNode, showErrors, ExportFormatFromNodeText(format.Text));
            }
            else
            {
                AddDraggedViewsToExportNode(list, targetNode, showErrors);
            }
        }

        private void AddViewNodes(List<UltraTreeNode> nodes, UltraTreeNode targetNode, bool showErrors, ExportFormat format) { AddDraggedExportViewsToExportNode(nodes, targetNode, showErrors, format); }
        private void AddWildcardSearchNodes(List<UltraTreeNode> nodes, UltraTreeNode targetNode, bool showErrors) { CreateNodesForPlotAndExportRow(nodes, targetNode, showErrors); }

        /// <summary>Nodes added to a format: searches become wildcard entries, the rest view entries.</summary>
        private EventLoggingDS AddNodesToFormat(List<UltraTreeNode> nodes, UltraTreeNode formatNode, bool showErrors)
        {
            if (nodes.Count > 0 && nodes[0].Tag is WildcardSearch) return CreateNodesForPlotAndExportRow(nodes, formatNode, showErrors);
            return AddDraggedViewsToExportNode(nodes, formatNode, showErrors);
        }

        /// <summary>Runs an update of the formats tree with its drawing suspended.</summary>
        private void StartSuspendDrawUpdates(Action update)
        {
            outputFormatsControl.BeginUpdate();
            try { update(); }
            finally { outputFormatsControl.EndUpdate(); }
        }

        private void toolStripStatusNumberChecked() { ComputeCheckCountAndUpdateMessagePanel(); }
        private void RefreshControls() { ComputeCheckCountAndUpdateMessagePanel(); }
        private void EnableOrDisableMainForm() { ComputeCheckCountAndUpdateMessagePanel(); }
        private void UpdateButtons() { ComputeCheckCountAndUpdateMessagePanel(); }

        /// <summary>An entry of a format is edited: a wildcard entry in the wildcard dialog (EditWildcardView, MainForm.EditWildcardView),
        /// another in its format's export settings.</summary>
        private void editSelectionToolstripMenuItem_Click(object sender, EventArgs e)
        {
            UltraTreeNode entry = clickedExportNode;
            if (entry?.Parent == null) return;
            if (entry.Tag is DataRow row && (bool)row["IsNameWildcard"]) EditWildcardView(entry);
            else ShowExportFormatSettings(entry.Parent);
        }

        // The global edit is of the format's export settings (the settings are kept per format).
        private void editSelectionDocumentToolstripMenuItem_Click(object sender, EventArgs e)
        {
            if (clickedExportNode?.Parent != null) ShowExportFormatSettings(clickedExportNode.Parent);
        }

        #endregion

        #region Export settings and checks

        /// <summary>The export settings of the format's (first) node.</summary>
        private void ShowExportFormatSettings(ExportFormat format)
        {
            UltraTreeNode formatNode = FindExportFormatNode(format);
            if (formatNode != null) ShowExportFormatSettings(formatNode);
        }

        /// <summary>Opens the export settings form of a format node's setting, with the configuration, the document's
        /// functions, the date format and the invalid characters' replacement as the form takes them.</summary>
        private void ShowExportFormatSettings(UltraTreeNode formatNode)
        {
            Guid id = (Guid)formatNode.Tag;
            string dateFormat = cboDateFormat.Text, replacement = tbxReplaceInvalidFileCharsWith.Text;
            Form form;
            switch (ExportFormatFromNodeText(formatNode.Text))
            {
                case ExportFormat.Printer: form = new frmExportSettingsPrinter(plotAndExportConfigRow, revitFunctions, dateFormat, replacement, id); break;
                case ExportFormat.PDF: form = new frmExportSettingsPDF(plotAndExportConfigRow, revitFunctions, dateFormat, replacement, id); break;
                case ExportFormat.DWG: form = new frmExportSettingsDWG(plotAndExportConfigRow, revitFunctions, dateFormat, replacement, id); break;
                case ExportFormat.DXF: form = new frmExportSettingsDXF(plotAndExportConfigRow, revitFunctions, dateFormat, replacement, id); break;
                case ExportFormat.DGN: form = new frmExportSettingsDGN(plotAndExportConfigRow, revitFunctions, dateFormat, replacement, id); break;
                case ExportFormat.DWF_DWFx: form = new frmExportSettingsDWFDWFx(plotAndExportConfigRow, revitFunctions, dateFormat, replacement, id); break;
                case ExportFormat.IFC: form = new frmExportSettingsIFC(plotAndExportConfigRow, revitFunctions, dateFormat, replacement, id); break;
                case ExportFormat.FBX: form = new frmExportSettingsFBX(plotAndExportConfigRow, revitFunctions, dateFormat, replacement, id); break;
                case ExportFormat.Navisworks: form = new frmExportSettingsNavisworks(plotAndExportConfigRow, revitFunctions, dateFormat, replacement, id); break;
                default: form = new frmExportSettingsModelCompare(plotAndExportConfigRow, revitFunctions, dateFormat, replacement, id); break;
            }
            using (form) form.ShowDialog(this);
        }

        /// <summary>A format's node into its setting: whether it is exported (checked or partly checked) and which of its
        /// entries are.</summary>
        private void SaveExportFormatSettings(ExportFormat format, UltraTreeNode node)
        {
            Guid id = (Guid)node.Tag;
            bool included = node.CheckedState != CheckState.Unchecked;
            switch (format)
            {
                case ExportFormat.Printer: plotAndExportConfigRow.GetSingleExportPrinterSettingRowWithID(id).IncludeInExport = included; break;
                case ExportFormat.PDF: plotAndExportConfigRow.GetSingleExportPDFSettingRowWithID(id).IncludeInExport = included; break;
                case ExportFormat.DWG: plotAndExportConfigRow.GetSingleExportDWGSettingRowWithID(id).IncludeInExport = included; break;
                case ExportFormat.DXF: plotAndExportConfigRow.GetSingleExportDXFSettingRowWithID(id).IncludeInExport = included; break;
                case ExportFormat.DGN: plotAndExportConfigRow.GetSingleExportDGNSettingRowWithID(id).IncludeInExport = included; break;
                case ExportFormat.DWF_DWFx: plotAndExportConfigRow.GetSingleExportDWFDWFxSettingRowWithID(id).IncludeInExport = included; break;
                case ExportFormat.IFC: plotAndExportConfigRow.GetSingleExportIFCSettingRowWithID(id).IncludeInExport = included; break;
                case ExportFormat.FBX: plotAndExportConfigRow.GetSingleExportFBXSettingRowWithID(id).IncludeInExport = included; break;
                case ExportFormat.Navisworks: plotAndExportConfigRow.GetSingleExportNavisworksSettingRowWithID(id).IncludeInExport = included; break;
                default: plotAndExportConfigRow.GetSingleExportModelCompareSettingRowWithID(id).IncludeInExport = included; break;
            }
            foreach (UltraTreeNode entry in node.Nodes)
            {
                if (entry.Tag is DataRow row) row["IncludeInExport"] = entry.CheckedState == CheckState.Checked;
            }
        }

        private bool IsDesignOptionSelectionValid(bool showMessages) { return ValidateSettings(showMessages); }

        private void SetSaveAsDialogState(out bool userCanceled) { SaveConfigurationAs(out userCanceled); }

        #endregion

        #region The window's settings

        /// <summary>The window's settings (its size and place) as the user left them.</summary>
        private void LoadSettingsFromFiles() { RestoreWindowPosition(); }

        /// <summary>The window's settings kept for the next time, with the configuration file last read or saved.</summary>
        private void SaveSettingsToFiles()
        {
            if (!string.IsNullOrWhiteSpace(configFileName)) UserSettings.Default.LastConfigurationFile = configFileName;
            SaveWindowPosition();
        }

        private void revitApplication_DialogBoxShowing(object sender, Autodesk.Revit.UI.Events.DialogBoxShowingEventArgs e) { DialogBoxShowing(sender, e); }

        #endregion
    }
}
