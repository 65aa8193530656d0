/*
 * Adds and removes batches of items on an observable collection while raising one set of change
 * notifications per batch instead of one per item. AddRange and RemoveRange edit the inner Items
 * list directly, then raise Count, indexer and Reset events, and Reset clears the list before
 * reusing AddRange.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace TELBEZO.Wpf.Shared.Collections
{
  public class ObservableRangeCollection<T> : ObservableCollection<T>
  {
    public ObservableRangeCollection()
    {
    }

    public ObservableRangeCollection(IEnumerable<T> collection) : base(collection)
    {
    }

    /// <summary>
    /// Writing to Items skips the per-item change events, so views only refresh from the three
    /// events below, which are raised even when the range is empty.
    /// </summary>
    public void AddRange(IEnumerable<T> range)
    {
      if (range is null) return;

      foreach (T item in range)
        Items.Add(item);

      OnPropertyChanged(new PropertyChangedEventArgs("Count"));
      OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
      OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    public void RemoveRange(IEnumerable<T> range)
    {
      if (range is null) return;

      foreach (T item in range)
        Items.Remove(item);

      OnPropertyChanged(new PropertyChangedEventArgs("Count"));
      OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
      OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    public void Reset(IEnumerable<T> range)
    {
      // Clearing through Items raises nothing itself, so for a non-null range the only
      // notification is the Reset raised by AddRange.
      Items.Clear();
      AddRange(range);
    }
  }
}
