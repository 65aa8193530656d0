using System;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.DashboardData
{
    /// <summary>
    /// This class contains extensions for the ProjectFamily DataTable
    /// </summary>
    public static class ProjectFamilyTableExtensions
    {
        /// <summary>
        /// This function converts the ProjectFamilyRow into a BuiltInCategory if the CategoryID
        /// corresponds to a BuiltInCategory value.  Otherwise, it returns null.
        /// </summary>
        /// <param name="familyRow">
        /// The row to convert.
        /// </param>
        /// <returns>
        /// The converted ProjectFamilyRow, or null if the CategoryID does not
        /// corresponds to a BuiltInCategory value.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Nullable<BuiltInCategory> GetBuiltInCategory(this DashboardDS.ProjectFamilyRow familyRow)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            Nullable<BuiltInCategory> result = null;
            try
            {
                // Casting an int to an enum never throws, so the catch is not reached and any
                // CategoryID, including a negative one, produces a value instead of null.
                result = (BuiltInCategory)familyRow.CategoryID;
            }
            catch { }
            return result;
        }

        /// <summary>
        /// This function returns the first parameter value row that corresponds to
        /// the given virtual parameter.  Note that parameters with the same name could be
        /// on the Family and Type, and locating one from the Family
        /// could be a bit unpredictable.  Use with caution.  
        /// </summary>
        /// <param name="familyRow">
        /// The ProjectFamilyRow from which to search for the parameter value row.
        /// Note that location this value from the Family or Type would
        /// return different results, especially if there are two parameters with the same name but
        /// one is bound to an instance and the other to the type.  Use with caution.  
        /// </param>
        /// <param name="virtualParameter">
        /// The virtual parameter to match.
        /// </param>
        /// <returns>
        /// The matching parameter value row for the given virtual parameter, or null if the corresponding
        /// value for the virtual parameter is null.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardDS.ProjectFamilyParameterValueRow GetParameterValueRow(
            this DashboardDS.ProjectFamilyRow familyRow,
            ProjectVirtualParameter virtualParameter)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            foreach (DashboardDS.ProjectFamilyParameterValueRow row in familyRow.GetProjectFamilyParameterValueRows())
            {
                // Matching is the same as in the instance version: a live row, a virtual
                // definition and an element id equal to the enum value.
                if ((row.RowState != DataRowState.Deleted) && (row.RowState != DataRowState.Detached)
                    && row.ProjectFamilyParameterDefinitionRowParent.IsVirtual
                    && row.ProjectFamilyParameterDefinitionElementID == (long)virtualParameter)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// This function returns the first parameter value row that corresponds to
        /// the given builtinparameter.  Note that parameters with the same name could be
        /// on the Family and Type, and locating one from the Family
        /// could be a bit unpredictable.  Use with caution.
        /// </summary>
        /// <param name="familyRow">
        /// The ProjectFamilyRow from which to search for the parameter value row.
        /// Note that location this value from the Family or Type would
        /// return different results, especially if there are two parameters with the same name but
        /// one is bound to an instance and the other to the type.  Use with caution.
        /// </param>
        /// <param name="builtinParameter">
        /// The builtinparameter to use to match.
        /// </param>
        /// <param name="projectDocument">
        /// The disconnected Document of the Family or Type.
        /// We need to get language specific (as used by the user for that particular session)
        /// when looking up the name of the parameter.  If the parameter is language specific, as
        /// in the 2013 build, then it will be in the database in a language independent
        /// key.  We need to query for this language independent key.  Since getting parameter
        /// names is not really a function of the disconnected and database state, it is thought
        /// to be ok to pass in a disconnected model to accomplish this lookup.  If the value is
        /// null, then we will not get language independent names, and queries based on this
        /// method to succeed if the Document underlying Family or Type
        /// is not English.  Note that older revit parameters were English independent, so if the
        /// Document is null and was first saved in a pre 2013 version of Revit, our queries
        /// against the disconnected Document would try to use (non language independent) names
        /// and succeed.
        /// </param>
        /// <returns>
        /// The matching parameter value row for the given builtinparameter, or null
        /// if none exists.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardDS.ProjectFamilyParameterValueRow GetParameterValueRow(
            this DashboardDS.ProjectFamilyRow familyRow,
            Autodesk.Revit.DB.BuiltInParameter builtinParameter,
            Autodesk.Revit.DB.Document projectDocument)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            // Unlike the instance overload, this method always runs the language check, even when
            // projectDocument is null.
            TELBEZO.Revit.DashboardDAL.Common.GetDocumentValidator().ValidateProjectDocument(projectDocument);

            if (familyRow == null)
            {
                throw new ArgumentNullException("familyRow");
            }

            TELBEZO.Revit.DashboardDAL.Common.GetDocumentValidator().ValidateSameRevitLanguage(
                projectDocument, familyRow.ProjectFileSnapshotRow);

            // The match is on the label text in the current session's language, and the first
            // non-virtual definition with that name is returned.
            string builtinParameterString = Autodesk.Revit.DB.LabelUtils.GetLabelFor(builtinParameter);
            foreach (DashboardDS.ProjectFamilyParameterValueRow row in familyRow.GetProjectFamilyParameterValueRows())
            {
                if ((row.RowState != DataRowState.Deleted) && (row.RowState != DataRowState.Detached)
                    && row.ProjectFamilyParameterDefinitionRowParent.Name.Equals(builtinParameterString, StringComparison.CurrentCulture))
                {
                    if (!row.ProjectFamilyParameterDefinitionRowParent.IsVirtual)
                    {
                        return row;
                    }
                }
            }
            return null;
        }

    }
}
