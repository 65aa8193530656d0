// Stands in for SpreadsheetGear.IRange (member SpreadsheetLink calls): sorting its rows by keys.
namespace SpreadsheetGear
{
    public partial interface IRange
    {
        void Sort(SortOrientation orientation, bool ignoreCase, params SortKey[] keys);
    }
}
