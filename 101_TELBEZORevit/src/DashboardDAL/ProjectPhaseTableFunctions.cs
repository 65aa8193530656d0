/*
 * Reads the phases of a Revit project document into the ProjectPhase table of the DashboardDS that
 * owns a snapshot row. GetProjectPhases checks its inputs and can empty the table first. When the
 * filters include phases, it asks a helper for the phases in chronological order and passes each
 * one to Add. Add finds or creates one row per phase element id and snapshot ID, storing the phase
 * name and its unique ID, so rows are added in the order the phases were created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TELBEZO.Revit;
using TELBEZO.Revit.DashboardData;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardDataFactory;
using System.Windows.Forms;
using System.Data.SqlClient;
using TELBEZO.Util;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB.Structure;
using TELBEZO.Util.DataSetTools;

namespace TELBEZO.Revit.DashboardDAL
{
    static class ProjectPhaseTableFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal void GetProjectPhases
            (
            Document document,
            DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow,
            GetProjectDataFilters getProjectDataFilters,
            bool clearRows
            )
        {
            // Runs before the null checks below, so any complaint about the document comes before
            // argument errors.
            Common.m_apClientAssemblies.ValidateProjectDocument(document);

            // First, validate all arguments.

            if (projectFileSnapshotRow == null)
            {
                throw new System.ArgumentNullException("projectFileSnapshotRow");
            }

            if (getProjectDataFilters == null)
            {
                throw new System.ArgumentNullException("getProjectDataFilters");
            }

            // The data set comes from the snapshot row's table, so that row must belong to a
            // DashboardDS or this cast throws InvalidCastException.
            DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;

            if (clearRows)
            {
                // The whole ProjectPhase table is passed, not a subset for this snapshot, and the
                // true argument includes its child table rows.
                Common.m_apClientAssemblies.DeleteAllRowsAndChildTableRows(dashboardDS.ProjectPhase, true);
            }

            // Add all Project Phases in chronological order, starting with the first created project phase.

            if (getProjectDataFilters.IncludeProjectPhases)
            {
                // The list order decides the order in which rows are added, so the earliest phase
                // gets the first row.
                List<Phase> firstCreatedProjectPhases = Common.m_apClientAssemblies.GetPhasesInChronologicalOrder(document);

                foreach (Phase firstCreatedProjectPhase in firstCreatedProjectPhases)
                {
                    // The returned row is not needed here; calling Add for a phase that already
                    // has a row only returns that row.
                    Add
                        (
                        firstCreatedProjectPhase,
                        projectFileSnapshotRow
                        );
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal DashboardDS.ProjectPhaseRow Add
            (
            Phase phase,
            DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow
            )
        {
            // First, validate all arguments.

            if (projectFileSnapshotRow == null)
            {
                throw new System.ArgumentNullException("projectFileSnapshotRow");
            }

            if (phase == null)
            {
                throw new System.ArgumentNullException("phase");
            }

            DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;

            // Lookup by element id and snapshot ID keeps one row per phase per snapshot.
            DashboardDS.ProjectPhaseRow projectPhaseRow = dashboardDS.ProjectPhase.FindByElementIDProjectFileSnapshotID
                (
                phase.Id.GetElementId(),
                projectFileSnapshotRow.ID
                );

            if (projectPhaseRow == null)
            {
                // The new row takes the snapshot row itself as its parent, along with the phase
                // name and the unique ID from the helper.
                projectPhaseRow = dashboardDS.ProjectPhase.AddProjectPhaseRow
                    (
                    phase.Id.GetElementId(),
                    projectFileSnapshotRow,
                    phase.Name,
                    Common.m_apClientAssemblies.GetUniqueID(phase)
                    );
            }

            // Either the row found by the lookup or the one just added; an existing row's name and
            // unique ID are not refreshed.
            return projectPhaseRow;
        }
    }
}
