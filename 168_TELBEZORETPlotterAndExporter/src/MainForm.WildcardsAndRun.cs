/*
 * Manages the wildcard view and sheet searches shown in the views tree, removes rows from the
 * output-formats tree, and starts validation, scheduled-task and export runs for one or several
 * Revit documents. Wildcard nodes carry their WildcardSearch in Tag, and each add, edit or remove
 * is written back through wildcardSearchLibrary.Save(). Runs validate plotAndExportConfigRow,
 * build a log file path through GetLogFilePath (an empty result means abort), and pass everything
 * to ExportDocument.ExportAll. The multi-project run merges each document's events into one log,
 * which is then emailed, saved and shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Linq;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.ScheduledTaskTools;
using Autodesk.Revit.DB;
using TELBEZO.Util.DebugTools;
using Infragistics.Win.UltraWinTree;
using TELBEZO.RET.PlotterAndExporterData;
using Color = System.Drawing.Color;
using PdfSharp.Pdf;
using TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDSTableAdapters;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Deletes the DataRow stored in each child node's Tag and detaches the node, then unchecks
        /// any root format node left with no children so an empty group is not left checked.
        /// </summary>
        private void RemoveNodes(List<UltraTreeNode> nodesToRemove)
        {
            // Delete the Nodes from the DataTable and remove it from the TreeView
            foreach (UltraTreeNode node in nodesToRemove)
            {
                // Root nodes are skipped even if listed, so their Tag is never cast; for child
                // nodes the Tag must be a DataRow or the cast throws.
                if (node.Parent != null)
                {
                    ((DataRow)node.Tag).Delete();
                    node.Parent.Nodes.Remove(node);
                }
            }

            foreach (UltraTreeNode rootNode in outputFormatsControl.Nodes)
            {
                if (rootNode.Nodes.Count == 0)
                {
                    rootNode.CheckedState = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Cancel leaves both the search and the tree untouched. On OK the library is saved and the
        /// old node is replaced by a fresh one from AddWildcardNode, because the edit may change
        /// the description, view type or sheet flag, which decide the node's parent and sorted
        /// position.
        /// </summary>
        private void EditWildcardSearch(UltraTreeNode node)
        {
            WildcardSearch search = (WildcardSearch)node.Tag;
            frmAddEditWildcardViewSearch frm = new frmAddEditWildcardViewSearch(search, revitFunctions, false, false);
            if (frm.ShowDialog(this) == DialogResult.Cancel)
                return;
            search = frm.GetWildcardSearch();
            wildcardSearchLibrary.Save();
            node.Remove();
            node = AddWildcardNode(search, false);
            node.Selected = true;
        }

        /// <summary>
        /// Sheet searches go under myWildcardSheetsNode, and other searches go under the node for
        /// their view type, with a null ViewType treated as ViewType.Undefined. The new node is
        /// inserted in alphabetical order by its description, and the node actually placed in the
        /// tree is returned.
        /// </summary>
        private UltraTreeNode AddWildcardNode(WildcardSearch search, bool selectNode)
        {
            UltraTreeNode addedNode = null;
            ViewType viewType = ViewType.Undefined;
            if (search.ViewType != null)
            {
                viewType = (ViewType)search.ViewType;
            }

            UltraTreeNode parentNode = null;
            if (search.SearchForSheets == true)
            {
                parentNode = myWildcardSheetsNode;
            }
            else
            {
                parentNode = GetViewTypeNode(viewType);
            }

            UltraTreeNode newNode = new UltraTreeNode();
            newNode.Text = search.Description;
            // The GUID suffix keeps keys unique when two searches share a description.
            newNode.Key = newNode.Text + Symbols.HorizontalBar + Guid.NewGuid().ToString();
            newNode.Tag = search;
            newNode.Override.SelectionType = SelectType.Single;
            addedNode = newNode;
            if (parentNode.Nodes.Count == 0)
            {
                parentNode.Nodes.Add(newNode);
            }
            else
            {
                int index = -1;
                bool inserted = false;
                foreach (UltraTreeNode siblingNode in parentNode.Nodes)
                {
                    index++;
                    // Inserts before the first sibling whose text sorts after the new text.
                    // Example: with siblings "A" and "C" and new text "B", index 0 does not match
                    // and index 1 does, so it goes at position 1. Equal texts land after the
                    // existing ones.
                    if (siblingNode.Text.CompareTo(newNode.Text) > 0)
                    {
                        // Insert(index, key, text) creates a different node from newNode, so its
                        // SelectionType and Tag are copied across and addedNode is pointed at it.
                        // newNode itself is dropped in this branch.
                        UltraTreeNode insertedNode = parentNode.Nodes.Insert(index, newNode.Key, newNode.Text);
                        insertedNode.Override.SelectionType = SelectType.Single;
                        insertedNode.Tag = newNode.Tag;
                        inserted = true;
                        addedNode = insertedNode;
                        break;
                    }
                }
                // No sibling sorts after the new text, so it is appended at the end.
                if (!inserted)
                {
                    parentNode.Nodes.Add(newNode);
                }
            }

            parentNode.ExpandAll();
            if (selectNode == true)
            {
                addedNode.Selected = true;
            }

            return addedNode;
        }

        /// <summary>
        /// Confirmation is asked only when something is selected. With no selection the loops do
        /// nothing, but the library is still saved.
        /// </summary>
        private void RemoveSelectedWildcardSearches()
        {
            if (myViewsControl.SelectedNodes.Count > 0 && MessageBox.Show(this, "Are you sure you want to remove the selected item(s)?", "Remove Selected Item(s)", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            WildcardSearch search;
            // The selection is copied into a separate list so that removing nodes does not change
            // the collection being iterated.
            List<UltraTreeNode> selectedNodes = new List<UltraTreeNode>();
            foreach (UltraTreeNode node in myViewsControl.SelectedNodes)
            {
                selectedNodes.Add(node);
            }

            selectedNodes.Reverse();

            foreach(UltraTreeNode node in selectedNodes)
            { 
                search = node.Tag as WildcardSearch;
                // Nodes whose Tag is not a WildcardSearch are still removed from the tree but
                // leave the library unchanged.
                if (search != null)
                {
                    wildcardSearchLibrary.Wildcards.Remove(search);
                }

                node.Remove();
            }

            // The library is saved once, after all removals.
            wildcardSearchLibrary.Save();
        }

        /// <summary>
        /// Only nodes tagged with a WildcardSearch are copied. The current selection is cleared
        /// before the copy is handed to AddWildcardSearch.
        /// </summary>
        private void CopyWildcardSearch(UltraTreeNode node)
        {
            WildcardSearch search = node.Tag as WildcardSearch;
            if (search != null)
            {
                myViewsControl.SelectedNodes.Clear();
                WildcardSearch copy = search.CreateCopy();

                AddWildcardSearch(copy);
            }
        }

        /// <summary>
        /// Runs the validator in configuration-validation mode against the active document's path.
        /// An informational box is shown instead of the viewer when no events are produced.
        /// </summary>
        private void ShowValidationEvents(bool includeWarnings)
        {
            TELBEZO.Util.LoggingTools.EventLoggingDS ds2 = PlotAndExportConfigValidator.ValidatePlotAndExportConfiguration(plotAndExportConfigRow, revitFunctions, revitFunctions.AccessDocument().PathName, SettingsValidationMode.PlotAndExportConfigValidation,true, DateTime.Now, includeWarnings, this);
            // Commits the returned rows so they are read as unchanged data before the row count
            // and viewer use them.
            ds2.AcceptChanges();
            if (ds2.Event.Rows.Count == 0)
            {
                MessageBox.Show(this, "No events to view.", "No Events", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            TELBEZO.Util.LoggingTools.frmErrorsOrWarnings frm = new TELBEZO.Util.LoggingTools.frmErrorsOrWarnings(new TELBEZO.Util.LoggingTools.ErrorsOrWarningsViewerSettings(ds2, "Events", Common.ApplicationTitle, false, true, false, false, false, null));
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Shows the editing instructions first while the default settings still ask for them, then
        /// opens the task list for the product's task folder with the edit and delete handlers.
        /// </summary>
        private void ShowScheduledTasks()
        {
            string assemblyFolder = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (Common.GetPlotterAndExporterDefaultSettings().ShowSchedulerInstructions)
            {
                // The instructions file is resolved relative to the folder of the executing
                // assembly.
                TELBEZO.Util.ScheduledTaskTools.frmScheduledTaskEditingInstructions instructionsForm = new TELBEZO.Util.ScheduledTaskTools.frmScheduledTaskEditingInstructions(System.IO.Path.Combine(assemblyFolder, @"Readme\SchedulerEditablePlotterAndExporter_EditInstructions.rtf"));

                if (Common.GetPlotterAndExporterDefaultSettings().IsOKToReadDefaultSettingsFile() == false)
                {
                    // When the default settings file cannot be read, the "don't show again" choice
                    // could not be stored, so the box is disabled.
                    instructionsForm.chkDontShowMeThisAgain.Enabled = false;
                }

                instructionsForm.ShowDialog(this);

                if (instructionsForm.chkDontShowMeThisAgain.Checked == true)
                {
                    // Turns the flag off and rewrites the settings file so the instructions are
                    // skipped on later calls.
                    Common.GetPlotterAndExporterDefaultSettings().ShowSchedulerInstructions = false;
                    Common.GetPlotterAndExporterDefaultSettings().OverwriteFileWithCurrent();
                }
            }

            TELBEZO.Util.ScheduledTaskTools.frmViewTaskList frm = new TELBEZO.Util.ScheduledTaskTools.frmViewTaskList(Common.GetTaskFolderName(),editTaskHandler,deleteTaskHandler, true);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Returns true only when the single PDF setting is included and either exports to one
        /// file, or has exactly one included, non-wildcard view. Zero included views, two or more,
        /// or any included wildcard view all give false. The result decides whether
        /// RunNowMultipleProjects offers PDF combining.
        /// </summary>
        private bool HasExportableSinglePdfSetting()
        {
            bool result = false;
            if (plotAndExportConfigRow.GetSingleExportPDFSettingRow().IncludeInExport == true)
            {
                if (plotAndExportConfigRow.GetSingleExportPDFSettingRow().ExportToSingleFile == true)
                {
                    result = true;
                }
                else
                {
                    int includedViewCount = 0;
                    foreach (PlotterAndExporterDS.ExportPDFViewRow viewRow in plotAndExportConfigRow.GetSingleExportPDFSettingRow().GetExportPDFViewRows())
                    {
                        // RowState is checked first because reading columns of a deleted DataRow
                        // throws.
                        if (viewRow.RowState != DataRowState.Deleted && viewRow.IncludeInExport == true)
                        {
                            // A wildcard name can match many views, so it ends the scan with false
                            // no matter what was counted before.
                            if (viewRow.IsNameWildcard == true)
                            {         
                                result = false;
                                break;
                            }
                            includedViewCount++;
                            if (includedViewCount == 1)
                            {
                                result = true;
                            }
                            else if (includedViewCount > 1)
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a full path in the configured log folder, or an empty string after showing an
        /// error when the folder is missing or not writable. Both callers treat the empty string as
        /// a signal to stop. A null project name becomes "PREVIEW".
        /// </summary>
        private string GetLogFilePath(string projectName)
        {
            string logFilePath = string.Empty;

            if (projectName == null)
            {
                projectName = "PREVIEW";
            }

            string logFilesFolder = Common.GetPlotterAndExporterDefaultSettings().LogFilesFolder;
            if (!System.IO.Directory.Exists(logFilesFolder))
            {
                string folderNotFoundMessage = string.Format("The Log Files Folder {0} does not exist.", logFilesFolder);
                MessageBox.Show(this, folderNotFoundMessage, "Folder Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }
            // Writability is tested by writing a GUID-named file, which is then deleted.
            string testFilePath = System.IO.Path.Combine(logFilesFolder, System.Guid.NewGuid().ToString() + ".txt");
            try
            {
                System.IO.File.WriteAllText(testFilePath, "This is a test file");
            }
            catch (Exception ex)
            {
                string notWritableMessage = string.Format("Cannot write to Log Files Folder {0}. Exception message={1}", logFilesFolder, ex.Message);
                MessageBox.Show(this, notWritableMessage, "Folder Not Writable", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }
            try
            {
                // A failed delete of the test file is ignored, since the write already proved the
                // folder usable.
                System.IO.File.Delete(testFilePath);
            }
            catch 
            { }

            string configName = System.IO.Path.GetFileNameWithoutExtension(configFileName);
            if (string.IsNullOrWhiteSpace(configName))
            {
                // A blank configuration name is replaced with "x_" so the file name segment is
                // never empty.
                configName = "x_";
            }

            System.DateTime now = System.DateTime.Now;
            // The name starts with the date in the user-chosen format from cboDateFormat, followed
            // by a fixed timestamp down to hundredths of a second, then the configuration name,
            // project name and deployment name.
            string fileName = now.ToString(cboDateFormat.Text) +
                Symbols.HorizontalBar + now.ToString("yyyy_MM_dd_hhmmss_ff") + "__PlottingLog__" +
                configName + "__DUE2" + projectName + "_Dep." + Common.DeploymentName;

            logFilePath = System.IO.Path.Combine(logFilesFolder, fileName);
            return logFilePath;
        }

        /// <summary>
        /// Runs the export for the active document after the Run Now dialog. Errors found by
        /// prevalidation stop the run and are shown; warnings alone do not stop it.
        /// </summary>
        private void RunNow()
        {
            frmRunNow frm = new frmRunNow();

            if (frm.ShowDialog(this) == DialogResult.No)
            {
                return;
            }

            PlotterAndExporterDS ds = (PlotterAndExporterDS)plotAndExportConfigRow.Table.DataSet;
            // The date format and replacement text are copied from the form into the configuration
            // row before validation, so validation and export see the values currently on screen.
            ds.PlotAndExportConfig[0].DateFormat = cboDateFormat.Text;
            ds.PlotAndExportConfig[0].ReplaceInvalidFileCharsWith = tbxReplaceInvalidFileCharsWith.Text;

            TELBEZO.Util.LoggingTools.EventLoggingDS LoggingDS = PlotAndExportConfigValidator.ValidatePlotAndExportConfiguration(plotAndExportConfigRow, revitFunctions, revitFunctions.AccessDocument().PathName, SettingsValidationMode.RunNowPrevalidation, true,DateTime.Now, frm.chkIncludeWarnings.Checked, this);
            LoggingDS.AcceptChanges();

            // Only error-severity events block the run; warnings can still appear later in the
            // export log.
            bool HasErrors = LoggingDS.GetEventCount(SeverityLevel.Error) > 0;

            if (HasErrors == true)
            {
                TELBEZO.Util.LoggingTools.frmErrorsOrWarnings frm2 = new TELBEZO.Util.LoggingTools.frmErrorsOrWarnings(new TELBEZO.Util.LoggingTools.ErrorsOrWarningsViewerSettings(LoggingDS, "Events", Common.ApplicationTitle, false, true, false, false, false, null));
                frm2.ShowDialog(this);
                return;
            }


            string logFilePath = string.Empty;
            if (frm.chkSaveLogToFile.Checked)
            {
                // The log is named after the active document's file name, without its extension.
                logFilePath = System.IO.Path.GetFileNameWithoutExtension(revitFunctions.AccessDocument().PathName);
                logFilePath = GetLogFilePath(logFilePath);

                if (string.IsNullOrWhiteSpace(logFilePath))
                {
                    return;
                }
            }

            string emailAddresses = string.Empty;
            if (frm.chkEmailLog.Checked)
            {
                emailAddresses = frm.txtEmailAddresses.Text;
            }

            bool CancelledByUser = false;
            ExportDocument ExportDocumentsObj = new ExportDocument();
            // Email addresses are passed only when email was chosen, otherwise as an empty string.
            // The cancellation flag is not used after the call.
            TELBEZO.Util.LoggingTools.EventLoggingDS DS = ExportDocumentsObj.ExportAll(revitFunctions, revitFunctions.AccessDocument().PathName, plotAndExportConfigRow, logFilePath, emailAddresses, ExportingMode.RunNow, true, true, this, frm.chkCombinePdfs.Checked, frm.chkIncludeWarnings.Checked, out CancelledByUser);

            if (frm.chkShowLog.Checked == true)
            {
                 ShowEventLogReport(DS);
            }
        }

        /// <summary>
        /// Exports every document picked in the dialog with the same configuration and gathers all
        /// events into one accumulated log. That log is then emailed once, saved once and shown
        /// once, according to the dialog's checkboxes.
        /// </summary>
        private void RunNowMultipleProjects()
        {
            frmRunNowMultiProjects frm = new frmRunNowMultiProjects();

            // Combining PDFs is offered, and pre-checked, only when the single PDF setting yields
            // one exportable file.
            bool HasExportableSinglePDFSetting = HasExportableSinglePdfSetting();
            frm.chkCombinePdfs.Visible = HasExportableSinglePDFSetting;
            frm.chkCombinePdfs.Checked = HasExportableSinglePDFSetting;

            if (frm.ShowDialog(this) == DialogResult.No)
            {
                return;
            }

            string logFilePath = string.Empty;

            if (frm.chkSaveLogToFile.Checked)
            {
                // The ellipsis symbol stands in for the project name because the log covers
                // several documents.
                logFilePath = GetLogFilePath(Symbols.EllipsesUnicode);
                if (string.IsNullOrWhiteSpace(logFilePath))
                {
                    return;
                }
            }

            ExportDocument ExportDocumentsObj = new ExportDocument();
            bool CancelledByUser = false;
            string ValidatingProject = string.Empty;
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions AccumulatedEvents = new EventLoggingDSFunctions(Common.GetProductName(), true, true, true);
            const string SourceOrigin = "PlotterAndExporter.MainForm.RunNowMultipleProjects";
         
            foreach (Document RevitDocument in frm.GetSelectedDocuments())
            {
                // Once ExportAll reports that the user cancelled, the rest of the documents are
                // skipped; the loop runs on without doing anything.
                if (CancelledByUser == false)
                {
                    string DocName = string.Empty;
                    try
                    {
                        // A failure reading PathName is swallowed, and both that case and a blank
                        // path fall back to "UNTITLED".
                        DocName = System.IO.Path.GetFileNameWithoutExtension(RevitDocument.PathName);
                    }
                    catch
                    {
                    }

                    if (string.IsNullOrWhiteSpace(DocName))
                    {
                        DocName = "UNTITLED";
                    }

                    ValidatingProject = string.Format("Validating Project: {0}", DocName);
                    AccumulatedEvents.AddEvent(SeverityLevel.Information, "Is a Document a RevitElementsWrapper?", SourceOrigin);
                    AccumulatedEvents.AddEvent(SeverityLevel.Information, ValidatingProject, SourceOrigin);

                    // Wraps this document in its own RevitDocumentFunctions so ExportAll works on
                    // it rather than on the active document.
                    RevitDocumentFunctions RevitDocFXup = new RevitDocumentFunctions(RevitDocument, this, true);

                    // An empty log path and empty email list are passed so no per-document log is
                    // written or sent; the events are merged into the accumulated log instead.
                    TELBEZO.Util.LoggingTools.EventLoggingDS FilesCreatedEvents = ExportDocumentsObj.ExportAll(RevitDocFXup, RevitDocFXup.AccessDocument().PathName, plotAndExportConfigRow, string.Empty, string.Empty, ExportingMode.RunNow, true, true, this, frm.chkCombinePdfs.Checked, frm.chkIncludeWarnings.Checked, out CancelledByUser);
                    
                    AccumulatedEvents.EventLoggingDS.Merge(FilesCreatedEvents);

                    ValidatingProject = string.Format("Validating Project Complete: {0}", DocName);
                    AccumulatedEvents.AddEvent(SeverityLevel.Information, ValidatingProject, SourceOrigin);
                    AccumulatedEvents.AddEvent(SeverityLevel.Information, "Is a Document a RevitElementsWrapper?", SourceOrigin);

                }
            }

            // The email is sent only when email was checked and at least one address was entered.
            if (frm.chkEmailLog.Checked && string.IsNullOrWhiteSpace(frm.txtEmailAddresses.Text) == false)
            {
                ExportDocument.SendLogEmail(AccumulatedEvents,
                    revitFunctions, Symbols.EllipsesUnicode, plotAndExportConfigRow, frm.txtEmailAddresses.Text);
            }

            if (frm.chkSaveLogToFile.Checked)
            {
                try
                {
                    // A failure while saving the XML log is swallowed, so the report can still be
                    // shown.
                    AccumulatedEvents.EventLoggingDS.SaveToXMLFile(logFilePath, false);
                }
                catch { }
            }
         
            if (frm.chkShowLog.Checked == true)
            {
                ShowEventLogReport(AccumulatedEvents.EventLoggingDS);
            }
        }
    }
}
