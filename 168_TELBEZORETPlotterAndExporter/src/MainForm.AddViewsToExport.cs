/*
 * Adds views to the export-format groups of the outputFormatsControl tree, either from dragged or
 * selected view nodes or from nodes dragged out of another export group. Each node is checked
 * against the view types the target format allows, against names already in the group and against
 * the sheet-set rule. Each node that passes is cloned into the group and backed by a new row that
 * ViewRowUtils.AddViewRow creates on the shared plotAndExportConfigRow, linked through the group
 * node's Guid Tag. The selection entry point turns the selection into a list and reuses the drag
 * path. Every call builds a fresh event log, can show its errors and warnings modally, and returns
 * the log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using TELBEZO.RET.PlotterAndExporter.Properties;
using TELBEZO.RET.PlotterAndExporterData;
using static TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS;
using static TELBEZO.Revit.DashboardData.DashboardDS;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.RET.PlotterAndExporterDataFactory;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class MainForm
    {
        /// <summary>
        /// Adds dragged project views or view sheet sets under an export group and returns a log of
        /// rejected nodes. A null targetNode skips all work and returns an empty log. The target
        /// group's Tag must unbox to a Guid, because every added row is linked to it.
        /// </summary>
        private EventLoggingDS AddDraggedViewsToExportNode(List<UltraTreeNode> draggedNodes, UltraTreeNode targetNode, bool showErrors)
        {
            EventLoggingDSFunctions logFunctions = null;
            EventLoggingDS log = null;
            var ultraTree1 = outputFormatsControl;
            var viewsWereCopied = false;
            var exportType = TELBEZO.RET.PlotterAndExporterData.ExportFormat.Printer;
            List<ViewType> allowedViews = null;
            var viewType = ViewType.Undefined;
            var viewIsDuplicate = true;
            var viewTypeString = Resources.View;
            var viewNumber = string.Empty;
            var errorOrWarningMessage = string.Empty;
            var viewTypeName = string.Empty;
            // These option values are never changed below and are passed unchanged to AddViewRow,
            // so each new row starts with the same defaults: all project views on, IFC rooms as
            // spaces on, no LOD values and empty option texts.
            var allProjectViews = true;
            var do3dOrthographicViews = false;
            var doSheets = false;
            int? fbxLod = default(int?);
            int? ifcLod = default(int?);
            var ifcExportRoomsInPlacesAsSpaces = true;
            var ifcPhasingSelectionViewName = string.Empty;
            var navworksSaveLinksAndHiddenElements = false;
            var exportOptionText = string.Empty;
            var exportOptionFlag = false;
            var mustIncludeChildViewName = false;
            var extraOptionText = string.Empty;
            // The log is created before any check, so the method returns a valid log even when
            // nothing is dropped.
            logFunctions = new EventLoggingDSFunctions(Common.GetProductName(), true, false, false);
            log = logFunctions.EventLoggingDS;
            // The value -1 makes the first insert land at index 0, the top of the group, when the
            // drop is on the group node itself.
            var lastInsertIndex = -1;
            if (targetNode != null)
            {
                // A drop on a child view redirects to its group and inserts after that child. For
                // example, a drop on child index 2 puts the first new node at 3 and the next at 4,
                // keeping the drag order.
                if (targetNode.Parent != null)
                {
                    lastInsertIndex = targetNode.Index;
                    targetNode = targetNode.Parent;
                }

                // The export format is resolved from the group node's display text, so the group
                // text must match a known format name.
                exportType = ExportFormatFromNodeText(targetNode.Text);
                viewTypeName = ExportFormatUtils.GetDisplayName(exportType);
                // string.Format later fills placeholder 0 with viewTypeString and placeholder 1
                // with nodeText, wherever the joined resource text holds them.
                var errorFormat = Resources.AttemptToDraggedWrongViewTypeToExportFormat + viewTypeName + Resources._to_export_column_of_the_grid_can_not_be_achieved__Please_check_view_toolTip;
                // An empty list means the format accepts no view type. Every project view is then
                // rejected, and a sheet set is rejected by the later Count check.
                allowedViews = ViewTypeFunctions.ValidViewTypes(exportType, false);
                if (draggedNodes != null)
                {
                    // The tree is focused and the group is made active before any node is
                    // inserted.
                    ultraTree1.Select();
                    ultraTree1.ActiveNode = targetNode;
                    var i = 0;
                    foreach (UltraTreeNode draggedNode in draggedNodes)
                    {
                        // Nodes whose Key parses as an integer are skipped without any log entry.
                        if (!int.TryParse(draggedNode.Key, out _))
                        {
                            // This flag means "add this node". Each failed check below sets it to
                            // false, and the flag is reset for every node.
                            viewIsDuplicate = true;
                            var nodeText = draggedNode.Key;
                            // Only the text after the first separator is kept as the display name.
                            // A separator at position 0 or no separator leaves the whole key.
                            var indexSeparator = nodeText.IndexOf(ViewRowUtils.KeySeparator);
                            if (indexSeparator > 0)
                                nodeText = nodeText.Substring(indexSeparator + 1);
                            ViewSheetSet viewSheetSetForDraggingView = null;
                            // A ProjectViewRow Tag marks a single view. Any other Tag is tried as
                            // a ViewSheetSet in the else branch.
                            var viewRowForDraggingView = draggedNode.Tag as ProjectViewRow;
                            if (viewRowForDraggingView != null)
                            {
                                // The enum value is the row's stored type ID, and viewType keeps
                                // it for the sheet-number choice when the row is added.
                                viewType = (ViewType)viewRowForDraggingView.ViewTypeID;
                                if (!allowedViews.Contains(viewType))
                                {
                                    viewTypeString = Resources.View;
                                    if (viewType == ViewType.DrawingSheet)
                                        viewTypeString = Resources.Sheet;
                                    errorOrWarningMessage = string.Format(errorFormat, viewTypeString, nodeText);
                                    logFunctions.AddEvent(SeverityLevel.Error, errorOrWarningMessage);
                                    viewIsDuplicate = false;
                                }

                                doSheets = false;
                            }
                            else
                            {
                                // A Tag that is neither a ProjectViewRow nor a ViewSheetSet leaves
                                // both variables null. The next check then drops the node without
                                // logging it.
                                viewSheetSetForDraggingView = draggedNode.Tag as ViewSheetSet;
                                // Sheet-set names carry a resource prefix. The duplicate check
                                // below compares prefixed names, so a set already in the group is
                                // still caught.
                                nodeText = Resources.ViewSheetSets + nodeText;
                                doSheets = true;
                            }

                            if (viewRowForDraggingView == null && viewSheetSetForDraggingView == null)
                                viewIsDuplicate = false;
                            else
                            {
                                // The comparison is exact and case-sensitive against every
                                // existing child's text. Each match adds one warning.
                                foreach (var childNode in targetNode.Nodes)
                                {
                                    if (childNode.Text.Equals(nodeText, StringComparison.Ordinal))
                                    {
                                        var errorOrWarningMessage222 = string.Format("Unable to drag {0} '{1}' to {2}. Duplicates are not allowed.", viewTypeString, nodeText, viewTypeName);
                                        logFunctions.AddEvent(SeverityLevel.Warning, errorOrWarningMessage222);
                                        viewIsDuplicate = false;
                                    }
                                }
                            }

                            // This check only logs for sheet sets, because project views with an
                            // empty allowed list were already rejected by the type check.
                            if (allowedViews.Count == 0 && viewSheetSetForDraggingView != null)
                            {
                                var errorOrWarningMessage222 = string.Format(Resources.UnableToDragViewSheet2ToEport, viewTypeName);
                                logFunctions.AddEvent(SeverityLevel.Error, errorOrWarningMessage222);
                                viewIsDuplicate = false;
                            }

                            if (viewIsDuplicate)
                            {
                                // The clone gets the stripped name and a key extended with a new
                                // Guid, so every copy's key is unique within the tree and never
                                // parses as an integer.
                                var newTreeNode = draggedNode.Clone() as UltraTreeNode;
                                newTreeNode.Text = nodeText;
                                newTreeNode.Key = newTreeNode.Key + ViewRowUtils.KeySeparator + Guid.NewGuid();

                                // The position passed to AddViewRow equals the tree index the node
                                // receives a few lines later, so row order follows tree order.
                                i = lastInsertIndex + 1;

                                DataRow viewRow = null;
                                if (viewRowForDraggingView != null)
                                {
                                    // For a sheet, the sheet number from the project view row is
                                    // used. A blank number falls back to a Guid-based text built
                                    // between the Sheets and Sheet resources.
                                    if (viewType == ViewType.DrawingSheet)
                                    {
                                        viewNumber = Resources.Sheets + Guid.NewGuid() + Resources.Sheet;
                                        var sheetNumber = RevitDocumentFunctions.GetProjectViewSheetNumber(viewRowForDraggingView);
                                        if (!string.IsNullOrWhiteSpace(sheetNumber))
                                            viewNumber = sheetNumber;
                                    }
                                    else
                                        viewNumber = Guid.NewGuid().ToString();

                                    // Each new row stores the view's name, number and type ID, the
                                    // tree position and the shared defaults, and is tied to the
                                    // group through the Guid in targetNode.Tag.
                                    viewRow = ViewRowUtils.AddViewRow(plotAndExportConfigRow, exportType, viewRowForDraggingView.Name, viewNumber, viewRowForDraggingView.ViewTypeID, i, allProjectViews, do3dOrthographicViews, doSheets, fbxLod, ifcLod, ifcExportRoomsInPlacesAsSpaces, ifcPhasingSelectionViewName, navworksSaveLinksAndHiddenElements, exportOptionText, exportOptionFlag, mustIncludeChildViewName, extraOptionText, (Guid)targetNode.Tag);
                                }
                                else if (viewSheetSetForDraggingView != null)
                                {
                                    // Sheet sets get no view number and type ID 0. The doSheets
                                    // flag set earlier tells the row it holds sheets.
                                    viewNumber = string.Empty;
                                    viewRow = ViewRowUtils.AddViewRow(plotAndExportConfigRow, exportType, viewSheetSetForDraggingView.Name, viewNumber, 0, i, allProjectViews, do3dOrthographicViews, doSheets, fbxLod, ifcLod, ifcExportRoomsInPlacesAsSpaces, ifcPhasingSelectionViewName, navworksSaveLinksAndHiddenElements, exportOptionText, exportOptionFlag, mustIncludeChildViewName, extraOptionText, (Guid)targetNode.Tag);
                                }

                                // The tree node's Tag is swapped from the source row to the new
                                // export row, so later code reads the export row from this node.
                                newTreeNode.Override.SelectionType = SelectType.Single;
                                newTreeNode.Tag = viewRow;
                                // The index is raised before the insert, so nodes from one drop
                                // land one after another in drag order.
                                lastInsertIndex++;
                                targetNode.Nodes.Insert(lastInsertIndex, newTreeNode);
                                viewsWereCopied = true;
                                // The check state is set after the insert, so the node is already
                                // in the group when the state changes.
                                newTreeNode.CheckedState = CheckState.Checked;
                            }
                        }
                    }
                }

                // The group is expanded only when at least one node was added, so the new nodes
                // show.
                if (viewsWereCopied)
                    targetNode.Expanded = true;
                if (showErrors)
                {
                    // Errors and warnings both open the dialog, owned by this form and modal. When
                    // showErrors is false, the caller can read the same events from the returned
                    // log.
                    if (logFunctions.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0 || logFunctions.EventLoggingDS.GetEventCount(SeverityLevel.Warning) > 0)
                    {
                        var f = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(logFunctions.EventLoggingDS, Resources.WrongViewsDragged, Resources.ViewNoLongerExistsInTheCurrentDocument, false, true, false, false, false, null));
                        f.ShowDialog(this);
                    }
                }
            }

            return log;
        }

        /// <summary>
        /// Adds nodes dragged from another export group under the target group. Each Tag is read as
        /// the row class that matches type. Nodes failing the type, duplicate or sheet-set check
        /// are logged and left out. Every other node whose key is not an integer is cloned,
        /// inserted and given a row.
        /// </summary>
        private EventLoggingDS AddDraggedExportViewsToExportNode(List<UltraTreeNode> draggedNodes, UltraTreeNode targetNode, bool showErrors, TELBEZO.RET.PlotterAndExporterData.ExportFormat type)
        {
            // Same flow as AddDraggedViewsToExportNode, except that type names the source group's
            // format and decides how each Tag is read.
            EventLoggingDSFunctions logFunctions = null;
            EventLoggingDS log = null;
            var ultraTree1 = outputFormatsControl;
            var viewsWereCopied = false;
            var exportType = TELBEZO.RET.PlotterAndExporterData.ExportFormat.Printer;
            List<ViewType> allowedViews = null;
            var viewType = ViewType.Undefined;
            var viewTypeString = Resources.View;
            var viewNumber = string.Empty;
            var errorOrWarningMessage = string.Empty;
            var viewTypeName = string.Empty;
            var allProjectViews = true;
            var do3dOrthographicViews = false;
            var doSheets = false;
            int? fbxLod = default(int?);
            int? ifcLod = default(int?);
            var ifcExportRoomsInPlacesAsSpaces = true;
            var ifcPhasingSelectionViewName = String.Empty;
            var navworksSaveLinksAndHiddenElements = false;
            var exportOptionText = string.Empty;
            var exportOptionFlag = false;
            var mustIncludeChildViewName = false;
            var extraOptionText = string.Empty;
            logFunctions = new EventLoggingDSFunctions(Common.GetProductName(), true, false, false);
            log = logFunctions.EventLoggingDS;
            // As in the other drag method, -1 means inserting from the top when the drop is on the
            // group node itself.
            var lastInsertIndex = -1;

            // A drop on a child node redirects to the parent group, and inserting starts right
            // after that child.
            if (targetNode != null)
            {
                if (targetNode.Parent != null)
                {
                    lastInsertIndex = targetNode.Index;
                    targetNode = targetNode.Parent;
                }

                exportType = ExportFormatFromNodeText(targetNode.Text);
                viewTypeName = ExportFormatUtils.GetDisplayName(exportType);
                var errorFormat = Resources.AttemptToDraggedWrongViewTypeToExportFormat + viewTypeName + Resources._to_export_column_of_the_grid_can_not_be_achieved__Please_check_view_toolTip;
                allowedViews = ViewTypeFunctions.ValidViewTypes(exportType, false);
                if (draggedNodes != null)
                {
                    ultraTree1.Select();
                    ultraTree1.ActiveNode = targetNode;
                    var i = 0;

                    foreach (var draggedNode in draggedNodes)
                    {
                        // Integer keys are skipped silently here too.
                        if (!int.TryParse(draggedNode.Key, out _))
                        {
                            var addView = true;
                            // The stripped key text is used only for the duplicate check and for
                            // messages. The clone keeps draggedNode.Text as its visible name.
                            var nodeText = draggedNode.Key;
                            var indexSeparator = nodeText.IndexOf(ViewRowUtils.KeySeparator);
                            if (indexSeparator > 0)
                                nodeText = nodeText.Substring(indexSeparator + 1);

                            ViewSheetSet viewSheetSetForDraggingView = null;
                            // The Tag is held untyped so each branch can recast it to the row
                            // class of the source format.
                            var viewRowForDraggingView = draggedNode.Tag;
                            var title = "";
                            // Each branch reads the view type and title straight after its cast
                            // with no null check, so a dragged node's Tag must be the row class
                            // for type. For a type matching no branch, the variable keeps the raw
                            // Tag and viewType keeps its value from an earlier node or Undefined.
                            if (type == TELBEZO.RET.PlotterAndExporterData.ExportFormat.PDF)
                            {
                                viewRowForDraggingView = draggedNode.Tag as ExportPDFViewRow;
                                viewType = (ViewType)(viewRowForDraggingView as ExportPDFViewRow).ViewType;
                                title = (viewRowForDraggingView as ExportPDFViewRow).Name;
                            }
                            else if (type == TELBEZO.RET.PlotterAndExporterData.ExportFormat.DGN)
                            {
                                viewRowForDraggingView = draggedNode.Tag as ExportDGNViewRow;
                                viewType = (ViewType)(viewRowForDraggingView as ExportDGNViewRow).ViewType;
                                title = (viewRowForDraggingView as ExportDGNViewRow).Name;
                            }
                            else if (type == TELBEZO.RET.PlotterAndExporterData.ExportFormat.DWF)
                            {
                                viewRowForDraggingView = draggedNode.Tag as ExportDWFDWFxViewRow;
                                viewType = (ViewType)(viewRowForDraggingView as ExportDWFDWFxViewRow).ViewType;
                                title = (viewRowForDraggingView as ExportDWFDWFxViewRow).Name;
                            }
                            else if (type == TELBEZO.RET.PlotterAndExporterData.ExportFormat.DWG)
                            {
                                viewRowForDraggingView = draggedNode.Tag as ExportDWGViewRow;
                                viewType = (ViewType)(viewRowForDraggingView as ExportDWGViewRow).ViewType;
                                title = (viewRowForDraggingView as ExportDWGViewRow).Name;
                            }
                            else if (type == TELBEZO.RET.PlotterAndExporterData.ExportFormat.DXF)
                            {
                                viewRowForDraggingView = draggedNode.Tag as ExportDXFViewRow;
                                viewType = (ViewType)(viewRowForDraggingView as ExportDXFViewRow).ViewType;
                                title = (viewRowForDraggingView as ExportDXFViewRow).Name;
                            }
                            else if (type == TELBEZO.RET.PlotterAndExporterData.ExportFormat.FBX)
                            {
                                viewRowForDraggingView = draggedNode.Tag as ExportFBXViewRow;
                                viewType = (ViewType)(viewRowForDraggingView as ExportFBXViewRow).ViewType;
                                title = (viewRowForDraggingView as ExportFBXViewRow).Name;
                            }
                            else if (type == TELBEZO.RET.PlotterAndExporterData.ExportFormat.IFC)
                            {
                                viewRowForDraggingView = draggedNode.Tag as ExportIFCViewRow;
                                viewType = (ViewType)(viewRowForDraggingView as ExportIFCViewRow).ViewType;
                                title = (viewRowForDraggingView as ExportIFCViewRow).Name;
                            }
                            else if (type == TELBEZO.RET.PlotterAndExporterData.ExportFormat.Navisworks)
                            {
                                viewRowForDraggingView = draggedNode.Tag as ExportNavisworksViewRow;
                                viewType = (ViewType)(viewRowForDraggingView as ExportNavisworksViewRow).ViewType;
                                title = (viewRowForDraggingView as ExportNavisworksViewRow).Name;
                            }
                            else if (type == TELBEZO.RET.PlotterAndExporterData.ExportFormat.Printer)
                            {
                                viewRowForDraggingView = draggedNode.Tag as ExportPrinterViewRow;
                                viewType = (ViewType)(viewRowForDraggingView as ExportPrinterViewRow).ViewType;
                                title = (viewRowForDraggingView as ExportPrinterViewRow).Name;
                            }

                            // A non-null row goes through the allowed-type check. Otherwise the
                            // Tag is tried as a ViewSheetSet and the name gets the sheet-set
                            // prefix.
                            if (viewRowForDraggingView != null)
                            {
                                if (!allowedViews.Contains(viewType))
                                {
                                    viewTypeString = Resources.View;
                                    if (viewType == ViewType.DrawingSheet)
                                        viewTypeString = Resources.Sheet;
                                    errorOrWarningMessage = string.Format(errorFormat, viewTypeString, nodeText);
                                    logFunctions.AddEvent(SeverityLevel.Error, errorOrWarningMessage);
                                    addView = false;
                                }

                                doSheets = false;
                            }
                            else
                            {
                                // When the Tag is not a ViewSheetSet either, both variables stay
                                // null. The node is then skipped without a log entry, because the
                                // duplicate and sheet-set checks both need one of them.
                                viewSheetSetForDraggingView = draggedNode.Tag as ViewSheetSet;
                                nodeText = Resources.ViewSheetSets + nodeText;
                                doSheets = true;
                            }

                            // Matches are logged as warnings, and the node is then left out.
                            if (viewRowForDraggingView != null || viewSheetSetForDraggingView != null)
                            {
                                // The comparison uses nodeText, which comes from the key, not the
                                // visible text of the dragged node.
                                foreach (var childNode in targetNode.Nodes)
                                {
                                    if (childNode.Text.Equals(nodeText, StringComparison.Ordinal))
                                    {
                                        var errorOrWarningMessage222 = string.Format("Unable to drag {0} '{1}' to {2}. Duplicates are not allowed.", viewTypeString, nodeText, viewTypeName);
                                        logFunctions.AddEvent(SeverityLevel.Warning, errorOrWarningMessage222);
                                        addView = false;
                                    }
                                }
                            }

                            // A format with no allowed view types cannot take a sheet set.
                            if (allowedViews.Count == 0 && viewSheetSetForDraggingView != null)
                            {
                                var errorOrWarningMessage222 = string.Format(Resources.UnableToDragViewSheet2ToEport, viewTypeName);
                                logFunctions.AddEvent(SeverityLevel.Error, errorOrWarningMessage222);
                                addView = false;
                            }

                            // Any failed check leaves the node out, but the loop goes on so every
                            // rejection is logged.
                            if (!addView)
                                continue;

                            var newTreeNode = draggedNode.Clone() as UltraTreeNode;
                            // The clone's key gains a new Guid, so copying the same view twice
                            // still gives unique keys.
                            newTreeNode.Text = draggedNode.Text;
                            newTreeNode.Key = newTreeNode.Key + ViewRowUtils.KeySeparator + Guid.NewGuid();

                            i = lastInsertIndex + 1;

                            DataRow viewRow = null;
                            if (viewRowForDraggingView != null)
                            {
                                // For a sheet, the second space-separated word of the node text
                                // becomes the view number. For example, "S A101 Floor Plan" gives
                                // "A101". Text without a space keeps the Guid-based fallback.
                                if (viewType == ViewType.DrawingSheet)
                                {
                                    viewNumber = Resources.Sheets + Guid.NewGuid() + Resources.Sheet;

                                    var viewTypeNameParts = newTreeNode.Text.Split(' ');
                                    if (viewTypeNameParts.Length > 1)
                                        viewNumber = viewTypeNameParts[1];
                                }
                                else
                                    viewNumber = Guid.NewGuid().ToString();

                                // The row is built from the typed row's Name and the enum's
                                // integer value, not from a ProjectViewRow.
                                viewRow = ViewRowUtils.AddViewRow(plotAndExportConfigRow, exportType, title, viewNumber, Convert.ToInt32(viewType), i, allProjectViews, do3dOrthographicViews, doSheets, fbxLod, ifcLod, ifcExportRoomsInPlacesAsSpaces, ifcPhasingSelectionViewName, navworksSaveLinksAndHiddenElements, exportOptionText, exportOptionFlag, mustIncludeChildViewName, extraOptionText, (Guid)targetNode.Tag);
                            }
                            else if (viewSheetSetForDraggingView != null)
                            {
                                viewNumber = string.Empty;
                                viewRow = ViewRowUtils.AddViewRow(plotAndExportConfigRow, exportType, viewSheetSetForDraggingView.Name, viewNumber, 0, i, allProjectViews, do3dOrthographicViews, doSheets, fbxLod, ifcLod, ifcExportRoomsInPlacesAsSpaces, ifcPhasingSelectionViewName, navworksSaveLinksAndHiddenElements, exportOptionText, exportOptionFlag, mustIncludeChildViewName, extraOptionText, (Guid)targetNode.Tag);
                            }

                            newTreeNode.Override.SelectionType = SelectType.Single;
                            newTreeNode.Tag = viewRow;
                            // The index is raised before the insert, so dropped nodes follow one
                            // another after the drop point.
                            lastInsertIndex++;
                            targetNode.Nodes.Insert(lastInsertIndex, newTreeNode);
                            viewsWereCopied = true;
                            newTreeNode.CheckedState = CheckState.Checked;
                        }
                    }
                }

                if (viewsWereCopied)
                    targetNode.Expanded = true;
                // The dialog opens only when errors or warnings were logged and showErrors is
                // true.
                if (showErrors)
                {
                    if (logFunctions.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0 || logFunctions.EventLoggingDS.GetEventCount(SeverityLevel.Warning) > 0)
                    {
                        var f = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(logFunctions.EventLoggingDS, Resources.WrongViewsDragged, Resources.ViewNoLongerExistsInTheCurrentDocument, false, true, false, false, false, null));
                        f.ShowDialog(this);
                    }
                }
            }

            // The log is returned even when the target was null and nothing ran.
            return log;
        }

        /// <summary>
        /// Handles adding the current selection by copying it into a list and running the same
        /// checks and inserts as a drag from the views list.
        /// </summary>
        private EventLoggingDS AddSelectedViewsToExportNode(SelectedNodesCollection selectedNodes, UltraTreeNode targetNode, bool showErrors)
        {
            var draggedNodes = new List<UltraTreeNode>();
            // The selection is copied into a new list because AddDraggedViewsToExportNode takes a
            // List. The collection must not be null, or the foreach throws.
            foreach (var node in selectedNodes)
            {
                draggedNodes.Add(node);
            }
            
            // The delegated call's log, dialog behaviour and insert order all apply unchanged.
            return AddDraggedViewsToExportNode(draggedNodes, targetNode, showErrors);
        }
    }
}
