// Replacement for Infragistics.Win.ValueListItemsCollection: a value list's items.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win
{
    public class ValueListItemsCollection : IEnumerable<ValueListItem>
    {
        private readonly List<ValueListItem> _items = new List<ValueListItem>();

        public int Count => _items.Count;

        public ValueListItem Add(object dataValue)
        {
            var item = new ValueListItem(dataValue);
            _items.Add(item);
            return item;
        }

        public IEnumerator<ValueListItem> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
