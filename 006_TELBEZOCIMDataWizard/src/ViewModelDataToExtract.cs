/*
 * Holds the column names shown as a checkable list and writes each item's checked state back onto
 * the matching data column, so the user's choices decide which columns are displayed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TELBEZO.C3D.Shared.Models;
using System.Linq;

namespace TELBEZO.CIM.DataWizard {
    class ViewModelDataToExtract : TELBEZO.C3D.Shared.ViewModels.CivilViewModelBase {
        ObservableCollection<CheckedListItem<string>> _DataColumns;
        public ObservableCollection<CheckedListItem<string>> DataColumns {
            get => _DataColumns;
            set {
                _DataColumns = value;
                RaisePropertyChanged();
            }
        }

        internal void UpdateColumns(List<DataColumn> ColumnsToUpdate) {
            foreach (CheckedListItem<string> checkedListItem in _DataColumns) {
                // The column is found by exact, case-sensitive Name equality, and only the first
                // column with that name gets the item's IsChecked value as its IsDisplayed flag.
                ColumnsToUpdate.FirstOrDefault(dc => dc.Name.Equals(checkedListItem.Item)).IsDisplayed = checkedListItem.IsChecked;
            }
        }
    }
}
