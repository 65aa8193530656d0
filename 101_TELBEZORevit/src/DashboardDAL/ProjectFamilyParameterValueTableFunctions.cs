/*
 * Records an element's instance parameter values in the ProjectFamilyParameterValue table, one row
 * per parameter per family per snapshot. GatherProjectFamilyParameterValues finds the element's
 * ProjectFamilyRow for the given snapshot, then passes each parameter that survives the filters to
 * GetProjectFamilyParameterValueRow. That method returns an existing value row unchanged.
 * Otherwise it ensures a matching definition row exists, resolves a display unit symbol for
 * numeric parameters, and adds a row with placeholder values. Finally it fills in or nulls the
 * value columns according to the storage type recorded on the definition row.
 */
namespace TELBEZO.Revit.DashboardDAL
{
    using System;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Autodesk.Revit.DB;
    using TELBEZO.Revit.DashboardData;
    using TELBEZO.Util.DataSetTools;

    internal class ProjectFamilyParameterValueTableFunctions
    {
        /// <summary>
        /// Only instance parameters of the element are read. The family row for the element in this
        /// snapshot may be absent; in that case no parameter values are recorded for the element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GatherProjectFamilyParameterValues(Element element, DashboardDS.ProjectFileSnapshotRow pfs, GetProjectDataFilters getProjectDataFilters)
        {
            // All three arguments are checked before the include flag, so null input throws even
            // when values are not gathered.
            if (element == null) throw new ArgumentNullException("element");
            if (pfs == null) throw new ArgumentNullException("pfs");
            if (getProjectDataFilters == null) throw new ArgumentNullException("getProjectDataFilters");

            if (getProjectDataFilters.IncludeProjectFamilyParameterValues)
            {
                DashboardDS dashboardDS = (DashboardDS)pfs.Table.DataSet;
                // The family row must already exist for this element id and snapshot id, so
                // definitions or families have to be gathered before values.
                DashboardDS.ProjectFamilyRow projectFamilyRow = dashboardDS.ProjectFamily.FindByElementIDProjectFileSnapshotID(Common.GetElementIdValue(element.Id), pfs.ID);
                if (projectFamilyRow == null)
                {
                    return;
                }

                // The false flag matches the element pass of the definition functions, so only the
                // element's own parameters are read, not its symbol's.
                foreach (Parameter p in Common.CommonParameterFunctions().GetAllParameters(element, dashboardDS, false, getProjectDataFilters))
                {
                    if (getProjectDataFilters.PerformAdditionalParameterFiltering(p))
                    {
                        // The element's document is passed so that element-id values can be
                        // resolved to element names.
                        GetProjectFamilyParameterValueRow(p, projectFamilyRow, element.Document);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyParameterValueRow GetProjectFamilyParameterValueRow(Parameter p, DashboardDS.ProjectFamilyRow projectFamilyRow, Autodesk.Revit.DB.Document doc)
        {
            if (p == null) throw new ArgumentNullException("p");
            if (projectFamilyRow == null) throw new ArgumentNullException("projectFamilyRow");

            DashboardDS dashboardDS = (DashboardDS)projectFamilyRow.Table.DataSet;
            long parameterId = Common.GetElementIdValue(p.Id);

            // Same three-part key as the definition table, so a repeat call for the same
            // parameter, family and snapshot returns the stored row without reading p again.
            DashboardDS.ProjectFamilyParameterValueRow projectFamilyParameterValueRow =
                    dashboardDS.ProjectFamilyParameterValue.FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyElementID(
                                                                                                              parameterId
                                                                                                            , projectFamilyRow.ProjectFileSnapshotID
                                                                                                            , projectFamilyRow.ElementID
                                                                                                            );
            double? valueInDisplayUnits = null;
            int? displayValue = null;

            if (projectFamilyParameterValueRow == null)
            {
                // Creates the definition if needed, using false as for an element pass. If a
                // symbol pass already created the row, it is returned without the IsInstance
                // promotion.
                DashboardDS.ProjectFamilyParameterDefinitionRow projectFamilyParameterDefinitionRow = ProjectFamilyParameterDefinitionTableFunctions.GetProjectFamilyParameterDefinitionRow(p, false, projectFamilyRow);
                DashboardDS.SymbolTypeIdRow symbolTypeIdRow = null;
                if ((p.StorageType == StorageType.Double) || (p.StorageType == StorageType.Integer))
                {
                    symbolTypeIdRow = UnitsOfMeasureFunctions.GetSymbolTypeIdRowForParameter(p, dashboardDS, out valueInDisplayUnits, out displayValue);
                    // For integer parameters, the integer display value replaces any double
                    // display value. For example, a displayValue of 3 becomes 3.0, and a null
                    // displayValue clears valueInDisplayUnits.
                    if (p.StorageType == StorageType.Integer)
                    {
                        if (displayValue != null)
                        {
                            valueInDisplayUnits = Convert.ToDouble(displayValue.Value);
                        }
                        else
                        {
                            valueInDisplayUnits = null;
                        }
                    }
                }

                projectFamilyParameterValueRow = dashboardDS.ProjectFamilyParameterValue
                                                            .AddProjectFamilyParameterValueRow(projectFamilyParameterDefinitionRow.ElementID
                                                                                             , projectFamilyRow.ProjectFileSnapshotID
                                                                                             , projectFamilyRow.ElementID
                                                                                             , p.HasValue
                                                                                             , p.IsReadOnly
                                                                                             , int.MinValue
                                                                                             , string.Empty
                                                                                             , double.MinValue
                                                                                             , double.MinValue
                                                                                             , null
                                                                                             , symbolTypeIdRow == null ? null : symbolTypeIdRow.Symbol
                                                                                             , symbolTypeIdRow == null ? false : symbolTypeIdRow.IsPrefixed
                                                                                             );
                // Without a unit symbol, the prefix flag is stored as null rather than false, so
                // it is not confused with a known unprefixed symbol.
                if (symbolTypeIdRow == null)
                {
                    projectFamilyParameterValueRow.SetDisplayUnitsSymbolIsPrefixedNull();
                }
                // A parameter with no value keeps an empty string and null value columns, and its
                // storage type is not examined.
                if (!p.HasValue)
                {
                    projectFamilyParameterValueRow.ValueAsString = string.Empty;
                    projectFamilyParameterValueRow.SetValueAsElementIDNull();
                    projectFamilyParameterValueRow.SetValueInSystemUnitsNull();
                    projectFamilyParameterValueRow.SetValueInDisplayUnitsNull();
                    return projectFamilyParameterValueRow;
                }

                double valueInSystemUnits = 0;

                // The switch uses the storage type stored on the definition row. When that row
                // already existed, this is the type recorded when it was first gathered, not
                // p.StorageType.
                switch ((StorageType)projectFamilyParameterDefinitionRow.StorageTypeID)
                {
                    case StorageType.Double:
                        // The raw double is Revit's internal unit value. The display value comes
                        // from the unit lookup done before the row was added.
                        valueInSystemUnits = p.AsDouble();
                        projectFamilyParameterValueRow.ValueInSystemUnits = valueInSystemUnits;
                        projectFamilyParameterValueRow.ValueAsString = p.AsValueString() ?? string.Empty;
                        projectFamilyParameterValueRow.SetValueAsElementIDNull();
                        if (valueInDisplayUnits != null)
                        {
                            projectFamilyParameterValueRow.ValueInDisplayUnits = (double)valueInDisplayUnits;
                        }
                        else
                        {
                            projectFamilyParameterValueRow.SetValueInDisplayUnitsNull();
                        }
                        break;
                    case StorageType.Integer:
                        // Integers are stored as doubles in the system-units column so that
                        // numeric values share one column.
                        valueInSystemUnits = Convert.ToDouble(p.AsInteger());
                        projectFamilyParameterValueRow.ValueInSystemUnits = valueInSystemUnits;
                        projectFamilyParameterValueRow.ValueAsString = p.AsValueString() ?? string.Empty;
                        projectFamilyParameterValueRow.SetValueAsElementIDNull();
                        if (valueInDisplayUnits != null)
                        {
                            projectFamilyParameterValueRow.ValueInDisplayUnits = (double)valueInDisplayUnits;
                        }
                        else
                        {
                            projectFamilyParameterValueRow.SetValueInDisplayUnitsNull();
                        }
                        break;
                    case StorageType.ElementId:
                        projectFamilyParameterValueRow.ValueAsElementID = Common.GetElementIdValue(p.AsElementId());
                        // The formatted value string is preferred. If it is blank, the referenced
                        // element's name is used. If neither is available, the column keeps the
                        // value given when the row was added.
                        string valueAsString = p.AsValueString();
                        if (!String.IsNullOrWhiteSpace(valueAsString))
                        {
                            projectFamilyParameterValueRow.ValueAsString = valueAsString;
                        }
                        else
                        {
                            Element elem = Common.GetElementHelper().GetElementByID(doc, p.AsElementId());
                            if (elem != null)
                            {
                                projectFamilyParameterValueRow.ValueAsString = elem.Name;
                            }
                        }
                        projectFamilyParameterValueRow.SetValueInSystemUnitsNull();
                        projectFamilyParameterValueRow.SetValueInDisplayUnitsNull();
                        projectFamilyParameterValueRow.SetDisplayUnitsSymbolIDNull();
                        bool propertyIsCategoryType = false;
                        // A data type that is a built-in category marks a family type parameter,
                        // whose value points to a type within that category.
                        if (Category.IsBuiltInCategory((ForgeTypeId)p.Definition.GetDataType()))
                        {
                            propertyIsCategoryType = true;
                        }
                        // The category is written to the definition row only while it is still
                        // null, so the first value that resolves a category sets it for all later
                        // values.
                        if (    (propertyIsCategoryType)
                            &&  (projectFamilyParameterDefinitionRow.IsFamilyTypeParameterCategoryIDNull()) )
                        {
                            BuiltInCategory? builtInCategory = Common.CommonParameterFunctions().GetFamilyTypeParameterCategory(doc, p);
                            if (builtInCategory != null)
                            {
                                DashboardDS.CategoryRow categoryRow = dashboardDS.Category.FindByID((int)builtInCategory.Value);
                                if (categoryRow != null)
                                {
                                    projectFamilyParameterDefinitionRow.FamilyTypeParameterCategoryID = categoryRow.ID;
                                }
                            }
                        }
                        break;
                    case StorageType.String:
                        // A null string value is stored as an empty string, and all numeric and
                        // element id columns are nulled.
                        projectFamilyParameterValueRow.ValueAsString = p.AsString() ?? string.Empty;
                        projectFamilyParameterValueRow.SetValueAsElementIDNull();
                        projectFamilyParameterValueRow.SetValueInSystemUnitsNull();
                        projectFamilyParameterValueRow.SetValueInDisplayUnitsNull();
                        projectFamilyParameterValueRow.SetDisplayUnitsSymbolIDNull();
                        break;
                    case StorageType.None:
                    // Parameters with no storage type, or an unlisted one, keep only an empty
                    // string value.
                    default:
                        projectFamilyParameterValueRow.ValueAsString = string.Empty;
                        projectFamilyParameterValueRow.SetValueAsElementIDNull();
                        projectFamilyParameterValueRow.SetValueInSystemUnitsNull();
                        projectFamilyParameterValueRow.SetValueInDisplayUnitsNull();
                        projectFamilyParameterValueRow.SetDisplayUnitsSymbolIDNull();
                        break;
                }
            }

            return projectFamilyParameterValueRow;
        }
    }
}
