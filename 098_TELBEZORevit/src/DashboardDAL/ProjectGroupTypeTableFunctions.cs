/*
 * Copies every group type in a Revit project document into the snapshot's dataset. Right after
 * each type is added, that type is passed to the group instance functions with the same filters.
 * Nothing is collected unless the filters ask for project group types. Type rows are found or
 * added by element ID plus snapshot ID, so repeated calls reuse the existing row.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.Revit.DashboardDAL {
	internal class ProjectGroupTypeTableFunctions {

		// In preparation for adding all the group instances have a group type to connect to
		internal static void AddAllProjectGroupTypes(Autodesk.Revit.DB.Document doc, DashboardDS.ProjectFileSnapshotRow row, GetProjectDataFilters filters) {

			Common.ValidateProjectDocument(doc);

			if ((object)row == null)
				throw new ArgumentNullException(nameof(row));

			if ((object)filters == null)
				throw new ArgumentNullException(nameof(filters));

			if (filters.IncludeProjectGroupTypes) {

				// The collector covers the whole document, and its results are turned into a list
				// before any rows are added.
				FilteredElementCollector fecGroupTypes = new FilteredElementCollector(doc);

				List<GroupType> listGroupTypes = fecGroupTypes
					.OfClass(typeof(GroupType))
					.Cast<GroupType>()
					.ToList();

				foreach (GroupType groupType in listGroupTypes) {

					AddProjectGroupType(groupType, row);

					ProjectGroupInstanceTableFunctions.AddAllProjectGroupInstances(groupType, doc, row, filters);
				}
			}
		}

		internal static DashboardDS.ProjectGroupTypeRow AddProjectGroupType(GroupType groupType, DashboardDS.ProjectFileSnapshotRow row) {
			
			if ((object)row == null)
				throw new ArgumentNullException(nameof(row));

			if ((object)groupType == null)
				throw new ArgumentNullException(nameof(groupType));

			DashboardDS projectFileSnapshotRowDataObject = (DashboardDS)row.Table.DataSet;

			// Name and UniqueId go through GetStringFixedLength with limits of 128 and 256, and
			// only when a new row is created.
			DashboardDS.ProjectGroupTypeRow projectGroupTypeRow = projectFileSnapshotRowDataObject.ProjectGroupType.FindByElementIDProjectFileSnapshotID(groupType.Id.GetIDLong(), row.ID);

			if ((object)projectGroupTypeRow == null) {
				projectGroupTypeRow = projectFileSnapshotRowDataObject.ProjectGroupType.AddProjectGroupTypeRow(
					groupType.Id.GetIDLong()
					, row
					, groupType.Name.GetStringFixedLength(128)
					, groupType.UniqueId.GetStringFixedLength(256));
			}

			return projectGroupTypeRow;
		}

	}
}
