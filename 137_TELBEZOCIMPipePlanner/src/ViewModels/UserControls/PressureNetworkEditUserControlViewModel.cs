/*
 * Serves as the state behind a pressure-network editing panel. It holds bindable lists of
 * networks, parts, sheet names and property items, plus a template choice and layout widths for
 * the properties and sheets columns. The main logic is the worksheet-tab setter. It first runs the
 * save routines and the unsaved-change check while the old tab is still current. Only then does it
 * store the new tab, show that tab's worksheets and rebuild the property grid. The remaining
 * fields keep workbook, grid, sort, filter, selection and command state for the rest of the class.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.PipePlanner;
using TELBEZO.CIM.PipePlanner.Classes;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DataShortcuts;
using TELBEZO.C3D.Shared.Interfaces;
using SpreadsheetGear.Windows.Controls;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.C3D.Shared.ViewModels;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.Civil.Settings;
using TELBEZO.AutoCAD.Storage2022.Utilities.AutoCAD.Views;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Aec.ApplicationServices.PropertyData;
using Autodesk.Aec.PropertyData.CustomData;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Runtime;
using SpreadsheetGear;
using Autodesk.Aec.ApplicationServices;
using Autodesk.Aec.PropertyData;
using Autodesk.AutoCAD.Interop.Common;
using TELBEZO.CIM.PipePlanner;
using TELBEZO.CIM.PipePlanner.Enums;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.CIM.PipePlanner.Factories;
using TELBEZO.CIM.PipePlanner.ViewModels.Tables;
using Autodesk.AutoCAD.Windows;
using static TELBEZO.CIM.PipePlanner.StylesHelper.StyleHelpers;
using TELBEZO.Wpf.Shared.ViewModels;
using TELBEZO.Wpf.Shared.Steel.Infragistics.Utilities;
using TELBEZO.CIM.PipePlanner.Helpers;
using TELBEZO.AutoCAD.Data2022.Models;
using TELBEZO.C3D.Shared;
using Autodesk.Civil.DatabaseServices.Styles;
using static TELBEZO.CIM.PipePlanner.Classes.ExpandableGroupName;
using TELBEZO.CIM.PipePlanner.UserControls;
using TELBEZO.CIM.PipePlanner.Repositories;
using TELBEZO.CIM.PipePlanner.StylesHelper;
using TELBEZO.CIM.PipePlanner.Commands;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
    {
        /// <summary>
        /// These observable collections are created with the instance and are never null at start.
        /// Binding to them sees adds and removes without any extra change notification.
        /// </summary>
        public ObservableCollection<NetworkInfo> PressureNetworks { get; set; } = new ObservableCollection<NetworkInfo>();

        public ObservableCollection<PressureNetworkPart> PressureNetworkElements { get; set; } = new ObservableCollection<PressureNetworkPart>();

        public ObservableCollection<string> SheetNames { get; set; } = new ObservableCollection<string>();
        /// <summary>
        /// This list has no initializer, and neither do the other List properties below. Each stays
        /// null until some code assigns it, so readers must allow for null.
        /// </summary>
        public List<PressureNetworkPartAttribute> NetworkElementAttributes { get; set; }


        public ObservableCollection<PropertyItem> PropertyItemList { get; set; } = new ObservableCollection<PropertyItem>();
        public List<PropertyItem> CurrentPropertyItemList { get; set; }

        public ObservableCollection<ExpandableGroupName> PropertyGroupList { get; set; } = new ObservableCollection<ExpandableGroupName>();
        public List<ExpandableGroupName> CurrentPropertyGroupList { get; set; }

        public List<PressureNetworkPart> BaseProfilesFiltered { get; set; }
        public List<PressureNetworkPart> BaseProfiles { get; set; }
        public List<PropertyItem> BaseSiDataAndOwnerTeamProperties { get; set; }
        public List<PressureNetworkPart> Structures { get; set; }

        /// <summary>
        /// The value is read from the service on every access and is not cached here. A change in
        /// the service shows up on the next read, but no change notification is raised for it.
        /// </summary>
        public string TemplateFolderPath => this.ViewModelSswLdProfilesService.TemplateFolderPath;

        private ObservableCollection<string> _templateFiles;
        public ObservableCollection<string> TemplateFiles
        {
            get => _templateFiles;
            set
            {
                _templateFiles = value;
                RaisePropertyChanged(nameof(TemplateFiles));
            }
        }

        private int _selectedTemplateIndex;
        /// <summary>
        /// This is an int with default 0, so the first template is the selected one until the value
        /// is set.
        /// </summary>
        public int SelectedTemplateIndex
        {
            get => _selectedTemplateIndex;
            set
            {
                // Each assignment raises the notification, even when the new value equals the old
                // one. The other simple setters in this class do the same.
                _selectedTemplateIndex = value;
                RaisePropertyChanged(nameof(SelectedTemplateIndex));
            }
        }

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

        private PressureNetworkWorkSheet _selectedTab;

        /// <summary>
        /// The property is typed as the worksheet enum rather than an int. Assigning it switches
        /// the active tab and reloads what is shown for that tab.
        /// </summary>
        public PressureNetworkWorkSheet SelectedTabIndex
        {
            get => _selectedTab;
            set
            {
                // The three save calls and the unsaved-change check run before the field is
                // overwritten. HandleUnsavedChanges therefore receives the tab being left. Moving
                // the assignment above them would apply pending edits to the newly chosen tab
                // instead.
                SaveConnectionProperties();
                SaveBaseQuantitiesSIData();
                SaveCrossingProperties();
                HandleUnsavedChanges(_selectedTab);

                _selectedTab = value;

                //showing and updating excel tabs
                ShowTabsetworksheets();
                // The property lists are rebuilt first. The expander states are read afterwards
                // and handed to UpdatePropertyGridWithData, so the grid is filled using the lists
                // for the new tab.
                SetPropertyGridLists();
                List<PropertyGroupExpanderState> propertyGroupExpanderStates = GetGroupExpanderStates();
                UpdatePropertyGridWithData(propertyGroupExpanderStates);

                // The three tab-name properties are notified after the switch, so any binding that
                // depends on the selected tab re-reads its caption.
                RaisePropertyChanged(nameof(TabNameConnections));
                RaisePropertyChanged(nameof(TabNameBaseQuantities));
                RaisePropertyChanged(nameof(TabNameCrossings));

                // The service check runs last, after the tab and the property grid are both
                // updated.
                this.ViewModelSswLdProfilesService.VerifyCorrectBaseQuantityDataVisible();
            }
        }
        public GridLength PropertiesGridColumnDefinition
        {
            get
            {
                // When the properties grid is not Visible, the column reports Auto sizing; the 0
                // is ignored for Auto. The stored width is kept, so it is reported again once the
                // grid is visible. For example, a 350-pixel column becomes Auto while hidden and
                // returns to 350 when shown.
                if (PropertiesGridVisibility == Visibility.Visible)
                {
                    return _propertiesGridColumnDefinition;
                }
                else
                    return new GridLength(0, GridUnitType.Auto);
            }
            set
            {
                _propertiesGridColumnDefinition = value;
                RaisePropertyChanged(nameof(PropertiesGridColumnDefinition));
            }
        }
        /// <summary>
        /// Both the properties and sheets columns start at a fixed 350 pixels.
        /// </summary>
        private GridLength _propertiesGridColumnDefinition = new GridLength(350, GridUnitType.Pixel);
        private GridLength _sheetsGridColumnDefinition = new GridLength(350, GridUnitType.Pixel);
        private GridLength _networkGridColumnDefinition;

        private Visibility _propertiesGridVisibility;
        private Visibility _sheetsGridVisibility;

        /// <summary>
        /// This maps each worksheet tab to the names of the worksheets that belong to it.
        /// </summary>
        private Dictionary<PressureNetworkWorkSheet, List<string>> _worksheetNamesByTab;
        private bool _isInitialized;
        private bool _isRefreshing;

        /// <summary>
        /// The field is readonly, so it can only be assigned in a constructor or initializer. The
        /// same holds for _displayNoNetworkFoundViewModel.
        /// </summary>
        private readonly DataTable _dataTable;
        private WorkbookView _workbookView;
        private IWorksheet _activeWorksheet;
        private IRange _selectedRange;
        private DataGrid _networksDataGrid;
        private DataGrid _elementsDataGrid;

        private ListSortDirection _sortDirection;
        private string _sortColumn;
        private string _sortMemberPath;
        private SortOrder _sortOrder;

        /// <summary>
        /// These fields are internal and writable, so other types in the assembly can set them
        /// directly. Assigning them raises no change notification.
        /// </summary>
        internal bool IsSaving;
        internal bool IsLoading;
        internal bool IsSelectionSuppressed;

        private string _networkFilterText;
        private string _elementFilterText;
        private string _selectedNetworkName;
        private string _selectedSheetName;
        private int _selectedNetworkIndex;

        /// <summary>
        /// There is one unsaved-change flag for each of the three tabs, which matches the three
        /// save routines that run when the tab switches.
        /// </summary>
        private bool _hasUnsavedConnectionChanges;
        private bool _hasUnsavedBaseQuantityChanges;
        private bool _hasUnsavedCrossingChanges;
        private bool _isWorkbookLoaded;

        private string _connectionsTabName;
        private string _baseQuantitiesTabName;
        private string _crossingsTabName;

        /// <summary>
        /// This holds the sheet, row, column and cell-edit state for the workbook view. The int
        /// fields all start at 0.
        /// </summary>
        private bool _isSheetSelectionChanging;
        private int _selectedRowIndex;
        private int _selectedColumnIndex;
        private int _selectedSheetIndex;
        private bool _isEditingCell;

        private ViewModelPipesEdit _viewModelPipesEdit;
        private readonly DisplayNoNetworkFoundUserControlViewModel _displayNoNetworkFoundViewModel;

        /// <summary>
        /// These are the backing fields for the view's commands. All except the selection-change
        /// command use AddInRelayCommand.
        /// </summary>
        private ICommand _selectionChangedCommand;
        private AddInRelayCommand _refreshCommand;
        private AddInRelayCommand _exportCommand;
        private AddInRelayCommand _importCommand;
        private AddInRelayCommand _saveCommand;
        private AddInRelayCommand _zoomToCommand;
        private AddInRelayCommand _browseTemplateFolderCommand;
        private AddInRelayCommand _togglePropertiesCommand;
    }
}
