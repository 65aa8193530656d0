/*
 * Backs the pipe-network edit window. The constructor reads the networks, parts and part
 * attributes from the open drawing, wires the window's relay commands and restores the grid layout
 * and export options from user settings. Most properties just raise change notifications for
 * binding, but some setters do more: switching the workbook tab saves the old tab's property-group
 * expander state and rebuilds the workbook and both grids, and changing the network tab
 * re-evaluates the OK, Apply and Export buttons. The pressure-network child view model is given
 * the same template files and button rules. After construction, Initialize acquires a license,
 * throwing if none is found, and then starts analytics.
 */
using Autodesk.AutoCAD.ApplicationServices;
using TELBEZO.Authentication.AddIns;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.Util.LoggingTools;
using TELBEZO.CIM.PipePlanner.ViewModels.UserControls;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using Environment = System.Environment;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Window = System.Windows.Window;
using SortOrder = TELBEZO.CIM.PipePlanner.Enums.SortOrder;
using Button = System.Windows.Controls.Button;
using SheetRange = SpreadsheetGear.IWorksheet;
using AutoCADApp = Autodesk.AutoCAD.ApplicationServices.Application;
using CircleArc2d = Autodesk.AutoCAD.Geometry.CircleArc2d;
using TELBEZO.C3D.Shared.ViewModels;
using System.Windows.Controls.Primitives;
using TELBEZO.CIM.PipePlanner.Extension;
using System.Data.Common;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Reflection;
using System.IO;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Licensing;
using TELBEZO.CIM.PipePlanner.Utils;
using TELBEZO.Wpf.Shared.ViewModels;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {


        public Dictionary<int, string> SheetColumns = new Dictionary<int, string>();
        public Window Window { get; }
        public ObservableCollection<NetworkInfo> PipeNetworks { get; set; } = new ObservableCollection<NetworkInfo>();
        private const long CustomPartPipeNetworkId = 99999;
        bool _isMiddleGridEdited = false;
        public List<PipeNetworkPart> PipeNetworkParts { get; set; } = new List<PipeNetworkPart>();
        public ObservableCollection<PipeNetworkPart> PipeNetworkElements { get; set; }
        public ObservableCollection<string> SheetNames { get; set; } = new ObservableCollection<string>();
        public List<ExpandableGroupName> PropertyGroupListAll { get; set; } = new List<ExpandableGroupName>();
        public ObservableCollection<ExpandableGroupName> PropertyGroupList { get; set; } = new ObservableCollection<ExpandableGroupName>();
        public List<PropertyItem> PropertyItemListAll { get; set; } = new List<PropertyItem>();
        /// <summary>
        /// Stays null until it is filled elsewhere, and AssignPropertyExpanderState returns early
        /// while it is null.
        /// </summary>
        public ObservableCollection<PropertyItem> PropertyItemList { get; set; }
        public List<PropertyItem> PropertiesAddedToWorkbook { get; set; } = new List<PropertyItem>();
        public List<PartAttribute> PartAttributes { get; set; } = new List<PartAttribute>();
        /// <summary>
        /// Filled once in the constructor with every part of the drawing's pipe networks, but only
        /// when at least one network exists; otherwise it stays an empty list.
        /// </summary>
        public List<PipeNetworkPart> PipeNetworkPartsAll { get; set; } = new List<PipeNetworkPart>();
        private Dictionary<WorkbookSheet, List<string>> PropertyColumnsOrderInSheets { get; set; } = new Dictionary<WorkbookSheet, List<string>>();
        public List<PipeNetworkPart> PipeNetworkPartsAddedToWorkbook { get; set; } = new List<PipeNetworkPart>();
        public Document DwgDocument { get; set; }
        public CivilDocument C3DDocument { get; set; }
        string _currentPartsListSortColumn;
        ListSortDirection _currentPartsListSortDirection = ListSortDirection.Ascending;
        public DataGrid DataGridProperties { get; set; }
        public WorkbookView WbViewParts { get; set; }
        public DataGrid DataGridParts { get; set; }
        public IWorksheet WorkSheetAll { get; set; }
        string _currentSortColumn;

        SortOrder _currentSortOrder;
        readonly DataTable _dtMiddleGrid;
        internal bool IsSpreadsheetInCellEditMode;

        /// <summary>
        /// Starts with the "&lt;New File&gt;" entry so the template list has a choice before any
        /// folder is scanned; UpdateTemplateFilesCollection later replaces the whole collection.
        /// </summary>
        public ObservableCollection<string> TemplateFiles { get; set; } = new ObservableCollection<string>(new List<string>() { "<New File>" });
        internal bool OnInitialLoad;
        public IRange SelectedRange { get; set; }
        IList _selectedPipeNetworkElements;
        public IList SelectedPipeNetworkElements
        {
            get => _selectedPipeNetworkElements;
            set
            {
                _selectedPipeNetworkElements = value;
                RaisePropertyChanged(nameof(SelectedPipeNetworkElements));
            }
        }

        WorkbookSheet _selectedTabIndex;
        /// <summary>
        /// The setter runs on every assignment, even when the value is unchanged, and the order of
        /// its steps matters. Everything before the assignment still sees _selectedTabIndex as the
        /// tab being left, so the expander state is stored for that tab: for example, switching
        /// from Pipe to Structure writes PipeTabPropertyGroupExpanderState. Moving the assignment
        /// earlier would file the old tab's state under the new tab.
        /// </summary>
        public WorkbookSheet SelectedTabIndex
        {
            get => _selectedTabIndex;
            set
            {
                GetPropertiesAddedToCurrentTab();
                ReorderPartsListAddedToWorkbook();
                ReorderPropertiesAddedToWorkbook();
                AssignPropertyExpanderState(_selectedTabIndex);
                _selectedTabIndex = value;

                // From here the new tab is current, so the workbook and parts grid are rebuilt for
                // it and the property grid is given the expander state stored for the new tab.
                RefreshWorkBook();
                UpdatePipeNetworkElementsGridData();

                var currentTabPropertiesList = GetCurrentTabPropertyGroupExpanderState();
                UpdatePropertyGridData(currentTabPropertiesList);

                // Notifications are raised only after both lists are rebuilt, so bindings read the
                // new contents rather than the old tab's.
                RaisePropertyChanged(nameof(SelectedTabIndex));
                RaisePropertyChanged(nameof(PropertyItemList));
                RaisePropertyChanged(nameof(PipeNetworkElements));
                EnabledDisabledOKApplyExportButtons();
            }
        }

        /// <summary>
        /// Sets all three buttons from one check: whether the active network tab's workbook view
        /// has any rows. The PipeNetwork tab uses this view model's WbViewParts and every other tab
        /// uses the pressure child's view. For example, an empty pressure workbook disables OK,
        /// Apply and Export even when the pipe workbook has rows.
        /// </summary>
        internal void EnabledDisabledOKApplyExportButtons()
        {
            if (SelectedNetworkTabIndex == PipeNetworkType.PipeNetwork)
            {
                IsOkButtonEnabled = WbViewParts.HasAnyRows();
                IsApplyButtonEnabled = IsOkButtonEnabled;
                IsExportButtonEnabled = IsOkButtonEnabled;
            }
            else
            {
                IsOkButtonEnabled = PressureNetworkEditUserControlViewModel.WbViewParts.HasAnyRows();
                IsApplyButtonEnabled = IsOkButtonEnabled;
                IsExportButtonEnabled = IsOkButtonEnabled;
            }
        }

        internal PipeNetworkType PreviouslySelectedNetworkTabIndex;
        PipeNetworkType _selectedNetworkTabIndex;
        public PipeNetworkType SelectedNetworkTabIndex
        {
            get => _selectedNetworkTabIndex;
            set
            {
                // The outgoing tab is recorded before the field is overwritten, so
                // PreviouslySelectedNetworkTabIndex always lags one change behind. On the first
                // assignment in the constructor it receives the default PipeNetworkType value.
                PreviouslySelectedNetworkTabIndex = SelectedNetworkTabIndex;
                _selectedNetworkTabIndex = value;

                RaisePropertyChanged(nameof(SelectedNetworkTabIndex));
                EnabledDisabledOKApplyExportButtons();
            }
        }
        bool _anyPipeNetworkAvailable;
        /// <summary>
        /// Set once in the constructor. It decides whether the full editing state is built or only
        /// the no-network message view model.
        /// </summary>
        public bool AnyPipeNetworkAvailable
        {
            get => _anyPipeNetworkAvailable;
            set
            {
                _anyPipeNetworkAvailable = value;
                RaisePropertyChanged(nameof(AnyPipeNetworkAvailable));
            }
        }



        /// <summary>
        /// Stores in user settings the groups that are collapsed in the current property list,
        /// under the settings entry of the given tab. Only collapsed groups are recorded, each with
        /// IsExpanded false. Because the list is walked per property item, a collapsed group
        /// holding three properties adds three entries with the same name. Tabs other than All,
        /// Structure and Pipe fall through the switch and nothing is saved.
        /// </summary>
        private void AssignPropertyExpanderState(WorkbookSheet selectedTabIndex)
        {
            if (PropertyItemList == null) return;
            var currentTabPropertyGroupExpanderState = new List<PropertyGroupExpanderState>();
            PropertyItemList.Where(g => !g.Group.IsExpanded.Value).ToList()
                .ForEach(propertyItem =>
                {
                    currentTabPropertyGroupExpanderState.Add(new PropertyGroupExpanderState()
                    {
                        Name = propertyItem.Group.ToString(),
                        IsExpanded = propertyItem.Group.IsExpanded.Value
                    });
                });
            switch (selectedTabIndex)
            {
                case WorkbookSheet.All:
                    UserSettings.Default.AllTabPropertyGroupExpanderState = currentTabPropertyGroupExpanderState;
                    break;
                case WorkbookSheet.Structure:
                    UserSettings.Default.StructureTabPropertyGroupExpanderState = currentTabPropertyGroupExpanderState;
                    break;
                case WorkbookSheet.Pipe:
                    UserSettings.Default.PipeTabPropertyGroupExpanderState = currentTabPropertyGroupExpanderState;
                    break;
            }
        }

        bool _isNetworkSelected;
        public bool IsNetworkSelected
        {
            get => _isNetworkSelected;
            set
            {
                _isNetworkSelected = value;
                RaisePropertyChanged(nameof(IsNetworkSelected));
            }
        }



        bool _isOkButtonEnabled;
        public bool IsOkButtonEnabled
        {
            get => _isOkButtonEnabled;
            set
            {
                _isOkButtonEnabled = value;
                RaisePropertyChanged(nameof(IsOkButtonEnabled));
            }
        }
        bool _isApplyButtonEnabled;
        public bool IsApplyButtonEnabled
        {
            get => _isApplyButtonEnabled;
            set
            {
                _isApplyButtonEnabled = value;
                RaisePropertyChanged(nameof(IsApplyButtonEnabled));
            }
        }
        bool _isExportButtonEnabled;

        public bool IsExportButtonEnabled
        {
            get => _isExportButtonEnabled;
            set
            {
                _isExportButtonEnabled = value;
                RaisePropertyChanged(nameof(IsExportButtonEnabled));
            }
        }
        string _templateFolderPath;
        public string TemplateFolderPath
        {
            get
            {
                // Loaded lazily from user settings on first read and then cached. Assigning null
                // makes the next read load the settings value again.
                if (_templateFolderPath == null) _templateFolderPath = UserSettings.Default.TemplatePath;
                return _templateFolderPath;
            }
            set
            {
                _templateFolderPath = value;
                // The folder is rescanned before listeners are notified, so a bound template list
                // already holds the new folder's files.
                UpdateTemplateFilesCollection();
                RaisePropertyChanged(nameof(TemplateFolderPath));
                RaisePropertyChanged(nameof(TemplateFolderPath));
            }
        }


        /// <summary>
        /// Fills the template list from the folder and hands the same collection instance to the
        /// pressure child, so both tabs list identical files. Both selections reset to the first
        /// entry, index 0. This needs PressureNetworkEditUserControlViewModel to exist, so it can
        /// run only after the constructor has created it.
        /// </summary>
        internal void UpdateTemplateFilesCollection()
        {
            TemplateFiles = Common.GetTemplateFiles(TemplateFolderPath);
            PressureNetworkEditUserControlViewModel.TemplateFiles = TemplateFiles;
            SelectedTemplateIndex =
                PressureNetworkEditUserControlViewModel.SelectedTemplateIndex = 0;
        }


        string _pipeSheetName;
        public string PipeSheetName
        {
            get => _pipeSheetName;
            set
            {
                _pipeSheetName = value;
                RaisePropertyChanged(nameof(PipeSheetName));
            }
        }
        string _structureSheetName;
        public string StructureSheetName
        {
            get => _structureSheetName;
            set
            {
                _structureSheetName = value;
                RaisePropertyChanged(nameof(StructureSheetName));
            }
        }
        string _structureStartCell;
        public string StructureStartCell
        {
            get => _structureStartCell;
            set
            {
                _structureStartCell = value;
                RaisePropertyChanged(nameof(StructureStartCell));
            }
        }
        string _pipeStartCell;
        public string PipeStartCell
        {
            get => _pipeStartCell;
            set
            {
                _pipeStartCell = value;
                RaisePropertyChanged(nameof(PipeStartCell));
            }
        }

        bool _isSplitSheetControlActive;
        public bool IsSplitSheetControlActive
        {
            get => _isSplitSheetControlActive;
            set
            {
                _isSplitSheetControlActive = value;
                RaisePropertyChanged(nameof(IsSplitSheetControlActive));
            }
        }
        bool _isStructureOrPipeChecked;
        public bool IsStructureOrPipeChecked
        {
            get => _isStructureOrPipeChecked;
            set
            {
                _isStructureOrPipeChecked = value;
                RaisePropertyChanged(nameof(IsStructureOrPipeChecked));
                // Pipe controls stay inactive whenever SelectedSheetWritingOption is 0, whatever
                // the check state. With any other option they follow the check: option 1 with the
                // box checked makes them active.
                IsPipeControlActive = SelectedSheetWritingOption == 0 ? false : value;
            }
        }
        bool _isExportHeader;
        public bool IsExportHeader
        {
            get => _isExportHeader;
            set
            {
                _isExportHeader = value;
                RaisePropertyChanged(nameof(IsExportHeader));
            }
        }
        bool _isFormEnable;
        public bool IsFormEnable
        {
            get => _isFormEnable;
            set
            {
                _isFormEnable = value;
                RaisePropertyChanged(nameof(IsFormEnable));
            }
        }

        bool _isPipeControlActive;
        public bool IsPipeControlActive
        {
            get => _isPipeControlActive;
            set
            {
                _isPipeControlActive = value;
                RaisePropertyChanged(nameof(IsPipeControlActive));
            }
        }

        bool _isStructureControlActive;
        public bool IsStructureControlActive
        {
            get => _isStructureControlActive;
            set
            {
                _isStructureControlActive = value;
                RaisePropertyChanged(nameof(IsStructureControlActive));
            }
        }

        string _selectedTemplate;
        public string SelectedTemplate
        {
            get => _selectedTemplate;
            set
            {
                _selectedTemplate = value;
                RaisePropertyChanged(nameof(SelectedTemplate));
            }
        }
        string _templateFileName;
        public string TemplateFileName
        {
            get => _templateFileName;
            set
            {
                _templateFileName = value;
                RaisePropertyChanged(nameof(TemplateFileName));
            }
        }

        string _excelExportFilePath;
        public string ExcelExportFilePath
        {
            get => _excelExportFilePath;
            set
            {
                _excelExportFilePath = value;
                RaisePropertyChanged(nameof(ExcelExportFilePath));
                // Every new path refills SheetNames through FillSheetNames, after listeners have
                // been told the path changed.
                FillSheetNames(_excelExportFilePath);

            }
        }
        GridLength _partsGridOriginalColumnDefinition;
        GridLength _partsGridColumnDefinition;
        GridLength _propertiesGridColumnDefinition;
        bool _isPartsGridExpanded;
        bool _isPropertiesGridExpanded;
        Visibility _partsGridVisibility;
        Visibility _propertiesGridVisibility;
        int _selectedSheetWritingOption;
        int _selectedStructureSheetIndex;
        int _selectedPipeSheetIndex;
        int _selectedTemplateIndex;
        /// <summary>
        /// Follows the properties column width, less 27, while the properties grid is visible, and
        /// is 0 otherwise. For example, a column value of 300 gives 273.
        /// </summary>
        public double FilterTextBoxWidth
        {
            get
            {
                if (PropertiesGridVisibility == Visibility.Visible)
                    return PropertiesGridColumnDefinition.Value - 27;
                return 0;
            }
        }

        public PressureNetworkEditUserControlViewModel PressureNetworkEditUserControlViewModel { get; }
        public DisplayNoNetworkFoundUserControlViewModel DisplayNoNetworkFoundUserControlViewModel { get; }

        /// <summary>
        /// The base class is given the add-in and a Win32 wrapper around the edit window's
        /// singleton instance.
        /// </summary>
        public ViewModelPipesEdit(Document document, CivilDocument civilDocument, Window window) : base(Commands.CivilAddIn, new TELBEZO.Wpf.Shared.Handles.Win32WinFormWrapper(PipePlannerEditWindow.Instance))
        {
            
            Window = window;
            DwgDocument = document;
            C3DDocument = civilDocument;
            IsFormEnable = true;
            // Networks are read first. Parts, attributes, sheet names, commands and saved settings
            // are loaded only when at least one network exists; otherwise only the no-network
            // message view model is built, and the relay commands in the block below are not
            // assigned here.
            PipeNetworkUtility.GetPipeNetworkInfos().ForEach(x => { PipeNetworks.Add(x); });
            AnyPipeNetworkAvailable = PipeNetworks.Count() is not 0;
            if (AnyPipeNetworkAvailable)
            {
                PipeNetworkPartsAll = PipeNetworkUtility.GetAllPipeNetworkParts();
                PartAttributes.AddRange(AttributeUtility.GetPartAttributes());
                // This reads whatever ExcelExportFilePath holds at this point; a null or empty
                // result leaves SheetNames empty. The saved path is restored further down, and its
                // setter refills the names through FillSheetNames.
                List<string> list = ExcelOperations.GetSheetNames(ExcelExportFilePath);

                if (list != null && list.Count() > 0)
                {
                    list.ForEach(x => { SheetNames.Add(x); });
                }

                CheckBoxCheckedPipeNetWorkCommand = new AddInRelayCommand(OnNetworkSelectionChanged);
                OpenFileSelectionDialogCommand = new AddInRelayCommand(OpenFileSelectionDialog);
                // Both commands that move parts out of the middle grid use the same CanExecute
                // check, which only requires WbViewParts to be set.
                MoveSelectedPartsToMiddleCommand = new AddInRelayCommand(MoveSelectedPartsToMiddleExecute, CanMoveSelectedPartsToMiddleExecute);
                MoveSelectedPartsFromMiddleCommand = new AddInRelayCommand(MoveSelectedPartsFromMiddleExecute, CanMoveSelectedPartsFromMiddleExecute);
                MoveAllPartsToMiddleCommand = new AddInRelayCommand(MoveAllPartsToMiddleExecute, CanMoveAllPartsToMiddleExecute);
                MoveAllPartsFromMiddleCommand = new AddInRelayCommand(MoveAllPartsFromMiddleExecute, CanMoveSelectedPartsFromMiddleExecute);
                MoveSelectedPropertyToMiddleCommand = new AddInRelayCommand(MoveSelectedPropertyToMiddleExecute, CanMoveSelectedPropertyToMiddleExecute);
                // Export and Update go through licensed commands, which are given this view model
                // and a display name, unlike the plain relay commands around them.
                ExportToExcelCommand = new LicensedAddInRelayCommand(ExportToExcel, this, null, this, "Export To Excel");
                UpdateC3DCommand = new LicensedAddInRelayCommand(UpdateC3D, this, null, this, "Update Civil 3D");
                SaveTemplateCommand = new AddInRelayCommand(SaveTemplateFileDialog);
                PickPartsFromCADCommand = new AddInRelayCommand(PickPartsFromCAD);
                MoveRowsUpCommand = new AddInRelayCommand(MoveRowsUp);
                MoveRowsDownCommand = new AddInRelayCommand(MoveRowsDown);
                ExpandAllCategoriesCommand = new AddInRelayCommand(ExpandAllCategoriesExecute);
                CollapseAllCategoriesCommand = new AddInRelayCommand(CollapseAllCategoriesExecute);
                // Common.CMCatchments is shared through the static Common class and is overwritten
                // here with the catchments of the document this window was opened on.
                Common.CMCatchments = new Catchments().GetCatchments(DwgDocument);
                // The layout and export options are restored only when saved settings exist;
                // otherwise the fields keep their defaults.
                if (UserSettings.Default.PipePlannerSettings != null)
                {
                    PartsGridVisibility = UserSettings.Default.PipePlannerSettings.PartsGridVisibility;
                    PropertiesGridVisibility = UserSettings.Default.PipePlannerSettings.PropertiesGridVisibility;
                    IsPartsGridExpanded = PartsGridVisibility is Visibility.Visible;
                    IsPropertiesGridExpanded = PropertiesGridVisibility is Visibility.Visible;
                    // This assignment also runs FillSheetNames for the restored path through the
                    // property setter.
                    ExcelExportFilePath = UserSettings.Default.PipePlannerSettings.ExcelFileName;
                    // The writing option must be restored before IsStructureOrPipeChecked, because
                    // that setter reads it to decide IsPipeControlActive.
                    SelectedSheetWritingOption = UserSettings.Default.PipePlannerSettings.SelectedSheetWritingOption;
                    IsExportHeader = UserSettings.Default.PipePlannerSettings.IsExportHeader;
                    IsStructureOrPipeChecked = UserSettings.Default.PipePlannerSettings.IsStructureOrPipeChecked;
                    // The saved width is applied as a star value, so the parts column takes a
                    // proportional share of the row.
                    PartsGridColumnDefinition = new GridLength(UserSettings.Default.PipePlannerSettings.PartsGridWidth, GridUnitType.Star);
                    StructureSheetName = UserSettings.Default.PipePlannerSettings.StructureExportSheetName;
                    PipeSheetName = UserSettings.Default.PipePlannerSettings.PipeExportSheetName;
                    StructureStartCell = UserSettings.Default.PipePlannerSettings.StructureStartCell;
                    PipeStartCell = UserSettings.Default.PipePlannerSettings.PipeStartCell;
                }
            }
            else
            {
                DisplayNoNetworkFoundUserControlViewModel = new DisplayNoNetworkFoundUserControlViewModel("No Pipe Networks Found in the drawing!");
            }
            // The close command and the drawing precision are set whether or not the drawing has
            // networks.
            CloseWindowCommand = new AddInRelayCommand(CloseWindow);
            Common.DrawingPrecision = Common.GetDrawingPrecision();

            // The pressure child is created in both branches and is given this instance, so the
            // pressure tab exists even when no pipe network was found.
            PressureNetworkEditUserControlViewModel = new PressureNetworkEditUserControlViewModel(this);
            // Setting the tab also records the previous tab and re-evaluates the OK, Apply and
            // Export buttons.
            SelectedNetworkTabIndex = PipeNetworkType.PipeNetwork;

            // This binding is registered on this view model's window instance, so Help within that
            // window runs this view model's Help, and the binding goes away with the window.
            Window.CommandBindings.Add(
                new CommandBinding(ApplicationCommands.Help,
                    (x, y) => Help(null)));

            // Removing before adding keeps this instance's handler attached at most once. The
            // removal matches only a delegate for this same object and method.
            ProgressReporter.ProgressEvent -= HelperClass_ProgressEvent;
            ProgressReporter.ProgressEvent += HelperClass_ProgressEvent;
        }

        /// <summary>
        /// Licensing runs first and throws LicenseNotFoundException when no license is acquired, so
        /// analytics starts only for a licensed session. Callers must handle that exception.
        /// </summary>
        internal void Initialize()
        {
            InitializeAndAcquireLicense();
            InitializeAnalytics();
        }

        /// <summary>
        /// Builds descriptions of the app, the product, the host application and the user, and
        /// starts an analytics session. The installed version string is used for both the app and
        /// the product. Failures never escape, so analytics cannot stop the window from opening.
        /// </summary>
        private void InitializeAnalytics()
        {
            string installedVersion = TELBEZO.Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion(AddIn.Environment.AddInAssemblyDirectory);
            var telbezoAppInfo = new TELBEZO.Analytics.Shared.Models.TelbezoAppInfo(AddIn.Environment.ToolId, AddIn.Environment.ApplicationDisplayName, installedVersion);
            var telbezoProductInfo = new TELBEZO.Analytics.Shared.Models.TelbezoProductInfo(AddIn.Environment.ProductData.Id, AddIn.Environment.ProductData.Name, installedVersion);

            var autodeskApplicationInfo = new TELBEZO.Analytics.Shared.Models.AutodeskAppInfo(
                AddIn.AutodeskEnvironment.VersionNumber,
                AddIn.AutodeskEnvironment.SubVersionNumber,
                AddIn.AutodeskEnvironment.VersionBuild,
                AddIn.AutodeskEnvironment.Language);

            TELBEZO.Analytics.Shared.Models.TelbezoUserInfo telbezoUserInfo;

            // Any failure here, including reading the members of a null user, leaves
            // telbezoUserInfo null, and the session is then started without user details.
            try
            {
                TELBEZO.Authentication.Shared.Models.User signedInUser = new TELBEZO.Authentication.AddIns.AddInAuthentication(
                    Common.GetAddInAuthenticationKey(),
                    TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production).GetSignedInUser();

                TELBEZO.Analytics.Shared.Models.TelbezoOrganizationInfo telbezoOrganizationInfo = new TELBEZO.Analytics.Shared.Models.TelbezoOrganizationInfo(
                    signedInUser.OrganizationId, signedInUser.OrganizationName);

                telbezoUserInfo = new TELBEZO.Analytics.Shared.Models.TelbezoUserInfo(
                    signedInUser.Id, signedInUser.Email, signedInUser.DisplayName, telbezoOrganizationInfo);
            }
            catch
            {
                telbezoUserInfo = null;
            }

            // If starting the session throws, the exception is swallowed.
            try
            {
                StartAnalyticsSession(telbezoAppInfo, telbezoProductInfo, autodeskApplicationInfo, telbezoUserInfo);
            }
            catch
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Builds the licensing request from the host's language, build and version number, this
        /// assembly, the window handle, the install directory and the tool id. If no license is
        /// acquired, LicenseNotFoundException is thrown.
        /// </summary>
        private void InitializeAndAcquireLicense()
        {
            InitializeLicensingRequest request = new InitializeLicensingRequest(
                AddIn.AutodeskEnvironment.Language,
                AddIn.AutodeskEnvironment.VersionBuild,
                AddIn.AutodeskEnvironment.VersionNumber,
                System.Reflection.Assembly.GetExecutingAssembly(),
                WindowHandle,
                AddIn.Environment.AddInAssemblyDirectory,
                AddIn.Environment.ToolId,
                true,
                true,
                true);

            if (!InitializeLicensing(request).LicenseAcquired)
            {
                throw new TELBEZO.Licensing.Client2.LicenseNotFoundException();
            }
        }

        #region Commands



        /// <summary>
        /// Runs with the form disabled and the progress set to -1. The finally block closes the
        /// progress and re-enables the form even when removal throws, and the error is shown with
        /// the window as owner instead of being passed on. This command passes false to
        /// RemovePartsFromMiddleGrid; the selected-parts command passes true.
        /// </summary>
        private void MoveAllPartsFromMiddleExecute(object obj)
        {
            UpdateProgressState(-1, "Moving parts from middle grid", "Please wait..");
            IsFormEnable = false;
            try
            {
                RemovePartsFromMiddleGrid(false);
            }
            catch (Exception e)
            {
                ExceptionHandler.Show(e, "Unable to move parts,", WindowHandle);
            }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }
        /// <summary>
        /// Returns true as soon as WbViewParts has been assigned, so both removal commands stay
        /// disabled until the workbook view exists.
        /// </summary>
        private bool CanMoveSelectedPartsFromMiddleExecute(object obj)

        {
            if (WbViewParts is null) return false;
            return true;
        }
        /// <summary>
        /// Same pattern as the all-parts removal, but passes true to RemovePartsFromMiddleGrid.
        /// </summary>
        private void MoveSelectedPartsFromMiddleExecute(object obj)
        {
            UpdateProgressState(-1, "Moving selected parts from middle grid", "Please wait..");
            IsFormEnable = false;
            try
            {
                RemovePartsFromMiddleGrid(true);
            }
            catch (Exception e)
            {
                ExceptionHandler.Show(e, "Unable to move selected parts,", WindowHandle);
            }
            finally
            {
                FinishProgress();
                IsFormEnable = true;
            }
        }
        /// <summary>
        /// Enabled only while the window's dgAllRight grid has at least one selected row. The
        /// window passed to the constructor must be a PipePlannerEditWindow, and each selected item
        /// must be a PropertyItem for the cast to succeed when counted.
        /// </summary>
        private bool CanMoveSelectedPropertyToMiddleExecute(object obj)
        {
            var selectedPropertyItems = ((PipePlannerEditWindow)Window).dgAllRight.SelectedItems.Cast<PropertyItem>();
            return selectedPropertyItems != null && selectedPropertyItems.Count() > 0;
        }
        #endregion

    }
}
