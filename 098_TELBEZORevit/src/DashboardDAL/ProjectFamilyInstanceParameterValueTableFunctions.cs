/*
 * Copies a family instance's parameter values into the DashboardDS parameter-value table for one
 * project file snapshot. The element-level overload runs only when the filters ask for instance
 * parameter values. It finds the instance row for the element and snapshot, walks the parameters
 * that the parameter utilities return, and passes each parameter the filters accept to the
 * parameter-level overload. That overload returns an existing row with the same key unchanged and
 * skips parameters whose definition is not per-instance. Otherwise it adds a row whose value
 * columns depend on the definition's storage type.
 */
using System;
using TELBEZO.Revit.DashboardData;

using Autodesk.Revit.DB;

namespace TELBEZO.Revit.DashboardDAL
{
    internal static class ProjectFamilyInstanceParameterValueTableFunctions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddIfNecessary(Autodesk.Revit.DB.Element element,
            DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow, GetProjectDataFilters filters)
        {
            if (element == null)
                throw new ArgumentNullException("element");
            if (projectFileSnapshotRow == null)
                throw new ArgumentNullException("projectFileSnapshotRow");
            if (filters == null)
                throw new ArgumentNullException("filters");
            
            if (filters.IncludeProjectFamilyInstanceParameterValues)
            {
                DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;

                // The instance row must already exist for this element and snapshot. If this
                // lookup returns null, the parameter-level overload throws ArgumentNullException
                // on the first accepted parameter.
                DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow =
                    dashboardDS.ProjectFamilyInstance.FindByElementIDProjectFileSnapshotID(Common.GetElementRawID(element.Id),
                        projectFileSnapshotRow.ID);

                // The null result returned for non-instance definitions is ignored here, so those
                // parameters are passed over.
                foreach (Parameter parameter in Common.GetParameterUtils().GetAllParameters(element, dashboardDS, true, filters))
                    if (filters.AddProjectFamilyInstanceParameterValueRow(parameter))
                        AddIfNecessary(parameter, projectFamilyInstanceRow, element.Document);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyInstanceParameterValueRow AddIfNecessary(Parameter parameter,
            DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow, Document document)
        {
                if (parameter == null)
                    throw new ArgumentNullException("parameter");
                if (projectFamilyInstanceRow == null)
                    throw new ArgumentNullException("projectFamilyInstanceRow");

                DashboardDS dashboardDS = (DashboardDS)projectFamilyInstanceRow.Table.DataSet;

                // The lookup key is the parameter's id, the snapshot id and the instance element
                // id. A row found under that key is returned as it is, with no fields refreshed.
                int elementID = parameter.Id.IntegerValue;

                DashboardDS.ProjectFamilyInstanceParameterValueRow projectFamilyInstanceParameterValueRow =
                    dashboardDS.ProjectFamilyInstanceParameterValue.FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyInstanceElementID(elementID,
                        projectFamilyInstanceRow.ProjectFileSnapshotID, projectFamilyInstanceRow.ElementID);

                double? displayUnitValue = null;
                int? intValue = null;
                DashboardDS.UnitSymbolRow displayUnitSymbol = null;

                if (projectFamilyInstanceParameterValueRow == null)
                {
                    // Gets or adds the definition under the instance's parent family. A definition
                    // flagged as not per-instance ends the call with null, so type parameters get
                    // no instance value row.
                    DashboardDS.ProjectFamilyParameterDefinitionRow projectFamilyParameterDefinitionRow =
                        ProjectFamilyParameterDefinitionTableFunctions.GetOrAddIfNecessary(parameter, true,
                            projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent);
                    if ((projectFamilyParameterDefinitionRow != null) && (!projectFamilyParameterDefinitionRow.IsInstance))
                        return null;

                    // Only numeric parameters get a unit symbol and a display value. For integers
                    // the display value is the integer out value as a double, so 3 becomes 3.0, or
                    // null when no value was returned.
                    if ((parameter.StorageType == StorageType.Double) || (parameter.StorageType == StorageType.Integer))
                    {
                        displayUnitSymbol = UnitsOfMeasureFunctions.GetUnitSymbolRowForParameter(parameter, dashboardDS,
                            out displayUnitValue, out intValue);

                        if (parameter.StorageType == StorageType.Integer)
                            displayUnitValue = intValue == null ? (double?)null : Convert.ToDouble(intValue.Value);
                    }
                    
                    // The int.MinValue, empty-string and double.MinValue arguments are
                    // placeholders that the steps below overwrite or set to null. The symbol text
                    // and prefix flag come from the symbol row when there is one.
                    projectFamilyInstanceParameterValueRow =
                        dashboardDS.ProjectFamilyInstanceParameterValue.AddProjectFamilyInstanceParameterValueRow(projectFamilyParameterDefinitionRow.ElementID,
                            projectFamilyInstanceRow.ProjectFileSnapshotID,
                            projectFamilyInstanceRow.ElementID,
                            projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyElementID,
                            parameter.HasValue,
                            parameter.IsReadOnly,
                            int.MinValue,
                            string.Empty,
                            double.MinValue,
                            double.MinValue,
                            displayUnitSymbol,
                            displayUnitSymbol == null ? null : displayUnitSymbol.Symbol,
                            displayUnitSymbol == null ? false : displayUnitSymbol.IsPrefixed);

                    // Without a symbol, the prefix flag becomes null rather than the false passed
                    // in.
                    if (displayUnitSymbol == null)
                        projectFamilyInstanceParameterValueRow.SetDisplayUnitsSymbolIsPrefixedNull();

                    // A parameter with no value gets an empty string and a null id and null
                    // numbers, but keeps any unit symbol found above.
                    if (parameter.HasValue == false)
                    {
                        projectFamilyInstanceParameterValueRow.ValueAsString = string.Empty;
                        projectFamilyInstanceParameterValueRow.SetValueAsElementIDNull();
                        projectFamilyInstanceParameterValueRow.SetValueInSystemUnitsNull();
                        projectFamilyInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                        
                        return projectFamilyInstanceParameterValueRow;
                    }

                    double systemUnitValue = 0;

                    #region Populate values
                    // The branch follows the storage type stored on the definition row, cast back
                    // to StorageType, not the parameter's own StorageType.
                    switch ((StorageType)projectFamilyParameterDefinitionRow.StorageTypeID)
                    {
                        // Any other storage type keeps only an empty string and clears the id, the
                        // numbers and the unit symbol.
                        default:
                            projectFamilyInstanceParameterValueRow.ValueAsString = string.Empty;
                            projectFamilyInstanceParameterValueRow.SetValueAsElementIDNull();
                            projectFamilyInstanceParameterValueRow.SetValueInSystemUnitsNull();
                            projectFamilyInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                            projectFamilyInstanceParameterValueRow.SetDisplayUnitsSymbolIDNull();
                            break;
                        case StorageType.Double:
                            // AsDouble gives the value in Revit's internal units, which is stored
                            // as the system value. The display value comes from the unit lookup
                            // above, and AsValueString supplies the text, or an empty string when
                            // it returns null.
                            systemUnitValue = parameter.AsDouble();

                            projectFamilyInstanceParameterValueRow.ValueInSystemUnits = systemUnitValue;
                            projectFamilyInstanceParameterValueRow.ValueAsString = parameter.AsValueString() ?? string.Empty; ;
                            projectFamilyInstanceParameterValueRow.SetValueAsElementIDNull();
                            if (displayUnitValue != null)
                                projectFamilyInstanceParameterValueRow.ValueInDisplayUnits = displayUnitValue.Value;
                            else
                                projectFamilyInstanceParameterValueRow.SetValueInDisplayUnitsNull();

                            break;
                        case StorageType.Integer:
                            // The system value is the raw integer as a double, so 12 becomes 12.0.
                            systemUnitValue = Convert.ToDouble(parameter.AsInteger());

                            projectFamilyInstanceParameterValueRow.ValueInSystemUnits = systemUnitValue;
                            projectFamilyInstanceParameterValueRow.ValueAsString = parameter.AsValueString() ?? string.Empty; ;
                            projectFamilyInstanceParameterValueRow.SetValueAsElementIDNull();
                            if (displayUnitValue != null)
                                projectFamilyInstanceParameterValueRow.ValueInDisplayUnits = displayUnitValue.Value;
                            else
                                projectFamilyInstanceParameterValueRow.SetValueInDisplayUnitsNull();

                            break;
                        case StorageType.ElementId:
                            // Stores the referenced element's integer id. The text is
                            // AsValueString when that is not blank, otherwise the name of the
                            // element found by that id. If neither is available, ValueAsString
                            // keeps its placeholder.
                            projectFamilyInstanceParameterValueRow.ValueAsElementID = parameter.AsElementId().IntegerValue;
                            string elementIDString = parameter.AsValueString();
                            if (!string.IsNullOrWhiteSpace(elementIDString))
                            {
                                projectFamilyInstanceParameterValueRow.ValueAsString = elementIDString;
                            }
                            else
                            {
                                Element element2 = Common.GetElementUtils().GetElementByID(document, parameter.AsElementId());

                                if (element2 != null)
                                    projectFamilyInstanceParameterValueRow.ValueAsString = element2.Name;
                            }

                            projectFamilyInstanceParameterValueRow.SetValueInSystemUnitsNull();
                            projectFamilyInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                            projectFamilyInstanceParameterValueRow.SetDisplayUnitsSymbolIDNull();

                            // For family-type parameters the category is written onto the shared
                            // definition row only while it is still null, so later instances skip
                            // the lookup. It is set only when the Category table has a row with
                            // that built-in category's id.
                            if ((parameter.Definition.ParameterType == ParameterType.FamilyType) &&
                                projectFamilyParameterDefinitionRow.IsFamilyTypeParameterCategoryIDNull())
                            {
                                BuiltInCategory? btInCategory = Common.GetParameterUtils().GetFamilyTypeParameterCategory(document, parameter);

                                if (btInCategory.HasValue)
                                {
                                    DashboardDS.CategoryRow categoryRow = dashboardDS.Category.FindByID((int)btInCategory.Value);

                                    if (categoryRow != null)
                                        projectFamilyParameterDefinitionRow.FamilyTypeParameterCategoryID = categoryRow.ID;
                                }
                             }
                            
                            break;
                        case StorageType.String:
                            // Text parameters store AsString, with null turned into an empty
                            // string, and clear the id, the numbers and the symbol.
                            projectFamilyInstanceParameterValueRow.ValueAsString = parameter.AsString() ?? string.Empty;
                            projectFamilyInstanceParameterValueRow.SetValueAsElementIDNull();
                            projectFamilyInstanceParameterValueRow.SetValueInSystemUnitsNull();
                            projectFamilyInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                            projectFamilyInstanceParameterValueRow.SetDisplayUnitsSymbolIDNull();

                            break;
                    }
                #endregion
                }

                return projectFamilyInstanceParameterValueRow;
            }
        }
}
