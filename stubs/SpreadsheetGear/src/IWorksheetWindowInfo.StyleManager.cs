// Stands in for SpreadsheetGear.IWorksheetWindowInfo (members StyleManager calls): the rows above the split.
namespace SpreadsheetGear
{
    public partial interface IWorksheetWindowInfo
    {
        int SplitRows { get; set; }
    }
}
