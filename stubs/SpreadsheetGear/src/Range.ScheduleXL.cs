// Stands in for SpreadsheetGear's range (members ScheduleXL calls), over the top-left ClosedXML cell.
using System.Linq;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Range
    {
        public IFormatConditions FormatConditions => new FormatConditions(sheet, Cell);

        public ICharacters GetCharacters(int start, int length) => new Characters(Cell, start);

        /// <summary>The merged block holding the top-left cell, else that cell alone.</summary>
        public IRange MergeArea
        {
            get
            {
                IXLRange merged = sheet.MergedRanges.FirstOrDefault(r => r.Contains(Cell));
                if (merged == null) return new Range(sheet, row, column, 1, 1);
                return new Range(sheet, merged.RangeAddress.FirstAddress.RowNumber - 1, merged.RangeAddress.FirstAddress.ColumnNumber - 1, merged.RowCount(), merged.ColumnCount());
            }
        }

        /// <summary>The kind of the cell's number format: dates and times by their format's letters.</summary>
        public NumberFormatType NumberFormatType
        {
            get
            {
                IXLNumberFormat format = Cell.Style.NumberFormat;
                string code = (format.Format ?? string.Empty).ToLowerInvariant();
                int id = format.NumberFormatId;
                bool date = (id >= 14 && id <= 17) || (code.Contains("d") && code.Contains("y")) || code.Contains("mmm");
                bool time = (id >= 18 && id <= 21) || code.Contains("h") || code.Contains("ss");
                if (id == 22 || (date && time)) return NumberFormatType.DateTime;
                if (date) return NumberFormatType.Date;
                if (time) return NumberFormatType.Time;
                if (id == 9 || id == 10 || code.EndsWith("%")) return NumberFormatType.Percent;
                if (id == 49 || code == "@") return NumberFormatType.Text;
                return id == 0 && code.Length == 0 ? NumberFormatType.General : NumberFormatType.Number;
            }
        }

        /// <summary>The text rotation in degrees (255 for vertical text, as in Excel).</summary>
        public int Orientation => Cell.Style.Alignment.TextRotation;

        public bool IsEntireRows => columnCount >= 16384;
        public bool IsEntireColumns => rowCount >= 1048576;
    }
}
