// Replacement for Infragistics.Win.UltraWinGrid.ColumnsCollection: a band's columns, the data's and those added to it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly UltraGrid _grid;
        private readonly List<UltraGridColumn> _own;

        internal ColumnsCollection(UltraGrid grid) { _grid = grid; }

        /// <summary>The columns of a band of a bound list of objects (the grid's columns are those of its data table).</summary>
        internal ColumnsCollection(List<UltraGridColumn> columns) { _own = columns; }

        private List<UltraGridColumn> Items => _own ?? _grid.Columns;

        public int Count => Items.Count;
        public UltraGridColumn this[int index] => Items[index];
        public UltraGridColumn this[string key] => Items.FirstOrDefault(c => c.Key == key) ?? throw new KeyNotFoundException(key);

        public bool Exists(string key) => Items.Any(c => c.Key == key);

        /// <summary>Adds a column that holds its own values.</summary>
        public UltraGridColumn Add(string key) =>
            Exists(key) ? throw new System.ArgumentException("A column named " + key + " exists.") : _grid.AddUnbound(key);

        public IEnumerator<UltraGridColumn> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
