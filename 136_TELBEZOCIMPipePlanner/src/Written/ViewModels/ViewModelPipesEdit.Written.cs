using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Handles;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    /// <summary>
    /// The edit window's view model: its start, and the names under which the pieces reach the window's workbook view,
    /// the parts and the properties (written: no piece holds them). The window shows one workbook view (wbAllMiddle),
    /// so every view and sheet name below leads to it and to its active sheet.
    /// </summary>
    internal partial class ViewModelPipesEdit
    {
        private readonly List<PipeNetworkPart> _sheetParts = new List<PipeNetworkPart>();
        private readonly List<PipeNetworkPart> _networkParts = new List<PipeNetworkPart>();
        private readonly List<PipeNetworkPart> _partsForExport = new List<PipeNetworkPart>();
        private readonly List<PipeNetwork> _loadedNetworks = new List<PipeNetwork>();
        private readonly List<PropertyItem> _sheetProperties = new List<PropertyItem>();
        private readonly List<PartAttribute> _pipeAttributes = new List<PartAttribute>();
        private readonly List<PartAttribute> _structureAttributes = new List<PartAttribute>();
        private bool _hasRunOnce;

        /// <summary>
        /// Reads the drawing's networks and the attributes their parts can show, offers them as properties, and builds
        /// the commands. The licence is checked when the window asks (CanReady).
        /// </summary>
        public ViewModelPipesEdit(Document document, CivilDocument civilDocument, Window window)
            : base(Commands.CivilAddIn, new Win32WinFormWrapper(window))
        {
            _window = window;
            _dataTable = _partsTable;
            SetDocument(document);
            SetCivilDocument(civilDocument);
            _pipeNetworks = new ObservableCollection<PipeNetwork>(PipeNetworkUtility.GetNetworks(civilDocument, document) ?? new List<PipeNetwork>());
            _allParts = new List<PipeNetworkPart>();
            _pipeNetworkElements = new ObservableCollection<PipeNetworkPart>();
            _sheetNames = new ObservableCollection<string>();
            _groupNames = new List<ExpandableGroupName>();
            _selectedGroupNames = new ObservableCollection<ExpandableGroupName>();
            _propertyItemList = new ObservableCollection<PropertyItem>();
            _sortablePropertyItems = new List<PropertyItem>();
            _filteredParts = new List<PipeNetworkPart>();
            _sheetColumns = new Dictionary<WorkbookSheet, List<string>>();
            _changedParts = new List<PipeNetworkPart>();
            ColumnHeaders = new Dictionary<int, string>();
            Templatefiles = new ObservableCollection<string>();
            _partAttributes = AttributeUtility.GetPartAttributes(civilDocument, document);
            Common.allPipePlannerAttributes = _partAttributes;
            _propertyItems = _partAttributes.Select(a => { var p = a.ToPropertyItem(); p.IsReadOnly = a.IsReadOnly; return p; }).ToList();

            if (window is PipePlannerEditWindow editWindow)
            {
                SetWorkbookView(editWindow.wbAllMiddle);
                SetDataGrid(editWindow.dgAllTogether);
                _detailsDataGrid = editWindow.dgAllRight;
            }

            CheckBoxCheckedPipeNetWorkCommand = new AddInRelayCommand(PipeNetworkSelectionChangedAction, null, this, "showing the selected networks");
            OpenFileSelectionDialogCommand = new AddInRelayCommand(BrowseExportFileButtonAction, null, this, "choosing the export file");
            ExportToExcelCommand = new LicensedAddInRelayCommand(ExportExcelButtonAction, this, CanExecuteWorkbookCommand, this, "exporting the sheet");
            UpdateC3DCommand = new LicensedAddInRelayCommand(ExecuteApplyCommand, this, CanExecuteWorkbookCommand, this, "writing the sheet to the drawing");
            SaveTemplateCommand = new AddInRelayCommand(openTemplate, null, this, "saving the template");
            TemplateChangedCommand = new AddInRelayCommand(o => LoadSavedSettingsTemplate(SelectedTemplate), null, this, "loading the template");
            SelectAllCommand = new AddInRelayCommand(o => SelectUnSelectPipe(true), null, this, "selecting all parts");
            ClearSelectionCommand = new AddInRelayCommand(o => SelectUnSelectPipe(false), null, this, "clearing the selection");
            CloseWindowCommand = new AddInRelayCommand(o => CloseWindow(o, null), null, this, "closing the window");
            MoveRowsUpCommand = new AddInRelayCommand(MaveRowUp, null, this, "moving rows up");
            MoveRowsDownCommand = new AddInRelayCommand(MoveRowDown, null, this, "moving rows down");
            MoveColumnsLeftCommand = new AddInRelayCommand(o => MoveColumLeftRight(true), null, this, "moving columns left");
            MoveColumnsRightCommand = new AddInRelayCommand(o => MoveColumLeftRight(false), null, this, "moving columns right");
            ExpandAllCategoriesCommand = new AddInRelayCommand(ExecuteExpandAll, null, this, "expanding the groups");
            CollapseAllCategoriesCommand = new AddInRelayCommand(ExecuteExpand, null, this, "collapsing the groups");
        }

        /// <summary>Checks the licence and starts the session; the window calls it right after building the view model.</summary>
        public void CanReady()
        {
            InitializeSession();
            Ready = true;
        }

        /// <summary>The progress state, for callers that give no percentage (indeterminate) or no detail.</summary>
        public void UpdateProgressState(int? progressPercent, string progressMessage, string progressDetail = null, bool forceUiUpdate = false, bool cancellable = false) =>
            UpdateProgressState(progressPercent ?? -1, progressMessage, progressDetail, forceUiUpdate, cancellable);

        #region The workbook view and its sheet

        /// <summary>A holder for the workbook view the sheet commands work on.</summary>
        internal sealed class SheetRibbon
        {
            internal SheetRibbon(WorkbookView excel) => Excel = excel;

            internal WorkbookView Excel { get; }
        }

        private SheetRibbon RibbonBar => new SheetRibbon(GetWorkbookView());
        private WorkbookView WorkbookView => GetWorkbookView();
        private WorkbookView WorkSheet => GetWorkbookView();
        private WorkbookView Workbook => GetWorkbookView();
        private WorkbookView GetNetworkViewer() => GetWorkbookView();
        private WorkbookView GetWorkbookSet() => GetWorkbookView();
        private WorkbookView SpreadsheetControl() => GetWorkbookView();
        private WorkbookView GetStructuredSheetGear() => GetWorkbookView();
        private WorkbookView GetWorkbook() => GetWorkbookView();
        private IWorksheet ActiveWorksheet => GetWorkbookView()?.ActiveWorksheet;
        private IWorksheet SortedSheet => ActiveWorksheet;
        private IWorksheet GetActiveWorksheet() => ActiveWorksheet;
        private IWorksheet GetActiveSpreadSheet() => ActiveWorksheet;

        /// <summary>The active sheet while several of its rows are selected, else null.</summary>
        private IWorksheet GetMultiSelectWorksheet() => GetWorkbookView()?.RangeSelection?.RowCount > 1 ? ActiveWorksheet : null;

        private System.Windows.Controls.DataGrid GetPartsDataGrid() => GetDataGrid();

        /// <summary>The parts table (a row per part, keyed by the part id in its "Id" column).</summary>
        private DataTable dataTable => _partsTable;

        /// <summary>The column order of each sheet, the same map as the sheet columns.</summary>
        private Dictionary<WorkbookSheet, List<string>> _ColumnsOrders => GetSheetColumns();

        private Dictionary<WorkbookSheet, List<string>> GetWorkbookSheetHierarchyProperties() => GetSheetColumns();

        #endregion

        #region Parts

        /// <summary>Every part of the drawing's networks.</summary>
        private List<PipeNetworkPart> AllParts => GetAllParts();
        private List<PipeNetworkPart> AllPipeNetworkParts() => GetAllParts();

        /// <summary>The parts of the networks ticked in the window (the parts grid's source).</summary>
        private List<PipeNetworkPart> WorkSheetData() => _networkParts;

        /// <summary>The parts in the sheet, the custom rows included.</summary>
        private List<PipeNetworkPart> GetSelectedParts() => _sheetParts;
        private List<PipeNetworkPart> GetSelectedPipeNetworkParts() => _sheetParts;
        private List<PipeNetworkPart> GetSelectedOrAssociatedPipeNetworkParts() => _sheetParts;
        private List<PipeNetworkPart> GetStructureParts() => _sheetParts;
        private List<PipeNetworkPart> GetActiveProjectParts() => _sheetParts;
        private List<PipeNetworkPart> GetAllValidPipeNetworkParts() => _sheetParts;
        private List<PipeNetworkPart> GetPipeNetworkParts() => _sheetParts;
        private List<PipeNetworkPart> WorkSheetGrid() => _sheetParts;
        private List<PipeNetworkPart> NetworkParts => _sheetParts;
        private List<PipeNetworkPart> SelectedNetworkParts => _sheetParts;
        private List<PipeNetworkPart> PipeNetworkElementsList => _sheetParts;

        /// <summary>The parts whose edits wait to be exported.</summary>
        private List<PipeNetworkPart> GetSelectedPipeNetworkPartsForExport() => _partsForExport;

        /// <summary>The networks whose parts were read.</summary>
        private List<PipeNetwork> GetLoadedNetworks() => _loadedNetworks;

        /// <summary>The networks ticked in the window.</summary>
        private List<PipeNetwork> GetProductNetworks() => PipeNetworks.Where(n => n.IsSelected).ToList();

        /// <summary>The points picked for moving parts.</summary>
        private List<Point3d> PickPoints { get; } = new List<Point3d>();

        private bool HasSelectedParts() => _sheetParts.Count > 0;

        public bool CanRemoveAllParts() => _sheetParts.Count > 0;

        /// <summary>A part still in the drawing (custom rows are not).</summary>
        private bool IsPartIn3DModel(PipeNetworkPart part) => !part.IsCustomPart && part.dBObject != null && !part.dBObject.IsErased;

        private bool IsMissingStructure(PipeNetworkPart part) => part.IsStructure && !_sheetParts.Any(p => p.PipeNetworkPartId == part.PipeNetworkPartId);

        private bool IsMissingPipe(PipeNetworkPart part) => part.IsPipe && !_sheetParts.Any(p => p.PipeNetworkPartId == part.PipeNetworkPartId);

        private bool IsTemplateRowApplicable(PipeNetworkRow row) => IsKnownNetworkRow(row);

        private long NewPipeObjectId() => GetNewPartId();

        #endregion

        #region Properties and attributes

        /// <summary>The properties shown as the sheet's columns.</summary>
        private List<PropertyItem> Properties => _sheetProperties;
        private List<PropertyItem> GetSelectedPropertyItems() => _sheetProperties;
        private List<PropertyItem> GetPipeNetworkProperties() => _sheetProperties;
        private List<PropertyItem> GetEditablePropertyItems() => _sheetProperties;
        private List<PropertyItem> GetCustomProperties() => _sheetProperties;

        /// <summary>The sheet's properties that the current tab shows.</summary>
        private List<PropertyItem> GetExportAttributes() => _sheetProperties.Where(IsOnSelectedTab).ToList();

        private List<string> GetPipeColumns() => _sheetProperties.Where(p => p.Type != NetworkType.Structure).Select(p => p.DisplayName).ToList();

        private List<string> GetStructureColumns() => _sheetProperties.Where(p => p.Type != NetworkType.Pipe).Select(p => p.DisplayName).ToList();

        /// <summary>Every property the parts can show.</summary>
        private List<PropertyItem> PropertyItems() => GetPropertyItems();
        private List<PropertyItem> PropertyDataSource => GetPropertyItems();

        /// <summary>The properties that are not added at run time.</summary>
        private List<PropertyItem> ConstantPropertyDataSource => GetPropertyItems().Where(p => !p.IsDynamicAttribute).ToList();

        private List<PropertyItem> GetCustomPropertyItems() => GetPropertyItems().Where(p => p.IsCustomProperty).ToList();

        /// <summary>The properties offered in the properties grid.</summary>
        private ObservableCollection<PropertyItem> AvailableProperties => PropertyItemList;

        public IEnumerable<PropertyItem> PropertyGridListItemSource => PropertyItemList?.Where(p => p.ShowInPropertyGrid && IsOnSelectedTab(p));

        private List<PartAttribute> PartAttributes => GetPartAttributes();
        private List<PartAttribute> GetAllPartAttributes() => GetPartAttributes();
        private List<PartAttribute> DynmcPropaData => GetPartAttributes();
        private List<PartAttribute> PipeAttributes() => _pipeAttributes;
        private List<PartAttribute> StructureAttributes() => _structureAttributes;

        /// <summary>The code of the attribute that stands for all calculated fields in a template.</summary>
        private static string MORE_INFO => Common.ProfileName;

        /// <summary>The document the attribute values are read from.</summary>
        private Document GetAttributeContext() => GetDocument();

        private Document GetActiveDocument() => GetDocument() ?? Common.ActiveDocument;

        private AttributeStore GetAttributeStore() => new AttributeStore(GetActiveDocument(), GetPartAttributes());

        private bool IsOnSelectedTab(PropertyItem p) =>
            SelectedTabIndex == WorkbookSheet.Pipe ? p.Type != NetworkType.Structure :
            SelectedTabIndex == WorkbookSheet.Structure ? p.Type != NetworkType.Pipe : true;

        private int NextUniqueId() => GetNewAttributeId();
        private int GetNextCounter() => GetNewAttributeId();
        private string NameOfUniqeCorCustomPropertyColumnNumber() => GetNewAttributeName();

        #endregion

        #region Texts

        private const string ADD_COLUMN_PROGRESS_TITLE = "Adding columns";
        private const string ADD_COLUMN_PROGRESS_MESSAGE = "Checking the values of the new columns...";
        private const string EDIT_PART_ERROR_LOG = "Error while editing the parts - {0}";
        private const string g_lblStatusPartSelected = "Refreshing the selected parts";
        private const string var_StatusPipesEditCheckingSelected = "Checking the selected parts...";
        private const string var_StructuresColumnPartId = Constants.PartIdText;
        private const string var_FilterPartIdIn = Constants.PartIdText + " IN (";
        private const string var_FilterSeparator = ", ";
        private const string var_FilterClose = ")";

        /// <summary>The column of an imported sheet that holds the part's name.</summary>
        private const string HeaderNumber = "Name";

        /// <summary>The group whose values the parts decide to be read-only (rule parameters), and the title of errors while refreshing.</summary>
        private static readonly string g_label = AttributeGroup.Rules.ToString();

        private static readonly Dictionary<string, string> StandardStrings = new Dictionary<string, string>
        {
            ["Loading"] = "Loading",
            ["worksheets"] = "worksheets",
            ["ApplyingAttributes"] = "Applying the attributes",
            ["ExceptionSetWorkbook"] = "Error while filling the workbook",
            ["UpdatingworksheetscompletedsucessfullyInlowerformat"] = "updating the worksheets completed successfully",
            ["ExportedSuccessfully"] = "Exported successfully."
        };

        private static string GetStandardString(string key) => StandardStrings.TryGetValue(key, out var text) ? text : key;

        private static string GetJsonExtension() => ".json";
        private string GetTemplateFileExtension() => GetJsonExtension();
        private string GetTemplateDialogOptions() => GetJsonExtension();

        #endregion

        #region State

        /// <summary>True while the window re-attaches its expander handlers.</summary>
        public bool AttachingEvents { get; set; }

        /// <summary>True while a cell of the sheet is being edited.</summary>
        public bool IsGridFunctionsEditing => _isGridFunctionsEditing;

        public bool CanCompareMapping => HasData();

        public bool CanRunValidation => HasData();

        private bool IsWorkbookOpened() => HasData();

        private bool HasEditableData() => HasData() && _sheetProperties.Any(p => !p.IsReadOnly);

        private bool HasPipesEditChanges() => HasData();

        #endregion
    }

    /// <summary>The sheet writing options of the export: all parts on one sheet, or pipes and structures apart.</summary>
    internal static class SplitSheetWritingOption
    {
        internal const int Combined = 0;
        internal const int Split = 1;
    }

    /// <summary>The tab whose load reads the export workbook's sheets.</summary>
    internal static class TabIndex
    {
        internal const WorkbookSheet ExcelView = WorkbookSheet.ExcelView;
    }
}
