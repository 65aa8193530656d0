// Stands in for SpreadsheetGear.IRange (members SpreadsheetLink calls): whether it spans whole rows or columns, and
// sorting its rows by keys.
namespace SpreadsheetGear
{
    public partial interface IRange
    {
        bool IsEntireRows { get; }
        bool IsEntireColumns { get; }
        void Sort(SortOrientation orientation, bool ignoreCase, params SortKey[] keys);
    }
}
