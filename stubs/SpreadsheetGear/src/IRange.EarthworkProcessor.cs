// Stands in for SpreadsheetGear.IRange (members EarthworkProcessor calls): cell count, clearing, merging.
namespace SpreadsheetGear
{
    public partial interface IRange
    {
        int CellCount { get; }
        void ClearContents();
        void ClearFormats();
        void Merge();
        void UnMerge();
    }
}
