/*
 * Rebuilds the navigation tree's checkbox view of a plot-and-export configuration. Each top-level
 * node names an export format and carries the ID of a settings row, and under it one child node is
 * created for each view row of that setting. For each format the view rows are scanned first,
 * which can raise the parent setting's IncludeInExport flag. The parent node then gets Checked,
 * Indeterminate or Unchecked, and the children are recreated with their own states and tagged with
 * their rows. CheckConfigurationValues fills two controls from a configuration row and then runs
 * this rebuild, which holds m_UpdatingExportObjectList true while it runs and calls
 * EnableOrDisableMainForm afterwards whether or not it succeeded.
 */
using System;
using System.Windows.Forms;

using Autodesk.Revit.UI;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDSTableAdapters;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class MainForm : Form
    {
        /// <summary>
        /// Pushes the replacement string for invalid file characters and the date format from the
        /// given row into their controls, then rebuilds the export tree and returns that rebuild's
        /// event log data set. A null row throws before any control is touched.
        /// </summary>
        private TELBEZO.Util.LoggingTools.EventLoggingDS CheckConfigurationValues(PlotterAndExporterDS.PlotAndExportConfigRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
    
            // The values are copied straight from the row's properties, with no validation or
            // conversion done here.
            this.tbxReplaceInvalidFileCharsWith.Text = row.ReplaceInvalidFileCharsWith;
            this.cmbDateFormat.Text = row.DateFormat;

            // The rebuild reads the form's m_PlotAndExportConfigRow field, so that field must
            // already be set before this call. The result is exactly what UpdateExportObjectsList
            // returns.
            return UpdateExportObjectsList(this.m_PlotAndExportConfigRow);
        }

        /// <summary>
        /// Clears and refills the children of every top-level node of tvwNavigation from the view
        /// rows of the matching export setting in the row, and sets every node's check state.
        /// Besides the UI, it can change data: a setting with at least one included view has its
        /// IncludeInExport set to true. It returns the data set of an event log created inside the
        /// call.
        /// </summary>
        private TELBEZO.Util.LoggingTools.EventLoggingDS UpdateExportObjectsList(PlotterAndExporterDS.PlotAndExportConfigRow row)
        {
            if (row == null) {
                throw new ArgumentNullException("row");
            }

            // A fresh log is built on every call from the product name and three flags passed to
            // its constructor. Its data set is the method's return value.
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions eventLog = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(Common.GetProductName(), true, false, false);

            try
            {
                // Stays raised for the whole rebuild and is lowered in the finally block, so it is
                // reset even when a lookup, a cast or an unknown format throws part way through.
                this.m_UpdatingExportObjectList = true;
                // Shared by every format branch. It becomes true when at least one view row of the
                // current setting is excluded, and each branch resets it to false before its scan
                // so one setting's result never leaks into the next.
                bool subObjectsExist = false;
                // Holds the display name of the child being added and is overwritten for each view
                // row.
                string exportObjectName = string.Empty;

                // With no tree control or an empty tree no node is touched. The finally block
                // still runs and the log's data set is still returned.
                if (this.tvwNavigation != null)
                {
                    if (this.tvwNavigation.Nodes.Count > 0)
                    {
                        // Each top-level node stands for one export setting. Its Tag must hold a
                        // boxed Guid naming the setting row, and its Text must be a name that
                        // ExportFormatFromString accepts.
                        foreach (UltraTreeNode exportObjectNode in this.tvwNavigation.Nodes)
                        {
                            // Old children are removed first so repeated rebuilds don't stack
                            // duplicate children under the same parent. This happens even for
                            // formats that add no children afterwards.
                            exportObjectNode.Nodes.Clear();

                            // The unboxing cast throws if Tag is null or holds anything other than
                            // a Guid. Nodes earlier in the loop are then already rebuilt while
                            // later ones are untouched.
                            Guid exportObjectID = (Guid)exportObjectNode.Tag;
                            // The format is taken from the node's display text, so changing a
                            // node's text changes which branch below handles it.
                            ExportFormat exportFormat = ExportFormatFromString(exportObjectNode.Text);

                            // Every format with view rows follows the same three steps: scan the
                            // views to update the setting flag, set the parent's check state, then
                            // recreate one child for each view. ModelComparison has no view rows
                            // and only gets a parent state.
                            switch (exportFormat)
                            {
                                case ExportFormat.Printer:
                                    subObjectsExist = false;
                                    // First pass over the printer views in sort order. Any
                                    // included view forces the setting's IncludeInExport to true.
                                    // The flag is never set to false here, so a setting already
                                    // marked as included stays included even when none of its
                                    // views are.
                                    foreach (PlotterAndExporterDS.ExportPrinterViewRow exportPrinterViewRow in row.GetSingleExportPrinterSettingRowWithID(exportObjectID).GetExportPrinterViewRowsBySortOrder())
                                    {
                                        if (exportPrinterViewRow.IncludeInExport)
                                        {
                                            row.GetSingleExportPrinterSettingRowWithID(exportObjectID).IncludeInExport = true;
                                        }
                                        else
                                        {
                                            subObjectsExist = true;
                                        }
                                    }
                                    // Parent state is derived from the two results. With three
                                    // views, two included and one excluded, the setting becomes
                                    // included and subObjectsExist is true, so the node is
                                    // Indeterminate. With all three included it is Checked. With
                                    // none included and the setting not already flagged it is
                                    // Unchecked. A setting with no views keeps its stored flag,
                                    // and the node is Checked or Unchecked by that flag alone.
                                    if (row.GetSingleExportPrinterSettingRowWithID(exportObjectID).IncludeInExport)
                                    {
                                        if (subObjectsExist)
                                        {
                                            exportObjectNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportObjectNode.CheckedState = CheckState.Unchecked;
                                    }

                                    // Second pass in the same sort order, so the children appear
                                    // in the order given by the view rows' sort order.
                                    foreach (PlotterAndExporterDS.ExportPrinterViewRow sub in row.GetSingleExportPrinterSettingRowWithID(exportObjectID).GetExportPrinterViewRowsBySortOrder())
                                    {
                                        // The visible name is built from both the format and the
                                        // view row.
                                        exportObjectName = Common.GetExportObjectDisplayName(exportFormat, sub);

                                        // The node key joins the display name with a newly
                                        // generated GUID. This keeps every key distinct even when
                                        // two views share a display name, while the visible text
                                        // stays the bare display name.
                                        UltraTreeNode subExportObjectNode = exportObjectNode.Nodes.Add(exportObjectName + "_" + Guid.NewGuid().ToString(), exportObjectName);

                                        // A child is only ever Checked or Unchecked, never
                                        // Indeterminate, and it mirrors its own row's
                                        // IncludeInExport.
                                        if (sub.IncludeInExport)
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Unchecked;
                                        }

                                        // The view row itself is stored on the child, so the row
                                        // can be reached from the node directly. Parent nodes hold
                                        // the setting's Guid instead.
                                        subExportObjectNode.Tag = sub;
                                    }
                                    break;
                                // PDF branch, the same three steps against the PDF setting and its
                                // PDF view rows. The setting is looked up by ID again at every use
                                // rather than kept in a local, so each lookup must find the same
                                // row.
                                case ExportFormat.PDF:
                                    subObjectsExist = false;
                                    foreach (PlotterAndExporterDS.ExportPDFViewRow exportPDFViewRow in row.GetSingleExportPDFSettingRowWithID(exportObjectID).GetExportPDFViewRowsBySortOrder())
                                    {
                                        if (exportPDFViewRow.IncludeInExport)
                                        {
                                            // As for printers, this only ever raises the setting
                                            // flag. An included PDF setting whose views are all
                                            // excluded stays included.
                                            row.GetSingleExportPDFSettingRowWithID(exportObjectID).IncludeInExport = true;
                                        }
                                        else
                                        {
                                            subObjectsExist = true;
                                        }
                                    }
                                    // For example, four PDF views with one excluded mark the
                                    // setting as included and leave subObjectsExist true, so the
                                    // node shows Indeterminate.
                                    if (row.GetSingleExportPDFSettingRowWithID(exportObjectID).IncludeInExport)
                                    {
                                        if (subObjectsExist)
                                        {
                                            exportObjectNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportObjectNode.CheckedState = CheckState.Unchecked;
                                    }

                                    foreach (PlotterAndExporterDS.ExportPDFViewRow sub in row.GetSingleExportPDFSettingRowWithID(exportObjectID).GetExportPDFViewRowsBySortOrder())
                                    {
                                        exportObjectName = Common.GetExportObjectDisplayName(exportFormat, sub);

                                        // The key gets its own new GUID, so rebuilding the same
                                        // PDF setting twice never reuses a key.
                                        UltraTreeNode subExportObjectNode = exportObjectNode.Nodes.Add(exportObjectName + "_" + Guid.NewGuid().ToString(), exportObjectName);

                                        if (sub.IncludeInExport)
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Unchecked;
                                        }

                                        // Each PDF child keeps its ExportPDFViewRow, so its row
                                        // type differs from children of other formats.
                                        subExportObjectNode.Tag = sub;
                                    }
                                    break;
                                // DWG branch with the same logic, run on the DWG setting and its
                                // DWG view rows.
                                case ExportFormat.DWG:
                                    subObjectsExist = false;
                                    foreach (PlotterAndExporterDS.ExportDWGViewRow exportDWGViewRow in row.GetSingleExportDWGSettingRowWithID(exportObjectID).GetExportDWGViewRowsBySortOrder())
                                    {
                                        if (exportDWGViewRow.IncludeInExport)
                                        {
                                            row.GetSingleExportDWGSettingRowWithID(exportObjectID).IncludeInExport = true;
                                        }
                                        else
                                        {
                                            subObjectsExist = true;
                                        }
                                    }
                                    // A DWG setting with two views, both included, ends with
                                    // subObjectsExist false and the node Checked.
                                    if (row.GetSingleExportDWGSettingRowWithID(exportObjectID).IncludeInExport)
                                    {
                                        if (subObjectsExist)
                                        {
                                            exportObjectNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportObjectNode.CheckedState = CheckState.Unchecked;
                                    }

                                    foreach (PlotterAndExporterDS.ExportDWGViewRow sub in row.GetSingleExportDWGSettingRowWithID(exportObjectID).GetExportDWGViewRowsBySortOrder())
                                    {
                                        exportObjectName = Common.GetExportObjectDisplayName(exportFormat, sub);

                                        // Children are added in the DWG view rows' sort order,
                                        // each with a unique generated key.
                                        UltraTreeNode subExportObjectNode = exportObjectNode.Nodes.Add(exportObjectName + "_" + Guid.NewGuid().ToString(), exportObjectName);

                                        if (sub.IncludeInExport)
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Unchecked;
                                        }

                                        subExportObjectNode.Tag = sub;
                                    }
                                    break;
                                // DXF branch with the same logic, run on the DXF setting and its
                                // DXF view rows.
                                case ExportFormat.DXF:
                                    subObjectsExist = false;
                                    foreach (PlotterAndExporterDS.ExportDXFViewRow exportDXFViewRow in row.GetSingleExportDXFSettingRowWithID(exportObjectID).GetExportDXFViewRowsBySortOrder())
                                    {
                                        if (exportDXFViewRow.IncludeInExport)
                                        {
                                            row.GetSingleExportDXFSettingRowWithID(exportObjectID).IncludeInExport = true;
                                        }
                                        else
                                        {
                                            subObjectsExist = true;
                                        }
                                    }
                                    // If none of the DXF views are included and the setting was
                                    // not already flagged, the flag stays false and the node is
                                    // Unchecked, even though subObjectsExist is true.
                                    if (row.GetSingleExportDXFSettingRowWithID(exportObjectID).IncludeInExport)
                                    {
                                        if (subObjectsExist)
                                        {
                                            exportObjectNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportObjectNode.CheckedState = CheckState.Unchecked;
                                    }

                                    foreach (PlotterAndExporterDS.ExportDXFViewRow sub in row.GetSingleExportDXFSettingRowWithID(exportObjectID).GetExportDXFViewRowsBySortOrder())
                                    {
                                        exportObjectName = Common.GetExportObjectDisplayName(exportFormat, sub);

                                        UltraTreeNode subExportObjectNode = exportObjectNode.Nodes.Add(exportObjectName + "_" + Guid.NewGuid().ToString(), exportObjectName);

                                        if (sub.IncludeInExport)
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Unchecked;
                                        }

                                        // The child holds its ExportDXFViewRow as its tag.
                                        subExportObjectNode.Tag = sub;
                                    }
                                    break;
                                // DGN branch with the same logic, run on the DGN setting and its
                                // DGN view rows.
                                case ExportFormat.DGN:
                                    subObjectsExist = false;
                                    foreach (PlotterAndExporterDS.ExportDGNViewRow exportDGNViewRow in row.GetSingleExportDGNSettingRowWithID(exportObjectID).GetExportDGNViewRowsBySortOrder())
                                    {
                                        if (exportDGNViewRow.IncludeInExport)
                                        {
                                            row.GetSingleExportDGNSettingRowWithID(exportObjectID).IncludeInExport = true;
                                        }
                                        else
                                        {
                                            subObjectsExist = true;
                                        }
                                    }
                                    // With a single included DGN view the setting is flagged and
                                    // the node is Checked. With a single excluded view the node is
                                    // Indeterminate only if the setting was already flagged.
                                    if (row.GetSingleExportDGNSettingRowWithID(exportObjectID).IncludeInExport)
                                    {
                                        if (subObjectsExist)
                                        {
                                            exportObjectNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportObjectNode.CheckedState = CheckState.Unchecked;
                                    }

                                    foreach (PlotterAndExporterDS.ExportDGNViewRow sub in row.GetSingleExportDGNSettingRowWithID(exportObjectID).GetExportDGNViewRowsBySortOrder())
                                    {
                                        exportObjectName = Common.GetExportObjectDisplayName(exportFormat, sub);

                                        UltraTreeNode subExportObjectNode = exportObjectNode.Nodes.Add(exportObjectName + "_" + Guid.NewGuid().ToString(), exportObjectName);

                                        if (sub.IncludeInExport)
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Unchecked;
                                        }

                                        // The child holds its ExportDGNViewRow as its tag.
                                        subExportObjectNode.Tag = sub;
                                    }
                                    break;
                                // DWF branch. It reads the DWFDWFx setting and its DWFDWFx view
                                // rows, found by the same setting ID taken from the node's tag.
                                case ExportFormat.DWF:
                                    subObjectsExist = false;
                                    foreach (PlotterAndExporterDS.ExportDWFDWFxViewRow exportDWFViewRow in row.GetSingleExportDWFDWFxSettingRowWithID(exportObjectID).GetExportDWFDWFxViewRowsBySortOrder())
                                    {
                                        if (exportDWFViewRow.IncludeInExport)
                                        {
                                            row.GetSingleExportDWFDWFxSettingRowWithID(exportObjectID).IncludeInExport = true;
                                        }
                                        else
                                        {
                                            subObjectsExist = true;
                                        }
                                    }
                                    // The same rule as the other branches decides between
                                    // Indeterminate, Checked and Unchecked for the DWF node.
                                    if (row.GetSingleExportDWFDWFxSettingRowWithID(exportObjectID).IncludeInExport)
                                    {
                                        if (subObjectsExist)
                                        {
                                            exportObjectNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportObjectNode.CheckedState = CheckState.Unchecked;
                                    }

                                    foreach (PlotterAndExporterDS.ExportDWFDWFxViewRow sub in row.GetSingleExportDWFDWFxSettingRowWithID(exportObjectID).GetExportDWFDWFxViewRowsBySortOrder())
                                    {
                                        exportObjectName = Common.GetExportObjectDisplayName(exportFormat, sub);

                                        UltraTreeNode subExportObjectNode = exportObjectNode.Nodes.Add(exportObjectName + "_" + Guid.NewGuid().ToString(), exportObjectName);

                                        if (sub.IncludeInExport)
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Unchecked;
                                        }

                                        // The child holds its ExportDWFDWFxViewRow as its tag.
                                        subExportObjectNode.Tag = sub;
                                    }
                                    break;
                                // ModelComparison nodes get no children and can't be
                                // Indeterminate. Their state copies the setting's IncludeInExport,
                                // and this branch leaves that flag unchanged.
                                case ExportFormat.ModelComparison:
                                    if (row.GetSingleExportModelCompareSettingRowWithID(exportObjectID).IncludeInExport)
                                    {
                                        exportObjectNode.CheckedState = CheckState.Checked;
                                    }
                                    else
                                    {
                                        exportObjectNode.CheckedState = CheckState.Unchecked;
                                    }
                                    break;
                                // Navisworks branch with the same logic, run on the Navisworks
                                // setting and its view rows.
                                case ExportFormat.Navisworks:
                                    subObjectsExist = false;
                                    foreach (PlotterAndExporterDS.ExportNavisworksViewRow exportNavisworksViewRow in row.GetSingleExportNavisworksSettingRowWithID(exportObjectID).GetExportNavisworksViewRowsBySortOrder())
                                    {
                                        if (exportNavisworksViewRow.IncludeInExport)
                                        {
                                            row.GetSingleExportNavisworksSettingRowWithID(exportObjectID).IncludeInExport = true;
                                        }
                                        else
                                        {
                                            subObjectsExist = true;
                                        }
                                    }
                                    // Five Navisworks views with only the first included flag the
                                    // setting and show Indeterminate, since four are excluded.
                                    if (row.GetSingleExportNavisworksSettingRowWithID(exportObjectID).IncludeInExport)
                                    {
                                        if (subObjectsExist)
                                        {
                                            exportObjectNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportObjectNode.CheckedState = CheckState.Unchecked;
                                    }

                                    foreach (PlotterAndExporterDS.ExportNavisworksViewRow sub in row.GetSingleExportNavisworksSettingRowWithID(exportObjectID).GetExportNavisworksViewRowsBySortOrder())
                                    {
                                        exportObjectName = Common.GetExportObjectDisplayName(exportFormat, sub);

                                        UltraTreeNode subExportObjectNode = exportObjectNode.Nodes.Add(exportObjectName + "_" + Guid.NewGuid().ToString(), exportObjectName);

                                        if (sub.IncludeInExport)
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Unchecked;
                                        }

                                        // The child holds its ExportNavisworksViewRow as its tag.
                                        subExportObjectNode.Tag = sub;
                                    }
                                    break;
                                // IFC branch with the same logic, run on the IFC setting and its
                                // IFC view rows.
                                case ExportFormat.IFC:
                                    subObjectsExist = false;
                                    foreach (PlotterAndExporterDS.ExportIFCViewRow exportIFCViewRow in row.GetSingleExportIFCSettingRowWithID(exportObjectID).GetExportIFCViewRowsBySortOrder())
                                    {
                                        if (exportIFCViewRow.IncludeInExport)
                                        {
                                            row.GetSingleExportIFCSettingRowWithID(exportObjectID).IncludeInExport = true;
                                        }
                                        else
                                        {
                                            subObjectsExist = true;
                                        }
                                    }
                                    // The IFC node's state follows the same rule: included with an
                                    // excluded view gives Indeterminate, included with none
                                    // excluded gives Checked, and not included gives Unchecked.
                                    if (row.GetSingleExportIFCSettingRowWithID(exportObjectID).IncludeInExport)
                                    {
                                        if (subObjectsExist)
                                        {
                                            exportObjectNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportObjectNode.CheckedState = CheckState.Unchecked;
                                    }

                                    foreach (PlotterAndExporterDS.ExportIFCViewRow sub in row.GetSingleExportIFCSettingRowWithID(exportObjectID).GetExportIFCViewRowsBySortOrder())
                                    {
                                        exportObjectName = Common.GetExportObjectDisplayName(exportFormat, sub);

                                        UltraTreeNode subExportObjectNode = exportObjectNode.Nodes.Add(exportObjectName + "_" + Guid.NewGuid().ToString(), exportObjectName);

                                        if (sub.IncludeInExport)
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Unchecked;
                                        }

                                        // The child holds its ExportIFCViewRow as its tag.
                                        subExportObjectNode.Tag = sub;
                                    }
                                    break;
                                // FBX branch with the same logic, run on the FBX setting and its
                                // FBX view rows.
                                case ExportFormat.FBX:
                                    subObjectsExist = false;
                                    foreach (PlotterAndExporterDS.ExportFBXViewRow exportFBXViewRow in row.GetSingleExportFBXSettingRowWithID(exportObjectID).GetExportFBXViewRowsBySortOrder())
                                    {
                                        if (exportFBXViewRow.IncludeInExport)
                                        {
                                            row.GetSingleExportFBXSettingRowWithID(exportObjectID).IncludeInExport = true;
                                        }
                                        else
                                        {
                                            subObjectsExist = true;
                                        }
                                    }
                                    // If the FBX setting has no view rows, subObjectsExist stays
                                    // false and the node is Checked or Unchecked purely by the
                                    // stored flag.
                                    if (row.GetSingleExportFBXSettingRowWithID(exportObjectID).IncludeInExport)
                                    {
                                        if (subObjectsExist)
                                        {
                                            exportObjectNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportObjectNode.CheckedState = CheckState.Unchecked;
                                    }

                                    foreach (PlotterAndExporterDS.ExportFBXViewRow sub in row.GetSingleExportFBXSettingRowWithID(exportObjectID).GetExportFBXViewRowsBySortOrder())
                                    {
                                        exportObjectName = Common.GetExportObjectDisplayName(exportFormat, sub);

                                        UltraTreeNode subExportObjectNode = exportObjectNode.Nodes.Add(exportObjectName + "_" + Guid.NewGuid().ToString(), exportObjectName);

                                        if (sub.IncludeInExport)
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            subExportObjectNode.CheckedState = CheckState.Unchecked;
                                        }

                                        // The child holds its ExportFBXViewRow as its tag.
                                        subExportObjectNode.Tag = sub;
                                    }
                                    break;
                                // A format value with no branch above throws here. This stops the
                                // rebuild for the remaining top-level nodes, while the finally
                                // block still resets the flag and refreshes the form.
                                default:
                                    throw new Exception(String.Format("Support for ExportFormat of the type '{0}' was not found within the executing code.", ExportFormatUtils.GetDisplayName(exportFormat)));
                            }
                        }
                    }

                }
            }
            catch
            {
                // Rethrows the same exception with its stack trace intact. Only the finally
                // block's cleanup runs on the way out.
                throw;
            }
            finally
            {
                // The flag is cleared first, then EnableOrDisableMainForm runs on both the success
                // and the failure path.
                this.m_UpdatingExportObjectList = false;
                EnableOrDisableMainForm();
            }

            // Reached only when no exception escaped. The log's data set goes back to the caller,
            // and CheckConfigurationValues passes it on unchanged.
            return eventLog.EventLoggingDS;
        }
    }
}
