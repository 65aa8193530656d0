// Replacement for Infragistics.Win.UltraWinGrid members ModelCompare calls: a row's parent row and appearances, a column's
// cell appearance, collapsing rows, the layout's scroll bars and the override's expansion indicator.
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public enum Scrollbars { Default, None, Horizontal, Vertical, Both, Automatic }
    public enum ShowExpansionIndicator { Default, Always, Never, CheckOnExpand, CheckOnDisplay }

    public partial class UltraGridRow
    {
        /// <summary>The row this row is a child row of (null for a row of the grid's first band).</summary>
        public UltraGridRow ParentRow { get; internal set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance CellAppearance { get; set; } = new Appearance();
    }

    public partial class UltraGridColumn
    {
        public Appearance CellAppearance { get; set; } = new Appearance();
    }

    public partial class RowsCollection
    {
        /// <summary>Hides the child rows of every row (and of their rows too, when recursive).</summary>
        public void CollapseAll(bool recursive)
        {
            foreach (UltraGridRow row in _rows)
            {
                row.Expanded = false;
                if (recursive) foreach (UltraGridChildBand child in Enumerable.Range(0, row.ChildBands.Count).Select(i => row.ChildBands[i])) child.Rows.CollapseAll(true);
            }
            _rows.FirstOrDefault()?.Grid?.Redisplay();
        }
    }

    public partial class UltraGridLayout
    {
        public Scrollbars Scrollbars { get; set; }
    }

    public partial class UltraGridOverride
    {
        public ShowExpansionIndicator ExpansionIndicator { get; set; }
    }
}
