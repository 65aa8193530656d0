/*
 * Edits one wildcard view search in the export configuration tree. The selected node's Tag is the
 * view row, and its parent node gives the export format through its text and the owning setting's
 * Guid through its Tag. EditWildcardView finds that row under CurrentPlotAndExportConfigRow, loads
 * its columns into a frmAddEditWildcardViewSearch dialog, and, unless the user cancels, writes the
 * dialog's values back into the same row and relabels the node from the description. A
 * ConstraintException during the write shows an error and calls the method again with the same
 * dialog. Nine formats each have their own row type, so each step switches on the format.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

using TELBEZO;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Util;
using TELBEZO.Client.Shared;
using TELBEZO.RET.PlotterAndExporterData;

namespace TELBEZO.RET.PlotterAndExporter
{
    partial class MainForm
    {
        /// <summary>
        /// Callers pass just the node. insertForm is set only by this method's own retry after a
        /// rejected save, and then it carries the dialog the user already filled in. The node must
        /// be a wildcard entry whose Tag holds the row object and whose parent holds the format
        /// name as Text and the owning setting's Guid as Tag.
        /// </summary>
        private void EditWildcardView(UltraTreeNode e, frmAddEditWildcardViewSearch insertForm = null)
        {
            // Every later switch branches on this one value, so the parent node's caption decides
            // which table is searched and which row type is written.
            ExportFormat exportFormat = ParseExportFormat(e.Parent.Text);

            // There is one typed row variable per format. The lookup below assigns only the one
            // matching exportFormat. The others stay null for the whole call, and each later
            // branch reads only the variable of its own format.
            PlotterAndExporterDS.ExportPrinterViewRow printerViewRow = null;
            PlotterAndExporterDS.ExportPDFViewRow pdfViewRow = null;
            PlotterAndExporterDS.ExportDWGViewRow dwgViewRow = null;
            PlotterAndExporterDS.ExportDXFViewRow dxfViewRow = null;
            PlotterAndExporterDS.ExportDGNViewRow dgnViewRow = null;
            PlotterAndExporterDS.ExportDWFDWFxViewRow dwfdwfxViewRow = null;
            PlotterAndExporterDS.ExportNavisworksViewRow navisworksViewRow = null;
            PlotterAndExporterDS.ExportIFCViewRow ifcViewRow = null;
            PlotterAndExporterDS.ExportFBXViewRow fbxViewRow = null;

            // Unboxing to Guid throws if the parent's Tag is null or holds another type. The entry
            // must therefore sit directly under a setting node tagged with that setting's row ID.
            var exportSettingRowID = (Guid)e.Parent.Tag;

            // First pass: find the row to edit. Each branch fetches the setting by its Guid, walks
            // its view rows in sort order and keeps the one that is the very object in e.Tag.
            // Because e.Tag is typed object, == compares references, so a different row with equal
            // values would not match.
            switch (exportFormat)
            {
                case ExportFormat.Printed:
                {
                    // The row edited is the entry's own (its node's Tag). If the setting holds no
                    // such row, FirstOrDefault returns null and the later reads of the row throw
                    // NullReferenceException.
                    printerViewRow = CurrentPlotAndExportConfigRow.GetSingleExportPrinterSettingRowWithID(exportSettingRowID)
                                                             .GetExportPrinterViewRowsBySortOrder()
                                                             .FirstOrDefault(row => row == e.Tag);
                    break;
                }
                case ExportFormat.PDF:
                {
                    pdfViewRow = CurrentPlotAndExportConfigRow.GetSingleExportPDFSettingRowWithID(exportSettingRowID)
                                                     .GetExportPDFViewRowsBySortOrder()
                                                     .FirstOrDefault(row => row == e.Tag);
                    break;
                }
                case ExportFormat.DWG:
                {
                    dwgViewRow = CurrentPlotAndExportConfigRow.GetSingleExportDWGSettingRowWithID(exportSettingRowID)
                                                     .GetExportDWGViewRowsBySortOrder()
                                                     .FirstOrDefault(row => row == e.Tag);
                    break;
                }
                case ExportFormat.DXF:
                {
                    dxfViewRow = CurrentPlotAndExportConfigRow.GetSingleExportDXFSettingRowWithID(exportSettingRowID)
                                                     .GetExportDXFViewRowsBySortOrder()
                                                     .FirstOrDefault(row => row == e.Tag);
                    break;
                }
                case ExportFormat.DGN:
                {
                    dgnViewRow = CurrentPlotAndExportConfigRow.GetSingleExportDGNSettingRowWithID(exportSettingRowID)
                                                     .GetExportDGNViewRowsBySortOrder()
                                                     .FirstOrDefault(row => row == e.Tag);
                    break;
                }
                case ExportFormat.DWF:
                {
                    // The ExportFormat.DWF case searches the combined DWF/DWFx setting and keeps a
                    // row of the combined DWF/DWFx row type.
                    dwfdwfxViewRow = CurrentPlotAndExportConfigRow.GetSingleExportDWFDWFxSettingRowWithID(exportSettingRowID)
                                                             .GetExportDWFDWFxViewRowsBySortOrder()
                                                             .FirstOrDefault(row => row == e.Tag);
                    break;
                }
                case ExportFormat.Navisworks:
                {
                    navisworksViewRow = CurrentPlotAndExportConfigRow.GetSingleExportNavisworksSettingRowWithID(exportSettingRowID)
                                                                   .GetExportNavisworksViewRowsBySortOrder()
                                                                   .FirstOrDefault(row => row == e.Tag);
                    break;
                }
                case ExportFormat.IFC:
                {
                    // Matching is by reference, so the node must still hold the same row object
                    // the table contains. If the table's rows were replaced after the tree was
                    // filled, no row matches.
                    ifcViewRow = CurrentPlotAndExportConfigRow.GetSingleExportIFCSettingRowWithID(exportSettingRowID)
                                                     .GetExportIFCViewRowsBySortOrder()
                                                     .FirstOrDefault(row => row == e.Tag);
                    break;
                }
                case ExportFormat.FBX:
                {
                    fbxViewRow = CurrentPlotAndExportConfigRow.GetSingleExportFBXSettingRowWithID(exportSettingRowID)
                                                     .GetExportFBXViewRowsBySortOrder()
                                                     .FirstOrDefault(row => row == e.Tag);
                    break;
                }
                default:
                {
                    // This is thrown for any format outside the nine above, before any dialog is
                    // built or any row changed. Because of it, the load switch below needs no
                    // default branch.
                    throw new Exception($"The export format '{ExportFormatUtils.GetDisplayName(exportFormat)}' is currently not supported.");
                }
            }

            // A null insertForm marks the first call, which builds the dialog from the stored row.
            // On a retry this block is skipped and the existing dialog is shown as it was left.
            // The user's rejected entries are offered again instead of being reloaded from the
            // row.
            if (insertForm == null)
            {
                // These defaults stay unless the matching case overwrites them. typeToLoad and
                // disciplineToLoad stay null when their column is DBNull. loadIsElementView stays
                // false unless the row's ViewType marks a sheet search. Every branch overwrites
                // all the other locals.
                string nameToLoad                                         = string.Empty;
                bool? loadIsElementView                                   = false;
                int? typeToLoad                                           = null;
                int? disciplineToLoad                                     = null;
                bool? isCaseSensitive                                     = null;
                string manualDescription                                  = null;
                bool filterByRevisionSequences                            = false;
                string customRevisionSequenceString                       = string.Empty;
                bool filterByRevisionHighestIssued                        = false;
                bool filterByRevisionHighestDefined                       = false;
                string revisionParameterFilterSettingsString              = string.Empty;
                // Second pass: copy the found row's columns into the locals, one branch per
                // format. Every row type has the same column names, which lets the single
                // constructor call below serve all nine formats.
                switch (exportFormat)
                {
                    case ExportFormat.Printed:
                    {
                        nameToLoad = printerViewRow.Name;
                        // Only a sheet search's view type (DrawingSheet) opens the dialog as a sheet
                        // search. Every other stored value, including Undefined, opens it as a view search.
                        if (printerViewRow.ViewType == (int)ViewType.DrawingSheet)
                        {
                            loadIsElementView = true;
                        }
                        // The int column is read only after its Is...Null check, so a DBNull
                        // column is never converted to int. An unset column reaches the dialog as
                        // a null argument.
                        if (!printerViewRow.IsWildcardViewTypeNull())
                        {
                            typeToLoad = printerViewRow.WildcardViewType;
                        }
                        if (!printerViewRow.IsWildcardViewDisciplineNull())
                        {
                            disciplineToLoad = printerViewRow.WildcardViewDiscipline;
                        }
                        // isCaseSensitive is declared bool? but gets a plain bool from the row, so
                        // on this path the dialog never receives null for it.
                        isCaseSensitive = printerViewRow.IsWildcardCaseSensitive;
                        manualDescription = printerViewRow.WildcardDescription;
                        // The revision flags, the custom sequence string and the parameter filter
                        // string are handed over as stored. This method neither parses nor checks
                        // them.
                        filterByRevisionSequences = printerViewRow.WildcardFilterByRevisionSequences;
                        customRevisionSequenceString = printerViewRow.WildcardRevisionCustomSequences;
                        filterByRevisionHighestIssued = printerViewRow.WildcardRevisionHighestIssued;
                        filterByRevisionHighestDefined = printerViewRow.WildcardRevisionHighestDefined;
                        revisionParameterFilterSettingsString = printerViewRow.WildcardParameterFilterSettings;
                        break;
                    }
                    case ExportFormat.PDF:
                    {
                        nameToLoad = pdfViewRow.Name;
                        // Example: a row saved as a sheet search holds (int)ViewType.DrawingSheet
                        // and opens with loadIsElementView true. A row holding
                        // (int)ViewType.Undefined, or any other value, opens with it false.
                        if (pdfViewRow.ViewType == (int)ViewType.DrawingSheet)
                        {
                            loadIsElementView = true;
                        }
                        if (!pdfViewRow.IsWildcardViewTypeNull())
                        {
                            typeToLoad = pdfViewRow.WildcardViewType;
                        }
                        if (!pdfViewRow.IsWildcardViewDisciplineNull())
                        {
                            disciplineToLoad = pdfViewRow.WildcardViewDiscipline;
                        }
                        isCaseSensitive = pdfViewRow.IsWildcardCaseSensitive;
                        manualDescription = pdfViewRow.WildcardDescription;
                        filterByRevisionSequences = pdfViewRow.WildcardFilterByRevisionSequences;
                        customRevisionSequenceString = pdfViewRow.WildcardRevisionCustomSequences;
                        filterByRevisionHighestIssued = pdfViewRow.WildcardRevisionHighestIssued;
                        filterByRevisionHighestDefined = pdfViewRow.WildcardRevisionHighestDefined;
                        revisionParameterFilterSettingsString = pdfViewRow.WildcardParameterFilterSettings;
                        break;
                    }
                    case ExportFormat.DWG:
                    {
                        nameToLoad = dwgViewRow.Name;
                        if (dwgViewRow.ViewType == (int)ViewType.DrawingSheet)
                        {
                            loadIsElementView = true;
                        }
                        // Example: if the DWG row's WildcardViewType holds a value, typeToLoad
                        // takes it. If the column is DBNull, typeToLoad stays null and the dialog
                        // is built with a null type.
                        if (!dwgViewRow.IsWildcardViewTypeNull())
                        {
                            typeToLoad = dwgViewRow.WildcardViewType;
                        }
                        if (!dwgViewRow.IsWildcardViewDisciplineNull())
                        {
                            disciplineToLoad = dwgViewRow.WildcardViewDiscipline;
                        }
                        isCaseSensitive = dwgViewRow.IsWildcardCaseSensitive;
                        manualDescription = dwgViewRow.WildcardDescription;
                        filterByRevisionSequences = dwgViewRow.WildcardFilterByRevisionSequences;
                        customRevisionSequenceString = dwgViewRow.WildcardRevisionCustomSequences;
                        filterByRevisionHighestIssued = dwgViewRow.WildcardRevisionHighestIssued;
                        filterByRevisionHighestDefined = dwgViewRow.WildcardRevisionHighestDefined;
                        revisionParameterFilterSettingsString = dwgViewRow.WildcardParameterFilterSettings;
                        break;
                    }
                    case ExportFormat.DXF:
                    {
                        // The stored Name is offered for editing. The save pass writes the
                        // dialog's name back into this same column, and a ConstraintException
                        // during that save is reported to the user as a name conflict.
                        nameToLoad = dxfViewRow.Name;
                        if (dxfViewRow.ViewType == (int)ViewType.DrawingSheet)
                        {
                            loadIsElementView = true;
                        }
                        if (!dxfViewRow.IsWildcardViewTypeNull())
                        {
                            typeToLoad = dxfViewRow.WildcardViewType;
                        }
                        if (!dxfViewRow.IsWildcardViewDisciplineNull())
                        {
                            disciplineToLoad = dxfViewRow.WildcardViewDiscipline;
                        }
                        isCaseSensitive = dxfViewRow.IsWildcardCaseSensitive;
                        manualDescription = dxfViewRow.WildcardDescription;
                        filterByRevisionSequences = dxfViewRow.WildcardFilterByRevisionSequences;
                        customRevisionSequenceString = dxfViewRow.WildcardRevisionCustomSequences;
                        filterByRevisionHighestIssued = dxfViewRow.WildcardRevisionHighestIssued;
                        filterByRevisionHighestDefined = dxfViewRow.WildcardRevisionHighestDefined;
                        revisionParameterFilterSettingsString = dxfViewRow.WildcardParameterFilterSettings;
                        break;
                    }
                    case ExportFormat.DGN:
                    {
                        nameToLoad = dgnViewRow.Name;
                        if (dgnViewRow.ViewType == (int)ViewType.DrawingSheet)
                        {
                            loadIsElementView = true;
                        }
                        if (!dgnViewRow.IsWildcardViewTypeNull())
                        {
                            typeToLoad = dgnViewRow.WildcardViewType;
                        }
                        if (!dgnViewRow.IsWildcardViewDisciplineNull())
                        {
                            disciplineToLoad = dgnViewRow.WildcardViewDiscipline;
                        }
                        isCaseSensitive = dgnViewRow.IsWildcardCaseSensitive;
                        // After a successful save, the node's caption is rebuilt from the
                        // description loaded here, not from the name.
                        manualDescription = dgnViewRow.WildcardDescription;
                        filterByRevisionSequences = dgnViewRow.WildcardFilterByRevisionSequences;
                        customRevisionSequenceString = dgnViewRow.WildcardRevisionCustomSequences;
                        filterByRevisionHighestIssued = dgnViewRow.WildcardRevisionHighestIssued;
                        filterByRevisionHighestDefined = dgnViewRow.WildcardRevisionHighestDefined;
                        revisionParameterFilterSettingsString = dgnViewRow.WildcardParameterFilterSettings;
                        break;
                    }
                    case ExportFormat.DWF:
                    {
                        // The ExportFormat.DWF case reads the combined DWF/DWFx row that the first
                        // pass found.
                        nameToLoad = dwfdwfxViewRow.Name;
                        if (dwfdwfxViewRow.ViewType == (int)ViewType.DrawingSheet)
                        {
                            loadIsElementView = true;
                        }
                        if (!dwfdwfxViewRow.IsWildcardViewTypeNull())
                        {
                            typeToLoad = dwfdwfxViewRow.WildcardViewType;
                        }
                        if (!dwfdwfxViewRow.IsWildcardViewDisciplineNull())
                        {
                            disciplineToLoad = dwfdwfxViewRow.WildcardViewDiscipline;
                        }
                        isCaseSensitive = dwfdwfxViewRow.IsWildcardCaseSensitive;
                        manualDescription = dwfdwfxViewRow.WildcardDescription;
                        filterByRevisionSequences = dwfdwfxViewRow.WildcardFilterByRevisionSequences;
                        customRevisionSequenceString = dwfdwfxViewRow.WildcardRevisionCustomSequences;
                        filterByRevisionHighestIssued = dwfdwfxViewRow.WildcardRevisionHighestIssued;
                        filterByRevisionHighestDefined = dwfdwfxViewRow.WildcardRevisionHighestDefined;
                        revisionParameterFilterSettingsString = dwfdwfxViewRow.WildcardParameterFilterSettings;
                        break;
                    }
                    case ExportFormat.Navisworks:
                    {
                        nameToLoad = navisworksViewRow.Name;
                        if (navisworksViewRow.ViewType == (int)ViewType.DrawingSheet)
                        {
                            loadIsElementView = true;
                        }
                        if (!navisworksViewRow.IsWildcardViewTypeNull())
                        {
                            typeToLoad = navisworksViewRow.WildcardViewType;
                        }
                        if (!navisworksViewRow.IsWildcardViewDisciplineNull())
                        {
                            disciplineToLoad = navisworksViewRow.WildcardViewDiscipline;
                        }
                        isCaseSensitive = navisworksViewRow.IsWildcardCaseSensitive;
                        manualDescription = navisworksViewRow.WildcardDescription;
                        filterByRevisionSequences = navisworksViewRow.WildcardFilterByRevisionSequences;
                        customRevisionSequenceString = navisworksViewRow.WildcardRevisionCustomSequences;
                        filterByRevisionHighestIssued = navisworksViewRow.WildcardRevisionHighestIssued;
                        filterByRevisionHighestDefined = navisworksViewRow.WildcardRevisionHighestDefined;
                        revisionParameterFilterSettingsString = navisworksViewRow.WildcardParameterFilterSettings;
                        break;
                    }
                    case ExportFormat.IFC:
                    {
                        nameToLoad = ifcViewRow.Name;
                        if (ifcViewRow.ViewType == (int)ViewType.DrawingSheet)
                        {
                            loadIsElementView = true;
                        }
                        if (!ifcViewRow.IsWildcardViewTypeNull())
                        {
                            typeToLoad = ifcViewRow.WildcardViewType;
                        }
                        if (!ifcViewRow.IsWildcardViewDisciplineNull())
                        {
                            disciplineToLoad = ifcViewRow.WildcardViewDiscipline;
                        }
                        isCaseSensitive = ifcViewRow.IsWildcardCaseSensitive;
                        manualDescription = ifcViewRow.WildcardDescription;
                        filterByRevisionSequences = ifcViewRow.WildcardFilterByRevisionSequences;
                        customRevisionSequenceString = ifcViewRow.WildcardRevisionCustomSequences;
                        filterByRevisionHighestIssued = ifcViewRow.WildcardRevisionHighestIssued;
                        filterByRevisionHighestDefined = ifcViewRow.WildcardRevisionHighestDefined;
                        revisionParameterFilterSettingsString = ifcViewRow.WildcardParameterFilterSettings;
                        break;
                    }
                    case ExportFormat.FBX:
                    {
                        // FBX rows carry the same wildcard columns as the other formats, so this
                        // branch differs from the others only in its row variable.
                        nameToLoad = fbxViewRow.Name;
                        if (fbxViewRow.ViewType == (int)ViewType.DrawingSheet)
                        {
                            loadIsElementView = true;
                        }
                        if (!fbxViewRow.IsWildcardViewTypeNull())
                        {
                            typeToLoad = fbxViewRow.WildcardViewType;
                        }
                        if (!fbxViewRow.IsWildcardViewDisciplineNull())
                        {
                            disciplineToLoad = fbxViewRow.WildcardViewDiscipline;
                        }
                        isCaseSensitive = fbxViewRow.IsWildcardCaseSensitive;
                        manualDescription = fbxViewRow.WildcardDescription;
                        filterByRevisionSequences = fbxViewRow.WildcardFilterByRevisionSequences;
                        customRevisionSequenceString = fbxViewRow.WildcardRevisionCustomSequences;
                        filterByRevisionHighestIssued = fbxViewRow.WildcardRevisionHighestIssued;
                        filterByRevisionHighestDefined = fbxViewRow.WildcardRevisionHighestDefined;
                        revisionParameterFilterSettingsString = fbxViewRow.WildcardParameterFilterSettings;
                        break;
                    }
                }
                // The false argument and the document's functions go to the dialog along with
                // the loaded row values. The dialog is created here and reused on every retry.
                insertForm = new frmAddEditWildcardViewSearch(exportFormat,
                                                              revitFunctions,
                                                              false, nameToLoad,
                                                              loadIsElementView,
                                                              typeToLoad, disciplineToLoad,
                                                              isCaseSensitive,
                                                              manualDescription,
                                                              filterByRevisionSequences,
                                                              customRevisionSequenceString,
                                                              filterByRevisionHighestIssued,
                                                              filterByRevisionHighestDefined,
                                                              revisionParameterFilterSettingsString);
            }
            // The dialog is shown modally with the main form as owner. Only Cancel abandons the
            // edit. It returns before any column is written, so the row keeps its stored values,
            // and every other result goes on to save. A modally shown form is hidden rather than
            // disposed when it closes, which lets a retry show the same instance again.
            if (insertForm.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }

            // The message is built before the save so that every branch's catch can show it.
            // Through the {1} placeholder, the text embeds whatever is currently in the dialog's
            // name box.
            string updateFailedTitle = "Update Failed";
            string updateFailedDetailString = string.Format("This action will result in the new wildcard '{1}' conflicting with another existing view search. No changes to the current view search will be made. Please change the name of the new view search and try again.",
                                                            insertForm.GetName(),
                                                            insertForm.NameTextBox.Text,
                                                            ExportFormatUtils.GetDisplayName(exportFormat));

            // Both values are read once and shared by every branch. A null type or discipline
            // clears the stored column with its Set...Null method instead of writing a number, so
            // the next edit loads it back as null.
            int? type = insertForm.GetViewType();
            int? discipline = insertForm.GetDiscipline();

            // Save pass: write the dialog's values into the row found by the first pass. The row
            // is changed in place, so the tree node, whose Tag is this row, stays attached to it.
            switch (exportFormat)
            {
                case ExportFormat.Printed:
                {
                    // Name is assigned first. If that assignment raises ConstraintException, none
                    // of the later columns are written. The catch below then turns the failure
                    // into a retry instead of letting an error leave the method.
                    try
                    {
                        printerViewRow.Name = insertForm.GetName();
                        if (insertForm.IsElementView())
                        {
                            // The dialog gives a yes/no answer, so only two view types are ever
                            // stored: DrawingSheet or Undefined. Any other value stored before is
                            // replaced on save.
                            printerViewRow.ViewType = (int)ViewType.DrawingSheet;
                        }
                        else
                        {
                            printerViewRow.ViewType = (int)ViewType.Undefined;
                        }

                        // Round trip: a type chosen in the dialog is stored as its int. No type
                        // clears the column to DBNull, which the load pass turns back into a null
                        // typeToLoad on the next edit.
                        if (type.HasValue)
                        {
                            printerViewRow.WildcardViewType = type.Value;
                        }
                        else
                        {
                            printerViewRow.SetWildcardViewTypeNull();
                        }
                        if (discipline.HasValue)
                        {
                            printerViewRow.WildcardViewDiscipline = discipline.Value;
                        }
                        else
                        {
                            printerViewRow.SetWildcardViewDisciplineNull();
                        }
                        // These seven columns are overwritten from the dialog on every save,
                        // whether or not the user changed them.
                        printerViewRow.IsWildcardCaseSensitive = insertForm.IsSearchCaseSensitive();
                        printerViewRow.WildcardDescription = insertForm.GetDescription();
                        printerViewRow.WildcardFilterByRevisionSequences = insertForm.FilterBySequences();
                        printerViewRow.WildcardRevisionCustomSequences = insertForm.GetSequencesToFilter();
                        printerViewRow.WildcardRevisionHighestIssued = insertForm.FilterByHighestIssued();
                        printerViewRow.WildcardRevisionHighestDefined = insertForm.FilterByHighestDefined();
                        // GetWildcardFilterByParameters_searching is called with false in every
                        // branch, and the string it returns is stored as given.
                        printerViewRow.WildcardParameterFilterSettings = insertForm.GetWildcardFilterByParameters_searching(false);
                    }
                    catch (ConstraintException)
                    {
                        // The error appears over the main form after the modal dialog has closed
                        // and before it is reopened.
                        MessageBox.Show(this, updateFailedDetailString, updateFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Retry by recursion with the same dialog. The load block is skipped, the
                        // row is looked up again from the node, and the dialog reopens holding the
                        // user's entries. Each rejected save nests one more call, which ends when
                        // a save succeeds or the user cancels.
                        EditWildcardView(e, insertForm);
                        // Returning here keeps this outer call from relabelling the node after the
                        // nested call has finished, whether that call saved or was cancelled.
                        return;
                    }
                    catch
                    {
                        // Any other exception leaves the method, and columns assigned before it
                        // stay as written.
                        throw;
                    }
                    break;
                }
                case ExportFormat.PDF:
                {
                    try
                    {
                        // PDF rows follow the same save order, with Name first. A name conflict is
                        // therefore caught before any other PDF column changes.
                        pdfViewRow.Name = insertForm.GetName();
                        if (insertForm.IsElementView())
                        {
                            // Only the yes/no sheet answer decides ViewType; the dialog's separate
                            // type choice goes to WildcardViewType below. Saving as a view search
                            // writes (int)ViewType.Undefined, which loads back as a view search.
                            pdfViewRow.ViewType = (int)ViewType.DrawingSheet;
                        }
                        else
                        {
                            pdfViewRow.ViewType = (int)ViewType.Undefined;
                        }

                        if (type.HasValue)
                        {
                            pdfViewRow.WildcardViewType = type.Value;
                        }
                        else
                        {
                            // Clearing to DBNull rather than storing a number keeps the
                            // IsWildcardViewTypeNull check in the load pass meaningful for this
                            // row.
                            pdfViewRow.SetWildcardViewTypeNull();
                        }
                        if (discipline.HasValue)
                        {
                            pdfViewRow.WildcardViewDiscipline = discipline.Value;
                        }
                        else
                        {
                            pdfViewRow.SetWildcardViewDisciplineNull();
                        }
                        pdfViewRow.IsWildcardCaseSensitive = insertForm.IsSearchCaseSensitive();
                        pdfViewRow.WildcardDescription = insertForm.GetDescription();
                        pdfViewRow.WildcardFilterByRevisionSequences = insertForm.FilterBySequences();
                        pdfViewRow.WildcardRevisionCustomSequences = insertForm.GetSequencesToFilter();
                        pdfViewRow.WildcardRevisionHighestIssued = insertForm.FilterByHighestIssued();
                        pdfViewRow.WildcardRevisionHighestDefined = insertForm.FilterByHighestDefined();
                        pdfViewRow.WildcardParameterFilterSettings = insertForm.GetWildcardFilterByParameters_searching(false);
                    }
                    catch (ConstraintException)
                    {
                        MessageBox.Show(this, updateFailedDetailString, updateFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // The PDF retry re-enters with the same node. The parent's format text and
                        // Guid are read again and lead back to this branch.
                        EditWildcardView(e, insertForm);
                        return;
                    }
                    catch
                    {
                        throw;
                    }
                    break;
                }
                case ExportFormat.DWG:
                {
                    try
                    {
                        dwgViewRow.Name = insertForm.GetName();
                        if (insertForm.IsElementView())
                        {
                            dwgViewRow.ViewType = (int)ViewType.DrawingSheet;
                        }
                        else
                        {
                            dwgViewRow.ViewType = (int)ViewType.Undefined;
                        }

                        // type and discipline were read before the switch, so the dialog is not
                        // asked for them again inside the try.
                        if (type.HasValue)
                        {
                            dwgViewRow.WildcardViewType = type.Value;
                        }
                        else
                        {
                            dwgViewRow.SetWildcardViewTypeNull();
                        }
                        if (discipline.HasValue)
                        {
                            dwgViewRow.WildcardViewDiscipline = discipline.Value;
                        }
                        else
                        {
                            dwgViewRow.SetWildcardViewDisciplineNull();
                        }
                        dwgViewRow.IsWildcardCaseSensitive = insertForm.IsSearchCaseSensitive();
                        dwgViewRow.WildcardDescription = insertForm.GetDescription();
                        dwgViewRow.WildcardFilterByRevisionSequences = insertForm.FilterBySequences();
                        dwgViewRow.WildcardRevisionCustomSequences = insertForm.GetSequencesToFilter();
                        dwgViewRow.WildcardRevisionHighestIssued = insertForm.FilterByHighestIssued();
                        dwgViewRow.WildcardRevisionHighestDefined = insertForm.FilterByHighestDefined();
                        dwgViewRow.WildcardParameterFilterSettings = insertForm.GetWildcardFilterByParameters_searching(false);
                    }
                    catch (ConstraintException)
                    {
                        MessageBox.Show(this, updateFailedDetailString, updateFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // If the user saves the same conflicting name again, the nested call fails
                        // the same way and shows this error once more.
                        EditWildcardView(e, insertForm);
                        return;
                    }
                    catch
                    {
                        throw;
                    }
                    break;
                }
                case ExportFormat.DXF:
                {
                    try
                    {
                        dxfViewRow.Name = insertForm.GetName();
                        if (insertForm.IsElementView())
                        {
                            dxfViewRow.ViewType = (int)ViewType.DrawingSheet;
                        }
                        else
                        {
                            dxfViewRow.ViewType = (int)ViewType.Undefined;
                        }

                        if (type.HasValue)
                        {
                            dxfViewRow.WildcardViewType = type.Value;
                        }
                        else
                        {
                            dxfViewRow.SetWildcardViewTypeNull();
                        }
                        if (discipline.HasValue)
                        {
                            dxfViewRow.WildcardViewDiscipline = discipline.Value;
                        }
                        else
                        {
                            dxfViewRow.SetWildcardViewDisciplineNull();
                        }
                        // The value stored here is what the next edit loads into isCaseSensitive
                        // for this DXF row.
                        dxfViewRow.IsWildcardCaseSensitive = insertForm.IsSearchCaseSensitive();
                        dxfViewRow.WildcardDescription = insertForm.GetDescription();
                        dxfViewRow.WildcardFilterByRevisionSequences = insertForm.FilterBySequences();
                        dxfViewRow.WildcardRevisionCustomSequences = insertForm.GetSequencesToFilter();
                        dxfViewRow.WildcardRevisionHighestIssued = insertForm.FilterByHighestIssued();
                        dxfViewRow.WildcardRevisionHighestDefined = insertForm.FilterByHighestDefined();
                        dxfViewRow.WildcardParameterFilterSettings = insertForm.GetWildcardFilterByParameters_searching(false);
                    }
                    catch (ConstraintException)
                    {
                        MessageBox.Show(this, updateFailedDetailString, updateFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        EditWildcardView(e, insertForm);
                        return;
                    }
                    catch
                    {
                        throw;
                    }
                    break;
                }
                case ExportFormat.DGN:
                {
                    try
                    {
                        dgnViewRow.Name = insertForm.GetName();
                        if (insertForm.IsElementView())
                        {
                            dgnViewRow.ViewType = (int)ViewType.DrawingSheet;
                        }
                        else
                        {
                            dgnViewRow.ViewType = (int)ViewType.Undefined;
                        }

                        if (type.HasValue)
                        {
                            dgnViewRow.WildcardViewType = type.Value;
                        }
                        else
                        {
                            dgnViewRow.SetWildcardViewTypeNull();
                        }
                        if (discipline.HasValue)
                        {
                            dgnViewRow.WildcardViewDiscipline = discipline.Value;
                        }
                        else
                        {
                            dgnViewRow.SetWildcardViewDisciplineNull();
                        }
                        dgnViewRow.IsWildcardCaseSensitive = insertForm.IsSearchCaseSensitive();
                        // GetDescription is called again at the end of the method to build the
                        // node caption. The caption and this column therefore take their text from
                        // the same dialog field.
                        dgnViewRow.WildcardDescription = insertForm.GetDescription();
                        dgnViewRow.WildcardFilterByRevisionSequences = insertForm.FilterBySequences();
                        dgnViewRow.WildcardRevisionCustomSequences = insertForm.GetSequencesToFilter();
                        dgnViewRow.WildcardRevisionHighestIssued = insertForm.FilterByHighestIssued();
                        dgnViewRow.WildcardRevisionHighestDefined = insertForm.FilterByHighestDefined();
                        dgnViewRow.WildcardParameterFilterSettings = insertForm.GetWildcardFilterByParameters_searching(false);
                    }
                    catch (ConstraintException)
                    {
                        MessageBox.Show(this, updateFailedDetailString, updateFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        EditWildcardView(e, insertForm);
                        return;
                    }
                    catch
                    {
                        throw;
                    }
                    break;
                }
                case ExportFormat.DWF:
                {
                    try
                    {
                        dwfdwfxViewRow.Name = insertForm.GetName();
                        if (insertForm.IsElementView())
                        {
                            // Writes into the combined DWF/DWFx row that the ExportFormat.DWF
                            // lookup found.
                            dwfdwfxViewRow.ViewType = (int)ViewType.DrawingSheet;
                        }
                        else
                        {
                            dwfdwfxViewRow.ViewType = (int)ViewType.Undefined;
                        }

                        if (type.HasValue)
                        {
                            dwfdwfxViewRow.WildcardViewType = type.Value;
                        }
                        else
                        {
                            dwfdwfxViewRow.SetWildcardViewTypeNull();
                        }
                        if (discipline.HasValue)
                        {
                            dwfdwfxViewRow.WildcardViewDiscipline = discipline.Value;
                        }
                        else
                        {
                            dwfdwfxViewRow.SetWildcardViewDisciplineNull();
                        }
                        dwfdwfxViewRow.IsWildcardCaseSensitive = insertForm.IsSearchCaseSensitive();
                        dwfdwfxViewRow.WildcardDescription = insertForm.GetDescription();
                        dwfdwfxViewRow.WildcardFilterByRevisionSequences = insertForm.FilterBySequences();
                        dwfdwfxViewRow.WildcardRevisionCustomSequences = insertForm.GetSequencesToFilter();
                        dwfdwfxViewRow.WildcardRevisionHighestIssued = insertForm.FilterByHighestIssued();
                        dwfdwfxViewRow.WildcardRevisionHighestDefined = insertForm.FilterByHighestDefined();
                        dwfdwfxViewRow.WildcardParameterFilterSettings = insertForm.GetWildcardFilterByParameters_searching(false);
                    }
                    catch (ConstraintException)
                    {
                        MessageBox.Show(this, updateFailedDetailString, updateFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        EditWildcardView(e, insertForm);
                        return;
                    }
                    catch
                    {
                        throw;
                    }
                    break;
                }
                case ExportFormat.Navisworks:
                {
                    try
                    {
                        navisworksViewRow.Name = insertForm.GetName();
                        if (insertForm.IsElementView())
                        {
                            navisworksViewRow.ViewType = (int)ViewType.DrawingSheet;
                        }
                        else
                        {
                            navisworksViewRow.ViewType = (int)ViewType.Undefined;
                        }

                        if (type.HasValue)
                        {
                            navisworksViewRow.WildcardViewType = type.Value;
                        }
                        else
                        {
                            navisworksViewRow.SetWildcardViewTypeNull();
                        }
                        if (discipline.HasValue)
                        {
                            navisworksViewRow.WildcardViewDiscipline = discipline.Value;
                        }
                        else
                        {
                            navisworksViewRow.SetWildcardViewDisciplineNull();
                        }
                        navisworksViewRow.IsWildcardCaseSensitive = insertForm.IsSearchCaseSensitive();
                        navisworksViewRow.WildcardDescription = insertForm.GetDescription();
                        navisworksViewRow.WildcardFilterByRevisionSequences = insertForm.FilterBySequences();
                        navisworksViewRow.WildcardRevisionCustomSequences = insertForm.GetSequencesToFilter();
                        navisworksViewRow.WildcardRevisionHighestIssued = insertForm.FilterByHighestIssued();
                        navisworksViewRow.WildcardRevisionHighestDefined = insertForm.FilterByHighestDefined();
                        navisworksViewRow.WildcardParameterFilterSettings = insertForm.GetWildcardFilterByParameters_searching(false);
                    }
                    catch (ConstraintException)
                    {
                        MessageBox.Show(this, updateFailedDetailString, updateFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        EditWildcardView(e, insertForm);
                        return;
                    }
                    catch
                    {
                        throw;
                    }
                    break;
                }
                case ExportFormat.IFC:
                {
                    try
                    {
                        ifcViewRow.Name = insertForm.GetName();
                        if (insertForm.IsElementView())
                        {
                            ifcViewRow.ViewType = (int)ViewType.DrawingSheet;
                        }
                        else
                        {
                            ifcViewRow.ViewType = (int)ViewType.Undefined;
                        }

                        if (type.HasValue)
                        {
                            ifcViewRow.WildcardViewType = type.Value;
                        }
                        else
                        {
                            ifcViewRow.SetWildcardViewTypeNull();
                        }
                        if (discipline.HasValue)
                        {
                            ifcViewRow.WildcardViewDiscipline = discipline.Value;
                        }
                        else
                        {
                            ifcViewRow.SetWildcardViewDisciplineNull();
                        }
                        ifcViewRow.IsWildcardCaseSensitive = insertForm.IsSearchCaseSensitive();
                        ifcViewRow.WildcardDescription = insertForm.GetDescription();
                        ifcViewRow.WildcardFilterByRevisionSequences = insertForm.FilterBySequences();
                        ifcViewRow.WildcardRevisionCustomSequences = insertForm.GetSequencesToFilter();
                        ifcViewRow.WildcardRevisionHighestIssued = insertForm.FilterByHighestIssued();
                        ifcViewRow.WildcardRevisionHighestDefined = insertForm.FilterByHighestDefined();
                        ifcViewRow.WildcardParameterFilterSettings = insertForm.GetWildcardFilterByParameters_searching(false);
                    }
                    catch (ConstraintException)
                    {
                        MessageBox.Show(this, updateFailedDetailString, updateFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        EditWildcardView(e, insertForm);
                        return;
                    }
                    catch
                    {
                        throw;
                    }
                    break;
                }
                case ExportFormat.FBX:
                {
                    try
                    {
                        fbxViewRow.Name = insertForm.GetName();
                        if (insertForm.IsElementView())
                        {
                            fbxViewRow.ViewType = (int)ViewType.DrawingSheet;
                        }
                        else
                        {
                            fbxViewRow.ViewType = (int)ViewType.Undefined;
                        }

                        if (type.HasValue)
                        {
                            fbxViewRow.WildcardViewType = type.Value;
                        }
                        else
                        {
                            fbxViewRow.SetWildcardViewTypeNull();
                        }
                        if (discipline.HasValue)
                        {
                            fbxViewRow.WildcardViewDiscipline = discipline.Value;
                        }
                        else
                        {
                            fbxViewRow.SetWildcardViewDisciplineNull();
                        }
                        fbxViewRow.IsWildcardCaseSensitive = insertForm.IsSearchCaseSensitive();
                        fbxViewRow.WildcardDescription = insertForm.GetDescription();
                        fbxViewRow.WildcardFilterByRevisionSequences = insertForm.FilterBySequences();
                        fbxViewRow.WildcardRevisionCustomSequences = insertForm.GetSequencesToFilter();
                        fbxViewRow.WildcardRevisionHighestIssued = insertForm.FilterByHighestIssued();
                        fbxViewRow.WildcardRevisionHighestDefined = insertForm.FilterByHighestDefined();
                        fbxViewRow.WildcardParameterFilterSettings = insertForm.GetWildcardFilterByParameters_searching(false);
                    }
                    catch (ConstraintException)
                    {
                        MessageBox.Show(this, updateFailedDetailString, updateFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        EditWildcardView(e, insertForm);
                        return;
                    }
                    catch
                    {
                        throw;
                    }
                    break;
                }
                default:
                {
                    throw new Exception($"The export format '{ExportFormatUtils.GetDisplayName(exportFormat)}' is currently not supported.");
                }
            }
            // This runs only after a save that did not throw. The caption becomes
            // _PREFIX_WILDCARD_VIEW followed by the dialog's description. For example, a search
            // described as Level plans is captioned with the prefix followed by Level plans. The
            // name column never appears in the caption.
            e.Text = _PREFIX_WILDCARD_VIEW + insertForm.GetDescription();
        }
    }
}
