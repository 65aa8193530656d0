/*
 * Lets the user edit the Excel or table export settings in an options window and writes them back
 * to UserSettings only when UpdateSettings is called. The constructor builds two working lists of
 * cloned columns from the stored settings: every column, and the displayed columns sorted by
 * DisplayOrder. The two lists hold separate objects, so they are matched by Name. The move
 * commands swap DisplayOrder values inside the displayed list and re-sort it.
 * SetDisplayColumnOrder copies those orders into the full list before it is saved or rebuilt.
 */
using TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.CIM.EarthworkProcessor.Utilities;
using TELBEZO.CIM.EarthworkProcessor.Windows;
using System.Collections.Generic;
using System.Windows.Input;
using System;
using System.Linq;
using TELBEZO.CIM.EarthworkProcessor;
using System.Collections.ObjectModel;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls
{
    internal class ExcelOrTableExportSettingsViewModel : ViewModelBase, IDisposable
    {
        private OptionWindowViewModel _owner;
        private ExcelOrTableExportSettingsWrapper _excelOrTableExportSettings;
        private ObservableCollection<DataColumn> _excelOrTableExportDataColumns;
        private List<DataColumn> _displayExcelOrTableExportDataColumns;
        private DataColumn _selectedExcelOrTableExportColumn;
        private IEnumerable<LookupItem> _tableStylesLookupProvider;
        private ICommand _addDeleteExcelOrTableExportCommand;
        private ICommand _moveUpExcelOrTableExportCommand;
        private ICommand _moveDownExcelOrTableExportCommand;
        private ICommand _fieldFormattingCommand;

        #region Constructors

        public ExcelOrTableExportSettingsViewModel(OptionWindowViewModel owner)
        {
            try
            {
                // The full list holds clones, so edits made here leave the stored settings
                // unchanged until UpdateSettings runs.
                this._excelOrTableExportDataColumns = new ObservableCollection<DataColumn>(UserSettings.Instance.EarthworkProcessorSettings.ExcelOrTableExportSettings.DataColumns.Select(dc => dc.Clone()));
                // These clones come from the stored columns, not from the full list above, so a
                // displayed entry and its full-list twin are distinct objects that must be kept in
                // step.
                this._displayExcelOrTableExportDataColumns = new List<DataColumn>(
                    UserSettings.Instance.EarthworkProcessorSettings.ExcelOrTableExportSettings.DataColumns.Where(i => i.IsDisplayed == true)
                    .OrderBy(i => i.DisplayOrder).ToList().Select(dc => dc.Clone()));
                this._owner = owner;
                this.SetTableStylesLookupProvider();

                // The settings object is cloned as well, so a cancelled options window leaves the
                // stored settings unchanged.
                this.ExcelOrTableExportSettings = new ExcelOrTableExportSettingsWrapper(UserSettings.Instance.EarthworkProcessorSettings.ExcelOrTableExportSettings.Clone());
                this.AddDeleteExcelOrTableExportCommand = new RelayCommand(this.ShowExcelOrTableExportDataColumns_Click);
                // Both move commands share one enable rule, and formatting needs only a selection.
                this.MoveUpExcelOrTableExportCommand = new RelayCommand(this.MoveUpExcelOrTableExportDataColumn_Click, this.CanMoveUpOrDown);
                this.MoveDownExcelOrTableExportCommand = new RelayCommand(this.MoveDownExcelOrTableExportDataColumn_Click, this.CanMoveUpOrDown);
                this.FieldFormattingCommand = new RelayCommand(this.FieldFormatting_Click, this.CanFormat);
            }
            catch(Exception ex)
            {
                // If a step throws, the error is reported and the fields after it stay null.
                Common.ReportEPError(ex, Strings.ViewModelInitialize);
            }
        }
        private void SetTableStylesLookupProvider()
        {
            this.TableStylesLookupProvider = new TableStylesLookupProvider().Load();
        }
        internal void UpdateSettings()
        {
            UserSettings.Instance.EarthworkProcessorSettings.ExcelOrTableExportSettings = this.ExcelOrTableExportSettings.Model;
            this.SetDisplayColumnOrder();
            UserSettings.Instance.EarthworkProcessorSettings.ExcelOrTableExportSettings.DataColumns = this.ExcelOrTableExportDataColumns.ToList();
        }

        /// <summary>
        /// For each displayed entry, finds the full-list column with the same Name and copies its
        /// DisplayOrder. If no column matches, FirstOrDefault yields null and the exception is
        /// reported, so later entries are not copied.
        /// </summary>
        private void SetDisplayColumnOrder()
        {
            try
            {
                foreach (DataColumn item in this.DisplayExcelOrTableExportDataColumns)
                {
                    this.ExcelOrTableExportDataColumns.Where(i => i.Name.Equals(item.Name)).FirstOrDefault().DisplayOrder = item.DisplayOrder;
                }
            }
            catch(Exception ex)
            {
                Common.ReportEPError(ex, CIMErrorCode.Generic_ErrorCode, null);
            }
        }

        /// <summary>
        /// Re-sorts the displayed list after a swap and selects index j, which is where the moved
        /// column now sits. OnPropertyChanged(null) tells WPF bindings that all properties changed.
        /// </summary>
        private void OrderDisplayExcelOrTableExportDataColumns(int j)
        {
            this.DisplayExcelOrTableExportDataColumns = this.DisplayExcelOrTableExportDataColumns.OrderBy(i => i.DisplayOrder).ToList();
            this.SelectedExcelOrTableExportColumn = null;
            this.SelectedExcelOrTableExportColumn = this.DisplayExcelOrTableExportDataColumns[j];
            this.OnPropertyChanged(null);
        }

        #endregion

        #region IDisposable Support

        /// <summary>
        /// Only suppresses finalization and releases nothing.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Support

        #region Properties

        public IEnumerable<LookupItem> TableStylesLookupProvider
        {
            get
            {
                return this._tableStylesLookupProvider;
            }
            private set
            {
                this._tableStylesLookupProvider = value;
            }
        }

        public ExcelOrTableExportSettingsWrapper ExcelOrTableExportSettings
        {
            get
            {
                return this._excelOrTableExportSettings;
            }
            set
            {
                this._excelOrTableExportSettings = value;
            }
        }

        public ObservableCollection<DataColumn> ExcelOrTableExportDataColumns
        {
            get
            {
                return this._excelOrTableExportDataColumns;
            }
            set
            {
                this._excelOrTableExportDataColumns = value;
                this.OnPropertyChanged("AvailableExcelOrTableExportColumns");
            }
        }
        public List<DataColumn> DisplayExcelOrTableExportDataColumns
        {
            get
            {
                return this._displayExcelOrTableExportDataColumns;
            }
            set
            {
                this._displayExcelOrTableExportDataColumns = value;
                this.OnPropertyChanged("SelectedExcelOrTableExportColumns");
            }
        }
        public DataColumn SelectedExcelOrTableExportColumn
        {
            get
            {
                return this._selectedExcelOrTableExportColumn;
            }
            set
            {
                this._selectedExcelOrTableExportColumn = value;
                this.OnPropertyChanged("SelectedExcelOrTableExportColumn");
            }
        }
        public ICommand AddDeleteExcelOrTableExportCommand
        {
            get
            {
                return this._addDeleteExcelOrTableExportCommand;
            }
            private set
            {
                this._addDeleteExcelOrTableExportCommand = value;
            }
        }

        public ICommand MoveUpExcelOrTableExportCommand
        {
            get
            {
                return this._moveUpExcelOrTableExportCommand;
            }
            private set
            {
                this._moveUpExcelOrTableExportCommand = value;
            }
        }
        public ICommand MoveDownExcelOrTableExportCommand
        {
            get
            {
                return this._moveDownExcelOrTableExportCommand;
            }
            private set
            {
                this._moveDownExcelOrTableExportCommand = value;
            }
        }
        public ICommand FieldFormattingCommand { get => _fieldFormattingCommand; private set => _fieldFormattingCommand = value; }

        /// <summary>
        /// A column whose DisplayOrder is 0 cannot be moved, and nothing can be moved without a
        /// selection.
        /// </summary>
        private bool CanMoveUpOrDown(object obj)
        {
            return (this.SelectedExcelOrTableExportColumn?.DisplayOrder != 0 && this.SelectedExcelOrTableExportColumn != null);
        }

        private void ShowExcelOrTableExportDataColumns_Click(object obj)
        {
            // ToList gives the dialog a new list that holds the same column objects as the full
            // list.
            var addDataColumnWindow = new AddDeleteDataColumnWindow(this.ExcelOrTableExportDataColumns.ToList(), true)
            {
                Owner = this._owner.OptionWindow
            };
            bool? result = addDataColumnWindow.ShowDialog();

            if (result == true)
            {
                ((AddDeleteDataColumnViewModel)addDataColumnWindow.DataContext).UpdateDisplayExcelOrTableExportDataColumns(this.ExcelOrTableExportDataColumns.ToList());
                this.SetDisplayColumnOrder();
                // The displayed list is rebuilt from fresh clones, so the old selection object is
                // no longer in it.
                this.DisplayExcelOrTableExportDataColumns = this.ExcelOrTableExportDataColumns.Where(i => i.IsDisplayed == true).OrderBy(i => i.DisplayOrder).ToList().Select(dc => dc.Clone()).ToList();
                // The selection is found again by Name. It becomes null if that column is no
                // longer displayed or nothing was selected.
                this.SelectedExcelOrTableExportColumn = this.DisplayExcelOrTableExportDataColumns.FirstOrDefault(c => c.Name.Equals(this.SelectedExcelOrTableExportColumn?.Name));
                this.OnPropertyChanged(null);
            }
        }
        private void MoveUpExcelOrTableExportDataColumn_Click(object obj)
        {
            // IndexOf compares references, so the selection must be an object from the displayed
            // list. Example: orders [1,2,3] with index 2 selected. The selected entry takes order
            // 2 and its neighbour takes 3. After sorting, index 1 is selected.
            int i = this.DisplayExcelOrTableExportDataColumns.IndexOf(this.SelectedExcelOrTableExportColumn);
            int displayOrder = this.SelectedExcelOrTableExportColumn.DisplayOrder;
            // The first entry has nothing above it, so nothing changes.
            if (i != 0)
            {
                int displayOrderOneLess = this.DisplayExcelOrTableExportDataColumns[i - 1].DisplayOrder;
                // A neighbour with DisplayOrder 0 keeps its place, so no column can be moved above
                // it.
                if (displayOrderOneLess == 0)
                    return;

                this.DisplayExcelOrTableExportDataColumns[i].DisplayOrder = displayOrderOneLess;
                this.DisplayExcelOrTableExportDataColumns[i - 1].DisplayOrder = displayOrder;
                this.OrderDisplayExcelOrTableExportDataColumns(i - 1);
            }
        }
        private void MoveDownExcelOrTableExportDataColumn_Click(object obj)
        {
            int i = this.DisplayExcelOrTableExportDataColumns.IndexOf(this.SelectedExcelOrTableExportColumn);
            int displayOrder = this.SelectedExcelOrTableExportColumn.DisplayOrder;
            // The last entry cannot move down. Example: orders [1,2,3] with index 0 selected. The
            // entries swap to 2 and 1, and after sorting index 1 is selected.
            if (i != (this.DisplayExcelOrTableExportDataColumns.Count - 1))
            {
                int displayOrderOnePlus = this.DisplayExcelOrTableExportDataColumns[i + 1].DisplayOrder;
                this.DisplayExcelOrTableExportDataColumns[i].DisplayOrder = displayOrderOnePlus;
                this.DisplayExcelOrTableExportDataColumns[i + 1].DisplayOrder = displayOrder;
                this.OrderDisplayExcelOrTableExportDataColumns(i + 1);
            }
        }


        private bool CanFormat(object obj)
        {
            return (this.SelectedExcelOrTableExportColumn != null);
        }
        private void FieldFormatting_Click(object obj)
        {
            DataColumn finalDataColumn = null;
            // The dialog edits a clone, so the column changes only when it returns true and
            // finalDataColumn is copied in.
            bool? result = FieldFormattingWindow.Show(new FieldFormattingViewModel(this.SelectedExcelOrTableExportColumn.Clone()), this._owner.OptionWindow, out finalDataColumn);
            if(result == true)
            {
                // i is found by Name in the full list, and j by reference in the displayed list.
                int i = this.ExcelOrTableExportDataColumns.IndexOf(this.ExcelOrTableExportDataColumns.FirstOrDefault(c => c.Name.Equals(this.SelectedExcelOrTableExportColumn.Name)));
                int j = this.DisplayExcelOrTableExportDataColumns.IndexOf(this.SelectedExcelOrTableExportColumn);
                // Both copies are set because they are separate objects. UpdateSettings saves the
                // full list, and the displayed list is what the user sees. Both now hold the same
                // NumericFieldFormattings object from the dialog.
                this.ExcelOrTableExportDataColumns[i].DisplayName = this.DisplayExcelOrTableExportDataColumns[j].DisplayName = finalDataColumn.DisplayName;
                this.ExcelOrTableExportDataColumns[i].NumericFieldFormattings = this.DisplayExcelOrTableExportDataColumns[j].NumericFieldFormattings = finalDataColumn.NumericFieldFormattings;
                // The selection stays on the displayed list entry.
                this.SelectedExcelOrTableExportColumn = this.DisplayExcelOrTableExportDataColumns[j];
            }
        }
        #endregion Properties

    }

}
