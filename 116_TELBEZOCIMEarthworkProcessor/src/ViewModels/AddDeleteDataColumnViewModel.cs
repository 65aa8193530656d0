/*
 * Builds a show/hide checklist of every input data column. The constructor checks each entry from
 * the matching column's IsDisplayed, the user edits the checks through DataColumns, and
 * UpdateExistingColumns copies them back onto the passed list, matching by exact name both ways.
 */
using TELBEZO.CIM.PipePlanner.Wrappers;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.UserControls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;


namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    internal partial class AddDeleteDataColumnViewModel : BindableBase
    {
        ObservableCollection<CheckedListItem<string>> _dataColumns;
        public ObservableCollection<CheckedListItem<string>> DataColumns
        {
            get => _dataColumns;
            set
            {
                _dataColumns = value;
                // A null property name tells WPF bindings that every property changed.
                OnPropertyChanged(null);
            }
        }
        /// <summary>
        /// SHOW/HIDE Columns
        /// </summary>
        /// <param name="existingColumnList">List of all reference data columns</param>
        public AddDeleteDataColumnViewModel(List<DataColumn> existingColumnList)
        {
            ObservableCollection<CheckedListItem<string>> dataColumns = new ObservableCollection<CheckedListItem<string>>();
            //List all reference data columns

            foreach (DataColumn dataColumn in EarthworkProcessor.GET_INPUT_DATACOLUMNS())
            {
                // The check state is the IsDisplayed of the first existing column with the same
                // case-sensitive name, or the default value when none matches; with inputs A, B, C
                // and existing A shown, B hidden, A is checked, B unchecked and C takes the
                // default.
                dataColumns.Add(new CheckedListItem<string>(
                    dataColumn.Name,
                    existingColumnList.Where(dc => dc.Name.Equals(dataColumn.Name)).Select(i => i.IsDisplayed).FirstOrDefault(),
                    true));
            }
            DataColumns = dataColumns;
        }
        /// <summary>
        /// Update the existing columns which is shown or hide
        /// </summary>
        /// <param name="existingColumnList"></param>
        internal void UpdateExistingColumns(List<DataColumn> existingColumnList)
        {
            foreach (var checkedListItem in DataColumns)
            {
                // Each entry's check is written to the first existing column with that name.
                existingColumnList.Where(dc => dc.Name.Equals(checkedListItem.Item)).FirstOrDefault().IsDisplayed = checkedListItem.IsChecked;
            }
        }
    }
}
