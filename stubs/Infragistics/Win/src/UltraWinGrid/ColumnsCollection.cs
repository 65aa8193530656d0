// Replacement for Infragistics.Win.UltraWinGrid.ColumnsCollection: a band's columns, the data's and those added to it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly UltraGrid _grid;

        internal ColumnsCollection(UltraGrid grid) { _grid = grid; }

        public int Count => _grid.Columns.Count;
        public UltraGridColumn this[int index] => _grid.Columns[index];
        public UltraGridColumn this[string key] => _grid.Columns.FirstOrDefault(c => c.Key == key) ?? throw new KeyNotFoundException(key);

        public bool Exists(string key) => _grid.Columns.Any(c => c.Key == key);

        /// <summary>Adds a column that holds its own values.</summary>
        public UltraGridColumn Add(string key) =>
            Exists(key) ? throw new System.ArgumentException("A column named " + key + " exists.") : _grid.AddUnbound(key);

        public IEnumerator<UltraGridColumn> GetEnumerator() => _grid.Columns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
