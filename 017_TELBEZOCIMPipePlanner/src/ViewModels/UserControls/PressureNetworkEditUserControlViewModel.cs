/*
 * Holds the state behind a pressure network editing view: the parts and property lists, the widths
 * and visibility of the parts and properties panes, template selection, and the settings for
 * exporting to an Excel file. The constructor stores the owning ViewModelPipesEdit, loads the
 * drawing's pressure networks, and when there are any it loads parts, attributes and sheet names,
 * creates the commands and restores the saved settings. When there are none it only builds the
 * message view model. Most setters raise change notifications. Some setters also change other
 * state: the export path refills the sheet names, the sheet writing option resets the sheet names,
 * start cells and active flags, and the tab setter saves the old tab before loading the new one.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.ViewModels;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Dialogs;
using TELBEZO.CIM.PipePlanner.Enums;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using SpreadsheetGear;
using System.Windows.Controls;
using SpreadsheetGear.Windows.Controls;
using SpreadsheetGear.Data;
using Autodesk.Civil;
using System.Linq;
using TELBEZO.CIM.PipePlanner.ViewModels;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.IO;
using TELBEZO.CIM.PipePlanner;
using TELBEZO.CIM.PipePlanner.ViewModels.WorkSheetViewModels;
using System.Windows;
using System.ComponentModel;
using Application = System.Windows.Application;
using Visibility = System.Windows.Visibility;
using DataGrid = System.Windows.Controls.DataGrid;
using ExcelOperations = TELBEZO.CIM.PipePlanner.Classes.ExcelOperations;
using SortOrder = TELBEZO.CIM.PipePlanner.Enums.SortOrder;
using Task = System.Threading.Tasks.Task;
using TabControl = System.Windows.Controls.TabControl;
using TabItem = System.Windows.Controls.TabItem;
using AppCommands = TELBEZO.CIM.PipePlanner.Commands;
using static TELBEZO.CIM.PipePlanner.Classes.PressureNetworkUtility;
using Microsoft.Win32;
using CheckBox = System.Windows.Controls.CheckBox;
using System.Text.RegularExpressions;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
    {
        public ObservableCollection<PressureNetworkPart> PressureNetworkElements { get; set; }
        public ObservableCollection<PropertyItem> PropertyItemList { get; set; }
        private ObservableCollection<string> _templateFiles;
        internal bool isMiddleGridEdited = false;
        
        internal bool IsSpreadsheetInCellEditMode = false;
        private ViewModelPipesEdit MainViewModel { get; set; }
        /// <summary>
        /// Read through MainViewModel, so it only works once the constructor has stored that
        /// reference, which is the constructor's first step.
        /// </summary>
        public string TemplateFolderPath => MainViewModel.TemplateFolderPath;
        public ObservableCollection<string> TemplateFiles
        {
            get => _templateFiles;
            set
            {
                _templateFiles= value;
                RaisePropertyChanged(nameof(TemplateFiles));
            }
        }
        private int _selectedTemplateIndex;
        public int SelectedTemplateIndex
        {
            get => _selectedTemplateIndex;
            set
            {
                _selectedTemplateIndex = value;
                RaisePropertyChanged(nameof(SelectedTemplateIndex));
            }
        }
        
        /// <summary>
        /// Combined with TemplateFolderPath in LoadTemplateDataFromJsonFile to build the template
        /// file path.
        /// </summary>
        private string _selectedTemplate;
        public string SelectedTemplate
        {
            get => _selectedTemplate;
            set
            {
                _selectedTemplate = value;
                RaisePropertyChanged(nameof(SelectedTemplate));
            }
        }

        /// <summary>
        /// The dialog starts from the file name saved in settings. An empty result, such as a
        /// cancelled dialog, keeps the current path. Whichever path is left is then checked, and it
        /// is replaced by the default file name if it fails IsPathFullyQualified. Each assignment
        /// goes through the ExcelExportFilePath setter, so sheet names are refilled each time.
        /// </summary>
        private void OpenFileSelectionDialog(object parameter)
        {
            string selectedFile = Common.OpenFileDialogAndSelectExcelFile(UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.ExcelFileName);
            if (!string.IsNullOrEmpty(selectedFile))
                ExcelExportFilePath = selectedFile;
            if (!ExcelExportFilePath.IsPathFullyQualified())
            {
                ExcelExportFilePath = Common.GetDefaultExcelFileName();
            }
        }
        /// <summary>
        /// Template saving is owned by the main view model; this only forwards the command.
        /// </summary>
        private void SaveTemplateFileDialog(object parameter)
        {
            MainViewModel.SaveTemplateFile();
        }
        /// <summary>
        /// Passes the workbook view's current range selection with true for up. WbViewParts must be
        /// assigned before the command runs, or reading RangeSelection throws.
        /// </summary>
        private void MoveRowsUp(object parameter)
        {
            MoveRows(WbViewParts.RangeSelection, true);
        }
        /// <summary>
        /// Same as MoveRowsUp, but passes false to move down.
        /// </summary>
        private void MoveRowsDown(object parameter)
        {
            MoveRows(WbViewParts.RangeSelection, false);
        }
        /// <summary>
        /// Sets IsExpanded on the group of every property item. Items that share a group set it
        /// more than once, which gives the same result. It then calls AssignPropertyExpanderState
        /// with the current tab, the same call the tab setter makes for the outgoing tab.
        /// </summary>
        private void ExpandAllCategoriesExecute(object obj)
        {
            foreach (PropertyItem item in PropertyItemList)
            {
                item.Group.IsExpanded = true;
            }
            AssignPropertyExpanderState(SelectedTabIndex);
        }
        /// <summary>
        /// Mirror of ExpandAllCategoriesExecute, with IsExpanded set to false.
        /// </summary>
        private void CollapseAllCategoriesExecute(object obj)
        {
            foreach (PropertyItem item in PropertyItemList)
            {
                item.Group.IsExpanded = false;
            }
            AssignPropertyExpanderState(SelectedTabIndex);
        }
        private bool _anyPressureNetworkAvailable;
        public bool AnyPressureNetworkAvailable
        {
            get => _anyPressureNetworkAvailable;
            set
            {
                _anyPressureNetworkAvailable = value;
                RaisePropertyChanged(nameof(AnyPressureNetworkAvailable));
            }
        }
        private bool _isPressureNetworkSelected;
        public bool IsPressureNetworkSelected
        {
            get => _isPressureNetworkSelected;
            set
            {
                _isPressureNetworkSelected = value;
                RaisePropertyChanged(nameof(IsPressureNetworkSelected));
            }
        }
        /// <summary>
        /// Typed as a PressureNetworkWorkSheet value, not an int, despite the name.
        /// </summary>
        private PressureNetworkWorkSheet _selectedTabIndex;
        public PressureNetworkWorkSheet SelectedTabIndex
        {
            get => _selectedTabIndex;
            // Order matters. The first four calls run while _selectedTabIndex still holds the
            // outgoing tab, so AssignPropertyExpanderState gets the old sheet. Everything after
            // the assignment works on the new tab. There is no equality check, so setting the same
            // tab runs the whole sequence again.
            set
            {
                GetPropertiesAddedToCurrentTab();
                ReorderPartsListAddedToWorkbook();
                ReorderPropertiesAddedToWorkbook();
                AssignPropertyExpanderState(_selectedTabIndex);
                _selectedTabIndex = value;
                RefreshWorkBook();
                UpdatePressureNetworkElementsGridData();
                // The expander state is read for the new tab and handed to UpdatePropertyGridData,
                // so the property grid is rebuilt with that tab's groups open or closed.
                var propertyGroupListState = GetCurrentTabPropertyGroupExpanderState();
                UpdatePropertyGridData(propertyGroupListState);
                RaisePropertyChanged(nameof(SelectedTabIndex));
                RaisePropertyChanged(nameof(PropertyItemList));
                RaisePropertyChanged(nameof(PressureNetworkElements));
                // Runs last, after the grids are refreshed, so the main view model's OK, Apply and
                // Export buttons see the new tab's data.
                MainViewModel.EnabledDisabledOKApplyExportButtons();
            }
        }
        public List<PressureNetworkPart> PressureNetworkParts { get; set; } = new List<PressureNetworkPart>();
        /// <summary>
        /// Filled in the constructor from GetAllPressureNetworkParts, only when at least one
        /// network exists; otherwise it stays an empty list.
        /// </summary>
        public List<PressureNetworkPart> PressureNetworkPartsAll { get; set; } = new List<PressureNetworkPart>();
        public List<PropertyItem> PropertiesAddedToWorkbook { get; set; } = new List<PropertyItem>();
        
        public List<PressureNetworkPart> PressureNetworkPartsAddedToWorkbook { get; set; } = new List<PressureNetworkPart>();
        private Dictionary<PressureNetworkWorkSheet, List<string>> PropertyColumnsOrderInSheets { get; set; } = new Dictionary<PressureNetworkWorkSheet, List<string>>();
        /// <summary>
        /// Default width of 240 pixels for the properties pane, kept even while the pane is hidden.
        /// </summary>
        private GridLength _propertiesGridColumnDefinition = new GridLength(240, GridUnitType.Pixel);
        public GridLength PropertiesGridColumnDefinition
        {
            // When hidden, it returns a zero Auto length so the column collapses, while the stored
            // width is kept for when the pane is shown again. Example: stored 240 and Hidden gives
            // Auto; Visible gives 240 pixels.
            get => PropertiesGridVisibility == Visibility.Visible ? _propertiesGridColumnDefinition : new GridLength(0, GridUnitType.Auto);
            set
            {
                _propertiesGridColumnDefinition = value;
                RaisePropertyChanged(nameof(PropertiesGridColumnDefinition));
            }
        }

        private GridLength _partsGridColumnDefinition = new GridLength(250, GridUnitType.Pixel);
        /// <summary>
        /// Remembers the last width in use while the pane was not expanded; the getter returns it
        /// in that state.
        /// </summary>
        private GridLength _partsGridOriginalColumnDefinition = new GridLength(250, GridUnitType.Pixel);
        public GridLength PartsGridColumnDefinition
        {
            // Three cases. Visible and expanded returns the live width. Visible and not expanded
            // returns the remembered width. Hidden returns a zero Auto length, and if not expanded
            // it first copies the live width into the remembered one. That copy is a side effect
            // of reading the property.
            get
            {
                if (PartsGridVisibility == Visibility.Visible)
                    return IsPartsGridExpanded ? _partsGridColumnDefinition : _partsGridOriginalColumnDefinition;

                if (!IsPartsGridExpanded)
                    _partsGridOriginalColumnDefinition = _partsGridColumnDefinition;
                return new GridLength(0, GridUnitType.Auto);
            }
            set
            {
                // Writes are ignored, with no notification, unless the pane is expanded or the
                // initial load is still running. Any value under 250 is replaced by 250 pixels,
                // whatever its unit. Example: a saved width of 180 becomes 250; 320 stays 320.
                if (IsPartsGridExpanded || OnInitialLoad)
                {
                    if (value.Value < 250) value = new GridLength(250, GridUnitType.Pixel);
                    _partsGridColumnDefinition = value;
                    RaisePropertyChanged(nameof(PartsGridColumnDefinition));
                }

            }
        }

        /// <summary>
        /// Visibility.Visible is the enum's default value, so both panes start visible until
        /// settings override them.
        /// </summary>
        private Visibility _partsGridVisibility;
        public Visibility PartsGridVisibility
        {
            get => _partsGridVisibility;
            set
            {
                _partsGridVisibility = value;
                RaisePropertyChanged(nameof(PartsGridVisibility));
            }
        }
        private Visibility _propertiesGridVisibility;
        public Visibility PropertiesGridVisibility
        {
            get => _propertiesGridVisibility;
            set
            {
                _propertiesGridVisibility = value;
                RaisePropertyChanged(nameof(PropertiesGridVisibility));
                // FilterTextBoxWidth is computed from this visibility, so it has to be notified
                // here too.
                RaisePropertyChanged(nameof(FilterTextBoxWidth));
            }
        }
        
        private bool _isPartsGridExpanded = true;

        public bool IsPartsGridExpanded
        {
            get => _isPartsGridExpanded;
            set
            {
                _isPartsGridExpanded = value;
                RaisePropertyChanged(nameof(IsPartsGridExpanded));
            }
        }
        private bool _isPropertiesGridExpanded = true;

        public bool IsPropertiesGridExpanded
        {
            get => _isPropertiesGridExpanded;
            set
            {
                _isPropertiesGridExpanded = value;
                RaisePropertyChanged(nameof(IsPropertiesGridExpanded));
            }
        }

        /// <summary>
        /// Example: properties pane visible at 240 pixels gives 240 - 27 = 213. A hidden pane gives
        /// 0.
        /// </summary>
        public double FilterTextBoxWidth => PropertiesGridVisibility == Visibility.Visible ? PropertiesGridColumnDefinition.Value - 27 : 0;
        private readonly DataTable _dtMiddleGrid = new DataTable();
        public WorkbookView WbViewParts { get; set; }
        public IWorksheet WorkSheetAll { get; set; }
        public IRange SelectedRange { get; set; }
        public DataGrid DataGridParts { get; set; }
        public DataGrid DataGridProperties { get; set; }
        /// <summary>
        /// Initial sort key for the parts list. The direction field below defaults to
        /// ListSortDirection.Ascending, the enum's zero value.
        /// </summary>
        string _currentPartsListSortColumn = "Name";
        
        private ListSortDirection _currentPartsListSortDirection;
        private string _currentSortColumn;
        private SortOrder _currentSortOrder;
        /// <summary>
        /// True while the view first loads, so the PartsGridColumnDefinition setter accepts the
        /// saved width even when the pane is not expanded.
        /// </summary>
        internal bool OnInitialLoad = true;
        public PressureNetworkEditUserControlViewModel(ViewModelPipesEdit viewModelPipesEdit) : base(AppCommands.CivilAddIn)
        {
            // Must come first: TemplateFolderPath and later calls read through MainViewModel.
            MainViewModel = viewModelPipesEdit;
            MainViewModel.IsFormEnable = true;
            
            var pressureNetworks = GetPressureNetworkInfos();
            pressureNetworks.ForEach(x =>
            {
                PressureNetworks.Add(x);
            });
            // Field initializers have already run, so PressureNetworks exists here and its count
            // decides which branch runs.
            AnyPressureNetworkAvailable = PressureNetworks.Count() != 0;
            if (AnyPressureNetworkAvailable)
            {
                PressureNetworkPartsAll = GetAllPressureNetworkParts();
                PartAttributes.AddRange(PressureNetworkAttributeUtility.GetPressureNetworkPartAttributes());
                // Reads sheets from the default export path that the field was initialised with,
                // before the saved path is applied below. A null or empty result adds nothing.
                var sheetNames = ExcelOperations.GetSheetNames(ExcelExportFilePath);
                if (sheetNames != null && sheetNames.Count() > 0)
                {
                    sheetNames.ForEach(x =>
                    {
                        SheetNames.Add(x);
                    });
                }
                // Commands are created only in this branch. When there are no networks, the
                // constructor does not assign them.
                CheckBoxCheckedPressureNetWorkCommand = new AddInRelayCommand(OnPressureNetworkSelectionChanged);
                OpenFileSelectionDialogCommand = new AddInRelayCommand(OpenFileSelectionDialog);
                SaveTemplateCommand = new AddInRelayCommand(SaveTemplateFileDialog);
                PickPressureNetworkPartsFromCADCommand = new AddInRelayCommand(PickPartsFromCAD);
                MoveRowsUpCommand = new AddInRelayCommand(MoveRowsUp);
                MoveRowsDownCommand = new AddInRelayCommand(MoveRowsDown);
                ExpandAllCategoriesCommand = new AddInRelayCommand(ExpandAllCategoriesExecute);
                CollapseAllCategoriesCommand = new AddInRelayCommand(CollapseAllCategoriesExecute);
                if (UserSettings.Default.PipePlannerSettings.PressureNetworkSettings != null)
                {
                    // Visibility is set before the expanded flags, and both come before the width.
                    // This way the PartsGridColumnDefinition setter sees the final expanded state;
                    // OnInitialLoad lets the width through either way.
                    PartsGridVisibility = UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.PartsGridVisibility;
                    PropertiesGridVisibility = UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.PropertiesGridVisibility;
                    IsPartsGridExpanded = PartsGridVisibility == Visibility.Visible;
                    IsPropertiesGridExpanded = PropertiesGridVisibility == Visibility.Visible;
                    ExcelExportFilePath = UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.ExcelFileName;
                    // This setter clears SheetNames and the three sheet names, and for option 0
                    // resets the start cells to "A1". So the saved sheet names and start cells
                    // have to be assigned after it, as they are below, or they would be
                    // overwritten.
                    SelectedSheetWritingOption = UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.SelectedSheetWritingOption;
                    IsExportHeader = UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.IsExportHeader;
                    // Assigned after the writing option so the pipe and appurtenance active flags
                    // are recomputed from both saved values.
                    IsFittingOrPipeChecked = UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.IsFittingOrPipeChecked;
                    PartsGridColumnDefinition = new GridLength((UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.PartsGridWidth), GridUnitType.Pixel);
                    FittingSheetName = UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.FittingExportSheetName;
                    PipeSheetName = UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.PipeExportSheetName;
                    AppurtenanceSheetName = UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.AppurtenanceExportSheetName;
                    FittingStartCell = UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.FittingStartCell;
                    PipeStartCell = UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.PipeStartCell;
                    AppurtenanceStartCell = UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.AppurtenanceStartCell;
                }
            }
            else
            {
                // DisplayNoNetworkFoundUserControlViewModel is get-only, so this is its one
                // assignment. It stays null whenever networks exist.
                DisplayNoNetworkFoundUserControlViewModel = new DisplayNoNetworkFoundUserControlViewModel($"No Pressure Networks Found in the drawing!");
            }    
        }
        public ObservableCollection<NetworkInfo> PressureNetworks { get; set; } = new ObservableCollection<NetworkInfo>();
        public ObservableCollection<string> SheetNames { get; set; } = new ObservableCollection<string>();
        public List<PressureNetworkPartAttribute> PartAttributes { get; set; } = new List<PressureNetworkPartAttribute>();
        /// <summary>
        /// Despite the name, it accepts any column. It stores the column and direction, then
        /// rebuilds the parts grid, which picks up the new sort.
        /// </summary>
        internal void SortDataGridPressureNetworkElementsByName(string sortColumn, ListSortDirection sortDirection)
        {
            _currentPartsListSortDirection = sortDirection;
            _currentPartsListSortColumn = sortColumn;
            UpdatePressureNetworkElementsGridData();
        }
        public ObservableCollection<ExpandableGroupName> PropertyGroupList { get; set; } = new ObservableCollection<ExpandableGroupName>();
        public List<ExpandableGroupName> PropertyGroupListAll { get; set; } = new List<ExpandableGroupName>();
        public List<PropertyItem> PropertyItemListAll { get; set; } = new List<PropertyItem>();
        public DisplayNoNetworkFoundUserControlViewModel DisplayNoNetworkFoundUserControlViewModel { get;}
        internal void LoadTemplateDataFromJsonFile()
        {
            // Example: template "Roads" in folder Templates gives Templates\Roads plus the
            // template extension. The default template name gets no extension appended.
            var templateFile = $"{TemplateFolderPath}\\{SelectedTemplate}";
            if (SelectedTemplate != Common.DefaultTemplateName)
            {
                templateFile += Common.TemplateFileExtension;
            }
            // Nothing is read unless both the folder and the file exist. Any exception from
            // deserialising or from LoadTemplateObject is caught and ignored.
            if (Directory.Exists(TemplateFolderPath) && File.Exists(templateFile))
            {
                using (StreamReader sr = new StreamReader(templateFile))
                {
                    string templateData = sr.ReadToEnd();
                    try
                    {
                        PressureNetworkTemplate settingsTemplate = JsonConvert.DeserializeObject<PressureNetworkTemplate>(templateData);
                        LoadTemplateObject(settingsTemplate);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // A null property name tells WPF that every property changed. It runs whether or not a
            // template was loaded.
            RaisePropertyChanged(null);
        }

        private bool _isSplitSheetControlActive;

        public bool IsSplitSheetControlActive
        {
            get => _isSplitSheetControlActive;
            set
            {
                _isSplitSheetControlActive = value;
                RaisePropertyChanged(nameof(IsSplitSheetControlActive));
            }
        }
        private string _pipeSheetName;

        public string PipeSheetName
        {
            get => _pipeSheetName;
            set
            {
                _pipeSheetName = value;
                RaisePropertyChanged(nameof(PipeSheetName));
            }
        }
        private string _fittingSheetName;

        public string FittingSheetName
        {
            get => _fittingSheetName;
            set
            {
                _fittingSheetName = value;
                RaisePropertyChanged(nameof(FittingSheetName));
            }
        }
        private string _appurtenanceSheetName;

        public string AppurtenanceSheetName
        {
            get => _appurtenanceSheetName;
            set
            {
                _appurtenanceSheetName = value;
                RaisePropertyChanged(nameof(AppurtenanceSheetName));
            }
        }
        private bool _isPipeControlActive;

        public bool IsPipeControlActive
        {
            get => _isPipeControlActive;
            set
            {
                _isPipeControlActive = value;
                RaisePropertyChanged(nameof(IsPipeControlActive));
            }
        }
        private bool _isFittingControlActive;

        public bool IsFittingControlActive
        {
            get => _isFittingControlActive;
            set
            {
                _isFittingControlActive = value;
                RaisePropertyChanged(nameof(IsFittingControlActive));
            }
        }
        private bool _isAppurtenanceControlActive;

        public bool IsAppurtenanceControlActive
        {
            get => _isAppurtenanceControlActive;
            set
            {
                _isAppurtenanceControlActive = value;
                RaisePropertyChanged(nameof(IsAppurtenanceControlActive));
            }
        }

        private string _excelExportFilePath = Common.GetDefaultExcelFileName();

        public string ExcelExportFilePath
        {
            get => _excelExportFilePath;
            set
            {
                _excelExportFilePath = value;
                RaisePropertyChanged(nameof(ExcelExportFilePath));
                // Runs on every assignment, including the same path again, so sheet names are
                // reloaded each time.
                FillSheetNames(ExcelExportFilePath);
            }
        }

        /// <summary>
        /// Falls back to 0 when either the pipe planner settings or their pressure network section
        /// is null.
        /// </summary>
        private int _selectedSheetWritingOption = UserSettings.Default.PipePlannerSettings != null?UserSettings.Default.PipePlannerSettings.PressureNetworkSettings != null?UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.SelectedSheetWritingOption :0:0;

        

        public int SelectedSheetWritingOption
        {
            get => _selectedSheetWritingOption;
            set
            {
                _selectedSheetWritingOption = value;
                // Notifies every binding first. The property setters below then raise their own
                // notifications as they change.
                RaisePropertyChanged(null);
                IsSplitSheetControlActive = value != 0;
                // The sheet list is cleared and refilled only when the export file exists. If the
                // file is missing or has no sheets, the three sheet names stay empty; otherwise
                // all three start at the first sheet.
                SheetNames.Clear();
                PipeSheetName = string.Empty;
                FittingSheetName = string.Empty;
                AppurtenanceSheetName = string.Empty;
                if (File.Exists(ExcelExportFilePath))
                    FillSheetNames(ExcelExportFilePath);

                if (SheetNames != null && SheetNames.Count() > 0)
                {
                    PipeSheetName = SheetNames[0];
                    FittingSheetName = SheetNames[0];
                    AppurtenanceSheetName = SheetNames[0];
                }
                // Option 0 turns off all three sheet controls and resets their start cells to
                // "A1". Any other value always enables the fitting control and lets
                // IsFittingOrPipeChecked decide the other two. Example: option 1 with the checkbox
                // cleared enables only the fitting control.
                if (value == 0)
                {
                    IsPipeControlActive = false;
                    IsFittingControlActive = false;
                    IsAppurtenanceControlActive = false;
                    PipeStartCell = "A1";
                    FittingStartCell = "A1";
                    AppurtenanceStartCell = "A1";
                }
                else
                {
                    IsPipeControlActive = IsFittingOrPipeChecked;
                    IsAppurtenanceControlActive = IsFittingOrPipeChecked;
                    IsFittingControlActive = true;
                }
            }
        }
        private string _pipeStartCell = "A1";

        public string PipeStartCell
        {
            get => _pipeStartCell;
            set
            {
                _pipeStartCell = value;
                RaisePropertyChanged(nameof(PipeStartCell));
            }
        }

        private string _fittingStartCell = "A1";

        public string FittingStartCell
        {
            get => _fittingStartCell;
            set
            {

                _fittingStartCell = value;
                RaisePropertyChanged(nameof(FittingStartCell));
            }
        }
        private string _appurtenanceStartCell = "A1";

        public string AppurtenanceStartCell
        {
            get => _appurtenanceStartCell;
            set
            {
                _appurtenanceStartCell = value;
                RaisePropertyChanged(nameof(AppurtenanceStartCell));
            }
        }

        

        private bool _isFittingOrPipeChecked;
        public bool IsFittingOrPipeChecked
        {
            get => _isFittingOrPipeChecked;
            set
            {
                _isFittingOrPipeChecked = value;
                RaisePropertyChanged(nameof(IsFittingOrPipeChecked));
                // Same rule as the writing option setter: pipe and appurtenance controls are
                // active only when the option is non-zero and this is true. The fitting control is
                // left unchanged.
                IsPipeControlActive = SelectedSheetWritingOption != 0 && value;
                IsAppurtenanceControlActive = SelectedSheetWritingOption != 0 && value;
            }
        }

        private int _selectedFittingSheetIndex;

        public int SelectedFittingSheetIndex
        {
            get => _selectedFittingSheetIndex;
            set
            {
                _selectedFittingSheetIndex = value;
                RaisePropertyChanged(nameof(SelectedFittingSheetIndex));
            }
        }

        private int _selectedPipeSheetIndex;

        public int SelectedPipeSheetIndex
        {
            get => _selectedPipeSheetIndex;
            set
            {
                _selectedPipeSheetIndex = value;
                RaisePropertyChanged(nameof(SelectedPipeSheetIndex));
            }
        }
        private int _selectedAppurtenanceSheetIndex;

        public int SelectedAppurtenanceSheetIndex
        {
            get => _selectedAppurtenanceSheetIndex;
            set
            {
                _selectedAppurtenanceSheetIndex = value;
                RaisePropertyChanged(nameof(SelectedAppurtenanceSheetIndex));
            }
        }
        /// <summary>
        /// Defaults to true when either settings level is null, unlike the writing option, which
        /// defaults to 0.
        /// </summary>
        private bool _isExportHeader = UserSettings.Default.PipePlannerSettings != null?UserSettings.Default.PipePlannerSettings.PressureNetworkSettings != null ? UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.IsExportHeader :true:true;

        public bool IsExportHeader
        {
            get => _isExportHeader;
            set
            {
                _isExportHeader = value;
                RaisePropertyChanged(nameof(IsExportHeader));
            }
        }

        private const long CustomPartPipeNetworkId = 99999;

    }
}
