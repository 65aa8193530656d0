/*
 * Copies the checked children of one tree node to another tree node. Each checked child is read
 * through its Tag as one of eight export view row types. Wildcard rows become new nodes carrying a
 * WildcardSearch; sheet rows and view rows are told apart by the row's ViewType. All other checked
 * nodes are passed on unchanged. The two groups go to AddWildcardSearchNodes and AddViewNodes. The
 * copyingCheckedViews field is set while this happens and is cleared in a finally block, after
 * which RefreshControls runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Util.LoggingTools;
using Infragistics.Win.UltraWinTree;

namespace TELBEZO.RET.PlotterAndExporter
{
    partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Because of NoInlining, the JIT never folds this method into its caller, so it keeps its
        /// own frame in stack traces. The returned value is the dataset of the logging helper
        /// created below, not anything built from the copied nodes. exportFormat changes the result
        /// in two places: topography searches are forced to 3D views, and AddViewNodes receives the
        /// format.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        EventLoggingDS CopyCheckedViewNodes(PlotterAndExporterDS.PlotAndExportConfigRow configRow, UltraTreeNode sourceNode, UltraTreeNode targetNode, ExportFormat exportFormat)
        {
            // A null configRow throws before the try block is entered. In that case
            // copyingCheckedViews is not touched and RefreshControls does not run.
            if (configRow == null)
            {
                throw new ArgumentNullException(nameof(configRow));
            }
            // The logger is keyed by the full name of the runtime type of the form. Its
            // EventLoggingDS is what the method returns at the end.
            EventLoggingDSFunctions eventLogging = new EventLoggingDSFunctions(base.GetType().FullName, true, false, false);
            try
            {
                // The flag stays true for the whole copy, including the calls to
                // AddWildcardSearchNodes and AddViewNodes. The finally block resets it even when
                // one of those calls throws.
                copyingCheckedViews = true;
                // If outputFormatsControl is null or has no nodes, nothing is copied at all. The
                // finally block still clears the flag and refreshes the controls.
                if (outputFormatsControl != null && outputFormatsControl.Nodes.Count > 0)
                {
                    // regularNodes holds the original source nodes themselves, not copies.
                    // wildcardNodes holds freshly created nodes whose Tag is a WildcardSearch.
                    List<UltraTreeNode> regularNodes = new List<UltraTreeNode>();
                    List<UltraTreeNode> wildcardNodes = new List<UltraTreeNode>();

                    // Only the direct children of sourceNode are visited, so deeper descendants
                    // are never looked at.
                    foreach (UltraTreeNode node in sourceNode.Nodes)
                    {
                        // Only fully Checked nodes are copied. Unchecked and indeterminate nodes
                        // are skipped.
                        if (node.CheckedState == CheckState.Checked)
                        {
                            // These defaults are reset for every checked node. If the Tag is not a
                            // wildcard row, both flags stay false and the node ends up in
                            // regularNodes. A view type or discipline stored as null stays 0.
                            bool wildcard = false;
                            bool wildcardSheets = false;
                            int wildcardViewType = 0;
                            int wildcardDiscipline = 0;
                            string nameCriterion = "";
                            string descriptionCriterion = "";
                            String parameterFilterCriterion = "";
                            bool wildcardRevisionsFilter = false;

                            // The eight branches below run the same steps for each export row
                            // type. A Tag of any other type, or a null Tag, matches none of them
                            // and leaves the node regular.
                            if (node.Tag is PlotterAndExporterDS.ExportPDFViewRow pdfRow)
                            {
                                if (pdfRow.IsNameWildcard)
                                {
                                    // A row whose ViewType is DrawingSheet becomes a sheet search.
                                    // Any other row becomes a view search, whose type comes from
                                    // WildcardViewType rather than from ViewType.
                                    if (pdfRow.ViewType == (int)ViewType.DrawingSheet)
                                    {
                                        wildcardSheets = true;
                                    }
                                    else
                                    {
                                        wildcard = true;
                                        // If WildcardViewType is null, the search keeps view type
                                        // 0.
                                        if (!pdfRow.IsWildcardViewTypeNull())
                                        {
                                            wildcardViewType = pdfRow.WildcardViewType;
                                        }
                                    }
                                    // The row's Name is used as the search text, so for wildcard
                                    // rows the name holds the pattern to match.
                                    nameCriterion = pdfRow.Name;
                                    descriptionCriterion = pdfRow.WildcardDescription;
                                    parameterFilterCriterion = pdfRow.WildcardParameterFilterSettings;
                                    wildcardRevisionsFilter = pdfRow.WildcardFilterByRevisionSequences;
                                    // The discipline is also read for sheet rows, but the sheet
                                    // branch below ignores it and sets ViewDiscipline to null.
                                    if (!pdfRow.IsWildcardViewDisciplineNull())
                                    {
                                        wildcardDiscipline = pdfRow.WildcardViewDiscipline;
                                    }
                                }
                            }
                            else if (node.Tag is PlotterAndExporterDS.ExportPrinterViewRow printerRow)
                            {
                                // The printer row is handled exactly as the PDF row above.
                                if (printerRow.IsNameWildcard)
                                {
                                    if (printerRow.ViewType == (int)ViewType.DrawingSheet)
                                    {
                                        wildcardSheets = true;
                                    }
                                    else
                                    {
                                        wildcard = true;
                                        if (!printerRow.IsWildcardViewTypeNull())
                                        {
                                            wildcardViewType = printerRow.WildcardViewType;
                                        }
                                    }
                                    nameCriterion = printerRow.Name;
                                    descriptionCriterion = printerRow.WildcardDescription;
                                    parameterFilterCriterion = printerRow.WildcardParameterFilterSettings;
                                    wildcardRevisionsFilter = printerRow.WildcardFilterByRevisionSequences;
                                    if (!printerRow.IsWildcardViewDisciplineNull())
                                    {
                                        wildcardDiscipline = printerRow.WildcardViewDiscipline;
                                    }
                                }
                            }
                            else if (node.Tag is PlotterAndExporterDS.ExportDGNViewRow dgnRow)
                            {
                                // The DGN row is handled exactly as the PDF row above.
                                if (dgnRow.IsNameWildcard)
                                {
                                    if (dgnRow.ViewType == (int)ViewType.DrawingSheet)
                                    {
                                        wildcardSheets = true;
                                    }
                                    else
                                    {
                                        wildcard = true;
                                        if (!dgnRow.IsWildcardViewTypeNull())
                                        {
                                            wildcardViewType = dgnRow.WildcardViewType;
                                        }
                                    }
                                    nameCriterion = dgnRow.Name;
                                    descriptionCriterion = dgnRow.WildcardDescription;
                                    parameterFilterCriterion = dgnRow.WildcardParameterFilterSettings;
                                    wildcardRevisionsFilter = dgnRow.WildcardFilterByRevisionSequences;
                                    if (!dgnRow.IsWildcardViewDisciplineNull())
                                    {
                                        wildcardDiscipline = dgnRow.WildcardViewDiscipline;
                                    }
                                }
                            }
                            else if (node.Tag is PlotterAndExporterDS.ExportDWGViewRow dwgRow)
                            {
                                // The DWG row follows the same steps. For example, a wildcard DWG
                                // row with a non-sheet ViewType, a null WildcardViewType and a
                                // null discipline produces a view search with ViewType 0 and
                                // ViewDiscipline 0.
                                if (dwgRow.IsNameWildcard)
                                {
                                    if (dwgRow.ViewType == (int)ViewType.DrawingSheet)
                                    {
                                        wildcardSheets = true;
                                    }
                                    else
                                    {
                                        wildcard = true;
                                        if (!dwgRow.IsWildcardViewTypeNull())
                                        {
                                            wildcardViewType = dwgRow.WildcardViewType;
                                        }
                                    }
                                    nameCriterion = dwgRow.Name;
                                    descriptionCriterion = dwgRow.WildcardDescription;
                                    parameterFilterCriterion = dwgRow.WildcardParameterFilterSettings;
                                    wildcardRevisionsFilter = dwgRow.WildcardFilterByRevisionSequences;
                                    if (!dwgRow.IsWildcardViewDisciplineNull())
                                    {
                                        wildcardDiscipline = dwgRow.WildcardViewDiscipline;
                                    }
                                }
                            }
                            else if (node.Tag is PlotterAndExporterDS.ExportDXFViewRow dxfRow)
                            {
                                // The DXF row is handled exactly as the PDF row above.
                                if (dxfRow.IsNameWildcard)
                                {
                                    if (dxfRow.ViewType == (int)ViewType.DrawingSheet)
                                    {
                                        wildcardSheets = true;
                                    }
                                    else
                                    {
                                        wildcard = true;
                                        if (!dxfRow.IsWildcardViewTypeNull())
                                        {
                                            wildcardViewType = dxfRow.WildcardViewType;
                                        }
                                    }
                                    nameCriterion = dxfRow.Name;
                                    descriptionCriterion = dxfRow.WildcardDescription;
                                    parameterFilterCriterion = dxfRow.WildcardParameterFilterSettings;
                                    wildcardRevisionsFilter = dxfRow.WildcardFilterByRevisionSequences;
                                    if (!dxfRow.IsWildcardViewDisciplineNull())
                                    {
                                        wildcardDiscipline = dxfRow.WildcardViewDiscipline;
                                    }
                                }
                            }
                            else if (node.Tag is PlotterAndExporterDS.ExportDWFDWFxViewRow dwfRow)
                            {
                                // The DWF/DWFx row is handled exactly as the PDF row above.
                                if (dwfRow.IsNameWildcard)
                                {
                                    if (dwfRow.ViewType == (int)ViewType.DrawingSheet)
                                    {
                                        wildcardSheets = true;
                                    }
                                    else
                                    {
                                        wildcard = true;
                                        if (!dwfRow.IsWildcardViewTypeNull())
                                        {
                                            wildcardViewType = dwfRow.WildcardViewType;
                                        }
                                    }
                                    nameCriterion = dwfRow.Name;
                                    descriptionCriterion = dwfRow.WildcardDescription;
                                    parameterFilterCriterion = dwfRow.WildcardParameterFilterSettings;
                                    wildcardRevisionsFilter = dwfRow.WildcardFilterByRevisionSequences;
                                    if (!dwfRow.IsWildcardViewDisciplineNull())
                                    {
                                        wildcardDiscipline = dwfRow.WildcardViewDiscipline;
                                    }
                                }
                            }
                            else if (node.Tag is PlotterAndExporterDS.ExportIFCViewRow ifcRow)
                            {
                                // The IFC row is handled exactly as the PDF row above.
                                if (ifcRow.IsNameWildcard)
                                {
                                    if (ifcRow.ViewType == (int)ViewType.DrawingSheet)
                                    {
                                        wildcardSheets = true;
                                    }
                                    else
                                    {
                                        wildcard = true;
                                        if (!ifcRow.IsWildcardViewTypeNull())
                                        {
                                            wildcardViewType = ifcRow.WildcardViewType;
                                        }
                                    }
                                    nameCriterion = ifcRow.Name;
                                    descriptionCriterion = ifcRow.WildcardDescription;
                                    parameterFilterCriterion = ifcRow.WildcardParameterFilterSettings;
                                    wildcardRevisionsFilter = ifcRow.WildcardFilterByRevisionSequences;
                                    if (!ifcRow.IsWildcardViewDisciplineNull())
                                    {
                                        wildcardDiscipline = ifcRow.WildcardViewDiscipline;
                                    }
                                }
                            }
                            else if (node.Tag is PlotterAndExporterDS.ExportFBXViewRow fbxRow)
                            {
                                // The FBX row is handled exactly as the PDF row above.
                                if (fbxRow.IsNameWildcard)
                                {
                                    if (fbxRow.ViewType == (int)ViewType.DrawingSheet)
                                    {
                                        wildcardSheets = true;
                                    }
                                    else
                                    {
                                        wildcard = true;
                                        if (!fbxRow.IsWildcardViewTypeNull())
                                        {
                                            wildcardViewType = fbxRow.WildcardViewType;
                                        }
                                    }
                                    nameCriterion = fbxRow.Name;
                                    descriptionCriterion = fbxRow.WildcardDescription;
                                    parameterFilterCriterion = fbxRow.WildcardParameterFilterSettings;
                                    wildcardRevisionsFilter = fbxRow.WildcardFilterByRevisionSequences;
                                    if (!fbxRow.IsWildcardViewDisciplineNull())
                                    {
                                        wildcardDiscipline = fbxRow.WildcardViewDiscipline;
                                    }
                                }
                            }
                            else if (node.Tag is PlotterAndExporterDS.ExportNavisworksViewRow navisworksRow && navisworksRow.IsNameWildcard)
                            {
                                if (navisworksRow.ViewType == (int)ViewType.DrawingSheet)
                                {
                                    wildcardSheets = true;
                                }
                                else
                                {
                                    wildcard = true;
                                    if (!navisworksRow.IsWildcardViewTypeNull())
                                    {
                                        wildcardViewType = navisworksRow.WildcardViewType;
                                    }
                                }
                                nameCriterion = navisworksRow.Name;
                                descriptionCriterion = navisworksRow.WildcardDescription;
                                parameterFilterCriterion = navisworksRow.WildcardParameterFilterSettings;
                                wildcardRevisionsFilter = navisworksRow.WildcardFilterByRevisionSequences;
                                if (!navisworksRow.IsWildcardViewDisciplineNull())
                                {
                                    wildcardDiscipline = navisworksRow.WildcardViewDiscipline;
                                }
                            }

                            // The row was a wildcard over views other than sheets. It becomes a
                            // new node tagged with a search instead of a copy of the source node.
                            if (wildcard)
                            {
                                UltraTreeNode newNode = new UltraTreeNode();

                                // Every criterion read from the row is copied into the search.
                                // Case sensitivity is fixed to false whatever the row holds.
                                WildcardSearch search = new WildcardSearch();
                                search.SearchText = nameCriterion;
                                search.SearchForSheets = false;
                                search.CaseSensitiveSearch = false; // Wildcard searches will never be Case Sensitive in this method
                                // The discipline here is the integer read from the row, or 0 if
                                // the row stored none.
                                search.ViewDiscipline = wildcardDiscipline;
                                // For any format other than topography, this is the value read
                                // from WildcardViewType. For example, a row with WildcardViewType
                                // null gives 0.
                                search.ViewType = wildcardViewType;
                                // The parameter filter settings string is passed through unchanged
                                // from the row.
                                search.wildcardParameterFilterSettings = parameterFilterCriterion;
                                // The revision sequence filter flag is passed through unchanged
                                // from the row.
                                search.WildcardFilterByRevisionSequences = wildcardRevisionsFilter;

                                // Topography exports always search 3D views, whatever view type
                                // the row stored. The stored description is applied for every format.
                                if (exportFormat == ExportFormat.eTOPOGRAPHYFILES)
                                {
                                    //overrides the type for topo
                                    search.ViewType = (int)ViewType.ThreeD;
                                    // For topography, the search keeps the row's discipline and
                                    // name pattern, but its ViewType is now ThreeD.
                                    search.Description = descriptionCriterion;
                                }
                                else
                                {
                                    // For every other format the description criterion is copied
                                    // as well.
                                    search.Description = descriptionCriterion;
                                }
                                // The new node gets only a Tag here. Its text and placement are
                                // left to AddWildcardSearchNodes.
                                newNode.Tag = search;
                                // The search node is queued rather than added directly, so all
                                // wildcard nodes reach the target in one call after the loop.
                                wildcardNodes.Add(newNode);
                            }
                            else if (wildcardSheets)
                            {
                                wildcardSheets = true;
                                // The sheet search also gets a new node; the source node itself is
                                // never moved into the target.
                                UltraTreeNode newNode = new UltraTreeNode();
                                WildcardSearch search = new WildcardSearch();
                                search.SearchText = nameCriterion;
                                // For example, a checked PDF row with IsNameWildcard true and
                                // ViewType DrawingSheet ends up here. It produces a search with
                                // SearchForSheets true, ViewType DrawingSheet and a null
                                // discipline.
                                search.SearchForSheets = true;
                                search.CaseSensitiveSearch = false; // Wildcard searches will never be Case Sensitive in this method
                                search.ViewDiscipline = null; // This is intentionally null because Sheets have no Discipline property
                                // The view type is fixed to DrawingSheet. Unlike view searches,
                                // topography export does not override it.
                                search.ViewType = (int)ViewType.DrawingSheet;
                                // Sheet searches carry the same description, parameter filter and
                                // revision filter criteria as view searches.
                                search.Description = descriptionCriterion;
                                search.wildcardParameterFilterSettings = parameterFilterCriterion;
                                search.WildcardFilterByRevisionSequences = wildcardRevisionsFilter;
                                // Sheet searches share the wildcardNodes list with view searches,
                                // so both go through the same AddWildcardSearchNodes call.
                                newNode.Tag = search; wildcardNodes.Add(newNode);
                            }
                            else
                            {
                                // Non-wildcard checked nodes keep their original Tag. AddViewNodes
                                // decides how they appear under targetNode.
                                regularNodes.Add(node);
                            }
                        }
                    }

                    // AddWildcardSearchNodes is called only when at least one wildcard or sheet
                    // search was built. The third argument passed to it is false.
                    if (wildcardNodes.Count > 0)
                    {
                        AddWildcardSearchNodes(wildcardNodes, targetNode, false);
                    }

                    // AddViewNodes is called even when regularNodes is empty. It receives true as
                    // its third argument, plus the export format.
                    AddViewNodes(regularNodes, targetNode, true, exportFormat);
                }
            }
            catch
            {
                // The bare throw rethrows the original exception with its stack trace kept. The
                // finally block still runs before the exception leaves the method.
                throw;
            }
            finally
            {
                // The flag is cleared before RefreshControls runs, so the refresh sees the copy as
                // finished. This holds on success, on an early exit and on an exception.
                copyingCheckedViews = false;
                // The controls are refreshed once per call, after all nodes have been added,
                // rather than once per node.
                RefreshControls();
            }
            // This is reached only when no exception escaped. It returns the dataset of the logger
            // created at the start of the method.
            return eventLogging.EventLoggingDS;
        }
    }
}
