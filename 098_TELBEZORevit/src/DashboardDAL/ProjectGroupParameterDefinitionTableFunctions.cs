/*
 * Records, inside the dataset that owns a project file snapshot row, one definition row per
 * parameter of a group type, keyed by parameter element ID, group type element ID and snapshot ID.
 * A repeat call with the same key returns the existing row untouched, so the flags passed on later
 * calls are ignored. A new row links to the parameter group, parameter type and storage type
 * lookup rows found from the Revit definition. The value int.MinValue in either enum argument
 * means no value and turns the matching column to null.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;
using System;

namespace TELBEZO.Revit.DashboardDAL {

	internal class ProjectGroupParameterDefinitionTableFunctions {

		// Add the ProjectGroupParameterDefinition row for the group type's parameter, unless it is already in the snapshot
		internal static DashboardDS.ProjectGroupParameterDefinitionRow AddProjectGroupParameterDefinition(
			Group group
			, Parameter originalParameter
			, bool visible
			, bool userModifiable
			, bool shared
			, int builtInParameterEnumValue
			, int virtualParameterEnumValue
			, DashboardDS.ProjectFileSnapshotRow row) {

			if ((object)row == null)
				throw new ArgumentNullException(nameof(row));

			if ((object)group == null)
				throw new ArgumentNullException(nameof(group));

			// Every table used below is reached through the dataset that holds the snapshot row,
			// so the new row is added to the same dataset as its snapshot.
			DashboardDS projectFileSnapshotRowDataObject = (DashboardDS)row.Table.DataSet;

			// Check to see if it's already there before adding it again
			DashboardDS.ProjectGroupParameterDefinitionRow projectGroupParameterDefinitionRow = projectFileSnapshotRowDataObject.ProjectGroupParameterDefinition.FindByElementIDProjectGroupTypeElementIDProjectFileSnapshotID((long)originalParameter.Id.IntegerValue, (long)group.GroupType.Id.IntegerValue, row.ID);

			if ((object)projectGroupParameterDefinitionRow == null) {

				// These lookups can return null for enum values that are not in the lookup tables.
				// The parameter type and parameter group results are checked before their derived
				// rows are looked up, and a missing one leaves the derived row null.
				DashboardDS.ParameterGroupRow parameterGroupRow = projectFileSnapshotRowDataObject.ParameterGroup.FindByID((int)originalParameter.Definition.ParameterGroup, false);

				DashboardDS.ParameterTypeRow parameterTypeRow = projectFileSnapshotRowDataObject.ParameterType.FindByID((int)originalParameter.Definition.ParameterType, false);
				DashboardDS.StorageTypeRow storageTypeRow = projectFileSnapshotRowDataObject.StorageType.FindByID((int)originalParameter.StorageType, false);

				DashboardDS.SpecTypeIdRow specTypeIdRow = null;

				if ((object)parameterTypeRow != null) {
					specTypeIdRow = parameterTypeRow.GetSpecTypeIdRow();
				}

				DashboardDS.GroupTypeIdRow groupTypeIdRow = null;

				if ((object)parameterGroupRow != null) {

					// Get the group type for the parameter group
					groupTypeIdRow = projectFileSnapshotRowDataObject.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue(parameterGroupRow.ID);
				}

				// This starts null at the time the row is added. It is filled afterwards from the
				// ParameterTypeId table, then written to the row or set to null below.
				string parameterTypeIdTypeID = null;

				// Add the parameter definition
				projectGroupParameterDefinitionRow = projectFileSnapshotRowDataObject.ProjectGroupParameterDefinition.AddProjectGroupParameterDefinitionRow(
					(long)originalParameter.Id.IntegerValue,
					(long)group.GroupType.Id.IntegerValue,
					row.ID,
					originalParameter.Definition.Name,
					parameterGroupRow, parameterTypeRow, storageTypeRow, visible, originalParameter.IsReadOnly, userModifiable, shared, builtInParameterEnumValue, virtualParameterEnumValue, (DashboardDS.CategoryRow)null, specTypeIdRow, groupTypeIdRow, parameterTypeIdTypeID);

				// Look up the ParameterTypeId in the proper table and add that value, provided
				// the builtInParameterEnumValue was assigned already
				if (builtInParameterEnumValue == int.MinValue) {
					projectGroupParameterDefinitionRow.SetBuiltInParameterIDNull();
					projectGroupParameterDefinitionRow.SetParameterTypeIdTypeIDNull();
				} else {

					// For example, a built-in value whose ParameterTypeId row has a non-blank
					// TypeId stores that TypeId. No match, or a blank TypeId, leaves the column
					// null.
					DashboardDS.ParameterTypeIdRow parameterTypeIdRow = projectFileSnapshotRowDataObject.ParameterTypeId.FindByLegacyBuiltInParameterEnumValue((int)builtInParameterEnumValue);

					if ((object)parameterTypeIdRow != null) {
						parameterTypeIdTypeID = parameterTypeIdRow.TypeId;
					}

				}

				if (string.IsNullOrWhiteSpace(parameterTypeIdTypeID)) {
					projectGroupParameterDefinitionRow.SetParameterTypeIdTypeIDNull();
				} else {
					projectGroupParameterDefinitionRow.ParameterTypeIdTypeID = parameterTypeIdTypeID;
				}

				// Clean up for virtual parameters
				if (virtualParameterEnumValue == int.MinValue) {
					projectGroupParameterDefinitionRow.SetVirtualParameterIDNull();
				}
			}

			return projectGroupParameterDefinitionRow;
		}
	}
}
