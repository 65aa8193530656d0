/*
 * Backs the Excel or table export options with two column lists: the full
 * ExcelOrTableExportDataColumns and a display list of the displayed columns sorted by
 * DisplayOrder. In AddDeleteExportData the display list is rebuilt from clones, so its entries are
 * separate objects, and display order reaches the full list only through name matching in
 * TransferExcelOrTableExportDataColumnsToModel. The move commands swap DisplayOrder values between
 * neighbours and re-sort. Field formatting edits a clone, then writes the result into both lists.
 * UpdateProperties stores the wrapper's model, transfers display orders, and then attaches the
 * full column list to that model.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Windows;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls
{
    internal partial class ExcelOrTableExportSettingsViewModel : CivilViewModelBase
    {
        private readonly OptionWindowViewModel _parentViewModel;
        private IEnumerable<LookupItem> _tableStylesLookupProvider;
        private ExcelOrTableExportSettingsWrapper _excelOrTableExportSettings;
        private ObservableCollection<DataColumn> _excelOrTableExportDataColumns;
        private List<DataColumn> _displayExcelOrTableExportDataColumns;
        private DataColumn _selectedExcelOrTableExportColumn;
        private ICommand _addDeleteExcelOrTableExportCommand;
        private ICommand _moveUpExcelOrTableExportCommand;
        private ICommand _moveDownExcelOrTableExportCommand;
        private ICommand _fieldFormattingCommand;

        public IEnumerable<LookupItem> TableStylesLookupProvider
        {
            get { return _tableStylesLookupProvider; }
            private set
            {
                _tableStylesLookupProvider = value;
            }
        }

        public ExcelOrTableExportSettingsWrapper ExcelOrTableExportSettings
        {
            get { return _excelOrTableExportSettings; }
            set { _excelOrTableExportSettings = value; }
        }

        public ObservableCollection<DataColumn> ExcelOrTableExportDataColumns
        {
            get { return _excelOrTableExportDataColumns; }
            set
            {
                _excelOrTableExportDataColumns = value;
                RaisePropertyChanged(nameof(ExcelOrTableExportDataColumns));
            }
        }

        public List<DataColumn> DisplayExcelOrTableExportDataColumns
        {
            get { return _displayExcelOrTableExportDataColumns; }
            set
            {
                _displayExcelOrTableExportDataColumns = value;
                RaisePropertyChanged(nameof(DisplayExcelOrTableExportDataColumns));
            }
        }

        public DataColumn SelectedExcelOrTableExportColumn
        {
            get { return _selectedExcelOrTableExportColumn; }
            set
            {
                _selectedExcelOrTableExportColumn = value;
                RaisePropertyChanged(nameof(SelectedExcelOrTableExportColumn));
            }
        }

        public ICommand AddDeleteExcelOrTableExportCommand
        {
            get { return _addDeleteExcelOrTableExportCommand; }
            private set { _addDeleteExcelOrTableExportCommand = value; }
        }

        public ICommand MoveUpExcelOrTableExportCommand
        {
            get { return _moveUpExcelOrTableExportCommand; }
            private set { _moveUpExcelOrTableExportCommand = value; }
        }

        public ICommand MoveDownExcelOrTableExportCommand
        {
            get { return _moveDownExcelOrTableExportCommand; }
            private set { _moveDownExcelOrTableExportCommand = value; }
        }

        public ICommand FieldFormattingCommand
        {
            get { return _fieldFormattingCommand; }
            private set { _fieldFormattingCommand = value; }
        }

        private void CreateTableStylesLookupProvider()
        {
            TableStylesLookupProvider = new TableStylesLookupProvider().GetLookup();
        }

        internal void UpdateProperties()
        {
            // The model must be assigned before the DataColumns line below, which writes the full
            // list into this same model object.
            UserSettings.Settings.EarthworkProcessorSettings.ExcelOrTableExportSettings = ExcelOrTableExportSettings.Model;
            TransferExcelOrTableExportDataColumnsToModel();
            UserSettings.Settings.EarthworkProcessorSettings.ExcelOrTableExportSettings.DataColumns = ExcelOrTableExportDataColumns.ToList();
        }

        private void TransferExcelOrTableExportDataColumnsToModel()
        {
            try
            {
                foreach (var item in DisplayExcelOrTableExportDataColumns)
                {
                    // Each display column is looked up by name in the full list; if no name
                    // matches, FirstOrDefault yields null and the assignment throws, which the
                    // catch below reports, and the remaining columns are not transferred.
                    ExcelOrTableExportDataColumns.Where(i => i.Name.Equals(item.Name)).FirstOrDefault().DisplayOrder = item.DisplayOrder;
                }
            }
            catch (Exception exception)
            {
                // Any exception is shown to the user with the window handle instead of propagating
                // to the caller.
                ExceptionHandler.Show(exception, $"Error occured while storing the Excel or Table Export Data Columns data of settings.", WindowHandle);
            }
        }

        private void ReOrderExportDataColumns(int selectedIndex)
        {
            // Re-sorting after a swap puts the moved column at the index the caller passes in.
            DisplayExcelOrTableExportDataColumns = DisplayExcelOrTableExportDataColumns.OrderBy(dc => dc.DisplayOrder).ToList();
            // Clearing the selection before setting it again makes the view see a fresh selection
            // on the newly built list.
            SelectedExcelOrTableExportColumn = null;
            SelectedExcelOrTableExportColumn = DisplayExcelOrTableExportDataColumns[selectedIndex];
            // A null property name signals that all properties changed, so every binding
            // refreshes.
            RaisePropertyChanged(null);
        }

        private bool CanMoveUpExportData(object param)
        {
            // Moving up is disabled when nothing is selected or the selected column already has
            // DisplayOrder 0.
            return SelectedExcelOrTableExportColumn != null && SelectedExcelOrTableExportColumn.DisplayOrder != 0;
        }

        private void AddDeleteExportData(object param)
        {
            AddDeleteDataColumnWindow window = new AddDeleteDataColumnWindow(ExcelOrTableExportDataColumns.ToList(), true)
            {
                Owner = _parentViewModel.GetOwnerWindow()
            };

            var result = window.ShowDialog();

            if (result == true)
            {
                (window.DataContext as AddDeleteDataColumnViewModel).SetInitialOrDefaultDataColumns(ExcelOrTableExportDataColumns.ToList());
                // Display orders from the old display list are copied into the full list before
                // that list is replaced, so manual reordering is not lost.
                TransferExcelOrTableExportDataColumnsToModel();

                // The display list is rebuilt from displayed columns only, sorted and cloned, so
                // later edits to it do not touch the full list directly.
                DisplayExcelOrTableExportDataColumns = ExcelOrTableExportDataColumns
                    .Where(i => i.IsDisplayed)
                    .OrderBy(i => i.DisplayOrder)
                    .ToList().Select(dc => dc.Clone())
                    .ToList();
                // The selection is restored by name; it becomes null if nothing was selected or
                // the selected column is no longer displayed.
                SelectedExcelOrTableExportColumn = DisplayExcelOrTableExportDataColumns.FirstOrDefault(dc => dc.Name.Equals(SelectedExcelOrTableExportColumn?.Name));

                RaisePropertyChanged(null);
            }
        }

        private void MoveUpExportData(object param)
        {
            // IndexOf matches by reference, so the selection must be an item of the current
            // display list.
            var selectedItemIndex = DisplayExcelOrTableExportDataColumns.IndexOf(SelectedExcelOrTableExportColumn);
            var currentOrder = SelectedExcelOrTableExportColumn.DisplayOrder;

            if (selectedItemIndex != 0)
            {
                var prevOrder = DisplayExcelOrTableExportDataColumns[selectedItemIndex - 1].DisplayOrder;

                // A column ordered 0 never moves down through a move up of its neighbour. For
                // example, with orders 0, 1, 2 and index 1 selected, the previous order is 0 and
                // nothing changes.
                if (prevOrder == 0) { return; }

                // With orders 0, 1, 2 and index 2 selected, the selected column takes order 1 and
                // its neighbour takes 2; after sorting, the selection is at index 1.
                DisplayExcelOrTableExportDataColumns[selectedItemIndex].DisplayOrder = prevOrder;
                DisplayExcelOrTableExportDataColumns[selectedItemIndex - 1].DisplayOrder = currentOrder;
                ReOrderExportDataColumns(selectedItemIndex - 1);
            }
        }

        private void MoveDownExportData(object param)
        {
            var selectedItemIndex = DisplayExcelOrTableExportDataColumns.IndexOf(SelectedExcelOrTableExportColumn);
            var currentOrder = SelectedExcelOrTableExportColumn.DisplayOrder;

            // Nothing happens for the last column; any other column swaps DisplayOrder with the
            // next one and the sort moves it down one place.
            if (selectedItemIndex != DisplayExcelOrTableExportDataColumns.Count - 1)
            {
                var nextOrder = DisplayExcelOrTableExportDataColumns[selectedItemIndex + 1].DisplayOrder;
                DisplayExcelOrTableExportDataColumns[selectedItemIndex].DisplayOrder = nextOrder;
                DisplayExcelOrTableExportDataColumns[selectedItemIndex + 1].DisplayOrder = currentOrder;
                ReOrderExportDataColumns(selectedItemIndex + 1);
            }
        }

        private bool CanFieldFormatting(object param)
        {
            return SelectedExcelOrTableExportColumn != null;
        }

        private void FieldFormatting(object param)
        {
            // Formatting is edited on a clone, so a cancelled dialog leaves both lists unchanged;
            // only a true result supplies updatedDataColumn.
            if (FieldFormattingWindow.IsFormattingApplied(new FieldFormattingViewModel(SelectedExcelOrTableExportColumn.GetClone()), _parentViewModel.GetOwnerWindow(), out DataColumn updatedDataColumn))
            {
                // The full list is matched by name, since the display list holds clones; the
                // display list is matched by reference.
                var selectedIndex = ExcelOrTableExportDataColumns.IndexOf(ExcelOrTableExportDataColumns.FirstOrDefault(i => i.Name.Equals(SelectedExcelOrTableExportColumn.Name)));
                var selectedIndexDis = DisplayExcelOrTableExportDataColumns.IndexOf(SelectedExcelOrTableExportColumn);

                // The chained assignment gives the full-list entry and the display entry the same
                // DisplayName.
                ExcelOrTableExportDataColumns[selectedIndex].DisplayName =
                    DisplayExcelOrTableExportDataColumns[selectedIndexDis].DisplayName = updatedDataColumn.DisplayName;

                ExcelOrTableExportDataColumns[selectedIndex].NumericFieldFormattings =
                    DisplayExcelOrTableExportDataColumns[selectedIndexDis].NumericFieldFormattings = updatedDataColumn.NumericFieldFormattings;

                // The selection stays on the updated item in the display list.
                SelectedExcelOrTableExportColumn = DisplayExcelOrTableExportDataColumns[selectedIndexDis];
            }
        }
    }
}
