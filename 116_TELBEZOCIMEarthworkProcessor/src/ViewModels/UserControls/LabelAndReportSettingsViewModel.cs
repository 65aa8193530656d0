/*
 * Backs a label settings editor with a working copy of the saved label settings, so edits reach
 * user settings only when SaveLabelSettings runs. It keeps two separate sets of cloned columns.
 * The full list holds every column, and the display list holds only displayed columns, sorted by
 * DisplayOrder, and is the one the move and formatting commands act on. Display orders edited on
 * the display list reach the full list only through SetLabelColumnOrder, by matching names. That
 * sync runs both before saving and before the display list is rebuilt after adding or deleting
 * columns.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.CIM.EarthworkProcessor.Windows;
using Settings = TELBEZO.CIM.EarthworkProcessor.Settings;

#endregion

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls
{
    /// <summary>
    /// ViewModel for the LabelSettingsView
    /// </summary>
    internal class LabelAndReportSettingsViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Owner of this control; its view container becomes the owner window of the add/delete and
        /// field formatting dialogs.
        /// </summary>
        private OptionWindowViewModel earthworkDialogViewModel;

        private IEnumerable<LookupItem> textStylesLookupProvider;

        private LabelSettingsWrapper labelSettings;
        private ObservableCollection<DataColumn> labelDataColumns;
        /// <summary>
        /// Holds clones separate from those in labelDataColumns, so changes here do not show up in
        /// the full list by themselves. Because it is a plain List, bindings only see a new order
        /// when the whole list is replaced.
        /// </summary>
        private List<DataColumn> displayLabelDataColumns;
        private DataColumn selectedLabelColumn;

        /// <summary>
        /// Constructor.
        /// </summary>
        public LabelAndReportSettingsViewModel(OptionWindowViewModel dialog)
        {
            // Cloned so that edits made here leave the stored settings untouched until
            // SaveLabelSettings writes them back.
            this.labelDataColumns =
                new ObservableCollection<DataColumn>(
                    UserSettings.Instance.EarthworkProcessorSettings.LabelSettings.DataColumns.Select(dc => dc.Clone()));

            // Only columns with IsDisplayed set are kept, sorted ascending by DisplayOrder. Each
            // gets its own clone, distinct from the objects in labelDataColumns.
            this.displayLabelDataColumns =
                new List<DataColumn>(
                    UserSettings.Instance.EarthworkProcessorSettings.LabelSettings.DataColumns.Where(i => i.IsDisplayed)
                        .OrderBy(i => i.DisplayOrder).ToList().Select(i => i.Clone()));

            earthworkDialogViewModel = dialog;

            PopulateLabelSettingsProviders();

            // The wrapper wraps a clone, so cancelling the dialog discards changes to these
            // settings too.
            LabelSettings =
                new LabelSettingsWrapper(UserSettings.Instance.EarthworkProcessorSettings.LabelSettings.Clone());

            AddDeleteLabelCommand = new RelayCommand(AddDeleteLabelCommand_Executed);

            MoveUpLabelCommand = new RelayCommand(MoveUpLabelCommand_Executed, MoveCommand_CanExecute);

            MoveDownLabelCommand = new RelayCommand(MoveDownLabelCommand_Executed, MoveCommand_CanExecute);

            // Uses the same CanExecute as the move commands, because formatting also needs a
            // selected column.
            FieldFormattingCommand = new RelayCommand(FieldFormattingCommand_Executed, MoveCommand_CanExecute);
        }

        /// <summary>
        /// Provides the list of Text Styles for lookup
        /// </summary>
        private void PopulateLabelSettingsProviders()
        {
            TextStylesLookupProvider = new TextStyleLookupProvider().GetLookupItems();
        }

        /// <summary>
        /// Saves the label settings
        /// </summary>
        internal void SaveLabelSettings()
        {
            // The wrapper's model is stored first, then its column list is replaced by the working
            // full list below. The display orders must be synced into that list before it is
            // stored.
            UserSettings.Instance.EarthworkProcessorSettings.LabelSettings = LabelSettings.Model;

            SetLabelColumnOrder();

            UserSettings.Instance.EarthworkProcessorSettings.LabelSettings.DataColumns = LabelDataColumns.ToList();
        }

        /// <summary>
        /// Set the display order for the label columns based on the grid columns order since they are dragable
        /// </summary>
        private void SetLabelColumnOrder()
        {
            try
            {
                foreach (DataColumn dc in DisplayLabelDataColumns)
                {
                    // Matches by Name, so names are expected to be unique. A displayed column with
                    // no match gives null, and the resulting exception ends the loop and is
                    // reported through Common.AppException.
                    DataColumn column = LabelDataColumns.Where(i => i.Name.Equals(dc.Name)).FirstOrDefault();

                    column.DisplayOrder = dc.DisplayOrder;
                }
            }
            catch (Exception e)
            {
                Common.AppException(e, Prompt.LabelSettingsViewModelSetLabelColumnOrderException, null);
            }
        }

        /// <summary>
        /// Display order changed
        /// </summary>
        /// <param name="i"></param>
        private void DisplayOrderChanged(int i)
        {
            // Replacing the list with a newly sorted one is what lets the grid see the new order,
            // since changes inside a List raise no notification.
            this.DisplayLabelDataColumns = DisplayLabelDataColumns.OrderBy(n => n.DisplayOrder).ToList();

            // Clearing the selection first makes the grid drop the old selection before the
            // selected item is set again from the replaced list.
            this.SelectedLabelColumn = null;

            this.SelectedLabelColumn = this.DisplayLabelDataColumns[i];

            // A null property name signals that all properties have changed, so every binding
            // refreshes.
            RaisePropertyChanged(null);
        }

        /// <summary>
        /// Dispose method.
        /// </summary>
        public void Dispose()
        {
        }

        #region Command Methods

        /// <summary>
        /// CanExecute MoveCommand.
        /// </summary>
        private bool MoveCommand_CanExecute(object param)
        {
            return SelectedLabelColumn != null;
        }

        /// <summary>
        /// MoveUp (up) Command Executed.
        /// Decrement the order display
        /// </summary>
        private void MoveUpLabelCommand_Executed(object param)
        {
            // Swaps DisplayOrder values rather than list positions, so gaps in the numbering are
            // kept. For example, with orders [1,3,5] and the item at index 2 selected, index 2
            // gets 3 and index 1 gets 5. After the re-sort the moved column sits at index 1 and
            // stays selected.
            int i = DisplayLabelDataColumns.IndexOf(this.SelectedLabelColumn);

            int columnOrder = SelectedLabelColumn.DisplayOrder;

            // The first row cannot move up, so nothing changes.
            if (i != 0)
            {
                int previousColumnOrder = DisplayLabelDataColumns[i - 1].DisplayOrder;

                DisplayLabelDataColumns[i].DisplayOrder = previousColumnOrder;

                DisplayLabelDataColumns[i - 1].DisplayOrder = columnOrder;

                DisplayOrderChanged(i - 1);
            }
        }

        /// <summary>
        /// Move Down ( down) command executed
        /// Increment the display order
        /// </summary>
        private void MoveDownLabelCommand_Executed(object param)
        {
            int i = DisplayLabelDataColumns.IndexOf(this.SelectedLabelColumn);

            int columnOrder = SelectedLabelColumn.DisplayOrder;

            // The last row cannot move down, so nothing changes.
            if (i != DisplayLabelDataColumns.Count - 1)
            {
                int previousColumnOrder = DisplayLabelDataColumns[i + 1].DisplayOrder;

                DisplayLabelDataColumns[i].DisplayOrder = previousColumnOrder;

                DisplayLabelDataColumns[i + 1].DisplayOrder = columnOrder;

                DisplayOrderChanged(i + 1);
            }
        }

        /// <summary>
        /// AddDelete Label Dialog Box Command
        /// </summary>
        private void AddDeleteLabelCommand_Executed(object param)
        {
            // The dialog receives a new list that holds the same DataColumn objects as the full
            // list.
            var dlg =
                new AddDeleteDataColumnWindow(this.LabelDataColumns.ToList(), false)
                {
                    Owner = earthworkDialogViewModel.ViewContainer()
                };

            bool? result = dlg.ShowDialog();

            if (result == true)
            {
                ((AddDeleteDataColumnViewModel)dlg.DataContext).LoadDataColumns(this.LabelDataColumns.ToList());

                // Copies the current display orders into the full list before the display list is
                // rebuilt from it. Without this, any reordering made since the last sync would be
                // lost.
                this.SetLabelColumnOrder();

                this.DisplayLabelDataColumns =
                    this.LabelDataColumns.Where(i => i.IsDisplayed)
                        .OrderBy(i => i.DisplayOrder)
                        .ToList()
                        .Select(i => i.Clone())
                        .ToList();
                // Restores the selection by name. It becomes null if the column is no longer
                // displayed or nothing was selected before.
                this.SelectedLabelColumn = this.DisplayLabelDataColumns.FirstOrDefault(c => c.Name.Equals(this.SelectedLabelColumn?.Name));

                RaisePropertyChanged(null);
            }
        }

        /// <summary>
        /// Launch Field Formatting window
        /// </summary>
        private void FieldFormattingCommand_Executed(object param)
        {
            DataColumn dataColumn;

            // A deep clone is edited, so cancelling the window leaves both lists unchanged.
            bool result =
                FieldFormattingWindow.ShowFormattingWindow(new FieldFormattingViewModel(SelectedLabelColumn.DeepClone()),
                    earthworkDialogViewModel.ViewContainer(), out dataColumn);

            if (result)
            {
                // The full list is searched by name because its objects differ from the display
                // list's clones. The display list is searched by reference to the selected item.
                int index = this.LabelDataColumns.IndexOf(
                    this.LabelDataColumns.FirstOrDefault(i => i.Name.Equals(this.SelectedLabelColumn.Name)));

                int displayIndex = this.DisplayLabelDataColumns.IndexOf(this.SelectedLabelColumn);

                // we are only updating the display name and the numeric field formattings
                // we are not updating the whole data column because we dont want to overwrite the following properties in the .IsDisplayed and .DisplayOrder
                this.LabelDataColumns[index].DisplayName =
                    this.DisplayLabelDataColumns[displayIndex].DisplayName =
                        dataColumn.DisplayName;

                this.LabelDataColumns[index].NumericFieldFormattings =
                    this.DisplayLabelDataColumns[displayIndex].NumericFieldFormattings =
                        dataColumn.NumericFieldFormattings;

                // The selection now points at the updated display list entry.
                this.SelectedLabelColumn = this.DisplayLabelDataColumns[displayIndex];
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// TextStyleslookupProvider
        /// </summary>
        public IEnumerable<LookupItem> TextStylesLookupProvider
        {
            // No change notification is raised here. The value is set in the constructor, before
            // any view reads it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return textStylesLookupProvider;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                textStylesLookupProvider = value;
            }
        }

        /// <summary>
        /// Settings (assigned to the data grid)
        /// </summary>
        public LabelSettingsWrapper LabelSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return labelSettings;
            }
            // Assigning a new wrapper raises no change notification, so bound views keep showing
            // the old one.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                labelSettings = value;
            }
        }

        /// <summary>
        /// Data table (both table types are the same)
        /// </summary>
        public ObservableCollection<DataColumn> LabelDataColumns
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.labelDataColumns;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.labelDataColumns = value;

                RaisePropertyChanged("LabelDataColumns");
            }
        }

        /// <summary>
        /// Display Columns
        /// </summary>
        public List<DataColumn> DisplayLabelDataColumns
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.displayLabelDataColumns;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Raises a notification, which is how a re-sorted or rebuilt list reaches the
                // grid.
                this.displayLabelDataColumns = value;

                RaisePropertyChanged("DisplayLabelDataColumns");
            }
        }

        /// <summary>
        /// Represents the currently selected data column in the grid
        /// </summary>
        public DataColumn SelectedLabelColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.selectedLabelColumn;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Raises a notification on every set, even when the value is unchanged. This is
                // what makes reselecting the same object refresh the bound views.
                this.selectedLabelColumn = value;

                RaisePropertyChanged("SelectedLabelColumn");
            }
        }

        /// <summary>
        /// AddDelete Label Command
        /// </summary>
        public ICommand AddDeleteLabelCommand { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }

        /// <summary>
        /// MoveUp Command
        /// </summary>
        public ICommand MoveUpLabelCommand { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }

        /// <summary>
        /// MoveDown Command
        /// </summary>
        public ICommand MoveDownLabelCommand { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }

        /// <summary>
        /// Display the Field Formatting window
        /// </summary>
        public ICommand FieldFormattingCommand { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }


        #endregion
    }
}
