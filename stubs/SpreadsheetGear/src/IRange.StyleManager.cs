// Stands in for SpreadsheetGear.IRange (members StyleManager calls): copying cells, replacing text, the text a cell
// was given, its workbook set, whether it has a validation, and deleting cells with a shift.
namespace SpreadsheetGear
{
    public partial interface IRange
    {
        /// <summary>Copies the range's values and formats to the destination's top-left cell.</summary>
        void Copy(IRange destination);

        /// <summary>Replaces the text in the range's cells; returns how many cells changed.</summary>
        int Replace(string what, string replacement, LookAt lookAt, SearchOrder searchOrder, bool matchCase);

        /// <summary>The top-left cell's entry as it was typed: its formula, else its text.</summary>
        string Entry { get; }

        bool HasValidation { get; }

        IWorkbookSet WorkbookSet { get; }

        void Delete(DeleteShiftDirection shiftDirection);
    }
}
