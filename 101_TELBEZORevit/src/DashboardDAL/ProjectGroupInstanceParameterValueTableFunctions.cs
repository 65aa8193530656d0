/*
 * Records parameter values of Revit group instances into the dashboard dataset's group instance
 * parameter value table, one row per key of parameter definition element ID, group instance
 * element ID and snapshot ID. The collector walks a group's parameters when the filters ask for
 * them and passes each accepted parameter to the Revit-parameter overload of the get-or-create
 * method. That overload first obtains a group parameter definition row, then fills the value
 * columns according to the definition's storage type. A second overload builds the same kind of
 * row for a virtual parameter from values the caller supplies, adding a definition row keyed by
 * the virtual parameter's numeric value when none exists. Both overloads take the dataset from the
 * table of a row passed in, return an already existing row untouched, and replace minimum-value
 * placeholders given to the row constructor with nulls or real values.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using System;
using STATICFUNCS = TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceParameterValueDataTable;


namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// This class is responsible on encapsulating the code involving accessing the
    /// <see cref="DashboardDS.ProjectGroupInstanceParameterValueDataTable"/> table
    /// </summary>
    internal class ProjectGroupInstanceParameterValueTableFunctions
    {
        /// <summary>
        /// Gets the parameters for the <paramref name="groupInstance"/> and adds them to <see cref="DashboardDS.ProjectGroupInstanceParameterValueDataTable"/>
        /// </summary>
        /// <param name="groupInstance">The group</param>
        /// <param name="projectFileSnapshotRow">The project file snapshot</param>
        /// <param name="getProjectDataFilters">The filters</param>
        internal static void GetGroupInstanceParameterValues(
            Group groupInstance,
            DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow,
            GetProjectDataFilters getProjectDataFilters)
        {
            // All three arguments are checked before the filter flag is read, so a null argument
            // throws even when group instance parameter values are excluded by the filters.
            if (groupInstance == null)
            {
                throw new ArgumentNullException(nameof(groupInstance));
            }
            if (projectFileSnapshotRow == null)
            {
                throw new ArgumentNullException(nameof(projectFileSnapshotRow));
            }
            if (getProjectDataFilters == null)
            {
                throw new ArgumentNullException(nameof(getProjectDataFilters));
            }
            // get the parameters, but only if it desired by the passed in filters
            if (getProjectDataFilters.IncludeProjectGroupInstanceParameterValues)
            {
                // The dataset is taken from the snapshot row's own table, so every lookup and
                // insert below goes into the same DashboardDS that holds the snapshot.
                DashboardDS dashboardDS = (DashboardDS)(projectFileSnapshotRow.Table.DataSet);
                // GetAllParameters already receives the filters, yet each parameter is still
                // tested again below with ShouldParameterBeCollected before a row is made.
                foreach (Parameter parameter in Common.GetParameterHelper().GetAllParameters(groupInstance, dashboardDS, true, getProjectDataFilters))
                {
                    // check to see that the type id and other properties are valid to collect this attribute on the basis of the filter
                    if (getProjectDataFilters.ShouldParameterBeCollected(parameter))
                    {
                        // The returned row is not used here; the call matters only because it adds
                        // the definition and value rows to the dataset when they are missing.
                        GetCreateProjectGroupInstanceParameterValueRow(
                            groupInstance: groupInstance,
                            parameter: parameter,
                            projectFileSnapshotRow: projectFileSnapshotRow);
                    }// if ShouldParameterBeCollected
                }// foreach parameter
            }
        }// GetGroupInstanceParameterValues

        /// <summary>
        /// Gets or Create the <see cref="DashboardDS.ProjectGroupInstanceParameterValueRow"/>
        /// </summary>
        /// <param name="groupInstance">The group</param>
        /// <param name="parameter">The parameter</param>  
        /// <param name="projectFileSnapshotRow">The project file </param>
        /// <returns></returns>
        internal static DashboardDS.ProjectGroupInstanceParameterValueRow GetCreateProjectGroupInstanceParameterValueRow(
            Group groupInstance,
            Parameter parameter,
            DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow)
        {
            if (projectFileSnapshotRow == null)
            {
                throw new ArgumentNullException(nameof(projectFileSnapshotRow));
            }
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }
            if (groupInstance == null)
            {
                throw new ArgumentNullException(nameof(groupInstance));
            }
            // The row key combines the parameter's element ID, the group instance's element ID and
            // the snapshot ID, so the same parameter on the same instance gets one row per
            // snapshot.
            DashboardDS dashboardDS = (DashboardDS)(projectFileSnapshotRow.Table.DataSet);
            // look for an existing value row
            DashboardDS.ProjectGroupInstanceParameterValueRow projectGroupInstanceParameterValueRow = dashboardDS.ProjectGroupInstanceParameterValue
                .FindByProjectGroupParameterDefinitionElementIDProjectGroupInstanceElementIDProjectFileSnapshotID(
                    ProjectGroupParameterDefinitionElementID: Common.GetElementIDFromElementID(parameter.Id),
                    ProjectGroupInstanceElementID: Common.GetElementIDFromElementID(groupInstance.Id),
                    ProjectFileSnapshotID: projectFileSnapshotRow.ID);
            // declare variables
            double? displayUnitsValue = null;
            // These outputs are only filled for double and integer parameters; for other storage
            // types they stay null and no display units symbol is recorded.
            int? valueAsIntForDisplayUnits = null;
            DashboardDS.SymbolTypeIdRow symbolTypeIdRow = null;
            // if the row is still null, then create it
            if (projectGroupInstanceParameterValueRow == null)
            {
                // When the parameter yields no ForgeTypeId, the ParameterTypeId lookup is skipped
                // and a null row is handed to the definition helper.
                ForgeTypeId parameterDefinitionForgeTypeId = Common.GetParameterHelper().GetParameterTypeId(parameter);
                DashboardDS.ParameterTypeIdRow parameterTypeIdRow = null;
                if (parameterDefinitionForgeTypeId != null)
                {
                    parameterTypeIdRow = dashboardDS.ParameterTypeId.FindByParameterTypeId(parameterDefinitionForgeTypeId);
                }
                // get/create the project parameter definition row
                DashboardDS.ProjectGroupParameterDefinitionRow projectGroupParameterDefinitionRow = ProjectGroupParameterDefinitionTableFunctions.AddProjectGroupParameterDefinition(
                    groupInstance,
                    parameter,
                    true,
                    true,
                    false,
                    parameterTypeIdRow,
                    int.MinValue,
                    projectFileSnapshotRow);
                // The definition row comes from a real Revit parameter, so its virtual parameter
                // ID column is cleared; this runs each time a new value row is created, whether or
                // not the definition row is new.
                projectGroupParameterDefinitionRow.SetVirtualParameterIDNull();
                // get the values
                if (parameter.StorageType == StorageType.Double || parameter.StorageType == StorageType.Integer)
                {
                    // The helper returns the display units symbol row and writes both a double and
                    // an integer form of the display value through out parameters; which form is
                    // kept depends on the storage type below.
                    symbolTypeIdRow = UnitsOfMeasureFunctions.GetSymbolTypeIdRowForParameter(parameter, dashboardDS, out displayUnitsValue, out valueAsIntForDisplayUnits);
                    // For integer parameters the integer form wins: a display integer of 3 becomes
                    // 3.0 in displayUnitsValue, and a missing integer form clears it to null even
                    // if the double form was set.
                    if (parameter.StorageType == StorageType.Integer)
                    {
                        if (valueAsIntForDisplayUnits.HasValue)
                        {
                            displayUnitsValue = Convert.ToDouble(valueAsIntForDisplayUnits.Value);
                        }
                        else
                        {
                            displayUnitsValue = null;
                        }
                    }
                }
                // Create the row
                projectGroupInstanceParameterValueRow = dashboardDS.ProjectGroupInstanceParameterValue.AddProjectGroupInstanceParameterValueRow(
                    ProjectGroupParameterDefinitionElementID: Common.GetElementIDFromElementID(parameter.Id),
                    ProjectGroupInstanceElementID: Common.GetElementIDFromElementID(groupInstance.Id),
                    ProjectFileSnapshotID: projectFileSnapshotRow.ID,
                    ProjectGroupTypeElementID: Common.GetElementIDFromElementID(groupInstance.GroupType.Id),
                    ValueHasValue: parameter.HasValue,
                    ProjectGroupParameterDefinitionIsReadonly: parameter.IsReadOnly,
                    ValueAsElementID: int.MinValue,
                    ValueAsString: string.Empty,
                    ValueInSystemUnits: double.MinValue,
                    ValueInDisplayUnits: double.MinValue,
                    DisplayUnitsSymbolID: null,
                    DisplayUnitsSymbol: null,
                    DisplayUnitsSymbolIsPrefixed: false);
                // The constructor was given false for the prefixed flag as a placeholder; without
                // a symbol row it is turned into a null so that no prefix setting is claimed.
                if (symbolTypeIdRow == null)
                {
                    projectGroupInstanceParameterValueRow.SetDisplayUnitsSymbolIsPrefixedNull();
                }
                else
                {
                    projectGroupInstanceParameterValueRow.DisplayUnitsSymbol = symbolTypeIdRow.Symbol;
                    projectGroupInstanceParameterValueRow.DisplayUnitsSymbolIsPrefixed = symbolTypeIdRow.IsPrefixed;
                }
                // because the parameter has no value, set most rows from here on to default and null entries
                if (!parameter.HasValue)
                {
                    projectGroupInstanceParameterValueRow.ValueAsString = string.Empty;
                    projectGroupInstanceParameterValueRow.SetValueAsElementIDNull();
                    projectGroupInstanceParameterValueRow.SetValueInSystemUnitsNull();
                    projectGroupInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                    return projectGroupInstanceParameterValueRow;
                }
                // These locals are shared by the switch cases below, since C# case blocks inside
                // one switch cannot each redeclare them.
                double valueInSystemUnits = 0;
                string asValueString;
                bool isCategoryType;
                // Set the value depending on the storage type
                switch ((StorageType)projectGroupParameterDefinitionRow.StorageTypeID)
                {
                    case StorageType.Double:
                        {
                            // The raw double is stored as the system-units value, while the
                            // display value comes from the earlier units lookup; AsValueString can
                            // return null, hence the empty-string fallback.
                            valueInSystemUnits = parameter.AsDouble();
                            projectGroupInstanceParameterValueRow.ValueInSystemUnits = valueInSystemUnits;
                            projectGroupInstanceParameterValueRow.ValueAsString = parameter.AsValueString() ?? string.Empty;
                            projectGroupInstanceParameterValueRow.SetValueAsElementIDNull();
                            if (displayUnitsValue.HasValue)
                            {
                                projectGroupInstanceParameterValueRow.ValueInDisplayUnits = displayUnitsValue.Value;
                            }
                            else
                            {
                                projectGroupInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                            }
                        }
                        break;
                    case StorageType.Integer:
                        {
                            // An integer is widened to double for the system-units column, so a
                            // stored value of 7 is written as 7.0; the display value was already
                            // converted from the integer form above.
                            valueInSystemUnits = Convert.ToDouble(parameter.AsInteger());
                            projectGroupInstanceParameterValueRow.ValueInSystemUnits = valueInSystemUnits;
                            projectGroupInstanceParameterValueRow.ValueAsString = parameter.AsValueString() ?? string.Empty;
                            projectGroupInstanceParameterValueRow.SetValueAsElementIDNull();
                            if (displayUnitsValue.HasValue)
                            {
                                projectGroupInstanceParameterValueRow.ValueInDisplayUnits = displayUnitsValue.Value;
                            }
                            else
                            {
                                projectGroupInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                            }
                        }
                        break;
                    case StorageType.ElementId:
                        {
                            // The referenced element's ID is stored first; the readable text then
                            // comes from AsValueString, or from the element's name when that
                            // string is empty or whitespace.
                            projectGroupInstanceParameterValueRow.ValueAsElementID = Common.GetElementIDFromElementID(parameter.AsElementId());
                            asValueString = parameter.AsValueString();
                            Element element;
                            if (!string.IsNullOrWhiteSpace(asValueString))
                            {
                                projectGroupInstanceParameterValueRow.ValueAsString = asValueString;
                            }
                            else
                            {
                                // If no element is found for the ID, ValueAsString keeps the empty
                                // string set by the row constructor.
                                element = CommonEA.Get(CommonEA.ConstructorKey.ExitWithoutConstructing).GetElementByID(groupInstance.Document, parameter.AsElementId());
                                if (element != null)
                                {
                                    projectGroupInstanceParameterValueRow.ValueAsString = element.Name;
                                }
                            }
                            // Element ID values carry no units, so the numeric columns and the
                            // display units symbol ID are nulled.
                            projectGroupInstanceParameterValueRow.SetValueInSystemUnitsNull();
                            projectGroupInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                            projectGroupInstanceParameterValueRow.SetDisplayUnitsSymbolIDNull();
                            // if the storage type is an elemenet id, we check for family type built in parameter category
                            isCategoryType = false;
                            // A parameter whose data type is a built-in category is treated as a
                            // family type parameter whose category may be recorded on the
                            // definition row.
                            if (Category.IsBuiltInCategory(parameter.Definition.GetDataType()))
                            {
                                isCategoryType = true;
                            }
                            // The category is only filled in while the definition row has none, so
                            // the first value row that resolves a category sets it for every later
                            // instance sharing that definition.
                            if (isCategoryType && projectGroupParameterDefinitionRow.IsFamilyTypeParameterCategoryIDNull())
                            {
                                Document activeDoc = groupInstance.Document;
                                // we first try to get this via the parameter type
                                BuiltInCategory? builtInCategory = Common.GetParameterHelper().GetFamilyTypeParameterCategory(activeDoc, parameter);
                                if (builtInCategory.HasValue)
                                {
                                    // The BuiltInCategory enum value is used directly as the
                                    // Category table ID; when no matching row exists the
                                    // definition keeps a null category and a later call can try
                                    // again.
                                    DashboardDS.CategoryRow categoryRow = dashboardDS.Category.FindByID((int)builtInCategory.Value);
                                    if (categoryRow != null)
                                    {
                                        projectGroupParameterDefinitionRow.FamilyTypeParameterCategoryID = categoryRow.ID;
                                    }
                                }
                            }
                        }
                        break;
                    case StorageType.String:
                        {
                            // String values keep their text with a null fallback to empty, and
                            // every numeric and element ID column is nulled.
                            projectGroupInstanceParameterValueRow.ValueAsString = parameter.AsString() ?? string.Empty;
                            projectGroupInstanceParameterValueRow.SetValueAsElementIDNull();
                            projectGroupInstanceParameterValueRow.SetValueInSystemUnitsNull();
                            projectGroupInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                            projectGroupInstanceParameterValueRow.SetDisplayUnitsSymbolIDNull();
                        }
                        break;
                    // Any storage type not handled above is stored as an empty string with all
                    // other value columns null.
                    case StorageType.None:
                    default:
                        {
                            projectGroupInstanceParameterValueRow.ValueAsString = string.Empty;
                            projectGroupInstanceParameterValueRow.SetValueAsElementIDNull();
                            projectGroupInstanceParameterValueRow.SetValueInSystemUnitsNull();
                            projectGroupInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                            projectGroupInstanceParameterValueRow.SetDisplayUnitsSymbolIDNull();
                        }
                        break;
                }// switch storagetype
            }
            // An existing row is returned as found; its values are not refreshed, so later calls
            // for the same key never change what the first call stored.
            return projectGroupInstanceParameterValueRow;
        }// GetCreateProjectGroupInstanceParameterValueRow

        /// <summary>
        /// Gets or Creates the <see cref="DashboardDS.ProjectGroupInstanceParameterValueRow"/>
        /// </summary>
        /// <param name="virtualParameter">The virtual parameter</param>
        /// <param name="projectGroupInstanceRow">The project group instance</param>
        /// <param name="isReadOnly">Is the value readonly</param>
        /// <param name="valueInSystemUnits">The double value of the parameter</param>
        /// <param name="valueAsString">The parameter formatted as string value</param>
        /// <param name="valueAsElementID">The element id</param>
        /// <param name="provisionalParameterForgeTypeId">The possible forge type of the parameter if the parameter is null</param>
        /// <param name="groupType">The group type</param>
        /// <param name="specTypeIdRow">The spec type</param>
        /// <param name="provisionalParameterStorageType">The possible storage type if the parameter is null</param>
        /// <returns>The parameter</returns>
        internal static DashboardData.DashboardDS.ProjectGroupInstanceParameterValueRow GetCreateProjectGroupInstanceParameterValueRow(
            ProjectVirtualParameter virtualParameter,
            DashboardDS.ProjectGroupInstanceRow projectGroupInstanceRow,
            bool isReadOnly,
            double valueInSystemUnits,
            string valueAsString,
            long valueAsElementID,
            ForgeTypeId provisionalParameterForgeTypeId,
            DashboardDS.GroupTypeIdRow groupType,
            DashboardDS.SpecTypeIdRow specTypeIdRow,
            StorageType provisionalParameterStorageType)
        {
            // Only projectGroupInstanceRow is checked; it supplies the dataset, the group type
            // element ID and the snapshot ID used in every key below.
            if (projectGroupInstanceRow == null)
            {
                throw new ArgumentNullException(nameof(projectGroupInstanceRow));
            }

            // declare variables
            DashboardDS.ProjectGroupParameterDefinitionRow projectGroupParameterDefinitionRow = null;
            // The virtual parameter's numeric enum value stands in for a definition element ID, so
            // all virtual definitions for one group type and snapshot share the lookup with real
            // parameter definitions.
            DashboardDS.ProjectGroupInstanceParameterValueRow projectGroupInstanceParameterValueRow = null;
            // This overload returns an existing value row for the same key, otherwise it adds a new one.
            DashboardDS dashboardDS = (DashboardDS)(projectGroupInstanceRow.Table.DataSet);

            // get the related ProjectGroupParameterDefinitionRow (sometimes this is not available as ProjectGroupInstanceParameterValues reference types in the fields collection)
            projectGroupParameterDefinitionRow = dashboardDS.ProjectGroupParameterDefinition.FindByElementIDProjectGroupTypeElementIDProjectFileSnapshotID(
                                ElementID: (int)virtualParameter,
                                ProjectGroupTypeElementID: projectGroupInstanceRow.ProjectGroupTypeElementID,
                                ProjectFileSnapshotID: projectGroupInstanceRow.ProjectFileSnapshotID);
            // A missing definition is created here from the caller's provisional storage type,
            // group type and spec type, marked as a local, non-reporting, local type parameter.
            if (projectGroupParameterDefinitionRow == null)
            {
                bool isLocalParameter = true;
                bool isReportingLevelParameter = false;
                bool isLocalTypeParameter = true;
                DashboardDS.ParameterGroupRow parameterGroupRow = null;
                DashboardDS.ParameterTypeRow parameterTypeRow = null;
                // The storage type row comes from the caller's provisional storage type, which is
                // what later decides whether units and integer conversion apply.
                DashboardDS.StorageTypeRow storageTypeRow = dashboardDS.StorageType.FindByID((int)provisionalParameterStorageType, false);
                // The parameter group row is only looked up when a group type is given and its
                // legacy built-in parameter group value is not null; otherwise null is passed to
                // the new definition.
                if (groupType != null && !groupType.IsLegacyBuiltInParameterGroupEnumValueNull())
                {
                    parameterGroupRow = dashboardDS.ParameterGroup.FindByID(groupType.LegacyBuiltInParameterGroupEnumValue);
                }
                // specTypeIdRow is read without a null check, so it must not be null whenever a
                // definition row has to be created.
                parameterTypeRow = specTypeIdRow.ParameterTypeRow;
                // The definition name comes from the virtual parameter through
                // ProjectVirtualParameterFunctions rather than from a Revit parameter.
                string name = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                projectGroupParameterDefinitionRow = dashboardDS.ProjectGroupParameterDefinition.AddProjectGroupParameterDefinitionRow(
                    (int)virtualParameter,
                    projectGroupInstanceRow.ProjectGroupTypeElementID,
                    projectGroupInstanceRow.ProjectFileSnapshotID,
                    name,
                    parameterGroupRow,
                    parameterTypeRow,
                    storageTypeRow,
                    isLocalParameter,
                    isReadOnly,
                    isReportingLevelParameter,
                    isLocalTypeParameter,
                    int.MinValue,
                    (int)virtualParameter,
                    null,
                    specTypeIdRow,
                    groupType,
                    null);
                // Virtual definitions carry no parameter type ID, so that column is nulled right
                // after the row is added.
                projectGroupParameterDefinitionRow.SetParameterTypeIdTypeIDNull();
            }
            // look for an existing value row
            projectGroupInstanceParameterValueRow = dashboardDS.ProjectGroupInstanceParameterValue
                .FindByProjectGroupParameterDefinitionElementIDProjectGroupInstanceElementIDProjectFileSnapshotID(
                    ProjectGroupParameterDefinitionElementID: projectGroupParameterDefinitionRow.ElementID,
                    ProjectGroupInstanceElementID: projectGroupInstanceRow.ElementID,
                    ProjectFileSnapshotID: projectGroupInstanceRow.ProjectFileSnapshotID);
            // An existing value row is returned without comparing or updating any of the values
            // passed in.
            if (projectGroupInstanceParameterValueRow != null)
            {
                return projectGroupInstanceParameterValueRow;
            }
            // declare values
            bool valueHasValue = true;
            double? displayUnitsValue = null;
            int? valueAsIntForDisplayUnits = null;
            DashboardDS.SymbolTypeIdRow symbolTypeIdRow = null;
            // get the values
            if (valueInSystemUnits != double.MinValue)
            {
                // The storage type is read from the definition row, which may be one created by an
                // earlier call rather than from this call's provisional storage type.
                StorageType storageType = (StorageType)projectGroupParameterDefinitionRow.StorageTypeID;
                switch (storageType)
                {
                    case StorageType.Integer:
                        {
                            // Convert.ToInt32 rounds to the nearest integer with ties to even, so
                            // 2.5 becomes 2 and 3.5 becomes 4 before being handed to the units
                            // lookup.
                            valueAsIntForDisplayUnits = Convert.ToInt32(valueInSystemUnits);
                        }
                        break;
                    case StorageType.Double:
                        {
                            displayUnitsValue = valueInSystemUnits;
                        }
                        break;
                    default:
                        {
                            // this was left empty on purpose
                        }
                        break;
                }// switch storageType
            }
            // The units symbol is only looked up for these two storage type IDs; the lookup may
            // also rewrite both display values through its out parameters.
            if (projectGroupParameterDefinitionRow.StorageTypeID == 2 || projectGroupParameterDefinitionRow.StorageTypeID == 1)
            {
                symbolTypeIdRow = UnitsOfMeasureFunctions.GetSymbolTypeIdRowForParameter(
                        projectGroupParameterDefinitionRow.Name,
                        (StorageType)projectGroupParameterDefinitionRow.StorageTypeID,
                        provisionalParameterForgeTypeId,
                        projectGroupParameterDefinitionRow.SpecTypeIdRow,
                        valueHasValue,
                        displayUnitsValue,
                        valueAsIntForDisplayUnits,
                        valueAsString,
                        dashboardDS,
                        out displayUnitsValue,
                        out valueAsIntForDisplayUnits);
                // This conversion keys off the caller's provisional storage type, not the
                // definition row's, and keeps the integer form: an integer output of 4 becomes
                // 4.0, a missing one gives null.
                if (provisionalParameterStorageType == StorageType.Integer)
                {
                    if (valueAsIntForDisplayUnits.HasValue)
                    {
                        displayUnitsValue = Convert.ToDouble(valueAsIntForDisplayUnits.Value);
                    }
                    else
                    {
                        displayUnitsValue = null;
                    }
                }
            }
            // Create the row
            projectGroupInstanceParameterValueRow = dashboardDS.ProjectGroupInstanceParameterValue.AddProjectGroupInstanceParameterValueRow(
                ProjectGroupParameterDefinitionElementID: projectGroupParameterDefinitionRow.ElementID,
                ProjectGroupInstanceElementID: projectGroupInstanceRow.ElementID,
                ProjectFileSnapshotID: projectGroupInstanceRow.ProjectFileSnapshotID,
                ProjectGroupTypeElementID: projectGroupInstanceRow.ProjectGroupTypeElementID,
                ValueHasValue: valueHasValue,
                ProjectGroupParameterDefinitionIsReadonly: projectGroupParameterDefinitionRow.IsReadOnly,
                ValueAsElementID: valueAsElementID,
                ValueAsString: valueAsString,
                ValueInSystemUnits: valueInSystemUnits,
                ValueInDisplayUnits: double.MinValue,
                DisplayUnitsSymbolID: null,
                DisplayUnitsSymbol: symbolTypeIdRow != null ? symbolTypeIdRow.Symbol : null,
                DisplayUnitsSymbolIsPrefixed: symbolTypeIdRow != null ? symbolTypeIdRow.IsPrefixed : false);
            // The constructor received false for the prefix flag when no symbol was found, so that
            // placeholder is replaced with null.
            if (symbolTypeIdRow == null)
            {
                projectGroupInstanceParameterValueRow.SetDisplayUnitsSymbolIsPrefixedNull();
            }
            // int.MinValue is the caller's marker for no element ID; it is compared against the
            // long argument and turned into a null column.
            if (valueAsElementID == int.MinValue)
            {
                projectGroupInstanceParameterValueRow.SetValueAsElementIDNull();
            }
            // The double.MinValue marker written by the constructor is replaced with null so no
            // fake system-units value is stored.
            if (valueInSystemUnits == double.MinValue)
            {
                projectGroupInstanceParameterValueRow.SetValueInSystemUnitsNull();
            }
            // The constructor was given double.MinValue as a placeholder display value; it is
            // overwritten here with the computed value or null, so that placeholder never remains
            // in the row.
            if (displayUnitsValue.HasValue)
            {
                projectGroupInstanceParameterValueRow.ValueInDisplayUnits = displayUnitsValue.Value;
            }
            else
            {
                projectGroupInstanceParameterValueRow.SetValueInDisplayUnitsNull();
            }
            // The new row always has ValueHasValue set to true, because this overload never
            // changes that local from its initial value.
            return projectGroupInstanceParameterValueRow;
        }// GetCreateProjectGroupInstanceParameterValueRow

        /// <summary>
        /// Handles the exception thrown for the provisionalParameter; the exception is ignored
        /// </summary>
        /// <param name="groupInstance">The group</param>
        /// <param name="provisionalParameter">The provisional parameter</param>
        /// <param name="exception">The exception</param>
        internal static void HandleProvisionalParameterException(
            Group groupInstance,
            ProjectVirtualParameter provisionalParameter,
            Exception exception)
        {
        }// HandleProvisionalParameterException
    }// STATICFUNCS
}// namespace
