// Stands in for SpreadsheetGear's range (members DataWizard calls): deleting cells through ClosedXML.
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Range
    {
        public void Delete(DeleteShiftDirection shiftDirection) =>
            XLRange.Delete(shiftDirection == DeleteShiftDirection.Left ? XLShiftDeletedCells.ShiftCellsLeft : XLShiftDeletedCells.ShiftCellsUp);
    }
}
