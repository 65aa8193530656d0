/*
 * Copies the line patterns of a Revit project document into the ProjectLinePattern table of the
 * dataset that owns the given snapshot row. FillProjectLinePatternTable checks its inputs, can
 * clear the table and its child rows, then collects every LinePatternElement. It passes each
 * pattern to GetOrAddProjectLinePatternRow, which reuses a row with the same name and snapshot ID
 * or adds a new one. When the filters ask for segments, that row goes to
 * ProjectLinePatternSegmentTableFunctions so segment rows are attached to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;

namespace TELBEZO.Revit.DashboardDAL
{
    internal class ProjectLinePatternTableFunctions
    {
        /// <summary>
        /// NoInlining keeps this method as its own frame in call stacks, as it does for every
        /// method in these files. The checks that follow reject an invalid document, a null
        /// snapshot row or null filters before any row is touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillProjectLinePatternTable(Document document, DashboardDS.ProjectFileSnapshotRow snapshotRow, GetProjectDataFilters filters, Boolean clearExistingRows)
        {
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
                // Clearing runs before the include check, so passing true with
                // IncludeProjectLinePatterns false leaves the table, and the child rows removed
                // with it, empty.
                Common.GetDataSetTools().DeleteAllRowsAndChildTableRows(dataSet.ProjectLinePattern, true);
            }
            if (filters.IncludeProjectLinePatterns)
            {
                //Line Patterns = Line Pattern Elements
                FilteredElementCollector collector = new FilteredElementCollector(document);
                List<LinePatternElement> linePatternElements = collector.OfClass(typeof(LinePatternElement)).ToElements().Cast<LinePatternElement>().ToList();
                foreach (LinePatternElement linePatternElement in linePatternElements)
                {
                    // The try covers one pattern at a time. An exception from GetLinePattern, the
                    // row lookup or the segment rows skips only that pattern, and any rows already
                    // added for it remain.
                    try
                    {
                        LinePattern linePattern = linePatternElement.GetLinePattern();
                        DashboardDS.ProjectLinePatternRow linePatternRow = GetOrAddProjectLinePatternRow(linePattern, snapshotRow);
                        if (filters.IncludeProjectLinePatternSegments)
                        {
                            ProjectLinePatternSegmentTableFunctions.AddLinePatternSegmentRows(linePattern, linePatternRow, snapshotRow, filters);
                        }
                    }
                    catch
                    {
                        //Do nothing
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectLinePatternRow GetOrAddProjectLinePatternRow(LinePattern linePattern, DashboardDS.ProjectFileSnapshotRow snapshotRow)
        {
            if (linePattern == null)
            {
                throw new System.ArgumentNullException(TELBEZO.Revit.DashboardDAL.Properties.Resources.ErrorMessage_Parameter_NullNotAllowed_LinePattern);
            }
            if (snapshotRow == null)
            {
                throw new ArgumentNullException(TELBEZO.Revit.DashboardDAL.Properties.Resources.ErrorMessage_Parameter_NullNotAllowed_ProjectFileSnapshot);
            }
            DashboardDS dataSet = (DashboardDS)snapshotRow.Table.DataSet;
            // Rows are keyed by pattern name plus snapshot ID. A second element with the same name
            // therefore reuses the first row, and the segment call receives that same row.
            DashboardDS.ProjectLinePatternRow linePatternRow = dataSet.ProjectLinePattern.FindByNameProjectSnapshotID(linePattern.Name, snapshotRow.ID);
            if (linePatternRow == null)
            {
                linePatternRow = dataSet.ProjectLinePattern.AddProjectLinePatternRow(Guid.NewGuid(), snapshotRow, linePattern.Name, false);
                // A new row gets a fresh Guid, and IsUsed is set to null, leaving it unset rather
                // than false.
                linePatternRow.SetIsUsedNull();
            }
            return linePatternRow;
        }
    }
}
