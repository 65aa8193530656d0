/*
 * Holds the bound state and command handlers for the pressure network edit control's spreadsheet,
 * parts grid, properties grid and Excel export. Most settable properties write a backing field and
 * raise PropertyChanged so WPF bindings refresh. Some are derived: the parts grid column width
 * depends on visibility and expansion state, and the filter box width depends on the properties
 * grid width. The export properties hold the target file path, per-part sheet names and start
 * cells, and SelectedSheetWritingOption resets and re-derives them together. The command handlers
 * hand their work to ViewModelPipesEdit, FitToLength, FilterPropertyItems and
 * FilterAndSelectCollectionView.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Models;
using TELBEZO.CIM.PipePlanner.ViewModels.Pages;
using TELBEZO.C3D.Shared.ViewModels;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
    {
        /// <summary>
        /// Width of the parts grid column, derived from PartsGridVisibility and IsPartsGridExpanded
        /// rather than stored directly.
        /// </summary>
        public GridLength PartsGridColumnDefinition
        {
            get
            {
                // When visible, an expanded grid shows the stored width and a collapsed grid shows
                // the width saved in PartsGridColumnDefinitionHidden.
                if (PartsGridVisibility == Visibility.Visible)
                    return IsPartsGridExpanded ? PartsGridColumnDefinitionPropertyValue : PartsGridColumnDefinitionHidden;
                // When the grid is hidden and collapsed, the getter copies the current stored
                // width into the hidden slot as a side effect, then returns an Auto length.
                if (!IsPartsGridExpanded)
                    PartsGridColumnDefinitionHidden = PartsGridColumnDefinitionPropertyValue;
                return new GridLength(0, GridUnitType.Auto);
            }
            set
            {
                // Writes are ignored, with no notification, unless the grid is expanded or the
                // bottom bar is visible.
                if (IsPartsGridExpanded || IsBottomBarVisible)
                {
                    // Only the numeric value is compared, regardless of unit, so a request of 180
                    // (or a star value such as 1) is stored as 250 pixels.
                    if (value.Value < 250)
                        value = new GridLength(250, GridUnitType.Pixel);
                    PartsGridColumnDefinitionPropertyValue = value;
                    RaisePropertyChanged(nameof(PartsGridColumnDefinition));
                }
            }
        }

        public Visibility PartsGridVisibility
        {
            get => PartsGridVisibilityPropertyValue;
            set
            {
                PartsGridVisibilityPropertyValue = value;
                RaisePropertyChanged(nameof(PartsGridVisibility));
            }
        }
        
        /// <summary>
        /// FilterTextBoxWidth depends on this visibility, so both change notifications are raised
        /// here.
        /// </summary>
        public Visibility PropertiesGridVisibility
        {
            get => PropertiesGridVisibilityPropertyValue;
            set
            {
                PropertiesGridVisibilityPropertyValue = value;
                RaisePropertyChanged(nameof(PropertiesGridVisibility));
                RaisePropertyChanged(nameof(FilterTextBoxWidth));
            }
        }

        /// <summary>
        /// Private store with no change notification, so bindings never observe reassignment.
        /// </summary>
        private Dictionary<PressureNetworkWorkSheet, List<string>> DictionaryOfSheetnameAndCellData
        {
            get => DictionaryOfSheetnameAndCellDataPropertyValue;
            set => DictionaryOfSheetnameAndCellDataPropertyValue = value;
        }

        public bool IsPartsGridExpanded
        {
            get => IsPartsGridExpandedPropertyValue;
            set
            {
                IsPartsGridExpandedPropertyValue = value;
                RaisePropertyChanged(nameof(IsPartsGridExpanded));
            }
        }

        public bool IsPropertiesGridExpanded
        {
            get => IsPropertiesGridExpandedPropertyValue;
            set
            {
                IsPropertiesGridExpandedPropertyValue = value;
                RaisePropertyChanged(nameof(IsPropertiesGridExpanded));
            }
        }

        public double FilterTextBoxWidth
        {
            // Tracks the properties column width less 27 while that grid is visible, for example
            // 300 gives 273, and is 0 when hidden; it has no setter, so only
            // PropertiesGridVisibility raises its notification.
            get => PropertiesGridVisibility == Visibility.Visible ? PropertiesGridColumnDefinition.Value - 27 : 0;
        }

        /// <summary>
        /// This accessor and the following spreadsheet and grid references are stored without
        /// raising PropertyChanged, so replacing them does not update bindings.
        /// </summary>
        public WorkbookView WorkbookView
        {
            get => WorkbookViewPropertyValue;
            set => WorkbookViewPropertyValue = value;
        }

        public IWorksheet Sheet
        {
            get => SheetPropertyValue;
            set => SheetPropertyValue = value;
        }

        public IRange RangeSelection
        {
            get => RangeSelectionPropertyValue;
            set => RangeSelectionPropertyValue = value;
        }
        
        public DataGrid PartsGrid
        {
            get => PartsGridPropertyValue;
            set => PartsGridPropertyValue = value;
        }

        public DataGrid PropertyGrid
        {
            get => PropertyGridPropertyValue;
            set => PropertyGridPropertyValue = value;
        }
        
        /// <summary>
        /// CommandExportToExcel Data
        /// </summary>
        
        public string ExcelExportFilePath
        {
            get => ExcelExportFilePathPropertyValue;
            // Each new path is passed on to GetSheetsFromExcel after notification, so assigning a
            // path also reloads the sheet list.
            set
            {
                ExcelExportFilePathPropertyValue = value;
                RaisePropertyChanged(nameof(ExcelExportFilePath));
                GetSheetsFromExcel(ExcelExportFilePath);
            }
        }
        public string PipeSheetName
        {
            get => PipeSheetNamePropertyValue;
            set
            {
                PipeSheetNamePropertyValue = value;
                RaisePropertyChanged(nameof(PipeSheetName));
            }
        }
        public string FittingSheetName
        {
            get => FittingSheetNamePropertyValue;
            set
            {
                FittingSheetNamePropertyValue = value;
                RaisePropertyChanged(nameof(FittingSheetName));
            }
        }
        public string AppurtenanceSheetName
        {
            get => AppurtenanceSheetNamePropertyValue;
            set
            {
                AppurtenanceSheetNamePropertyValue = value;
                RaisePropertyChanged(nameof(AppurtenanceSheetName));
            }
        }
        /// <summary>
        /// Choosing a writing option resets the whole export form: 0 means no split-sheet controls,
        /// and any other value enables them.
        /// </summary>
        public int SelectedSheetWritingOption
        {
            get => SelectedSheetWritingOptionPropertyValue;
            set
            {
                SelectedSheetWritingOptionPropertyValue = value;
                // A null property name tells WPF that every property on the object may have
                // changed.
                RaisePropertyChanged(null);
                IsSplitSheetControlActive = value != 0;
                // The sheet list and names are cleared before any reload, so names from an earlier
                // file do not survive when the current path does not exist.
                SheetNames.Clear();
                PipeSheetName = string.Empty;
                FittingSheetName = string.Empty;
                AppurtenanceSheetName = string.Empty;
                if (File.Exists(ExcelExportFilePath))
                    GetSheetsFromExcel(ExcelExportFilePath);
                // When sheets are available, the first one becomes the default for pipes, fittings
                // and appurtenances alike.
                if (SheetNames != null && SheetNames.Count() > 0)
                {
                    PipeSheetName = SheetNames[0];
                    FittingSheetName = SheetNames[0];
                    AppurtenanceSheetName = SheetNames[0];
                }
                if(value == 0)
                {
                    IsPipeControlActive = false;
                    IsFittingControlActive = false;
                    IsAppurtenanceControlActive = false;
                    // With option 0 the per-part controls are disabled and all three start cells
                    // share the same entry of SplitStringCells.
                    PipeStartCell = FittingStartCell = AppurtenanceStartCell = PressureNetworkPipePlannerCommands.SplitStringCells[18];
                }
                else
                {
                    // Otherwise fittings are always editable, while pipes and appurtenances follow
                    // IsFittingOrPipeChecked.
                    IsPipeControlActive = IsFittingOrPipeChecked;
                    IsAppurtenanceControlActive = IsFittingOrPipeChecked;
                    IsFittingControlActive = true;
                }
            }
        }
        public bool IsSplitSheetControlActive
        {
            get => IsSplitSheetControlActivePropertyValue;
            set
            {
                IsSplitSheetControlActivePropertyValue = value;
                RaisePropertyChanged(nameof(IsSplitSheetControlActive));
            }
        }
        public bool IsPipeControlActive
        {
            get => IsPipeControlActivePropertyValue;
            set
            {
                IsPipeControlActivePropertyValue = value;
                RaisePropertyChanged(nameof(IsPipeControlActive));
            }
        }
        public bool IsFittingControlActive
        {
            get => IsFittingControlActivePropertyValue;
            set
            {
                IsFittingControlActivePropertyValue = value;
                RaisePropertyChanged(nameof(IsFittingControlActive));
            }
        }
        public bool IsAppurtenanceControlActive
        {
            get => IsAppurtenanceControlActivePropertyValue;
            set
            {
                IsAppurtenanceControlActivePropertyValue = value;
                RaisePropertyChanged(nameof(IsAppurtenanceControlActive));
            }
        }
        public string PipeStartCell
        {
            get => PipeStartCellPropertyValue;
            set
            {
                PipeStartCellPropertyValue = value;
                RaisePropertyChanged(nameof(PipeStartCell));
            }
        }
        public string FittingStartCell
        {
            get => FittingStartCellPropertyValue ;
            set
            {
                FittingStartCellPropertyValue = value;
                RaisePropertyChanged(nameof(FittingStartCell));
            }
        }
        public string AppurtenanceStartCell
        {
            get => AppurtenanceStartCellPropertyValue;
            set
            {
                AppurtenanceStartCellPropertyValue = value;
                RaisePropertyChanged(nameof(AppurtenanceStartCell));
            }
        }
        /// <summary>
        /// Toggling this checkbox re-derives pipe and appurtenance control activity with the same
        /// rule as the nonzero branch of SelectedSheetWritingOption.
        /// </summary>
        public bool IsFittingOrPipeChecked
        {
            get => IsFittingOrPipeCheckedPropertyValue;
            set
            {
                IsFittingOrPipeCheckedPropertyValue = value;
                RaisePropertyChanged(nameof(IsFittingOrPipeChecked));
                // Both controls stay inactive while option 0 is selected, even when the box is
                // checked.
                IsPipeControlActive = SelectedSheetWritingOption != 0 && value;
                IsAppurtenanceControlActive = SelectedSheetWritingOption != 0 && value;
                
            }
        }
        public int SelectedFittingSheetIndex
        { 
            get => SelectedFittingSheetIndexPropertyValue;
            set
            {
                SelectedFittingSheetIndexPropertyValue = value;
                RaisePropertyChanged(nameof(SelectedFittingSheetIndex));
            }
        }
        public int SelectedPipeSheetIndex 
        { 
            get => SelectedPipeSheetIndexPropertyValue;
            set
            {
                SelectedPipeSheetIndexPropertyValue = value;
                RaisePropertyChanged(nameof(SelectedPipeSheetIndex));
            } 
        }
        public int SelectedAppurtenanceSheetIndex
        { 
            get => SelectedAppurtenanceSheetIndexPropertyValue;
            set
            {
                SelectedAppurtenanceSheetIndexPropertyValue = value;
                RaisePropertyChanged(nameof(SelectedAppurtenanceSheetIndex));
            }
        }
        public bool IsExportHeader
        {
            get => IsExportHeaderPropertyValue;
            set
            {
                IsExportHeaderPropertyValue = value;
                RaisePropertyChanged(nameof(IsExportHeader));
            }
        }

        ViewModelPipesEdit ViewModelPipesEdit
        {
            get => ViewModelPipesEditPropertyValue;
            set => ViewModelPipesEditPropertyValue = value;
        }
        
        /// <summary>
        /// Read-only view of a protected property; there is no setter and no notification.
        /// </summary>
        public DisplayNoNetworkFoundUserControlViewModel DisplayNoNetworkFoundUserControlViewModel
        {
            get => DisplayNoNetworkFoundUserControlViewModelProtectedProperty;
        }
        
        /// <summary>
        /// Prepares the export path before the export runs, taking it first from the saved settings
        /// and then, if needed, from the user.
        /// </summary>
        void CommandExportToExcelInitialization(object a)
        {
            // The configured Excel file name passes through Common.SplitStringInSheet, and only a
            // non-empty result replaces the current path, which also reloads its sheets.
            var FilePath = Common.SplitStringInSheet(UserSettings.Default.PipePlannerSettings.PressureNetworkSettings.ExcelFileName);
            if(!string.IsNullOrEmpty(FilePath))
                ExcelExportFilePath = FilePath;
            // If the resulting path still does not exist, the user is asked to pick a file, and
            // that assignment again goes through the reloading setter.
            if (!ExcelExportFilePath.FileExists())
                ExcelExportFilePath = Common.SelectFilePath();
        }

        /// <summary>
        /// The actual export is carried out by ViewModelPipesEdit.
        /// </summary>
        void CommandExportToExcelExecuted(object a)
        {
            ViewModelPipesEdit.CommandExportToExcelExecuted();
        }
        
        /// <summary>
        /// Zooms to the current workbook selection; true asks FitToLength to zoom in and false,
        /// below, to zoom out.
        /// </summary>
        void CommandZoomInSpreadsheetExecuted(object a)
        {
            FitToLength(WorkbookView.RangeSelection, true);
        }
        
        void CommandZoomOutSpreadsheetExecuted(object a)
        {
            FitToLength(WorkbookView.RangeSelection, false);
        }

        /// <summary>
        /// Expands every group, then refilters for the selected tab so the properties view matches
        /// the new group state.
        /// </summary>
        void CommandExpandPropertyGridAllExecuted(object a)
        {
            foreach (var propertyItem in PropertyItemList)
            {
                propertyItem.Group.IsExpanded = true;
            }
            FilterPropertyItems(SelectedTabIndex);
        }

        /// <summary>
        /// Mirror of the expand-all handler: collapses every group, then refilters the current tab.
        /// </summary>
        void CommandCollapsePropertyGridAllExecuted(object a)
        {
            foreach (var propertyItem in PropertyItemList)
            {
                propertyItem.Group.IsExpanded = false;
            }
            FilterPropertyItems(SelectedTabIndex);
        }
        
        /// <summary>
        /// Records the sort column and direction in fields, then rebuilds the filtered and selected
        /// collection view with FilterAndSelectCollectionView.
        /// </summary>
        internal void SortSetting(string columnSortMemberpath, ListSortDirection listSortDirection)
        {
            sortDirection = listSortDirection;
            this.columnSortMemberpath = columnSortMemberpath;
            FilterAndSelectCollectionView();
        }
    }
}
