/*
 * Pairs a value with a change-notifying checked flag, and copies the checked state of a list of
 * named column entries back onto matching column settings. ViewModelDataToExtract holds the
 * checkbox list, and ApplyDataColumnSettings matches each entry to a DataColumn by exact name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace TELBEZO.CIM.DataWizard
{
  /// <summary>
  /// Wrapper object to pair a checkbox with an item
  /// </summary>
  public class CheckedListItem<T> : INotifyPropertyChanged
  {
    /// <summary>
    /// Raised by both setters on every assignment, even when the new value equals the old one.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    private bool _isChecked;
    private T _item;

    public CheckedListItem()
    {
      _item = default(T);
      _isChecked = false;
    }

    public CheckedListItem(T item, bool isChecked = false)
    {
      _item = item;
      _isChecked = isChecked;
    }

    public T Item { 
      get { return _item; }
      set 
      {
        _item = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(nameof(Item)));
      }
    }

    public bool IsChecked { 
      get { return _isChecked; }
      set 
      {
        this._isChecked = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(nameof(IsChecked)));
      }
    }
  }

  class ViewModelDataToExtract : ViewModelBase
  {

    ObservableCollection<CheckedListItem<string>> _dataColumns;

    /// <summary>
    /// Replacing the whole collection sends a notification with a null property name.
    /// </summary>
    public ObservableCollection<CheckedListItem<string>> DataColumns { get { return _dataColumns; } set { _dataColumns = value; NotifyPropertyChanged(null); } }

    internal void ApplyDataColumnSettings(List<DataColumn> dataColumns)
    {
      // _dataColumns must be set first, and every entry's text must exactly equal the Name of some
      // DataColumn (case-sensitive), because FirstOrDefault otherwise yields null here.
      foreach (CheckedListItem<string> checkedListItem in _dataColumns)
      {
        var displayColumn = dataColumns.FirstOrDefault(dc => dc.Name.Equals(checkedListItem.Item));
        displayColumn.IsDisplayed = checkedListItem.IsChecked;
      }
    }
  }
}
