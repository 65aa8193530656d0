using System.Collections;
using System.Windows.Forms;

namespace TELBEZO.Revit.SharedParametersFileTools
{
    /// <summary>
    /// Sorts the items of a list view by the text of one column, in the order set (the parameter
    /// chooser sorts on column clicks; no file in the tree holds this class).
    /// </summary>
    internal class ListViewColumnSorter : IComparer
    {
        private readonly CaseInsensitiveComparer comparer = new CaseInsensitiveComparer();

        public int SortColumn { get; set; }

        public SortOrder Order { get; private set; } = SortOrder.None;

        public void SetSortOrder(SortOrder order) { Order = order; }

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None) return 0;
            int result = comparer.Compare(((ListViewItem)x).SubItems[SortColumn].Text, ((ListViewItem)y).SubItems[SortColumn].Text);
            return Order == SortOrder.Ascending ? result : -result;
        }
    }
}
