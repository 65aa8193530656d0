/*
 * Holds the checkbox items for the columns dialog and copies their check states back onto the
 * matching DataColumn objects when asked.
 */
using TELBEZO.C3D.Shared.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace TELBEZO.CIM.DataWizard
{
    internal class ViewModelDataToExtract : CivilViewModelBase
    {
        ObservableCollection<CheckedListItem<string>> dataColumns;
        public ObservableCollection<CheckedListItem<string>> DataColumns
        {
            get => dataColumns;
            set
            {
                dataColumns = value;
                RaisePropertyChanged();
            }
        }

        internal void UpdateDisplayStatus(List<DataColumn> dataColumns)
        {
            // For each item, finds the first column whose Name equals the item text exactly, case
            // included, and sets its IsDisplayed from the check state.
            foreach (CheckedListItem<string> checkedListItem in this.dataColumns)
            {
                DataColumn column = dataColumns.FirstOrDefault(dc => dc.Name.Equals(checkedListItem.Item));
                column.IsDisplayed = checkedListItem.IsChecked;
            }
        }
    }
}
