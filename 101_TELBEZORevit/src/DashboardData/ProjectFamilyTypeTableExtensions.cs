/*
 * Reads parameter values from stored project family type rows, in the same two ways as the
 * family-level extensions. Virtual parameters match on definition element ID. Built-in parameters
 * match on the localized label from LabelUtils against definition names, after checking that the
 * document shares the Revit language of the parent family's snapshot.
 */
using System;
using System.Data;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardDAL;

namespace TELBEZO.Revit.DashboardData
{
    public static class ProjectFamilyTypeTableExtensions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DashboardDS.ProjectFamilyTypeParameterValueRow GetParameterValueRow(this DashboardDS.ProjectFamilyTypeRow familyTypeRow, ProjectVirtualParameter virtualParameter)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            // Returns the first live value row whose definition is virtual and whose definition
            // element ID equals the enum's integer value, or null.
            foreach (DashboardDS.ProjectFamilyTypeParameterValueRow ProjectFamilyTypeParameterValueRow in familyTypeRow.GetProjectFamilyTypeParameterValueRows())
            {
                if (ProjectFamilyTypeParameterValueRow.RowState != DataRowState.Deleted && ProjectFamilyTypeParameterValueRow.RowState != DataRowState.Detached && ProjectFamilyTypeParameterValueRow.ProjectFamilyParameterDefinitionRowParent.IsVirtual && ProjectFamilyTypeParameterValueRow.ProjectFamilyParameterDefinitionElementID == (int)virtualParameter)
                {
                    return ProjectFamilyTypeParameterValueRow;
                }
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DashboardDS.ProjectFamilyTypeParameterValueRow GetParameterValueRow(this DashboardDS.ProjectFamilyTypeRow familyTypeRow, BuiltInParameter builtinParameter, Document projectDocument)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            Common.ValidatorFactory().ValidateProjectDocument(projectDocument);
            if (familyTypeRow == null)
            {
                throw new ArgumentNullException("familyTypeRow can not be null");
            }
            // The language check uses the parent family's snapshot, since the type row reaches its
            // snapshot only through its family.
            Common.ValidatorFactory().ValidateSameRevitLanguage(projectDocument, familyTypeRow.ProjectFamilyRowParent.ProjectFileSnapshotRow);
            string builtinParameterLabel = LabelUtils.GetLabelFor(builtinParameter);
            foreach (DashboardDS.ProjectFamilyTypeParameterValueRow ProjectFamilyTypeParameterValueRow in familyTypeRow.GetProjectFamilyTypeParameterValueRows())
            {
                // Deleted and detached rows fall into the empty branch and are skipped; any other
                // row is returned if its non-virtual definition's name equals the label exactly
                // under current-culture rules.
                if (ProjectFamilyTypeParameterValueRow.RowState.Equals(DataRowState.Deleted)
                    || ProjectFamilyTypeParameterValueRow.RowState.Equals(DataRowState.Detached))
                { }
                else if (ProjectFamilyTypeParameterValueRow.ProjectFamilyParameterDefinitionRowParent.Name.Equals(builtinParameterLabel, StringComparison.CurrentCulture) && !ProjectFamilyTypeParameterValueRow.ProjectFamilyParameterDefinitionRowParent.IsVirtual)
                {
                    return ProjectFamilyTypeParameterValueRow;
                }
            }

            return null;
        }
    }
}
