/*
 * Copies the file-naming settings of one export format's settings row onto another format's
 * settings row in two passes. The first switch reads the source row into local variables, filling
 * only the groups that format has: view naming, sheet naming, combined naming and the single-file
 * flag. The second switch writes each non-null local into the target row. A setting the source
 * lacks therefore leaves the target's own value in place, and a setting the target has no field
 * for is dropped. Nothing is written to the target until every source value has been read.
 */
using System;
using System.Collections.Generic;

using TELBEZO.RET.PlotterAndExporterData;
using PlotterDS = TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS;

namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>
    /// Provides various utility methods for the different export settings
    /// </summary>
    internal partial class ExportSettingsUtils
    {
        /// <summary>
        /// Helper method for transferring print and export settings between two export formats
        /// </summary>
        internal static void TransferFileNamingSettings(PlotterAndExporterDS.PlotAndExportConfigRow sourceConfig, PlotterAndExporterDS.PlotAndExportConfigRow targetConfig, ExportFormat sourceFormat, ExportFormat targetFormat)
        {
            // A null source fails here with ArgumentNullException before the target row is
            // fetched, so the target is left exactly as it was.
            if (sourceConfig == null)
            {
                throw new ArgumentNullException(nameof(sourceConfig));
            }
            // Every local starts as null, meaning "the source format has no such setting". Each
            // write in the target switch is guarded by a null test on its local, and this null is
            // what keeps a group the source lacks from overwriting the target's value.
            List<FileNamingParameter> viewParameters = null;
            // The sheet list is filled only by DWG, DXF, DGN, DWF, PDF and Printer sources. It
            // stays null for IFC, FBX, Navisworks and ModelCompare, so those sources never change
            // a target's sheet naming.
            List<FileNamingParameter> sheetParameters = null;
            // The combined list is filled by DWF, PDF, Printer, IFC, FBX, Navisworks and
            // ModelCompare sources. It stays null only when the source is DWG, DXF or DGN.
            List<FileNamingParameter> combinedParameters = null;
            // The single-file flag and the three date-time flags are bool? rather than bool
            // because a plain bool has no null to mark "not supplied". With a plain bool, a
            // default false would overwrite the target's flag even when the source format has no
            // such field.
            bool? exportToSingleFile = null;
            // Only null counts as absent for the six separator and custom-text strings. An empty
            // string read from the source is non-null, so it is copied and replaces the target's
            // value.
            string viewSeparator = null;
            string viewCustomText1 = null;
            string viewCustomText2 = null;
            bool? viewAppendDateTime = null;
            string sheetSeparator = null;
            string sheetCustomText1 = null;
            string sheetCustomText2 = null;
            bool? sheetAppendDateTime = null;
            string combinedSeparator = null;
            string combinedCustomText1 = null;
            string combinedCustomText2 = null;
            bool? combinedAppendDateTime = null;
            // A source format with no case here leaves every local null, and the target switch
            // then changes nothing. The cases fall into four shapes. DWG, DXF and DGN fill view
            // and sheet. DWF, PDF and Printer fill view, sheet, combined and the single-file flag.
            // IFC, Navisworks and ModelCompare fill only combined. FBX fills view and combined.
            switch (sourceFormat)
            {
                case ExportFormat.DWG:
                    // Each case fetches that format's settings row from the source config and
                    // reads its parameter lists with a true argument. The target side passes the
                    // same true argument to the matching Rebuild methods.
                    PlotterDS.ExportDWGSettingRow dwgSource = sourceConfig.GetSingleExportDWGSettingRow();
                    viewParameters = dwgSource.GetExportDWGViewFileNamingParameters(true);
                    sheetParameters = dwgSource.GetExportDWGSheetFileNamingParameters(true);
                    viewSeparator = dwgSource.ViewFileNameSeparator;
                    viewCustomText1 = dwgSource.ViewFileNameCustomText1;
                    viewCustomText2 = dwgSource.ViewFileNameCustomText2;
                    // Wrapping the flag in bool? marks it as supplied even when its value is
                    // false. For example, a false read here still overwrites a true on a DWG, DXF,
                    // DGN, DWF, PDF, Printer or FBX target.
                    viewAppendDateTime = new bool?(dwgSource.ViewFileNameAppendDateTime);
                    sheetSeparator = dwgSource.SheetFileNameSeparator;
                    sheetCustomText1 = dwgSource.SheetFileNameCustomText1;
                    sheetCustomText2 = dwgSource.SheetFileNameCustomText2;
                    sheetAppendDateTime = new bool?(dwgSource.SheetFileNameAppendDateTime);
                    break;
                case ExportFormat.DXF:
                    // DXF has the same shape as DWG: view and sheet groups only. Its combined
                    // locals and single-file flag stay null, so a DXF-to-PDF transfer leaves the
                    // PDF target's combined naming and ExportToSingleFile unchanged.
                    PlotterDS.ExportDXFSettingRow dxfSource = sourceConfig.GetSingleExportDXFSettingRow();
                    viewParameters = dxfSource.GetExportDXFViewFileNamingParameters(true);
                    sheetParameters = dxfSource.GetExportDXFSheetFileNamingParameters(true);
                    viewSeparator = dxfSource.ViewFileNameSeparator;
                    viewCustomText1 = dxfSource.ViewFileNameCustomText1;
                    viewCustomText2 = dxfSource.ViewFileNameCustomText2;
                    viewAppendDateTime = new bool?(dxfSource.ViewFileNameAppendDateTime);
                    sheetSeparator = dxfSource.SheetFileNameSeparator;
                    sheetCustomText1 = dxfSource.SheetFileNameCustomText1;
                    sheetCustomText2 = dxfSource.SheetFileNameCustomText2;
                    sheetAppendDateTime = new bool?(dxfSource.SheetFileNameAppendDateTime);
                    break;
                case ExportFormat.DGN:
                    // DGN also reads just the view and sheet groups. A DGN-to-IFC or
                    // DGN-to-Navisworks transfer therefore writes nothing at all, because those
                    // targets take only combined settings.
                    PlotterDS.ExportDGNSettingRow dgnSource = sourceConfig.GetSingleExportDGNSettingRow();
                    viewParameters = dgnSource.GetExportDGNViewFileNamingParameters(true);
                    sheetParameters = dgnSource.GetExportDGNSheetFileNamingParameters(true);
                    viewSeparator = dgnSource.ViewFileNameSeparator;
                    viewCustomText1 = dgnSource.ViewFileNameCustomText1;
                    viewCustomText2 = dgnSource.ViewFileNameCustomText2;
                    viewAppendDateTime = new bool?(dgnSource.ViewFileNameAppendDateTime);
                    sheetSeparator = dgnSource.SheetFileNameSeparator;
                    sheetCustomText1 = dgnSource.SheetFileNameCustomText1;
                    sheetCustomText2 = dgnSource.SheetFileNameCustomText2;
                    sheetAppendDateTime = new bool?(dgnSource.SheetFileNameAppendDateTime);
                    break;
                case ExportFormat.DWF:
                    // DWF/DWFx reads every group this method handles. For example, in DWF to DWG
                    // the view and sheet settings are copied, while the combined group and
                    // single-file flag read here are discarded because the DWG target has no
                    // fields for them.
                    PlotterDS.ExportDWFDWFxSettingRow dwfSource = sourceConfig.GetSingleExportDWFDWFxSettingRow();
                    viewParameters = dwfSource.GetExportDWFDWFxViewFileNamingParameters(true);
                    sheetParameters = dwfSource.GetExportDWFDWFxSheetFileNamingParameters(true);
                    combinedParameters = dwfSource.GetExportDWFDWFxCombinedFileNamingParameters(true);
                    // ExportToSingleFile is read only in the DWF, PDF and Printer cases. Only
                    // these three sources can set the flag on a target.
                    exportToSingleFile = new bool?(dwfSource.ExportToSingleFile);
                    viewSeparator = dwfSource.ViewFileNameSeparator;
                    viewCustomText1 = dwfSource.ViewFileNameCustomText1;
                    viewCustomText2 = dwfSource.ViewFileNameCustomText2;
                    viewAppendDateTime = new bool?(dwfSource.ViewFileNameAppendDateTime);
                    sheetSeparator = dwfSource.SheetFileNameSeparator;
                    sheetCustomText1 = dwfSource.SheetFileNameCustomText1;
                    sheetCustomText2 = dwfSource.SheetFileNameCustomText2;
                    sheetAppendDateTime = new bool?(dwfSource.SheetFileNameAppendDateTime);
                    combinedSeparator = dwfSource.CombinedFileNameSeparator;
                    combinedCustomText1 = dwfSource.CombinedFileNameCustomText1;
                    combinedCustomText2 = dwfSource.CombinedFileNameCustomText2;
                    // At this point the DWF case has set all sixteen locals. This is the full set
                    // that any target case can consume.
                    combinedAppendDateTime = new bool?(dwfSource.CombinedFileNameAppendDateTime);
                    break;
                case ExportFormat.PDF:
                    // PDF reads the same full set as DWF, field for field. A transfer between PDF
                    // and DWF in either direction carries every group and the single-file flag
                    // across.
                    PlotterDS.ExportPDFSettingRow pdfSource = sourceConfig.GetSingleExportPDFSettingRow();
                    viewParameters = pdfSource.GetExportPDFViewFileNamingParameters(true);
                    sheetParameters = pdfSource.GetExportPDFSheetFileNamingParameters(true);
                    combinedParameters = pdfSource.GetExportPDFCombinedFileNamingParameters(true);
                    exportToSingleFile = new bool?(pdfSource.ExportToSingleFile);
                    viewSeparator = pdfSource.ViewFileNameSeparator;
                    viewCustomText1 = pdfSource.ViewFileNameCustomText1;
                    viewCustomText2 = pdfSource.ViewFileNameCustomText2;
                    viewAppendDateTime = new bool?(pdfSource.ViewFileNameAppendDateTime);
                    sheetSeparator = pdfSource.SheetFileNameSeparator;
                    sheetCustomText1 = pdfSource.SheetFileNameCustomText1;
                    sheetCustomText2 = pdfSource.SheetFileNameCustomText2;
                    sheetAppendDateTime = new bool?(pdfSource.SheetFileNameAppendDateTime);
                    combinedSeparator = pdfSource.CombinedFileNameSeparator;
                    combinedCustomText1 = pdfSource.CombinedFileNameCustomText1;
                    combinedCustomText2 = pdfSource.CombinedFileNameCustomText2;
                    combinedAppendDateTime = new bool?(pdfSource.CombinedFileNameAppendDateTime);
                    break;
                case ExportFormat.Printer:
                    // Printer reads the same full set as DWF and PDF, including combined naming
                    // and the single-file flag. A Printer source can therefore fill every field of
                    // a DWF or PDF target.
                    PlotterDS.ExportPrinterSettingRow printerSource = sourceConfig.GetSingleExportPrinterSettingRow();
                    viewParameters = printerSource.GetExportPrinterViewFileNamingParameters(true);
                    sheetParameters = printerSource.GetExportPrinterSheetFileNamingParameters(true);
                    combinedParameters = printerSource.GetExportPrinterCombinedFileNamingParameters(true);
                    exportToSingleFile = new bool?(printerSource.ExportToSingleFile);
                    viewSeparator = printerSource.ViewFileNameSeparator;
                    viewCustomText1 = printerSource.ViewFileNameCustomText1;
                    viewCustomText2 = printerSource.ViewFileNameCustomText2;
                    viewAppendDateTime = new bool?(printerSource.ViewFileNameAppendDateTime);
                    sheetSeparator = printerSource.SheetFileNameSeparator;
                    sheetCustomText1 = printerSource.SheetFileNameCustomText1;
                    sheetCustomText2 = printerSource.SheetFileNameCustomText2;
                    sheetAppendDateTime = new bool?(printerSource.SheetFileNameAppendDateTime);
                    combinedSeparator = printerSource.CombinedFileNameSeparator;
                    combinedCustomText1 = printerSource.CombinedFileNameCustomText1;
                    combinedCustomText2 = printerSource.CombinedFileNameCustomText2;
                    combinedAppendDateTime = new bool?(printerSource.CombinedFileNameAppendDateTime);
                    break;
                case ExportFormat.IFC:
                    // IFC supplies only the combined group. A transfer from IFC to DWG, DXF or DGN
                    // writes nothing, since those targets take no combined settings.
                    PlotterDS.ExportIFCSettingRow ifcSource = sourceConfig.GetSingleExportIFCSettingRow();
                    combinedParameters = ifcSource.GetExportIFCCombinedFileNamingParameters(true);
                    combinedSeparator = ifcSource.CombinedFileNameSeparator;
                    combinedCustomText1 = ifcSource.CombinedFileNameCustomText1;
                    combinedCustomText2 = ifcSource.CombinedFileNameCustomText2;
                    // After the IFC case only five locals are non-null: the combined list and its
                    // separator, two custom texts and date-time flag.
                    combinedAppendDateTime = new bool?(ifcSource.CombinedFileNameAppendDateTime);
                    break;
                case ExportFormat.FBX:
                    // The FBX source supplies view naming texts, view parameters and combined
                    // parameters, but it reads no single-file flag. That value stays null
                    // when FBX is the source.
                    PlotterDS.ExportFBXSettingRow fbxSource = sourceConfig.GetSingleExportFBXSettingRow();
                    viewParameters = fbxSource.GetExportFBXViewFileNamingParameters(true);
                    viewSeparator = fbxSource.ViewFileNameSeparator;
                    viewCustomText1 = fbxSource.ViewFileNameCustomText1;
                    viewCustomText2 = fbxSource.ViewFileNameCustomText2;
                    viewAppendDateTime = new bool?(fbxSource.ViewFileNameAppendDateTime);
                    combinedParameters = fbxSource.GetExportFBXCombinedFileNamingParameters(true);
                    combinedSeparator = fbxSource.CombinedFileNameSeparator;
                    combinedCustomText1 = fbxSource.CombinedFileNameCustomText1;
                    combinedCustomText2 = fbxSource.CombinedFileNameCustomText2;
                    // After the FBX case ten locals are set: the view and combined lists, plus
                    // four scalar values for each of those two groups. The sheet locals and the
                    // single-file flag stay null.
                    combinedAppendDateTime = new bool?(fbxSource.CombinedFileNameAppendDateTime);
                    break;
                case ExportFormat.Navisworks:
                    // Navisworks has the same combined-only shape as IFC. Its view, sheet and
                    // single-file locals remain null.
                    PlotterDS.ExportNavisworksSettingRow navisworksSource = sourceConfig.GetSingleExportNavisworksSettingRow();
                    combinedParameters = navisworksSource.GetExportNavisworksCombinedFileNamingParameters(true);
                    combinedSeparator = navisworksSource.CombinedFileNameSeparator;
                    combinedCustomText1 = navisworksSource.CombinedFileNameCustomText1;
                    combinedCustomText2 = navisworksSource.CombinedFileNameCustomText2;
                    combinedAppendDateTime = new bool?(navisworksSource.CombinedFileNameAppendDateTime);
                    break;
                case ExportFormat.ModelCompare:
                    // ModelCompare is also combined-only. Among the sources, only IFC, Navisworks
                    // and ModelCompare supply nothing but combined naming.
                    PlotterDS.ExportModelCompareSettingRow modelCompareSource = sourceConfig.GetSingleExportModelCompareSettingRow();
                    combinedParameters = modelCompareSource.GetExportModelCompareCombinedFileNamingParameters(true);
                    combinedSeparator = modelCompareSource.CombinedFileNameSeparator;
                    combinedCustomText1 = modelCompareSource.CombinedFileNameCustomText1;
                    combinedCustomText2 = modelCompareSource.CombinedFileNameCustomText2;
                    combinedAppendDateTime = new bool?(modelCompareSource.CombinedFileNameAppendDateTime);
                    break;
            }
            // Each target case writes only the fields its row has, and only from non-null locals,
            // leaving the rest of the target row as it was. A target format with no case here is
            // left untouched.
            switch (targetFormat)
            {
                case ExportFormat.DWG:
                    {
                        // Example, DWG to DWG: both lists are rebuilt and all eight scalar fields
                        // are overwritten, so the target's view and sheet naming end up matching
                        // the source's.
                        PlotterDS.ExportDWGSettingRow dwgTarget = targetConfig.GetSingleExportDWGSettingRow();
                        // A null list means the source has no view group. An empty but non-null
                        // list is still passed on to the rebuild.
                        if (viewParameters != null)
                        {
                            // The rebuild receives the same List instance that the source getter
                            // returned; this method makes no copy of it.
                            dwgTarget.RebuildExportDWGViewFileNameParameters(viewParameters, true);
                        }
                        if (sheetParameters != null)
                        {
                            dwgTarget.RebuildExportDWGSheetFileNameParameters(sheetParameters, true);
                        }
                        if (viewSeparator != null)
                        {
                            dwgTarget.ViewFileNameSeparator = viewSeparator;
                        }
                        if (viewCustomText1 != null)
                        {
                            dwgTarget.ViewFileNameCustomText1 = viewCustomText1;
                        }
                        if (viewCustomText2 != null)
                        {
                            dwgTarget.ViewFileNameCustomText2 = viewCustomText2;
                        }
                        // Value is read only after the null test, because reading Value on a bool?
                        // with no value throws InvalidOperationException.
                        if (viewAppendDateTime != null)
                        {
                            dwgTarget.ViewFileNameAppendDateTime = viewAppendDateTime.Value;
                        }
                        // Sheet settings come only from DWG, DXF, DGN, DWF, PDF or Printer
                        // sources. From any other source this block and the three below it leave
                        // the DWG sheet fields as they were.
                        if (sheetSeparator != null)
                        {
                            dwgTarget.SheetFileNameSeparator = sheetSeparator;
                        }
                        if (sheetCustomText1 != null)
                        {
                            dwgTarget.SheetFileNameCustomText1 = sheetCustomText1;
                        }
                        if (sheetCustomText2 != null)
                        {
                            dwgTarget.SheetFileNameCustomText2 = sheetCustomText2;
                        }
                        if (sheetAppendDateTime != null)
                        {
                            dwgTarget.SheetFileNameAppendDateTime = sheetAppendDateTime.Value;
                        }
                        break;
                    }
                case ExportFormat.DXF:
                    {
                        // DXF writes the same view and sheet fields as the DWG case. Combined
                        // settings and the single-file flag from a DWF, PDF or Printer source are
                        // dropped here.
                        PlotterDS.ExportDXFSettingRow dxfTarget = targetConfig.GetSingleExportDXFSettingRow();
                        if (viewParameters != null)
                        {
                            dxfTarget.RebuildExportDXFViewFileNameParameters(viewParameters, true);
                        }
                        if (sheetParameters != null)
                        {
                            dxfTarget.RebuildExportDXFSheetFileNameParameters(sheetParameters, true);
                        }
                        if (viewSeparator != null)
                        {
                            dxfTarget.ViewFileNameSeparator = viewSeparator;
                        }
                        if (viewCustomText1 != null)
                        {
                            dxfTarget.ViewFileNameCustomText1 = viewCustomText1;
                        }
                        if (viewCustomText2 != null)
                        {
                            dxfTarget.ViewFileNameCustomText2 = viewCustomText2;
                        }
                        if (viewAppendDateTime != null)
                        {
                            dxfTarget.ViewFileNameAppendDateTime = viewAppendDateTime.Value;
                        }
                        if (sheetSeparator != null)
                        {
                            dxfTarget.SheetFileNameSeparator = sheetSeparator;
                        }
                        if (sheetCustomText1 != null)
                        {
                            dxfTarget.SheetFileNameCustomText1 = sheetCustomText1;
                        }
                        if (sheetCustomText2 != null)
                        {
                            dxfTarget.SheetFileNameCustomText2 = sheetCustomText2;
                        }
                        if (sheetAppendDateTime != null)
                        {
                            dxfTarget.SheetFileNameAppendDateTime = sheetAppendDateTime.Value;
                        }
                        break;
                    }
                case ExportFormat.DGN:
                    {
                        // DGN handles exactly the view and sheet fields, like DWG and DXF. From an
                        // FBX source only the view half of this case is written.
                        PlotterDS.ExportDGNSettingRow dgnTarget = targetConfig.GetSingleExportDGNSettingRow();
                        if (viewParameters != null)
                        {
                            dgnTarget.RebuildExportDGNViewFileNameParameters(viewParameters, true);
                        }
                        if (sheetParameters != null)
                        {
                            dgnTarget.RebuildExportDGNSheetFileNameParameters(sheetParameters, true);
                        }
                        if (viewSeparator != null)
                        {
                            dgnTarget.ViewFileNameSeparator = viewSeparator;
                        }
                        if (viewCustomText1 != null)
                        {
                            dgnTarget.ViewFileNameCustomText1 = viewCustomText1;
                        }
                        if (viewCustomText2 != null)
                        {
                            dgnTarget.ViewFileNameCustomText2 = viewCustomText2;
                        }
                        if (viewAppendDateTime != null)
                        {
                            dgnTarget.ViewFileNameAppendDateTime = viewAppendDateTime.Value;
                        }
                        if (sheetSeparator != null)
                        {
                            dgnTarget.SheetFileNameSeparator = sheetSeparator;
                        }
                        if (sheetCustomText1 != null)
                        {
                            dgnTarget.SheetFileNameCustomText1 = sheetCustomText1;
                        }
                        if (sheetCustomText2 != null)
                        {
                            dgnTarget.SheetFileNameCustomText2 = sheetCustomText2;
                        }
                        if (sheetAppendDateTime != null)
                        {
                            dgnTarget.SheetFileNameAppendDateTime = sheetAppendDateTime.Value;
                        }
                        break;
                    }
                case ExportFormat.DWF:
                    {
                        // DWF/DWFx takes every group, so what it receives depends only on the
                        // source. For example, from FBX it gets view and combined settings but
                        // keeps its own sheet settings and single-file flag.
                        PlotterDS.ExportDWFDWFxSettingRow dwfTarget = targetConfig.GetSingleExportDWFDWFxSettingRow();
                        if (viewParameters != null)
                        {
                            dwfTarget.RebuildExportDWFDWFxViewFileNameParameters(viewParameters, true);
                        }
                        if (sheetParameters != null)
                        {
                            dwfTarget.RebuildExportDWFDWFxSheetFileNameParameters(sheetParameters, true);
                        }
                        if (combinedParameters != null)
                        {
                            // The combined list arrives from any source except DWG, DXF and DGN.
                            // From those three it stays as the DWF target already had it.
                            dwfTarget.RebuildExportDWFDWFxCombinedFileNameParameters(combinedParameters, true);
                        }
                        // Only DWF, PDF and Printer sources set this flag. From DWG, DXF, DGN,
                        // IFC, FBX, Navisworks or ModelCompare, the target keeps its current
                        // ExportToSingleFile.
                        if (exportToSingleFile != null)
                        {
                            dwfTarget.ExportToSingleFile = exportToSingleFile.Value;
                        }
                        if (viewSeparator != null)
                        {
                            dwfTarget.ViewFileNameSeparator = viewSeparator;
                        }
                        if (viewCustomText1 != null)
                        {
                            dwfTarget.ViewFileNameCustomText1 = viewCustomText1;
                        }
                        if (viewCustomText2 != null)
                        {
                            dwfTarget.ViewFileNameCustomText2 = viewCustomText2;
                        }
                        if (viewAppendDateTime != null)
                        {
                            dwfTarget.ViewFileNameAppendDateTime = viewAppendDateTime.Value;
                        }
                        if (sheetSeparator != null)
                        {
                            dwfTarget.SheetFileNameSeparator = sheetSeparator;
                        }
                        if (sheetCustomText1 != null)
                        {
                            dwfTarget.SheetFileNameCustomText1 = sheetCustomText1;
                        }
                        if (sheetCustomText2 != null)
                        {
                            dwfTarget.SheetFileNameCustomText2 = sheetCustomText2;
                        }
                        if (sheetAppendDateTime != null)
                        {
                            dwfTarget.SheetFileNameAppendDateTime = sheetAppendDateTime.Value;
                        }
                        // Combined scalars follow the same sources as the combined list above. An
                        // IFC, Navisworks or ModelCompare source changes only the combined list
                        // and these four fields on this target.
                        if (combinedSeparator != null)
                        {
                            dwfTarget.CombinedFileNameSeparator = combinedSeparator;
                        }
                        if (combinedCustomText1 != null)
                        {
                            dwfTarget.CombinedFileNameCustomText1 = combinedCustomText1;
                        }
                        if (combinedCustomText2 != null)
                        {
                            dwfTarget.CombinedFileNameCustomText2 = combinedCustomText2;
                        }
                        if (combinedAppendDateTime != null)
                        {
                            dwfTarget.CombinedFileNameAppendDateTime = combinedAppendDateTime.Value;
                        }
                        break;
                    }
                case ExportFormat.PDF:
                    {
                        // PDF mirrors the DWF case field for field. For example, a Printer source
                        // copied onto PDF carries all four groups.
                        PlotterDS.ExportPDFSettingRow pdfTarget = targetConfig.GetSingleExportPDFSettingRow();
                        if (viewParameters != null)
                        {
                            pdfTarget.RebuildExportPDFViewFileNameParameters(viewParameters, true);
                        }
                        if (sheetParameters != null)
                        {
                            pdfTarget.RebuildExportPDFSheetFileNameParameters(sheetParameters, true);
                        }
                        if (combinedParameters != null)
                        {
                            pdfTarget.RebuildExportPDFCombinedFileNameParameters(combinedParameters, true);
                        }
                        if (exportToSingleFile != null)
                        {
                            pdfTarget.ExportToSingleFile = exportToSingleFile.Value;
                        }
                        if (viewSeparator != null)
                        {
                            pdfTarget.ViewFileNameSeparator = viewSeparator;
                        }
                        if (viewCustomText1 != null)
                        {
                            pdfTarget.ViewFileNameCustomText1 = viewCustomText1;
                        }
                        if (viewCustomText2 != null)
                        {
                            pdfTarget.ViewFileNameCustomText2 = viewCustomText2;
                        }
                        if (viewAppendDateTime != null)
                        {
                            pdfTarget.ViewFileNameAppendDateTime = viewAppendDateTime.Value;
                        }
                        if (sheetSeparator != null)
                        {
                            pdfTarget.SheetFileNameSeparator = sheetSeparator;
                        }
                        if (sheetCustomText1 != null)
                        {
                            pdfTarget.SheetFileNameCustomText1 = sheetCustomText1;
                        }
                        if (sheetCustomText2 != null)
                        {
                            pdfTarget.SheetFileNameCustomText2 = sheetCustomText2;
                        }
                        if (sheetAppendDateTime != null)
                        {
                            pdfTarget.SheetFileNameAppendDateTime = sheetAppendDateTime.Value;
                        }
                        if (combinedSeparator != null)
                        {
                            pdfTarget.CombinedFileNameSeparator = combinedSeparator;
                        }
                        if (combinedCustomText1 != null)
                        {
                            pdfTarget.CombinedFileNameCustomText1 = combinedCustomText1;
                        }
                        if (combinedCustomText2 != null)
                        {
                            pdfTarget.CombinedFileNameCustomText2 = combinedCustomText2;
                        }
                        if (combinedAppendDateTime != null)
                        {
                            pdfTarget.CombinedFileNameAppendDateTime = combinedAppendDateTime.Value;
                        }
                        break;
                    }
                case ExportFormat.Printer:
                    {
                        // Printer also mirrors the DWF case. From a DWG source it receives view
                        // and sheet settings, while its combined naming and ExportToSingleFile
                        // keep their current values.
                        PlotterDS.ExportPrinterSettingRow printerTarget = targetConfig.GetSingleExportPrinterSettingRow();
                        if (viewParameters != null)
                        {
                            printerTarget.RebuildExportPrinterViewFileNameParameters(viewParameters, true);
                        }
                        if (sheetParameters != null)
                        {
                            printerTarget.RebuildExportPrinterSheetFileNameParameters(sheetParameters, true);
                        }
                        if (combinedParameters != null)
                        {
                            printerTarget.RebuildExportPrinterCombinedFileNameParameters(combinedParameters, true);
                        }
                        if (exportToSingleFile != null)
                        {
                            printerTarget.ExportToSingleFile = exportToSingleFile.Value;
                        }
                        if (viewSeparator != null)
                        {
                            printerTarget.ViewFileNameSeparator = viewSeparator;
                        }
                        if (viewCustomText1 != null)
                        {
                            printerTarget.ViewFileNameCustomText1 = viewCustomText1;
                        }
                        if (viewCustomText2 != null)
                        {
                            printerTarget.ViewFileNameCustomText2 = viewCustomText2;
                        }
                        if (viewAppendDateTime != null)
                        {
                            printerTarget.ViewFileNameAppendDateTime = viewAppendDateTime.Value;
                        }
                        if (sheetSeparator != null)
                        {
                            printerTarget.SheetFileNameSeparator = sheetSeparator;
                        }
                        if (sheetCustomText1 != null)
                        {
                            printerTarget.SheetFileNameCustomText1 = sheetCustomText1;
                        }
                        if (sheetCustomText2 != null)
                        {
                            printerTarget.SheetFileNameCustomText2 = sheetCustomText2;
                        }
                        if (sheetAppendDateTime != null)
                        {
                            printerTarget.SheetFileNameAppendDateTime = sheetAppendDateTime.Value;
                        }
                        if (combinedSeparator != null)
                        {
                            printerTarget.CombinedFileNameSeparator = combinedSeparator;
                        }
                        if (combinedCustomText1 != null)
                        {
                            printerTarget.CombinedFileNameCustomText1 = combinedCustomText1;
                        }
                        if (combinedCustomText2 != null)
                        {
                            printerTarget.CombinedFileNameCustomText2 = combinedCustomText2;
                        }
                        if (combinedAppendDateTime != null)
                        {
                            printerTarget.CombinedFileNameAppendDateTime = combinedAppendDateTime.Value;
                        }
                        break;
                    }
                case ExportFormat.IFC:
                    {
                        // IFC takes only combined settings. From DWG, DXF or DGN no value reaches
                        // it. From DWF, PDF, Printer, FBX, Navisworks or ModelCompare, the
                        // combined list and its four scalar fields are written.
                        PlotterDS.ExportIFCSettingRow ifcTarget = targetConfig.GetSingleExportIFCSettingRow();
                        if (combinedParameters != null)
                        {
                            ifcTarget.RebuildExportIFCCombinedFileNameParameters(combinedParameters, true);
                        }
                        if (combinedSeparator != null)
                        {
                            ifcTarget.CombinedFileNameSeparator = combinedSeparator;
                        }
                        if (combinedCustomText1 != null)
                        {
                            ifcTarget.CombinedFileNameCustomText1 = combinedCustomText1;
                        }
                        if (combinedCustomText2 != null)
                        {
                            ifcTarget.CombinedFileNameCustomText2 = combinedCustomText2;
                        }
                        if (combinedAppendDateTime != null)
                        {
                            ifcTarget.CombinedFileNameAppendDateTime = combinedAppendDateTime.Value;
                        }
                        break;
                    }
                case ExportFormat.FBX:
                    {
                        // From an IFC, Navisworks or ModelCompare source only the combined fields
                        // below change. From a DWG, DXF or DGN source only the view fields change.
                        PlotterDS.ExportFBXSettingRow fbxTarget = targetConfig.GetSingleExportFBXSettingRow();
                        // FBX as a target accepts view parameters and the single-file flag, the
                        // latter of which only other formats can supply. It has no sheet group, so sheet settings
                        // from DWG, DXF, DGN, DWF, PDF or Printer are dropped.
                        if (viewParameters != null)
                        {
                            fbxTarget.RebuildExportFBXViewFileNameParameters(viewParameters, true);
                        }
                        if (combinedParameters != null)
                        {
                            fbxTarget.RebuildExportFBXCombinedFileNameParameters(combinedParameters, true);
                        }
                        if (exportToSingleFile != null)
                        {
                            fbxTarget.ExportToSingleFile = exportToSingleFile.Value;
                        }
                        if (viewSeparator != null)
                        {
                            fbxTarget.ViewFileNameSeparator = viewSeparator;
                        }
                        if (viewCustomText1 != null)
                        {
                            fbxTarget.ViewFileNameCustomText1 = viewCustomText1;
                        }
                        if (viewCustomText2 != null)
                        {
                            fbxTarget.ViewFileNameCustomText2 = viewCustomText2;
                        }
                        if (viewAppendDateTime != null)
                        {
                            fbxTarget.ViewFileNameAppendDateTime = viewAppendDateTime.Value;
                        }
                        if (combinedSeparator != null)
                        {
                            fbxTarget.CombinedFileNameSeparator = combinedSeparator;
                        }
                        if (combinedCustomText1 != null)
                        {
                            fbxTarget.CombinedFileNameCustomText1 = combinedCustomText1;
                        }
                        if (combinedCustomText2 != null)
                        {
                            fbxTarget.CombinedFileNameCustomText2 = combinedCustomText2;
                        }
                        if (combinedAppendDateTime != null)
                        {
                            fbxTarget.CombinedFileNameAppendDateTime = combinedAppendDateTime.Value;
                        }
                        break;
                    }
                case ExportFormat.Navisworks:
                    {
                        // Navisworks uses the same combined-only handling as IFC. View and sheet
                        // settings and the single-file flag read from the source are not written.
                        PlotterDS.ExportNavisworksSettingRow navisworksTarget = targetConfig.GetSingleExportNavisworksSettingRow();
                        if (combinedParameters != null)
                        {
                            navisworksTarget.RebuildExportNavisworksCombinedFileNameParameters(combinedParameters, true);
                        }
                        if (combinedSeparator != null)
                        {
                            navisworksTarget.CombinedFileNameSeparator = combinedSeparator;
                        }
                        if (combinedCustomText1 != null)
                        {
                            navisworksTarget.CombinedFileNameCustomText1 = combinedCustomText1;
                        }
                        if (combinedCustomText2 != null)
                        {
                            navisworksTarget.CombinedFileNameCustomText2 = combinedCustomText2;
                        }
                        if (combinedAppendDateTime != null)
                        {
                            navisworksTarget.CombinedFileNameAppendDateTime = combinedAppendDateTime.Value;
                        }
                        break;
                    }
                case ExportFormat.ModelCompare:
                    {
                        // ModelCompare is combined-only like IFC and Navisworks. Between any two
                        // of these three formats, exactly the combined list, separator, both
                        // custom texts and the date-time flag are exchanged.
                        PlotterDS.ExportModelCompareSettingRow modelCompareTarget = targetConfig.GetSingleExportModelCompareSettingRow();
                        if (combinedParameters != null)
                        {
                            modelCompareTarget.RebuildExportModelCompareCombinedFileNameParameters(combinedParameters, true);
                        }
                        if (combinedSeparator != null)
                        {
                            modelCompareTarget.CombinedFileNameSeparator = combinedSeparator;
                        }
                        if (combinedCustomText1 != null)
                        {
                            modelCompareTarget.CombinedFileNameCustomText1 = combinedCustomText1;
                        }
                        if (combinedCustomText2 != null)
                        {
                            modelCompareTarget.CombinedFileNameCustomText2 = combinedCustomText2;
                        }
                        if (combinedAppendDateTime != null)
                        {
                            modelCompareTarget.CombinedFileNameAppendDateTime = combinedAppendDateTime.Value;
                        }
                        break;
                    }
            }
        }
    }
}
