using System.Collections.Generic;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>The names ScheduleXL's other pieces give TableRow's members, joined here.</summary>
    internal partial class TableRow
    {
        internal Spreadsheet Table => Parent;
        internal RowType RowType => _rowType;
        internal RowType Type { get => _rowType; set => _rowType = value; }
        internal int TotalColumns => CellCount;
        internal TableCell GetCell(int index) => this[index];
        internal TableCell GetColumn(int index) => this[index];
        internal List<TableCell> GetCells() => Cells;

        /// <summary>
        /// A picture spanning several cells is counted in the cell holding its top-left corner: the cells it also
        /// covers to the right and below keep no copy of it.
        /// </summary>
        internal void ConvertImageColToRowHeightWidth()
        {
            foreach (TableCell cell in Cells)
            {
                if (cell.IsMerged && cell.MergeParent != cell) cell.Images.RemoveAll(i => cell.MergeParent.Images.Contains(i));
            }
        }
    }
}
