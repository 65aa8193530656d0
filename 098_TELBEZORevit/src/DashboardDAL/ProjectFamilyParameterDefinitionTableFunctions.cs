using System;
using System.Data;

using Autodesk.Revit.DB;

using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;

namespace TELBEZO.Revit.DashboardDAL
{
	/// <summary>
	/// Contains shared functions and methods used to
	/// update and synchronize objects and data stored
	/// within the <see cref="ProjectFamilyRow">project family parameter definitions</see>
	/// <see cref="DashboardDS">dataset</see> with
	/// objects and data stored within a <see cref="Autodesk.Revit.DB.Document">Revit Document</see>.
	/// </summary>
	static class ProjectFamilyParameterDefinitionTableFunctions
	{
		/// <summary>
		/// Updates the project family parameter definitions table.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="projectFamilyRow">The project family row.</param>
		/// <param name="filters">The filters.</param>
		/// <exception cref="System.ArgumentNullException">@"filters"</exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddProjectFamilyParameterDefinitionRowsForElement(Autodesk.Revit.DB.Element element, DashboardDS.ProjectFamilyRow projectFamilyRow, GetProjectDataFilters filters)
		{
			// Validate parameters
			if (filters == null)
			{
				// Both overloads check the filters here because the internal method reads them
				// without checking for null.
				throw new ArgumentNullException(@"filters");
			}

			// If we're not supposed to add these rows to the project...
			if (!filters.IncludeProjectFamilyParameterDefinitions)
			{
				// Return immediately
				return;
			}

			// Pass to internal method
			AddProjectFamilyParameterDefinitionRows(element, null, projectFamilyRow, filters);

		}// End Method:  AddProjectFamilyParameterDefinitionRowsForElement


		/// <summary>
		/// Updates the project family parameter definitions table.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="exportableElementType">The exportable element.</param>
		/// <param name="projectFamilyRow">The project family row.</param>
		/// <param name="filters">The filters.</param>
		/// <exception cref="System.ArgumentNullException">@"filters"</exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddProjectFamilyParameterDefinitionRowsForElement(Autodesk.Revit.DB.Element element, Autodesk.Revit.DB.Element exportableElementType, DashboardDS.ProjectFamilyRow projectFamilyRow, GetProjectDataFilters filters)
		{
			// Validate parameters
			if (filters == null)
			{
				// This overload passes the type element through, so type parameters are added as
				// well as instance parameters.
				throw new ArgumentNullException(@"filters");
			}

			// If we're not supposed to add these rows to the project...
			if (!filters.IncludeProjectFamilyParameterDefinitions)
			{
				// Return immediately
				return;
			}

			// Pass to internal method
			AddProjectFamilyParameterDefinitionRows(element, exportableElementType, projectFamilyRow, filters);

		}// End Method:  AddProjectFamilyParameterDefinitionRowsForElement


		/// <summary>
		/// Adds the project family parameter definition rows for the supplied element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="exportableElement">The exportable element.</param>
		/// <param name="projectFamilyRow">The project family row.</param>
		/// <param name="filters">The filters.</param>
		/// <exception cref="System.ArgumentNullException">@"projectFamilyRow"</exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static void AddProjectFamilyParameterDefinitionRows(Autodesk.Revit.DB.Element element, Autodesk.Revit.DB.Element exportableElement, DashboardDS.ProjectFamilyRow projectFamilyRow, GetProjectDataFilters filters)
		{
			// Validate parameters
			if (projectFamilyRow == null)
			{
				// The dataset is reached through this row's table, so the row must already belong
				// to a DashboardDS table.
				throw new ArgumentNullException(@"projectFamilyRow");
			}

			// Get the dataset
			DashboardDS dataset = (DashboardDS)projectFamilyRow.Table.DataSet;

			// If we could retrieve the element...
			if (element != null)
			{
				// Add rows for the instance parameters
				foreach (Autodesk.Revit.DB.Parameter parameter in Common.GetParameterUtilities().GetAllParameters(element, dataset, false, filters))
				{
					// If the filters allow for exporting of this parameter...
					if (filters.IsParameterIncluded(parameter))
					{
						// Add a row for this parameter
						UpdateOrAddProjectParameterDefinitionRowForParameter(parameter, false, projectFamilyRow);

					}// End If:  The filters allow for exporting of this parameter
				}// End For:  Each parameter
			}// End If:  We could retrieve the element

			// If we could retrieve the exportable element...
			if (exportableElement != null)
			{
				// Add rows for the type parameters
				foreach (Autodesk.Revit.DB.Parameter parameter in Common.GetParameterUtilities().GetAllParameters(exportableElement, dataset, true, filters))
				{
					// If the filters allow for exporting of this parameter...
					if (filters.IsParameterIncluded(parameter))
					{
						// Add a row for this parameter
						UpdateOrAddProjectParameterDefinitionRowForParameter(parameter, true, projectFamilyRow);

					}// End If:  The filters allow for exporting of this parameter
				}// End For:  Each parameter
			}// End If:  We could retrieve the exportable element

		}// End Method:  AddProjectFamilyParameterDefinitionRows


