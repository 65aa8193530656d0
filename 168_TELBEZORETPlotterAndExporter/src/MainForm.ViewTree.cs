/*
 * Builds the plotter and exporter's tree of Revit views, sheets and sheet sets, and answers
 * questions about which tree nodes are which. PopulateViewTree gathers working views and sheets
 * into sorted lists per view type. When the checkbox is checked, it keeps only elements that pass
 * the current browser organization's filters. It then adds a leaf node per name under the group
 * node whose key is the view type's integer value, followed by one node per ViewSheetSet.
 * CreateDefaultExportSetRow creates a factory once and keeps it in a field, builds a single
 * configuration row, and switches the settings name to a custom constant when the document has no
 * saved export settings for that format. The small predicates classify nodes,
 * ApplyWildcardSearchLibrary shows controls and adds wildcard nodes, and the two export methods
 * hand the chosen nodes to AddNodesToFormat or AddDraggedExportViewsToExportNode.
 */
#pragma warning disable CS1591
#pragma warning disable CS1573
#pragma warning disable 0437
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Infragistics.Win.UltraWinTree;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FileOpener;
using TELBEZO.Revit.FileReader;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.RET.PlotterAndExporterDataFactory;

using Common = TELBEZO.RET.PlotterAndExporterData.Common;
using Constants = TELBEZO.RET.PlotterAndExporterData.Constants;
#pragma warning restore 108, 114, 472, 628, 1030, 1591, 108, 114, 219, 414, 649, 168, 1574, 1587, 1584, 1658, 1723, CS0169, 0162, 162, CS0168

namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>
    /// The main form of the Plotter And Exporter.
    /// </summary>
    internal partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns one new configuration row for the given format and guid, built from the regional
        /// date format and a language code, with its per-format settings name adjusted when needed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.PlotAndExportConfigRow CreateDefaultExportSetRow(TELBEZO.RET.PlotterAndExporterData.ExportFormat exportFormat, Guid exportSetGuid)
        {
            var regionalDateFormat = TELBEZO.RET.PlotterAndExporterData.Common.GetRegionalSettings().DateFormat;
            var languageCode = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(75290);

            // The factory is created on the first call only and stored in the field, so later
            // calls reuse it.
            if (LLCKGAHPOJKGLLLEIFFOIOPBEENDDAHHBJDO == null)
                LLCKGAHPOJKGLLLEIFFOIOPBEENDDAHHBJDO = new PlotterAndExporterDSFactory(TELBEZO.RET.PlotterAndExporterData.Common.CIAMGJPOOMGNAECMIHAAGLGDDNHNLGJOCECI());

            // Single() throws unless the newly built data set has exactly one PlotAndExportConfig
            // row.
            var exportSetRow = LLCKGAHPOJKGLLLEIFFOIOPBEENDDAHHBJDO.CreateAndInitializePlotterAndExporterDS(regionalDateFormat, languageCode, exportFormat, exportSetGuid).PlotAndExportConfig.Single();

            // The default model compare filter settings are read even for other formats, but only
            // the ModelCompare branch uses them.
            var modelCompareFilterSettings = Common.GetPlotterAndExporterDefaultSettings().ModelCompareFilterSettings;

            // For ModelCompare, the shared default snapshot filter settings are copied onto the
            // model compare setting row matching this guid.
            if (exportFormat == ExportFormat.ModelCompare)
            {
                exportSetRow.GetSingleExportModelCompareSettingRowWithID(exportSetGuid).SnapshotFilterSettings = modelCompareFilterSettings;
            }
            else if (exportFormat == ExportFormat.DWG)
            {
                // The count comes from the currently accessed Revit document; when it has at least
                // one name, the settings name set by the factory is kept.
                if (ExportDWG.GetDWGExportSettingsNames(revitFunctions.AccessDocument(), false).Count == 0)
                {
                    // Fallback in case the loaded settings don't exist
                    exportSetRow.GetSingleExportDWGSettingRowWithID(exportSetGuid).RevitExportDWGDXFSettingsName = Constants.CUSTOM_EXPORTSETTINGS_NAME;
                }
            }
            else if (exportFormat == ExportFormat.DXF)
            {
                // DXF checks the same DWG settings name list as the DWG branch, but writes to the
                // DXF setting row.
                if (ExportDWG.GetDWGExportSettingsNames(revitFunctions.AccessDocument(), false).Count == 0)
                {
                    // Fallback in case the loaded settings don't exist
                    exportSetRow.GetSingleExportDXFSettingRowWithID(exportSetGuid).RevitExportDWGDXFSettingsName = Constants.CUSTOM_EXPORTSETTINGS_NAME;
                }
            }
            // This is a separate if rather than an else-if, but the format can match only one of
            // these enum values, so at most one branch runs.
            if (exportFormat == ExportFormat.DGN)
            {
                if (ExportDGN.GetAllDGNExportSettingNames(revitFunctions.AccessDocument(), false).Count == 0)
                {
                    // Fallback in case the loaded settings don't exist
                    exportSetRow.GetSingleExportDGNSettingRowWithID(exportSetGuid).RevitExportDGNSettingsName = Constants.CUSTOM_EXPORTSETTINGS_NAME;
                }
            }
            // AcceptChanges marks the defaulted values as original, so later change tracking on
            // this data set sees only edits made after creation.
            exportSetRow.Table.DataSet.AcceptChanges();
            return exportSetRow;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PopulateViewTree()
        {
            // The document is fetched once and reused for the browser organization lookups below.
            var revitDocument = revitFunctions.AccessDocument();

            // Child nodes are emptied before refilling, so repeated calls do not stack duplicate
            // entries under the roots or the view type groups.
            mySheetsNode.Nodes.Clear();
            mySheetsNode.Nodes.Clear();
            myViewSheetSetsNode.Nodes.Clear();
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode treeNode in viewTypeGroupNodes)
            {
                treeNode.Nodes.Clear();
            }

            // Each valid view type gets a SortedList keyed by display name, so leaf nodes are
            // later added in the default string comparer's order. Every view and sheet row's type
            // must be one of these keys, since the loops below index the dictionary directly.
            var allValidViews = new Dictionary<ViewType, SortedList<String, DashboardDS.ProjectViewRow>>();
            foreach (var viewType in ViewTypeFunctions.ValidViewTypes(true))
            {
                allValidViews.Add(viewType, new SortedList<String, DashboardDS.ProjectViewRow>());
            }

            var viewName = String.Empty;
            // With the checkbox checked, the views and sheets root texts are formatted with the
            // name of the current browser organization; otherwise fixed texts are used.
            if (BGJMMIIGOHJDIMAEMNMEBCKGODJONJKNANEB.Checked)
            {
                myViewsNode.Text = String.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(75296), ((Autodesk.Revit.DB.Element)Autodesk.Revit.DB.BrowserOrganization.GetCurrentBrowserOrganizationForViews(revitDocument)).Name);
                mySheetsNode.Text = String.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(75322), ((Autodesk.Revit.DB.Element)Autodesk.Revit.DB.BrowserOrganization.GetCurrentBrowserOrganizationForSheets(revitDocument)).Name);
            }
            else
            {
                myViewsNode.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(74254);
                mySheetsNode.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(74298);
            }

            // Views are visited first and sheets second, so on a clash the view wins: a sheet
            // whose friendly name equals an existing name of the same type is skipped.
            foreach (var viewRow in revitFunctions.GetWorkingViews())
            {
                var includeElement = true;
                if (BGJMMIIGOHJDIMAEMNMEBCKGODJONJKNANEB.Checked)
                {
                    var elementId = new Autodesk.Revit.DB.ElementId(viewRow.ElementID);
                    // The browser organization is looked up again for every view; a view that
                    // fails its filters is left out of the tree.
                    if (!Autodesk.Revit.DB.BrowserOrganization.GetCurrentBrowserOrganizationForViews(revitDocument).AreFiltersSatisfied(elementId))
                    {
                        includeElement = false;
                    }
                }

                if (!includeElement)
                    continue;

                var viewType = (Autodesk.Revit.DB.ViewType)viewRow.ViewTypeID;
                // Views are keyed by their raw Name, while sheets below use
                // GetProjectViewFriendlyName.
                viewName = viewRow.Name;

                // In rare edge cases there will be duplicate names in the same category, in which case we need to ignore it and move on
                if (allValidViews[viewType].ContainsKey(viewName))
                    continue;

                // The first row seen with a given name is kept. For example, two FloorPlan views
                // both named "Level 1" yield a single node, for whichever came first from
                // GetWorkingViews.
                allValidViews[viewType].Add(viewName, viewRow);
            }

            foreach (var viewRow in revitFunctions.GetSheets())
            {
                var includeElement = true;
                if (BGJMMIIGOHJDIMAEMNMEBCKGODJONJKNANEB.Checked)
                {
                    var sheetId = new Autodesk.Revit.DB.ElementId(viewRow.ElementID);
                    // Sheets are filtered with the sheets' browser organization, not the views'
                    // one.
                    if (!Autodesk.Revit.DB.BrowserOrganization.GetCurrentBrowserOrganizationForSheets(revitDocument).AreFiltersSatisfied(sheetId))
                    {
                        includeElement = false;
                    }
                }

                if (!includeElement)
                    continue;

                var viewType = (Autodesk.Revit.DB.ViewType)viewRow.ViewTypeID;
                viewName = revitFunctions.GetProjectViewFriendlyName(viewRow);

                // In rare edge cases there will be duplicate names in the same category, in which case we need to ignore it and move on
                if (allValidViews[viewType].ContainsKey(viewName))
                    continue;

                allValidViews[viewType].Add(viewName, viewRow);
            }

            // These two variables are reassigned on each iteration of the loop below.
            Infragistics.Win.UltraWinTree.UltraTreeNode viewTypeTreeNode = null;
            String viewTypeKey = null;
            foreach (var viewType in allValidViews.Keys)
            {
                var validViewList = allValidViews[viewType];
                // The group node is found by a key holding the view type's integer value as text,
                // so a type whose value is n maps to the key "n".
                viewTypeKey = ((int)viewType).ToString();
                viewTypeTreeNode = myViewsControl.GetNodeByKey(viewTypeKey);

                // If a view type has no group node in the control, its collected rows are dropped
                // and get no tree nodes.
                if (viewTypeTreeNode == null)
                    continue;

                foreach (var viewName2 in validViewList.Keys)
                {
                    var viewRow = validViewList[viewName2];
                    // The node key joins the element id, a separator string and the display sheet
                    // number and name. The node text is the sorted-list name, and Tag keeps the
                    // row for later handlers.
                    var treeNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(viewRow.ElementID.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13308) + RevitDocumentFunctions.GetSheetNumberAndNameForDisplay(viewRow), viewName2);
                    treeNode.Override.SelectionType = SelectType.Single;
                    treeNode.Tag = viewRow;
                    viewTypeTreeNode.Nodes.Add(treeNode);
                }
            }

            // Sheet sets come straight from the document, without browser organization filtering
            // or sorting, and are added in collector order.
            var allSheetSetsInRevitDocument = new Autodesk.Revit.DB.FilteredElementCollector(revitFunctions.AccessDocument())
               .OfClass(typeof(Autodesk.Revit.DB.ViewSheetSet)).ToElements();

            foreach (Autodesk.Revit.DB.ViewSheetSet viewSheetSet in allSheetSetsInRevitDocument)
            {
                var treeNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(viewSheetSet.Id.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13308) + viewSheetSet.Name, viewSheetSet.Name);
                treeNode.Override.SelectionType = SelectType.Single;
                treeNode.Tag = viewSheetSet;
                myViewSheetSetsNode.Nodes.Add(treeNode);
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Boolean HasValidCategories(Infragistics.Win.UltraWinTree.UltraTreeNode treeNode)
        {
            // Only top-level nodes can qualify. The export format is derived from the node's text,
            // and the node is valid when that format has at least one valid category.
            if (treeNode.Parent != null)
            {
                return false;
            }

            var validCategoriesCollector = ViewTypeFunctions.GetValidCategories(ExportFormatFromNodeText(treeNode.Text), false, false);
            if (validCategoriesCollector.Count == 0)
            {
                return false;
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Boolean IsViewsOrSheetsNode(Infragistics.Win.UltraWinTree.UltraTreeNode treeNode, Boolean includeTopLevelNode)
        {
            // True for direct children of the views root, for the sheets root and for the sheet
            // sets root node itself. Children of the sheets root do not match here.
            if (treeNode.Parent == myViewsNode ||
                treeNode == mySheetsNode ||
                treeNode == mySheetsNode ||
                treeNode == myViewSheetSetsNode)
            {
                return true;
            }

            // The views root counts only when includeTopLevelNode is false, so passing true makes
            // the views root itself return false.
            if (!includeTopLevelNode && treeNode == myViewsNode)
            {
                return true;
            }

            return false;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Boolean IsExportSetsNode(Infragistics.Win.UltraWinTree.UltraTreeNode treeNode, Boolean includeTopLevelNode)
        {
            // True for direct children of the wildcards root and for the wildcard sheets and views
            // nodes. The wildcards root itself counts only when includeTopLevelNode is false.
            if (treeNode.Parent == myWildcardsNode ||
                treeNode == myWildcardSheetsNode ||
                treeNode == myWildcardViewsNode)
            {
                return true;
            }

            if (!includeTopLevelNode && treeNode == myWildcardsNode)
            {
                return true;
            }

            return false;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Infragistics.Win.UltraWinTree.UltraTreeNode FindNodeForViewType(Autodesk.Revit.DB.ViewType viewType)
        {
            // The top-level nodes of the views control are searched first, then the wildcards
            // root's children. The first node whose Tag equals the view type wins, and null is
            // returned when none match.
            Infragistics.Win.UltraWinTree.UltraTreeNode preferredNode;

            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in myViewsControl.Nodes)
            {
                // Any non-null Tag at these levels must be a boxed ViewType or its underlying int;
                // otherwise the unboxing cast throws InvalidCastException.
                if (node.Tag != null && (Autodesk.Revit.DB.ViewType)node.Tag == viewType)
                {
                    preferredNode = node;
                    return preferredNode;
                }
            }

            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in myWildcardsNode.Nodes)
            {
                if (node.Tag != null && (Autodesk.Revit.DB.ViewType)node.Tag == viewType)
                {
                    preferredNode = node;
                    return preferredNode;
                }
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyWildcardSearchLibrary()
        {
            // With no library, neither the control visibility nor the tree changes.
            if (wildcardSearchLibrary != null)
            {
                // The first control is shown only when the library is not loaded, and the eight
                // below only when it is, so the two groups are never visible together.
                GFGBHKMGLABHNFNAIKMIMGPLPOLAMIOCOEGA.Visible = !wildcardSearchLibrary.IsWildCardSearchLibraryLoaded;
                OHOAOFAIMDBOBLNFNEAAHOPBIMMPLNKBJOND.Visible = wildcardSearchLibrary.IsWildCardSearchLibraryLoaded;
                MEDNAHPGHGGCBENDDHBFOFPIBINGMHOKMAMA.Visible = wildcardSearchLibrary.IsWildCardSearchLibraryLoaded;
                MMKOJBBBIKMIDBMAMDHFPLKKHEMKKGNPDFEP.Visible = wildcardSearchLibrary.IsWildCardSearchLibraryLoaded;
                AANIMJHLJABGEMJAEODLCNOBGBELBDMCPDNO.Visible = wildcardSearchLibrary.IsWildCardSearchLibraryLoaded;
                KLKKICHAGAOODOJKKOGJCOHJPPBHFDBKLLDO.Visible = wildcardSearchLibrary.IsWildCardSearchLibraryLoaded;
                DDNHLHLFAAJDLMCNDJLJEEJEAKGENAJDBEOC.Visible = wildcardSearchLibrary.IsWildCardSearchLibraryLoaded;
                CKBLALJBGCJMFAIIEAJMNPPAFOLIGBFKBNML.Visible = wildcardSearchLibrary.IsWildCardSearchLibraryLoaded;
                OLCACEEPFBLONEDNIEHACCJHCAPPPJPOHJFD.Visible = wildcardSearchLibrary.IsWildCardSearchLibraryLoaded;

                // Wildcard nodes are added in search-text order, each with false as the second
                // argument.
                foreach (WildcardSearch wcard in wildcardSearchLibrary.GetWildcardsSortedBySearchText())
                {
                    AddWildcardNode(wcard, false);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TELBEZO.Util.LoggingTools.EventLoggingDS ExportNodes(Infragistics.Win.UltraWinTree.SelectedNodesCollection exportableItems, Infragistics.Win.UltraWinTree.UltraTreeNode exportSetNode, Boolean generateSnapshotExportFiles)
        {
            // Convert the selected nodes to a list of nodes
            var selectedNodes = new List<UltraTreeNode>();
            // The selected nodes are copied into a List because AddNodesToFormat takes a List
            // rather than the tree's selection collection.
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in exportableItems)
            {
                selectedNodes.Add(node);
            }

            return AddNodesToFormat(selectedNodes, exportSetNode, generateSnapshotExportFiles);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TELBEZO.Util.LoggingTools.EventLoggingDS ExportNodesWithFormat(List<Infragistics.Win.UltraWinTree.UltraTreeNode> exportableItems, Infragistics.Win.UltraWinTree.UltraTreeNode exportSetNode, Boolean generateSnapshotExportFiles, TELBEZO.RET.PlotterAndExporterData.ExportFormat exportFormat)
        {
            // This forwards unchanged to AddDraggedExportViewsToExportNode, passing the explicit
            // export format along with the nodes.
            return AddDraggedExportViewsToExportNode(exportableItems, exportSetNode, generateSnapshotExportFiles, exportFormat);
        }
    }
}
#pragma warning restore 108, 114, 472, 628, 1030, 1591, 108, 114, 219, 414, 649, 168, 1574, 1587, 1584, 1658, 1723, CS0169, 0162, 162, CS0168
