/*
 * Reads the line patterns of a Revit project document into the ProjectLinePattern table of the
 * DashboardDS that owns a snapshot row. GetProjectLinePatterns checks its inputs and can empty the
 * table first. When the filters ask for line patterns, it collects every LinePatternElement, reads
 * its LinePattern and passes it to Add, which finds or creates the row keyed by pattern name and
 * snapshot ID. If segments are also requested, the pattern and its row then go to the segment
 * loader, and a failure on one element is swallowed so the loop moves on to the next.
 */
using System;
using System.Data;
using System.Linq;
using TELBEZO.Revit;
using TELBEZO.Revit.DashboardData;
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;
using TELBEZO.Revit.DashboardDataFactory;
using System.Windows.Forms;
using TELBEZO.Util;
using Autodesk.Revit.DB.Structure;
using TELBEZO.Util.DataSetTools;

namespace TELBEZO.Revit.DashboardDAL
{
    class ProjectLinePatternTableFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal void GetProjectLinePatterns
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
                // The whole ProjectLinePattern table is passed, not a subset for this snapshot,
                // and the true argument includes its child table rows.
                Common.m_apClientAssemblies.DeleteAllRowsAndChildTableRows(dashboardDS.ProjectLinePattern, true);
            }

            if (getProjectDataFilters.IncludeProjectLinePatterns)
            {
                FilteredElementCollector allLinePatternsCollector = new FilteredElementCollector(document);
                // ToList gathers the elements before the loop, so the loop body works over a fixed
                // list.
                foreach (LinePatternElement projectLinePatternsObject in allLinePatternsCollector.OfClass(typeof(LinePatternElement)).ToElements().Cast<LinePatternElement>().ToList())
                {
                    try
                    {
                        // When an element yields no pattern, Add throws ArgumentNullException on
                        // the null argument and the empty catch below skips the element, so no row
                        // is written for it.
                        LinePattern linePattern = projectLinePatternsObject.GetLinePattern();

                        // Because Add reuses a row with the same name and snapshot ID, two
                        // elements whose patterns share a name end up on one row.
                        DashboardDS.ProjectLinePatternRow projectLinePatternRow = Add
                            (
                            linePattern,
                            projectFileSnapshotRow
                            );

                        // Segments load only when both the pattern flag and the segment flag are
                        // set, and always against the row just returned by Add.
                        if (getProjectDataFilters.IncludeProjectLinePatternSegments)
                        {
                            // Project Line Pattern Segment Rows
                            ProjectLinePatternSegmentTableFunctions.LoadProjectLinePatternSegments
                                (
                                linePattern,
                                projectLinePatternRow,
                                projectFileSnapshotRow,
                                getProjectDataFilters
                                );
                        }
                    }
                    catch
                    {
                        // There are some LinePatternElement without LinePattern
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal DashboardDS.ProjectLinePatternRow Add
            (
            LinePattern linePattern,
            DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow
            )
        {
            // First, validate all arguments.

            if (linePattern == null)
            {
                throw new System.ArgumentNullException("linePattern");
            }

            if (projectFileSnapshotRow == null)
            {
                throw new System.ArgumentNullException("projectFileSnapshotRow");
            }

            DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;

            // Name plus snapshot ID is the lookup key, so a second Add for the same pattern
            // returns the row made the first time.
            DashboardDS.ProjectLinePatternRow projectLinePatternRow = dashboardDS.ProjectLinePattern.FindByNameProjectSnapshotID
                (
                linePattern.Name,
                projectFileSnapshotRow.ID
                );

            if (projectLinePatternRow == null)
            {
                // A new row gets a fresh Guid as its identity; the false passed for IsUsed is only
                // a placeholder.
                projectLinePatternRow = dashboardDS.ProjectLinePattern.AddProjectLinePatternRow
                    (
                    System.Guid.NewGuid(),
                    projectFileSnapshotRow,
                    linePattern.Name,
                    false
                    );

                // IsUsed is cleared to null right after creation, so a new row reads as not yet
                // determined rather than as unused.
                projectLinePatternRow.SetIsUsedNull();
            }

            return projectLinePatternRow;
        }
    }
}
