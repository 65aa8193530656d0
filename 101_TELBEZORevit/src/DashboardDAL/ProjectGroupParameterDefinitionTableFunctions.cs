/*
 * Records a Revit parameter's definition for one model group type in a dashboard snapshot,
 * returning the existing row when one is already stored under the same key. For a new row, the
 * parameter's storage type, data type and group type are each resolved to lookup rows in the same
 * DataSet. Int32.MinValue marks a missing built-in or virtual parameter id, and such values are
 * written as database nulls rather than stored.
 */
using System;
using System.Data;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using static TELBEZO.Revit.DashboardData.DashboardDS;

namespace TELBEZO.Revit.DashboardDAL
{
    internal class ProjectGroupParameterDefinitionTableFunctions
    {
		internal static ProjectGroupParameterDefinitionRow AddProjectGroupParameterDefinition(Group projGroup, Parameter parameter, bool isInstance, bool isShared, bool isUserModifiable, ParameterTypeIdRow parameterTypeId, int virtualParameterId, ProjectFileSnapshotRow projectFileSnapshot)
		{
			if (projectFileSnapshot == null)
			{
				throw new ArgumentNullException("projectFileSnapshot");
			}
			if (projGroup == null)
			{
				throw new ArgumentNullException("projGroup");
			}
			DashboardDS dashboardDS = (DashboardDS)projectFileSnapshot.Table.DataSet;
			// The lookup key is the parameter element id, the group type id and the snapshot id,
			// so repeated calls for one parameter and group type in a snapshot add no duplicate
			// row.
			ProjectGroupParameterDefinitionRow definitionRow = dashboardDS.ProjectGroupParameterDefinition.FindByElementIDProjectGroupTypeElementIDProjectFileSnapshotID(Common.GetElementIdValue(parameter.Id), Common.GetElementIdValue(projGroup.GroupType.Id), projectFileSnapshot.ID);
			if (definitionRow == null)
			{
				// Int32.MinValue is a sentinel for no built-in parameter; it is replaced with a
				// null column after the row is added.
				int builtInParameterId = Int32.MinValue;
				ParameterGroupRow parameterGroupRow = null;
				StorageTypeRow storageTypeRow = dashboardDS.StorageType.FindByID((int)parameter.StorageType, false);
				ForgeTypeId dataType = parameter.Definition.GetDataType();
				SpecTypeIdRow specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(dataType);
				ParameterTypeRow parameterTypeRow = null;
				// The legacy parameter type row is looked up only when the data type maps to a
				// spec row carrying a legacy enum value; otherwise it stays null.
				if (specTypeIdRow != null && !specTypeIdRow.IsLegacyParameterTypeEnumValueNull())
				{
					parameterTypeRow = dashboardDS.ParameterType.FindByID(specTypeIdRow.LegacyParameterTypeEnumValue);
				}
				GroupTypeIdRow groupTypeIdRow = null;
				ForgeTypeId groupTypeId = null;
				// If reading the group type id throws, the virtual invalid group type row is used
				// instead, so the definition is still recorded.
				try
				{
					groupTypeId = parameter.Definition.GetGroupTypeId();
					groupTypeIdRow = dashboardDS.GroupTypeId.FindByGroupTypeId(groupTypeId);
				}
				catch
				{
					groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
				}
				if (groupTypeIdRow != null && !groupTypeIdRow.IsLegacyBuiltInParameterGroupEnumValueNull())
				{
					parameterGroupRow = dashboardDS.ParameterGroup.FindByID(groupTypeIdRow.LegacyBuiltInParameterGroupEnumValue);
				}
				string typeId = null;
				if (parameterTypeId != null)
				{
					typeId = parameterTypeId.TypeId;
					if (!parameterTypeId.IsLegacyBuiltInParameterEnumValueNull())
					{
						builtInParameterId = parameterTypeId.LegacyBuiltInParameterEnumValue;
					}
				}
				definitionRow = dashboardDS.ProjectGroupParameterDefinition.AddProjectGroupParameterDefinitionRow(Common.GetElementIdValue(parameter.Id), Common.GetElementIdValue(projGroup.GroupType.Id), projectFileSnapshot.ID, parameter.Definition.Name, parameterGroupRow, parameterTypeRow, storageTypeRow, isInstance, parameter.IsReadOnly, isShared, isUserModifiable, builtInParameterId, virtualParameterId, (CategoryRow)null, specTypeIdRow, groupTypeIdRow, typeId);
				// With no built-in parameter id, both the built-in id and the parameter type id
				// link are cleared, even if a type id string was passed.
				if (builtInParameterId == Int32.MinValue)
				{
					definitionRow.SetBuiltInParameterIDNull();
					definitionRow.SetParameterTypeIdTypeIDNull();
				}
				// A null, empty or whitespace type id is stored as null even when a built-in
				// parameter id is present.
				if (String.IsNullOrWhiteSpace(typeId))
				{
					definitionRow.SetParameterTypeIdTypeIDNull();
				}
				// The caller passes Int32.MinValue when there is no virtual parameter id.
				if (virtualParameterId == Int32.MinValue)
				{
					definitionRow.SetVirtualParameterIDNull();
				}
			}
			return definitionRow;
		}
	}
}
