/*
 * Extension methods that read column information from a DataTable and build sorted views of it.
 * GetMaximoGUIDColumn finds one column by name. GetAllColumns builds a deduplicated list of
 * formatted column-name pairs. GetSortedDataTable picks the comparer argument order from the sort
 * order and passes it to SortTable along with the sort settings.
 */
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TELBEZO.CIM.PipePlanner.Extension
{
    internal static class DataTableExtensions
    {
        /// <summary>
        /// The name is lowercased before comparison, so "MaximoGuid" and "MAXIMOGUID" both match.
        /// The first match in column order is returned, and null is returned when no column
        /// matches.
        /// </summary>
        internal static DataColumn GetMaximoGUIDColumn(this DataTable sourceTable)
        {
            //Try to 1st Find maximo Guid Column
            foreach (DataColumn column in sourceTable.Columns)
            {
                if (column.ColumnName.ToLower() == "maximoguid")
                {
                    return column;
                }
            }
            return null;
        }

        /// <summary>
        /// The column loop sits inside the row loop, so a table with zero rows returns an empty
        /// list even when it has columns.
        /// </summary>
        internal static List<Tuple<string, string>> GetAllColumns(this DataTable sourceTable)
        {
            List<Tuple<string, string>> AllColumns = new List<Tuple<string, string>>();
            for (int i = 0; i < sourceTable.Rows.Count; i++)
            {
                for (int j = 0; j < sourceTable.Columns.Count; j++)
                {
                    var colInfo = sourceTable.Columns[j].ColumnName.ToLower().FormatColumnName();
                    // Item1 of the FormatColumnName result is uppercased while Item2 keeps its
                    // form, so the duplicate check below compares uppercased first parts.
                    colInfo = new Tuple<string, string>(colInfo.Item1.ToUpper(), colInfo.Item2);
                    // Each row walks the same columns again, so this check keeps only the first
                    // occurrence of each pair and preserves column order.
                    if (!AllColumns.Any(x => x.Item1.Equals(colInfo.Item1) && x.Item2.Equals(colInfo.Item2)))
                    {
                        AllColumns.Add(colInfo);
                    }
                }
            }
            return AllColumns;
        }

        internal static DataView GetSortedDataTable(this DataTable sourceTable, string sortByProperty, AttributeDataType sortByPropertyDataType, SortOrder SortByOrder)
        {
            DataView dataView;
            // For Desc the records reach Common.DataTableRecordComparer as (r1, r2). Every other
            // SortOrder swaps them to (r2, r1).
            if (SortByOrder == SortOrder.Desc)
            {
                dataView = sourceTable.SortTable((r1, r2) => Common.DataTableRecordComparer(r1, r2, sortByProperty, sortByPropertyDataType), sortByProperty, sortByPropertyDataType, SortByOrder);
            }
            else
            {
                dataView = sourceTable.SortTable((r1, r2) => Common.DataTableRecordComparer(r2, r1, sortByProperty, sortByPropertyDataType), sortByProperty, sortByPropertyDataType, SortByOrder);
            }
            return dataView;
        }
    }
}
