/*
 * Returns the first ProjectFileSnapshot row of a DashboardDS, throwing if the dataset is null or
 * the table holds no rows.
 */
using System;

namespace TELBEZO.RET.SpreadsheetLink
{
	internal partial class SnapshotTableFunctions
	{
		internal static TELBEZO.Revit.DashboardData.DashboardDS.ProjectFileSnapshotRow GetSnapshot(TELBEZO.Revit.DashboardData.DashboardDS ds)
		{
			if (ds == null)
				throw new ArgumentNullException("DashboardDS is null");
			if (ds.ProjectFileSnapshot.Count == 0)
				throw new Exception("No ProjectFileSnapshot present");
			// Any rows after the first are ignored.
			return (ds.ProjectFileSnapshot)[0];
		}
	}
}
