// Replacement for Infragistics.Win.UltraWinGrid.UltraGridBand and the band collections: a level of a grid bound to a
// list of objects (the objects' own properties are its columns; a property holding a list of objects is the next band's
// rows) and the child rows a row holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridBand
    {
        internal UltraGridBand(UltraGrid grid, int index, Type itemType)
        {
            Index = index;
            bool plain = itemType.IsPrimitive || itemType == typeof(string) || itemType == typeof(object);
            Properties = plain ? new PropertyDescriptor[0] : TypeDescriptor.GetProperties(itemType).Cast<PropertyDescriptor>().ToArray();
            ChildList = Properties.FirstOrDefault(p => p.PropertyType != typeof(string) && typeof(IList).IsAssignableFrom(p.PropertyType));
            Columns = new ColumnsCollection(plain
                ? new List<UltraGridColumn> { new UltraGridColumn(grid, "Value", 0, null) }
                : Properties.Where(p => p != ChildList).Select((p, i) => new UltraGridColumn(grid, p.Name, i, p)).ToList());
        }

        internal PropertyDescriptor[] Properties { get; }

        /// <summary>The property whose list gives the next band's rows (none on the last band).</summary>
        internal PropertyDescriptor ChildList { get; }

        public int Index { get; }
        public ColumnsCollection Columns { get; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public bool HeaderVisible { get; set; } = true;
        public bool ColHeadersVisible { get; set; } = true;

        /// <summary>The type of the items of a list (its element type, else that of its first item).</summary>
        internal static Type ItemType(IEnumerable list)
        {
            Type generic = list.GetType().GetInterfaces().Concat(new[] { list.GetType() })
                .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IList<>));
            return generic?.GetGenericArguments()[0] ?? list.Cast<object>().FirstOrDefault()?.GetType() ?? typeof(object);
        }
    }

    public partial class BandsCollection : IEnumerable<UltraGridBand>
    {
        private readonly List<UltraGridBand> _bands = new List<UltraGridBand>();

        public int Count => _bands.Count;
        public UltraGridBand this[int index] => _bands[index];

        internal void Clear() => _bands.Clear();
        internal UltraGridBand Add(UltraGridBand band) { _bands.Add(band); return band; }

        public IEnumerator<UltraGridBand> GetEnumerator() => _bands.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> _columns;

        internal ColumnsCollection(List<UltraGridColumn> columns) { _columns = columns; }

        public int Count => _columns.Count;
        public UltraGridColumn this[int index] => _columns[index];
        public UltraGridColumn this[string key] => _columns.First(c => c.Key == key);

        public IEnumerator<UltraGridColumn> GetEnumerator() => _columns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class ChildBandsCollection
    {
        private readonly List<UltraGridChildBand> _childBands;

        internal ChildBandsCollection(List<UltraGridChildBand> childBands) { _childBands = childBands; }

        public int Count => _childBands.Count;
        public UltraGridChildBand this[int index] => _childBands[index];
    }

    public partial class UltraGridChildBand
    {
        internal UltraGridChildBand(List<UltraGridRow> rows) { Rows = new RowsCollection(rows); }

        public RowsCollection Rows { get; }
    }

    public partial class UltraGridLayout
    {
        public BandsCollection Bands { get; } = new BandsCollection();
        public AutoFitStyle AutoFitStyle { get; set; }
    }
}
