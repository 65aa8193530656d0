/*
 * Holds the label and report settings page: text style and layer lookups, a label settings
 * wrapper, and two column lists. LabelDataColumns is the full list written to user settings.
 * DisplayLabelDataColumns holds the displayed columns sorted by DisplayOrder, and the move
 * commands reorder it by swapping DisplayOrder values. SaveDisplayColumns copies those orders back
 * onto the full list by name, and SaveSettings runs it before storing the columns. The add/delete
 * and formatting commands open dialogs owned by the options window and push their results into
 * both lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.CIM.EarthworkProcessor.Windows;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls
{
    internal partial class LabelAndReportSettingsViewModel : CivilViewModelBase
    {
        /// <summary>
        /// Supplies the owner window for the dialogs opened by the add/delete and field formatting
        /// commands.
        /// </summary>
        private readonly OptionWindowViewModel _optionWindowViewModel;
        private ObservableCollection<DataColumn> _labelDataColumns;
        private List<DataColumn> _displayLabelDataColumns;
        private DataColumn _selectedLabelColumn;

        public IEnumerable<LookupItem> TextStylesLookupProvider { get; private set; }
        public IEnumerable<LookupItem> LayersLookupProvider { get; private set; }
        public ObservableCollection<DataColumn> LabelDataColumns
        {
            get => _labelDataColumns;
            set
            {
                _labelDataColumns = value;
                RaisePropertyChanged("LabelDataColumns");
            }
        }

        public List<DataColumn> DisplayLabelDataColumns
        {
            get => _displayLabelDataColumns;
            set
            {
                _displayLabelDataColumns = value;
                RaisePropertyChanged("DisplayLabelDataColumns");
            }
        }

        public DataColumn SelectedLabelColumn
        {
            get => _selectedLabelColumn;
            set
            {
                _selectedLabelColumn = value;
                RaisePropertyChanged("SelectedLabelColumn");
            }
        }

        public LabelSettingsWrapper LabelSettings { get; set; }

        public ICommand AddDeleteLabelCommand { get; private set; }

        public ICommand MoveUpLabelCommand { get; private set; }

        public ICommand MoveDownLabelCommand { get; private set; }

        public ICommand FieldFormattingCommand { get; private set; }

        private void LoadTextStyles()
        {
            TextStylesLookupProvider = new TextStyleLookupProvider().GetLookup();
        }

        private void LoadLayers()
        {
            LayersLookupProvider = new LayerLookupProvider().GetLookup();
        }

        internal void SaveSettings()
        {
            UserSettings.GetSettings().EarthworkProcessorSettings.LabelSettings = LabelSettings.Model;
            // Display orders are copied onto the full list first, so the columns stored next carry
            // the user's reordering.
            SaveDisplayColumns();

            UserSettings.GetSettings().EarthworkProcessorSettings.LabelSettings.DataColumns = LabelDataColumns.ToList();
        }

        private void SaveDisplayColumns()
        {
            try
            {
                foreach (var item in DisplayLabelDataColumns)
                {
                    // If no full-list column has the name, FirstOrDefault yields null and the
                    // assignment throws; the catch reports it and the remaining items are not
                    // copied.
                    LabelDataColumns.Where(dc => dc.Name.Equals(item.Name)).FirstOrDefault().DisplayOrder = item.DisplayOrder;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Failed to save display columns", WindowHandle);
            }
        }

        private void UpdateSnF(int index)
        {
            // After a swap, sorting by DisplayOrder puts the moved column at the given index,
            // which is then reselected; RaisePropertyChanged(null) notifies every property.
            DisplayLabelDataColumns = DisplayLabelDataColumns.OrderBy(i => i.DisplayOrder).ToList();
            SelectedLabelColumn = null;
            SelectedLabelColumn = DisplayLabelDataColumns[index];
            RaisePropertyChanged(null);
        }

        private bool IsLabelColumnSelected(object o)
        {
            return SelectedLabelColumn != null;
        }

        private void MoveUpLabel(object o)
        {
            // Example: orders [1,2,3] with the column at index 2 selected; it takes order 2 and
            // its neighbour takes 3, so after the sort it sits at index 1. A column already first
            // is left alone.
            var idx = DisplayLabelDataColumns.IndexOf(SelectedLabelColumn);
            var temp = SelectedLabelColumn.DisplayOrder;

            if (idx != 0)
            {
                var temp1 = DisplayLabelDataColumns[idx - 1].DisplayOrder;
                DisplayLabelDataColumns[idx].DisplayOrder = temp1;
                DisplayLabelDataColumns[idx - 1].DisplayOrder = temp;
                UpdateSnF(idx - 1);
            }
        }

        private void MoveDownLabel(object o)
        {
            var idx = DisplayLabelDataColumns.IndexOf(SelectedLabelColumn);
            var temp = SelectedLabelColumn.DisplayOrder;

            // Mirror of MoveUpLabel: the last column cannot move down, and otherwise the column
            // swaps orders with the one after it.
            if (idx != DisplayLabelDataColumns.Count - 1)
            {
                var temp1 = DisplayLabelDataColumns[idx + 1].DisplayOrder;
                DisplayLabelDataColumns[idx].DisplayOrder = temp1;
                DisplayLabelDataColumns[idx + 1].DisplayOrder = temp;
                UpdateSnF(idx + 1);
            }
        }

        private void AddDeleteLabel(object o)
        {
            var addDeleteDataWindow = new AddDeleteDataColumnWindow(LabelDataColumns.ToList(), false)
            {
                Owner = _optionWindowViewModel.HandleOwnerWindow()
            };

            var results = addDeleteDataWindow.ShowDialog();

            // Runs only when the dialog returns true; a false or null result leaves both lists
            // unchanged.
            if (results == true)
            {
                ((AddDeleteDataColumnViewModel)addDeleteDataWindow.DataContext).UpdateDisplayDataColumnChanges(LabelDataColumns.ToList());

                // Orders from the current display list are written back before that list is
                // rebuilt, so reordering done before opening the dialog is kept.
                SaveDisplayColumns();

                // The display list is rebuilt from the shown columns only, sorted, and copied.
                DisplayLabelDataColumns = LabelDataColumns.Where(i => i.IsDisplayed).OrderBy(i => i.DisplayOrder).ToList()
                                                          .Select(dc => dc.Copy()).ToList();
                // The selection is restored by name and becomes null if that column is no longer
                // shown.
                SelectedLabelColumn = DisplayLabelDataColumns.FirstOrDefault(dc => dc.Name.Equals(SelectedLabelColumn?.Name));
                RaisePropertyChanged(null);
            }
        }

        private void FieldFormatting(object o)
        {
            DataColumn dataColumn;

            // The dialog edits a clone, so cancelling leaves both lists untouched; when formatting
            // is applied, the returned column's display name and numeric formatting are written to
            // the full-list entry and the display entry.
            if (FieldFormattingWindow.IsFormattingApplied(new FieldFormattingViewModel(SelectedLabelColumn.Clone()), _optionWindowViewModel.HandleOwnerWindow(), out dataColumn))
            {
                // The full list is matched by name, since the display list holds copies; the
                // display list is matched by reference.
                var selectedDCIndex = LabelDataColumns.IndexOf(LabelDataColumns.FirstOrDefault(dc => dc.Name.Equals(SelectedLabelColumn.Name)));
                var selectedDCIndex2 = DisplayLabelDataColumns.IndexOf(SelectedLabelColumn);
                
                LabelDataColumns[selectedDCIndex].DisplayName = DisplayLabelDataColumns[selectedDCIndex2].DisplayName = dataColumn.DisplayName;
                LabelDataColumns[selectedDCIndex].NumericFieldFormattings = DisplayLabelDataColumns[selectedDCIndex2].NumericFieldFormattings = dataColumn.NumericFieldFormattings;

                // Selects the edited column in the display list.
                SelectedLabelColumn = DisplayLabelDataColumns[selectedDCIndex2];
            }
        }
    }
}
