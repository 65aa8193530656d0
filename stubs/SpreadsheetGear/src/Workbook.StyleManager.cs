// Stands in for SpreadsheetGear's workbook (members StyleManager calls).
namespace SpreadsheetGear
{
    internal partial class Workbook
    {
        public IWorksheets Sheets => Worksheets;

        /// <summary>Saves the workbook to the file it was opened from.</summary>
        public void Save() => book.Save();
    }
}
