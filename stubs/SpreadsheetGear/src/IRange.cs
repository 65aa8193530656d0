// Stands in for SpreadsheetGear.IRange: a block of cells of a worksheet, indexed from zero.
namespace SpreadsheetGear
{
    public partial interface IRange
    {
        /// <summary>The value of the top-left cell: null, double, string or bool.</summary>
        object Value { get; set; }
        IRange this[int row, int column] { get; }
        int RowCount { get; }
        int ColumnCount { get; }
    }
}
