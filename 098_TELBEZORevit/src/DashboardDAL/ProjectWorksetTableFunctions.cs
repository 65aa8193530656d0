/*
 * Adds the project's worksets to the ProjectWorkset table of the snapshot's DashboardDS, creating
 * at most one row per workset ID for each snapshot. updateProjectWorksetTable collects the
 * worksets and passes each one to getExistingProjectWorkset, which returns the existing row or
 * adds a new one. getProjectWorksetForDefaultWorkset uses the same find-or-add pattern for a fixed
 * row with ID 0.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;

namespace TELBEZO.Revit.DashboardDAL
{
    internal class ProjectWorksetTableFunctions
    {
        #region Misc functions

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void updateProjectWorksetTable(Document projectDocument, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow, GetProjectDataFilters projectDataFilters, bool truncateTable)
        {
            Common.Factory().ValidateProjectDocument(projectDocument);

            if (projectFileSnapshotRow == null)
            {
                throw new ArgumentNullException("projectFileSnapshotRow");
            }

            if (projectDataFilters == null)
            {
                throw new ArgumentNullException("projectDataFilters");
            }

            // The snapshot row's table supplies the data set, so new rows join the same
            // DashboardDS as their parent snapshot.
            DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;

            if (truncateTable)
            {
                // With truncateTable, all workset rows and their child rows are removed before the
                // worksets are added again.
                Common.TableFunctions().DeleteAllRowsAndChildTableRows(dashboardDS.ProjectWorkset, true);
            }

            // Worksets are also loaded when only warnings are requested, since warning rows record
            // a workset ID.
            if (projectDataFilters.IncludeProjectWorksets || projectDataFilters.IncludeProjectWarnings)
            {   
                foreach (Workset workset in (new FilteredWorksetCollector(projectDocument)).ToWorksets().ToList())
                {
                    getExistingProjectWorkset(workset, projectFileSnapshotRow);
                }
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectWorksetRow getExistingProjectWorkset(Workset workset, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow)
        {
            if (projectFileSnapshotRow == null)
            {
                throw new ArgumentNullException("projectFileSnapshotRow");
            }

            if (workset == null)
            {
                throw new ArgumentNullException("workset");
            }

            DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;

            // The lookup key is the Revit workset ID together with the snapshot ID, so the same
            // workset can have one row in each snapshot.
            DashboardDS.ProjectWorksetRow projectWorksetRow = dashboardDS.ProjectWorkset.FindByIDProjectFileSnapshotID(workset.Id.IntegerValue, projectFileSnapshotRow.ID);

            // A new row is added only when none exists yet, so repeated calls for the same workset
            // and snapshot return the same row.
            if (projectWorksetRow == null)
            {
                DashboardDS.WorksetKindRow worksetKindRow = dashboardDS.WorksetKind.FindByID((int)workset.Kind);

                // Cannot get workset UniqueId property yet for evaluation license
                string worksetUniqueId = string.Empty;
                // If reading UniqueId throws, the exception is swallowed and the row stores an
                // empty string.
                try
                {
                    worksetUniqueId = workset.UniqueId.ToString();
                }
                catch
                { }

                projectWorksetRow = dashboardDS.ProjectWorkset.AddProjectWorksetRow(workset.Id.IntegerValue, projectFileSnapshotRow,
                    workset.Name, worksetKindRow, string.Empty, workset.IsOpen, workset.IsDefaultWorkset, workset.IsEditable, workset.IsVisibleByDefault, worksetUniqueId);

                // An owner that is null, empty or only whitespace is stored as a database null
                // rather than as text.
                if (!string.IsNullOrWhiteSpace(workset.Owner))
                {
                    projectWorksetRow.OwnerUserName = workset.Owner;
                }
                else
                {
                    projectWorksetRow.SetOwnerUserNameNull();
                }
            }

            return projectWorksetRow;
        }


        // Should not be removed since this function can be used in the future.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectWorksetRow getProjectWorksetForDefaultWorkset(DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow)
        {
            if (projectFileSnapshotRow == null)
            {
                throw new ArgumentNullException("projectFileSnapshotRow");
            }

            DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;
            // Workset ID 0 is the key used for the default workset row of this snapshot.
            DashboardDS.ProjectWorksetRow projectWorksetForDefaultWorksetRow = dashboardDS.ProjectWorkset.FindByIDProjectFileSnapshotID(0, projectFileSnapshotRow.ID);

            if (projectWorksetForDefaultWorksetRow == null)
            {   // Need to create default workset
                // Per the existing note, kind 3 is the default workset kind; FindByID returns null
                // if no WorksetKind row has that key.
                DashboardDS.WorksetKindRow worksetKindRow = dashboardDS.WorksetKind.FindByID(3); // This is the default workset

                // The default name fills both the name column and the column that
                // getExistingProjectWorkset leaves empty, and the four flags are set to true.
                projectWorksetForDefaultWorksetRow = dashboardDS.ProjectWorkset.AddProjectWorksetRow(0, projectFileSnapshotRow, 
                    DashboardDS.DefaultWorkset.DEFAULT_WORKSET_NAME, worksetKindRow, DashboardDS.DefaultWorkset.DEFAULT_WORKSET_NAME, true, 
                    true, true, true, string.Empty);
            }

            return projectWorksetForDefaultWorksetRow;
        }

        #endregion 
    }
}
