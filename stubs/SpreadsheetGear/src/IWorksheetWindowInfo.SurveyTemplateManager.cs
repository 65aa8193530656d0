// Stands in for SpreadsheetGear.IWorksheetWindowInfo: the window settings of a worksheet.
namespace SpreadsheetGear
{
    public partial interface IWorksheetWindowInfo
    {
        /// <summary>Freezes the rows above and the columns left of the selected cell.</summary>
        bool FreezePanes { get; set; }
    }
}
