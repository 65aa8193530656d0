/*
 * Fills the dashboard's ProjectGroupInstanceParameterValue table with parameter values of model
 * group instances for a given snapshot. ResolveProjectGroupInstanceParameterValue runs only when
 * the filters ask for these values. It passes each filtered Revit parameter to the first
 * AddProjectGroupInstanceParameterValue overload, which makes sure a matching
 * ProjectGroupParameterDefinition row exists and then stores the value in system units, display
 * units, as a string or as an element id, depending on storage type. The second overload does the
 * same for ProjectVirtualParameter values supplied by the caller, creating a default definition
 * row keyed by the enum value. Both overloads are find-or-add: an existing value row is returned
 * unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.Extensions;
using TELBEZO.Util.DataSetTools;

namespace TELBEZO.Revit.DashboardDAL
{
    internal class ProjectGroupInstanceParameterValueTableFunctions
    {
        /// <summary>
        /// Entry point per group instance; nothing is written unless
        /// IncludeProjectGroupInstanceParameterValues is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResolveProjectGroupInstanceParameterValue(Group group, DashboardDS.ProjectFileSnapshotRow snapshotRow, GetProjectDataFilters filters)
        {
            if(group == null)
                throw new ArgumentNullException(nameof(group));

            if(snapshotRow == null)
                throw new ArgumentNullException(nameof(snapshotRow));

            if(filters == null)
                throw new ArgumentNullException(nameof(filters));

            if(filters.IncludeProjectGroupInstanceParameterValues == true)
            {

                // The dataset comes from the snapshot row's table, so the snapshot row must be
                // attached to a DashboardDS.
                DashboardDS m_DS = (DashboardDS)snapshotRow.Table.DataSet;
                foreach(Parameter curParameter in Common.GetParameterFunctions().GetAllParameters(group, m_DS, true, filters))
                {
                    // A second, per-parameter filter runs after GetAllParameters has built the
                    // list, so a parameter must pass both to be stored.
                    if(filters.IncludeParameter(curParameter) == true)
                        ProjectGroupInstanceParameterValueTableFunctions.AddProjectGroupInstanceParameterValue(group, curParameter, snapshotRow);
                }
            }
        }


        /// <summary>
        /// A centralized function to add a ProjectGroupInstanceParameterValue row (if it doesn't already exist)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectGroupInstanceParameterValueRow AddProjectGroupInstanceParameterValue(Group group, Parameter parameter, DashboardDS.ProjectFileSnapshotRow snapshotRow)
        {
            // The snapshot row supplies both the dataset and part of the key; the parameter and
            // group supply the rest.
            if(snapshotRow == null)
                throw new ArgumentNullException(nameof(snapshotRow));

            if(parameter == null)
                throw new ArgumentNullException(nameof(parameter));

            if(group == null)
                throw new ArgumentNullException(nameof(group));

            DashboardDS dashboardDS = (DashboardDS)snapshotRow.Table.DataSet;
            // The key is parameter element id, group element id and snapshot id, with the int ids
            // widened to long.
            DashboardDS.ProjectGroupInstanceParameterValueRow valueRow = dashboardDS.ProjectGroupInstanceParameterValue.FindByProjectGroupParameterDefinitionElementIDProjectGroupInstanceElementIDProjectFileSnapshotID((long)parameter.Id.IntegerValue, (long)group.Id.IntegerValue, snapshotRow.ID);

            // These stay null for string and element-id parameters, since display units are only
            // computed for numbers.
            double? curValueInDisplayUnits = null;
            int? curValueInDisplayUnitsAsInteger = null;
            DashboardDS.UnitSymbolRow unitSymbolRow = null;

            // Only a missing row is filled in; an existing row is returned as it is and its values
            // are not refreshed.
            if(valueRow == null)
            {
                //not found, so add it

                BuiltInParameter? curPBIP = Common.GetParameterFunctions().GetBuiltInParameterEnum(parameter);
                // int.MinValue stands for "not a built-in parameter" when GetBuiltInParameterEnum
                // returns null.
                int curBuiltInParameterID = int.MinValue;
                if(curPBIP != null)
                    curBuiltInParameterID = (int)curPBIP;

                // The definition row must exist before the value row, because its StorageTypeID
                // drives the switch below.
                DashboardDS.ProjectGroupParameterDefinitionRow curProjectGroupParameterDefinition = ProjectGroupParameterDefinitionTableFunctions.GetProjectGroupParameterDefinitionRow(group, parameter, true, true, false, curBuiltInParameterID, int.MinValue, snapshotRow);
                // The definition belongs to a real Revit parameter, so any virtual parameter id is
                // cleared.
                curProjectGroupParameterDefinition.SetVirtualParameterIDNull();

                // Display-unit conversion and the unit symbol are only looked up for numeric
                // storage types.
                if(parameter.StorageType == StorageType.Double || parameter.StorageType == StorageType.Integer)
                {
                    //
                    //only get valueInDisplayunits if storage type is double or int
                    //
                    unitSymbolRow = UnitsOfMeasureFunctions.GetUnitSymbolRowForParameter(parameter, dashboardDS, out curValueInDisplayUnits, out curValueInDisplayUnitsAsInteger);
                    // An integer parameter's display value comes back in the integer out value and
                    // is copied into the double, e.g. 3 becomes 3.0, so one column holds both
                    // kinds.
                    if(parameter.StorageType == StorageType.Integer)
                    {
                        if(curValueInDisplayUnitsAsInteger != null)
                            curValueInDisplayUnits = Convert.ToDouble(curValueInDisplayUnitsAsInteger.Value);
                        else
                            curValueInDisplayUnits = null;
                    }
                }


                // The row is created with placeholders: int.MinValue for the element id, an empty
                // string and double.MinValue for both numeric values; the switch below overwrites
                // or nulls them.
                valueRow = dashboardDS.ProjectGroupInstanceParameterValue.AddProjectGroupInstanceParameterValueRow(parameter.Id.IntegerValue, 
                                                                                                                    group.Id.IntegerValue, 
                                                                                                                    snapshotRow.ID, 
                                                                                                                    group.GroupType.Id.IntegerValue, 
                                                                                                                    parameter.HasValue, 
                                                                                                                    parameter.IsReadOnly, 
                                                                                                                    int.MinValue, 
                                                                                                                    string.Empty, 
                                                                                                                    double.MinValue, 
                                                                                                                    double.MinValue, 
                                                                                                                    unitSymbolRow, 
                                                                                                                    unitSymbolRow != null ? (unitSymbolRow.Symbol) : null, 
                                                                                                                    unitSymbolRow != null ? (unitSymbolRow.IsPrefixed) : false);

                // Without a unit symbol, the prefixed flag is nulled rather than left as the false
                // placeholder.
                if(unitSymbolRow == null)
                    valueRow.SetDisplayUnitsSymbolIsPrefixedNull();

                // A parameter with no value stores an empty string and nulls every typed column,
                // then returns before the storage-type switch; the unit symbol set at creation
                // remains.
                if(!parameter.HasValue)
                {
                    valueRow.ValueAsString = string.Empty;
                    valueRow.SetValueAsElementIDNull();
                    valueRow.SetValueInSystemUnitsNull();
                    valueRow.SetValueInDisplayUnitsNull();
                    return valueRow;
                }

                // Declared outside the switch because the double and integer cases both assign it.
                double curValueInSystemUnits = 0;

                // Switches on the storage type stored in the definition row rather than asking the
                // parameter again.
                switch((StorageType)curProjectGroupParameterDefinition.StorageTypeID)
                {
                    case StorageType.Double:
                        // AsDouble gives the value in Revit's internal units; the converted
                        // display value is stored separately.
                        curValueInSystemUnits = parameter.AsDouble();
                        valueRow.ValueInSystemUnits = curValueInSystemUnits;
                        // A null value string is stored as empty, so the column never holds null
                        // from this path.
                        valueRow.ValueAsString = (string)parameter.AsValueString() ?? string.Empty;
                        valueRow.SetValueAsElementIDNull();
                        // Display units are nulled when the unit lookup produced no value.
                        if(curValueInDisplayUnits.HasValue)
                            valueRow.ValueInDisplayUnits = (double)curValueInDisplayUnits;
                        else
                            valueRow.SetValueInDisplayUnitsNull();
                        break;

                    case StorageType.Integer:
                        // Integers are stored in the double column as well, e.g. 5 becomes 5.0.
                        curValueInSystemUnits = Convert.ToDouble(parameter.AsInteger());
                        valueRow.ValueInSystemUnits = curValueInSystemUnits;
                        valueRow.ValueAsString = (string)parameter.AsValueString() ?? string.Empty;
                        valueRow.SetValueAsElementIDNull();
                        if(curValueInDisplayUnits.HasValue)
                            valueRow.ValueInDisplayUnits = (double)curValueInDisplayUnits;
                        else
                            valueRow.SetValueInDisplayUnitsNull();
                        break;

                    case StorageType.ElementId:
                        // The element id's int value is widened to long to match the column type.
                        valueRow.ValueAsElementID = (long)parameter.AsElementId().IntegerValue;
                        //
                        //first check elem's value string (can be name...)
                        //
                        var curValueAsString = parameter.AsValueString();
                        // The value string is preferred; if it is blank, the referenced element's
                        // name is used, and if neither is available the empty placeholder stays.
                        if(!string.IsNullOrWhiteSpace(curValueAsString))
                        {
                            valueRow.ValueAsString = curValueAsString;
                        }
                        else
                        {
                            Element curValueAsElement = Common.GetElementFunctions().GetElementByID(group.Document, parameter.AsElementId());
                            if(curValueAsElement != null)
                                valueRow.ValueAsString = curValueAsElement.Name;

                        }

                        // Element ids have no numeric or unit value, so those columns and the unit
                        // symbol id are nulled.
                        valueRow.SetValueInSystemUnitsNull();
                        valueRow.SetValueInDisplayUnitsNull();
                        valueRow.SetDisplayUnitsSymbolIDNull();

                        // For family-type parameters the category is looked up only while the
                        // definition has none, so each definition row is filled once and not
                        // overwritten later.
                        if(parameter.Definition.ParameterType == ParameterType.FamilyType && curProjectGroupParameterDefinition.IsFamilyTypeParameterCategoryIDNull())
                        {
                            Document d = group.Document;
                            BuiltInCategory? familyTypeCategory = Common.GetParameterFunctions().GetFamilyTypeParameterCategory(d, parameter);

                            if(familyTypeCategory != null)
                            {
                                // Only a category that already has a row in the Category table is
                                // linked; otherwise the definition's category stays null.
                                DashboardDS.CategoryRow curCategory = dashboardDS.Category.FindByID((int)familyTypeCategory);
                                if(curCategory != null)
                                    curProjectGroupParameterDefinition.FamilyTypeParameterCategoryID = curCategory.ID;
                            }
                        }
                        break;

                    // Text values go into ValueAsString only, with null stored as empty, and all
                    // numeric and unit columns nulled.
                    case StorageType.String:
                        valueRow.ValueAsString = (string)parameter.AsString() ?? string.Empty;
                        valueRow.SetValueAsElementIDNull();
                        valueRow.SetValueInSystemUnitsNull();
                        valueRow.SetValueInDisplayUnitsNull();
                        valueRow.SetDisplayUnitsSymbolIDNull();
                        break;

                    // Any other storage type is stored as an empty string with every typed column
                    // nulled.
                    default:
                        //
                        //should never hit here!!  All StorageTypes should be set.
                        //
                        valueRow.ValueAsString = string.Empty;
                        valueRow.SetValueAsElementIDNull();
                        valueRow.SetValueInSystemUnitsNull();
                        valueRow.SetValueInDisplayUnitsNull();
                        valueRow.SetDisplayUnitsSymbolIDNull();
                        break;
                }
            }


            // Returns the row that was found or the one just filled in.
            return valueRow;
        }


        /// <summary>
        /// A centralized function to add a ProjectGroupInstanceParameterValue row (if it doesn't already exist)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectGroupInstanceParameterValueRow AddProjectGroupInstanceParameterValue(ProjectVirtualParameter virtualParameter, DashboardDS.ProjectGroupInstanceRow groupInstanceRow, bool isReadOnly, double valueInSystemUnits, string valueAsString, long valueAsElementID, DisplayUnitType? displayUnitType, BuiltInParameterGroup parameterGroup, ParameterType parameterType, StorageType storageType)
        {
            // The group instance row supplies the dataset, the group type id and the snapshot id
            // for both the definition key and the value key.
            if(groupInstanceRow == null)
                throw new ArgumentNullException(nameof(groupInstanceRow));

            DashboardDS.ProjectGroupParameterDefinitionRow definitionRow = null;
            DashboardDS.ProjectGroupInstanceParameterValueRow valueRow = null;
            DashboardDS dashboardDS = (DashboardDS)groupInstanceRow.Table.DataSet;

            // The virtual parameter's enum value serves as the definition's element id, scoped to
            // the group type and snapshot.
            definitionRow = dashboardDS.ProjectGroupParameterDefinition.FindByElementIDProjectGroupTypeElementIDProjectFileSnapshotID((long)(int)virtualParameter, groupInstanceRow.ProjectGroupTypeElementID, groupInstanceRow.ProjectFileSnapshotID);

            // A new definition gets fixed defaults: type parameter, not user modifiable, visible,
            // with the built-in id set to int.MinValue and the virtual parameter id set to the
            // enum value.
            if(definitionRow == null)
            {
                //not found, so add it

                //build some defaults...
                bool curIsTypeParameter = true;
                bool curIsUserModifiable = false;
                bool curIsVisible = true;
                DashboardDS.ParameterGroupRow curParameterGroup = dashboardDS.ParameterGroup.FindByID((int)parameterGroup, false);
                DashboardDS.ParameterTypeRow curParameterType = dashboardDS.ParameterType.FindByID((int)parameterType, false);
                DashboardDS.StorageTypeRow curStorageType = dashboardDS.StorageType.FindByID((int)storageType, false);
                // The name comes from the virtual parameter, since there is no Revit parameter to
                // read it from.
                string virtualParameterName = ProjectVirtualParameterFunctions.GetVirtualParameterName(virtualParameter);
                // The spec and group type id rows are found through the legacy ParameterType and
                // BuiltInParameterGroup enum values.
                DashboardDS.SpecTypeIdRow curSpecTypeId = dashboardDS.SpecTypeId.FindByLegacyParameterTypeEnumValue((int)parameterType);
                DashboardDS.GroupTypeIdRow curGroupTypeId = dashboardDS.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue((int)parameterGroup);
                string curRuleBasedAPIParameterPath = null;
                definitionRow = dashboardDS.ProjectGroupParameterDefinition.AddProjectGroupParameterDefinitionRow((long)(int)virtualParameter, groupInstanceRow.ProjectGroupTypeElementID, groupInstanceRow.ProjectFileSnapshotID, virtualParameterName, curParameterGroup, curParameterType, curStorageType, curIsTypeParameter, isReadOnly, curIsUserModifiable, curIsVisible, int.MinValue, (int)virtualParameter, null, curSpecTypeId, curGroupTypeId, curRuleBasedAPIParameterPath);

                //these set to defaults for write purposes....
                definitionRow.SetParameterTypeIdTypeIDNull(); //id is generated by Revit - so always an update scenario (can not pass value for typeid)
            }

            // Find-or-add: an existing value row for this definition, group instance and snapshot
            // is returned unchanged.
            valueRow = dashboardDS.ProjectGroupInstanceParameterValue.FindByProjectGroupParameterDefinitionElementIDProjectGroupInstanceElementIDProjectFileSnapshotID(definitionRow.ElementID, groupInstanceRow.ElementID, groupInstanceRow.ProjectFileSnapshotID);
            if(valueRow != null)
                return valueRow;

            // Virtual values are always recorded as having a value; missing parts are marked with
            // sentinels below.
            bool hasValue = true;
            double? curValueInDisplayUnits = null;
            int? curValueInDisplayUnitsAsInteger = null;
            DashboardDS.UnitSymbolRow unitSymbolRow = null;
            double? inputValueAsDouble = null;
            int? inputValueAsInteger = null;

            // double.MinValue marks "no numeric value"; otherwise the number is passed to the unit
            // lookup as double or int by storage type.
            if(valueInSystemUnits != double.MinValue)
            {
                switch((StorageType)definitionRow.StorageTypeID)
                {
                    case StorageType.Double:
                        inputValueAsDouble = valueInSystemUnits;
                        break;

                    case StorageType.Integer:
                        // Convert.ToInt32 rounds to the nearest integer with ties going to the
                        // even one, e.g. 2.5 becomes 2 and 3.5 becomes 4.
                        inputValueAsInteger = Convert.ToInt32(valueInSystemUnits);
                        break;
                }
            }

            // Units are only resolved for numeric storage types, with the definition's name and
            // parameter type passed to the lookup.
            if(definitionRow.StorageTypeID == (int)StorageType.Double || definitionRow.StorageTypeID == (int)StorageType.Integer)
            {
                //
                //only get valueInDisplayunits if storage type is double or int
                //
                unitSymbolRow = UnitsOfMeasureFunctions.GetUnitSymbolRowForValue(definitionRow.Name, (StorageType)definitionRow.StorageTypeID, displayUnitType, (ParameterType)definitionRow.ParameterTypeID, hasValue, inputValueAsDouble, inputValueAsInteger, valueAsString, dashboardDS, out curValueInDisplayUnits, out curValueInDisplayUnitsAsInteger);

                // The integer-to-double copy follows the storageType argument, e.g. a display
                // value of 7 becomes 7.0.
                if(storageType == StorageType.Integer)
                {
                    if(curValueInDisplayUnitsAsInteger != null)
                        curValueInDisplayUnits = Convert.ToDouble(curValueInDisplayUnitsAsInteger.Value);
                    else
                        curValueInDisplayUnits = null;
                }
            }


            // valueInSystemUnits is stored as given, including the double.MinValue sentinel, which
            // is nulled just after; display units start at double.MinValue.
            valueRow = dashboardDS.ProjectGroupInstanceParameterValue.AddProjectGroupInstanceParameterValueRow(definitionRow.ElementID, 
                                                                                                                groupInstanceRow.ElementID, 
                                                                                                                groupInstanceRow.ProjectFileSnapshotID, 
                                                                                                                groupInstanceRow.ProjectGroupTypeElementID, 
                                                                                                                hasValue, 
                                                                                                                definitionRow.IsReadOnly, 
                                                                                                                valueAsElementID, 
                                                                                                                valueAsString, 
                                                                                                                valueInSystemUnits, 
                                                                                                                double.MinValue, 
                                                                                                                unitSymbolRow, 
                                                                                                                unitSymbolRow != null ? (unitSymbolRow.Symbol) : null, 
                                                                                                                unitSymbolRow != null ? (unitSymbolRow.IsPrefixed) : false);

            if(unitSymbolRow == null)
                valueRow.SetDisplayUnitsSymbolIsPrefixedNull();

            // -2147483648 is int.MinValue, the caller's value for "no element id".
            if(valueAsElementID == -2147483648)
                valueRow.SetValueAsElementIDNull(); //by default when creating, valueAsElementID gets set to zero - this should be null

            if(valueInSystemUnits == double.MinValue)
                valueRow.SetValueInSystemUnitsNull(); //by default when creating, valueInSystemUnits gets set to zero - this should be null

            // The display value is set only when the unit lookup produced one; otherwise the
            // column is nulled.
            if(curValueInDisplayUnits != null)
                valueRow.ValueInDisplayUnits = (double)curValueInDisplayUnits;
            else
                valueRow.SetValueInDisplayUnitsNull();

            return valueRow;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogProjectGroupInstanceParameterValueError(Group group, ProjectVirtualParameter virtualParameter, Exception exception)
        {
        }
                
    }
}
