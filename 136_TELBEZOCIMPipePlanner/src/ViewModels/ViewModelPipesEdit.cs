/*
 * Holds the state of a WPF view model for editing Civil 3D pipe network parts: the hosting window,
 * the networks and their parts, sheet, group and property lists, part attributes, filtered and
 * changed parts, sort and filter settings, spreadsheet views, commands, and the AutoCAD and Civil
 * documents. The accessors shown here only store and return references. No setter here validates,
 * copies or raises a change event, so the caller and the view model share the same collection
 * instance. Fields not given a value in their declaration keep the language default until some
 * other code assigns them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.C3D.Shared.ViewModels;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.ApplicationServices;
using System.Windows.Controls;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Wpf.Shared.Commands;
using System.ComponentModel;
using SpreadsheetGear;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// Declared readonly, so it can be assigned only in a field initializer or constructor; the
        /// Window property hands it out read-only.
        /// </summary>
        private readonly Window _window;
        private ObservableCollection<PipeNetwork> _pipeNetworks;
        private List<PipeNetworkPart> _allParts;
        private ObservableCollection<PipeNetworkPart> _pipeNetworkElements;
        private ObservableCollection<String> _sheetNames;
        private List<ExpandableGroupName> _groupNames;
        private ObservableCollection<ExpandableGroupName> _selectedGroupNames;
        private List<PropertyItem> _propertyItems;
        private ObservableCollection<PropertyItem> _propertyItemList;
        private List<PropertyItem> _sortablePropertyItems;
        private List<PartAttribute> _partAttributes;
        private List<PipeNetworkPart> _filteredParts;
        /// <summary>
        /// Maps each WorkbookSheet to a list of column name strings. It is reached only through
        /// private accessors, so code outside this class cannot replace the dictionary.
        /// </summary>
        private Dictionary<WorkbookSheet, List<String>> _sheetColumns;
        /// <summary>
        /// A public field keyed by int with no initializer here, so readers should expect null
        /// until something assigns it.
        /// </summary>
        public Dictionary<int, String> ColumnHeaders;
        private List<PipeNetworkPart> _changedParts;
        private Document _document;
        private CivilDocument _civilDocument;
        private DataGrid _dataGrid;
        private SpreadsheetGear.Windows.Controls.WorkbookView _workbookView;
        private DataGrid _detailsDataGrid;
        private IWorksheet _worksheet;
        /// <summary>
        /// These three GridLength values hold WPF column sizes, each of which may be absolute, auto
        /// or star-proportional.
        /// </summary>
        private GridLength _firstColumnWidth;
        private GridLength _secondColumnWidth;
        private GridLength _thirdColumnWidth;
        private String _headerText;
        private String _statusText;
        private String _selectedNetworkName;
        private int _selectedIndex;
        private int _selectedSheetIndex;
        private int _partCount;
        private int _selectedPartCount;
        private bool _isBusy;
        private bool _isLoaded;
        /// <summary>
        /// HasChanges, IsUpdating, IsClosing and IsRefreshing are bare fields, so setting them runs
        /// no accessor logic and raises no change event.
        /// </summary>
        public bool HasChanges;
        private String _searchText;
        public String SelectedSheetName;
        private String _filterText;
        private bool _isFiltered;
        private String _statusMessage;
        private String _progressMessage;
        private bool _showAllProperties;
        private bool _showGroups;
        private String _selectedGroupName;
        private bool _isNetworkSelected;
        private bool _isPartSelected;
        private bool _isSheetEditable;
        private bool _canApply;
        private bool _canExport;
        private ObservableCollection<String> _sortPropertyNames;
        private WorkbookSheet _selectedWorkbookSheet;
        /// <summary>
        /// The zero value of ListSortDirection is Ascending, so this field reads as Ascending until
        /// it is assigned.
        /// </summary>
        private ListSortDirection _sortDirection;
        private String _sortPropertyName;
        private String _secondarySortPropertyName;
        private SortOrder _sortOrder;
        private String _selectedPropertyName;
        private Visibility _spreadsheetVisibility;
        private Visibility _dataGridVisibility;
        private String _selectedCellValue;
        private IRange _selectedRange;
        public bool IsUpdating;
        /// <summary>
        /// The field is readonly, but only the reference is fixed; the DataTable's rows and columns
        /// can still be changed.
        /// </summary>
        private readonly System.Data.DataTable _dataTable;
        public bool IsClosing;
        internal bool IsRefreshing;
        private System.Collections.IList _selectedItems;
        /// <summary>
        /// These three public WorkbookView fields are separate from the private _workbookView
        /// field; assigning one of them does not update the others.
        /// </summary>
        public SpreadsheetGear.Windows.Controls.WorkbookView PipesWorkbookView;
        public SpreadsheetGear.Windows.Controls.WorkbookView StructuresWorkbookView;
        public SpreadsheetGear.Windows.Controls.WorkbookView NetworksWorkbookView;
        private bool _isSpreadsheetChanged;
        private bool _isSortingEnabled;
        private AddInRelayCommand _refreshCommand;
        private AddInRelayCommand _closeCommand;
        /// <summary>
        /// Apply and export use LicensedAddInRelayCommand, while every other command field uses
        /// AddInRelayCommand.
        /// </summary>
        private LicensedAddInRelayCommand _applyCommand;
        private LicensedAddInRelayCommand _exportCommand;
        private AddInRelayCommand _importCommand;
        private AddInRelayCommand _zoomToCommand;
        private AddInRelayCommand _selectCommand;
        private AddInRelayCommand _selectAllCommand;
        private AddInRelayCommand _deselectAllCommand;
        private AddInRelayCommand _expandAllCommand;
        private AddInRelayCommand _collapseAllCommand;
        private AddInRelayCommand _sortCommand;
        private AddInRelayCommand _filterCommand;
        private AddInRelayCommand _clearFilterCommand;
        private AddInRelayCommand _addGroupCommand;
        private AddInRelayCommand _removeGroupCommand;
        private AddInRelayCommand _moveUpCommand;
        private AddInRelayCommand _moveDownCommand;

        public Window Window => _window;
        
        /// <summary>
        /// The setter only swaps the reference. Anything still holding the earlier collection keeps
        /// that instance and does not see the new one.
        /// </summary>
        public ObservableCollection<PipeNetwork> PipeNetworks
        {
            get => _pipeNetworks;
            set => _pipeNetworks = value;
        }

        /// <summary>
        /// These Get/Set method pairs return the stored List itself, not a copy, so a caller that
        /// adds or removes items changes the view model's state directly.
        /// </summary>
        public List<PipeNetworkPart> GetAllParts() => _allParts;
        public void SetAllParts(List<PipeNetworkPart> value) => _allParts = value;

        public ObservableCollection<PipeNetworkPart> PipeNetworkElements
        {
            get => _pipeNetworkElements;
            set => _pipeNetworkElements = value;
        }
        
        public ObservableCollection<String> SheetNames
        {
            get => _sheetNames;
            set => _sheetNames = value;
        }
        /// <summary>
        /// List of all possible groupNames
        /// </summary>
        public List<ExpandableGroupName> GetGroupNames() => _groupNames;
        /// <summary>
        /// Passing null is accepted and simply stored, so GetGroupNames returns null afterward.
        /// </summary>
        public void SetGroupNames(List<ExpandableGroupName> value) => _groupNames = value;

        /// <summary>
        /// Retrieves selected groupNames
        /// </summary>
        public ObservableCollection<ExpandableGroupName> GetSelectedGroupNames() => _selectedGroupNames;

        /// <summary>
        /// Sets selected groupNames
        /// </summary>
        /// <param name="value">The selected GroupNames</param>
        public void SetSelectedGroupNames(ObservableCollection<ExpandableGroupName> value) => _selectedGroupNames = value;

        /// <summary>
        /// Gets all possible PropertyItems
        /// </summary>
        public List<PropertyItem> GetPropertyItems() => _propertyItems;

        /// <summary>
        /// Sets all possible PropertyItems
        /// </summary>
        /// <param name="value">All possible PropertyItems</param>
        public void SetPropertyItems(List<PropertyItem> value) => _propertyItems = value;

        /// <summary>
        /// A list containing all possible PropertyItems
        /// </summary>
        public ObservableCollection<PropertyItem> PropertyItemList
        {
            get => _propertyItemList;
            set => _propertyItemList = value;
        }

        /// <summary>
        /// Gets all possible PropertyItems to sort on
        /// </summary>
        public List<PropertyItem> GetSortablePropertyItems() => _sortablePropertyItems;

        /// <summary>
        /// The sortable subset is stored independently of the full property list, and nothing here
        /// keeps the two consistent.
        /// </summary>
        public void SetSortablePropertyItems(List<PropertyItem> value) => _sortablePropertyItems = value;

        public List<PartAttribute> GetPartAttributes() => _partAttributes;

        /// <summary>
        /// The stored list is taken as given, with no check against the parts it describes.
        /// </summary>
        public void SetPartAttributes(List<PartAttribute> value) => _partAttributes = value;

        public List<PipeNetworkPart> GetFilteredParts() => _filteredParts;

        /// <summary>
        /// Setting the filtered list does not touch _allParts, so both lists can hold the same
        /// PipeNetworkPart references.
        /// </summary>
        public void SetFilteredParts(List<PipeNetworkPart> value) => _filteredParts = value;

       /// <summary>
       /// This pair is private, unlike the other Get/Set pairs, so the sheet-to-columns map can be
       /// read or replaced only from inside this class.
       /// </summary>
       private Dictionary<WorkbookSheet, List<string>> GetSheetColumns() => _sheetColumns;
        private void SetSheetColumns(Dictionary<WorkbookSheet, List<string>> value) => _sheetColumns = value;


        public List<PipeNetworkPart> GetChangedParts() => _changedParts;

        /// <summary>
        /// The changed-parts list is stored as given; nothing here clears it or compares it against
        /// the full part list.
        /// </summary>
        public void SetChangedParts(List<PipeNetworkPart> value) => _changedParts = value;

        /// <summary>
        /// Stores the AutoCAD Document passed in as a; GetDocument returns that same instance.
        /// </summary>
        public void SetDocument(Document a) => _document = a;

        public Document GetDocument() => _document;

        /// <summary>
        /// The CivilDocument is stored independently of the AutoCAD Document, so nothing here
        /// checks that the two belong to the same drawing.
        /// </summary>
        public void SetCivilDocument(CivilDocument a) => _civilDocument = a;

        public CivilDocument GetCivilDocument() => _civilDocument;
    }
}
