/*
 * Fills the ProjectWarning table of the snapshot's DashboardDS with one row for each element that
 * each Revit warning in the project document names. Rows attach to the given
 * ProjectFileSnapshotRow, and the data set comes from that row's table, so the snapshot row must
 * already belong to a DashboardDS.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;

namespace TELBEZO.Revit.DashboardDAL
{
    internal static class ProjectWarningsTableFunctions
    {
        #region Misc methods


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void updateProjectWarningsTable(Document projectDocument, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow, GetProjectDataFilters projectDataFilters, bool truncateTable)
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

            // All rows are added to the data set that already holds the snapshot row, so they can
            // reference it as their parent.
            DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;

            if (truncateTable)
            {
                // With truncateTable, all existing warning rows and their child rows are removed
                // first; otherwise new rows are added next to any existing ones.
                Common.TableFunctions().DeleteAllRowsAndChildTableRows(dashboardDS.ProjectWarning, true);
            }

            // -1 marks a workset or level that could not be found for the element.
            int worksetID = -1;
            long revitLevelID = -1;
            Element warningAssociatedItemAsElement = null;
            DashboardDS.WarningSeverityRow warningSeverityRow = null;
            string resolutionCaption = string.Empty;
            // The suffix is 36 characters long and is added to any text cut down to fit its
            // column.
            const string truncationSuffix = "<BR><DASHBOARD TRUNCATION WARNING />";
            const string resolutionCaptionTruncationSuffix = truncationSuffix;
            foreach (FailureMessage projectWarning in projectDocument.GetWarnings())
            {
                // Reset for each warning so that a caption from the previous warning is not
                // carried over when this one has no resolutions.
                resolutionCaption = string.Empty;
                if (projectWarning.HasResolutions())
                {
                    resolutionCaption = projectWarning.GetDefaultResolutionCaption();
                }

                ICollection<ElementId> failingElementIDs = projectWarning.GetFailingElements();
                // One GUID per warning, shared by all the rows made for its failing elements, so
                // those rows can be grouped back into one warning.
                Guid projectWarningGUID = Guid.NewGuid();

                foreach (ElementId failingElementID in failingElementIDs)
                {
                    warningAssociatedItemAsElement = projectDocument.GetElement(failingElementID);
                    revitLevelID = -1;
                    worksetID = -1;

                    // Failing elements that the document no longer returns are skipped, so a
                    // warning may produce fewer rows than its failing element IDs, or none.
                    if (warningAssociatedItemAsElement != null)
                    {
                        if ((warningAssociatedItemAsElement.WorksetId != null))
                        {
                            worksetID = warningAssociatedItemAsElement.WorksetId.IntegerValue;
                        }

                        // The severity enum is cast to its integer value and used as the
                        // WarningSeverity key; if no row has that key, the row with ID 0 is used
                        // instead.
                        warningSeverityRow = dashboardDS.WarningSeverity.FindByID((int)projectWarning.GetSeverity());
                        if (warningSeverityRow == null)
                        {
                            // Not sure what severity value Revit would create if it didn't
                            //  fit the list of type ids Dashboard already knows about (the 
                            //  non-matching value would be something we didn't already sync),
                            //  so just set it as a warning, if it comes up.
                            warningSeverityRow = dashboardDS.WarningSeverity.FindByID(0);
                        }

                        if (warningAssociatedItemAsElement.LevelId != null)
                        {
                            revitLevelID = Common.getIDFromElementId(warningAssociatedItemAsElement.LevelId);
                        }

                        string descriptionText = projectWarning.GetDescriptionText();
                        // Example: with a MaxLength of 100, a 150-character description keeps its
                        // first 63 characters plus the 36-character suffix, giving 99 characters.
                        if (descriptionText.Length > dashboardDS.ProjectWarning.DescriptionColumn.MaxLength)
                        {
                            descriptionText = descriptionText.Substring(0, dashboardDS.ProjectWarning.DescriptionColumn.MaxLength - 1 - truncationSuffix.Length) + truncationSuffix;
                        }

                        // The truncated caption is stored back in resolutionCaption, so the later
                        // rows for the same warning reuse the already shortened text.
                        if (resolutionCaption.Length > dashboardDS.ProjectWarning.DefaultResolutionColumn.MaxLength)
                        {
                            resolutionCaption = resolutionCaption.Substring(0, dashboardDS.ProjectWarning.DefaultResolutionColumn.MaxLength - 1 - resolutionCaptionTruncationSuffix.Length) + resolutionCaptionTruncationSuffix;
                        }

                        dashboardDS.ProjectWarning.AddProjectWarningRow(Guid.NewGuid(), projectFileSnapshotRow, worksetID,
                            warningSeverityRow, projectWarningGUID, descriptionText, Common.getIDFromElementId(failingElementID), 
                            warningAssociatedItemAsElement.Name, revitLevelID, resolutionCaption);
                    }
                }
            }
        }

        #endregion
    }
}
