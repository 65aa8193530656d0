// Part of the replacement for Infragistics.Win.UltraWinGrid.UltraGridBand and the band collections (members
// ParameterJammer calls): a level of a grid bound to a list of objects (the objects' own properties are its columns; a
// property holding a list of objects gives the next band's rows), its look, and the child rows a row holds.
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
            PropertyDescriptor[] properties = plain ? new PropertyDescriptor[0] : TypeDescriptor.GetProperties(itemType).Cast<PropertyDescriptor>().ToArray();
            ChildList = properties.FirstOrDefault(p => p.PropertyType != typeof(string) && typeof(IList).IsAssignableFrom(p.PropertyType));
            Columns = new ColumnsCollection(plain
                ? new List<UltraGridColumn> { new UltraGridColumn(grid, "Value", 0, null) }
                : properties.Where(p => p != ChildList).Select((p, i) => new UltraGridColumn(grid, p.Name, i, p)).ToList());
        }

        /// <summary>The property whose list gives the next band's rows (none on the last band).</summary>
        internal PropertyDescriptor ChildList { get; }

        public int Index { get; }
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

    public partial class BandsCollection
    {
        internal void Clear() => _bands.Clear();
        internal UltraGridBand Add(UltraGridBand band) { _bands.Add(band); return band; }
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
        /// <summary>The bands of a bound list of objects (none while the grid shows a data table).</summary>
        internal BandsCollection ObjectBands { get; } = new BandsCollection();

        public AutoFitStyle AutoFitStyle { get; set; }
    }
}
