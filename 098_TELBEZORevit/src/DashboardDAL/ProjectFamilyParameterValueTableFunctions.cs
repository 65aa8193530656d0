using System;

using Autodesk.Revit.DB;

using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
	/// <summary>
	/// Contains functions and methods used to update and synchronize objects and data
	/// stored within the <see cref="ProjectFamilyParameterValueRow">project family parameter values</see> table of the
	/// <see cref="DashboardDS">dashboard</see> with
	/// objects and data stored within a <see cref="Autodesk.Revit.DB.Document">Revit document</see>.
	/// </summary>
	class ProjectFamilyParameterValueTableFunctions
	{
		/// <summary>
		/// Adds the parameter values for element to the dataset if they should be included
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="projectFileSnapshot">The project file snap shot.</param>
		/// <param name="filters">The filters.</param>
		/// <exception cref="System.ArgumentNullException">
		/// @"element"
		/// or
		/// @"projectFileSnapshot"
		/// or
		/// @"filters"
		/// </exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddParameterValuesIfAllowed(Autodesk.Revit.DB.Element element, DashboardDS.ProjectFileSnapshotRow projectFileSnapshot, GetProjectDataFilters filters)
		{
			// Validate parameters
			if (element == null)
			{
				// The element's Id and Document are both used, so a null element cannot be
				// handled.
				throw new ArgumentNullException(@"element");
			}
			if (projectFileSnapshot == null)
			{
				throw new ArgumentNullException(@"projectFileSnapshot");
			}
			if (filters == null)
			{
				throw new ArgumentNullException(@"filters");
			}

			// If we're allowed to create project family parameter values...
			if (filters.IncludeProjectFamilyParameterValues)
			{
				// Get the dataset
				DashboardDS dataset = (DashboardDS)projectFileSnapshot.Table.DataSet;

				// Get the project family row
				DashboardDS.ProjectFamilyRow projectFamilyRow = dataset.ProjectFamily.FindByElementIDProjectFileSnapshotID(Common.GetElementIDValue(element.Id), projectFileSnapshot.ID);
				if (projectFamilyRow == null)
				{
					return;
				}

				// Create rows for the parameters of the element
				foreach (Autodesk.Revit.DB.Parameter parameter in Common.GetParameterUtilities().GetAllParameters(element, dataset, false, filters))
				{
					// If the filters enable us to export this parameter value...
					if (filters.IsParameterIncluded(parameter))
					{
						// Update the row
						UpdateOrAddProjectParameterValueRow(parameter, projectFamilyRow, element.Document);

					}// End If:  The filters enable us to export this parameter value
				}// End For:  Each parameter
			}// End If:  We're allowed to create project family parameter values

		}// End Method:  AddParameterValuesIfAllowed


		/// <summary>
		/// Updates or adds the project family parameter value row for the supplied parameter
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		/// <param name="projectFamilyRow">The project family row.</param>
		/// <param name="document">The document.</param>
		/// <returns>DashboardDS.ProjectFamilyParameterValueRow.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// @"parameter"
		/// or
		/// @"projectFamilyRow"
		/// </exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DashboardDS.ProjectFamilyParameterValueRow UpdateOrAddProjectParameterValueRow(Autodesk.Revit.DB.Parameter parameter, DashboardDS.ProjectFamilyRow projectFamilyRow, Autodesk.Revit.DB.Document document)
		{
			// Validate parameters
			if (parameter == null)
			{
				throw new ArgumentNullException(@"parameter");
			}
			if (projectFamilyRow == null)
			{
				throw new ArgumentNullException(@"projectFamilyRow");
			}

			// Get the dataset and project file
			DashboardDS dataset = (DashboardDS)projectFamilyRow.Table.DataSet;
			// The parameter's own Id is the definition key, and here it is also the value row key.
			// Both tables share this ID.
			int elementID = parameter.Id.IntegerValue;

			// See if there is an existing row
			DashboardDS.ProjectFamilyParameterValueRow projectFamilyParameterValueRow = dataset.ProjectFamilyParameterValue.FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyElementID(elementID, projectFamilyRow.ProjectFileSnapshotID, projectFamilyRow.ElementID);

			// Set these to null
			double? valueInDisplayUnits = null;
			// Both values stay null unless the storage type is Double or Integer and unit lookup
			// fills them.
			int? displayUnitsSymbol = null;

			// If there isn't an existing row...
			if (projectFamilyParameterValueRow == null)
			{
				// Get the project family parameter definition row
				DashboardDS.ProjectFamilyParameterDefinitionRow projectFamilyParameterDefinitionRow = ProjectFamilyParameterDefinitionTableFunctions.UpdateOrAddProjectParameterDefinitionRowForParameter(parameter, false, projectFamilyRow);

				// The display units stuff
				DashboardDS.UnitSymbolRow unitSymbolRow = null;

				// If this is a valid storage type for displaying units...
				if ((parameter.StorageType == StorageType.Double) || (parameter.StorageType == StorageType.Integer))
				{
					// Get the unit symbol
					unitSymbolRow = UnitsOfMeasureFunctions.GetUnitSymbolRowForParameter(parameter, dataset, out valueInDisplayUnits, out displayUnitsSymbol);

					// If this was an integer parameter...
					if (parameter.StorageType == StorageType.Integer)
					{
						// Adjust the display units value accordingly
						if (displayUnitsSymbol != null)
						{
							// For integer parameters the display value is replaced by the number
							// from displayUnitsSymbol. With no symbol it is cleared.
							valueInDisplayUnits = Convert.ToDouble(displayUnitsSymbol.Value);
						}
						else
						{
							valueInDisplayUnits = null;
						}

					}// End If  If this was an integer parameter

				}// End If:  This is a valid storage type for displaying units

				// Create a new row
				projectFamilyParameterValueRow = dataset.ProjectFamilyParameterValue.AddProjectFamilyParameterValueRow(
					projectFamilyParameterDefinitionRow.ElementID, projectFamilyRow.ProjectFileSnapshotID, projectFamilyRow.ElementID, parameter.HasValue, parameter.IsReadOnly, int.MinValue,
					string.Empty, double.MinValue, double.MinValue, unitSymbolRow, unitSymbolRow?.Symbol, unitSymbolRow?.IsPrefixed ?? false);

				// If there is no unit symbol row...
				if (unitSymbolRow == null)
				{
					// Set the display units symbol column to null
					projectFamilyParameterValueRow.SetDisplayUnitsSymbolIsPrefixedNull();
				}

				// If this parameter has no value...
				if (!parameter.HasValue)
				{
					// Set some stuff to null
					projectFamilyParameterValueRow.ValueAsString = string.Empty;
					// A parameter with no value still gets a row, with empty text and null
					// numbers, so the definition still has a matching value row.
					projectFamilyParameterValueRow.SetValueAsElementIDNull();
					projectFamilyParameterValueRow.SetValueInSystemUnitsNull();
					projectFamilyParameterValueRow.SetValueInDisplayUnitsNull();

					// Return the row
					return projectFamilyParameterValueRow;
				}

				// Get the value in the local storage type
				double valueInSystemUnits = 0;
				// This is assigned only in the ElementId branch. The other branches write straight
				// to the row.
				string valueAsString;

				// Switch on the parameter storage type
				switch ((StorageType)projectFamilyParameterDefinitionRow.StorageTypeID)
				{
					// If this is a double...
					case StorageType.Double:

						// Get the real value in system units
						valueInSystemUnits = parameter.AsDouble();
						// AsDouble returns Revit internal units. For example, a length is stored
						// in feet no matter what the project display units are.
						projectFamilyParameterValueRow.ValueInSystemUnits = valueInSystemUnits;
						// AsValueString can return null, so it falls back to an empty string to
						// keep the column non-null.
						projectFamilyParameterValueRow.ValueAsString = parameter.AsValueString() ?? string.Empty;
						projectFamilyParameterValueRow.SetValueAsElementIDNull();
						if (valueInDisplayUnits != null)
						{
							projectFamilyParameterValueRow.ValueInDisplayUnits = valueInDisplayUnits.Value;
						}
						else
						{
							projectFamilyParameterValueRow.SetValueInDisplayUnitsNull();
						}
						break;

					// If this is an integer...
					case StorageType.Integer:

						// Get the integer value in system units
						valueInSystemUnits = Convert.ToDouble(parameter.AsInteger());
						// The integer is stored as a double so that every numeric value shares one
						// system-units column.
						projectFamilyParameterValueRow.ValueInSystemUnits = valueInSystemUnits;
						projectFamilyParameterValueRow.ValueAsString = parameter.AsValueString() ?? string.Empty;
						projectFamilyParameterValueRow.SetValueAsElementIDNull();
						if (valueInDisplayUnits != null)
						{
							projectFamilyParameterValueRow.ValueInDisplayUnits = valueInDisplayUnits.Value;
						}
						else
						{
							projectFamilyParameterValueRow.SetValueInDisplayUnitsNull();
						}
						break;

					// If this is an element ID...
					case StorageType.ElementId:

						// Set the element ID value
						projectFamilyParameterValueRow.ValueAsElementID = parameter.AsElementId().IntegerValue;
						// The formatted value is used first. The element name is used only when
						// the formatted text is empty or whitespace.
						valueAsString = parameter.AsValueString();
						if (!string.IsNullOrWhiteSpace(valueAsString))
						{
							projectFamilyParameterValueRow.ValueAsString = valueAsString;
						}
						else
						{
							// If the element cannot be found, ValueAsString keeps the empty string
							// it was given when the row was created.
							Element revitElement = Common.GetElementUtilities().GetElementByID(document, parameter.AsElementId());
							if (revitElement != null)
							{
								// For example, an ID pointing to a material whose value string is
								// blank is stored with the material's Name.
								projectFamilyParameterValueRow.ValueAsString = revitElement.Name;
							}
						}

						// Force these to null
						projectFamilyParameterValueRow.SetValueInSystemUnitsNull();
						// Element IDs are not unit quantities, so every unit column is cleared,
						// including the symbol ID set at creation.
						projectFamilyParameterValueRow.SetValueInDisplayUnitsNull();
						projectFamilyParameterValueRow.SetDisplayUnitsSymbolIDNull();

						// We need to attempt to get the corresponding category for family type parameters
						if ((parameter.Definition.ParameterType == ParameterType.FamilyType) && (projectFamilyParameterDefinitionRow.IsFamilyTypeParameterCategoryIDNull()))
						{
							// Try to get the family type parameter category
							BuiltInCategory? builtinCategory = Common.GetParameterUtilities().GetFamilyTypeParameterCategory(document, parameter);

							// If we could get the category...
							if (builtinCategory != null)
							{
								// Find the category row for this parameter
								DashboardDS.CategoryRow categoryRow = dataset.Category.FindByID((int)builtinCategory.Value);
								// The category is written only if the dataset already has a row
								// for it. Unknown categories leave the field null.
								if (categoryRow != null)
								{
									// Update the row
									projectFamilyParameterDefinitionRow.FamilyTypeParameterCategoryID = categoryRow.ID;
								}

							}// End If:  We could get the category

						}// End If:  This is a family type parameter and hasn't been assigned a category ID yet.
						// This case falls into the shared return after the switch, the same as the
						// other cases.
						break;

					// If this is a string...
					case StorageType.String:

						// Get the string value
						projectFamilyParameterValueRow.ValueAsString = parameter.AsString() ?? string.Empty;
						// String values have no unit meaning, so all numeric and unit columns are
						// cleared.
						projectFamilyParameterValueRow.SetValueAsElementIDNull();
						projectFamilyParameterValueRow.SetValueInSystemUnitsNull();
						projectFamilyParameterValueRow.SetValueInDisplayUnitsNull();
						projectFamilyParameterValueRow.SetDisplayUnitsSymbolIDNull();
						break;

					// If this is none of the above...
					default:

						// Set the value to a blank string
						projectFamilyParameterValueRow.ValueAsString = string.Empty;
						// Any other storage type, such as None, gets an empty string and null
						// numbers, the same as a parameter with no value.
						projectFamilyParameterValueRow.SetValueAsElementIDNull();
						projectFamilyParameterValueRow.SetValueInSystemUnitsNull();
						projectFamilyParameterValueRow.SetValueInDisplayUnitsNull();
						projectFamilyParameterValueRow.SetDisplayUnitsSymbolIDNull();
						break;

				}// End Switch:  On the parameter storage type

			}// End If:  No row yet exists

			// Return the row
			return projectFamilyParameterValueRow;

		}// End Method:  UpdateOrAddProjectParameterValueRow

	}// End Class:  ProjectFamilyParameterValueTableFunctions

}// End Namespace:  TELBEZO.Revit.DashboardDAL
