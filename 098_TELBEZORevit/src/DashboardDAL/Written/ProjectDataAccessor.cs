using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using View = Autodesk.Revit.DB.View;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Written from its callers: reads one Revit project document into a DashboardDS
    /// snapshot through the DAL's table functions (project file, worksets, phases, levels, views, project
    /// and project information parameters, line patterns and styles, revisions, schedules, groups, imports
    /// and links, warnings, then the families with their types, instances, parameter definitions and
    /// values), each as far as the filters include it. The data set starts from the dashboard constants
    /// tables. Progress is reported through GetProjectDataProgressEvent (a handler may cancel) and the end
    /// through GetProjectDataCompletedEvent.
    /// </summary>
    public class ProjectDataAccessor
    {
        private readonly object m_Owner;
        private readonly Document m_Document;
        private GetProjectDataProgressForm m_ProgressForm;
        private bool m_Canceled;

        public event GetProjectDataProgressEventHandler GetProjectDataProgressEvent;
        public event GetProjectDataCompletedEventHandler GetProjectDataCompletedEvent;

        public ProjectDataAccessor(object owner, Document document)
        {
            m_Owner = owner;
            m_Document = document;
        }

        /// <summary>
        /// Reads the document into a new DashboardDS. Returns null when a progress handler or the
        /// progress window (shown when showProgress, over owner, with Cancel when allowCancel) cancels.
        /// </summary>
        public DashboardDS GetProjectData(Document document, GetProjectDataFilters filters, string snapshotName, bool showProgress, bool allowCancel, string progressTitle, IWin32Window owner)
        {
            Authorization.ValidateAuthorization();
            Common.ValidateProjectDocument(document);
            if (filters == null)
                throw new ArgumentNullException("filters");

            DashboardDS ds = null;
            bool canceled = false;
            m_Canceled = false;
            if (showProgress)
            {
                m_ProgressForm = new GetProjectDataProgressForm(progressTitle, allowCancel);
                m_ProgressForm.Show(owner);
            }
            try
            {
                ds = (DashboardDS)Common.DS.Copy();
                DashboardDS.ProjectFileSnapshotRow snapshot = AddSnapshot(ds, document, snapshotName);
                // The snapshot keeps the filters it was taken with (read back by the model compare).
                snapshot.Settings = filters.ToXML();
                if (document.ActiveView != null)
                    snapshot.ActiveViewName = document.ActiveView.Name;
                // The model's file and the times of its last save and of the snapshot (read by the model compare).
                snapshot.FullFileName = document.PathName ?? string.Empty;
                snapshot.SnapshotTime = DateTime.Now;
                snapshot.LastSaveTime = System.IO.File.Exists(document.PathName ?? string.Empty) ? System.IO.File.GetLastWriteTime(document.PathName) : snapshot.SnapshotTime;

                canceled = ReportProgress("Reading Project Worksets", 2)
                    || Read(() => ProjectWorksetTableFunctions.updateProjectWorksetTable(document, snapshot, filters, false))
                    || ReportProgress("Reading Project Phases", 4)
                    || Read(() => ProjectPhaseTableFunctions.GetProjectPhases(document, snapshot, filters, false))
                    || ReportProgress("Reading Project Levels", 6)
                    || Read(() => ProjectLevelTableFunctions.LoadProjectLevels(document, snapshot, filters, false))
                    || ReportProgress("Reading Project Views", 8)
                    || Read(() => ProjectViewTableFunctions.ImportProjectViews(document, snapshot, filters, false))
                    || ReportProgress("Reading Project Parameters", 10)
                    || Read(() => ProjectParameterTableFunctions.CacheAll(document, snapshot, filters, false))
                    || ReportProgress("Reading Project Information", 12)
                    || Read(() => ProjectInfoParameterTableFunctions.CacheInfoParams(document, snapshot, filters, false))
                    || ReportProgress("Reading Project Line Patterns and Styles", 14)
                    || Read(() => ProjectLinePatternTableFunctions.GetProjectLinePatterns(document, snapshot, filters, false))
                    || Read(() => AddLineStyles(document, snapshot, filters))
                    || ReportProgress("Reading Project Revisions", 16)
                    || Read(() => ProjectRevisionFunctions.CacheProjectRevisionData(document, snapshot))
                    || ReportProgress("Reading Project Schedules", 18)
                    || Read(() => ProjectScheduleDefinitionTableFunctions.PopulateProjectScheduleDefinitionTable(document, snapshot, filters, false))
                    || ReportProgress("Reading Project Groups", 20)
                    || Read(() => ProjectGroupTypeTableFunctions.AddProjectGroupTypes(document, snapshot, filters))
                    || ReportProgress("Reading Project Imports and Links", 22)
                    || Read(() => ProjectLinkTableFunctions.FillAll(document, snapshot, filters, false))
                    || ReportProgress("Reading Project Warnings", 24)
                    || Read(() => ProjectWarningsTableFunctions.updateProjectWarningsTable(document, snapshot, filters, false))
                    || !ReadFamilies(document, snapshot, filters);
                if (canceled)
                    ds = null;
                else
                {
                    if (!document.IsWorkshared) PutElementsOutsideWorksetsOnTheDefaultWorkset(ds, snapshot);
                    ReportProgress(null, 100);
                }
            }
            catch (Exception ex)
            {
                GetProjectDataCompletedEvent?.Invoke(this, new GetProjectDataCompletedEventArgs(null, false, ex));
                throw;
            }
            finally
            {
                if (m_ProgressForm != null)
                {
                    m_ProgressForm.Close();
                    m_ProgressForm.Dispose();
                    m_ProgressForm = null;
                }
            }
            GetProjectDataCompletedEvent?.Invoke(this, new GetProjectDataCompletedEventArgs(ds, canceled, null));
            return ds;
        }

        /// <summary>
        /// Elements of a document that is not workshared carry the invalid workset id (-1), which no workset row has: they are
        /// put on the snapshot's default workset (made when first needed), so the snapshot keeps its own relations (the
        /// model compare turns them on).
        /// </summary>
        private static void PutElementsOutsideWorksetsOnTheDefaultWorkset(DashboardDS ds, DashboardDS.ProjectFileSnapshotRow snapshot)
        {
            foreach (System.Data.DataTable table in ds.Tables)
            {
                if (table == ds.ProjectWorkset || !table.Columns.Contains("ProjectWorksetID") || !table.Columns.Contains("ProjectFileSnapshotID")) continue;
                foreach (System.Data.DataRow row in table.Rows)
                {
                    if (row.RowState == System.Data.DataRowState.Deleted || !Equals(row["ProjectFileSnapshotID"], snapshot.ID) || row.IsNull("ProjectWorksetID")) continue;
                    int worksetId = Convert.ToInt32(row["ProjectWorksetID"]);
                    if (ds.ProjectWorkset.FindByIDProjectFileSnapshotID(worksetId, snapshot.ID) == null)
                        row["ProjectWorksetID"] = ProjectWorksetTableFunctions.getProjectWorksetForDefaultWorkset(snapshot).ID;
                }
            }
        }

        /// <summary>Raises the progress event; returns true when a handler asked to cancel.</summary>
        internal bool ReportProgress(string progressMessage, int progressPercent)
        {
            GetProjectDataProgressEventArgs e = new GetProjectDataProgressEventArgs(progressMessage, progressPercent);
            GetProjectDataProgressEvent?.Invoke(this, e);
            if (m_ProgressForm != null)
                m_ProgressForm.UpdateProgress(progressMessage, progressPercent);
            m_Canceled |= e.Cancel || (m_ProgressForm != null && m_ProgressForm.CancelRequested);
            return m_Canceled;
        }

        /// <summary>Runs one table function; false, so the chain of steps goes on.</summary>
        private static bool Read(Action tableFunction)
        {
            tableFunction();
            return false;
        }

        /// <summary>The families, types and instances; false when a progress handler canceled (the families report from 25 to 100).</summary>
        private bool ReadFamilies(Document document, DashboardDS.ProjectFileSnapshotRow snapshot, GetProjectDataFilters filters)
        {
            ProjectFamilyTableFunctions.ReadProjectFamilies(document, snapshot, filters, this);
            return !m_Canceled;
        }

        /// <summary>The project file (through its table function) and a new snapshot of it.</summary>
        private static DashboardDS.ProjectFileSnapshotRow AddSnapshot(DashboardDS ds, Document document, string snapshotName)
        {
            DashboardDS.ProjectFileRow file = ProjectFileTableFunctions.GetCreateProjectFileRow(document, ds, false);
            DashboardDS.ProjectFileSnapshotRow snapshot = ds.ProjectFileSnapshot.NewProjectFileSnapshotRow();
            snapshot.ID = Guid.NewGuid();
            snapshot.ProjectFileID = file.ID;
            ds.ProjectFileSnapshot.Rows.Add(snapshot);
            return snapshot;
        }

        /// <summary>The subcategories of the Lines category, each with its line style.</summary>
        private static void AddLineStyles(Document document, DashboardDS.ProjectFileSnapshotRow snapshot, GetProjectDataFilters filters)
        {
            if (!filters.IncludeProjectSubCategories || !filters.IncludeProjectLineStyles)
                return;
            DashboardDS ds = (DashboardDS)snapshot.Table.DataSet;
            Category lines = Category.GetCategory(document, BuiltInCategory.OST_Lines);
            foreach (Category subCategory in lines.SubCategories)
            {
                DashboardDS.ProjectSubCategoryRow subCategoryRow = ds.ProjectSubCategory.FindByElementIDProjectFileSnapshotID(Common.GetElementIdValue(subCategory.Id), snapshot.ID)
                    ?? ds.ProjectSubCategory.AddProjectSubCategoryRow(snapshot.ID, (int)BuiltInCategory.OST_Lines, Common.GetElementIdValue(subCategory.Id));
                ProjectLineStyleTableFunctions.Add(subCategory, subCategoryRow, snapshot);
            }
        }
    }
}
