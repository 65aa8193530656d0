namespace TELBEZO.RET.SpreadsheetLink
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;
    using TELBEZO.Revit.DashboardData;

    /// <summary>
    /// A collection of functions for working with the <see cref="DashboardDS.ProjectFamilyParameterDefinitionDataTable"/>.
    /// </summary>
    internal partial class FamilyParameterDefinitionTableFunctions
    {
        /// <summary>
        /// Generates a <see cref="List{DashboardDS.ProjectFamilyParameterDefinitionRow}"/> containing all items in
        /// the <see cref="DashboardDS.ProjectFamilyParameterDefinitionDataTable"/> whose Name and
        /// instance setting are congruent with the Name and instance setting of the provided
        /// <see cref="ParameterItem"/>, and which are valid for the latest
        /// <see cref="DashboardDS.ProjectFileSnapshotRow"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        /// <param name="paramItem">A <see cref="ParameterItem"/> for which to generate the
        /// <see cref="List{DashboardDS.ProjectFamilyParameterDefinitionRow}"/>.</param>
        /// <param name="categoryItem">The <see cref="CategoryItem"/> to which the provided
        /// <see cref="ParameterItem"/> is related (in this case, the <see cref="CategoryItem"/> which belongs to the
        /// currently selected Project).</param>
        /// <returns>A <see cref="List{DashboardDS.ProjectFamilyParameterDefinitionRow}"/> of the
        /// congruent <see cref="DashboardDS.ProjectFamilyParameterDefinitionRow"/>s associated with the provided
        /// <see cref="ParameterItem"/>.</returns>
        internal static List<DashboardDS.ProjectFamilyParameterDefinitionRow> ParameterRowsFromParameterItem(ParameterItem paramItem, CategoryItem categoryItem)
        {
            if (paramItem == null)
            {
                throw new ArgumentNullException($"{Common.CurrentMethod}: {nameof(paramItem)} may not be null!");
            }

            if (categoryItem == null)
            {
                throw new ArgumentNullException($"{Common.CurrentMethod}: {nameof(categoryItem)} may not be null!");
            }

            List<DashboardDS.ProjectFamilyParameterDefinitionRow> result = new List<DashboardDS.ProjectFamilyParameterDefinitionRow>();

            // This is the full Dashboard data.
            DashboardDS projectDB = ProjectDataFunctions.DashboardDataFromProjectCategory(categoryItem);

            // This is the current Project Snapshot, from which to find the correct Family Parameter Definitions.
            var latestProjectSnapshot = SnapshotTableFunctions.LatestProjectSnapshotFromProjectDB(projectDB);

            // Only rows valid for the latest snapshot are considered, so older parameter
            // definitions with the same name are left out.
            foreach (DashboardDS.ProjectFamilyParameterDefinitionRow dasbhboardParameter in projectDB.ProjectFamilyParameterDefinition.GetValidRows(latestProjectSnapshot))
            {
                // Name matching is culture-sensitive and case-sensitive; a parameter with the same
                // name but the other instance/type setting is a different parameter here.
                if (dasbhboardParameter.Name.Equals(paramItem.Name, StringComparison.CurrentCulture) && dasbhboardParameter.IsInstance == paramItem.IsInstanceParameter)
                {
                    result.Add(dasbhboardParameter);
                }
            }

            return result;
        }

        /// <summary>
        /// Generates a <see cref="List{DashboardDS.ProjectFamilyParameterDefinitionRow}"/> containing all the
        /// <see cref="DashboardDS.ProjectFamilyParameterDefinitionRow"/>s which are allowed for Filtering and
        /// belong to the provided <see cref="CategoryItem"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        /// <example>The <see cref="List{DashboardDS.ProjectFamilyParameterDefinitionRow}"/> which is generated
        /// will be used to populate the Parameter Name selection box of the
        /// <see cref="FilterItemForm"/>.</example>
        /// <param name="categoryItem">The <see cref="CategoryItem"/> from which to generate the
        /// <see cref="List{DashboardDS.ProjectFamilyParameterDefinitionRow}"/>.</param>
        /// <returns>A <see cref="List{DashboardDS.ProjectFamilyParameterDefinitionRow}"/> of all the
        /// usable <see cref="DashboardDS.ProjectFamilyParameterDefinitionRow"/>s associated with the
        /// provided <see cref="CategoryItem"/>, or <code>null</code> if no such <see cref="List{DashboardDS.ProjectFamilyParameterDefinitionRow}"/>
        /// could be generated.</returns>
        internal static List<DashboardDS.ProjectFamilyParameterDefinitionRow> AvailableParametersViaCategoryItem(CategoryItem categoryItem)
        {
            if (categoryItem == null)
            {
                throw new ArgumentNullException($"{Common.CurrentMethod}: {nameof(categoryItem)} may not be null!");
            }

            // Without a license for this category, null is returned instead of an empty list, so
            // callers must handle null.
            if (!Common.SpreadsheetLinkLicense(categoryItem.CurrentAuthResult, categoryItem.IsViewTypesCategory))
            {
                return null;
            }

            return AvailableParametersViaDashboardDS(ProjectDataFunctions.DashboardDataFromProjectCategory(categoryItem), categoryItem);
        }

        /// <summary>
        /// Generates a <see cref="List{DashboardDS.ProjectFamilyParameterDefinitionRow}"/> containing all the
        /// <see cref="DashboardDS.ProjectFamilyParameterDefinitionRow"/>s which are allowed for Filtering and
        /// belong to the provided <see cref="DashboardDS"/> object.
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        /// <example>The <see cref="List{DashboardDS.ProjectFamilyParameterDefinitionRow}"/> which is generated
        /// will be used to populate the Parameter Name selection box of the
        /// <see cref="FilterItemForm"/>.</example>
        /// <param name="dashboardDS">The <see cref="DashboardDS"/> from which to generate the
        /// <see cref="List{DashboardDS.ProjectFamilyParameterDefinitionRow}"/>.</param>
        /// <param name="categoryItem">The <see cref="CategoryItem"/> whose settings restrict the result.</param>
        /// <returns>A <see cref="List{DashboardDS.ProjectFamilyParameterDefinitionRow}"/> of all the
        /// usable <see cref="DashboardDS.ProjectFamilyParameterDefinitionRow"/>s associated with the
        /// provided <see cref="DashboardDS"/>.</returns>
        internal static List<DashboardDS.ProjectFamilyParameterDefinitionRow> AvailableParametersViaDashboardDS(DashboardDS dashboardDS, CategoryItem categoryItem)
        {
            if (dashboardDS == null)
            {
                throw new ArgumentNullException($"{Common.CurrentMethod}: {nameof(dashboardDS)} may not be null!");
            }

            if (categoryItem == null)
            {
                throw new ArgumentNullException($"{Common.CurrentMethod}: {nameof(categoryItem)} may not be null!");
            }

            List<DashboardDS.ProjectFamilyParameterDefinitionRow> result = new List<DashboardDS.ProjectFamilyParameterDefinitionRow>();

            // Collect all valid Project Family Parameter Definition rows.
            foreach (DashboardDS.ProjectFamilyParameterDefinitionRow projFamParamDefRow in dashboardDS.ProjectFamilyParameterDefinition)
            {
                // Parameters without a storage type cannot be filtered, matching
                // ValidComparisonOperators returning no operators for them.
                if (projFamParamDefRow.StorageTypeID == (int)StorageType.None)
                {
                    continue;
                }

                // For built-in rows ElementID is cast to BuiltInParameter, so it is taken to hold
                // the built-in parameter value.
                if (projFamParamDefRow.IsBuiltIn && IsBlacklistedBuiltInParameter((BuiltInParameter)projFamParamDefRow.ElementID))
                {
                    continue;
                }

                // View-type categories only offer type parameters; instance and family parameters
                // are dropped for them.
                if (categoryItem.IsViewTypesCategory && (projFamParamDefRow.IsInstance || projFamParamDefRow.IsFamily))
                {
                    continue;
                }

                // The null check must come first, because reading a null typed DataSet column
                // throws.
                if (projFamParamDefRow.IsBuiltIn && !projFamParamDefRow.IsBuiltInParameterIDNull() && projFamParamDefRow.BuiltInParameterID == -1002001)
                {
                    continue;
                }

                // Keeps the first row for each name and instance setting, so duplicates across
                // families or snapshots appear once; this scan is quadratic in the row count.
                bool paramExists = false;

                foreach (DashboardDS.ProjectFamilyParameterDefinitionRow row in result)
                {
                    // Uses the same name and instance test as ParameterRowsFromParameterItem, so
                    // each entry here maps back to every matching row there.
                    if (projFamParamDefRow.Name.Equals(row.Name, StringComparison.CurrentCulture) && projFamParamDefRow.IsInstance == row.IsInstance)
                    {
                        paramExists = true;
                        break;
                    }
                }

                if (!paramExists)
                {
                    result.Add(projFamParamDefRow);
                }
            }

            return result;
        }

        /// <summary>
        /// A <see cref="Boolean"/> declaring whether or not the provided <see cref="BuiltInParameter"/> is
        /// blacklisted for use.
        /// </summary>
        /// <param name="builtInParameter">The <see cref="BuiltInParameter"/> to check.</param>
        /// <returns>(<see cref="Boolean"/>): <code>true</code> if the provided <see cref="BuiltInParameter"/>
        /// is blacklisted for use, otherwise <code>false</code>.</returns>
        internal static bool IsBlacklistedBuiltInParameter(BuiltInParameter builtInParameter)
        {
            // The list is rebuilt on every call, which runs once per built-in row in
            // AvailableParametersViaDashboardDS.
            return BlacklistedBuiltInParameters().Contains(builtInParameter);
        }

        /// <summary>
        /// A getter for a <see cref="IEnumerable{BuiltInParameter}"/> of <see cref="BuiltInParameter"/>s which are blacklisted
        /// for use.
        /// </summary>
        /// <returns>(<see cref="IEnumerable{BuiltInParameter}"/>): A <see cref="IEnumerable{BuiltInParameter}"/> of <see cref="BuiltInParameter"/>s which are blacklisted
        /// for use.</returns>
        internal static IEnumerable<BuiltInParameter> BlacklistedBuiltInParameters()
        {
            // unchecked allows the negative values to be cast to the enum without a
            // constant-conversion error.
            return new System.Collections.ObjectModel.Collection<BuiltInParameter>()
            {
                unchecked((BuiltInParameter)(-1006601)),
                unchecked((BuiltInParameter)(-1013201))
            };
        }

        /// <summary>
        /// Generates a <see cref="List{DashboardDS.ProjectFamilyParameterDefinitionRow}"/> containing all the <see cref="DashboardDS.ProjectFamilyParameterDefinitionRow"/>s
        /// from the provided <see cref="DashboardDS"/> whose <see cref="DashboardDS.ProjectFamilyParameterDefinitionRow.Name"/> matches the provided <see cref="string"/>,
        /// and whose <see cref="DashboardDS.ProjectFamilyParameterDefinitionRow.ParameterTypeID"/> matches the provided <see cref="int"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        /// <param name="name">A <see cref="string"/> representing the <see cref="DashboardDS.ProjectFamilyParameterDefinitionRow.Name"/> to consider.</param>
        /// <param name="paramType">An <see cref="int"/> representing the <see cref="DashboardDS.ProjectFamilyParameterDefinitionRow.ParameterTypeID"/> to consider.</param>
        /// <param name="dashboardDS">The <see cref="DashboardDS"/> from which to generate the <see cref="List{DashboardDS.ProjectFamilyParameterDefinitionRow}"/>.</param>
        /// <returns>A <see cref="List{DashboardDS.ProjectFamilyParameterDefinitionRow}"/> of all the <see cref="DashboardDS.ProjectFamilyParameterDefinitionRow"/>s in the provided <see cref="DashboardDS"/>
        /// which match the provided <see cref="DashboardDS.ProjectFamilyParameterDefinitionRow.Name"/> and <see cref="DashboardDS.ProjectFamilyParameterDefinitionRow.ParameterTypeID"/>.</returns>
        internal static List<DashboardDS.ProjectFamilyParameterDefinitionRow> RowsFromNameAndType(string name, int paramType, DashboardDS dashboardDS)
        {
            if (string.IsNullOrEmpty(name))
            {
                // As in ComparisonOperatorFromString, the rejected value itself is passed as the
                // parameter name.
                throw new ArgumentNullException(name);
            }

            if (dashboardDS == null)
            {
                throw new ArgumentNullException($"{Common.CurrentMethod}: {nameof(dashboardDS)} may not be null!");
            }

            List<DashboardDS.ProjectFamilyParameterDefinitionRow> associatedRows = new List<DashboardDS.ProjectFamilyParameterDefinitionRow>();

            foreach (DashboardDS.ProjectFamilyParameterDefinitionRow projParamDefRow in dashboardDS.ProjectFamilyParameterDefinition)
            {
                // Unlike AvailableParametersViaDashboardDS this keeps every matching row,
                // including ones with different instance settings; Contains only skips the same
                // row object twice.
                if (!associatedRows.Contains(projParamDefRow) && projParamDefRow.ParameterTypeID == paramType && projParamDefRow.Name.Equals(name, StringComparison.CurrentCulture))
                {
                    associatedRows.Add(projParamDefRow);
                }
            }

            return associatedRows;
        }
    }
}
