// Replacement for Infragistics.Win.ValueList: a list of values to choose from, in the order it shows them.
using System.Linq;

namespace Infragistics.Win
{
    public class ValueList : IValueList
    {
        public ValueListItemsCollection ValueListItems { get; } = new ValueListItemsCollection();
        public ValueListSortStyle SortStyle { get; set; }

        public int ItemCount => ValueListItems.Count;

        public object GetValue(int index)
        {
            var items = ValueListItems.AsEnumerable();
            if (SortStyle == ValueListSortStyle.Ascending) items = items.OrderBy(i => i.DisplayText);
            else if (SortStyle == ValueListSortStyle.Descending) items = items.OrderByDescending(i => i.DisplayText);
            return items.ElementAt(index).DataValue;
        }
    }
}
