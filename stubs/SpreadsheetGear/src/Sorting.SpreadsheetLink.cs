// Stands in for SpreadsheetGear's sorting types: the direction of a sort key, how text that looks like numbers is
// sorted, whether rows or columns are sorted, and a key (a column or row of the range counted from zero).
// SortOrder is kept in SpreadsheetGear.Sorting: in namespace SpreadsheetGear it would clash with PipePlanner's own
// SortOrder where both namespaces are imported.
namespace SpreadsheetGear.Sorting
{
    public enum SortOrder { Ascending, Descending }
}

namespace SpreadsheetGear
{
    using SpreadsheetGear.Sorting;

    public enum SortDataOption { Normal, TextAsNumbers }

    public enum SortOrientation { Rows, Columns }

    public class SortKey
    {
        public SortKey(int key, SortOrder order, SortDataOption dataOption)
        {
            Key = key; Order = order; DataOption = dataOption;
        }

        public int Key { get; }
        public SortOrder Order { get; }
        public SortDataOption DataOption { get; }
    }
}
