/*
 * Holds the ordered rows of a spreadsheet table and exposes them by position, by RowType and as
 * counts. VTableRow returns the underlying list itself, so any change a caller makes to it is seen
 * by every other member.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TELBEZO.RET.ScheduleXL
{
    partial class Spreadsheet
    {
        List<TableRow> _mTableRow;

        internal Spreadsheet()
        {
          _mTableRow = new List<TableRow>();
        }
    
        internal List<TableRow> VTableRow
        {
            get
            {
                return _mTableRow;
            }
        }
    
        /// <summary>
        /// Indexes VTableRow directly, so i must be from 0 to TotalRows - 1, or the list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal TableRow this[int i]
        {
            get
            {
                return VTableRow[i];
            }
        }
    
        internal int TotalRows
        {
            get
            {
                return VTableRow.Count;
            }
        }
    
        /// <summary>
        /// Uses the column count of the first row only, whatever the widths of later rows. With no
        /// rows it returns 0, since First would throw on an empty list.
        /// </summary>
        internal int MaxColumns
        {
            get
            {
                if (TotalRows <= 0)
                    return 0;

                return VTableRow.First().TotalColumns;
            }
        }
    
        /// <summary>
        /// These filters are lazy Where queries: each enumeration scans the list again, so rows
        /// added later appear, and changing the list while enumerating throws.
        /// </summary>
        internal IEnumerable<TableRow> CustomTitles
        {
            get
            {
                return VTableRow.Where(r => r.RowType == RowType.CustomTitle);
            }
        }
    
        internal IEnumerable<TableRow> Titles
        {
            get
            {
                return VTableRow.Where(r => r.RowType == RowType.Title);
            }
        }
    
        internal IEnumerable<TableRow> Headers
        {
            get
            {
                return VTableRow.Where(r => r.RowType == RowType.Header);
            }
        }
    
        internal IEnumerable<TableRow> Data
        {
            get
            {
                return VTableRow.Where(r => r.RowType == RowType.Data);
            }
        }
    
        /// <summary>
        /// Each count walks the whole list on every call, so a sheet with 3 custom titles and 20
        /// data rows gives 3 here after 23 checks.
        /// </summary>
        internal int CustomTitlesCount
        {
            get
            {
                return VTableRow.Count(r => r.RowType == RowType.CustomTitle);
            }
        }
    
        internal int TitleCount
        {
            get
            {
                return VTableRow.Count(r => r.RowType == RowType.Title);
            }
        }
    
    
        internal int HeadersCount
        {
            get
            {
                return VTableRow.Count(r => r.RowType == RowType.Header);
            }
        }
    
        internal int DataCount
        {
            get
            {
                return VTableRow.Count(r => r.RowType == RowType.Data);
            }
        }
    
        /// <summary>
        /// Calls each row in list order; the conversion itself lives in TableRow.
        /// </summary>
        internal void ConvertImageColToRowHeightWidth()
        {
            foreach (TableRow tableRow in VTableRow)
            {
                tableRow.ConvertImageColToRowHeightWidth();
            }
        }
    }
}
