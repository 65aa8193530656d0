using System;
using System.Collections.Generic;
using System.Data;

namespace TELBEZO.Revit.DashboardData {
    // Members of Common that its callers in this assembly use and that Common.cs does not hold.
    internal static partial class Common {
        internal static string GetConnectionString() {
            return Properties.Settings.Default.RevitDashboardConnectionString;
        }

        internal static List<T> GetValidRows<T>(DataTable table) where T : DataRow {
            return GetDataRowsNotNullOrDeletedFromTableT<T>(table);
        }

        // The data set holding the constants tables (categories, parameter types, units...).
        private static DashboardDS constantsDashboardDS;
        internal static DashboardDS GetConstantsDashboardDS() {
            if (constantsDashboardDS == null) {
                constantsDashboardDS = new DashboardDS();
            }
            return constantsDashboardDS;
        }

        internal static DataRowFieldUpdater DataTableProcessor() {
            return new DataRowFieldUpdater();
        }
    }

    /// <summary>Copies into a row only the fields whose value differs in the newer row.</summary>
    internal class DataRowFieldUpdater {
        internal void UpdateOnlyChangedRowFields(DataRow latestRow, DataRow rowToUpdate) {
            if (latestRow == null) { throw new ArgumentNullException("latestRow"); }
            if (rowToUpdate == null) { throw new ArgumentNullException("rowToUpdate"); }
            foreach (DataColumn column in latestRow.Table.Columns) {
                if (!rowToUpdate.Table.Columns.Contains(column.ColumnName)) { continue; }
                object value = latestRow[column];
                if (!object.Equals(value, rowToUpdate[column.ColumnName])) {
                    rowToUpdate[column.ColumnName] = value;
                }
            }
        }
    }
}
