// Stands in for SpreadsheetGear's range (members EarthworkProcessor calls) over a ClosedXML worksheet: merging.
namespace SpreadsheetGear
{
    internal partial class Range
    {
        public void Merge() => XLRange.Merge();

        public void UnMerge() => XLRange.Unmerge();
    }
}
