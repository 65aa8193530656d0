// Part of the replacement for Infragistics.Win.UltraWinGrid.SelectedRowsCollection: the selected rows themselves.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class SelectedRowsCollection : IEnumerable<UltraGridRow>
    {
        private IEnumerable<UltraGridRow> SelectedOf() => (_view.Parent as UltraGrid)?.Rows.Where(r => r.Selected) ?? Enumerable.Empty<UltraGridRow>();

        public bool Contains(UltraGridRow row) => row != null && SelectedOf().Contains(row);

        public IEnumerator<UltraGridRow> GetEnumerator() => SelectedOf().ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
