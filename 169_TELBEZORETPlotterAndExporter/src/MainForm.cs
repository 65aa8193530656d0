/*
 * Expands the checked child nodes of one sheet node in the plot and export tree into work for one
 * export format. Each checked child whose row is flagged as a name wildcard becomes a new tree
 * node, not attached to any tree, tagged with a WildcardSearch built from that row. Every other
 * checked child is collected as it is. The wildcard nodes go to RunWildcardSearch first and the
 * plain nodes to ProcessAllViews afterwards, both under the same parent node. A form-level flag
 * field is held true for the whole run and cleared, followed by a Cleanup call, in a finally
 * block, so both happen on success and on failure.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using TELBEZO;
using TELBEZO.Util;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.ScheduledTaskTools;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Revit;
using TELBEZO.Revit.FileOpener;
using TELBEZO.Revit.TaskDialogTools;

using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.RET.PlotterAndExporterData;
using static TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS;


namespace TELBEZO.RET.PlotterAndExporter
{
    partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Keeps the JIT from inlining this method, so it always shows up as its own frame in stack
        /// traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TELBEZO.Util.LoggingTools.EventLoggingDS ProcessSheetNodeViews(PlotterAndExporterData.PlotterAndExporterDS.PlotAndExportConfigRow config, UltraTreeNode sheetNode, UltraTreeNode parentNode, TELBEZO.RET.PlotterAndExporterData.ExportFormat exportFormat)
        {
            // This check runs before the try block, so a null config throws without setting the
            // flag field and without reaching the finally block or Cleanup.
            if (config == null)
                throw new System.ArgumentNullException("config");

            // A logger is created fresh for each call with the product name and three fixed
            // switches; the method's return value is this logger's EventLoggingDS.
            EventLoggingDSFunctions EventLoggingDSFunctions = new EventLoggingDSFunctions(Common.GetProductName(), true, false, false);

            try
            {
                // The flag is set before the tree guard below, so it is true even when nothing
                // gets processed, and the finally block resets it on every exit from the try.
                HNKMIMHOFLFGIAPFMNACJMHKKBOEIEDIDAIH = true;

                // The guard tests this form field rather than sheetNode. If the field is null or
                // has no nodes, the loop is skipped and the call returns the logger's dataset
                // after only toggling the flag and calling Cleanup.
                if (NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL != null && NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.Nodes.Count > 0)
                {
                    // allViews holds the original tree nodes themselves, while wildcardList holds
                    // newly created nodes whose only content is a WildcardSearch in their Tag.
                    List<UltraTreeNode> allViews = new List<UltraTreeNode>();
                    List<UltraTreeNode> wildcardList = new List<UltraTreeNode>();

                    //Dive into the nodes under each sheet
                    foreach (UltraTreeNode viewNode in sheetNode.Nodes)
                    {
                        // Only fully checked children are used; unchecked and indeterminate
                        // children are skipped and reach neither list.
                        if (viewNode.CheckedState == CheckState.Checked)
                        {
                            // These locals are declared inside the loop, so each child starts from
                            // false, zero and empty values and no earlier child's settings carry
                            // over. A child that is not a wildcard keeps both flags false and
                            // lands in allViews.
                            bool isWildcard = false;
                            bool isWildcardSheet = false;
                            int wildcardViewType = 0;
                            int wildcardViewDiscipline = 0;
                            string name = "";
                            string description = "";
                            string wildcardParameterFilterSettings = "";
                            bool wildcardFilterByRevNum = false;
                            // The chain checks the Tag against nine row types in turn and extracts
                            // the same fields from each. A Tag of any other type, or a null Tag,
                            // matches nothing and sends the child to allViews.
                            if (viewNode.Tag is ExportPDFViewRow)
                            {

                                ExportPDFViewRow pdfRow = viewNode.Tag as ExportPDFViewRow;
                                if (pdfRow.IsNameWildcard)
                                {
                                    // The row's view type decides the branch: Sheet_6 makes it a
                                    // sheet wildcard, and the row's WildcardViewType is then not
                                    // read. Any other value makes it a view wildcard.
                                    if (pdfRow.ViewType == (int)ViewTypeEnum.Sheet_6)
                                    {
                                        isWildcardSheet = true;
                                    }
                                    else
                                    {
                                        isWildcard = true;
                                        // Guarding with the generated null test leaves
                                        // wildcardViewType at 0 when the column has no value,
                                        // instead of reading the null column.
                                        if (!pdfRow.IsWildcardViewTypeNull())
                                            wildcardViewType = pdfRow.WildcardViewType;
                                    }

                                    // Name, description, filter settings and the revision flag are
                                    // read without null tests, unlike view type and discipline.
                                    // They are copied for both sheet and view wildcards.
                                    name = pdfRow.Name;
                                    description = pdfRow.WildcardDescription;
                                    wildcardParameterFilterSettings = pdfRow.WildcardParameterFilterSettings;
                                    wildcardFilterByRevNum = pdfRow.WildcardFilterByRevisionSequences;

                                    // Discipline is read here for both kinds of wildcard, but the
                                    // sheet branch below replaces it with null, so only view
                                    // wildcards use it.
                                    if (!pdfRow.IsWildcardViewDisciplineNull())
                                        wildcardViewDiscipline = pdfRow.WildcardViewDiscipline;
                                }
                            }
                            else if (viewNode.Tag is ExportPrinterViewRow)
                            {
                                // Printer rows follow the same extraction rules as PDF rows.
                                ExportPrinterViewRow printerRow = viewNode.Tag as ExportPrinterViewRow;
                                if (printerRow.IsNameWildcard)
                                {
                                    if (printerRow.ViewType == (int)ViewTypeEnum.Sheet_6)
                                    {
                                        isWildcardSheet = true;
                                    }
                                    else
                                    {
                                        isWildcard = true;
                                        if (!printerRow.IsWildcardViewTypeNull())
                                            wildcardViewType = printerRow.WildcardViewType;
                                    }

                                    name = printerRow.Name;
                                    description = printerRow.WildcardDescription;
                                    wildcardParameterFilterSettings = printerRow.WildcardParameterFilterSettings;
                                    wildcardFilterByRevNum = printerRow.WildcardFilterByRevisionSequences;

                                    if (!printerRow.IsWildcardViewDisciplineNull())
                                        wildcardViewDiscipline = printerRow.WildcardViewDiscipline;
                                }
                            }
                            else if (viewNode.Tag is ExportDGNViewRow)
                            {
                                // DGN rows follow the same extraction rules as PDF rows.
                                ExportDGNViewRow dgnRow = viewNode.Tag as ExportDGNViewRow;
                                if (dgnRow.IsNameWildcard)
                                {
                                    if (dgnRow.ViewType == (int)ViewTypeEnum.Sheet_6)
                                    {
                                        isWildcardSheet = true;
                                    }
                                    else
                                    {
                                        isWildcard = true;

                                        if (!dgnRow.IsWildcardViewTypeNull())
                                            wildcardViewType = dgnRow.WildcardViewType;
                                    }

                                    name = dgnRow.Name;
                                    description = dgnRow.WildcardDescription;
                                    wildcardParameterFilterSettings = dgnRow.WildcardParameterFilterSettings;
                                    wildcardFilterByRevNum = dgnRow.WildcardFilterByRevisionSequences;

                                    if (!dgnRow.IsWildcardViewDisciplineNull())
                                        wildcardViewDiscipline = dgnRow.WildcardViewDiscipline;
                                }
                            }
                            else if (viewNode.Tag is ExportDWGViewRow)
                            {
                                // DWG rows are extracted the same way here; what is special about
                                // DWG is applied later, from exportFormat rather than from the row
                                // type.
                                ExportDWGViewRow dwgRow = viewNode.Tag as ExportDWGViewRow;
                                if (dwgRow.IsNameWildcard)
                                {
                                    if (dwgRow.ViewType == (int)ViewTypeEnum.Sheet_6)
                                    {
                                        isWildcardSheet = true;
                                    }
                                    else
                                    {
                                        isWildcard = true;

                                        if (!dwgRow.IsWildcardViewTypeNull())
                                            wildcardViewType = dwgRow.WildcardViewType;
                                    }

                                    name = dwgRow.Name;
                                    description = dwgRow.WildcardDescription;
                                    wildcardParameterFilterSettings = dwgRow.WildcardParameterFilterSettings;
                                    wildcardFilterByRevNum = dwgRow.WildcardFilterByRevisionSequences;

                                    if (!dwgRow.IsWildcardViewDisciplineNull())
                                        wildcardViewDiscipline = dwgRow.WildcardViewDiscipline;
                                }
                            }
                            else if (viewNode.Tag is ExportDXFViewRow)
                            {
                                // DXF rows follow the same extraction rules as PDF rows.
                                ExportDXFViewRow dxfRow = viewNode.Tag as ExportDXFViewRow;

                                if (dxfRow.IsNameWildcard)
                                {
                                    if (dxfRow.ViewType == (int)ViewTypeEnum.Sheet_6)
                                    {
                                        isWildcardSheet = true;
                                    }
                                    else
                                    {
                                        isWildcard = true;
                                        if (!dxfRow.IsWildcardViewTypeNull())
                                            wildcardViewType = dxfRow.WildcardViewType;
                                    }

                                    name = dxfRow.Name;
                                    description = dxfRow.WildcardDescription;
                                    wildcardParameterFilterSettings = dxfRow.WildcardParameterFilterSettings;
                                    wildcardFilterByRevNum = dxfRow.WildcardFilterByRevisionSequences;

                                    if (!dxfRow.IsWildcardViewDisciplineNull())
                                        wildcardViewDiscipline = dxfRow.WildcardViewDiscipline;
                                }
                            }
                            else if (viewNode.Tag is ExportDWFDWFxViewRow)
                            {
                                // DWF/DWFx rows follow the same extraction rules as PDF rows.
                                ExportDWFDWFxViewRow dwfDWFxRow = viewNode.Tag as ExportDWFDWFxViewRow;
                                if (dwfDWFxRow.IsNameWildcard)
                                {
                                    if (dwfDWFxRow.ViewType == (int)ViewTypeEnum.Sheet_6)
                                    {
                                        isWildcardSheet = true;
                                    }
                                    else
                                    {
                                        isWildcard = true;
                                        if (!dwfDWFxRow.IsWildcardViewTypeNull())
                                            wildcardViewType = dwfDWFxRow.WildcardViewType;
                                    }

                                    name = dwfDWFxRow.Name;
                                    description = dwfDWFxRow.WildcardDescription;
                                    wildcardParameterFilterSettings = dwfDWFxRow.WildcardParameterFilterSettings;
                                    wildcardFilterByRevNum = dwfDWFxRow.WildcardFilterByRevisionSequences;

                                    if (!dwfDWFxRow.IsWildcardViewDisciplineNull())
                                        wildcardViewDiscipline = dwfDWFxRow.WildcardViewDiscipline;
                                }
                            }
                            else if (viewNode.Tag is ExportIFCViewRow)
                            {
                                // IFC rows follow the same extraction rules as PDF rows.
                                ExportIFCViewRow ifcRow = viewNode.Tag as ExportIFCViewRow;
                                if (ifcRow.IsNameWildcard)
                                {
                                    if (ifcRow.ViewType == (int)ViewTypeEnum.Sheet_6)
                                    {
                                        isWildcardSheet = true;
                                    }
                                    else
                                    {
                                        isWildcard = true;
                                        if (!ifcRow.IsWildcardViewTypeNull())
                                            wildcardViewType = ifcRow.WildcardViewType;
                                    }
                                    name = ifcRow.Name;
                                    description = ifcRow.WildcardDescription;
                                    wildcardParameterFilterSettings = ifcRow.WildcardParameterFilterSettings;
                                    wildcardFilterByRevNum = ifcRow.WildcardFilterByRevisionSequences;

                                    if (!ifcRow.IsWildcardViewDisciplineNull())
                                        wildcardViewDiscipline = ifcRow.WildcardViewDiscipline;
                                }
                            }
                            else if (viewNode.Tag is ExportFBXViewRow)
                            {
                                // FBX rows follow the same extraction rules as PDF rows.
                                ExportFBXViewRow fbxRow = viewNode.Tag as ExportFBXViewRow;

                                if (fbxRow.IsNameWildcard)
                                {
                                    if (fbxRow.ViewType == (int)ViewTypeEnum.Sheet_6)
                                    {
                                        isWildcardSheet = true;
                                    }
                                    else
                                    {
                                        isWildcard = true;
                                        if (!fbxRow.IsWildcardViewTypeNull())
                                            wildcardViewType = fbxRow.WildcardViewType;
                                    }
                                    name = fbxRow.Name;
                                    description = fbxRow.WildcardDescription;
                                    wildcardParameterFilterSettings = fbxRow.WildcardParameterFilterSettings;
                                    wildcardFilterByRevNum = fbxRow.WildcardFilterByRevisionSequences;

                                    if (!fbxRow.IsWildcardViewDisciplineNull())
                                        wildcardViewDiscipline = fbxRow.WildcardViewDiscipline;
                                }
                            }
                            else if (viewNode.Tag is ExportNavisworksViewRow)
                            {
                                // Navisworks rows follow the same extraction rules, with an added
                                // null test on the cast row.
                                ExportNavisworksViewRow naviRow = viewNode.Tag as ExportNavisworksViewRow;
                                if (naviRow != null && naviRow.IsNameWildcard)
                                {
                                    if (naviRow.ViewType == (int)ViewTypeEnum.Sheet_6)
                                    {
                                        isWildcardSheet = true;
                                    }
                                    else
                                    {
                                        isWildcard = true;
                                        if (!naviRow.IsWildcardViewTypeNull())
                                            wildcardViewType = naviRow.WildcardViewType;
                                    }
                                    name = naviRow.Name;
                                    description = naviRow.WildcardDescription;
                                    wildcardParameterFilterSettings = naviRow.WildcardParameterFilterSettings;
                                    wildcardFilterByRevNum = naviRow.WildcardFilterByRevisionSequences;

                                    if (!naviRow.IsWildcardViewDisciplineNull())
                                        wildcardViewDiscipline = naviRow.WildcardViewDiscipline;
                                }
                            }

                            // A view wildcard searches views rather than sheets, ignores case, and
                            // narrows the search by the row's discipline and view type, where 0 is
                            // used for either when its column was null.
                            if (isWildcard)
                            {
                                UltraTreeNode newNode = new UltraTreeNode();
                                WildcardSearch wildcardSearch = new WildcardSearch();
                                wildcardSearch.SearchText = name;
                                wildcardSearch.SearchForSheets = false;
                                wildcardSearch.CaseSensitiveSearch = false;
                                wildcardSearch.ViewDiscipline = wildcardViewDiscipline;
                                wildcardSearch.ViewType = wildcardViewType;
                                wildcardSearch.wildcardParameterFilterSettings = wildcardParameterFilterSettings;
                                wildcardSearch.WildcardFilterByRevisionSequences = wildcardFilterByRevNum;

                                // For DWG the row's view type is overwritten with Drafting_4 and
                                // Description is left unset. For example, a DWG row with
                                // WildcardViewType 3 searches with Drafting_4's value, while the
                                // same row under PDF keeps 3 and also passes its description.
                                if (exportFormat == ExportFormat.DWG)
                                {
                                    wildcardSearch.ViewType = (int)ViewTypeEnum.Drafting_4;
                                }
                                else
                                {
                                    wildcardSearch.Description = description;
                                }
                                // The search travels in the Tag of the new node; the node is not
                                // added to sheetNode or parentNode here.
                                newNode.Tag = wildcardSearch;
                                wildcardList.Add(newNode);
                            }
                            else if (isWildcardSheet)
                            {
                                // A sheet wildcard always searches sheets with ViewType fixed to
                                // Sheet_6 and ViewDiscipline null, whatever the row holds. Unlike
                                // view wildcards, it copies the description even for DWG.
                                isWildcardSheet = true;
                                UltraTreeNode newNode = new UltraTreeNode();
                                WildcardSearch wildcardSearch = new WildcardSearch();
                                wildcardSearch.SearchText = name;
                                wildcardSearch.SearchForSheets = true;
                                wildcardSearch.CaseSensitiveSearch = false;
                                wildcardSearch.ViewDiscipline = null;
                                wildcardSearch.ViewType = (int)ViewTypeEnum.Sheet_6;
                                wildcardSearch.Description = description;
                                wildcardSearch.wildcardParameterFilterSettings = wildcardParameterFilterSettings;
                                wildcardSearch.WildcardFilterByRevisionSequences = wildcardFilterByRevNum;
                                newNode.Tag = wildcardSearch;
                                wildcardList.Add(newNode);
                            }
                            else
                            {
                                // Non-wildcard checked children are passed on as the original
                                // nodes, so their existing Tag rows reach ProcessAllViews
                                // unchanged.
                                allViews.Add(viewNode);
                            }
                        }
                    }

                    //Search for the Wildcards individually
                    if (wildcardList.Count > 0)
                        RunWildcardSearch(wildcardList, parentNode, false);

                    // Wildcard searches run first, and only when at least one exists, before this
                    // call, which is made even when allViews is empty. For example, a sheet whose
                    // children are a checked plain PDF view, a checked PDF row that is a wildcard
                    // of type Sheet_6 and an unchecked DWG row gives one wildcard node and one
                    // entry in allViews.
                    ProcessAllViews(allViews, parentNode, true, exportFormat);
                }
            }
            catch
            {
                // The bare throw rethrows the caught exception with its original stack trace, and
                // the finally block still runs as the exception leaves the method.
                throw;
            }
            finally
            {
                // The flag is cleared before Cleanup is called, on normal completion and when an
                // exception escapes the try.
                HNKMIMHOFLFGIAPFMNACJMHKKBOEIEDIDAIH = false;
                Cleanup();
            }

            // This is reached only when nothing was thrown, and it returns the dataset of the
            // logger created at the start of this call.
            return EventLoggingDSFunctions.EventLoggingDS;
        }
    }
}
