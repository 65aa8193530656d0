using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TELBEZO.Util.DataSetTools;

namespace TELBEZO.Revit.DashboardReportingData
{
    /// <summary>
    /// Shared helpers for the dashboard dataset.
    /// </summary>
    static internal class Common
    {
        #region Util
        /// <summary>
        /// Build a filter based on ids from the project file snapshot.
        /// </summary>
        /// <param name="childRelationName">Column to compare.</param>
        /// <param name="pfs">Id of the project file snapshot.</param>
        static internal string FormatGuidFilter(string childRelationName, Guid pfs)
        {
            // The Guid is formatted in its default "D" form and quoted, so the column is compared
            // as text or Guid by DataTable expression rules; the column name is inserted
            // unescaped.
            return string.Format("{0} = '{1}'", childRelationName, pfs);
        }

        /// <summary>
        /// Return typed rows from a table. Deleted rows are excluded.
        /// </summary>
        /// <typeparam name="Typed">Row type to cast to.</typeparam>
        /// <param name="tableContainingSnapshotRows">Table to read.</param>
        static internal List<Typed> SelectAllRows<Typed>(DataTable tableContainingSnapshotRows)
        {
            if (tableContainingSnapshotRows == null)
            {
                throw new ArgumentNullException("tableContainingSnapshotRows");
            }
            // Get all undeleted rows.
            DataRow[] undeletedRows = tableContainingSnapshotRows.Select("", "", DataViewRowState.CurrentRows);
            List<Typed> returnList = new List<Typed>();
            foreach (object row in undeletedRows)
            {
                // Cast throws InvalidCastException if the table's rows are not of type Typed, so
                // Typed must match the table's row class.
                returnList.Add((Typed)row);
            }
            return returnList;
        }

        /// <summary>
        /// Return typed rows from a table that are related to PFS. Deleted rows are excluded.
        /// </summary>
        /// <typeparam name="Typed">Row type to cast to.</typeparam>
        /// <param name="tableContainingSnapshotRows">Table to read.</param>
        /// <param name="forPFS">Project file snapshot the rows belong to.</param>
        static internal List<Typed> SelectRowsForSnapshot<Typed>(DataTable tableContainingSnapshotRows, DashboardReportingDS.ProjectFileSnapshotRow forPFS)
        {
            if (tableContainingSnapshotRows == null)
            {
                throw new ArgumentNullException("tableContainingSnapshotRows");
            }
            if (forPFS == null)
            {
                throw new ArgumentNullException("forPFS");
            }
            string filter = Common.FormatGuidFilter(DashboardReportingDS.ProjectFileSnapshotRow.ProjectFileSnapshotRelationName, forPFS.ID);
            // Same row state as SelectAllRows, so deleted rows are never returned; no match yields
            // an empty list, not null.
            DataRow[] undeletedRows = tableContainingSnapshotRows.Select(filter, "", DataViewRowState.CurrentRows);
            List<Typed> returnList = new List<Typed>();
            foreach (object row in undeletedRows)
            {
                returnList.Add((Typed)row);
            }
            return returnList;
        }

        static internal string GetConnectionString()
        {
            return "(none)";
        }

        private static DataRowFunctions _rowFunctions = null;
        static internal DataRowFunctions RowFunctions
        {
            get
            {
                // Lazy creation is not locked, so concurrent first calls may each build an
                // instance; the last assignment wins.
                if (_rowFunctions == null)
                {
                    // The connection string is always the fixed "(none)" value here.
                    _rowFunctions = new DataRowFunctions(Common.GetConnectionString());
                }
                return _rowFunctions;
            }
        }
        #endregion
    }
}