		/// <summary>
		/// Adds the project family parameter definition row for the supplied parameter.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		/// <param name="isTypeParameter">if set to <c>true</c> then this is a type parameter.</param>
		/// <param name="projectFamilyRow">The project family row.</param>
		/// <returns>DashboardDS.ProjectFamilyParameterDefinitionRow.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// @"parameter"
		/// or
		/// @"projectFamilyRow"
		/// </exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DashboardDS.ProjectFamilyParameterDefinitionRow UpdateOrAddProjectParameterDefinitionRowForParameter(Autodesk.Revit.DB.Parameter parameter,
			bool isTypeParameter, DashboardDS.ProjectFamilyRow projectFamilyRow)
		{
			// Validate parameters
			if (parameter == null)
			{
				// The parameter's Id, Definition and Element are all read below, so a null
				// parameter cannot be handled.
				throw new ArgumentNullException(@"parameter");
			}
			if (projectFamilyRow == null)
			{
				// The snapshot ID and family element ID of this row form part of the lookup key
				// for the definition row.
				throw new ArgumentNullException(@"projectFamilyRow");
			}

			// Get the dataset
			DashboardDS dataset = (DashboardDS)projectFamilyRow.Table.DataSet;

			// Get the existing project family parameter definition row if it exists...
			DashboardDS.ProjectFamilyParameterDefinitionRow projectFamilyParameterDefinitionRow = dataset.ProjectFamilyParameterDefinition.FindByElementIDProjectFileSnapshotIDProjectFamilyElementID(parameter.Id.IntegerValue, projectFamilyRow.ProjectFileSnapshotID, projectFamilyRow.ElementID);
			// A definition is stored only once for each parameter, snapshot and family. Later
			// calls return the existing row, and only the IsInstance flag can change.
			if (projectFamilyParameterDefinitionRow != null)
			{
				// If the existing row is a built-in parameter and it's not an instance, but this parameter is, update it...
				bool isBuiltInParameter = false;
				// This applies only when the stored row is built-in, not marked as an instance,
				// and the current call is for a type parameter.
				if ((projectFamilyParameterDefinitionRow.IsBuiltIn) && (!projectFamilyParameterDefinitionRow.IsInstance) && isTypeParameter)
				{
					// If this is a built-in parameter, go ahead and chance the type parameter to an instance parameter
					isBuiltInParameter = Common.GetParameterUtilities().IsBuiltInParameter(parameter);
					// The stored IsBuiltIn flag is not enough on its own. The incoming parameter
					// must also be built-in before the flag changes.
					if (isBuiltInParameter)
					{
						projectFamilyParameterDefinitionRow.IsInstance = true;
					}

				}// End If:  The existing row is a built-in parameter and it's not an instance, but this parameter is.

				// Return the existing row
				return projectFamilyParameterDefinitionRow;

			}// End If:  The project family parameter definition row alredy exists

			// Get some stuff we'll need
			bool isUserGenerated = false;
			// These flags start false and keep that value for every new row. Only isReadOnly,
			// isBuiltIn and the binding-map flag come from the parameter.
			bool isReadOnly = parameter.IsReadOnly;
			bool isShared = false;
			bool isVirtual = false;
			bool hasBuiltInDefinitionViaBindingMap = false;
			// A blank or whitespace GUID is set to null after the row is created.
			string sharedParameterGUID = Common.GetParameterUtilities().GetSharedParameterGUIDAsString(parameter);
			// int.MinValue means no built-in enum was found. For non-built-in parameters the
			// column is set to null after the row is added.
			int builtInParameter = int.MinValue;
			bool isBuiltIn = Common.GetParameterUtilities().IsBuiltInParameter(parameter);
			BuiltInParameter? builtInParameterEnum = Common.GetParameterUtilities().GetBuiltInParameterEnum(parameter);
			// This stays null when there is no built-in enum or no matching ParameterTypeId row.
			// The row then gets a null type ID.
			DashboardDS.ParameterTypeIdRow parameterTypeIdRow = null;
			string parameterTypeIDTypeID = null;
			if (builtInParameterEnum != null)
			{
				// Get the built-in parameter enum value
				builtInParameter = (int)builtInParameterEnum.Value;

				// Try to get the parameter type ID row
				parameterTypeIdRow = dataset.ParameterTypeId.FindByLegacyBuiltInParameterEnumValue(builtInParameter);

				// If we could get the row...
				if (parameterTypeIdRow != null)
				{
					// Update the parameter type ID
					parameterTypeIDTypeID = parameterTypeIdRow.TypeId;

				}// End If:  We could get the row
			}

			// Determine if there is a built-in definition for this data type
			try
			{
				// The indexer can throw for definitions it does not support. The catch keeps the
				// default of false so one parameter cannot stop the export.
				if (parameter.Element.Document.ParameterBindings[parameter.Definition] != null)
				{
					// This is true only when the document's binding map has an entry for this
					// exact definition.
					hasBuiltInDefinitionViaBindingMap = true;
				}
			}
			catch
			{
				// Do nothing
			}

			// Try to get the definition rows...
			DashboardDS.ParameterGroupRow parameterGroupRow = dataset.ParameterGroup.FindByID((int)parameter.Definition.ParameterGroup, false);
			// The second argument to FindByID is false, so a missing ID gives null here. A null
			// storage type row is passed to the new row as is.
			DashboardDS.StorageTypeRow storageTypeRow = dataset.StorageType.FindByID((int)parameter.StorageType, false);
			DashboardDS.ParameterTypeRow parameterTypeRow = null;
			DashboardDS.GroupTypeIdRow groupTypeIdRow = null;
			DashboardDS.SpecTypeIdRow specTypeIdRow = null;
			// The enum is cast to int to match the ParameterType table's ID. An unknown value
			// leaves the spec type row null.
			parameterTypeRow = dataset.ParameterType.FindByID((int)parameter.Definition.ParameterType, false);
			if (parameterTypeRow != null)
			{
				// The spec type row is looked up only through a parameter type row that was found.
				// With no parameter type there is no spec type.
				specTypeIdRow = parameterTypeRow.GetSpecTypeIdRow();
			}
			if (parameterGroupRow != null)
			{
				// The group type ID row is keyed by the old built-in group enum value, so it needs
				// the ParameterGroup row ID.
				groupTypeIdRow = dataset.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue(parameterGroupRow.ID);
			}

			// Get the tooltip text for the built-in parameters
			string tooltipText = Common.GetParameterUtilities().GetParameterTooltipText(parameter);

			// Determine whether the parameter is user modifiable
			bool isUserModifiable = Common.GetParameterUtilities().IsUserModifiableParameter(parameter);

			// Create a row in the dataset
			projectFamilyParameterDefinitionRow = dataset.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow(parameter.Id.IntegerValue,
				projectFamilyRow.ProjectFileSnapshotID, projectFamilyRow.ElementID, parameter.Definition.Name, parameterGroupRow, parameterTypeRow,
				storageTypeRow, isTypeParameter, isUserGenerated, isReadOnly, isBuiltIn, isShared, isVirtual, hasBuiltInDefinitionViaBindingMap, sharedParameterGUID,
				builtInParameter, int.MinValue, (DashboardDS.CategoryRow)null, tooltipText, isUserModifiable, specTypeIdRow, groupTypeIdRow, parameterTypeIDTypeID);

			// If this parameter is not a built-in parameter...
			if (!isBuiltIn)
			{
				// Set the fields to null
				projectFamilyParameterDefinitionRow.SetBuiltInParameterIDNull();
				// For non-built-in parameters the type ID is also cleared. A value found through a
				// matching enum is not kept.
				projectFamilyParameterDefinitionRow.SetParameterTypeIdTypeIDNull();

			}// End If:  This parameter is not a built-in parameter

			// If somehow the shared parameter GUID is blank...
			if (string.IsNullOrWhiteSpace(sharedParameterGUID))
			{
				// Force it to null
				projectFamilyParameterDefinitionRow.SetSharedParameterGUIDNull();

			}// End If:  Somehow the shared parameter GUID is blank

			// Force the virtual parameter ID to null for now...
			projectFamilyParameterDefinitionRow.SetVirtualParameterIDNull();

			// Return the row
			return projectFamilyParameterDefinitionRow;

		}// End Method:  UpdateOrAddProjectParameterDefinitionRowForParameter

	}// End Class:  ProjectFamilyParameterDefinitionTableFunctions

}// End Namespace:  TELBEZO.Revit.DashboardDAL
