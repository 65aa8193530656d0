// Replacement for Infragistics.Win.UltraWinListView.UltraListViewItemsCollection: the items of a list, in order, kept
// in step with the ListViewItems that show them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewItemsCollection : IEnumerable
    {
        private readonly List<UltraListViewItem> items = new List<UltraListViewItem>();
        private readonly UltraListView owner;

        internal UltraListViewItemsCollection(UltraListView owner) { this.owner = owner; }

        public int Count => items.Count;

        public UltraListViewItem this[int index] => items[index];

        public UltraListViewItem Add(UltraListViewItem item)
        {
            Insert(items.Count, item);
            return item;
        }

        public void Insert(int index, UltraListViewItem item)
        {
            items.Insert(index, item);
            owner.ViewItems.Insert(index, item.ViewItem);
        }

        public int IndexOf(UltraListViewItem item) => items.IndexOf(item);

        public void RemoveAt(int index)
        {
            owner.ViewItems.Remove(items[index].ViewItem);
            items.RemoveAt(index);
        }

        public void Clear()
        {
            items.Clear();
            owner.ViewItems.Clear();
        }

        public UltraListViewItemEnumerator GetEnumerator() => new UltraListViewItemEnumerator(items);

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>Walks a copy of the items, so the list may change while it is walked.</summary>
        public sealed class UltraListViewItemEnumerator : IEnumerator, IDisposable
        {
            private readonly List<UltraListViewItem> items;
            private int index = -1;

            internal UltraListViewItemEnumerator(List<UltraListViewItem> items) { this.items = new List<UltraListViewItem>(items); }

            public UltraListViewItem Current => items[index];

            object IEnumerator.Current => Current;

            public bool MoveNext() => ++index < items.Count;

            public void Reset() { index = -1; }

            public void Dispose() { }
        }
    }
}
