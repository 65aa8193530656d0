// Stands in for SpreadsheetGear.IRange (members PipePlanner calls): its worksheet, whether it holds a formula, and
// inserting and deleting cells, rows and columns.
namespace SpreadsheetGear
{
    public partial interface IRange
    {
        IWorksheet Worksheet { get; }
        bool HasFormula { get; }

        /// <summary>The range itself, indexed as its cells ("Cells.Range[0, 2]").</summary>
        IRange Range { get; }

        /// <summary>Deletes the range's cells; entire rows or columns are deleted as such and the rest move up or left.</summary>
        void Delete();

        /// <summary>Inserts cells the size of the range in its place; entire rows or columns are inserted as such.</summary>
        void Insert(InsertShiftDirection direction = InsertShiftDirection.Down);
    }
}
