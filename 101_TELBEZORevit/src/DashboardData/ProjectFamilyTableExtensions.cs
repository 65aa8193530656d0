/*
 * Reads category and parameter values from stored project family rows. GetBuiltInCategory turns
 * the stored category ID into a nullable BuiltInCategory. The two GetParameterValueRow overloads
 * walk the family's child value rows, skipping deleted and detached ones. One matches virtual
 * parameters by definition element ID. The other matches built-in parameters by their localized
 * label, after checking that the document and the family's snapshot share a Revit language.
 */
using System;
using System.Data;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardDAL;

namespace TELBEZO.Revit.DashboardData
{
    public static class ProjectFamilyTableExtensions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static BuiltInCategory? GetBuiltInCategory(this DashboardDS.ProjectFamilyRow familyRow)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            BuiltInCategory? foundCategory = null;
            // Any exception while reading CategoryID leaves the result null. The cast itself
            // accepts any int, so a value with no named BuiltInCategory member still comes back
            // non-null.
            try
            {
                foundCategory = (BuiltInCategory)familyRow.CategoryID;
            }
            catch
            { }
            return foundCategory;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DashboardDS.ProjectFamilyParameterValueRow GetParameterValueRow(this DashboardDS.ProjectFamilyRow familyRow, ProjectVirtualParameter virtualParameter)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            // Returns the first live value row whose definition is virtual and whose definition
            // element ID equals the enum's integer value, or null.
            foreach (DashboardDS.ProjectFamilyParameterValueRow ProjectFamilyParameterValueRow in familyRow.GetProjectFamilyParameterValueRows())
            {
                if (ProjectFamilyParameterValueRow.RowState != DataRowState.Deleted && ProjectFamilyParameterValueRow.RowState != DataRowState.Detached && ProjectFamilyParameterValueRow.ProjectFamilyParameterDefinitionRowParent.IsVirtual && ProjectFamilyParameterValueRow.ProjectFamilyParameterDefinitionElementID == (int)virtualParameter)
                {
                    return ProjectFamilyParameterValueRow;
                }
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DashboardDS.ProjectFamilyParameterValueRow GetParameterValueRow(this DashboardDS.ProjectFamilyRow familyRow, BuiltInParameter builtinParameter, Document projectDocument)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            Common.ValidatorFactory().ValidateProjectDocument(projectDocument);
            if (familyRow == null)
            {
                throw new ArgumentNullException("familyRow can not be null");
            }
            // Matching below uses LabelUtils' label, which is in the running Revit language,
            // against stored definition names, so the snapshot's language must match the
            // document's.
            Common.ValidatorFactory().ValidateSameRevitLanguage(projectDocument, familyRow.ProjectFileSnapshotRow);
            string builtinParameterLabel = LabelUtils.GetLabelFor(builtinParameter);
            // The first live, non-virtual value row whose definition name equals the label exactly
            // under current-culture rules is returned; a family with several such definitions
            // yields whichever comes first.
            foreach (DashboardDS.ProjectFamilyParameterValueRow ProjectFamilyParameterValueRow in familyRow.GetProjectFamilyParameterValueRows())
            {
                if (ProjectFamilyParameterValueRow.RowState != DataRowState.Deleted
                    && ProjectFamilyParameterValueRow.RowState != DataRowState.Detached
                    && ProjectFamilyParameterValueRow.ProjectFamilyParameterDefinitionRowParent.Name.Equals(builtinParameterLabel, StringComparison.CurrentCulture)
                    && !ProjectFamilyParameterValueRow.ProjectFamilyParameterDefinitionRowParent.IsVirtual)
                {
                    return ProjectFamilyParameterValueRow;
                }
            }

            return null;
        }
    }
}
