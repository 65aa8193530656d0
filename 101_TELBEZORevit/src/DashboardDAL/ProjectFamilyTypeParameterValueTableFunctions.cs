/*
 * Fills the ProjectFamilyTypeParameterValue table with one row per type parameter, keyed by
 * parameter, snapshot and type, when the user filters ask for both family types and their values.
 * PopulateParameterValuesForType finds the type's ProjectFamilyType row and passes each parameter
 * to ProcessParameterToDoRow. ProcessParameterToDoRow adds a row once per key, and only when the
 * parameter's definition row marks a plain type parameter. What is stored follows the definition's
 * storage type: numbers keep internal and display values, element ids keep the id and a name, and
 * strings keep their text.
 */
using System;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Contains helper methods for populating the ProjectFamilyTypeParameterValue table.
    /// </summary>
    /// <remarks>
    /// The implementation of these methods that would normally appear in the <see cref="DataFactory"/> class have 
    /// been placed here to improve the readability of that class.
    /// 
    /// The parameters are obtained using the GetAllParameters() method of the parameter helpers 
    /// returned by the <see cref="Common"/> class.
    /// </remarks>
    internal static class ProjectFamilyTypeParameterValueTableFunctions
    {
        /// <summary>
        /// Populates the rows in the ProjectFamilyTypeParameterValue table with values.
        /// </summary>
        /// <param name="type">(required) The family type element object.</param>
        /// <param name="projectFileSnapshotRow">(required) The row object in the ProjectFileSnapshot table.</param>
        /// <param name="getProjectDataFilters">(required) User filters describing what to get.</param>
        internal static void PopulateParameterValuesForType(Element type, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow, GetProjectDataFilters getProjectDataFilters)
        {
            // Both flags must be set. Otherwise the method returns before the type and snapshot
            // row are validated, so nulls there go unnoticed.
            if (getProjectDataFilters == null) throw new ArgumentNullException(nameof(getProjectDataFilters));
            //
            if (getProjectDataFilters.IncludeProjectFamilyTypes == false ||
                getProjectDataFilters.IncludeProjectFamilyTypeParameterValues == false)
            {
                return;
            }
            //
            if (getProjectDataFilters.IncludeProjectFamilyTypeParameterValues)
            {
                #region Setup

                if (projectFileSnapshotRow == null) throw new ArgumentNullException(nameof(projectFileSnapshotRow));
                if (type == null) throw new ArgumentNullException(nameof(type));
                //
                DashboardDS sourceDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;
                //
                DashboardDS.ProjectFamilyTypeRow projectFamilyTypeRow = sourceDS.ProjectFamilyType.FindByElementIDProjectFileSnapshotID(Common.GetLongFromElementId(type.Id), projectFileSnapshotRow.ID);
                //

                #endregion
                //
                foreach (Parameter param in Common.GetParameterHelpers().GetAllParameters(type, sourceDS, false, getProjectDataFilters))
                {
                    // The type row is looked up by element id and snapshot id. If it is not in the
                    // table, the null row makes the first ProcessParameterToDoRow call throw
                    // ArgumentNullException.
                    ProcessParameterToDoRow(param, projectFamilyTypeRow, type.Document);
                }
            }

        }

        //
        /// <summary>
        /// Adds the parameter value row to the ProjectFamilyTypeParameterValueRow table.
        /// </summary>
        internal static DashboardDS.ProjectFamilyTypeParameterValueRow ProcessParameterToDoRow(Parameter param, DashboardDS.ProjectFamilyTypeRow projectFamilyTypeRow, Document doc)
        {
            if (param == null) throw new ArgumentNullException(nameof(param));
            if (projectFamilyTypeRow == null) throw new ArgumentNullException(nameof(projectFamilyTypeRow));
            //
            DashboardDS sourceDS = (DashboardDS)projectFamilyTypeRow.Table.DataSet;
            // The parameter's own element id links the value row to its definition row. With the
            // snapshot and type ids it identifies at most one value row. When that row already
            // exists, it is returned unchanged, so repeated calls neither add duplicates nor
            // refresh the stored value.
            long elementId = Common.GetLongFromElementId(param.Id);
            //
            DashboardDS.ProjectFamilyTypeParameterValueRow projectFamilyTypeParameterValueRow = sourceDS.ProjectFamilyTypeParameterValue.FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyTypeElementID(elementId, projectFamilyTypeRow.ProjectFileSnapshotID, projectFamilyTypeRow.ElementID);
            //
            double? projectFamilyTypeDisplayUnitValue = null;
            int? projectFamilyTypeParameterUnitTypeId = null;
            // The symbol row stays null for string, element-id and other non-numeric parameters,
            // so their rows get no unit symbol.
            DashboardDS.SymbolTypeIdRow foundSymbolTypeIdRow = null;
            //
            if (projectFamilyTypeParameterValueRow == null)
            {
                //
                #region Take Care Of Rows That Are In Both The FamilyParameter Table And ProjectFamilyTypeParameterValue Tables
                //
                DashboardDS.ProjectFamilyParameterDefinitionRow projectFamilyParameterRow = sourceDS.ProjectFamilyParameterDefinition.FindByElementIDProjectFileSnapshotIDProjectFamilyElementID(Common.GetLongFromElementId(param.Id), projectFamilyTypeRow.ProjectFileSnapshotID, projectFamilyTypeRow.ProjectFamilyRowParent.ElementID);
                //
                if (param.StorageType == StorageType.Double || param.StorageType == StorageType.Integer)
                {
                    // For integer parameters the display value is the lookup's integer display value (its
                    // second out, despite the variable's name), converted to double, or null when there is none.
                    foundSymbolTypeIdRow = UnitsOfMeasureFunctions.GetSymbolTypeIdRowForParameter(param, sourceDS, out projectFamilyTypeDisplayUnitValue, out projectFamilyTypeParameterUnitTypeId);
                    //
                    if (param.StorageType == StorageType.Integer)
                    {
                        if (projectFamilyTypeParameterUnitTypeId != null)
                        {
                            projectFamilyTypeDisplayUnitValue = Convert.ToDouble(projectFamilyTypeParameterUnitTypeId.Value);
                        }
                        else
                        {
                            projectFamilyTypeDisplayUnitValue = null;
                        }
                    }
                }
                //
                if (projectFamilyParameterRow != null && projectFamilyParameterRow.IsInstance == false && projectFamilyParameterRow.IsFamily == false && projectFamilyParameterRow.IsPhaseSpecific == false)
                {
                    // Type Parameters (Not Instance, Family Or Phase-Specific Parameters)
                    projectFamilyTypeParameterValueRow = sourceDS.ProjectFamilyTypeParameterValue.AddProjectFamilyTypeParameterValueRow(
                        projectFamilyParameterRow.ElementID,
                        projectFamilyTypeRow.ProjectFileSnapshotID,
                        projectFamilyTypeRow.ElementID,
                        projectFamilyTypeRow.ProjectFamilyRowParent.ElementID,
                        param.HasValue,
                        param.IsReadOnly,
                        int.MinValue,
                        string.Empty,
                        double.MinValue,
                        double.MinValue,
                        null,
                        foundSymbolTypeIdRow != null ? foundSymbolTypeIdRow.Symbol : null,
                        foundSymbolTypeIdRow != null ? foundSymbolTypeIdRow.IsPrefixed : false);
                    // Only definitions that are neither instance, family nor phase-specific reach
                    // here. The add call fills the value columns with placeholders, and the code
                    // below sets each one to a real value or to null. With no symbol row, the
                    // prefix flag is set to null rather than left false.
                    if (foundSymbolTypeIdRow == null)
                    {
                        projectFamilyTypeParameterValueRow.SetDisplayUnitsSymbolIsPrefixedNull();
                    }
                    //
                    if (param.HasValue == false)
                    {
                        // A parameter without a value keeps empty text and null numbers and id,
                        // and returns before the storage switch.
                        projectFamilyTypeParameterValueRow.ValueAsString = string.Empty;
                        projectFamilyTypeParameterValueRow.SetValueAsElementIDNull();
                        projectFamilyTypeParameterValueRow.SetValueInSystemUnitsNull();
                        projectFamilyTypeParameterValueRow.SetValueInDisplayUnitsNull();
                        return projectFamilyTypeParameterValueRow;
                    }
                    //
                    double systemsUnitsValue = 0.0d;
                    // The switch follows the storage type saved in the definition row, while the
                    // display value above was chosen from the parameter's own StorageType. A
                    // numeric definition without a lookup result gets a null display value.
                    switch ((StorageType)projectFamilyParameterRow.StorageTypeID)
                    {
                        case StorageType.Double:
                            {
                                // The text is Revit's formatted value, or empty when AsValueString
                                // returns null.
                                systemsUnitsValue = param.AsDouble();
                                projectFamilyTypeParameterValueRow.ValueInSystemUnits = systemsUnitsValue;
                                //
                                projectFamilyTypeParameterValueRow.ValueAsString = param.AsValueString() ?? string.Empty;
                                projectFamilyTypeParameterValueRow.SetValueAsElementIDNull();
                                if (projectFamilyTypeDisplayUnitValue != null)
                                {
                                    projectFamilyTypeParameterValueRow.ValueInDisplayUnits = (double)projectFamilyTypeDisplayUnitValue;
                                }
                                else
                                {
                                    projectFamilyTypeParameterValueRow.SetValueInDisplayUnitsNull();
                                }
                                break;
                            }
                        case StorageType.Integer:
                            {
                                // Integer values go into the system-units column as doubles, for
                                // example 3 becomes 3.0. The display column holds the integer
                                // display value from the lookup, or null.
                                systemsUnitsValue = Convert.ToDouble(param.AsInteger());
                                projectFamilyTypeParameterValueRow.ValueInSystemUnits = systemsUnitsValue;
                                //
                                projectFamilyTypeParameterValueRow.ValueAsString = param.AsValueString() ?? string.Empty;
                                projectFamilyTypeParameterValueRow.SetValueAsElementIDNull();
                                if (projectFamilyTypeDisplayUnitValue != null)
                                {
                                    projectFamilyTypeParameterValueRow.ValueInDisplayUnits = (double)projectFamilyTypeDisplayUnitValue;
                                }
                                else
                                {
                                    projectFamilyTypeParameterValueRow.SetValueInDisplayUnitsNull();
                                }
                                break;
                            }
                        case StorageType.ElementId:
                            {
                                // For element-id parameters the text comes from AsValueString,
                                // falling back to the referenced element's name when that text is
                                // blank. If neither is found, ValueAsString keeps the value the
                                // add call set.
                                projectFamilyTypeParameterValueRow.ValueAsElementID = Common.GetElementIdValue(param.AsElementId());
                                //
                                string pValue = param.AsValueString();
                                if (!string.IsNullOrWhiteSpace(pValue))
                                {
                                    projectFamilyTypeParameterValueRow.ValueAsString = pValue;
                                }
                                else
                                {
                                    Element pElement = Common.GetDataFactory().GetElementByID(doc, param.AsElementId());
                                    if (pElement != null)
                                    {
                                        projectFamilyTypeParameterValueRow.ValueAsString = pElement.Name;
                                    }
                                }
                                //
                                projectFamilyTypeParameterValueRow.SetValueInSystemUnitsNull();
                                projectFamilyTypeParameterValueRow.SetValueInDisplayUnitsNull();
                                //
                                bool isHandled = false;
                                // A data type that is a built-in category marks a family type
                                // parameter. Its category is written back to the shared definition
                                // row only while that row has none, so the first type processed
                                // for a definition decides it. A category missing from the
                                // Category table leaves the column unset.
                                if (Category.IsBuiltInCategory(param.Definition.GetDataType()))
                                {
                                    isHandled = true;
                                }
                                if (isHandled &&
                                    projectFamilyParameterRow.IsFamilyTypeParameterCategoryIDNull())
                                {
                                    BuiltInCategory? FamilyTypeParameterCategory = Common.GetParameterHelpers().GetFamilyTypeParameterCategory(doc, param);
                                    if (FamilyTypeParameterCategory != null)
                                    {
                                        DashboardDS.CategoryRow categoryRow = sourceDS.Category.FindByID((int)FamilyTypeParameterCategory);
                                        if (categoryRow != null)
                                        {
                                            projectFamilyParameterRow.FamilyTypeParameterCategoryID = categoryRow.ID;
                                        }
                                    }
                                }
                                break;
                            }
                        case StorageType.String:
                            {
                                // A null string is stored as empty text.
                                projectFamilyTypeParameterValueRow.ValueAsString = param.AsString() ?? string.Empty;
                                projectFamilyTypeParameterValueRow.SetValueAsElementIDNull();
                                projectFamilyTypeParameterValueRow.SetValueInSystemUnitsNull();
                                projectFamilyTypeParameterValueRow.SetValueInDisplayUnitsNull();
                                break;
                            }
                        default:
                            {
                                projectFamilyTypeParameterValueRow.ValueAsString = string.Empty;
                                projectFamilyTypeParameterValueRow.SetValueAsElementIDNull();
                                projectFamilyTypeParameterValueRow.SetValueInSystemUnitsNull();
                                projectFamilyTypeParameterValueRow.SetValueInDisplayUnitsNull();
                                break;
                            }
                    }
                }
                else
                {
                    // Instance, family and phase-specific parameters, and parameters without a
                    // definition row, add no value row. An internal error message naming the
                    // parameter is raised, and the method returns null.
                    Common.CreateMessage_INTERNAL_PROGRAM_ERROR("Instance Or Type/Symbol Parameter Not Found In Family Parameters: " + param.Definition.Name);
                }
                //
                #endregion
                //
            }
            //
            return projectFamilyTypeParameterValueRow;
        }
    }
}
