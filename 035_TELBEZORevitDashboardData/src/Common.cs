/*
 * Pulls typed rows from dashboard DataSet tables: every current row, or only rows whose
 * ProjectFileSnapshotID matches a snapshot row, via DataTable.Select filters built here. Also
 * lazily shares one DataRowFunctions tied to the current schema version.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using TELBEZO.Util.DataSetTools;

namespace TELBEZO.Revit.DashboardData {
    internal static partial class Common {
	internal static string GenerateProjectFileSnapshotIDSelectStatement(
	    string tableName, Guid projectFileSnapshotID){
	    // For a Guid g the filter reads ProjectFileSnapshotID = 'g', the DataTable.Select syntax
	    // for comparing a column to a quoted value.
	    return String.Format(@"ProjectFileSnapshotID = '{1}'",
				 tableName, projectFileSnapshotID);
	}
	internal static List<T> GetDataRowsNotNullOrDeletedFromTableT<T> (DataTable table)
	    where T : DataRow  {

	    if (table == null)
		{ throw new ArgumentNullException("table"); }

	    // An empty filter and sort with CurrentRows returns every row not deleted, in table order.
	    DataRow[] rows = table.Select(Common.EmptySelectionCriteria,
					  Common.EmptySortCriteria,
					  DataViewRowState.CurrentRows);
	    List<T> retval = new List<T>();
	    foreach(DataRow row in rows){
		// The cast throws if a row isn't a T, so T must match the table's typed row class.
		retval.Add((T)row);
	    }
	    return retval;
				 
	}
	internal static List<T> GetDataRowsNotNullOrDeletedFromTableT<T> 
	    (DataTable table, DashboardDS.ProjectFileSnapshotRow fileRow)
	    where T : DataRow  {

	    if (table == null)
		{ throw new ArgumentNullException("table"); }
	    if (fileRow == null)
		{ throw new ArgumentNullException("row"); }

	    string selectClause =  
		Common.GenerateProjectFileSnapshotIDSelectStatement(
		    table.TableName, fileRow.ID);

	    DataRow[] rows = table.Select(selectClause, Common.EmptySortCriteria,
					  DataViewRowState.CurrentRows);
	    List<T> retval = new List<T>();
	    foreach(DataRow row in rows){
		retval.Add((T)row);
	    }
	    return retval;
				 
	}
	internal const string EmptySelectionCriteria = "";
	internal const string EmptySortCriteria = "";
	private static DataRowFunctions _dataRowFunctions = null;
	internal static DataRowFunctions DataRowFunctions {
	    get {
		if (_dataRowFunctions == null) {
		    // Built on first access, then reused; 15.0m becomes the text "15.0".
		    _dataRowFunctions = 
			new DataRowFunctions(Constants.CURRENT_SCHEMA_VERSION.ToString());
		}
		return _dataRowFunctions;
	    }
	}
    }
}
