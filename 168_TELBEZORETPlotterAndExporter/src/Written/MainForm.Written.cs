using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Infragistics.Win.UltraWinTree;
using TELBEZO.Licensing.Client;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.UserControls;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.ScheduledTaskTools;
using TELBEZO.Revit.PrintingTools;
using TELBEZO.Products.Data;
using View = Autodesk.Revit.DB.View;
using Application = Autodesk.Revit.ApplicationServices.Application;

using TELBEZO.RET.PlotterAndExporterDataDALFile;
using TELBEZO.RET.PlotterAndExporterDataFactory;
using TELBEZO.Revit.TaskDialogTools;
using TELBEZO.Analytics.Client;

namespace TELBEZO.RET.PlotterAndExporter
{
    // Fields and members MainForm's pieces use that no piece declares, written from those uses.
    partial class MainForm
    {
        private Label AANIMJHLJABGEMJAEODLCNOBGBELBDMCPDNO;
        private void ACMEICIHKDHFFJGFCNNDMLGCCNNHLJOMIGOG(WildcardSearch wcard, bool value1) { }
        private string AHLJLFDMHNOOJLOKFFNLDHHHINLAJAOJMBAH;
        private Label AIPGBJNEILGAEIOBIOJKBHLEDCAEMMNMJJND;
        private UltraTreeNode AJHLEGJIIJOCLNHEACCLEIAKCIHIDDALAEOJ;
        private void AM_02_09(List<UltraTreeNode> lstSelectedNodeToBeRemoved, List<UltraTreeNode> selectedNodes, bool value2) { }
        private void ANLDLMJAHAJGEOBABPPFKOMAFIGNCDFAJFJL(List<UltraTreeNode> chosenNodes, List<UltraTreeNode> chosenFormats, bool value2) { }
        private void AddChildNodes(List<UltraTreeNode> lstToAdd, UltraTreeNode treeNode, bool value2) { }
        private void AddFilterNode(WildcardSearch wildcardSeriesFilter, bool value1) { }
        private ExportFormat AddOrEditDialogTypeFromNodeText(string text) { return default; }
        private void AddViewNodes(List<UltraTreeNode> regularNodes, UltraTreeNode targetNode, bool value2, ExportFormat exportFormat) { }
        private void AddWildcardSearch(WildcardSearch copy) { }
        private void AddWildcardSearchNodes(List<UltraTreeNode> wildcardNodes, UltraTreeNode targetNode, bool value2) { }
        private void AddWildcardSearchToMyViews(WildcardSearch newWildcardSearch, bool value1) { }
        private Label BBLGLAEHEFHIGFDEKHEEKFJOFKHKACLPDMFK;
        private Label BDNJKJDEMLEHPNEBFIEFCFEGJNGDAFNFLOMM;
        private CheckBox BGJMMIIGOHJDIMAEMNMEBCKGODJONJKNANEB;
        private void BHFNCMABJPNIHFHKFIGLMBFPNBIHEBGGNFHA(object sender, EventArgs e) { }
        // The scheduled-task list's edit and delete handlers: MainForm holds no task editing, so none is set.
        private EventHandler BHMCPPOAHMGBPHAHNPGCAEGJOLNFDLIKONPL;
        private UltraTreeNode BIDKBGKDHGAKBPJGKLHOEEMCOGNLCIJMBIFL;
        private Label BLBGFMOPAGJAMABPKHCGOKCKFDFNNKPIAPEF;
        private UltraTreeNode BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC;
        private Label CKBLALJBGCJMFAIIEAJMNPPAFOLIGBFKBNML;
        private Label CKLALDMJOFGILKJEACBDDAPLKLCPAMEEPNBL;
        private void CLFLHLJAEOHANKBBAGOLOCOFHLNCBLJPBKIH(IWin32Window value0, object value1) { }
        private ContextMenuStrip CNNIOPMPDGPKOPJKBMEGAAGJIKAJADJPIDEE;
        private void Cleanup() { }
        private ExportFormat ConvertToExportFormat(string nodeText) { return default; }
        private void CopyCheckedNodes(List<UltraTreeNode> exportNodesToCopy, List<UltraTreeNode> formatNodesToUpdate, bool value2) { }
        private void CopyPlotMenuSettings(object currentPlotAndExportConfigRow, UltraTreeNode originalNode, UltraTreeNode node, ExportFormat format) { }
        private void CreatePrintSetsForPDFFormat(List<UltraTreeNode> checkedFiles) { }
        private PlotterAndExporterDS.PlotAndExportConfigRow CurrentPlotAndExportConfigRow;
        private void DANBJIKGDAIBOMFBFBGOGBIBMADKOPMFLEGC(IWin32Window value0, object value1) { }
        private Label DDNHLHLFAAJDLMCNDJLJEEJEAKGENAJDBEOC;
        private Label DFLNEEGGJKJMAHHDNHOBCEKJGIBHCEHIBOME;
        private Label DMDLDOGOAELGCKCPIGFPDKIMEIBEAEEIPCAI;
        private UltraTreeNode DOAEOKCPMNAIPBNHINFPBEJEIDIEMEHBOEIN;
        private Label DPMALMCIPPJPLNNJIBNJIMHBJCNMBBDJPHPB;
        private TELBEZO.Licensing.Client.LicenseManager EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI;
        private Label EGABJNJFCEMIKLNPKKCHGGAKHHMBHIJAFGJJ;
        private void EGDJCONLBEMDGMKJDCJIEIFGOBIMMCDFFEGB(IWin32Window value0, object value1) { }
        private Label EHMDKMCODJHCNGDKEILLJKLDBBBGBAIHHPKL;
        private void EditSelectedFilter() { }
        private void EnableOrDisableMainForm() { }
        private ExportFormat ExportFormatFromString(string text) { return default; }
        private bool ExportSelectedViewsOnly;
        private void ExtractIncludedFormatSettings(IEnumerable<UltraTreeNode> sourcenodecollection, UltraTreeNode tn, bool value2) { }
        private void ExtractWildcardSearch(IEnumerable<UltraTreeNode> sourcenodecollection, UltraTreeNode tn, bool value2) { }
        private Label FAOABDNNEKADPDADJNMLBAIFANFEFKDHGECM;
        private Label FDMNDIKDLMELBCOIBMEEDCGIHBCFJAAEMDMC;
        private Label FFMONOFIKMCBBAILGHPKIDPCIGKHPOMPCNEG;
        private ExportFormat FMJGOICCGCDFOFAPNIEIALMODNFFAAKIAEDJ(string text) { return default; }
        private bool FMLPNBLPMPLLIOEMHOKEOMBHFJCEHOBCDJIJ;
        private void FNEGGKEIDFCFDLNGHDJHNMGBCFJOHEFDGDFK(out bool success) { success = default; }
        private int FindNodeByKey(object resetSettings) { return default; }
        private object FirmLocation;
        private void GAIAHGIJMFDNBEDBMDIPDCBMPNCKCDNOMAJP(IWin32Window value0, object value1) { }
        private List<UltraTreeNode> GBIMGGBLOFAHKKPNBELMABGEFABFLJCNDBNB;
        private bool GCDDDKGIDDHFIOJMNOOHMNOHJIDMHBLLDGKN;
        private Label GFGBHKMGLABHNFNAIKMIMGPLPOLAMIOCOEGA;
        private void GGCGCEEPMFGLBMCNLNMEKFGOBHAINJNDEPKI(IWin32Window value0, object value1) { }
        private void GIBAKDOKLCDADGFADEIDCEJLNPMDDKILNCIF(object value0, object value1) { }
        private Label GJBHNNLKHFKOLHDLDOGMKBIDNPDHOBBDNDFK;
        private Label GJCKDLGAHANFPLOIEKIPANFPLHKCNEOMJFJO;
        private void GPCHGCNCEMPACHDOOBDGECNCMHCBGMKIBKDE(IWin32Window value0, object value1) { }
        private ExportFormat GetExportFormat(string text) { return default; }
        private object GetExportFormatFromText(string text) { return default; }
        private ExportFormat GetFormatFromFormatNodeName(string text) { return default; }
        private int GetPlotAndExportConfigRowCountFor(object auOldServerLastSelectedNodeIndex) { return default; }
        private ExportFormat GetPrintSetupNameForTreeNode(string text) { return default; }
        private UltraTreeNode GetViewTypeNode(ViewType viewType) { return default; }
        private void HBLDLBFCBMEKJMEKNGOHGEJEFEOKPDMFHIDA(List<UltraTreeNode> treeNodes) { }
        private UltraTreeNode HDHLHOBBIJGFMLPIAELJPMHBKJLBKBLIJJGG;
        private void HFHDBMIGJJMPCPKPNLGHCIHOMFHIOPKAIJPD(object sender, EventArgs e) { }
        private void HJGJAFKHPEBDNFFDNAFHGKPAMLBHAAMDGILD(IWin32Window value0, object value1) { }
        private EventHandler HNKBEFCKLCAONLBNJNKDKLCLDPJMNPCANLMJ;
        private bool HNKMIMHOFLFGIAPFMNACJMHKKBOEIEDIDAIH;
        private WildcardSearchLibrary IBMCOAPLPLFEBIIGIIIEKAJBMNJLBABAGPOG;
        private void ICAHMKCEMNPDIBMDJMOIJDNLJGAJLHGEGEIG(IWin32Window value0, object value1) { }
        private UltraTreeNode IDHAINMOENAGCJIHGHOENNOBAENLPCHBIBIJ;
        private void IDPLIMANAOMBOEECOCIEBBIMKMDEOGLLICJM(IWin32Window value0, object value1) { }
        private Label IKOEFAKDHPBDEENGOPDCPPEHJEAHNIAKOPAL;
        private Label IMFMHNOAPJLCDCIBAMIHODBCBCGONJMKLFKP;
        private ToolStripMenuItem IOBBPJJOLPAIOEFDICCHMGNBCKLBCBIKEMGN;
        private bool IsDesignOptionSelectionValid(bool value0) { return default; }
        private bool IsFormatNode(UltraTreeNode treeNode) { return default; }
        private bool IsValidNode(UltraTreeNode node, bool value1) { return default; }
        private void JAAKNECGJAAKMGMKJIAMNFAHDFNAKCEJGIDG() { }
        private ContextMenuStrip JHFLIHHHGJJBICEJPPCGFJDOAHMEGFAAMNNL;
        private PlotterAndExporterDS.PlotAndExportConfigRow JMSSuite;
        private Label JOCHNGJHOKPHLDMBKHAKBJLGIJICJJHALAOM;
        private void JOFOPPDGGKGDDENIPNDLICMPELCIPIHCPDAO(IWin32Window value0, object value1) { }
        private void KAHLDJDDMJAHAAEMIMDJPJGCOAKDGACGDPJC(IWin32Window value0, object value1) { }
        private OpenFileDialog KDEEJGFDGIOBLPLGOGJNFADLBDEGEKJJDMDF;
        private RevitDocumentFunctions KFLKKMNHGFLIPIMNPHOKMPOLBABADHEOFCDK;
        private UltraTreeNode KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD;
        private void KHHKCAAAAMPMMHNGCHKDBAEJLOGMGBBJBGPD() { }
        private void KHIMIEPFEKPJCJGEGKAEKGECFBCMBIHCLCBO(bool value0, object value1, bool value2, out bool success) { success = default; }
        private Label KLKKICHAGAOODOJKKOGJCOHJPPBHFDBKLLDO;
        private PlotterAndExporterDS.PlotAndExportConfigRow KOMJKBHNEJLHGFLENJBNNDFLEBNODBKLPPFI;
        private UltraTreeNode LCPNGDMKLLIHHCABJBGKHBIIBBLLCDGBNCCK;
        private PlotterAndExporterDSFactory LLCKGAHPOJKGLLLEIFFOIOPBEENDDAHHBJDO;
        private void LoadScheduleSelection(out bool loaded) { loaded = default; }
        private void LoadSettingsFromFiles() { }
        private EventLoggingDS MAGIFMMDAFEAJOAKDFMOGOFLHJAFNCILDLFM(List<UltraTreeNode> nodes, UltraTreeNode formatNode, bool value2) { return default; }
        private Label MAKFFENIKONGELAHCMBKMLCIHIDJDMPDLMEC;
        private EventLoggingDS MCCCFJHFJEPPMEFNMAPMALKLOLHGBBJKCLEP(List<UltraTreeNode> draggedNodes, UltraTreeNode targetNode, bool showErrors) { return default; }
        private void MDPPDNBHOMFBKDAEENACCPPFFMKBFPLOODPJ(bool value0) { }
        private Label MEDNAHPGHGGCBENDDHBFOFPIBINGMHOKMAMA;
        private Button MIFCNBIFCMGGDCLDNJFDLCGEOJDICGECNENJ;
        private Label MMKOJBBBIKMIDBMAMDHFPLKKHEMKKGNPDFEP;
        private Label MNAABJALPACBMAEDBGPEMLCJGLGKGHJEGBLC;
        private Label MPCCNPGPAHDMGDGPJBNBCNFNDBODBMCBAGCE;
        private void NAIAEPKANFBGILDEPPEDLNDLGPAKKBFLJENL() { }
        private UltraTree NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL;
        private Label NICLGIGHJKAMEACANBOLHNGPHGGNLLEGGHGC;
        private Label NIHJLCHPFGDKMMDDCCDOLDEKHDGEAIGGJDII;
        private UltraTreeNode NKIIHOPHACNIHIJGNDGHEELNIILPCKMMJHGK;
        private void NPFADAAPNBFOGBJGDBIEPFPIPAMIEJPEGBDG(IWin32Window value0, object value1) { }
        private void NewFilterButton(object value0) { }
        // Between a node key's prefix and its unique part, as the view rows' keys are split.
        private const char NodeKeyPrefixDelimiter = ViewRowUtils.KeySeparator;
        private ContextMenuStrip OBKFPACOAOJAIJCMBAIJFBKFOAPDONIPJCMF;
        private void OFLEIIPDHCIKAIJCAGBABLNBFONENFGBCBKK(IWin32Window value0, object value1) { }
        private Label OHOAOFAIMDBOBLNFNEAAHOPBIMMPLNKBJOND;
        private Label OJHBHCECAADAFILBDBOIBIPJFOFHANJMEOEL;
        private Infragistics.Win.UltraWinTree.UltraTree OJILPMAOIHJHJKGLNCHDKJKFPKOCMKJBMCHE;
        private UltraTreeNode OKDHADHOIOHPAKNEHGHIJOMLHJDCDPFGDFJI;
        private Label OKEHELBAEFGECDAOPEDBFIDDKPPNKLEPDHJA;
        private Label OLCACEEPFBLONEDNIEHACCJHCAPPPJPOHJFD;
        private void OLPIGFGGOBCIOKDICPHMJIAABHMDJDAPFOAJ(IWin32Window value0, object value1) { }
        private Label OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC;
        private Label PADKOHNPOKKJCGADGDFFLCNPNHOKLGJPIGME;
        private ContextMenuStrip PAFDFOLKMFJOHPGFLDAMMFEBKHGGOMDJFGMH;
        private EventLoggingDS PBMBNMDDDCFOHLHFGHAEEDPNCMBBPGNHBELJ(List<UltraTreeNode> exportableItems, UltraTreeNode exportSetNode, bool generateSnapshotExportFiles, ExportFormat exportFormat) { return default; }
        private UltraTree PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP;
        private PlotterAndExporterDataDALFileFunctions POEIEMMGOFGPPNDLLBFPDAONBLAIDDOPEBCH;
        private void PPHCOEMKPFEHBGNINIPBKBOGBLKHMBCNBPLH() { }
        private Label PPHKEFLMENNIBJJCPLLPCEHBDNJIMCHDGKFN;
        private OpenFileDialog PPNACIIELHMFLAMKLHIDHNACBKGPFLHDDKPH;
        private ExportFormat ParseExportFormat(string text) { return default; }
        private void PlotNode(UltraTreeNode selectedNode) { }
        private void Populate(UltraTreeNode value0) { }
        private void PopulateMyViewsTree() { }
        private EventLoggingDS PopulateTreeView(object value0) { return default; }
        private void PopulateWildcardSearches() { }
        // The run button's action: the export run now.
        private void Process() { RunNow(); }
        private void ProcessAllViews(List<UltraTreeNode> allViews, UltraTreeNode parentNode, bool value2, ExportFormat exportFormat) { }
        private void ProcessInvalidFilenameChars() { }
        private object ProcessRevitDialog;
        private void QuickAddSelectedNode(object sender, MouseEventArgs e) { }
        private void RefreshControls() { }
        private void RefreshFileCheckboxes() { }
        private void RefreshPlotTree() { }
        private void ReloadViewSheetTree(object value0) { }
        private ToolStripMenuItem RemoveFormatToolStrip;
        private TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.PlotAndExportConfigRow ResetCurrentPlotAndExportConfigRow(ExportFormat format, Guid tag) { return default; }
        // The Revit view types the pieces compare view rows' stored types with (Revit's own values).
        private enum RevitViewType { Undefined = ViewType.Undefined, Schedule = ViewType.Schedule }
        private UltraTreeNode RootProjectNode;
        private void RunSelectedAction() { }
        private void RunSelectedSeries() { }
        private void RunWildcardSearch(List<UltraTreeNode> wildcardList, UltraTreeNode parentNode, bool value2) { }
        private bool SaveChanges(bool value0) { return default; }
        private void SaveExportFormatSettings(ExportFormat dWG, UltraTreeNode node) { }
        private void SaveSettingsToFiles() { }
        private void SelectAllSchedules() { }
        private void SelectAllSheets() { }
        private void SelectAllViews(bool value0) { }
        private void SelectAllWorksheetOfCheckedFiles(IWin32Window value0, object value1) { }
        private void SelectCheckedWorkSheetInConnectedFile(object revitProjectSelectedNode, object value1) { }
        private void SetDataContextOfTreeView() { }
        private void SetSaveAsDialogState(out bool userCanceled) { userCanceled = default; }
        private void ShowExportFormatSettings(ExportFormat dWG) { }
        private Infragistics.Win.UltraWinTree.UltraTree SimpleTree;
        private void StartSuspendDrawUpdates(object value0) { }
        private RevitDocumentFunctions SuiteId;
        private void UnselectAllWorksheetOfCheckedFiles(IWin32Window value0, object value1) { }
        private void UpdateButtons() { }
        private void UpdateSaveButtonState() { }
        private void UpdateUIState() { }
        private bool ViewNodeHasCategoryParent(UltraTreeNode node, bool value1) { return default; }
        private Label ViewTypeCache;
        // The stored view type of a sheet (a view row of type 6 is a sheet).
        private enum ViewTypeEnum { Drafting_4 = 4, Sheet_6 = 6 }
        private object _PREFIX_WILDCARD_VIEW;
        private AppAnalyticsClient _analyticsClient;
        private string _configFileFilter;
        private object _configurationFile;
        private object _configurationFolder;
        private bool _enableApply;
        private TaskDialogProcessor _instantaneousTaskDialogProcessor;
        private bool _invalidDataValidation;
        private string _pendingName;
        private PlotterAndExporterDataDALFileFunctions _plotterAndExporterDAL;
        private PlotterAndExporterDS.PlotAndExportConfigRow _plotterAndExporterData;
        private TELBEZO.RET.PlotterAndExporter.RevitDocumentFunctions _recentViewScheduleSettings;
        private Document _revitDoc;
        private RevitDocumentFunctions _revitDocumentFunctions;
        private void addWildcardsToolStripMenuItem_Click(IWin32Window value0, object value1) { }
        private int auOldServerLastSelectedNodeIndex;
        private ToolStripSeparator bothSetsOfNodesToolStripSeparator;
        private ToolStripButton btnCopy;
        private ToolStripButton btnDelete;
        private void btnDelete_Click(IWin32Window value0, object value1) { }
        private ToolStripButton btnEditNamingOpt;
        private ToolStripButton btnEditOpt;
        private ToolStripButton btnRemoveFormat;
        private ToolStripButton btnRunNow;
        private ToolStripButton btnRunNowAllDocuments;
        private ToolStripButton btnRunNowSingleDocument;
        private ToolStripButton btnScheduler;
        private ComboBox cboDateFormat;
        private void checkUncheckAllMenuItem_Click(IWin32Window value0, object value1) { }
        private bool checkingNodes;
        private ComboBox cmbDateFormat;
        private ToolStripMenuItem cmsCheckFile;
        private ToolStripMenuItem cmsCheckUncheckAllToolStripMenuItem;
        private ContextMenuStrip cmsFileListView;
        private ToolStripMenuItem cmsFileSetCheckedToolStripMenuItem;
        private ToolStripMenuItem cmsFileSetUncheckedToolStripMenuItem;
        private ContextMenuStrip cmsFileSetView;
        private ContextMenuStrip cmsFileView;
        private ToolStripMenuItem cmsSelectAllToolStripMenuItem;
        private ToolStripMenuItem cmsUncheck;
        private ToolStripMenuItem cmsUncheckFile;
        private ToolStripMenuItem editExportOptionsToolStrip;
        private ToolStripMenuItem editNamingOptionsToolStrip;
        private void editSelectionDocumentToolstripMenuItem_Click(IWin32Window value0, object value1) { }
        private void editSelectionToolstripMenuItem_Click(IWin32Window value0, object value1) { }
        private object enableErrorLogsOnly;
        private object enableEventLogs;
        private object enableMessageLogsOnly;
        private string getLastConfigPath() { return default; }
        private void graphInit() { }
        private bool handleCheckEvents;
        private void loadConfig(bool value0, string lastConfigPath, bool value2, out bool loaded) { loaded = default; }
        private PlotterAndExporterDS.PlotAndExportConfigRow m_PlotAndExportConfigRow;
        private bool m_UpdatingExportObjectList;
        private bool m_bIsPopulating;
        private UltraTreeNode m_filterAllNode;
        private UltraTreeNode m_filterLegendsNode;
        private UltraTreeNode m_filterSheetsNode;
        private List<UltraTreeNode> m_filterViewTypeNodeList;
        private UltraTreeNode m_filterViewsRootNode;
        private UltraTreeNode m_legendsNode;
        private UltraTreeNode m_otherViewsNode;
        private UltraTreeNode m_sheetsNode;
        private Infragistics.Win.UltraWinTree.UltraTree m_uxPDF3DFormatsTree;
        private Infragistics.Win.UltraWinTree.UltraTree m_uxViewTypeFilterTree;
        private Infragistics.Win.UltraWinTree.UltraTree m_uxViewTypesTree;
        private List<UltraTreeNode> m_viewTypeNodeList;
        private UltraTreeNode m_viewsRootNode;
        private Button mnuRemoveFormat;
        private void mnuRemoveFormat_Click(IWin32Window value0, object value1) { }
        private Panel navigationHeaderPanel;
        private void newConfig(bool value0) { }
        private OpenFileDialog openConfigDialog;
        private ToolStripMenuItem plotThisFileScheduledToolStripMenuItem;
        private Infragistics.Win.UltraWinTree.UltraTree printSetTree;
        private void processingInit() { }
        private int resetSettings;
        private void revitApplication_DialogBoxShowing(object sender, Autodesk.Revit.UI.Events.DialogBoxShowingEventArgs e) { DialogBoxShowing(sender, e); }
        private object revitProjectSelectedNode;
        private UltraTreeNode revitProjectTree;
        private UltraTreeNode rightClickNode;
        private ToolStripSeparator runNowAllDocumentsSeparator;
        private ToolStripSeparator runNowSeparator;
        private SaveFileDialog saveConfigDialog;
        private ToolStripSeparator schedulerSeparator;
        private void selectAllNodesToolStrip_Click(IWin32Window value0, object value1) { }
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private Label supportButton;
        private ToolStripMenuItem supportMenuItem;
        private Label tbxReplaceInvalidFileCharsWith;
        private TextBox teShareFilePath;
        private ToolStripMenuItem toolStripMenuItemCopy;
        private void toolStripMenuItemSelectAll_Click(IWin32Window value0, object value1) { }
        private void toolStripStatusNumberChecked() { }
        private Infragistics.Win.UltraWinTree.UltraTree tvwNavigation;
        private TextBox txtBackupFilePath;
        private UltraTree ultraNavigationTabButtons;
        private UltraTree ultraTreeExport;
        private Infragistics.Win.UltraWinTree.UltraTree ultraTreeImportCategories;
        private Infragistics.Win.UltraWinTree.UltraTree ultraTreePopulatedData;
        private UltraTree ultraTreeSource;
        private ToolStripMenuItem uncheckAllToolStripMenuItem;
        private ToolStripSeparator uncheckedNodesToolStripSeparator;
        // The user's own settings (read on first use).
        private UserSettings userPreferences => UserSettings.Default;
        private object workingNodes;
    }
}
