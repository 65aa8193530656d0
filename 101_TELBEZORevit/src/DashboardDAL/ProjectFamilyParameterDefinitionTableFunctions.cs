/*
 * Records the parameter definitions of a Revit element, and optionally of its symbol, as rows in
 * the ProjectFamilyParameterDefinition table of the DashboardDS that owns a ProjectFamilyRow. Both
 * public entry points validate the filter object and continue only when
 * IncludeProjectFamilyParameterDefinitions is set. They then hand off to one private worker, which
 * reads the element's parameters first and the symbol's second, screening each with
 * PerformAdditionalParameterFiltering. GetProjectFamilyParameterDefinitionRow keys rows on
 * parameter id, snapshot id and family element id, so each definition is added at most once per
 * family per snapshot. The value table functions also call it to get a definition row before they
 * store a value.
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

    internal static class ProjectFamilyParameterDefinitionTableFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GatherProjectFamilyParameterDefinitions(Element element, DashboardDS.ProjectFamilyRow projectFamily, GetProjectDataFilters getProjectDataFilters)
        {
            // The null check runs before the flag test, so a null filter throws even when
            // definitions would not be gathered.
            if (getProjectDataFilters == null) throw new ArgumentNullException("getProjectDataFilters");
            if (getProjectDataFilters.IncludeProjectFamilyParameterDefinitions)
            {
                _GatherProjectFamilyParameterDefinitions(element, null, projectFamily, getProjectDataFilters);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GatherProjectFamilyParameterDefinitions(Element element, Element symbol, DashboardDS.ProjectFamilyRow projectFamily
                                                                    , GetProjectDataFilters getProjectDataFilters)
        {
            if (getProjectDataFilters == null) throw new ArgumentNullException("getProjectDataFilters");
            if (getProjectDataFilters.IncludeProjectFamilyParameterDefinitions)
            {
                _GatherProjectFamilyParameterDefinitions(element, symbol, projectFamily, getProjectDataFilters);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void _GatherProjectFamilyParameterDefinitions(Element element, Element symbol, DashboardDS.ProjectFamilyRow projectFamily
                                                                    , GetProjectDataFilters getProjectDataFilters)
        {
            if (projectFamily == null) throw new ArgumentNullException("projectFamily");
            // The data set comes from the row's table, so projectFamily must be attached to a
            // table inside a DashboardDS or this cast fails.
            DashboardDS dashboardDS = (DashboardDS)projectFamily.Table.DataSet;
            if (element != null)
            {
                foreach (Parameter p in Common.CommonParameterFunctions().GetAllParameters(element, dashboardDS, false, getProjectDataFilters))
                {
                    if (getProjectDataFilters.PerformAdditionalParameterFiltering(p))
                    {
                        GetProjectFamilyParameterDefinitionRow(p, false, projectFamily);
                    }
                }
            }
            if (symbol != null)
            {
                foreach (Parameter p in Common.CommonParameterFunctions().GetAllParameters(symbol, dashboardDS, true, getProjectDataFilters))
                {
                    if (getProjectDataFilters.PerformAdditionalParameterFiltering(p))
                    {
                        GetProjectFamilyParameterDefinitionRow(p, true, projectFamily);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyParameterDefinitionRow GetProjectFamilyParameterDefinitionRow(Parameter p
                                                                                                             , bool reversedInstanceBoolean
                                                                                                             , DashboardDS.ProjectFamilyRow projectFamily)
        {
            if (p == null) throw new ArgumentNullException("p");
            if (projectFamily == null) throw new ArgumentNullException("projectFamily");
            DashboardDS dashboardDS = (DashboardDS)projectFamily.Table.DataSet;
            // The lookup key is the parameter's element id plus the family's snapshot id and
            // element id, so the same parameter on another family or in another snapshot gets its
            // own row.
            DashboardDS.ProjectFamilyParameterDefinitionRow projectFamilyParameterDefinitionRow = dashboardDS.ProjectFamilyParameterDefinition
                                                                                                              .FindByElementIDProjectFileSnapshotIDProjectFamilyElementID
                                                                                                                  (Common.GetElementIdValue(p.Id)
                                                                                                                  , projectFamily.ProjectFileSnapshotID
                                                                                                                  , projectFamily.ElementID);

            bool parameterIsBuiltInParameter = false;

            if (projectFamilyParameterDefinitionRow != null)
            {
                // Promotion rule: a stored row that is built-in and not instance is changed to
                // IsInstance true only when this call is a symbol pass (reversedInstanceBoolean
                // true) and the parameter is confirmed built-in. Every other repeat call returns
                // the row unchanged.
                if (    projectFamilyParameterDefinitionRow.IsBuiltIn
                    &&  (!projectFamilyParameterDefinitionRow.IsInstance)
                    &&  (reversedInstanceBoolean))
                {
                    parameterIsBuiltInParameter = Common.CommonParameterFunctions().IsBuiltInParameter(p);
                    if (parameterIsBuiltInParameter)
                    {
                        projectFamilyParameterDefinitionRow.IsInstance = true;
                    }
                }
                // Other fields of an existing row, such as name or group, are not refreshed from
                // p.
                return projectFamilyParameterDefinitionRow;
            }

            bool isShared = false;
            bool isVisible = false;
            // Only read-only status is taken from p. The other three flags are written as false.
            bool isReadOnly = p.IsReadOnly;
            bool userModifiable = false;

            string sharedParameterGUIDAsString = Common.CommonParameterFunctions().GetSharedParameterGUIDAsString(p);

            // int.MinValue stands for "no legacy enum value" when the parameter type id has no
            // lookup row, or has no legacy value.
            int legacyBuiltInParameterEnumValue = int.MinValue;
            DashboardDS.ParameterTypeIdRow parameterTypeIdRow = null;
            string parameterTypeIdTypeID = null;
            ForgeTypeId fgParameterTypeId = Common.CommonParameterFunctions().GetParameterTypeId(p);
            if (fgParameterTypeId != null)
            {
                // A parameter counts as built-in as soon as its ForgeTypeId has a non-blank
                // TypeId, even when the ParameterTypeId table has no matching row.
                if (!String.IsNullOrWhiteSpace(fgParameterTypeId.TypeId))
                {
                    parameterIsBuiltInParameter = true;
                }

                // When no lookup row matches, parameterTypeIdTypeID stays null and the legacy
                // value stays at int.MinValue.
                parameterTypeIdRow = dashboardDS.ParameterTypeId.FindByParameterTypeId(fgParameterTypeId);
                if (parameterTypeIdRow != null)
                {
                    parameterTypeIdTypeID = parameterTypeIdRow.TypeId;

                    if (!parameterTypeIdRow.IsLegacyBuiltInParameterEnumValueNull())
                    {
                        legacyBuiltInParameterEnumValue = parameterTypeIdRow.LegacyBuiltInParameterEnumValue;
                    }
                }
            }

            bool isSharedParameter = false;
            try
            {
                // A binding found in the document's ParameterBindings for this definition sets
                // isSharedParameter. Any exception during the lookup leaves it false instead of
                // aborting the gather.
                if (p.Element.Document.ParameterBindings[p.Definition] != null)
                {
                    isSharedParameter = true;
                }
            }
            catch
            { }

            DashboardDS.ParameterGroupRow parameterGroupRow = null;
            DashboardDS.StorageTypeRow storageTypeRow = dashboardDS.StorageType.FindByID((int)p.StorageType, false);

            DashboardDS.ParameterTypeRow parameterTypeRow = null;
            DashboardDS.GroupTypeIdRow groupTypeIdRow = null;
            DashboardDS.SpecTypeIdRow specTypeIdRow = null;

            ForgeTypeId groupTypeId = null;
            try
            {
                // If reading the group id or looking it up throws, the row gets the table's
                // virtual invalid group row instead of null.
                groupTypeId = p.Definition.GetGroupTypeId();
                groupTypeIdRow = dashboardDS.GroupTypeId.FindByGroupTypeId(groupTypeId);
            }
            catch
            {
                groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
            }

            // The legacy group enum value on the group type id row selects the ParameterGroup row.
            // When it is missing, or the group type id row is null, the next check falls back to
            // the INVALID group.
            if (groupTypeIdRow != null)
            {
                if (!groupTypeIdRow.IsLegacyBuiltInParameterGroupEnumValueNull())
                {
                    parameterGroupRow = dashboardDS.ParameterGroup.FindByID(groupTypeIdRow.LegacyBuiltInParameterGroupEnumValue);
                }
            }

            if (parameterGroupRow == null)
            {
                parameterGroupRow = dashboardDS.ParameterGroup.FindByID((int)BuiltInParameterGroup.INVALID);
            }

            ForgeTypeId dataTypeId = p.Definition.GetDataType();
            // The spec row links to a ParameterType row. An unknown data type, or a spec row
            // without that link, falls back to the ParameterType row with ID 0.
            specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(dataTypeId);

            if (specTypeIdRow != null)
            {
                parameterTypeRow = specTypeIdRow.ParameterTypeRow;
            }

            if (parameterTypeRow == null)
            {
                parameterTypeRow = dashboardDS.ParameterType.FindByID(0);
            }

            string tooltip = Common.CommonParameterFunctions().GetParameterTooltipText(p);
            bool isUserModifiable = Common.CommonParameterFunctions().IsUserModifiableParameter(p);

            projectFamilyParameterDefinitionRow =
                    dashboardDS.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow(Common.GetElementIdValue(p.Id)
                                                                                          , projectFamily.ProjectFileSnapshotID
                                                                                          , projectFamily.ElementID
                                                                                          , p.Definition.Name
                                                                                          , parameterGroupRow
                                                                                          , parameterTypeRow
                                                                                          , storageTypeRow
                                                                                          , reversedInstanceBoolean
                                                                                          , userModifiable
                                                                                          , isReadOnly
                                                                                          , parameterIsBuiltInParameter
                                                                                          , isShared
                                                                                          , isVisible
                                                                                          , isSharedParameter
                                                                                          , sharedParameterGUIDAsString
                                                                                          , legacyBuiltInParameterEnumValue
                                                                                          , int.MinValue
                                                                                          , null
                                                                                          , tooltip
                                                                                          , isUserModifiable
                                                                                          , specTypeIdRow
                                                                                          , groupTypeIdRow
                                                                                          , parameterTypeIdTypeID
                                                                                          );
            // For non-built-in parameters, the built-in id and type id columns are set to database
            // null instead of keeping int.MinValue or a null string.
            if (!parameterIsBuiltInParameter)
            {
                projectFamilyParameterDefinitionRow.SetBuiltInParameterIDNull();
                projectFamilyParameterDefinitionRow.SetParameterTypeIdTypeIDNull();
            }
            // A blank GUID string means the parameter has no shared GUID, so that column is
            // nulled.
            if (String.IsNullOrWhiteSpace(sharedParameterGUIDAsString))
            {
                projectFamilyParameterDefinitionRow.SetSharedParameterGUIDNull();
            }
            // Definitions created here always come from a real Revit parameter, so the virtual
            // parameter id is always null.
            projectFamilyParameterDefinitionRow.SetVirtualParameterIDNull();

            return projectFamilyParameterDefinitionRow;
        }
    }
}
