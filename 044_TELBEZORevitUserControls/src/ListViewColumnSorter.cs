using System.Collections;
using System.Windows.Forms;

namespace TELBEZO.Revit.UserControls
{
    /// <summary>
    /// Class Name: ListViewColumnSorter
    /// Ststic/Non-Static: Non-Static
    /// Purpose Description: Sorts One column at a time of the given list view.
    /// Pramaeters: No Direct parameters passed to the Fucntion. AFter Invoking the instance of Variables passed to this function.
    /// Return type : Returns the List of Items in Sorted Order.
    /// </summary>
    internal class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Purpose Description: To specify the column to be sorted.
        /// </summary>
        private int m_columnToSort;

        /// <summary>
        /// Purpose Description: To specify the order in which to sort.
        /// </summary>
        private SortOrder m_orderOfSort;

        /// <summary>
        /// Purpose Description: Case insensitive comparer object
        /// </summary>
        private CaseInsensitiveComparer m_objectCompare;

        /// <summary>
        /// Class object Initalization.
        /// </summary>
        public ListViewColumnSorter()
        {
            //Initalizes the value 0 to Column to Sort value.
            m_columnToSort = 0;
            //Initalizes None as the SortOrder.
            m_orderOfSort = SortOrder.None;

            // Comparison uses the current culture without regard to case, so "abc" and "ABC"
            // compare as equal.
            m_objectCompare = new System.Collections.CaseInsensitiveComparer();
        }

        /// <summary>
        /// Does a case initensitve compare on the element.
        /// </summary>
        /// <param name="x">Object x</param>
        /// <param name="y">Object y</param>
        /// <returns>Returns the Compare result.</returns>
        public int Compare(object x, object y)
        {
            // Both arguments must be ListViewItem; any other type makes the casts throw.
            int compareResult;
            //Cast the Objects formated as string
            ListViewItem listView1 = (ListViewItem)x;
            ListViewItem listView2 = (ListViewItem)y;

            //Compare two items...
            compareResult = m_objectCompare.Compare(listView1.SubItems[m_columnToSort].Text, listView2.SubItems[m_columnToSort].Text);

            //Ascending comparing...
            if (m_orderOfSort == SortOrder.Ascending)
            {
                return compareResult;
            }
            //Descending...
            else if (m_orderOfSort == SortOrder.Descending)
            {
                // Descending negates the ascending result instead of swapping the arguments.
                return (-compareResult);
            }
            //Equal...
            else
            {
                // With SortOrder.None every pair compares equal, so the sort gives no order.
                return 0;
            }
        }

        /// <summary>
        /// Inshorts getting and setting for columnnum..
        /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0')
        /// </summary>
        public int ColumnToSort
        {
            set
            {
                // No range check is done here; an out-of-range column fails only when Compare
                // runs.
                m_columnToSort = value;
            }
            get
            {
                return m_columnToSort;
            }
        }

        /// <summary>
        /// Gets or sets the order of sorting to apply, |(for example, 'Ascending' or 'Descending')
        /// </summary>
        public SortOrder OrderOfSort
        {
            set
            {
                // Assign this before calling Sort on the list view, because the order is read on
                // each comparison.
                m_orderOfSort = value;
            }
            get
            {
                return m_orderOfSort;
            }
        }
    }
}
