using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    /// <summary>
    /// The fields behind the edit view model's properties that no piece declares (their types from the properties and
    /// callers that read them).
    /// </summary>
    internal partial class ViewModelPipesEdit
    {
        private int _selectedStructureSheetIndex;
        private int _selectedPipeSheetIndex;
        private int _selectedTemplateIndex;
        private int _selectedSheetWritingOption;

        /// <summary>The parts sheet's sort column and direction.</summary>
        private string _currentPartsListSortColumn = string.Empty;
        private ListSortDirection _currentPartsListSortDirection = ListSortDirection.Ascending;

        /// <summary>The workbook's sort column and order.</summary>
        private string _currentSortColumn = string.Empty;
        private SortOrder _currentSortOrder = SortOrder.None;

        /// <summary>The name of the template last loaded or saved.</summary>
        private string _lastTemplateName = string.Empty;

        /// <summary>The file name part that marks a template file as not a user template (backups).</summary>
        private string IFBIPJNOINIHGPJEGLOPOBECDLELKFOHBINE = "~";

        /// <summary>True after an edit in the sheet that the drawing has not taken yet.</summary>
        private bool _hasUnappliedEdits;

        /// <summary>True after the user asked to merge the sheet's edits before closing.</summary>
        private bool _isMergeRequested;

        /// <summary>True while a cell of the sheet is being edited.</summary>
        private bool _isGridFunctionsEditing;

        /// <summary>True while the window first loads (017 sets it then); nothing in this version sets it.</summary>
        private bool OnInitialLoad;

        /// <summary>The table of the parts shown in the sheet: a row per part (keyed by its id), a column per property.</summary>
        private readonly DataTable _partsTable = new DataTable();

        private GridLength _partsGridCollapsedWidth = new GridLength(25, GridUnitType.Pixel);
        private GridLength _partsGridWidth = new GridLength(250, GridUnitType.Pixel);
        private GridLength _propertiesGridWidth = new GridLength(300, GridUnitType.Pixel);
        private bool _isPartsGridExpanded = true;
        private bool _isPropertiesGridExpanded = true;
        private Visibility _partsGridVisibility = Visibility.Visible;
        private Visibility _propertiesGridVisibility = Visibility.Visible;

        private AddInRelayCommand _openFileSelectionDialogCommand;
        private AddInRelayCommand _checkBoxCheckedPipeNetWorkCommand;
        private LicensedAddInRelayCommand NMJJBEGKDMGGCAGGAKCMGJNBKBODPJFBNPNM;
        private LicensedAddInRelayCommand HOPDGJDODOFBMOCBJMCNOCGLCOHJGKHKAHEP;
        private AddInRelayCommand _saveTemplateCommand;
        private AddInRelayCommand _templateChangedCommand;
        private AddInRelayCommand _deleteTemplateCommand;
        private AddInRelayCommand DMCOBEDGAGHNFJFHDPCGHGBKCAICDLEMIEKH;
        private AddInRelayCommand _clearSelectionCommand;
        private AddInRelayCommand _pickStructuresFromCADCommand;
        private AddInRelayCommand _pickPartsFromCADCommand;
        private AddInRelayCommand _closeWindowCommand;
        private AddInRelayCommand _moveRowsUpCommand;
        private AddInRelayCommand _moveRowsDownCommand;
        private AddInRelayCommand _moveColumnsLeftCommand;
        private AddInRelayCommand _moveColumnsRightCommand;
        private AddInRelayCommand _expandAllCategoriesCommand;
        private AddInRelayCommand _collapseAllCategoriesCommand;

        private string _excelExportFilePath = string.Empty;
        private string _templateFileName = string.Empty;
        private string _templateFolderPath;
        private string _selectedTemplate;
        private string _oldPath = string.Empty;
        private string _pipeSheetName = string.Empty;
        private string _structureSheetName = string.Empty;
        private string _pipeStartCell = "A1";
        private string _structureStartCell = "A1";
        private bool _isApplyButtonEnabled;
        private bool _isExportButtonEnabled;
        private bool _isOkButtonEnabled;
        private bool _isExportHeader = true;
        private bool _isFormEnable = true;
        private bool _isPipeControlActive;
        private bool _isSplitSheetControlActive;
        private bool _isStructureControlActive;
        private bool _isStructureOrPipeChecked;
        private IList _selectedPipeNetworkElements = new ArrayList();
        private WorkbookSheet _selectedTabIndex = WorkbookSheet.All;

        /// <summary>The parts grid's width while collapsed, and its sort.</summary>
        private GridLength _partGridLength = new GridLength(250, GridUnitType.Pixel);
        private string _partsGridSortColumn;
        private ListSortDirection _partGridSortDirection = ListSortDirection.Ascending;

        /// <summary>The sheet's sort column and order as the template keeps them.</summary>
        private string _sortColumn;

        /// <summary>The property names on each sheet.</summary>
        private readonly Dictionary<WorkbookSheet, List<string>> Fields = new Dictionary<WorkbookSheet, List<string>>();
    }
}
