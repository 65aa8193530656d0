/*
 * Copies the phases of a Revit project document into the ProjectPhase table for a snapshot.
 * FillProjectPhaseTable checks its inputs, can clear the table and its child rows, then walks the
 * phases in chronological order. It calls GetOrAddProjectPhaseRow for each phase, which keys rows
 * on element ID value plus snapshot ID, so refilling without clearing adds no duplicates. There is
 * no per-phase try block, so an exception for one phase ends the loop and propagates to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;

namespace TELBEZO.Revit.DashboardDAL
{
    internal static class ProjectPhaseTableFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillProjectPhaseTable(Document document, DashboardDS.ProjectFileSnapshotRow snapshotRow, GetProjectDataFilters filters, Boolean clearExistingRows)
        {
            // The document, snapshot row and filters are all checked before the table is cleared,
            // so invalid input leaves existing rows in place.
            Common.GetDocumentFunctions().ValidateProjectDocument(document);
            if (snapshotRow == null)
            {
                throw new ArgumentNullException(TELBEZO.Revit.DashboardDAL.Properties.Resources.ErrorMessage_Parameter_NullNotAllowed_ProjectFileSnapshot);
            }
            if (filters == null)
            {
                throw new ArgumentNullException(TELBEZO.Revit.DashboardDAL.Properties.Resources.ErrorMessage_Parameter_NullNotAllowed_Filters);
            }
            DashboardDS dataSet = (DashboardDS)snapshotRow.Table.DataSet;
            if (clearExistingRows)
            {
                // Clearing runs before the include check, so clearing with IncludeProjectPhases
                // false leaves the table empty.
                Common.GetDataSetTools().DeleteAllRowsAndChildTableRows(dataSet.ProjectPhase, true);
            }
            if (filters.IncludeProjectPhases)
            {
                // Phases come back in chronological order, so new rows are added to the table in
                // that order.
                List<Phase> phases = Common.GetPhaseFunctions().GetPhasesInChronologicalOrder(document);
                foreach (Phase phase in phases)
                {
                    // The returned row is not needed here; the call is made only for the row it
                    // may add.
                    GetOrAddProjectPhaseRow(phase, snapshotRow);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectPhaseRow GetOrAddProjectPhaseRow(Phase phase, DashboardDS.ProjectFileSnapshotRow snapshotRow)
        {
            if (snapshotRow == null)
            {
                throw new ArgumentNullException(TELBEZO.Revit.DashboardDAL.Properties.Resources.ErrorMessage_Parameter_NullNotAllowed_ProjectFileSnapshot);
            }
            if (phase == null)
            {
                throw new ArgumentNullException(TELBEZO.Revit.DashboardDAL.Properties.Resources.ErrorMessage_Parameter_NullNotAllowed_Phase);
            }
            DashboardDS dataSet = (DashboardDS)snapshotRow.Table.DataSet;
            // The lookup uses the phase's element ID value and the snapshot ID, the same pair
            // written into a new row below.
            DashboardDS.ProjectPhaseRow phaseRow = dataSet.ProjectPhase.FindByElementIDProjectFileSnapshotID(Common.GetElementIdValue(phase.Id), snapshotRow.ID);
            if (phaseRow == null)
            {
                // A new row stores the element ID, snapshot, name and unique ID. An existing row
                // is returned unchanged, so a renamed phase keeps its first recorded name within
                // that snapshot.
                phaseRow = dataSet.ProjectPhase.AddProjectPhaseRow(Common.GetElementIdValue(phase.Id), snapshotRow, phase.Name, Common.GetElementFunctions().GetUniqueID(phase));
            }
            return phaseRow;
        }
    }
}
