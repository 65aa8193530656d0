using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// The names ScheduleXL's other pieces give Spreadsheet's members, joined here. The rows above the data are, from the
    /// top, the custom title, the title rows and the header rows (the "bottom", "middle" and "top" rows of the header
    /// stack as ScheduleXL.cs names them).
    /// </summary>
    partial class Spreadsheet
    {
        internal List<TableRow> Rows => VTableRow;
        internal int RowCount => TotalRows;
        internal int GetRowCount() => TotalRows;
        internal int GetColumnCount() => MaxColumns;
        internal TableRow GetRow(int index) => this[index];
        internal List<TableRow> GetRows() => VTableRow;
        internal IEnumerable<TableRow> GetDataRows() => Data;
        internal IEnumerable<TableRow> GetBottomRows() => CustomTitles;
        internal IEnumerable<TableRow> GetMiddleRows() => Titles;
        internal IEnumerable<TableRow> GetTopRows() => Headers;

        /// <summary>Leaves only the data rows: the rows above them are kept apart and repeated on each table.</summary>
        internal void ClearTopRows() => VTableRow.RemoveAll(r => r.RowType != RowType.Data);
    }
}
