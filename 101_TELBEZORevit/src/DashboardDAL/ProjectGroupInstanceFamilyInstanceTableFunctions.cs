using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using System;
using STATICFUNCS = TELBEZO.Revit.DashboardData.DashboardDS.ProjectGroupInstanceFamilyInstanceDataTable;
namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// This class is responsible on encapsulating the code involving accessing the
    /// <see cref="DashboardDS.ProjectGroupInstanceFamilyInstanceDataTable"/> table
    /// </summary>
    internal class ProjectGroupInstanceFamilyInstanceTableFunctions
    {
        /// <summary>
        /// Collects the group's family Instances 
        /// </summary>
        /// <param name="groupInstance">The group</param>
        /// <param name="projectGroupInstanceRow">The project group Instance</param>
        /// <param name="projectFileSnapshotRow">The project file snapshot</param>
        /// <param name="getProjectDataFilters">All of the filters</param>
        internal static void GetGroupInstanceFamilyInstances(
            Group groupInstance,
            DashboardDS.ProjectGroupInstanceRow projectGroupInstanceRow,
            DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow,
            GetProjectDataFilters getProjectDataFilters)
        {
            if (projectFileSnapshotRow == null)
            {
                throw new ArgumentNullException(nameof(projectFileSnapshotRow));
            }
            if (getProjectDataFilters == null)
            {
                throw new ArgumentNullException(nameof(getProjectDataFilters));
            }
            // The dataset is taken from the snapshot row's table, so all rows created here belong
            // to that same dataset.
            DashboardDS dashboardDS = (DashboardDS)(projectFileSnapshotRow.Table.DataSet);
            long elementID = -1;
            // groupInstance is not null-checked here, so a null group fails at this call with a
            // NullReferenceException.
            foreach (ElementId groupInstanceFamilyInstanceElementId in groupInstance.GetMemberIds())
            {
                // get the member's element id
                elementID = Common.GetElementIDFromElementID(groupInstanceFamilyInstanceElementId);
                // Each member is looked up before being added, so running this again for the same
                // group and snapshot adds no duplicate rows.
                GetCreateGroupFamilyInstanceRow(projectGroupInstanceRow, elementID, projectFileSnapshotRow);
            }
        }// GetGroupInstanceFamilyInstances

        /// <summary>
        /// This function gets the row using the passed in parameters, and if one
        /// cannot be found, then it is created
        /// </summary>
        /// <param name="projectGroupInstanceRow">The project group Instance</param>
        /// <param name="groupMemberFamilyInstanceElementId">The group family Instance's element id</param>
        /// <param name="projectFileSnapshotRow">The project revit file snapshot</param>
        /// <returns>The ProjectGroupInstanceFamilyInstance for the group</returns>
        internal static DashboardData.DashboardDS.ProjectGroupInstanceFamilyInstanceRow GetCreateGroupFamilyInstanceRow(
            DashboardDS.ProjectGroupInstanceRow projectGroupInstanceRow,
            long groupMemberFamilyInstanceElementId,
            DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow)
        {
            // The filters are not used here; the member row is recorded whether or not it is
            // filtered.
            if (projectFileSnapshotRow == null)
            {
                throw new ArgumentNullException(nameof(projectFileSnapshotRow));
            }
            if (projectGroupInstanceRow == null)
            {
                throw new ArgumentNullException(nameof(projectGroupInstanceRow));
            }
            DashboardDS dashboardDS = (DashboardDS)(projectFileSnapshotRow.Table.DataSet);
            // A row is unique per group instance, member element and snapshot, so one element can
            // belong to several groups in the same snapshot.
            DashboardData.DashboardDS.ProjectGroupInstanceFamilyInstanceRow projectGroupInstanceFamilyInstanceRow =
                dashboardDS.ProjectGroupInstanceFamilyInstance.FindByProjectGroupInstanceElementIDProjectFamilyInstanceElementIDProjectFileSnapshotID(
                    ProjectGroupInstanceElementID: projectGroupInstanceRow.ElementID,
                    ProjectFamilyInstanceElementID: groupMemberFamilyInstanceElementId,
                    ProjectFileSnapshotID: projectFileSnapshotRow.ID);
            // create the row if not found
            if (projectGroupInstanceFamilyInstanceRow == null)
            {
                projectGroupInstanceFamilyInstanceRow =
                    dashboardDS.ProjectGroupInstanceFamilyInstance.AddProjectGroupInstanceFamilyInstanceRow(
                        ProjectGroupInstanceElementID: projectGroupInstanceRow.ElementID,
                        ProjectFamilyInstanceElementID: groupMemberFamilyInstanceElementId,
                        ProjectFileSnapshotID: projectFileSnapshotRow.ID);
            }
            return projectGroupInstanceFamilyInstanceRow;
        }// GetCreateGroupFamilyInstanceRow
    }// STATICFUNCS
}// namespace
