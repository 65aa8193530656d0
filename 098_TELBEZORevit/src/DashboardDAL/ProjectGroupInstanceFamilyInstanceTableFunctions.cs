/*
 * Records which elements belong to a model group instance in the dashboard dataset.
 * ResolveProjectGroupInstanceFamilyInstances walks the group's member ids and passes each one to
 * AddProjectGroupInstanceFamilyInstance. That method finds or adds a link row keyed by group
 * instance element id, member element id and snapshot id, so running it again for the same
 * snapshot adds no duplicates.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.Extensions;
using TELBEZO.Util.DataSetTools;

namespace TELBEZO.Revit.DashboardDAL
{
    internal class ProjectGroupInstanceFamilyInstanceTableFunctions
    {
        /// <summary>
        /// Creates one link row per member of the group; the parent group instance row and snapshot
        /// row must already exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResolveProjectGroupInstanceFamilyInstances(Group group, DashboardDS.ProjectGroupInstanceRow groupInstanceRow, DashboardDS.ProjectFileSnapshotRow snapshotRow, GetProjectDataFilters filters)
        {
            if(snapshotRow == null)
                throw new ArgumentNullException(nameof(snapshotRow));

            if(filters == null)
                throw new ArgumentNullException(nameof(filters));

            ICollection<ElementId> memberIds = group.GetMemberIds();
            long memberElementId = -1;
            foreach(ElementId memberId in memberIds)
            {
                // Converts the Revit ElementId into the long value used as the table key.
                memberElementId = Common.GetElementIdValue(memberId);
                ProjectGroupInstanceFamilyInstanceTableFunctions.AddProjectGroupInstanceFamilyInstance(groupInstanceRow, memberElementId, snapshotRow);
            }
        }


        /// <summary>
        /// A centralized function to add a ProjectGroupInstanceFamilyInstance row (if it doesn't already exist)
        /// </summary>
        /// <param name="groupInstanceRow">The DashboardProjectGroupInstance row, as the parent of the Family Instance row.  Must not be null.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectGroupInstanceFamilyInstanceRow AddProjectGroupInstanceFamilyInstance(DashboardDS.ProjectGroupInstanceRow groupInstanceRow, long familyInstanceElementId, DashboardDS.ProjectFileSnapshotRow snapshotRow)
        {
            // Both rows are required because their ids form part of the link row's key.
            if(snapshotRow == null)
                throw new ArgumentNullException(nameof(snapshotRow));

            if(groupInstanceRow == null)
                throw new ArgumentNullException(nameof(groupInstanceRow));

            // The dataset is reached through the snapshot row's table, so the snapshot row must
            // already be attached to a DashboardDS table.
            DashboardDS dashboardDS = (DashboardDS)snapshotRow.Table.DataSet;
            // Looks up by the three-part key of group instance element id, member element id and
            // snapshot id.
            DashboardDS.ProjectGroupInstanceFamilyInstanceRow familyInstanceRow = dashboardDS.ProjectGroupInstanceFamilyInstance.FindByProjectGroupInstanceElementIDProjectFamilyInstanceElementIDProjectFileSnapshotID(groupInstanceRow.ElementID, familyInstanceElementId, snapshotRow.ID);
            // Find-or-add, so a member seen twice in one snapshot returns the existing row instead
            // of adding a duplicate.
            if(familyInstanceRow == null)
                familyInstanceRow = dashboardDS.ProjectGroupInstanceFamilyInstance.AddProjectGroupInstanceFamilyInstanceRow(groupInstanceRow.ElementID, familyInstanceElementId, snapshotRow.ID);

            return familyInstanceRow;
        }
    }
}
