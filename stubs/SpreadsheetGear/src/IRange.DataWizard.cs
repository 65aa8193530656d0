// Stands in for SpreadsheetGear's range (members DataWizard calls): deleting the range's cells.
namespace SpreadsheetGear
{
    public partial interface IRange
    {
        /// <summary>Deletes the range's cells; the cells right of it (Left) or below it (Up) move in.</summary>
        void Delete(DeleteShiftDirection shiftDirection);
    }
}
