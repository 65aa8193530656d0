/*
 * Rebuilds three Infragistics trees on the main form from configuration rows and from the view
 * types found in the model. The export-format pass walks each ExportFormat value, replaces the
 * children of its matching top node in m_uxPDF3DFormatsTree with one node per view row, and
 * derives the parent's check state from the rows' IncludeInExport flags. It holds m_bIsPopulating
 * true while doing so and calls UpdateUIState afterwards. The two view-type passes refresh
 * ViewTypeCache, add fixed group nodes, then add one child per model view type that has a row in
 * the dashboard ViewType table, keeping those children in list fields for later lookup.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Revit2 = Autodesk.Revit.DB;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.DashboardData;
using System.Runtime.InteropServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Util.LoggingTools;
using Autodesk.Revit.UI.Selection;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Authentication.Shared;

namespace TELBEZO.RET.PlotterAndExporter
{
    partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills the export-format tree from one configuration row and returns the EventLoggingDS
        /// of a logging helper created here; nothing in this method adds entries to it. Besides
        /// changing the UI it can write to the data: for each format whose view rows include at
        /// least one IncludeInExport row, the format's single setting row gets IncludeInExport set
        /// to true. The flag is never set back to false here, so a setting row that arrives true
        /// stays true.
        /// </summary>
        private EventLoggingDS GetDefaultExportSettingsFromRow(PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow)
        {
            // A null row is rejected before m_bIsPopulating is raised, so the finally block does
            // not run and UpdateUIState is not called for this case.
            if (plotAndExportConfigRow == null)
            {
                throw new ArgumentNullException("plotAndExportConfigRow");
            }


            // The helper is built before the try block, so it exists whatever happens inside it;
            // its constructor arguments are the product name and three flags, passed as they
            // stand.
            var eventLoggingDSFunctions = new EventLoggingDSFunctions(Common.GetProductName(), true, false, false);



            try
            {
                // Raised for the whole rebuild; the finally block clears it even when the default
                // case throws for an unhandled format, so an exception cannot leave it set.
                m_bIsPopulating = true;

                // Reused for every child node of every format: it holds the suffix text that
                // becomes both the node text and the first part of the node key.
                string sFileFormatExtension = string.Empty;
                var exportFormat = 0;

                // Every format value is visited, including ones with no node in the tree; those
                // are skipped by the null check below rather than reaching the default case.
                foreach (ExportFormat exportFormatObject in Enum.GetValues(typeof(ExportFormat)))
                {
                    // The integer form of the format is used only to build the lookup key for the
                    // top-level node.
                    exportFormat = (int)exportFormatObject;

                    // Top-level format nodes are looked up by the format's integer value as a
                    // string, e.g. a format whose value is 3 is found under key "3".
                    var exportFormatNode = m_uxPDF3DFormatsTree.GetNodeByKey(exportFormat.ToString());



                    // A null result means the tree has no node for this format, so its rows are
                    // neither shown nor counted and the setting row's flag is not touched.
                    if (exportFormatNode != null)
                    {
                        // Old children are cleared before re-adding, so calling this method twice
                        // does not duplicate rows; the new nodes get fresh GUID keys each time.
                        exportFormatNode.Nodes.Clear();

                        switch ((ExportFormat)exportFormatObject)
                        {
                            // Two passes over the same sorted view rows: the first settles the
                            // parent state, the second builds the children. Worked example: three
                            // rows with IncludeInExport true, false, true set the setting row's
                            // flag to true and anyPrintSettingsUnChecked to true, so the Print
                            // node becomes Indeterminate.
                            case ExportFormat.Print:
                                {
                                    // Becomes true as soon as any row is excluded; with no rows at
                                    // all it stays false.
                                    var anyPrintSettingsUnChecked = false;

                                    foreach (var exportPrinterViewRow in plotAndExportConfigRow.GetSingleExportPrinterSettingRow().GetExportPrinterViewRowsBySortOrder())
                                    {
                                        if (exportPrinterViewRow.IncludeInExport)
                                        {
                                            // Only ever sets the flag to true; a run of
                                            // all-excluded rows leaves whatever value the setting
                                            // row already had.
                                            plotAndExportConfigRow.GetSingleExportPrinterSettingRow().IncludeInExport = true;
                                        }
                                        else
                                        {
                                            anyPrintSettingsUnChecked = true;
                                        }
                                    }


                                    // The outcome depends on the setting row's flag, not only on
                                    // the rows: if the flag was already true and every row is
                                    // excluded, the node is Indeterminate; if there are no rows
                                    // and the flag is true, it is Checked; if the flag is false
                                    // and no row is included, it is Unchecked.
                                    if (plotAndExportConfigRow.GetSingleExportPrinterSettingRow().IncludeInExport)
                                    {
                                        if (anyPrintSettingsUnChecked)
                                        {
                                            exportFormatNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportFormatNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportFormatNode.CheckedState = CheckState.Unchecked;
                                    }


                                    // Second pass over the same rows in the same sort order; each
                                    // row becomes exactly one child node.
                                    foreach (var exportPrinterViewRow in plotAndExportConfigRow.GetSingleExportPrinterSettingRow().GetExportPrinterViewRowsBySortOrder())
                                    {
                                        // The suffix is computed from the format and the row and
                                        // serves as the child's visible text.
                                        sFileFormatExtension = Common.GetPrintedFileNameHeuristicDescriptionSuffix(exportFormatObject, exportPrinterViewRow);

                                        // The key joins the suffix, NodeKeyPrefixDelimiter and a
                                        // new GUID, so two rows that produce the same suffix still
                                        // get distinct keys: a suffix X gives X, then the
                                        // delimiter, then a fresh GUID.
                                        var printNode = exportFormatNode.Nodes.Add(sFileFormatExtension + NodeKeyPrefixDelimiter + Guid.NewGuid(),
                                                                                   sFileFormatExtension);
                                        // Unlike the parent, each child holds only Checked or
                                        // Unchecked, mirroring its own row's IncludeInExport.
                                        if (exportPrinterViewRow.IncludeInExport)
                                        {
                                            printNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            printNode.CheckedState = CheckState.Unchecked;
                                        }

                                        // Tagging the node with its view row ties the tree entry
                                        // back to the data row it was built from.
                                        printNode.Tag = exportPrinterViewRow;
                                    }

                                    break;
                                }

                            // Same two-pass pattern as Print, against the PDF setting row and its
                            // view rows. Example: two PDF rows, both included, give Checked; if
                            // the setting row was false and both rows are excluded, the node is
                            // Unchecked and the flag stays false.
                            case ExportFormat.PDF:
                                {
                                    var anyPDFSettingsUnChecked = false;

                                    foreach (var exportPDFViewRow in plotAndExportConfigRow.GetSingleExportPDFSettingRow().GetExportPDFViewRowsBySortOrder())
                                    {
                                        if (exportPDFViewRow.IncludeInExport)
                                        {
                                            plotAndExportConfigRow.GetSingleExportPDFSettingRow().IncludeInExport = true;
                                        }
                                        else
                                        {
                                            anyPDFSettingsUnChecked = true;
                                        }
                                    }


                                    // The setting row is read again after the first loop, so any
                                    // true written there is already reflected in this test.
                                    if (plotAndExportConfigRow.GetSingleExportPDFSettingRow().IncludeInExport)
                                    {
                                        if (anyPDFSettingsUnChecked)
                                        {
                                            exportFormatNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportFormatNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportFormatNode.CheckedState = CheckState.Unchecked;
                                    }


                                    foreach (var exportPDFViewRow in plotAndExportConfigRow.GetSingleExportPDFSettingRow().GetExportPDFViewRowsBySortOrder())
                                    {
                                        sFileFormatExtension = Common.GetPrintedFileNameHeuristicDescriptionSuffix(exportFormatObject, exportPDFViewRow);

                                        var pdfNode = exportFormatNode.Nodes.Add(sFileFormatExtension + NodeKeyPrefixDelimiter + Guid.NewGuid(),
                                                                                 sFileFormatExtension);

                                        if (exportPDFViewRow.IncludeInExport)
                                        {
                                            pdfNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            pdfNode.CheckedState = CheckState.Unchecked;
                                        }

                                        pdfNode.Tag = exportPDFViewRow;
                                    }

                                    break;
                                }

                            // DWG follows the same rules; with an empty view-row list both loops
                            // add nothing and the parent is Checked or Unchecked purely from the
                            // setting row's existing flag.
                            case ExportFormat.DWG:
                                {
                                    var anyDWGSettingsUnChecked = false;

                                    foreach (var exportDWGViewRow in plotAndExportConfigRow.GetSingleExportDWGSettingRow().GetExportDWGViewRowsBySortOrder())
                                    {
                                        if (exportDWGViewRow.IncludeInExport)
                                        {
                                            plotAndExportConfigRow.GetSingleExportDWGSettingRow().IncludeInExport = true;
                                        }
                                        else
                                        {
                                            anyDWGSettingsUnChecked = true;
                                        }
                                    }


                                    if (plotAndExportConfigRow.GetSingleExportDWGSettingRow().IncludeInExport)
                                    {
                                        if (anyDWGSettingsUnChecked)
                                        {
                                            exportFormatNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportFormatNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportFormatNode.CheckedState = CheckState.Unchecked;
                                    }


                                    // Each DWG child is tagged with its DWG view row, so code
                                    // reading Tag on these nodes gets that row type.
                                    foreach (var exportDWGViewRow in plotAndExportConfigRow.GetSingleExportDWGSettingRow().GetExportDWGViewRowsBySortOrder())
                                    {
                                        sFileFormatExtension = Common.GetPrintedFileNameHeuristicDescriptionSuffix(exportFormatObject, exportDWGViewRow);

                                        var dwgNode = exportFormatNode.Nodes.Add(sFileFormatExtension + NodeKeyPrefixDelimiter + Guid.NewGuid(),
                                                                                 sFileFormatExtension);

                                        if (exportDWGViewRow.IncludeInExport)
                                        {
                                            dwgNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            dwgNode.CheckedState = CheckState.Unchecked;
                                        }

                                        dwgNode.Tag = exportDWGViewRow;
                                    }

                                    break;
                                }

                            // DXF uses its own setting row; one excluded row on a setting row
                            // already flagged true yields Indeterminate even when no DXF row is
                            // included.
                            case ExportFormat.DXF:
                                {
                                    var anyDXFSettingsUnChecked = false;

                                    foreach (var exportDXFViewRow in plotAndExportConfigRow.GetSingleExportDXFSettingRow().GetExportDXFViewRowsBySortOrder())
                                    {
                                        if (exportDXFViewRow.IncludeInExport)
                                        {
                                            plotAndExportConfigRow.GetSingleExportDXFSettingRow().IncludeInExport = true;
                                        }
                                        else
                                        {
                                            anyDXFSettingsUnChecked = true;
                                        }
                                    }


                                    if (plotAndExportConfigRow.GetSingleExportDXFSettingRow().IncludeInExport)
                                    {
                                        if (anyDXFSettingsUnChecked)
                                        {
                                            exportFormatNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportFormatNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportFormatNode.CheckedState = CheckState.Unchecked;
                                    }


                                    // Children appear in the order returned by
                                    // GetExportDXFViewRowsBySortOrder, the same order used by the
                                    // first pass.
                                    foreach (var exportDXFViewRow in plotAndExportConfigRow.GetSingleExportDXFSettingRow().GetExportDXFViewRowsBySortOrder())
                                    {
                                        sFileFormatExtension = Common.GetPrintedFileNameHeuristicDescriptionSuffix(exportFormatObject, exportDXFViewRow);

                                        var dxfNode = exportFormatNode.Nodes.Add(sFileFormatExtension + NodeKeyPrefixDelimiter + Guid.NewGuid(),
                                                                                 sFileFormatExtension);

                                        if (exportDXFViewRow.IncludeInExport)
                                        {
                                            dxfNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            dxfNode.CheckedState = CheckState.Unchecked;
                                        }

                                        dxfNode.Tag = exportDXFViewRow;
                                    }

                                    break;
                                }

                            // DGN is handled the same way; each row's suffix comes from the shared
                            // helper with the DGN format as its first argument.
                            case ExportFormat.DGN:
                                {
                                    var anyDGNSettingsUnChecked = false;

                                    foreach (var exportDGNViewRow in plotAndExportConfigRow.GetSingleExportDGNSettingRow().GetExportDGNViewRowsBySortOrder())
                                    {
                                        if (exportDGNViewRow.IncludeInExport)
                                        {
                                            plotAndExportConfigRow.GetSingleExportDGNSettingRow().IncludeInExport = true;
                                        }
                                        else
                                        {
                                            anyDGNSettingsUnChecked = true;
                                        }
                                    }


                                    if (plotAndExportConfigRow.GetSingleExportDGNSettingRow().IncludeInExport)
                                    {
                                        if (anyDGNSettingsUnChecked)
                                        {
                                            exportFormatNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportFormatNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportFormatNode.CheckedState = CheckState.Unchecked;
                                    }


                                    foreach (var exportDGNViewRow in plotAndExportConfigRow.GetSingleExportDGNSettingRow().GetExportDGNViewRowsBySortOrder())
                                    {
                                        sFileFormatExtension = Common.GetPrintedFileNameHeuristicDescriptionSuffix(exportFormatObject, exportDGNViewRow);

                                        var dgnNode = exportFormatNode.Nodes.Add(sFileFormatExtension + NodeKeyPrefixDelimiter + Guid.NewGuid(),
                                                                                 sFileFormatExtension);

                                        if (exportDGNViewRow.IncludeInExport)
                                        {
                                            dgnNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            dgnNode.CheckedState = CheckState.Unchecked;
                                        }

                                        dgnNode.Tag = exportDGNViewRow;
                                    }

                                    break;
                                }

                            // This case reads the DWFDWFx setting row and its DWFDWFx view rows;
                            // the first loop's variable is named as a setting row, but it iterates
                            // the same view rows as the second loop.
                            case ExportFormat.DWF:
                                {
                                    var anyDWFSettingsUnChecked = false;

                                    foreach (var exportDWFSettingRow in plotAndExportConfigRow.GetSingleExportDWFDWFxSettingRow().GetExportDWFDWFxViewRowsBySortOrder())
                                    {
                                        if (exportDWFSettingRow.IncludeInExport)
                                        {
                                            plotAndExportConfigRow.GetSingleExportDWFDWFxSettingRow().IncludeInExport = true;
                                        }
                                        else
                                        {
                                            anyDWFSettingsUnChecked = true;
                                        }
                                    }


                                    // Example: four DWFDWFx rows with one excluded and three
                                    // included give Indeterminate; all four included give Checked.
                                    if (plotAndExportConfigRow.GetSingleExportDWFDWFxSettingRow().IncludeInExport)
                                    {
                                        if (anyDWFSettingsUnChecked)
                                        {
                                            exportFormatNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportFormatNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportFormatNode.CheckedState = CheckState.Unchecked;
                                    }


                                    foreach (var exportDWFViewRow in plotAndExportConfigRow.GetSingleExportDWFDWFxSettingRow().GetExportDWFDWFxViewRowsBySortOrder())
                                    {
                                        sFileFormatExtension = Common.GetPrintedFileNameHeuristicDescriptionSuffix(exportFormatObject, exportDWFViewRow);

                                        var dwfSettingNode = exportFormatNode.Nodes.Add(sFileFormatExtension + NodeKeyPrefixDelimiter + Guid.NewGuid(),
                                                                                        sFileFormatExtension);

                                        if (exportDWFViewRow.IncludeInExport)
                                        {
                                            dwfSettingNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            dwfSettingNode.CheckedState = CheckState.Unchecked;
                                        }

                                        dwfSettingNode.Tag = exportDWFViewRow;
                                    }

                                    break;
                                }

                            // ModelCompare has no view rows here: the node state comes from the
                            // setting row's flag alone, it is never Indeterminate, and its
                            // children stay cleared since none are added.
                            case ExportFormat.ModelCompare:
                                {
                                    if (plotAndExportConfigRow.GetSingleExportModelCompareSettingRow().IncludeInExport)
                                    {
                                        exportFormatNode.CheckedState = CheckState.Checked;
                                    }
                                    else
                                    {
                                        exportFormatNode.CheckedState = CheckState.Unchecked;
                                    }

                                    break;
                                }

                            // NWC reads the Navisworks setting row and its view rows and follows
                            // the same flag and check-state rules as Print.
                            case ExportFormat.NWC:
                                {
                                    var anyNavisworksSettingsUnChecked = false;

                                    foreach (var exportNavisworksSettingsRow in plotAndExportConfigRow.GetSingleExportNavisworksSettingRow().GetExportNavisworksViewRowsBySortOrder())
                                    {
                                        if (exportNavisworksSettingsRow.IncludeInExport)
                                        {
                                            plotAndExportConfigRow.GetSingleExportNavisworksSettingRow().IncludeInExport = true;
                                        }
                                        else
                                        {
                                            anyNavisworksSettingsUnChecked = true;
                                        }
                                    }


                                    if (plotAndExportConfigRow.GetSingleExportNavisworksSettingRow().IncludeInExport)
                                    {
                                        if (anyNavisworksSettingsUnChecked)
                                        {
                                            exportFormatNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportFormatNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportFormatNode.CheckedState = CheckState.Unchecked;
                                    }


                                    // Each Navisworks row becomes one child keyed by its suffix
                                    // plus a GUID and tagged with the row.
                                    foreach (var exportNavisworksSettingsRow in plotAndExportConfigRow.GetSingleExportNavisworksSettingRow().GetExportNavisworksViewRowsBySortOrder())
                                    {
                                        sFileFormatExtension = Common.GetPrintedFileNameHeuristicDescriptionSuffix(exportFormatObject, exportNavisworksSettingsRow);

                                        var exportNavisworksSettingsNode = exportFormatNode.Nodes.Add(sFileFormatExtension + NodeKeyPrefixDelimiter + Guid.NewGuid(),
                                                                                                      sFileFormatExtension);

                                        if (exportNavisworksSettingsRow.IncludeInExport)
                                        {
                                            exportNavisworksSettingsNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            exportNavisworksSettingsNode.CheckedState = CheckState.Unchecked;
                                        }

                                        exportNavisworksSettingsNode.Tag = exportNavisworksSettingsRow;
                                    }

                                    break;
                                }

                            // IFC builds its children with the same pattern; the nodes carry IFC
                            // view rows as tags.
                            case ExportFormat.IFC:
                                {
                                    var anyIFCSettingsUnChecked = false;

                                    foreach (var exportIFCViewRow in plotAndExportConfigRow.GetSingleExportIFCSettingRow().GetExportIFCViewRowsBySortOrder())
                                    {
                                        if (exportIFCViewRow.IncludeInExport)
                                        {
                                            plotAndExportConfigRow.GetSingleExportIFCSettingRow().IncludeInExport = true;
                                        }
                                        else
                                        {
                                            anyIFCSettingsUnChecked = true;
                                        }
                                    }


                                    if (plotAndExportConfigRow.GetSingleExportIFCSettingRow().IncludeInExport)
                                    {
                                        if (anyIFCSettingsUnChecked)
                                        {
                                            exportFormatNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportFormatNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportFormatNode.CheckedState = CheckState.Unchecked;
                                    }


                                    foreach (var exportIFCViewRow in plotAndExportConfigRow.GetSingleExportIFCSettingRow().GetExportIFCViewRowsBySortOrder())
                                    {
                                        sFileFormatExtension = Common.GetPrintedFileNameHeuristicDescriptionSuffix(exportFormatObject, exportIFCViewRow);

                                        var pdfNode = exportFormatNode.Nodes.Add(sFileFormatExtension + NodeKeyPrefixDelimiter + Guid.NewGuid(),
                                                                                 sFileFormatExtension);

                                        if (exportIFCViewRow.IncludeInExport)
                                        {
                                            pdfNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            pdfNode.CheckedState = CheckState.Unchecked;
                                        }

                                        pdfNode.Tag = exportIFCViewRow;
                                    }

                                    break;
                                }

                            // FBX follows the same rules; as elsewhere, the child order follows
                            // the sorted view rows of its setting row.
                            case ExportFormat.FBX:
                                {
                                    var anyFBXSettingsUnChecked = false;

                                    foreach (var exportFBXViewRow in plotAndExportConfigRow.GetSingleExportFBXSettingRow().GetExportFBXViewRowsBySortOrder())
                                    {
                                        if (exportFBXViewRow.IncludeInExport)
                                        {
                                            plotAndExportConfigRow.GetSingleExportFBXSettingRow().IncludeInExport = true;
                                        }
                                        else
                                        {
                                            anyFBXSettingsUnChecked = true;
                                        }
                                    }


                                    if (plotAndExportConfigRow.GetSingleExportFBXSettingRow().IncludeInExport)
                                    {
                                        if (anyFBXSettingsUnChecked)
                                        {
                                            exportFormatNode.CheckedState = CheckState.Indeterminate;
                                        }
                                        else
                                        {
                                            exportFormatNode.CheckedState = CheckState.Checked;
                                        }
                                    }
                                    else
                                    {
                                        exportFormatNode.CheckedState = CheckState.Unchecked;
                                    }


                                    foreach (var exportFBXSettingsRow in plotAndExportConfigRow.GetSingleExportFBXSettingRow().GetExportFBXViewRowsBySortOrder())
                                    {
                                        sFileFormatExtension = Common.GetPrintedFileNameHeuristicDescriptionSuffix(exportFormatObject, exportFBXSettingsRow);

                                        var fbxSettingNode = exportFormatNode.Nodes.Add(sFileFormatExtension + NodeKeyPrefixDelimiter + Guid.NewGuid(),
                                                                                        sFileFormatExtension);

                                        if (exportFBXSettingsRow.IncludeInExport)
                                        {
                                            fbxSettingNode.CheckedState = CheckState.Checked;
                                        }
                                        else
                                        {
                                            fbxSettingNode.CheckedState = CheckState.Unchecked;
                                        }

                                        fbxSettingNode.Tag = exportFBXSettingsRow;
                                    }

                                    break;
                                }

                            // Any format that has a node in the tree but no case here throws,
                            // naming the format by its display name; formats without a node never
                            // reach this point.
                            default:
                                {
                                    throw new Exception(string.Format("{0} has no handler.",
                                                                      ExportFormatUtils.GetDisplayName((ExportFormat)exportFormatObject)));
                                }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // UpdateUIState runs after the flag is lowered and runs on failure as well as on
                // success.
                m_bIsPopulating = false;
                UpdateUIState();
            }





            // Reached only if no exception escaped; returns the log set of the helper created at
            // the start.
            return eventLoggingDSFunctions.EventLoggingDS;
        }

        /// <summary>
        /// Rebuilds m_uxViewTypesTree with four top-level nodes and fills the Assemblies node with
        /// one child per view type in the model, other than sheets and legends, that has a matching
        /// row in the dashboard ViewType table. The four group nodes carry null tags; only the
        /// per-type children carry a ViewType tag, which is how the two kinds of node can be told
        /// apart.
        /// </summary>
        private void PopulateViewTypesTree()
        {
            // Clearing first means the node fields below are replaced on each call, and node
            // references kept from an earlier call no longer belong to this tree's contents.
            m_uxViewTypesTree.Nodes.Clear();


            ViewTypeCache.Refresh();
            var sortedViewTypesInModel = ViewTypeFunctions.GetSortedViewTypes(true);


            // Group nodes use fixed text keys, or the ViewType value as a string for Legends and
            // Drawings & Sheets; their null Tag marks them as groups rather than view types.
            m_viewsRootNode = new UltraTreeNode("Assemblies", "Assemblies")
                              {
                                  Tag = null
                              };
            m_viewsRootNode.Override.SelectionType = SelectType.Single;
            m_uxViewTypesTree.Nodes.Add(m_viewsRootNode);

            m_legendsNode = new UltraTreeNode(((int)ViewType.Legend).ToString(), "Legends")
                            {
                                Tag = null
                            };
            m_legendsNode.Override.SelectionType = SelectType.Single;
            m_uxViewTypesTree.Nodes.Add(m_legendsNode);

            m_sheetsNode = new UltraTreeNode(((int)ViewType.DrawingSheet).ToString(), "Drawings & Sheets")
                           {
                               Tag = null
                           };
            m_sheetsNode.Override.SelectionType = SelectType.Single;
            m_uxViewTypesTree.Nodes.Add(m_sheetsNode);

            // The Other Views node gets no children in this method.
            m_otherViewsNode = new UltraTreeNode("Other", "Other Views")
                               {
                                   Tag = null
                               };
            m_otherViewsNode.Override.SelectionType = SelectType.Single;
            m_uxViewTypesTree.Nodes.Add(m_otherViewsNode);

            // A fresh list on each call holds only the per-type children, not the group nodes, in
            // the order they were added.
            m_viewTypeNodeList = new List<UltraTreeNode>();

            // The loop follows the order returned by GetSortedViewTypes, which becomes the child
            // order under Assemblies.
            foreach (var viewTypeInModel in sortedViewTypesInModel)
            {
                switch (viewTypeInModel)
                {
                    // Sheets and legends are skipped here because they already have their own
                    // top-level nodes.
                    case ViewType.DrawingSheet:
                        break;
                    case ViewType.Legend:
                        break;
                    default:
                        {
                            // A view type with no row in the dashboard ViewType table is left out
                            // of both the tree and the list.
                            var viewRow = ViewTypeTableExtensions.FindByViewType(Common.GetRevitPrintSchedulingDashboardDS().ViewType, viewTypeInModel);
                            if (viewRow != null)
                            {
                                // The child key is the row's ID as a string and its text the row's
                                // DisplayName; the Tag keeps the view type value itself.
                                var viewNode = new UltraTreeNode(viewRow.ID.ToString(), viewRow.DisplayName)
                                               {
                                                   Tag = viewTypeInModel
                                               };
                                viewNode.Override.SelectionType = SelectType.Single;
                                m_viewsRootNode.Nodes.Add(viewNode);
                                m_viewTypeNodeList.Add(viewNode);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the filter counterpart of the view-types tree: three top-level nodes (Assemblies,
        /// Legends, Drawings &amp; Sheets) and no Other node. Unlike the other tree, the Legends
        /// and sheets group nodes carry their ViewType as Tag, and Assemblies starts with an All
        /// child tagged ViewType.Undefined, so every node except the Assemblies root maps to a
        /// ViewType value.
        /// </summary>
        private void PopulateViewTypeFilterTree()
        {
            m_uxViewTypeFilterTree.Nodes.Clear();


            ViewTypeCache.Refresh();
            var sortedViewTypesInModel = ViewTypeFunctions.GetSortedViewTypes(true);


            m_filterViewsRootNode = new UltraTreeNode("Assemblies", "Assemblies")
                                    {
                                        Tag = null
                                    };
            m_filterViewsRootNode.Override.SelectionType = SelectType.Single;
            m_uxViewTypeFilterTree.Nodes.Add(m_filterViewsRootNode);

            // Tagged with its ViewType, in contrast to the null tag on the matching node of the
            // other tree.
            m_filterLegendsNode = new UltraTreeNode(((int)ViewType.Legend).ToString(), "Legends")
                                  {
                                      Tag = ViewType.Legend
                                  };
            m_filterLegendsNode.Override.SelectionType = SelectType.Single;
            m_uxViewTypeFilterTree.Nodes.Add(m_filterLegendsNode);

            m_filterSheetsNode = new UltraTreeNode(((int)ViewType.DrawingSheet).ToString(), "Drawings & Sheets")
                                 {
                                     Tag = ViewType.DrawingSheet
                                 };
            m_filterSheetsNode.Override.SelectionType = SelectType.Single;
            m_uxViewTypeFilterTree.Nodes.Add(m_filterSheetsNode);

            // All is added as the first child of Assemblies, before any per-type node, and is kept
            // out of m_filterViewTypeNodeList.
            m_filterAllNode = new UltraTreeNode("All", "All")
                              {
                                  Tag = ViewType.Undefined
                              };
            m_filterAllNode.Override.SelectionType = SelectType.Single;
            m_filterViewsRootNode.Nodes.Add(m_filterAllNode);

            // Holds only the per-type filter children; All and the group nodes are reached through
            // their own fields.
            m_filterViewTypeNodeList = new List<UltraTreeNode>();

            foreach (var viewTypeInModel in sortedViewTypesInModel)
            {
                switch (viewTypeInModel)
                {
                    case ViewType.DrawingSheet:
                        break;
                    case ViewType.Legend:
                        break;
                    default:
                        {
                            // Same lookup rule as the other tree: a view type without a dashboard
                            // row produces no filter node.
                            var viewRow = ViewTypeTableExtensions.FindByViewType(Common.GetRevitPrintSchedulingDashboardDS().ViewType, viewTypeInModel);

                            if (viewRow != null)
                            {
                                var viewNode = new UltraTreeNode(viewRow.ID.ToString(), viewRow.DisplayName)
                                               {
                                                   Tag = viewTypeInModel
                                               };
                                viewNode.Override.SelectionType = SelectType.Single;
                                // Per-type children follow All under Assemblies, in the sorted
                                // order of the model's view types.
                                m_filterViewsRootNode.Nodes.Add(viewNode);
                                m_filterViewTypeNodeList.Add(viewNode);
                            }
                        }
                        break;
                }
            }

        }
    }
}
