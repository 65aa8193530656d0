// Stands in for SpreadsheetGear.IRange (members EarthworkProcessor calls): merging.
namespace SpreadsheetGear
{
    public partial interface IRange
    {
        void Merge();
        void UnMerge();
    }
}
